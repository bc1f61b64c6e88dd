/*
 * A tool that creates a group by passing a parent group node and a name to a handler supplied by
 * the caller. Its labels are fixed at construction, it is always enabled, and it uses the base
 * default icons.
 */
using Quabedor.DeviceSystem;

namespace Quabedor.Tools
{
	public class AddGroupTool : Tool
	{
		public delegate void AddGroupHandler(DeviceGroupNode parent, string name);

		private string		_name = "";
		private string		_text = "";
		private string		_description = "";
		private bool		_enabled = true;
		private AddGroupHandler _addGroup = null;

		public AddGroupTool(string name, string text, string description, AddGroupHandler addGroup)
		{
			_name = name;
			_text = text;
			_description = description;
			_addGroup = addGroup;
		}

		public void Invoke(DeviceGroupNode parent, string name)
		{
			// Nothing is checked before the call; the handler receives the parent and the name
			// exactly as given.
			_addGroup(parent, name);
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
