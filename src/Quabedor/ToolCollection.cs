/*
 * A Hashlist of tools that can be read by key or by position.
 */
using System;
using System.Collections;
using Quabedor.Shared;

namespace Quabedor
{
	public class ToolCollection : IEnumerable 
	{
        private Hashlist _tools = new Hashlist();

        internal ToolCollection()
        {
		}	

		/// <summary>
		/// Builds a new collection and re-keys every tool by its Id. A tool present in two inputs
		/// therefore gets the same key twice.
		/// </summary>
		public static ToolCollection Combine(params ToolCollection[] toolCollections)
		{
			ToolCollection tc = new ToolCollection();
			foreach (ToolCollection collection in toolCollections)
			{
				foreach (Tool tool in collection)
				{
					tc.Add(tool.Id, tool);
				}
			}

			return tc;
		}

		/// <summary>
		/// The caller picks the key here, while AddRange and Combine always use the tool's Id.
		/// </summary>
		public void Add(string key, Tool tool)
        {
            try
            {
                _tools.Add(key, tool);
            }
            catch(Exception)
            {
                throw;
            }
        }

		/// <summary>
		/// Keys each tool by its Id and adds it straight to the Hashlist.
		/// </summary>
		public void AddRange(Tool[] tools)
		{
			foreach (Tool tool in tools)
			{
				_tools.Add(tool.Id, tool);
			}
		}

        internal void Remove(string key)
        {
            try
            {
                _tools.Remove(key);
            } 
            catch
            {
                throw;
            }
        }

        internal void Clear()
        {
            _tools.Clear();
        }

        internal void Remove(Tool tool)
        {
            // Removes the first entry, in enumeration order, whose value Equals the given tool; if
            // none matches, nothing changes.
            if (_tools.ContainsValue(tool))
            {
                string key = null;
                Tool t;
                foreach(DictionaryEntry item in _tools)
                {
                    t = (Tool)item.Value;
                    if (t.Equals(tool))
                    {
                        key = (string)item.Key;
                        break;
                    }
                }

                _tools.Remove(key);
            }
        }
		
		public int Count 
		{
			get { return _tools.Count; }
		}

        /// <summary>
        /// Enumerates the Hashlist directly; Combine casts each enumerated element to Tool.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return _tools.GetEnumerator();
        }

        public Tool this[string key]
        {
            get 
            {
                return (Tool)_tools[key];
            }
        }

        public Tool this[int index]
        {
            get
            {
                return (Tool)_tools[index];
            }
        }
    }
}
