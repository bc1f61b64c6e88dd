/*
 * Declares two static BooleanSwitch flags, whose on or off state is read by name from the
 * application configuration's diagnostics switches.
 */
namespace Quabedor
{
	public class DebugSwitches
	{

		public DebugSwitches()
		{
		}

		public static System.Diagnostics.BooleanSwitch deviceSystemDebugSwitch =
			new System.Diagnostics.BooleanSwitch("deviceSystemDebugSwitch","");
		public static System.Diagnostics.BooleanSwitch applicationDebugSwitch =
			new System.Diagnostics.BooleanSwitch("applicationDebugSwitch","");

	}
}
