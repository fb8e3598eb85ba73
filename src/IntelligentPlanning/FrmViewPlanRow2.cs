namespace IntelligentPlanning
{
	public class FrmViewPlanRow2 : FrmViewPlanRow
	{
		public FrmViewPlanRow2(Plan plan, string nickName) : base(plan)
		{
			// The base constructor runs first, so this replaces its title.
			Text = nickName + " 的计划";
		}
	}
}
