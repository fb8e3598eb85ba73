using System.Collections.Generic;

namespace IntelligentPlanning
{
	/// <summary>
	/// Per-lottery lists: multiplier rounds, GS plans and plans.
	/// </summary>
	public class CodeType
	{
		public List<TimesData> TimesList = new List<TimesData>();
		public List<GSPlanData> GSList = new List<GSPlanData>();
		public List<Plan> PlanList = new List<Plan>();
		public List<Plan> PlanViewList = new List<Plan>();
	}
}
