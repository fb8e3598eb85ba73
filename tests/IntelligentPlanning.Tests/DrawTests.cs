using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ConstantPool;
using LotteryMonitoring;
using LotteryResultScraper;
using Xunit;

namespace IntelligentPlanning.Tests
{
	public class DrawTests
	{
		/// <summary>
		/// Hands draws ("issue numbers", newest first) to a new scraper of the current lottery as the
		/// history it carries in rawText; its fetch fails on the hidden address, so it publishes them.
		/// </summary>
		private static bool Publish(params string[] draws)
		{
			// The null first argument and the fixed CQSSC type are all this scraper needs to
			// publish the draws it is handed in rawText.
			ResultScraper scraper = new ResultScraper(null, global::ConfigurationStatus.LotteryType.CQSSC);
			// Draws are joined with phrase 3984, and each space between issue and numbers becomes
			// phrase 31634, which gives the layout the scraper reads from its history.
			scraper.rawText = string.Join(StringTable.GetPhrase(3984), draws.Select(d => d.Replace(" ", StringTable.GetPhrase(31634))));
			return scraper.PublishResults();
		}

		private static ListView List(string name)
		{
			return Driver.Get<ListView>(name);
		}

		private static string[] Issues(string name)
		{
			// ListView items belong to the window's thread, so their texts are read there.
			return Driver.Ui(() => List(name).Items.Cast<ListViewItem>().Select(i => i.Text).ToArray());
		}

		private static void ClearDraws()
		{
			Driver.EnsureLoggedIn();
			Driver.Ui(() =>
			{
				List("historyList").Items.Clear();
				List("historyList2").Items.Clear();
				// All three stores are emptied. Only draws newer than the list's newest are added,
				// so draws left by an earlier test would block these.
				Driver.Get<List<OpenData>>("DataList").Clear();
			});
		}

		[Fact]
		public void WatcherStartsAfterLoginAndItsWindowComesAndGoes()
		{
			Driver.EnsureLoggedIn();
			LotteryWatcher watcher = Driver.Get<LotteryWatcher>("watcher");
			FrmRunProgress progress = Driver.Get<FrmRunProgress>("runProgress");
			// The watcher initializes off the test thread, so this polls until it is ready and the
			// progress window is hidden (Opacity 0).
			Assert.True(Driver.WaitFor(() => watcher.Initialized && progress.Opacity == 0));
			// The current lottery's scraper ran and put its data file in the folder Load made.
			string folder = Path.GetDirectoryName(watcher.CqsscPlanner.state.dataFilePath);
			Assert.Equal(Driver.Get<string>("OpenDataPath"), folder + Path.DirectorySeparatorChar);
			Assert.True(Directory.Exists(folder));
			Assert.True(Driver.Ui(() =>
			{
				// Opening, clicking and checking all run in one call on the window's thread, so no
				// other message runs in between. Single() throws if the progress window ever gains
				// a second button.
				Driver.Call("ThreadStart");
				bool shown = progress.Opacity == 1;
				Button button = progress.Controls.OfType<Button>().Single();
				// OnClick is protected, so it is reached by reflection.
				typeof(Button).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(button, new object[] { EventArgs.Empty });
				return shown && progress.Opacity == 0;
			}));
		}

		[Fact]
		public void PublishedDrawsReachBothHistoryListsAndFrequencies()
		{
			ClearDraws();
			Assert.True(Publish("240101119 77721", "240101118 77345", "240101117 07789"));
			string[] issues = { "240101119", "240101118", "240101117" };
			Assert.Equal(issues, Issues("historyList"));
			Assert.Equal(issues, Issues("historyList2"));
			Assert.Equal("77721", Driver.Ui(() => List("historyList").Items[0].SubItems[1].Text));
			// The next issue is the newest drawn plus one: 119 gives 120.
			Assert.Equal("240101120", Driver.Get<string>("IssueNumber"));
			Assert.Equal("240101119", Driver.Get<OpenData>("GetOpenDataFirstExpect").Expect);
			Assert.Equal("7", Driver.Get<Label>("RankLabel9").Text);
		}

		[Fact]
		public void OnlyDrawsNewerThanTheListAreAdded()
		{
			ClearDraws();
			// The second publish adds only 119. The third adds nothing, because all its draws are
			// already listed.
			Publish("240101118 11111", "240101117 22222");
			Publish("240101119 33333", "240101118 11111", "240101117 22222");
			Publish("240101119 33333", "240101118 11111");
			// 116 is older than the listed 117 to 119, so it is dropped.
			Publish("240101116 44444");
			string[] issues = { "240101119", "240101118", "240101117" };
			Assert.Equal(issues, Issues("historyList"));
			Assert.Equal(issues, Issues("historyList2"));
			Assert.Equal("240101120", Driver.Get<string>("IssueNumber"));
		}

		[Fact]
		public void TextBetweenMarkersIsFoundWithAMarkerAtTheStart()
		{
			Assert.Equal("x", WebProbe.HttpHelper2.ExtractBetween("[x]b", "[", "]"));
			// A closing marker standing before the first opening one is passed over.
			Assert.Equal("x", WebProbe.HttpHelper2.ExtractBetween("]a[x]b", "[", "]"));
		}

		/// <summary>
		/// The day's last issue is 120, so the next is 001 of the following day, across a month end
		/// (0131 to 0201) and a year end (20241231 to 20250101).
		/// </summary>
		[Theory]
		[InlineData("240101119", "240101120")]
		[InlineData("240131120", "240201001")]
		[InlineData("20241231120", "20250101001")]
		public void NextIssueWrapsAfter120ToTheNextDay(string drawn, string next)
		{
			ClearDraws();
			Publish(drawn + " 12345");
			Assert.Equal(next, Driver.Get<string>("IssueNumber"));
		}
	}
}
