/*
 * Wraps a single list item: text, icons, headers and values read through to the inner item, and
 * the item's tools are collected once, at construction.
 */
using System.Collections;
using Quabedor.Shared;

namespace Quabedor.DeviceSystem
{
/// <summary>
/// Wraps a Quabedor.Shared.IListItem. Only its tool elements are taken; all other UI elements are
/// ignored.
/// </summary>
public class ListItem : IList
{
	private Quabedor.Shared.IListItem _innerListItem = null;
	private ToolCollection _tools = new ToolCollection();
	private string _id = "";

	public ListItem(Quabedor.Shared.IListItem innerListItem)
	{
		_innerListItem = innerListItem;
		_id = innerListItem.GetId();
		// Get tools
		IUiElement[] elements = _innerListItem.GetUiElements();
		foreach (IUiElement el in elements)
		{
			if (el is Quabedor.Shared.ITool)
			{
				Quabedor.Shared.ITool tool = (Quabedor.Shared.ITool)el;
				DeviceTool devicetool = new DeviceTool(tool);
				// Keyed by the DeviceTool's GUID Id, which is unique per wrapper object.
				_tools.Add(devicetool.Id, devicetool);
			}
		}
	}

	#region Properties
	
	public string Id 
	{
		get {return _id;}
	}

	public string Text
	{ 
		get { return _innerListItem.Text; }
		// Assignments are ignored; Text always reads through to the inner item.
		set { }//not used for lists
	}

	public Quabedor.Shared.Icons Icons
	{
		get { return _innerListItem.Icons; }
	}

	#endregion
	#region ItemHeader functions
	public Quabedor.Shared.ItemHeaders ItemHeaders
	{
		get { return _innerListItem.ItemHeaders; }
	}

	public string GetValue(string itemHeader)
	{
		return _innerListItem.GetValue(itemHeader);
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
}
}
