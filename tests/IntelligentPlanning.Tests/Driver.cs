using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace IntelligentPlanning.Tests
{
	/// <summary>
	/// Runs the real main window on its own UI thread, as Main does, reaches its private members
	/// by name on that thread, and answers the message boxes it raises (their texts are kept in
	/// Messages).
	/// </summary>
	internal static class Driver
	{
		private static MainWindow window;
		public static readonly List<string> Messages = new List<string>();
		public static readonly List<Exception> Errors = new List<Exception>();
		public static DialogResult Answer = DialogResult.OK;
		/// <summary>Login-panel controls and [login shown, main shown, log-in enabled] right after Load.</summary>
		public static readonly Dictionary<string, Control> AtStart = new Dictionary<string, Control>();
		public static bool[] StartState;
		public static string StartPlatform;
		private static System.Threading.Timer closer;
		private const BindingFlags Any = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static;

		public static MainWindow Window
		{
			get
			{
				lock (AtStart)
				{
					if (window == null)
						Start();
				}
				return window;
			}
		}

		private static void Start()
		{
			MainWindow created = null;
			Thread ui = new Thread(() =>
			{
				// As on .NET, an exception in a handler is reported and the window stays.
				Application.ThreadException += (sender, e) => { lock (Errors) Errors.Add(e.Exception); };
				// The program keeps its INI files beside the working folder: a new one each run.
				string work = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "work");
				Directory.CreateDirectory(work);
				Directory.SetCurrentDirectory(work);
				// The runner does not load the program's .config, so its one setting is given here.
				AppResources.ThemeResources.ServiceAddress = (Environment.GetEnvironmentVariable("PLAN_URL") ?? "http://127.0.0.1:8082/") + "Service1.asmx";
				created = new LoadedWindow();
				AppStartup.ApplicationStarter.MainForm = created;
				Application.Run(created);
			});
			ui.IsBackground = true;
			ui.SetApartmentState(ApartmentState.STA);
			ui.Start();
			Loaded.WaitOne(30000);
			window = created;
			Ui(() =>
			{
				foreach (string name in new[] { "loginPanel", "mainPanel", "startButton", "siteNameBox", "userNameBox", "passwordBox" })
					AtStart[name] = (Control)Member(created, name);
				StartState = new[] { AtStart["loginPanel"].Visible, AtStart["mainPanel"].Visible, AtStart["startButton"].Enabled };
				StartPlatform = AtStart["siteNameBox"].Text;
			});
			closer = new System.Threading.Timer(CloseMessageBoxes, null, 100, 100);
			// At the end the window is closed as a user closes it, so that its threads stop and
			// calls still waiting on its thread are answered before the runner unloads.
			AppDomain.CurrentDomain.DomainUnload += (sender, e) => window.Invoke(new Action(window.Close));
		}

		private static readonly ManualResetEvent Loaded = new ManualResetEvent(false);

		/// <summary>The main window, telling when its Load has run.</summary>
		private class LoadedWindow : MainWindow
		{
			protected override void OnLoad(EventArgs e)
			{
				try { base.OnLoad(e); }
				finally { Loaded.Set(); }
			}
		}

		private static void CloseMessageBoxes(object state)
		{
			List<Form> forms = new List<Form>();
			// The window's thread may open or close a form meanwhile: the next tick looks again.
			try
			{
				foreach (Form form in Application.OpenForms)
					forms.Add(form);
			}
			catch (InvalidOperationException) { return; }
			foreach (Form form in forms)
			{
				if (form.GetType().Name != "MessageBoxForm" || form.Tag != null)
					continue;
				form.Tag = "answered";
				FieldInfo text = form.GetType().GetField("msgbox_text", Any);
				lock (Messages)
					Messages.Add(text == null ? form.Text : (string)text.GetValue(form));
				form.BeginInvoke(new Action(() => form.DialogResult = Answer));
			}
		}

		/// <summary>Runs the action on the window's thread and waits for it.</summary>
		public static void Ui(Action action)
		{
			Window.Invoke(action);
		}

		public static T Ui<T>(Func<T> func)
		{
			return (T)Window.Invoke(func);
		}

		public static T Get<T>(string name)
		{
			return Ui(() => (T)Member(Window, name));
		}

		public static object Member(object target, string name)
		{
			Type type = target as Type ?? target.GetType();
			if (type == typeof(LoadedWindow))
				type = typeof(MainWindow);
			FieldInfo field = type.GetField(name, Any);
			if (field != null)
				return field.GetValue(target);
			return type.GetProperty(name, Any).GetValue(target, null);
		}

		public static void Set(string name, object value)
		{
			Ui(() => typeof(MainWindow).GetField(name, Any).SetValue(Window, value));
		}

		public static object Call(string name, params object[] args)
		{
			return Ui(() => typeof(MainWindow).GetMethod(name, Any).Invoke(Window, args));
		}

		public static void Click(string name)
		{
			Ui(() => ((Control)Member(Window, name)).GetType().GetMethod("OnClick", Any).Invoke(Member(Window, name), new object[] { EventArgs.Empty }));
		}

		public static void Text(string name, string text)
		{
			Ui(() => ((Control)Member(Window, name)).Text = text);
		}

		/// <summary>Waits until the condition, read on the window's thread, holds.</summary>
		public static bool WaitFor(Func<bool> condition, int milliseconds = 15000)
		{
			DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
			while (DateTime.Now < end)
			{
				if (Ui(condition))
					return true;
				Thread.Sleep(50);
			}
			return false;
		}

		/// <summary>
		/// Signs in from the login panel as a user does: site address, platform (saved, which makes
		/// it the current one), user name and password, then the log-in button. True once the main
		/// panel shows.
		/// </summary>
		public static bool LogIn(string user, string password, int platformPhrase = 22284)
		{
			Text("amountCombo", (Environment.GetEnvironmentVariable("PLATFORM_URL") ?? "http://127.0.0.1:8081/").TrimEnd('/'));
			Text("siteNameBox", ConstantPool.StringTable.GetPhrase(platformPhrase));
			Click("saveButton");
			Text("userNameBox", user);
			Text("passwordBox", password);
			Click("startButton");
			WaitFor(() => Get<Control>("startButton").Enabled);
			return Get<Control>("mainPanel").Visible;
		}

		/// <summary>Logs in as alice on the betting platform unless a user is already logged in.</summary>
		public static void EnsureLoggedIn()
		{
			if (!Account.LoginStatus)
				Assert.True(LogIn("alice", "alice123"));
		}

		public static string LastMessage()
		{
			lock (Messages)
				return Messages.Count == 0 ? "" : Messages[Messages.Count - 1];
		}
	}
}
