// Stand-in for the CSkin library's SkinButton and DrawStyle (CCWin.SkinControl): a Button that
// shows NormlBack, MouseBack and DownBack for its normal, hovered and pressed states.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CCWin.SkinControl
{
	public enum DrawStyle
	{
		None,
		Img,
		Draw
	}

	public class SkinButton : Button
	{
		private Image normlBack;
		private Image mouseBack;
		private Image downBack;

		public DrawStyle DrawType { get; set; }
		public Image NormlBack { get { return normlBack; } set { normlBack = value; BackgroundImage = value; } }
		public Image MouseBack { get { return mouseBack; } set { mouseBack = value; } }
		public Image DownBack { get { return downBack; } set { downBack = value; } }

		public SkinButton()
		{
			BackgroundImageLayout = ImageLayout.Stretch;
		}

		private void Show(Image image)
		{
			if (image != null)
				BackgroundImage = image;
		}

		protected override void OnMouseEnter(EventArgs e) { Show(mouseBack); base.OnMouseEnter(e); }
		protected override void OnMouseLeave(EventArgs e) { Show(normlBack); base.OnMouseLeave(e); }
		protected override void OnMouseDown(MouseEventArgs e) { Show(downBack); base.OnMouseDown(e); }
		protected override void OnMouseUp(MouseEventArgs e) { Show(mouseBack); base.OnMouseUp(e); }
	}
}
