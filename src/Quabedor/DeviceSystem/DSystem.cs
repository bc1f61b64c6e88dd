/*
 * Keeps a tree of device and group nodes, the managed device collection and the group collection
 * together, and writes all three to devices.xml in the working directory. The constructor sets
 * static delegates on DeviceNodeCollection, Device and DeviceNodeBase. Node adds, removals, moves,
 * device refreshes and progress reports then come back through the invoker methods. Those methods
 * attach the matching Device or Group and its tools to each node, forward to subscribers and save.
 * Initialize needs DevicesWorkingDirectory and the handler properties set first; while it runs,
 * the init flag keeps most invokers from notifying or saving. Node ids listed in _movingNodes make
 * the add and remove invokers skip their work until the move ends.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Quabedor.Shared;
using Quabedor.Shared.Progress;
using Quabedor.DeviceInfoCollector;
using System.IO;
using System.Collections;
using System.Xml;
using Quabedor.Tools;

namespace Quabedor.DeviceSystem
{
	/// <summary>
	/// Holds the tree of managed devices and groups and keeps it in sync with devices.xml
	/// </summary>
	public class DeviceSystem : IDisposable
	{

		/// <summary>
		/// Host-supplied callbacks: Initialize copies the first three into Device's static
		/// delegates, and InvokeAddTask and InvokeKillTask forward to the progress pair.
		/// </summary>
		private MessageHandler _messageDelegate;
		private ShowFormHandler _showFormDelegate;
		private LogMessageHandler _logMessageDelegate;
		private ProgressProviderEventHandler _progressAddTaskDelegate;
		private ProgressProviderEventHandler _progressKillTaskDelegate;

		/// <summary>
		/// Subscriber lists behind the public events below; every invoker checks for null before
		/// calling one.
		/// </summary>
		private BeginBulkUpdateHandler _beginBulkUpdateDelegate;
		private EndBulkUpdateHandler _endBulkUpdateDelegate;
		private BulkUpdateExeptionHandler _bulkUpdateExceptionDelegate;
		private NodeAddedHandler _nodeAddedDelegate;
		private NodeRemovedHandler _nodeRemovedDelegate;
		private BeforeNodeAddedHandler _beforeNodeAddedDelegate;
		private DeviceSystemLoadedHandler _deviceSystemLoadedDelegate;
		private NodeMovedHandler _nodeMovedDelegate;
		private Device.DeviceRefreshHandler _deviceRefreshDelegate;
		private DeviceCollection.ManagedDeviceAddedHandler _managedDeviceAdded;
		private DeviceCollection.ManagedDeviceRemovedHandler _managedDeviceRemoved;

		/// <summary>
		/// Deserialize replaces this collection with a fresh one holding the loaded root. AddDevice
		/// and Serialize both take index 0 to be the root.
		/// </summary>
		private DeviceNodeCollection _nodes = new DeviceNodeCollection(null);
		private DeviceCollection _managedDevices = null;
		private GroupCollection _groups = null;
		private string _devicesWorkingDirectory = null;
		/// <summary>
		/// True only while Initialize runs; most invokers return early on it, so loading neither
		/// notifies subscribers nor saves.
		/// </summary>
		private bool init = false;
		/// <summary>
		/// Ids of nodes between InvokeOnBeforeNodeMove and InvokeOnNodeMoved.
		/// </summary>
		private Hashlist _movingNodes = new Hashlist();
		private bool _disposed = false;


		/// <summary>
		/// The node, move, refresh and progress hooks are static and set by plain assignment, while
		/// OnDeviceDataPathRequest is subscribed with +=; Dispose unsubscribes only that last one.
		/// </summary>
		internal DeviceSystem()
		{
			DeviceNodeCollection.NodeAddedDelegate = new NodeAddedHandler(InvokeOnNodeAdded);
			DeviceNodeCollection.NodeRemovedDelegate = new NodeRemovedHandler(InvokeOnNodeRemoved);
			_managedDevices = new DeviceCollection(new DeviceCollection.ManagedDeviceAddedHandler(InvokeOnManagedDeviceAdded),
				new DeviceCollection.ManagedDeviceRemovedHandler( InvokeOnManagedDeviceRemoved));

			_groups = new GroupCollection();
			Device.DeviceRefreshDelegate = new Device.DeviceRefreshHandler( InvokeOnDeviceRefresh);
			Device.OnDeviceDataPathRequest += new Device.DeviceDataRequestHandler(Device_OnDeviceDataPathRequest);
			DeviceNodeBase.BeforeNodeMove = new BeforeNodeMoveHandler(InvokeOnBeforeNodeMove);
			DeviceNodeBase.NodeMoved = new NodeMovedHandler( InvokeOnNodeMoved);
			Device.ProgressAddTaskDelegate = new ProgressProviderEventHandler( InvokeAddTask);
			Device.ProgressKillTaskDelegate = new ProgressProviderEventHandler( InvokeKillTask);
		}

		#region Events

		/// <summary>
		/// Each accessor is synchronized on the instance, so handlers added or removed from several
		/// threads at once are not lost.
		/// </summary>
		public event BeginBulkUpdateHandler OnBeginBulkUpdate
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add{ _beginBulkUpdateDelegate += value;}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove{ _beginBulkUpdateDelegate -= value;}
		}

		public event EndBulkUpdateHandler OnEndBulkUpdate
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add{ _endBulkUpdateDelegate += value;}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove{ _endBulkUpdateDelegate -= value;}
		}

		public event BulkUpdateExeptionHandler OnBulkUpdateException
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add{ _bulkUpdateExceptionDelegate += value;}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove{ _bulkUpdateExceptionDelegate -= value;}
		}

		public event NodeAddedHandler OnNodeAdded
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add{ _nodeAddedDelegate += value;}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove{ _nodeAddedDelegate -= value;}
		}

		public event NodeRemovedHandler OnNodeRemoved
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add{ _nodeRemovedDelegate += value;}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove{ _nodeRemovedDelegate -= value;}
		}

		public event BeforeNodeAddedHandler OnBeforeNodeAdded
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add{ _beforeNodeAddedDelegate += value;}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove{ _beforeNodeAddedDelegate -= value;}
		}

		public event DeviceSystemLoadedHandler OnDeviceSystemLoaded
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add{ _deviceSystemLoadedDelegate += value;}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove{ _deviceSystemLoadedDelegate -= value;}
		}

		public event NodeMovedHandler OnNodeMoved
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add{ _nodeMovedDelegate += value;}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove{ _nodeMovedDelegate -= value;}
		}

		public event Device.DeviceRefreshHandler OnDeviceRefresh
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add{ _deviceRefreshDelegate += value;}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove{ _deviceRefreshDelegate -= value;}
		}

		public event DeviceCollection.ManagedDeviceAddedHandler OnManagedDeviceAdded
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add{ _managedDeviceAdded += value;}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove{ _managedDeviceAdded -= value;}
		}

		public event DeviceCollection.ManagedDeviceRemovedHandler OnManagedDeviceRemoved
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add{ _managedDeviceRemoved += value;}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove{ _managedDeviceRemoved -= value;}
		}
		#endregion

		#region Properties

		/// <summary>
		/// Initialize copies this into Device.MessageDelegate, so a value set after Initialize does
		/// not reach Device until Initialize runs again.
		/// </summary>
		internal MessageHandler MessageDelegate
		{
			get{return _messageDelegate;}
			set{ _messageDelegate = value;}
		}

		internal ShowFormHandler ShowFormDelegate
		{
			get{ return _showFormDelegate;}
			set{_showFormDelegate = value;}
		}

		internal LogMessageHandler LogMessageDelegate
		{
			get{return _logMessageDelegate;}
			set{ _logMessageDelegate = value;}
		}

		/// <summary>
		/// Target for progress tasks that devices report through the static Device delegates set in
		/// the constructor.
		/// </summary>
		internal ProgressProviderEventHandler ProgressAddTaskDelegate
		{
			get{ return _progressAddTaskDelegate;}
			set{ _progressAddTaskDelegate = value;}
		}

		internal ProgressProviderEventHandler ProgressKillTaskDelegate
		{
			get{ return _progressKillTaskDelegate;}
			set{ _progressKillTaskDelegate = value;}
		}

		public DeviceNodeCollection DeviceNodes
		{
			get{ return _nodes;}
		}

		/// <summary>
		/// Yields one signature per managed device in enumeration order, duplicates kept; Import
		/// compares a file's ID against this list.
		/// </summary>
		public string[] GetSignatures()
		{
			ArrayList signatures = new ArrayList();
			foreach( Device d in ManagedDevices)
			{
				signatures.Add( d.Signature);
			}
			return (string[])signatures.ToArray(typeof(string));
		}

		/// <summary>
		/// Gets a particular device by providing a signature
		/// </summary>
		/// <param name="signature"></param>
		/// <returns></returns>
		public Device GetDeviceFromSignature(string signature)
		{
			// Linear search with ordinal string equality; the first match wins, and null means no
			// device has that signature.
			foreach( Device d in ManagedDevices)
			{
				if( d.Signature == signature)
					return d;
			}
			return null;
		}

		/// <summary>
		/// Gets a collection of devices managed by the service
		/// </summary>
		internal DeviceCollection ManagedDevices
		{
			get{ return _managedDevices;}
		}
		#endregion

		
		/// <summary>
		/// Folder that holds devices.xml and one sub-directory per device; it must be set before
		/// Initialize, Save or a data path request.
		/// </summary>
		internal string DevicesWorkingDirectory
		{
			get{ return _devicesWorkingDirectory;}
			set
			{
				_devicesWorkingDirectory = value;
			}
		}


		/// <summary>
		/// Get All DeviceNodes
		/// </summary>
		/// <returns></returns>
		public DeviceNodeBase[] GetAllNodes()
		{
			return _nodes.GetAllNodes();
		}

		/// <summary>
		/// Gathers candidate parents for BeforeNodeAdded, including the root. Converting the list
		/// to DeviceGroupNode[] needs the root to be a DeviceGroupNode, as the casts in AddDevice
		/// and RemoveGroup also need.
		/// </summary>
		private DeviceGroupNode[] GetAllGroupNodes()
		{
			DeviceNodeBase[] allNodes = GetAllNodes();
			ArrayList groupNodes = new ArrayList();

			foreach( DeviceNodeBase node in allNodes)
			{
				if( node is DeviceGroupNode || node is DeviceRootNode)
				{
					groupNodes.Add( node);
				}
			}
			return (DeviceGroupNode[])groupNodes.ToArray(typeof(DeviceGroupNode));
		}

		/// <summary>
		/// Get a a node given its key
		/// </summary>
		/// <param name="key"></param>
		/// <returns></returns>
		public DeviceNodeBase GetNodeByKey(string key)
		{
			// Walks every node in the tree and compares Id; returns null when nothing matches.
			foreach(DeviceNodeBase node in _nodes.GetAllNodes())
			{
				if( node.Id == key)
					return node;
			}
			return null;
		}


		/// <summary>
		/// Managed Add
		/// </summary>
		/// <param name="device"></param>
		public void AddDevice(Device device)
		{
			// The device is registered before its node exists. A BeforeNodeAdded subscriber may
			// pick a parent from all group nodes; with no subscriber, or a null choice, the root
			// at index 0 is used.
			DeviceGroupNode parent = null;
			ManagedDevices.Add(device.Id, device );
			if( _beforeNodeAddedDelegate != null)
			{
				BeforeNodeAddedEventArgs eventArgs = new BeforeNodeAddedEventArgs(GetAllGroupNodes());
				_beforeNodeAddedDelegate(this, eventArgs);
				if( eventArgs.ParentNode == null)
				{
					parent = (DeviceGroupNode)DeviceNodes[0];
				}
				else
				{
					parent = eventArgs.ParentNode;
				}
			}
			else
			{
				parent = (DeviceGroupNode)DeviceNodes[0];
			}
			// The node key equals the device Id, so InvokeOnNodeAdded can look the device up in
			// _managedDevices and InvokeOnDeviceRefresh can find the node from the device.
			DeviceNode node = new DeviceNode( device.Id, parent);
			node.SetDevice( device);
			parent.Nodes.Add( node);
			
		}

		/// <summary>
		/// Makes a Group with a fresh Guid id, using name for both Name and Text and an empty
		/// description. The group goes into _groups before its node is added, so InvokeOnNodeAdded
		/// can find it by the node's Id.
		/// </summary>
		public void AddGroup( DeviceGroupNode parentGroup, string name)
		{
			Group grp = new Group( name, "", name);
			DeviceGroupNode node = new DeviceGroupNode( grp.Id, parentGroup);
			_groups.Add( grp.Id, grp);
			node.SetGroup( grp);
			parentGroup.Nodes.Add(node);
		}

		/// <summary>
		/// Detaches every node beneath the group from its own parent, then detaches the group from
		/// its parent.
		/// </summary>
		public void RemoveGroup( DeviceGroupNode group)
		{
			if( group.Nodes.Count > 0)
			{
				// Taken as an array first, so removals do not change what is being iterated.
				DeviceNodeBase[] childNodes = group.Nodes.GetAllNodes();
				foreach( DeviceNodeBase childNode in childNodes)
				{
					// Skips the group itself in case GetAllNodes returns it.
					if( childNode != group)
					{
						// Only children whose parent is a group or the root are removed.
						if( childNode.ParentNode is DeviceGroupNode || childNode.ParentNode is DeviceRootNode)
						{
							DeviceGroupNode parent = (DeviceGroupNode)childNode.ParentNode;
							parent.Nodes.Remove( childNode.Id);
						}
					}
				}

			}
			{
				// The group leaves its parent last, after all its children.
				DeviceGroupNode parent = group.ParentNode;
				parent.Nodes.Remove( group.Id);
			}
		}
		public void AddGroup(DeviceGroupNode parentGroup)
		{
			AddGroup( parentGroup, "New group");
		}

		/// <summary>
		/// Only detaches the node; removing the device record and deleting its data directory is
		/// done in InvokeOnNodeRemoved.
		/// </summary>
		public void RemoveDevice(DeviceNode device)
		{
			DeviceGroupNode parent = device.ParentNode;
			parent.Nodes.Remove(device.Id);
		}

		public void Save()
		{
			// Depends on DevicesWorkingDirectory having been set.
			string path = System.IO.Path.Combine( _devicesWorkingDirectory, "devices.xml");
			// The tree is written to a temporary file first; the old file is replaced only once
			// Serialize and Save have succeeded, so a failure keeps the saved tree.
			XmlDocument doc = new XmlDocument();
			// Loading into XmlDocument checks that Serialize gave well-formed XML before anything
			// is written.
			doc.LoadXml( Serialize());
			doc.Save( path + ".tmp");

			// File.Move fails when the target exists, so the old file is deleted first; between
			// the two calls only the .tmp file exists.
			if( File.Exists( path))
				File.Delete( path);
			File.Move( path + ".tmp", path);
		}

		public bool EvaluateMove(DeviceNodeBase source, DeviceNodeBase target)
		{
			// && short-circuits, so the target is asked only when the source reports itself
			// movable.
			if( source.IsMovable() && target.EvaluateMove(source))
					return true;
			return false;
		}

		#region Initialization
		/// <summary>
		/// With no devices.xml it builds a root group named My Printers; otherwise it loads and
		/// deserializes the file. init is true throughout, so node events during loading attach
		/// groups, devices and tools but neither notify nor save. The finally resets init even when
		/// loading fails, and DeviceSystemLoaded is raised once with all nodes.
		/// </summary>
		public void Initialize()
		{
			init = true;
			Device.MessageDelegate = _messageDelegate;
			Device.ShowFormDelegate = _showFormDelegate;
			Device.LogMessageDelegate = _logMessageDelegate;
			string configPath = "";
			// A missing working directory is an error; it is not created.
			if( Directory.Exists( _devicesWorkingDirectory))
				configPath = System.IO.Path.Combine( _devicesWorkingDirectory , "devices.xml");
			else
				throw new DirectoryNotFoundException( _devicesWorkingDirectory);

			try
			{
                
				if( !File.Exists( configPath))
				{
					// The root node reuses the group's new Guid id, so InvokeOnNodeAdded finds the
					// group in _groups.
					Group grp = new Group("My Printers", "A collection of printers", "My Printers");
					_groups.Add( grp.Id, grp);
					DeviceRootNode root = new DeviceRootNode( grp.Id, null);
					DeviceNodes.AddRoot( root);
				}
				else
				{
					try
					{
						XmlDocument doc = new XmlDocument();
						// With a null resolver, external entities and DTDs are not fetched while
						// loading.
						doc.XmlResolver = null;
						doc.Load( configPath);
						Deserialize( doc.OuterXml);
					}
					catch(FileParsingException exFile)
					{
						string message = string.Format("Error when parsing file.\nRestart the application after removing\n{0}.", configPath);
						throw new FileParsingException(message, exFile);
					}
					catch(Exception )
					{
						throw;
					}
				}
				InvokeOnDeviceSystemLoaded( this, new DeviceSystemLoadedEventArgs( GetAllNodes()));
			}
			catch(Exception )
			{
				throw;
			}
			finally
			{
				init = false;
			}
		}
		#endregion

		#region Serialization

		/// <summary>
		/// Builds a DeviceSystem element holding RootGroup from the root node, then Devices, then
		/// Groups. Each part is parsed from its own serializer's string and imported into this
		/// document, so each string's document element must carry exactly those names.
		/// </summary>
		public string Serialize()
		{
			XmlDocument doc = new XmlDocument();
			XmlElement deviceSystem = doc.CreateElement("DeviceSystem");
			doc.AppendChild( deviceSystem);
			
			DeviceRootNode rootNode = (DeviceRootNode)_nodes[0];
			string data = rootNode.GetObjectData();
			XmlDocument rootDoc = new XmlDocument();
			rootDoc.LoadXml( data);
			deviceSystem.AppendChild( doc.ImportNode( rootDoc["RootGroup"], true));

			XmlDocument deviceDoc = new XmlDocument();
			data = _managedDevices.Serialize();
			deviceDoc.LoadXml( data);
			deviceSystem.AppendChild( doc.ImportNode( deviceDoc["Devices"], true));

			XmlDocument groupsDoc = new XmlDocument();
			data = _groups.Serialize();
			groupsDoc.LoadXml( data);
			deviceSystem.AppendChild( doc.ImportNode( groupsDoc["Groups"], true));

			return doc.OuterXml;
		}

		/// <summary>
		/// Uses the first DeviceSystem element anywhere in the document and picks its direct
		/// children by name. A later child with the same name replaces an earlier one, and unknown
		/// children are ignored. Devices and groups load before the root, so they are already
		/// present when the root node is added.
		/// </summary>
		public void Deserialize(string data)
		{

			XmlDocument doc = new XmlDocument();
			doc.LoadXml(data);
			XmlNodeList deviceSystemList = doc.GetElementsByTagName("DeviceSystem");
			if( deviceSystemList.Count == 0)
			{
				throw new FileParsingException("Could not find the DeviceSystem tag");
			}
			XmlNode deviceSystemNode = deviceSystemList[0];
			XmlNode groupsNode = null;
			XmlNode devicesNode = null;
			XmlNode rootNode = null;
			foreach( XmlNode node in deviceSystemNode.ChildNodes)
			{
				if( node.Name == "Groups")
				{
					groupsNode = node;
				}
				else if( node.Name == "Devices")
				{
					devicesNode = node;
				}
				else if( node.Name == "RootGroup" )
				{
					rootNode = node;
				}
			}

			// A missing section leaves that collection as it was.
			if( devicesNode != null)
				ManagedDevices.Deserialize( devicesNode.OuterXml);

			if( groupsNode != null) 
				_groups.Deserialize( groupsNode.OuterXml);

			if( rootNode != null)
			{
				DeviceRootNode node = new DeviceRootNode(rootNode.OuterXml);
				// A fresh collection replaces _nodes, so any earlier tree is dropped rather than
				// merged.
				_nodes = new DeviceNodeCollection(null);
				DeviceNodes.AddRoot( node);
			}

		}
		#endregion
		#region Import devices
		/// <summary>
		/// Each file is first scanned to its PrintSet element, which must have FileFormat and Type
		/// attributes and no ID equal to an existing signature. The whole text is then read, and if
		/// AliasFactory recognises it among the cached supported devices, a device is created, the
		/// file is imported into it, and the device is added. Any failure throws and ends the loop,
		/// leaving earlier files already added. Files AliasFactory cannot handle are skipped
		/// without error.
		/// </summary>
		public void Import(string[] files)
		{
			foreach( string file in files)
			{
				string data = "";
				string fileFormat = null;
				string type = null;
				string id="";
				XmlTextReader reader = null;
				try
				{
					try
					{
						reader = new XmlTextReader(new FileStream(file, FileMode.Open));
						reader.XmlResolver = null;
						// Stops at the first node named PrintSet; if none exists, the check below
						// rejects the file.
						while( reader.Read() && reader.Name != "PrintSet" ){ }
					}
					catch
					{
						// Every read or parse error becomes this one message; the original
						// exception is not kept.
						throw new ApplicationException("Invalid data tags. The file cannot be imported");
					}
					if( reader.Name == "PrintSet")
					{
						// With no attributes, fileFormat and type stay null and the file is
						// rejected below.
						if(reader.AttributeCount >0)
						{
							fileFormat = reader.GetAttribute("FileFormat");
							type = reader.GetAttribute("Type");
							id = reader.GetAttribute("ID");
						}
					}
					else
					{
						throw new ApplicationException("Invalid data tags. The file cannot be imported");
					}

					if( fileFormat == null || type == null)
					{
						throw new ApplicationException("Invalid data tags. The file cannot be imported");
					}

					// GetAttribute gives null for a missing ID; a missing or empty ID skips the
					// duplicate check.
					if( id != null && id.Length > 0)
					{
						foreach( string signature in GetSignatures())
						{
							if( id == signature)
								throw new ApplicationException("A device with same id already exists.");
						}
					}
				}
				finally
				{
					if( reader != null)
					{
						reader.Close();
						reader = null;
					}
				}
					

				StreamReader sr = null;
				try
				{
					// Read again as plain text because AliasFactory and the device work on the
					// whole file content.
					sr = File.OpenText(file);
					data = sr.ReadToEnd();
				}
				finally
				{
					if( sr != null)
						sr.Close();
				}
				SupportedDeviceCollection col = SupportedDeviceCollection.CachedSupportedDevices;

				if( AliasFactory.CanCreateAlias( data, col))
				{
					IDeviceInfo info = AliasFactory.CreateAlias( data, col);
					Device dev = Device.CreateDevice(info, new DisconnectedInfo());
					// A refusal here throws after any earlier files in the array were already
					// added.
					if( dev.CanImport( file))
					{
						dev.Import( file);
					}
					else
					{
						throw new ApplicationException(string.Format("The file {0} cannot be imported",file));
					}
					// Puts the node wherever a BeforeNodeAdded subscriber chooses, or under the
					// root.
					AddDevice( dev);
				}
				
			}
		}
		#endregion
		#region Event invokers
		/// <summary>
		/// Gives each new node its model object, looked up by the node's Id, and its context tools.
		/// The root gets Add Group, device nodes get Remove, and other group nodes get Add Group
		/// and Remove Group. Nodes being moved are skipped entirely. During Initialize it stops
		/// after attaching; otherwise it notifies subscribers and then saves.
		/// </summary>
		private void InvokeOnNodeAdded( object sender, NodeAddedEventArgs e)
		{
			if( _movingNodes.ContainsKey( e.Node.Id))
				return;

			// The root is tested first so it gets only Add Group; the DeviceGroupNode branch,
			// which also adds Remove Group, comes last.
			if( e.Node is DeviceRootNode)
			{
				DeviceRootNode rootNode = (DeviceRootNode)e.Node;
				rootNode.SetGroup( _groups[ rootNode.Id]);
				ToolCollection col = new ToolCollection();
				AddGroupTool t = new AddGroupTool("AddGroup", "Add Group", "", new AddGroupTool.AddGroupHandler(this.AddGroup));

				col.Add(t.Id, t);
				rootNode.SetTools( col);
			}
			else if( e.Node is DeviceNode)
			{
				DeviceNode node = (DeviceNode)e.Node;
				node.SetDevice( _managedDevices[ node.Id]);
				ToolCollection col = new ToolCollection();
				DeviceRemovalTool t = new DeviceRemovalTool("RemoveDevice", "Remove", "Removes device", new DeviceRemovalTool.DeviceRemovalHandler(RemoveDevice), node);
				col.Add( t.Id, t);
				node.SetTools( col);
			}
			else if( e.Node is DeviceGroupNode)
			{
				DeviceGroupNode node = (DeviceGroupNode)e.Node;
				node.SetGroup( _groups[ node.Id]);
				ToolCollection col = new ToolCollection();
				AddGroupTool addTool = new AddGroupTool("AddGroup", "Add Group", "", new AddGroupTool.AddGroupHandler(AddGroup));
				RemoveGroupTool removeTool = new RemoveGroupTool("RemoveGroup", "Remove Group", "", new RemoveGroupTool.RemoveGroupHandler( RemoveGroup));
				col.Add(addTool.Id, addTool);
				col.Add(removeTool.Id, removeTool);
				node.SetTools( col);
			}
			if( init)
				return;
			if( _nodeAddedDelegate != null)
				_nodeAddedDelegate(sender, e);
			
			Save();
			
		}
		
		/// <summary>
		/// Ignored during Initialize and for moving nodes. The device record removal, node
		/// disposal, data directory deletion and group removal all sit inside the subscriber check,
		/// so with no OnNodeRemoved subscriber only the save runs.
		/// </summary>
		private void InvokeOnNodeRemoved( object sender, NodeRemovedEventArgs e)
		{
			if( init)
				return;

			if( _movingNodes.ContainsKey( e.Node.Id))
				return;

			if( _nodeRemovedDelegate != null)
			{
				if( e.Node is DeviceNode)
				{
					// The directory is read before the node is disposed, since the device is
					// reached through the node.
					string dataDirectory = ((DeviceNode)e.Node).Device.WorkingDirectory;
					ManagedDevices.Remove( e.Node.Id);
					((DeviceNode)e.Node).Dispose();
					try
					{
						// Deletes recursively; any failure, such as a missing or locked folder, is
						// swallowed so the removal still saves.
						System.IO.Directory.Delete( dataDirectory, true);
					}
					catch( Exception )
					{
					}
				}
				else if( e.Node is DeviceGroupNode)
				{
					_groups.Remove( e.Node.Id);
				}
				_nodeRemovedDelegate(sender, e);
			}
			Save();
		}

		/// <summary>
		/// Raised only outside Initialize, with this instance as sender and empty EventArgs.
		/// </summary>
		private void InvokeOnBeginBulkUpdate()
		{
			if( init)
				return;

			if( _beginBulkUpdateDelegate != null)
				_beginBulkUpdateDelegate( this, new EventArgs());
		}
		private void InvokeOnEndBulkUpdate()
		{
			if( init)
				return;

			if( _endBulkUpdateDelegate != null)
				_endBulkUpdateDelegate(this, new EventArgs());
		}
		private void InvokeOnBulkUpdateException()
		{
			if( init)
				return;

			if( _bulkUpdateExceptionDelegate != null)
				_bulkUpdateExceptionDelegate(this, new EventArgs());
		}


		internal void InvokeOnManagedDeviceAdded(object sender, ManagedDeviceAddedEventArgs e)
		{
			if( init)
				return;

			// Saves before notifying, so subscribers find devices.xml already updated.
			Save();
			if( _managedDeviceAdded != null)
				_managedDeviceAdded(sender, e);
		}

		internal void InvokeOnManagedDeviceRemoved(object sender, ManagedDeviceRemovedEventArgs e)
		{
			if( init)
				return;

			Save();
			if( _managedDeviceRemoved != null)
				_managedDeviceRemoved(sender, e);
		}

		/// <summary>
		/// Gives the requesting device a new Guid as its Id and a sub-directory of that name.
		/// DataPath is set only when the directory was created here; if it already existed, e.Id is
		/// still set and DataPath is left unchanged.
		/// </summary>
		private void Device_OnDeviceDataPathRequest(object sender, DeviceDataRequestEventArgs e)
		{
			DirectoryInfo dirInfo = new DirectoryInfo(_devicesWorkingDirectory);
			string id =Guid.NewGuid().ToString();
			e.Id = id;
			string path = Path.Combine(dirInfo.FullName,id);
			if( !Directory.Exists( path))
			{
				DirectoryInfo info = Directory.CreateDirectory( path);
				e.DataPath = info.FullName;
			}
		}
		/// <summary>
		/// Subscribers receive the device's node as sender, not the device; it is found by device
		/// Id, matching how AddDevice keys nodes.
		/// </summary>
		internal void InvokeOnDeviceRefresh(object sender, EventArgs e)
		{
			if( init)
				return;

			if( _deviceRefreshDelegate != null)
			{
				DeviceNode node = (DeviceNode)this.GetNodeByKey(((Device)sender).Id); 
				_deviceRefreshDelegate( node, e);
			}
		}

		/// <summary>
		/// Not gated by init, because Initialize raises it while init is still true.
		/// </summary>
		private void InvokeOnDeviceSystemLoaded(object sender, DeviceSystemLoadedEventArgs e)
		{
			if( _deviceSystemLoadedDelegate != null)
				_deviceSystemLoadedDelegate(sender, e);
		}

		
		private void InvokeOnBeforeNodeMove(object sender, BeforeNodeMoveEventArgs e)
		{
			// Keyed by node Id so the add and remove invokers can test membership while the move
			// is in progress.
			_movingNodes.Add(e.Node.Id, e.Node);
		}

		/// <summary>
		/// Ends the move begun in InvokeOnBeforeNodeMove. It always saves, even during
		/// Initialize, unlike the other invokers.
		/// </summary>
		private void InvokeOnNodeMoved(object sender, NodeMovedEventArgs e)
		{
			// Cleared before notifying and saving, so from then on the node is treated normally.
			_movingNodes.Remove(e.Node.Id);
			if( _nodeMovedDelegate != null)
				_nodeMovedDelegate(sender, e);
			Save();
		}


		/// <summary>
		/// Forwards device progress to the host handler when one is set.
		/// </summary>
		private void InvokeAddTask( object sender, ProgressProviderEventArgs e)
		{
			if( _progressAddTaskDelegate != null)
				_progressAddTaskDelegate( sender, e);
		}

		private void InvokeKillTask( object sender, ProgressProviderEventArgs e)
		{
			if( _progressKillTaskDelegate != null)
				_progressKillTaskDelegate( sender, e);
		}
		#endregion

		#region IDisposable Members
		/// <summary>
		/// Disposes the node tree and device collection, drops the groups, the moving set and the
		/// host callbacks, and unsubscribes the data path handler.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		private void Dispose(bool disposing)
		{
			// Later calls do nothing; when called from the finalizer (disposing false), no managed
			// object is touched.
			if(!this._disposed)
			{
				if(disposing)
				{
					// Dispose managed resources.
					if( _nodes != null)
					{
						_nodes.Dispose();
						_nodes = null;
					}
					if( _managedDevices != null)
					{
						_managedDevices.Dispose();
						_managedDevices = null;
					}
					_groups = null;
					_movingNodes = null;
					// A new delegate removes the earlier subscription because delegates compare
					// equal when target and method match.
					Device.OnDeviceDataPathRequest -= new Device.DeviceDataRequestHandler(Device_OnDeviceDataPathRequest);
					_messageDelegate = null;
					_showFormDelegate = null;
					_logMessageDelegate = null;
					_progressAddTaskDelegate = null;
					_progressKillTaskDelegate = null;
				}
			}
			this._disposed = true;
		}
		~DeviceSystem()
		{
			Dispose(false);
		}
		#endregion
	}
	#region Custom event args
	/// <summary>
	/// A simple class for event args, containing all nodes in the system
	/// </summary>
	public class DeviceSystemLoadedEventArgs:EventArgs
	{
		/// <summary>
		/// Holds the array as passed in; it is not copied.
		/// </summary>
		private DeviceNodeBase[] _allNodes = null;
		/// <summary>
		/// Constructor for this class
		/// </summary>
		/// <param name="allNodes"></param>
		public DeviceSystemLoadedEventArgs(DeviceNodeBase[] allNodes)
		{
			_allNodes = allNodes;
		}
		/// <summary>
		/// Gets all the nodes in the system
		/// </summary>
		public DeviceNodeBase[] AllNodes
		{
			get{ return _allNodes;}
		}

	}
	#endregion
	/// <summary>
	/// Thrown by Deserialize when no DeviceSystem element exists, and rethrown by Initialize with a
	/// message naming the file.
	/// </summary>
	public class FileParsingException : System.ApplicationException
	{
		// Provide the exceptions constructors

		public FileParsingException():base()
		{
		}

		public FileParsingException(string message):base(message)
		{
		}

		public FileParsingException(string message, Exception innerException):base(message, innerException)
		{
		}
	}

}
