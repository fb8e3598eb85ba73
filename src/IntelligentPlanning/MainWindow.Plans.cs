using System;
using System.Windows.Forms;
using IntelligentPlanning.WebReference;

namespace IntelligentPlanning
{
	public partial class MainWindow : Form
	{
		// The plan page's search sends the box's text; the answer comes to OnSearchPlanCompleted.
		private void OnPlanSearchClick(object sender, EventArgs e)
		{
			searchPlanService.SearchPlanAsync(planSearchBox.Text);
		}

		// A search answers in the same page format as GetPlanByType, so its authors become tiles.
		private void OnSearchPlanCompleted(object sender, SearchPlanCompletedEventArgs e)
		{
			try
			{
				LoadPageResults(e.Result);
			}
			catch (Exception)
			{
				MessageBox.Show("搜索计划失败");
			}
		}
	}
}
