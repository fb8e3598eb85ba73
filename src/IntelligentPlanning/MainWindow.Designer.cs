using System;
using System.Drawing;
using System.Windows.Forms;

namespace IntelligentPlanning
{
	public partial class MainWindow : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components = null;
		private Panel headerPanel, loginPanel, mainPanel;
		private Label warningLabel, noticeLabel, statusLabel, messageLabel, nickLabel, profitLabel, valueLabel, statusLabel3, pageLabel, updateTimeLabel, statusLabel2;
		private Label Su0BR9Rt11, hbaBVZlSZ4, fv0BmyXcvd, gAd4eXXfxm, secondCountLabel, resultCountLabel;
		private Label RankLabel0, RankLabel1, RankLabel2, RankLabel3, RankLabel4, RankLabel5, RankLabel6, RankLabel7, RankLabel8, RankLabel9;
		private Label infoLabel1, infoLabel2, infoLabel3, infoLabel4, infoLabel5, infoLabel6, infoLabel7;
		private Ui.Marquee.ScrollingLabel scrollNotice;
		private WebBrowser noticeBrowser, helpBrowser, newsBrowser;
		private System.Windows.Forms.Timer clockTimer, refreshTimer;
		private ComboBox amountCombo, siteNameBox, menuBox, modeBox, multiplierCombo, xiJ45GWrpS, sCl4jJTPd0, Q0VampYXEi, cbPlanFileType;
		private ComboBox startBox, spanBox, stepBox, cycleCombo, majorBox, minorBox, detailBox, sectionBox, sectionItemBox, levelBox, gradeBox;
		private ComboBox typeBox, rangeBox, orderBox, filterBox, countBox, multipleCombo, unitCombo, roundsCombo, modeCombo, percentCombo;
		private TextBox accountBox, lastLoginLabel, userNameBox, passwordBox, numbersBox, stakeBox, limitBox, logBox, resultTextBox, secondCopyBox, firstCopyBox, planSearchBox;
		private TextBox VnbsvKM2L9, tScBEXjAY8, T79BNsf8KF, NosBxsi29l, K4OBSoC7c3, Bws4VpFjoD;
		private TextBox outputBox, BScausg8uk, inputBoxOne, inputBoxTwo, baseBox, prefixBox, codeBox, altCodeBox, noteBox;
		private CheckBox rememberCheck, autoLoginCheck, defaultBetCheckBox, retryCheckBox;
		private CheckBox FirstSetOption1, FirstSetOption2, FirstSetOption3, FirstSetOption4, FirstSetOption5, FirstSetOption6, FirstSetOption7, FirstSetOption8, FirstSetOption9;
		private CheckBox SecondSetOption1, SecondSetOption2, SecondSetOption3, SecondSetOption4, SecondSetOption5, SecondSetOption6, SecondSetOption7, SecondSetOption8, SecondSetOption9;
		private CheckBox ThirdSetOption1, ThirdSetOption2, ThirdSetOption3, ThirdSetOption4, FourthSetOption1, FourthSetOption2, FourthSetOption3, FourthSetOption4;
		private CheckBox FifthSetOption1, FifthSetOption2, FifthSetOption3, FifthSetOption4, FifthSetOption5, FifthSetOption6, FifthSetOption7, FifthSetOption8, FifthSetOption9, FifthSetOption10;
		private CheckBox SixthSetOption1, SixthSetOption2, SixthSetOption3, SixthSetOption4, SixthSetOption5, SixthSetOption6, SixthSetOption7, SixthSetOption8, SixthSetOption9, SixthSetOption10;
		private CheckBox SeventhSetOption1, SeventhSetOption2, SeventhSetOption3, SeventhSetOption4, SeventhSetOption5, SeventhSetOption6, SeventhSetOption7, SeventhSetOption8, SeventhSetOption9, SeventhSetOption10;
		private CheckBox EighthSetOption1, EighthSetOption2, EighthSetOption3, EighthSetOption4, EighthSetOption5, EighthSetOption6, EighthSetOption7, EighthSetOption8, EighthSetOption9, EighthSetOption10;
		private CheckBox NinthSetOption1, NinthSetOption2, NinthSetOption3, NinthSetOption4, NinthSetOption5, NinthSetOption6, NinthSetOption7, NinthSetOption8, NinthSetOption9, NinthSetOption10;
		private CheckBox TenthSetOption1, TenthSetOption2, TenthSetOption3, TenthSetOption4, TenthSetOption5, TenthSetOption6, TenthSetOption7, TenthSetOption8, TenthSetOption9, TenthSetOption10;
		private CheckBox TenthSetOption11, TenthSetOption12, TenthSetOption13, TenthSetOption14, TenthSetOption15, TenthSetOption16, TenthSetOption17, TenthSetOption18, TenthSetOption19;
		private CheckBox EleventhSetOption1, EleventhSetOption2, TwelfthSetOption1, TwelfthSetOption2;
		private CheckBox positionCheck1, positionCheck2, positionCheck3, positionCheck4, positionCheck5, positionCheck6, positionCheck7, positionCheck8, positionCheck9, positionCheck10, positionCheck11, positionCheck12;
		private CheckBox optionCheck1, optionCheck2, optionCheck3, optionCheck4, optionCheck5;
		private CheckBox numberCheck1, numberCheck2, numberCheck3, numberCheck4, numberCheck5, numberCheck6, numberCheck7, numberCheck8, numberCheck9, numberCheck10;
		private Button startButton, refreshButton, autoRunButton, saveButton, logoutButton, stopButton, closeTabButton, exportButton, calculateButton;
		private Button twoDigitGenerateButton, threeDigitGenerateButton, resetSetsButton, copyFirstButton, copySecondButton, planRefreshButton, copyLastValueButton, copyPlanButton, planSearchButton;
		private LinkLabel firstPageLink, previousPageLink, nextPageLink, lastPageLink, versionLink, helpLink, supportLink;
		private RadioButton zfpBYFfq6K, HFQB8myDPb, F8uBb8iUj5;
		private NumericUpDown stepNumeric;
		private Ui.FlickerFree.FlickerFreeListView liveList, historyList, historyList2;
		private MdiTabControl.TabControl tabControl;
		private FlowLayoutPanel tabButtonsGroup, typeButtonPanel, optionsGroup;
		private TableLayoutPanel resultsTable, pinnedTable;
		private DataGridExtensions.MergedHeaderGrid planProgress, tmh4mjCgMG, qieBaqpXq0;
		private DataGridView sWFBikgTZ5;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		private static string Ph(int id) { return ConstantPool.StringTable.GetPhrase(id); }

