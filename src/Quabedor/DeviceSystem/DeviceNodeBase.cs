/*
 * Abstract node of the device tree. It holds an Id, a link to the parent node, a set of node tools
 * and a RenameRequest event, and declares the naming, moving and serialization members that each
 * node kind supplies. The move notifications are static delegates, so one pair of handlers serves
 * every node in every tree.
 */
using System;

namespace Quabedor.DeviceSystem
{
	/// <summary>
	/// Handles object hierarhy in the device system.
	/// </summary>
	[Serializable()]
	public abstract class DeviceNodeBase: IDisposable
	{
		#region Delegates
		public delegate void RenameRequestHandler(object sender, RenameEventArgs e);
		#endregion

		#region Events
		public event RenameRequestHandler RenameRequest;
		#endregion

		#region Variables
		private string _parentId = null;
		private string _id = "";
		private DeviceNodeBase _parentNode = null;
		private ToolCollection _nodeTools = new ToolCollection();
		private bool _disposed = false;
		#endregion
	
		#region Constructors
		public DeviceNodeBase(string id, DeviceNodeBase parent)
		{
			_parentNode = parent;
			
			_id = id;
		}

		public DeviceNodeBase(DeviceNodeBase parent)
		{
			_parentNode = parent;
		}

		/// <summary>
		/// Leaves id, parent and tools at their defaults; the deserializing subclass fills them in.
		/// </summary>
		protected DeviceNodeBase(string data)
		{
			
		}

		protected DeviceNodeBase()
		{
			
		}
		#endregion

		#region Properties
		internal string ParentId
		{
			get
			{
				return _parentId;
			}
			set
			{
				_parentId = value;
			}
		}

		internal DeviceNodeBase ParentNode
		{
			get
			{
				return _parentNode;
			}
			set
			{
				_parentNode = value;
			}
		}

		/// <summary>
		/// Public read-only view of the same link that the internal ParentNode can change.
		/// </summary>
		public DeviceNodeBase Parent
		{
			get
			{
				return _parentNode;
			}
		}

		public string Id
		{
			get
			{
				return _id;
			}
			set
			{
				_id=value;
			}
		}

		#endregion

		#region Abstract members
		public abstract string Name
		{
			get;
			set;
		}
		
		public abstract bool CanRename();

		public abstract ToolCollection Tools
		{
			get;
		}

		internal abstract bool IsMovable();

		internal abstract bool EvaluateMove(DeviceNodeBase node);
		
		public abstract void Relocate(DeviceNodeCollection nodes);

		internal abstract string GetObjectData();
		#endregion

		#region Tool
		/// <summary>
		/// The rename tool passes itself as sender. RenameEventArgs carries both this node and that
		/// sender, and nothing happens without subscribers.
		/// </summary>
		protected void FireRenameRequest(object sender)
		{
			if(RenameRequest != null)
			{
				RenameRequest(sender, new RenameEventArgs(this, sender));
			}
		}

		/// <summary>
		/// Replaces the tool set rather than adding to it. Group nodes combine these tools with
		/// their own rename tool.
		/// </summary>
		internal void SetTools(ToolCollection tools)
		{
			_nodeTools = tools;
		}

		protected ToolCollection NodeTools
		{
			get
			{
				return _nodeTools;
			}
		}
		#endregion

		#region Static methods

		#region Events
		internal static NodeMovedHandler NodeMoved
		{
			get
			{
				return _nodeMoved;
			}
			set
			{
				_nodeMoved = value;
			}
		}

		internal static BeforeNodeMoveHandler BeforeNodeMove
		{
			get
			{
				return _beforeNodeMove;
			}
			set
			{
				_beforeNodeMove = value;
			}
		}

		private static NodeMovedHandler _nodeMoved;

		private static BeforeNodeMoveHandler _beforeNodeMove;

		#endregion
		#endregion

		#region IDisposable
		public virtual void Dispose()
		{
 			Dispose(true);
			System.GC.SuppressFinalize(this);
		}

		private void Dispose(bool disposing)
		{
			if(!_disposed)
			{
				// Clears the parent link and tools so a disposed node no longer references its
				// tree. _disposed is set either way, so a later call does nothing.
				if(disposing)
				{
					_parentNode = null;
					_nodeTools = null;
				}
			}
			_disposed = true;
		}

		~DeviceNodeBase()
		{
			Dispose(false);
		}
		#endregion

		
		
		
	}
}
