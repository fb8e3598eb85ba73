/*
 * Extends the WinForms DataGridView with a two-tier column header, row reordering, table-backed
 * virtual cells and custom paint hooks. In the two-tier header, a run of adjacent columns shares
 * one caption drawn in a coloured band above each column's own text. Columns are built from
 * integer type codes in BuildColumns or as image columns in BuildImageColumns, with the
 * columnsReady flag blocking a second build while one is running. The mergedHeaders map, filled by
 * AddMergedHeader, is read only by OnCellPainting. The drag fields are set on mouse-down, checked
 * on mouse-move, and read again by drag-over, drop and row post-paint, which draws the drop line.
 * AllowRowDrag and VirtualMode must be set before BuildColumns, because only that call hooks up
 * dragging and the DataTable binding.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace DataGridExtensions
{
    /// <summary>
    /// Several members share desiredRowCount: the control height, the scroll window and the
    /// narrowed column width all depend on it.
    /// </summary>
    class MergedHeaderGrid : DataGridView
    {
        /// <summary>
        /// Read only by ApplyDoubleBuffering, which the constructors call once, so changing the
        /// property later does not itself switch buffering on.
        /// </summary>
        private bool enableDoubleBuffering;
        /// <summary>
        /// Number of rows the control is sized to show. It also sets the scroll window in
        /// ScrollToSelectedRow and the row count above which RestoreColumnWidth narrows a column.
        /// </summary>
        private int desiredRowCount;
        /// <summary>
        /// These three header check box settings are handed to each HeaderCheckBoxColumn when
        /// BuildColumns creates it. Changing them afterwards only invalidates the grid.
        /// </summary>
        private bool showHeaderCheckBox;
        private CheckState headerCheckState;
        private bool trackHeaderCheckChanges;
        /// <summary>
        /// Checked only inside BuildColumns, which calls EnableRowDragging when it is true.
        /// </summary>
        private bool allowRowDrag;
        private int dragLineHeight;
        private Color dragLineColor;
        private bool externalVirtualMode;
        /// <summary>
        /// Row pressed at the start of a drag, or -1 when none. Set on mouse-down and reset after a
        /// successful drop.
        /// </summary>
        private int dragSourceRowIndex;
        private int dropTargetRowIndex;
        /// <summary>
        /// Row under whose bottom edge the drop line is drawn, or -1 for no line. Changed only
        /// through SetDropIndicatorRow so that the old and new rows get repainted.
        /// </summary>
        private int dropIndicatorRowIndex;
        /// <summary>
        /// Area around the mouse-down point that the pointer must leave before a drag starts.
        /// Rectangle.Empty means no drag is pending.
        /// </summary>
        private Rectangle dragBoxFromMouseDown;
        /// <summary>
        /// True while the pointer is over the column header, so the drop line is drawn along the
        /// top of row 0 instead of under a row.
        /// </summary>
        private bool dropAtTop;
        /// <summary>
        /// Backing store for virtual mode. Grid row and column indexes are used directly as table
        /// row and column indexes, and nothing in this class adds rows to it.
        /// </summary>
        public DataTable BoundDataTable;
        /// <summary>
        /// False until the constructor finishes and while a build runs, so BuildColumns and
        /// BuildImageColumns return at once in those windows.
        /// </summary>
        private bool columnsReady;
        /// <summary>
        /// Column indexes that OnSortCompare compares as numbers. A null value leaves the
        /// SortCompare handler detached.
        /// </summary>
        private List<int> numericSortColumns;
        public bool ScrollToSelection;
        private Color headerBandBackColor;
        /// <summary>
        /// One entry per column covered by a merged header, keyed by column index, so the painter
        /// can look up any header cell directly.
        /// </summary>
        private Dictionary<int, MergedHeaderCell> mergedHeaders;
        private IContainer components;

        [Category("Custom")]
        [Description("设置双缓存")]
        [DefaultValue(true)]
        public bool EnableDoubleBuffering
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return enableDoubleBuffering;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                enableDoubleBuffering = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Setting the row count also resizes the control: 25 pixels of header (3 when headers are
        /// hidden) plus 23 per row. For example, 5 rows with visible headers gives 25 + 115 = 140.
        /// </summary>
        [Category("Custom")]
        [Description("设置行的数量")]
        [DefaultValue(true)]
        public int DesiredRowCount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return desiredRowCount;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                desiredRowCount = value;
                this.Height = (ColumnHeadersVisible ? 25 : 3) + 23 * desiredRowCount;
                this.Invalidate();
            }
        }

        [Category("Custom")]
        [Description("表头复选框的可见性")]
        [DefaultValue(true)]
        public bool ShowHeaderCheckBox
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return showHeaderCheckBox;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                showHeaderCheckBox = value;
                this.Invalidate();
            }
        }

        [Category("Custom")]
        [Description("表头复选框的默认状态")]
        [DefaultValue(true)]
        public CheckState HeaderCheckState
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return headerCheckState;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                headerCheckState = value;
                this.Invalidate();
            }
        }

        [Category("Custom")]
        [Description("表头复选框的状态改变")]
        [DefaultValue(true)]
        public bool TrackHeaderCheckChanges
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return trackHeaderCheckChanges;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                trackHeaderCheckChanges = value;
                this.Invalidate();
            }
        }

        [Category("DragRow")]
        [Description("支持拖拉效果")]
        [DefaultValue(false)]
        public bool AllowRowDrag
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return allowRowDrag;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                allowRowDrag = value;
                this.Invalidate();
            }
        }

        [Category("DragRow")]
        [Description("拖拉线条的高度")]
        [DefaultValue(3)]
        public int DragLineHeight
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return dragLineHeight;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                dragLineHeight = value;
                this.Invalidate();
            }
        }

        [Category("DragRow")]
        [Description("拖拉线条的颜色")]
        [DefaultValue(3)]
        public Color DragLineColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return dragLineColor;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                dragLineColor = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// When true, BindToDataTable does nothing, and the caller must supply cell values for
        /// virtual mode itself.
        /// </summary>
        [Category("Custom")]
        [Description("是否启动外置的虚拟模式")]
        [DefaultValue(false)]
        public bool ExternalVirtualMode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return externalVirtualMode;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                externalVirtualMode = value;
            }
        }

        /// <summary>
        /// Raised after OnRowDragDrop has moved and selected the row, with the drop's DragEventArgs
        /// as arguments.
        /// </summary>
        [Category("Custom")]
        [Description("自定义拖放完成后发生")]
        public event EventHandler RowDragCompleted;

        /// <summary>
        /// Raised only for body cells, after their background and content are painted, so a handler
        /// draws on top of them.
        /// </summary>
        [Category("Custom")]
        [Description("自定义单元格需要绘制时发生")]
        public event DataGridViewCellPaintingEventHandler CustomCellPainting;

        [Category("Custom")]
        [Description("自定义单元格绘制结束时发生")]
        public event PaintEventHandler CustomPaint;

        /// <summary>
        /// Both constructors set the same defaults. The container version also registers the grid
        /// with its container before initializing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MergedHeaderGrid()
        {
            enableDoubleBuffering = true;

            desiredRowCount = 5;
            showHeaderCheckBox = true;
            headerCheckState = CheckState.Checked;
            trackHeaderCheckChanges = true;

            allowRowDrag = false;
            dragLineHeight = 3;
            dragLineColor = Color.Silver;

            externalVirtualMode = false;

            dragSourceRowIndex = -1;
            dropTargetRowIndex = -1;
            dropIndicatorRowIndex = -1;
            dragBoxFromMouseDown = Rectangle.Empty;
            dropAtTop = false;

            BoundDataTable = new DataTable();

            columnsReady = false;
            ScrollToSelection = true;
            headerBandBackColor = SystemColors.Control;
            mergedHeaders = new Dictionary<int, MergedHeaderCell>();

            components = null;

            // As with a container: double-buffered, and ready for BuildColumns.
            InitializeComponent();
            ApplyDoubleBuffering();
            columnsReady = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MergedHeaderGrid(IContainer container)
        {
            enableDoubleBuffering = true;

            desiredRowCount = 5;
            showHeaderCheckBox = true;
            headerCheckState = CheckState.Checked;
            trackHeaderCheckChanges = true;

            allowRowDrag = false;
            dragLineHeight = 3;
            dragLineColor = Color.Silver;

            externalVirtualMode = false;

            dragSourceRowIndex = -1;
            dropTargetRowIndex = -1;
            dropIndicatorRowIndex = -1;
            dragBoxFromMouseDown = Rectangle.Empty;
            dropAtTop = false;

            BoundDataTable = new DataTable();

            columnsReady = false;
            ScrollToSelection = true;
            headerBandBackColor = SystemColors.Control;
            mergedHeaders = new Dictionary<int, MergedHeaderCell>();

            components = null;

            container.Add(this);
            InitializeComponent();
            ApplyDoubleBuffering();
            columnsReady = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnPaint(PaintEventArgs e)
        {
            // The base grid paints first so that CustomPaint handlers draw over it.
            base.OnPaint(e);

            if (CustomPaint != null)
                CustomPaint(this, e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
        {
            // Any exception while painting is caught and ignored, and the cell keeps whatever was
            // drawn before the failure.
            try
            {
                // Row index -1 is the column header row. Header cells outside any merged run skip
                // this branch and get default painting, because Handled stays false.
                if (e.RowIndex == -1)
                {
                    if (mergedHeaders.ContainsKey(e.ColumnIndex))
                    {
                        Graphics g = e.Graphics;
                        // Only background and border are painted here; the two text halves are
                        // drawn by hand below.
                        e.Paint(e.CellBounds, DataGridViewPaintParts.Background | DataGridViewPaintParts.Border);

                        int left = e.CellBounds.Left;
                        // The drawing area starts 2 pixels below the cell top. Example: bounds
                        // from 0 to 25 give top 2, a split at 13, and halves 11 pixels tall.
                        int top = e.CellBounds.Top + 2;
                        int right = e.CellBounds.Right;
                        int bottom = e.CellBounds.Bottom;

                        // Position 1 (first column of a run) is inset 2 pixels on the left, and
                        // position 3 (last column) 2 pixels on the right. Middle columns touch
                        // both neighbours, so the band looks continuous.
                        switch (mergedHeaders[e.ColumnIndex].Position)
                        {
                            case 1:
                                left += 2;
                                break;
                            case 2:
                                break;
                            case 3:
                                right -= 2;
                                break;
                        }

                        using (SolidBrush band = new SolidBrush(headerBandBackColor))
                            g.FillRectangle(band, left, top, right - left, (bottom - top) / 2);
                        using (Pen line = new Pen(GridColor))
                            g.DrawLine(line, left, (top + bottom) / 2, right, (top + bottom) / 2);

                        StringFormat sf = new StringFormat();
                        sf.Alignment = StringAlignment.Center;
                        sf.LineAlignment = StringAlignment.Center;

                        // The column's own header text goes in the lower half, below the dividing
                        // line.
                        g.DrawString(e.Value + "", e.CellStyle.Font, Brushes.Black, new Rectangle(left, (top + bottom) / 2, right - left, (bottom - top) / 2), sf);

                        // The caption rectangle spans the whole run, from the start column's left
                        // edge to the end column's right edge, so every cell of the run centres
                        // the same caption on the same span. A column scrolled out of view gives
                        // an empty rectangle (0 - 2 = -2). In that case the left edge falls back
                        // to the top-left header cell's width and the right edge to the control
                        // width.
                        left = GetColumnDisplayRectangle(mergedHeaders[e.ColumnIndex].StartColumn, true).Left - 2;
                        if (left < 0) left = GetCellDisplayRectangle(-1, -1, true).Width;
                        right = GetColumnDisplayRectangle(mergedHeaders[e.ColumnIndex].EndColumn, true).Right - 2;
                        if (right < 0) right = Width;

                        g.DrawString(mergedHeaders[e.ColumnIndex].HeaderText, e.CellStyle.Font, Brushes.Black, new Rectangle(left, top, right - left, (bottom - top) / 2), sf);
                        sf.Dispose();

                        // Handled stops the default header painting from drawing over the band.
                        // The base call below still raises CellPainting for subscribers.
                        e.Handled = true;
                    }
                }
                else
                {
                    // Body cells are always drawn here, with Handled set, so any
                    // CustomCellPainting handler sees the cell already painted.
                    e.PaintBackground(e.CellBounds, true);
                    e.PaintContent(e.CellBounds);

                    if (CustomCellPainting != null)
                        CustomCellPainting(this, e);

                    e.Handled = true;
                }

                base.OnCellPainting(e);
            }
            catch { }
        }

        /// <summary>
        /// Lists are matched by position against every column in Columns, including columns from
        /// earlier builds. A list shorter than the column count throws; the catch ends the build
        /// there, leaving the remaining steps undone.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void BuildColumns(List<int> columnTypes, List<string> headerTexts, List<int> widths, List<bool> readOnlyFlags = null, List<bool> visibleFlags = null, List<int> numericColumns = null)
        {
            if (!columnsReady) return;

            try
            {
                columnsReady = false;

                // Codes: 0 is a header check box column, 1 text, 2 button, 3 combo box. Any other
                // code adds nothing, which shifts how the later lists line up.
                foreach (int i in columnTypes)
                    switch (i)
                    {
                        case 0:
                            Columns.Add(new CheckBoxColumns.HeaderCheckBoxColumn(showHeaderCheckBox, headerCheckState, trackHeaderCheckChanges));
                            RefreshHeaderCheckBox();
                            break;
                        case 1:
                            Columns.Add(new DataGridViewTextBoxColumn());
                            break;
                        case 2:
                            Columns.Add(new ButtonColumns.ButtonColumn());
                            break;
                        case 3:
                            Columns.Add(new DataGridViewComboBoxColumn());
                            break;
                    }

                int i2 = 0;
                DataGridViewColumn dgvc;

                foreach (object column in Columns)
                {
                    dgvc = (DataGridViewColumn)column;
                    dgvc.Name = "col" + i2;
                    i2++;
                }

                // Check box columns get an empty header and use up no entry of headerTexts.
                // Example: codes [0, 1, 1] need only two header texts.
                i2 = 0;
                foreach (object column in Columns)
                {
                    dgvc = (DataGridViewColumn)column;
                    if (dgvc is DataGridViewCheckBoxColumn)
                        dgvc.HeaderText = "";
                    else
                    {
                        dgvc.HeaderText = headerTexts[i2];
                        i2++;
                    }
                }

                i2 = 0;
                foreach (object column in Columns)
                {
                    dgvc = (DataGridViewColumn)column;
                    dgvc.Width = widths[i2];
                    // The Tag keeps the requested width so RestoreColumnWidth can return to it
                    // later.
                    dgvc.Tag = widths[i2];
                    i2++;
                }

                if (readOnlyFlags != null)
                {
                    i2 = 0;
                    foreach (object column in Columns)
                    {
                        dgvc = (DataGridViewColumn)column;
                        dgvc.ReadOnly = readOnlyFlags[i2];
                        i2++;
                    }
                }

                if (visibleFlags != null)
                {
                    i2 = 0;
                    foreach (object obj in Columns)
                    {
                        dgvc = (DataGridViewColumn)obj;
                        dgvc.Visible = visibleFlags[i2];
                        i2++;
                    }
                }

                // Numeric sorting applies only while numericColumns is given.
                numericSortColumns = numericColumns;
                // A second build replaces the handlers of the first rather than adding to them.
                SortCompare -= new DataGridViewSortCompareEventHandler(OnSortCompare);
                if (numericSortColumns != null) SortCompare += new DataGridViewSortCompareEventHandler(OnSortCompare);

                // Both hookups depend on settings read at build time, so AllowRowDrag and
                // VirtualMode must be set before this call.
                if (allowRowDrag) EnableRowDragging();

                if (VirtualMode) BindToDataTable();
            }
            catch { }

            // Set after the catch, so the flag is restored even when the build fails partway.
            columnsReady = true;
        }

        /// <summary>
        /// Each added column is a gTI6eUlIQfgsfxfo5rv.ImageColumn. The loops below restyle every
        /// column, including ones from earlier builds, into imageSize + 4 squares; for example, 32
        /// gives 36 by 36 cells.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void BuildImageColumns(int columnCount, Image normalImage, Image hoverImage, Image selectedImage, int imageSize)
        {
            if (!columnsReady) return;

            try
            {
                columnsReady = false;

                int i;
                for (i = 0; i < columnCount; i++)
                    Columns.Add(new gTI6eUlIQfgsfxfo5rv.ImageColumn(normalImage, hoverImage, selectedImage, imageSize));

                int i2 = 0;
                DataGridViewColumn dgvc;

                foreach (object column in Columns)
                {
                    dgvc = (DataGridViewColumn)column;
                    dgvc.Name = "col" + i2;
                    i2++;
                }

                // Headers are hidden and selection is per cell, since each cell stands alone in
                // this layout.
                this.ColumnHeadersVisible = false;
                this.SelectionMode = DataGridViewSelectionMode.CellSelect;
                this.AllowUserToResizeColumns = false;
                this.RowTemplate.Height = imageSize + 4;

                i2 = 0;
                foreach (object column in Columns)
                {
                    dgvc = (DataGridViewColumn)column;
                    dgvc.Width = imageSize + 4;
                    i2++;
                }

                i2 = 0;
                foreach (object column in Columns)
                {
                    dgvc = (DataGridViewColumn)column;
                    dgvc.ReadOnly = true;
                    i2++;
                }

                i2 = 0;
                foreach (object column in Columns)
                {
                    dgvc = (DataGridViewColumn)column;
                    dgvc.Visible = true;
                    i2++;
                }
            }
            catch { }

            columnsReady = true;
        }

        [Category("二维表头")]
        [Description("二维表头的背景颜色")]
        [Browsable(true)]
        public Color HeaderBandBackColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return headerBandBackColor;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // No repaint is requested here; the colour shows on the next header paint, which
                // InvalidateMergedHeaders can force.
                headerBandBackColor = value;
            }
        }

        /// <summary>
        /// Example: start 2, count 3 gives end column 4, with column 2 at position 1, column 3 at 2
        /// and column 4 at 3. With count 1 the start entry is overwritten by the end entry, so the
        /// single column is treated as a last column. Overlapping runs replace entries column by
        /// column.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddMergedHeader(int startColumn, int columnCount, string headerText)
        {
            int i = startColumn + columnCount - 1;

            mergedHeaders[startColumn] = new MergedHeaderCell(headerText, 1, startColumn, i);
            mergedHeaders[i] = new MergedHeaderCell(headerText, 3, startColumn, i);
            for (int j = startColumn + 1; j < i; j++)
                mergedHeaders[j] = new MergedHeaderCell(headerText, 2, startColumn, i);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ClearMergedHeaders()
        {
            // Only the map is emptied. Headers keep their drawn caption until they are repainted.
            mergedHeaders.Clear();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void InvalidateMergedHeaders()
        {
            try
            {
                foreach (int columnIndex in mergedHeaders.Keys)
                {
                    // Invalidates each merged column's header cell so a new caption or colour is
                    // drawn.
                    this.Invalidate(GetCellDisplayRectangle(columnIndex, -1, true));
                }
            }
            catch { }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ApplyDoubleBuffering()
        {
            try
            {
                if (EnableDoubleBuffering)
                {
                    Type t = this.GetType();
                    // DoubleBuffered is a non-public instance property, so it is set through
                    // reflection. A false setting leaves buffering as it already was.
                    PropertyInfo pi = t.GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic);
                    pi.SetValue(this, true, null);
                }
            }
            catch { }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetTotalColumnWidth()
        {
            int i = 0;

            try
            {
                foreach (DataGridViewColumn dgvc in Columns)
                {
                    // Each column adds its width plus one pixel, and the final pixel is dropped.
                    // Example: widths 50 and 80 give 51 + 81 - 1 = 131. Hidden columns count too,
                    // and no columns gives -1.
                    i += dgvc.Width + 1;
                }
            }
            catch { }

            return (i - 1);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddRow(object[] values = null, int widthColumn = -1, bool select = true, int index = -1)
        {
            try
            {
                // -1 appends after the last row.
                if (index == -1) index = Rows.Count;

                DataGridViewRow dgvr = new DataGridViewRow();
                dgvr.CreateCells(this);

                if (values != null)
                {
                    // Values fill cells in order. More values than cells throws before the insert,
                    // so the row is not added.
                    for (int i = 0; i < values.Length; i++)
                        dgvr.Cells[i].Value = values[i];
                }
                Rows.Insert(index, dgvr);
                // With single selection, selecting the new row replaces the old selection, so
                // clearing is needed only when MultiSelect is on.
                if (MultiSelect) ClearSelection();
                if (select) Rows[index].Selected = true;

                if (widthColumn != -1) RestoreColumnWidth(widthColumn);

                // Scrolls so the new row sits at the bottom of the visible window. If nothing is
                // selected, the scroll fails inside ScrollToSelectedRow and is caught there, and
                // the header refresh still runs.
                ScrollToSelectedRow(false);
                RefreshHeaderCheckBox();
            }
            catch { }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveRow(int rowIndex, int widthColumn = -1)
        {
            try
            {
                int i = Rows[rowIndex].Index;
                Rows.RemoveAt(i);

                if (Rows.Count != 0)
                {

                    // The row that moved up into the removed index is selected, or the new last
                    // row if the last row was removed. Example: removing row 4 of 5 selects row 3.
                    if (i != Rows.Count) Rows[i].Selected = true;
                    else Rows[Rows.Count - 1].Selected = true;

                    if (widthColumn != -1) RestoreColumnWidth(widthColumn);

                    ScrollToSelectedRow(true);
                }
                RefreshHeaderCheckBox();
            }
            catch { }
        }

        /// <summary>
        /// Works on the first selected row and returns whether it can move up again. Example: row 3
        /// moves to 2 and returns true; row 1 moves to 0 and returns false. With no selection, the
        /// exception is caught and false is returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool MoveSelectedRowUp()
        {
            bool canMoveFurther = false;
            try
            {
                int i = SelectedRows[0].Index;

                if (i > 0)
                {
                    DataGridViewRow dgvr = Rows[i];
                    Rows.RemoveAt(i--);
                    Rows.Insert(i, dgvr);

                    Rows[i].Selected = true;

                    ScrollToSelectedRow(true);

                    canMoveFurther = i > 0;
                }
            }
            catch { }
            return canMoveFurther;
        }

        /// <summary>
        /// Returns whether the row can move down again. Example with 5 rows: row 3 moves to 4 and
        /// returns false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool MoveSelectedRowDown()
        {
            bool canMoveFurther = false;
            try
            {
                int i = SelectedRows[0].Index;

                if (i != Rows.Count - 1 && i != -1)
                {
                    DataGridViewRow dgvr = Rows[i];
                    Rows.RemoveAt(i++);
                    Rows.Insert(i, dgvr);

                    Rows[i].Selected = true;

                    ScrollToSelectedRow(false);

                    canMoveFurther = i != Rows.Count - 1;
                }
            }
            catch { }
            return canMoveFurther;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RestoreColumnWidth(int columnIndex)
        {
            try
            {
                int i = Convert.ToInt32(Columns[columnIndex].Tag);
                // The stored width is narrowed by 17 pixels once there are more rows than
                // desiredRowCount. Example: Tag 120 with 6 rows and desiredRowCount 5 gives 103;
                // with 5 rows it stays 120.
                Columns[columnIndex].Width = Rows.Count > desiredRowCount ? i - 17 : i;
            }
            catch { }
        }

        /// <summary>
        /// The visible window is FirstDisplayedScrollingRowIndex plus desiredRowCount rows. Only a
        /// selected row outside that window causes a scroll, and only the first selected row is
        /// considered.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ScrollToSelectedRow(bool alignToTop)
        {
            try
            {
                if (alignToTop)
                {
                    if (FirstDisplayedScrollingRowIndex > SelectedRows[0].Index || SelectedRows[0].Index - FirstDisplayedScrollingRowIndex >= desiredRowCount)
                        FirstDisplayedScrollingRowIndex = SelectedRows[0].Index;
                }
                else
                {
                    if (SelectedRows[0].Index - FirstDisplayedScrollingRowIndex >= desiredRowCount || FirstDisplayedScrollingRowIndex > SelectedRows[0].Index)
                        FirstDisplayedScrollingRowIndex = SelectedRows[0].Index - desiredRowCount < 0 ? 0 : SelectedRows[0].Index - desiredRowCount + 1;
                }
            }
            catch { }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetControlsEnabled(List<Control> controls)
        {
            try
            {
                // Every listed control is enabled exactly when the grid has at least one row.
                bool i = Rows.Count > 0;
                foreach (Control c in controls)
                {
                    c.Enabled = i;
                }
            }
            catch { }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void EnableRowDragging()
        {
            try
            {
                this.AllowDrop = true;
                // Dragging moves one whole row, so selection is forced to a single full row.
                MultiSelect = false;
                SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                // Removed first, so that enabling twice subscribes each handler once.
                this.MouseDown -= new MouseEventHandler(OnDragMouseDown);
                this.MouseUp -= new MouseEventHandler(OnDragMouseUp);
                this.MouseMove -= new MouseEventHandler(OnDragMouseMove);
                this.DragDrop -= new DragEventHandler(OnRowDragDrop);
                this.DragOver -= new DragEventHandler(OnRowDragOver);
                RowPostPaint -= new DataGridViewRowPostPaintEventHandler(OnDragRowPostPaint);
                this.MouseDown += new MouseEventHandler(OnDragMouseDown);
                this.MouseUp += new MouseEventHandler(OnDragMouseUp);
                this.MouseMove += new MouseEventHandler(OnDragMouseMove);
                this.DragDrop += new DragEventHandler(OnRowDragDrop);
                this.DragOver += new DragEventHandler(OnRowDragOver);
                RowPostPaint += new DataGridViewRowPostPaintEventHandler(OnDragRowPostPaint);
            }
            catch { }
        }

        /// <summary>
        /// Only the first HeaderCheckBoxColumn is updated; its header check box is shown only while
        /// rows exist. This method has no try/catch, so exceptions reach the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RefreshHeaderCheckBox()
        {
            foreach (DataGridViewColumn dgvc in Columns)
            {
                if (dgvc is CheckBoxColumns.HeaderCheckBoxColumn)
                {
                    ((CheckBoxColumns.HeaderCheckBoxColumn)dgvc).GetHeaderCell().ShowCheckBox = Rows.Count > 0;
                    ((CheckBoxColumns.HeaderCheckBoxColumn)dgvc).OnCellCheckChanged(null, null);
                    break;
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnSortCompare(object sender, DataGridViewSortCompareEventArgs e)
        {
            try
            {
                // Numeric columns compare by the sign of the difference as doubles, so "10" sorts
                // after "9"; as strings it would sort before. Text that won't convert throws
                // before Handled is set, and the grid falls back to its own comparison for that
                // pair.
                if (numericSortColumns.Contains(e.Column.Index))
                    e.SortResult = (Convert.ToDouble(e.CellValue1) - Convert.ToDouble(e.CellValue2)) > 0 ? 1 : (Convert.ToDouble(e.CellValue1) - Convert.ToDouble(e.CellValue2)) < 0 ? -1 : 0;
                else
                    e.SortResult = string.Compare(Convert.ToString(e.CellValue1), Convert.ToString(e.CellValue2));
                e.Handled = true;
            }
            catch { }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnDragMouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                // Only a press on a body cell can start a drag; presses elsewhere leave the drag
                // state unchanged.
                HitTestInfo hitInfo = HitTest(e.X, e.Y);
                if (hitInfo.Type != DataGridViewHitTestType.Cell) return;

                dragSourceRowIndex = hitInfo.RowIndex;

                if (dragSourceRowIndex > -1)
                {
                    Size dragSize = SystemInformation.DragSize;
                    // The box is SystemInformation.DragSize centred on the press point. Small
                    // jitter inside it does not start a drag.
                    dragBoxFromMouseDown = new Rectangle(new Point(e.X - (dragSize.Width / 2), e.Y - (dragSize.Height / 2)), dragSize);
                }
                else
                    dragBoxFromMouseDown = Rectangle.Empty;
            }
            catch { }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnDragMouseUp(object sender, MouseEventArgs e) { dragBoxFromMouseDown = Rectangle.Empty; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnDragMouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                if ((e.Button & MouseButtons.Left) != MouseButtons.Left) return;

                // A drag starts only once the pointer leaves the box with the left button still
                // held.
                if (dragBoxFromMouseDown == Rectangle.Empty || dragBoxFromMouseDown.Contains(e.X, e.Y)) return;

                if (dragSourceRowIndex < 0) return;
                DataGridViewRow dgvr = Rows[dragSourceRowIndex];
                // The row object itself is the drag data. DoDragDrop returns when the drop ends,
                // and the indicator is then cleared.
                DragDropEffects ddmh = DoDragDrop(dgvr, DragDropEffects.All);
                SetDropIndicatorRow(-1);
            }
            catch { }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnRowDragOver(object sender, DragEventArgs e)
        {
            try
            {
                // The top line is cleared on each pass and set again only while still over the
                // header.
                ClearTopDropIndicator();

                // Drag coordinates are in screen space, so they are converted before hit-testing.
                Point clientPoint = this.PointToClient(new Point(e.X, e.Y));
                HitTestInfo hitInfo = HitTest(clientPoint.X, clientPoint.Y);

                dropAtTop = hitInfo.Type == DataGridViewHitTestType.ColumnHeader || clientPoint.Y == 1;

                if (hitInfo.Type != DataGridViewHitTestType.Cell && !dropAtTop)
                {
                    e.Effect = DragDropEffects.None;
                    SetDropIndicatorRow(-1);
                    return;
                }

                e.Effect = DragDropEffects.Move;
                // Over the header RowIndex is -1, so no under-row line is drawn, only the top
                // line.
                SetDropIndicatorRow(hitInfo.RowIndex);
            }
            catch { }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnRowDragDrop(object sender, DragEventArgs e)
        {
            try
            {
                ClearTopDropIndicator();

                Point clientPoint = this.PointToClient(new Point(e.X, e.Y));

                HitTestInfo hitInfo = HitTest(clientPoint.X, clientPoint.Y);
                // Dropping onto the source row or the row just above it would leave the order
                // unchanged, so nothing happens.
                if (hitInfo.RowIndex == dragSourceRowIndex
                    || hitInfo.RowIndex == dragSourceRowIndex - 1) return;

                // The row is inserted after the target. Example: rows A to E, drag B (1) onto E
                // (4). After removal the target becomes 3, and insertion at 4 gives A C D E B. A
                // header drop has target -1 and inserts at 0.
                dropTargetRowIndex = hitInfo.RowIndex;
                DataGridViewRow dgvr = Rows[dragSourceRowIndex];
                Rows.RemoveAt(dragSourceRowIndex);

                // Removing a source above the target shifts the target up one place.
                if (dragSourceRowIndex < dropTargetRowIndex) dropTargetRowIndex--;
                Rows.Insert(dropTargetRowIndex + 1, dgvr);
                Rows[dropTargetRowIndex + 1].Selected = true;

                dragSourceRowIndex = -1;
                ScrollToSelectedRow(false);

                if (RowDragCompleted != null)
                    RowDragCompleted(this, e);
            }
            catch { }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnDragRowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            try
            {
                Brush b = new SolidBrush(dragLineColor);

                int padding;

                // The top line is drawn only on row 0 while dropAtTop is set. Otherwise the line
                // is drawn at row height minus 3 in the indicator row. Example: height 23 with
                // line height 3 fills the last three pixels.
                if (e.RowIndex == 0 && dropAtTop)
                {
                    e.Graphics.FillRectangle(b, e.RowBounds.X, e.RowBounds.Y, e.RowBounds.Width, dragLineHeight);
                }
                else if (e.RowIndex == dropIndicatorRowIndex)
                {
                    padding = Rows[e.RowIndex].Height - 3;
                    e.Graphics.FillRectangle(b, e.RowBounds.X, e.RowBounds.Y + padding, e.RowBounds.Width, dragLineHeight);
                }
                b.Dispose();
            }
            catch { }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetDropIndicatorRow(int rowIndex)
        {
            try
            {
                // Repaints only on change: the old row to erase its line, the new row to draw it.
                if (dropIndicatorRowIndex == rowIndex) return;

                int previousRow = dropIndicatorRowIndex;
                dropIndicatorRowIndex = rowIndex;

                if (previousRow > -1) InvalidateRow(previousRow);
                if (rowIndex > -1) InvalidateRow(rowIndex);
            }
            catch { }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ClearTopDropIndicator()
        {
            try
            {
                // Row 0 is repainted so the line along its top disappears.
                if (dropAtTop)
                {
                    dropAtTop = false;
                    InvalidateRow(0);
                }
            }
            catch { }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void BindToDataTable()
        {
            try
            {
                // For each grid column not yet in the table, adds a bool column for a check box
                // column or a string column named by header text for a text column. Other types
                // add none, so table and grid indexes line up only while every column before them
                // is a check box or text column. Two equal header texts make the table reject the
                // add, and the catch then skips attaching the handlers.
                if (!ExternalVirtualMode)
                {
                    foreach (DataGridViewColumn dgvc in Columns)
                    {
                        // Columns bound by an earlier build keep their table columns.
                        if (dgvc.Index < BoundDataTable.Columns.Count)
                            continue;
                        if (dgvc is DataGridViewCheckBoxColumn)
                            BoundDataTable.Columns.Add("", typeof(bool));
                        else if (dgvc is DataGridViewTextBoxColumn)
                            BoundDataTable.Columns.Add(dgvc.HeaderText, typeof(string));
                    }

                    CellValueNeeded -= new DataGridViewCellValueEventHandler(OnTableCellValueNeeded);
                    CellValuePushed -= new DataGridViewCellValueEventHandler(OnTableCellValuePushed);
                    CellValueNeeded += new DataGridViewCellValueEventHandler(OnTableCellValueNeeded);
                    CellValuePushed += new DataGridViewCellValueEventHandler(OnTableCellValuePushed);
                }
            }
            catch { }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnTableCellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            try
            {
                // A row or column missing from the table throws, and the cell is left with no
                // value.
                e.Value = BoundDataTable.Rows[e.RowIndex][e.ColumnIndex];
            }
            catch { }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnTableCellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            // There is no try/catch here, so a missing row or a value the table column rejects
            // throws out of the edit commit.
            BoundDataTable.Rows[e.RowIndex][e.ColumnIndex] = e.Value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // Disposes the components container if one exists, then the grid itself.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Position 1 is the first column of a run, 2 a middle column and 3 the last. StartColumn
        /// and EndColumn are the same in every entry of one run.
        /// </summary>
        struct MergedHeaderCell
        {
            public string HeaderText;
            public int Position;
            public int StartColumn;
            public int EndColumn;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public MergedHeaderCell(string headerText, int position, int startColumn, int endColumn)
            {
                HeaderText = headerText;
                Position = position;
                StartColumn = startColumn;
                EndColumn = endColumn;
            }
        }

        /// <summary>
        /// Sets the fixed look: no user row adding, deleting or resizing, a non-resizable header
        /// row, no row headers, and a 23-pixel row template, which is the per-row step
        /// DesiredRowCount uses.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // MergedHeaderGrid
            // 
            this.AllowUserToAddRows = false;
            this.AllowUserToDeleteRows = false;
            this.AllowUserToResizeRows = false;
            this.BackgroundColor = System.Drawing.SystemColors.Window;
            this.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 9F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.GridColor = System.Drawing.Color.Silver;
            this.MultiSelect = false;
            this.RowHeadersVisible = false;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(222, 232, 252);
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
            this.RowsDefaultCellStyle = dataGridViewCellStyle2;
            this.RowTemplate.Height = 23;
            this.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
