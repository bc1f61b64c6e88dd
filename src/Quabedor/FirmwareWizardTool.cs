/*
 * A tool that opens a firmware wizard for one device. Each instance creates its own wizard object,
 * and its icons come from that wizard.
 */
using System;
using System.Windows.Forms;
using Quabedor.Shared;
using Quabedor.FWWizard;

namespace Quabedor
{
	public class FirmwareWizardTool : Tool
	{
		public delegate void ToolExecute(System.Object sender, System.Windows.Forms.IWin32Window owner);

		private Quabedor.FWWizard.FWWizard	_wizard = new Quabedor.FWWizard.FWWizard();
		private IFWWizard	_device = null;
		private Device _nodedevice = null;

		public FirmwareWizardTool(Device device) : base()
		{
			_nodedevice = device;
			// The cast happens at construction, so a device whose inner device does not implement
			// IFWWizard makes the constructor throw InvalidCastException.
			_device = (IFWWizard)device.InnerDevice;
		}
		#region Properties

		public void ToolInvoke(System.Object sender)
		{
			// The wizard gets the device's wizard interface and the node device's Id.
			_wizard.Show(sender, _device, _nodedevice.Id);
		}

		public override string Description
		{
			get { return "Update your printer firmware"; }
		}

		public override bool Enabled
		{
			get { return true; }
		}

		public override string Name
		{
			get { return "Firmware wizard"; }
		}

		public override Quabedor.Shared.Icons Icons
		{
			get	{ return _wizard.Icons;}
		}

		public override string Text
		{
			get { return "Firmware Wizard"; }
		}

		#endregion
	}
}
