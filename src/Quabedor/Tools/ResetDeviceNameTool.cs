/*
 * A tool bound at construction to one device, whose name it resets on invocation. Its labels are
 * fixed at construction, it is always enabled, and it uses the base default icons.
 */
using Quabedor.DeviceSystem;

namespace Quabedor.Tools
{
	public class ResetDeviceNameTool : Tool
	{
		private Device  _device;
		private string	_name = "";
		private string	_text = "";
		private string	_description = "";
		private bool	_enabled = true;

		public ResetDeviceNameTool(string name, string text, string description, Device device)
		{
			_name = name;
			_text = text;
			_description = description;
            _device = device;
		}

		public void Invoke()
		{
			// Acts only on the device captured in the constructor; Invoke takes no arguments.
			_device.ResetName();
		}

		#region Properties
		public override string Description
		{
			get { return _description; }
		}

		public override bool Enabled
		{
			get { return _enabled; }
		}

		public override Quabedor.Shared.Icons Icons
		{
			get	{ return base.Icons;}
		}

		public override string Name
		{
			get { return _name; }
		}

		public override string Text
		{
			get { return _text; }
		}



		#endregion
	}
}
