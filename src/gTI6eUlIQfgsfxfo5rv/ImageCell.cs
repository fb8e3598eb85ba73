using System.Drawing;
using System.Windows.Forms;

namespace gTI6eUlIQfgsfxfo5rv
{
	/// <summary>
	/// Cell of ImageColumn: the selected image when selected, the hover image under the mouse,
	/// otherwise the normal one, centred.
	/// </summary>
	public class ImageCell : DataGridViewImageCell
	{
		/// <summary>
		/// Row under the mouse, or -1 when there is none. Paint compares it with the row it is
		/// painting.
		/// </summary>
		private int hoverRow = -1;

		protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
		{
			ImageColumn column = (ImageColumn)OwningColumn;
			bool selected = (cellState & DataGridViewElementStates.Selected) != 0;
			using (SolidBrush brush = new SolidBrush(selected ? cellStyle.SelectionBackColor : cellStyle.BackColor))
				graphics.FillRectangle(brush, cellBounds);
			PaintBorder(graphics, clipBounds, cellBounds, cellStyle, advancedBorderStyle);
			// Selection wins over hover, so a selected row keeps its selected image under the
			// mouse.
			Image image = selected ? column.SelectedImage : rowIndex == hoverRow ? column.HoverImage : column.NormalImage;
			if (image != null)
				graphics.DrawImage(image, cellBounds.X + (cellBounds.Width - column.ImageSize) / 2, cellBounds.Y + (cellBounds.Height - column.ImageSize) / 2, column.ImageSize, column.ImageSize);
		}

		protected override void OnMouseEnter(int rowIndex)
		{
			hoverRow = rowIndex;
			// InvalidateCell makes Paint run again with the new hoverRow. Without it, the image
			// changes only at the next repaint.
			DataGridView.InvalidateCell(ColumnIndex, rowIndex);
		}

		protected override void OnMouseLeave(int rowIndex)
		{
			hoverRow = -1;
			DataGridView.InvalidateCell(ColumnIndex, rowIndex);
		}
	}
}
