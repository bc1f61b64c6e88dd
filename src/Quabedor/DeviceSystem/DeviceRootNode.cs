/*
 * Represents the top of the device tree: a group with no parent that rebuilds itself and its whole
 * subtree from XML. It writes itself back as a RootGroup element whose children come from each
 * node's own GetObjectData. It cannot be relocated, and its RootNode returns itself, which ends
 * the upward RootNode lookups that child nodes make through their parents.
 */
using System;
using System.Xml;

namespace Quabedor.DeviceSystem
{
	[Serializable]
	public class DeviceRootNode : DeviceGroupNode
	{
		bool _disposed = false;

		/// <summary>
		/// The parent argument is ignored; the base always receives null.
		/// </summary>
		public DeviceRootNode(string id, DeviceNodeBase parent) : base(id, null)
		{
		}

		internal DeviceRootNode(string data)
		{
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(data);
			this.Id = doc.FirstChild.Attributes["Id"].Value;
			this.ParentId = "";
			// now the body of the root node will consist of nodes that could be either groups or devices
			foreach (XmlNode subnode in doc.FirstChild.ChildNodes)
			{
				// Only Device and Group child elements are read, and any other element name is
				// skipped. Each Add fires the shared node-added handler.
				if (subnode.Name == "Device")
				{
					DeviceNode dn = DeviceNode.Deserialize(subnode.OuterXml, this);
					this.Nodes.Add(dn);
				}
				else if (subnode.Name == "Group")
				{
					DeviceGroupNode gn = DeviceGroupNode.Deserialize(subnode.OuterXml, this);
					this.Nodes.Add(gn);
				}
			}
		}

		internal static DeviceRootNode Deserialize(string data)
		{
			DeviceRootNode rootNode = new DeviceRootNode(data);
			return rootNode;
		}

		internal override string GetObjectData()
		{
			XmlDocument doc = new XmlDocument();
			// create the parent
			XmlElement el = doc.CreateElement("RootGroup");
			doc.AppendChild(el);
			
			// handle attributes
			XmlAttribute p = doc.CreateAttribute("Id");
			p.Value = this.Id;
			el.Attributes.Append(p);
			
			foreach (DeviceNodeBase node in Nodes)
			{
				if (node is DeviceGroupNode)
				{
					DeviceGroupNode dn = (DeviceGroupNode)node;
					string nodeData = dn.GetObjectData();
					// Setting InnerXml reparses the accumulated string, so each fragment has to be
					// one well-formed element.
					el.InnerXml += nodeData;
				}
				if (node is DeviceNode)
				{
					DeviceNode dn = (DeviceNode)node;
					string nodeData = dn.GetObjectData();
					el.InnerXml += nodeData;
				}				
			}
			return doc.OuterXml;
		}
		

		#region Properties

		public override ToolCollection Tools
		{
			get
			{
				return base.Tools;
			}
		}

		#endregion

		public override void Relocate(DeviceNodeCollection nodes)
		{
			throw new ApplicationException("A Root node cannot be moved");
		}

		public override DeviceRootNode RootNode
		{
			get { return this; }
		}

		#region IDisposable Members

		public override void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		private void Dispose(bool disposing)
		{
			if (!_disposed)
			{
				if (disposing)
				{
					base.Dispose();
				}
				_disposed = true;
			}
		}

		~DeviceRootNode()
		{
			Dispose(false);
		}

		#endregion

	}
}
