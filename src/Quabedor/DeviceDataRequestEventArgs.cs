/*
 * Event data carrying a data path and an id for a device data request; both start as empty
 * strings, not null.
 */
using System;

namespace Quabedor
{
	public class DeviceDataRequestEventArgs : EventArgs
	{
		private string _dataPath = "";
		private string _id = "";

		public DeviceDataRequestEventArgs()
		{

		}

		public string DataPath 
		{
			get {return _dataPath;}
			set {_dataPath = value;}
		}

		public string Id 
		{
			get {return _id;}
			set {_id = value;}
		}
	}
}
