/*
 * Forwards every tool property to a shared ITool and runs that tool when invoked.
 */
using System;
using System.Windows.Forms;

namespace Quabedor
{
	/// <summary>
	/// Adapter that exposes a Quabedor.Shared.ITool as an application-level Tool.
	/// </summary>
	public class ApplicationTool : Tool
	{
		private Quabedor.Shared.ITool _innerTool = null;

		public delegate void ToolExecute(System.Object sender, System.Windows.Forms.IWin32Window owner);

		public ApplicationTool(Quabedor.Shared.ITool innerTool) : base()
		{
			_innerTool = innerTool;
		}

		/// <summary>
		/// The wrapper itself, not the incoming sender, is passed to Execute, so the inner tool
		/// sees this ApplicationTool as its caller.
		/// </summary>
		public void ToolInvoke(System.Object sender)
		{
			_innerTool.Execute(this);
		}

		#region Properties

		public override string Description
		{
			get { return _innerTool.Description; }
		}

		public override bool Enabled
		{
			get { return _innerTool.Enabled; }
		}

		public override string Name
		{
			get { return _innerTool.Name; }
		}

		public override Quabedor.Shared.Icons Icons
		{
			get { return _innerTool.Icons; }
		}

		public override string Text
		{
			get { return _innerTool.Text; }
		}

		#endregion
	}
}
