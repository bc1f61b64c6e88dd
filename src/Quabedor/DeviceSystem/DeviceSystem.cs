using System;
using System.Collections;
using Quabedor.Shared;
using Quabedor;

namespace Quabedor.DeviceSystem
{
	/// <summary>
	/// Represents an item that can be shown in a list.
	/// </summary>
	public interface IList
	{
		/// <summary>
		/// Represents the text of this object.
		/// </summary>
	    string Text {get;set;}
		/// <summary>
		/// Represents the Icons used by this object.
		/// </summary>
        Icons Icons {get;}
		/// <summary>
		/// Represents the Itemheaders in this list.
		/// </summary>
	    ItemHeaders ItemHeaders {get;}
		/// <summary>
		/// Returns the value that is associated with the ItemHeader provided as the argument to the
		/// method.
		/// </summary>
		/// <param name="itemHeader">The item header for which to give the value to</param>
		/// <returns>The value that is associated with the header</returns>
	    string GetValue(string itemHeader);
		/// <summary>
		/// Represents the tools of this object.
		/// </summary>
		ToolCollection Tools{get;}
	}

	#region "Delegates"

	/// <summary>
	/// A delegate used to indicate that a node is being added to the DeviceSystem.
	/// </summary>
	public delegate void NodeAddedHandler(object sender, NodeAddedEventArgs e);

	/// <summary>
	/// A delegate used to indicate that a node has been moved inside the DeviceSystem.
	/// </summary>
	public delegate void NodeMovedHandler(object sender, NodeMovedEventArgs e);

	/// <summary>
	/// A delegate used to indicate that a node has been removed from the DeviceSystem.
	/// </summary>
	public delegate void NodeRemovedHandler(object sender, NodeRemovedEventArgs e);

	/// <summary>
	/// A delegate used to indicate that the DeviceSystem is loaded.
	/// </summary>
	public delegate void DeviceSystemLoadedHandler(object sender, DeviceSystemLoadedEventArgs e);

	/// <summary>
	/// A delegate used to indicate that the user has requested to rename a node.
	/// </summary>
	public delegate void RenameRequestHandler(object sender, RenameEventArgs e);

	/// <summary>
	/// A delegate used to indicate that an exception has occured during an update and that the previous version has been restored.
	/// </summary>
	public delegate void BulkUpdateExeptionHandler(object sender, EventArgs e);

	/// <summary>
	/// A delegate used to indicate that the DeviceSystem is updating...
	/// </summary>
	public delegate void BeginBulkUpdateHandler(object sender, EventArgs e);

	/// <summary>
	/// A delegate used to indicate that the DeviceSystem is no longer updating...
	/// </summary>
	public delegate void EndBulkUpdateHandler(object sender, EventArgs e);

	/// <summary>
	/// A delegate used to indicate that the user has initiated the action to move a node.
	/// </summary>
	public delegate void BeforeNodeMoveHandler(object sender, BeforeNodeMoveEventArgs e);

	/// <summary>
	/// A delegate used to indicate that a node is about to be added to the DeviceSystem
	/// </summary>
	public delegate void BeforeNodeAddedHandler(object sender, BeforeNodeAddedEventArgs e);

	#endregion
}
