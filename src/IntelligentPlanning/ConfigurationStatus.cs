namespace IntelligentPlanning
{
	/// <summary>
	/// The current lottery and, nested, the per-tab bet settings.
	/// </summary>
	public class ConfigurationStatus
	{
		public LotteryInfo Lottery = new LotteryInfo();

		public class LotteryInfo
		{
			public string ID = "";
			public string Name = "";
		}

		public class BetType
		{
			public bool AutoRun;
			public string PlayName;
			public string BetCate = "";
			public string GS = "";
			public int BetNum;
			public string PlayMode = "";
			public string PrizeMode = "";

			public BetType(string name)
			{
				PlayName = name;
			}
		}
	}
}

// The global namespace of the same name: LotteryWatcher and ResultScraper bind ConfigurationStatus.LotteryType here.
namespace ConfigurationStatus
{
	public enum LotteryType
	{
		CQSSC,
		WFC,
		FFC,
		LeFFC,
		LeSSC,
		IRLFC,
		IRWFC,
		TJSSC,
		XJSSC,
		KRSSC,
		TXSSC
	}
}
