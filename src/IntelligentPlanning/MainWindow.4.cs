/*
 * Filters the two-digit numbers 00 to 99 through a chain of checkbox-driven passes, then shows how
 * many numbers remain and lists them. RunFiltersAndCount first builds every number as one entry in
 * a delimited string, `all`. It then builds one option string per checkbox group from StringTable
 * phrases. Each pass splits the current `all`, tests each entry against its group's string and
 * rebuilds `all` from the entries that pass, so later passes see only what earlier ones kept. Most
 * passes drop entries that match a ticked option, while the 单双 and Twelfth passes keep only the
 * allowed ones.
 */
using System;
using System.Windows.Forms;
using ConstantPool;
using Scheduling;

namespace IntelligentPlanning
{
	public partial class MainWindow : Form
	{

		/// <summary>
		/// Runs all filter groups in sequence over the full 00–99 range and writes the count and
		/// the surviving list to secondCountLabel and secondCopyBox.
		/// </summary>
		void RunFiltersAndCount(Object sender, EventArgs e)
		{
			// When CheckAccess(true) returns false, the handler exits before either output control
			// is changed.
			if (!CheckAccess(true)) return;
			string 结果 = ""; string all = "";
			// Builds the starting list by padding each i to two characters (5 becomes "05", 42
			// stays "42") and appending GetPhrase(2542) after every entry.
			for (int i = 0; i < 100; i++)
			{
				all = all + i.ToString().PadLeft(2, '0') + StringTable.GetPhrase(2542);
			}
			// Each of these option strings starts with GetPhrase(2542) and grows by one phrase per
			// ticked box. Its pass below runs only when the string is longer than one character.
			string par = StringTable.GetPhrase(2542);
			if (SixthSetOption1.Checked) par = par + StringTable.GetPhrase(41328);
			if (SixthSetOption2.Checked) par = par + StringTable.GetPhrase(41336);
			if (SixthSetOption3.Checked) par = par + StringTable.GetPhrase(41344);
			if (SixthSetOption4.Checked) par = par + StringTable.GetPhrase(41352);
			if (SixthSetOption5.Checked) par = par + StringTable.GetPhrase(41360);
			if (SixthSetOption6.Checked) par = par + StringTable.GetPhrase(41368);
			if (SixthSetOption7.Checked) par = par + StringTable.GetPhrase(41376);
			if (SixthSetOption8.Checked) par = par + StringTable.GetPhrase(41384);
			if (SixthSetOption9.Checked) par = par + StringTable.GetPhrase(41392);
			if (SixthSetOption10.Checked) par = par + StringTable.GetPhrase(41400);
			string SS = StringTable.GetPhrase(2542);
			if (FifthSetOption1.Checked) SS = SS + StringTable.GetPhrase(41328);
			if (FifthSetOption2.Checked) SS = SS + StringTable.GetPhrase(41336);
			if (FifthSetOption3.Checked) SS = SS + StringTable.GetPhrase(41344);
			if (FifthSetOption4.Checked) SS = SS + StringTable.GetPhrase(41352);
			if (FifthSetOption5.Checked) SS = SS + StringTable.GetPhrase(41360);
			if (FifthSetOption6.Checked) SS = SS + StringTable.GetPhrase(41368);
			if (FifthSetOption7.Checked) SS = SS + StringTable.GetPhrase(41376);
			if (FifthSetOption8.Checked) SS = SS + StringTable.GetPhrase(41384);
			if (FifthSetOption9.Checked) SS = SS + StringTable.GetPhrase(41392);
			if (FifthSetOption10.Checked) SS = SS + StringTable.GetPhrase(41400);
			string s2 = StringTable.GetPhrase(2542);
			if (SeventhSetOption1.Checked) s2 = s2 + StringTable.GetPhrase(41328);
			if (SeventhSetOption2.Checked) s2 = s2 + StringTable.GetPhrase(41336);
			if (SeventhSetOption3.Checked) s2 = s2 + StringTable.GetPhrase(41344);
			if (SeventhSetOption4.Checked) s2 = s2 + StringTable.GetPhrase(41352);
			if (SeventhSetOption5.Checked) s2 = s2 + StringTable.GetPhrase(41360);
			if (SeventhSetOption6.Checked) s2 = s2 + StringTable.GetPhrase(41368);
			if (SeventhSetOption7.Checked) s2 = s2 + StringTable.GetPhrase(41376);
			if (SeventhSetOption8.Checked) s2 = s2 + StringTable.GetPhrase(41384);
			if (SeventhSetOption9.Checked) s2 = s2 + StringTable.GetPhrase(41392);
			if (SeventhSetOption10.Checked) s2 = s2 + StringTable.GetPhrase(41400);
			string 红黑 = StringTable.GetPhrase(2542);
			if (EighthSetOption1.Checked) 红黑 = 红黑 + StringTable.GetPhrase(41328);
			if (EighthSetOption2.Checked) 红黑 = 红黑 + StringTable.GetPhrase(41336);
			if (EighthSetOption3.Checked) 红黑 = 红黑 + StringTable.GetPhrase(41344);
			if (EighthSetOption4.Checked) 红黑 = 红黑 + StringTable.GetPhrase(41352);
			if (EighthSetOption5.Checked) 红黑 = 红黑 + StringTable.GetPhrase(41360);
			if (EighthSetOption6.Checked) 红黑 = 红黑 + StringTable.GetPhrase(41368);
			if (EighthSetOption7.Checked) 红黑 = 红黑 + StringTable.GetPhrase(41376);
			if (EighthSetOption8.Checked) 红黑 = 红黑 + StringTable.GetPhrase(41384);
			if (EighthSetOption9.Checked) 红黑 = 红黑 + StringTable.GetPhrase(41392);
			if (EighthSetOption10.Checked) 红黑 = 红黑 + StringTable.GetPhrase(41400);
			// gb starts from a fixed phrase, and each ticked Ninth box removes its phrase from it.
			// Digits left in gb are the ones the pass further down acts on.
			string gb = StringTable.GetPhrase(26148);

			if (NinthSetOption1.Checked)
				gb = gb.Replace(StringTable.GetPhrase(3846), "");
			if (NinthSetOption2.Checked)
				gb = gb.Replace(StringTable.GetPhrase(4796), "");
			if (NinthSetOption3.Checked)
				gb = gb.Replace(StringTable.GetPhrase(13186), "");
			if (NinthSetOption4.Checked)
				gb = gb.Replace(StringTable.GetPhrase(8968), "");
			if (NinthSetOption5.Checked)
				gb = gb.Replace(StringTable.GetPhrase(13192), "");
			if (NinthSetOption6.Checked)
				gb = gb.Replace(StringTable.GetPhrase(14198), "");
			if (NinthSetOption7.Checked)
				gb = gb.Replace(StringTable.GetPhrase(14204), "");
			if (NinthSetOption8.Checked)
				gb = gb.Replace(StringTable.GetPhrase(14210), "");
			if (NinthSetOption9.Checked)
				gb = gb.Replace(StringTable.GetPhrase(14216), "");
			if (NinthSetOption10.Checked)
				gb = gb.Replace(StringTable.GetPhrase(14222), "");

			// The Third group is appended from option 4 down to option 1, unlike the other groups.
			string 生肖 = StringTable.GetPhrase(2542);
			if (ThirdSetOption4.Checked)
				生肖 = 生肖 + StringTable.GetPhrase(41408);
			if (ThirdSetOption3.Checked)
				生肖 = 生肖 + StringTable.GetPhrase(41418);
			if (ThirdSetOption2.Checked)
				生肖 = 生肖 + StringTable.GetPhrase(41428);
			if (ThirdSetOption1.Checked)
				生肖 = 生肖 + StringTable.GetPhrase(41438);

			string 尾数 = StringTable.GetPhrase(2542);
			if (SecondSetOption1.Checked)
				尾数 = 尾数 + StringTable.GetPhrase(41448);
			if (SecondSetOption2.Checked)
				尾数 = 尾数 + StringTable.GetPhrase(41458);
			if (SecondSetOption3.Checked)
				尾数 = 尾数 + StringTable.GetPhrase(41468);
			if (SecondSetOption4.Checked)
				尾数 = 尾数 + StringTable.GetPhrase(41478);
			if (SecondSetOption5.Checked)
				尾数 = 尾数 + StringTable.GetPhrase(41488);
			if (SecondSetOption6.Checked)
				尾数 = 尾数 + StringTable.GetPhrase(41498);
			if (SecondSetOption7.Checked)
				尾数 = 尾数 + StringTable.GetPhrase(41508);
			if (SecondSetOption8.Checked)
				尾数 = 尾数 + StringTable.GetPhrase(41518);
			if (SecondSetOption9.Checked)
				尾数 = 尾数 + StringTable.GetPhrase(41528);

			string 方位 = StringTable.GetPhrase(2542);
			if (FourthSetOption4.Checked)
				方位 = 方位 + StringTable.GetPhrase(41538);
			if (FourthSetOption3.Checked)
				方位 = 方位 + StringTable.GetPhrase(41548);
			if (FourthSetOption2.Checked)
				方位 = 方位 + StringTable.GetPhrase(41558);
			if (FourthSetOption1.Checked)
				方位 = 方位 + StringTable.GetPhrase(41568);

			// UU starts empty rather than with GetPhrase(2542). Its pass therefore wraps it on
			// both ends before searching, as the 生肖, 尾数 and 方位 passes also do.
			string UU = "";
			if (FirstSetOption1.Checked)
				UU = UU + StringTable.GetPhrase(41578);
			if (FirstSetOption2.Checked)
				UU = UU + StringTable.GetPhrase(41588);
			if (FirstSetOption3.Checked)
				UU = UU + StringTable.GetPhrase(41598);
			if (FirstSetOption4.Checked)
				UU = UU + StringTable.GetPhrase(41608);
			if (FirstSetOption5.Checked)
				UU = UU + StringTable.GetPhrase(41618);
			if (FirstSetOption6.Checked)
				UU = UU + StringTable.GetPhrase(41628);
			if (FirstSetOption7.Checked)
				UU = UU + StringTable.GetPhrase(41638);
			if (FirstSetOption8.Checked)
				UU = UU + StringTable.GetPhrase(41648);
			if (FirstSetOption9.Checked)
				UU = UU + StringTable.GetPhrase(41658);

			string zz = "";

			// Tests only the first character of each entry. Entries whose first digit, wrapped in
			// GetPhrase(2542) on both sides, occurs in s2 are dropped. Every loop in this method
			// stops at aa.Length - 1, so the last element of each split is never tested or kept.
			if (s2.Length > 1) { zz = ""; string[] aa = all.Split(','); for (int i = 0; i < aa.Length - 1; i++) { string c1 = aa[i][0].ToString(); if (s2.IndexOf(StringTable.GetPhrase(2542) + c1 + StringTable.GetPhrase(2542)) < 0) { zz = zz + aa[i] + StringTable.GetPhrase(2542); } } all = zz; }
			// Maps each digit through GetRoadDigit and joins the results into one code per entry.
			// An entry is dropped when that whole wrapped code occurs in UU.
			if (UU.Length > 1) { UU = StringTable.GetPhrase(2542) + UU + StringTable.GetPhrase(2542); zz = ""; string[] aa = all.Split(','); for (int i = 0; i < aa.Length - 1; i++) { string c1 = aa[i].ToString(); string c2 = ""; for (int j = 0; j < c1.Length; j++) { c2 = c2 + AppHelper.GetRoadDigit(c1[j].ToString()); } if (UU.IndexOf(StringTable.GetPhrase(2542) + c2 + StringTable.GetPhrase(2542)) < 0) { zz = zz + aa[i] + StringTable.GetPhrase(2542); } } all = zz; }
			// Same as the s2 pass, but tests the second character of each entry against 红黑.
			if (红黑.Length > 1) { zz = ""; string[] aa = all.Split(','); for (int i = 0; i < aa.Length - 1; i++) { string c1 = aa[i][1].ToString(); if (红黑.IndexOf(StringTable.GetPhrase(2542) + c1 + StringTable.GetPhrase(2542)) < 0) { zz = zz + aa[i] + StringTable.GetPhrase(2542); } } all = zz; }
			// The tested value is GetMaxDigit minus GetMinDigit of the entry, turned into text
			// before the lookup in SS.
			if (SS.Length > 1) { zz = ""; string[] aa = all.Split(','); for (int i = 0; i < aa.Length - 1; i++) { string c1 = aa[i].ToString(); string c2 = (AppHelper.GetMaxDigit(c1) - AppHelper.GetMinDigit(c1)).ToString(); if (SS.IndexOf(StringTable.GetPhrase(2542) + c2 + StringTable.GetPhrase(2542)) < 0) { zz = zz + aa[i] + StringTable.GetPhrase(2542); } } all = zz; }
			// Drops numbers whose sum tail is among the ticked options.
			if (par.Length > 1) { zz = ""; string[] aa = all.Split(','); for (int i = 0; i < aa.Length - 1; i++) { string c1 = aa[i].ToString(); string c2 = AppHelper.GetSumTail(c1).ToString(); if (par.IndexOf(StringTable.GetPhrase(2542) + c2 + StringTable.GetPhrase(2542)) < 0) { zz = zz + aa[i] + StringTable.GetPhrase(2542); } } all = zz; }
			// The per-digit code comes from ThirdSetDigitCode, and entries whose joined code is
			// found in 生肖 are dropped.
			if (生肖.Length > 1) { 生肖 = StringTable.GetPhrase(2542) + 生肖 + StringTable.GetPhrase(2542); zz = ""; string[] aa = all.Split(','); for (int i = 0; i < aa.Length - 1; i++) { string c1 = aa[i].ToString(); string c2 = ""; for (int j = 0; j < c1.Length; j++) { c2 = c2 + AppHelper.ThirdSetDigitCode(c1[j].ToString()); } if (生肖.IndexOf(StringTable.GetPhrase(2542) + c2 + StringTable.GetPhrase(2542)) < 0) { zz = zz + aa[i] + StringTable.GetPhrase(2542); } } all = zz; }
			if (尾数.Length > 1) { 尾数 = StringTable.GetPhrase(2542) + 尾数 + StringTable.GetPhrase(2542); zz = ""; string[] aa = all.Split(','); for (int i = 0; i < aa.Length - 1; i++) { string c1 = aa[i].ToString(); string c2 = ""; for (int j = 0; j < c1.Length; j++) { c2 = c2 + AppHelper.SecondSetDigitCode(c1[j].ToString()); } if (尾数.IndexOf(StringTable.GetPhrase(2542) + c2 + StringTable.GetPhrase(2542)) < 0) { zz = zz + aa[i] + StringTable.GetPhrase(2542); } } all = zz; }
			// The empty if-branch with an else has the same effect as the "< 0" tests above:
			// entries whose FourthSetDigitCode result is found in 方位 are removed.
			if (方位.Length > 1) { 方位 = StringTable.GetPhrase(2542) + 方位 + StringTable.GetPhrase(2542); zz = ""; string[] aa = all.Split(','); for (int i = 0; i < aa.Length - 1; i++) { string c1 = aa[i].ToString(); string c2 = ""; for (int j = 0; j < c1.Length; j++) { c2 = c2 + AppHelper.FourthSetDigitCode(c1[j].ToString()); } if (方位.IndexOf(StringTable.GetPhrase(2542) + c2 + StringTable.GetPhrase(2542)) > -1) { } else { zz = zz + aa[i] + StringTable.GetPhrase(2542); } } all = zz; }

			// 大小 starts empty, so the `!= ""` check below is true only when at least one Tenth box
			// is ticked. Options 11 to 19 reuse some phrase ids from the First group (41628,
			// 41588, 41638).
			string 大小 = "";
			if (TenthSetOption1.Checked)
				大小 = 大小 + StringTable.GetPhrase(41328);
			if (TenthSetOption2.Checked)
				大小 = 大小 + StringTable.GetPhrase(41336);
			if (TenthSetOption3.Checked)
				大小 = 大小 + StringTable.GetPhrase(41344);
			if (TenthSetOption4.Checked)
				大小 = 大小 + StringTable.GetPhrase(41352);
			if (TenthSetOption5.Checked)
				大小 = 大小 + StringTable.GetPhrase(41360);
			if (TenthSetOption6.Checked)
				大小 = 大小 + StringTable.GetPhrase(41368);
			if (TenthSetOption7.Checked)
				大小 = 大小 + StringTable.GetPhrase(41376);
			if (TenthSetOption8.Checked)
				大小 = 大小 + StringTable.GetPhrase(41384);
			if (TenthSetOption9.Checked)
				大小 = 大小 + StringTable.GetPhrase(41392);
			if (TenthSetOption10.Checked)
				大小 = 大小 + StringTable.GetPhrase(41400);
			if (TenthSetOption11.Checked)
				大小 = 大小 + StringTable.GetPhrase(41628);
			if (TenthSetOption12.Checked)
				大小 = 大小 + StringTable.GetPhrase(41588);
			if (TenthSetOption13.Checked)
				大小 = 大小 + StringTable.GetPhrase(41638);
			if (TenthSetOption14.Checked)
				大小 = 大小 + StringTable.GetPhrase(41668);
			if (TenthSetOption15.Checked)
				大小 = 大小 + StringTable.GetPhrase(41678);
			if (TenthSetOption16.Checked)
				大小 = 大小 + StringTable.GetPhrase(41688);
			if (TenthSetOption17.Checked)
				大小 = 大小 + StringTable.GetPhrase(41698);
			if (TenthSetOption18.Checked)
				大小 = 大小 + StringTable.GetPhrase(41708);
			if (TenthSetOption19.Checked)
				大小 = 大小 + StringTable.GetPhrase(41718);
			if (大小 != "")
			{
				zz = "";
				string[] aa = all.Split(',');
				for (int i = 0; i < aa.Length - 1; i++)
				{
					string c1 = aa[i].ToString(); string c2 = AppHelper.GetDigitSum(c1).ToString();
					// 大小 is wrapped here on each test instead of once beforehand; an entry is
					// dropped when its GetDigitSum value is found in it.
					if ((StringTable.GetPhrase(2542) + 大小 + StringTable.GetPhrase(2542)).IndexOf(StringTable.GetPhrase(2542) + c2 + StringTable.GetPhrase(2542)) < 0)
					{
						zz = zz + aa[i] + StringTable.GetPhrase(2542);
					}
				}
				all = zz;
			}

			// An entry is dropped only when both of its digits still occur in gb. Ticking a Ninth
			// box removes digits from gb and so spares more entries. If gb becomes empty, the pass
			// is skipped.
			if (gb.Length > 0) { zz = ""; string[] aa = all.Split(','); for (int i = 0; i < aa.Length - 1; i++) { if (gb.IndexOf(aa[i][0].ToString()) > -1 && gb.IndexOf(aa[i][1].ToString()) > -1) { } else { zz = zz + aa[i] + StringTable.GetPhrase(2542); } } all = zz; }

			// This pass runs only if a box was ticked. Unlike the earlier passes, it keeps just
			// the entries whose EleventhSetCode is found in 单双.
			string 单双 = StringTable.GetPhrase(2542);
			if (EleventhSetOption1.Checked) { 单双 = 单双 + StringTable.GetPhrase(41728); }
			if (EleventhSetOption2.Checked) { 单双 = 单双 + StringTable.GetPhrase(41738); }
			if (单双 != StringTable.GetPhrase(2542)) { zz = ""; string[] aa = all.Split(','); for (int i = 0; i < aa.Length - 1; i++) { string c1 = AppHelper.EleventhSetCode(aa[i].ToString()); if (单双.IndexOf(c1) > -1) { zz = zz + aa[i] + StringTable.GetPhrase(2542); } } all = zz; }

			// Skipped when both Twelfth boxes are ticked. Otherwise an entry whose category value
			// is 1 or 2 survives only if the matching box is ticked, and entries with any other
			// value are always kept.
			if (!TwelfthSetOption1.Checked || !TwelfthSetOption2.Checked)
			{
				zz = "";
				string[] aa = all.Split(',');
				for (int i = 0; i < aa.Length - 1; i++)
				{
					// The category text is parsed with int.Parse. If it is not an integer, a
					// FormatException ends the handler before the outputs are written.
					int c1 = int.Parse(AppHelper.NumberCategory(AppHelper.ConvertNumber(AppHelper.PrepareNumber(aa[i].ToString())))) + 1;
					if ((c1 == 1 && !(TwelfthSetOption1.Checked)) || (c1 == 2 && !(TwelfthSetOption2.Checked)))
					{
					}
					else
					{
						zz = zz + aa[i] + StringTable.GetPhrase(2542);
					}
				}
				all = zz;
			}

			int i1 = 0;
			// The count is the number of pieces after trimming 结果 and splitting on a single space.
			// An empty or blank result gives zero.
			结果 = all.Replace(StringTable.GetPhrase(2542), StringTable.GetPhrase(2330)); if (结果.Trim().Length > 0) { i1 = (结果.Trim().Split(' ').Length); }
			secondCountLabel.Text = (StringTable.GetPhrase(41748) + i1.ToString() + StringTable.GetPhrase(15802));
			secondCopyBox.Text = 结果;
		}
		/// <summary>
		/// Ticks the five Set1 boxes. The filter handler above does not read these boxes.
		/// </summary>
		void CheckDefaultOptions(Object sender, EventArgs e)
		{
			Set1Option1CheckBox.Checked = true;
			Set1Option2CheckBox.Checked = true;
			Set1Option3CheckBox.Checked = true;
			Set1Option4CheckBox.Checked = true;
			Set1Option5CheckBox.Checked = true;
		}
	}
}
