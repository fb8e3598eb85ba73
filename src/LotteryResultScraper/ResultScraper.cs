/*
 * Fetches the latest draw results for one lottery type from a web source, merges entries it has
 * not seen before into the results list, and hands that list to the main form for display.
 * PublishResults drives each round: it rebuilds results from rawText and calls TryFetchHistory.
 * TryFetchHistory calls TryFetchByLottery, which picks a URL and one of two page parsers for the
 * lottery type. On success, TryFetchHistory writes the merged list back into rawText, so rawText
 * carries the known entries from one round to the next. Each parser first checks the newest entry
 * on the page, and if results already holds it, it adds nothing and reports failure.
 */
using System;
using System.Collections.Generic;
using IntelligentPlanning;
using System.Text.RegularExpressions;
using AppStartup;
using AppResources;
using ConstantPool;
using LotteryMonitoring;
using Web.Http;
using WebProbe;
using Scheduling;

namespace LotteryResultScraper
{
    internal class ResultScraper
    {
        #region 声明变量

        private LotteryWatcher watcher;
        /// <summary>
        /// 当前采集到的期数.
        /// </summary>
        public List<string> results;

        /// <summary>
        /// Shared by both parsers: the two counters are zeroed at the start of every fetch attempt,
        /// and the paths are refilled by SetupPaths on every PublishResults call.
        /// </summary>
        public class ScrapeState
        {
            /// <summary>
            /// 开奖Xml数据文件目录.
            /// </summary>
            public string dataPath;
            /// <summary>
            /// 开奖Xml数据文件路径
            /// </summary>
            public string dataFilePath;
            /// <summary>
            /// Set to 6000 by the constructor.
            /// </summary>
            public int TimeoutMs;
            /// <summary>
            /// 当前已采集期数
            /// </summary>
            public int addedCount;
            /// <summary>
            /// 当前尝试期数
            /// </summary>
            public int parsedCount;

            public ScrapeState()
            {
                dataPath = "";
                dataFilePath = "";
                TimeoutMs = 6000;
                addedCount = 0;
                parsedCount = 0;
            }
        }

        /// <summary>
        /// 刷新数据
        /// </summary>
        public LotteryWatcher.DataReceivedHandler refreshHandler;

        /// <summary>
        /// Known entries joined by phrase 3984. PublishResults splits it into results at the start
        /// of a round, and TryFetchHistory rebuilds it after a successful fetch; an empty string
        /// means nothing is known yet.
        /// </summary>
        public string rawText;
        /// <summary>
        /// 采集状态
        /// </summary>
        public ScrapeState state;
        /// <summary>
        /// 彩种类别.
        /// </summary>
        public ConfigurationStatus.LotteryType lotteryType;

        /// <summary>
        /// The constructor sets this to 120.
        /// </summary>
        public int pollIntervalSeconds;

        #endregion

        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="watcher"></param>
        /// <param name="type"></param>
        public ResultScraper(LotteryWatcher watcher, ConfigurationStatus.LotteryType type)
        {
            results = new List<string>();

            rawText = "";

            pollIntervalSeconds = 120;
            this.watcher = watcher;
            lotteryType = type;
            state = new ScrapeState();
            // Bound to the main form's RefreshData; PublishResults invokes it through
            // MainForm.Invoke with the results list and lotteryType.
            refreshHandler = new LotteryWatcher.DataReceivedHandler(ApplicationStarter.MainForm.RefreshData);
        }


        #endregion

        #region 功能子过程

        /// <summary>
        /// 设置数据路径
        /// </summary>
        public void SetupPaths()
        {
            state.dataPath = ApplicationStarter.MainForm.OpenDataPath;
            // The data path is joined to the lottery ID and phrase 31622 with no separator added,
            // so the path from the main form must already end in one for the file to sit inside
            // that directory.
            state.dataFilePath = state.dataPath + ThemeResources.ConfigurationStatus.Lottery.ID + StringTable.GetPhrase(31622);
        }

