using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using CCWin.SkinControl;
using IntelligentPlanning.WebReference;
using Xunit;
using static ConstantPool.StringTable;

namespace IntelligentPlanning.Tests
{
	/// <summary>Plan browsing from the plan web service (the stand-in on PLAN_URL).</summary>
	public class PlanTests
	{
		private const BindingFlags Any = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;

		/// <summary>
		/// xUnit makes a new instance for each test, so every test here starts logged in.
		/// </summary>
		public PlanTests()
		{
			Driver.EnsureLoggedIn();
		}

		/// <summary>Collects the answers (null for a failed call) one of the window's plan services receives.</summary>
		private static List<string> Listen(string service, string completed)
		{
			List<string> answers = new List<string>();
			// A failed call is recorded as null. Result is read by reflection because each
			// Completed event has its own argument type.
			Action<object, AsyncCompletedEventArgs> keep = (sender, e) => answers.Add(e.Error == null ? (string)e.GetType().GetProperty("Result").GetValue(e, null) : null);
			Driver.Ui(() =>
			{
				EventInfo ev = typeof(Service1).GetEvent(completed);
				// The lambda is rebound to the event's own handler type, which Action itself
				// cannot be added as.
				ev.AddEventHandler(Driver.Get<Service1>(service), Delegate.CreateDelegate(ev.EventHandlerType, keep.Target, keep.Method));
			});
			return answers;
		}

		private static void Press(Control control)
		{
			Driver.Ui(() => typeof(Control).GetMethod("OnClick", Any).Invoke(control, new object[] { EventArgs.Empty }));
		}

		/// <summary>
		/// Only a message arriving after the first count is accepted, so an earlier box with the
		/// same text does not count.
		/// </summary>
		private static bool MessageAfter(int count, string text)
		{
			return Driver.WaitFor(() => { lock (Driver.Messages) return Driver.Messages.Count > count && Driver.LastMessage() == text; });
		}

		/// <summary>Double-clicks a grid row and returns the caption and text of the dialog it opens, then closes it.</summary>
		private static string OpenRow(string grid, int row)
		{
			DataGridView view = Driver.Get<DataGridView>(grid);
			// The double-click opens a modal dialog, and Invoke does not return until that dialog
			// closes, so the click runs on another task while the test reads and closes the
			// dialog.
			Task click = Task.Run(() => Driver.Ui(() => typeof(DataGridView).GetMethod("OnCellDoubleClick", Any).Invoke(view, new object[] { new DataGridViewCellEventArgs(0, row) })));
			Form shown = null;
			Assert.True(Driver.WaitFor(() => (shown = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f is FrmViewPlanRow)) != null));
			string text = Driver.Ui(() => shown.Text + "|" + ((TextBox)shown.Controls[0]).Lines[0]);
			Driver.Ui(() => shown.Close());
			// The click's Invoke returns once the dialog is closed.
			Assert.True(click.Wait(10000));
			return text;
		}

		private static Plan P(string expect, string state, string gain, string index = "万位", string prize = "", string value = "13579", string cycle = "1")
		{
			return new Plan(expect, "五星定位", index, "3", "5", "1-2-4", gain, state, "万位定位胆", "1", prize, value, cycle, "", "1,2,4-0", "1", "0");
		}

		private static string Cell(string grid, int row, int column)
		{
			return Driver.Ui(() => Convert.ToString(Driver.Get<DataGridView>(grid).Rows[row].Cells[column].Value));
		}

		[Fact]
		public void TypeButtonsAndPageLinksAskThePlanService()
		{
			List<string> answers = Listen("planTypeService", "GetPlanByTypeCompleted");
			Control types = Driver.Get<Control>("typeButtonPanel");
			// With no type selected, paging is refused with message 47192.
			Driver.Set("selectedType", "");
			int seen = Driver.Messages.Count;
			Press(types.Controls["type_8700"]);
			Assert.True(MessageAfter(seen, GetPhrase(47538)));
			Driver.Call("OnNextPageClick", null, null);
			Assert.True(MessageAfter(seen + 1, GetPhrase(47192)));

			Press(types.Controls["type_47414"]);
			// The status label is set when the request is sent, before any answer arrives.
			Assert.Equal(GetPhrase(47502), Driver.Get<Control>("statusLabel2").Text);
			Assert.True(Driver.WaitFor(() => answers.Count == 1));
			Assert.NotNull(answers[0]);
			// The page answer is read from the document node by phrase names: the job ends at message 47368.
			Assert.True(MessageAfter(seen + 2, GetPhrase(47368)));
			Assert.True(Driver.WaitFor(() => !Driver.Get<bool>("isBusy")));
			Assert.Equal(GetPhrase(47414), Driver.Get<string>("selectedType"));

			WebPagePlanInfo page = Driver.Get<WebPagePlanInfo>("pageInfo");
			// Page 1 of 2: next asks for page 2, after which the next link must be disabled.
			page.CurrentPage = 1;
			page.AllPage = 2;
			Driver.Call("OnNextPageClick", null, null);
			Assert.True(Driver.WaitFor(() => answers.Count == 2));
			Assert.Contains("<q46946>2</q46946>", answers[1]);
			Assert.False(Driver.Get<LinkLabel>("nextPageLink").Enabled);
			Assert.True(MessageAfter(seen + 3, GetPhrase(47368)));
		}

