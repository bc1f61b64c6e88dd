/*
 * A keyed collection of Group objects stored in a Hashtable, with an XML round trip. Serialize
 * wraps each group's own XML under one Groups root. Deserialize reads every Group element back and
 * adds it under its Id.
 */
using System;
using System.Collections;
using Quabedor.Shared;
using System.Xml;

namespace Quabedor
{
	public class GroupCollection : IEnumerable 
	{
        private Hashtable _groups = new Hashtable();

        internal GroupCollection()
        {
        }	

		public void Add(string key, Group group)
        {
            try
            {
                // Hashtable.Add throws ArgumentException if the key already exists, so a key can
                // hold only one group.
                _groups.Add(key, group);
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
                _groups.Remove(key);
            } 
            catch
            {
                throw;
            }

        }

        internal void Remove(Group group)
        {
            // Removes the first entry, in enumeration order, whose value Equals the given group;
            // if no entry matches, nothing changes.
            if (_groups.ContainsValue(group))
            {
                string key = null;
                Group g;
                foreach(DictionaryEntry item in _groups)
                {
                    g = (Group)item.Value;
                    if (g.Equals(group))
                    {
                        key = (string)item.Key;
                        break;
                    }
                }

                _groups.Remove(key);
            }
        }
		
		public int Count 
		{
			get { return _groups.Count; }
		}

        public IEnumerator GetEnumerator()
        {
            return _groups.Values.GetEnumerator();
        }

        public Group this[string key]
        {
            get 
            { 
                // Returns null when the key is absent, because a Hashtable lookup of a missing key
                // yields null.
                return (Group)_groups[key];
            }
        }

        public Group this[int index]
        {
            get
            {
                Group group = null;
                // An empty collection gives Count-1 = -1, so every index is rejected.
                if (index > (_groups.Count-1) || index < 0) 
                {
                    throw new IndexOutOfRangeException("");
                }

                // Positions follow the Hashtable's enumeration order, which is not guaranteed to
                // match insertion order. For example, index 2 moves the enumerator at i=0 and i=1
                // and reads the third entry at i=2.
                IDictionaryEnumerator di = _groups.GetEnumerator();
                di.Reset();
                di.MoveNext();
                for (int i=0;i<=index;i++)
                {
                    if (i == index)
                    {
                        group = (Group)di.Value;
                    } 
                    else 
                    {
                        di.MoveNext();
                    }
                }
                return group;
            }
        }

        public string Serialize()
        {
            XmlDocument doc = new XmlDocument();
            XmlElement el = doc.CreateElement("Groups");
            doc.AppendChild(el);
		
            foreach(Group g in this)
            {
                XmlDocument groupDoc = new XmlDocument();
                // Each group's XML must have a root element named Group, because only that element
                // is taken from the parsed string.
                groupDoc.LoadXml(g.Serialize());
                XmlElement gnode = groupDoc["Group"];
                // ImportNode with deep=true copies the whole group subtree into doc, since a node
                // owned by one XmlDocument cannot be appended to another.
                XmlElement groupNode = (XmlElement)doc.ImportNode(gnode, true);
                el.AppendChild(groupNode);
            }


            return doc.OuterXml;
        }

        /// <summary>
        /// Malformed XML throws from LoadXml. A failure while adding groups, such as a duplicate
        /// Id or a missing attribute, is passed on to the caller.
        /// </summary>
        public void Deserialize(string data)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(data);
            try 
            {
                // Matches Group elements at any depth, in document order. Groups added before a
                // failing one stay in the collection.
                XmlNodeList gnodes = doc.GetElementsByTagName("Group");
                for (int i=0;i<gnodes.Count;i++)
                {
                    Group group = Group.Deserialize(gnodes[i].OuterXml);
                    this.Add(group.Id, group);
                }
            } catch(Exception) { throw; }
        }
    }
}
