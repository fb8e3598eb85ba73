using ProviderRouting;

namespace App.WebFetch
{
	/// <summary>
	/// Client of the platform chosen by phrase 22326 (33644 in the site switches).
	/// </summary>
	public static class RemoteFetcher
	{
		public static string BaseUrl = "";
		public static string Path = "/rf/";
		public static string BaseTitle = "order=done";
		public static string ReferrerUrl = "order=denied";
		/// <summary>
		/// Play names map to this platform's codes, such as 龙虎 to LH. MapRegionPath and
		/// MapCategoryCode both read this one table.
		/// </summary>
		private const string Codes = "单球1=P1,单球2=P2,单球3=P3,单球4=P4,单球5=P5,龙虎=LH,大小=BS,单双=OE";

		/// <summary>
		/// Only direction is joined. The target argument is ignored.
		/// </summary>
		public static string ApplyTransform(string direction, string target)
		{
			return ProviderRouter.JoinNumbers(direction);
		}

		public static string MapRegionPath(string target)
		{
			return ProviderRouter.MapCode(target, Codes);
		}

		public static string MapCategoryCode(string rulePlay)
		{
			return ProviderRouter.MapCode(rulePlay, Codes);
		}

		public static string BuildEncodedQuery(string content, string category, string play, string money, string flag, string action, string token)
		{
			// BaseUrl is empty until something assigns it.
			return ProviderRouter.BetRequest(BaseUrl, Path, content, category, play, money, flag, action, token);
		}
	}
}
