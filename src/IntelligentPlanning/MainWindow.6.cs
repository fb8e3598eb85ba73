/*
 * Builds a list of three-digit numbers from the form's check boxes when the generate button is
 * clicked. All 1000 numbers from 000 to 999 go into a pool string, with a separator phrase after
 * each one. Each group of boxes then builds a list of values. Each non-empty list drives one pass
 * that rebuilds the pool without the numbers whose derived value appears in that list. The passes
 * run in a fixed order, and each reads the pool the previous pass left. The numbers that survive
 * go through a final group-key and group-type check, and the kept ones fill the output box, with
 * their count shown in a label.
 */
using System;
using System.Management;
using Microsoft.Win32;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using Scheduling;
using ConstantPool;

namespace IntelligentPlanning
{
public partial class MainWindow : System.Windows.Forms.Form
{
    /// <summary>
    /// Apart from CheckAccess, the handler reads check box states and writes only resultCountLabel
    /// and firstCopyBox. It derives each number's value through AppHelper and
    /// LotteryTools.PredictionHelper.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnGenerateClicked(object sender, System.EventArgs e)
    {
    // The handler stops before doing any work when CheckAccess, called with true, returns false,
    // so both output controls keep their previous text.
    if (!CheckAccess(true)) return;
    // Used as scratch space for each number's derived value inside the filter passes, then reset
    // and reused to build the final joined output.
    string result = "";
    // Every entry is followed by the separator phrase, the last one included. The passes split on
    // a comma, which leaves a trailing empty element that their loops skip. This works only while
    // that phrase is a comma.
    string pool = "";
    //生成零至千以内的三位数字
    for (int i = 0; i < 1000; i++) {
        // Padding makes every entry exactly three characters, so the passes can index positions 0,
        // 1 and 2 without a length check. For example, i = 7 gives 007 and i = 42 gives 042.
        string s = i.ToString().PadLeft(3,'0');
        pool += s + StringTable.GetPhrase(2542);
    }
    // Collects values from the 28 Set8 boxes for the digit-sum pass. It starts empty and gets
    // separators around it only at the moment of comparison in that pass.
    string myyz = "";
    if(Set8Option1CheckBox.Checked){
        myyz += StringTable.GetPhrase(41328);
    }
    if(Set8Option2CheckBox.Checked){
        myyz += StringTable.GetPhrase(41336);
    }
    if(Set8Option3CheckBox.Checked){
        myyz += StringTable.GetPhrase(41344);
    }
    if(Set8Option4CheckBox.Checked){
        myyz += StringTable.GetPhrase(41352);
    }
    if(Set8Option5CheckBox.Checked){
        myyz += StringTable.GetPhrase(41360);
    }
    if(Set8Option6CheckBox.Checked){
        myyz += StringTable.GetPhrase(41368);
    }
    if(Set8Option7CheckBox.Checked){
        myyz += StringTable.GetPhrase(41376);
    }
    if(Set8Option8CheckBox.Checked){
        myyz += StringTable.GetPhrase(41384);
    }
    if(Set8Option9CheckBox.Checked){
        myyz += StringTable.GetPhrase(41392);
    }
    if(Set8Option10CheckBox.Checked){
        myyz += StringTable.GetPhrase(41400);
    }
    if(Set8Option11CheckBox.Checked){
        myyz += StringTable.GetPhrase(41628);
    }
    if(Set8Option12CheckBox.Checked){
        myyz += StringTable.GetPhrase(41588);
    }
    if(Set8Option13CheckBox.Checked){
        myyz += StringTable.GetPhrase(41638);
    }
    if(Set8Option14CheckBox.Checked){
        myyz += StringTable.GetPhrase(41668);
    }
    if(Set8Option15CheckBox.Checked){
        myyz += StringTable.GetPhrase(41678);
    }
    if(Set8Option16CheckBox.Checked){
        myyz += StringTable.GetPhrase(41688);
    }
    if(Set8Option17CheckBox.Checked){
        myyz += StringTable.GetPhrase(41698);
    }
    if(Set8Option18CheckBox.Checked){
        myyz += StringTable.GetPhrase(41708);
    }
    if(Set8Option19CheckBox.Checked){
        myyz += StringTable.GetPhrase(41718);
    }
    if(Set8Option20CheckBox.Checked){
        myyz += StringTable.GetPhrase(41768);
    }
    if(Set8Option21CheckBox.Checked){
        myyz += StringTable.GetPhrase(41648);
    }
    if(Set8Option22CheckBox.Checked){
        myyz += StringTable.GetPhrase(41658);
    }
    if(Set8Option23CheckBox.Checked){
        myyz += StringTable.GetPhrase(41598);
    }

    if(Set8Option24CheckBox.Checked){
        myyz += StringTable.GetPhrase(41778);
    }
    if(Set8Option25CheckBox.Checked){
        myyz += StringTable.GetPhrase(41788);
    }
    if(Set8Option26CheckBox.Checked){
        myyz += StringTable.GetPhrase(41798);
    }
    if(Set8Option27CheckBox.Checked){
        myyz += StringTable.GetPhrase(41808);
    }
    if(Set8Option28CheckBox.Checked){
        myyz += StringTable.GetPhrase(41818);
    }

    // Collects values from the ten Set7 boxes for the sum-tail pass. It starts with the separator
    // phrase, so each appended value can be matched with a separator before it. With no box
    // checked it keeps its starting length.
    string myyw = StringTable.GetPhrase(2542);
    if(Set7Option1CheckBox.Checked){
        myyw += StringTable.GetPhrase(41328);
    }
    if(Set7Option2CheckBox.Checked){
        myyw += StringTable.GetPhrase(41336);
    }
    if(Set7Option3CheckBox.Checked){
        myyw += StringTable.GetPhrase(41344);
    }
    if(Set7Option4CheckBox.Checked){
        myyw += StringTable.GetPhrase(41352);
    }
    if(Set7Option5CheckBox.Checked){
        myyw += StringTable.GetPhrase(41360);
    }
    if(Set7Option6CheckBox.Checked){
        myyw += StringTable.GetPhrase(41368);
    }
    if(Set7Option7CheckBox.Checked){
        myyw += StringTable.GetPhrase(41376);
    }
    if(Set7Option8CheckBox.Checked){
        myyw += StringTable.GetPhrase(41384);
    }
    if(Set7Option9CheckBox.Checked){
        myyw += StringTable.GetPhrase(41392);
    }
    if(Set7Option10CheckBox.Checked){
        myyw += StringTable.GetPhrase(41400);
    }
    // The same scheme for the span pass, fed by the ten Set6 boxes and using the same phrases as
    // the Set7 group.
    string myyy = StringTable.GetPhrase(2542);
    if(Set6Option1CheckBox.Checked){
        myyy += StringTable.GetPhrase(41328);
    }
    if(Set6Option2CheckBox.Checked){
        myyy += StringTable.GetPhrase(41336);
    }
    if(Set6Option3CheckBox.Checked){
        myyy += StringTable.GetPhrase(41344);
    }
    if(Set6Option4CheckBox.Checked){
        myyy += StringTable.GetPhrase(41352);
    }
    if(Set6Option5CheckBox.Checked){
        myyy += StringTable.GetPhrase(41360);
    }
    if(Set6Option6CheckBox.Checked){
        myyy += StringTable.GetPhrase(41368);
    }
    if(Set6Option7CheckBox.Checked){
        myyy += StringTable.GetPhrase(41376);
    }
    if(Set6Option8CheckBox.Checked){
        myyy += StringTable.GetPhrase(41384);
    }
    if(Set6Option9CheckBox.Checked){
        myyy += StringTable.GetPhrase(41392);
    }
    if(Set6Option10CheckBox.Checked){
        myyy += StringTable.GetPhrase(41400);
    }
    // The hundreds-digit list, fed by the ten Set9 boxes.
    string myya = StringTable.GetPhrase(2542);
    if(Set9Option1CheckBox.Checked){
        myya += StringTable.GetPhrase(41328);
    }
    if(Set9Option2CheckBox.Checked){
        myya += StringTable.GetPhrase(41336);
    }
    if(Set9Option3CheckBox.Checked){
        myya += StringTable.GetPhrase(41344);
    }
    if(Set9Option4CheckBox.Checked){
        myya += StringTable.GetPhrase(41352);
    }
    if(Set9Option5CheckBox.Checked){
        myya += StringTable.GetPhrase(41360);
    }
    if(Set9Option6CheckBox.Checked){
        myya += StringTable.GetPhrase(41368);
    }
    if(Set9Option7CheckBox.Checked){
        myya += StringTable.GetPhrase(41376);
    }
    if(Set9Option8CheckBox.Checked){
        myya += StringTable.GetPhrase(41384);
    }
    if(Set9Option9CheckBox.Checked){
        myya += StringTable.GetPhrase(41392);
    }
    if(Set9Option10CheckBox.Checked){
        myya += StringTable.GetPhrase(41400);
    }
    // The tens-digit list, fed by the ten Set10 boxes.
    string myys = StringTable.GetPhrase(2542);
    if(Set10Option1CheckBox.Checked){
        myys += StringTable.GetPhrase(41328);
    }
    if(Set10Option2CheckBox.Checked){
        myys += StringTable.GetPhrase(41336);
    }
    if(Set10Option3CheckBox.Checked){
        myys += StringTable.GetPhrase(41344);
    }
    if(Set10Option4CheckBox.Checked){
        myys += StringTable.GetPhrase(41352);
    }
    if(Set10Option5CheckBox.Checked){
        myys += StringTable.GetPhrase(41360);
    }
    if(Set10Option6CheckBox.Checked){
        myys += StringTable.GetPhrase(41368);
    }
    if(Set10Option7CheckBox.Checked){
        myys += StringTable.GetPhrase(41376);
    }
    if(Set10Option8CheckBox.Checked){
        myys += StringTable.GetPhrase(41384);
    }
    if(Set10Option9CheckBox.Checked){
        myys += StringTable.GetPhrase(41392);
    }
    if(Set10Option10CheckBox.Checked){
        myys += StringTable.GetPhrase(41400);
    }
    // The units-digit list, fed by the ten Set11 boxes.
    string myyx = StringTable.GetPhrase(2542);
    if(Set11Option1CheckBox.Checked){
        myyx += StringTable.GetPhrase(41328);
    }
    if(Set11Option2CheckBox.Checked){
        myyx += StringTable.GetPhrase(41336);
    }
    if(Set11Option3CheckBox.Checked){
        myyx += StringTable.GetPhrase(41344);
    }
    if(Set11Option4CheckBox.Checked){
        myyx += StringTable.GetPhrase(41352);
    }
    if(Set11Option5CheckBox.Checked){
        myyx += StringTable.GetPhrase(41360);
    }
    if(Set11Option6CheckBox.Checked){
        myyx += StringTable.GetPhrase(41368);
    }
    if(Set11Option7CheckBox.Checked){
        myyx += StringTable.GetPhrase(41376);
    }
    if(Set11Option8CheckBox.Checked){
        myyx += StringTable.GetPhrase(41384);
    }
    if(Set11Option9CheckBox.Checked){
        myyx += StringTable.GetPhrase(41392);
    }
    if(Set11Option10CheckBox.Checked){
        myyx += StringTable.GetPhrase(41400);
    }
    // The road-code list, fed by the 27 Set12 boxes. Like the digit-sum list it starts empty, and
    // it is wrapped in separators only when its pass runs.
    string myyv = "";
    if(Set12Option1CheckBox.Checked){
        myyv += StringTable.GetPhrase(41828);
    }
    if(Set12Option2CheckBox.Checked){
        myyv += StringTable.GetPhrase(41840);
    }
    if(Set12Option3CheckBox.Checked){
        myyv += StringTable.GetPhrase(41852);
    }
    if(Set12Option4CheckBox.Checked){
        myyv += StringTable.GetPhrase(41864);
    }
    if(Set12Option5CheckBox.Checked){
        myyv += StringTable.GetPhrase(41876);
    }
    if(Set12Option6CheckBox.Checked){
        myyv += StringTable.GetPhrase(41888);
    }
    if(Set12Option7CheckBox.Checked){
        myyv += StringTable.GetPhrase(41900);
    }
    if(Set12Option8CheckBox.Checked){
        myyv += StringTable.GetPhrase(41912);
    }
    if(Set12Option9CheckBox.Checked){
        myyv += StringTable.GetPhrase(41924);
    }
    if(Set12Option10CheckBox.Checked){
        myyv += StringTable.GetPhrase(41936);
    }
    if(Set12Option11CheckBox.Checked){
        myyv += StringTable.GetPhrase(41948);
    }
    if(Set12Option12CheckBox.Checked){
        myyv += StringTable.GetPhrase(41960);
    }
    if(Set12Option13CheckBox.Checked){
        myyv += StringTable.GetPhrase(41972);
    }
    if(Set12Option14CheckBox.Checked){
        myyv += StringTable.GetPhrase(41984);
    }
    if(Set12Option15CheckBox.Checked){
        myyv += StringTable.GetPhrase(41996);
    }
    if(Set12Option16CheckBox.Checked){
        myyv += StringTable.GetPhrase(42008);
    }
    if(Set12Option17CheckBox.Checked){
        myyv += StringTable.GetPhrase(42020);
    }
    if(Set12Option18CheckBox.Checked){
        myyv += StringTable.GetPhrase(42032);
    }
    if(Set12Option19CheckBox.Checked){
        myyv += StringTable.GetPhrase(42044);
    }
    if(Set12Option20CheckBox.Checked){
        myyv += StringTable.GetPhrase(42056);
    }
    if(Set12Option21CheckBox.Checked){
        myyv += StringTable.GetPhrase(42068);
    }
    if(Set12Option22CheckBox.Checked){
        myyv += StringTable.GetPhrase(42080);
    }
    if(Set12Option23CheckBox.Checked){
        myyv += StringTable.GetPhrase(42092);
    }
    if(Set12Option24CheckBox.Checked){
        myyv += StringTable.GetPhrase(42104);
    }
    if(Set12Option25CheckBox.Checked){
        myyv += StringTable.GetPhrase(42116);
    }
    if(Set12Option26CheckBox.Checked){
        myyv += StringTable.GetPhrase(42128);
    }
    if(Set12Option27CheckBox.Checked){
        myyv += StringTable.GetPhrase(42140);
    }
    // Unlike the other groups, this list works by removal. It starts from a fixed phrase, and each
    // checked Set2 box deletes its own phrase from it. A later pass drops numbers built only from
    // characters that remain.
    string myyu = StringTable.GetPhrase(26148);
    if(Set2Option1CheckBox.Checked){
        // Replace removes every occurrence of the phrase, not just the first one.
        myyu = myyu.Replace(StringTable.GetPhrase(3846),"");
    }
    if(Set2Option2CheckBox.Checked){
        myyu = myyu.Replace(StringTable.GetPhrase(4796),"");
    }
    if(Set2Option3CheckBox.Checked){
        myyu = myyu.Replace(StringTable.GetPhrase(13186),"");
    }
    if(Set2Option4CheckBox.Checked){
        myyu = myyu.Replace(StringTable.GetPhrase(8968),"");
    }
    if(Set2Option5CheckBox.Checked){
        myyu = myyu.Replace(StringTable.GetPhrase(13192),"");
    }
    if(Set2Option6CheckBox.Checked){

        myyu = myyu.Replace(StringTable.GetPhrase(14198),"");
    }
    if(Set2Option7CheckBox.Checked){
        myyu = myyu.Replace(StringTable.GetPhrase(14204),"");
    }
    if(Set2Option8CheckBox.Checked){
        myyu = myyu.Replace(StringTable.GetPhrase(14210),"");
    }
    if(Set2Option9CheckBox.Checked){
        myyu = myyu.Replace(StringTable.GetPhrase(14216),"");
    }
    if(Set2Option10CheckBox.Checked){
        myyu = myyu.Replace(StringTable.GetPhrase(14222),"");
    }

    // The size-pattern list, fed by the eight Set5 boxes. Option5 is tested second, but the passes
    // only test membership, so the order of appends has no effect on which numbers are dropped.
    string myyr = StringTable.GetPhrase(2542);
    if(Set5Option1CheckBox.Checked){
        myyr += StringTable.GetPhrase(42152);
    }
    if(Set5Option5CheckBox.Checked){
        myyr += StringTable.GetPhrase(42164);
    }
    if(Set5Option2CheckBox.Checked){
        myyr += StringTable.GetPhrase(42176);
    }
    if(Set5Option3CheckBox.Checked){
        myyr += StringTable.GetPhrase(42188);
    }
    if(Set5Option4CheckBox.Checked){
        myyr += StringTable.GetPhrase(42200);
    }
    if(Set5Option6CheckBox.Checked){
        myyr += StringTable.GetPhrase(42212);
    }
    if(Set5Option7CheckBox.Checked){
        myyr += StringTable.GetPhrase(42224);
    }
    if(Set5Option8CheckBox.Checked){
        myyr += StringTable.GetPhrase(42236);
    }


    // The parity-pattern list, fed by the Set3 boxes, appended in the same mixed order as the Set5
    // group.
    string myyq = StringTable.GetPhrase(2542);
    if(Set3Option1CheckBox.Checked){
        myyq += StringTable.GetPhrase(42248);
    }
    if(Set3Option5CheckBox.Checked){
        myyq += StringTable.GetPhrase(42260);
    }
    if(Set3Option2CheckBox.Checked){
        myyq += StringTable.GetPhrase(42272);
    }
    if(Set3Option3CheckBox.Checked){
        myyq += StringTable.GetPhrase(42284);
    }
    if(Set3Option4CheckBox.Checked){
        myyq += StringTable.GetPhrase(42296);
    }
    if(Set3Option6CheckBox.Checked){
        myyq += StringTable.GetPhrase(42308);
    }
    if(Set3Option7CheckBox.Checked){
        myyq += StringTable.GetPhrase(42320);
    }
    if(Set3Option8CheckBox.Checked){
        myyq += StringTable.GetPhrase(42332);
    }

    // The prime-pattern list, fed by the eight Set4 boxes.
    string myyp = StringTable.GetPhrase(2542);
    if(Set4Option1CheckBox.Checked){
        myyp += StringTable.GetPhrase(42344);
    }
    if(Set4Option2CheckBox.Checked){
        myyp += StringTable.GetPhrase(42356);
    }
    if(Set4Option3CheckBox.Checked){
        myyp += StringTable.GetPhrase(42368);
    }
    if(Set4Option4CheckBox.Checked){
        myyp += StringTable.GetPhrase(42380);
    }
    if(Set4Option5CheckBox.Checked){
        myyp += StringTable.GetPhrase(42392);
    }
    if(Set4Option6CheckBox.Checked){
        myyp += StringTable.GetPhrase(42404);
    }
    if(Set4Option7CheckBox.Checked){
        myyp += StringTable.GetPhrase(42416);
    }
    if(Set4Option8CheckBox.Checked){
        myyp += StringTable.GetPhrase(42428);
    }

    // The hundreds-digit pass runs only when the list is longer than one character, which the code
    // takes to mean something was appended after the leading separator. With no box checked, every
    // number stays.
    if(myya.Length > 1){
        string kept = "";
        // Splitting the pool gives one empty element after the last separator, and the loop bound
        // of Length - 1 leaves it out.
        string[] items = pool.Split(new char[]{','});
        for(int k = 0; k < items.Length - 1; k++){
            string digit = items[k][0].ToString();
            // A number is dropped when its digit, wrapped in separators, is found in the list. The
            // wrapping keeps a one-character value from matching inside a longer entry. For
            // example, if the list holds the value 0, then 075 has hundreds digit 0, matches, and
            // is left out of kept.
            if(myya.IndexOf(StringTable.GetPhrase(2542)+digit+StringTable.GetPhrase(2542)) < 0){
                kept = kept + items[k] + StringTable.GetPhrase(2542);
            }
        }
        // The rebuilt pool keeps the same separator-terminated form, so the next pass can split it
        // the same way.
        pool = kept;
    }
    if(myys.Length > 1){
        string kept = "";
        string[] items = pool.Split(new char[]{','});
        for(int k = 0; k < items.Length - 1; k++){
            // The same exclusion pass, applied to the tens digit at index 1.
            string digit = items[k][1].ToString();
            if(myys.IndexOf(StringTable.GetPhrase(2542)+digit+StringTable.GetPhrase(2542)) < 0){
                kept = kept + items[k] + StringTable.GetPhrase(2542);
            }
        }
        pool = kept;
    }
    if(myyx.Length > 1){
        string kept = "";
        string[] items = pool.Split(new char[]{','});
        for(int k = 0; k < items.Length - 1; k++){
            // The same exclusion pass, applied to the units digit at index 2.
            string digit = items[k][2].ToString();
            if(myyx.IndexOf(StringTable.GetPhrase(2542)+digit+StringTable.GetPhrase(2542)) < 0){
                kept = kept + items[k] + StringTable.GetPhrase(2542);
            }
        }
        pool = kept;
    }

    // Road pass. Each digit of the number is mapped through AppHelper.GetRoadDigit, and the
    // concatenated code is looked up in the Set12 list.
    if(myyv.Length > 1){
        // This list started empty, so separators are added at both ends here. Without them, the
        // first and last values could not match the wrapped lookup.
        myyv = StringTable.GetPhrase(2542) + myyv + StringTable.GetPhrase(2542);
        string kept = "";
        string[] items = pool.Split(new char[]{','});
        for(int k = 0; k < items.Length - 1; k++){
            string item = items[k];
            result = "";
            for(int h=0;h<item.Length;h++){
                result += AppHelper.GetRoadDigit(item[h].ToString());
            }

            // The number survives only when its concatenated code is absent from the list, the
            // same exclude-on-match rule the digit passes use.
            if(myyv.IndexOf(StringTable.GetPhrase(2542)+result+StringTable.GetPhrase(2542))<0)kept += item + StringTable.GetPhrase(2542);
        }
        pool = kept;
    }

    if(myyy.Length > 1){
        string kept = "";
        string[] items = pool.Split(new char[]{','});
        for(int k = 0; k < items.Length - 1; k++){
            string item = items[k];
            // The span value is GetMaxDigit minus GetMinDigit for the number, converted to text
            // for the lookup.
            result = (AppHelper.GetMaxDigit(item) - AppHelper.GetMinDigit(item)).ToString();
            if(myyy.IndexOf(StringTable.GetPhrase(2542)+result+StringTable.GetPhrase(2542))<0)kept += item + StringTable.GetPhrase(2542);
        }
        pool = kept;
    }

    if(myyw.Length > 1){
        string kept = "";
        string[] items = pool.Split(new char[]{','});
        for(int k = 0; k < items.Length - 1; k++){
            string item = items[k];
            // The value looked up here is what AppHelper.GetSumTail returns for the number.
            result = AppHelper.GetSumTail(item).ToString();
            if(myyw.IndexOf(StringTable.GetPhrase(2542)+result+StringTable.GetPhrase(2542))<0)kept += item + StringTable.GetPhrase(2542);
        }
        pool = kept;
    }

    if(myyr.Length > 1){
        // This list already begins with a separator, and another is added at each end, so it may
        // start with two separators. The lookup needs only one on each side of the code.
        myyr = StringTable.GetPhrase(2542) + myyr + StringTable.GetPhrase(2542);
        string kept = "";
        string[] items = pool.Split(new char[]{','});
        for(int k = 0; k < items.Length - 1; k++){
            string item = items[k];
            result = "";
            for(int h=0;h<item.Length;h++){
                // Each digit is mapped through GetSizeDigit and the codes are concatenated in
                // digit order, so the resulting pattern depends on digit position.
                result += AppHelper.GetSizeDigit(item[h].ToString());
            }
            if(myyr.IndexOf(StringTable.GetPhrase(2542)+result+StringTable.GetPhrase(2542))<0)kept += item + StringTable.GetPhrase(2542);
        }
        pool = kept;
    }

    if(myyq.Length > 1){
        string kept = "";
        string[] items = pool.Split(new char[]{','});
        for(int k = 0; k < items.Length - 1; k++){
            string item = items[k];
            result = "";
            for(int h=0;h<item.Length;h++){
                // Each digit is mapped through GetParityDigit, in digit order, and the same
                // exclude-on-match rule applies.
                result += AppHelper.GetParityDigit(item[h].ToString());
            }
            if(myyq.IndexOf(StringTable.GetPhrase(2542)+result+StringTable.GetPhrase(2542))<0)kept += item + StringTable.GetPhrase(2542);
        }
        pool = kept;
    }

    if(myyp.Length > 1){
        // The prime list is wrapped at both ends, as the size list is.
        myyp = StringTable.GetPhrase(2542) + myyp + StringTable.GetPhrase(2542);
        string kept = "";
        string[] items = pool.Split(new char[]{','});
        for(int k = 0; k < items.Length - 1; k++){
            string item = items[k];
            result = "";
            for(int h=0;h<item.Length;h++){
                // Each digit is mapped through GetPrimeDigit and the codes are concatenated in
                // digit order.
                result += AppHelper.GetPrimeDigit(item[h].ToString());
            }
            if(myyp.IndexOf(StringTable.GetPhrase(2542)+result+StringTable.GetPhrase(2542))<0)kept += item + StringTable.GetPhrase(2542);
        }
        pool = kept;
    }

    // This list has no leading separator, so the pass tests it against the empty string instead of
    // a length of one.
    if(myyz != ""){
        string kept = "";
        string[] items = pool.Split(new char[]{','});
        for(int k = 0; k < items.Length - 1; k++){
            string item = items[k];
            result = AppHelper.GetDigitSum(item).ToString();
            // The list is wrapped in separators only inside this lookup and is itself left
            // unchanged. The number is dropped when its GetDigitSum value is found.
            if(((StringTable.GetPhrase(2542)+myyz+StringTable.GetPhrase(2542))).IndexOf(StringTable.GetPhrase(2542)+result+StringTable.GetPhrase(2542))<0)kept += item + StringTable.GetPhrase(2542);
        }
        pool = kept;
    }

    // The pass runs while anything remains of the fixed phrase. If every character has been
    // removed, it is skipped and all numbers stay.
    if(myyu.Length > 0){
        string kept = "";
        string[] items = pool.Split(new char[]{','});
        for(int k = 0; k < items.Length - 1; k++){
            string item = items[k];
            // The empty branch drops a number whose three digits all occur somewhere in the
            // remaining string. A number with at least one digit not found there is kept. Matching
            // here is on single characters anywhere in the string, with no separators.
            if(myyu.IndexOf(item[0].ToString())>-1 && myyu.IndexOf(item[1].ToString())>-1 && myyu.IndexOf(item[2].ToString())>-1){}else{kept += item + StringTable.GetPhrase(2542);}
        }
        pool = kept;
    }

    // The list of allowed group keys: a fixed phrase, plus one phrase for each of Set1Option2 and
    // Set1Option1 that is checked.
    string myyo = StringTable.GetPhrase(42440);
    if(Set1Option2CheckBox.Checked){
        myyo += StringTable.GetPhrase(42452);
    }
    if(Set1Option1CheckBox.Checked){
        myyo += StringTable.GetPhrase(42462);
    }
    //以下为验证
    result = "";
    // result was cleared just above, so from here it collects only the numbers that pass the final
    // checks.
    string[] candidates = pool.Split(new char[]{','});
    for(int k = 0; k < candidates.Length - 1; k++){
        string number = candidates[k];
        // A number goes on only if its group key, wrapped in separators, appears in the allowed
        // list.
        string groupKey = AppHelper.GetGroupKey(number);
        if(myyo.IndexOf(StringTable.GetPhrase(2542)+groupKey+StringTable.GetPhrase(2542)) > -1){
        // The group type comes from the number after it passes through SortDigits and then
        // RemoveDuplicateChars.
        int groupType = AppHelper.GetGroupType(LotteryTools.PredictionHelper.RemoveDuplicateChars(LotteryTools.PredictionHelper.SortDigits(number)));
        // Types 1, 2 and 3 are each kept only when their own box is checked: Set1Option5,
        // Set1Option4 and Set1Option3 in that order. Any other type value passes this test.
        if(!((groupType == 1 && !Set1Option5CheckBox.Checked)||(groupType == 2 && !Set1Option4CheckBox.Checked)||(groupType == 3 && !Set1Option3CheckBox.Checked))){
        // The joiner phrase goes only between numbers, so the output has no joiner at either end.
        if(result != "")result += StringTable.GetPhrase(2330);
        result += number;
        }}
    }
    int num = 0;
    // The count splits the trimmed output on a space, so it equals the number of results only
    // while the joiner phrase is a single space. A lone result such as 075 has length 3 and counts
    // as 1, and an empty result leaves the count at 0.
    if(result.Trim().Length > 2){num = result.Trim().Split(new char[]{' '}).Length;}
    // The label text is a prefix phrase, then the count, then a suffix phrase.
    resultCountLabel.Text = StringTable.GetPhrase(41748)+num.ToString()+StringTable.GetPhrase(15802);
    // The output box receives the joined numbers, or an empty string when nothing survived.
    firstCopyBox.Text = result;
    }
}
}
