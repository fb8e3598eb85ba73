namespace IntelligentPlanning
{
	public partial class MainWindow : System.Windows.Forms.Form
	{
		/// <summary>
		/// Settings of one history report; each builder reads back only the fields it set.
		/// </summary>
		public class ReportOptions
		{
			public string PlanName;
			public string Caption;
			public string Category;
			public string Heading;
			public string DisplayName;
			public int Digits;
			public int Span;
			public int Level;
			public int ChainCount;
			public int MaxCount;
		}

		public class PanelState
		{
		}
	}
}
