namespace Web.Http
{
	static class HttpHelper
	{
		/// <summary>
		/// The page text, or "" on any failure.
		/// </summary>
		public static string GetResponseHTML(string url)
		{
			return WebProbe.HttpHelper2.DownloadPage(url);
		}
	}
}
