/*
 * Wraps a device-support object (IDevice) so the rest of the program sees one managed device with
 * a stable id, an optional user-chosen name, and collections of subsystems, tools and lists built
 * from the inner device's UI elements. Devices come from the CreateDevice overloads or are rebuilt
 * from the XML that Serialize writes, and both paths end in the constructor, which subscribes to
 * the inner device's change, notification and progress events. Those events are forwarded to
 * static delegates shared by every Device, so the host must assign them for anything to be shown.
 * Whenever the inner device changes or Refresh is called, the three collections are rebuilt from a
 * fresh GetUiElements call and the shared refresh delegate is raised.
 */
using System;
using System.Xml;

using Quabedor;
using Quabedor.Shared;
using Quabedor.Shared.Progress;
using Quabedor.DeviceInfoCollector;
using Quabedor.DeviceSystem;

namespace Quabedor
{
	/// <summary>
	/// Import and export calls are passed on to the inner device when it implements IDataExchange.
	/// </summary>
	public class Device : IDisposable, IDataExchange
	{
		#region Handlers
		public delegate void DeviceRefreshHandler(object sender, EventArgs e);

		internal delegate void DeviceDataRequestHandler(object sender, DeviceDataRequestEventArgs e);
		#endregion

		#region Events
		/// <summary>
		/// Raised by the two-argument CreateDevice overload so a listener can supply the data path
		/// and id for a new device; because it is static, one listener serves all devices.
		/// </summary>
		internal static event DeviceDataRequestHandler OnDeviceDataPathRequest;
		#endregion

		#region Fields
		/// <summary>
		/// Owned by this object: Dispose disposes it when it is IDisposable and then sets this
		/// field to null.
		/// </summary>
		private IDevice _innerDevice = null;
		private string _name = "";
		private string _id = "";
		private SubsystemCollection _subsystems = new SubsystemCollection();
		private ToolCollection _tools = new ToolCollection();
		/// <summary>
		/// Replaced with a new array on each FillLists call; it is an empty array, not null, when
		/// the inner device has no list elements.
		/// </summary>
		private List[] _list = null;
		/// <summary>
		/// True while the name follows the inner device's Text; false once a name has been set
		/// through Name or restored from XML. Serialize writes a Name attribute only when this is
		/// false.
		/// </summary>
		private bool _nameFromDevice = true;
		private bool disposed = false;
		#endregion
	
		#region Constructors
		public Device(IDevice device, string id)
		{
			_innerDevice = device;
			_innerDevice.OnChange += new ChangeEventHandler(_innerDevice_OnChange);
			
			this._id = id;

			// Optional capabilities: their events are forwarded to the static delegates through
			// the notification_ and progressProvider_ handlers.
			if(_innerDevice is INotification)
			{
				INotification notification = (INotification)_innerDevice;
				notification.Message += new MessageHandler(notification_Message);
				notification.ShowForm += new ShowFormHandler(notification_ShowForm);
				notification.LogMessage += new LogMessageHandler(notification_LogMessage);
			}
			
			if(_innerDevice is IProgressProvider)
			{
				IProgressProvider provider = (IProgressProvider)_innerDevice;
				provider.AddTask +=new ProgressProviderEventHandler(progressProvider_AddTask);
				provider.KillTask +=new ProgressProviderEventHandler(progressProvider_KillTask);
			}
			
			// One snapshot of the UI elements feeds all three Fill methods.
			IUiElement[] elements = _innerDevice.GetUiElements();

			// _name receives the current Text, but while _nameFromDevice is true the Name getter
			// reads Text live and does not use this copy.
			_name = InnerDevice.Text;

			FillSubSystems(elements);
			FillTools(elements);
			FillLists(elements);		
		}
		#endregion

		#region Static methods

		public static Device CreateDevice(Firmware firmware, IConnectionInfo connectionInfo)
		{
			return CreateDevice(firmware.DeviceInfo, connectionInfo);
		}

