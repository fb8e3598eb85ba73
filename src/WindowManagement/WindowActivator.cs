using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace WindowManagement
{
	/// <summary>
	/// Pastes text into other programs' windows found by title (Windows desktop only).
	/// </summary>
	static class WindowActivator
	{
		private const int SW_RESTORE = 9;

		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		private static extern IntPtr FindWindow(string className, string windowName);

		[DllImport("user32.dll")]
		private static extern bool IsIconic(IntPtr hWnd);

		[DllImport("user32.dll")]
		private static extern bool ShowWindow(IntPtr hWnd, int cmdShow);

		[DllImport("user32.dll")]
		private static extern bool SetForegroundWindow(IntPtr hWnd);

		/// <summary>
		/// Windows not found are skipped. The text stays on the clipboard afterwards.
		/// </summary>
		public static void PasteToWindows(string text, List<string> windows)
		{
			Clipboard.SetDataObject(text, true);
			foreach (string title in windows)
			{
				IntPtr hWnd = FindWindow(null, title);
				if (hWnd == IntPtr.Zero)
					continue;
				if (IsIconic(hWnd))
					ShowWindow(hWnd, SW_RESTORE);
				SetForegroundWindow(hWnd);
				Thread.Sleep(100);
				SendKeys.SendWait("^v");
			}
		}
	}
}
