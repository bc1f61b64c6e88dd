/*
 * Event data naming the device node that was moved, fixed at construction.
 */
using System;

namespace Quabedor.DeviceSystem
{
	public class NodeMovedEventArgs : System.EventArgs
	{
        private DeviceNodeBase _node = null;
		public NodeMovedEventArgs(DeviceNodeBase node)
		{
			_node = node;
		}

		public DeviceNodeBase Node 
		{
			get {return _node;}
		}
	}
}
