using System.Drawing;
using System.Windows.Forms;

namespace y8qAqFlDyT1ACPCYK5R
{
	/// <summary>
	/// Image button cell of ButtonColumns.ButtonColumn: draws the column's DefaultImage, or its
	/// SelectedImage while the row is selected or the mouse is over the cell, and reports clicks
	/// to the column.
	/// </summary>
	public class ButtonCell : DataGridViewButtonCell
	{
		private int hoverRow = -1;

		private ButtonColumns.ButtonColumn Column
		{
			get { return (ButtonColumns.ButtonColumn)OwningColumn; }
		}

		protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
		{
			// The row state is checked as well, so the cell counts as selected when its whole row
			// is selected, even if the cell itself is not.
			bool selected = (cellState & DataGridViewElementStates.Selected) != 0 || (DataGridView.Rows.GetRowState(rowIndex) & DataGridViewElementStates.Selected) != 0;
			using (SolidBrush brush = new SolidBrush(selected ? cellStyle.SelectionBackColor : cellStyle.BackColor))
				graphics.FillRectangle(brush, cellBounds);
			PaintBorder(graphics, clipBounds, cellBounds, cellStyle, advancedBorderStyle);
			// Hover and selection share one image. Unlike ImageCell, there is no separate hover
			// image.
			Image image = selected || rowIndex == hoverRow ? Column.SelectedImage : Column.DefaultImage;
			if (image != null)
				graphics.DrawImage(image, cellBounds.X + (cellBounds.Width - image.Width) / 2, cellBounds.Y + (cellBounds.Height - image.Height) / 2, image.Width, image.Height);
		}

		protected override void OnMouseEnter(int rowIndex)
		{
			hoverRow = rowIndex;
			DataGridView.InvalidateCell(ColumnIndex, rowIndex);
		}

		protected override void OnMouseLeave(int rowIndex)
		{
			hoverRow = -1;
			DataGridView.InvalidateCell(ColumnIndex, rowIndex);
			base.OnMouseLeave(rowIndex);
		}

		protected override void OnMouseClick(DataGridViewCellMouseEventArgs e)
		{
			// The base handler runs before the column's button event.
			base.OnMouseClick(e);
			Column.RaiseButtonClick(this, e);
		}

		protected override void OnMouseDoubleClick(DataGridViewCellMouseEventArgs e)
		{
			base.OnMouseDoubleClick(e);
			// With RaiseOnDoubleClick set, a double click raises the column's button event again
			// here. Without it, the double click itself raises nothing.
			if (Column.RaiseOnDoubleClick)
				Column.RaiseButtonClick(this, e);
		}
	}
}
