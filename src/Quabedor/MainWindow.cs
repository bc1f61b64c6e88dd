/*
 * Builds the main window and keeps its tree in step with the device system, whose events it
 * subscribes to in the constructor. Those handlers run their work through OnUiThread, so controls
 * are touched only on the UI thread even when an event comes from another thread. Tree nodes carry
 * the node Id in TreeNode.Name so FindTreeNode can locate them. Selecting a node rebuilds the tool
 * buttons and the value rows in ShowNode; running a tool dispatches on its type and then redraws.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Quabedor.DeviceSystem;
using Quabedor.Shared;
using Quabedor.Shared.Progress;
using Quabedor.Tools;

namespace Quabedor
{
	/// <summary>
	/// The main window: the tree of groups and printers, the tools of the selected node, the
	/// selected printer's values, a File menu and the running task in the status bar.
	/// </summary>
	public class MainWindow : Form
	{
		private TreeView _tree = new TreeView();
		private FlowLayoutPanel _tools = new FlowLayoutPanel();
		private ListView _content = new ListView();
		private ToolStripStatusLabel _progress = new ToolStripStatusLabel();

		public MainWindow()
		{
			Text = "Printer manager";
			Size = new Size(800, 500);

			SplitContainer split = new SplitContainer();
			split.Dock = DockStyle.Fill;
			_tree.Dock = DockStyle.Fill;
			// Keeps the selection visible while focus is on a tool button.
			_tree.HideSelection = false;
			_tree.AllowDrop = true;
			_tree.AfterSelect += delegate { ShowNode(); };
			_tree.AfterLabelEdit += new NodeLabelEditEventHandler(tree_AfterLabelEdit);
			// The dragged TreeNode itself is the drag data, which DropTarget and tree_DragDrop
			// read back by type.
			_tree.ItemDrag += delegate(object sender, ItemDragEventArgs e) { _tree.DoDragDrop(e.Item, DragDropEffects.Move); };
			// Uses the same check as the drop, so the cursor shows Move exactly where a drop would
			// be accepted.
			_tree.DragOver += delegate(object sender, DragEventArgs e) { e.Effect = DropTarget(e) != null ? DragDropEffects.Move : DragDropEffects.None; };
			_tree.DragDrop += new DragEventHandler(tree_DragDrop);
			split.Panel1.Controls.Add(_tree);

			_tools.Dock = DockStyle.Top;
			_tools.AutoSize = true;
			_content.Dock = DockStyle.Fill;
			_content.View = View.Details;
			_content.Columns.Add("Element", 200);
			_content.Columns.Add("Header", 150);
			_content.Columns.Add("Value", 200);
			split.Panel2.Controls.Add(_content);
			// The fill-docked list is added before the top-docked tools because docking lays out
			// the last-added control first; the reverse order would let the list cover the tool
			// strip.
			split.Panel2.Controls.Add(_tools);
			Controls.Add(split);

			MenuStrip menu = new MenuStrip();
			ToolStripMenuItem file = new ToolStripMenuItem("File");
			file.DropDownItems.Add("Import...", null, new EventHandler(import_Click));
			file.DropDownItems.Add("Export...", null, new EventHandler(export_Click));
			menu.Items.Add(file);
			Controls.Add(menu);
			MainMenuStrip = menu;

			StatusStrip status = new StatusStrip();
			status.Items.Add(_progress);
			Controls.Add(status);

			Application.Instance.Message += new MessageHandler(application_Message);
			Application.Instance.ShowForm += delegate(object sender, ShowFormEventArgs e) { OnUiThread(delegate { e.Form.Show(this); }); };
			Application.Instance.ProgressManager.Changed += delegate { OnUiThread(ShowProgress); };

			Quabedor.DeviceSystem.DeviceSystem system = Application.Instance.DeviceSystem;
			system.OnDeviceSystemLoaded += delegate(object sender, DeviceSystemLoadedEventArgs e) { OnUiThread(delegate { LoadTree(e.AllNodes); }); };
			system.OnNodeAdded += delegate(object sender, NodeAddedEventArgs e) { OnUiThread(delegate { AddTreeNode(e.Node); }); };
			system.OnNodeRemoved += delegate(object sender, NodeRemovedEventArgs e) { OnUiThread(delegate { RemoveTreeNode(e.Node); }); };
			system.OnNodeMoved += delegate(object sender, NodeMovedEventArgs e) { OnUiThread(delegate { MoveTreeNode(e.Node); }); };
			system.OnDeviceRefresh += delegate(object sender, EventArgs e) { OnUiThread(delegate { RefreshTreeNode(sender as DeviceNode); }); };
			// Not marshalled, as it only reads the selection; when the selection is not a group,
			// the as cast gives a null ParentNode.
			system.OnBeforeNodeAdded += delegate(object sender, BeforeNodeAddedEventArgs e) { e.ParentNode = SelectedNode as DeviceGroupNode; };
		}

		#region Tree
		private DeviceNodeBase SelectedNode
		{
			// Tag holds the DeviceNodeBase that AddTreeNode stored.
			get { return _tree.SelectedNode == null ? null : (DeviceNodeBase)_tree.SelectedNode.Tag; }
		}

		private TreeNode FindTreeNode(string id)
		{
			// Find searches all levels by TreeNode.Name, which holds the node Id; if two nodes
			// shared an Id, the first in tree order would win.
			TreeNode[] found = _tree.Nodes.Find(id, true);
			return found.Length > 0 ? found[0] : null;
		}

		private void LoadTree(DeviceNodeBase[] nodes)
		{
			_tree.Nodes.Clear();
			// A parent must come before its children in nodes, because AddTreeNode looks up the
			// parent's tree node when adding a child.
			foreach(DeviceNodeBase node in nodes)
			{
				AddTreeNode(node);
			}
			_tree.ExpandAll();
			if(_tree.Nodes.Count > 0)
				_tree.SelectedNode = _tree.Nodes[0];
		}

		private void AddTreeNode(DeviceNodeBase node)
		{
			TreeNode item = new TreeNode(node.Name);
			item.Name = node.Id;
			item.Tag = node;
			node.RenameRequest += new DeviceNodeBase.RenameRequestHandler(node_RenameRequest);
			if(node.Parent == null)
			{
				_tree.Nodes.Add(item);
			}
			else
			{
				TreeNode parent = FindTreeNode(node.Parent.Id);
				parent.Nodes.Add(item);
				// Expands the parent so the new child is visible at once.
				parent.Expand();
			}
		}

		private void RemoveTreeNode(DeviceNodeBase node)
		{
			TreeNode item = FindTreeNode(node.Id);
			if(item != null)
			{
				item.Remove();
			}
		}

		private void MoveTreeNode(DeviceNodeBase node)
		{
			TreeNode item = FindTreeNode(node.Id);
			// Moving the same TreeNode keeps its children, Name and Tag; node.Parent is read for
			// the new position.
			item.Remove();
			FindTreeNode(node.Parent.Id).Nodes.Add(item);
			_tree.SelectedNode = item;
		}

		private void RefreshTreeNode(DeviceNode node)
		{
			if(node == null)
				return;
			FindTreeNode(node.Id).Text = node.Name;
			// Values are redrawn only when the refreshed device is the one on show.
			if(SelectedNode == node)
			{
				ShowNode();
			}
		}

		private void node_RenameRequest(object sender, RenameEventArgs e)
		{
			// Label editing is switched on just for this edit; tree_AfterLabelEdit switches it off
			// again, so a click on a node does not start an edit.
			_tree.LabelEdit = true;
			FindTreeNode(e.Node.Id).BeginEdit();
		}

		private void tree_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
		{
			_tree.LabelEdit = false;
			// Label is null when the text was left unchanged; an empty label is refused, and both
			// cases cancel, keeping the old text.
			if(e.Label != null && e.Label.Length > 0)
			{
				((DeviceNodeBase)e.Node.Tag).Name = e.Label;
			}
			else
			{
				e.CancelEdit = true;
			}
		}

		/// <summary>
		/// The group under the mouse that the dragged node may move into, or null.
		/// </summary>
		private DeviceGroupNode DropTarget(DragEventArgs e)
		{
			TreeNode source = (TreeNode)e.Data.GetData(typeof(TreeNode));
			TreeNode target = _tree.GetNodeAt(_tree.PointToClient(new Point(e.X, e.Y)));
			// Only a group node under the mouse can take a drop.
			if(source == null || target == null || !(target.Tag is DeviceGroupNode))
				return null;
			// The device system has the last word on whether the source may move into this group.
			if(!Application.Instance.DeviceSystem.EvaluateMove((DeviceNodeBase)source.Tag, (DeviceNodeBase)target.Tag))
				return null;
			return (DeviceGroupNode)target.Tag;
		}

		private void tree_DragDrop(object sender, DragEventArgs e)
		{
			DeviceGroupNode target = DropTarget(e);
			if(target == null)
				return;
			// Only ApplicationException becomes a message here; other exceptions pass on.
			try
			{
				((DeviceNodeBase)((TreeNode)e.Data.GetData(typeof(TreeNode))).Tag).Relocate(target.Nodes);
			}
			catch(ApplicationException ex)
			{
				MessageBox.Show(this, ex.Message, Text);
			}
		}
		#endregion

		#region Tools and content
		/// <summary>
		/// Shows the tools of the selected node and of the application, and the selected
		/// printer's values.
		/// </summary>
		private void ShowNode()
		{
			DeviceNodeBase node = SelectedNode;
			_tools.Controls.Clear();
			// With no selection only the application's tools are offered; otherwise they are
			// combined with the node's own.
			ToolCollection tools = node == null ? Application.Instance.Tools : ToolCollection.Combine(node.Tools, Application.Instance.Tools);
			foreach(Tool tool in tools)
			{
				Button button = new Button();
				button.Text = tool.Text;
				button.AutoSize = true;
				button.Enabled = tool.Enabled;
				// Copied to a local so each button's delegate keeps its own tool; before C# 5 the
				// foreach variable was shared by all iterations. The node is the one selected when
				// the buttons were built.
				Tool clicked = tool;
				button.Click += delegate { RunTool(clicked, node); };
				_tools.Controls.Add(button);
			}

			_content.Items.Clear();
			DeviceNode deviceNode = node as DeviceNode;
			// Group nodes, and device nodes without a device, show tools but no value rows.
			if(deviceNode == null || deviceNode.Device == null)
				return;
			Device device = deviceNode.Device;
			// Each source adds one row per header: its text, the header and the value getValue
			// returns for it.
			AddValues(device.Name, device.ItemHeaders, new Converter<string, string>(device.GetValue));
			for(int i = 0; i < device.Subsystems.Count; i++)
			{
				Subsystem subsystem = device.Subsystems[i];
				AddValues(subsystem.Text, subsystem.ItemHeaders, new Converter<string, string>(subsystem.GetValue));
			}
			foreach(List list in device.Lists)
			{
				AddList(list);
			}
		}

		private void AddList(Quabedor.DeviceSystem.IList element)
		{
			AddValues(element.Text, element.ItemHeaders, new Converter<string, string>(element.GetValue));
			// Only a List has children, which are walked depth first; any other IList element adds
			// just its own rows.
			if(element is List)
			{
				foreach(Quabedor.DeviceSystem.IList child in (List)element)
				{
					AddList(child);
				}
			}
		}

		private void AddValues(string text, ItemHeaders headers, Converter<string, string> getValue)
		{
			// An element without headers adds no rows.
			if(headers == null)
				return;
			foreach(string header in headers)
			{
				_content.Items.Add(new ListViewItem(new string[] { text, header, getValue(header) }));
			}
		}

		private void RunTool(Tool tool, DeviceNodeBase node)
		{
			// The first matching type wins, so a subclass must be tested before its base; a tool
			// matching no branch does nothing but still causes a redraw.
			if(tool is AddGroupTool)
			{
				string name = AskName("New group");
				if(name != null)
					((AddGroupTool)tool).Invoke((DeviceGroupNode)node, name);
			}
			else if(tool is RemoveGroupTool)
				((RemoveGroupTool)tool).Invoke((DeviceGroupNode)node);
			else if(tool is RenameTool)
				((RenameTool)tool).Invoke(this, node);
			else if(tool is ResetDeviceNameTool)
				((ResetDeviceNameTool)tool).Invoke();
			else if(tool is DeviceRemovalTool)
				((DeviceRemovalTool)tool).Invoke();
			else if(tool is FakeRefreshTool)
				((FakeRefreshTool)tool).Invoke();
			else if(tool is DeviceTool)
				((DeviceTool)tool).ToolInvoke(this);
			else if(tool is ApplicationTool)
				((ApplicationTool)tool).ToolInvoke(this);
			else if(tool is AddPrinterWizardTool)
				((AddPrinterWizardTool)tool).ToolInvoke(this);
			else if(tool is FirmwareWizardTool)
				((FirmwareWizardTool)tool).ToolInvoke(this);
			// Redraws, since the tool may have changed the node, its tools or their Enabled state.
			ShowNode();
		}

		/// <summary>
		/// Asks for a name; null when the user cancels.
		/// </summary>
		private string AskName(string name)
		{
			using(Form form = new Form())
			{
				form.Text = "Name";
				form.ClientSize = new Size(260, 60);
				TextBox box = new TextBox();
				box.Text = name;
				box.SetBounds(5, 5, 250, 20);
				Button ok = new Button();
				ok.Text = "OK";
				ok.DialogResult = DialogResult.OK;
				ok.SetBounds(180, 32, 75, 23);
				form.Controls.Add(box);
				form.Controls.Add(ok);
				form.AcceptButton = ok;
				// Only OK returns the text, possibly empty; closing the box gives another result
				// and so null.
				return form.ShowDialog(this) == DialogResult.OK ? box.Text : null;
			}
		}
		#endregion

		#region Menu
		private void import_Click(object sender, EventArgs e)
		{
			using(OpenFileDialog dialog = new OpenFileDialog())
			{
				// All chosen files go to the device system in one Import call.
				dialog.Multiselect = true;
				if(dialog.ShowDialog(this) != DialogResult.OK)
					return;
				try
				{
					Application.Instance.DeviceSystem.Import(dialog.FileNames);
				}
				catch(Exception ex)
				{
					MessageBox.Show(this, ex.Message, "Import");
				}
			}
		}

		private void export_Click(object sender, EventArgs e)
		{
			DeviceNode node = SelectedNode as DeviceNode;
			// The type test comes first, so a group or no selection never reaches Device.
			if(node == null || !node.Device.CanExport())
			{
				MessageBox.Show(this, "Select a printer that can be exported.", "Export");
				return;
			}
			using(SaveFileDialog dialog = new SaveFileDialog())
			{
				if(dialog.ShowDialog(this) == DialogResult.OK)
				{
					// WriteAllText replaces an existing file; the dialog's default overwrite
					// prompt asks the user first.
					File.WriteAllText(dialog.FileName, node.Device.Export());
				}
			}
		}
		#endregion

		#region Messages and progress
		private void OnUiThread(MethodInvoker action)
		{
			// Invoke is synchronous, so the raising thread waits until the action has run;
			// application_Message depends on this to set Result before the raiser continues.
			if(InvokeRequired)
				Invoke(action);
			else
				action();
		}

		private void application_Message(object sender, MessageEventArgs e)
		{
			OnUiThread(delegate
			{
				// Conversion by name in both directions, for example Buttons.YesNo becomes
				// MessageBoxButtons.YesNo and DialogResult.No becomes Results.No.
				MessageBoxButtons buttons = (MessageBoxButtons)Enum.Parse(typeof(MessageBoxButtons), e.MessageButtons.ToString());
				DialogResult result = MessageBox.Show(this, e.Message, e.Caption, buttons);
				e.Result = (MessageEventArgs.Results)Enum.Parse(typeof(MessageEventArgs.Results), result.ToString());
			});
		}

		private void ShowProgress()
		{
			// Shows the newest running task's text, or clears the label when no task is running.
			object task = Application.Instance.ProgressManager.CurrentTask;
			_progress.Text = task == null ? "" : task.ToString();
		}
		#endregion
	}
}
