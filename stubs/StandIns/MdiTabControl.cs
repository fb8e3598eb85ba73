// Stand-in for the MdiTabControl library: a TabControl whose pages host forms.
using System.Collections;
using System.Windows.Forms;

namespace MdiTabControl
{
	public class TabPage : System.Windows.Forms.TabPage
	{
		public TabPage(Form form)
		{
			Form = form;
			Text = form.Text;
			form.TopLevel = false;
			form.FormBorderStyle = FormBorderStyle.None;
			form.Dock = DockStyle.Fill;
			Controls.Add(form);
			form.Show();
		}

		public object Form { get; private set; }

		public new void Select()
		{
			((System.Windows.Forms.TabControl)Parent).SelectedTab = this;
		}
	}

	public class TabControl : System.Windows.Forms.TabControl
	{
		public TabControl()
		{
			TabPages = new FormPageCollection(this);
		}

		public new FormPageCollection TabPages { get; private set; }

		public object SelectedForm
		{
			get { return SelectedTab is TabPage ? ((TabPage)SelectedTab).Form : null; }
		}

		public class FormPageCollection : IEnumerable
		{
			private readonly TabControl owner;

			public FormPageCollection(TabControl owner)
			{
				this.owner = owner;
			}

			public TabPage Add(Form form)
			{
				TabPage page = new TabPage(form);
				owner.Controls.Add(page);
				owner.SelectedTab = page;
				return page;
			}

			public void Remove(TabPage page)
			{
				owner.Controls.Remove(page);
			}

			public IEnumerator GetEnumerator()
			{
				return owner.Controls.GetEnumerator();
			}
		}
	}
}
