/*
 * A tool that removes one device node through a handler supplied by the caller. Name, text and
 * description are fixed at construction, Enabled is always true, and the base default icons are
 * used.
 */
using System.Windows.Forms;
using Quabedor.DeviceSystem;

namespace Quabedor
{
	public class DeviceRemovalTool : Tool
	{
		public delegate void DeviceRemovalHandler(Quabedor.DeviceSystem.DeviceNode device);
		
		private Quabedor.DeviceSystem.DeviceNode _device;
		private string _name = "";
		private string _text = "";
		private string _description = "";
		private bool _enabled = true;
		private DeviceRemovalHandler _remove = null;

		public DeviceRemovalTool(string name, string text, string description, DeviceRemovalHandler remove, Quabedor.DeviceSystem.DeviceNode device)
		{
			_name = name;
			_text = text;
			_description = description;
			_remove = remove;
			_device = device;
		}

		/// <summary>
		/// The handler runs first and sees a node that is still undisposed. Afterwards the inner
		/// Device is disposed, if there is one, and then the node itself.
		/// </summary>
		public void Invoke()
		{
			_remove(_device);
			if (_device.Device != null)
			{
				_device.Device.Dispose(); 
				// to make sure that the communication class is properly disposed
			}
			_device.Dispose(); 
			// to make sure that the communication class is properly disposed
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
