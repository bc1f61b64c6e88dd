/*
 * Builds a tree by recursion: each nested list becomes another List when it is constructed, so the
 * whole subtree exists once the root constructor returns. Count and enumeration cover only child
 * lists and items, while tools go into a separate collection.
 */
using System.Collections;
using Quabedor.Shared;

namespace Quabedor.DeviceSystem
{
/// <summary>
/// Wraps a Quabedor.Shared.IList and builds a tree from its UI elements. Child lists and items go into
/// the enumerable contents; tools are kept apart in Tools.
/// </summary>
public class List : IList, IEnumerable
{
	private Hashlist _list = new Hashlist();
	private Quabedor.Shared.IList	_innerList = null;
	private ToolCollection _tools = new ToolCollection();
	private string _id = "";

	public List(Quabedor.Shared.IList innerList)
	{
		_innerList = innerList;
		_id = innerList.GetId();
		IUiElement[] elements = innerList.GetUiElements();
		
		// Type checks run in order, so an element that is both a list and a tool is taken as a
		// list. Elements that match none of the three types are dropped.
		foreach (IUiElement el in elements)
		{
			if (el is Quabedor.Shared.IList)
			{
				List list = new List((Quabedor.Shared.IList)el);
				// Child lists and items are keyed by the Id their inner element reports.
				_list.Add(list.Id, list);
			} 
			else if (el is Quabedor.Shared.IListItem) 
			{
				ListItem item = new ListItem((Quabedor.Shared.IListItem)el);
				_list.Add(item.Id, item);
			} 
			else if (el is Quabedor.Shared.ITool)
			{
				Quabedor.Shared.ITool tool = (Quabedor.Shared.ITool)el;
				DeviceTool devicetool = new DeviceTool(tool);
				// Tools are keyed by the wrapper's GUID Id, so two inner tools never share a key.
				_tools.Add(devicetool.Id, devicetool);
			}
		}
	}

	#region Properties

	public int Count 
	{
		get { return _list.Count; }
	}

	public string Id 
	{
		get { return _id; }
	}

	public bool IsMovable()
	{
		return false;
	}

	public string Text
	{ 
		get { return _innerList.Text; }
		// Assignments are ignored; Text always reads through to the inner list.
		set { }//not used for lists
	}
	
	public Quabedor.Shared.Icons Icons
	{
		get { return _innerList.Icons; }
	}

	#endregion
	#region ItemHeader functions
	public Quabedor.Shared.ItemHeaders ItemHeaders
	{
		get { return _innerList.ItemHeaders; }
	}

	public string GetValue(string itemHeader)
	{
		return _innerList.GetValue(itemHeader);
	}

	#endregion


	#region Tool Functions

	public ToolCollection Tools
	{
		get
		{
			return _tools;
		}
	}
	#endregion

	#region IEnumerable Members

	public IEnumerator GetEnumerator()
	{
		return _list.GetEnumerator();
	}

	#endregion
}
}
