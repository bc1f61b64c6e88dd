using System;
namespace Quabedor
{
	/// <summary>
	/// Defines a class used to attach and detach the events that are raised by PrintSet Connector and PrintSet FW.
	/// </summary>
	public class ExternalEventsManager
	{
		/// <summary>
		/// Initializes the new instance of the ExternalEventsManager class
		/// </summary>
		public ExternalEventsManager()
		{

		}

		/// <summary>
		/// Attaches all the events that are raised by Connector and Firmware Management
		/// </summary>
		public void AttachEvents()
		{
			// Both wizards are static MainForm members, so these handlers stay attached until
			// DetachEvents runs; calling AttachEvents twice subscribes each handler twice.
			AddPrinterWizard.MainForm.OnGetSupportedDevices += new AddPrinterWizard.GetSupportedDevices(AddPrinterWizard_OnGetSupportedDevices);
			AddPrinterWizard.MainForm.OnAddDevice += new AddPrinterWizard.AddDevice(AddPrinterWizard_OnAddDevice);
			AddPrinterWizard.MainForm.GetDeviceSignatures += new AddPrinterWizard.GetDeviceSignatures(MainForm_GetDeviceSignatures);

			FWWizard.MainForm.OnGetSupportedDevices += new FWWizard.GetSupportedDevices(FWWizard_OnGetSupportedDevices);
			FWWizard.MainForm.OnAddDevice += new FWWizard.AddDevice(FWWizard_OnAddDevice);
		}

		/// <summary>
		/// Detaches all the events that are raised by Connector and Firmware Management
		/// </summary>
		public void DetachEvents()
		{
			// Removal works with a fresh delegate because delegates compare equal when they share
			// target and method, so the new instance matches the attached one.
			AddPrinterWizard.MainForm.OnGetSupportedDevices -= new AddPrinterWizard.GetSupportedDevices(AddPrinterWizard_OnGetSupportedDevices);
			AddPrinterWizard.MainForm.OnAddDevice -= new AddPrinterWizard.AddDevice(AddPrinterWizard_OnAddDevice);
			AddPrinterWizard.MainForm.GetDeviceSignatures -= new AddPrinterWizard.GetDeviceSignatures(MainForm_GetDeviceSignatures);

			FWWizard.MainForm.OnGetSupportedDevices -= new FWWizard.GetSupportedDevices(FWWizard_OnGetSupportedDevices);
			FWWizard.MainForm.OnAddDevice -= new FWWizard.AddDevice(FWWizard_OnAddDevice);
		}


		/// <summary>
		/// Handles the event that is raised when the main form requests all the Supported Devices
		/// </summary>
		/// <param name="sender">The Sender</param>
		/// <param name="e">The eventhandler arguments</param>
		private void AddPrinterWizard_OnGetSupportedDevices(object sender, AddPrinterWizard.SupportedDevicesEventArgs e)
		{
			try
			{
				// Any exception is swallowed, leaving e.SupportedDevices as the wizard set it.
				e.SupportedDevices = Application.Instance.SupportedDevices;
			}
			catch (Exception)
			{

			}
		}

