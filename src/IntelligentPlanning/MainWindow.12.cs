using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using ConstantPool;
using Scheduling;
using AppResources;
using LotteryMonitoring;

namespace IntelligentPlanning
{
	public partial class MainWindow : System.Windows.Forms.Form
	{
		#region 字段
		private IntelligentPlanning.WebReference.Service1 planStatusService, planTypeService, userPlanService, searchPlanService;
		private string selectedType, currentCode, lastIssue, lastMessage, lastNumber, lastKey, selectedCheckText, currentTab, lastBetInfo, statusText, messageTitle, lastColumn;
		private int planIndex, currentPage, pageCount, retryMinutes, accountType, multiple, maxRounds, currentRound, endTimeState, roundCount, winCount, loseCount, columnIndex;
		private bool isBusy, isLoading, isSwitching, autoRefresh;
		private List<Plan> plans;
		private List<OpenData> DataList, FilterList;
		private Plan currentPlan;
		private object activeItem, lastResult, pendingResult, lastData, previousData, nextData, runningPlan, pendingTask;
		private List<CheckBox> positionChecks, optionChecks, numberChecks, selectedChecks;
		private List<Label> infoLabels;
		private List<WebBrowser> browsers;
		private List<ComboBox> numberCombos;
		private Dictionary<string, int> typeCounts, mainCounts, sideCounts, extraCounts, counters, secondaryCounters;
		private Dictionary<string, string> values, otherValues;
		private Dictionary<string, CodeType> codeTypes;
		private Dictionary<string, ConfigurationStatus.BetType> betTypes;
		private Color selectedBackColor, hoverBackColor, normalBackColor, normalForeColor, highlightColor, disabledColor, lossColor, winColor, alertColor, gridColor, warningColor, accentColor;
		private MainWindow.PanelState panelState;
		private Image logoImage;
		private DateTime nextCheckTime, lastPeriodEnd, lastRefreshTime;
		private Thread workerThread, queueThread;
		private int[] hitCounts, missCounts, streakCounts;
		private string[] lastCodes, lastResults, columnNames;
		private double balance, profit, turnover;
		private IniFile settingsIni, IniReader;
		private WebPagePlanInfo pageInfo;
		private WebPlanInfo userInfo;

		private Queue<Payloads.PublicationRecord> autoRunQueue = new Queue<Payloads.PublicationRecord>();
		private Dictionary<string, int> stepIndexes = new Dictionary<string, int>(), rowIndexes = new Dictionary<string, int>();
		internal FrmRunProgress runProgress;
		private LotteryWatcher watcher;
		private string[] randomNames = new string[] { "Plan A", "Plan B", "Plan C", "Plan D" };
		private int cellCount, rowIndex, tickCount, runningCount;
		private double stakeValue, limitValue;
		private int maxRetryCount = 3;
		private string IssueNumber = "";
		internal bool GetAutomationState = true;
		internal string OpenDataPath;
		private const string SettingsKey = "Software\\IntelligentPlanning";
		#endregion

		/// <summary>
		/// RefreshData inserts at index 0, so this is the newest draw. It throws if DataList is
		/// empty.
		/// </summary>
		private OpenData GetOpenDataFirstExpect
		{
			get { return DataList[0]; }
		}

		#region 启动
		private void LoadSettings()
		{
			ThemeResources.ConfigurationStatus = new ConfigurationStatus();
			ThemeResources.ConfigurationStatus.Lottery.ID = StringTable.GetPhrase(4016);
			// Stores the enum name, such as "CQSSC", as the lottery name.
			ThemeResources.ConfigurationStatus.Lottery.Name = global::ConfigurationStatus.LotteryType.CQSSC.ToString();
			currentCode = ThemeResources.ConfigurationStatus.Lottery.ID;
			// The path ends with a separator, so file names can be appended directly.
			OpenDataPath = AppHelper.GetAppDirectory() + StringTable.GetPhrase(33658) + System.IO.Path.DirectorySeparatorChar;
		}

		private void InitializeView()
		{
			codeTypes[currentCode] = new CodeType();
			codeTypes[StringTable.GetPhrase(36856)] = new CodeType();
			InitTimesViewTable();
			InitPlanResultTable();
		}

		private void SetControlInfoByReg1()
		{
			// CreateSubKey makes the key if it is missing. On a first run both boxes get "".
			using (RegistryKey key = Registry.CurrentUser.CreateSubKey(SettingsKey))
			{
				userNameBox.Text = (string)key.GetValue("UserName", "");
				passwordBox.Text = (string)key.GetValue("Password", "");
			}
		}

		private void SaveBetControlInfoByReg2()
		{
			using (RegistryKey key = Registry.CurrentUser.CreateSubKey(SettingsKey + "\\" + currentTab))
			{
				key.SetValue("Menu", menuBox.Text);
				key.SetValue("Mode", modeBox.Text);
				key.SetValue("Multiplier", multiplierCombo.Text);
				key.SetValue("Numbers", numbersBox.Text);
				key.SetValue("Step", stepNumeric.Value.ToString());
			}
		}

