/*
 * Holds the program's single Application object, which the static constructor creates together
 * with an ApplicationLoader. It ties settings, the tool list, the device system, progress tracking
 * and external messaging together. The private constructor builds the message handlers and
 * registers the add-printer tool. Init must then run to load settings, set the UI language and
 * wire the device system before initializing it. Device-system messages return through
 * InvokeMessage and InvokeShowForm to event subscribers, and Save and Dispose persist and release
 * the device system.
 */
using System;
using Quabedor.Shared;
using System.Runtime.CompilerServices;
using Quabedor.DeviceSystem;
using Quabedor.DeviceInfoCollector;
using Quabedor.Shared.Progress;


namespace Quabedor
{
    /// <summary>
    /// Singleton application class
    /// </summary>
    public sealed class Application : IDisposable
    {
        #region Singleton Stuff.

        /// <summary>
        /// Created once by the static constructor; Instance returns this same object on every call.
        /// </summary>
        static readonly Application _application;
        static readonly ApplicationLoader _loader;

        static Application()
        {
            // The Application is built before the loader, so the AppDomain resolve handlers are
            // not yet attached while its constructor runs.
            _application = new Application();
            _loader = new ApplicationLoader();
        }

        public static Application Instance
        {
            get { return _application; }
        }

        #endregion

        #region Delegates events

        /// <summary>
        /// Subscriber list for the Message event, read by InvokeMessage; separate from
        /// _messageHandler, which feeds the external message manager.
        /// </summary>
        private MessageHandler _message;

        public event MessageHandler Message
        {
            // Synchronized locks on this instance, so concurrent add and remove calls cannot
            // interleave the read-modify-write of the delegate field.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                _message += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                _message -= value;
            }
        }

