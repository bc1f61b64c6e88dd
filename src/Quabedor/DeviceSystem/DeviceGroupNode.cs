/*
 * Represents a group in the device tree: a node holding child device and group nodes, whose
 * display name comes from a Group attached through SetGroup. A group can be rebuilt from its Group
 * XML, which recursively rebuilds its children, and GetObjectData writes the same shape back, so
 * the two round-trip the Id and the child order. Moving goes through EvaluateMove, which rejects
 * cycles, and then Relocate, which raises the shared before- and after-move delegates around the
 * change of parent.
 */
using System;
using System.Xml;

namespace Quabedor.DeviceSystem
{
	/// <summary>
	/// Summary description for DeviceGroupNode.
	/// </summary>
	public class DeviceGroupNode : DeviceNodeBase
	{
		#region Fields
		private Group _group = null;
		private DeviceNodeCollection _nodes = null;
		private bool _disposed = false;
		#endregion

		#region Constructors
		public DeviceGroupNode(string id, DeviceNodeBase parent) : base(id, parent)
		{
			InitTools();
		}

		protected DeviceGroupNode() : base()
		{
		}

		internal DeviceGroupNode(string data)
			:base(data)
		{
			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;
			doc.LoadXml(data);
			
			// The Id comes from the root element's attribute. Child elements other than Device and
			// Group are skipped.
			this.Id = doc.FirstChild.Attributes["Id"].Value;

			foreach(XmlNode node in doc.FirstChild.ChildNodes)
			{
				if(node.Name == "Device")
				{
					// Children get this node as their parent while it is still being built.
					DeviceNode child = DeviceNode.Deserialize(node.OuterXml, this);
					this.Nodes.Add(child);
				}
				else if(node.Name == "Group")
				{
					DeviceGroupNode child = DeviceGroupNode.Deserialize(node.OuterXml, this);
					this.Nodes.Add(child);
				}
			}
			InitTools();
		}
		#endregion

		#region Methods
		private void InitTools()
		{
		}
		#endregion

		#region Static
		private static DeviceNodeCollection _allNodes = new DeviceNodeCollection(null);

		public static DeviceGroupNode Deserialize(string data, DeviceGroupNode parent)
		{
			DeviceGroupNode child = new DeviceGroupNode(data);
			child.ParentNode = parent;
			return child;
		}
		#endregion

		#region Properties
		public Group Group
		{
			get
			{
				return _group;
			}
		}
		
		internal void SetGroup(Group group)
		{
			_group = group;
		}

		public override string Name
		{
			get
			{
				return _group.Text;
			}
			// Does nothing until SetGroup has supplied a group.
			set
			{
				if(_group != null)
				{
					_group.Text = value;
				}
			}
		}

		public override bool CanRename()
		{
			return true;
		}
		
		/// <summary>
		/// Hides the base ParentNode behind a cast, so reading it throws InvalidCastException when
		/// the parent is a node other than a group.
		/// </summary>
		public DeviceGroupNode ParentNode
		{
			get
			{
				return ((DeviceGroupNode)base.ParentNode);
			}
			set
			{
				base.ParentNode = value;
			}
		}

		public virtual DeviceRootNode RootNode
		{
			get
			{
				return ParentNode.RootNode;
			}
		}

		public override ToolCollection Tools
		{
			get
			{
				// A new collection is built on each read from the node tools plus a rename tool,
				// whose handler raises RenameRequest.
				ToolCollection tools = ToolCollection.Combine(NodeTools);

				Quabedor.Tools.RenameTool renameTool = new Quabedor.Tools.RenameTool("Rename", "Rename", "Rename group", new Quabedor.Tools.RenameTool.RenameHandler(Rename));
				tools.Add(renameTool.Id, renameTool);

				return tools;
			}
		}

		internal override bool IsMovable()
		{
			return _group.IsMovable();
		}

		/// <summary>
		/// Example: dragging group A onto its child B calls B.EvaluateMove(A). The walk visits B,
		/// then A, finds the match and returns false.
		/// </summary>
		internal override bool EvaluateMove(DeviceNodeBase node)
		{
			// A group may not be dropped onto itself or into a group under it.
			for(DeviceNodeBase up = this; up != null; up = up.Parent)
			{
				if(up == node)
					return false;
			}
			return true;
		}

		public override void Relocate(DeviceNodeCollection nodes)
		{
			// Both static move delegates are invoked without a null check, so they must be
			// assigned before any relocation. BeforeNodeMove runs while the node is still under
			// its old parent.
			DeviceNodeBase.BeforeNodeMove(this, new BeforeNodeMoveEventArgs(this));
			
			this.ParentNode.Nodes.Remove(this);
			nodes.Add(this);
			// The target collection's Parent is cast to DeviceGroupNode, so it must be a group.
			this.ParentNode = (DeviceGroupNode)nodes.Parent;

			DeviceNodeBase.NodeMoved(this, new NodeMovedEventArgs(this));
		}

		public virtual DeviceNodeCollection Nodes
		{
			get
			{
				// Created on first use, with this group as the collection's parent.
				if(_nodes == null)
					_nodes = new DeviceNodeCollection(this);

				return _nodes;
			}
		}

		#endregion

		#region ToolMethods
		private void Rename(object sender, DeviceNodeBase node)
		{
			FireRenameRequest(sender);
		}

		internal void RemoveChild(DeviceNodeBase node)
		{
			Nodes.Remove(node);
		}
		#endregion

		internal override string GetObjectData()
		{
			XmlDocument doc = new XmlDocument();
			XmlElement group = doc.CreateElement("Group");
			doc.AppendChild(group);
	
			XmlAttribute id = doc.CreateAttribute("Id");
			id.Value = Id;
			group.Attributes.Append(id);
			
			foreach(DeviceNodeBase node in Nodes)
			{
				if(node is DeviceGroupNode)
				{
					DeviceGroupNode childGroup = (DeviceGroupNode)node;
					string xml = childGroup.GetObjectData();
					// Each child's XML is appended in order, matching the order in which the data
					// constructor reads the children back.
					group.InnerXml += xml;
				}
				if(node is DeviceNode)
				{
					DeviceNode childNode = (DeviceNode)node;
					string xml = childNode.GetObjectData();
					group.InnerXml += xml;
				}
			}

			return doc.OuterXml;
		}

		#region IDisposable
		public override void Dispose()
		{
 			Dispose(true);
			System.GC.SuppressFinalize(this);
		}
		
		private void Dispose(bool disposing)
		{
			if(!_disposed)
			{
				// Disposes the child collection and drops the group reference, then lets the base
				// clear the parent link and tools; _disposed blocks any repeat.
				if(disposing)
				{
					if(_nodes != null)
					{
						_nodes.Dispose();
						_nodes = null;
					}
					if(_group != null)
					{
						_group = null;
					}
					base.Dispose();
				}
			}
			_disposed = true;
		}

		~DeviceGroupNode()
		{
			Dispose(false);
		}
		#endregion
	}
}