		private void SetBetControlInfoByReg2()
		{
			// A tab that was never saved has no key, and the controls keep their current values.
			using (RegistryKey key = Registry.CurrentUser.OpenSubKey(SettingsKey + "\\" + currentTab))
			{
				if (key == null)
					return;
				menuBox.Text = (string)key.GetValue("Menu", menuBox.Text);
				modeBox.Text = (string)key.GetValue("Mode", modeBox.Text);
				multiplierCombo.Text = (string)key.GetValue("Multiplier", multiplierCombo.Text);
				numbersBox.Text = (string)key.GetValue("Numbers", numbersBox.Text);
				// The stored Step must lie within stepNumeric's 1–100000, or setting Value throws.
				stepNumeric.Value = decimal.Parse((string)key.GetValue("Step", "1"));
			}
		}

		private string NormalizeTabTitle(string title)
		{
			return title.Trim();
		}

		private void LoadPlanFiles(bool verify)
		{
			if (verify)
				VeirfyPlanFile();
		}
		#endregion

		#region 检查
		private bool CheckAccess(bool alert)
		{
			if (!Account.LoginStatus && alert)
				AppHelper.Alert("请先登录", "");
			return Account.LoginStatus;
		}

		/// <summary>
		/// Returns true on bad input, after the alert, and false when the text is a number of at
		/// least 0.
		/// </summary>
		private bool CheckSoso(Control box, string caption)
		{
			double value;
			if (double.TryParse(box.Text, out value) && value >= 0)
				return false;
			AppHelper.Alert(caption + " 输入有误", "");
			return true;
		}

		private bool CheckPlanNumber(ref List<string> list)
		{
			int cycle, number;
			// Takes the first word of the bets text, so "2 bets" gives "2".
			list = new List<string> { Bws4VpFjoD.Text, sCl4jJTPd0.Text.Split(' ')[0] };
			// Both values must be positive integers, or the caller gets false after an alert.
			if (!int.TryParse(list[0], out cycle) || cycle <= 0 || !int.TryParse(list[1], out number) || number <= 0)
			{
				AppHelper.Alert("期数和注数须为正整数", "");
				return false;
			}
			return true;
		}
		#endregion

		#region 开奖
		private void StartRun()
		{
			watcher = new LotteryWatcher();
			// Stops the watcher when the window closes.
			FormClosing += delegate { watcher.StopAll(); };
		}

		internal void ThreadStart()
		{
			// The same progress window is shown and hidden through Opacity instead of being
			// closed.
			runProgress.Opacity = 1;
		}

		internal void ThreadEnd()
		{
			runProgress.Opacity = 0;
		}

		private void OnRunProgressButtonClick(object sender, EventArgs e)
		{
			runProgress.Opacity = 0;
		}

		internal void RefreshData(List<string> pDataList, global::ConfigurationStatus.LotteryType pLottery)
		{
			string top = historyList.Items.Count > 0 ? historyList.Items[0].Text : "";
			List<string[]> fresh = new List<string[]>();
			foreach (string line in pDataList)
			{
				// Lines with fewer than two parts are skipped.
				string[] parts = line.Split(new string[] { StringTable.GetPhrase(31634) }, StringSplitOptions.None);
				if (parts.Length < 2)
					continue;
				// Expects the input newest first and stops at the first issue that is not above
				// the top row. The ordinal compare needs issue numbers of equal length.
				if (string.CompareOrdinal(parts[0], top) <= 0)
					break;
				fresh.Add(parts);
			}
			// Inserting oldest first at index 0 leaves the newest on top. With top …005 and input
			// …007, …006, …005, it inserts …006 and then …007.
			for (int i = fresh.Count - 1; i >= 0; i--)
			{
				ListViewItem item = new ListViewItem(fresh[i][0]);
				item.SubItems.Add(fresh[i][1]);
				historyList.Items.Insert(0, item);
				AddLogEntry(fresh[i][0], fresh[i][1]);
				OpenData data = new OpenData();
				data.Expect = fresh[i][0];
				data.Code = fresh[i][1];
				DataList.Insert(0, data);
			}
			// With no new draws, IssueNumber and the queue stay unchanged.
			if (fresh.Count == 0)
				return;
			// fresh[0] is the newest draw.
			IssueNumber = NextIssue(fresh[0][0]);
			ShowLetterFrequencies();
			foreach (string[] draw in fresh)
				AppLogging.RuntimeLog.Settings[draw[0]] = draw[1];
			foreach (ConfigurationStatus.BetType bt in betTypes.Values)
			{
				// Each auto-run tab is queued once per batch, not once per new draw.
				if (bt.AutoRun)
					autoRunQueue.Enqueue(new Payloads.PublicationRecord(bt.PlayMode, bt.PrizeMode, bt.BetCate, bt.GS, bt.PlayName, bt.PlayName, bt.BetNum));
			}
		}