		private static object[] Nums(int from, int to)
		{
			object[] items = new object[to - from + 1];
			for (int i = 0; i < items.Length; i++)
				items[i] = (from + i).ToString();
			return items;
		}

		private static T A<T>(Control p, T c, string t, int x, int y, int w, int h) where T : Control
		{
			if (t != null) c.Text = t;
			c.Location = new Point(x, y);
			if (w > 0) c.Size = new Size(w, h > 0 ? h : c.Height); else c.AutoSize = true;
			p.Controls.Add(c);
			return c;
		}

		private static T X<T>(Control p, string t, int x = 0, int y = 0, int w = 0, int h = 0) where T : Control, new() { return A(p, new T(), t, x, y, w, h); }
		private static Label L(Control p, string t, int x, int y) { return X<Label>(p, t, x, y); }
		private static CheckBox C(Control p, string t, int x = 0, int y = 0) { return X<CheckBox>(p, t, x, y); }
		private static TextBox Tb(Control p, int x, int y, int w, string t = "") { return X<TextBox>(p, t, x, y, w); }
		private static LinkLabel K(Control p, string t, int x, int y) { return X<LinkLabel>(p, t, x, y); }

		private static TextBox M(Control p, int x, int y, int w, int h)
		{
			TextBox b = X<TextBox>(p, "", x, y, w);
			b.Multiline = true;
			b.ScrollBars = ScrollBars.Vertical;
			b.Size = new Size(w, h);
			return b;
		}

		private static Button B(Control p, string t, int x, int y, EventHandler e, int w = 80)
		{
			Button b = X<Button>(p, t, x, y, w, 26);
			if (e != null) b.Click += e;
			return b;
		}

		// A check box that acts as a button; its Name tells the handler which box it serves.
		private static CheckBox N(Control p, string t, string name, EventHandler e, int x = 0, int y = 0)
		{
			CheckBox c = C(p, t, x, y);
			c.Appearance = Appearance.Button;
			c.Name = name;
			c.Click += e;
			return c;
		}

		private static ComboBox Cb(Control p, string t, int x, int y, int w, params object[] items)
		{
			ComboBox c = X<ComboBox>(p, "", x, y, w);
			c.Items.AddRange(items);
			c.Text = t;
			return c;
		}

		private static FlowLayoutPanel G(Control p, string t, int x, int y, int w, int h)
		{
			FlowLayoutPanel f = new FlowLayoutPanel();
			f.Dock = DockStyle.Fill;
			f.AutoScroll = true;
			X<GroupBox>(p, t, x, y, w, h).Controls.Add(f);
			return f;
		}

		private static Ui.FlickerFree.FlickerFreeListView V(Control p, int x, int y, int w, int h, params string[] columns)
		{
			Ui.FlickerFree.FlickerFreeListView v = X<Ui.FlickerFree.FlickerFreeListView>(p, null, x, y, w, h);
			v.View = View.Details;
			v.FullRowSelect = true;
			foreach (string c in columns)
				v.Columns.Add(c, 80);
			return v;
		}

		private DataGridExtensions.MergedHeaderGrid D(Control p, int x, int y, int w, int h)
		{
			return A(p, new DataGridExtensions.MergedHeaderGrid(components), null, x, y, w, h);
		}

		private static TabPage Page(TabControl tabs, string t)
		{
			TabPage page = new TabPage(t);
			tabs.TabPages.Add(page);
			return page;
		}

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			SuspendLayout();
			ClientSize = new Size(1180, 760);
			StartPosition = FormStartPosition.CenterScreen;
			Text = "IntelligentPlanning";
			loginPanel = X<Panel>(this, null, 0, 0, 10, 10);
			loginPanel.Dock = DockStyle.Fill;
			mainPanel = X<Panel>(this, null, 0, 0, 10, 10);
			mainPanel.Dock = DockStyle.Fill;
			mainPanel.Visible = false;
			headerPanel = X<Panel>(this, null, 0, 0, 10, 64);
			headerPanel.Dock = DockStyle.Top;
			clockTimer = new System.Windows.Forms.Timer(components);
			refreshTimer = new System.Windows.Forms.Timer(components);
			refreshTimer.Interval = 1000;

			warningLabel = L(headerPanel, "Notice", 10, 10);
			noticeLabel = L(headerPanel, "News", 10, 38);
			scrollNotice = X<Ui.Marquee.ScrollingLabel>(headerPanel, "", 120, 10, 700, 20);
			statusLabel = L(headerPanel, "", 120, 38);
			messageLabel = L(headerPanel, "1.0", 900, 10);
			versionLink = K(headerPanel, "Version", 900, 38);
			helpLink = K(headerPanel, "Help", 960, 38);
			supportLink = K(headerPanel, "Support", 1020, 38);

			L(loginPanel, "Site", 20, 20);
			amountCombo = Cb(loginPanel, "", 110, 17, 260, "http://127.0.0.1:8081");
			L(loginPanel, "Platform", 20, 50);
			siteNameBox = Cb(loginPanel, "", 110, 47, 260, Ph(4030), Ph(22284), Ph(22298), Ph(22270), Ph(22326), Ph(22312), Ph(8926), Ph(8950));
			L(loginPanel, "Account", 20, 80);
			accountBox = Tb(loginPanel, 110, 77, 260);
			L(loginPanel, "User", 20, 110);
			userNameBox = Tb(loginPanel, 110, 107, 260);
			L(loginPanel, "Password", 20, 140);
			passwordBox = Tb(loginPanel, 110, 137, 260);
			passwordBox.PasswordChar = '*';
			rememberCheck = C(loginPanel, "Remember", 110, 168);
			autoLoginCheck = C(loginPanel, "Auto login", 220, 168);
			startButton = B(loginPanel, "Log in", 110, 198, OnStartClick, 100);
			saveButton = B(loginPanel, "Save", 220, 198, SaveSettings, 100);
			L(loginPanel, "Notes", 20, 240);
			lastLoginLabel = M(loginPanel, 110, 240, 260, 200);
			exportButton = B(loginPanel, "Save notes", 110, 448, ExportConfig, 100);
			noticeBrowser = X<WebBrowser>(loginPanel, null, 400, 17, 760, 660);

