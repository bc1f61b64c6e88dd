/*
 * Operation states for an app. NONE is 0, the enum default.
 */

namespace PriviZo.Plugin
{
	public enum ApplicationOperationStates
	{
		NONE,
		RATING,
		UPDATE,
		IGNORE,
		DELETE,
		SHARE
	}
}
