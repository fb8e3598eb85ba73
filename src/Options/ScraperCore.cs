using ProviderRouting;

namespace Options
{
	/// <summary>
	/// Client of the platform chosen by phrase 22284.
	/// </summary>
	public static class ScraperCore
	{
		public static string BaseUrl = "";
		public static string Path = "/sc/";
		public static string SuccessMarker = "status=success";
		public static string SecondaryMarker = "status=error";
		private const string Codes = "单球1=N1,单球2=N2,单球3=N3,单球4=N4,单球5=N5,龙虎=LH,大小=DX,单双=DS";

		public static string FormatByPattern(string direction, string target)
		{
			return ProviderRouter.JoinNumbers(direction);
		}

		public static string MapClassCode(string target)
		{
			return ProviderRouter.MapCode(target, Codes);
		}

		public static string MapRegionCode(string rulePlay)
		{
			return ProviderRouter.MapCode(rulePlay, Codes);
		}

		public static string BuildReportLine(string content, string category, string play, string money, string flag, string action, string token)
		{
			return ProviderRouter.BetRequest(BaseUrl, Path, content, category, play, money, flag, action, token);
		}
	}
}