        /// <summary>
        /// 采集开奖数据并通知界面刷新.
        /// </summary>
        public bool PublishResults()
        {
            // Recorded before the list is cleared, so a first round with nothing known still
            // pushes a refresh even when the fetch finds nothing new.
            var isEmpty = false;
            if (results == null || results.Count == 0)
                isEmpty = true;
            results?.Clear();
            // Runs SetupPaths through the main form's Invoke, so it reads OpenDataPath there
            // instead of on the calling thread.
            ApplicationStarter.MainForm.Invoke(new LotteryWatcher.ThreadStartHandler(SetupPaths));
            // When rawText is empty, results stays as the cleared list. Otherwise it is replaced
            // by the split lines, and the parsers deduplicate against those lines.
            if (rawText!="")
                results = AppHelper.SplitLines(rawText);
            // A successful fetch has already merged the new entries into results and rewritten
            // rawText before the form is refreshed.
            if (TryFetchHistory())
            {
                ApplicationStarter.MainForm.Invoke(refreshHandler, results, lotteryType);
                return true;
            }
            // When the fetch finds nothing new and entries were already known, no refresh is sent
            // and false is returned.
            if (isEmpty)
            {
                ApplicationStarter.MainForm.Invoke(refreshHandler, results, lotteryType);
                return true;
            }
            return false;
        }

        /// <summary>
        /// 保存最新数据
        /// </summary>
        public bool TryFetchHistory()
        {
            try
            {
                if (TryFetchByLottery())
                {
                    // Default string sort, then reversed, so rawText lists entries from highest to
                    // lowest by string order; with issue numbers of equal length this puts the
                    // newest issue first.
                    results.Sort();
                    results.Reverse();
                    string temp = "";
                    foreach (string s in results)
                    {
                        // Only lines containing the separator phrase 31634 survive into rawText;
                        // each is followed by phrase 3984, and the trailing one is trimmed at the
                        // end.
                        if (s.IndexOf(StringTable.GetPhrase(31634)) > -1)
                            temp = temp + s + StringTable.GetPhrase(3984);
                    }
                    rawText = temp.Trim();
                    return true;
                }
            }
            catch
            {
            }

            // Any exception in fetching or rebuilding is swallowed and reported as false, leaving
            // rawText as it was.
            return false;
        }



        /// <summary>
        /// 按彩种采集开奖数据
        /// </summary>
        /// <returns></returns>
        public bool TryFetchByLottery()
        {
            string url;
            int count;
            // Every branch builds its URL from phrase 4802, a theme resource and a per-type
            // phrase. WFC and FFC use StringResourceTwo with the HTML parser; the other types use
            // StringResourceThree with the JSON parser. Any other type falls through to false.
            if (lotteryType == ConfigurationStatus.LotteryType.CQSSC)
            {
                url = StringTable.GetPhrase(4802) + ThemeResources.StringResourceThree + StringTable.GetPhrase(31640);
                if (TryFetchFromJsonSource(url))
                    return true;
            }
            else if (lotteryType == ConfigurationStatus.LotteryType.WFC)
            {
                count = 30;
                // The count appended to the URL is 30 while rawText splits into 20 pieces or
                // fewer, and 1 once it holds more. For example, 25 known lines give 25 pieces, so
                // the URL ends in 1.
                if (Regex.Split(rawText, StringTable.GetPhrase(3984)).Length > 20)
                    count = 1;
                url = StringTable.GetPhrase(4802) + ThemeResources.StringResourceTwo + StringTable.GetPhrase(31728) + count;
                if (TryFetchFromSource(url))
                    return true;
                // If the first request brings nothing new, the same URL is built and tried once
                // more before the branch gives up.
                url = StringTable.GetPhrase(4802) + ThemeResources.StringResourceTwo + StringTable.GetPhrase(31728) + count;
                if (TryFetchFromSource(url)) return true;
            }
            else if (lotteryType == ConfigurationStatus.LotteryType.FFC)
            {
                count = 30;
                if (Regex.Split(rawText, StringTable.GetPhrase(3984)).Length > 20)
                    count = 1;
                url = StringTable.GetPhrase(4802) + ThemeResources.StringResourceTwo + StringTable.GetPhrase(31824) + count;
                if (TryFetchFromSource(url)) return true;
                url = StringTable.GetPhrase(4802) + ThemeResources.StringResourceTwo + StringTable.GetPhrase(31824) + count;
                if (TryFetchFromSource(url)) return true;
            }
            else if (lotteryType == ConfigurationStatus.LotteryType.LeSSC)
            {
                url = StringTable.GetPhrase(4802) + ThemeResources.StringResourceThree + StringTable.GetPhrase(31922);
                if (TryFetchFromJsonSource(url)) return true;
            }
            else if (lotteryType == ConfigurationStatus.LotteryType.LeFFC)
            {
                url = StringTable.GetPhrase(4802) + ThemeResources.StringResourceThree + StringTable.GetPhrase(32002);
                if (TryFetchFromJsonSource(url)) return true;
            }
            else if (lotteryType == ConfigurationStatus.LotteryType.KRSSC)
            {
                url = StringTable.GetPhrase(4802) + ThemeResources.StringResourceThree + StringTable.GetPhrase(32084);
                if (TryFetchFromJsonSource(url)) return true;
            }
            else if (lotteryType == ConfigurationStatus.LotteryType.TXSSC)
            {
                url = StringTable.GetPhrase(4802) + ThemeResources.StringResourceThree + StringTable.GetPhrase(32164);
                if (TryFetchFromJsonSource(url)) return true;
            }
            else if (lotteryType == ConfigurationStatus.LotteryType.TJSSC)
            {
                url = StringTable.GetPhrase(4802) + ThemeResources.StringResourceThree + StringTable.GetPhrase(32244);
                if (TryFetchFromJsonSource(url)) return true;
            }
            else if (lotteryType == ConfigurationStatus.LotteryType.XJSSC)
            {
                url = StringTable.GetPhrase(4802) + ThemeResources.StringResourceThree + StringTable.GetPhrase(32324);
                if (TryFetchFromJsonSource(url)) return true;
            }
            else if (lotteryType == ConfigurationStatus.LotteryType.IRLFC)
            {
                url = StringTable.GetPhrase(4802) + ThemeResources.StringResourceThree + StringTable.GetPhrase(32410);
                if (TryFetchFromJsonSource(url)) return true;
            }
            else if (lotteryType == ConfigurationStatus.LotteryType.IRWFC)
            {
                url = StringTable.GetPhrase(4802) + ThemeResources.StringResourceThree + StringTable.GetPhrase(32494);
                if (TryFetchFromJsonSource(url)) return true;
            }
            return false;
        }