		/// <summary>
		/// Asks the static data-path handler for a path and id; with no handler attached both
		/// stay empty.
		/// </summary>
		public static Device CreateDevice(IDeviceInfo deviceInfo, IConnectionInfo connectionInfo)
		{
			DeviceDataRequestEventArgs e = new DeviceDataRequestEventArgs();

			if(OnDeviceDataPathRequest != null)
			{
				OnDeviceDataPathRequest(null, e);
			}
			
			IDevice device = deviceInfo.CreateDevice(e.DataPath, deviceInfo, connectionInfo);
			Device managedDevice = new Device(device, e.Id);
			// The name stays device-driven because _nameFromDevice is left true.
			managedDevice._name = device.Text;

			return managedDevice;
		}

		/// <summary>
		/// Variant for callers that already know the data path and id, so no listener is asked.
		/// </summary>
		public static Device CreateDevice(IDeviceInfo deviceInfo, IConnectionInfo connectionInfo, string dataPath, string id)
		{
			IDevice device = deviceInfo.CreateDevice(dataPath, deviceInfo, connectionInfo);
			Device managedDevice = new Device(device, id);
			managedDevice._name = device.Text;

			return managedDevice;
		}

		internal static Device Deserialize(string xml)
		{
			try
			{
				XmlDocument doc = new XmlDocument();
				// With no resolver, external DTDs or entities referenced by the XML are not
				// fetched.
				doc.XmlResolver = null;
				doc.LoadXml(xml);
			
				// Expects a root element named Device, as written by Serialize. When the root or
				// an attribute is missing, an indexer returns null, and the exception that follows
				// is wrapped below.
				XmlElement device = doc["Device"];

				string assemblyName = device.Attributes["Assembly"].Value;

				string typeName = device.Attributes["Type"].Value;
				string model = device.Attributes["Model"].Value;

				IDeviceInfo deviceInfo = null;
				string firmware = device.Attributes["Firmware"].Value;

				// Device support is found through AliasFactory from the Firmware and Model
				// attributes, checked against the cached supported-device list; without a match,
				// loading fails.
				if(AliasFactory.CanCreateAlias(firmware, model))
				{
					deviceInfo = AliasFactory.CreateAlias(firmware, model, Quabedor.DeviceInfoCollector.SupportedDeviceCollection.CachedSupportedDevices);
				}
				else
				{
					throw new ApplicationException("Failed to load device support for " + model + " and " + firmware);
				}

				// The working directory is the configured devices directory joined with the
				// DeviceId. For example, DeviceId 7 under C:\Devices gives C:\Devices\7. No
				// connection info is passed here.
				IDevice instance=deviceInfo.CreateDevice(Application.Instance.Settings.DevicesWorkingDirectory +"\\"+device.Attributes["DeviceId"].Value, deviceInfo);

				Device managedDevice = new Device(instance, device.Attributes["DeviceId"].Value);
				// The Name attribute exists only when a custom name was saved. When it is absent,
				// the indexer returns null and .Value throws NullReferenceException, so the name
				// falls back to the device Text and _nameFromDevice stays true.
				try
				{
					managedDevice._name = device.Attributes["Name"].Value;
					managedDevice._nameFromDevice = false;
				}
				catch(NullReferenceException)
				{
					managedDevice._name = instance.Text;
				}

				return managedDevice;
			}
			catch(Exception ex)
			{
				// Every failure, including a missing attribute or unknown device support, reaches
				// the caller as one ApplicationException with the cause as its inner exception.
				throw new ApplicationException("Error during deserialization of device", ex);
			}
		}
		#endregion

		#region Properties
		internal IDevice InnerDevice
		{
			get
			{
				return _innerDevice;
			}
		}
		
		public string Description
		{
			get
			{
				return _innerDevice.Description;
			}
		}
		
		public string WorkingDirectory
		{
			get
			{
				return _innerDevice.WorkingDirectory;
			}
		}
		
		/// <summary>
		/// Returns the pinned name when one was set, and otherwise the inner device's live Text, so
		/// renames made by the device show up until the user overrides them.
		/// </summary>
		public string Name
		{
			get
			{
				if(!_nameFromDevice)
					return _name;

				return InnerDevice.Text;
			}
			set
			{
				_name = value;
				_nameFromDevice = false;
			}
		}

