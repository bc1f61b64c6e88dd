using System;
using System.IO;
using System.Linq;
using Quabedor.DeviceSystem;
using Quabedor.Shared;
using Quabedor.Tools;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Quabedor.Tests
{
	/// <summary>
	/// Starts the application once, as Main does, with its settings folder in a temporary
	/// folder; it answers the application's questions and picks the group new printers go to,
	/// as the main window does.
	/// </summary>
	public class ProgramFixture
	{
		public readonly string Home = Path.Combine(Path.GetTempPath(), "quabedor-tests-" + Guid.NewGuid());
		public MessageEventArgs.Results Answer = MessageEventArgs.Results.Yes;
		public int Questions;
		public DeviceGroupNode Parent;

		public ProgramFixture()
		{
			Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Home);
			Application.Instance.Message += delegate(object sender, MessageEventArgs e) { Questions++; e.Result = Answer; };
			Quabedor.DeviceSystem.DeviceSystem system = Application.Instance.DeviceSystem;
			system.OnNodeRemoved += delegate { };
			system.OnBeforeNodeAdded += delegate(object sender, BeforeNodeAddedEventArgs e) { e.ParentNode = Parent; };
			Application.Instance.Init();
		}

		public static Quabedor.DeviceSystem.DeviceSystem Devices
		{
			get { return Application.Instance.DeviceSystem; }
		}

		public static DeviceRootNode Root
		{
			get { return (DeviceRootNode)Devices.DeviceNodes[0]; }
		}

		public static IDeviceInfo Model(string alias)
		{
			return Application.Instance.SupportedDevices.Cast<IDeviceInfo>().Single(m => m.GetAlias() == alias);
		}

		/// <summary>
		/// Adds a printer through the add-printer wizard and gives the node that holds it.
		/// </summary>
		public static DeviceNode AddPrinter(string alias, string address)
		{
			using(AddPrinterWizard.MainForm wizard = new AddPrinterWizard.MainForm())
			{
				Assert.True(wizard.AddPrinter(wizard.Models.Single(m => m.GetAlias() == alias), address));
			}
			return Node(address);
		}

		public static DeviceNode Node(string address)
		{
			Device device = Devices.GetDeviceFromSignature(address);
			return device == null ? null : (DeviceNode)Devices.GetNodeByKey(device.Id);
		}

		public static T FindTool<T>(ToolCollection tools)
		{
			return tools.Cast<Tool>().OfType<T>().Single();
		}

		public static DeviceGroupNode AddGroup(DeviceGroupNode parent, string name)
		{
			FindTool<AddGroupTool>(parent.Tools).Invoke(parent, name);
			return (DeviceGroupNode)parent.Nodes.Cast<DeviceNodeBase>().Last();
		}
	}
}