		/// <summary>
		/// Back links need a page after the first and forward links a page before the last; 0 of 0
		/// turns all four off.
		/// </summary>
		[Theory]
		[InlineData(1, 3, false, true)]
		[InlineData(3, 3, true, false)]
		[InlineData(0, 0, false, false)]
		public void PageLinksFollowThePage(int current, int all, bool back, bool forward)
		{
			WebPagePlanInfo page = Driver.Get<WebPagePlanInfo>("pageInfo");
			page.CurrentPage = current;
			page.AllPage = all;
			Driver.Call("UpdatePageControls");
			Assert.Equal(GetPhrase(47126) + current + GetPhrase(47138) + all + GetPhrase(47152), Driver.Get<Control>("pageLabel").Text);
			Assert.Equal(new[] { back, back, forward, forward }, Driver.Ui(() => new[] { "firstPageLink", "previousPageLink", "nextPageLink", "lastPageLink" }
				.Select(n => Driver.Get<Control>(n).Enabled).ToArray()));
		}

		[Fact]
		public void AuthorTileLoadsThePlans()
		{
			Driver.Set("isBusy", false);
			Driver.Set("selectedType", GetPhrase(47414));
			// The program's own tile names hold no '_' under placeholders, so the tile is named as the handler reads it.
			SkinButton tile = Driver.Ui(() => new SkinButton { Name = "u_" + GetPhrase(47214) + "_102_1", Text = "北斗" });
			Driver.Call("OnUserButtonClick", tile, EventArgs.Empty);
			Assert.Equal(GetPhrase(47414), Driver.Get<WebPlanInfo>("userInfo").PlayName);
			Assert.True(Driver.WaitFor(() => Driver.Get<DataGridView>("planProgress").RowCount == 1));
			Assert.Contains(GetPhrase(2330) + GetPhrase(47258) + GetPhrase(3984), Driver.Get<Control>("resultTextBox").Text);
			Assert.Equal("231-233", Cell("planProgress", 0, 0));
			Assert.Equal("前三", Cell("planProgress", 0, 2));
			Assert.Equal("北斗 的计划|期号: 231-233", OpenRow("planProgress", 0));

			int seen = Driver.Messages.Count;
			Driver.Call("OnCopyLastValueClick", null, null);
			Assert.True(MessageAfter(seen, GetPhrase(47586)));
			Assert.Equal("02468", Driver.Ui(() => Clipboard.GetText()));
			Driver.Call("OnCopyPlanClick", null, null);
			Assert.True(MessageAfter(seen + 1, GetPhrase(47638)));
			Driver.Text("resultTextBox", "");
			Driver.Call("OnRefreshClick2", null, null);
			Assert.True(Driver.WaitFor(() => Driver.Get<Control>("resultTextBox").Text.Contains("231-233")));
			// Once the type is cleared, the refresh is refused with message 47192.
			Driver.Set("selectedType", "");
			Driver.Call("OnRefreshClick2", null, null);
			Assert.True(MessageAfter(seen + 2, GetPhrase(47192)));
		}

		[Fact]
		public void RefreshTickAsksTheStatusOfTheShownTiles()
		{
			List<string> answers = Listen("planStatusService", "GetPlanStatusCompleted");
			// The answer updates the tiles, so it must arrive on the window's thread.
			List<bool> onWindowThread = new List<bool>();
			Driver.Ui(() => Driver.Get<Service1>("planStatusService").GetPlanStatusCompleted += (sender, e) => onWindowThread.Add(!Driver.Window.InvokeRequired));
			Driver.Set("selectedType", GetPhrase(47414));
			Driver.Ui(() =>
			{
				// Tiles are named "u_" + type + "_" + id + "_" + phrase, and the tick reads the
				// type and id from between the underscores.
				foreach (string id in new[] { "101", "104" })
					Driver.Get<TableLayoutPanel>("resultsTable").Controls.Add(new SkinButton { Name = "u_" + GetPhrase(47414) + "_" + id + "_" + GetPhrase(3846) });
				Driver.Get<TableLayoutPanel>("pinnedTable").Controls.Add(new SkinButton { Name = "u_" + GetPhrase(47414) + "_102_" + GetPhrase(3846) });
			});
			Driver.Set("tickCount", 14);
			Driver.Call("OnRefreshTick", null, null);
			Assert.True(Driver.WaitFor(() => onWindowThread.Count > 0));
			Assert.True(onWindowThread[0]);
			// Per id: 101 active, 102 pending, 104 neither. OnPlanStatusCompleted reads the lists from the
			// document node by phrase names and ends silently there.
			Assert.Equal("<Reply><q46796>101</q46796><q46818>102</q46818><q46840>104</q46840></Reply>", answers[0]);
			// The tiles are removed so later ticks do not ask about them.
			Driver.Ui(() => { Driver.Get<Control>("resultsTable").Controls.Clear(); Driver.Get<Control>("pinnedTable").Controls.Clear(); });
		}