		public string Status
		{
			get
			{
				return _innerDevice.Status;
			}
		}
		
		public SubsystemCollection Subsystems
		{
			get
			{
				return _subsystems;
			}
		}
		
		public ToolCollection Tools
		{
			get
			{
				return _tools;
			}
		}
		
		public List[] Lists
		{
			get
			{
				return _list;
			}
		}
		
		public Icons Icons
		{
			get
			{
				return _innerDevice.Icons;
			}
		}

		public ItemHeaders ItemHeaders
		{
			get
			{
				return _innerDevice.ItemHeaders;
			}
		}
		
		public string GetValue(string header)
		{
			return _innerDevice.GetValue(header);
		}
		
		/// <summary>
		/// This is the inner device's Id, which is distinct from this wrapper's Id; the wrapper's
		/// Id comes from the data request or from the XML.
		/// </summary>
		public string Signature
		{
			get
			{
				return _innerDevice.Id;
			}
		}
		#endregion

		#region Methods
		/// <summary>
		/// Makes Name follow the device Text again and raises the shared refresh delegate. _name
		/// keeps its old value but is no longer read or serialized.
		/// </summary>
		public void ResetName()
		{
			_nameFromDevice = true;

			if(_deviceRefresh != null)
			{
				_deviceRefresh(this, new EventArgs());
			}
		}

		public bool IsMovable()
		{
			return true;
		}

		/// <summary>
		/// Writes the attributes that Device.Deserialize reads back: Name (only for a pinned name),
		/// Type, Assembly, Firmware, Model and DeviceId.
		/// </summary>
		public string Serialize()
		{
			XmlDocument doc = new XmlDocument();
			XmlElement device = doc.CreateElement("Device");
			doc.AppendChild(device);

			XmlAttribute name;

			if(_nameFromDevice == false)
			{
				name = doc.CreateAttribute("Name");
				name.Value = _name;
				
				device.Attributes.Append(name);
			}

			XmlAttribute deviceTypeName = doc.CreateAttribute("Type");
			deviceTypeName.Value = this._innerDevice.DeviceInfo.GetType().FullName;

			XmlAttribute assemblyName = doc.CreateAttribute("Assembly");
			// Module.Name gives the file name of the module that defines the device-info type.
			assemblyName.Value = this._innerDevice.DeviceInfo.GetType().Module.Name;
			
			XmlAttribute firmware = doc.CreateAttribute("Firmware");
			firmware.Value = _innerDevice.DeviceInfo.Firmware;

			XmlAttribute model = doc.CreateAttribute("Model");
			model.Value = _innerDevice.DeviceInfo.Model;

			XmlAttribute id = doc.CreateAttribute("DeviceId");
			id.Value = _id;
			
			device.Attributes.Append(deviceTypeName);
			device.Attributes.Append(assemblyName);
			device.Attributes.Append(firmware);
			device.Attributes.Append(model);
			device.Attributes.Append(id);

			return doc.OuterXml;
		}

		public string Id
		{
			get
			{
				return _id;
			}
		}

		/// <summary>
		/// Performs the same rebuild as the OnChange handler, but raises the refresh delegate with
		/// fresh EventArgs.
		/// </summary>
		public void Refresh()
		{
			IUiElement[] elements = InnerDevice.GetUiElements();
			FillTools(elements);
			FillSubSystems(elements);
			FillLists(elements);

			if(_deviceRefresh != null)
			{
				_deviceRefresh(this, new EventArgs());
			}
		}
		#endregion

		#region Private methods
		private void FillSubSystems(IUiElement[] elements)
		{
			// Clearing first drops elements that have disappeared from the device. Each ISubsystem
			// is keyed by its element Name.
			Subsystems.Clear();

			if(elements.Length > 0)
			{
				for(int i = 0; i < elements.Length; i++)
				{
					if(elements[i] is ISubsystem)
					{
						Subsystems.Add(elements[i].Name, new Subsystem((ISubsystem)elements[i]));
					}
				}
			}
		}

