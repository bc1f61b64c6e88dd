using System.IO;
using System.Xml;
using Quabedor.Shared;

namespace Quabedor.DeviceInfoCollector
{
	/// <summary>
	/// Finds the supported device for a firmware and model, given directly or read from the
	/// text of a device file, whose PrintSet element carries them as FileFormat and Type.
	/// </summary>
	public class AliasFactory
	{
		public static bool CanCreateAlias(string firmware, string model)
		{
			return CreateAlias(firmware, model, SupportedDeviceCollection.CachedSupportedDevices) != null;
		}

		/// <summary>
		/// Gives null when no supported device has that firmware and model.
		/// </summary>
		public static IDeviceInfo CreateAlias(string firmware, string model, SupportedDeviceCollection collection)
		{
			foreach(IDeviceInfo info in collection)
			{
				if(info.Firmware == firmware && info.Model == model)
					return info;
			}
			return null;
		}

		public static bool CanCreateAlias(string data, SupportedDeviceCollection collection)
		{
			return CreateAlias(data, collection) != null;
		}

		public static IDeviceInfo CreateAlias(string data, SupportedDeviceCollection collection)
		{
			XmlTextReader reader = new XmlTextReader(new StringReader(data));
			reader.XmlResolver = null;
			try
			{
				while(reader.Read() && reader.Name != "PrintSet") { }
				if(reader.Name != "PrintSet")
					return null;
				return CreateAlias(reader.GetAttribute("FileFormat"), reader.GetAttribute("Type"), collection);
			}
			catch(XmlException)
			{
				return null;
			}
			finally
			{
				reader.Close();
			}
		}
	}

	/// <summary>
	/// A firmware and the supported device it runs on.
	/// </summary>
	public class Firmware
	{
		private IDeviceInfo _deviceInfo;

		public Firmware(IDeviceInfo deviceInfo)
		{
			_deviceInfo = deviceInfo;
		}

		public IDeviceInfo DeviceInfo
		{
			get { return _deviceInfo; }
		}
	}
}