			TabControl mainTabs = X<TabControl>(mainPanel, null, 0, 0, 10, 10);
			mainTabs.Dock = DockStyle.Fill;
			TabPage account = Page(mainTabs, "Account");
			TabPage bet = Page(mainTabs, "Auto bet");
			TabPage draws = Page(mainTabs, "Draws/reports");
			TabPage times = Page(mainTabs, "Times");
			TabPage two = Page(mainTabs, "Two-digit filter");
			TabPage three = Page(mainTabs, "Three-digit filter");
			TabPage plan = Page(mainTabs, "Plan");
			FlowLayoutPanel f;

			L(account, "Nick", 10, 12);
			nickLabel = L(account, "-", 80, 12);
			L(account, "Balance", 10, 37);
			profitLabel = L(account, "-", 80, 37);
			L(account, "Available", 10, 62);
			valueLabel = L(account, "-", 80, 62);
			L(account, "Type", 10, 87);
			statusLabel3 = L(account, "-", 80, 87);
			refreshButton = B(account, "Refresh", 10, 115, (s, e) => { refreshButton.Enabled = false; System.Threading.ThreadPool.QueueUserWorkItem(RefreshAccountInfo, 2); });
			logoutButton = B(account, "Log out", 100, 115, ConfirmReset);
			liveList = V(account, 10, 150, 560, 480, "No.", "Time", "Category", "Play", "Content", "Amount", "Member");
			helpBrowser = X<WebBrowser>(account, null, 580, 10, 560, 300);
			newsBrowser = X<WebBrowser>(account, null, 580, 320, 560, 310);

			tabButtonsGroup = X<FlowLayoutPanel>(bet, null, 10, 10, 1120, 36);
			foreach (int id in new int[] { 8700, 8724, 8746, 8766, 8778 })
				B(tabButtonsGroup, Ph(id), 0, 0, OnTabButtonClick, 100);
			tabControl = X<MdiTabControl.TabControl>(bet, null, 10, 50, 900, 60);
			closeTabButton = B(bet, "Close tab", 920, 50, OnCloseTabClick);
			L(bet, "Play", 10, 122);
			menuBox = Cb(bet, "", 60, 118, 150, Ph(26826), Ph(14078), "包点", "寻码下注");
			L(bet, "Rule", 220, 122);
			modeBox = Cb(bet, "", 270, 118, 150, Ph(26838), Ph(45390), Ph(44830), "指定数字", "间隔数字", "参考规则");
			L(bet, "Prize", 430, 122);
			multiplierCombo = Cb(bet, "", 480, 118, 100, Ph(7884), Ph(7894), Ph(7900), Ph(7878));
			L(bet, "Times", 10, 152);
			stepNumeric = X<NumericUpDown>(bet, null, 60, 148, 80);
			stepNumeric.Minimum = 1;
			stepNumeric.Maximum = 100000;
			L(bet, "Numbers", 150, 152);
			numbersBox = Tb(bet, 210, 148, 310);
			L(bet, "Stake", 530, 152);
			stakeBox = Tb(bet, 580, 148, 80);
			L(bet, "Limit", 670, 152);
			limitBox = Tb(bet, 720, 148, 80);
			defaultBetCheckBox = C(bet, "Default bet", 10, 180);
			retryCheckBox = C(bet, "Retry", 110, 180);
			autoRunButton = B(bet, Ph(44188), 220, 176, OnSubmitClick, 100);
			stopButton = B(bet, "Stop all", 330, 176, OnStopClick, 100);
			f = G(bet, "Positions", 10, 210, 1120, 50);
			positionCheck1 = C(f, "1");
			positionCheck2 = C(f, "2");
			positionCheck3 = C(f, "3");
			positionCheck4 = C(f, "4");
			positionCheck5 = C(f, "5");
			positionCheck6 = C(f, "6");
			positionCheck7 = C(f, "7");
			positionCheck8 = C(f, "8");
			positionCheck9 = C(f, "9");
			positionCheck10 = C(f, "10");
			positionCheck11 = C(f, "11");
			positionCheck12 = C(f, "12");
			f = G(bet, "Options", 10, 262, 560, 50);
			optionCheck1 = C(f, "Option 1");
			optionCheck2 = C(f, "Option 2");
			optionCheck3 = C(f, "Option 3");
			optionCheck4 = C(f, "Option 4");
			optionCheck5 = C(f, "Option 5");
			f = G(bet, "Numbers", 580, 262, 550, 50);
			numberCheck1 = C(f, "0");
			numberCheck2 = C(f, "1");
			numberCheck3 = C(f, "2");
			numberCheck4 = C(f, "3");
			numberCheck5 = C(f, "4");
			numberCheck6 = C(f, "5");
			numberCheck7 = C(f, "6");
			numberCheck8 = C(f, "7");
			numberCheck9 = C(f, "8");
			numberCheck10 = C(f, "9");
			f = G(bet, "Info", 10, 314, 560, 50);
			infoLabel1 = X<Label>(f, "-");
			infoLabel2 = X<Label>(f, "-");
			infoLabel3 = X<Label>(f, "-");
			infoLabel4 = X<Label>(f, "-");
			infoLabel5 = X<Label>(f, "-");
			infoLabel6 = X<Label>(f, "-");
			infoLabel7 = X<Label>(f, "-");
			f = G(bet, "Settings", 580, 314, 550, 50);
			multipleCombo = Cb(f, "", 0, 0, 80);
			unitCombo = Cb(f, "", 0, 0, 80, "Yuan", "Jiao", "Fen");
			roundsCombo = Cb(f, "", 0, 0, 80);
			modeCombo = Cb(f, "", 0, 0, 80, "Fixed", "Double");
			percentCombo = Cb(f, "", 0, 0, 80);
			historyList2 = V(bet, 10, 370, 560, 260, "Issue", "Numbers");
			logBox = M(bet, 580, 370, 550, 260);