		private void FillLists(IUiElement[] elements)
		{
			System.Collections.ArrayList collection = new System.Collections.ArrayList();

			if(elements.Length > 0)
			{
				for(int i = 0; i < elements.Length; i++)
				{
					if(elements[i] is Quabedor.Shared.IList)
					{
						List list = new List((Quabedor.Shared.IList)elements[i]);
						collection.Add(list);
					}
				}
			}
			
			// ToArray with typeof(List) yields a typed List[] that replaces the previous array
			// rather than editing it, so a caller holding the old array keeps the old snapshot.
			_list = (List[])collection.ToArray(typeof(List));
		}

		private void FillTools(IUiElement[] elements)
		{
			this.Tools.Clear();

			if(elements.Length > 0)
			{
				for(int i = 0; i < elements.Length; i++)
				{
					if(elements[i] is ITool)
					{
						this.Tools.Add(elements[i].Name, new DeviceTool((ITool)elements[i]));
					}
				}
			}

			// The firmware wizard tool is added only for an IFWWizard device whose connection info
			// is neither null nor DisconnectedInfo.
			if(_innerDevice is IFWWizard)
			{
				IFWWizard wizard = (IFWWizard)InnerDevice;
				
				if(!( wizard.ConnectionInfo is Quabedor.Shared.DisconnectedInfo ) && wizard.ConnectionInfo != null)
				{
					Tool tool = new FirmwareWizardTool(this);
					this.Tools.Add(tool.Id, tool);
				}
			}

			// Added on every rebuild, after the device's own tools, so each device offers this
			// reset-name tool.
			Tool resetTool = new Quabedor.Tools.ResetDeviceNameTool("resetTool", "Reset name", "Resets name of device", this);
			this.Tools.Add(resetTool.Id, resetTool);

			// A debug-only tool whose handler, FakeRefresh, raises the refresh delegate without
			// rebuilding anything.
			if(DebugSwitches.deviceSystemDebugSwitch.Enabled)
			{
				Quabedor.Tools.FakeRefreshTool fakeRefreshTool = new Quabedor.Tools.FakeRefreshTool("Refresh2", "Faked refresh", "Fakes a refresh", new Quabedor.Tools.FakeRefreshTool.DeviceFakeRefreshHandler(FakeRefresh));
				this.Tools.Add(fakeRefreshTool.Id, fakeRefreshTool);
			}
		}
		#endregion

		#region Event Handlers
		/// <summary>
		/// Runs when the inner device reports a change. It rebuilds tools, subsystems and lists,
		/// then passes the device's own EventArgs to the shared refresh delegate with this wrapper
		/// as the sender.
		/// </summary>
		private void _innerDevice_OnChange(object sender, EventArgs e)
		{
			IUiElement[] elements = _innerDevice.GetUiElements();
			FillTools(elements);
			FillSubSystems(elements);
			FillLists(elements);

			if(_deviceRefresh != null)
			{
				_deviceRefresh(this, e);
			}
		}

		private void FakeRefresh()
		{
			if(_deviceRefresh != null)
			{
				_deviceRefresh(this, new EventArgs());
			}
		}
		#endregion

		#region  Static

		/// <summary>
		/// Static, so one refresh listener receives events from every Device and tells them apart
		/// by the sender.
		/// </summary>
		private static DeviceRefreshHandler _deviceRefresh;
		internal static Quabedor.Shared.MessageHandler MessageDelegate
		{
			get
			{
				return _messageDelegate;
			}
			set
			{
				_messageDelegate = value;
			}
		}
		private static Shared.MessageHandler _messageDelegate;

		internal static ShowFormHandler ShowFormDelegate
		{
			get
			{
				return _showFormDelegate;
			}
			set
			{
				_showFormDelegate = value;
			}
		}
		private static ShowFormHandler _showFormDelegate;

