using ProviderRouting;

namespace CaptchaScraper
{
	/// <summary>
	/// Client of the platform chosen by phrase 22298 (bets under "幸运飞艇").
	/// </summary>
	public static class SiteScraper
	{
		public static string SiteUrl = "";
		public static string Path = "/xyft/";
		public static string DefaultHeaderText = "bet=placed";
		public static string FallbackText = "bet=refused";
		/// <summary>
		/// Play names map to this platform's codes, such as 冠亚和 to GYH. MapRegion and MapCategory
		/// share this one table.
		/// </summary>
		private const string Codes = "冠军=C1,亚军=C2,第三名=C3,冠亚和=GYH,龙虎=LH,大小=DX,单双=DS";

		/// <summary>
		/// Only direction is joined. The target argument is ignored.
		/// </summary>
		public static string ApplyTransform(string direction, string target)
		{
			return ProviderRouter.JoinNumbers(direction);
		}

		public static string MapRegion(string target)
		{
			return ProviderRouter.MapCode(target, Codes);
		}

		public static string MapCategory(string rulePlay)
		{
			return ProviderRouter.MapCode(rulePlay, Codes);
		}

		public static string BuildEncodedQuery(string content, string category, string play, string money, string flag, string action, string token)
		{
			// SiteUrl is empty until something assigns it.
			return ProviderRouter.BetRequest(SiteUrl, Path, content, category, play, money, flag, action, token);
		}
	}
}
