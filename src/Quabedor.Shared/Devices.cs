namespace Quabedor.Shared
{
	/// <summary>
	/// A managed device as its plug-in supplies it. Id is the device's signature.
	/// </summary>
	public interface IDevice : IUiElement
	{
		event ChangeEventHandler OnChange;
		string Id { get; }
		string Status { get; }
		string WorkingDirectory { get; }
		IDeviceInfo DeviceInfo { get; }
		void SetConnection(IConnectionInfo connectionInfo);
	}

	/// <summary>
	/// One supported model with one firmware; the alias names that pair.
	/// </summary>
	public interface IDeviceInfo
	{
		string Model { get; }
		string Firmware { get; }
		string GetAlias();
		/// <summary>Makes a new device that connects through connectionInfo and keeps its data in dataPath.</summary>
		IDevice CreateDevice(string dataPath, IDeviceInfo deviceInfo, IConnectionInfo connectionInfo);
		/// <summary>Rebuilds a device from the data it saved in dataPath.</summary>
		IDevice CreateDevice(string dataPath, IDeviceInfo deviceInfo);
	}

	public interface IConnectionInfo
	{
		string Address { get; }
	}

	/// <summary>
	/// A connection to a device at a network address.
	/// </summary>
	public class NetworkConnectionInfo : IConnectionInfo
	{
		private string _address;

		public NetworkConnectionInfo(string address)
		{
			_address = address;
		}

		public string Address
		{
			get { return _address; }
		}
	}

	/// <summary>
	/// Stands for no connection, as for a device made from an imported file.
	/// </summary>
	public class DisconnectedInfo : IConnectionInfo
	{
		public string Address
		{
			get { return ""; }
		}
	}

	public interface IDataExchange
	{
		bool CanExport();
		string Export();
		bool CanImport(string path);
		void Import(string path);
	}

	/// <summary>
	/// A device whose firmware the firmware wizard can change.
	/// </summary>
	public interface IFWWizard
	{
		IConnectionInfo ConnectionInfo { get; }
		IDeviceInfo DeviceInfo { get; }
	}
}