			historyList = V(draws, 10, 10, 300, 620, "Issue", "Numbers");
			optionsGroup = X<FlowLayoutPanel>(draws, null, 320, 10, 420, 120);
			foreach (int id in new int[] { 32756, 42676, 42688, 42700, 42712, 42724, 42736, 42748, 42760, 42772, 42784, 42796, 42808, 42820, 42832, 42844 })
				N(optionsGroup, Ph(id), Ph(id), OnOptionChecked);
			RankLabel0 = L(draws, "-", 320, 140);
			RankLabel1 = L(draws, "-", 350, 140);
			RankLabel2 = L(draws, "-", 380, 140);
			RankLabel3 = L(draws, "-", 410, 140);
			RankLabel4 = L(draws, "-", 440, 140);
			RankLabel5 = L(draws, "-", 470, 140);
			RankLabel6 = L(draws, "-", 500, 140);
			RankLabel7 = L(draws, "-", 530, 140);
			RankLabel8 = L(draws, "-", 560, 140);
			RankLabel9 = L(draws, "-", 590, 140);
			outputBox = M(draws, 320, 165, 420, 465);
			N(draws, "Send report", Ph(42624), RunSearchFromInput, 660, 136);
			inputBoxOne = M(draws, 750, 10, 190, 90);
			inputBoxTwo = M(draws, 950, 10, 190, 90);
			N(draws, "Copy", Ph(42484), CopyCheckedBoxText, 750, 104);
			N(draws, "Send", Ph(42560), RunSearchFromInput, 820, 104);
			N(draws, "Copy", Ph(42522), CopyCheckedBoxText, 950, 104);
			N(draws, "Send", Ph(42592), RunSearchFromInput, 1020, 104);
			GroupBox check = X<GroupBox>(draws, "Plan file check", 750, 140, 390, 490);
			L(check, "Plan", 10, 23);
			baseBox = Tb(check, 60, 20, 120);
			L(check, "Version", 190, 23);
			prefixBox = Tb(check, 250, 20, 130);
			L(check, "Condition", 10, 53);
			Q0VampYXEi = Cb(check, Ph(8700), 60, 50, 120, Ph(8700), Ph(8724), Ph(8746), Ph(8766), Ph(8778));
			L(check, "Type", 190, 53);
			cbPlanFileType = Cb(check, "", 250, 50, 130, "All", "Check");
			L(check, "Start", 10, 83);
			startBox = Cb(check, "", 60, 80, 80, Nums(1, 5));
			L(check, "Span", 150, 83);
			spanBox = Cb(check, "", 190, 80, 60, Nums(1, 10));
			L(check, "Step", 260, 83);
			stepBox = Cb(check, "", 300, 80, 60, Nums(1, 10));
			L(check, "Cycle", 10, 113);
			cycleCombo = Cb(check, "", 60, 110, 100, "Cycle 120", "No cycle");
			L(check, "Note", 170, 113);
			noteBox = Tb(check, 220, 110, 160);
			L(check, "Code", 10, 143);
			codeBox = Tb(check, 60, 140, 120);
			L(check, "Alt code", 190, 143);
			altCodeBox = Tb(check, 250, 140, 130);
			majorBox = Cb(check, "", 10, 170, 90, Ph(4254), Ph(41214), "Other");
			minorBox = Cb(check, "", 105, 170, 90, Ph(8700), Ph(8724), Ph(8746), Ph(8766), Ph(8778), Ph(41202));
			detailBox = Cb(check, "", 200, 170, 90, Ph(4796), Ph(13186), Ph(8968), Ph(13192), Ph(14198), Ph(14204), Ph(14210), Ph(14216), Ph(14222));
			levelBox = Cb(check, "", 295, 170, 85, Ph(2624), Ph(41196), Ph(26188));
			gradeBox = Cb(check, "", 10, 200, 90, Ph(4796), Ph(13186), Ph(8968), Ph(13192), Ph(14198), Ph(14204), Ph(14210), Ph(14216), Ph(14222));
			sectionBox = Cb(check, "", 105, 200, 90, Ph(2624), Ph(41196), Ph(26188));
			sectionItemBox = Cb(check, "", 200, 200, 90, Ph(4796), Ph(13186), Ph(8968), Ph(13192), Ph(14198), Ph(14204), Ph(14210), Ph(14216), Ph(14222));
			// A pick list empties its text when its items are cleared, which the cascade handlers test for.
			foreach (ComboBox c in new[] { majorBox, minorBox, detailBox, levelBox, gradeBox, sectionBox, sectionItemBox })
				c.DropDownStyle = ComboBoxStyle.DropDownList;
			typeBox = Cb(check, "", 295, 200, 85, Nums(1, 5));
			rangeBox = Cb(check, "", 10, 230, 90, Nums(1, 5));
			orderBox = Cb(check, "", 105, 230, 90, Nums(1, 5));
			filterBox = Cb(check, "", 200, 230, 90, Nums(1, 5));
			countBox = Cb(check, "", 295, 230, 85, Nums(1, 5));
			BScausg8uk = M(check, 10, 260, 370, 190);
			N(check, "Copy", "copyCheckText", CopyCheckedBoxText, 10, 456);
			N(check, "Send", "sendCheckText", RunSearchFromInput, 80, 456);

