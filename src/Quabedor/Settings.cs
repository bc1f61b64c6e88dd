using System;
using System.IO;
using System.Xml;
namespace Quabedor
{
	/// <summary>
	/// Holds the application settings and the data directories.
	/// </summary>
	public class Settings
	{
		internal const string SETTINGSFILE = "settings.xml";

		/// <summary>
		/// Creates a directory with the name gievn as an argument under the DevicesWorkingDirectory
		/// </summary>
		/// <param name="deviceFolder">The name of the device</param>
		public void CreateDeviceDirectory(string deviceFolder)
		{
			// DevicesWorkingDirectory must exist first; EnsureDirectoriesExist creates it.
			DirectoryInfo dir  = new DirectoryInfo(this._devicesWorkingDirectory);
			dir.CreateSubdirectory(deviceFolder);
		}

		/// <summary>
		/// Initializes a new instance of the Settings class
		/// </summary>
		/// <param name="settingsFile">The name of the settings file.</param>
		public Settings(string settingsFile)
		{
			_settingsFile = settingsFile;
			// This is the roaming per-user folder, for example %APPDATA%\PrintSet, with devices in
			// %APPDATA%\PrintSet\Devices.
			_applicationDataDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "PrintSet");
			// The default devices folder is derived once here; a later change to
			// ApplicationDataDirectory does not move it.
			this._devicesWorkingDirectory = Path.Combine(this._applicationDataDirectory, "Devices");
		}

		#region "Public Properties"
		/// <summary>
		/// Gets and sets the DevicesWorkingDirectory
		/// </summary>
		public string DevicesWorkingDirectory
		{
			get{return this._devicesWorkingDirectory;}
			set
			{
				// Only set if the directory exists
				if(Directory.Exists(value))
				{
					this._devicesWorkingDirectory = value;
				}
				else
					throw new DirectoryNotFoundException(string.Format("The directory {0} was not found", value));
			}
		}

		/// <summary>
		/// Gets/Sets the map where data will be saved and read from
		/// </summary>
		public string ApplicationDataDirectory
		{
			get{return this._applicationDataDirectory;}
			set
			{
				// Only set if the directory exists
				if(Directory.Exists(value))
				{
					this._applicationDataDirectory = value;
				}
				else
					throw new DirectoryNotFoundException(string.Format("The directory {0} was not found", value));
			}
		}
		#endregion

		#region "Save Settings"

		private void SaveSettings(string path)
		{
			XmlDocument settings = new XmlDocument();
						
			XmlElement root = settings.CreateElement("Settings");
			settings.AppendChild(root);

			//Save the DevicesWorkingDirectory
			XmlElement element = settings.CreateElement("DevicesWorkingDirectory");
			root.AppendChild(element);
			// Saves the path as set, which may be a folder outside ApplicationDataDirectory.
			element.InnerText = DevicesWorkingDirectory;
			
			//Save the Language
			element = settings.CreateElement("Language");
			root.AppendChild(element);
			// The enum name is stored, such as "Swedish", which Enum.Parse reads back in
			// LoadSettings.
			element.InnerText = Language.ToString();
			
			// This throws if ApplicationDataDirectory does not exist yet; call
			// EnsureDirectoriesExist first.
			settings.Save(path);
		}

		/// <summary>
		/// Saves the settings to the current dir.
		/// </summary>
		public void SaveSettings()
		{
			SaveSettings(Path.Combine(_applicationDataDirectory,_settingsFile));
		}
		#endregion

		#region "Load Settings"

		private void LoadSettings(string path)
		{
			try
			{
				string valueStr = "";

				XmlDocument doc = new XmlDocument();
				// With no resolver, external entities and DTDs named in the file are not fetched.
				doc.XmlResolver = null;
				doc.Load(path);

				//Try loading the DevicesWorkingDirectory
				XmlNodeList directories = doc.GetElementsByTagName("DevicesWorkingDirectory");
				valueStr = directories[0].InnerText;
				// A saved folder that no longer exists is ignored and the current value is kept.
				if(Directory.Exists(valueStr))
				{
					this._devicesWorkingDirectory = valueStr;
				}

				//Try loading the Language
				valueStr = "";
				// Any failure up to here, such as a missing file or element, skips the language,
				// which stays as it was.
				XmlNodeList languages = doc.GetElementsByTagName("Language");
				valueStr = languages[0].InnerText;
				// A numeric string that matches no name also parses, so Language can hold a value
				// outside English and Swedish.
				this.Language = (Languages)Enum.Parse(typeof(Languages), valueStr);
			}
			catch{}
			
		}
		/// <summary>
		/// Loads the settings.
		/// </summary>
		public void LoadSettings()
		{
			LoadSettings(Path.Combine(_applicationDataDirectory,_settingsFile));
		}
		#endregion
		
		#region "External Methods"
		/// <summary>
		/// Creates the directories if they do not exist.
		/// </summary>
		public void EnsureDirectoriesExist()
		{			
			// Ensure that the application map have been created.
			if(!Directory.Exists(this._applicationDataDirectory))
				Directory.CreateDirectory(this._applicationDataDirectory);
			
			// Ensure that the devices map exists
			if(!Directory.Exists(this._devicesWorkingDirectory))
				Directory.CreateDirectory(this._devicesWorkingDirectory);
		}

		#endregion
		
		#region Miscellanous
		private string _devicesWorkingDirectory = "";
		private string _applicationDataDirectory = "";
		private string _settingsFile = "";

		/// <summary>
		/// English starts at 1, so default(Languages), which is 0, is not a named value; the field
		/// is set to English for that reason.
		/// </summary>
		public enum Languages{English = 1, Swedish};

		/// <summary>
		/// Gets/Sets a language defined within the settings
		/// </summary>
		public Languages Language
		{
			get{return _language;}
			set {_language = value;}
		}
		private Languages _language = Languages.English;
		#endregion
	}
}
