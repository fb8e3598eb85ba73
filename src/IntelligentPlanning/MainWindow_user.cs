/*
 * Handles the main window's plan browsing: choosing a play type, paging through the results for
 * that type, picking a user, and showing that user's plans as text. Type buttons and page links
 * call planTypeService.GetPlanByTypeAsync, and its completion handler passes the reply to
 * LoadPageResults. A user button fills userInfo and calls LoadUserPlans, which requests that
 * user's plans from userPlanService. OnGetPlanByUserCompleted parses the XML reply into the shared
 * plans list, renders it through BuildPlanText and FormatPlanValue, and updates the chart and the
 * update-time label. The isBusy flag and the selectedType field gate most handlers, and the two
 * completion handlers clear isBusy again.
 */
using CCWin.SkinControl;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using ConfigurationStatus;
using IntelligentPlanning.WebReference;
using System.Runtime.CompilerServices;
using ConstantPool;
using Scheduling;

namespace IntelligentPlanning
{
    public partial class MainWindow : Form
    {
        /// <summary>
        /// 初始化页码信息
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void UpdatePageControls()
        {
            // Builds the page label by wrapping CurrentPage and AllPage in three phrases. First
            // and previous are enabled only past page 1, and next and last only before AllPage.
            // For example, with CurrentPage 1 and AllPage 3, first and previous are disabled and
            // next and last are enabled. With AllPage 1, all four links are disabled.
            pageLabel.Text = StringTable.GetPhrase(47126) + pageInfo.CurrentPage + StringTable.GetPhrase(47138) + pageInfo.AllPage + StringTable.GetPhrase(47152);
            firstPageLink.Enabled = pageInfo.CurrentPage > 1;
            previousPageLink.Enabled = pageInfo.CurrentPage > 1;
            nextPageLink.Enabled = pageInfo.CurrentPage < pageInfo.AllPage;
            lastPageLink.Enabled = pageInfo.CurrentPage < pageInfo.AllPage;
        }
        

        /// <summary>
        /// 用户头像选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void OnUserButtonClick(object sender, EventArgs e)
        {
            // Clicks are rejected while a type request is pending or before any type has been
            // chosen; both cases only show an alert.
            if (isBusy)
            {
                AppHelper.Alert(StringTable.GetPhrase(47160), "");
                return;
            }

            if (selectedType == "")
            {
                AppHelper.Alert(StringTable.GetPhrase(47192), "");
                return;
            }

            try
            {
                // The button Name must hold at least four underscore-separated parts: part 1 is
                // the play name, part 2 the numeric user id and part 3 the numeric state. For
                // example, "x_A_15_2" gives play "A", id 15 and state 2. A shorter or non-numeric
                // name throws, and the empty catch leaves userInfo unchanged and sends no request.
                SkinButton imgBtn = (SkinButton)sender;
                string[] nameParts = imgBtn.Name.Split('_');
                string PlayName = nameParts[1];
                // When the play part equals one particular phrase, the currently selected type is
                // used as the play name instead.
                if (PlayName == StringTable.GetPhrase(47214))
                {
                    PlayName = selectedType;
                }

                int userId = int.Parse(nameParts[2]);
                int state = int.Parse(nameParts[3]);
                string nickName = imgBtn.Text;
                // Shows the clicked button with the off image for both its normal and hover
                // states.
                imgBtn.NormlBack = Properties.Resources.BT_User_Mouse_Off;
                imgBtn.MouseBack = Properties.Resources.BT_User_Mouse_Off;
                imgBtn.ImageIndex = 4;
                // userInfo is also read by LoadUserPlans, OnRefreshClick2 and
                // OnPlanRowDoubleClick, so it must be filled before LoadUserPlans is called.
                userInfo.UserID = userId;
                userInfo.NickName = nickName;
                userInfo.PlayName = PlayName;
                userInfo.State = state;
                LoadUserPlans();
            }
            catch (Exception)
            {
            }
        }
        