		/// <summary>
		/// Handles the event that is raised by the Connector when a device should be managed.
		/// </summary>
		/// <param name="sender">The Sender</param>
		/// <param name="e">The eventarguments</param>
		private void AddPrinterWizard_OnAddDevice(object sender, AddPrinterWizard.AddDeviceEventArgs e)
		{
			try
			{
				// Missing connection or device data means nothing is added and the wizard gets no
				// sign of it.
				if (e.ConnectionInfo != null && e.DeviceInfo != null)
				{
					// Add the device
					try
					{
						// Only add if it is a new
						if(! e.ManagedDevice)
						{
							// Create and add it to the application
							Device newDevice = Device.CreateDevice(e.DeviceInfo, e.ConnectionInfo);
							// A device the wizard reports as not managed always gets a new Device,
							// even if its signature already exists in the DeviceSystem.
							Application.Instance.DeviceSystem.AddDevice(newDevice);
						}
						else
						{
							// See if there is any mismatch between the family version of the device that has already been added.
							// And the new device that is about to be added.
							Device device = Application.Instance.DeviceSystem.GetDeviceFromSignature(e.Signature);
							// The exception is passed on to the wizard that raised the event.
							if(device == null)
								throw new ApplicationException("Device could not be found");
							// Same alias means the stored settings still fit, so only the
							// connection is replaced and the existing device keeps its Id and
							// data.
							if(device.InnerDevice.DeviceInfo.GetAlias() == e.DeviceInfo.GetAlias())
							{
								// Just change the signature before it gets added
								device.InnerDevice.SetConnection(e.ConnectionInfo);
							}
							else
							{
								// Confirm
								string message = string.Format("This device has been managed by PrintSet when it had a different firmware ({0}).\nThe previous settings will be lost. Would you like to continue?", device.InnerDevice.DeviceInfo.GetAlias());
								Shared.MessageEventArgs messageArgs = new Shared.MessageEventArgs(message,"Confirm", Shared.MessageEventArgs.Buttons.YesNo);
								Application.Instance.InvokeMessage(this, messageArgs);
								// Any answer other than Yes leaves the old device untouched and
								// adds nothing.
								if(messageArgs.Result == Shared.MessageEventArgs.Results.Yes)
								{
									// Create and add
									Device newDevice = Device.CreateDevice(e.DeviceInfo, e.ConnectionInfo);
									// The new device is added before the old node is removed, so
									// if removal fails both stay in the DeviceSystem.
									Application.Instance.DeviceSystem.AddDevice(newDevice);
									// Delete the old one!
									DeviceSystem.DeviceNode node = (DeviceSystem.DeviceNode)Application.Instance.DeviceSystem.GetNodeByKey(device.Id);
									Application.Instance.DeviceSystem.RemoveDevice(node);
								}

							}
						}
					}
					catch(Exception){ throw; }
				}
			}
			catch{ throw; }
		}

		/// <summary>
		/// Handles the event that is raised when the main form requests all the Supported Devices.
		/// </summary>
		/// <param name="sender">The Sender</param>
		/// <param name="e">The event arguments</param>
		private void FWWizard_OnGetSupportedDevices(object sender, FWWizard.SupportedDevicesEventArgs e)
		{
			try
			{
				e.SupportedDevices = Application.Instance.SupportedDevices;
			}
			catch{}
		}

		/// <summary>
		/// Handles the event that is raised by the Firmware Management when a device should be updated.
		/// </summary>
		/// <param name="sender">The Sender</param>
		/// <param name="e">The event args</param>
		private void FWWizard_OnAddDevice(object sender, FWWizard.AddDeviceEventArgs e)
		{	
			try
			{
				// All three infos must be set; NewDeviceInfo builds the replacement, while
				// DeviceInfo is only checked here.
				if (e.ConnectionInfo != null && e.NewDeviceInfo != null && e.DeviceInfo!=null)
				{			
					//Add the device
					try
					{
						DeviceSystem.DeviceNodeBase node = Application.Instance.DeviceSystem.GetNodeByKey(e.NodeId);
						// A missing node or a node of another kind is silently ignored.
						if(node is DeviceSystem.DeviceNode)
						{
							DeviceSystem.DeviceNode dn = (DeviceSystem.DeviceNode)node;
							// Passing the old working directory and Id keeps the device's stored
							// data and node key unchanged across the firmware swap. The device is
							// created before the old entry goes, so a failure leaves it managed.
							Device newDevice = Device.CreateDevice(e.NewDeviceInfo, e.ConnectionInfo, dn.Device.WorkingDirectory, dn.Device.Id);
							// The entry is removed before the add because the new device reuses
							// the old Id as its key; adding first would collide with the existing
							// key.
							Application.Instance.DeviceSystem.ManagedDevices.Remove(e.NodeId);
							Application.Instance.DeviceSystem.ManagedDevices.Add(newDevice.Id, newDevice);
							Device oldDevice = dn.Device;
							// The node points at the new device before the old one is disposed, so
							// the node never refers to a disposed device.
							dn.SetDevice(newDevice);
							oldDevice.Dispose();
							newDevice.Refresh();
						}
					}
					catch{ throw; }
				}
			}
			catch{ throw; }
		}

		/// <summary>
		/// Handles the event that is raised when the main form requests the DeviceSystem for all the signatures of
		/// the devices that are added.
		/// </summary>
		/// <param name="sender">The sender</param>
		/// <param name="e">The events arguments</param>
		private void MainForm_GetDeviceSignatures(object sender, AddPrinterWizard.DeviceSignaturesEventArgs e)
		{
			// There is no try/catch here, unlike the other handlers, so an exception reaches
			// whoever raised the event.
			e.Signatures = Application.Instance.DeviceSystem.GetSignatures();
		}

	}
}
