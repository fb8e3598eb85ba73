using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CheckBoxColumns;
using DataGridExtensions;
using Xunit;

namespace IntelligentPlanning.Tests
{
	/// <summary>The grid controls the pages are built from: the merged-header grid and the check-box column.</summary>
	public class GridTests
	{
		[Fact]
		public void HeaderBoxIsCheckedOnceEveryRealRowIs()
		{
			CheckState state = Driver.Ui(() =>
			{
				// A plain grid keeps its row for new records at the end.
				DataGridView grid = new DataGridView();
				HeaderCheckBoxColumn column = new HeaderCheckBoxColumn(true, CheckState.Unchecked);
				grid.Columns.Add(column);
				// Besides the new-record row this gives two real rows. The new row must be
				// skipped, or the header could never read as all checked.
				grid.Rows.Add(2);
				foreach (DataGridViewRow row in grid.Rows)
					if (!row.IsNewRow)
						row.Cells[0].Value = true;
				// The handler is called directly with null sender and arguments, so it has to read
				// only the column's own rows.
				column.OnCellCheckChanged(null, null);
				return column.GetHeaderCell().CheckState;
			});
			Assert.Equal(CheckState.Checked, state);
		}

		[Fact]
		public void GridMadeWithoutAContainerBuildsItsColumns()
		{
			string built = Driver.Ui(() =>
			{
				MergedHeaderGrid grid = new MergedHeaderGrid();
				grid.BuildColumns(new List<int> { 1, 1 }, new List<string> { "Issue", "Numbers" }, new List<int> { 60, 80 });
				// DoubleBuffered is protected on Control, so it is read by reflection.
				bool buffered = (bool)typeof(Control).GetProperty("DoubleBuffered", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(grid, null);
				return string.Join(" ", grid.Columns.Cast<DataGridViewColumn>().Select(c => c.Name + ":" + c.HeaderText + ":" + c.Width)) + " " + buffered;
			});
			// Columns are named col0, col1, ... by position, and each takes the header text and
			// width given at its index.
			Assert.Equal("col0:Issue:60 col1:Numbers:80 True", built);
		}
	}
}
