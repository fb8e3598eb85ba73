using System.Net;
using System.Text;
using AppLogging;
using ConstantPool;
using Contacts;

namespace ProviderRouting
{
	/// <summary>
	/// The work the six platform clients share: a request is the full URL with a form-encoded
	/// query, sent as a GET; replies are "key=value" lines (the bet list: one tab-separated bet a line).
	/// </summary>
	public static class ProviderRouter
	{
		public static string TransformText(string request)
		{
			try
			{
				WebClient client = new WebClient();
				client.Encoding = Encoding.UTF8;
				return client.DownloadString(request);
			}
			catch
			{
				return "";
			}
		}

		private static string BuildRequest(string site, string action, params string[] pairs)
		{
			StringBuilder url = new StringBuilder(site + action);
			for (int i = 0; i < pairs.Length; i += 2)
				url.Append(i == 0 ? "?" : "&").Append(pairs[i]).Append('=').Append(WebUtility.UrlEncode(pairs[i + 1]));
			return url.ToString();
		}

		public static string BetRequest(string address, string path, string content, string category, string play, string money, string flag, string action, string token)
		{
			return BuildRequest(Site(address, path), "bet", "content", content, "category", category, "play", play, "money", money, "flag", flag, "action", action, "token", token);
		}

		public static string JoinNumbers(string direction)
		{
			return direction.Replace("，", ",").Replace(' ', ',');
		}

		public static string MapCode(string name, string codes)
		{
			foreach (string pair in codes.Split(','))
				if (pair.StartsWith(name + "="))
					return pair.Substring(name.Length + 1);
			return name;
		}

		public static string ReadField(string reply, string key)
		{
			foreach (string line in reply.Split('\n'))
				if (line.StartsWith(key + "="))
					return line.Substring(key.Length + 1);
			return "";
		}

		public static string SignIn(string user, string password, out string reason)
		{
			string reply = TransformText(BuildRequest(CurrentSite(), "login", "user", user, "password", password));
			reason = reply == "" ? "cannot reach the platform at " + CurrentSite() : ReadField(reply, "error");
			return ReadField(reply, "token");
		}

		public static string ListRequest(string token)
		{
			return BuildRequest(CurrentSite(), "bets", "token", token);
		}

		public static ContactInfo CreateRecord()
		{
			string reply = TransformText(BuildRequest(CurrentSite(), "account", "token", RuntimeLog.SessionToken));
			return new ContactInfo(ReadField(reply, "nick"), ReadField(reply, "balance"), ReadField(reply, "amount"));
		}

		private static string Site(string address, string path)
		{
			return address.TrimEnd('/') + path;
		}

		private static string CurrentSite()
		{
			string title = RuntimeLog.DefaultTitle;
			if (title == StringTable.GetPhrase(4030))
				return Site(fs3034GROud4pYn0HY.SiteClient.BaseUrl, fs3034GROud4pYn0HY.SiteClient.Path);
			if (title == StringTable.GetPhrase(22284))
				return Site(Options.ScraperCore.BaseUrl, Options.ScraperCore.Path);
			if (title == StringTable.GetPhrase(22298))
				return Site(CaptchaScraper.SiteScraper.SiteUrl, CaptchaScraper.SiteScraper.Path);
			if (title == StringTable.GetPhrase(22326) || title == StringTable.GetPhrase(33644))
				return Site(App.WebFetch.RemoteFetcher.BaseUrl, App.WebFetch.RemoteFetcher.Path);
			if (title == StringTable.GetPhrase(22312) || title == StringTable.GetPhrase(8926) || title == StringTable.GetPhrase(8950))
				return Site(Filters.SiteScraper.BaseAddress, Filters.SiteScraper.Path);
			return Site(Defaults.RequestHelper.baseUrl, Defaults.RequestHelper.Path);
		}
	}
}