			L(times, "Rounds", 10, 13);
			Bws4VpFjoD = Tb(times, 60, 10, 60, "10");
			L(times, "Bets", 130, 13);
			sCl4jJTPd0 = Cb(times, "1 bet", 180, 10, 80, "1 bet", "2 bets", "5 bets", "10 bets");
			L(times, "Unit", 270, 13);
			xiJ45GWrpS = Cb(times, Ph(7894), 320, 10, 80, Ph(7894), Ph(7900), Ph(7878));
			gAd4eXXfxm = L(times, "Odds", 410, 13);
			VnbsvKM2L9 = Tb(times, 460, 10, 80, "9.8");
			zfpBYFfq6K = X<RadioButton>(times, "Gain ratio", 10, 45);
			zfpBYFfq6K.Checked = true;
			tScBEXjAY8 = Tb(times, 115, 43, 50, "10");
			Su0BR9Rt11 = L(times, "%", 170, 47);
			HFQB8myDPb = X<RadioButton>(times, "Fixed gain", 200, 45);
			T79BNsf8KF = Tb(times, 300, 43, 60, "10");
			F8uBb8iUj5 = X<RadioButton>(times, "Rising gain", 380, 45);
			fv0BmyXcvd = L(times, "Start", 480, 47);
			NosBxsi29l = Tb(times, 520, 43, 60, "10");
			hbaBVZlSZ4 = L(times, "Step", 590, 47);
			K4OBSoC7c3 = Tb(times, 630, 43, 60, "1");
			T79BNsf8KF.Enabled = NosBxsi29l.Enabled = K4OBSoC7c3.Enabled = fv0BmyXcvd.Enabled = hbaBVZlSZ4.Enabled = false;
			calculateButton = B(times, "Calculate", 710, 41, CalculateTimes_Click);
			tmh4mjCgMG = D(times, 10, 80, 1120, 550);

			f = G(two, "0/1/2 road", 10, 10, 280, 95);
			FirstSetOption1 = C(f, Ph(41578));
			FirstSetOption2 = C(f, Ph(41588));
			FirstSetOption3 = C(f, Ph(41598));
			FirstSetOption4 = C(f, Ph(41608));
			FirstSetOption5 = C(f, Ph(41618));
			FirstSetOption6 = C(f, Ph(41628));
			FirstSetOption7 = C(f, Ph(41638));
			FirstSetOption8 = C(f, Ph(41648));
			FirstSetOption9 = C(f, Ph(41658));
			f = G(two, "Small/middle/big", 300, 10, 280, 95);
			SecondSetOption1 = C(f, Ph(41448));
			SecondSetOption2 = C(f, Ph(41458));
			SecondSetOption3 = C(f, Ph(41468));
			SecondSetOption4 = C(f, Ph(41478));
			SecondSetOption5 = C(f, Ph(41488));
			SecondSetOption6 = C(f, Ph(41498));
			SecondSetOption7 = C(f, Ph(41508));
			SecondSetOption8 = C(f, Ph(41518));
			SecondSetOption9 = C(f, Ph(41528));
			f = G(two, "Odd/even digits", 590, 10, 160, 95);
			ThirdSetOption1 = C(f, Ph(41438));
			ThirdSetOption2 = C(f, Ph(41428));
			ThirdSetOption3 = C(f, Ph(41418));
			ThirdSetOption4 = C(f, Ph(41408));
			f = G(two, "Prime digits", 760, 10, 110, 95);
			FourthSetOption1 = C(f, Ph(41568));
			FourthSetOption2 = C(f, Ph(41558));
			FourthSetOption3 = C(f, Ph(41548));
			FourthSetOption4 = C(f, Ph(41538));
			f = G(two, "Span", 10, 110, 280, 95);
			FifthSetOption1 = C(f, Ph(41328));
			FifthSetOption2 = C(f, Ph(41336));
			FifthSetOption3 = C(f, Ph(41344));
			FifthSetOption4 = C(f, Ph(41352));
			FifthSetOption5 = C(f, Ph(41360));
			FifthSetOption6 = C(f, Ph(41368));
			FifthSetOption7 = C(f, Ph(41376));
			FifthSetOption8 = C(f, Ph(41384));
			FifthSetOption9 = C(f, Ph(41392));
			FifthSetOption10 = C(f, Ph(41400));
			f = G(two, "Sum tail", 300, 110, 280, 95);
			SixthSetOption1 = C(f, Ph(41328));
			SixthSetOption2 = C(f, Ph(41336));
			SixthSetOption3 = C(f, Ph(41344));
			SixthSetOption4 = C(f, Ph(41352));
			SixthSetOption5 = C(f, Ph(41360));
			SixthSetOption6 = C(f, Ph(41368));
			SixthSetOption7 = C(f, Ph(41376));
			SixthSetOption8 = C(f, Ph(41384));
			SixthSetOption9 = C(f, Ph(41392));
			SixthSetOption10 = C(f, Ph(41400));
			f = G(two, "First digit", 590, 110, 280, 95);
			SeventhSetOption1 = C(f, Ph(41328));
			SeventhSetOption2 = C(f, Ph(41336));
			SeventhSetOption3 = C(f, Ph(41344));
			SeventhSetOption4 = C(f, Ph(41352));
			SeventhSetOption5 = C(f, Ph(41360));
			SeventhSetOption6 = C(f, Ph(41368));
			SeventhSetOption7 = C(f, Ph(41376));
			SeventhSetOption8 = C(f, Ph(41384));
			SeventhSetOption9 = C(f, Ph(41392));
			SeventhSetOption10 = C(f, Ph(41400));
			f = G(two, "Last digit", 880, 110, 260, 95);
			EighthSetOption1 = C(f, Ph(41328));
			EighthSetOption2 = C(f, Ph(41336));
			EighthSetOption3 = C(f, Ph(41344));
			EighthSetOption4 = C(f, Ph(41352));
			EighthSetOption5 = C(f, Ph(41360));
			EighthSetOption6 = C(f, Ph(41368));
			EighthSetOption7 = C(f, Ph(41376));
			EighthSetOption8 = C(f, Ph(41384));
			EighthSetOption9 = C(f, Ph(41392));
			EighthSetOption10 = C(f, Ph(41400));
			f = G(two, "Contains any", 10, 210, 860, 95);
			NinthSetOption1 = C(f, Ph(3846));
			NinthSetOption2 = C(f, Ph(4796));
			NinthSetOption3 = C(f, Ph(13186));
			NinthSetOption4 = C(f, Ph(8968));
			NinthSetOption5 = C(f, Ph(13192));
			NinthSetOption6 = C(f, Ph(14198));
			NinthSetOption7 = C(f, Ph(14204));
			NinthSetOption8 = C(f, Ph(14210));
			NinthSetOption9 = C(f, Ph(14216));
			NinthSetOption10 = C(f, Ph(14222));
			f = G(two, "Digit sum", 10, 310, 860, 95);
			TenthSetOption1 = C(f, Ph(41328));
			TenthSetOption2 = C(f, Ph(41336));
			TenthSetOption3 = C(f, Ph(41344));
			TenthSetOption4 = C(f, Ph(41352));
			TenthSetOption5 = C(f, Ph(41360));
			TenthSetOption6 = C(f, Ph(41368));
			TenthSetOption7 = C(f, Ph(41376));
			TenthSetOption8 = C(f, Ph(41384));
			TenthSetOption9 = C(f, Ph(41392));
			TenthSetOption10 = C(f, Ph(41400));
			TenthSetOption11 = C(f, Ph(41628));
			TenthSetOption12 = C(f, Ph(41588));
			TenthSetOption13 = C(f, Ph(41638));
			TenthSetOption14 = C(f, Ph(41668));
			TenthSetOption15 = C(f, Ph(41678));
			TenthSetOption16 = C(f, Ph(41688));
			TenthSetOption17 = C(f, Ph(41698));
			TenthSetOption18 = C(f, Ph(41708));
			TenthSetOption19 = C(f, Ph(41718));
			f = G(two, "Odd/even", 880, 10, 110, 95);
			EleventhSetOption1 = C(f, Ph(41728));
			EleventhSetOption2 = C(f, Ph(41738));
			f = G(two, "00-49/50-99", 880, 210, 260, 95);
			TwelfthSetOption1 = C(f, "00-49");
			TwelfthSetOption2 = C(f, "50-99");
			twoDigitGenerateButton = B(two, "Generate", 10, 415, RunFiltersAndCount);
			secondCountLabel = L(two, "", 100, 420);
			copySecondButton = B(two, "Copy", 300, 415, CopySecondBoxText);
			secondCopyBox = M(two, 10, 445, 1120, 185);

