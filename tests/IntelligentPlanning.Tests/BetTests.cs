using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace IntelligentPlanning.Tests
{
	/// <summary>Bets as bob, so alice's account stays as the other tests expect it; alice again after each test.</summary>
	public class BetTests : IDisposable
	{
		/// <summary>
		/// Counter behind NewTarget, so each test gets target names no other test uses. Interlocked
		/// keeps them distinct if tests run at once.
		/// </summary>
		private static int targets;

		private static string Ph(int id) { return ConstantPool.StringTable.GetPhrase(id); }

		private static void Ini(string section, string key, string value)
		{
			Driver.Ui(() => Driver.Get<IniFile>("IniReader").Writue(section, key, value));
		}

		private static string Log() { return Driver.Get<TextBox>("logBox").Text; }

		/// <summary>Feeds the draw of the issue the window expects next, as the draw path does.</summary>
		private static void Feed()
		{
			string issue = Driver.Get<string>("IssueNumber");
			Driver.Call("RefreshData", new List<string> { (issue == "" ? "20240101001" : issue) + Ph(31634) + "1,2,3,4,5" }, global::ConfigurationStatus.LotteryType.CQSSC);
		}

		/// <summary>Decides one bet on a fresh draw as ProcessQueue does; returns the lines it wrote.</summary>
		private static string Bet(string ruleType, string rule, string numbers, string target, int multiplier, bool feed = true)
		{
			if (feed)
				Feed();
			// Only text appended after this length counts as this bet's output.
			int before = Log().Length;
			Driver.Call("AllocateQueueNumber", ruleType, Ph(7884), rule, numbers, target, target, multiplier);
			// The outcome of the wait is not checked here. The caller's assertions on the returned
			// text decide.
			Driver.WaitFor(() => Log().Length > before, 3000);
			return Log().Substring(before);
		}

		private static string Placed(string target, object stake)
		{
			// The log line of a placed bet is: issue, target, phrase 46036, stake, phrase 46226. A
			// refused bet ends with phrase 46172 instead of 46226.
			return Driver.Get<string>("IssueNumber") + target + Ph(46036) + stake + Ph(46226);
		}

		private static string NewTarget()
		{
			// Each target has its own ini keys, so one test's settings and stake sequence do not
			// carry over into another.
			string target = "bet" + Interlocked.Increment(ref targets);
			Ini(Ph(26826), target, "1,3,5");
			Ini("包点", target, "1,3,5");
			// This 99 is the number StakeFollowsTheRule's 包点 case expects in its output line.
			Ini("包点", target + "固定倍率", "99");
			Ini("参考位置", target + "参考位置", "head|a,3,1,2|a,7,1,3|a,9,1,1");
			return target;
		}

		public BetTests()
		{
			// Every test starts as bob with the stake and limit boxes empty. Only
			// BalanceLimitStopsBetting fills one, and it empties it again.
			Assert.True(Driver.LogIn("bob", "bob123"));
			Driver.Text("stakeBox", "");
			Driver.Text("limitBox", "");
		}

		public void Dispose()
		{
			Assert.True(Driver.LogIn("alice", "alice123"));
		}

		private static void OpenTab(int phrase)
		{
			Driver.Ui(() =>
			{
				foreach (Button button in Driver.Get<FlowLayoutPanel>("tabButtonsGroup").Controls)
					if (button.Text == Ph(phrase))
						typeof(Button).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(button, new object[] { EventArgs.Empty });
			});
		}

		private static string[] Controls()
		{
			return Driver.Ui(() => new[] { Driver.Get<ComboBox>("modeBox").Text, Driver.Get<TextBox>("numbersBox").Text, Driver.Get<NumericUpDown>("stepNumeric").Value.ToString() });
		}

		private static void Settings(string mode, string numbers, int step)
		{
			Driver.Text("modeBox", mode);
			Driver.Text("numbersBox", numbers);
			Driver.Ui(() => Driver.Get<NumericUpDown>("stepNumeric").Value = step);
		}

		private static ConfigurationStatus.BetType Type(string name)
		{
			return Driver.Ui(() => Driver.Get<Dictionary<string, ConfigurationStatus.BetType>>("betTypes")[name]);
		}

		[Fact]
		public void TabsKeepTheirOwnSettings()
		{
			int errors = Driver.Errors.Count;
			// Removes the stored settings of tab 8746 so it opens with its defaults. Passing false
			// avoids an exception when the key is absent.
			Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree(@"Software\IntelligentPlanning\" + Ph(8746), false);
			// The selected form's caption and currentTab must agree before any tab is switched.
			Assert.Equal(Driver.Ui(() => ((Form)Driver.Get<MdiTabControl.TabControl>("tabControl").SelectedForm).Text), Driver.Get<string>("currentTab"));
			OpenTab(8700);
			Settings("指定数字", "1,2", 3);
			OpenTab(8746);
			Assert.Equal(Ph(8746), Driver.Get<string>("currentTab"));
			// A newly opened tab shows phrase 26838 as its mode, not the mode set on the other
			// tab.
			Assert.Equal(Ph(26838), Controls()[0]);
			Settings("间隔数字", "5", 2);
			OpenTab(8700);
			Assert.Equal(new[] { "指定数字", "1,2", "3" }, Controls());
			OpenTab(8746);
			Assert.Equal(new[] { "间隔数字", "5", "2" }, Controls());
			// Dialogs shown while closing are answered Yes. The finally restores OK for the other
			// tests.
			Driver.Answer = DialogResult.Yes;
			try
			{
				Driver.Click("closeTabButton");
				// Closing a tab removes its entry from betTypes.
				Assert.False(Driver.Ui(() => Driver.Get<Dictionary<string, ConfigurationStatus.BetType>>("betTypes").ContainsKey(Ph(8746))));
				Assert.Equal(Driver.Ui(() => ((Form)Driver.Get<MdiTabControl.TabControl>("tabControl").SelectedForm).Text), Driver.Get<string>("currentTab"));
				// Closing every tab, the last one too.
				while (Driver.Ui(() => Driver.Get<MdiTabControl.TabControl>("tabControl").SelectedForm != null))
					Driver.Click("closeTabButton");
			}
			finally { Driver.Answer = DialogResult.OK; }
			// Closing every tab, the last one included, must record no errors. Reopening 8700 must
			// then bring back the settings it had before.
			Assert.Equal(errors, Driver.Errors.Count);
			OpenTab(8700);
			Assert.Equal(new[] { "指定数字", "1,2", "3" }, Controls());
		}

		[Fact]
		public void StartRunsTheChecksAndStopResetsTheCounters()
		{
			OpenTab(8766);
			Settings("间隔数字", "2", 1);
			// With LoginStatus false, the click only asks for a login. It is set back at once so
			// the rest of the test runs logged in.
			Account.LoginStatus = false;
			Driver.Click("autoRunButton");
			Account.LoginStatus = true;
			Assert.Equal("请先登录", Driver.LastMessage());
			// Logged in, but with no ini entry for this tab yet, the click stops at the message of
			// phrase 46412.
			Driver.Click("autoRunButton");
			Assert.Equal(Ph(46412), Driver.LastMessage());
			Ini(Ph(26826), Ph(8766), "1,3,5");
			// With the setting in place the click reaches ToggleBetting, whose start test looks for
			// phrase 15384 in the caption; the placeholder caption lacks it, so it asks to stop.
			Driver.Click("autoRunButton");
			Assert.Equal(Ph(46524) + Ph(8766) + Ph(46496), Driver.LastMessage());
			Assert.False(Type(Ph(8766)).AutoRun);
			// A caption carrying that phrase starts, as the real caption does.
			Driver.Text("autoRunButton", Ph(15384));
			Driver.Click("autoRunButton");
			ConfigurationStatus.BetType bt = Type(Ph(8766));
			Assert.True(bt.AutoRun);
			// Starting copies the tab into its BetType: PlayMode gets the ini section, BetCate the
			// mode, GS the numbers, and BetNum the step.
			Assert.Equal(new object[] { Ph(26826), "间隔数字", "2", 1 }, new object[] { bt.PlayMode, bt.BetCate, bt.GS, bt.BetNum });
			Assert.Equal(Ph(44172), Driver.Get<Button>("autoRunButton").Text);
			// Another tab's numbers are its own and can be typed; the running tab's stay locked.
			Func<object[]> numbers = () => Driver.Ui(() => new object[] { Driver.Get<TextBox>("numbersBox").Text, Driver.Get<TextBox>("numbersBox").Enabled });
			OpenTab(8724);
			Assert.Equal(new object[] { "", true }, numbers());
			OpenTab(8766);
			Assert.Equal(new object[] { "2", false }, numbers());
			// The counter is set to a nonzero value first, so the 0 read after stopping shows that
			// stop resets it.
			Driver.Call("SetSecondaryCounter", Ph(8766), 2);
			Driver.Click("autoRunButton");
			Assert.False(bt.AutoRun);
			Assert.Equal(0, (int)Driver.Call("GetSecondaryCounter", Ph(8766)));
			Assert.Equal(Ph(44188), Driver.Get<Button>("autoRunButton").Text);
		}

		[Fact]
		public void RunningBetTypeBetsOnEachNewIssueUntilStopped()
		{
			OpenTab(8778);
			Settings("间隔数字", "2,3", 1);
			Ini(Ph(26826), Ph(8778), "1,3,5");
			// The click starts betting only when the caption holds phrase 15384.
			Driver.Text("autoRunButton", Ph(15384));
			Driver.Click("autoRunButton");
			try
			{
				Feed();
				string line = Placed(Ph(8778), 2);
				Assert.True(Driver.WaitFor(() => Log().Contains(line)), Log());
				Assert.True(Driver.WaitFor(() =>
				{
					foreach (ListViewItem item in Driver.Get<ListView>("liveList").Items)
						if (item.SubItems[2].Text == Ph(8778) && item.SubItems[4].Text == "1,3,5" && item.SubItems[5].Text == "2")
							return true;
					return false;
				}));
			}
			finally { Driver.Click("stopButton"); }
			Assert.False(Type(Ph(8778)).AutoRun);
			// Stopping must also empty autoRunQueue, so no queued bet is placed afterwards.
			Assert.Equal(0, Driver.Ui(() => Driver.Get<Queue<Payloads.PublicationRecord>>("autoRunQueue").Count));
			Assert.Equal(Ph(44188), Driver.Get<Button>("autoRunButton").Text);
		}

		// Stakes of successive issues, each drawn a miss; a word instead of a stake is a line that bets nothing.
		[Theory]
		[InlineData(26826, "间隔数字", "2,5,9", "4,10,18,4")]
		[InlineData(26826, "参考规则", "", "6,14,18,6")]
		[InlineData(26826, "指定数字", "2,5", "下注开奖玩法和开奖不一致")]
		[InlineData(0, "间隔数字", "", "限定开奖:99-我方:")]
		public void StakeFollowsTheRule(int ruleType, string rule, string numbers, string expected)
		{
			// Each step is a miss on the same draw. For 2,5,9 with multiplier 2 the stakes are 4,
			// 10, 18, then back to 4. The 参考规则 stakes 6, 14, 18 are 3, 7 and 9 from the reference
			// positions NewTarget writes, times 2.
			string target = NewTarget();
			Feed();
			foreach (string step in expected.Split(','))
			{
				// A ruleType of 0 selects the 包点 section instead of a phrase.
				string lines = Bet(ruleType == 0 ? "包点" : Ph(ruleType), rule, numbers, target, 2);
				int stake;
				if (int.TryParse(step, out stake))
					Assert.Contains(Placed(target, stake), lines);
				else
					Assert.True(lines.Contains(step) && !lines.Contains(Ph(46036)), lines);
			}
		}

		[Fact]
		public void ConsecutiveIssuesMoveTheStakeOnWhereTheWholeIssueIsCounted()
		{
			// This platform counts the issue whole, so the draws are given short issues.
			Assert.True(Driver.LogIn("bob", "bob123", 22326));
			string target = NewTarget();
			Driver.Ui(() => Driver.Get<ListView>("historyList").Items.Clear());
			Driver.Set("IssueNumber", "1000001");
			// A gap between issues would start again at the first stake.
			Driver.Ui(() => Driver.Get<CheckBox>("defaultBetCheckBox").Checked = true);
			try
			{
				// Every bet misses, so the stake moves along 2, 5, 9 times the multiplier 2.
				foreach (int stake in new[] { 4, 10, 18 })
				{
					string lines = Bet(Ph(26826), "间隔数字", "2,5,9", target, 2);
					Assert.Contains(Placed(target, stake), lines);
				}
			}
			finally { Driver.Ui(() => Driver.Get<CheckBox>("defaultBetCheckBox").Checked = false); }
		}

		[Fact]
		public void PlaySetupThatBeginsWithItsReferenceTakesItsBall()
		{
			// The draw 1,2,3,4,5 read at ball 3 gives 3, so the play list's fourth element is bet.
			string target = "字母龙虎" + NewTarget();
			Ini(Ph(45996), target, "a|b|c|d|e");
			Ini(Ph(45996), target + "玩法设置", "女郎字母参考");
			string lines = Bet(Ph(45996), "", "", target, 2);
			Assert.Contains(Placed(target, 2) + "d", lines);
		}

		[Fact]
		public void PositionWagerOnTheMiddleThreeReadsOneSegmentEach()
		{
			string play = Ph(2906) + Ph(2960);
			int messages = Driver.Messages.Count;
			// The middle three of 1,2,3,4,5 are 2, 3 and 4, so 2*3*4 matches and 2*4*4 does not.
			Assert.True(Driver.Ui(() => LotteryTools.PredictionHelper.MatchesWager("1,2,3,4,5", "2*3*4" + Ph(2914), play, 0)));
			Assert.False(Driver.Ui(() => LotteryTools.PredictionHelper.MatchesWager("1,2,3,4,5", "2*4*4" + Ph(2914), play, 0)));
			// Matching must not show any message.
			Assert.Equal(messages, Driver.Messages.Count);
		}

		[Theory]
		[InlineData("指定数字")]
		[InlineData("间隔数字")]
		public void NumberListThatIsNotNumbersPlacesNoBet(string rule)
		{
			string target = NewTarget();
			Feed();
			string lines = Bet(Ph(26826), rule, "2,x", target, 3);
			// A non-numeric entry such as x must stop with 数据错误 and place no bet.
			Assert.True(lines.Contains("数据错误") && !lines.Contains(Ph(46036)), lines);
		}

		[Theory]
		[InlineData("limitBox", "500")]
		[InlineData("stakeBox", "5000")]
		public void BalanceLimitStopsBetting(string box, string value)
		{
			string target = NewTarget();
			// Either box alone, holding the value given, must keep the bet from being placed.
			Driver.Text(box, value);
			try
			{
				string lines = Bet(Ph(26826), "间隔数字", "1", target, 1);
				Assert.True(lines.Contains("无符合条件,不从下注") && !lines.Contains(Ph(46036)), lines);
			}
			finally { Driver.Text(box, ""); }
		}

		[Fact]
		public void RefusedBetIsNotRecorded()
		{
			string target = NewTarget();
			// The platform refuses a stake of 100000. The line ends with phrase 46172, and nothing
			// is recorded for the target.
			string lines = Bet(Ph(26826), "间隔数字", "1", target, 100000);
			Assert.Contains(Driver.Get<string>("IssueNumber") + target + Ph(46036) + 100000 + Ph(46172), lines);
			Assert.Equal("", (string)Driver.Call("GetOtherValue", target));
		}

		[Fact]
		public void UnansweredBetIsRetriedUpToTheLimit()
		{
			string target = NewTarget();
			// No account refresh while the platform is away: an empty balance would start a new login.
			Driver.Set("autoRefresh", false);
			Feed();
			string site = Options.ScraperCore.BaseUrl, lines = "";
			int before = 0;
			// Nothing is expected to listen on port 1, so every bet goes unanswered.
			Options.ScraperCore.BaseUrl = "http://127.0.0.1:1";
			try
			{
				Driver.Ui(() => Driver.Get<CheckBox>("retryCheckBox").Checked = false);
				// With retry off, an unanswered bet logs no retry line with phrase 46348.
				Assert.DoesNotContain(Ph(46348), Bet(Ph(26826), "间隔数字", "1", target, 1, false));
				Driver.Ui(() =>
				{
					Driver.Get<CheckBox>("retryCheckBox").Checked = true;
					Queue<Payloads.PublicationRecord> queue = Driver.Get<Queue<Payloads.PublicationRecord>>("autoRunQueue");
					queue.Clear();
					before = Log().Length;
					// Four bets on one target: the first three log retries 1, 2 and 3, and the
					// fourth logs phrase 46384 with the limit 3. The queue is cleared before and
					// after so that none of them is sent again.
					for (int i = 0; i < 4; i++)
						Driver.Call("AllocateQueueNumber", Ph(26826), Ph(7884), "间隔数字", "1", target, target, 1);
					lines = Log().Substring(before);
					queue.Clear();
				});
				Thread.Sleep(500);
			}
			finally
			{
				// Restored in the finally so a failed assertion does not leave later tests pointed
				// at the unanswering address.
				Options.ScraperCore.BaseUrl = site;
				Driver.Ui(() => Driver.Get<CheckBox>("retryCheckBox").Checked = false);
				Driver.Set("autoRefresh", true);
			}
			string[] expected = { Ph(46348) + 1 + Ph(46366), Ph(46348) + 2 + Ph(46366), Ph(46348) + 3 + Ph(46366), Ph(46384) + 3 + Ph(46398) };
			// Only lines holding phrase 46036 are bet lines. Other log lines are ignored.
			string[] got = Array.FindAll(lines.Split(new[] { Environment.NewLine }, StringSplitOptions.None), line => line.Contains(Ph(46036)));
			Assert.Equal(4, got.Length);
			for (int i = 0; i < 4; i++)
				Assert.True(got[i].Contains(target) && got[i].EndsWith(expected[i]), got[i]);
		}
	}
}
