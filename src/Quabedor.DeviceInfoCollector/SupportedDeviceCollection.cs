using System;
using System.Collections;
using System.IO;
using System.Reflection;
using Quabedor.Shared;

namespace Quabedor.DeviceInfoCollector
{
	/// <summary>
	/// The supported devices: one instance of every public IDeviceInfo class with a parameterless
	/// constructor in the assemblies of a folder.
	/// </summary>
	public class SupportedDeviceCollection : IEnumerable
	{
		private static SupportedDeviceCollection _cached = new SupportedDeviceCollection();
		private ArrayList _devices = new ArrayList();

		/// <summary>
		/// Searches the .dll and .exe files of the folder; files that are no .NET assembly, or
		/// whose types cannot be loaded, are passed over.
		/// </summary>
		public static SupportedDeviceCollection GetSupportedDevices(string folder)
		{
			SupportedDeviceCollection collection = new SupportedDeviceCollection();
			ArrayList files = new ArrayList(Directory.GetFiles(folder, "*.dll"));
			files.AddRange(Directory.GetFiles(folder, "*.exe"));

			foreach(string file in files)
			{
				Type[] types;
				try
				{
					types = Assembly.LoadFrom(file).GetExportedTypes();
				}
				catch(Exception)
				{
					continue;
				}
				foreach(Type type in types)
				{
					if(typeof(IDeviceInfo).IsAssignableFrom(type) && type.IsClass && !type.IsAbstract
						&& type.GetConstructor(Type.EmptyTypes) != null)
					{
						collection._devices.Add(Activator.CreateInstance(type));
					}
				}
			}
			_cached = collection;
			return collection;
		}

		/// <summary>
		/// The collection that GetSupportedDevices found last.
		/// </summary>
		public static SupportedDeviceCollection CachedSupportedDevices
		{
			get { return _cached; }
		}

		public int Count
		{
			get { return _devices.Count; }
		}

		public IDeviceInfo this[int index]
		{
			get { return (IDeviceInfo)_devices[index]; }
		}

		public IEnumerator GetEnumerator()
		{
			return _devices.GetEnumerator();
		}
	}
}
