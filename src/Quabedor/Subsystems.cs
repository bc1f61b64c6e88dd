/*
 * Wraps a shared subsystem and collects its tool elements as DeviceTools at construction. Text,
 * name, description, icons, headers and values read through to the inner subsystem, and Enabled is
 * always true. SubsystemCollection keeps these wrappers in a Hashlist that can be looked up by key
 * or by position.
 */
using System;
using System.Collections;

namespace Quabedor
{
	/// <summary>
	/// Wraps a Quabedor.Shared.ISubsystem and exposes only its tool elements. Its Id is a new GUID per
	/// instance, so it does not follow the inner subsystem.
	/// </summary>
	public class Subsystem
	{
		private Quabedor.Shared.ISubsystem		_innerSubsystem = null;
		private ToolCollection	_tools = new ToolCollection();
		private string _id = System.Guid.NewGuid().ToString();

		public Subsystem(Quabedor.Shared.ISubsystem innerSubsystem)
		{
			_innerSubsystem = innerSubsystem;
			

			// The tool list is read only once, so tools the inner subsystem adds later do not
			// appear here.
			Quabedor.Shared.IUiElement[] elements = _innerSubsystem.GetUiElements();
			this.Tools.Clear();
			if (elements.Length > 0) 
			{
				// Look only for tools
				for (int i=0;i<elements.Length;i++)
				{
					if (elements[i] is Quabedor.Shared.ITool)
					{
						Tool t = new DeviceTool((Quabedor.Shared.ITool)elements[i]);
						// Unlike List and ListItem, tools are keyed by Name, not by their GUID Id,
						// so the string indexer on Tools expects a tool name.
						_tools.Add(t.Name, t);
					}
				}
			}
		}


		#region Properties
		public Quabedor.Shared.Icons Icons
		{
			get { return _innerSubsystem.Icons; }
		}

		public string Description
		{
			get { return _innerSubsystem.Description; }
		}

		public string Name
		{
			get { return _innerSubsystem.Name; }
		}

		public string Text
		{
			get { return _innerSubsystem.Text; }
		}

		public ToolCollection	Tools
		{
			get 
			{
				return _tools;
			}
		}

		public bool Enabled
		{
			// Fixed at true; this does not ask the inner subsystem.
			get { return true; }
		}

		public string Id 
		{
			get {return _id;}
		}
		#endregion

		#region ItemHeader functions
		public Quabedor.Shared.ItemHeaders ItemHeaders
		{
			get { return _innerSubsystem.ItemHeaders; }
		}

		public string GetValue(string header)
		{
			return _innerSubsystem.GetValue(header);
		}

		#endregion
	}

	public class SubsystemCollection :IEnumerable
	{
		private Hashlist _subsystems = new Hashlist();

        internal SubsystemCollection()
        {
        }
		
        /// <summary>
        /// Keys are chosen by the caller; the Id of the Subsystem is not used automatically.
        /// </summary>
        public void Add(string key, Subsystem subsystem)
        {
            try
            {
                _subsystems.Add(key, subsystem);
            } 
            catch (Exception)
            {
                throw;
            }
        }

        internal void Remove(string key)
        {
            try
            {
                _subsystems.Remove(key);
            } 
            catch
            {
                throw;
            }

        }

        internal void Clear()
        {
            _subsystems.Clear();
        }

        /// <summary>
        /// Removes the first entry, in enumeration order, whose value Equals the given subsystem;
        /// if none matches, nothing changes.
        /// </summary>
        internal void Remove(Subsystem subsystem)
        {
            if (_subsystems.ContainsValue(subsystem))
            {
                string key = null;
                Subsystem ss;
                foreach(DictionaryEntry item in _subsystems)
                {
                    ss = (Subsystem)item.Value;
                    if (ss.Equals(subsystem))
                    {
                        key = (string)item.Key;
                        break;
                    }
                }

                _subsystems.Remove(key);
            }
        }

		internal int Count 
		{
			get { return _subsystems.Count; }
		}

        /// <summary>
        /// Enumerates the Hashlist directly, which yields the stored Subsystem objects.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return _subsystems.GetEnumerator();
        }

        public Subsystem this[string key]
        {
            get 
            {
                return (Subsystem)_subsystems[key];
            }
        }

        public Subsystem this[int index]
        {
            get
            {
                // Looks up by position in the Hashlist, not by key.
                return (Subsystem)_subsystems[index];
            }
        }
	}
	

}
