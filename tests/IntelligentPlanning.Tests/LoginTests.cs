using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using AppLogging;
using ProviderRouting;
using Xunit;

namespace IntelligentPlanning.Tests
{
	public class LoginTests
	{
		/// <summary>
		/// The trailing slash is trimmed so that paths such as "/sc/login" can be appended.
		/// </summary>
		private static readonly string Site = (Environment.GetEnvironmentVariable("PLATFORM_URL") ?? "http://127.0.0.1:8081/").TrimEnd('/');

		private static string Ph(int id)
		{
			return ConstantPool.StringTable.GetPhrase(id);
		}

		/// <summary>The balance as the platform itself tells it, read past the program.</summary>
		private static string Balance(string user, string password)
		{
			// The platform is asked with a fresh token of its own, so the answer does not depend
			// on the program's session.
			WebClient web = new WebClient();
			string token = ProviderRouter.ReadField(web.DownloadString(Site + "/sc/login?user=" + user + "&password=" + password), "token");
			return ProviderRouter.ReadField(web.DownloadString(Site + "/sc/account?token=" + token), "balance");
		}

		/// <summary>A bet sent through the current platform's client, as AllocateQueueNumber sends it.</summary>
		private static string Bet(string money)
		{
			// The current session token is sent, so a replaced token makes this bet fail.
			return ProviderRouter.TransformText(Options.ScraperCore.BuildReportLine("1,2", "N1", "DX", money, "0", "发送普通下注", RuntimeLog.SessionToken));
		}

		private static void LogOut()
		{
			// OK answers the confirmation that log-out raises, so log-out goes ahead.
			Driver.Answer = DialogResult.OK;
			Driver.Call("ConfirmReset", null, EventArgs.Empty);
		}

		[Fact]
		public void LogInWithTwoUsersShowsEachAccount()
		{
			foreach (string[] user in new[] { new[] { "bob", "bob123", "Bob" }, new[] { "alice", "alice123", "Alice" } })
			{
				// Each user starts from the login panel, so the second login is not mixed up with
				// the first session.
				LogOut();
				Assert.True(Driver.LogIn(user[0], user[1]));
				Assert.False(Driver.Get<Control>("loginPanel").Visible);
				Assert.True(Account.LoginStatus && Account.ID == user[0] && Driver.Get<bool>("autoRefresh"));
				Assert.True(Driver.WaitFor(() => Driver.Get<Control>("nickLabel").Text == user[2]));
				Assert.Equal(Balance(user[0], user[1]), Driver.Get<Control>("profitLabel").Text);
			}
		}

		/// <summary>
		/// An empty user name gets the program's own phrase 44356 rather than a platform message.
		/// </summary>
		[Theory]
		[InlineData("alice", "wrong", "", "Login failed: wrong password")]
		[InlineData("nobody", "x", "", "Login failed: unknown user")]
		[InlineData("alice", "alice123", "http://127.0.0.1:1", "Login failed: cannot reach the platform")]
		[InlineData("", "alice123", "", null)]
		public void RefusedLogInSaysWhyAndGivesTheButtonBack(string user, string password, string site, string message)
		{
			// Whatever the outcome, the finally logs alice back in, which the following tests
			// expect.
			try
			{
				LogOut();
				// The token is kept to show that a refused login leaves the session as it was.
				string token = RuntimeLog.SessionToken;
				Driver.Text("amountCombo", site == "" ? Site : site);
				Driver.Text("siteNameBox", Ph(22284));
				Driver.Click("saveButton");
				Driver.Text("userNameBox", user);
				Driver.Text("passwordBox", password);
				Driver.Click("startButton");
				Assert.True(Driver.WaitFor(() => Driver.Get<Control>("startButton").Enabled));
				Assert.StartsWith(message ?? Ph(44356), Driver.LastMessage());
				Assert.True(Driver.Get<Control>("loginPanel").Visible);
				Assert.False(Driver.Get<Control>("mainPanel").Visible);
				Assert.Equal(token, RuntimeLog.SessionToken);
			}
			finally { Driver.LogIn("alice", "alice123"); }
		}

		[Fact]
		public void LogOutAsksFirstAndAnotherLogInWorks()
		{
			try
			{
				Driver.EnsureLoggedIn();
				// Cancel refuses the confirmation, so the window has to stay logged in.
				Driver.Answer = DialogResult.Cancel;
				Driver.Call("ConfirmReset", null, EventArgs.Empty);
				Assert.True(Driver.Get<Control>("mainPanel").Visible);
				LogOut();
				Assert.True(Driver.Get<Control>("loginPanel").Visible);
				Assert.False(Driver.Get<Control>("mainPanel").Visible);
				Assert.False(Driver.Get<bool>("autoRefresh"));
				ListView list = Driver.Get<ListView>("liveList");
				Assert.Equal(0, Driver.Ui(() => list.Items.Count));
			}
			finally { Driver.Answer = DialogResult.OK; }
			// Answer is restored before this login so that its boxes get OK.
			Assert.True(Driver.LogIn("alice", "alice123"));
			Assert.True(Driver.WaitFor(() => Driver.Get<Control>("profitLabel").Text == Balance("alice", "alice123")));
		}

