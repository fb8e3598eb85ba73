/*
 * Provides static HTTP helpers that time a request, download a page as text, and cut the text
 * between two markers. Each catches its own exceptions and returns a sentinel (-1 or an empty
 * string), so callers check the result instead of catching. DownloadPage also logs failures
 * through PredictionHelper.LogMessage.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Text;
using System.Net;
using System.Net.Sockets;
using System.IO;
using System.Web;
using System.Threading;
using System.Security.Cryptography;
using LotteryTools;

namespace WebProbe
{
    class HttpHelper2
    {
        // PING THE URL AND RETURN PING SPEED
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static double MeasureResponseTime(string url)
        {
            // -1 cannot be a real elapsed time, so callers can tell failure apart.
            double failed = -1;

            try
            {
                DateTime started = DateTime.Now;

                HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create(url);
                // A server slower than 2000 ms throws, and the result is -1.
                request.Timeout = 2000;
                request.GetResponse();

                DateTime finished = DateTime.Now;
                // The span covers both creating the request and waiting in GetResponse.
                TimeSpan elapsed = finished - started;

                // Abort runs after the time is taken, so it adds nothing to the result.
                request.Abort();

                return elapsed.TotalMilliseconds;
            }
            catch
            {
                return failed;
            }
        }

        //retrieves webpage using default creds
        //and default header info
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static string DownloadPage(string url)
        {
            string page = "";
            try
            {
                WebClient client = new WebClient();
                client.Credentials = System.Net.CredentialCache.DefaultCredentials;
                client.Headers.Add(ConstantPool.StringTable.GetPhrase(10262), ConstantPool.StringTable.GetPhrase(10286));
                client.Headers.Add(ConstantPool.StringTable.GetPhrase(4786), ConstantPool.StringTable.GetPhrase(4796));
                client.Headers.Add(ConstantPool.StringTable.GetPhrase(10432), ConstantPool.StringTable.GetPhrase(10450));
                byte[] data = client.DownloadData(url);
                // The bytes are decoded with the system default code page, whatever charset the
                // server sends.
                page = System.Text.Encoding.Default.GetString(data);
            }
            catch (System.Exception ex)
            {
                // The page stays empty, and the log records the URL and the full exception.
                PredictionHelper.LogMessage(ConstantPool.StringTable.GetPhrase(10496) + url + ConstantPool.StringTable.GetPhrase(10510) + ex.ToString());
            }

            return page;
        }

        // get stuff between two text markers, startmarker and endmarker
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static string ExtractBetween(string text, string startMarker, string endMarker)
        {
            // A null argument throws here, because this check is outside the try.
            if (text.IndexOf(startMarker) < 0 || text.IndexOf(endMarker) < 0)
            {
                return "";
            }
            else
            {
                try
                {
                    string rest = text;
                    int start = rest.IndexOf(startMarker) + startMarker.Length;
                    rest = rest.Substring(start);
                    // The end marker is searched only after the start marker. For "a]b[x]c" with
                    // "[" and "]" the result is "x". If the end marker occurs only before the
                    // start marker, end is -1 and Substring throws, so the result is "".
                    int end = rest.IndexOf(endMarker);
                    rest = rest.Substring(0, end);
                    return rest;
                }
                catch (System.Exception)
                {
                    return "";
                }
            }
        }
    }
}
