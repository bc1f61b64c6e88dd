using System;

namespace Quabedor
{
	static class Program
	{
		/// <summary>
		/// The window subscribes to the application's events before Init loads the device
		/// system; everything is saved when the window has closed.
		/// </summary>
		[STAThread]
		static void Main()
		{
			System.Windows.Forms.Application.EnableVisualStyles();
			MainWindow window = new MainWindow();
			Application.Instance.Init();
			System.Windows.Forms.Application.Run(window);
			Application.Instance.Save();
		}
	}
}