		/// <summary>
		/// The issue after the given one. The last three digits count 001 to 120 a day, as the
		/// default wrap in AllocateQueueNumber; after 120 a leading date (yyyyMMdd, or yyMMdd as
		/// the JSON source cuts it) moves on a day.
		/// </summary>
		private static string NextIssue(string issue)
		{
			if (issue.Length < 3)
				return issue;
			string head = issue.Substring(0, issue.Length - 3);
			// Throws if the last three characters are not digits. …119 becomes …120.
			int next = int.Parse(issue.Substring(issue.Length - 3)) + 1;
			string format = head.Length >= 8 ? "yyyyMMdd" : "yyMMdd";
			DateTime day;
			if (next > 120)
			{
				next = 1;
				// A head shorter than 6 characters or not a date is kept, so only the counter goes
				// back to 001.
				if (head.Length >= 6 && DateTime.TryParseExact(head.Substring(0, format.Length), format, null, System.Globalization.DateTimeStyles.None, out day))
					head = day.AddDays(1).ToString(format) + head.Substring(format.Length);
			}
			return head + next.ToString().PadLeft(3, '0');
		}

		private void GetLotteryExpectPool(string code, string lotteryName)
		{
			// Keeps the previous lastIssue when there are no draws.
			lastIssue = DataList.Count > 0 ? DataList[0].Expect.ToString() : lastIssue;
		}

		private void ESKAFeaKoR()
		{
			qieBaqpXq0.Invalidate();
			sWFBikgTZ5.Invalidate();
		}
		#endregion

		#region 自动下注
		private void OnStopClick(object sender, EventArgs e)
		{
			// Only tabs that are running get their counters and indexes reset.
			foreach (ConfigurationStatus.BetType bt in betTypes.Values)
			{
				if (!bt.AutoRun)
					continue;
				bt.AutoRun = false;
				SetSecondaryCounter(bt.PlayName, 0);
				SetEntry(stepIndexes, bt.PlayName, 0);
				SetEntry(rowIndexes, bt.PlayName, 0);
			}
			foreach (Control button in tabButtonsGroup.Controls)
				button.ForeColor = Color.Black;
			autoRunButton.Text = StringTable.GetPhrase(44188);
			autoRunButton.ForeColor = Color.Black;
			menuBox.Enabled = modeBox.Enabled = multiplierCombo.Enabled = numbersBox.Enabled = stepNumeric.Enabled = true;
			runningCount = 0;
			// Records queued by the last RefreshData are dropped, so they do not run after the
			// stop.
			autoRunQueue.Clear();
		}

		private void ShowMessage(string text)
		{
			if (InvokeRequired)
			{
				// Hands the call to the UI thread without waiting for it.
				BeginInvoke(new Action<string>(ShowMessage), text);
				return;
			}
			logBox.AppendText(DateTime.Now.ToString("HH:mm:ss ") + text + Environment.NewLine);
		}

		private void ClearPending()
		{
			pendingResult = null;
		}

		private void NoOp()
		{
		}

		/// <summary>
		/// Counts draws from the top of historyList2 until the first match, capped at fixedOdds.
		/// With a cap of 5 and a hit in row 3, the result is 2.
		/// </summary>
		private int CountMisses(string playName, string target, int fixedOdds)
		{
			int misses = 0;
			foreach (ListViewItem item in historyList2.Items)
			{
				if (misses >= fixedOdds || LotteryTools.PredictionHelper.MatchesWager(item.SubItems[1].Text, playName, target, 0))
					break;
				misses++;
			}
			return misses;
		}

		// A value of -1 moves the counter one step on (a retry, or the next stake of a progression); others set it.
		private int GetCounter(string key) { return GetEntry(counters, key); }
		private void SetCounter(string key, int value) { SetEntry(counters, key, value == -1 ? GetCounter(key) + 1 : value); }
		private int GetSecondaryCounter(string key) { return GetEntry(secondaryCounters, key); }
		private void SetSecondaryCounter(string key, int value) { SetEntry(secondaryCounters, key, value == -1 ? GetSecondaryCounter(key) + 1 : value); }
		private string GetValue(string key) { string v; return values.TryGetValue(key, out v) ? v : ""; }
		private void SetValue(string key, string value) { values[key] = value; }
		private string GetOtherValue(string key) { string v; return otherValues.TryGetValue(key, out v) ? v : ""; }
		private void SetOtherValue(string key, string value) { otherValues[key] = value; }

		/// <summary>
		/// A missing key reads as 0, and GetValue returns "" for a missing key.
		/// </summary>
		private int GetEntry(Dictionary<string, int> map, string key)
		{
			int v;
			return map.TryGetValue(key, out v) ? v : 0;
		}

		private void SetEntry(Dictionary<string, int> map, string key, int value)
		{
			map[key] = value;
		}
		#endregion
	}
}
