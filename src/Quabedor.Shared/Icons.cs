using System.Collections;

namespace Quabedor.Shared
{
	/// <summary>
	/// Names the icon set of an element; no pictures are held.
	/// </summary>
	public class Icons
	{
		private string _name;

		public Icons(string name)
		{
			_name = name;
		}

		public static Icons GetDefaultIcons()
		{
			return new Icons("default");
		}

		public string Name
		{
			get { return _name; }
		}
	}

	/// <summary>
	/// The headers under which an element gives its values, in order.
	/// </summary>
	public class ItemHeaders : IEnumerable
	{
		private string[] _headers;

		public ItemHeaders(string[] headers)
		{
			_headers = headers;
		}

		public IEnumerator GetEnumerator()
		{
			return _headers.GetEnumerator();
		}
	}
}
