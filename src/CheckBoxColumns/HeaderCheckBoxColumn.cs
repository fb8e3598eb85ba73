using System;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Design;

namespace CheckBoxColumns
{
    /// <summary>
    /// 可选择全选的DataGridViewCheckBoxColumn
    /// </summary>
    class HeaderCheckBoxColumn : DataGridViewCheckBoxColumn
    {
        /// <summary>
        /// 表头复选框发生改变时
        /// </summary>
        [Category("Custom")]
        [Description("表头复选框发生改变时")]
        [DefaultValue(true)]
        public event DataGridViewCellMouseEventHandler HeaderCheckedChanged;

        /// <summary>
        /// 复选框单元格的值更改时发生
        /// </summary>
        [Category("Custom")]
        [Description("复选框单元格的值更改时发生")]
        [DefaultValue(true)]
        public event DataGridViewCellMouseEventHandler CellValueChanged;

        /// <summary>
        /// 获取自定义的表头单元格
        /// </summary>
        public HeaderCells.HeaderCheckBoxCell GetHeaderCell()
        {
            // Returns null if HeaderCell has been replaced by a different cell type; the methods
            // below use the result without a null check.
            return HeaderCell as HeaderCells.HeaderCheckBoxCell;
        }

        /// <summary>
        /// 初始化一个DataGridViewCheckboxColumn的新实例
        /// </summary>
        /// <param name="checkBoxVisable">表头复选框是否可见</param>
        /// <param name="state">表头复选框的初始状态</param>
        /// <param name="autoColumnCheck">单元格复选框改变时自动更新表头复选框状态</param>
        public HeaderCheckBoxColumn(bool checkBoxVisable = true, CheckState state = CheckState.Checked, bool autoColumnCheck = true)
            : base()
        {
            // The header cell holds the visible flag, the initial state and the AutoUpdate switch,
            // so those settings live on the cell rather than on this column.
            this.HeaderCell = new HeaderCells.HeaderCheckBoxCell(checkBoxVisable, state, autoColumnCheck);
            // Every new row gets a drawn check box cell, and that cell reports its clicks back
            // through OnCellCheckChanged.
            this.CellTemplate = new CheckBoxCells.CheckBoxCell();
        }

        /// <summary>
        /// 表头复选框发生改变
        /// </summary>
        /// <param name="sender">事件目标对象</param>
        /// <param name="e">数据对象</param>
        public void ApplyHeaderCheckState(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Rows get true only when the header is Checked; Unchecked and Indeterminate both
            // clear every row.
            foreach (DataGridViewRow row in DataGridView.Rows)
            {
                row.Cells[Index].Value = GetHeaderCell().CheckState == CheckState.Checked;
            }

            // Handlers run after all rows are written, so they see the final values.
            if (HeaderCheckedChanged != null)
            {
                HeaderCheckedChanged(this, e);
            }

            DataGridView.EndEdit();
        }

        /// <summary>
        /// 单元格的值发生改变
        /// </summary>
        /// <param name="sender">事件发生对象</param>
        /// <param name="e">数据对象</param>
        public void OnCellCheckChanged(object sender, DataGridViewCellMouseEventArgs e)
        {
            //如果开启了绑定事件
            if (GetHeaderCell().AutoUpdate)
            {
                //获取选中的单元格数量
                int count = CountCheckedRows();
                //如果选中的单元格数量等于行数
                // The row for new records, when the grid shows one, is not counted.
                if (count == DataGridView.Rows.Count - (DataGridView.NewRowIndex > -1 ? 1 : 0))
                    //复选框的状态改成全选
                    GetHeaderCell().CheckState = CheckState.Checked;
                    //如果选中单元格的数量等于0
                    else if (count == 0)
                    //复选框的状态改成全不选
                    GetHeaderCell().CheckState = CheckState.Unchecked;
                    //否则状态就是忽略掉
                    else
                    //复选框状态改成忽略
                    GetHeaderCell().CheckState = CheckState.Indeterminate;
                //更新datagridview表
                DataGridView.InvalidateCell(GetHeaderCell());
            }
            // Raised whether or not AutoUpdate is on.
            if (CellValueChanged != null)
            {
                CellValueChanged(this, e);
            }
            DataGridView.EndEdit();
        }

        /// <summary>
        /// 获取有多少单选框被勾选
        /// </summary>
        /// <returns>有多少个选框被选择</returns>
        public int CountCheckedRows()
        {
            // OnCellCheckChanged compares this count with the rows other than the row for new
            // records. With 5 rows, 5 gives Checked, 0 gives Unchecked and 2 gives Indeterminate.
            // With no rows, 0 equals 0, so the header becomes Checked.
            int count = 0;
            foreach (DataGridViewRow row in DataGridView.Rows)
            {
                // A null value converts to false and counts as unchecked.
                if (Convert.ToBoolean(row.Cells[Index].Value))
                    count++;
            }
            return count;
        }
    }
}