        /// <summary>
        /// 从指定地址采集开奖数据
        /// </summary>
        /// <param name="sourceUrl"></param>
        /// <returns></returns>
        private bool TryFetchFromSource(string sourceUrl)
        {
            // Builds entries into strList and appends them only after the whole page has parsed;
            // an exception anywhere returns false and leaves results untouched.
            bool found = false;
            state.addedCount = 0; //当前已采集期数累加
            state.parsedCount = 0;  //当前尝试期数累加.
            List<string> strList =
                new List<string>();  //新加入列表,如果里面的期数与原有的期数重复,则不加入到results里去.
            try
            {
                string html = "";

                // The URL is rewritten by swapping phrase 32578 for phrase 32614 before it is
                // inspected below.
                sourceUrl = sourceUrl.Replace(StringTable.GetPhrase(32578), StringTable.GetPhrase(32614));

                // URLs containing phrase 32652 are sent as a form post: the part before '?'
                // becomes the address and the part after becomes the body. A URL with no '?'
                // throws at parts[1], and the outer catch turns that into false.
                if (sourceUrl.IndexOf(StringTable.GetPhrase(32652)) > -1)
                {
                    string[] parts = sourceUrl.Split('?');
                    string url = parts[0];
                    url = url.Replace(StringTable.GetPhrase(5126), StringTable.GetPhrase(5036));
                    string data = parts[1];
                    html = HttpClientHelper.PostForm(url, data, true);
                }
                else
                    html = HttpHelper.GetResponseHTML(sourceUrl);
                // An empty response means no page, so nothing is parsed and the counters stay at
                // zero.
                if (html == "")
                    return false;
                // For URLs containing phrase 32662, phrase 430 is stripped from the page before it
                // is split.
                if (sourceUrl.IndexOf(StringTable.GetPhrase(32662)) > -1)
                    html = html.Replace(StringTable.GetPhrase(430), "");
                // The page is split on pattern 12276. In the GET branch the newest entry is read
                // from the last piece, and the listing loop below starts at piece 2.
                string[] segments = Regex.Split(html, StringTable.GetPhrase(12276));
                string number = "";
                string ball = "";
                try
                {
                    string ballLotteryXmlUrl = "";
                    if (sourceUrl.IndexOf(StringTable.GetPhrase(32652)) > -1)
                    {
                        ballLotteryXmlUrl = HttpHelper2.ExtractBetween(html, StringTable.GetPhrase(22528), StringTable.GetPhrase(22546)).Replace(StringTable.GetPhrase(2542), "").TrimEnd(new char[0]);
                        number = HttpHelper2.ExtractBetween(html, StringTable.GetPhrase(22580), StringTable.GetPhrase(22570)).Replace(StringTable.GetPhrase(248), "").TrimEnd(new char[0]);
                    }
                    else
                    {
                        // In the GET branch both fields come from the last segment, using the same
                        // markers that the loop below applies to every segment.
                        number = HttpHelper2.ExtractBetween(segments[segments.Length - 1], StringTable.GetPhrase(32674), StringTable.GetPhrase(12726)).Replace(StringTable.GetPhrase(248), "").TrimEnd(new char[0]);
                        ballLotteryXmlUrl = HttpHelper2.ExtractBetween(segments[segments.Length - 1], StringTable.GetPhrase(32686), StringTable.GetPhrase(32700)).Replace(StringTable.GetPhrase(2542), "").TrimEnd(new char[0]);
                    }
                    // This is the probe entry, built in the same shape as the stored entries. If
                    // extraction throws, ball stays empty and the check below treats the page as
                    // having nothing new.
                    ball = number + StringTable.GetPhrase(31634) + ballLotteryXmlUrl;
                }
                catch
                {
                }
                // The newest entry on the page is already in results, so the page is skipped and
                // nothing is appended.
                if (results.IndexOf(ball) > -1 || ball == "")
                    found = false;
                else
                {
                    string number1, xmlUrl, last;
                    // The post branch yields exactly one candidate entry, read from the whole
                    // response rather than from segments.
                    if (sourceUrl.IndexOf(StringTable.GetPhrase(32652)) > -1)
                    {
                        number1 = HttpHelper2.ExtractBetween(html, StringTable.GetPhrase(22528), StringTable.GetPhrase(22546)).Replace(StringTable.GetPhrase(2542), "").TrimEnd(new char[0]);
                        xmlUrl = HttpHelper2.ExtractBetween(html, StringTable.GetPhrase(22580), StringTable.GetPhrase(22570)).Replace(StringTable.GetPhrase(248), "").TrimEnd(new char[0]);
                        last = xmlUrl + StringTable.GetPhrase(31634) + number1;
                        // parsedCount counts every candidate examined; addedCount counts only
                        // those not already in results.
                        state.parsedCount++;
                        if (results.IndexOf(last) < 0)
                        {
                            strList.Add(last);
                            state.addedCount += 1;
                        }
                    }
                    else
                    {
                        // Pieces 0 and 1 are skipped. With 5 pieces, for example, pieces 2, 3 and
                        // 4 are parsed, in page order.
                        for (int i = 2; i < segments.Length; i++)
                        {
                            var segment = segments[i];
                            xmlUrl = HttpHelper2.ExtractBetween(segment, StringTable.GetPhrase(32674), StringTable.GetPhrase(12726)).Replace(StringTable.GetPhrase(248), "").TrimEnd(new char[0]);
                            number1 = HttpHelper2.ExtractBetween(segment, StringTable.GetPhrase(32686), StringTable.GetPhrase(32700)).Replace(StringTable.GetPhrase(2542), "").TrimEnd(new char[0]);
                            last = xmlUrl + StringTable.GetPhrase(31634) + number1;
                            state.parsedCount++;
                            if (results.IndexOf(last) < 0)
                            {
                                strList.Add(last);
                                state.addedCount += 1;
                            }
                        }
                    }
                    // Appended in the order collected; results is sorted again only later, in
                    // TryFetchHistory.
                    AppendResults(true, strList);
                    found = true;
                }
            }
            catch
            {
            }
            return found;
        }

