using System;
using Quabedor.Shared;

namespace Quabedor
{
	/// <summary>
	/// GeneralTool represents any tool needed by the application.
	/// </summary>
	public class GeneralTool : Quabedor.Shared.ITool, Quabedor.Shared.IUiElement
	{
		/// <summary>
		/// Instantiates the GeneralTool with a name, text, description and an event to execute...
		/// </summary>
		public GeneralTool(string name, string text, string description, UiElementExecute execute)
		{
			_name = name;
			_text = text;
			_description = description;
			_execute = execute;
		}
		#region "Quabedor.Shared.ITool - Implementation"
		
		/// <summary>
		/// Represents the Icons used by this object.
		/// </summary>
		public Quabedor.Shared.Icons Icons
		{
			get {return Quabedor.Shared.Icons.GetDefaultIcons();}
		}		
		/// <summary>
		/// Represents a description of this object (will be displayed in the tool-window).
		/// </summary>
		public string Description
		{
			get {return _description;}
		}	
		/// <summary>
		/// Represents this object's execute.
		/// </summary>
		public UiElementExecute Execute
		{
			get{return _execute;}
		}		
		/// <summary>
		/// Represents all child ui elements of this object.
		/// </summary>
		/// <returns>null</returns>
		public Quabedor.Shared.IUiElement[] GetUiElements()
		{
			// A tool has no child elements; callers must handle null rather than an empty array.
			return null;
		}		
		/// <summary>
		/// Represents the name of this this object.
		/// </summary>
		public string Name
		{
			get{return _name;}
		}		
		/// <summary>
		/// Represents the status of this object.
		/// </summary>
		/// <returns>always false.</returns>
		public bool Enabled
		{
			get
			{
				// Always false whatever the tool does, so anything that checks Enabled treats this
				// tool as disabled.
				return false;
			}
		}		
		/// <summary>
		/// Represents the text of this object.
		/// </summary>
		public string Text
		{
			get{return _text;}
		}
		#endregion
		#region "List data"
		/// <summary>
		/// Represents the Itemheaders in this list.
		/// </summary>
		/// <returns>null</returns>
		public Quabedor.Shared.ItemHeaders ItemHeaders
		{
			// Returning null marks the tool as having no list data, so it cannot be shown or
			// selected as a list item.
			get
			{
				//GeneralTool has no Listdata - it only exists as a proper tool in the tool-window...
				//It can not be selected...
				return null;
			}
		}
		/// <summary>
		/// Gets the value of a ListItem with respect to the indicated headr.
		/// </summary>
		/// <param name="header">The header holding the information to get.</param>
		/// <returns>ApplicationException</returns>
		public string GetValue(string header)
		{
			// Callers must not ask a GeneralTool for list values; every call throws, whatever the
			// header.
			throw new System.ApplicationException("Method not supported by this object :" + this.GetType().Name);
		}
		#endregion
		private UiElementExecute _execute;
		private string _name = "";
		private string _text = "";
		private string _description = "";
	}
}
