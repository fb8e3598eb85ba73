using System.Drawing;
using System.Windows.Forms;

namespace IntelligentPlanning
{
	/// <summary>
	/// Member details window; f4 holds the one open instance.
	/// </summary>
	public class MemberInfo : Form
	{
		public static MemberInfo f4;

		public MemberInfo(string url, string memberId)
		{
			TextBox box = new TextBox();
			box.Multiline = true;
			box.ReadOnly = true;
			box.Dock = DockStyle.Fill;
			// A multiline TextBox breaks lines on "\r\n".
			box.Text = "会员: " + memberId + "\r\n" + url;
			Controls.Add(box);
			Text = "会员 " + memberId;
			ClientSize = new Size(400, 120);
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			// Clearing f4 lets the next request open a new window instead of reusing a closed one.
			f4 = null;
			base.OnFormClosed(e);
		}
	}
}
