namespace IntelligentPlanning
{
	/// <summary>
	/// One draw: issue number and drawn numbers.
	/// </summary>
	public class OpenData
	{
		public string Expect;
		public string Code;
	}
}