		/// <summary>
		/// Subscriber list for the ShowForm event, read by InvokeShowForm.
		/// </summary>
		private ShowFormHandler _showForm;
        public event ShowFormHandler ShowForm 
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				_showForm += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				_showForm -= value;
			}
		}


		#endregion


		
		/// <summary>
		/// Null until UpdateSupportedDevices runs, which Init does first.
		/// </summary>
		private SupportedDeviceCollection _supportedDevices = null;
		
		private Settings _settings = new Settings(Settings.SETTINGSFILE);
		private ToolCollection _tools = new ToolCollection();

		private ExternalEventsManager	_externalEvents = new ExternalEventsManager();
		private DeviceSystem.DeviceSystem _deviceSystem = new DeviceSystem.DeviceSystem();
		private ExternalMessageManager _externalMessages = new ExternalMessageManager();
		private MessageHandler _messageHandler = null;
		private ShowFormHandler	_showFormHandler = null;
        private LogMessageHandler _logMessageHandler = null;
        private ProgressManager _progressManager = null;
		private bool	disposed = false;

        private Application()
        {
			// These handlers point into the external message manager and are handed to the device
			// system later, in Init.
			_externalEvents.AttachEvents();
			_messageHandler = new MessageHandler(_externalMessages.ProcessMessage);
			_showFormHandler = new ShowFormHandler(_externalMessages.ProcessShowForm);
            _logMessageHandler = new LogMessageHandler(_externalMessages.ProcessLogMessage);

			Tool addPrinterWizardTool = new AddPrinterWizardTool();
			
			// Keyed by the tool's Id, a GUID generated when the tool object was created.
			this.Tools.Add(addPrinterWizardTool.Id, addPrinterWizardTool);

            _progressManager = ProgressManager.GetInstance();
        }

        /// <summary>
        /// Settings must be loaded before the directories, language and device working directory
        /// are read from them. The device-system delegates are set before Initialize so it can
        /// report while starting up.
        /// </summary>
        public void Init()
        {
            UpdateSupportedDevices();
			// This will load paths and language settings.
			this.Settings.LoadSettings();
			
			this.Settings.EnsureDirectoriesExist();
			
			SetLanguage(this.Settings.Language);

			// Setup delegates for the external message handler,
			// the system is not loaded until external event handlers
			// have been copied by the view.
			_externalMessages.MessageDelegate = new MessageHandler(InvokeMessage);
			_externalMessages.ShowFormDelegate = new ShowFormHandler(InvokeShowForm);
			
			
			// Device-system messages go through the external message manager before they reach
			// Message and ShowForm subscribers; log messages go to the event log.
			this.DeviceSystem.MessageDelegate = _messageHandler;
			this.DeviceSystem.ShowFormDelegate = _showFormHandler;
			this.DeviceSystem.LogMessageDelegate = _logMessageHandler;
			this.DeviceSystem.DevicesWorkingDirectory = this.Settings.DevicesWorkingDirectory;
            this.DeviceSystem.Initialize();

            // The progress delegates are assigned only after Initialize returns; from then on, add
            // and kill requests go straight to the ProgressManager.
            this.DeviceSystem.ProgressAddTaskDelegate = new ProgressProviderEventHandler(ProgressProvider_AddTask);
            this.DeviceSystem.ProgressKillTaskDelegate = new ProgressProviderEventHandler(ProgressProvider_KillTask);
        }

		public void Save()
		{
			// Settings are written before the device system state.
			this.Settings.SaveSettings();
			
			this.DeviceSystem.Save();
		}

		#region Methods
		#region UpdateSupportedDevices
		/// <summary>
		/// Scans the AppDomain's application base directory and replaces the previous collection
		/// with the result.
		/// </summary>
		public void UpdateSupportedDevices()
		{
			//update the list
			_supportedDevices = SupportedDeviceCollection.GetSupportedDevices(
				AppDomain.CurrentDomain.SetupInformation.ApplicationBase
				);
		}
		#endregion
		#region SetLanguage
		private void SetLanguage(Settings.Languages language)
		{
			// Only English and Swedish change the culture, and only for the calling thread; any
			// other value leaves the current UI culture unchanged.
			switch(language)
			{
                case Quabedor.Settings.Languages.English:
                    System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en");
					break;
				case Quabedor.Settings.Languages.Swedish:
                    System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("sv-SE");
					break;
			}
		}
		#endregion

		#endregion
		#region Properties

		public Quabedor.DeviceSystem.DeviceSystem DeviceSystem
		{
			get 
			{ 
				return _deviceSystem; 
			}
		}

        public SupportedDeviceCollection SupportedDevices
		{
			get { return _supportedDevices; }
		}
		public Settings Settings
		{
			get { return _settings; }
		}
		public ToolCollection Tools
		{
			get { return _tools; }
		}
		#endregion


		#region Events
		internal void InvokeMessage(System.Object sender, MessageEventArgs e)
		{
			// Copying the field into a local before the null check stops a concurrent unsubscribe
			// from clearing the delegate between the check and the call.
			MessageHandler message = _message;
			if (message != null)
			{
				message(sender, e);
			}
		}

		internal void InvokeShowForm(System.Object sender, ShowFormEventArgs e)
		{
			ShowFormHandler showForm = _showForm;
			if (showForm != null)
			{
				showForm(sender, e);
			}
		}

        #region ProgressBars

        public ProgressManager ProgressManager
        {
            get { return _progressManager; }
        }

        private void ProgressProvider_AddTask(object sender, ProgressProviderEventArgs e)
        {
            _progressManager.AddTask(e.Task);
        }

        private void ProgressProvider_KillTask(object sender, ProgressProviderEventArgs e)
        {
            _progressManager.RemoveTask(e.Task);
        }
        #endregion

        #endregion


        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        
		/// <summary>
		/// The device system is disposed only when called from Dispose, not from the finalizer; the
		/// flag turns later calls into no-ops.
		/// </summary>
		private void Dispose(bool disposing)
		{
            if (!disposed) 
            {
                if (disposing) 
                {
                    if (_deviceSystem != null) 
                    {
                        _deviceSystem.Dispose();
                    }
                }
            }
            disposed = true;         
        }

        /// <summary>
        /// Runs only if Dispose was never called, because Dispose suppresses finalization.
        /// </summary>
        ~Application() 
        {
            Dispose(false);
        }        

        #endregion
    }
}
