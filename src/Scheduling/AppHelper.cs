using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using ConstantPool;
using AppResources;
namespace Scheduling
{
    /// <summary>
    /// Start-up styling, small UI helpers, the digit codes of the two number filters and the
    /// plan steps of the history reports.
    /// </summary>
    public static class AppHelper
    {
        public static void StyleCheckBoxes(List<CheckBox> boxes)
        {
            foreach (CheckBox box in boxes)
            {
                box.Appearance = Appearance.Button;
                box.FlatStyle = FlatStyle.Flat;
                box.FlatAppearance.CheckedBackColor = ThemeResources.SelectionColor;
                box.TextAlign = ContentAlignment.MiddleCenter;
                box.Cursor = Cursors.Hand;
            }
        }
        public static void StyleOptionChecks(List<CheckBox> boxes)
        {
            foreach (CheckBox box in boxes)
            {
                box.ForeColor = ThemeResources.AccentColor;
                box.Cursor = Cursors.Hand;
            }
        }
        public static void StyleLabels(List<Label> labels)
        {
            foreach (Label label in labels)
            {
                label.BackColor = Color.Transparent;
                label.ForeColor = ThemeResources.PrimaryColor;
            }
        }
        public static void SetupBrowsers(List<WebBrowser> browsers)
        {
            foreach (WebBrowser browser in browsers)
                browser.ScriptErrorsSuppressed = true;
        }
        public static void StyleComboBoxes(List<ComboBox> combos, int visibleItems)
        {
            foreach (ComboBox combo in combos)
            {
                combo.DropDownStyle = ComboBoxStyle.DropDownList;
                combo.MaxDropDownItems = visibleItems;
            }
        }
        public static void FillNumberRange(ComboBox combo, int from, int to, int step)
        {
            combo.Items.Clear();
            for (int i = from; i <= to; i += step)
                combo.Items.Add(i.ToString());
        }
        /// <summary>The program's folder, ending with a directory separator.</summary>
        public static string GetAppDirectory()
        {
            return AppDomain.CurrentDomain.BaseDirectory;
        }
        /// <summary>Stores a remote feature flag under HKCU\Software\IntelligentPlanning\Features.</summary>
        public static void SetFeatureFlag(string name, bool value)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey("Software\\IntelligentPlanning\\Features"))
                key.SetValue(name, value.ToString());
        }
        public static void OpenLink(string url)
        {
            Process.Start(url);
        }
        public static void Alert(string message, string title)
        {
            MessageBox.Show(message, title);
        }
        /// <summary>Lower-case hex MD5 of the UTF-8 bytes.</summary>
        public static string CreateMD5(string text)
        {
            using (MD5 md5 = MD5.Create())
                return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(text)).Select(b => b.ToString("x2")));
        }
        /// <summary>wins as a percentage of total, e.g. Rate(2, 3, "%") is "66.67%"; "0" + suffix when total is 0.</summary>
        public static string Rate(int wins, int total, string suffix)
        {
            return (total == 0 ? 0 : Math.Round(wins * 100.0 / total, 2)).ToString("0.##") + suffix;
        }
        /// <summary>
        /// Gives a virtual-mode grid its new row count and redraws it. toTop shows the first row,
        /// otherwise the last (newest) row is scrolled into view.
        /// </summary>
        public static void InitChart(DataGridView grid, int rowCount, bool toTop)
        {
            grid.RowCount = rowCount;
            if (rowCount > 0)
                grid.FirstDisplayedScrollingRowIndex = toTop ? 0 : rowCount - 1;
            grid.Invalidate();
        }
        /// <summary>Splits text on the line-break phrase it was joined with, dropping empty lines.</summary>
        public static List<string> SplitLines(string text)
        {
            return text.Split(new string[] { StringTable.GetPhrase(3984) }, StringSplitOptions.RemoveEmptyEntries).ToList();
        }

        #region Number filters: codes per digit ("0" to "9") and per number ("00" to "999")
        public static string GetRoadDigit(string digit) { return (int.Parse(digit) % 3).ToString(); }
        public static string GetSizeDigit(string digit) { return int.Parse(digit) >= 5 ? "大" : "小"; }
        public static string GetParityDigit(string digit) { return int.Parse(digit) % 2 == 1 ? "奇" : "偶"; }
        public static string GetPrimeDigit(string digit) { return "12357".Contains(digit) ? "质" : "合"; }
        /// <summary>Small 0-2, middle 3-6, big 7-9.</summary>
        public static string SecondSetDigitCode(string digit) { int d = int.Parse(digit); return d <= 2 ? "小" : d <= 6 ? "中" : "大"; }
        /// <summary>Two codes a digit (four options for two digits), here odd or even.</summary>
        public static string ThirdSetDigitCode(string digit) { return GetParityDigit(digit); }
        /// <summary>Two codes a digit, here prime or composite.</summary>
        public static string FourthSetDigitCode(string digit) { return GetPrimeDigit(digit); }
        public static int GetMaxDigit(string number) { return number.Max() - '0'; }
        public static int GetMinDigit(string number) { return number.Min() - '0'; }
        public static int GetDigitSum(string number) { return number.Sum(c => c - '0'); }
        public static int GetSumTail(string number) { return GetDigitSum(number) % 10; }
        /// <summary>Parity of the whole number.</summary>
        public static string EleventhSetCode(string number) { return int.Parse(number) % 2 == 1 ? "奇" : "偶"; }
        public static string PrepareNumber(string number) { return number.Trim(); }
        public static int ConvertNumber(string number) { return int.Parse(number); }
        /// <summary>"0" for 00-49, "1" for 50-99.</summary>
        public static string NumberCategory(int number) { return number >= 50 ? "1" : "0"; }
        /// <summary>Run of consecutive distinct digits: "2" for a straight such as 123 or 321, "1" when two are consecutive (124, 112), else "0".</summary>
        public static string GetGroupKey(string number)
        {
            List<int> d = number.Select(c => c - '0').Distinct().OrderBy(x => x).ToList();
            int pairs = 0;
            for (int i = 1; i < d.Count; i++)
                if (d[i] - d[i - 1] == 1) pairs++;
            return pairs.ToString();
        }
        /// <summary>Number of distinct digits: 1 triple, 2 pair, 3 all different.</summary>
        public static int GetGroupType(string distinctDigits) { return distinctDigits.Length; }
        #endregion

        #region History reports
        /// <summary>Rows in list order (newest draw first): column 0 the issue, column 1 the draw numbers.</summary>
        public static DataTable ReadRows(ListView list)
        {
            DataTable table = new DataTable();
            table.Columns.Add("Issue");
            table.Columns.Add("Numbers");
            foreach (ListViewItem item in list.Items)
                table.Rows.Add(item.Text, item.SubItems[1].Text);
            return table;
        }
        // Draw positions (0 = first of the five comma fields) a play covers, as in
        // PredictionHelper.MatchesWager: "=" entries match the play name exactly, the others as a
        // part of it. A play matching none covers every field.
        static readonly string[] Places = ("=2638:34 =2650:01 =2662:0123 =2674:1234 =2686:01234 =2698:234 =2710:123 =2722:012 " +
            "=2734:234 =2746:123 =2758:012 =2780:234 =2794:123 =2808:012 =2830:34 =2842:01 =2870:234 =2882:123 =2894:012 " +
            "=2992:234 =3004:34 =3016:123 =3028:012 =3040:01 2572:4 2580:2 2588:1 2596:3 2604:0 " +
            "2920:34 2928:234 2936:1234 2944:01 2952:012 2960:123 2968:0123 2976:01234").Split(' ');
        static string[] Pick(string drawNumbers, string conditionType)
        {
            string[] fields = drawNumbers.Split(',');
            string at = "01234";
            foreach (string place in Places)
            {
                string[] kv = place.TrimStart('=').Split(':');
                string name = StringTable.GetPhrase(int.Parse(kv[0]));
                if (place[0] == '=' ? conditionType == name : conditionType.IndexOf(name) > -1)
                {
                    at = kv[1];
                    break;
                }
            }
            return at.Where(c => c - '0' < fields.Length).Select(c => fields[c - '0']).ToArray();
        }
        // Plays whose name holds phrase 2624 take a list of whole numbers, as BuildReportLines
        // counts them; the others take a string of digits.
        static bool IsList(string conditionType)
        {
            return conditionType.IndexOf(StringTable.GetPhrase(2624)) > -1;
        }
        /// <summary>
        /// The plan's order of elimination after a draw: the ten digits, or for a list play every
        /// number as wide as the play, starting at the drawn value shifted by the plan name's
        /// character sum.
        /// </summary>
        public static string BuildCandidate(string betType, string drawNumbers, string conditionType)
        {
            string drawn = string.Concat(Pick(drawNumbers, conditionType));
            bool list = IsList(conditionType);
            int size = list ? (int)Math.Pow(10, drawn.Length) : 10;
            int start = ((list ? int.Parse(drawn) : GetDigitSum(drawn)) + betType.Sum(c => (int)c)) % size;
            return string.Join(list ? " " : "", Enumerable.Range(0, size).Select(i => ((start + i) % size).ToString().PadLeft(list ? drawn.Length : 1, '0')));
        }
        /// <summary>Reverse selection: drops the candidate's leading entries and keeps the last count of them, sorted.</summary>
        public static string ApplyReverse(string candidate, string conditionType, int count)
        {
            bool list = IsList(conditionType);
            List<string> all = list ? candidate.Split(' ').ToList() : candidate.Select(c => c.ToString()).ToList();
            List<string> kept = all.Skip(Math.Max(0, all.Count - count)).ToList();
            kept.Sort(string.CompareOrdinal);
            return string.Join(list ? " " : "", kept);
        }
        /// <summary>A list play hits when the drawn number is in the list, a digit play when every drawn digit is.</summary>
        public static bool IsWithin(string drawNumbers, string candidate, string conditionType)
        {
            string[] drawn = Pick(drawNumbers, conditionType);
            if (IsList(conditionType))
                return (" " + candidate + " ").IndexOf(" " + string.Concat(drawn) + " ") > -1;
            return drawn.All(d => candidate.IndexOf(d) > -1);
        }
        /// <summary>The drawn numbers of the play's positions, e.g. "45" for the last two of "1,2,3,4,5".</summary>
        public static string FormatUnit(string drawNumbers, string conditionType)
        {
            return string.Concat(Pick(drawNumbers, conditionType));
        }
        #endregion
    }
}
