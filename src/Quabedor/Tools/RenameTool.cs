/*
 * A tool that renames a device node by passing the sender and the node to a caller-supplied
 * handler. Its labels are fixed at construction, it is always enabled, and it uses the base
 * default icons.
 */
using Quabedor.DeviceSystem;

namespace Quabedor.Tools
{
	public class RenameTool : Tool
	{
		public delegate void RenameHandler(object sender, DeviceNodeBase node);

		private string		_name = "";
		private string		_text = "";
		private string		_description = "";
        private bool		_enabled = true;
        private RenameHandler _rename = null;

		public RenameTool(string name, string text, string description, RenameHandler rename)
		{
			_name = name;
			_text = text;
			_description = description;
			_rename = rename;
		}

        public void Invoke(object sender, DeviceNodeBase node)
		{
            // The sender is passed along unchanged.
            _rename(sender, node);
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
