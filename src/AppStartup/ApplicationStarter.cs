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
			MainForm = new IntelligentPlanning.MainWindow();
			Application.Run(MainForm);
		}
	}
}