			f = G(three, "Shape", 10, 10, 270, 95);
			Set1Option1CheckBox = C(f, Ph(42462));
			Set1Option2CheckBox = C(f, Ph(42452));
			Set1Option3CheckBox = C(f, "All different");
			Set1Option4CheckBox = C(f, "Pair");
			Set1Option5CheckBox = C(f, "Triple");
			B(f, "All", 0, 0, CheckDefaultOptions, 50); B(f, "Clear", 0, 0, ClearSet1Options, 50);
			f = G(three, "Contains any", 290, 10, 560, 95);
			Set2Option1CheckBox = C(f, Ph(3846));
			Set2Option2CheckBox = C(f, Ph(4796));
			Set2Option3CheckBox = C(f, Ph(13186));
			Set2Option4CheckBox = C(f, Ph(8968));
			Set2Option5CheckBox = C(f, Ph(13192));
			Set2Option6CheckBox = C(f, Ph(14198));
			Set2Option7CheckBox = C(f, Ph(14204));
			Set2Option8CheckBox = C(f, Ph(14210));
			Set2Option9CheckBox = C(f, Ph(14216));
			Set2Option10CheckBox = C(f, Ph(14222));
			B(f, "All", 0, 0, SelectSet2Options, 50); B(f, "Clear", 0, 0, DeselectSet2Options, 50);
			f = G(three, "Odd/even", 860, 10, 270, 95);
			Set3Option1CheckBox = C(f, Ph(42248));
			Set3Option2CheckBox = C(f, Ph(42272));
			Set3Option3CheckBox = C(f, Ph(42284));
			Set3Option4CheckBox = C(f, Ph(42296));
			Set3Option5CheckBox = C(f, Ph(42260));
			Set3Option6CheckBox = C(f, Ph(42308));
			Set3Option7CheckBox = C(f, Ph(42320));
			Set3Option8CheckBox = C(f, Ph(42332));
			B(f, "All", 0, 0, SelectSet3Options, 50); B(f, "Clear", 0, 0, DeselectSet3Options, 50);
			f = G(three, "Prime", 10, 110, 270, 95);
			Set4Option1CheckBox = C(f, Ph(42344));
			Set4Option2CheckBox = C(f, Ph(42356));
			Set4Option3CheckBox = C(f, Ph(42368));
			Set4Option4CheckBox = C(f, Ph(42380));
			Set4Option5CheckBox = C(f, Ph(42392));
			Set4Option6CheckBox = C(f, Ph(42404));
			Set4Option7CheckBox = C(f, Ph(42416));
			Set4Option8CheckBox = C(f, Ph(42428));
			B(f, "All", 0, 0, SelectSet4Options, 50); B(f, "Clear", 0, 0, DeselectSet4Options, 50);
			f = G(three, "Big/small", 290, 110, 270, 95);
			Set5Option1CheckBox = C(f, Ph(42152));
			Set5Option2CheckBox = C(f, Ph(42176));
			Set5Option3CheckBox = C(f, Ph(42188));
			Set5Option4CheckBox = C(f, Ph(42200));
			Set5Option5CheckBox = C(f, Ph(42164));
			Set5Option6CheckBox = C(f, Ph(42212));
			Set5Option7CheckBox = C(f, Ph(42224));
			Set5Option8CheckBox = C(f, Ph(42236));
			B(f, "All", 0, 0, SelectSet5Options, 50); B(f, "Clear", 0, 0, DeselectSet5Options, 50);
			f = G(three, "Span", 570, 110, 560, 95);
			Set6Option1CheckBox = C(f, Ph(41328));
			Set6Option2CheckBox = C(f, Ph(41336));
			Set6Option3CheckBox = C(f, Ph(41344));
			Set6Option4CheckBox = C(f, Ph(41352));
			Set6Option5CheckBox = C(f, Ph(41360));
			Set6Option6CheckBox = C(f, Ph(41368));
			Set6Option7CheckBox = C(f, Ph(41376));
			Set6Option8CheckBox = C(f, Ph(41384));
			Set6Option9CheckBox = C(f, Ph(41392));
			Set6Option10CheckBox = C(f, Ph(41400));
			B(f, "All", 0, 0, SelectSet6Options, 50); B(f, "Clear", 0, 0, DeselectSet6Options, 50);
			f = G(three, "Sum tail", 10, 210, 560, 95);
			Set7Option1CheckBox = C(f, Ph(41328));
			Set7Option2CheckBox = C(f, Ph(41336));
			Set7Option3CheckBox = C(f, Ph(41344));
			Set7Option4CheckBox = C(f, Ph(41352));
			Set7Option5CheckBox = C(f, Ph(41360));
			Set7Option6CheckBox = C(f, Ph(41368));
			Set7Option7CheckBox = C(f, Ph(41376));
			Set7Option8CheckBox = C(f, Ph(41384));
			Set7Option9CheckBox = C(f, Ph(41392));
			Set7Option10CheckBox = C(f, Ph(41400));
			B(f, "All", 0, 0, SelectSet7Options, 50); B(f, "Clear", 0, 0, DeselectSet7Options, 50);
			f = G(three, "Digit sum", 570, 210, 560, 150);
			Set8Option1CheckBox = C(f, Ph(41328));
			Set8Option2CheckBox = C(f, Ph(41336));
			Set8Option3CheckBox = C(f, Ph(41344));
			Set8Option4CheckBox = C(f, Ph(41352));
			Set8Option5CheckBox = C(f, Ph(41360));
			Set8Option6CheckBox = C(f, Ph(41368));
			Set8Option7CheckBox = C(f, Ph(41376));
			Set8Option8CheckBox = C(f, Ph(41384));
			Set8Option9CheckBox = C(f, Ph(41392));
			Set8Option10CheckBox = C(f, Ph(41400));
			Set8Option11CheckBox = C(f, Ph(41628));
			Set8Option12CheckBox = C(f, Ph(41588));
			Set8Option13CheckBox = C(f, Ph(41638));
			Set8Option14CheckBox = C(f, Ph(41668));
			Set8Option15CheckBox = C(f, Ph(41678));
			Set8Option16CheckBox = C(f, Ph(41688));
			Set8Option17CheckBox = C(f, Ph(41698));
			Set8Option18CheckBox = C(f, Ph(41708));
			Set8Option19CheckBox = C(f, Ph(41718));
			Set8Option20CheckBox = C(f, Ph(41768));
			Set8Option21CheckBox = C(f, Ph(41648));
			Set8Option22CheckBox = C(f, Ph(41658));
			Set8Option23CheckBox = C(f, Ph(41598));
			Set8Option24CheckBox = C(f, Ph(41778));
			Set8Option25CheckBox = C(f, Ph(41788));
			Set8Option26CheckBox = C(f, Ph(41798));
			Set8Option27CheckBox = C(f, Ph(41808));
			Set8Option28CheckBox = C(f, Ph(41818));
			B(f, "All", 0, 0, SelectSet8Options, 50); B(f, "Clear", 0, 0, DeselectSet8Options, 50);
			f = G(three, "Hundreds", 10, 310, 270, 140);
			Set9Option1CheckBox = C(f, Ph(41328));
			Set9Option2CheckBox = C(f, Ph(41336));
			Set9Option3CheckBox = C(f, Ph(41344));
			Set9Option4CheckBox = C(f, Ph(41352));
			Set9Option5CheckBox = C(f, Ph(41360));
			Set9Option6CheckBox = C(f, Ph(41368));
			Set9Option7CheckBox = C(f, Ph(41376));
			Set9Option8CheckBox = C(f, Ph(41384));
			Set9Option9CheckBox = C(f, Ph(41392));
			Set9Option10CheckBox = C(f, Ph(41400));
			B(f, "All", 0, 0, SelectSet9Options, 50); B(f, "Clear", 0, 0, DeselectSet9Options, 50);
			f = G(three, "Tens", 290, 310, 270, 140);
			Set10Option1CheckBox = C(f, Ph(41328));
			Set10Option2CheckBox = C(f, Ph(41336));
			Set10Option3CheckBox = C(f, Ph(41344));
			Set10Option4CheckBox = C(f, Ph(41352));
			Set10Option5CheckBox = C(f, Ph(41360));
			Set10Option6CheckBox = C(f, Ph(41368));
			Set10Option7CheckBox = C(f, Ph(41376));
			Set10Option8CheckBox = C(f, Ph(41384));
			Set10Option9CheckBox = C(f, Ph(41392));
			Set10Option10CheckBox = C(f, Ph(41400));
			B(f, "All", 0, 0, SelectSet10Options, 50); B(f, "Clear", 0, 0, DeselectSet10Options, 50);
			f = G(three, "Units", 10, 455, 550, 95);
			Set11Option1CheckBox = C(f, Ph(41328));
			Set11Option2CheckBox = C(f, Ph(41336));
			Set11Option3CheckBox = C(f, Ph(41344));
			Set11Option4CheckBox = C(f, Ph(41352));
			Set11Option5CheckBox = C(f, Ph(41360));
			Set11Option6CheckBox = C(f, Ph(41368));
			Set11Option7CheckBox = C(f, Ph(41376));
			Set11Option8CheckBox = C(f, Ph(41384));
			Set11Option9CheckBox = C(f, Ph(41392));
			Set11Option10CheckBox = C(f, Ph(41400));
			B(f, "All", 0, 0, SelectSet11Options, 50); B(f, "Clear", 0, 0, DeselectSet11Options, 50);
			f = G(three, "0/1/2 road", 570, 365, 560, 185);
			Set12Option1CheckBox = C(f, Ph(41828));
			Set12Option2CheckBox = C(f, Ph(41840));
			Set12Option3CheckBox = C(f, Ph(41852));
			Set12Option4CheckBox = C(f, Ph(41864));
			Set12Option5CheckBox = C(f, Ph(41876));
			Set12Option6CheckBox = C(f, Ph(41888));
			Set12Option7CheckBox = C(f, Ph(41900));
			Set12Option8CheckBox = C(f, Ph(41912));
			Set12Option9CheckBox = C(f, Ph(41924));
			Set12Option10CheckBox = C(f, Ph(41936));
			Set12Option11CheckBox = C(f, Ph(41948));
			Set12Option12CheckBox = C(f, Ph(41960));
			Set12Option13CheckBox = C(f, Ph(41972));
			Set12Option14CheckBox = C(f, Ph(41984));
			Set12Option15CheckBox = C(f, Ph(41996));
			Set12Option16CheckBox = C(f, Ph(42008));
			Set12Option17CheckBox = C(f, Ph(42020));
			Set12Option18CheckBox = C(f, Ph(42032));
			Set12Option19CheckBox = C(f, Ph(42044));
			Set12Option20CheckBox = C(f, Ph(42056));
			Set12Option21CheckBox = C(f, Ph(42068));
			Set12Option22CheckBox = C(f, Ph(42080));
			Set12Option23CheckBox = C(f, Ph(42092));
			Set12Option24CheckBox = C(f, Ph(42104));
			Set12Option25CheckBox = C(f, Ph(42116));
			Set12Option26CheckBox = C(f, Ph(42128));
			Set12Option27CheckBox = C(f, Ph(42140));
			B(f, "All", 0, 0, SelectSet12Options, 50); B(f, "Clear", 0, 0, DeselectSet12Options, 50);
			threeDigitGenerateButton = B(three, "Generate", 10, 555, OnGenerateClicked);
			resetSetsButton = B(three, "Reset", 100, 555, ClearAllSelections);
			resultCountLabel = L(three, "", 190, 560);
			copyFirstButton = B(three, "Copy", 400, 555, CopyFirstBoxText);
			firstCopyBox = M(three, 10, 585, 1120, 45);

