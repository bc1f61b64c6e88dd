/*
 * Event data naming the device node that was added, fixed at construction.
 */
using System;

namespace Quabedor.DeviceSystem
{
	public class NodeAddedEventArgs : System.EventArgs
	{
		private DeviceNodeBase _node;

		public NodeAddedEventArgs(DeviceNodeBase node)
		{
			_node = node;
		}

		public DeviceNodeBase Node
		{
			get {return _node;}
		}
	}
}
