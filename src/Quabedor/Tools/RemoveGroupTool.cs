/*
 * A tool that removes a group by passing its node to a caller-supplied handler. Its labels are
 * fixed at construction, it is always enabled, and it uses the base default icons.
 */
using Quabedor.DeviceSystem;

namespace Quabedor.Tools
{
	public class RemoveGroupTool : Tool
	{
		public delegate void RemoveGroupHandler(DeviceGroupNode group);

		private string		_name = "";
		private string		_text = "";
		private string		_description = "";
		private bool		_enabled = true;
		private RemoveGroupHandler _removeGroup = null;

		public RemoveGroupTool(string name, string text, string description, RemoveGroupHandler removeGroup)
		{
			_name = name;
			_text = text;
			_description = description;
			_removeGroup = removeGroup;
		}

		public void Invoke(DeviceGroupNode group)
		{
			// The handler receives the group node as given; the tool does not dispose it.
			_removeGroup(group);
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
