/*
 * Decides, for one target seat in the current issue, whether to place a wager and how much to
 * stake, then builds the site-specific request, sends it and records the outcome in per-seat
 * state. Control passes through guard checks (a miss-count limit for 包点 and a balance window),
 * then a stake chosen by the detail rule from a comma or pipe separated ladder scaled by the
 * multiplier, then row and step indexes read against INI limits, and finally, when no record
 * exists yet for this issue and target, the choice of bet content, the request and the response
 * check. Per-seat state is shared across calls through the secondary counter, the stored value and
 * other value, the rowIndexes and stepIndexes entries and the retry counter. A successful or
 * zero-stake outcome stores the issue and direction for the next call to compare against, and
 * queues account and list refreshes on the thread pool. An unclear response can re-enqueue the
 * same arguments on autoRunQueue for another attempt.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Threading;

namespace IntelligentPlanning
{
    public partial class MainWindow : Form
    {
        /// <summary>
        /// Computes and places one wager. ruleType picks the pre-check and the row logic,
        /// detailRule picks how the stake ladder is read, ruleOdds holds the ladder text,
        /// targetValue names both the bet target and the INI section to read, targetSeat keys all
        /// per-seat state, and ruleMultiplier scales every rung. Each early return happens before
        /// anything is recorded for the issue. Exceptions inside the record block are logged
        /// through ShowMessage, while those from the guard and stake stages reach the outer catch
        /// and open a message box.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AllocateQueueNumber(string ruleType, string rulePlay, string detailRule, string ruleOdds, string targetValue, string targetSeat, int ruleMultiplier)
        {
            // Starts as the bare multiplier, so any path that never picks a rung (an unrecognised
            // detailRule, an empty 间隔数字 ladder, or 指定数字 when the issue number is three characters
            // or fewer) bets exactly ruleMultiplier.
            int moneyToBet = ruleMultiplier;
            try
            {
                // Every status line below begins with this prefix followed by the issue number and
                // the target.
                string logPrefix = ConstantPool.StringTable.GetPhrase(44842);

                // 包点 only: when the INI sets a 固定倍率 limit, the bet is skipped unless the counted
                // misses reach that limit.
                if (ruleType == "包点")
                {
                    var checkOdds = ControlTextExtraction.ControlValueExtractor.ReadIniValue(targetValue, ruleType, "固定倍率");

                    if (checkOdds != "")
                    {
                        // A non-numeric INI value throws here and is reported by the outer message
                        // box rather than skipping the bet.
                        int fixedOdds = int.Parse(checkOdds);
                        var actualPlayName = ControlTextExtraction.ControlValueExtractor.ReadExtractionSettings(targetValue, ruleType, "")[0];

                        if (actualPlayName != "")
                        {
                            // Example: with a fixed limit of 5 and CountMisses returning 3, the
                            // check 3 < 5 holds, so the seat counter is reset, pending work is
                            // cleared and nothing is sent; a count of 5 or more lets the call
                            // continue.
                            int actualLimit = CountMisses(actualPlayName, targetValue, fixedOdds);

                            if (actualLimit < fixedOdds)
                            {
                                ShowMessage(logPrefix + IssueNumber + targetValue + "限定开奖:" + fixedOdds + "-我方:" + actualLimit + "-不从下注!");
                                SetSecondaryCounter(targetSeat, 0);
                                ClearPending();
                                return;
                            }
                        }
                    }
                }

                // Balance window: betting stops once the balance reaches limitValue or falls to
                // stakeValue, and a zero in either bound switches that bound off. Example:
                // limitValue 1000 and balance 1200 skips; limitValue 0 and stakeValue 0 never
                // skip.
                if ((balance >= limitValue && limitValue != 0) || (balance <= stakeValue && stakeValue != 0))
                {
                    ShowMessage(logPrefix + IssueNumber + targetValue + "-无符合条件,不从下注!");
                    SetSecondaryCounter(targetSeat, 0);
                    ClearPending();
                    return;
                }

                // 指定数字: every comma-separated entry of ruleOdds must parse as an integer, with
                // full-width commas normalised first. An empty ruleOdds splits into one empty
                // entry, fails the parse and is treated as a data error.
                if (detailRule == "指定数字")
                {
                    string[] parts = ruleOdds.Replace("，", ",").Split(',');
                    int num = 0;
                    bool isValid = true;
                    
                    for (int j = 0; j < parts.Length; j++)
                    {
                        if (!Int32.TryParse(parts[j], out num))
                        {
                            isValid = false;
                            break;
                        }
                    }

                    // The data-error return resets the seat counter but does not call
                    // ClearPending, unlike the other skips.
                    if (!isValid)
                    {
                        ShowMessage(logPrefix + IssueNumber + targetValue + "--------数据错误-----不下注!");
                        SetSecondaryCounter(targetSeat, 0);
                        return;
                    }

                    ruleOdds = ruleOdds.Replace("，", ",").Trim();
                    string[] config = ruleOdds.Split(',');
                    int configLength = config.Length;

                    // lastResult is the direction stored for this seat by the last recorded bet,
                    // and prefix is the issue number stored with it.
                    string lastResult = GetValue(targetSeat);
                    string prefix = GetOtherValue(targetSeat);
                    int localIndex = 0;

                    // The stored issue equals the current one, so this seat has already been
                    // handled this issue and the call stops.
                    if (IssueNumber == prefix)
                    {
                        ShowMessage(logPrefix + IssueNumber + targetValue + "--------不下注-------下注变数大于开奖变数!");
                        ClearPending();
                        return;
                    }

                    // An empty stored issue is replaced with a fixed string-table phrase so the
                    // substring arithmetic below has input to work on.
                    if (prefix == "") prefix = ConstantPool.StringTable.GetPhrase(19858);

                    if (IssueNumber.Length > 3)
                    {
                        // The stored issue's tail plus one is the issue expected next; the
                        // title-specific branches below adjust digit count and wrap the same way
                        // as the 间隔数字 branch.
                        int currentLast3 = Int32.Parse(prefix.Substring(prefix.Length - 3, 3)) + 1;
                        int qishuLast3 = Int32.Parse(IssueNumber.Substring(IssueNumber.Length - 3, 3));

                        if (AppLogging.RuntimeLog.DefaultTitle.Contains("-分"))
                        {
                            currentLast3 = Int32.Parse(prefix.Substring(prefix.Length - 4, 4)) + 1;
                            qishuLast3 = Int32.Parse(IssueNumber.Substring(IssueNumber.Length - 4, 4));
                        }
                        else if (AppLogging.RuntimeLog.DefaultTitle == ConstantPool.StringTable.GetPhrase(22284))
                        {
                            if (currentLast3 == 441) currentLast3 = Convert.ToInt32("001");
                        }
                        else if (AppLogging.RuntimeLog.DefaultTitle == ConstantPool.StringTable.GetPhrase(8950))
                        {
                            if (currentLast3 == 881) currentLast3 = Convert.ToInt32("001");
                        }
                        else if (AppLogging.RuntimeLog.DefaultTitle == ConstantPool.StringTable.GetPhrase(22326))
                        {
                            currentLast3 = Int32.Parse(prefix) + 1;
                        }
                        else
                        {
                            if (currentLast3 == 121) currentLast3 = Convert.ToInt32("001");
                        }

                        string actualRule = "";
                        string actualPlay = "";
                        try
                        {
                            // Column 1 of the top two history rows: row 1 supplies the rule key
                            // and row 0 the latest play. A missing row throws, is swallowed, and
                            // leaves the value empty.
                            actualRule = historyList2.Items[1].SubItems[1].Text.ToString();
                            actualPlay = historyList2.Items[0].SubItems[1].Text.ToString();
                        }
                        catch { }

                        // Without a latest play there is nothing to match, so the call returns
                        // without touching the counter.
                        if (actualPlay == "")
                        {
                            ShowMessage(logPrefix + IssueNumber + targetValue + "-------不下注无数据----");
                            return;
                        }

                        // The history text is only a lookup key; the first extraction setting
                        // stored under that key becomes the rule to match against.
                        actualRule = ControlTextExtraction.ControlValueExtractor.ReadExtractionSettings(targetValue, ruleType, actualRule)[0];

                        if (actualRule != "")
                        {
                            // The latest play must match that rule, otherwise this seat skips the
                            // issue.
                            bool playMatches = LotteryTools.PredictionHelper.MatchesWager(actualPlay, actualRule, targetValue, 0);

                            if (!playMatches)
                            {
                                ShowMessage(logPrefix + IssueNumber + targetValue + "--------不下注-------下注开奖玩法和开奖不一致!");
                                return;
                            }

                            string seekCode = "";
                            // The code sought for the stored issue comes from the runtime settings
                            // map keyed by issue number; when it is absent, seekCode stays empty
                            // and only a message is logged.
                            if (AppLogging.RuntimeLog.Settings.Count > 0 && AppLogging.RuntimeLog.Settings.ContainsKey(prefix))
                            {
                                seekCode = AppLogging.RuntimeLog.Settings[prefix];
                            }
                            else
                            {
                                ShowMessage(logPrefix + IssueNumber + targetValue + "-寻码----" + prefix + "===未找到!");
                            }

                            // When the sought code matches the last stored direction, the counter
                            // drops to 0, so the rung chosen below is the first one.
                            bool codeMatches = LotteryTools.PredictionHelper.MatchesWager(seekCode, lastResult, targetValue, 0);

                            if (codeMatches)
                            {
                                SetSecondaryCounter(targetSeat, 0);
                                ShowMessage(logPrefix + IssueNumber + targetValue + "-寻找开奖号码已达到所设次数,停止下注!");
                            }

                            // Ladder lookup by counter. Example with config "1,2,4" and multiplier
                            // 10: counter 0 stakes 10, counter 2 stakes 40, counter 3 equals the
                            // length and throws in the try below (falling back to 10), and counter
                            // 4 exceeds the length and takes the first rung here.
                            int currentRow = GetSecondaryCounter(targetSeat);
                            if (currentRow > configLength)
                            {
                                SetSecondaryCounter(targetSeat, 0);
                                moneyToBet = Int32.Parse(config[0]) * ruleMultiplier;
                                ShowMessage(logPrefix + IssueNumber + targetValue + "-寻码----" + prefix + "-----下注超出设置范围!");
                            }
                            else
                            {
                                // localIndex is the one-based position shown in the log; config
                                // itself is indexed zero-based by the counter.
                                localIndex = currentRow + 1;
                                try
                                {
                                    ShowMessage(logPrefix + IssueNumber + targetValue + "-寻码----" + prefix + "-定位" + localIndex + "位置!");
                                    moneyToBet = Int32.Parse(config[currentRow]) * ruleMultiplier;
                                }
                                catch
                                {
                                    // Any out-of-range or non-numeric rung, including a negative
                                    // counter, lands here and restarts the ladder at the first
                                    // rung.
                                    SetSecondaryCounter(targetSeat, 0);
                                    moneyToBet = Int32.Parse(config[0]) * ruleMultiplier;
                                    ShowMessage(logPrefix + IssueNumber + targetValue + "-寻码----" + prefix + "---下注位置解析出错!");
                                }
                            }
                        }
                        else
                        {
                            // An empty extraction result for the history key means no rule is
                            // configured, so the seat is reset and nothing is sent.
                            SetSecondaryCounter(targetSeat, 0);
                            ShowMessage(logPrefix + IssueNumber + targetValue + "--------不下注无数据-------未找到开奖玩法");
                            return;
                        }
                    }
                }

                // Set only by 参考规则; it is stored as the seat counter after a bet so the next call
                // resumes from that row.
                int offsetIndex = 0;
                // 间隔数字 uses the same comma ladder as 指定数字, but the rung depends on whether the
                // current issue directly follows the stored one. The 参考规则 test below is an
                // else-branch of this test, so at most one of the two runs.
                if (detailRule == "间隔数字")
                {
                    if (ruleOdds != "")
                    {
                        string[] parts = ruleOdds.Replace("，", ",").Split(',');
                        int num = 0;
                        bool isValid = true;

                        for (int j = 0; j < parts.Length; j++)
                        {
                            if (!Int32.TryParse(parts[j], out num))
                            {
                                isValid = false;
                                break;
                            }
                        }

                        if (!isValid)
                        {
                            ShowMessage(logPrefix + IssueNumber + targetValue + "--------数据错误-----不下注!");
                            SetSecondaryCounter(targetSeat, 0);
                            return;
                        }
                        else
                        {
                            ruleOdds = ruleOdds.Replace("，", ",").Trim();
                            string[] config = ruleOdds.Split(',');
                            int configLength = config.Length;

                            // Without any history rows there is nothing to compare, so the seat is
                            // reset and pending work cleared.
                            if (historyList2.Items.Count == 0)
                            {
                                ShowMessage(logPrefix + IssueNumber + targetValue + "-间隔下注无规则可依!");
                                SetSecondaryCounter(targetSeat, 0);
                                ClearPending();
                                return;
                            }

                            // Null results are coalesced to empty strings so the Length checks
                            // below cannot throw.
                            string lastResult = GetValue(targetSeat) ?? "";
                            string prefix = GetOtherValue(targetSeat) ?? "";

                            if (IssueNumber == prefix)
                            {
                                ShowMessage(logPrefix + IssueNumber + targetValue + "--------不下注-------下注变数大于开奖变数!");
                                ClearPending();
                                return;
                            }

                            // Both issue numbers need more than three characters for the tail
                            // arithmetic; otherwise the else-branch falls back to the first rung.
                            if (prefix.Length > 3 && IssueNumber.Length > 3)
                            {
                                // Default comparison: last three digits of the stored issue plus
                                // one against those of the current issue.
                                int currentLast3 = Int32.Parse(prefix.Substring(prefix.Length - 3, 3)) + 1;
                                int qishuLast3 = Int32.Parse(IssueNumber.Substring(IssueNumber.Length - 3, 3));

                                // Titles containing "-分" compare four-digit tails instead of
                                // three.
                                if (AppLogging.RuntimeLog.DefaultTitle.Contains("-分"))
                                {
                                    currentLast3 = Int32.Parse(prefix.Substring(prefix.Length - 4, 4)) + 1;
                                    qishuLast3 = Int32.Parse(IssueNumber.Substring(IssueNumber.Length - 4, 4));
                                }
                                else if (AppLogging.RuntimeLog.DefaultTitle == ConstantPool.StringTable.GetPhrase(22284))
                                {
                                    // These titles wrap the expected tail to 1 after a fixed last
                                    // issue. Example in the final default branch: stored tail 120
                                    // gives 121, which wraps to 1 and so equals a current tail of
                                    // 001.
                                    if (currentLast3 == 441) currentLast3 = Convert.ToInt32("001");
                                }
                                else if (AppLogging.RuntimeLog.DefaultTitle == ConstantPool.StringTable.GetPhrase(8950))
                                {
                                    if (currentLast3 == 881) currentLast3 = Convert.ToInt32("001");
                                }
                                else if (AppLogging.RuntimeLog.DefaultTitle == ConstantPool.StringTable.GetPhrase(22326))
                                {
                                    // This title compares the whole issue numbers as integers
                                    // rather than tails.
                                    currentLast3 = Int32.Parse(prefix) + 1;
                                    qishuLast3 = Int32.Parse(IssueNumber);
                                }
                                else
                                {
                                    if (currentLast3 == 121) currentLast3 = Convert.ToInt32("001");
                                }

                                // Equal values mean the current issue directly follows the last
                                // bet, so the sought code decides the rung; otherwise the gap
                                // branch below decides it.
                                if (currentLast3 == qishuLast3)
                                {
                                    string seekCode = "";
                                    if (AppLogging.RuntimeLog.Settings.Count > 0 && AppLogging.RuntimeLog.Settings.ContainsKey(prefix))
                                    {
                                        seekCode = AppLogging.RuntimeLog.Settings[prefix];
                                    }
                                    else
                                    {
                                        ShowMessage(logPrefix + IssueNumber + targetValue + "-寻码----" + prefix + "===未找到!");
                                    }

                                    // A found code is compared with the last stored direction: no
                                    // match climbs the ladder by the counter, a match restarts at
                                    // the first rung.
                                    if (seekCode != "")
                                    {
                                        bool codeMatches = LotteryTools.PredictionHelper.MatchesWager(seekCode, lastResult, targetValue, 0);

                                        if (!codeMatches)
                                        {
                                            int currentRow = GetSecondaryCounter(targetSeat);
                                            // Strictly greater than: a counter equal to the length
                                            // is not caught here but throws in the try below and
                                            // falls back to the first rung there.
                                            if (currentRow > configLength)
                                            {
                                                SetSecondaryCounter(targetSeat, 0);
                                                moneyToBet = Int32.Parse(config[0]) * ruleMultiplier;
                                                ShowMessage(logPrefix + IssueNumber + targetValue + "-寻码----" + prefix + "-----下注超出设置范围!");
                                            }
                                            else
                                            {
                                                int localIndex = currentRow + 1;
                                                try
                                                {
                                                    ShowMessage(logPrefix + IssueNumber + targetValue + "-寻码----" + prefix + "-定位" + localIndex + "位置!");
                                                    moneyToBet = Int32.Parse(config[currentRow]) * ruleMultiplier;
                                                }
                                                catch
                                                {
                                                    SetSecondaryCounter(targetSeat, 0);
                                                    moneyToBet = Int32.Parse(config[0]) * ruleMultiplier;
                                                    ShowMessage(logPrefix + IssueNumber + targetValue + "-寻码----" + prefix + "---下注位置解析出错!");
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // On a match, the step and row entries are cleared as
                                            // well, so the row and step logic further down starts
                                            // again from zero.
                                            SetSecondaryCounter(targetSeat, 0);
                                            moneyToBet = Int32.Parse(config[0]) * ruleMultiplier;
                                            SetEntry(stepIndexes, targetSeat, 0);
                                            SetEntry(rowIndexes, targetSeat, 0);
                                            ShowMessage(logPrefix + IssueNumber + targetValue + "-寻码----" + prefix + "-获取开奖成功,继续寻码!");
                                        }
                                    }
                                    else
                                    {
                                        // No sought code was found, so the seat restarts at the
                                        // first rung.
                                        SetSecondaryCounter(targetSeat, 0);
                                        moneyToBet = Int32.Parse(config[0]) * ruleMultiplier;
                                        ShowMessage(logPrefix + IssueNumber + targetValue + ConstantPool.StringTable.GetPhrase(45684));
                                    }
                                }
                                else
                                {
                                    // Gap between issues: with the default-bet box ticked the
                                    // ladder restarts; otherwise the current counter's rung is
                                    // kept.
                                    if (defaultBetCheckBox.Checked)
                                    {
                                        SetSecondaryCounter(targetSeat, 0);
                                        moneyToBet = Int32.Parse(config[0]) * ruleMultiplier;
                                        ShowMessage(logPrefix + IssueNumber + targetValue + "-下注变数:" + prefix + ConstantPool.StringTable.GetPhrase(45752));
                                    }
                                    else
                                    {
                                        int currentRow = GetSecondaryCounter(targetSeat);
                                        // This bound is inclusive, so a counter equal to the
                                        // length takes the first rung directly without relying on
                                        // an exception.
                                        if (currentRow >= configLength)
                                        {
                                            moneyToBet = Int32.Parse(config[0]) * ruleMultiplier;
                                        }
                                        else
                                        {
                                            moneyToBet = Int32.Parse(config[currentRow]) * ruleMultiplier;
                                        }
                                        ShowMessage(logPrefix + IssueNumber + targetValue + "-下注变数:" + prefix + ConstantPool.StringTable.GetPhrase(45792));
                                    }
                                }
                            }
                            else
                            {
                                SetSecondaryCounter(targetSeat, 0);
                                moneyToBet = Int32.Parse(config[0]) * ruleMultiplier;
                                ShowMessage(logPrefix + IssueNumber + targetValue + "-变数开奖号码暂时无解析数据!");
                            }
                        }
                    }
                }
                else if (detailRule == "参考规则")
                {
                    // 参考规则 reads a table from INI section 参考位置, key targetValue + "参考位置". Rows are
                    // separated by '|' and fields by ','. Field 1 is the stake, field 2 the next
                    // row after a match and field 3 the next row after a miss; row 0 is never used
                    // as a rung.
                    string referenceData = IniReader.ReadValue("参考位置", targetValue + "参考位置");
                    if (referenceData == "")
                    {
                        ShowMessage(logPrefix + IssueNumber + targetValue + "-无参考位置数据!");
                        return;
                    }
                    // Line breaks and tabs are stripped so a table typed over several lines still
                    // splits cleanly on '|'.
                    referenceData = referenceData.Replace("\r\n", "");
                    referenceData = referenceData.Replace("\t", "");

                    string[] config = referenceData.Split('|');
                    int configLength = config.Length;

                    if (historyList2.Items.Count == 0)
                    {
                        ShowMessage(logPrefix + IssueNumber + targetValue + "-间隔下注无规则可依!");
                        SetSecondaryCounter(targetSeat, 0);
                        ClearPending();
                        return;
                    }

                    string lastResult = GetValue(targetSeat) ?? "";
                    string prefix = GetOtherValue(targetSeat) ?? "";

                    if (IssueNumber == prefix)
                    {
                        ShowMessage(logPrefix + IssueNumber + targetValue + "--------不下注-------下注变数大于开奖变数!");
                        ClearPending();
                        return;
                    }

                    // The tail arithmetic and title wrap rules match the 间隔数字 branch.
                    if (prefix.Length > 3 && IssueNumber.Length > 3)
                    {
                        int currentLast3 = Int32.Parse(prefix.Substring(prefix.Length - 3, 3)) + 1;
                        int qishuLast3 = Int32.Parse(IssueNumber.Substring(IssueNumber.Length - 3, 3));

                        if (AppLogging.RuntimeLog.DefaultTitle.Contains("-分"))
                        {
                            currentLast3 = Int32.Parse(prefix.Substring(prefix.Length - 4, 4)) + 1;
                            qishuLast3 = Int32.Parse(IssueNumber.Substring(IssueNumber.Length - 4, 4));
                        }
                        else if (AppLogging.RuntimeLog.DefaultTitle == ConstantPool.StringTable.GetPhrase(22284))
                        {
                            if (currentLast3 == 441) currentLast3 = Convert.ToInt32("001");
                        }
                        else if (AppLogging.RuntimeLog.DefaultTitle == ConstantPool.StringTable.GetPhrase(8950))
                        {
                            if (currentLast3 == 881) currentLast3 = Convert.ToInt32("001");
                        }
                        else if (AppLogging.RuntimeLog.DefaultTitle == ConstantPool.StringTable.GetPhrase(22326))
                        {
                            currentLast3 = Int32.Parse(prefix) + 1;
                            qishuLast3 = Int32.Parse(IssueNumber);
                        }
                        else
                        {
                            if (currentLast3 == 121) currentLast3 = Convert.ToInt32("001");
                        }

                        if (currentLast3 == qishuLast3)
                        {
                            string seekCode = "";
                            if (AppLogging.RuntimeLog.Settings.Count > 0 && AppLogging.RuntimeLog.Settings.ContainsKey(prefix))
                            {
                                seekCode = AppLogging.RuntimeLog.Settings[prefix];
                            }
                            else
                            {
                                ShowMessage(logPrefix + IssueNumber + targetValue + "-寻码----" + prefix + "===未找到!");
                            }

                            if (seekCode != "")
                            {
                                // A counter of 0 is treated as row 1, so a fresh seat starts on
                                // the first data row.
                                int currentRow = GetSecondaryCounter(targetSeat);
                                if (currentRow == 0) currentRow = 1;

                                // A counter beyond the last row throws here, outside the local
                                // try, and is reported by the outer message box.
                                string referenceLine = config[currentRow];
                                string[] referenceValues = referenceLine.Split(',');

                                bool codeMatches = LotteryTools.PredictionHelper.MatchesWager(seekCode, lastResult, targetValue, 0);

                                // Example table "h|1,10,1,2|2,20,1,3": from row 1, a miss reads
                                // field 3 = 2 and stakes row 2's field 1, 20 times the multiplier;
                                // a match reads field 2 = 1 and stakes 10 times it.
                                if (!codeMatches)
                                {
                                    offsetIndex = Int32.Parse(referenceValues[3].ToString());
                                }
                                else
                                {
                                    offsetIndex = Int32.Parse(referenceValues[2].ToString());
                                    // A match also clears the step and row entries, as in the 间隔数字
                                    // branch.
                                    SetEntry(stepIndexes, targetSeat, 0);
                                    SetEntry(rowIndexes, targetSeat, 0);
                                }

                                try
                                {
                                    ShowMessage(logPrefix + IssueNumber + targetValue + "-寻码----" + prefix + "-定位" + offsetIndex + "位置!");
                                    // offsetIndex doubles as the row whose field 1 is the stake,
                                    // and it is later stored as the seat counter.
                                    string moneyLine = config[offsetIndex];
                                    moneyToBet = Int32.Parse(moneyLine.Split(',')[1].ToString()) * ruleMultiplier;
                                }
                                catch
                                {
                                    // Any bad row or field falls back to the bare multiplier, not
                                    // to row 1's stake.
                                    SetSecondaryCounter(targetSeat, 0);
                                    moneyToBet = ruleMultiplier;
                                    ShowMessage(logPrefix + IssueNumber + targetValue + "-寻码----" + prefix + "---下注位置解析出错!");
                                }
                            }
                            else
                            {
                                // No sought code: the seat resets and stakes row 1.
                                SetSecondaryCounter(targetSeat, 0);
                                string line = config[1];
                                moneyToBet = Int32.Parse(line.Split(',')[1].ToString()) * ruleMultiplier;
                                ShowMessage(logPrefix + IssueNumber + targetValue + ConstantPool.StringTable.GetPhrase(45684));
                            }
                        }
                        else
                        {
                            // Gap between issues: the default-bet box restarts at row 1; otherwise
                            // the miss column of the current row picks the next row.
                            if (defaultBetCheckBox.Checked)
                            {
                                SetSecondaryCounter(targetSeat, 0);
                                string moneyLine = config[1];
                                moneyToBet = Int32.Parse(moneyLine.Split(',')[1].ToString()) * ruleMultiplier;
                                ShowMessage(logPrefix + IssueNumber + targetValue + "-下注变数:" + prefix + ConstantPool.StringTable.GetPhrase(45752));
                            }
                            else
                            {
                                int currentRow = GetSecondaryCounter(targetSeat);
                                if (currentRow == 0) currentRow = 1;

                                string referenceLine = config[currentRow];
                                string[] referenceValues = referenceLine.Split(',');
                                // Parsed outside the try, so a short or non-numeric row here
                                // reaches the outer catch.
                                offsetIndex = Int32.Parse(referenceValues[3].ToString());

                                try
                                {
                                    ShowMessage(logPrefix + IssueNumber + targetValue + "-寻码----" + prefix + "-定位" + offsetIndex + "位置!");
                                    string moneyLine = config[offsetIndex];
                                    moneyToBet = Int32.Parse(moneyLine.Split(',')[1].ToString()) * ruleMultiplier;
                                }
                                catch
                                {
                                    SetSecondaryCounter(targetSeat, 0);
                                    string moneyLine = config[1];
                                    moneyToBet = Int32.Parse(moneyLine.Split(',')[1].ToString()) * ruleMultiplier;
                                    ShowMessage(logPrefix + IssueNumber + targetValue + "-寻码----" + prefix + "---下注位置解析出错!");
                                }

                                ShowMessage(logPrefix + IssueNumber + targetValue + "-下注变数:" + prefix + ConstantPool.StringTable.GetPhrase(45932) + offsetIndex + "位置!");
                            }
                        }
                    }
                    else
                    {
                        // Issue numbers too short to compare: reset and try row 1's stake; a parse
                        // failure is swallowed and leaves the stake at the multiplier.
                        SetSecondaryCounter(targetSeat, 0);
                        try
                        {
                            string line = config[1];
                            moneyToBet = Int32.Parse(line.Split(',')[1].ToString()) * ruleMultiplier;
                        }
                        catch { }
                        ShowMessage(logPrefix + IssueNumber + targetValue + "-变数开奖号码暂时无解析数据!");
                    }
                }

                // Row and step indexes: each call advances the step by one, and the row advances
                // only when the step overflows that row's 版面1最大满列数 limit read from INI.
                int storedRowIndex = GetEntry(rowIndexes, targetSeat);
                int nextRowIndex = storedRowIndex + 1;
                int nextMoneyIndex = GetEntry(stepIndexes, targetSeat) + 1;

                // Defaults to 1, so a missing or non-numeric INI limit makes every call overflow
                // into the next row.
                int maxRows = 1;
                try
                {
                    // For this ruleType the limit key uses the stored row minus one and is only
                    // read once a row has been stored; the overflow check is done later in its own
                    // branch.
                    if (ruleType == ConstantPool.StringTable.GetPhrase(45996))
                    {
                        if (storedRowIndex > 0)
                            maxRows = Int32.Parse(ControlTextExtraction.ControlValueExtractor.ReadIniValue(targetValue, ruleType, "版面1最大满列数" + (storedRowIndex - 1)));
                    }
                    else
                    {
                        maxRows = Int32.Parse(ControlTextExtraction.ControlValueExtractor.ReadIniValue(targetValue, ruleType, "版面1最大满列数" + storedRowIndex));
                    }
                }
                catch { }

                if (ruleType != ConstantPool.StringTable.GetPhrase(45996))
                {
                    // Example: stored row 2, step 3, limit 3: the next step is 4, which exceeds 3,
                    // so the step returns to 1 and the row becomes 3; with a limit of 5 the step
                    // becomes 4 and the row stays 2.
                    if (nextMoneyIndex > maxRows)
                    {
                        nextMoneyIndex = 1;
                    }
                    else
                    {
                        nextRowIndex = storedRowIndex;
                    }
                }

                // Only one wager per issue and target: a recorded entry (flag 1) skips all
                // sending, and InsertRecord below creates that entry after a success or a
                // zero-stake outcome.
                if (!LotteryTools.PredictionHelper.RecordExists(IssueNumber, targetValue, 1))
                {
                    try
                    {
                        // The last three characters of the issue key the extraction settings;
                        // shorter issue numbers are used whole.
                        string lastThreeDigits = IssueNumber.Length > 3 ? IssueNumber.Substring(IssueNumber.Length - 3, 3) : IssueNumber;
                        string directionValue = "";

                        // Default bet content is the first extraction setting for this issue tail;
                        // 寻码下注 gets its content from history instead.
                        if (ruleType != "寻码下注")
                            directionValue = ControlTextExtraction.ControlValueExtractor.ReadExtractionSettings(targetValue, ruleType, lastThreeDigits)[0];

                        string actualPlay = "";
                        try
                        {
                            if (ruleType == ConstantPool.StringTable.GetPhrase(45996))
                            {
                                // The latest history result with commas removed becomes a string
                                // of single characters, and addressIndex (default 4) picks one of
                                // them.
                                string actionName = historyList2.Items[0].SubItems[1].Text.ToString().Replace(",", "").Trim();
                                int addressIndex = 4;

                                // Later matches override earlier ones, and the 玩法设置 mode text
                                // selects which override table applies.
                                if (targetValue.IndexOf("单球1") > -1) addressIndex = 0;
                                if (targetValue.IndexOf("单球2") > -1) addressIndex = 1;
                                if (targetValue.IndexOf("单球3") > -1) addressIndex = 2;
                                if (targetValue.IndexOf("单球4") > -1) addressIndex = 3;

                                string configSetup = ControlTextExtraction.ControlValueExtractor.ReadIniValue(targetValue, ruleType, "玩法设置");

                                if (configSetup.IndexOf("女郎字母参考") > -1)
                                {
                                    if (targetValue.IndexOf("字母单点2") > -1) addressIndex = 3;
                                    if (targetValue.IndexOf(ConstantPool.StringTable.GetPhrase(2944)) > -1) addressIndex = 0;
                                    if (targetValue.IndexOf("字母龙虎") > -1) addressIndex = 2;
                                    if (targetValue.IndexOf(ConstantPool.StringTable.GetPhrase(2952)) > -1) addressIndex = 0;
                                    if (targetValue.IndexOf(ConstantPool.StringTable.GetPhrase(2960)) > -1) addressIndex = 1;
                                }
                                else if (configSetup.IndexOf("生肖野生参考") > -1)
                                {
                                    if (targetValue.IndexOf("字母龙虎") > -1) addressIndex = 4;
                                    if (targetValue.IndexOf(ConstantPool.StringTable.GetPhrase(2952)) > -1) addressIndex = 2;
                                    if (targetValue.IndexOf(ConstantPool.StringTable.GetPhrase(2960)) > -1) addressIndex = 3;
                                }
                                else
                                {
                                    if (targetValue.IndexOf("字母单点2") > -1) addressIndex = 4;
                                    if (targetValue.IndexOf(ConstantPool.StringTable.GetPhrase(2944)) > -1) addressIndex = 1;
                                    if (targetValue.IndexOf("字母龙虎") > -1) addressIndex = 3;
                                    if (targetValue.IndexOf(ConstantPool.StringTable.GetPhrase(2952)) > -1) addressIndex = 1;
                                    if (targetValue.IndexOf(ConstantPool.StringTable.GetPhrase(2960)) > -1) addressIndex = 2;
                                }

                                // Example: history "3,7,1,9,5" becomes "37195"; addressIndex 4
                                // picks "5". A non-digit character throws at the parse below, the
                                // outer swallow catches it, and actualPlay stays empty.
                                actionName = actionName[addressIndex].ToString();

                                // Because && binds tighter than ||, a new row starts when the step
                                // overflows or when no row is stored and this is the first step.
                                if (nextMoneyIndex > maxRows || storedRowIndex == 0 && nextMoneyIndex == 1)
                                {
                                    nextMoneyIndex = 1;
                                    // The picked digit plus one is a one-based row, so digit 5
                                    // gives row 6, read below as setting index 5.
                                    nextRowIndex = Int32.Parse(actionName) + 1;
                                }
                                else
                                {
                                    nextRowIndex = storedRowIndex;
                                }

                                try
                                {
                                    actualPlay = ControlTextExtraction.ControlValueExtractor.ReadExtractionSettings(targetValue, ruleType, lastThreeDigits)[nextRowIndex - 1];
                                    if (actualPlay == null) actualPlay = "";
                                }
                                catch
                                {
                                    // An out-of-range row falls back to row 1 for storage, while
                                    // the content stays as already set.
                                    nextRowIndex = 1;
                                }
                            }
                            else if (ruleType != ConstantPool.StringTable.GetPhrase(44678))
                            {
                                if (ruleType == "寻码下注")
                                {
                                    try
                                    {
                                        // 寻码下注 keys the lookup by the latest history text; empty
                                        // or missing content sets the stored row to 0.
                                        string historyRule = historyList2.Items[0].SubItems[1].Text.ToString();
                                        actualPlay = ControlTextExtraction.ControlValueExtractor.ReadExtractionSettings(targetValue, ruleType, historyRule)[0];
                                        if (actualPlay == "") nextRowIndex = 0;
                                    }
                                    catch
                                    {
                                        nextRowIndex = 0;
                                    }
                                    if (actualPlay == null) actualPlay = "";
                                }
                                else
                                {
                                    try
                                    {
                                        if (nextRowIndex > 0)
                                        {
                                            // Other rule types read the setting at the current row
                                            // index, but only once a row has been assigned; an
                                            // empty or out-of-range setting sets the stored row to
                                            // 0.
                                            actualPlay = ControlTextExtraction.ControlValueExtractor.ReadExtractionSettings(targetValue, ruleType, lastThreeDigits)[nextRowIndex];
                                            if (actualPlay == "") nextRowIndex = 0;
                                        }
                                    }
                                    catch
                                    {
                                        nextRowIndex = 0;
                                    }
                                    if (actualPlay == null) actualPlay = "";
                                }
                            }
                        }
                        catch { }

                        // A row-specific play overrides the default content only when it is
                        // non-empty.
                        if (actualPlay != "")
                            directionValue = actualPlay;

                        // Six string-table substitutions rewrite particular content values; each
                        // check sees the result of the earlier ones, so reordering them can change
                        // the outcome.
                        if (directionValue == ConstantPool.StringTable.GetPhrase(3640)) directionValue = ConstantPool.StringTable.GetPhrase(3620);
                        if (directionValue == ConstantPool.StringTable.GetPhrase(3634)) directionValue = ConstantPool.StringTable.GetPhrase(3606);
                        if (directionValue == ConstantPool.StringTable.GetPhrase(3600)) directionValue = ConstantPool.StringTable.GetPhrase(3580);
                        if (directionValue == ConstantPool.StringTable.GetPhrase(3594)) directionValue = ConstantPool.StringTable.GetPhrase(3566);
                        if (directionValue == ConstantPool.StringTable.GetPhrase(24598)) directionValue = ConstantPool.StringTable.GetPhrase(3580);
                        if (directionValue == ConstantPool.StringTable.GetPhrase(24604)) directionValue = ConstantPool.StringTable.GetPhrase(3566);

                        string betContent = "";
                        string betCategory = "";
                        string betPlay = "";
                        string requestText = "";
                        string successMarker = "";
                        string failureMarker = "";

                        // The active site is chosen by the runtime title, and each helper yields
                        // the content, category and play codes, the success and failure markers,
                        // and the request text carrying the stake, flag 0, action and session
                        // token. When no title matches, every field stays empty.
                        if (AppLogging.RuntimeLog.DefaultTitle == "香港六合彩")
                        {
                            betContent = fs3034GROud4pYn0HY.SiteClient.TransformByMode(directionValue, targetValue);
                            betCategory = fs3034GROud4pYn0HY.SiteClient.MapRegionCode(targetValue);
                            betPlay = fs3034GROud4pYn0HY.SiteClient.MapSiteCode(rulePlay);
                            successMarker = fs3034GROud4pYn0HY.SiteClient.SuccessMarker;
                            failureMarker = fs3034GROud4pYn0HY.SiteClient.ErrorMarker;
                            int betFlag = 0;
                            string betAction = "发送普通下注";
                            requestText = fs3034GROud4pYn0HY.SiteClient.BuildMessage(betContent, betCategory, betPlay, moneyToBet.ToString(), betFlag.ToString(), betAction, AppLogging.RuntimeLog.SessionToken);
                        }
                        else if (AppLogging.RuntimeLog.DefaultTitle == ConstantPool.StringTable.GetPhrase(22284))
                        {
                            betContent = Options.ScraperCore.FormatByPattern(directionValue, targetValue);
                            betCategory = Options.ScraperCore.MapClassCode(targetValue);
                            betPlay = Options.ScraperCore.MapRegionCode(rulePlay);
                            successMarker = Options.ScraperCore.SuccessMarker;
                            failureMarker = Options.ScraperCore.SecondaryMarker;
                            int betFlag = 0;
                            string betAction = "发送普通下注";
                            requestText = Options.ScraperCore.BuildReportLine(betContent, betCategory, betPlay, moneyToBet.ToString(), betFlag.ToString(), betAction, AppLogging.RuntimeLog.SessionToken);
                        }
                        else if (AppLogging.RuntimeLog.DefaultTitle == ConstantPool.StringTable.GetPhrase(22270))
                        {
                            betContent = Defaults.RequestHelper.FormatByMode(directionValue, targetValue);
                            betCategory = Defaults.RequestHelper.MapCodeToName(targetValue);
                            betPlay = Defaults.RequestHelper.MapTypeName(rulePlay);
                            successMarker = Defaults.RequestHelper.SuccessMarker;
                            failureMarker = Defaults.RequestHelper.ResultMarker;
                            int betFlag = 0;
                            string betAction = "发送普通下注";
                            requestText = Defaults.RequestHelper.BuildMessage(betContent, betCategory, betPlay, moneyToBet.ToString(), betFlag.ToString(), betAction, AppLogging.RuntimeLog.SessionToken);
                        }
                        else if (AppLogging.RuntimeLog.DefaultTitle == "幸运飞艇")
                        {
                            betContent = CaptchaScraper.SiteScraper.ApplyTransform(directionValue, targetValue);
                            betCategory = CaptchaScraper.SiteScraper.MapRegion(targetValue);
                            betPlay = CaptchaScraper.SiteScraper.MapCategory(rulePlay);
                            successMarker = CaptchaScraper.SiteScraper.DefaultHeaderText;
                            failureMarker = CaptchaScraper.SiteScraper.FallbackText;
                            int betFlag = 0;
                            string betAction = "发送普通下注";
                            requestText = CaptchaScraper.SiteScraper.BuildEncodedQuery(betContent, betCategory, betPlay, moneyToBet.ToString(), betFlag.ToString(), betAction, AppLogging.RuntimeLog.SessionToken);
                        }
                        else if (AppLogging.RuntimeLog.DefaultTitle == ConstantPool.StringTable.GetPhrase(22326))
                        {
                            betContent = App.WebFetch.RemoteFetcher.ApplyTransform(directionValue, targetValue);
                            betCategory = App.WebFetch.RemoteFetcher.MapRegionPath(targetValue);
                            betPlay = App.WebFetch.RemoteFetcher.MapCategoryCode(rulePlay);
                            successMarker = App.WebFetch.RemoteFetcher.BaseTitle;
                            failureMarker = App.WebFetch.RemoteFetcher.ReferrerUrl;
                            int betFlag = 0;
                            string betAction = "发送普通下注";
                            requestText = App.WebFetch.RemoteFetcher.BuildEncodedQuery(betContent, betCategory, betPlay, moneyToBet.ToString(), betFlag.ToString(), betAction, AppLogging.RuntimeLog.SessionToken);
                        }
                        else if (AppLogging.RuntimeLog.DefaultTitle == ConstantPool.StringTable.GetPhrase(22312) || AppLogging.RuntimeLog.DefaultTitle == ConstantPool.StringTable.GetPhrase(8926) || AppLogging.RuntimeLog.DefaultTitle == ConstantPool.StringTable.GetPhrase(8950))
                        {
                            betContent = Filters.SiteScraper.ApplyTextTransform(directionValue, targetValue);
                            betCategory = Filters.SiteScraper.MapCategoryCode(targetValue);
                            betPlay = Filters.SiteScraper.MapRegionCode(rulePlay);
                            successMarker = Filters.SiteScraper.HomeUrl;
                            failureMarker = Filters.SiteScraper.SearchUrl;
                            int betFlag = 0;
                            string betAction = "发送普通下注";
                            requestText = Filters.SiteScraper.BuildEncodedUrl(betContent, betCategory, betPlay, moneyToBet.ToString(), betFlag.ToString(), betAction, AppLogging.RuntimeLog.SessionToken);
                        }

                        // No content to bet means no request is sent; the seat is reset and
                        // pending work cleared.
                        if (directionValue == "无号码" || directionValue == "")
                        {
                            SetSecondaryCounter(targetSeat, 0);
                            ShowMessage(logPrefix + IssueNumber + targetValue + ConstantPool.StringTable.GetPhrase(46036) + moneyToBet + ConstantPool.StringTable.GetPhrase(46048));
                            ClearPending();
                            return;
                        }

                        // This specific content value forces a zero stake, which routes the call
                        // through the no-send path below.
                        if (directionValue == ConstantPool.StringTable.GetPhrase(13396))
                        {
                            moneyToBet = 0;
                            directionValue = ConstantPool.StringTable.GetPhrase(13396);
                        }

                        // Zero stake records the issue exactly as a sent bet would, without
                        // contacting the site, so the same-issue guard and the next call's
                        // comparisons still work.
                        if (moneyToBet == 0)
                        {
                            // Ladder modes pass -1 to the counter; 参考规则 stores the row it just
                            // used so the next issue continues from there.
                            if (detailRule == "间隔数字" || detailRule == "指定数字")
                            {
                                SetSecondaryCounter(targetSeat, -1);
                            }
                            else if (detailRule == "参考规则")
                            {
                                SetSecondaryCounter(targetSeat, offsetIndex);
                            }

                            // The stored issue and direction become prefix and lastResult on the
                            // next call.
                            SetOtherValue(targetSeat, IssueNumber);
                            SetValue(targetSeat, directionValue);
                            LotteryTools.PredictionHelper.InsertRecord(IssueNumber, targetValue, 1);
                            SetEntry(rowIndexes, targetSeat, nextRowIndex);
                            SetEntry(stepIndexes, targetSeat, nextMoneyIndex);

                            string actionDisplayShort = directionValue;
                            // Content longer than 10 characters is cut to its first 10 plus "..."
                            // for display only.
                            if (actionDisplayShort.Length > 10) actionDisplayShort = actionDisplayShort.Substring(0, 10) + "...";

                            ShowMessage(logPrefix + IssueNumber + targetValue + ConstantPool.StringTable.GetPhrase(46104) + actionDisplayShort + "-有号码,无下注点,不满足下注规则-变位下期对号:" + GetSecondaryCounter(targetSeat) + ConstantPool.StringTable.GetPhrase(46160));
                            // Account info and the live list are refreshed on pool threads, with
                            // the arguments 2 and 1 passed as their state objects.
                            System.Threading.ThreadPool.QueueUserWorkItem(RefreshAccountInfo, 2);
                            System.Threading.ThreadPool.QueueUserWorkItem(LoadLiveList, 1);
                            NoOp();
                            return;
                        }

                        // The failure marker is checked first, so a response containing both
                        // markers counts as a failure. With empty markers (no title matched)
                        // IndexOf returns 0 on a returned text, which is also treated as a
                        // failure.
                        string responseText = ProviderRouting.ProviderRouter.TransformText(requestText);
                        if (responseText.IndexOf(failureMarker) > -1)
                        {
                            SetSecondaryCounter(targetSeat, 0);
                            ShowMessage(logPrefix + IssueNumber + targetValue + ConstantPool.StringTable.GetPhrase(46036) + moneyToBet + ConstantPool.StringTable.GetPhrase(46172));
                            ClearPending();
                        }
                        else if (responseText.IndexOf(successMarker) > -1)
                        {
                            // Success performs the same bookkeeping as the zero-stake path, and
                            // only here does the log mention the counter for ladder modes.
                            if (detailRule == "间隔数字" || detailRule == "指定数字")
                            {
                                SetSecondaryCounter(targetSeat, -1);
                            }
                            else if (detailRule == "参考规则")
                            {
                                SetSecondaryCounter(targetSeat, offsetIndex);
                            }
                            SetOtherValue(targetSeat, IssueNumber);
                            SetValue(targetSeat, directionValue);
                            LotteryTools.PredictionHelper.InsertRecord(IssueNumber, targetValue, 1);
                            SetEntry(rowIndexes, targetSeat, nextRowIndex);
                            SetEntry(stepIndexes, targetSeat, nextMoneyIndex);
                            string actionDisplayShort = directionValue;
                            if (actionDisplayShort.Length > 10) actionDisplayShort = actionDisplayShort.Substring(0, 10) + "...";
                            if (detailRule == "间隔数字" || detailRule == "指定数字")
                            {
                                ShowMessage(logPrefix + IssueNumber + targetValue + ConstantPool.StringTable.GetPhrase(46036) + moneyToBet + ConstantPool.StringTable.GetPhrase(46226) + actionDisplayShort + ConstantPool.StringTable.GetPhrase(46252) + GetSecondaryCounter(targetSeat) + ConstantPool.StringTable.GetPhrase(46260));
                            }
                            else
                            {
                                ShowMessage(logPrefix + IssueNumber + targetValue + ConstantPool.StringTable.GetPhrase(46036) + moneyToBet + ConstantPool.StringTable.GetPhrase(46226) + actionDisplayShort);
                            }
                            System.Threading.ThreadPool.QueueUserWorkItem(RefreshAccountInfo, 2);
                            System.Threading.ThreadPool.QueueUserWorkItem(LoadLiveList, 1);
                            NoOp();
                        }
                        else
                        {
                            // Neither marker found: the outcome is unclear, and with retries
                            // enabled the same arguments are queued again until the per-seat
                            // counter reaches maxRetryCount.
                            string failureReason = ConstantPool.StringTable.GetPhrase(46270);
                            string actionDisplayShort = directionValue;
                            if (actionDisplayShort.Length > 10) actionDisplayShort = actionDisplayShort.Substring(0, 10) + "...";
                            string resultMessage = logPrefix + IssueNumber + targetValue + ConstantPool.StringTable.GetPhrase(46036) + moneyToBet + ConstantPool.StringTable.GetPhrase(46294) + actionDisplayShort + ConstantPool.StringTable.GetPhrase(46320) + failureReason + ConstantPool.StringTable.GetPhrase(46330);
                            if (retryCheckBox.Checked)
                            {
                                if (GetCounter(targetSeat) < maxRetryCount)
                                {
                                    // The attempt number shown is the current counter plus one.
                                    resultMessage = logPrefix + IssueNumber + targetValue + ConstantPool.StringTable.GetPhrase(46036) + moneyToBet + ConstantPool.StringTable.GetPhrase(46294) + actionDisplayShort + ConstantPool.StringTable.GetPhrase(46320) + failureReason + ConstantPool.StringTable.GetPhrase(46348) + (GetCounter(targetSeat) + 1) + ConstantPool.StringTable.GetPhrase(46366);
                                    SetCounter(targetSeat, -1);
                                    // ruleOdds is re-queued as this call left it, which for the
                                    // ladder modes is the normalised and trimmed text.
                                    autoRunQueue.Enqueue(new Payloads.PublicationRecord(ruleType, rulePlay, detailRule, ruleOdds, targetValue, targetSeat, ruleMultiplier));
                                }
                                else
                                {
                                    resultMessage = logPrefix + IssueNumber + targetValue + ConstantPool.StringTable.GetPhrase(46036) + moneyToBet + ConstantPool.StringTable.GetPhrase(46294) + actionDisplayShort + ConstantPool.StringTable.GetPhrase(46320) + failureReason + ConstantPool.StringTable.GetPhrase(46384) + maxRetryCount + ConstantPool.StringTable.GetPhrase(46398);
                                }
                            }
                            ShowMessage(resultMessage);
                            // Pending work is cleared on every unclear response, whether or not a
                            // retry was queued.
                            ClearPending();
                        }
                    }
                    catch (Exception ex)
                    {
                        // Errors inside the send block are only logged, so the per-seat state may
                        // be left partly updated.
                        ShowMessage(ex.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors from the guard and stake stages, such as parse failures on INI or ladder
                // values, surface as a modal message box on the calling thread.
                MessageBox.Show(ex.ToString());
            }
        }
    }
}