		internal static LogMessageHandler LogMessageDelegate
		{
			get
			{
				return _logMessageDelegate;
			}
			set
			{
				_logMessageDelegate = value;
			}
		}
		private static LogMessageHandler _logMessageDelegate;

		#region DeviceRefresh
		internal static DeviceRefreshHandler DeviceRefreshDelegate
		{
			get
			{
				return _deviceRefresh;
			}
			set
			{
				_deviceRefresh = value;
			}
		}
		#endregion

		internal static ProgressProviderEventHandler ProgressAddTaskDelegate
		{
			get
			{
				return _progressAddTaskDelegate;
			}
			set
			{
				_progressAddTaskDelegate = value;
			}
		}
		private static ProgressProviderEventHandler _progressAddTaskDelegate;

		internal static ProgressProviderEventHandler ProgressKillTaskDelegate
		{
			get
			{
				return _progressKillTaskDelegate;
			}
			set
			{
				_progressKillTaskDelegate = value;
			}
		}
		private static ProgressProviderEventHandler _progressKillTaskDelegate;
		#endregion

		#region Notifications
		
		/// <summary>
		/// Each forwarder keeps the inner device as the sender, unlike the refresh path, which uses
		/// this wrapper. If the static delegate is unset, the event is dropped.
		/// </summary>
		private void notification_Message(object sender, MessageEventArgs e)
		{
			if(MessageDelegate != null)
			{
				_messageDelegate(sender, e);
			}
		}

		private void notification_ShowForm(object sender, ShowFormEventArgs e)
		{
			if(ShowFormDelegate != null)
			{
				_showFormDelegate(sender, e);
			}
		}

		private void notification_LogMessage(object sender, LogMessageEventArgs e)
		{
			if(LogMessageDelegate != null)
			{
				_logMessageDelegate(sender, e);
			}
		}
		#endregion
		
		#region Progress Notifications
		
		private void progressProvider_AddTask(object sender, ProgressProviderEventArgs e)
		{
			if(_progressAddTaskDelegate != null)
			{
				_progressAddTaskDelegate(sender, e);
			}
		}

		private void progressProvider_KillTask(object sender, ProgressProviderEventArgs e)
		{
			if(_progressKillTaskDelegate != null)
			{
				_progressKillTaskDelegate(sender, e);
			}
		}
		#endregion

		#region IDisposable
			
		public void Dispose()
		{
			Dispose(true);
			System.GC.SuppressFinalize(this);
		}

		private void Dispose(bool disposing)
		{
			if(!this.disposed)
			{
				if(disposing)
				{
					// The inner device is disposed and nulled only when it implements IDisposable.
					// A finalizer call (disposing false) leaves it alone, and disposed is set
					// either way, so a second call does nothing.
					if( _innerDevice is IDisposable)
					{
						((IDisposable)_innerDevice).Dispose();
						_innerDevice = null;
					}
				}
			}
			disposed = true;
		}
		
		~Device()
		{
			Dispose(false);
		}
		#endregion
		
		#region Import/Export
		/// <summary>
		/// Import throws ApplicationException when the inner device lacks IDataExchange; in that
		/// case CanExport and CanImport return false and Export returns null.
		/// </summary>
		public void Import( string path )
		{
			if( _innerDevice is IDataExchange )
			{
				IDataExchange dataExchange = (IDataExchange)_innerDevice;
				dataExchange.Import(path);
			}
			else throw new ApplicationException("The object is not IDataExchange");
		}

		public bool CanExport()
		{
			if( _innerDevice is IDataExchange )
			{
				IDataExchange dataExchange = (IDataExchange)_innerDevice;
				return dataExchange.CanExport();
			}

			return false;
		}

		public bool CanImport( string path)
		{
			if( _innerDevice is IDataExchange )
			{
				IDataExchange dataExchange = (IDataExchange)_innerDevice;
				return dataExchange.CanImport(path);
			}

			return false;
		}

		public string Export()
		{
			if( _innerDevice is IDataExchange )
			{
				IDataExchange dataExchange = (IDataExchange)_innerDevice;
				return dataExchange.Export();
			}

			return null;
		}

		#endregion
	}
}
