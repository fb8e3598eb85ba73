using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace IntelligentPlanning.Tests
{
	public class ReportTests
	{
		private static string P(int id) { return ConstantPool.StringTable.GetPhrase(id); }

		private static string Key(int n) { return "20240101" + n.ToString("000"); }

		/// <summary>
		/// Draws, oldest first, taken in by RefreshData as fetched draws are; issues 001, 002, ...
		/// The account refresh it queues per draw is held back, so the thread pool stays free.
		/// </summary>
		private static void Draws(params string[] numbers)
		{
			// Numbered 001 upward from the oldest, then reversed, so the list handed to
			// RefreshData starts with the newest issue.
			List<string> lines = numbers.Select((d, i) => Key(i + 1) + P(31634) + d).Reverse().ToList();
			bool refresh = Driver.Get<bool>("autoRefresh");
			Driver.Set("autoRefresh", false);
			// Emptied first so draws left by an earlier test do not mix with these.
			Driver.Ui(() => Driver.Get<ListView>("historyList").Items.Clear());
			Driver.Call("RefreshData", lines, null);
			// Put back as found, so later tests see the setting they started with.
			Driver.Set("autoRefresh", refresh);
		}

		private static string[] TwentyDraws()
		{
			// Digit j of draw i is (3i + 7j + ij) % 10, so draw 1 is 3,1,9,7,5.
			return Enumerable.Range(1, 20).Select(i => string.Join(",", Enumerable.Range(0, 5).Select(j => (i * 3 + j * 7 + i * j) % 10))).ToArray();
		}

		private static void Press(string name)
		{
			Driver.Ui(() =>
			{
				Control box = Driver.Get<Control>("mainPanel").Controls.Find(name, true)[0];
				// OnClick is protected, so reflection raises the click as a user would. The first
				// control found under that name must be a CheckBox.
				typeof(CheckBox).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { EventArgs.Empty });
			});
		}

		private static string Unit(string draw, params int[] fields)
		{
			// Joins the chosen fields, so Unit("3,1,9,7,5", 3, 4) gives "75".
			return string.Concat(fields.Select(f => draw.Split(',')[f]));
		}

		[Fact]
		public void ReportBoxWritesItsReportAfterTheLoginCheck()
		{
			Driver.EnsureLoggedIn();
			string[] draws = TwentyDraws();
			Draws(draws);
			Driver.Set("lastKey", "");
			Driver.Text("outputBox", "old");
			Account.LoginStatus = false;
			Press(P(42844));
			// Logged back in before the asserts, so a failed assert cannot leave later tests
			// logged out.
			Account.LoginStatus = true;
			Assert.Equal("请先登录", Driver.LastMessage());
			Assert.Equal("old", Driver.Get<TextBox>("outputBox").Text);
			Press(P(42844));
			// Windows start after row 15 (issue 005); one draw each, all ten digits kept, so every
			// draw hits; the newest 8 lines stay, the last one waiting for issue 021.
			string head = P(40976) + P(44050) + P(9390) + P(14766) + "0123456789" + P(14772);
			List<string> expected = Enumerable.Range(14, 7).Select(n => n.ToString("000") + P(248) + n.ToString("000") + head + P(3052) + n.ToString("000") + P(41000) + Unit(draws[n - 1], 3, 4) + P(44134)).ToList();
			expected.Add("021" + P(248) + "021" + head + P(44158) + "1" + P(14772));
			string[] sections = Driver.Get<TextBox>("outputBox").Text.Split(new[] { P(42868) }, StringSplitOptions.None);
			Assert.Equal(3, sections.Length);
			Assert.Equal(string.Join(P(3984), expected), sections[0]);
		}

		[Fact]
		public void PlanTypeChoiceChecksThePlanFromTheStartIssue()
		{
			Driver.EnsureLoggedIn();
			string[] draws = TwentyDraws();
			Draws(draws);
			Driver.Text("BScausg8uk", "old");
			Driver.Text("baseBox", "");
			ComboBox type = Driver.Get<ComboBox>("cbPlanFileType");
			// Flipping the index makes the change event fire whatever the index was.
			Driver.Ui(() => type.SelectedIndex = type.SelectedIndex == 0 ? 1 : 0);
			// With baseBox empty, the switch leaves the plan box untouched.
			Assert.Equal("old", Driver.Get<TextBox>("BScausg8uk").Text);
			foreach (var input in new[] { "baseBox:P1", "prefixBox:V1", "codeBox:hit", "altCodeBox:miss", "noteBox:wait", "spanBox:3", "stepBox:10", "startBox:" + Key(17) })
				Driver.Text(input.Split(':')[0], input.Split(':')[1]);
			Driver.Ui(() => Driver.Get<ComboBox>("cycleCombo").SelectedIndex = 0);
			Driver.Ui(() => type.SelectedIndex = type.SelectedIndex == 0 ? 1 : 0);
			string head = P(40976) + "V1" + P(2330) + P(8700) + P(40984) + "0123456789";
			string expected = "";
			// Lines begin after the start issue 017, and each spans three issues.
			for (int n = 18; n <= 20; n++)
				expected += n.ToString("000") + P(248) + (n + 2).ToString("000") + head + P(40992) + n.ToString("000") + P(41000) + Unit(draws[n - 1], 0, 1, 2, 3, 4) + P(2330) + "hit" + P(3984);
			expected += "021" + P(248) + "023" + head + P(41022) + "wait" + P(14766) + "1" + P(41032);
			expected += P(41042) + "3" + P(41058) + "3" + P(41072) + "0" + P(41084) + "100" + P(41102);
			Assert.Equal(expected, Driver.Get<TextBox>("BScausg8uk").Text);
			// From the newest issue not one step can be placed: no steps, and a rate of 0.
			Driver.Text("startBox", Key(20));
			Driver.Ui(() => type.SelectedIndex = type.SelectedIndex == 0 ? 1 : 0);
			expected = "021" + P(248) + "023" + head + P(41022) + "wait" + P(14766) + "1" + P(41032) + P(41042) + "0" + P(41058) + "0" + P(41072) + "0" + P(41084) + "0" + P(41102);
			Assert.Equal(expected, Driver.Get<TextBox>("BScausg8uk").Text);
		}

		[Fact]
		public void ChoicesRefillTheBoxesBelowThem()
		{
			Driver.Ui(() => Driver.Get<ComboBox>("majorBox").SelectedIndex = 1);
			Assert.Equal(new[] { 7966, 2638, 4264, 8010, 2650, 4276 }.Select(P), Driver.Get<ComboBox>("minorBox").Items.Cast<string>());
			Assert.Equal(P(7966), Driver.Get<ComboBox>("minorBox").Text);
			Assert.Equal(P(8968), Driver.Get<ComboBox>("detailBox").Text);
			Driver.Ui(() => Driver.Get<ComboBox>("levelBox").SelectedIndex = 1);
			Assert.Equal(9, Driver.Get<ComboBox>("gradeBox").Items.Count);
			Assert.Equal(P(14216), Driver.Get<ComboBox>("gradeBox").Text);
			// Moving away and back makes the refill run even if section 0 was already chosen.
			Driver.Ui(() => Driver.Get<ComboBox>("sectionBox").SelectedIndex = 2);
			Driver.Ui(() => Driver.Get<ComboBox>("sectionBox").SelectedIndex = 0);
			Assert.Equal(new[] { 41250, 41260, 41270, 41280, 41290, 41300, 41310 }.Select(P), Driver.Get<ComboBox>("sectionItemBox").Items.Cast<string>());
			Assert.Equal(P(41270), Driver.Get<ComboBox>("sectionItemBox").Text);
		}

		[Fact]
		public void NewDrawsRankTheDigitsOfTheNewestTen()
		{
			// Newest ten draws: 7 never, 3 once, 9 twice ... 4 fourteen times; older draws of 7s do not count.
			string digits = "3" + "99" + "000" + "5555" + "11111" + "888888" + "2222222" + "66666666" + new string('4', 14);
			List<string> draws = Enumerable.Repeat("7,7,7,7,7", 5).ToList();
			for (int i = 0; i < 50; i += 5)
				draws.Add(string.Join(",", digits.Substring(i, 5).ToCharArray()));
			Draws(draws.ToArray());
			// Labels run from least to most frequent, so 7, absent from the newest ten, leads and
			// 4 ends.
			Assert.Equal("7390518264", string.Concat(Enumerable.Range(0, 10).Select(i => Driver.Get<Label>("RankLabel" + i).Text)));
		}

		[Fact]
		public void CopyTakesTheBoxTextAndSendingStopsAtItsChecks()
		{
			Driver.Text("inputBoxOne", "12 34");
			Driver.Text("inputBoxTwo", "");
			Driver.Text("BScausg8uk", "56 78");
			Press(P(42484));
			Assert.Equal("12 34", Driver.Ui(() => Clipboard.GetText()));
			Assert.Equal(P(42472), Driver.LastMessage());
			Press("copyCheckText");
			Assert.Equal("56 78", Driver.Ui(() => Clipboard.GetText()));
			Press(P(42592));
			Assert.Equal(P(42652), Driver.LastMessage());
			// No target windows are listed, so nothing is pasted.
			Press(P(42560));
			Assert.Equal(P(37110), Driver.LastMessage());
		}

		[Fact]
		public void ReportLinesHitMissAndWait()
		{
			// Plan q24820 on the last two fields keeps nine digits, dropping (field3 + field4 + 9) % 10.
			DataTable rows = new DataTable();
			rows.Columns.Add("Issue");
			rows.Columns.Add("Numbers");
			string[] draws = { "1,2,3,4,5", "0,0,0,8,1", "0,0,0,2,3", "0,0,0,4,0", "0,0,0,1,4", "0,0,0,4,4" };
			// Rows go in newest first.
			for (int i = draws.Length; i >= 1; i--)
				rows.Rows.Add(Key(i), draws[i - 1]);
			// Draw 1 drops (4+5+9)%10 = 8. Issue 002's 81 holds that 8, and the line first hits at
			// 003 with 23. Draw 3 drops 4, which each of 004-006 holds. Draw 6 drops 7 and waits
			// at 007.
			string text = (string)Driver.Call("BuildReportLines", 1, rows, P(24820), P(2638), 3, "C", 9);
			string head = P(40976) + "C" + P(9390) + P(14766);
			Assert.Equal(new[]
			{
				"002" + P(248) + "004" + head + "012345679" + P(14772) + P(3052) + "003" + P(41000) + "23" + P(44134),
				"004" + P(248) + "006" + head + "012356789" + P(14772) + P(3052) + "006" + P(41000) + "44" + P(44146),
				"007" + P(248) + "009" + head + "012345689" + P(14772) + P(44158) + "1" + P(14772)
			}, text.Split(new[] { P(3984) }, StringSplitOptions.None));
		}
	}
}
