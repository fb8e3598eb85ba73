namespace IntelligentPlanning
{
	public class WebPagePlanInfo
	{
		public int AllPage;
		public int CurrentPage;
		public int TotalCount;
	}
}
