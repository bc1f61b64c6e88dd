using System;
using Quabedor.Shared;
using Quabedor.DeviceInfoCollector;

namespace Quabedor.FWWizard
{
	public delegate void GetSupportedDevices(object sender, SupportedDevicesEventArgs e);
	public delegate void AddDevice(object sender, AddDeviceEventArgs e);

	/// <summary>
	/// The wizard asks for the supported devices; a handler sets SupportedDevices.
	/// </summary>
	public class SupportedDevicesEventArgs : EventArgs
	{
		private SupportedDeviceCollection _supportedDevices;

		public SupportedDeviceCollection SupportedDevices
		{
			get { return _supportedDevices; }
			set { _supportedDevices = value; }
		}
	}

	/// <summary>
	/// The device of node NodeId, now DeviceInfo, is to run NewDeviceInfo through the same
	/// connection.
	/// </summary>
	public class AddDeviceEventArgs : EventArgs
	{
		private IConnectionInfo _connectionInfo;
		private IDeviceInfo _deviceInfo;
		private IDeviceInfo _newDeviceInfo;
		private string _nodeId;

		public AddDeviceEventArgs(IConnectionInfo connectionInfo, IDeviceInfo deviceInfo, IDeviceInfo newDeviceInfo, string nodeId)
		{
			_connectionInfo = connectionInfo;
			_deviceInfo = deviceInfo;
			_newDeviceInfo = newDeviceInfo;
			_nodeId = nodeId;
		}

		public IConnectionInfo ConnectionInfo
		{
			get { return _connectionInfo; }
		}

		public IDeviceInfo DeviceInfo
		{
			get { return _deviceInfo; }
		}

		public IDeviceInfo NewDeviceInfo
		{
			get { return _newDeviceInfo; }
		}

		public string NodeId
		{
			get { return _nodeId; }
		}
	}
}
