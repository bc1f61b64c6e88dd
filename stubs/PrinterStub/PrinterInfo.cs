// Stand-in for the networked label printers: a device plug-in that reaches no printer. It
// keeps each printer's settings in its data folder and answers from them.
using Quabedor.Shared;

namespace PrinterStub
{
	/// <summary>
	/// One stand-in model with one firmware.
	/// </summary>
	public abstract class PrinterInfo : IDeviceInfo
	{
		private string _model;
		private string _firmware;

		protected PrinterInfo(string model, string firmware)
		{
			_model = model;
			_firmware = firmware;
		}

		public string Model
		{
			get { return _model; }
		}

		public string Firmware
		{
			get { return _firmware; }
		}

		public string GetAlias()
		{
			return _model + " " + _firmware;
		}

		public IDevice CreateDevice(string dataPath, IDeviceInfo deviceInfo, IConnectionInfo connectionInfo)
		{
			return new Printer(dataPath, deviceInfo, connectionInfo);
		}

		public IDevice CreateDevice(string dataPath, IDeviceInfo deviceInfo)
		{
			return new Printer(dataPath, deviceInfo, null);
		}
	}

	public class LP400Script : PrinterInfo
	{
		public LP400Script() : base("LP-400", "Script") { }
	}

	public class LP400Direct : PrinterInfo
	{
		public LP400Direct() : base("LP-400", "Direct") { }
	}

	public class LP600Script : PrinterInfo
	{
		public LP600Script() : base("LP-600", "Script") { }
	}
}