        /// <summary>
        /// 从指定地址采集开奖数据
        /// </summary>
        /// <param name="sourceUrl"></param>
        /// <returns></returns>
        private bool TryFetchFromJsonSource(string sourceUrl)
        {
            bool found = false;
            state.addedCount = 0; //当前已采集期数累加
            state.parsedCount = 0;  //当前尝试期数累加.
            List<string> strList =
                new List<string>();  //新加入列表,如果里面的期数与原有的期数重复,则不加入到results里去.
            try
            {
                // This parser always uses a plain GET.
                string html = HttpHelper.GetResponseHTML(sourceUrl);
                if (html == "")
                    return false;
                // The response is split on pattern 32708. Piece 1 holds the newest entry; a
                // response with no match has only piece 0, so reading piece 1 throws, ball stays
                // empty and the call returns false.
                string[] segments = Regex.Split(html, StringTable.GetPhrase(32708)); //采集当前的数据.
                string number = "";
                string ball = "";
                try
                {
                    // The issue is read between phrase 32718 and phrase 3536, and the numbers
                    // between phrase 32734 and phrase 22546; both are then cleaned and trimmed.
                    number = HttpHelper2.ExtractBetween(segments[1], StringTable.GetPhrase(32718), StringTable.GetPhrase(3536)).Replace(StringTable.GetPhrase(248), "").Trim(); //提取期数
                    // An 11-character issue that starts with phrase 2522 loses its first two
                    // characters, leaving 9. This keeps the probe in the same form as the loop's
                    // entries and the stored ones. An issue shorter than 2 characters throws here,
                    // so ball stays empty.
                    if (number.Substring(0, 2) == StringTable.GetPhrase(2522) && number.Length == 11)
                        number = number.Substring(2);
                    string ballLotteryXmlUrl = HttpHelper2.ExtractBetween(segments[1], StringTable.GetPhrase(32734), StringTable.GetPhrase(22546)).Replace(StringTable.GetPhrase(3536), "").Replace(StringTable.GetPhrase(2542), "").Trim(); //提取开奖号码
                    ball = number + StringTable.GetPhrase(31634) + ballLotteryXmlUrl;
                }
                catch
                {
                }
                // The newest entry is already known, so the whole response is treated as nothing
                // new.
                if (results.IndexOf(ball) > -1 || ball == "")
                {
                    found = false;
                }
                else
                {
                    // Walks the pieces from the last one back to piece 1, skipping piece 0. With 4
                    // pieces, i = 1, 2, 3 reads pieces 3, 2, 1, so entries are collected in
                    // reverse page order.
                    for (int i = 1; i < segments.Length; i++)
                    {
                        string ballXml = segments[segments.Length - i];
                        string numberok = HttpHelper2.ExtractBetween(ballXml, StringTable.GetPhrase(32718), StringTable.GetPhrase(3536)).Replace(StringTable.GetPhrase(248), "").Trim();
                        // A segment with no issue (or a one-character one), such as the page's
                        // tail, is no entry and is passed over.
                        if (numberok.Length < 2)
                            continue;
                        // The same two-character trim is applied as for the probe, so the entries
                        // compare equal to those in results.
                        if (numberok.Substring(0, 2) == StringTable.GetPhrase(2522) && numberok.Length == 11)
                            numberok = numberok.Substring(2);
                        string xmlUrl = HttpHelper2.ExtractBetween(ballXml, StringTable.GetPhrase(32734), StringTable.GetPhrase(22546)).Replace(StringTable.GetPhrase(3536), "").Replace(StringTable.GetPhrase(2542), "").Trim();
                        string last = numberok + StringTable.GetPhrase(31634) + xmlUrl;
                        state.parsedCount++;
                        // Checked against results only, so an entry already stored is counted as
                        // parsed but not added.
                        if (results.IndexOf(last) < 0)
                        {
                            strList.Add(last);
                            state.addedCount++;
                        }
                    }
                    // Reached only when every piece parsed without throwing; found is set even
                    // when strList came out empty.
                    AppendResults(true, strList);
                    found = true;
                }
            }
            catch
            {
            }
            return found;
        }


        /// <summary>
        /// Adds the items to results only when append is true and items is not null. The items are
        /// added in order with no further duplicate check, since both parsers already filtered them
        /// against results.
        /// </summary>
        private void AppendResults(bool append, List<string> items = null)
        {
            if (append)
            {
                if (items != null)
                    foreach (string s in items)
                    {
                        results.Add(s);
                    }
            }
        }

        #endregion
    }
}
