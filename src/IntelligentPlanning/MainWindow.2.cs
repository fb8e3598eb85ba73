/*
 * Holds part of the main form's planning logic: setting up virtual-mode grids, validating bet
 * inputs and building the per-period multiple ("times") table. CalculateTimes_Click validates
 * input through CheckPlanNumber and CheckInvest, which packs form values into a TimesCount.
 * CreateTimesList then calls GetTimesAndTotalOutput once per period to fill the current CodeType's
 * TimesList. The grids keep no data of their own: each CellValueNeeded handler reads the row from
 * a list, either a CodeType's TimesList, GSList or PlanViewList, or the form's plans. Refresh and
 * clear helpers walk every entry in codeTypes.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using AppResources;
using ConfigurationStatus;
using DataGridExtensions;
using LotteryMonitoring;
namespace IntelligentPlanning
{
    /// <summary>
    ///窗体MainWindow。
    ///</summary>	
    public partial class MainWindow : System.Windows.Forms.Form
    {
			
        [MethodImpl(MethodImplOptions.NoInlining)]   //防止内联
            private void InitTimesViewTable()
      {
          // Builds seven columns with fixed widths. Header texts come from the phrase table, so
          // they must stay in step with the column indexes that TimesViewCellValueNeeded switches
          // on.
          this.tmh4mjCgMG.BuildColumns(new List<int>(new int[]{1, 1, 1, 1, 1, 1, 1}), new List<string>(new string[]{ConstantPool.StringTable.GetPhrase(15906), ConstantPool.StringTable.GetPhrase(9562), ConstantPool.StringTable.GetPhrase(30016), ConstantPool.StringTable.GetPhrase(36810), ConstantPool.StringTable.GetPhrase(36822), ConstantPool.StringTable.GetPhrase(36830), ConstantPool.StringTable.GetPhrase(36838)}), new List<int>(new int[]{40, 50, 65, 65, 65, 65, 70}), new List<bool>(new bool[]{true, true, true, true, true, true}), new List<bool>(new bool[]{true, true, true, true, true, true}), null);
          this.tmh4mjCgMG.MultiSelect = false;
          this.tmh4mjCgMG.EnableHeadersVisualStyles = false;
          // In virtual mode the grid stores no values. Each visible cell is filled on demand by
          // the CellValueNeeded handler attached below, using the row index as an index into
          // TimesList.
          this.tmh4mjCgMG.VirtualMode = true;
          this.tmh4mjCgMG.ColumnHeadersHeight = 30;
          this.tmh4mjCgMG.ColumnHeadersDefaultCellStyle.BackColor = ThemeResources.PrimaryColor;
          this.tmh4mjCgMG.ColumnHeadersDefaultCellStyle.ForeColor = ThemeResources.BackgroundColor;
          this.tmh4mjCgMG.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.TimesViewCellValueNeeded);

          // Sorting is turned off on every column, because row order must match TimesList order
          // for the index lookup in the handler to be correct.
          for (int i = 0; i < this.tmh4mjCgMG.ColumnCount; ++i)
          {
              this.tmh4mjCgMG.Columns[i].SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
          }
          // The last column takes up whatever width the fixed-width columns leave.
          this.tmh4mjCgMG.Columns[this.tmh4mjCgMG.ColumnCount - 1].AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
      }


      /// <summary>
      /// Filters keystrokes for the VnbsvKM2L9 text box, whatever the sender. Backspace (char 8),
      /// digits and '.' pass the first test; every other key is swallowed.
      /// </summary>
      private void BetTimes_keyPress(object sender, KeyPressEventArgs e)
      {
          
          //只能输入数字0-9 和 "."

          if (e.KeyChar != (char)8 && !Char.IsDigit(e.KeyChar) && e.KeyChar != '.')
          {

              e.Handled = true;

          }
          else
          {

              // A '.' cannot start an empty field.
              if ((this.VnbsvKM2L9.Text == ""))
              {
                  if (e.KeyChar == '.')
                      e.Handled = true;

              }
              // A '.' is refused once the text already contains phrase 3992.
              if (this.VnbsvKM2L9.Text.Contains(ConstantPool.StringTable.GetPhrase(3992)))
              {
                  if (e.KeyChar == '.')
                      e.Handled = true;

              }
              // A '0' is refused while the whole text equals phrase 3846.
              if (this.VnbsvKM2L9.Text == ConstantPool.StringTable.GetPhrase(3846))
              {

                  if (e.KeyChar == '0')
                      e.Handled = true;

              }
          }

      }


        [MethodImpl(MethodImplOptions.NoInlining)]   //防止内联
        private void gainType_CheckedChanged1(object sender, System.EventArgs e)
      {

 
          // Each of the three radio buttons enables only its own input controls, so exactly the
          // fields that CheckInvest will read for the selected type can be edited.
          this.tScBEXjAY8.Enabled = this.Su0BR9Rt11.Enabled = this.zfpBYFfq6K.Checked;
         
          this.T79BNsf8KF.Enabled = this.HFQB8myDPb.Checked;
          this.K4OBSoC7c3.Enabled = this.hbaBVZlSZ4.Enabled = this.NosBxsi29l.Enabled 
                                = this.fv0BmyXcvd.Enabled = this.F8uBb8iUj5.Checked;
      }
		
        [MethodImpl(MethodImplOptions.NoInlining)]   //防止内联
        private double GetBetMode()
      {
          // Maps the xiJ45GWrpS text to a per-unit amount: phrase 7894 gives 2, 7900 gives 0.2 and
          // 7878 gives 0.02. Any other text gives 0, and later costs are then computed as 0.
          double mode = 0;
          string mod = this.xiJ45GWrpS.Text;
          if (mod == ConstantPool.StringTable.GetPhrase(7894))
              mode = 2;
          else if (mod == ConstantPool.StringTable.GetPhrase(7900))
              mode = 0.2;
          else if (mod == ConstantPool.StringTable.GetPhrase(7878))
              mode = 0.02;
          return mode;

      }
	
        [MethodImpl(MethodImplOptions.NoInlining)]   //防止内联
        private int GetBetNumber()
      {
          string betNumber = this.sCl4jJTPd0.Text;
          // Takes the text before the first space as the bet count. For example, "10 x" gives 10.
          // If that leading part is not an integer, Convert.ToInt32 throws.
          return Convert.ToInt32(betNumber.Split(' ')[0]);
      }

        [MethodImpl(MethodImplOptions.NoInlining)]   //防止内联
        private RadioButton GetCheckedRadio()
      {
          RadioButton rbt = null;
          // Returns the first checked button in this fixed order. It returns null if none is
          // checked.
          List<RadioButton> rbts = new List<RadioButton>{this.zfpBYFfq6K,this.HFQB8myDPb,this.F8uBb8iUj5};
          foreach(RadioButton rb in rbts)
          {
              if(rb.Checked)
              {
                  rbt = rb;
                  break;
              }
          }
          return rbt;

      }

        [MethodImpl(MethodImplOptions.NoInlining)]   //防止内联
        private void TimesViewCellValueNeeded(object sender, System.Windows.Forms.DataGridViewCellValueEventArgs e)
      {
          try
          {

              // TimesList belongs to the lottery selected by currentCode, so switching currentCode
              // changes what every row shows.
              CodeType ct = this.codeTypes[this.currentCode];
              // If either count is zero, the method returns early and the cell is left without a
              // value.
              if (this.tmh4mjCgMG.RowCount == 0 || ct.TimesList.Count == 0)
                  return;
              DataGridViewCell cell = this.tmh4mjCgMG.Rows[e.RowIndex].Cells[e.ColumnIndex];
              // The grid row index maps directly to the TimesList position. An index out of range
              // throws, the empty catch absorbs it, and the cell stays blank.
              TimesData td = ct.TimesList[e.RowIndex];
              string res = "";
              if (e.ColumnIndex == 0)
              {
                  res = td.Expect.ToString();
              }
              else if (e.ColumnIndex == 1)
              {
                  res = td.Times.ToString();
              }
              else if (e.ColumnIndex == 2)
              {
                  // Columns 2 to 6 format their doubles with the same format phrase, 7548.
                  res = td.Output.ToString(ConstantPool.StringTable.GetPhrase(7548));
              }
              else if (e.ColumnIndex == 3)
              {
                  res = td.TotalOutput.ToString(ConstantPool.StringTable.GetPhrase(7548));
              }
              else if (e.ColumnIndex == 4)
              {
                  res = td.Input.ToString(ConstantPool.StringTable.GetPhrase(7548));
              }
              else if (e.ColumnIndex == 5)
              {
                  res = td.Gain.ToString(ConstantPool.StringTable.GetPhrase(7548));
              }
              else if (e.ColumnIndex == 6)
              {
                  // The ratio column appends phrase 36850 to the formatted number.
                  // GaPlanViewCellValueNeeded appends the same phrase to its LV column.
                  res = td.GainRatio.ToString(ConstantPool.StringTable.GetPhrase(7548)) + ConstantPool.StringTable.GetPhrase(36850);
              }
              e.Value = res;
          }
          catch
          {
          }
      }


        [MethodImpl(MethodImplOptions.NoInlining)]   //防止内联
        private void GaPlanViewCellValueNeeded(object sender, System.Windows.Forms.DataGridViewCellValueEventArgs e)
      {
          try
          {
              // Reads the entry under a fixed key phrase, not the currently selected lottery
              // currentCode.
              CodeType ct = this.codeTypes[ConstantPool.StringTable.GetPhrase(36856)];
              // Rows come from the GSList of that fixed entry. The early return and the empty
              // catch behave as in TimesViewCellValueNeeded.
              if (this.sWFBikgTZ5.RowCount == 0 || ct.GSList.Count == 0)
                  return;
              DataGridViewCell cell = this.sWFBikgTZ5.Rows[e.RowIndex].Cells[e.ColumnIndex];
              GSPlanData gspd = ct.GSList[e.RowIndex];
              string res = "";
              if (e.ColumnIndex == 0)
              {
                  res = gspd.GSText;
              }
              else if (e.ColumnIndex == 1)
              {
                  // Concatenating with "" turns the numeric round counts into text.
                  res = gspd.AllRound + "";
              }
              else if (e.ColumnIndex == 2)
              {
                  res = gspd.CurrRound + "";
              }
              else if (e.ColumnIndex == 3)
              {
                  res = gspd.LV + ConstantPool.StringTable.GetPhrase(36850);

              }
              e.Value = res;
          }
          catch
          {
          }
      }
        [MethodImpl(MethodImplOptions.NoInlining)]   //防止内联
        private void CalculateTimes_Click(object sender, EventArgs e)
        {
            List<string> list = null;
            // Validation runs in order and stops at the first failure. The list filled by
            // CheckPlanNumber is not used further here.
            if (!CheckPlanNumber(ref list))
            {
                return;
            }
            TimesCount timesCount = null;
            if (!CheckInvest(ref timesCount))
            {
                return;
            }
            CodeType codeType = this.codeTypes[this.currentCode];
            // The list is rebuilt in place on the current lottery's CodeType. The new row count is
            // then passed to InitChart so that the virtual grid shows one row per entry.
            CreateTimesList(codeType, timesCount);
            Scheduling.AppHelper.InitChart(this.tmh4mjCgMG, codeType.TimesList.Count, true);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]   //防止内联
        private void CreateTimesList(CodeType codeType, TimesCount timesCount)
      {
              
          // Earlier results are discarded first. A Cycle of 0 or less leaves the list empty.
          codeType.TimesList.Clear();
          for (int i = 1; i <= timesCount.Cycle; i++)
          {
              TimesData timesData = new TimesData();
              timesData.Expect = i;
              // Each call reads and advances the running TotalOutput stored on timesCount, so
              // periods must be computed in order, 1 to Cycle.
              if (GetTimesAndTotalOutput(timesCount, timesData) == -1)
              {
                  // When a period cannot meet the target, the rows already computed are kept and
                  // an alert is shown. If that happens in the very first period, one
                  // single-multiple row from GetRawTimesData is added instead, so the grid is not
                  // empty.
                  Scheduling.AppHelper.Alert(ConstantPool.StringTable.GetPhrase(36872), "");

                  if (codeType.TimesList.Count == 0)
                  {
                      codeType.TimesList.Add(GetRawTimesData(timesCount));
                  }
                  return;
              }
              codeType.TimesList.Add(timesData);
          }
            
      }

        [MethodImpl(MethodImplOptions.NoInlining)]   //防止内联
        private bool CheckInvest(ref TimesCount timesCount)
      {
          // Every calculation starts from a fresh TimesCount. Any value that this method does not
          // set keeps its default.
          timesCount = new TimesCount();
          timesCount.Cycle = Convert.ToInt32(this.Bws4VpFjoD.Text);
          timesCount.Number = GetBetNumber();
          timesCount.Money = GetBetMode();
          if (CheckSoso(VnbsvKM2L9, this.gAd4eXXfxm.Text))
              return false;
          timesCount.Mode = Convert.ToDouble(this.VnbsvKM2L9.Text);
          // If no radio button is checked, none of the branches runs. The method still returns
          // true, leaving Type at its default.
          RadioButton rb = this.GetCheckedRadio();
          if (rb == this.zfpBYFfq6K)
          {

              // Unlike the other two branches, the ratio text is parsed without a CheckSoso check.
              timesCount.GainRatio = Convert.ToDouble(this.tScBEXjAY8.Text);
              timesCount.Type = TimesType.GainRatio;
              timesCount.TypeString = ConstantPool.StringTable.GetPhrase(36894);
          }
          else if (rb == this.HFQB8myDPb)
          {
              // Phrase 36906 is stripped from the button's own caption, and the rest is passed to
              // CheckSoso together with the fixed-amount box.
              if (CheckSoso(this.T79BNsf8KF, this.HFQB8myDPb.Text.Replace(ConstantPool.StringTable.GetPhrase(36906), "")))
                  return false;
              timesCount.GainFix = Convert.ToDouble(this.T79BNsf8KF.Text);
              timesCount.Type = TimesType.GainFix;
              timesCount.TypeString = ConstantPool.StringTable.GetPhrase(36912);
          }
          else if (rb == this.F8uBb8iUj5)
          {
              if (CheckSoso(this.NosBxsi29l, this.fv0BmyXcvd.Text))
                  return false;
              if (CheckSoso(this.K4OBSoC7c3, this.hbaBVZlSZ4.Text))
                  return false;
              // For the Sum type, SumBegin is the starting gain target and SumStep is how much the
              // target grows each period.
              timesCount.SumBegin = Convert.ToDouble(this.NosBxsi29l.Text);
              timesCount.SumStep = Convert.ToDouble(this.K4OBSoC7c3.Text);
              timesCount.Type = TimesType.Sum;
              timesCount.TypeString = ConstantPool.StringTable.GetPhrase(36924);
          }
          return true;
      }

        [MethodImpl(MethodImplOptions.NoInlining)]   //防止内联
        private TimesData GetRawTimesData(TimesCount timesCount)
      {
          
          TimesData td = new TimesData();
          td.Expect = 1;
          td.Times = 1;
          // Builds the row for a plain single multiple. With Money 2, Number 10 and Mode 39,
          // output and total output are 20, input is 39, gain is 19 and the ratio is 19 / 20 * 100
          // = 95.
          td.TotalOutput = td.Output = timesCount.Money * timesCount.Number;
          td.Input = timesCount.Mode;
          td.Gain = td.Input - td.TotalOutput;
          // A TotalOutput of 0 (for example when Money is 0) makes this a floating-point division
          // by zero, which gives Infinity or NaN.
          td.GainRatio = td.Gain / td.TotalOutput * 100;
          return td;
      }

        [MethodImpl(MethodImplOptions.NoInlining)]   //防止内联
        private int GetTimesAndTotalOutput(TimesCount timesCount, TimesData timesData = null)
      {
          // Searches upward from multiple 1 for the smallest multiple that meets the target. It
          // returns that multiple, or -1 if none below 10,000,000 meets it.
          int res = -1;
          int i = 1;
          while (i < 10000000)
          {
              double output = timesCount.Money * timesCount.Number * i;
              // The total includes everything spent in earlier periods, so the multiple needed to
              // reach the same target grows each period.
              double totalOutput = timesCount.TotalOutput + output;
              
              // Mode is the amount returned per multiple when the period pays out. Gain is that
              // return minus all spending so far.
              double input = timesCount.Mode * i;

              double gain = input - totalOutput;

              double gainRatio = gain / totalOutput * 100;

              if (timesCount.Type == TimesType.GainRatio)
              {
                  // Example for GainFix 10 with per-multiple cost 20 and Mode 40. In period 1, i =
                  // 1 gives total 20, input 40 and gain 20, so i is 1. In period 2 the starting
                  // total is 20: i = 1 gives gain 0, and i = 2 gives total 60, input 80 and gain
                  // 20, so i is 2.
                  if (gainRatio < timesCount.GainRatio)
                  {
                      ++i;
                      continue;
                  }
              }
              else if(timesCount.Type == TimesType.GainFix)
              {
                  if (gain < timesCount.GainFix)
                  {
                      ++i;
                      continue;
                  }
              }
              else if (timesCount.Type == TimesType.Sum)
              {
                  // The target is the last gain reached plus the step. With SumBegin 10 and
                  // SumStep 5, the first period needs a gain of 15. If it reaches 18, the next
                  // period needs 23.
                  if (gain < timesCount.SumBegin + timesCount.SumStep)
                  {
                      ++i;
                      continue;
                  }
                  // The gain actually reached becomes the base for the next period, so SumBegin
                  // changes across calls.
                  timesCount.SumBegin = gain;
              }
              // With a null timesData, only the multiple and the running total are updated.
              if (timesData != null)
              {
                  timesData.Times = i;
                  timesData.Output = output;
                  timesData.TotalOutput = totalOutput;
                  timesData.Input = input;
                  timesData.Gain = gain;
                  timesData.GainRatio = gainRatio;
              }
              // The running total is committed only when a multiple is found. A failed search
              // leaves timesCount unchanged.
              timesCount.TotalOutput = totalOutput;
              res = i;
              break;
          }
          return res;

      }

        [MethodImpl(MethodImplOptions.NoInlining)]   //防止内联
        private void InitPlanResultTable()
      {
          // Nine titles and widths are shared by both plan grids below. The last title is empty
          // and 10 pixels wide.
          List<string> titles = new List<string>(new string[] { ConstantPool.StringTable.GetPhrase(15906), ConstantPool.StringTable.GetPhrase(30358), ConstantPool.StringTable.GetPhrase(30104), ConstantPool.StringTable.GetPhrase(36936), ConstantPool.StringTable.GetPhrase(30050), ConstantPool.StringTable.GetPhrase(9156), ConstantPool.StringTable.GetPhrase(30214), ConstantPool.StringTable.GetPhrase(30478), "" });
          List<int> widths = new List<int>(new int[] { 70, 60, 60, 40, 40, 40, 60, 60, 10 });
          List<bool> firstFlags = new List<bool>(new bool[] { true, true, true, true, true, true, true, true, true });
          List<bool> secondFlags = new List<bool>(new bool[] { true, true, true, true, true, true, true, true, true });

          this.qieBaqpXq0.BuildColumns(new List<int>(new int[] { 1, 1, 1, 1, 1, 1, 1, 1, 1 }), titles, widths, firstFlags, secondFlags, null);
          this.qieBaqpXq0.MultiSelect = false;
          this.qieBaqpXq0.EnableHeadersVisualStyles = false;
          this.qieBaqpXq0.VirtualMode = true;
          this.qieBaqpXq0.ColumnHeadersHeight = 30;
          this.qieBaqpXq0.ColumnHeadersDefaultCellStyle.BackColor = ThemeResources.PrimaryColor;
          this.qieBaqpXq0.ColumnHeadersDefaultCellStyle.ForeColor = ThemeResources.BackgroundColor;
          this.qieBaqpXq0.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
          this.qieBaqpXq0.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
          this.qieBaqpXq0.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.PlanResultCellValueNeeded);

          for (int i = 0; i < this.qieBaqpXq0.ColumnCount; ++i)
          {
              this.qieBaqpXq0.Columns[i].SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
          }
          for (int i = 0; i < this.qieBaqpXq0.ColumnCount; ++i)
          {
              // Minimum widths keep columns from shrinking below their set widths while Fill mode
              // spreads any extra space.
              this.qieBaqpXq0.Columns[i].MinimumWidth = widths[i];
          }

          // The second grid reuses the same titles and widths but is given its own cell handler
          // and the ErrorColor header.
          this.planProgress.BuildColumns(new List<int>(new int[] { 1, 1, 1, 1, 1, 1, 1, 1 }), titles, widths, firstFlags, secondFlags, null);
          this.planProgress.MultiSelect = false;
          this.planProgress.EnableHeadersVisualStyles = false;
          this.planProgress.VirtualMode = true;
          this.planProgress.ColumnHeadersHeight = 30;
          this.planProgress.ColumnHeadersDefaultCellStyle.BackColor = ThemeResources.ErrorColor;
          this.planProgress.ColumnHeadersDefaultCellStyle.ForeColor = ThemeResources.BackgroundColor;
          this.planProgress.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
          this.planProgress.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
          this.planProgress.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.ViewPlanCellValueNeeded);

          for (int i = 0; i < this.planProgress.ColumnCount; ++i)
          {
              this.planProgress.Columns[i].SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
          }
          for (int i = 0; i < this.planProgress.ColumnCount; ++i)
          {
              this.planProgress.Columns[i].MinimumWidth = widths[i];
          }
      }

        [MethodImpl(MethodImplOptions.NoInlining)]   //防止内联
        private void ViewPlanCellValueNeeded(object sender, System.Windows.Forms.DataGridViewCellValueEventArgs e)
      {
          try
          {
              
              // These rows come from the form-wide plans list, not from a CodeType.
              if (this.planProgress.RowCount == 0 || this.plans.Count == 0)
                  return;
              DataGridViewCell cell = this.planProgress.Rows[e.RowIndex].Cells[e.ColumnIndex];
              Plan plan = this.plans[e.RowIndex];
              string res = "";
              if (e.ColumnIndex == 0)
              {
                  res = plan.ViewExpect;
              }
              else if (e.ColumnIndex == 1)
              {
                  res = plan.Play;
              }
              else if (e.ColumnIndex == 2)
              {
                  res = plan.Index;
              }
              else if (e.ColumnIndex == 3)
              {
                  res = plan.Cycle.ToString();
              }
              else if (e.ColumnIndex == 4)
              {
                  res = plan.Number.ToString();
              }
              else if (e.ColumnIndex == 5)
              {
                  res = plan.ViweTimes;
              }
              else if (e.ColumnIndex == 6)
              {
                  res = plan.Gain.ToString(ConstantPool.StringTable.GetPhrase(7548));
              }
              else if (e.ColumnIndex == 7)
              {
                  res = plan.State;
                  // The state column is shown in DangerColor when CheckPlanIsWIn is true and in
                  // TextColor otherwise. The same color is set for selected cells, so it stays
                  // visible when the row is selected.
                  cell.Style.SelectionForeColor = cell.Style.ForeColor = plan.CheckPlanIsWIn()? ThemeResources.DangerColor : ThemeResources.TextColor;
              }
              e.Value = res;
          }
          catch
          {
          }
      }

        [MethodImpl(MethodImplOptions.NoInlining)]   //防止内联
        private void PlanResultCellValueNeeded(object sender, System.Windows.Forms.DataGridViewCellValueEventArgs e)
      {
          try
          {
              // Same column layout as ViewPlanCellValueNeeded, but rows are read from the current
              // lottery's PlanViewList.
              CodeType ct = this.codeTypes[this.currentCode];
              if (this.qieBaqpXq0.RowCount == 0 || ct.PlanViewList.Count==0)
                  return;
              DataGridViewCell cell = this.qieBaqpXq0.Rows[e.RowIndex].Cells[e.ColumnIndex];
              Plan plan = ct.PlanViewList[e.RowIndex];
              string res = "";
              if (e.ColumnIndex == 0)
              {
                  res = plan.ViewExpect;
              }
              else if (e.ColumnIndex == 1)
              {
                  res = plan.Play;
              }
              else if (e.ColumnIndex == 2)
              {
                  res = plan.Index;
              }
              else if (e.ColumnIndex == 3)
              {
                  res = plan.Cycle.ToString();
              }
              else if (e.ColumnIndex == 4)
              {
                  res = plan.Number.ToString();
              }
              else if (e.ColumnIndex == 5)
              {
                  res = plan.ViweTimes;
              }
              else if (e.ColumnIndex == 6)
              {
                  res = plan.Gain.ToString(ConstantPool.StringTable.GetPhrase(7548));
              }
              else if (e.ColumnIndex == 7)
              {
                  res = plan.State;
                  cell.Style.SelectionForeColor = cell.Style.ForeColor = plan.CheckPlanIsWIn() ? ThemeResources.DangerColor : ThemeResources.TextColor;
              }
              e.Value = res;
          }
          catch
          {
          }
      }

        [MethodImpl(MethodImplOptions.NoInlining)]   //防止内联
        private void dataGridView2_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
      {
          
          // A double-click on the header row gives RowIndex -1 and is ignored.
          if (e.RowIndex == -1)
              return;
          CodeType ct = this.codeTypes[this.currentCode];
          // The row is looked up in the current lottery's PlanViewList. The dialog is modal, and
          // it is disposed once it closes.
          Plan plan = ct.PlanViewList[e.RowIndex];
          FrmViewPlanRow fr = new FrmViewPlanRow(plan);
          fr.ShowDialog();
          fr.Dispose();
      }

        [MethodImpl(MethodImplOptions.NoInlining)]   //防止内联
        private void UpLotteryLastExpect(object obj)
      {
          // Nothing is fetched unless Account.LoginStatus is true.
          if (!Account.LoginStatus)
              return;

          foreach(string code in this.codeTypes.Keys)
          {
              // Asks for the expect pool of every lottery code under the configured lottery name.
              this.GetLotteryExpectPool(code, ThemeResources.ConfigurationStatus.Lottery.Name);
          }
      }

        [MethodImpl(MethodImplOptions.NoInlining)]   //防止内联
        private void UpLotteryAllExpect()
      {
          if (!Account.LoginStatus)
              return;
          foreach (string code in this.codeTypes.Keys)
          {
              this.GetLotteryExpectPool(code, ThemeResources.ConfigurationStatus.Lottery.Name);
              CodeType ct = this.codeTypes[code];
          }
          // After all codes are fetched, Invoke runs ESKAFeaKoR on the form's UI thread and waits
          // for it to finish.
          this.Invoke(new LotteryWatcher.ThreadStartHandler(this.ESKAFeaKoR));
      }
        [MethodImpl(MethodImplOptions.NoInlining)]   //防止内联
        private void ClearLottery()
      {
          // Empties the plan, plan-view and times lists of every lottery. GSList is not cleared.
          foreach (string code in this.codeTypes.Keys)
          {
              CodeType ct = this.codeTypes[code];
              ct.PlanList.Clear();
              ct.PlanViewList.Clear();
              ct.TimesList.Clear();
          }
      }
        [MethodImpl(MethodImplOptions.NoInlining)]   //防止内联
        private void RemoveLastWaitingPlan(CodeType codeType)
        {
            // An empty list is left as is.
            if (codeType.PlanViewList.Count == 0)
            {
                return;
            }
            Plan plan = codeType.PlanViewList[(codeType.PlanViewList.Count - 1)];
            // Only the final entry is checked. It is removed only if CheckPlanIsWait reports it as
            // waiting, and earlier entries are never touched.
            if (plan.CheckPlanIsWait())
            {
                codeType.PlanViewList.Remove(plan);
            }
        }
    }
}
