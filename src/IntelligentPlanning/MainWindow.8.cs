/*
 * Builds multi-section text reports from the rows of historyList and shows each one in outputBox.
 * Every method reads the list into a DataTable through Scheduling.AppHelper.ReadRows and returns
 * early if the table is empty or its first category phrase is empty. It then finds the stored
 * lastKey by walking back from the last row, giving a 1-based offset from the end. That offset,
 * with category and heading phrases and numeric arguments, is passed to BuildReportLines once per
 * section, and the sections are joined with phrase 42868. The lastKey field is shared by all the
 * methods: it is read by each and set only when it is still empty.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace IntelligentPlanning
{
	public partial class MainWindow : Form
	{
		/// <summary>
		/// Produces two sections, both using phrase 26276 as the fourth argument, level 3 and final
		/// argument 4.
		/// </summary>
		private void BuildSchedulePreview()
		{
			ReportOptions options = new ReportOptions();
			options.Category = ConstantPool.StringTable.GetPhrase(25340);
			options.Heading = ConstantPool.StringTable.GetPhrase(43258);
			options.Level = 3;
			options.Span = 5;
			// ReadRows is called on every build, so the report reflects historyList as it is at
			// the moment of the call.
			DataTable table = Scheduling.AppHelper.ReadRows(historyList);
			if (table.Rows.Count == 0)
				return;
			// The Category assigned above serves as a gate: if that phrase comes back empty, the
			// method returns and outputBox keeps whatever text it already had, the same as for an
			// empty table.
			if (options.Category == "")
				return;
			int row = 1;
			// Seeds lastKey from the sixteenth row (index 15). Requiring more than 15 rows keeps
			// that index in range. With 20 rows, column 0 of index 15 becomes the key, and the
			// backward search below then stops at i = 15 with row = 5, which is Count minus 15.
			// Because lastKey is a field, the seeded value carries over to later calls of any of
			// these methods.
			if (lastKey == "" && table.Rows.Count > 15)
			{
				lastKey = table.Rows[15][0].ToString();
			}
			// _row counts positions from the bottom, so at a match row equals Count minus i, and
			// the last row gives 1. If lastKey matches no row, row keeps its default of 1. If
			// several rows hold the same key, the one nearest the end is chosen because the search
			// runs backward.
			int _row = 1;
			//Շարքի համարը գտնելու դեպքում` break-ի է գալիս
			for (int i = table.Rows.Count - 1; i > - 1; i += -1)
			{
				if (lastKey == table.Rows[i][0].ToString())
				{
					row = _row;
					break;
				}
				_row++;
			}
			// Every section in a method receives the same row offset, computed once above. Phrase
			// 42868 is placed between consecutive sections and never after the last one.
			string text = BuildReportLines(row, table, options.Category, ConstantPool.StringTable.GetPhrase(26276), options.Level, options.Heading, 4);
			text += ConstantPool.StringTable.GetPhrase(42868);
			options.Category = ConstantPool.StringTable.GetPhrase(25414);
			options.Heading = ConstantPool.StringTable.GetPhrase(43274);
			text += BuildReportLines(row, table, options.Category, ConstantPool.StringTable.GetPhrase(26276), options.Level, options.Heading, 4);
			// The text replaces the previous contents rather than adding to them. Select runs
			// after the assignment so TextLength is the new length: the caret moves to the end and
			// ScrollToCaret brings the end into view.
			outputBox.Text = text;
			outputBox.Focus();
			outputBox.Select(outputBox.TextLength, 0);
			outputBox.ScrollToCaret();
		}

		/// <summary>
		/// Builds three sections. The first two pass options.Level (3) with final arguments 4 and
		/// 8, and the third passes a literal level 2 with final argument 660.
		/// </summary>
		private void BuildDetailedSchedule()
		{
			ReportOptions options = new ReportOptions();
			options.Category = ConstantPool.StringTable.GetPhrase(25340);
			options.Heading = ConstantPool.StringTable.GetPhrase(43292);
			options.Level = 3;
			options.Span = 5;
			// This method uses the same guard and the same lastKey search as BuildSchedulePreview,
			// so it finds the same offset for the same historyList and lastKey.
			DataTable table = Scheduling.AppHelper.ReadRows(historyList);
			if (table.Rows.Count == 0)
				return;
			if (options.Category == "")
				return;
			int row = 1;
			if (lastKey == "" && table.Rows.Count > 15)
			{
				lastKey = table.Rows[15][0].ToString();
			}
			int _row = 1;
			//Շարքի համարը գտնելու դեպքում` break-ի է գալիս
			for (int i = table.Rows.Count - 1; i > - 1; i += -1)
			{
				if (lastKey == table.Rows[i][0].ToString())
				{
					row = _row;
					break;
				}
				_row++;
			}
			string text = BuildReportLines(row, table, options.Category, ConstantPool.StringTable.GetPhrase(41222), options.Level, options.Heading, 4);
			text += ConstantPool.StringTable.GetPhrase(42868);
			options.Category = ConstantPool.StringTable.GetPhrase(25488);
			options.Heading = ConstantPool.StringTable.GetPhrase(43308);
			text += BuildReportLines(row, table, options.Category, ConstantPool.StringTable.GetPhrase(4288), options.Level, options.Heading, 8);
			text += ConstantPool.StringTable.GetPhrase(42868);
			options.Category = ConstantPool.StringTable.GetPhrase(25542);
			options.Heading = ConstantPool.StringTable.GetPhrase(43320);
			// Here the level comes from a literal 2 instead of options.Level, so changing
			// options.Level above would not affect this section.
			text += BuildReportLines(row, table, options.Category, ConstantPool.StringTable.GetPhrase(2698), 2, options.Heading, 660);
			outputBox.Text = text;
			outputBox.Focus();
			outputBox.Select(outputBox.TextLength, 0);
			outputBox.ScrollToCaret();
		}

		/// <summary>
		/// Builds three sections. The first uses literal level 2 with final argument 50, and the
		/// other two use options.Level (3) with final argument 1.
		/// </summary>
		private void BuildTimeSummary()
		{
			ReportOptions options = new ReportOptions();
			options.Category = ConstantPool.StringTable.GetPhrase(25340);
			options.Heading = ConstantPool.StringTable.GetPhrase(43332);
			options.Level = 3;
			options.Span = 5;
			DataTable table = Scheduling.AppHelper.ReadRows(historyList);
			if (table.Rows.Count == 0)
				return;
			if (options.Category == "")
				return;
			int row = 1;
			if (lastKey == "" && table.Rows.Count > 15)
			{
				lastKey = table.Rows[15][0].ToString();
			}
			int _row = 1;
			//Շարքի համարը գտնելու դեպքում` break-ի է գալիս
			for (int i = table.Rows.Count - 1; i > - 1; i += -1)
			{
				if (lastKey == table.Rows[i][0].ToString())
				{
					row = _row;
					break;
				}
				_row++;
			}
			// Phrase 2638 as the fourth argument, with level 2, also appears in the first section
			// of BuildShortReport, whose final argument is 55.
			string text = BuildReportLines(row, table, options.Category, ConstantPool.StringTable.GetPhrase(2638), 2, options.Heading, 50);
			text += ConstantPool.StringTable.GetPhrase(42868);
			options.Category = ConstantPool.StringTable.GetPhrase(25488);
			options.Heading = ConstantPool.StringTable.GetPhrase(43348);
			text += BuildReportLines(row, table, options.Category, ConstantPool.StringTable.GetPhrase(26302), options.Level, options.Heading, 1);
			text += ConstantPool.StringTable.GetPhrase(42868);
			options.Category = ConstantPool.StringTable.GetPhrase(25592);
			options.Heading = ConstantPool.StringTable.GetPhrase(43366);
			text += BuildReportLines(row, table, options.Category, ConstantPool.StringTable.GetPhrase(26264), options.Level, options.Heading, 1);
			outputBox.Text = text;
			outputBox.Focus();
			outputBox.Select(outputBox.TextLength, 0);
			outputBox.ScrollToCaret();
		}

		/// <summary>
		/// Builds five sections, gated on category phrase 25638. Each section passes options.Level
		/// and options.Span, which are 3 and 5 for every call in this method.
		/// </summary>
		private void BuildWeeklyGrid()
		{
			ReportOptions options = new ReportOptions();
			options.Category = ConstantPool.StringTable.GetPhrase(25638);
			options.Heading = ConstantPool.StringTable.GetPhrase(43384);
			options.Level = 3;
			options.Span = 5;
			DataTable table = Scheduling.AppHelper.ReadRows(historyList);
			if (table.Rows.Count == 0)
				return;
			if (options.Category == "")
				return;
			int row = 1;
			if (lastKey == "" && table.Rows.Count > 15)
			{
				lastKey = table.Rows[15][0].ToString();
			}
			int _row = 1;
			//Շարքի համարը գտնելու դեպքում` break-ի է գալիս
			for (int i = table.Rows.Count - 1; i > - 1; i += -1)
			{
				if (lastKey == table.Rows[i][0].ToString())
				{
					row = _row;
					break;
				}
				_row++;
			}
			// Unlike the other methods, these calls take the level and last argument from options
			// rather than from literals. A change to options.Level or options.Span before a call
			// therefore reaches that section.
			string text = BuildReportLines(row, table, options.Category, ConstantPool.StringTable.GetPhrase(8700), options.Level, options.Heading, options.Span);
			text += ConstantPool.StringTable.GetPhrase(42868);
			options.Category = ConstantPool.StringTable.GetPhrase(24682);
			options.Heading = ConstantPool.StringTable.GetPhrase(43396);
			text += BuildReportLines(row, table, options.Category, ConstantPool.StringTable.GetPhrase(8724), options.Level, options.Heading, options.Span);
			text += ConstantPool.StringTable.GetPhrase(42868);
			options.Category = ConstantPool.StringTable.GetPhrase(25692);
			options.Heading = ConstantPool.StringTable.GetPhrase(43408);
			options.Span = 5;
			text += BuildReportLines(row, table, options.Category, ConstantPool.StringTable.GetPhrase(8746), options.Level, options.Heading, options.Span);
			text += ConstantPool.StringTable.GetPhrase(42868);
			options.Category = ConstantPool.StringTable.GetPhrase(25744);
			options.Heading = ConstantPool.StringTable.GetPhrase(43420);
			options.Span = 5;
			text += BuildReportLines(row, table, options.Category, ConstantPool.StringTable.GetPhrase(8766), options.Level, options.Heading, options.Span);
			text += ConstantPool.StringTable.GetPhrase(42868);
			options.Category = ConstantPool.StringTable.GetPhrase(25782);
			options.Heading = ConstantPool.StringTable.GetPhrase(43432);
			options.Span = 5;
			text += BuildReportLines(row, table, options.Category, ConstantPool.StringTable.GetPhrase(8778), options.Level, options.Heading, options.Span);
			outputBox.Text = text;
			outputBox.Focus();
			outputBox.Select(outputBox.TextLength, 0);
			outputBox.ScrollToCaret();
		}

		/// <summary>
		/// Builds two sections, both at level 2, with final arguments 55 and 56 and fourth
		/// arguments from phrases 2638 and 2650.
		/// </summary>
		private void BuildShortReport()
		{
			ReportOptions options = new ReportOptions();
			options.Category = ConstantPool.StringTable.GetPhrase(25836);
			options.Heading = ConstantPool.StringTable.GetPhrase(43444);
			options.Level = 3;
			options.Span = 5;
			DataTable table = Scheduling.AppHelper.ReadRows(historyList);
			if (table.Rows.Count == 0)
				return;
			if (options.Category == "")
				return;
			int row = 1;
			if (lastKey == "" && table.Rows.Count > 15)
			{
				lastKey = table.Rows[15][0].ToString();
			}
			int _row = 1;
			//Շարքի համարը գտնելու դեպքում` break-ի է գալիս
			for (int i = table.Rows.Count - 1; i > - 1; i += -1)
			{
				if (lastKey == table.Rows[i][0].ToString())
				{
					row = _row;
					break;
				}
				_row++;
			}
			// The heading for the first section comes from phrase 43444, which was set before the
			// guard and the search and is used unchanged here.
			string text = BuildReportLines(row, table, options.Category, ConstantPool.StringTable.GetPhrase(2638), 2, options.Heading, 55);
			text += ConstantPool.StringTable.GetPhrase(42868);
			options.Category = ConstantPool.StringTable.GetPhrase(25890);
			options.Heading = ConstantPool.StringTable.GetPhrase(43456);
			text += BuildReportLines(row, table, options.Category, ConstantPool.StringTable.GetPhrase(2650), 2, options.Heading, 56);
			outputBox.Text = text;
			outputBox.Focus();
			outputBox.Select(outputBox.TextLength, 0);
			outputBox.ScrollToCaret();
		}

		/// <summary>
		/// Builds four sections, each with a literal level of 1 no matter what options.Level holds.
		/// The final arguments are 1, 3, 4 and 4.
		/// </summary>
		private void BuildAssignmentReport()
		{
			ReportOptions options = new ReportOptions();
			options.Category = ConstantPool.StringTable.GetPhrase(25836);
			options.Heading = ConstantPool.StringTable.GetPhrase(43468);
			options.Level = 3;
			options.Span = 5;
			DataTable table = Scheduling.AppHelper.ReadRows(historyList);
			if (table.Rows.Count == 0)
				return;
			if (options.Category == "")
				return;
			int row = 1;
			if (lastKey == "" && table.Rows.Count > 15)
			{
				lastKey = table.Rows[15][0].ToString();
			}
			int _row = 1;
			//Շարքի համարը գտնելու դեպքում` break-ի է գալիս
			for (int i = table.Rows.Count - 1; i > - 1; i += -1)
			{
				if (lastKey == table.Rows[i][0].ToString())
				{
					row = _row;
					break;
				}
				_row++;
			}
			string text = BuildReportLines(row, table, options.Category, ConstantPool.StringTable.GetPhrase(26302), 1, options.Heading, 1);
			text += ConstantPool.StringTable.GetPhrase(42868);
			// Category phrases 25944 and 25998 are also used by BuildResourceReport, paired there
			// with different headings and arguments.
			options.Category = ConstantPool.StringTable.GetPhrase(25944);
			options.Heading = ConstantPool.StringTable.GetPhrase(43486);
			text += BuildReportLines(row, table, options.Category, ConstantPool.StringTable.GetPhrase(41222), 1, options.Heading, 3);
			text += ConstantPool.StringTable.GetPhrase(42868);
			options.Category = ConstantPool.StringTable.GetPhrase(25998);
			options.Heading = ConstantPool.StringTable.GetPhrase(43508);
			text += BuildReportLines(row, table, options.Category, ConstantPool.StringTable.GetPhrase(26276), 1, options.Heading, 4);
			text += ConstantPool.StringTable.GetPhrase(42868);
			options.Category = ConstantPool.StringTable.GetPhrase(26052);
			options.Heading = ConstantPool.StringTable.GetPhrase(43530);
			text += BuildReportLines(row, table, options.Category, ConstantPool.StringTable.GetPhrase(26250), 1, options.Heading, 4);
			outputBox.Text = text;
			outputBox.Focus();
			outputBox.Select(outputBox.TextLength, 0);
			outputBox.ScrollToCaret();
		}

		/// <summary>
		/// Builds three sections: the first at level 3 with final argument 5, then two at level 2
		/// with final arguments 66 and 666.
		/// </summary>
		private void BuildResourceReport()
		{
			ReportOptions options = new ReportOptions();
			options.Category = ConstantPool.StringTable.GetPhrase(26090);
			options.Heading = ConstantPool.StringTable.GetPhrase(43552);
			options.Level = 3;
			options.Span = 5;
			DataTable table = Scheduling.AppHelper.ReadRows(historyList);
			if (table.Rows.Count == 0)
				return;
			if (options.Category == "")
				return;
			int row = 1;
			if (lastKey == "" && table.Rows.Count > 15)
			{
				lastKey = table.Rows[15][0].ToString();
			}
			int _row = 1;
			//Շարքի համարը գտնելու դեպքում` break-ի է գալիս
			for (int i = table.Rows.Count - 1; i > - 1; i += -1)
			{
				if (lastKey == table.Rows[i][0].ToString())
				{
					row = _row;
					break;
				}
				_row++;
			}
			// Phrase 8778 as the fourth argument with level 3 and span 5 also matches the last
			// section of BuildWeeklyGrid.
			string text = BuildReportLines(row, table, options.Category, ConstantPool.StringTable.GetPhrase(8778), 3, options.Heading, 5);
			text += ConstantPool.StringTable.GetPhrase(42868);
			options.Category = ConstantPool.StringTable.GetPhrase(25944);
			options.Heading = ConstantPool.StringTable.GetPhrase(43564);
			text += BuildReportLines(row, table, options.Category, ConstantPool.StringTable.GetPhrase(2650), 2, options.Heading, 66);
			text += ConstantPool.StringTable.GetPhrase(42868);
			options.Category = ConstantPool.StringTable.GetPhrase(25998);
			options.Heading = ConstantPool.StringTable.GetPhrase(43576);
			text += BuildReportLines(row, table, options.Category, ConstantPool.StringTable.GetPhrase(2722), 2, options.Heading, 666);
			outputBox.Text = text;
			outputBox.Focus();
			outputBox.Select(outputBox.TextLength, 0);
			outputBox.ScrollToCaret();
		}

		/// <summary>
		/// Builds four sections. Category phrase 26090 is used only for the empty-phrase guard, and
		/// Heading starts as an empty string because both are replaced before the first section is
		/// built.
		/// </summary>
		private void BuildPlanDigest()
		{
			ReportOptions options = new ReportOptions();
			options.Category = ConstantPool.StringTable.GetPhrase(26090);
			options.Heading = "";
			options.Level = 3;
			options.Span = 5;
			DataTable table = Scheduling.AppHelper.ReadRows(historyList);
			if (table.Rows.Count == 0)
				return;
			if (options.Category == "")
				return;
			int row = 1;
			if (lastKey == "" && table.Rows.Count > 15)
			{
				lastKey = table.Rows[15][0].ToString();
			}
			int _row = 1;
			//Շարքի համարը գտնելու դեպքում` break-ի է գալիս
			for (int i = table.Rows.Count - 1; i > - 1; i += -1)
			{
				if (lastKey == table.Rows[i][0].ToString())
				{
					row = _row;
					break;
				}
				_row++;
			}
			// Category and Heading are overwritten here, after the guard and the search. The value
			// checked at the guard is therefore not the one the first section receives.
			options.Category = ConstantPool.StringTable.GetPhrase(43588);
			options.Heading = ConstantPool.StringTable.GetPhrase(43632);
			string text = BuildReportLines(row, table, options.Category, ConstantPool.StringTable.GetPhrase(2650), 4, options.Heading, 15);
			text += ConstantPool.StringTable.GetPhrase(42868);
			options.Category = ConstantPool.StringTable.GetPhrase(43662);
			options.Heading = ConstantPool.StringTable.GetPhrase(43684);
			text += BuildReportLines(row, table, options.Category, ConstantPool.StringTable.GetPhrase(2638), 4, options.Heading, 15);
			text += ConstantPool.StringTable.GetPhrase(42868);
			options.Category = ConstantPool.StringTable.GetPhrase(43714);
			options.Heading = ConstantPool.StringTable.GetPhrase(43760);
			// The last two sections use level 5 with final argument 200, while the first two use
			// level 4 with final argument 15.
			text += BuildReportLines(row, table, options.Category, ConstantPool.StringTable.GetPhrase(2722), 5, options.Heading, 200);
			text += ConstantPool.StringTable.GetPhrase(42868);
			options.Category = ConstantPool.StringTable.GetPhrase(43792);
			options.Heading = ConstantPool.StringTable.GetPhrase(43832);
			text += BuildReportLines(row, table, options.Category, ConstantPool.StringTable.GetPhrase(2698), 5, options.Heading, 200);
			outputBox.Text = text;
			outputBox.Focus();
			outputBox.Select(outputBox.TextLength, 0);
			outputBox.ScrollToCaret();
		}

		/// <summary>
		/// Builds two sections, gated on phrase 43864. The categories reuse phrases 43588 and 43662
		/// from BuildPlanDigest, paired with different headings and arguments.
		/// </summary>
		private void BuildCompactDigest()
		{
			ReportOptions options = new ReportOptions();
			options.Category = ConstantPool.StringTable.GetPhrase(43864);
			options.Heading = "";
			options.Level = 3;
			options.Span = 5;
			DataTable table = Scheduling.AppHelper.ReadRows(historyList);
			if (table.Rows.Count == 0)
				return;
			if (options.Category == "")
				return;
			int row = 1;
			if (lastKey == "" && table.Rows.Count > 15)
			{
				lastKey = table.Rows[15][0].ToString();
			}
			// As in every method here, if lastKey was already set by an earlier call, that value
			// is reused and the seeding step is skipped.
			int _row = 1;
			//Շարքի համարը գտնելու դեպքում` break-ի է գալիս
			for (int i = table.Rows.Count - 1; i > - 1; i += -1)
			{
				if (lastKey == table.Rows[i][0].ToString())
				{
					row = _row;
					break;
				}
				_row++;
			}
			options.Category = ConstantPool.StringTable.GetPhrase(43588);
			options.Heading = ConstantPool.StringTable.GetPhrase(43900);
			// The first section passes level 2 with final argument 5, and the second passes level
			// 2 with final argument 1.
			string text = BuildReportLines(row, table, options.Category, ConstantPool.StringTable.GetPhrase(8700), 2, options.Heading, 5);
			text += ConstantPool.StringTable.GetPhrase(42868);
			options.Category = ConstantPool.StringTable.GetPhrase(43662);
			options.Heading = ConstantPool.StringTable.GetPhrase(43918);
			text += BuildReportLines(row, table, options.Category, ConstantPool.StringTable.GetPhrase(26302), 2, options.Heading, 1);
			// The report replaces outputBox.Text, and the caret is then moved to the end and
			// scrolled into view, as in the other methods.
			outputBox.Text = text;
			outputBox.Focus();
			outputBox.Select(outputBox.TextLength, 0);
			outputBox.ScrollToCaret();
		}
	}
}
