/*
 * Handles the main window's copy buttons, the sending of box text to the recent windows, a
 * character-frequency ranking of the history list, and the option checkboxes that pick a text
 * report. OnOptionChecked marks the clicked checkbox as selected and passes its Text to
 * DispatchSelection. DispatchSelection maps that text through a cached dictionary to one of
 * sixteen builders. Each report builder shown reads the history rows with
 * Scheduling.AppHelper.ReadRows and locates the shared lastKey field among them. It then joins
 * several BuildReportLines sections into outputBox. Because lastKey persists on the form, the
 * first report run can fix the start position used by all later ones.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace IntelligentPlanning
{
	public partial class MainWindow : System.Windows.Forms.Form
	{
		/// <summary>
		/// Puts firstCopyBox's text on the clipboard, then shows the confirmation phrase that the
		/// other copy handlers also use.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CopyFirstBoxText(object b, EventArgs c)
		{
			Clipboard.SetDataObject(this.firstCopyBox.Text);
			MessageBox.Show(ConstantPool.StringTable.GetPhrase(42472));
		}

		/// <summary>
		/// Does the same as CopyFirstBoxText, but for secondCopyBox.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CopySecondBoxText(object b, EventArgs c)
		{
			Clipboard.SetDataObject(this.secondCopyBox.Text);
			MessageBox.Show(ConstantPool.StringTable.GetPhrase(42472));
		}

		/// <summary>
		/// Picks the box to copy by the sender's Name. The sender must be a CheckBox: the as-cast
		/// gives null for anything else, and reading Name then throws. A name that matches neither
		/// phrase falls through to BScausg8uk.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CopyCheckedBoxText(object b, EventArgs c)
		{
			CheckBox checkBox = b as CheckBox;
			if (checkBox.Name == ConstantPool.StringTable.GetPhrase(42484))
			{
				Clipboard.SetDataObject(this.inputBoxOne.Text);
			}
			else if (checkBox.Name == ConstantPool.StringTable.GetPhrase(42522))
			{
				Clipboard.SetDataObject(this.inputBoxTwo.Text);
			}
			else
			{
				Clipboard.SetDataObject(this.BScausg8uk.Text);
			}
			MessageBox.Show(ConstantPool.StringTable.GetPhrase(42472));
		}

		/// <summary>
		/// Sends one box's text to the windows in RecentItems. The checkbox Name chooses among
		/// inputBoxOne, inputBoxTwo and outputBox, and any other name falls back to BScausg8uk.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RunSearchFromInput(object b, EventArgs c)
		{
			CheckBox checkBox = b as CheckBox;
			string text = "";
			if (checkBox.Name == ConstantPool.StringTable.GetPhrase(42560))
			{
				text = this.inputBoxOne.Text;
			}
			else if (checkBox.Name == ConstantPool.StringTable.GetPhrase(42592))
			{
				text = this.inputBoxTwo.Text;
			}
			else if (checkBox.Name == ConstantPool.StringTable.GetPhrase(42624))
			{
				text = this.outputBox.Text;
			}
			else
			{
				text = this.BScausg8uk.Text;
			}
			// Empty text is rejected before the recent-window list is checked. With both empty,
			// only the empty-text message appears.
			if (text == "")
			{
				MessageBox.Show(ConstantPool.StringTable.GetPhrase(42652));
				return;
			}
			if (AppResources.ThemeResources.RecentItems.Count == 0)
			{
				MessageBox.Show(ConstantPool.StringTable.GetPhrase(37110));
				return;
			}
			WindowManagement.WindowActivator.PasteToWindows(text, AppResources.ThemeResources.RecentItems);
		}

		/// <summary>
		/// Counts each character in column 1 of at most the first ten history rows, after removing
		/// phrase 2542. It then writes ten keys to RankLabel0..RankLabel9 in ascending count order,
		/// so RankLabel0 holds a least frequent key and RankLabel9 a most frequent one. Example
		/// with only digits left: rows "112" and "13" give 1→3, 2→1, 3→1 and zero for the other
		/// seven digits. Labels 0–6 get those seven digits, labels 7–8 get 2 and 3, and label 9
		/// gets 1.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ShowLetterFrequencies()
		{
			if (this.historyList.Items.Count > 0)
			{
				SortedDictionary<string, int> sortedDictionary = new SortedDictionary<string, int>();
				// Caps the scan at ten rows. Fewer rows lower the cap to the row count.
				int num = 10;
				if (this.historyList.Items.Count < 10)
				{
					num = this.historyList.Items.Count;
				}
				for (int i = 0; i < num; i++)
				{
					// Each scanned item needs at least two subitems, or SubItems[1] throws.
					string text = this.historyList.Items[i].SubItems[1].Text.Replace(ConstantPool.StringTable.GetPhrase(2542), "");
					for (int j = 0; j < text.Length; j++)
					{
						if (sortedDictionary.ContainsKey(text[j].ToString()))
						{
							sortedDictionary[text[j].ToString()]++;
						}
						else
						{
							sortedDictionary.Add(text[j].ToString(), 1);
						}
					}
				}
				// Adds every digit 0–9 with a count of zero if it was never seen. This guarantees
				// at least ten entries, so all ten labels are written.
				for (int i = 0; i < 10; i++)
				{
					if (!sortedDictionary.ContainsKey(i.ToString()))
					{
						sortedDictionary.Add(i.ToString(), 0);
					}
				}
				string[] array = new string[sortedDictionary.Count];
				int[] array2 = new int[sortedDictionary.Count];
				sortedDictionary.Values.CopyTo(array2, 0);
				sortedDictionary.Keys.CopyTo(array, 0);
				// Sorts the counts ascending and moves the keys with them. Array.Sort is not
				// stable, so keys with equal counts may land in any order.
				Array.Sort(array2, array);
				// Entries past index 9 match no case and are ignored, e.g. non-digit characters
				// that sort above the top ten.
				for (int i = 0; i < array2.Length; i++)
				{
					switch (i)
					{
					case 0:
						this.RankLabel0.Text = array[i].ToString();
						break;
					case 1:
						this.RankLabel1.Text = array[i].ToString();
						break;
					case 2:
						this.RankLabel2.Text = array[i].ToString();
						break;
					case 3:
						this.RankLabel3.Text = array[i].ToString();
						break;
					case 4:
						this.RankLabel4.Text = array[i].ToString();
						break;
					case 5:
						this.RankLabel5.Text = array[i].ToString();
						break;
					case 6:
						this.RankLabel6.Text = array[i].ToString();
						break;
					case 7:
						this.RankLabel7.Text = array[i].ToString();
						break;
					case 8:
						this.RankLabel8.Text = array[i].ToString();
						break;
					case 9:
						this.RankLabel9.Text = array[i].ToString();
						break;
					}
				}
			}
		}

		/// <summary>
		/// Compares every control in optionsGroup by Name. Each control there must be a CheckBox,
		/// because the foreach cast throws on anything else. The direct cast of the sender throws
		/// the same way.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnOptionChecked(object b, EventArgs c)
		{
			// When CheckAccess(true) refuses, neither the images nor selectedCheckText change.
			if (!CheckAccess(true))
			{
				return;
			}
			CheckBox checkBox = (CheckBox)b;
			foreach (CheckBox checkBox2 in this.optionsGroup.Controls)
			{
				if (checkBox.Name == checkBox2.Name)
				{
					checkBox2.BackgroundImage = IntelligentPlanning.Properties.Resources.OptionSelectedImage();
				}
				else
				{
					checkBox2.BackgroundImage = IntelligentPlanning.Properties.Resources.OptionNormalImage();
				}
			}
			// selectedCheckText is stored before dispatch, so it holds the new choice while the
			// report builder runs.
			this.selectedCheckText = checkBox.Text;
			this.DispatchSelection(checkBox.Text);
		}

		/// <summary>
		/// A null selection does nothing. Text that is not one of the sixteen phrases is looked up
		/// but matches nothing, so no builder runs. Matching uses the dictionary's default
		/// comparer, so it is exact and case-sensitive.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void DispatchSelection(string b)
		{
			string c = b;
			if (c != null)
			{
				if (DispatchCache.SelectionMap == null)
				{
					// Each phrase maps to its position, 0 through 15. If two phrases returned the
					// same text, the initializer's Add would throw ArgumentException.
					Dictionary<string, int> val = new Dictionary<string, int>(16)
					{
						{ ConstantPool.StringTable.GetPhrase(32756), 0 },
						{ ConstantPool.StringTable.GetPhrase(42676), 1 },
						{ ConstantPool.StringTable.GetPhrase(42688), 2 },
						{ ConstantPool.StringTable.GetPhrase(42700), 3 },
						{ ConstantPool.StringTable.GetPhrase(42712), 4 },
						{ ConstantPool.StringTable.GetPhrase(42724), 5 },
						{ ConstantPool.StringTable.GetPhrase(42736), 6 },
						{ ConstantPool.StringTable.GetPhrase(42748), 7 },
						{ ConstantPool.StringTable.GetPhrase(42760), 8 },
						{ ConstantPool.StringTable.GetPhrase(42772), 9 },
						{ ConstantPool.StringTable.GetPhrase(42784), 10 },
						{ ConstantPool.StringTable.GetPhrase(42796), 11 },
						{ ConstantPool.StringTable.GetPhrase(42808), 12 },
						{ ConstantPool.StringTable.GetPhrase(42820), 13 },
						{ ConstantPool.StringTable.GetPhrase(42832), 14 },
						{ ConstantPool.StringTable.GetPhrase(42844), 15 }
					};
					// The map is built on the first non-null call and reused from DispatchCache
					// afterwards.
					DispatchCache.SelectionMap = val;
				}
				int num;
				if (DispatchCache.SelectionMap.TryGetValue(c, out num))
				{
					// Indices follow the map's order, not the method names. Index 0 runs
					// BuildShortReport2, index 9 runs BuildShortReport, and 14 and 15 run the two
					// Show methods.
					switch (num)
					{
					case 0:
						BuildShortReport2();
						break;
					case 1:
						BuildBasicReport();
						break;
					case 2:
						BuildExtendedReport();
						break;
					case 3:
						BuildStandardReport();
						break;
					case 4:
						BuildDetailedReport();
						break;
					case 5:
						BuildSchedulePreview();
						break;
					case 6:
						BuildDetailedSchedule();
						break;
					case 7:
						BuildTimeSummary();
						break;
					case 8:
						BuildWeeklyGrid();
						break;
					case 9:
						BuildShortReport();
						break;
					case 10:
						BuildAssignmentReport();
						break;
					case 11:
						BuildResourceReport();
						break;
					case 12:
						BuildPlanDigest();
						break;
					case 13:
						BuildCompactDigest();
						break;
					case 14:
						ShowPrimaryReport();
						break;
					case 15:
						ShowSecondaryReport();
						break;
					}
				}
			}
		}

		/// <summary>
		/// Builds three sections of report lines from the history rows, separated by phrase 42868,
		/// and shows them in outputBox. Each section changes PlanName and Caption. The third also
		/// drops Span from 5 to 1.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void BuildBasicReport()
		{
			MainWindow.ReportOptions options = new MainWindow.ReportOptions();
			options.PlanName = ConstantPool.StringTable.GetPhrase(24820);
			options.Caption = ConstantPool.StringTable.GetPhrase(42856);
			options.Digits = 3;
			options.Span = 5;
			DataTable dataTable = Scheduling.AppHelper.ReadRows(this.historyList);
			// No rows means no output. outputBox is left as it was.
			if (dataTable.Rows.Count == 0 || options.PlanName == "")
			{
				return;
			}
			int num = 1;
			// lastKey is only seeded when it is empty and there are more than fifteen rows. It is
			// then set from the first column of row 15 and kept for later calls.
			if (this.lastKey == "" && dataTable.Rows.Count > 15)
			{
				this.lastKey = dataTable.Rows[15][0].ToString();
			}
			int num2 = 1;
			// Counts from the last row backward, so num is lastKey's 1-based distance from the
			// end. Example: with 20 rows and lastKey in row 15, num2 reaches 5 at i = 15, so num =
			// 5. If lastKey is not found, num stays 1.
			for (int i = dataTable.Rows.Count - 1; i > -1; i--)
			{
				if (this.lastKey == dataTable.Rows[i][0].ToString())
				{
					num = num2;
					break;
				}
				num2++;
			}
			// Argument order is start position, table, plan name, a phrase, digit count, caption,
			// and span.
			string text = BuildReportLines(num, dataTable, options.PlanName, ConstantPool.StringTable.GetPhrase(8778), options.Digits, options.Caption, options.Span);
			text += ConstantPool.StringTable.GetPhrase(42868);
			options.PlanName = ConstantPool.StringTable.GetPhrase(24682);
			options.Caption = ConstantPool.StringTable.GetPhrase(42976);
			text += BuildReportLines(num, dataTable, options.PlanName, ConstantPool.StringTable.GetPhrase(42988), options.Digits, options.Caption, options.Span);
			text += ConstantPool.StringTable.GetPhrase(42868);
			options.PlanName = ConstantPool.StringTable.GetPhrase(24748);
			options.Caption = ConstantPool.StringTable.GetPhrase(43002);
			options.Span = 1;
			text += BuildReportLines(num, dataTable, options.PlanName, ConstantPool.StringTable.GetPhrase(41222), options.Digits, options.Caption, options.Span);
			// Focusing and then selecting zero characters at TextLength puts the caret at the end.
			// ScrollToCaret then brings the last section into view.
			this.outputBox.Text = text;
			this.outputBox.Focus();
			this.outputBox.Select(this.outputBox.TextLength, 0);
			this.outputBox.ScrollToCaret();
		}

		/// <summary>
		/// Uses the same row loading and lastKey lookup as BuildBasicReport. Its calls pass literal
		/// digit and span values instead of the options fields.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void BuildShortReport2()
		{
			MainWindow.ReportOptions options = new MainWindow.ReportOptions();
			options.PlanName = ConstantPool.StringTable.GetPhrase(24820);
			options.Caption = ConstantPool.StringTable.GetPhrase(43018);
			options.Digits = 3;
			options.Span = 5;
			DataTable dataTable = Scheduling.AppHelper.ReadRows(this.historyList);
			if (dataTable.Rows.Count == 0 || options.PlanName == "")
			{
				return;
			}
			int num = 1;
			if (this.lastKey == "" && dataTable.Rows.Count > 15)
			{
				this.lastKey = dataTable.Rows[15][0].ToString();
			}
			int num2 = 1;
			for (int i = dataTable.Rows.Count - 1; i > -1; i--)
			{
				if (this.lastKey == dataTable.Rows[i][0].ToString())
				{
					num = num2;
					break;
				}
				num2++;
			}
			// The digit and last arguments here are the literals 2 and 56, not options.Digits and
			// options.Span.
			string text = BuildReportLines(num, dataTable, options.PlanName, ConstantPool.StringTable.GetPhrase(2638), 2, options.Caption, 56);
			text += ConstantPool.StringTable.GetPhrase(42868);
			options.PlanName = ConstantPool.StringTable.GetPhrase(24682);
			options.Caption = ConstantPool.StringTable.GetPhrase(43034);
			// The second section uses 2 digits and a last argument of 570.
			text += BuildReportLines(num, dataTable, options.PlanName, ConstantPool.StringTable.GetPhrase(2698), 2, options.Caption, 570);
			text += ConstantPool.StringTable.GetPhrase(42868);
			options.PlanName = ConstantPool.StringTable.GetPhrase(24748);
			options.Caption = ConstantPool.StringTable.GetPhrase(43050);
			options.Span = 1;
			// The third section passes a literal 5 as its last argument, so the Span of 1 set just
			// above does not reach this call.
			text += BuildReportLines(num, dataTable, options.PlanName, ConstantPool.StringTable.GetPhrase(8700), options.Digits, options.Caption, 5);
			this.outputBox.Text = text;
			this.outputBox.Focus();
			this.outputBox.Select(this.outputBox.TextLength, 0);
			this.outputBox.ScrollToCaret();
		}

		/// <summary>
		/// Builds four sections with last arguments 6, 2, 8 and 8, after the same row loading and
		/// lastKey lookup as BuildBasicReport.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void BuildExtendedReport()
		{
			MainWindow.ReportOptions options = new MainWindow.ReportOptions();
			options.PlanName = ConstantPool.StringTable.GetPhrase(24820);
			options.Caption = ConstantPool.StringTable.GetPhrase(43066);
			options.Digits = 3;
			options.Span = 5;
			DataTable dataTable = Scheduling.AppHelper.ReadRows(this.historyList);
			if (dataTable.Rows.Count == 0 || options.PlanName == "")
			{
				return;
			}
			int num = 1;
			if (this.lastKey == "" && dataTable.Rows.Count > 15)
			{
				this.lastKey = dataTable.Rows[15][0].ToString();
			}
			int num2 = 1;
			for (int i = dataTable.Rows.Count - 1; i > -1; i--)
			{
				if (this.lastKey == dataTable.Rows[i][0].ToString())
				{
					num = num2;
					break;
				}
				num2++;
			}
			string text = BuildReportLines(num, dataTable, options.PlanName, ConstantPool.StringTable.GetPhrase(26276), options.Digits, options.Caption, 6);
			text += ConstantPool.StringTable.GetPhrase(42868);
			options.PlanName = ConstantPool.StringTable.GetPhrase(24682);
			options.Caption = ConstantPool.StringTable.GetPhrase(43082);
			text += BuildReportLines(num, dataTable, options.PlanName, ConstantPool.StringTable.GetPhrase(41222), options.Digits, options.Caption, 2);
			text += ConstantPool.StringTable.GetPhrase(42868);
			options.PlanName = ConstantPool.StringTable.GetPhrase(24748);
			options.Caption = ConstantPool.StringTable.GetPhrase(43098);
			options.Span = 1;
			// The third and fourth sections share plan name 24748 but differ in caption and
			// phrase. The fourth also uses 2 digits instead of options.Digits.
			text += BuildReportLines(num, dataTable, options.PlanName, ConstantPool.StringTable.GetPhrase(4264), options.Digits, options.Caption, 8);
			text += ConstantPool.StringTable.GetPhrase(42868);
			options.PlanName = ConstantPool.StringTable.GetPhrase(24748);
			options.Caption = ConstantPool.StringTable.GetPhrase(43114);
			options.Span = 1;
			text += BuildReportLines(num, dataTable, options.PlanName, ConstantPool.StringTable.GetPhrase(4288), 2, options.Caption, 8);
			this.outputBox.Text = text;
			this.outputBox.Focus();
			this.outputBox.Select(this.outputBox.TextLength, 0);
			this.outputBox.ScrollToCaret();
		}

		/// <summary>
		/// Builds four sections with last arguments 5, 8, 8 and 8. Its fourth section uses plan
		/// name 24898 with 2 digits.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void BuildStandardReport()
		{
			MainWindow.ReportOptions options = new MainWindow.ReportOptions();
			options.PlanName = ConstantPool.StringTable.GetPhrase(24820);
			options.Caption = ConstantPool.StringTable.GetPhrase(43130);
			options.Digits = 3;
			options.Span = 5;
			DataTable dataTable = Scheduling.AppHelper.ReadRows(this.historyList);
			if (dataTable.Rows.Count == 0 || options.PlanName == "")
			{
				return;
			}
			int num = 1;
			if (this.lastKey == "" && dataTable.Rows.Count > 15)
			{
				this.lastKey = dataTable.Rows[15][0].ToString();
			}
			int num2 = 1;
			for (int i = dataTable.Rows.Count - 1; i > -1; i--)
			{
				if (this.lastKey == dataTable.Rows[i][0].ToString())
				{
					num = num2;
					break;
				}
				num2++;
			}
			string text = BuildReportLines(num, dataTable, options.PlanName, ConstantPool.StringTable.GetPhrase(8700), options.Digits, options.Caption, 5);
			text += ConstantPool.StringTable.GetPhrase(42868);
			options.PlanName = ConstantPool.StringTable.GetPhrase(24682);
			options.Caption = ConstantPool.StringTable.GetPhrase(43142);
			text += BuildReportLines(num, dataTable, options.PlanName, ConstantPool.StringTable.GetPhrase(2830), options.Digits, options.Caption, 8);
			text += ConstantPool.StringTable.GetPhrase(42868);
			options.PlanName = ConstantPool.StringTable.GetPhrase(24748);
			options.Caption = ConstantPool.StringTable.GetPhrase(43158);
			options.Span = 1;
			text += BuildReportLines(num, dataTable, options.PlanName, ConstantPool.StringTable.GetPhrase(2734), options.Digits, options.Caption, 8);
			text += ConstantPool.StringTable.GetPhrase(42868);
			options.PlanName = ConstantPool.StringTable.GetPhrase(24898);
			options.Caption = ConstantPool.StringTable.GetPhrase(43170);
			options.Span = 1;
			text += BuildReportLines(num, dataTable, options.PlanName, ConstantPool.StringTable.GetPhrase(4288), 2, options.Caption, 8);
			this.outputBox.Text = text;
			this.outputBox.Focus();
			this.outputBox.Select(this.outputBox.TextLength, 0);
			this.outputBox.ScrollToCaret();
		}

		/// <summary>
		/// Builds five sections, each with its own plan name and caption, and last arguments 4, 4,
		/// 3, 3 and 1. Row loading and the lastKey position search are the same as in
		/// BuildBasicReport.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void BuildDetailedReport()
		{
			MainWindow.ReportOptions options = new MainWindow.ReportOptions();
			options.PlanName = ConstantPool.StringTable.GetPhrase(24992);
			options.Caption = ConstantPool.StringTable.GetPhrase(43186);
			options.Digits = 3;
			options.Span = 5;
			DataTable dataTable = Scheduling.AppHelper.ReadRows(this.historyList);
			if (dataTable.Rows.Count == 0 || options.PlanName == "")
			{
				return;
			}
			int num = 1;
			if (this.lastKey == "" && dataTable.Rows.Count > 15)
			{
				this.lastKey = dataTable.Rows[15][0].ToString();
			}
			int num2 = 1;
			for (int i = dataTable.Rows.Count - 1; i > -1; i--)
			{
				if (this.lastKey == dataTable.Rows[i][0].ToString())
				{
					num = num2;
					break;
				}
				num2++;
			}
			string text = BuildReportLines(num, dataTable, options.PlanName, ConstantPool.StringTable.GetPhrase(26276), options.Digits, options.Caption, 4);
			text += ConstantPool.StringTable.GetPhrase(42868);
			options.PlanName = ConstantPool.StringTable.GetPhrase(25076);
			options.Caption = ConstantPool.StringTable.GetPhrase(43200);
			text += BuildReportLines(num, dataTable, options.PlanName, ConstantPool.StringTable.GetPhrase(26250), options.Digits, options.Caption, 4);
			text += ConstantPool.StringTable.GetPhrase(42868);
			options.PlanName = ConstantPool.StringTable.GetPhrase(25154);
			options.Caption = ConstantPool.StringTable.GetPhrase(43214);
			options.Span = 1;
			// The third and fifth sections both pass phrase 41222, and the fourth passes 41236.
			text += BuildReportLines(num, dataTable, options.PlanName, ConstantPool.StringTable.GetPhrase(41222), options.Digits, options.Caption, 3);
			text += ConstantPool.StringTable.GetPhrase(42868);
			options.PlanName = ConstantPool.StringTable.GetPhrase(25220);
			options.Caption = ConstantPool.StringTable.GetPhrase(43228);
			options.Span = 1;
			text += BuildReportLines(num, dataTable, options.PlanName, ConstantPool.StringTable.GetPhrase(41236), options.Digits, options.Caption, 3);
			text += ConstantPool.StringTable.GetPhrase(42868);
			options.PlanName = ConstantPool.StringTable.GetPhrase(25272);
			options.Caption = ConstantPool.StringTable.GetPhrase(43242);
			options.Span = 1;
			text += BuildReportLines(num, dataTable, options.PlanName, ConstantPool.StringTable.GetPhrase(41222), options.Digits, options.Caption, 1);
			this.outputBox.Text = text;
			this.outputBox.Focus();
			this.outputBox.Select(this.outputBox.TextLength, 0);
			this.outputBox.ScrollToCaret();
		}
	}
}
