// Stand-in for a networked label printer: nothing is sent anywhere. Its signature is its
// network address; its settings live in printer.xml in its data folder, written in the same
// form as the device file that Export gives and Import reads.
using System;
using System.IO;
using System.Xml;
using Quabedor.Shared;
using Quabedor.Shared.Progress;

namespace PrinterStub
{
	public class Printer : IDevice, INotification, IProgressProvider, IDataExchange, IFWWizard
	{
		private const string SettingsFile = "printer.xml";
		private static readonly string[] Headers = { "Address", "Firmware", "Darkness", "Labels printed", "Status" };

		private string _workingDirectory;
		private IDeviceInfo _info;
		private string _address = "";
		private int _darkness = 10;
		private int _printed = 0;
		private string _status = "Ready";

		public event ChangeEventHandler OnChange;
		public event MessageHandler Message;
		public event ShowFormHandler ShowForm;
		public event LogMessageHandler LogMessage;
		public event ProgressProviderEventHandler AddTask;
		public event ProgressProviderEventHandler KillTask;

		/// <summary>
		/// Reads the settings saved in dataPath; a real connection gives the address.
		/// </summary>
		public Printer(string dataPath, IDeviceInfo info, IConnectionInfo connectionInfo)
		{
			_workingDirectory = dataPath;
			_info = info;
			string settings = Path.Combine(dataPath, SettingsFile);
			if(File.Exists(settings))
			{
				Read(settings);
			}
			if(connectionInfo != null && !(connectionInfo is DisconnectedInfo))
			{
				SetConnection(connectionInfo);
			}
		}

		#region IDevice
		public string Id
		{
			get { return _address; }
		}

		public string Name
		{
			get { return "printer"; }
		}

		public string Text
		{
			get { return _info.Model + " at " + (_address.Length > 0 ? _address : "no address"); }
		}

		public string Description
		{
			get { return "Stand-in label printer"; }
		}

		public string Status
		{
			get { return _status; }
		}

		public string WorkingDirectory
		{
			get { return _workingDirectory; }
		}

		public IDeviceInfo DeviceInfo
		{
			get { return _info; }
		}

		public Icons Icons
		{
			get { return new Icons("printer"); }
		}

		public ItemHeaders ItemHeaders
		{
			get { return new ItemHeaders(Headers); }
		}

		public string GetValue(string header)
		{
			switch(header)
			{
				case "Address": return _address;
				case "Firmware": return _info.Firmware;
				case "Darkness": return _darkness.ToString();
				case "Labels printed": return _printed.ToString();
				case "Status": return _status;
			}
			return "";
		}

		public IUiElement[] GetUiElements()
		{
			string[] fontHeaders = { "Font", "Size" };
			return new IUiElement[]
			{
				new Tool("printTestLabel", "Print test label", new UiElementExecute(PrintTestLabel)),
				new Subsystem("engine", "Print engine", new string[] { "Darkness", "Labels printed" }, new Converter<string, string>(GetValue)),
				new FontList("fonts", "Fonts", new IUiElement[]
				{
					new Font("sans", "Sans", fontHeaders, "12"),
					new Font("mono", "Mono", fontHeaders, "10"),
				}),
			};
		}

		public void SetConnection(IConnectionInfo connectionInfo)
		{
			_address = connectionInfo.Address;
			Save();
		}
		#endregion

		/// <summary>
		/// The printer's one tool: counts a printed label, reports it as a task and in the log,
		/// and tells the program that the printer changed.
		/// </summary>
		private void PrintTestLabel(object sender)
		{
			ProgressProviderEventArgs task = new ProgressProviderEventArgs("Printing a test label on " + Text);
			if(AddTask != null)
				AddTask(this, task);
			_printed++;
			_status = "Printed test label " + _printed;
			Save();
			if(LogMessage != null)
				LogMessage(this, new LogMessageEventArgs(Text + ": " + _status));
			if(KillTask != null)
				KillTask(this, task);
			if(OnChange != null)
				OnChange(this, EventArgs.Empty);
		}

		#region IFWWizard
		public IConnectionInfo ConnectionInfo
		{
			get { return _address.Length > 0 ? (IConnectionInfo)new NetworkConnectionInfo(_address) : new DisconnectedInfo(); }
		}
		#endregion

		#region IDataExchange and settings
		public bool CanExport()
		{
			return true;
		}

		/// <summary>
		/// The settings as a device file: a PrintSet element with the firmware as FileFormat,
		/// the model as Type and the signature as ID.
		/// </summary>
		public string Export()
		{
			XmlDocument doc = new XmlDocument();
			XmlElement root = doc.CreateElement("PrintSet");
			doc.AppendChild(root);
			root.SetAttribute("FileFormat", _info.Firmware);
			root.SetAttribute("Type", _info.Model);
			root.SetAttribute("ID", _address);
			AddSetting(root, "Address", _address);
			AddSetting(root, "Darkness", _darkness.ToString());
			AddSetting(root, "Printed", _printed.ToString());
			return doc.OuterXml;
		}

		public bool CanImport(string path)
		{
			try
			{
				return Load(path).GetAttribute("Type") == _info.Model;
			}
			catch(Exception)
			{
				return false;
			}
		}

		public void Import(string path)
		{
			Read(path);
			Save();
			if(OnChange != null)
				OnChange(this, EventArgs.Empty);
		}

		private static void AddSetting(XmlElement root, string name, string value)
		{
			XmlElement element = root.OwnerDocument.CreateElement(name);
			element.InnerText = value;
			root.AppendChild(element);
		}

		private static XmlElement Load(string path)
		{
			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;
			doc.Load(path);
			return doc["PrintSet"];
		}

		private void Read(string path)
		{
			XmlElement root = Load(path);
			_address = root["Address"].InnerText;
			_darkness = int.Parse(root["Darkness"].InnerText);
			_printed = int.Parse(root["Printed"].InnerText);
		}

		private void Save()
		{
			File.WriteAllText(Path.Combine(_workingDirectory, SettingsFile), Export());
		}
		#endregion
	}
}
