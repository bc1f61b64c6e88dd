/*
 * Event data for a newly managed device, with an optional data path that the handler can set; the
 * path starts empty.
 */
using System;

namespace Quabedor
{
	public class ManagedDeviceAddedEventArgs : System.EventArgs
	{
		private Device _device;
		private string _dataPath = "";

		public ManagedDeviceAddedEventArgs(Device device)
		{
			_device = device;
		}

		public Device ManagedDevice 
		{
			get 
			{
				return _device;
			}
		}

		public string DataPath 
		{
			get 
			{
				return _dataPath;
			}
			set
			{
				_dataPath = value;
			}
		}
	}
}
