using ProviderRouting;

namespace fs3034GROud4pYn0HY
{
	/// <summary>
	/// Client of the platform chosen by phrase 4030 (bets under "香港六合彩").
	/// </summary>
	public static class SiteClient
	{
		public static string BaseUrl = "";
		public static string Path = "/lhc/";
		public static string SuccessMarker = "result=ok";
		public static string ErrorMarker = "result=fail";
		/// <summary>
		/// Comma-separated name=code pairs for ProviderRouter.MapCode. MapRegionCode and
		/// MapSiteCode both use this one table.
		/// </summary>
		private const string Codes = "特码=TM,正码=ZM,生肖=SX,色波=SB,大小=DX,单双=DS";

		/// <summary>
		/// BuildMessage reads BaseUrl and Path when it is called, so changing these public fields
		/// redirects every later bet.
		/// </summary>
		public static string TransformByMode(string direction, string target)
		{
			return ProviderRouter.JoinNumbers(direction);
		}

		public static string MapRegionCode(string target)
		{
			return ProviderRouter.MapCode(target, Codes);
		}

		public static string MapSiteCode(string rulePlay)
		{
			return ProviderRouter.MapCode(rulePlay, Codes);
		}

		public static string BuildMessage(string content, string category, string play, string money, string flag, string action, string token)
		{
			return ProviderRouter.BetRequest(BaseUrl, Path, content, category, play, money, flag, action, token);
		}
	}
}
