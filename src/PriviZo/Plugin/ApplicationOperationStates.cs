/*
 * Operation states for an app. NONE is 0, the enum default.
 */
using PriviZo.Portable.ADBCommon;
using PriviZo.Serialization.AndroidDevice;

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
