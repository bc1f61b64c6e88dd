/*
 * Event data listing the groups a new node could go under. ParentNode starts null and is settable,
 * so whoever handles the event can name the chosen parent group.
 */
using System;

namespace Quabedor.DeviceSystem
{
	/// <summary>
	/// Summary description for BeforeNodeAddEventArgs.
	/// </summary>
	public class BeforeNodeAddedEventArgs : System.EventArgs
	{
		private DeviceGroupNode _parent = null;
		private DeviceGroupNode[] _groups = null;

		public BeforeNodeAddedEventArgs(DeviceGroupNode[] availableGroups)
		{
			_groups = availableGroups;
		}

		public DeviceGroupNode ParentNode
		{
			get
			{
				return _parent;
			}
			set
			{
				_parent = value;
			}
		}
	
		public DeviceGroupNode[] AvailableGroups
		{
			get
			{
				return _groups;
			}
		}
	}
}
