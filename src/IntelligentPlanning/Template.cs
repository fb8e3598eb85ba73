namespace IntelligentPlanning
{
	/// <summary>
	/// How the plan text is laid out: state words, signature, remark and which parts show.
	/// </summary>
	public class Template
	{
		public string Sign = "";
		public string Yes = "中";
		public string Run = "等开";
		public string No = "挂";
		public string Remark = "";
		public bool ViewWinIndex = true;
		public bool ViewMoney = true;
		public bool ViewTimes = true;
		public bool ViewWinExpect = true;
		public bool ViewYesRate = true;
		public bool IsPlanUp = true;
	}
}
