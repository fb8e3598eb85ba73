using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using IntelligentPlanning;

namespace IntelligentPlanning.Tests
{
	/// <summary>
	/// Opens the real main window once, reaches its private members by name, and answers the
	/// message boxes it raises (their texts are kept in Messages).
	/// </summary>
	internal static class Driver
	{
		private static MainWindow window;
		private static System.Threading.Timer closer;
		public static readonly List<string> Messages = new List<string>();
		public static readonly List<Exception> Errors = new List<Exception>();
		public static DialogResult Answer = DialogResult.OK;

		public static MainWindow Window
		{
			get
			{
				if (window == null)
				{
					closer = new System.Threading.Timer(CloseMessageBoxes, null, 100, 100);
					// As under Application.Run, an exception in Load is reported and the window stays.
					Application.ThreadException += (sender, e) => Errors.Add(e.Exception);
					// The runner does not load the program's .config, so its one setting is given here.
					AppResources.ThemeResources.ServiceAddress = "http://127.0.0.1:8082/Service1.asmx";
					window = new MainWindow();
					AppStartup.ApplicationStarter.MainForm = window;
					window.Show();
					Pump(200);
				}
				return window;
			}
		}

		private static void CloseMessageBoxes(object state)
		{
			foreach (Form form in new List<Form>(Application.OpenForms.Cast()))
			{
				if (form.GetType().Name != "MessageBoxForm")
					continue;
				FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
				lock (Messages)
					Messages.Add(text == null ? form.Text : (string)text.GetValue(form));
				form.BeginInvoke(new Action(() => form.DialogResult = Answer));
			}
		}

		private static IEnumerable<Form> Cast(this FormCollection forms)
		{
			foreach (Form form in forms)
				yield return form;
		}

		public static T Get<T>(string name)
		{
			return (T)Member(Window, name);
		}

		public static object Member(object target, string name)
		{
			Type type = target.GetType();
			FieldInfo field = type.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
			if (field != null)
				return field.GetValue(target);
			return type.GetProperty(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(target, null);
		}

		public static void Set(string name, object value)
		{
			Window.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(Window, value);
		}

		public static object Call(string name, params object[] args)
		{
			return Window.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(Window, args);
		}

		public static void Click(string name)
		{
			Get<Control>(name).GetType().GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Get<Control>(name), new object[] { EventArgs.Empty });
		}

		public static void Pump(int milliseconds)
		{
			DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
			while (DateTime.Now < end)
			{
				Application.DoEvents();
				Thread.Sleep(10);
			}
		}
	}
}
