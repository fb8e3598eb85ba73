using System;
using System.Runtime.InteropServices;
using System.Text;

namespace IntelligentPlanning
{
	/// <summary>
	/// Reads a control's text in another program through user32 (Windows desktop only).
	/// </summary>
	public class APIMethod
	{
		private const int WM_GETTEXT = 0x000D;
		private const int WM_GETTEXTLENGTH = 0x000E;

		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, StringBuilder lParam);

		public string GetControlText(IntPtr hwnd)
		{
			// The reported length leaves out the terminating null, so the buffer gets one extra
			// character.
			int length = SendMessage(hwnd, WM_GETTEXTLENGTH, IntPtr.Zero, IntPtr.Zero).ToInt32();
			StringBuilder text = new StringBuilder(length + 1);
			// wParam is the buffer size including the null. If the text grows between the two
			// calls, it comes back cut short.
			SendMessage(hwnd, WM_GETTEXT, new IntPtr(text.Capacity), text);
			return text.ToString();
		}
	}
}
