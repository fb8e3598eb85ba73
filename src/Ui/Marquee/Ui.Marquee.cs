using System;
using System.Windows.Forms;

namespace Ui.Marquee {
	internal class ScrollingLabel : Label {
		readonly Timer timer = new Timer();
		string scrollText = "";
		int offset;
		public string ScrollText {
			set {
				scrollText = (value ?? "") + "    ";
				offset = 0;
				Text = scrollText;
				timer.Enabled = value != "";
			}
		}
		public ScrollingLabel() {
			timer.Interval = 200;
			timer.Tick += OnTick;
		}
		void OnTick(object b, EventArgs c) {
			offset = (offset + 1) % scrollText.Length;
			Text = scrollText.Substring(offset) + scrollText.Substring(0, offset);
		}
		protected override void Dispose(bool disposing) {
			if (disposing) timer.Dispose();
			base.Dispose(disposing);
		}
	}
}
