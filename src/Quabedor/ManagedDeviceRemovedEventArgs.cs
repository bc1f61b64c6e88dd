/*
 * Event data naming the managed device that was removed, fixed at construction.
 */
using System;

namespace Quabedor
{
	public class ManagedDeviceRemovedEventArgs : System.EventArgs
	{

		private Device _device;

		public ManagedDeviceRemovedEventArgs(Device device)
		{
			_device = device;
		}

		public Device ManagedDevice 
		{
			get {return _device;}
		}
	
	}
}
