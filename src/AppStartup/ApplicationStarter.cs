using System;
using System.Windows.Forms;
namespace AppStartup
{
	internal static class ApplicationStarter
	{
		public static IntelligentPlanning.MainWindow MainForm;
		[STAThread]
		private static void Main()
		{
			// Both calls must come before any form is created; SetCompatibleTextRenderingDefault
			// throws afterwards.
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			// Mono ends the program on an exception in an event handler; .NET reports it and goes on.
			Application.ThreadException += (sender, e) => Console.Error.WriteLine(e.Exception);
			MainForm = new IntelligentPlanning.MainWindow();
			Application.Run(MainForm);
		}
	}
}
