/*
 * A tool that calls a caller-supplied refresh handler without waiting for it. Its labels are fixed
 * at construction, it is always enabled, and it uses the base default icons.
 */
using System;
using System.Windows.Forms;
using Quabedor.DeviceSystem;

namespace Quabedor.Tools
{
	public class FakeRefreshTool : Tool
	{
		public delegate void DeviceFakeRefreshHandler();
		
		private string _name = "";
		private string _text = "";
		private string _description = "";
		private bool _enabled = true;
		private DeviceFakeRefreshHandler _refresh = null;
	
		public FakeRefreshTool(string name, string text, string description, DeviceFakeRefreshHandler refresh)
		{
			_name = name;
			_text = text;
			_description = description;
			_refresh = refresh;
		}

		public void Invoke()
		{
			// This one is used to update the list when a tool
			// stars or stops working.
			_refresh.BeginInvoke(new AsyncCallback(InvokeCallback), null);
		}

		/// <summary>
		/// Called on the pool thread once the refresh handler finishes; it takes no action.
		/// </summary>
		public void InvokeCallback(IAsyncResult ar)
		{

		}

		#region Properties
		public override string Description
		{
			get { return _description; }
		}

		public override bool Enabled
		{
			get { return _enabled; }
		}

		public override Quabedor.Shared.Icons Icons
		{
			get	{ return base.Icons;}
		}

		public override string Name
		{
			get { return _name; }
		}

		public override string Text
		{
			get { return _text; }
		}

		#endregion

	}
}
