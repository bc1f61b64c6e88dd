/*
 * Holds the child nodes of one tree node, keyed by node Id, and reports every add and remove
 * through two static delegates that all collections in the process share. Groups own one of these
 * collections as their Nodes, so the flattening methods walk the tree by recursing into each
 * group's own collection. Disposal only drops references; it does not dispose the contained nodes.
 */
using System;
using System.Collections;

namespace Quabedor.DeviceSystem
{
	[Serializable]
	public class DeviceNodeCollection : IEnumerable, IDisposable
	{
		/// <summary>
		/// One handler serves every collection instance. Add and AddRoot call it without a null
		/// check, so it must be assigned before the first node is added.
		/// </summary>
		private static NodeAddedHandler _nodeAddedDelegate = null;
		internal static NodeAddedHandler NodeAddedDelegate
		{
			get { return _nodeAddedDelegate; }
			set { _nodeAddedDelegate = value; }
		}

		/// <summary>
		/// The same rule as the added handler applies: both Remove overloads invoke it directly
		/// after the entry is gone.
		/// </summary>
		private static NodeRemovedHandler _nodeRemovedDelegate = null;
		internal static NodeRemovedHandler NodeRemovedDelegate
		{
			get { return _nodeRemovedDelegate; }
			set { _nodeRemovedDelegate = value; }
		}

		Hashlist _nodes = new Hashlist();
		DeviceNodeBase _parent = null;
		bool _disposed = false;

		public DeviceNodeCollection(DeviceNodeBase parent)
		{
			_parent = parent;
		}

		internal DeviceNodeBase Parent
		{
			get { return _parent; }
		}

		public void Add(DeviceNodeBase node)
		{
			try
			{
				_nodes.Add(node.Id, node);
				NodeAddedDelegate(this, new NodeAddedEventArgs(node));
			}
			catch (Exception)
			{
				throw;
			}
		}

		public void AddRoot(DeviceRootNode node)
		{
			try
			{
				_nodes.Add(node.Id, node);
				NodeAddedDelegate(this, new NodeAddedEventArgs(node));
			}
			catch (Exception)
			{
				throw;
			}
		}

		internal void Remove(DeviceNodeBase node)
		{
			try
			{
				_nodes.Remove(node.Id);
				NodeRemovedDelegate(this, new NodeRemovedEventArgs(node));
			}
			catch
			{
				throw;
			}
		}

		internal void Remove(string id)
		{
			try
			{
				// The node is fetched before removal so the removed event can still carry it.
				DeviceNodeBase node = (DeviceNodeBase)_nodes[id];
				_nodes.Remove(id);
				NodeRemovedDelegate(this, new NodeRemovedEventArgs(node));
			}
			catch
			{
				throw;
			}
		}
		
		public int Count
		{
			get { return _nodes.Count; }
		}

		public DeviceNodeBase this[int index]
		{
			get { return (DeviceNodeBase)_nodes[index]; }
		}

		public DeviceNodeBase this[string key]
		{
			get { return (DeviceNodeBase)_nodes[key]; }
		}

		internal DeviceNodeBase[] GetAllNodes()
		{
			ArrayList al = new ArrayList();
			// The walk is depth-first, with each group before its contents: for a group G holding
			// device D and then subgroup H with device E, the result is G, D, H, E.
			foreach (DeviceNodeBase node in _nodes)
			{
				// add all nodes
				if (node is DeviceGroupNode)
				{
					// add the group
					al.Add(node);
					// add all subnodes
					ArrayList subnodes = ((DeviceGroupNode)node).Nodes.GetAllSubNodes((DeviceGroupNode)node);
					al.AddRange(subnodes);
				}
				// add the device
				if (node is DeviceNode)
					al.Add(node);
			}

			return (DeviceNodeBase[])al.ToArray(typeof(DeviceNodeBase));
		}

		internal DeviceNodeBase[] GetAllNodes(DeviceGroupNode node)
		{
			// setup an ArrayList to return the nodes
			ArrayList nodes = new ArrayList();
			// Unlike the parameterless overload, this result holds only the group's descendants,
			// not the group itself.
			nodes.AddRange(GetAllSubNodes(node));
			// return the nodes
			return (DeviceNodeBase[])nodes.ToArray(typeof(DeviceNodeBase));
		}

		private ArrayList GetAllSubNodes(DeviceGroupNode node)
		{
			ArrayList al = new ArrayList();
			foreach (DeviceNodeBase nd in node.Nodes)
			{
				if (nd is DeviceGroupNode)
				{
					// add the group 
					al.Add(nd);
					// add all subnodes
					ArrayList subnodes = node.Nodes.GetAllSubNodes((DeviceGroupNode)nd);
					al.AddRange(subnodes);
				}
				if (nd is DeviceNode)
					al.Add(nd);
			}
			return al;
		}
		
		#region IEnumerable Members

		public IEnumerator GetEnumerator()
		{
			return _nodes.GetEnumerator();
		}

		#endregion

		#region IDisposable Members

		public void Dispose()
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
					_nodes = null;
					_parent = null;
				}
				_disposed = true;
			}
		}

		~DeviceNodeCollection()
		{
			Dispose(false);
		}

		#endregion
	}

}
