using System;
using System.Drawing;
using System.Windows.Forms;

namespace IntelligentPlanning
{
	/// <summary>
	/// Small window shown while draws are downloading; its button raises ButtonClick.
	/// </summary>
	public class FrmRunProgress : Form
	{
		/// <summary>
		/// The button only raises this event and closes nothing. The main window hides this form
		/// through Opacity.
		/// </summary>
		public event EventHandler<EventArgs> ButtonClick;

		public FrmRunProgress(string caption)
		{
			Label label = new Label();
			label.Text = caption;
			label.Dock = DockStyle.Top;
			label.Height = 28;
			label.TextAlign = ContentAlignment.MiddleCenter;
			ProgressBar bar = new ProgressBar();
			bar.Style = ProgressBarStyle.Marquee;
			bar.Dock = DockStyle.Top;
			bar.Height = 18;
			Button button = new Button();
			button.Text = "取消";
			button.Dock = DockStyle.Bottom;
			button.Height = 28;
			button.Click += OnButtonClick;
			// Docking lays out the last-added control first, so the label sits on top with the bar
			// beneath it and the button at the bottom.
			Controls.Add(button);
			Controls.Add(bar);
			Controls.Add(label);
			Text = "正在下载";
			ClientSize = new Size(280, 84);
			FormBorderStyle = FormBorderStyle.FixedToolWindow;
			StartPosition = FormStartPosition.CenterScreen;
			ShowInTaskbar = false;
		}

		private void OnButtonClick(object sender, EventArgs e)
		{
			// Raised on the UI thread. With no subscriber, the click does nothing.
			if (ButtonClick != null)
				ButtonClick(this, e);
		}
	}
}
