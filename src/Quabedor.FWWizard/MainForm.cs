/*
 * Lists the supported devices that share the given device's model but have another firmware, and
 * turns the user's pick into an OnAddDevice request for the device's node. The constructor fills
 * the list once by raising the static OnGetSupportedDevices. If no handler sets SupportedDevices,
 * the list stays empty, and FWWizard.Show checks for that through Firmwares before showing the
 * form. ChangeFirmware passes the device's current connection and info along with the new choice.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Quabedor.Shared;

namespace Quabedor.FWWizard
{
	/// <summary>
	/// Offers the supported firmwares of the device's model other than its own; the user's
	/// choice raises OnAddDevice.
	/// </summary>
	public class MainForm : Form
	{
		public static event GetSupportedDevices OnGetSupportedDevices;
		public static event AddDevice OnAddDevice;

		private IFWWizard _device;
		private string _nodeId;
		private ListBox _firmwares = new ListBox();

		public MainForm(IFWWizard device, string nodeId)
		{
			_device = device;
			_nodeId = nodeId;
			Text = "Firmware Wizard";

			SupportedDevicesEventArgs e = new SupportedDevicesEventArgs();
			if(OnGetSupportedDevices != null)
			{
				OnGetSupportedDevices(this, e);
			}
			if(e.SupportedDevices != null)
			{
				foreach(IDeviceInfo info in e.SupportedDevices)
				{
					// Keeps only other firmwares of the same model: for a device with model M and
					// firmware 1, an entry M/2 is offered, while M/1 and every entry of another
					// model are left out.
					if(info.Model == device.DeviceInfo.Model && info.Firmware != device.DeviceInfo.Firmware)
					{
						_firmwares.Items.Add(new FirmwareItem(info));
					}
				}
			}
			_firmwares.Dock = DockStyle.Fill;
			Button change = new Button();
			change.Text = "Change firmware";
			change.Dock = DockStyle.Bottom;
			change.Click += new EventHandler(change_Click);
			Controls.Add(_firmwares);
			Controls.Add(change);
		}

		/// <summary>
		/// The firmwares offered.
		/// </summary>
		public IDeviceInfo[] Firmwares
		{
			get
			{
				ArrayList list = new ArrayList();
				foreach(FirmwareItem item in _firmwares.Items)
				{
					list.Add(item.Info);
				}
				// ToArray with the element type gives a typed IDeviceInfo array; an empty list
				// gives a zero-length array, not null.
				return (IDeviceInfo[])list.ToArray(typeof(IDeviceInfo));
			}
		}

		/// <summary>
		/// Raises OnAddDevice for the device to run the chosen firmware; a failure is thrown.
		/// </summary>
		public void ChangeFirmware(IDeviceInfo newDeviceInfo)
		{
			if(OnAddDevice != null)
			{
				OnAddDevice(this, new AddDeviceEventArgs(_device.ConnectionInfo, _device.DeviceInfo, newDeviceInfo, _nodeId));
			}
		}

		private void change_Click(object sender, EventArgs e)
		{
			FirmwareItem item = (FirmwareItem)_firmwares.SelectedItem;
			if(item != null)
			{
				try
				{
					ChangeFirmware(item.Info);
					// Reached only when ChangeFirmware returned, so a throwing handler leaves the
					// form open with its message shown.
					Close();
				}
				catch(Exception ex)
				{
					MessageBox.Show(this, ex.Message, Text);
				}
			}
		}

		private class FirmwareItem
		{
			public readonly IDeviceInfo Info;

			public FirmwareItem(IDeviceInfo info)
			{
				Info = info;
			}

			public override string ToString()
			{
				return Info.Firmware;
			}
		}
	}
}
