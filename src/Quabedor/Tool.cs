/*
 * Abstract base for every tool. Subclasses supply the description, name, text and enabled state,
 * may replace the default icons, and inherit an Id generated per instance.
 */
using System;
using System.Windows.Forms;

namespace Quabedor
{
	public abstract class Tool
	{
		/// <summary>
		/// Each object gets a new GUID when it is created, so the Id is unique per instance and
		/// does not carry over between runs.
		/// </summary>
		string _id = System.Guid.NewGuid().ToString();

		protected Tool()
		{
		}
		public abstract string Description
		{
			get;
		}

		public virtual Quabedor.Shared.Icons Icons
		{
			get { return Quabedor.Shared.Icons.GetDefaultIcons(); }
		}

		public abstract string Name
		{
			get;
		}
		public abstract string Text
		{
			get;
		}
		public abstract bool Enabled
		{
			get;
		}
		public string Id
		{
			get { return _id; }
		}
	}
}
