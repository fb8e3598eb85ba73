/*
 * Draws a column header that can show a three-state checkbox and drives select-all for its column.
 * The constructor sets the public fields ShowCheckBox, CheckState and AutoUpdate, and the owning
 * HeaderCheckBoxColumn reads AutoUpdate and writes CheckState back when a row cell changes. Paint
 * draws the normal header with empty text and, when the box is shown, stores the glyph rectangle
 * for hit tests. A click inside that rectangle changes the state, repaints the header and calls
 * ApplyHeaderCheckState, which copies the new state into every row of the column.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms.VisualStyles;

namespace HeaderCells
{
    class HeaderCheckBoxCell : DataGridViewColumnHeaderCell
    {
        //属性
        #region property

        /// <summary>
        /// 表头单元格是否显示复选框控件
        /// </summary>
        public bool ShowCheckBox;

        /// <summary>
        /// 改单元格的复选框的当前状态
        /// </summary>
        public CheckState CheckState;

        //是否进入单元格外边界
        private bool isMouseEnter;

        /// <summary>
        /// Holds the glyph rectangle from the most recent paint, as an offset from the cell's
        /// top-left corner, to match cell-relative mouse locations. It stays empty until a paint
        /// with ShowCheckBox set, so no click can hit the box before that.
        /// </summary>
        private Rectangle subHeaderCellRect;

        /// <summary>
        /// 单元格复选框改变时自动更新表头复选框状态
        /// </summary>
        public bool AutoUpdate;
        #endregion

        //构造函数
        #region function

        /// <summary>
        /// 重构构造方法
        /// checkboxvisable是否显示复选框
        /// CheckState复选框的当前状态
        /// autoColumnCheck单元格复选框改变时自动更新表头复选框状态
        /// </summary>
        public HeaderCheckBoxCell(bool checkboxvisable, CheckState state, bool autoColumnCheck)
            : base()
        {
            this.ShowCheckBox = checkboxvisable;
            // The starting state is not checked against the rows. It stays as given until a header
            // click, or a row change while AutoUpdate is on.
            this.CheckState = state;
            this.AutoUpdate = autoColumnCheck;
            this.isMouseEnter = false;
        }
        #endregion

        /// <summary>
        /// 获取自定义的复选框列头控件
        /// </summary>
        public CheckBoxColumns.HeaderCheckBoxColumn GetOwningColumn()
        {
            // The as cast yields null when the header belongs to any other kind of column.
            return OwningColumn as CheckBoxColumns.HeaderCheckBoxColumn;
        }

        /// <summary>
        /// 将表头复选框的状态类型转换
        /// 复选框状态转换成可视化
        /// </summary>
        public CheckBoxState GetCheckBoxState()
        {
            switch (CheckState)
            {
                //checked
                case CheckState.Checked:
                    return isMouseEnter ? CheckBoxState.CheckedHot : CheckBoxState.CheckedNormal;
                //Unchecked
                case CheckState.Unchecked:
                    return isMouseEnter ? CheckBoxState.UncheckedHot : CheckBoxState.UncheckedNormal;
                //indeterminate
                default:
                    // Indeterminate is the only other CheckState value, so it gets the mixed
                    // glyph.
                    return isMouseEnter ? CheckBoxState.MixedHot : CheckBoxState.MixedNormal;
            }
        }

        /// <summary>
        /// 重写作画事件
        /// graphucs作画的GDI+对象
        /// clipBounds作画的边界
        /// cellBounds单元格的边界
        /// rowIndex单元格的行索引
        /// elementState获取单元格的共同状态
        /// value单元格的值
        /// formattedValue单元格的格式化值
        /// errorText单元格的错误信息
        /// cellStyle单元格样式对象
        /// advancedBorderStyle单元格的高级边界
        /// paintParts作画代码的传出应用
        /// </summary>
        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds,
            int rowIndex, DataGridViewElementStates elementState, object value, object formattedValue,
            string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle,
            DataGridViewPaintParts paintParts)
        {

            //调用派生类局部的作画方法
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, elementState, String.Empty, String.Empty, errorText,
                cellStyle, advancedBorderStyle, paintParts);

            //如果表头复选框不显示直接退出方法
            if (!ShowCheckBox)
                return;

            //获取复选框属性在当前单元格左上角的坐标及大小
            subHeaderCellRect = getSubHeaderCellBounds(cellBounds,
                CheckBoxRenderer.GetGlyphSize(graphics, GetCheckBoxState()));

            //画复选框的表头
            CheckBoxRenderer.DrawCheckBox(graphics,
                //复选框左上角的位置
                new Point(cellBounds.X + subHeaderCellRect.X, cellBounds.Y + subHeaderCellRect.Y),
                //复选框的状态
                GetCheckBoxState());
        }

        /// <summary>
        /// 获取复选框属性在当前单元格中的坐标和大小
        /// </summary>
        /// <param name="cellBounds">当前单元格</param>
        /// <param name="checkBoxSize">复选框默认大小</param>
        /// <returns>复选框在当前单元格中的坐标和大小</returns>
        private Rectangle getSubHeaderCellBounds(Rectangle cellBounds, Size checkBoxSize)
        {
            // Integer division rounds each half down. A 120 by 24 header with a 13 by 13 glyph
            // gives X = 60 - 6 = 54 and Y = 12 - 6 = 6. A cell narrower than the glyph gives a
            // negative offset.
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
        /// 鼠标移动事件
        /// </summary>
        /// <param name="e">数据</param>
        protected override void OnMouseMove(DataGridViewCellMouseEventArgs e)
        {
            //判断当前窗体是否在这个单元格中
            isMouseEnter = isSubHeaderCellLocation(e.Location);
            //更新DataGridView
            this.DataGridView.InvalidateCell(this);

        }

        /// <summary>
        /// 鼠标离开事件
        /// </summary>
        /// <param name="rowIndex">离开时所在行的行数</param>
        protected override void OnMouseLeave(int rowIndex)
        {
            //离开将复选框的状态改为不进入状态
            isMouseEnter = false;
            // Repainting clears the hot glyph once the pointer has left.
            this.DataGridView.InvalidateCell(this);
        }

        /// <summary>
        /// 鼠标点击事件
        /// </summary>
        /// <param name="e">数据</param>
        protected override void OnMouseClick(DataGridViewCellMouseEventArgs e)
        {
            //检查当前单元格是否复选框属性
            if (isSubHeaderCellLocation(e.Location))
            {
                //复选框的状态
                switch (CheckState)
                {
                    // Checked goes to Unchecked and Unchecked goes to Checked.
                    // ApplyHeaderCheckState then writes true to every row only when the new state
                    // is Checked.
                    case CheckState.Checked:
                        //设为未选择
                        CheckState = CheckState.Unchecked;
                        break;
                    case CheckState.Unchecked:
                        //设为已选择
                        CheckState = CheckState.Checked;
                        break;
                    // Indeterminate goes to Unchecked, so a click on a mixed header clears every
                    // row rather than selecting all.
                    default:
                        //默认改为未选择
                        CheckState = CheckState.Unchecked;
                        break;
                }
                //更新DataGridView
                this.DataGridView.InvalidateCell(this);

                //调用表头复选框发生改变时的方法
                GetOwningColumn().ApplyHeaderCheckState(this, e);
            }
            else
                //直接表头单元格点击方法
                base.OnMouseClick(e);
        }

        //检查鼠标位置是否在复选框属性所在的位置
        private bool isSubHeaderCellLocation(Point loaction)
        {
            // Uses the rectangle from the last paint, so hits follow what was actually drawn. A
            // hidden box is never hit.
            return ShowCheckBox && subHeaderCellRect.Contains(loaction);
        }
    }
}
