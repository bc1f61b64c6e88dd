/*
 * Exposes the add-printer wizard as a tool that is always enabled. Invoking it shows the wizard's
 * main form for the given sender, and its icons come from that same form.
 */
using System;
using System.Windows.Forms;

namespace Quabedor
{
	public class AddPrinterWizardTool : Tool
	{
		public delegate void ToolExecute(System.Object sender, System.Windows.Forms.IWin32Window owner);

		public AddPrinterWizardTool() : base()
		{
		}

		#region Properties

		#region ITool methods

		public void ToolInvoke(System.Object sender)
		{
			// Static call: every instance of this tool opens the same wizard form.
			AddPrinterWizard.MainForm.Show(sender);
		}

		public override string Description
		{
			get { return "Find and connect to your Intermec printer"; }
		}

		public override bool Enabled
		{
			get { return true; }
		}

		public override string Name
		{
			get { return "addDevice"; }
		}

		public override Quabedor.Shared.Icons Icons
		{
			get	{ return AddPrinterWizard.MainForm.Icons;}
		}

		public override string Text
		{
			get { return "Add printer"; }
		}

		#endregion

		#endregion

	}
}
