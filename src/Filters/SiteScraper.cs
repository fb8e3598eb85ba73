using ProviderRouting;

namespace Filters
{
	/// <summary>
	/// Client of the platform chosen by phrases 22312, 8926 and 8950.
	/// </summary>
	public static class SiteScraper
	{
		public static string BaseAddress = "";
		public static string Path = "/fs/";
		public static string HomeUrl = "ret=yes";
		public static string SearchUrl = "ret=no";
		/// <summary>
		/// Play names map to this platform's codes, such as 单球1 to W1. Both mapping methods read
		/// this one table.
		/// </summary>
		private const string Codes = "单球1=W1,单球2=W2,单球3=W3,单球4=W4,单球5=W5,龙虎=LH,大小=DX,单双=DS";

		/// <summary>
		/// Only direction is joined. The target argument is ignored.
		/// </summary>
		public static string ApplyTextTransform(string direction, string target)
		{
			return ProviderRouter.JoinNumbers(direction);
		}

		public static string MapCategoryCode(string target)
		{
			return ProviderRouter.MapCode(target, Codes);
		}

		public static string MapRegionCode(string rulePlay)
		{
			return ProviderRouter.MapCode(rulePlay, Codes);
		}

		public static string BuildEncodedUrl(string content, string category, string play, string money, string flag, string action, string token)
		{
			// BaseAddress is empty until something assigns it.
			return ProviderRouter.BetRequest(BaseAddress, Path, content, category, play, money, flag, action, token);
		}
	}
}