        /// <summary>
        /// 加载数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void LoadUserPlans()
        {
            // A request is made only when a positive user id and a non-empty play name are set;
            // otherwise plans and the text box are left as they were.
            if (userInfo.UserID > 0 && userInfo.PlayName != "")
            {
                // Clearing is needed because the completion handler appends only plans that are
                // not already in the list; without it, the previous user's plans would stay mixed
                // in.
                plans.Clear();
                resultTextBox.Text = StringTable.GetPhrase(47234);
                // The request signature is the MD5 of the user id joined with a fixed phrase. The
                // reply arrives asynchronously in OnGetPlanByUserCompleted.
                string sign = AppHelper.CreateMD5(userInfo.UserID + StringTable.GetPhrase(30616));
                userPlanService.GetPlanByUserAsync(userInfo.UserID, userInfo.PlayName, 0, sign);
            }
        }

        /// <summary>
        /// 创建计划内容
        /// </summary>
        /// <param name="plans"></param>
        /// <param name="template"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        string BuildPlanText(List<Plan> plans, Template template)
        {
            // Returns an empty string when plans is empty. If any step throws, the exception is
            // shown and the method returns whatever result held at that point.
            string result = "";
            try
            {
                // winCount counts plans whose State contains the win marker phrase. settledCount
                // counts plans whose State lacks the running marker phrase, that is, every plan
                // that is not still in progress.
                int winCount = 0;
                int settledCount = 0;
                if (plans.Count > 0)
                {
                    // The last plan supplies the value, cycle and times shown in the value block,
                    // so the server's order decides which plan counts as current.
                    Plan lastPlan = plans[plans.Count - 1];
                    string planText = "";
                    double totalGain = 0;
                    foreach (Plan item in plans)
                    {
                        // Each plan becomes one line: the template sign, then expect, play
                        // (optionally followed by Index), cycle, number and state, joined by a
                        // separator phrase.
                        planText += template.Sign;
                        planText += StringTable.GetPhrase(2330) + item.ViewExpect;
                        planText += StringTable.GetPhrase(2330) + item.ViewPlay;
                        if (template.ViewWinIndex)
                            planText += item.Index;
                        planText += StringTable.GetPhrase(2330) + item.Cycle + StringTable.GetPhrase(14754);
                        planText += StringTable.GetPhrase(2330) + item.Number + StringTable.GetPhrase(15802);

                        // The state text is rewritten with the template's Yes, Run or No word,
                        // depending on which marker it contains. The win marker is checked first,
                        // so a state containing both markers is treated as a win.
                        if (item.State.IndexOf(StringTable.GetPhrase(47250)) > -1)
                            planText += StringTable.GetPhrase(2330) + item.State.Replace(StringTable.GetPhrase(26910), template.Yes);
                        else if (item.State.IndexOf(StringTable.GetPhrase(47258)) > -1)
                            planText += StringTable.GetPhrase(2330) + item.State.Replace(StringTable.GetPhrase(26920), template.Run);
                        else
                            planText += StringTable.GetPhrase(2330) + item.State.Replace(StringTable.GetPhrase(13408), template.No);

                        // For a win, the prize position is added in wrapping phrases, but only
                        // when Index contains a certain phrase and PrizePostion is non-empty.
                        if (item.State.IndexOf(StringTable.GetPhrase(47250)) > -1)
                        {
                            winCount++;
                            // 附加中奖位置
                            if (item.Index.IndexOf(StringTable.GetPhrase(9164)) > -1 && item.PrizePostion != "")
                            {
                                planText += StringTable.GetPhrase(40454) + item.PrizePostion + StringTable.GetPhrase(40470);
                            }
                        }

                        // Gain is added up only over settled plans, so each line shows a running
                        // total rounded to two decimals. For example, gains of 5, -3 and 2.456
                        // show as 5, 2 and 4.46.
                        if (item.State.IndexOf(StringTable.GetPhrase(47258)) <= -1)
                        {
                            totalGain += item.Gain;
                            if (template.ViewMoney)
                                planText += StringTable.GetPhrase(47264) + Math.Round(totalGain, 2);
                            settledCount++;
                        }

                        // Each plan's line ends with a closing phrase.
                        planText += StringTable.GetPhrase(3984);
                    }

                    // The value block starts with the last plan's formatted value, followed by a
                    // line formatted from its Cycle and CurrentCycle.
                    string valueText = FormatPlanValue(lastPlan.Value);
                    valueText += StringTable.GetPhrase(3984) + string.Format(StringTable.GetPhrase(37206), lastPlan.Cycle, lastPlan.CurrentCycle);
                    // Times holds comma-separated entries before its first '-'. The entry for
                    // CurrentCycle (counting from 1) is chosen and clamped to the last entry. For
                    // example, Times "1,2,4-x" with CurrentCycle 5 gives index 4, clamped to 2, so
                    // "4" is shown. CurrentCycle must be at least 1, since index -1 throws into
                    // the outer catch.
                    string[] timesParts = lastPlan.Times.Split('-');
                    string[] timesList = timesParts[0].Split(',');
                    int timesIndex = lastPlan.CurrentCycle - 1;
                    if (timesIndex >= timesList.Length)
                        timesIndex = timesList.Length - 1;
                    if (template.ViewTimes)
                        valueText += StringTable.GetPhrase(2330) + string.Format(StringTable.GetPhrase(37236), timesParts[0], timesList[timesIndex]);

                    int wins = winCount;
                    // The statistics show settled and win counts, plus a rate from
                    // AppHelper.Rate(wins, settled); each part appears only when its template flag
                    // is set. The combined text is trimmed of whitespace.
                    string winExpectText = plans.Count > 0 && template.ViewWinExpect ? string.Format(StringTable.GetPhrase(37278), settledCount, wins) : "";
                    string yesRateText = plans.Count > 0 && template.ViewYesRate ? string.Format(StringTable.GetPhrase(37316), AppHelper.Rate(wins, settledCount, StringTable.GetPhrase(36850))) : "";
                    string statText = (winExpectText + StringTable.GetPhrase(2330) + yesRateText).Trim();
                    string currentText = "";
                    // Reading the latest draw through GetOpenDataFirstExpect may throw. The
                    // exception is swallowed, so the current-draw text just stays empty.
                    try
                    {
                        currentText = string.Format(StringTable.GetPhrase(37334), GetOpenDataFirstExpect.Expect, GetOpenDataFirstExpect.Code);
                    }
                    catch
                    {
                    }

                    string remark = template.Remark;

                    // IsPlanUp decides whether the plan lines come before or after the value
                    // block. After a divider phrase come the statistics and current-draw text, and
                    // then the template remark.
                    result = template.IsPlanUp ? planText + StringTable.GetPhrase(37364) + valueText :
                        valueText + StringTable.GetPhrase(37364) + planText;

                    // The statistics line is left out when it is empty, leaving only the
                    // current-draw text.
                    string bottomText = statText == "" ? currentText : statText + StringTable.GetPhrase(3984) + currentText;
                    result = result + StringTable.GetPhrase(37364) + bottomText + StringTable.GetPhrase(37364) + remark;

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }

            return result;
        }

        /// <summary>
        /// 返回我的计划列表数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void OnGetPlanByUserCompleted(object sender, GetPlanByUserCompletedEventArgs e)
        {
            try
            {
                // XmlResolver is null, so loading the reply resolves no external resources.
                string xml = e.Result;
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.LoadXml(xml);
                // Each selected node becomes one Plan. If a queried child element is missing,
                // SelectSingleNode returns null and reading InnerText throws; the catch below then
                // empties the text box.
                XmlNodeList items = doc.SelectNodes(StringTable.GetPhrase(46862));
                for (int i = 0; i < items.Count; i++)
                {
                    XmlNode node = items[i];
                    // The gain-mode field is split on '-' and needs at least three parts: a mode
                    // code, a value and an extra part. For each of three known codes, modeText
                    // wraps the value in a code-specific prefix and a closing phrase. An unknown
                    // code leaves modeText empty.
                    string gainMode = node.SelectSingleNode(StringTable.GetPhrase(39614)).InnerText;
                    string modeText = "";
                    string[] modeParts = gainMode.Split('-');
                    if (modeParts[0] == StringTable.GetPhrase(3846))
                        modeText = StringTable.GetPhrase(47276) + modeParts[1] + StringTable.GetPhrase(40470);
                    if (modeParts[0] == StringTable.GetPhrase(4796))
                        modeText = StringTable.GetPhrase(47288) + modeParts[1] + StringTable.GetPhrase(40470);
                    if (modeParts[0] == StringTable.GetPhrase(13186))
                        modeText = StringTable.GetPhrase(47300) + modeParts[1] + StringTable.GetPhrase(40470);

                    // The second part also becomes the plan's category and the third its extra
                    // field, both passed by position into the Plan constructor.
                    string category = modeParts[1];
                    string extra = modeParts[2];
                    Plan plan = new Plan(
                      node.SelectSingleNode(StringTable.GetPhrase(39436)).InnerText,
                      node.SelectSingleNode(StringTable.GetPhrase(39452)).InnerText,
                      node.SelectSingleNode(StringTable.GetPhrase(39470)).InnerText,
                      node.SelectSingleNode(StringTable.GetPhrase(23348)).InnerText,
                      node.SelectSingleNode(StringTable.GetPhrase(39482)).InnerText,
                      node.SelectSingleNode(StringTable.GetPhrase(39508)).InnerText,
                      node.SelectSingleNode(StringTable.GetPhrase(39530)).InnerText,
                      node.SelectSingleNode(StringTable.GetPhrase(39544)).InnerText,
                      node.SelectSingleNode(StringTable.GetPhrase(39560)).InnerText,
                      category,
                      node.SelectSingleNode(StringTable.GetPhrase(39574)).InnerText,
                      node.SelectSingleNode(StringTable.GetPhrase(39590)).InnerText,
                      node.SelectSingleNode(StringTable.GetPhrase(39602)).InnerText,
                      modeText,
                      node.SelectSingleNode(StringTable.GetPhrase(23280)).InnerText,
                      node.SelectSingleNode(StringTable.GetPhrase(47312)).InnerText,
                      extra
                      );
                    // List.Contains uses Plan's Equals, so equal plans from the reply are added
                    // only once.
                    if (!plans.Contains(plan))
                        plans.Add(plan);
                }

                items = doc.SelectNodes(StringTable.GetPhrase(47324));
                // A new Template with its default settings controls which parts of the text are
                // rendered.
                Template template = new Template();
                resultTextBox.Text = BuildPlanText(plans, template);
                // The chart is reset to the plan count, and the label shows the local refresh time
                // in a format taken from a phrase.
                AppHelper.InitChart(planProgress, plans.Count, false);
                updateTimeLabel.Text = StringTable.GetPhrase(47354) + DateTime.Now.ToString(StringTable.GetPhrase(26768));
            }
            catch (Exception)
            {
                resultTextBox.Text = "";
            }

            // isBusy is cleared whether parsing succeeded or failed, so new requests can be made.
            isBusy = false;
        }

        /// <summary>
        /// 格式化计划号码
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        string FormatPlanValue(string value)
        {
            string result = "";
            // Values containing a marker phrase are treated as number groups, one per position,
            // split on '*'. Other values are returned unchanged. Only the first five non-empty
            // groups get a label prefix and a closing phrase. For example, "12*34" becomes label
            // one + "12" + close, then the separator, then label two + "34" + close.
            if (value.IndexOf(StringTable.GetPhrase(2914)) > -1)
            {
                string[] positions = value.Split('*');
                for (int index = 0; index < positions.Length; index++)
                {
                    string position = positions[index];
                    string numbers = "";
                    // Copies the group's characters one by one, so numbers ends up equal to
                    // position.
                    for (int i = 0; i < position.Length; i++)
                    {
                        numbers = numbers + position[i];
                    }
                    // Once result has any text, the separator is added before each later group,
                    // even an empty one, so empty groups can leave separators next to each other.
                    if (result != "")
                        result += StringTable.GetPhrase(3052);
                    if (index == 0 && numbers != "")
                    {
                        result += StringTable.GetPhrase(30636) + numbers + StringTable.GetPhrase(14772);
                    }
                    else if (index == 1 && numbers != "")
                    {
                        result += StringTable.GetPhrase(30646) + numbers + StringTable.GetPhrase(14772);
                    }
                    else if (index == 2 && numbers != "")
                    {
                        result += StringTable.GetPhrase(30656) + numbers + StringTable.GetPhrase(14772);
                    }
                    else if (index == 3 && numbers != "")
                    {
                        result += StringTable.GetPhrase(30666) + numbers + StringTable.GetPhrase(14772);
                    }
                    else if (index == 4 && numbers != "")
                    {
                        result += StringTable.GetPhrase(30676) + numbers + StringTable.GetPhrase(14772);
                    }
                    // Three phrases are removed from the whole accumulated result after each
                    // group, so they never appear in the output.
                    result = result.Replace(StringTable.GetPhrase(3086), "");
                    result = result.Replace(StringTable.GetPhrase(30686), "");
                    result = result.Replace(StringTable.GetPhrase(30696), "");
                }
                return result;
            }
            else
            {
                return value;
            }
        }

        /// <summary>
        /// 返回玩法列表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void OnGetPlanByTypeCompleted(object sender, GetPlanByTypeCompletedEventArgs e)
        {
            try
            {
                // Reading e.Result throws if the call failed. That error, or any error in
                // LoadPageResults, shows a generic message.
                string result = e.Result;
                LoadPageResults(result);
            }
            catch (Exception)
            {
                MessageBox.Show(StringTable.GetPhrase(47368));
            }

            // isBusy is cleared on both success and failure, which ends the lock set by
            // OnTypeButtonClick.
            isBusy = false;
        }

        /// <summary>
        /// 选择玩法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void OnTypeButtonClick(object sender, EventArgs e)
        {
            if (isBusy)
                return;
            SkinButton imgBtn = (SkinButton)sender;
            // When not logged in, the button is greyed out and an alert is shown; no request is
            // made.
            if (!Account.LoginStatus)
            {
                imgBtn.NormlBack = Properties.Resources.category_off;
                imgBtn.BackColor = System.Drawing.Color.Gray;
                AppHelper.Alert(StringTable.GetPhrase(47386), "");
            }
            else
            {
                // Highlights only the clicked button and resets every other one. The loop variable
                // casts each control in typeButtonPanel, so all of them must be SkinButtons.
                foreach (SkinButton btn in typeButtonPanel.Controls)
                {
                    if (imgBtn.Name == btn.Name)
                    {
                        btn.NormlBack = Properties.Resources.category_on;
                        btn.BackColor = System.Drawing.Color.Red;
                    }
                    else
                    {
                        btn.NormlBack = Properties.Resources.category_off;
                        btn.BackColor = System.Drawing.Color.Gray;
                    }
                }
                // A request is sent only when the button text appears in a fixed phrase listing
                // the allowed types. The colour test passes here because the loop above has just
                // made the clicked button red.
                if (StringTable.GetPhrase(47414).IndexOf(imgBtn.Text) > -1
                    && imgBtn.BackColor == System.Drawing.Color.Red)
                {
                    // Locks other actions, clears the old results, shows a status text and
                    // requests page 1. selectedType is recorded for later paging and user clicks.
                    isBusy = true;
                    resultsTable.Controls.Clear();
                    statusLabel2.Text = StringTable.GetPhrase(47502);
                    statusLabel2.Visible = true;

                    planTypeService.GetPlanByTypeAsync(imgBtn.Text, 1);
                    selectedType = imgBtn.Text;
                }
                else
                {
                    MessageBox.Show(StringTable.GetPhrase(47538));
                }
            }
        }

        /// <summary>
        /// 第一页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void OnFirstPageClick(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (isBusy)
            {
                AppHelper.Alert(StringTable.GetPhrase(47554), "");
                return;
            }

            if (selectedType == "")
            {
                AppHelper.Alert(StringTable.GetPhrase(47192), "");
                return;
            }

            // Resets to page 1 and refreshes the link states before requesting. The results come
            // back through OnGetPlanByTypeCompleted.
            pageInfo.CurrentPage = 1;
            UpdatePageControls();
            planTypeService.GetPlanByTypeAsync(selectedType, pageInfo.CurrentPage);
        }

