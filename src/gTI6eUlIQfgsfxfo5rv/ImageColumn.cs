using System.Drawing;
using System.Windows.Forms;

namespace gTI6eUlIQfgsfxfo5rv
{
	/// <summary>
	/// Column of square images: normal, hover and selected, drawn size x size by ImageCell.
	/// </summary>
	public class ImageColumn : DataGridViewColumn
	{
		public Image NormalImage { get; private set; }
		public Image HoverImage { get; private set; }
		public Image SelectedImage { get; private set; }
		public int ImageSize { get; private set; }

		public ImageColumn(Image normal, Image hover, Image selected, int size)
			: base(new ImageCell())
		{
			NormalImage = normal;
			HoverImage = hover;
			SelectedImage = selected;
			ImageSize = size;
		}
	}
}
