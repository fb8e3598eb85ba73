/*
 * Sets up and tears down the main form. The constructor gives each field a starting value. The
 * Load handler restores saved settings from an ini file, wires web-service clients to their
 * completion handlers, starts two timers and a queue thread, and points one site client at the
 * address chosen in amountCombo. A thread-pool call then fetches a remote XML document whose
 * values replace the service address and are written back to the same ini file. The Closing
 * handler stops the current run and aborts the two threads.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Threading;
using System.Drawing;
using IntelligentPlanning.WebReference;
using ConfigurationStatus;
using System.Collections.Generic;
using CCWin;
using MdiTabControl;
using IntelligentPlanning.Properties;
using StringTable = ConstantPool.StringTable;
namespace IntelligentPlanning
{
	public partial class MainWindow : Form
	{
		
		/// <summary>
		/// Every field is assigned before InitializeComponent, so any handler the designer code
		/// fires while building controls finds lists, dictionaries and colours already created. The
		/// control-group lists stay null until InitializeControlGroups runs from Load.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public MainWindow()
		{
			planStatusService = new IntelligentPlanning.WebReference.Service1();
			selectedType = "";
			planIndex = 0;
			isBusy = false;
			planTypeService = new IntelligentPlanning.WebReference.Service1();
			userPlanService = new IntelligentPlanning.WebReference.Service1();
			searchPlanService = new IntelligentPlanning.WebReference.Service1();
			plans = new List<Plan>();
			isLoading = false;
			DataList = new List<OpenData>();
			FilterList = new List<OpenData>();
			isSwitching = false;
			currentPlan = null;
			positionChecks = null;
			optionChecks = null;
			numberChecks = null;
			selectedChecks = null;
			infoLabels = null;
			browsers = null;
			numberCombos = null;
			typeCounts = new Dictionary<string, int>();
			currentCode = "";
			currentPage = 0;
			pageCount = 0;
			activeItem = null;
			codeTypes = null;
			betTypes = null;
			lastIssue = "";
			lastResult = null;
			pendingResult = null;
			lastMessage = "";
			lastData = null;
			lastNumber = "";
			previousData = null;
			nextData = null;
			lastKey = "";
			selectedCheckText = StringTable.GetPhrase(32756);
			selectedBackColor = Color.FromArgb(194, 221, 253);
			hoverBackColor = Color.FromArgb(203, 227, 255);
			normalBackColor = Color.White;
			normalForeColor = Color.Black;
			highlightColor = Color.SteelBlue;
			disabledColor = Color.DarkGray;
			lossColor = Color.IndianRed;
			winColor = Color.DarkGreen;
			alertColor = Color.Red;
			gridColor = Color.Gainsboro;
			warningColor = Color.DarkOrange;
			accentColor = Color.FromArgb(244, 149, 68);
			runningPlan = null;
			panelState = new MainWindow.PanelState();
			logoImage = Resources.GetLogo();
			currentTab = "";
			autoRefresh = false;
			retryMinutes = 1;
			nextCheckTime = DateTime.Now.AddMinutes(1);
			lastPeriodEnd = DateTime.Now;
			workerThread = null;
			queueThread = null;
			accountType = 0;
			multiple = 1;
			lastBetInfo = "";
			maxRounds = 6;
			currentRound = 1;
			hitCounts = new int[10];
			missCounts = new int[10];
			streakCounts = new int[10];
			lastCodes = new string[10];
			lastResults = new string[10];
			balance = 0;
			profit = 0;
			turnover = 0;
			statusText = StringTable.GetPhrase(32768);
			messageTitle = StringTable.GetPhrase(32822);
			endTimeState = 1;
			// Dated 60 seconds back rather than now, so time measured from it already reads one
			// minute at start-up.
			lastRefreshTime = DateTime.Now.AddSeconds(-60);
			// Both ini paths hang off the process working directory, not the executable folder
			// used for the directory created later in Load.
			settingsIni = new IniFile(Directory.GetCurrentDirectory() + StringTable.GetPhrase(32850));
			IniReader = new IniFile(Directory.GetCurrentDirectory() + StringTable.GetPhrase(9088));
			mainCounts = new Dictionary<string, int>();
			sideCounts = new Dictionary<string, int>();
			extraCounts = new Dictionary<string, int>();
			counters = new Dictionary<string, int>();
			secondaryCounters = new Dictionary<string, int>();
			values = new Dictionary<string, string>();
			otherValues = new Dictionary<string, string>();
			roundCount = 0;
			winCount = 0;
			loseCount = 0;
			pageInfo = new WebPagePlanInfo();
			userInfo = new WebPlanInfo();
			columnNames = StringTable.GetPhrase(32892).Split(',');
			lastColumn = "";
			columnIndex = 0;
			pendingTask = null;
			InitializeComponent();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnMainWindowClosing(object b, System.Windows.Forms.FormClosingEventArgs c)
		{
			// OnStopClick runs first so the current run is stopped before its threads are aborted.
			// It is called with null sender and args, so it must not use them. Any exception here
			// is swallowed and the form still closes.
			try
			{
				OnStopClick(null, null);
				if (workerThread != null && workerThread.IsAlive)
					workerThread.Abort();
				// queueThread is started without IsBackground, so it is a foreground thread that
				// would keep the process alive; aborting it here lets the app exit. The queue is
				// cleared first so no queued item is left behind.
				if (queueThread != null && queueThread.IsAlive)
				{
					autoRunQueue.Clear();
					queueThread.Abort();
				}
			}
			catch { }
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnMainWindowLoad(object b, System.EventArgs c)
		{
			try
			{
				amountCombo.SelectedIndex = 0;
				// Turning this off lets ProcessQueue and thread-pool callbacks such as
				// LoadRemoteConfig set control properties directly without Invoke.
				Control.CheckForIllegalCrossThreadCalls = false;
				Text = StringTable.GetPhrase(33228);
				LoadSettings();
				// Fills the control lists that are null until now; it runs before
				// SetControlInfoByReg1 and InitializeView.
				InitializeControlGroups();
				SetControlInfoByReg1();
				Opacity = 1;
				InitializeView();
				isSwitching = true;
				// Only planTypeService and userPlanService get a UserAgent; the status and search
				// clients keep the default.
				planStatusService.GetPlanStatusCompleted += new IntelligentPlanning.WebReference.GetPlanStatusCompletedEventHandler(OnPlanStatusCompleted);
				planTypeService.GetPlanByTypeCompleted += new IntelligentPlanning.WebReference.GetPlanByTypeCompletedEventHandler(OnGetPlanByTypeCompleted);
				planTypeService.UserAgent = StringTable.GetPhrase(33258);
				userPlanService.GetPlanByUserCompleted += new IntelligentPlanning.WebReference.GetPlanByUserCompletedEventHandler(OnGetPlanByUserCompleted);
				userPlanService.UserAgent = StringTable.GetPhrase(33258);
				searchPlanService.SearchPlanCompleted += new IntelligentPlanning.WebReference.SearchPlanCompletedEventHandler(OnSearchPlanCompleted);
				// clockTimer ticks once per second; refreshTimer keeps whatever interval the
				// designer gave it.
				clockTimer.Interval = 1000;
				clockTimer.Start();
				refreshTimer.Start();
				queueThread = new Thread(new ThreadStart(ProcessQueue));
				queueThread.Start();
				OpenTab(StringTable.GetPhrase(8700));
				siteNameBox.Text = settingsIni.ReadValue(StringTable.GetPhrase(33480), StringTable.GetPhrase(33492));
				// An empty stored site name, or one equal to a specific stored phrase, falls back
				// to a fixed default name.
				if (siteNameBox.Text == "" || siteNameBox.Text == StringTable.GetPhrase(33504))
					siteNameBox.Text = StringTable.GetPhrase(22298);
				accountBox.Text = settingsIni.ReadValue(StringTable.GetPhrase(33480), StringTable.GetPhrase(33518));
				if (accountBox.Text == "")
					accountBox.Text = StringTable.GetPhrase(33530);
				// These boxes are checked only when the stored value matches one exact phrase; any
				// other value, including an empty one, leaves them unchecked.
				rememberCheck.Checked = settingsIni.ReadValue(StringTable.GetPhrase(33480), StringTable.GetPhrase(33542)) == StringTable.GetPhrase(14674);
				autoLoginCheck.Checked = settingsIni.ReadValue(StringTable.GetPhrase(33480), StringTable.GetPhrase(33554)) == StringTable.GetPhrase(14674);
				var strin = settingsIni.ReadValue(StringTable.GetPhrase(33480), StringTable.GetPhrase(33566));
				if (strin != "")
					lastLoginLabel.Text = strin.Replace(StringTable.GetPhrase(33582), StringTable.GetPhrase(3984));
				AppLogging.RuntimeLog.DefaultTitle = siteNameBox.Text;
				var string1 = settingsIni.ReadValue(StringTable.GetPhrase(33480), StringTable.GetPhrase(33596));
				var string2 = settingsIni.ReadValue(StringTable.GetPhrase(33480), StringTable.GetPhrase(33608));
				var string3 = settingsIni.ReadValue(StringTable.GetPhrase(33480), StringTable.GetPhrase(33618));
				// IndexOf must be greater than zero, so the marker has to appear after the first
				// character. A value that lacks it, or starts with it, leaves ServiceAddress
				// unchanged.
				if (string2.IndexOf(StringTable.GetPhrase(3992)) > 0)
					AppResources.ThemeResources.ServiceAddress = string2;
				statusLabel.Text = StringTable.GetPhrase(33628);
				var siteName = AppLogging.RuntimeLog.DefaultTitle;
				// The site name stored in DefaultTitle picks exactly one client whose base address
				// comes from amountCombo, which was set to its first item at the start of Load.
				// The first two branches use the combo text as is; the rest pass it through
				// MapDisplayValue. Any unmatched name falls to the final else.
				if (siteName == StringTable.GetPhrase(4030))
					fs3034GROud4pYn0HY.SiteClient.BaseUrl = amountCombo.Text;
				else if (siteName == StringTable.GetPhrase(22284))
					Options.ScraperCore.BaseUrl = amountCombo.Text;
				else if (siteName == StringTable.GetPhrase(22298))
					CaptchaScraper.SiteScraper.SiteUrl = MapDisplayValue(amountCombo.Text);
				else if (siteName == StringTable.GetPhrase(33644))
					App.WebFetch.RemoteFetcher.BaseUrl = MapDisplayValue(amountCombo.Text);
				else if (siteName == StringTable.GetPhrase(22312) || siteName == StringTable.GetPhrase(8926) || siteName == StringTable.GetPhrase(8950))
					Filters.SiteScraper.BaseAddress = MapDisplayValue(amountCombo.Text);
				else
					Defaults.RequestHelper.baseUrl = MapDisplayValue(amountCombo.Text);
				// LoadRemoteConfig runs concurrently with the rest of start-up. It can overwrite
				// the ServiceAddress set above at any time, and whichever write happens last wins.
				ThreadPool.QueueUserWorkItem(new WaitCallback(LoadRemoteConfig), 3);
			}
			catch (Exception a)
			{
				// A failure at any step skips the rest of this block, but the folder creation and
				// notice page below still run.
				MessageBox.Show(a.ToString());
			}
			try
			{
				var curimd = Scheduling.AppHelper.GetAppDirectory() + StringTable.GetPhrase(33658);
				if (!Directory.Exists(curimd))
					Directory.CreateDirectory(curimd);
			}
			catch { }
			try
			{
				AppResources.ThemeResources.StringResourceOne = ReadConfigValue(StringTable.GetPhrase(33678), StringTable.GetPhrase(33704));
			}
			catch { }
			// This line sits outside any try, so a malformed URL makes Load throw. If
			// ReadConfigValue found nothing, the middle part is empty. Random.Next(0, 99999)
			// yields 0 to 99998, so each load requests a different query string and the browser
			// fetches the page again instead of reusing a cached copy.
			noticeBrowser.Url = new Uri(StringTable.GetPhrase(33722) + AppResources.ThemeResources.StringResourceOne + StringTable.GetPhrase(33852) + new Random().Next(0, 99999).ToString(), UriKind.Absolute);
		}

		/// <summary>
		/// Loads the XML at b and returns one attribute of an element found by putting c between
		/// two fixed path parts, or "" when that element is absent. With XmlResolver null, no
		/// external DTDs or entities are fetched. Only XmlException is caught. A missing file or a
		/// missing root node throws out to the caller, which at the only call shown is wrapped in
		/// an empty catch. GetAttribute itself returns "" when the attribute is missing.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static string ReadConfigValue(string b, string c)
		{
			var xmlDocument1 = new XmlDocument();
			xmlDocument1.XmlResolver = null;
			XmlNode xmlNode1;
			XmlElement xmlElement2 = null;
			try
			{
				xmlDocument1.Load(b);
				xmlNode1 = xmlDocument1.SelectSingleNode(StringTable.GetPhrase(33862));
				xmlElement2 = (XmlElement)xmlNode1.SelectSingleNode(StringTable.GetPhrase(33892) + c + StringTable.GetPhrase(33920));
			}
			catch (XmlException) { }
			return xmlElement2 != null ? xmlElement2.GetAttribute(StringTable.GetPhrase(33928)) : "";
		}

		/// <summary>
		/// Maps seven fixed display values to other strings and returns any other input unchanged.
		/// The first and sixth checks give the same result, as do the fourth and seventh.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private string MapDisplayValue(string b)
		{
			if (b == StringTable.GetPhrase(33942))
				return StringTable.GetPhrase(33960);
			if (b == StringTable.GetPhrase(34012))
				return StringTable.GetPhrase(34030);
			if (b == StringTable.GetPhrase(34084))
				return StringTable.GetPhrase(34102);
			if (b == StringTable.GetPhrase(34156))
				return StringTable.GetPhrase(34174);
			if (b == StringTable.GetPhrase(34232))
				return StringTable.GetPhrase(34250);
			if (b == StringTable.GetPhrase(34310))
				return StringTable.GetPhrase(33960);
			if (b == StringTable.GetPhrase(34328))
				return StringTable.GetPhrase(34174);
			return b;
		}

		/// <summary>
		/// Runs on a thread-pool thread. Any failure, at load or later, ends the method in the
		/// empty catch. Nothing is then written to ServiceAddress or the ini file, and the values
		/// read at Load stay in effect.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void LoadRemoteConfig(object b)
		{
			try
			{
				var string1 = StringTable.GetPhrase(34346);
				// The shared document is replaced before Load is attempted, so after a failed
				// fetch it is a fresh, empty document.
				AppResources.ThemeResources.SettingsDocument = new XmlDocument();
				AppResources.ThemeResources.SettingsDocument.XmlResolver = null;
				AppResources.ThemeResources.SettingsDocument.Load(string1);
				var innerText = AppResources.ThemeResources.SettingsDocument.SelectSingleNode(StringTable.GetPhrase(34418)).InnerText;
				var string2 = AppResources.ThemeResources.SettingsDocument.SelectSingleNode(StringTable.GetPhrase(34440)).InnerText;
				var string3 = AppResources.ThemeResources.SettingsDocument.SelectSingleNode(StringTable.GetPhrase(34462)).InnerText;
				if (string3 != "")
				{
					// The third value is a '|'-separated list of name-bool pairs, with empty
					// entries skipped. For example "a-true|b-false|" sets flag a to true and flag
					// b to false. An entry with no '-' or a value bool.Parse rejects throws, which
					// skips the rest of the list and every later step.
					foreach (var string4 in string3.Split('|'))
					{
						if (string4 != "")
						{
							var strArray = string4.Split('-');
							Scheduling.AppHelper.SetFeatureFlag(strArray[0], bool.Parse(strArray[1]));
						}
					}
				}
				// These run only after every flag has been applied. They are saved under the same
				// keys Load reads into string2 and string3, so the next start-up sees the fetched
				// address even before this call finishes.
				AppResources.ThemeResources.ServiceAddress = innerText;
				settingsIni.Writue(StringTable.GetPhrase(33480), StringTable.GetPhrase(33608), innerText);
				settingsIni.Writue(StringTable.GetPhrase(33480), StringTable.GetPhrase(33618), string2);
			}
			catch { }
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void InitializeControlGroups()
		{
			// Groups designer controls into lists so each group can be styled and handled in one
			// call.
			positionChecks = new List<CheckBox> { positionCheck1, positionCheck2, positionCheck3, positionCheck4, positionCheck5, positionCheck6, positionCheck7, positionCheck8, positionCheck9, positionCheck10, positionCheck11, positionCheck12 };
			Scheduling.AppHelper.StyleCheckBoxes(positionChecks);
			optionChecks = new List<CheckBox> { optionCheck1, optionCheck2, optionCheck3, optionCheck4, optionCheck5 };
			Scheduling.AppHelper.StyleOptionChecks(optionChecks);
			infoLabels = new List<Label> { infoLabel1, infoLabel2, infoLabel3, infoLabel4, infoLabel5, infoLabel6, infoLabel7 };
			Scheduling.AppHelper.StyleLabels(infoLabels);
			browsers = new List<WebBrowser> { noticeBrowser, helpBrowser, newsBrowser };
			Scheduling.AppHelper.SetupBrowsers(browsers);
			numberCombos = new List<ComboBox> { multipleCombo, unitCombo, roundsCombo, modeCombo, percentCombo };
			Scheduling.AppHelper.StyleComboBoxes(numberCombos, 8);
			headerPanel.BackColor = AppResources.ThemeResources.PanelColor;
			warningLabel.ForeColor = AppResources.ThemeResources.DangerColor;
			noticeLabel.ForeColor = AppResources.ThemeResources.DangerColor;
			helpBrowser.Navigate(StringTable.GetPhrase(34492));
			newsBrowser.Navigate(StringTable.GetPhrase(34492));
			scrollNotice.ScrollText = StringTable.GetPhrase(34518);
			scrollNotice.ForeColor = AppResources.ThemeResources.DangerColor;
			Scheduling.AppHelper.FillNumberRange(multipleCombo, 1, 50, 1);
			Scheduling.AppHelper.FillNumberRange(roundsCombo, 1, 10, 1);
			Scheduling.AppHelper.FillNumberRange(percentCombo, 10, 90, 10);
			numberChecks = new List<CheckBox> { numberCheck1, numberCheck2, numberCheck3, numberCheck4, numberCheck5, numberCheck6, numberCheck7, numberCheck8, numberCheck9, numberCheck10 };
			// Starts empty, unlike the other groups, which are filled with fixed controls.
			selectedChecks = new List<CheckBox>();
			codeTypes = new Dictionary<string, CodeType>();
			betTypes = new Dictionary<string, ConfigurationStatus.BetType>();
			// These fixed indexes need each combo to already hold enough designer items;
			// sectionItemBox, for example, needs at least seven, or setting SelectedIndex throws
			// ArgumentOutOfRangeException.
			majorBox.SelectedIndex = 0;
			detailBox.SelectedIndex = 4;
			minorBox.SelectedIndex = 0;
			sectionBox.SelectedIndex = 0;
			typeBox.SelectedIndex = 2;
			levelBox.SelectedIndex = 0;
			rangeBox.SelectedIndex = 2;
			orderBox.SelectedIndex = 0;
			spanBox.SelectedIndex = 2;
			stepBox.SelectedIndex = 4;
			sectionItemBox.SelectedIndex = 6;
			startBox.SelectedIndex = 2;
			filterBox.SelectedIndex = 0;
			countBox.SelectedIndex = 2;
			cycleCombo.SelectedIndex = 0;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void ShowRunProgress()
		{
			// The progress form gets its button handler before it is shown. It starts fully
			// transparent and is shown owned by this window through its handle, and only then does
			// StartRun begin the run.
			runProgress = new FrmRunProgress(StringTable.GetPhrase(34818));
			runProgress.ButtonClick += new EventHandler<EventArgs>(OnRunProgressButtonClick);
			runProgress.Opacity = 0;
			runProgress.Show(new WindowWrap(Handle));
			StartRun();
		}
	}
}
