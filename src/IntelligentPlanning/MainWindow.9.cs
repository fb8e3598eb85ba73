/*
 * Builds text reports from history rows, keeps one tab per named setup, drains a work queue,
 * starts login on a background thread, logs events and refreshes account figures. Each report
 * method reads the rows in historyList, finds a start offset from the row whose key equals
 * lastKey, calls BuildReportLines three times and writes the joined text into outputBox. Tab
 * clicks and tab selection both lead to ActivateTab, which saves the old tab's control values
 * before loading the new tab's. State shared across these methods includes currentTab, betTypes,
 * isSwitching, lastKey and workerThread.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Threading;
using System.Collections.Generic;
using Microsoft.VisualBasic;
using System.Drawing.Imaging;
using Scheduling;
using AppLogging;
using Payloads;
using fs3034GROud4pYn0HY;
using ProviderRouting;
using ConstantPool;
using Defaults;
using Options;
using App.WebFetch;
using Contacts;

namespace IntelligentPlanning
{
	public partial class MainWindow:System.Windows.Forms.Form
	{
		#region 计划与标签页
		private void ShowPrimaryReport()
		{
			ReportOptions Assets = new ReportOptions();
			Assets.PlanName = StringTable.GetPhrase(43864);
			Assets.DisplayName = "";
			Assets.ChainCount = 3;
			Assets.MaxCount = 5;
			DataTable dt = AppHelper.ReadRows(historyList);
			// PlanName has just been set to a phrase, so this returns when there are no rows or
			// that phrase is empty.
			if(dt.Rows.Count==0||Assets.PlanName=="") return;
			int start=1;
			// lastKey is a field, so once it is taken from row 15 it is reused by later calls,
			// including ShowSecondaryReport.
			if(lastKey==""&&dt.Rows.Count>15) 
			{
				lastKey = dt.Rows[15][0].ToString();
			}
			int index=1;
			// Rows are walked from last to first, and start becomes the 1-based position of the
			// lastKey row counted from the end. With 20 rows and a match at i=17, start is 3. With
			// no match, start stays 1.
			for(int i=dt.Rows.Count-1;i>-1;i--)
			{
				if(lastKey == dt.Rows[i][0].ToString())
				{
					start = index;
					break;
				}
				index++;
			}
			Assets.PlanName = StringTable.GetPhrase(43588);
			Assets.DisplayName = StringTable.GetPhrase(43944);
			
			// Each call passes a condition phrase, a chain count and a reverse count. Here the
			// count is 3 and the reverse count is 8; the third block uses 2.
			string showtext = BuildReportLines(start,dt,Assets.PlanName,StringTable.GetPhrase(4264),3,Assets.DisplayName,8);
			showtext += StringTable.GetPhrase(42868);
			Assets.PlanName = StringTable.GetPhrase(43960);
			Assets.DisplayName = StringTable.GetPhrase(43992);
			showtext += BuildReportLines(start,dt,Assets.PlanName,StringTable.GetPhrase(2830),3,Assets.DisplayName,8);
			showtext += StringTable.GetPhrase(42868);
			Assets.PlanName = StringTable.GetPhrase(44008);
			Assets.DisplayName = StringTable.GetPhrase(44034);
			showtext += BuildReportLines(start,dt,Assets.PlanName,StringTable.GetPhrase(4288),2,Assets.DisplayName,8);
			
			outputBox.Text = showtext;
			outputBox.Focus();
			outputBox.Select(outputBox.TextLength,0);
			outputBox.ScrollToCaret();
		}
		private void ShowSecondaryReport()
		{
			ReportOptions Assets = new ReportOptions();
			Assets.PlanName = StringTable.GetPhrase(43864);
			Assets.DisplayName = "";
			Assets.ChainCount = 3;
			Assets.MaxCount = 5;
			DataTable dt = AppHelper.ReadRows(historyList);
			if(dt.Rows.Count==0||Assets.PlanName=="") return;
			int start=1;
			if(lastKey==""&&dt.Rows.Count>15) 
			{
				lastKey = dt.Rows[15][0].ToString();
			}
			int index=1;
			for(int i=dt.Rows.Count-1;i>-1;i--)
			{
				if(lastKey == dt.Rows[i][0].ToString())
				{
					start = index;
					break;
				}
				index++;
			}
			Assets.PlanName = StringTable.GetPhrase(43588);
			
			Assets.DisplayName = StringTable.GetPhrase(44050);
			
			string showtext = BuildReportLines(start,dt,Assets.PlanName,StringTable.GetPhrase(2638),1,Assets.DisplayName,85);
			showtext += StringTable.GetPhrase(42868);
			
			Assets.PlanName = StringTable.GetPhrase(43960);
			
			Assets.DisplayName = StringTable.GetPhrase(44066);
			showtext += BuildReportLines(start,dt,Assets.PlanName,StringTable.GetPhrase(2698),1,Assets.DisplayName,849);
			showtext += StringTable.GetPhrase(42868);
			
			Assets.PlanName = StringTable.GetPhrase(44082);
			
			Assets.DisplayName = StringTable.GetPhrase(44114);
			showtext += BuildReportLines(start,dt,Assets.PlanName,StringTable.GetPhrase(8046),2,Assets.DisplayName,8);
			
			outputBox.Text = showtext;
			outputBox.Focus();
			outputBox.Select(outputBox.TextLength,0);
			outputBox.ScrollToCaret();
		}
		/// <summary>
		/// Splits the rows into blocks and returns one text line per block, newest last, joined
		/// with a separator phrase. A block starts at position i, counted from the end of the
		/// table, and builds a candidate from the row just below it. It then tests up to chncount
		/// rows upward for a match. The unfinished block at the top ends the scan.
		/// </summary>
		private string BuildReportLines(int start,DataTable dt,string bettype,string conditiontype,int chncount,string chntype,int reverseQishu)
		{
			List<string> list = new List<string>();
			string dx ="";
			for(int i=start;i<=dt.Rows.Count;i++)
			{
				// k is the row index for position i. With 10 rows and i=1, k is 8: the candidate
				// comes from row 9, and rows 8, 7, … are tested against it.
				int k=dt.Rows.Count-i-1;
				string result = AppHelper.ApplyReverse(AppHelper.BuildCandidate(bettype,dt.Rows[k+1][1].ToString(),conditiontype),conditiontype,reverseQishu);
				int qici =0;
				bool hasfind =false;
				string qs="";
				string qos="";
				int end =i+chncount;
				// end is capped at the row count, so j stays below it and rowindex stays at 0 or
				// above.
				if(end>=dt.Rows.Count) end=dt.Rows.Count;
				for(int j=i;j<end;j++)
				{
					int rowindex =dt.Rows.Count-j-1;
					if(rowindex==-1) continue;
					if(AppHelper.IsWithin(dt.Rows[rowindex][1].ToString(),result,conditiontype))
					{
						hasfind=true;
						qs = dt.Rows[rowindex][0].ToString();
						qos = dt.Rows[rowindex][1].ToString();
						break;
					}
					qs=dt.Rows[rowindex][0].ToString();
					qos=dt.Rows[rowindex][1].ToString();
					qici++;
				}
				// A block is closed when a row matches, or when all chncount rows miss
				// (qici==chncount). Otherwise the rows ran out first and the block is still open.
				if(qici==chncount||hasfind)
				{
					// Keys are cut to their last three characters; a key shorter than three
					// characters throws here.
					qs=qs.Substring(qs.Length-3,3);
					string ss =dt.Rows[k][0].ToString();
					ss = ss.Substring(ss.Length-3,3);
					string end1="";
					// When k-chncount+1 is negative the row indexer throws, and the catch computes
					// the end from ss instead. With ss "119", chncount 3 and cycleCombo at index
					// 0, 121 exceeds 120 and becomes 1.
					try
					{
						end1=dt.Rows[k-chncount+1][0].ToString();
						end1=end1.Substring(end1.Length-3,3);
					}
					catch
					{
						int index=int.Parse(ss)+chncount-1;
						if(index>120&&cycleCombo.SelectedIndex==0) index-=120;
						end1= index.ToString();
					}
					string yichangorlianxu = qici==chncount?StringTable.GetPhrase(40968):StringTable.GetPhrase(40960);
					string qsqos = AppHelper.FormatUnit(qos,conditiontype);
					string newYichang = StringTable.GetPhrase(14766)+result+StringTable.GetPhrase(14772);
					// When the condition contains phrase 2624, the label is the count of
					// space-separated items in result rather than result itself.
					if(conditiontype.IndexOf(StringTable.GetPhrase(2624))>-1)
					{
						newYichang=result.Split(' ').Length+StringTable.GetPhrase(15802);
					}
					if(yichangorlianxu == StringTable.GetPhrase(40960))
					{
						list.Add(ss.PadLeft(3,'0')+StringTable.GetPhrase(248)+end1.PadLeft(3,'0')+StringTable.GetPhrase(40976)+chntype+StringTable.GetPhrase(9390)+newYichang+StringTable.GetPhrase(3052)+qs+StringTable.GetPhrase(41000)+qsqos+StringTable.GetPhrase(44134));
					}
					else
					{
						list.Add(ss.PadLeft(3,'0')+StringTable.GetPhrase(248)+end1.PadLeft(3,'0')+StringTable.GetPhrase(40976)+chntype+StringTable.GetPhrase(9390)+newYichang+StringTable.GetPhrase(3052)+qs+StringTable.GetPhrase(41000)+qsqos+StringTable.GetPhrase(44146));
					}	
						
					// This moves i to the row after the block, allowing for the loop's own i++.
					// With i=1: a hit at j=2 (qici 1) sets i to 2, and the next block starts at 3.
					// Three misses (qici 3) set i to 3, and the next block starts at 4.
					if(hasfind)
					{
						i+=qici;
					}
					else
					{
						i=i+qici-1;
					}
				}
				else
				{
					// When k is -1 there is no row for the start key, so it is derived from row
					// 0's key plus one and padded to three digits. It is swapped for another
					// phrase when it equals phrase 41012 and cycleCombo is at index 0.
					string ss =k==-1?"":dt.Rows[k][0].ToString();
					if(ss=="")
					{
						string ss1=dt.Rows[k+1][0].ToString();
						ss1 = ss1.Substring(ss1.Length-3,3);
						int index = int.Parse(ss1)+1;
						ss = index.ToString().PadLeft(3,'0');
						if(ss == StringTable.GetPhrase(41012)&&cycleCombo.SelectedIndex==0) ss=StringTable.GetPhrase(21598);
					}
					else
					{
						ss = ss.Substring(ss.Length-3,3);
					}
					// The end is start plus chncount-1, wrapped past 120 the same way as in the
					// catch above.
					int end2 = int.Parse(ss)+chncount-1;
					if(end2>120&&cycleCombo.SelectedIndex==0) end2-=120;
					string newYichang = StringTable.GetPhrase(14766)+result+StringTable.GetPhrase(14772);
					if(conditiontype.IndexOf(StringTable.GetPhrase(2624))>-1)
					{
						newYichang=result.Split(' ').Length+StringTable.GetPhrase(15802);
					}
					// qici+1 is the number of the check still pending. The break stops the scan,
					// so only one open line can be added, and always last.
					list.Add(ss+StringTable.GetPhrase(248)+end2.ToString().PadLeft(3,'0')+StringTable.GetPhrase(40976)+chntype+StringTable.GetPhrase(9390)+newYichang+StringTable.GetPhrase(44158)+(qici+1)+StringTable.GetPhrase(14772));
					if(conditiontype.IndexOf(StringTable.GetPhrase(2624))>-1)
					{
						dx = result+StringTable.GetPhrase(3984);
					}
					break;
				}
			}
			// Only the last 8 lines are kept. dx, set only for an open block under phrase 2624, is
			// prefixed after trimming.
			if(list.Count>8)list.RemoveRange(0,list.Count-8);
			return dx+String.Join(StringTable.GetPhrase(3984),list.ToArray());
		}
		/// <summary>
		/// Tabs are matched on their normalized title. An existing page is selected and activated;
		/// otherwise a new tab is opened under the button text.
		/// </summary>
		private void OnTabButtonClick(object sender, System.EventArgs e)
		{
			Button bt = (Button)sender;
			string tabname = bt.Text;
			foreach(MdiTabControl.TabPage tp in tabControl.TabPages)
			{
				string tptext = NormalizeTabTitle(((Form)tp.Form).Text);
				if(tptext == tabname)
				{
					tp.Select();
					ActivateTab(tptext);
					return;
				}
			}
			OpenTab(tabname);
		}
		/// <summary>
		/// Each tab hosts an empty Form titled with the name. A BetType is stored only when the
		/// name is absent, so an existing entry keeps its settings.
		/// </summary>
		private void OpenTab(string tabname)
		{
			Form f=new Form();
			f.Text = tabname;
			ConfigurationStatus.BetType cl = new ConfigurationStatus.BetType(tabname);
			if(!betTypes.ContainsKey(tabname))
			{
				betTypes.Add(tabname,cl);
			}
			MdiTabControl.TabPage ff = tabControl.TabPages.Add(f);
		}
		private void OnTabSelected(object sender, System.EventArgs e)
		{
			string tabname = ((Form)tabControl.SelectedForm).Text;
			ActivateTab(tabname);
		}
		/// <summary>
		/// isSwitching is false only for the span of the switch and is set back to true even after
		/// an exception, which is only shown in a message box.
		/// </summary>
		private void ActivateTab(string tabname)
		{
			isSwitching =false;
			try
			{
				if(currentTab!= tabname)
				{
					// Saving runs before currentTab is reassigned, so it happens while currentTab
					// still names the tab being left.
					if(currentTab!=""&&betTypes.ContainsKey(currentTab))
					{
						SaveBetControlInfoByReg2();
					}
					currentTab = tabname;
					if(betTypes.ContainsKey(currentTab))
					{
						ConfigurationStatus.BetType bt = betTypes[currentTab];
						// Controls are reset to defaults before the new tab's stored values are
						// applied. An AutoRun tab then has its editing controls locked.
						ResetBetControls();
						SetBetControlInfoByReg2();
						if(bt.AutoRun)
						{
							autoRunButton.Text =StringTable.GetPhrase(44172);
							autoRunButton.ForeColor=Color.Red;
							menuBox.Enabled = false;
							modeBox.Enabled=false;
							multiplierCombo.Enabled=false;
							numbersBox.Enabled=false;
							stepNumeric.Enabled =false;
						}
					}
				}
			}
			catch(Exception e)
			{
				MessageBox.Show(e.ToString());
			}
			isSwitching =true;
		}
		/// <summary>
		/// Restores default texts and a step of 1, and re-enables every control that ActivateTab
		/// locks for an AutoRun tab.
		/// </summary>
		private void ResetBetControls()
		{
			modeBox.Text =StringTable.GetPhrase(26838);
			multiplierCombo.Text=StringTable.GetPhrase(7884);
			menuBox.Text=StringTable.GetPhrase(26826);
			stepNumeric.Value=1;
			numbersBox.Text="";
			saveButton.Enabled = true;
			menuBox.Enabled = true;
			modeBox.Enabled=true;
			multiplierCombo.Enabled=true;
			numbersBox.Enabled=true;
			stepNumeric.Enabled=true;
			autoRunButton.Text =StringTable.GetPhrase(44188);
			autoRunButton.ForeColor=Color.Black;
		}
		private void OnCloseTabClick(object sender, System.EventArgs e)
		{
			// The confirmation defaults to the second button (No), so pressing Enter keeps the
			// tab.
			DialogResult dr=MessageBox.Show(StringTable.GetPhrase(44204),StringTable.GetPhrase(44240),MessageBoxButtons.YesNo ,MessageBoxIcon.Question ,MessageBoxDefaultButton.Button2);
			if(dr==DialogResult.Yes)
			{
				// The selected form's raw text is compared with each page's normalized title, so
				// only a page whose title is unchanged by normalizing will match.
				string tabname = ((Form)tabControl.SelectedForm).Text;
				foreach(MdiTabControl.TabPage tp in tabControl.TabPages)
				{
					string tptext = NormalizeTabTitle(((Form)tp.Form).Text);
					if(tptext == tabname)
					{
						tabControl.TabPages.Remove(tp);
						break;
					}
				}
				if(betTypes.ContainsKey(tabname))
				{
					ConfigurationStatus.BetType bt =betTypes[tabname];
					// AutoRun is cleared on the object before it leaves the dictionary, so any
					// other holder of the same BetType sees it turned off.
					bt.AutoRun =false;
					betTypes.Remove(tabname);
				}
				foreach(Button bt in tabButtonsGroup.Controls)
				{
					if(bt.Text ==tabname)
					{
						bt.ForeColor= Color.Black;
						break;
					}
				}
			}
		}
		#endregion

		#region 队列处理
		/// <summary>
		/// Never returns, so it must run on its own thread. It polls every 2 seconds, and each item
		/// handled adds a further 4-second wait before the next.
		/// </summary>
		private void ProcessQueue()
		{
			while(true)
			{
				if(autoRunQueue.Count>0)
				{
					PublicationRecord info = autoRunQueue.Dequeue();
					AllocateQueueNumber(info.Title,info.Author,info.Summary,info.Body,info.Locale,info.Slug,info.Sequence);
					Thread.Sleep(4000);
				}
				Thread.Sleep(2000);
			}
		}
		#endregion

		#region 登录
		private void OnStartClick(object sender, System.EventArgs e)
		{
			if(amountCombo.Text=="")
			{
				MessageBox.Show(StringTable.GetPhrase(44250));
			}
			else
			{
				// The address text is normalized with prefix, removal and trailing-character rules
				// before it is saved. It is then routed to the client whose name matches
				// RuntimeLog.DefaultTitle; titles matching none of these only get saved.
				if(amountCombo.Text.IndexOf(StringTable.GetPhrase(44320)) < 0 && amountCombo.Text.IndexOf(StringTable.GetPhrase(3992)) > -1)
				{
					amountCombo.Text = StringTable.GetPhrase(4802)+amountCombo.Text;
				}
				if(amountCombo.Text.IndexOf(StringTable.GetPhrase(44330))>-1)
				{
					amountCombo.Text = amountCombo.Text.Replace(StringTable.GetPhrase(44330),"");
				}
				if(amountCombo.Text.Substring(amountCombo.Text.Length-1,1) == StringTable.GetPhrase(5900)&&amountCombo.Text.IndexOf(StringTable.GetPhrase(3992))>-1)
					amountCombo.Text = amountCombo.Text.Substring(0,amountCombo.Text.Length-1);
				settingsIni.Writue(StringTable.GetPhrase(33480),StringTable.GetPhrase(33596),amountCombo.Text);
				if(RuntimeLog.DefaultTitle==StringTable.GetPhrase(22270))
				{
					RequestHelper.baseUrl = amountCombo.Text;
				}
				else if(RuntimeLog.DefaultTitle ==StringTable.GetPhrase(4030))
				{
					SiteClient.BaseUrl = amountCombo.Text;
				}
				else if(RuntimeLog.DefaultTitle ==StringTable.GetPhrase(22284))
				{
					ScraperCore.BaseUrl = amountCombo.Text;
				}
				else if(RuntimeLog.DefaultTitle== StringTable.GetPhrase(22298))
				{
					CaptchaScraper.SiteScraper.SiteUrl = MapDisplayValue(amountCombo.Text);
				}
				else if(RuntimeLog.DefaultTitle == StringTable.GetPhrase(22326))
				{
					RemoteFetcher.BaseUrl = MapDisplayValue(amountCombo.Text);
				}
				else if(RuntimeLog.DefaultTitle == StringTable.GetPhrase(22312)||RuntimeLog.DefaultTitle== StringTable.GetPhrase(8926)||RuntimeLog.DefaultTitle== StringTable.GetPhrase(8950))
				{
					Filters.SiteScraper.BaseAddress = MapDisplayValue(amountCombo.Text);
				}
				// Login starts only with both user name and password. The thread is a background
				// thread, and the start button stays disabled until other code re-enables it.
				if((userNameBox.Text=="")||(passwordBox.Text==""))
				{
					MessageBox.Show(StringTable.GetPhrase(44356));
				}
				else
				{
					workerThread = new Thread(new ThreadStart(Login));
					workerThread.IsBackground = true;
					workerThread.Start();
					startButton.Enabled=false;
					startButton.Text = StringTable.GetPhrase(44378);
				}
			}
		}
		#endregion

		/// <summary>
		/// The newest entry goes to the top, and the list is held to 40 by dropping the bottom
		/// item. Display errors are swallowed so logging never fails the caller.
		/// </summary>
		private void AddLogEntry(string title, string message)
		{
			try
			{
				ListViewItem item = new ListViewItem(title);
				item.SubItems.Add(message);
				historyList2.Items.Insert(0, item);
				if (historyList2.Items.Count > 40)
				{
					historyList2.Items.RemoveAt(historyList2.Items.Count - 1);
				}
			}
			catch { }
			if (autoRefresh)
			{
				//业务同时调用获取余额的方法
				ThreadPool.QueueUserWorkItem(new WaitCallback(RefreshAccountInfo), 2);
				// The work items receive the boxed integers 2 and 1, not records.
				ThreadPool.QueueUserWorkItem(new WaitCallback(LoadLiveList), 1);
			}
		}

		private void RefreshAccountInfo(object s)
		{
			// The integer passed from AddLogEntry is not a ContactInfo, so a new record is
			// created. The same record is then passed through BeginInvoke so the UI-thread pass
			// reuses it.
			ContactInfo info = s as ContactInfo ?? ProviderRouter.CreateRecord();
			// Asked off the window's thread, the figures are shown on it; a window closed
			// meanwhile has nowhere to show them.
			if (InvokeRequired)
			{
				try { BeginInvoke(new WaitCallback(RefreshAccountInfo), info); }
				catch (InvalidOperationException) when (!IsHandleCreated) { }
				return;
			}
			// The record is keyed by the user name before its kind and note are read for display.
			info.SetKind(userNameBox.Text);
			nickLabel.Text = info.GetKind();
			statusLabel3.Text = RuntimeLog.Category;
			profitLabel.Text = info.GetNote();
			// An empty note is taken as a lost session, and a new login starts unless one is
			// running.
			if(info.GetNote()=="" && (workerThread == null || !workerThread.IsAlive))
			{
				workerThread = new Thread(new ThreadStart(Login));
				workerThread.IsBackground = true;
				workerThread.Start();
			}
			// A note or amount that does not parse leaves balance and valueLabel unchanged. The
			// refresh button is re-enabled either way.
			try
			{
				balance = double.Parse(info.GetNote());
				string lessMoney = double.Parse(info.GetAmount()).ToString();
				valueLabel.Text = lessMoney;
			}
			catch { }
			refreshButton.Enabled = true;
		}
		private void ScheduleNextRun()
		{
			int intRate = 5;
			// Only the last digit of the minute counts, and the period ends at the next minute
			// ending in 5. At 10:12 the digit is 2, n is 3, and the period ends at 10:15; at 10:17
			// n is 8 and it ends at 10:25. From 22:00 to 1:59 it ends at the next minute ending
			// in 0 or 5 (22:17 gives 22:20).
			string isS = DateTime.Now.Minute.ToString();
			// Minutes 0–9 have one digit and are used whole; for two-digit minutes only the second
			// digit is kept.
			if (isS.Length > 1)
			{
				isS = isS.Substring(1, 1);
			}
			int minute = int.Parse(isS);
			int n = intRate - minute;
			if (n < 0)
			{
				n = n + 10;
			}
			if (DateTime.Now.Hour == 22 || DateTime.Now.Hour == 23 || DateTime.Now.Hour == 0 || DateTime.Now.Hour == 1)
			{
				if (n > 5)
				{
					n = n - 5;
				}
			}
			// The current seconds are kept, so the end is exactly n minutes from now rather than
			// at the start of that minute.
			lastPeriodEnd = DateTime.Now.AddMinutes((double)n);
		}
	}
}
