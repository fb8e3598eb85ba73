namespace IntelligentPlanning
{
	/// <summary>
	/// The plan user picked in the plan browser.
	/// </summary>
	public class WebPlanInfo
	{
		public int UserID;
		public string NickName = "";
		public string PlayName = "";
		public int State;
	}
}