			typeButtonPanel = X<FlowLayoutPanel>(plan, null, 10, 10, 1120, 38);
			foreach (int id in new int[] { 47414, 8700, 8724, 8746, 8766, 8778 })
			{
				CCWin.SkinControl.SkinButton type = A(typeButtonPanel, new CCWin.SkinControl.SkinButton(), Ph(id), 0, 0, 100, 30);
				type.Name = "type_" + id;
				type.Click += OnTypeButtonClick;
			}
			statusLabel2 = L(plan, "", 10, 55);
			pageLabel = L(plan, "", 250, 55);
			firstPageLink = K(plan, "First", 450, 55);
			previousPageLink = K(plan, "Previous", 500, 55);
			nextPageLink = K(plan, "Next", 560, 55);
			lastPageLink = K(plan, "Last", 620, 55);
			updateTimeLabel = L(plan, "", 700, 55);
			planSearchBox = Tb(plan, 900, 52, 140);
			planSearchButton = B(plan, "Search", 1050, 50, OnPlanSearchClick);
			resultsTable = X<TableLayoutPanel>(plan, null, 10, 80, 560, 200);
			resultsTable.ColumnCount = 4;
			resultsTable.AutoScroll = true;
			pinnedTable = X<TableLayoutPanel>(plan, null, 580, 80, 550, 200);
			pinnedTable.ColumnCount = 4;
			pinnedTable.AutoScroll = true;
			planRefreshButton = B(plan, "Refresh", 10, 288, OnRefreshClick2);
			copyLastValueButton = B(plan, "Copy value", 100, 288, OnCopyLastValueClick);
			copyPlanButton = B(plan, "Copy plan", 190, 288, OnCopyPlanClick);
			resultTextBox = M(plan, 10, 320, 360, 310);
			planProgress = D(plan, 380, 288, 750, 160);
			qieBaqpXq0 = D(plan, 380, 455, 370, 175);
			sWFBikgTZ5 = X<DataGridView>(plan, null, 760, 455, 370, 175);
			sWFBikgTZ5.Columns.Add("text", "Formula");
			sWFBikgTZ5.Columns.Add("all", "Rounds");
			sWFBikgTZ5.Columns.Add("current", "Current");
			sWFBikgTZ5.Columns.Add("rate", "Ratio");
			sWFBikgTZ5.AllowUserToAddRows = false;
			sWFBikgTZ5.ReadOnly = true;
			sWFBikgTZ5.VirtualMode = true;