        /// <summary>
        /// 上一页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void OnPreviousPageClick(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (isBusy)
            {
                AppHelper.Alert(StringTable.GetPhrase(47554), "");
                return;
            }

            if (selectedType == "")
            {
                AppHelper.Alert(StringTable.GetPhrase(47192), "");
                return;
            }

            // The page is decremented here with no lower-bound check; only UpdatePageControls
            // disabling the link on page 1 keeps it in range.
            pageInfo.CurrentPage = pageInfo.CurrentPage - 1;
            UpdatePageControls();
            planTypeService.GetPlanByTypeAsync(selectedType, pageInfo.CurrentPage);
        }

        /// <summary>
        /// 下一页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void OnNextPageClick(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (isBusy)
            {
                AppHelper.Alert(StringTable.GetPhrase(47554), "");
                return;
            }

            if (selectedType == "")
            {
                AppHelper.Alert(StringTable.GetPhrase(47192), "");
                return;
            }

            // The page is incremented here with no upper-bound check; only the link being disabled
            // at AllPage keeps it in range.
            pageInfo.CurrentPage = pageInfo.CurrentPage + 1;
            UpdatePageControls();
            planTypeService.GetPlanByTypeAsync(selectedType, pageInfo.CurrentPage);
        }

        /// <summary>
        /// 最后一页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void OnLastPageClick(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (isBusy)
            {
                AppHelper.Alert(StringTable.GetPhrase(47554), "");
                return;
            }

            if (selectedType == "")
            {
                AppHelper.Alert(StringTable.GetPhrase(47192), "");
                return;
            }

            // Jumps straight to AllPage as last set in pageInfo.
            pageInfo.CurrentPage = pageInfo.AllPage;
            UpdatePageControls();
            planTypeService.GetPlanByTypeAsync(selectedType, pageInfo.CurrentPage);
        }

        /// <summary>
        /// 点击进入查看计划详细
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void OnPlanRowDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicks on the header report row -1 and are ignored.
            if (e.RowIndex == -1)
                return;

            try
            {
                // The grid row index is used directly as an index into plans, so the rows must
                // follow the same order as plans. Any failure, including an out-of-range index, is
                // swallowed. The dialog is modal and is disposed after it closes.
                Plan Plan = plans[e.RowIndex];
                FrmViewPlanRow2 f = new FrmViewPlanRow2(Plan, userInfo.NickName);
                f.ShowDialog();
                f.Dispose();
            }
            catch
            {
            }
        }

        /// <summary>
        /// 刷新列表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void OnRefreshClick2(object sender, EventArgs e)
        {
            // Uses the same guards as the user button, then reloads plans for the current
            // userInfo. If no user has been picked yet, LoadUserPlans does nothing.
            if (isBusy)
            {
                AppHelper.Alert(StringTable.GetPhrase(47160), "");
                return;
            }

            if (selectedType == "")
            {
                AppHelper.Alert(StringTable.GetPhrase(47192), "");
                return;
            }

            LoadUserPlans();
        }

        /// <summary>
        /// 复制计划内容
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void OnCopyLastValueClick(object sender, EventArgs e)
        {
            // Nothing is copied when plans is empty. Otherwise the last plan's value goes to the
            // clipboard with one phrase replaced by another, and an empty value shows a different
            // alert.
            if (plans.Count > 0)
            {
                Plan lastPlan = plans[plans.Count - 1];
                if (lastPlan.Value != "")
                {
                    Clipboard.SetDataObject(lastPlan.Value.Replace(StringTable.GetPhrase(9164), StringTable.GetPhrase(3984)));
                    AppHelper.Alert(StringTable.GetPhrase(47586), "");
                }
                else
                {
                    AppHelper.Alert(StringTable.GetPhrase(47604), "");
                }
            }
        }

        /// <summary>
        /// 复制计划
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void OnCopyPlanClick(object sender, EventArgs e)
        {
            // Copies the whole rendered plan text, but only when the text box is not empty.
            if (resultTextBox.Text != "")
            {
                Clipboard.SetDataObject(resultTextBox.Text);
                AppHelper.Alert(StringTable.GetPhrase(47638), "");
            }
        }
    }
}
