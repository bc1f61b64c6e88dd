/*
 * Event data naming the device node that was removed, fixed at construction.
 */
using System;

namespace Quabedor.DeviceSystem
{
	public class NodeRemovedEventArgs : System.EventArgs
	{
		private DeviceNodeBase _node = null;

		public NodeRemovedEventArgs(DeviceNodeBase node)
		{
			_node = node;
		}

		public DeviceNodeBase Node 
		{
			get {return _node;}
		}
	}
}
