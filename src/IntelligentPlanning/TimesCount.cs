namespace IntelligentPlanning
{
	/// <summary>
	/// Inputs of the multiplier calculation; TotalOutput and SumBegin move on with every round.
	/// </summary>
	public class TimesCount
	{
		public int Cycle;
		public int Number;
		public double Money;
		public double Mode;
		public double GainRatio;
		public double GainFix;
		public double SumBegin;
		public double SumStep;
		public TimesType Type;
		public string TypeString;
		public double TotalOutput;
	}
}