		[Fact]
		public void SearchButtonAsksThePlanServiceAndTheAnswerGoesToThePageView()
		{
			List<string> answers = Listen("searchPlanService", "SearchPlanCompleted");
			int seen = Driver.Messages.Count;
			Driver.Text("planSearchBox", "风");
			Driver.Click("planSearchButton");
			Assert.True(Driver.WaitFor(() => answers.Count == 1));
			Assert.Contains("晨风", answers[0]);
			Assert.True(MessageAfter(seen, "搜索计划失败"));
		}

		[Fact]
		public void PlanRequestGoesToTheServiceAddressAsItStands()
		{
			List<string> answers = Listen("searchPlanService", "SearchPlanCompleted");
			string address = AppResources.ThemeResources.ServiceAddress;
			// Nothing listens on port 1. The request must read the address as it stands when it is
			// sent, so it fails and comes back as null.
			AppResources.ThemeResources.ServiceAddress = "http://127.0.0.1:1/Service1.asmx";
			try
			{
				Driver.Click("planSearchButton");
				Assert.True(Driver.WaitFor(() => answers.Count == 1));
			}
			finally { AppResources.ThemeResources.ServiceAddress = address; }
			// A failed call is recorded as null by Listen.
			Assert.Null(answers[0]);
		}

		[Fact]
		public void LotteryGridsShowTheCodeTypeLists()
		{
			Dictionary<string, CodeType> codes = Driver.Get<Dictionary<string, CodeType>>("codeTypes");
			CodeType current = codes[Driver.Get<string>("currentCode")], gs = codes[GetPhrase(36856)];
			Driver.Ui(() =>
			{
				current.PlanViewList.AddRange(new[] { P("100-102", GetPhrase(47250), "9.8"), P("103-105", GetPhrase(13408), "-3", "前三") });
				gs.GSList.Add(new GSPlanData { GSText = "1+2", AllRound = 5, CurrRound = 2, LV = 40 });
				// The grids show as many rows as RowCount says and take each cell from the lists
				// above.
				Driver.Get<DataGridView>("qieBaqpXq0").RowCount = 2;
				Driver.Get<DataGridView>("sWFBikgTZ5").RowCount = 1;
			});
			Assert.Equal(new[] { "103-105", "前三", "3" }, new[] { Cell("qieBaqpXq0", 1, 0), Cell("qieBaqpXq0", 1, 2), Cell("qieBaqpXq0", 1, 3) });
			Assert.Equal(new[] { "1+2", "5", "2", "40" + GetPhrase(36850) }, new[] { Cell("sWFBikgTZ5", 0, 0), Cell("sWFBikgTZ5", 0, 1), Cell("sWFBikgTZ5", 0, 2), Cell("sWFBikgTZ5", 0, 3) });
			Assert.Equal("计划详情|期号: 103-105", OpenRow("qieBaqpXq0", 1));
			// Both lists and row counts go back to empty for the tests that follow.
			Driver.Ui(() =>
			{
				Driver.Get<DataGridView>("qieBaqpXq0").RowCount = 0;
				Driver.Get<DataGridView>("sWFBikgTZ5").RowCount = 0;
				current.PlanViewList.Clear();
				gs.GSList.Clear();
			});
		}

		[Fact]
		public void PlanTextMarksWinsAndLeavesPendingOutOfTheGain()
		{
			List<Plan> plans = new List<Plan>
			{
				P("1", GetPhrase(47250) + GetPhrase(26910), "9.8", GetPhrase(9164), "3"),
				P("2", GetPhrase(47258) + GetPhrase(26920), "100"),
				P("3", GetPhrase(13408), "-3"),
			};
			string text = (string)Driver.Call("BuildPlanText", plans, new Template());
			Assert.Contains(GetPhrase(47250) + "中" + GetPhrase(40454) + "3" + GetPhrase(40470) + GetPhrase(47264) + "9.8" + GetPhrase(3984), text);
			Assert.Contains(GetPhrase(47258) + "等开" + GetPhrase(3984), text);
			// The total counts only the decided plans: 9.8 + (-3) = 6.8. The pending plan's 100 is
			// left out.
			Assert.Contains("挂" + GetPhrase(47264) + "6.8" + GetPhrase(3984), text);
			// An empty list of plans gives empty text.
			Assert.Equal("", (string)Driver.Call("BuildPlanText", new List<Plan>(), new Template()));
		}

		/// <summary>
		/// A value with no '*' is returned unchanged.
		/// </summary>
		[Theory]
		[InlineData("13579", "13579")]
		[InlineData("1*2**4*5*6q2914", "q306361q14772q3052q306462q14772q3052q3052q306664q14772q3052q306765q14772q3052")]
		[InlineData("q3086*1q2914", "q30636q14772q3052q306461q2914q14772")]
		public void PlanValueIsLabelledByPosition(string value, string shown)
		{
			Assert.Equal(shown, (string)Driver.Call("FormatPlanValue", value));
		}
	}
}
