using System;
using System.Windows.Forms;
using Quabedor.Shared;

namespace AddPrinterWizard
{
	/// <summary>
	/// The add-printer wizard: the user picks a supported model and types the printer's network
	/// address, which is also the printer's signature.
	/// </summary>
	public class MainForm : Form
	{
		public static event GetSupportedDevices OnGetSupportedDevices;
		public static event AddDevice OnAddDevice;
		public static event GetDeviceSignatures GetDeviceSignatures;

		private static Icons _icons = new Icons("addPrinter");

		private ComboBox _models = new ComboBox();
		private TextBox _address = new TextBox();

		public MainForm()
		{
			Text = "Add printer";
			FlowLayoutPanel panel = new FlowLayoutPanel();
			panel.Dock = DockStyle.Fill;
			panel.FlowDirection = FlowDirection.TopDown;
			Controls.Add(panel);

			_models.DropDownStyle = ComboBoxStyle.DropDownList;
			_models.Width = 250;
			SupportedDevicesEventArgs e = new SupportedDevicesEventArgs();
			if(OnGetSupportedDevices != null)
			{
				OnGetSupportedDevices(this, e);
			}
			if(e.SupportedDevices != null)
			{
				foreach(IDeviceInfo info in e.SupportedDevices)
				{
					_models.Items.Add(new ModelItem(info));
				}
			}
			if(_models.Items.Count > 0)
			{
				_models.SelectedIndex = 0;
			}
			_address.Width = 250;

			Button add = new Button();
			add.Text = "Add";
			add.Click += new EventHandler(add_Click);
			AcceptButton = add;

			panel.Controls.Add(new Label() { Text = "Model", AutoSize = true });
			panel.Controls.Add(_models);
			panel.Controls.Add(new Label() { Text = "Network address", AutoSize = true });
			panel.Controls.Add(_address);
			panel.Controls.Add(add);
		}

		public static Icons Icons
		{
			get { return _icons; }
		}

		/// <summary>
		/// Opens the wizard, owned by the sender when it is a window.
		/// </summary>
		public static void Show(object sender)
		{
			using(MainForm form = new MainForm())
			{
				form.ShowDialog(sender as IWin32Window);
			}
		}

		/// <summary>
		/// The supported devices the wizard offers.
		/// </summary>
		public IDeviceInfo[] Models
		{
			get
			{
				IDeviceInfo[] models = new IDeviceInfo[_models.Items.Count];
				for(int i = 0; i < models.Length; i++)
				{
					models[i] = ((ModelItem)_models.Items[i]).Info;
				}
				return models;
			}
		}

		/// <summary>
		/// Raises OnAddDevice for the printer of that model at that address. An empty address or
		/// no model is refused with a message and nothing is raised; a failure to add the printer
		/// is thrown.
		/// </summary>
		public bool AddPrinter(IDeviceInfo deviceInfo, string address)
		{
			address = address.Trim();
			if(deviceInfo == null || address.Length == 0)
			{
				MessageBox.Show(this, "Choose a model and type the printer's network address.", Text);
				return false;
			}

			DeviceSignaturesEventArgs signatures = new DeviceSignaturesEventArgs();
			if(GetDeviceSignatures != null)
			{
				GetDeviceSignatures(this, signatures);
			}
			bool managed = Array.IndexOf(signatures.Signatures, address) >= 0;

			if(OnAddDevice != null)
			{
				OnAddDevice(this, new AddDeviceEventArgs(deviceInfo, new NetworkConnectionInfo(address), managed, address));
			}
			return true;
		}

		private void add_Click(object sender, EventArgs e)
		{
			ModelItem item = (ModelItem)_models.SelectedItem;
			try
			{
				if(AddPrinter(item == null ? null : item.Info, _address.Text))
				{
					Close();
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(this, ex.Message, Text);
			}
		}

		private class ModelItem
		{
			public readonly IDeviceInfo Info;

			public ModelItem(IDeviceInfo info)
			{
				Info = info;
			}

			public override string ToString()
			{
				return Info.Model + " (" + Info.Firmware + ")";
			}
		}
	}
}
