/*
 * Carries the node about to move. DeviceGroupNode.Relocate passes it to
 * DeviceNodeBase.BeforeNodeMove before detaching the node.
 */
using System;

namespace Quabedor.DeviceSystem
{
	/// <summary>
	/// Summary description for BeforeNodeMoveEventArgs.
	/// </summary>
	public class BeforeNodeMoveEventArgs : System.EventArgs
	{
		private DeviceNodeBase _node = null;

		public BeforeNodeMoveEventArgs(DeviceNodeBase node)
		{
			_node = node;
		}

		public DeviceNodeBase Node
		{
			get
			{
				return _node;
			}
		}
	}
}
