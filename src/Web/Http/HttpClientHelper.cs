using System;
using System.Net;
using System.Text;

namespace Web.Http
{
	static class HttpClientHelper
	{
		/// <summary>
		/// Posts data as a url-encoded form and returns the reply text, or "" on any failure.
		/// With utf8 false the body and reply use Encoding.Default.
		/// </summary>
		public static string PostForm(string url, string data, bool utf8)
		{
			try
			{
				Encoding encoding = utf8 ? Encoding.UTF8 : Encoding.Default;
				using (WebClient client = new WebClient())
				{
					client.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
					return encoding.GetString(client.UploadData(url, "POST", encoding.GetBytes(data)));
				}
			}
			catch (Exception)
			{
				return "";
			}
		}
	}
}
