using System;
using Quabedor.Shared;
using Quabedor.DeviceInfoCollector;

namespace AddPrinterWizard
{
	public delegate void GetSupportedDevices(object sender, SupportedDevicesEventArgs e);
	public delegate void AddDevice(object sender, AddDeviceEventArgs e);
	public delegate void GetDeviceSignatures(object sender, DeviceSignaturesEventArgs e);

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
	/// The wizard asks for the signatures of the devices managed already.
	/// </summary>
	public class DeviceSignaturesEventArgs : EventArgs
	{
		private string[] _signatures = new string[0];

		public string[] Signatures
		{
			get { return _signatures; }
			set { _signatures = value; }
		}
	}

	/// <summary>
	/// A printer the user chose: ManagedDevice tells that its Signature is managed already.
	/// </summary>
	public class AddDeviceEventArgs : EventArgs
	{
		private IDeviceInfo _deviceInfo;
		private IConnectionInfo _connectionInfo;
		private bool _managedDevice;
		private string _signature;

		public AddDeviceEventArgs(IDeviceInfo deviceInfo, IConnectionInfo connectionInfo, bool managedDevice, string signature)
		{
			_deviceInfo = deviceInfo;
			_connectionInfo = connectionInfo;
			_managedDevice = managedDevice;
			_signature = signature;
		}

		public IDeviceInfo DeviceInfo
		{
			get { return _deviceInfo; }
		}

		public IConnectionInfo ConnectionInfo
		{
			get { return _connectionInfo; }
		}

		public bool ManagedDevice
		{
			get { return _managedDevice; }
		}

		public string Signature
		{
			get { return _signature; }
		}
	}
}
