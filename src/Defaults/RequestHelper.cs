using ProviderRouting;

namespace Defaults
{
	/// <summary>
	/// Client of the platform chosen by phrase 22270, and of any title no other client claims.
	/// </summary>
	public static class RequestHelper
	{
		public static string baseUrl = "";
		public static string Path = "/rh/";
		public static string SuccessMarker = "state=accepted";
		public static string ResultMarker = "state=rejected";
		/// <summary>
		/// This platform takes numeric codes: single balls are 1–5 and the others are 11–13.
		/// </summary>
		private const string Codes = "单球1=1,单球2=2,单球3=3,单球4=4,单球5=5,龙虎=11,大小=12,单双=13";

		/// <summary>
		/// Only direction is joined. The target argument is ignored.
		/// </summary>
		public static string FormatByMode(string direction, string target)
		{
			return ProviderRouter.JoinNumbers(direction);
		}

		public static string MapCodeToName(string target)
		{
			return ProviderRouter.MapCode(target, Codes);
		}

		public static string MapTypeName(string rulePlay)
		{
			return ProviderRouter.MapCode(rulePlay, Codes);
		}

		public static string BuildMessage(string content, string category, string play, string money, string flag, string action, string token)
		{
			// baseUrl is empty until something assigns it.
			return ProviderRouter.BetRequest(baseUrl, Path, content, category, play, money, flag, action, token);
		}
	}
}
