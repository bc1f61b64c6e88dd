using System;
using System.Xml;
using Quabedor.Tools;

namespace Quabedor.DeviceSystem
{
	/// <summary>
	/// A device's place in the group tree; name, tools and movability come from the attached
	/// Device, so most members need SetDevice to have been called first.
	/// </summary>
	[Serializable]
	public class DeviceNode : DeviceNodeBase
	{
		Device _device = null;
		bool _disposed = false;
		public DeviceNode(string id, DeviceNodeBase parent) : base(id, parent)
		{
			InitTools();
		}

		/// <summary>
		/// Rebuilds the node from the XML written by GetObjectData, reading only the Id attribute
		/// of the first element. ParentId is left empty and the parent is set afterwards by
		/// Deserialize.
		/// </summary>
		internal DeviceNode(string data) : base(data)
		{
			// now actually get the instance data
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(data);
			this.Id = doc.FirstChild.Attributes["Id"].Value;
			this.ParentId = "";
			InitTools();
		}

		/// <summary>
		/// Use this rather than the constructor so the node is linked to its group before it is
		/// added to a collection.
		/// </summary>
		public static DeviceNode Deserialize(string data, DeviceGroupNode parent)
		{
			DeviceNode node = new DeviceNode(data);
			node.ParentNode = parent;
			return node;
		}

		private void InitTools()
		{
		}

		public Device Device
		{
			get { return _device; }
		}

		public DeviceGroupNode ParentNode
		{
			get { return (DeviceGroupNode)base.ParentNode; }
			set { base.ParentNode = value; }
		}

		public DeviceRootNode RootNode
		{
			get { return this.ParentNode.RootNode; }
		}

		public override string Name
		{
			get
			{
				// Without an attached device the name is empty and renames are silently ignored.
				if (_device != null)
					return _device.Name;
				return "";
			}
			set
			{
				if (_device != null)
					_device.Name = value;
			}
		}

		public override bool CanRename()
		{
			return true;
		}

		public override ToolCollection Tools
		{
			get
			{
				// Throws if no device is attached, because the device's tools are combined here.
				ToolCollection tc = ToolCollection.Combine(new ToolCollection[] { _device.Tools, this.NodeTools });
				// A fresh rename tool is added on each read, so callers get a new collection every
				// time.
				RenameTool t = new RenameTool("Rename", "Rename", "Rename device", new RenameTool.RenameHandler(this.Rename));
				tc.Add(t.Id, t);
				return tc;
			}
		}

		private void Rename(object sender, DeviceNodeBase node)
		{
			this.FireRenameRequest(sender);
		}

		internal override bool IsMovable()
		{
			return _device.IsMovable();
		}
		
		internal override bool EvaluateMove(DeviceNodeBase node)
		{
			return false;
		}

		public override void Relocate(DeviceNodeCollection nodes)
		{
			// fire the event
			// Subscribers see the node while it is still in its old group; the move only happens
			// after this returns.
			BeforeNodeMove(this, new BeforeNodeMoveEventArgs(this));

			// remove ourself from our parent
			this.ParentNode.Nodes.Remove(this);
			// add our device to the new parent list
			nodes.Add(this);
			// tell ourselves our new parent
			this.ParentNode = (DeviceGroupNode)nodes.Parent;
			// fire the event
			NodeMoved(this, new NodeMovedEventArgs(this));
		}

		internal override string GetObjectData()
		{
			XmlDocument doc = new XmlDocument();
			// create the parent
			XmlElement root = doc.CreateElement("Device");
			doc.AppendChild(root);
			
			// handle attributes
			XmlAttribute p = doc.CreateAttribute("Id");
			p.Value = this.Id;
			root.Attributes.Append(p);

			return doc.OuterXml;
		}

		/// <summary>
		/// Ownership passes to this node: Dispose disposes the device.
		/// </summary>
		internal void SetDevice(Device device)
		{
			_device = device;
		}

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
					// Free other state (managed objects).
					if (_device != null)
					{
						_device.Dispose();
						_device = null;
					}
				}
				_disposed = true;
			}
		}

		~DeviceNode()
		{
			Dispose(false);
		}
	}
}
