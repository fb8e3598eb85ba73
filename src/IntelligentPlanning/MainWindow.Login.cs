using System.Windows.Forms;
using AppLogging;
using Microsoft.Win32;
using ProviderRouting;

namespace IntelligentPlanning
{
	public partial class MainWindow : System.Windows.Forms.Form
	{
		private void Login()
		{
			string reason;
			string token = ProviderRouter.SignIn(userNameBox.Text, passwordBox.Text, out reason);
			// An empty token means sign-in failed, and reason then carries the text shown to the
			// user.
			if (token != "")
			{
				RuntimeLog.SessionToken = token;
				Account.ID = userNameBox.Text;
				Account.LoginStatus = true;
				autoRefresh = true;
				using (RegistryKey key = Registry.CurrentUser.CreateSubKey(SettingsKey))
				{
					key.SetValue("UserName", userNameBox.Text);
					// When remember is unchecked an empty password is written, so a previously
					// saved one is overwritten.
					key.SetValue("Password", rememberCheck.Checked ? passwordBox.Text : "");
				}
				Invoke((MethodInvoker)delegate
				{
					loginPanel.Visible = false;
					mainPanel.Visible = true;
					if (runProgress == null)
						ShowRunProgress();
				});
				Invoke(new System.Threading.WaitCallback(RefreshAccountInfo), new object[] { null });
				LoadLiveList(null);
			}
			else
			{
				MessageBox.Show("Login failed: " + reason);
			}
			// The button is re-enabled after both success and failure.
			startButton.Enabled = true;
			startButton.Text = "Log in";
		}

		private void LoadLiveList(object state)
		{
			string reply = ProviderRouter.TransformText(ProviderRouter.ListRequest(RuntimeLog.SessionToken));
			// A window closed while the list was fetched has nowhere to show it.
			try
			{
				Invoke((MethodInvoker)delegate
				{
					liveList.Items.Clear();
					foreach (string line in reply.Split('\n'))
					{
						string[] fields = line.Split('\t');
						// Lines without exactly seven tab fields are dropped, including the empty
						// piece after a trailing newline.
						if (fields.Length == 7)
							liveList.Items.Add(new ListViewItem(fields));
					}
				});
			}
			catch (System.InvalidOperationException) when (!IsHandleCreated)
			{
			}
		}
	}
}
