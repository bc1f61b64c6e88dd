/*
 * Event data for a rename, holding the renamed node and the object that started the rename. Both
 * are fixed at construction.
 */
using System;

namespace Quabedor.DeviceSystem
{
	public class RenameEventArgs : System.EventArgs
	{
        private object _origin = null;
        private DeviceNodeBase _node = null;

		public RenameEventArgs(DeviceNodeBase node, object origin)
		{
            _node = node;
            _origin = origin;
		}

        public DeviceNodeBase Node
        {
            get { return _node; }
        }
        
        public object Origin
        {
            get { return _origin; }
        }
	}
}
