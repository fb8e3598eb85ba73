using System.Collections.Generic;

namespace IntelligentPlanning
{
	public static class DispatchCache
	{
		/// <summary>
		/// Has no initializer, so it is null until assigned.
		/// </summary>
		public static Dictionary<string, int> SelectionMap;
	}
}
