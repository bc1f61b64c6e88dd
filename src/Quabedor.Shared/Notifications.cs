/*
 * Defines the events by which a device asks the host to show a message, show a form or write a log
 * line, and the arguments they carry. MessageEventArgs is the only two-way one: Result is its sole
 * settable member, so the answer travels back in the same instance, and it stays None until a
 * handler sets it.
 */
using System;
using System.Windows.Forms;

namespace Quabedor.Shared
{
	public delegate void MessageHandler(object sender, MessageEventArgs e);
	public delegate void ShowFormHandler(object sender, ShowFormEventArgs e);
	public delegate void LogMessageHandler(object sender, LogMessageEventArgs e);

	/// <summary>
	/// A device that asks questions, shows forms and writes to the log.
	/// </summary>
	public interface INotification
	{
		event MessageHandler Message;
		event ShowFormHandler ShowForm;
		event LogMessageHandler LogMessage;
	}

	/// <summary>
	/// A message to show with the given buttons; whoever shows it sets Result to the answer.
	/// </summary>
	public class MessageEventArgs : EventArgs
	{
		/// <summary>
		/// Member names match MessageBoxButtons and DialogResult names, and the main window
		/// converts between them by name, so renaming one breaks that mapping.
		/// </summary>
		public enum Buttons { OK, OKCancel, YesNo, YesNoCancel }
		public enum Results { None, OK, Cancel, Yes, No }

		private string _message;
		private string _caption;
		private Buttons _buttons;
		private Results _result = Results.None;

		public MessageEventArgs(string message, string caption, Buttons buttons)
		{
			_message = message;
			_caption = caption;
			_buttons = buttons;
		}

		public string Message
		{
			get { return _message; }
		}

		public string Caption
		{
			get { return _caption; }
		}

		public Buttons MessageButtons
		{
			get { return _buttons; }
		}

		public Results Result
		{
			get { return _result; }
			set { _result = value; }
		}
	}

	public class ShowFormEventArgs : EventArgs
	{
		private Form _form;

		public ShowFormEventArgs(Form form)
		{
			_form = form;
		}

		public Form Form
		{
			get { return _form; }
		}
	}

	public class LogMessageEventArgs : EventArgs
	{
		private string _message;

		public LogMessageEventArgs(string message)
		{
			_message = message;
		}

		public string Message
		{
			get { return _message; }
		}
	}
}
