namespace IntelligentPlanning
{
	public enum TimesType
	{
		GainRatio,
		GainFix,
		Sum
	}
}
