/*
 * Adapts a shared ITool to the application's Tool base by forwarding every property to it.
 */
using System;
using System.Windows.Forms;

namespace Quabedor
{
	public class DeviceTool : Tool
	{
		public delegate void ToolExecute(System.Object sender);

		private Quabedor.Shared.ITool _innerTool = null;

		public DeviceTool(Quabedor.Shared.ITool innerTool) : base()
		{
			_innerTool = innerTool;
		}

		/// <summary>
		/// Unlike ApplicationTool, this passes the caller's sender on to Execute. Exceptions from
		/// the inner tool reach the caller unchanged.
		/// </summary>
		public void ToolInvoke(System.Object sender)
		{
			try 
			{
				_innerTool.Execute(sender);
			}
			catch (Exception)
			{
				throw;
			}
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
