// Stand-in printer's tool, subsystem and list elements.
using System;
using Quabedor.Shared;

namespace PrinterStub
{
	public abstract class Element : IUiElement
	{
		private string _name;
		private string _text;
		private string[] _headers;
		private IUiElement[] _children;

		protected Element(string name, string text, string[] headers, IUiElement[] children)
		{
			_name = name;
			_text = text;
			_headers = headers;
			_children = children;
		}

		public string Name
		{
			get { return _name; }
		}

		public string Text
		{
			get { return _text; }
		}

		public string Description
		{
			get { return _text; }
		}

		public Icons Icons
		{
			get { return Icons.GetDefaultIcons(); }
		}

		public ItemHeaders ItemHeaders
		{
			get { return _headers == null ? null : new ItemHeaders(_headers); }
		}

		public IUiElement[] GetUiElements()
		{
			return _children;
		}

		public abstract string GetValue(string header);

		public string GetId()
		{
			return _name;
		}
	}

	public class Tool : Element, ITool
	{
		private UiElementExecute _execute;

		public Tool(string name, string text, UiElementExecute execute) : base(name, text, null, new IUiElement[0])
		{
			_execute = execute;
		}

		public bool Enabled
		{
			get { return true; }
		}

		public UiElementExecute Execute
		{
			get { return _execute; }
		}

		public override string GetValue(string header)
		{
			return "";
		}
	}

	public class Subsystem : Element, ISubsystem
	{
		private Converter<string, string> _getValue;

		public Subsystem(string name, string text, string[] headers, Converter<string, string> getValue) : base(name, text, headers, new IUiElement[0])
		{
			_getValue = getValue;
		}

		public override string GetValue(string header)
		{
			return _getValue(header);
		}
	}

	public class FontList : Element, IList
	{
		public FontList(string name, string text, IUiElement[] items) : base(name, text, null, items)
		{
		}

		public override string GetValue(string header)
		{
			return "";
		}
	}

	public class Font : Element, IListItem
	{
		private string _size;

		public Font(string name, string text, string[] headers, string size) : base(name, text, headers, new IUiElement[0])
		{
			_size = size;
		}

		public override string GetValue(string header)
		{
			return header == "Size" ? _size : Text;
		}
	}
}
