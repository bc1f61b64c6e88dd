using System.Collections;
using System.Collections.Specialized;

namespace Quabedor
{
	/// <summary>
	/// A keyed list that keeps insertion order, indexed by key and by position. A foreach over
	/// it yields the stored values; as an IDictionary it yields its entries.
	/// </summary>
	public class Hashlist : OrderedDictionary
	{
		public new IEnumerator GetEnumerator()
		{
			return Values.GetEnumerator();
		}

		public bool ContainsKey(object key)
		{
			return Contains(key);
		}

		public bool ContainsValue(object value)
		{
			foreach(object item in Values)
			{
				if(Equals(item, value))
					return true;
			}
			return false;
		}
	}
}
