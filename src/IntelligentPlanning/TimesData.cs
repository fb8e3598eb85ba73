namespace IntelligentPlanning
{
	/// <summary>
	/// One round of the multiplier table.
	/// </summary>
	public class TimesData
	{
		public int Expect;
		public int Times;
		public double Output;
		public double TotalOutput;
		public double Input;
		public double Gain;
		public double GainRatio;
	}
}
