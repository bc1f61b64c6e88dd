/*
 * Keeps the program's managed devices in a Hashlist keyed by device id, reachable by position or
 * by id, and reports additions and removals through the two callbacks given to the constructor.
 * Serialize gathers each device's own XML under one Devices root. Deserialize rebuilds the devices
 * from that XML and adds each one, so the added callback fires once per device. Removing a device
 * object also deletes its working directory from disk.
 */
using System;
using System.Collections;
using System.IO;
using System.Xml;

namespace Quabedor
{	
	public class DeviceCollection : IEnumerable, IDisposable
	{
		#region Handlers
		public delegate void ManagedDeviceAddedHandler(object sender, ManagedDeviceAddedEventArgs e);

		public delegate void ManagedDeviceRemovedHandler(object sender, ManagedDeviceRemovedEventArgs e);
		#endregion
		
		#region Fields
		private bool _disposed;

		private ManagedDeviceAddedHandler _deviceAdded = null;

		private ManagedDeviceRemovedHandler _deviceRemoved = null;

		private Hashlist _devices = new Hashlist();
		#endregion

		#region Constructors
		internal DeviceCollection(ManagedDeviceAddedHandler deviceAdded, ManagedDeviceRemovedHandler deviceRemoved)
		{
			_deviceAdded = deviceAdded;
			_deviceRemoved = deviceRemoved;
		}
		#endregion

		#region Methods

		public void Add(string key, Device device)
		{
			try
			{
				// Stored under device.Id. The added callback runs after the device is already in
				// the collection.
				_devices.Add(device.Id, device);
				ManagedDeviceAddedEventArgs e = new ManagedDeviceAddedEventArgs(device);

				if(_deviceAdded != null)
				{
					_deviceAdded(this, e);
				}	
			}
			catch(Exception)
			{
				throw;
			}
		}

		/// <summary>
		/// Removes only the entry: unlike Remove(Device), it neither deletes the working directory
		/// nor fires the removed callback.
		/// </summary>
		internal void Remove(string key)
		{
			try
			{
				_devices.Remove(key);
			}
			catch(Exception)
			{
				throw;
			}
		}

		internal void Remove(Device device)
		{
			if(_devices.ContainsKey(device.Id))
			{
				string deviceKey = null;
				Device managedDevice;

				foreach(DictionaryEntry dictionaryEntry in _devices)
				{
					managedDevice = (Device)dictionaryEntry.Value;

					// Device does not override Equals, so this finds the entry that holds this
					// same object.
					if(managedDevice.Equals(device))
					{
						deviceKey = (string)dictionaryEntry.Key;
						break;
					}
				}
				_devices.Remove(deviceKey);
			
				// Recursively deletes the device's working directory, with all its stored data,
				// before the removed callback fires.
				if(System.IO.Directory.Exists(device.WorkingDirectory))
				{
					System.IO.Directory.Delete(device.WorkingDirectory, true);
				}
				
				if(_deviceRemoved != null)
				{
					_deviceRemoved(this, new ManagedDeviceRemovedEventArgs(device));
				}
			}
		}

		#endregion

		#region Properties
		internal int Count
		{
			get
			{
				return _devices.Count;
			}
		}

		public Device this[int index]
		{
			get
			{
				return (Device)_devices[index];
			}
		}
		
		public Device this[string id]
		{
			get
			{
				return (Device)_devices[id];
			}
		}	
		#endregion

		#region IEnumerable
		public IEnumerator GetEnumerator()
		{
			return _devices.Values.GetEnumerator();
		}
		#endregion

		#region Serialization
		public string Serialize()
		{
			XmlDocument doc = new XmlDocument();
			XmlElement devices = doc.CreateElement("Devices");
			doc.AppendChild(devices);

			foreach(Device device in this)
			{
				XmlDocument childDoc = new XmlDocument();
				childDoc.LoadXml(device.Serialize());

				XmlElement element = childDoc["Device"];
				
				// Each device's XML is parsed into its own document, so the element must be
				// imported into doc before it can be appended.
				XmlElement importedElement = (XmlElement)doc.ImportNode(element, true);

				devices.AppendChild(importedElement);
			}

			return doc.OuterXml;
		}

		public void Deserialize(string data)
		{
			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;
			doc.LoadXml(data);

			try
			{
				// GetElementsByTagName finds Device elements at any depth. Each is rebuilt by
				// Device.Deserialize and added, so a failure stops the loop with the earlier
				// devices already added.
				XmlNodeList list = doc.GetElementsByTagName("Device");

				for(int i = 0; i < list.Count; i++)
				{
					Device device = Device.Deserialize(list[i].OuterXml);
					this.Add(device.Id, device);
				}
			}
			catch(Exception)
			{
				throw;
			}
		}

		#endregion

		#region IDisposable
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		private void Dispose( bool disposing )
		{
			if(!this._disposed)
			{
				if( disposing )
				{
					// Disposes every contained device but leaves them in the collection.
					if( _devices != null)
					{
						foreach( Device device in this)
						{
							device.Dispose();
						}
					}
				}
				_disposed = true;
			}
		}

		~DeviceCollection()
		{
			Dispose( false );
		}
		#endregion
	}
	
	
}