			Load += OnMainWindowLoad;
			FormClosing += OnMainWindowClosing;
			refreshTimer.Tick += OnRefreshTick;
			helpLink.LinkClicked += OnHelpLinkClicked;
			supportLink.Click += OnSupportLinkClicked;
			versionLink.Click += ShowVersionInfo;
			liveList.DoubleClick += OpenMemberDetails;
			tabControl.SelectedIndexChanged += OnTabSelected;
			stakeBox.TextChanged += OnStakeChanged;
			limitBox.TextChanged += OnLimitChanged;
			cbPlanFileType.SelectedIndexChanged += cbPlanFileType_SelectedIndexChanged;
			majorBox.SelectedIndexChanged += majorBox_SelectedIndexChanged;
			minorBox.SelectedIndexChanged += minorBox_SelectedIndexChanged;
			levelBox.SelectedIndexChanged += levelBox_SelectedIndexChanged;
			sectionBox.SelectedIndexChanged += sectionBox_SelectedIndexChanged;
			VnbsvKM2L9.KeyPress += BetTimes_keyPress;
			zfpBYFfq6K.CheckedChanged += gainType_CheckedChanged1;
			HFQB8myDPb.CheckedChanged += gainType_CheckedChanged1;
			F8uBb8iUj5.CheckedChanged += gainType_CheckedChanged1;
			sWFBikgTZ5.CellValueNeeded += GaPlanViewCellValueNeeded;
			qieBaqpXq0.CellDoubleClick += dataGridView2_CellDoubleClick;
			planProgress.CellDoubleClick += OnPlanRowDoubleClick;
			firstPageLink.LinkClicked += OnFirstPageClick;
			previousPageLink.LinkClicked += OnPreviousPageClick;
			nextPageLink.LinkClicked += OnNextPageClick;
			lastPageLink.LinkClicked += OnLastPageClick;
			ResumeLayout(false);
		}
	}
}
