/*
 * Passes message and form-show requests to the delegates set through MessageDelegate and
 * ShowFormDelegate. It writes log messages as Information entries to the Windows Application event
 * log under the PrintSet source. Each Process method catches every exception, so a missing
 * delegate, missing rights or an event log failure never reaches the caller.
 */
using System;
using Quabedor.Shared;
namespace Quabedor
{
	/// <summary>
	/// Forwards messages and form requests to their handlers and writes log messages to the event log.
	/// </summary>
	public class ExternalMessageManager
	{
		public ExternalMessageManager()
		{

		}
		/// <summary>
		/// Null until MessageDelegate is set. Until then, ProcessMessage throws
		/// NullReferenceException at the call, which is caught, so the message is dropped and the
		/// event source step is skipped.
		/// </summary>
		private MessageHandler _messageDelegate;
		private ShowFormHandler _showFormDelegate;

		internal void ProcessMessage(object sender, MessageEventArgs e)
		{
			try
			{
				_messageDelegate(sender, e);
				//Ensure that the event source exists
				if (!System.Diagnostics.EventLog.SourceExists("PrintSet"))
					System.Diagnostics.EventLog.CreateEventSource("PrintSet","Application");
				using(System.Diagnostics.EventLog eventLog = new System.Diagnostics.EventLog())
					eventLog.Source = "PrintSet";
			}
			catch (NullReferenceException){}
			catch (System.Security.SecurityException){}
			catch (Exception){}
		}

		internal void ProcessShowForm(object sender, ShowFormEventArgs e)
		{
			try
			{
				// With ShowFormDelegate unset, this throws and the request is dropped silently, as
				// in ProcessMessage.
				_showFormDelegate(sender, e);
				//Ensure that the event source exists
				if (!System.Diagnostics.EventLog.SourceExists("PrintSet"))
					System.Diagnostics.EventLog.CreateEventSource("PrintSet","Application");
				using(System.Diagnostics.EventLog eventLog = new System.Diagnostics.EventLog())
					eventLog.Source = "PrintSet";
			}
			catch (NullReferenceException){}
			catch (System.Security.SecurityException){}
			catch (Exception){}

		}

		internal void ProcessLogMessage(object sender, LogMessageEventArgs e)
		{
			// Creating the event source can throw SecurityException without sufficient rights.
			// That and any other failure is caught, so the entry is lost unreported.
			try
			{
				//Write the message to the event log
				if (!System.Diagnostics.EventLog.SourceExists("PrintSet"))
					System.Diagnostics.EventLog.CreateEventSource("PrintSet","Application");
				using(System.Diagnostics.EventLog eventLog = new System.Diagnostics.EventLog())
				{
					eventLog.Source = "PrintSet";
					eventLog.WriteEntry(e.Message, System.Diagnostics.EventLogEntryType.Information);
				}
			}
			catch (NullReferenceException){}
			catch (System.Security.SecurityException){}
			catch (Exception){}

		}
		internal MessageHandler MessageDelegate
		{
			get{return _messageDelegate;}
			set{_messageDelegate = value;}
		}

		internal ShowFormHandler ShowFormDelegate
		{
			get{return _showFormDelegate;}
			set{_showFormDelegate = value;}
		}
	}
}
