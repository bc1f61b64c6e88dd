/*
 * Drives the program's device system through its tools, wizards and events, with one
 * ProgramFixture shared by every test in the class. Because the application starts only once,
 * printers and groups added by one test stay in the tree for the next, so each test uses its own
 * addresses and group names. The last test saves, then starts a second program in a separate
 * application domain through Restart, which loads the saved tree and settings.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Quabedor.DeviceSystem;
using Quabedor.Shared;
using Quabedor.Tools;
using Xunit;
using static Quabedor.Tests.ProgramFixture;

namespace Quabedor.Tests
{
	public class PrinterManagerTests : IClassFixture<ProgramFixture>
	{
		private readonly ProgramFixture _program;

		/// <summary>
		/// xUnit makes a new instance for each test but passes the same fixture, so these resets
		/// keep one test's target group, answer and question count from leaking into the next.
		/// </summary>
		public PrinterManagerTests(ProgramFixture program)
		{
			_program = program;
			_program.Parent = null;
			_program.Answer = MessageEventArgs.Results.Yes;
			_program.Questions = 0;
		}

		[Fact]
		public void StartGivesMyPrintersWithAddGroupAndAddPrinter()
		{
			// The devices folder is expected under the fixture's temporary home, set as
			// XDG_CONFIG_HOME before Init; FindTool also fails unless each tool appears exactly
			// once.
			Assert.Equal("My Printers", Root.Name);
			FindTool<AddGroupTool>(Root.Tools);
			FindTool<AddPrinterWizardTool>(Application.Instance.Tools);
			Assert.Equal(Path.Combine(_program.Home, "PrintSet", "Devices"), Application.Instance.Settings.DevicesWorkingDirectory);
		}

		[Fact]
		public void AddPrinterPutsItUnderTheChosenGroupOnceWithItsDataFolder()
		{
			DeviceGroupNode group = AddGroup(Root, "Dock");
			// The fixture's OnBeforeNodeAdded handler hands this group to the device system as the
			// parent of the next node.
			_program.Parent = group;
			DeviceNode node = AddPrinter("LP-600 Script", "dock-1.test");

			Assert.Same(group, node.Parent);
			Assert.True(Directory.Exists(node.Device.WorkingDirectory));
			Assert.Equal("LP-600 at dock-1.test", node.Name);

			// Adding the same model at the same address again leaves one device with that
			// signature and asks nothing.
			AddPrinter("LP-600 Script", "dock-1.test");
			Assert.Equal(1, Devices.GetSignatures().Count(s => s == "dock-1.test"));
			Assert.Equal(0, _program.Questions);
		}

		[Fact]
		public void AddingWithAnotherFirmwareAsksAndReplacesOnlyOnYes()
		{
			AddPrinter("LP-400 Script", "bench-1.test");

			// With another firmware at a known address the program asks; No keeps the Script
			// device, and Yes replaces it under a single node.
			_program.Answer = MessageEventArgs.Results.No;
			AddPrinter("LP-400 Direct", "bench-1.test");
			Assert.Equal(1, _program.Questions);
			Assert.Equal("Script", Node("bench-1.test").Device.GetValue("Firmware"));

			_program.Answer = MessageEventArgs.Results.Yes;
			AddPrinter("LP-400 Direct", "bench-1.test");
			Assert.Equal(2, _program.Questions);
			Assert.Equal("Direct", Node("bench-1.test").Device.GetValue("Firmware"));
			Assert.Equal(1, Devices.GetAllNodes().OfType<DeviceNode>().Count(n => n.Device.Signature == "bench-1.test"));
		}

		[Fact]
		public void RemoveGroupRemovesEverythingUnderIt()
		{
			DeviceGroupNode group = AddGroup(Root, "Hall");
			Devices.AddGroup(group);
			DeviceGroupNode inner = (DeviceGroupNode)group.Nodes[0];
			Assert.Equal("New group", inner.Name);
			_program.Parent = inner;
			DeviceNode node = AddPrinter("LP-400 Script", "hall-1.test");
			string folder = node.Device.WorkingDirectory;

			// Removing the outer group takes the inner group, the printer in it and the printer's
			// data folder.
			FindTool<RemoveGroupTool>(group.Tools).Invoke(group);

			Assert.Null(Devices.GetNodeByKey(group.Id));
			Assert.Null(Devices.GetNodeByKey(inner.Id));
			Assert.Null(Node("hall-1.test"));
			Assert.False(Directory.Exists(folder));
		}

		[Fact]
		public void RenameAsksTheWindowAndResetNameFollowsTheDeviceAgain()
		{
			DeviceNode node = AddPrinter("LP-400 Script", "desk-1.test");
			DeviceGroupNode group = AddGroup(Root, "Desk");
			List<DeviceNodeBase> asked = new List<DeviceNodeBase>();
			// RenameTool only raises RenameRequest with the node, in the order invoked; the name
			// changes when the handler's side sets Name, as the test does next.
			node.RenameRequest += delegate(object sender, RenameEventArgs e) { asked.Add(e.Node); };
			group.RenameRequest += delegate(object sender, RenameEventArgs e) { asked.Add(e.Node); };

			FindTool<RenameTool>(node.Tools).Invoke(this, node);
			FindTool<RenameTool>(group.Tools).Invoke(this, group);
			Assert.Equal(new DeviceNodeBase[] { node, group }, asked);
			node.Name = "Label desk";
			group.Name = "Front desk";
			Assert.Equal("Label desk", node.Name);
			Assert.Equal("Front desk", group.Name);

			object refreshed = null;
			// Resetting sets the name back to the device's Text, model then " at " then address,
			// and raises OnDeviceRefresh with the node as sender.
			Device.DeviceRefreshHandler refresh = delegate(object sender, EventArgs e) { refreshed = sender; };
			Devices.OnDeviceRefresh += refresh;
			FindTool<ResetDeviceNameTool>(node.Tools).Invoke();
			Devices.OnDeviceRefresh -= refresh;
			Assert.Equal("LP-400 at desk-1.test", node.Name);
			Assert.Same(node, refreshed);
		}

		[Fact]
		public void RemoveDeviceDeletesItsFolderAndSaves()
		{
			DeviceNode node = AddPrinter("LP-400 Script", "spare-1.test");
			string folder = node.Device.WorkingDirectory;

			FindTool<DeviceRemovalTool>(node.Tools).Invoke();

			Assert.Null(Node("spare-1.test"));
			Assert.False(Directory.Exists(folder));
			// The node's Id missing from devices.xml shows that the removal was written to disk.
			Assert.DoesNotContain(node.Id, File.ReadAllText(Path.Combine(Application.Instance.Settings.DevicesWorkingDirectory, "devices.xml")));
		}

		[Fact]
		public void NodesMoveIntoGroupsOnlyAndTheMoveIsSaved()
		{
			DeviceNode node = AddPrinter("LP-400 Script", "move-1.test");
			DeviceNode other = AddPrinter("LP-400 Script", "move-2.test");
			DeviceGroupNode group = AddGroup(Root, "Store");

			// Only a group is a valid target; moving onto another device is refused. Relocate
			// writes the new place to devices.xml by itself.
			Assert.False(Devices.EvaluateMove(node, other));
			Assert.True(Devices.EvaluateMove(node, group));
			node.Relocate(group.Nodes);

			Assert.Same(group, node.Parent);
			Assert.Same(node, group.Nodes[node.Id]);
			Assert.Null(Root.Nodes[node.Id]);
			Assert.Contains(node.Id, File.ReadAllText(Path.Combine(Application.Instance.Settings.DevicesWorkingDirectory, "devices.xml")));

			DeviceGroupNode shelf = AddGroup(group, "Shelf");
			// A group cannot move into itself or into a group below it, while the nested group may
			// move up to the root.
			Assert.False(Devices.EvaluateMove(group, group));
			Assert.False(Devices.EvaluateMove(group, shelf));
			Assert.True(Devices.EvaluateMove(shelf, Root));
		}

		[Fact]
		public void DeviceToolRefreshesTheNodeAndReportsProgress()
		{
			DeviceNode node = AddPrinter("LP-400 Script", "shop-1.test");
			Device device = node.Device;
			Subsystem engine = device.Subsystems["engine"];
			Assert.Equal("Print engine", engine.Text);
			Assert.Equal("0", engine.GetValue("Labels printed"));
			List fonts = device.Lists.Single();
			Assert.Equal(new[] { "Sans", "Mono" }, fonts.Cast<Quabedor.DeviceSystem.IList>().Select(i => i.Text));
			Assert.Equal("12", fonts.Cast<Quabedor.DeviceSystem.IList>().First().GetValue("Size"));

			object refreshed = null;
			List<object> tasks = new List<object>();
			Device.DeviceRefreshHandler refresh = delegate(object sender, EventArgs e) { refreshed = sender; };
			// Each Changed event records the current task: the printer's AddTask gives a task
			// whose text names its address, and KillTask leaves none, hence two entries with the
			// second null.
			EventHandler progress = delegate { tasks.Add(Application.Instance.ProgressManager.CurrentTask); };
			Devices.OnDeviceRefresh += refresh;
			Application.Instance.ProgressManager.Changed += progress;
			FindTool<DeviceTool>(device.Tools).ToolInvoke(this);
			Devices.OnDeviceRefresh -= refresh;
			Application.Instance.ProgressManager.Changed -= progress;

			Assert.Same(node, refreshed);
			Assert.Equal("1", device.Subsystems["engine"].GetValue("Labels printed"));
			Assert.Equal("Printed test label 1", device.Status);
			Assert.Equal(2, tasks.Count);
			Assert.Contains("shop-1.test", tasks[0].ToString());
			Assert.Null(tasks[1]);
		}

		[Fact]
		public void FirmwareWizardReplacesTheDeviceKeepingNodeNameAndFolder()
		{
			DeviceNode node = AddPrinter("LP-400 Script", "line-1.test");
			node.Name = "Line printer";
			Device old = node.Device;
			FindTool<FirmwareWizardTool>(old.Tools);

			using(Quabedor.FWWizard.MainForm wizard = new Quabedor.FWWizard.MainForm((IFWWizard)old.InnerDevice, node.Id))
			{
				// Only the other firmware of the same model is offered: LP-400 Script gives LP-400
				// Direct alone, and LP-600, with one firmware, gives none.
				Assert.Equal(new[] { "LP-400 Direct" }, wizard.Firmwares.Select(f => f.GetAlias()));
				wizard.ChangeFirmware(wizard.Firmwares[0]);
			}

			// The change swaps in a new device object but keeps Id, data folder and signature, and
			// the signature lookup finds the new one.
			Assert.NotSame(old, node.Device);
			Assert.Equal("Direct", node.Device.GetValue("Firmware"));
			Assert.Equal(old.Id, node.Device.Id);
			Assert.Equal(old.WorkingDirectory, node.Device.WorkingDirectory);
			Assert.Equal("line-1.test", node.Device.Signature);
			Assert.Same(node.Device, Devices.GetDeviceFromSignature("line-1.test"));

			// An empty printer.xml is not valid XML; the change is expected to throw and leave the
			// node and the lookup on the device from before.
			File.WriteAllText(Path.Combine(node.Device.WorkingDirectory, "printer.xml"), "");
			Device current = node.Device;
			using(Quabedor.FWWizard.MainForm wizard = new Quabedor.FWWizard.MainForm((IFWWizard)current.InnerDevice, node.Id))
			{
				Assert.ThrowsAny<Exception>(() => wizard.ChangeFirmware(wizard.Firmwares[0]));
			}
			Assert.Same(current, node.Device);
			Assert.Same(current, Devices.GetDeviceFromSignature("line-1.test"));

			DeviceNode single = AddPrinter("LP-600 Script", "line-2.test");
			using(Quabedor.FWWizard.MainForm wizard = new Quabedor.FWWizard.MainForm((IFWWizard)single.Device.InnerDevice, single.Id))
			{
				Assert.Empty(wizard.Firmwares);
			}
		}

		[Fact]
		public void ImportBringsAnExportedPrinterBackAndRefusesDuplicatesAndBadFiles()
		{
			DeviceNode node = AddPrinter("LP-400 Direct", "port-1.test");
			// One test print makes Labels printed 1, which the imported copy must carry back.
			FindTool<DeviceTool>(node.Device.Tools).ToolInvoke(this);
			Assert.True(node.Device.CanExport());
			string file = Path.Combine(_program.Home, "port-1.xml");
			File.WriteAllText(file, node.Device.Export());

			// The export keeps the address as ID, so importing it while that printer exists is
			// refused.
			ApplicationException refused = Assert.Throws<ApplicationException>(() => Devices.Import(new[] { file }));
			Assert.Equal("A device with same id already exists.", refused.Message);

			FindTool<DeviceRemovalTool>(node.Tools).Invoke();
			Devices.Import(new[] { file });
			Device imported = Node("port-1.test").Device;
			Assert.Equal("Direct", imported.GetValue("Firmware"));
			Assert.Equal("1", imported.GetValue("Labels printed"));

			string bad = Path.Combine(_program.Home, "bad.xml");
			// A PrintSet without the Address, Darkness and Printed children is refused and adds no
			// node.
			File.WriteAllText(bad, "<PrintSet Type=\"LP-400\" ID=\"port-2.test\"/>");
			refused = Assert.Throws<ApplicationException>(() => Devices.Import(new[] { bad }));
			Assert.Equal("Invalid data tags. The file cannot be imported", refused.Message);
			Assert.Null(Node("port-2.test"));
		}

		[Fact]
		public void SavedTreeAndSettingsComeBackOnTheNextStart()
		{
			DeviceGroupNode group = AddGroup(Root, "Archive");
			DeviceNode node = AddPrinter("LP-600 Script", "archive-1.test");
			node.Relocate(group.Nodes);
			node.Name = "Archive label printer";
			// Swedish is saved and English then set only in memory, so Swedish after the restart
			// shows it came from the saved settings.
			Application.Instance.Settings.Language = Settings.Languages.Swedish;
			Application.Instance.Save();
			Application.Instance.Settings.Language = Settings.Languages.English;

			// The new domain has fresh static state, while the environment variable, being
			// process-wide, still points it at the same home.
			AppDomain domain = AppDomain.CreateDomain("restart", null, AppDomain.CurrentDomain.SetupInformation);
			try
			{
				Restart restart = (Restart)domain.CreateInstanceAndUnwrap(typeof(Restart).Assembly.FullName, typeof(Restart).FullName);
				string[] shown = restart.Start();
				Assert.Equal("Swedish", shown[0]);
				// FullPath joins node texts from the root with the TreeView's separator, a
				// backslash by default, so the renamed node must sit under Archive.
				Assert.Contains(@"My Printers\Archive\Archive label printer", shown);
				Assert.Equal("archive-1.test", restart.Address("archive-1.test"));
			}
			finally
			{
				AppDomain.Unload(domain);
			}
		}
	}

	/// <summary>
	/// Starts the program again in another application domain, as Main does, and reads what
	/// its window shows.
	/// </summary>
	public class Restart : MarshalByRefObject
	{
		/// <summary>
		/// Application.Run is never called, so the window is not shown; the tree and language are
		/// read right after Init, and the array crosses back to the test's domain as a copy.
		/// </summary>
		public string[] Start()
		{
			MainWindow window = new MainWindow();
			Application.Instance.Init();
			TreeView tree = Controls(window).OfType<TreeView>().Single();
			List<string> shown = new List<string>();
			shown.Add(Application.Instance.Settings.Language.ToString());
			shown.AddRange(Nodes(tree.Nodes).Select(n => n.FullPath));
			return shown.ToArray();
		}

		public string Address(string signature)
		{
			// Reading Address through the reloaded device shows its settings file came back too.
			return Application.Instance.DeviceSystem.GetDeviceFromSignature(signature).GetValue("Address");
		}

		private static IEnumerable<Control> Controls(Control parent)
		{
			// Depth-first: each control comes before its children, and TreeNodes below walk the
			// same way.
			return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Controls(c)));
		}

		private static IEnumerable<TreeNode> Nodes(TreeNodeCollection nodes)
		{
			return nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(Nodes(n.Nodes)));
		}
	}
}
