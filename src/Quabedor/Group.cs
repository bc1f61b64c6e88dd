/*
 * Holds a group's id, name, description and text, and writes them to and reads them from a single
 * Group element whose attributes are Name, GroupId, Description and Text. The three-argument
 * constructor gives a fresh Guid id, while Deserialize uses the four-argument one to keep the
 * stored id.
 */
using System;
using Quabedor.Shared;
using System.Xml;
using Quabedor.Tools;

namespace Quabedor
{
	/// <summary>
	/// A named group of devices.
	/// </summary>
	public class Group: IDisposable
	{
		private string _name;
		private string _id=null;
		private string _description="";
		private string _text="";
		private Icons _icons = null;
		private ToolCollection _tools = new ToolCollection();
		public Group(string id, string name, string description, string text)
		{
			_id = id;
			_text = text;
			_description = description;
			_name = name;

		}
		public Group(string name, string description, string text)
		{
			_id = System.Guid.NewGuid().ToString();
			_text = text;
			_description = description;
			_name = name;
		}
		public string Id
		{
			get{return _id;}
		}

		public Icons Icons
		{
			get
			{
				// The folder icon is made on first read; if that throws, null is returned and
				// creation is tried again on the next read.
				if( _icons == null)
				{
					try
					{
						_icons = new Icons("folder");
					}
					catch( Exception )
					{

					}
				}
				return _icons;
			}
		}
		/// <summary>
		/// Returns only what Icons has already created, so it stays null until Icons has been read
		/// successfully.
		/// </summary>
		public Icons ExpandedIcons
		{
			get{ return _icons;}
		}
		public string Description
		{
			get{return _description;}
		}
		public string Name
		{
			get{ return _name;}
		}

		public string Text
		{
			get{ return _text;}
			set{ _text = value;}
		}

		public ToolCollection Tools
		{
			get{ return _tools;}
		}

		public ItemHeaders ItemHeaders
		{
			get{ return new ItemHeaders( new string[]{"Description"});}
		}
		
		public bool IsMovable()
		{
			return true;
		}

		public string Serialize()
		{
			XmlDocument doc = new XmlDocument();
			XmlElement nodeEl = doc.CreateElement("Group");
			doc.AppendChild( nodeEl);
			
			XmlAttribute attr = doc.CreateAttribute("Name");
			attr.Value = _name;
			
			nodeEl.Attributes.Append( attr);
			
			attr = doc.CreateAttribute("GroupId");
			attr.Value = _id;
			nodeEl.Attributes.Append( attr);
			
			attr = doc.CreateAttribute("Description");
			attr.Value = _description;
			nodeEl.Attributes.Append( attr);
			
			attr = doc.CreateAttribute("Text");
			attr.Value = _text;
			nodeEl.Attributes.Append( attr);

			return doc.OuterXml;
			
		}
		internal static Group Deserialize(string xml)
		{
			XmlDocument doc = new XmlDocument();
			doc.LoadXml( xml);
			XmlElement nodeElement = doc["Group"]; 
			// Every attribute must be present; a missing one makes Attributes[...] null, and
			// reading .Value then throws.
			string name = nodeElement.Attributes["Name"].Value;
			string groupId = nodeElement.Attributes["GroupId"].Value;
			string description = nodeElement.Attributes["Description"].Value;
			string text = nodeElement.Attributes["Text"].Value;
			Group group = new Group(groupId,name,description,text);
			return group;
		}

		#region IDisposable Members
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		private void Dispose(bool disposing)
		{
			// Holds nothing to release; only the flag is set.
			if(!this._disposed)
			{
			}
			this._disposed = true;
		}
		~Group()
		{
			Dispose(false);
		}
		#endregion
		#region Data members
		private bool _disposed = false;
		#endregion

	}

}
