// Stand-in for the MdiTabControl library: a TabControl whose pages host forms.
using System;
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
		private object shownForm;

		public TabControl()
		{
			TabPages = new FormPageCollection(this);
		}

		public new FormPageCollection TabPages { get; private set; }

		public object SelectedForm
		{
			get { return SelectedTab is TabPage ? ((TabPage)SelectedTab).Form : null; }
		}

		// Tells each change to another form, as the library does; Mono's TabControl misses it before
		// its handle exists and when closing the selected page moves the selection, and tells it with no page left.
		protected override void OnSelectedIndexChanged(EventArgs e)
		{
			if (SelectedForm == shownForm)
				return;
			shownForm = SelectedForm;
			if (shownForm != null)
				base.OnSelectedIndexChanged(e);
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
				owner.OnSelectedIndexChanged(EventArgs.Empty);
				return page;
			}

			public void Remove(TabPage page)
			{
				owner.Controls.Remove(page);
				owner.OnSelectedIndexChanged(EventArgs.Empty);
			}

			public IEnumerator GetEnumerator()
			{
				return owner.Controls.GetEnumerator();
			}
		}
	}
}
