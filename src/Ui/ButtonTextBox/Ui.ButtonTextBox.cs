/*
 * Adds a flat 25-pixel button at the right edge of a text box. Clicking it raises ClearRequested,
 * and the box changes no text itself; the constructor builds the button by calling
 * OnCreateControl.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Ui.ButtonTextBox {
	internal class ButtonTextBox2 : TextBox {
		Button clearButton;
		public event EventHandler<EventArgs> ClearRequested;
		public Image ButtonImage {
			set {
				if (clearButton.Image != value) clearButton.Image = value;
			}
			get {
				return clearButton.Image;
			}
		}
		public ButtonTextBox2() {
			Padding p = Padding;
			Padding = new Padding(p.Left + 100, p.Top, p.Right + 100, p.Bottom);
			// Builds the button now so ButtonImage works at once; the framework's later call finds
			// it in Controls and skips setup.
			OnCreateControl();
		}
		void OnButtonMouseEnter(object b, EventArgs c) {
			clearButton.Cursor = Cursors.Default;
		}
		public void OnButtonClick(object b, EventArgs c) {
			if (ClearRequested != null) {
				// Subscribers receive the button, not the text box, as sender.
				ClearRequested(b, c);
			}
		}
		protected override void OnCreateControl() {
			if (!Controls.Contains(clearButton)) {
				clearButton = new Button();
				clearButton.Width = 25;
				clearButton.Font = new Font("Marlett", 9f);
				clearButton.ImageAlign = ContentAlignment.MiddleCenter;
				clearButton.FlatStyle = FlatStyle.Flat;
				clearButton.FlatAppearance.BorderSize = 0;
				clearButton.FlatAppearance.MouseDownBackColor = BackColor;
				clearButton.FlatAppearance.MouseOverBackColor = BackColor;
				Controls.Add(clearButton);
				clearButton.MouseEnter += OnButtonMouseEnter;
				clearButton.Click += OnButtonClick;
				clearButton.Top = -1;
				try {
					// A failing image load is ignored, leaving the button without an image.
					clearButton.Image = (Image)IntelligentPlanning.Properties.Resources.Qa3SZmmvYd();
				} catch {
				}
				clearButton.Height = Height;
				// Width 200 puts the button at left 173, two pixels in from the edge.
				clearButton.Left = Width - clearButton.Width - 2;
				clearButton.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
			}
			base.OnCreateControl();
		}
	}
}
