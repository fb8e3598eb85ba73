/*
 * Draws a checkbox cell whose glyph is centered in the cell and toggles only when the glyph itself
 * is clicked. Paint fills the background, draws the border and stores the glyph rectangle in
 * bxCheckRect. Mouse move and click tests read that stored rectangle, so hits follow the last
 * paint. Hover sets a hot state that GetCheckBoxState turns into a hot glyph. A click inside the
 * box flips Checked and reports to the owning HeaderCheckBoxColumn through OnCellCheckChanged.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Drawing;

namespace CheckBoxCells
{
    /// <summary>
    /// 重写复选框控件
    /// </summary>
    class CheckBoxCell : DataGridViewCheckBoxCell
    {
        //是否进入单元格界限
        private bool isMouseEnter;
        // 复选框单元格矩形框
        private Rectangle bxCheckRect;

        /// <summary>
        /// 初始化绘制对象
        /// </summary>
        public CheckBoxCell()
            : base()
        {
            //复选框单元格不处于进入焦点状态
            this.isMouseEnter = false;
        }

        /// <summary>
        /// 获取当前单元格所在的列
        /// </summary>
        public CheckBoxColumns.HeaderCheckBoxColumn GetOwningColumn()
        {
            // The as cast yields null when the cell sits in any other kind of column.
            return OwningColumn as CheckBoxColumns.HeaderCheckBoxColumn;
        }

        public bool Checked
        {
            // Convert.ToBoolean reads a null Value as false, so a cell that has no value yet
            // counts as unchecked.
            get { return Convert.ToBoolean(Value); }
            set { Value = value; }
        }

        /// <summary>
        /// 获取复选框的绘制状态
        /// </summary>
        public CheckBoxState GetCheckBoxState()
        {
            bool value = true;
            if (value.Equals(Checked))
                return isMouseEnter ? CheckBoxState.CheckedHot : CheckBoxState.CheckedNormal;

            return isMouseEnter ? CheckBoxState.UncheckedHot : CheckBoxState.UncheckedNormal;
        }

        /// <summary>
        /// 重写onpaint方法
        /// </summary>
        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds,
            int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue,
            string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle,
            DataGridViewPaintParts paintParts)
        {
            Color bkcolor = this.DataGridView.SelectedCells.Contains(this) ? cellStyle.SelectionBackColor : cellStyle.BackColor;
            using (SolidBrush brush = new SolidBrush(bkcolor))
                graphics.FillRectangle(brush, cellBounds.X, cellBounds.Y, cellBounds.Width, cellBounds.Height);
            // The fill comes first so the border is drawn over it. base.Paint is not called, so
            // the standard checkbox is not drawn and only the glyph below appears.
            base.PaintBorder(graphics, clipBounds, cellBounds, cellStyle, advancedBorderStyle);

            //redraw our cell
            //get the required size of our checkboxhandrawn by the visula stypletheme then store in the rectangle
            bxCheckRect = getCheckBoxBounds(cellBounds, CheckBoxRenderer.GetGlyphSize(graphics, GetCheckBoxState()));
            //draw hand drawn checkbox
            CheckBoxRenderer.DrawCheckBox(graphics, new Point(cellBounds.X + bxCheckRect.X, cellBounds.Y + bxCheckRect.Y), GetCheckBoxState());
        }


        /// <summary>
        /// 鼠标移动事件,鼠标进入控件,
        /// </summary>
        protected override void OnMouseMove(DataGridViewCellMouseEventArgs e)
        {
            // The event location is relative to the cell, matching the cell-relative rectangle
            // that Paint stores, so the hot state turns on only over the box.
            isMouseEnter = isCheckBoxLocation(e.Location);
            this.DataGridView.InvalidateCell(this);
        }

        /// <summary>
        /// 鼠标离开控件事件
        /// </summary>
        /// <param name="rowIndex">移动出的行数</param>
        protected override void OnMouseLeave(int rowIndex)
        {
            isMouseEnter = false;
            this.DataGridView.InvalidateCell(this);
        }

        /// <summary>
        /// 鼠标点击复选框
        /// </summary>
        protected override void OnMouseClick(DataGridViewCellMouseEventArgs e)
        {
            if (isCheckBoxLocation(e.Location))
            {
                //切换选中状态
                Checked = !Checked;
                this.DataGridView.InvalidateCell(this);
                // The value is set before the column is told, so the column's count of checked
                // rows already includes this click.
                GetOwningColumn().OnCellCheckChanged(this, e);
            }
            else
                base.OnMouseClick(e);
        }

        /// <summary>
        /// 获取复选框属性在当前单元格中的坐标和大小
        /// </summary>
        /// <param name="cellBounds">当前单元格</param>
        /// <param name="checkBoxSize">复选框默认大小</param>
        /// <returns>复选框在当前单元格中的坐标和大小</returns>
        private Rectangle getCheckBoxBounds(Rectangle cellBounds, Size checkBoxSize)
        {
            // Integer division centers the glyph. A 100 by 22 cell with a 13 by 13 glyph gives X =
            // 50 - 6 = 44 and Y = 11 - 6 = 5, both offsets from the cell's corner.
            return new Rectangle()
            {
                Size = checkBoxSize,
                //取当前单元格宽度的一半
                X = (cellBounds.Width / 2) - (checkBoxSize.Width / 2),
                //取当前单元格高度的一半
                Y = (cellBounds.Height / 2) - (checkBoxSize.Height / 2),
            };
        }

        /// <summary>
        /// 检查鼠标位置是否在复选框属性所在的位置
        /// </summary>
        private bool isCheckBoxLocation(Point loaction)
        {
            return bxCheckRect.Contains(loaction);
        }
    }
}
