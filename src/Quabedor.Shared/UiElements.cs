using System;

namespace Quabedor.Shared
{
	/// <summary>
	/// Runs a tool; the sender is whoever started it, usually the owning window.
	/// </summary>
	public delegate void UiElementExecute(object sender);

	public delegate void ChangeEventHandler(object sender, EventArgs e);

	/// <summary>
	/// Anything a device shows: a name, texts, icons and values under item headers.
	/// </summary>
	public interface IUiElement
	{
		string Name { get; }
		string Text { get; }
		string Description { get; }
		Icons Icons { get; }
		IUiElement[] GetUiElements();
		ItemHeaders ItemHeaders { get; }
		string GetValue(string header);
	}

	public interface ITool : IUiElement
	{
		bool Enabled { get; }
		UiElementExecute Execute { get; }
	}

	public interface ISubsystem : IUiElement
	{
	}

	public interface IList : IUiElement
	{
		string GetId();
	}

	public interface IListItem : IUiElement
	{
		string GetId();
	}
}
