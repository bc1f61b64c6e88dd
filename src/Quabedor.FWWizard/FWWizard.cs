using System.Windows.Forms;
using Quabedor.Shared;

namespace Quabedor.FWWizard
{
	/// <summary>
	/// Opens the firmware wizard for one device, or says that its model has no other firmware.
	/// </summary>
	public class FWWizard
	{
		private Icons _icons = new Icons("firmware");

		public Icons Icons
		{
			get { return _icons; }
		}

		public void Show(object sender, IFWWizard device, string nodeId)
		{
			using(MainForm form = new MainForm(device, nodeId))
			{
				if(form.Firmwares.Length == 0)
				{
					MessageBox.Show(sender as IWin32Window, "There is no other firmware for " + device.DeviceInfo.Model + ".", "Firmware Wizard");
					return;
				}
				form.ShowDialog(sender as IWin32Window);
			}
		}
	}
}
