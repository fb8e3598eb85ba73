namespace IntelligentPlanning
{
	public class GSPlanData
	{
		public string GSText;
		public int AllRound;
		public int CurrRound;
		/// <summary>
		/// These fields have no defaults, so GSText stays null until set.
		/// </summary>
		public double LV;
	}
}
