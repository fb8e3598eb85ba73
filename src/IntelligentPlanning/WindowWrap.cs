using System;
using System.Windows.Forms;

namespace IntelligentPlanning
{
	/// <summary>
	/// A window handle as an owner for Form.Show.
	/// </summary>
	public class WindowWrap : IWin32Window
	{
		private IntPtr handle;

		public WindowWrap(IntPtr handle)
		{
			this.handle = handle;
		}

		public IntPtr Handle
		{
			get { return handle; }
		}
	}
}