		[Fact]
		public void RefreshShowsTheBalanceAfterABetAndRefusesAStakeOverIt()
		{
			Driver.EnsureLoggedIn();
			double before = double.Parse(Balance("alice", "alice123"));
			Assert.Contains(Options.ScraperCore.SuccessMarker, Bet("5"));
			// A stake one above the balance is refused with the secondary marker and takes
			// nothing.
			Assert.Contains(Options.ScraperCore.SecondaryMarker, Bet((before + 1).ToString()));
			// The refresh asks the platform off the window's thread and shows the figures on it.
			List<bool> onWindowThread = new List<bool>();
			EventHandler shown = (sender, e) => onWindowThread.Add(!Driver.Window.InvokeRequired);
			Driver.Ui(() => Driver.Get<Control>("profitLabel").TextChanged += shown);
			Driver.Click("refreshButton");
			// Only the accepted bet counts: a balance of 100 before shows as 95 after. The refresh
			// button has to come back as well.
			Assert.True(Driver.WaitFor(() => Driver.Get<Control>("profitLabel").Text == (before - 5).ToString() && Driver.Get<Control>("refreshButton").Enabled));
			Driver.Ui(() => Driver.Get<Control>("profitLabel").TextChanged -= shown);
			Assert.Equal("Alice", Driver.Get<Control>("nickLabel").Text);
			Assert.True(onWindowThread.Count > 0 && onWindowThread.TrueForAll(on => on));
		}

		[Fact]
		public void LostSessionLogsInAgain()
		{
			Driver.EnsureLoggedIn();
			// The platform does not know this token, so the bet fails and the refresh has to log
			// in again.
			RuntimeLog.SessionToken = "lost";
			Assert.Contains(Options.ScraperCore.SecondaryMarker, Bet("1"));
			Driver.Click("refreshButton");
			Assert.True(Driver.WaitFor(() => RuntimeLog.SessionToken != "lost" && Driver.Get<Control>("profitLabel").Text == Balance("alice", "alice123") && Driver.Get<Control>("startButton").Enabled));
			Assert.True(Driver.Get<Control>("mainPanel").Visible);
		}

		[Fact]
		public void BetListShowsTheBetsAndOpensOneMemberWindow()
		{
			Driver.EnsureLoggedIn();
			Assert.Contains(Options.ScraperCore.SuccessMarker, Bet("7"));
			// The (object) cast makes params pass an array holding one null; a bare null would
			// pass no array at all.
			Driver.Call("LoadLiveList", (object)null);
			ListView list = Driver.Get<ListView>("liveList");
			string[] last = Driver.Ui(() =>
			{
				ListViewItem item = list.Items[list.Items.Count - 1];
				// The double-click handler acts on the focused item, so the last row is focused
				// first.
				item.Focused = true;
				return new[] { item.SubItems[3].Text, item.SubItems[5].Text, item.SubItems[6].Text };
			});
			Assert.Equal(new[] { "DX", "7", "alice" }, last);
			MethodInfo doubleClick = typeof(Control).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance);
			Driver.Ui(() => doubleClick.Invoke(list, new object[] { EventArgs.Empty }));
			// f4 holds the one open member window. A second double-click must reuse it, and
			// closing it must clear it.
			MemberInfo first = MemberInfo.f4;
			Assert.NotNull(first);
			Assert.Contains("alice", Driver.Ui(() => first.Controls[0].Text));
			Driver.Ui(() => doubleClick.Invoke(list, new object[] { EventArgs.Empty }));
			Assert.Same(first, MemberInfo.f4);
			Driver.Ui(() => first.Close());
			Assert.Null(MemberInfo.f4);
		}

		[Fact]
		public void SettingsComeBackAtTheNextStart()
		{
			// The lottery setting is restored in the finally, since the second window's start can
			// change it.
			var lottery = AppResources.ThemeResources.ConfigurationStatus;
			try
			{
				foreach (bool remember in new[] { true, false })
				{
					LogOut();
					Driver.Text("accountBox", "acct-" + remember);
					Driver.Ui(() => Driver.Get<CheckBox>("rememberCheck").Checked = Driver.Get<CheckBox>("autoLoginCheck").Checked = remember);
					Assert.True(Driver.LogIn("bob", "bob123"));
					Driver.Text("lastLoginLabel", "note " + remember);
					// The export saves the settings that the next window reads when it is shown.
					Driver.Click("exportButton");
					string[] next = Driver.Ui(() =>
					{
						MainWindow window = new MainWindow();
						window.Show();
						// The check boxes come back only when their saved text equals a hidden phrase, which "True" is not.
						string[] seen = Array.ConvertAll(new[] { "siteNameBox", "accountBox", "lastLoginLabel", "userNameBox", "passwordBox" }, name => ((Control)Driver.Member(window, name)).Text);
						window.Close();
						// After the second window, BaseUrl is set back to the test platform for
						// the tests that follow.
						Options.ScraperCore.BaseUrl = Site;
						return seen;
					});
					// The password comes back only when it was remembered; the other fields come
					// back either way.
					Assert.Equal(new[] { Ph(22284), "acct-" + remember, "note " + remember, "bob", remember ? "bob123" : "" }, next);
				}
			}
			finally
			{
				AppResources.ThemeResources.ConfigurationStatus = lottery;
				Driver.LogIn("alice", "alice123");
			}
		}

		[Fact]
		public void HeaderLinksShowTheVersionAndOpenTheirPages()
		{
			Driver.Click("versionLink");
			Assert.Equal(Ph(46586) + Driver.Get<Control>("messageLabel").Text, Driver.LastMessage());
			// The pages' addresses are hidden strings: the placeholder is no file or address, so opening fails there.
			Exception help = Record.Exception(() => Driver.Ui(() => typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Driver.Get<LinkLabel>("helpLink"), new object[] { new LinkLabelLinkClickedEventArgs(null) })));
			Exception support = Record.Exception(() => Driver.Click("supportLink"));
			// GetBaseException unwraps the TargetInvocationException that reflection and Invoke
			// wrap around it.
			Assert.IsType<Win32Exception>(help.GetBaseException());
			Assert.IsType<Win32Exception>(support.GetBaseException());
		}
	}
}
