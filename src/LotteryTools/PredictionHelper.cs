/*
 * Turns scraped result text into shared DataTables of five-digit draws, tests whether a draw
 * satisfies a wager rule, and derives candidate number lists and digit rankings, along with small
 * string, hash and log helpers. BuildResultTable and ParseResultTable read page text and look up
 * its newest issue in a table of AppLogging.RuntimeLog.LogDataSet. They rebuild that table only
 * when the issue is not stored yet. The Get*SortedTable methods then hand out sorted copies that
 * GetPredictionResult and BuildDigitString read, and RankDigitFrequency ranks the digits
 * BuildDigitString collects. Every separator, pattern, table name and play name comes from
 * ConstantPool.StringTable.GetPhrase, and most failures are logged through LogMessage and
 * swallowed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Security.Cryptography;
using System.Runtime.CompilerServices;
namespace LotteryTools
{
    /// <summary>
    /// All members are static, so every caller shares the same fields and, through
    /// AppLogging.RuntimeLog.LogDataSet, the same tables. Clearing and refilling a table in one
    /// method changes what the other methods read afterwards.
    /// </summary>
    class PredictionHelper
    {
        /// <summary>
        /// One RuntimeLog instance, created when the class is first used and shared by every
        /// caller.
        /// </summary>
        public static AppLogging.RuntimeLog Store = new AppLogging.RuntimeLog();
        /// <summary>
        /// Captured once when the class is first used; WriteLogFile appends the folder name it is
        /// given straight onto this path.
        /// </summary>
        static string baseDirectory = AppDomain.CurrentDomain.BaseDirectory;
        /// <summary>
        /// Rewrites an issue code by inserting GetPhrase(248) before its last three characters and
        /// then prefixing GetPhrase(2522). If the first four characters of that rewrite equal
        /// GetPhrase(2530), the input is returned unchanged instead. For a seven-character code the
        /// insertion happens once four characters have been copied, so the last three follow the
        /// inserted phrase.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string NormalizeCode(string b)
        {
            string result = "";
            for (int i = 0; i < b.Length; i++)
            {
                // Before each character is copied, the partial result is compared with all but the
                // last three characters of b; this first holds when i reaches b.Length - 3. b must
                // be at least three characters long, or Substring gets a negative length and
                // throws.
                if (result == b.Substring(0, b.Length - 3))
                    result += ConstantPool.StringTable.GetPhrase(248);
                result = result + b[i];
            }
            // The prefix is added only after the loop, so it never takes part in the comparison
            // above.
            result = ConstantPool.StringTable.GetPhrase(2522) + result;
            if (result.Substring(0, 4) == ConstantPool.StringTable.GetPhrase(2530))
            {
                result = b;
            }
            return result;
        }
        /// <summary>
        /// Places GetPhrase(2542) after every character of b, then cuts one character off the end,
        /// which removes the final separator when that phrase is one character long. An empty b
        /// leaves the result empty, and Substring(0, -1) then throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string JoinWithSeparator(string b)
        {
            string result = "";
            for (int i = 0; i < b.Length; i++)
            {
                result = result + b[i] + ConstantPool.StringTable.GetPhrase(2542);
            }
            return result.Substring(0, result.Length - 1);
        }
        /// <summary>
        /// Builds the reverse of b by walking from the last index down to 0; an empty string gives
        /// an empty result. ReverseStringOrder produces the same output.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ReverseText(string b)
        {
            string result = "";
            for (int i = (b.Length - 1); i > -1; i--)
            {
                result = result + b[i];
            }
            return result;
        }
        /// <summary>
        /// Parses every character as a digit, sorts the digits ascending and rebuilds the string,
        /// so "531" becomes "135". MatchesWager uses it to compare digit groups without regard to
        /// their order. A character that is not a digit makes int.Parse throw FormatException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string SortDigits(string b)
        {
            string result = "";
            List<int> l = new List<int>();
            for (int i = 0; i < b.Length; i++)
            {
                l.Add(int.Parse(b[i].ToString()));
            }
            l.Sort();
            for (int i = 0; i < l.Count; i++)
            {
                result += l[i].ToString();
            }
            return result;
        }
        /// <summary>
        /// Looks only at the first three characters and returns GetPhrase(2548) when all three are
        /// equal, GetPhrase(2564) when all three differ, and GetPhrase(2556) when exactly two
        /// match, as in "112". Fewer than three characters throws IndexOutOfRangeException.
        /// MatchesWager compares against these same three phrases when it picks and checks its
        /// three-digit cases.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ClassifyTriplet(string b)
        {
            string result = "";
            if (b[0].ToString() == b[1].ToString() && b[0].ToString() == b[2].ToString())
            {
                result = ConstantPool.StringTable.GetPhrase(2548);
            }
            else if (b[0].ToString() != b[1].ToString() && b[0].ToString() != b[2].ToString() && b[1].ToString() != b[2].ToString())
            {
                result = ConstantPool.StringTable.GetPhrase(2564);
            }
            else
            {
                result = ConstantPool.StringTable.GetPhrase(2556);
            }
            return result;
        }
        /// <summary>
        /// Tests one draw b, read as five comma-separated digits s, q, y, z and ht in that order,
        /// against wager text c for play name e; d is the minimum hit count used only by the
        /// GetPhrase(2854) branch. The else-if chain tests e with IndexOf, so the first branch
        /// whose phrase occurs anywhere in e wins, and reordering the branches changes which play a
        /// name is treated as. When no branch applies the result stays false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool MatchesWager(string b, string c, string e, int d)
        {
            bool isok = false;
            string or = "";
            try
            {
                string[] strArray = b.Split(new char[] { ',' });
                // Fewer than two comma-separated pieces returns false at once; the pieces are then
                // read by position, with s the first and ht the fifth.
                if (strArray.Length < 2) return isok;
                string s = strArray[0];
                string q = strArray[1];
                string y = strArray[2];
                string z = strArray[3];
                string ht = strArray[4];
                // The five single-position plays each pass when that one digit appears anywhere in
                // c.
                if (e.IndexOf(ConstantPool.StringTable.GetPhrase(2572)) > -1)
                {
                    if (c.IndexOf(ht) > -1) isok = true;
                }
                else if (e.IndexOf(ConstantPool.StringTable.GetPhrase(2580)) > -1)
                {
                    if (c.IndexOf(y) > -1) isok = true;
                }
                else if (e.IndexOf(ConstantPool.StringTable.GetPhrase(2588)) > -1)
                {
                    if (c.IndexOf(q) > -1) isok = true;
                }
                else if (e.IndexOf(ConstantPool.StringTable.GetPhrase(2596)) > -1)
                {
                    if (c.IndexOf(z) > -1) isok = true;
                }
                else if (e.IndexOf(ConstantPool.StringTable.GetPhrase(2604)) > -1)
                {
                    if (c.IndexOf(s) > -1) isok = true;
                }
                else if (e == ConstantPool.StringTable.GetPhrase(2612))
                {
                    if (c.IndexOf(s) > -1 || c.IndexOf(q) > -1 || c.IndexOf(y) > -1 || c.IndexOf(z) > -1 || c.IndexOf(ht) > -1) isok = true;
                }
                else if (e.IndexOf(ConstantPool.StringTable.GetPhrase(2624)) > -1 && e.IndexOf(ConstantPool.StringTable.GetPhrase(2632)) < 0)
                {
                    if (e == ConstantPool.StringTable.GetPhrase(2638))
                    {
                        or = z + ht;
                    }
                    else if (e == ConstantPool.StringTable.GetPhrase(2650))
                    {
                        or = s + q;
                    }
                    else if (e == ConstantPool.StringTable.GetPhrase(2662))
                    {
                        or = s + q + y + z;
                    }
                    else if (e == ConstantPool.StringTable.GetPhrase(2674))
                    {
                        or = q + y + z + ht;
                    }
                    else if (e == ConstantPool.StringTable.GetPhrase(2686))
                    {
                        or = s + q + y + z + ht;
                    }
                    else if (e == ConstantPool.StringTable.GetPhrase(2698))
                    {
                        or = y + z + ht;
                    }
                    else if (e == ConstantPool.StringTable.GetPhrase(2710))
                    {
                        or = q + y + z;
                    }
                    else if (e == ConstantPool.StringTable.GetPhrase(2722))
                    {
                        or = s + q + y;
                    }
                    if (c.IndexOf(or) > -1) isok = true;
                }
                else if (e.IndexOf(ConstantPool.StringTable.GetPhrase(2564)) > -1)
                {
                    if (e == ConstantPool.StringTable.GetPhrase(2734))
                    {
                        or = y + z + ht;
                    }
                    else if (e == ConstantPool.StringTable.GetPhrase(2746))
                    {
                        or = q + y + z;
                    }
                    else if (e == ConstantPool.StringTable.GetPhrase(2758))
                    {
                        or = s + q + y;
                    }
                    if (ClassifyTriplet(or) == ConstantPool.StringTable.GetPhrase(2564))
                    {
                        if (c.IndexOf(or[0] + "") > -1 && c.IndexOf(or[1] + "") > -1 && c.IndexOf(or[2] + "") > -1) isok = true;
                    }
                }
                else if (e.IndexOf(ConstantPool.StringTable.GetPhrase(2770)) > -1)
                {
                    if (e == ConstantPool.StringTable.GetPhrase(2780))
                    {
                        or = y + z + ht;
                    }
                    else if (e == ConstantPool.StringTable.GetPhrase(2794))
                    {
                        or = q + y + z;
                    }
                    else if (e == ConstantPool.StringTable.GetPhrase(2808))
                    {
                        or = s + q + y;
                    }
                    if (c.IndexOf(or[0] + "") > -1 || c.IndexOf(or[1] + "") > -1 || c.IndexOf(or[2] + "") > -1) isok = true;
                }
                else if (e.IndexOf(ConstantPool.StringTable.GetPhrase(2822)) > -1)
                {
                    if (e == ConstantPool.StringTable.GetPhrase(2830))
                    {
                        or = z + ht;
                    }
                    else if (e == ConstantPool.StringTable.GetPhrase(2842))
                    {
                        or = s + q;
                    }
                    if (or[0].ToString() != or[1].ToString())
                    {
                        if (c.IndexOf(or[0] + "") > -1 && c.IndexOf(or[1] + "") > -1) isok = true;
                    }
                }
                else if (e.IndexOf(ConstantPool.StringTable.GetPhrase(2854)) > -1)
                {
                    // s1 to s10 list every choice of three of the five positions, kept in position
                    // order, which gives C(5,3) = 10 strings.
                    string s1 = s + q + y;
                    string s2 = s + q + z;
                    string s3 = s + q + ht;
                    string s4 = s + y + z;
                    string s5 = s + y + ht;
                    string s6 = s + z + ht;
                    string s7 = q + y + z;
                    string s8 = q + y + ht;
                    string s9 = q + z + ht;
                    string s10 = y + z + ht;
                    int daixiao = 0;
                    // When e also contains GetPhrase(2862), digit order inside each group is
                    // ignored by sorting both the groups of c and each combination.
                    if (e.IndexOf(ConstantPool.StringTable.GetPhrase(2862)) > -1)
                    {
                        string str;
                        // GetPhrase(2542) in c is replaced by GetPhrase(2330) before splitting on
                        // spaces; each group longer than one character is sorted and the groups
                        // are rejoined with GetPhrase(2542), while single characters are dropped.
                        c = c.Replace(ConstantPool.StringTable.GetPhrase(2542), ConstantPool.StringTable.GetPhrase(2330));
                        str = "";
                        string[] duizi = c.Split(new char[] { ' ' });
                        for (int i = 0; i < duizi.Length; i++)
                        {
                            if (str != "") str += ConstantPool.StringTable.GetPhrase(2542);
                            if (duizi[i].Length > 1) str += SortDigits(duizi[i]);
                        }
                        str = str.Trim();
                        // Both sides are sorted, so a combination "312" from the draw matches a
                        // group "213" in c, since both become "123".
                        if (str.IndexOf(SortDigits(s1)) > -1) daixiao++;
                        if (str.IndexOf(SortDigits(s2)) > -1) daixiao++;
                        if (str.IndexOf(SortDigits(s3)) > -1) daixiao++;
                        if (str.IndexOf(SortDigits(s4)) > -1) daixiao++;
                        if (str.IndexOf(SortDigits(s5)) > -1) daixiao++;
                        if (str.IndexOf(SortDigits(s6)) > -1) daixiao++;
                        if (str.IndexOf(SortDigits(s7)) > -1) daixiao++;
                        if (str.IndexOf(SortDigits(s8)) > -1) daixiao++;
                        if (str.IndexOf(SortDigits(s9)) > -1) daixiao++;
                        if (str.IndexOf(SortDigits(s10)) > -1) daixiao++;
                    }
                    else
                    {
                        // Without that phrase, each combination must appear in c literally, in
                        // position order.
                        if (c.IndexOf(s1 + "") > -1) daixiao++;
                        if (c.IndexOf(s2 + "") > -1) daixiao++;
                        if (c.IndexOf(s3 + "") > -1) daixiao++;
                        if (c.IndexOf(s4 + "") > -1) daixiao++;
                        if (c.IndexOf(s5 + "") > -1) daixiao++;
                        if (c.IndexOf(s6 + "") > -1) daixiao++;
                        if (c.IndexOf(s7 + "") > -1) daixiao++;
                        if (c.IndexOf(s8 + "") > -1) daixiao++;
                        if (c.IndexOf(s9 + "") > -1) daixiao++;
                        if (c.IndexOf(s10 + "") > -1) daixiao++;
                    }
                    // This is the only early return of true; if the count falls short, the method
                    // falls through and returns isok, which this branch leaves false.
                    if (daixiao >= d) return true;
                }
                else if (e.IndexOf(ConstantPool.StringTable.GetPhrase(2556)) > -1)
                {
                    if (e == ConstantPool.StringTable.GetPhrase(2870))
                    {
                        or = y + z + ht;
                    }
                    else if (e == ConstantPool.StringTable.GetPhrase(2882))
                    {
                        or = q + y + z;
                    }
                    else if (e == ConstantPool.StringTable.GetPhrase(2894))
                    {
                        or = s + q + y;
                    }
                    if (ClassifyTriplet(or) == ConstantPool.StringTable.GetPhrase(2556))
                    {
                        if (c.IndexOf(or[0] + "") > -1 && c.IndexOf(or[1] + "") > -1 && c.IndexOf(or[2] + "") > -1) isok = true;
                    }
                }
                else if (e.IndexOf(ConstantPool.StringTable.GetPhrase(2906)) > -1)
                {
                    // Both GetPhrase(2542) and GetPhrase(248) become GetPhrase(2914), so either
                    // separator marks c as split by position.
                    c = c.Replace(ConstantPool.StringTable.GetPhrase(2542), ConstantPool.StringTable.GetPhrase(2914));
                    c = c.Replace(ConstantPool.StringTable.GetPhrase(248), ConstantPool.StringTable.GetPhrase(2914));
                    if (c.IndexOf(ConstantPool.StringTable.GetPhrase(2914)) > -1)
                    {
                        // The lists are read left to right, and index 0 is the first position the
                        // sub-play checks: for GetPhrase(2920) list 0 is searched for z and list 1
                        // for ht. Each sub-play below is a separate if, so when e holds several of
                        // their phrases any one that passes sets isok.
                        string[] dingweiList = c.Split(new char[] { '*' });
                        if (e.IndexOf(ConstantPool.StringTable.GetPhrase(2920)) > -1)
                        {
                            if (dingweiList[0].IndexOf(z) > -1 && dingweiList[1].IndexOf(ht) > -1)
                            {
                                isok = true;
                            }
                        }
                        if (e.IndexOf(ConstantPool.StringTable.GetPhrase(2928)) > -1)
                        {

                            if (dingweiList[0].IndexOf(y) > -1 && dingweiList[1].IndexOf(z) > -1 && dingweiList[2].IndexOf(ht) > -1)
                            {
                                isok = true;
                            }
                        }
                        if (e.IndexOf(ConstantPool.StringTable.GetPhrase(2936)) > -1)
                        {

                            if (dingweiList[0].IndexOf(q) > -1 && dingweiList[1].IndexOf(y) > -1 && dingweiList[2].IndexOf(z) > -1 && dingweiList[3].IndexOf(ht) > -1)
                            {
                                isok = true;
                            }
                        }
                        if (e.IndexOf(ConstantPool.StringTable.GetPhrase(2944)) > -1)
                        {

                            if (dingweiList[0].IndexOf(s) > -1 && dingweiList[1].IndexOf(q) > -1)
                            {
                                isok = true;
                            }
                        }
                        if (e.IndexOf(ConstantPool.StringTable.GetPhrase(2952)) > -1)
                        {

                            if (dingweiList[0].IndexOf(s) > -1 && dingweiList[1].IndexOf(q) > -1 && dingweiList[2].IndexOf(y) > -1)
                            {
                                isok = true;
                            }
                        }
                        if (e.IndexOf(ConstantPool.StringTable.GetPhrase(2960)) > -1)
                        {

                            if (dingweiList[0].IndexOf(q) > -1 && dingweiList[1].IndexOf(y) > -1 && dingweiList[2].IndexOf(z) > -1)
                            {
                                isok = true;
                            }
                        }
                        if (e.IndexOf(ConstantPool.StringTable.GetPhrase(2968)) > -1)
                        {

                            if (dingweiList[0].IndexOf(s) > -1 && dingweiList[1].IndexOf(q) > -1 && dingweiList[2].IndexOf(y) > -1 && dingweiList[3].IndexOf(z) > -1)
                            {
                                isok = true;
                            }
                        }
                        if (e.IndexOf(ConstantPool.StringTable.GetPhrase(2976)) > -1)
                        {

                            if (dingweiList[0].IndexOf(s) > -1 && dingweiList[1].IndexOf(q) > -1 && dingweiList[2].IndexOf(y) > -1 && dingweiList[3].IndexOf(z) > -1 && dingweiList[4].IndexOf(ht) > -1)
                            {
                                isok = true;
                            }
                        }
                    }
                    else
                    {
                        // With no separator in c, each digit only has to appear somewhere in c,
                        // and its position is not checked.
                        if (e.IndexOf(ConstantPool.StringTable.GetPhrase(2920)) > -1)
                        {
                            if (c.IndexOf(z) > -1 && c.IndexOf(ht) > -1)
                            {
                                isok = true;
                            }
                        }
                        if (e.IndexOf(ConstantPool.StringTable.GetPhrase(2928)) > -1)
                        {
                            if (c.IndexOf(y) > -1 && c.IndexOf(z) > -1 && c.IndexOf(ht) > -1)
                            {
                                isok = true;
                            }
                        }
                        if (e.IndexOf(ConstantPool.StringTable.GetPhrase(2936)) > -1)
                        {
                            if (c.IndexOf(q) > -1 && c.IndexOf(y) > -1 && c.IndexOf(z) > -1 && c.IndexOf(ht) > -1)
                            {
                                isok = true;
                            }
                        }
                        if (e.IndexOf(ConstantPool.StringTable.GetPhrase(2944)) > -1)
                        {
                            if (c.IndexOf(s) > -1 && c.IndexOf(q) > -1) isok = true;
                        }
                        if (e.IndexOf(ConstantPool.StringTable.GetPhrase(2952)) > -1)
                        {
                            if (c.IndexOf(s) > -1 && c.IndexOf(q) > -1 && c.IndexOf(y) > -1) isok = true;
                        }
                        if (e.IndexOf(ConstantPool.StringTable.GetPhrase(2960)) > -1)
                        {
                            if (c.IndexOf(z) > -1 && c.IndexOf(q) > -1 && c.IndexOf(y) > -1) isok = true;
                        }
                        if (e.IndexOf(ConstantPool.StringTable.GetPhrase(2968)) > -1)
                        {
                            if (c.IndexOf(s) > -1 && c.IndexOf(q) > -1 && c.IndexOf(y) > -1 && c.IndexOf(z) > -1) isok = true;
                        }
                        if (e.IndexOf(ConstantPool.StringTable.GetPhrase(2976)) > -1)
                        {
                            if (c.IndexOf(s) > -1 && c.IndexOf(q) > -1 && c.IndexOf(y) > -1 && c.IndexOf(z) > -1 && c.IndexOf(ht) > -1)
                            {
                                isok = true;
                            }
                        }
                    }
                }
                else if (e.IndexOf(ConstantPool.StringTable.GetPhrase(2984)) > -1)
                {
                    string daxiao = "";
                    // Same normalization as the GetPhrase(2862) case: GetPhrase(2542) is replaced
                    // by GetPhrase(2330), c is split on spaces, and groups longer than one
                    // character are sorted and rejoined with GetPhrase(2542).
                    c = c.Replace(ConstantPool.StringTable.GetPhrase(2542), ConstantPool.StringTable.GetPhrase(2330));
                    string[] c1 = c.Split(new char[] { ' ' });
                    for (int i = 0; i < c1.Length; i++)
                    {
                        if (daxiao != "") daxiao += ConstantPool.StringTable.GetPhrase(2542);
                        if (c1[i].Length > 1) daxiao += SortDigits(c1[i]);
                    }
                    daxiao = daxiao.Trim();
                    if (e == ConstantPool.StringTable.GetPhrase(2992))
                    {
                        or = y + z + ht;
                    }
                    else if (e == ConstantPool.StringTable.GetPhrase(3004))
                    {
                        or = z + ht;
                    }
                    else if (e == ConstantPool.StringTable.GetPhrase(3016))
                    {
                        or = q + y + z;
                    }
                    else if (e == ConstantPool.StringTable.GetPhrase(3028))
                    {
                        or = s + q + y;
                    }
                    else if (e == ConstantPool.StringTable.GetPhrase(3040))
                    {
                        or = s + q;
                    }
                    // The sorted draw digits must occur inside the rebuilt group text.
                    if (daxiao.IndexOf(SortDigits(or)) > -1) isok = true;
                }
            }
            catch (Exception er)
            {
                // An exception raised in any branch, such as indexing past the pieces of b or of a
                // split list, is shown in a message box, and the method then returns isok as it
                // stood at that point.
                MessageBox.Show(er.ToString());
            }
            return isok;
        }
        /// <summary>
        /// Uses only the first comma piece of e and only the fourth and fifth digits of b. When e
        /// equals GetPhrase(2920), both digits must appear in c; any other e returns false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool MatchesPositionPair(string b, string c, string e)
        {
            bool isok = false;
            string[] str = e.Split(new char[] { ',' });
            e = str[0];
            string[] types = b.Split(new char[] { ',' });
            string s = types[0];
            string a = types[1];
            string b1 = types[2];
            string c1 = types[3];
            string d = types[4];
            if (e == ConstantPool.StringTable.GetPhrase(2920))
            {
                // When c contains GetPhrase(3052) after its first character, only the text before
                // the first full-width comma '，' is searched; a phrase found at index 0 does not
                // count.
                if (c.IndexOf(ConstantPool.StringTable.GetPhrase(3052)) > 0)
                {
                    string[] fushi = c.Split(new char[] { '，' });
                    if (fushi[0].IndexOf(c1) > -1 && fushi[0].IndexOf(d) > -1)
                    {
                        isok = true;
                    }
                }
                else
                {
                    if (c.IndexOf(c1) > -1 && c.IndexOf(d) > -1)
                    {
                        isok = true;
                    }
                }
            }
            return isok;
        }

        /// <summary>
        /// Produces digit lists in two modes. When c contains GetPhrase(3058) or GetPhrase(3068),
        /// each comma piece of b is replaced by the digits 0 to 9 it lacks, so "13" becomes
        /// "02456789", and c picks which of those per-position lists to return. Otherwise only the
        /// exact values GetPhrase(3106) and GetPhrase(3124) are handled, each building one
        /// eight-digit list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string BuildExcludedDigits(string b, string c)
        {
            string a1 = "";
            try
            {
                if (c.IndexOf(ConstantPool.StringTable.GetPhrase(3058)) > -1 || c.IndexOf(ConstantPool.StringTable.GetPhrase(3068)) > -1)
                {
                    string[] bbb = b.Split(new char[] { ',' });
                    for (int i = 0; i < bbb.Length; i++)
                    {
                        string lkj = "";
                        // Each piece starts again from the full "0123456789", so the complements
                        // of different pieces do not affect each other.
                        for (int j = 0; j < 10; j++)
                        {
                            lkj = lkj + "" + j;
                        }
                        for (int j = 0; j < bbb[i].Length; j++)
                        {
                            lkj = lkj.Replace(bbb[i][j] + "", "");
                        }
                        // Every complement is followed by GetPhrase(3052), so the split below
                        // yields one segment per piece of b, numbered by its position in b.
                        a1 = a1 + lkj + ConstantPool.StringTable.GetPhrase(3052);

                    }

                    string[] duan = a1.Split(new char[] { '，' });
                    // These are contains tests taken in order, so the first phrase found in c
                    // decides what is returned; if none matches, a1 is returned as built, with all
                    // complements joined.
                    if (c.IndexOf(ConstantPool.StringTable.GetPhrase(3078)) > -1)
                    {
                        return duan[0] + ConstantPool.StringTable.GetPhrase(3086);
                    }
                    else
                    {
                        if (c.IndexOf(ConstantPool.StringTable.GetPhrase(2944)) > -1)
                        {
                            return duan[0] + ConstantPool.StringTable.GetPhrase(3052) + duan[1];
                        }
                        if (c.IndexOf(ConstantPool.StringTable.GetPhrase(2952)) > -1)
                        {
                            return duan[0] + ConstantPool.StringTable.GetPhrase(3052) + duan[1] + ConstantPool.StringTable.GetPhrase(3052) + duan[2];
                        }
                        if (c.IndexOf(ConstantPool.StringTable.GetPhrase(2968)) > -1)
                        {
                            return duan[0] + ConstantPool.StringTable.GetPhrase(3052) + duan[1] + ConstantPool.StringTable.GetPhrase(3052) + duan[2] + ConstantPool.StringTable.GetPhrase(3052) + duan[3];
                        }
                        // Segment numbers follow the position of the piece in b: GetPhrase(2960)
                        // takes segments 1 to 3, GetPhrase(2928) segments 2 to 4, and
                        // GetPhrase(2920) segments 3 and 4.
                        if (c.IndexOf(ConstantPool.StringTable.GetPhrase(2960)) > -1)
                        {
                            return duan[1] + ConstantPool.StringTable.GetPhrase(3052) + duan[2] + ConstantPool.StringTable.GetPhrase(3052) + duan[3];
                        }
                        if (c.IndexOf(ConstantPool.StringTable.GetPhrase(2928)) > -1)
                        {
                            return duan[2] + ConstantPool.StringTable.GetPhrase(3052) + duan[3] + ConstantPool.StringTable.GetPhrase(3052) + duan[4];
                        }
                        if (c.IndexOf(ConstantPool.StringTable.GetPhrase(2936)) > -1)
                        {
                            return duan[1] + ConstantPool.StringTable.GetPhrase(3052) + duan[2] + ConstantPool.StringTable.GetPhrase(3052) + duan[3] + ConstantPool.StringTable.GetPhrase(3052) + duan[4];
                        }
                        if (c.IndexOf(ConstantPool.StringTable.GetPhrase(2920)) > -1)
                        {
                            return duan[3] + ConstantPool.StringTable.GetPhrase(3052) + duan[4];
                        }
                        if (c.IndexOf(ConstantPool.StringTable.GetPhrase(3098)) > -1)
                        {
                            return ConstantPool.StringTable.GetPhrase(3086) + duan[4];
                        }
                        if (c.IndexOf(ConstantPool.StringTable.GetPhrase(2976)) > -1)
                        {
                            return duan[0] + ConstantPool.StringTable.GetPhrase(3052) + duan[1] + ConstantPool.StringTable.GetPhrase(3052) + duan[2] + ConstantPool.StringTable.GetPhrase(3052) + duan[3] + ConstantPool.StringTable.GetPhrase(3052) + duan[4];
                        }
                    }
                }
                else
                {
                    // Exact matches on c: GetPhrase(3106) keeps the digits 0 to 9 other than the
                    // fourth and fifth pieces, and GetPhrase(3124) those other than the first and
                    // fifth.
                    string[] bbb = b.Split(new char[] { ',' });
                    string ab = bbb[0];
                    string bc = bbb[1];
                    string cd = bbb[2];
                    string de = bbb[3];
                    string ef = bbb[4];
                    if (c == ConstantPool.StringTable.GetPhrase(3106))
                    {
                        for (int i = 0; i < 10; i++)
                        {
                            // The comparison is between strings, so a piece longer than one
                            // character never equals a single digit and removes nothing.
                            if (i + "" != de && i + "" != ef)
                            {
                                a1 += i + "";
                            }
                        }
                        // With de = "3" and ef = "7" the list is "01245689", already eight long.
                        // If de equals ef, say both "9", nine digits remain and PadToLength drops
                        // the last, so "012345678" becomes "01234567".
                        a1 = PadToLength(a1, 8);
                    }
                    else if (c == ConstantPool.StringTable.GetPhrase(3124))
                    {
                        for (int i = 0; i < 10; i++)
                        {
                            if (i + "" != ab && i + "" != ef)
                            {
                                a1 += i + "";
                            }
                        }
                        a1 = PadToLength(a1, 8);
                    }
                }
            }
            catch (System.Exception ex)
            {
                // The exception is logged with the GetPhrase(3140) prefix, and whatever a1 held at
                // that point is returned.
                LogMessage(ConstantPool.StringTable.GetPhrase(3140) + ex.Message);
            }
            return a1;
        }
        /// <summary>
        /// Loops until a is exactly max characters long. A longer string loses its last character
        /// one at a time. A shorter one gets digits appended in ascending order, each one whose
        /// IndexOf in a is below 1, and the pass stops as soon as the length reaches max; the outer
        /// loop repeats a pass if a is still short.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string PadToLength(string a, int max)
        {
            while (a.Length != max)
            {
                if (a.Length > max)
                {
                    a = a.Substring(0, a.Length - 1);
                }
                else
                {
                    int le = a.Length;
                    for (int i = 0; i < 10; i++)
                    {
                        if (a.IndexOf(i + "") < 1)
                        {
                            a += i + "";
                        }
                        if (a.Length >= max)
                        {
                            break;
                        }

                    }
                }
            }
            return a;
        }
        /// <summary>
        /// Reads a page cut between GetPhrase(3172) and GetPhrase(3212), split into row pieces on
        /// the regex GetPhrase(3236); the second-to-last piece holds the newest row, and its third
        /// cell holds the issue. If table GetPhrase(0) already has a row for that issue, null is
        /// returned to say nothing is new. Otherwise the table is cleared and refilled, and a
        /// sorted copy is returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DataTable BuildResultTable(string m)
        {
            m = WebProbe.HttpHelper2.ExtractBetween(m, ConstantPool.StringTable.GetPhrase(3172), ConstantPool.StringTable.GetPhrase(3212));
            string[] b = Regex.Split(m, ConstantPool.StringTable.GetPhrase(3236));
            string latestIssue = "";
            // A failure while reading the newest issue is swallowed, so latestIssue stays empty
            // and the lookup below runs with an empty value.
            try
            {
                string[] a = Regex.Split(b[b.Length - 2], ConstantPool.StringTable.GetPhrase(3248));
                latestIssue = WebProbe.HttpHelper2.ExtractBetween(a[2], ConstantPool.StringTable.GetPhrase(3258), ConstantPool.StringTable.GetPhrase(3278)).Trim();
                latestIssue = NormalizeCode(latestIssue);
            }
            catch
            {
            }
            DataTable qiHaoTable = AppLogging.RuntimeLog.LogDataSet.Tables[ConstantPool.StringTable.GetPhrase(0)];
            // The issue is inserted into the filter text exactly as parsed, after NormalizeCode,
            // so stored issues must use the same normalized form.
            DataRow[] drSelect = qiHaoTable.Select(ConstantPool.StringTable.GetPhrase(3292) + latestIssue + ConstantPool.StringTable.GetPhrase(3310));
            if (drSelect.Length == 0)
            {
                // The table is emptied before the refill, so earlier rows are gone even if the
                // page yields no valid rows.
                qiHaoTable.Rows.Clear();
                // Starts at piece 1 and stops before the last piece, so the first and last pieces
                // are never read as rows.
                for (int i = 1; i < b.Length - 1; i++)
                {
                    string line = b[i];
                    string[] liness = Regex.Split(line, ConstantPool.StringTable.GetPhrase(3248));
                    // A row is read only when it holds all eight pieces, up to liness[7].
                    if (liness.Length > 7)
                    {
                        string qiHaoContent = WebProbe.HttpHelper2.ExtractBetween(liness[2], ConstantPool.StringTable.GetPhrase(3258), ConstantPool.StringTable.GetPhrase(3278)).Trim();
                        qiHaoContent = NormalizeCode(qiHaoContent);
                        // Cells 3 to 7 are each trimmed and concatenated, then JoinWithSeparator
                        // places GetPhrase(2542) between the characters, so cells "1", "2", "3",
                        // "4" and "5" become "12345" with a separator after each digit but the
                        // last.
                        string resultContent = WebProbe.HttpHelper2.ExtractBetween(liness[3], ConstantPool.StringTable.GetPhrase(3316), ConstantPool.StringTable.GetPhrase(3278)).Trim()
                            + WebProbe.HttpHelper2.ExtractBetween(liness[4], ConstantPool.StringTable.GetPhrase(3316), ConstantPool.StringTable.GetPhrase(3278)).Trim()
                            + WebProbe.HttpHelper2.ExtractBetween(liness[5], ConstantPool.StringTable.GetPhrase(3316), ConstantPool.StringTable.GetPhrase(3278)).Trim()
                            + WebProbe.HttpHelper2.ExtractBetween(liness[6], ConstantPool.StringTable.GetPhrase(3316), ConstantPool.StringTable.GetPhrase(3278)).Trim()
                            + WebProbe.HttpHelper2.ExtractBetween(liness[7], ConstantPool.StringTable.GetPhrase(3316), ConstantPool.StringTable.GetPhrase(3278)).Trim();
                        resultContent = JoinWithSeparator(resultContent.Trim());
                        DataRow dr = qiHaoTable.NewRow();
                        // Column 0 stores the piece index i, column 1 the normalized issue, and
                        // column 2 the joined result.
                        dr[0] = i;
                        dr[1] = qiHaoContent;
                        dr[2] = resultContent;
                        qiHaoTable.Rows.Add(dr);
                    }
                }
                // The sort is set on the shared table's DefaultView and stays set; ToTable returns
                // a new sorted table, while the stored table keeps its rows in insertion order.
                qiHaoTable.DefaultView.Sort = ConstantPool.StringTable.GetPhrase(3324);
                qiHaoTable = qiHaoTable.DefaultView.ToTable();
                return qiHaoTable;
            }
            else
            {
                return null;
            }

        }
        /// <summary>
        /// Chooses a table by a: GetPhrase(3342) reads table GetPhrase(62), GetPhrase(3352) reads
        /// table GetPhrase(92), and anything else reads table GetPhrase(0). From the first row of
        /// the sorted copy, column 2 goes to SetTarget and column 1 to Expect. The getters return
        /// an empty DataTable on failure, so the row-count check covers both a missing table and an
        /// empty one by leaving both values blank.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Validation.ValidationCase GetPredictionResult(string a)
        {
            Validation.ValidationCase r = new Validation.ValidationCase();
            DataTable dt = null;
            if (a == ConstantPool.StringTable.GetPhrase(3342))
            {
                dt = GetThirdSortedTable(10);
            }
            else if (a == ConstantPool.StringTable.GetPhrase(3352))
            {
                dt = GetAlternateSortedTable(10);
            }
            else
            {
                dt = GetDefaultSortedTable(10);
            }
            if (dt != null && dt.Rows.Count > 0)
            {
                r.SetTarget(dt.Rows[0][2].ToString());
                r.Expect = dt.Rows[0][1].ToString();
            }
            else
            {
                r.SetTarget("");
                r.Expect = "";
            }
            return r;
        }
        /// <summary>
        /// Handles two page formats, chosen by whether the text contains GetPhrase(3362). Both
        /// split the page into pieces, take the newest issue from the last piece, and return null
        /// when it cannot be read or is already stored. Otherwise they clear the target table, add
        /// a row for each qualifying piece from index 1 on, and return a sorted copy.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DataTable ParseResultTable(string m)
        {
            if (m.IndexOf(ConstantPool.StringTable.GetPhrase(3362)) > -1)
            {
                // This format replaces GetPhrase(430) with GetPhrase(3386) before splitting on
                // GetPhrase(3392), and it stores issues without NormalizeCode, unlike the second
                // format.
                m = m.Replace(ConstantPool.StringTable.GetPhrase(430), ConstantPool.StringTable.GetPhrase(3386));
                string[] str = Regex.Split(m, ConstantPool.StringTable.GetPhrase(3392));
                string ha = "";
                try
                {
                    ha = WebProbe.HttpHelper2.ExtractBetween(str[str.Length - 1], ConstantPool.StringTable.GetPhrase(3400), ConstantPool.StringTable.GetPhrase(3416));
                }
                catch (Exception ex)
                {
                    LogMessage(ConstantPool.StringTable.GetPhrase(3424) + ex.Message);
                }
                // An empty issue ends the call here with null, so the table is left as it was.
                if (ha == "") return null;
                // Writes to table GetPhrase(92) when DefaultTitle equals GetPhrase(3352),
                // otherwise to table GetPhrase(62); these are the same tables GetPredictionResult
                // reads for GetPhrase(3352) and GetPhrase(3342).
                DataTable qiHaoTable = AppLogging.RuntimeLog.LogDataSet.Tables[AppLogging.RuntimeLog.DefaultTitle == ConstantPool.StringTable.GetPhrase(3352) ? ConstantPool.StringTable.GetPhrase(92) : ConstantPool.StringTable.GetPhrase(62)];
                DataRow[] drSelect = qiHaoTable.Select(ConstantPool.StringTable.GetPhrase(3292) + ha + ConstantPool.StringTable.GetPhrase(3310));
                if (drSelect.Length == 0)
                {
                    try
                    {
                        qiHaoTable.Rows.Clear();
                        // Unlike BuildResultTable, this loop runs through the last piece as well.
                        for (int i = 1; i < str.Length; i++)
                        {
                            string line = str[i];
                            string qiHaoContent = WebProbe.HttpHelper2.ExtractBetween(line, ConstantPool.StringTable.GetPhrase(3400), ConstantPool.StringTable.GetPhrase(3416));
                            string resultContent = WebProbe.HttpHelper2.ExtractBetween(line, ConstantPool.StringTable.GetPhrase(3456), ConstantPool.StringTable.GetPhrase(3416));
                            // Only results exactly nine characters long become rows; skipped
                            // pieces still advance i, so column 0 can have gaps.
                            if (resultContent.Length == 9)
                            {
                                // The lock is taken on the table object itself, so it only orders
                                // row additions against other code that locks that same instance.
                                lock (qiHaoTable)
                                {
                                    //new row
                                    DataRow dr = qiHaoTable.NewRow();
                                    dr[0] = i;
                                    dr[1] = qiHaoContent;
                                    dr[2] = resultContent;
                                    qiHaoTable.Rows.Add(dr);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // An exception partway through keeps the rows already added; that partial
                        // table is still sorted and returned below.
                        LogMessage(ConstantPool.StringTable.GetPhrase(3472) + ex.Message);
                    }
                    qiHaoTable.DefaultView.Sort = ConstantPool.StringTable.GetPhrase(3324);
                    qiHaoTable = qiHaoTable.DefaultView.ToTable();
                    return qiHaoTable;
                }
                else
                {
                    return null;
                }

            }
            else
            {
                // The second format splits on GetPhrase(3504) and reads issues between
                // GetPhrase(3516) and GetPhrase(3536), normalizing both the newest issue and every
                // row's issue, so the lookup and the stored values use the same form.
                string[] str = Regex.Split(m, ConstantPool.StringTable.GetPhrase(3504));
                string latestIssue = "";
                try
                {
                    latestIssue = WebProbe.HttpHelper2.ExtractBetween(str[str.Length - 1], ConstantPool.StringTable.GetPhrase(3516), ConstantPool.StringTable.GetPhrase(3536));
                    latestIssue = NormalizeCode(latestIssue);
                }
                catch (Exception ex)
                {
                    LogMessage(ConstantPool.StringTable.GetPhrase(3424) + ex.Message);
                }
                if (latestIssue == "") return null;
                // Writes to table GetPhrase(0), the same table BuildResultTable fills and
                // GetDefaultSortedTable reads.
                DataTable qiHaoTable = AppLogging.RuntimeLog.LogDataSet.Tables[ConstantPool.StringTable.GetPhrase(0)];
                DataRow[] drSelect = qiHaoTable.Select(ConstantPool.StringTable.GetPhrase(3292) + latestIssue + ConstantPool.StringTable.GetPhrase(3310));
                if (drSelect.Length == 0)
                {
                    try
                    {
                        qiHaoTable.Rows.Clear();
                        for (int i = 1; i < str.Length; i++)
                        {
                            string line = str[i];
                            string qiHaoContent = WebProbe.HttpHelper2.ExtractBetween(line, ConstantPool.StringTable.GetPhrase(3516), ConstantPool.StringTable.GetPhrase(3536));
                            qiHaoContent = NormalizeCode(qiHaoContent);
                            string resultContent = WebProbe.HttpHelper2.ExtractBetween(line, ConstantPool.StringTable.GetPhrase(3542), ConstantPool.StringTable.GetPhrase(3536));
                            if (resultContent.Length == 9)
                            {
                                lock (qiHaoTable)
                                {
                                    //new row
                                    DataRow dr = qiHaoTable.NewRow();
                                    dr[0] = i;
                                    dr[1] = qiHaoContent;
                                    dr[2] = resultContent;
                                    qiHaoTable.Rows.Add(dr);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        LogMessage(ConstantPool.StringTable.GetPhrase(3472) + ex.Message);
                    }
                    qiHaoTable.DefaultView.Sort = ConstantPool.StringTable.GetPhrase(3324);
                    qiHaoTable = qiHaoTable.DefaultView.ToTable();
                    return qiHaoTable;
                }
                else
                {
                    return null;
                }

            }
        }
        /// <summary>
        /// Maps each character of m to GetPhrase(3594) when it occurs in GetPhrase(3566), and to
        /// GetPhrase(3600) otherwise, so the output holds one phrase per input character in the
        /// same order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ToBinaryMask(string m)
        {
            string s = "";
            string[] yinder = new string[] { ConstantPool.StringTable.GetPhrase(3566), ConstantPool.StringTable.GetPhrase(3580) };
            for (int i = 0; i < m.Length; i++)
            {
                if (yinder[0].IndexOf(m[i] + "") > -1)
                {
                    s += ConstantPool.StringTable.GetPhrase(3594);
                }
                else
                {
                    s += ConstantPool.StringTable.GetPhrase(3600);
                }
            }
            return s;
        }
        /// <summary>
        /// Same per-character mapping as ToBinaryMask, but with GetPhrase(3606) as the set of
        /// characters to test and GetPhrase(3634) and GetPhrase(3640) as the outputs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ToAlternateBinaryMask(string m)
        {
            string s = "";
            string[] yinder = new string[] { ConstantPool.StringTable.GetPhrase(3606), ConstantPool.StringTable.GetPhrase(3620) };
            for (int i = 0; i < m.Length; i++)
            {
                if (yinder[0].IndexOf(m[i] + "") > -1)
                {
                    s += ConstantPool.StringTable.GetPhrase(3634);
                }
                else
                {
                    s += ConstantPool.StringTable.GetPhrase(3640);
                }
            }
            return s;
        }
        /// <summary>
        /// Reads s from its end using index s.Length - i - 1; gives the same result as ReverseText.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ReverseStringOrder(string s)
        {
            string sReturn = "";
            for (int i = 0; i < s.Length; i++)
            {
                sReturn += s[s.Length - i - 1];
            }
            return sReturn;
        }
        /// <summary>
        /// Builds a filter from hao, gameType and sxzw joined by fixed phrases and selects from
        /// table GetPhrase(122), returning true when any row matches. The values are inserted into
        /// the filter text as they are; a failing Select or a missing table is logged with gameType
        /// and hao and reported as false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool RecordExists(string hao, string gameType, int sxzw)
        {
            try
            {
                DataTable dt1 = AppLogging.RuntimeLog.LogDataSet.Tables[ConstantPool.StringTable.GetPhrase(122)];
                DataRow[] dr = dt1.Select(ConstantPool.StringTable.GetPhrase(3292) + hao + ConstantPool.StringTable.GetPhrase(3646) + gameType + ConstantPool.StringTable.GetPhrase(3680) + sxzw.ToString());
                if (dr.Length > 0)
                {
                    return true;
                }
                else return false;
            }
            catch (Exception ex)
            {
                LogMessage(ConstantPool.StringTable.GetPhrase(3712) + gameType + ConstantPool.StringTable.GetPhrase(3720) + hao + ConstantPool.StringTable.GetPhrase(3726) + ex.ToString());
                return false;
            }
        }
        /// <summary>
        /// Writes hao, gameType and sxzw to columns 0 to 2 of table GetPhrase(122), the same values
        /// RecordExists filters on; it does not check for an existing row itself. A failure is
        /// logged with gameType and hao, and no row is added.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void InsertRecord(string hao, string gameType, int sxzw)
        {
            try
            {
                DataTable dt1 = AppLogging.RuntimeLog.LogDataSet.Tables[ConstantPool.StringTable.GetPhrase(122)];
                DataRow dr = dt1.NewRow();
                dr[0] = hao;
                dr[1] = gameType;
                dr[2] = sxzw;
                dt1.Rows.Add(dr);
            }
            catch
            {
                LogMessage(ConstantPool.StringTable.GetPhrase(3746) + gameType + ConstantPool.StringTable.GetPhrase(3720) + hao + ConstantPool.StringTable.GetPhrase(3754));
            }
        }
        /// <summary>
        /// Swallows any exception from the logger, so a logging failure never reaches the caller;
        /// most catch blocks in this class report through here, while MatchesWager shows a message
        /// box instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void LogMessage(string m)
        {
            try
            {
                AppLogging.RuntimeLog.WriteLogEntry(m);
            }
            catch
            {

            }
        }
        /// <summary>
        /// Sets the sort on the shared table GetPhrase(0)'s DefaultView and returns a sorted copy.
        /// A missing table or any other failure is logged and turns into an empty new DataTable, so
        /// callers get no rows rather than null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DataTable GetDefaultSortedTable(int count)
        {
            try
            {

                DataTable qiHaoTable = AppLogging.RuntimeLog.LogDataSet.Tables[ConstantPool.StringTable.GetPhrase(0)];
                qiHaoTable.DefaultView.Sort = ConstantPool.StringTable.GetPhrase(3324);
                qiHaoTable = qiHaoTable.DefaultView.ToTable();
                return qiHaoTable;
            }
            catch (Exception ex)
            {
                LogMessage(ConstantPool.StringTable.GetPhrase(3772) + ex.Message);
                return new DataTable();
            }
        }
        /// <summary>
        /// Same as GetDefaultSortedTable, but for table GetPhrase(92).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DataTable GetAlternateSortedTable(int count)
        {
            try
            {
                DataTable qiHaoTable = AppLogging.RuntimeLog.LogDataSet.Tables[ConstantPool.StringTable.GetPhrase(92)];
                qiHaoTable.DefaultView.Sort = ConstantPool.StringTable.GetPhrase(3324);
                qiHaoTable = qiHaoTable.DefaultView.ToTable();
                return qiHaoTable;
            }
            catch(Exception ex)
            {
                LogMessage(ConstantPool.StringTable.GetPhrase(3772) + ex.Message);
                return new DataTable();
            }
        }
        /// <summary>
        /// Same as GetDefaultSortedTable, but for table GetPhrase(62).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DataTable GetThirdSortedTable(int count)
        {
            try
            {
                DataTable qiHaoTable = AppLogging.RuntimeLog.LogDataSet.Tables[ConstantPool.StringTable.GetPhrase(62)];
                qiHaoTable.DefaultView.Sort = ConstantPool.StringTable.GetPhrase(3324);
                qiHaoTable = qiHaoTable.DefaultView.ToTable();
                return qiHaoTable;
            }
            catch (Exception ex)
            {
                LogMessage(ConstantPool.StringTable.GetPhrase(3772) + ex.Message);
                return new DataTable();
            }
        }
        /// <summary>
        /// Appends one digit from each of the first qiShu + 1 rows in table order, where wzNum
        /// counts positions from the right: 1 takes the fifth digit and 5 the first. With rows
        /// "12345", "67890", "13579" and "24680", qiShu = 2 and wzNum = 1 give "509".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string BuildDigitString(int wzNum, int qiShu, DataTable qiHaoTable)
        {

            string stu = "";
            int j = 0;
            foreach (DataRow dr in qiHaoTable.Rows)
            {
                // The break triggers only once j exceeds qiShu, so rows for j = 0 through qiShu
                // are all used.
                if (j > qiShu)
                {
                    break;
                }
                // Separators are removed first, so the index below counts digits only.
                string resultStr = dr[2].ToString().Trim().Replace(ConstantPool.StringTable.GetPhrase(2542), "");
                // A wzNum outside 1 to 5, or a row with too few digits, makes Substring throw;
                // nothing here catches it, so the exception reaches the caller.
                resultStr = resultStr.Substring(5 - wzNum, 1);
                for (int i = 0; i < resultStr.Length; i++)
                {
                    stu += resultStr[i];
                }
                j++;
            }
            return stu;
        }
        /// <summary>
        /// Scores the digits 0 to 9 against str in mode miandStr, sorts them by score, and returns
        /// gshu of them. Under GetPhrase(3058) it returns the highest scores; otherwise it returns
        /// the lowest.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string RankDigitFrequency(int gshu, string str, string miandStr)
        {
            try
            {
                // Column 1 holds a digit's score and column 2 the digit itself; the two are always
                // swapped together.
                int[,] javArr = new int[10, 3];
                for (int j = 0; j < 10; j++)
                {
                    javArr[j, 1] = 0;
                    javArr[j, 2] = j;
                }
                for (int i = (str.Length - 1); i > -1; i--)
                {
                    for (int j = 0; j < 10; j++)
                    {
                        // Under GetPhrase(3068) the score is the number of times the digit occurs
                        // in str.
                        if (miandStr == ConstantPool.StringTable.GetPhrase(3068))
                        {
                            if (str[i] + "" == j + "")
                            {
                                javArr[j, 1] = javArr[j, 1] + 1;
                            }
                        }
                        else if (miandStr == ConstantPool.StringTable.GetPhrase(3058))
                        {
                            // Under GetPhrase(3058), walking from the last character to the first,
                            // the score resets on a match and grows otherwise, so it ends as the
                            // index of the digit's first occurrence, or str.Length if absent. For
                            // "3125": 3 scores 0, 1 scores 1, 2 scores 2, 5 scores 3, and every
                            // other digit 4.
                            if (str[i] + "" == j + "")
                            {
                                javArr[j, 1] = 0;
                            }
                            else
                            {
                                javArr[j, 1] = javArr[j, 1] + 1;
                            }
                        }
                    }
                }
                // A selection sort puts the scores in ascending order.
                for (int i = 0; i < 10; i++)
                {
                    int min = i;
                    for (int j = i + 1; j < 10; j++)
                    {
                        if (javArr[min, 1] > javArr[j, 1]) min = j;
                    }
                    if (i != min)
                    {
                        int temp = javArr[i, 1];
                        int temp2 = javArr[i, 2];
                        javArr[i, 1] = javArr[min, 1];
                        javArr[i, 2] = javArr[min, 2];
                        javArr[min, 1] = temp;
                        javArr[min, 2] = temp2;
                    }
                }
                // Reading from index 9 down lists the digits highest score first.
                string result = "";
                for (int i = 0; i < 10; i++)
                {
                    result = result + javArr[9 - i, 2];
                }

                // GetPhrase(3058) returns the first gshu digits, those seen least recently by the
                // measure above; otherwise the last gshu are returned, which under GetPhrase(3068)
                // are the least frequent. A gshu above 10 or below 0 throws, and the catch logs it
                // and returns GetPhrase(3846).
                if (miandStr == ConstantPool.StringTable.GetPhrase(3058)) return result.Substring(0, gshu);
                else return result.Substring(result.Length - gshu, gshu);
            }
            catch (Exception ex)
            {
                LogMessage(ConstantPool.StringTable.GetPhrase(3804) + ex.Message);
                return ConstantPool.StringTable.GetPhrase(3846);
            }
        }
        /// <summary>
        /// Removes every match of the regex GetPhrase(3852) from m.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string StripWhitespace(string m)
        {
            m = Regex.Replace(m, ConstantPool.StringTable.GetPhrase(3852), "");
            return m;
        }
        /// <summary>
        /// Builds a pattern from GetPhrase(3870), start, GetPhrase(3884), end and GetPhrase(3922),
        /// and returns the full text of the first match, or "" when nothing matches. start and end
        /// are inserted without escaping, so regex metacharacters in them act as pattern syntax,
        /// and an invalid pattern is caught and gives "". Singleline lets '.' match across line
        /// breaks. Other methods here call WebProbe.HttpHelper2.ExtractBetween, not this one.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ExtractBetween(string sourse, string start, string end)
        {


            try
            {
                Regex reg = new Regex(ConstantPool.StringTable.GetPhrase(3870) + start + ConstantPool.StringTable.GetPhrase(3884) + end + ConstantPool.StringTable.GetPhrase(3922), RegexOptions.Multiline | RegexOptions.Singleline);
                return reg.Match(sourse).Value;
            }
            catch
            {
                return "";
            }

        }
        /// <summary>
        /// For exactly two characters, returns the last digit of their sum, so "78" gives 15 and
        /// then 5; a non-digit counts as 0 because TryParse leaves it at 0. Any other length is
        /// parsed whole with int.Parse, so "123" gives 123 and an empty string throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static int DigitSumLastDigit(string p)
        {
            if (p.Length == 2)
            {
                int num1 = 0;
                int num2 = 0;
                int.TryParse(p.Substring(0, 1), out num1);
                int.TryParse(p.Substring(1, 1), out num2);
                int ssh = num1 + num2;
                int geweishu = ssh % 10;
                return geweishu;
            }
            return int.Parse(p);
        }
        /// <summary>
        /// Sums the digits of a two- or three-character string, so "459" gives 18; every other
        /// length returns 0, and callers then treat it as a sum of zero.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static int DigitSum(string p)
        {
            if (p.Length == 2)
            {
                int num1 = 0;
                int num2 = 0;
                int.TryParse(p.Substring(0, 1), out num1);
                int.TryParse(p.Substring(1, 1), out num2);
                int ssh = num1 + num2;
                return ssh;
            }
            if (p.Length == 3)
            {
                int num1, num2, num3;
                num1 = 0;
                num2 = 0;
                num3 = 0;
                int.TryParse(p.Substring(0, 1), out num1);
                int.TryParse(p.Substring(1, 1), out num2);
                int.TryParse(p.Substring(2, 1), out num3);
                int ssh = num1 + num2 + num3;
                return ssh;
            }
            return 0;
        }
        /// <summary>
        /// Parses only the final character, so "18" gives 8; an empty string or a non-digit last
        /// character makes int.Parse throw.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int LastDigit(string s)
        {
            int l = 0;
            if (s.Length == 1)
            {
                l = int.Parse(s);
            }
            else
            {
                l = int.Parse(s.Substring(s.Length - 1, 1));
            }
            return l;
        }
        /// <summary>
        /// Derives two excluded sum tails from lsAll, then lists every number from 000 to 999
        /// except those whose three digits all occur in sss, the triples such as "777", and those
        /// whose digit sum ends in either excluded tail. Within each kept number the digits are
        /// separated by GetPhrase(3052), and numbers are separated by GetPhrase(2542).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GenerateCandidates(string sss, string lsAll)
        {

            // DigitSum returns 0 unless lsAll has two or three characters, so any other length
            // leads to a = "0".
            string a = LastDigit(DigitSum(lsAll) + "") + "";
            int a1 = LastDigit(a);
            // An odd tail is doubled and reduced to its last digit: 1 becomes 2, 3 becomes 6, 5
            // becomes 0, 7 becomes 4 and 9 becomes 8, so the switch only ever sees even values.
            // For lsAll "47": the sum is 11, the tail is 1, doubled it is 2, which excludes tails
            // 4 and 9.
            if (a1 == 1 || a1 == 3 || a1 == 5 || a1 == 7 || a1 == 9) a1 = LastDigit((a1 * 2) + "");
            int xx = 0, xx1 = 0;
            // Each even tail maps to a pair of excluded tails five apart.
            switch (a1)
            {
                case 0: xx = 3; xx1 = 8; break;
                case 2: xx = 4; xx1 = 9; break;
                case 4: xx = 0; xx1 = 5; break;
                case 6: xx = 0; xx1 = 5; break;
                case 8: xx = 1; xx1 = 6; break;
            }
            string lssAll = "";
            // Writes all 1000 numbers zero-padded to three digits, "007" for 7, each followed by
            // GetPhrase(2542).
            for (int i = 0; i < 1000; i++)
            {
                lssAll = lssAll + i.ToString().PadLeft(3, '0') + ConstantPool.StringTable.GetPhrase(2542);
            }
            string newLssAll = "";
            string[] pp = lssAll.Split(new char[] { ',' });
            for (int i = 0; i < pp.Length - 1; i++)
            {
                // With sss "123", "312" is dropped because all three of its digits are in sss,
                // while "124" survives this test since 4 is not.
                if (sss.IndexOf(pp[i][0] + "") > -1 && sss.IndexOf(pp[i][1] + "") > -1 && sss.IndexOf(pp[i][2] + "") > -1)
                {
                    continue;
                }
                else if (pp[i][0] == pp[i][1] && pp[i][0] == pp[i][2])
                {
                    continue;
                }
                // The digit sum's last digit decides: "124" sums to 7, which is kept unless 7 is
                // one of the excluded tails.
                int ab = LastDigit(DigitSum(pp[i]) + "");
                if (ab != xx && ab != xx1)
                {
                    if (newLssAll != "") newLssAll += ConstantPool.StringTable.GetPhrase(2542);
                    newLssAll += pp[i][0] + ConstantPool.StringTable.GetPhrase(3052) + pp[i][1] + ConstantPool.StringTable.GetPhrase(3052) + pp[i][2];
                }
            }
            newLssAll = newLssAll.Trim();
            return newLssAll;
        }
        /// <summary>
        /// Returns 1, 2 or 3 for the first of three phrase groups whose text contains jiou, and 0
        /// when none does; the groups are tested in order, so an earlier group wins any overlap.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static int GetDigitGroup(string jiou)
        {
            string ssss = ConstantPool.StringTable.GetPhrase(3930);
            string ssss2 = ConstantPool.StringTable.GetPhrase(3942);
            string ssss3 = ConstantPool.StringTable.GetPhrase(3952);
            int isHaoma = 0;
            if (ssss.IndexOf(jiou) > -1)
            {
                isHaoma = 1;
            }
            else if (ssss2.IndexOf(jiou) > -1)
            {
                isHaoma = 2;
            }
            else if (ssss3.IndexOf(jiou) > -1)
            {
                isHaoma = 3;
            }
            return isHaoma;
        }
        /// <summary>
        /// Inverse of GetDigitGroup for 1 and 2; every other value, including 0, returns the third
        /// group.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static string GetGroupDigits(int jiou)
        {
            string ssss = ConstantPool.StringTable.GetPhrase(3930);
            string ssss2 = ConstantPool.StringTable.GetPhrase(3942);
            string ssss3 = ConstantPool.StringTable.GetPhrase(3952);
            if (jiou == 1)
            {
                return ssss;
            }
            else if (jiou == 2)
            {
                return ssss2;
            }
            else
            {
                return ssss3;
            }
        }
        /// <summary>
        /// 获取控件文本
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetControlText(IntPtr handl)
        {
            // A new APIMethod is created on each call, and the handle's text is returned as its
            // GetControlText reports it.
            IntelligentPlanning.APIMethod ai = new IntelligentPlanning.APIMethod();
            string fstr = ai.GetControlText(handl);
            return fstr;
        }
        /// <summary>
        /// Reads a control's text and extracts one value from it. The text is split on the regex
        /// fengefu, and in each segment containing hmxz the value between x and y is extracted,
        /// optionally only when hmcd falls within the issue range found before hmxz. Each later
        /// qualifying segment overwrites hh, so the last one decides the result.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ExtractControlValue(IntPtr handl, string fengefu, string hmxz, string qsxz, string x, string y, string hmcd)
        {
            string hh = "";
            IntelligentPlanning.APIMethod ai = new IntelligentPlanning.APIMethod();
            string htm = ai.GetControlText(handl);
            // A separator equal to GetPhrase(3962) means the whole control text is returned with
            // no parsing.
            if (fengefu == ConstantPool.StringTable.GetPhrase(3962))
            {
                hh = htm;
            }
            else
            {
                // GetPhrase(3974) stands for GetPhrase(3984) here; fengefu is used as a regex
                // pattern, not as literal text.
                if (fengefu == ConstantPool.StringTable.GetPhrase(3974)) fengefu = ConstantPool.StringTable.GetPhrase(3984);
                string[] split = Regex.Split(htm, fengefu);
                string lh = "";
                string qsqh = "";
                string zhqh = "";
                for (int i = 0; i < split.Length; i++)
                {
                    if (split[i].IndexOf(hmxz) > -1)
                    {
                        lh = Regex.Split(split[i], hmxz)[0];//期号部分
                        // When qsxz is given and found, the issue part is split into a start and
                        // an end issue, such as "001" and "120" around it.
                        if (qsxz != "")
                        {
                            if (lh.IndexOf(qsxz) > -1)
                            {
                                string[] zhand = Regex.Split(lh, qsxz);
                                qsqh = zhand[0];
                                zhqh = zhand[1];
                            }
                        }
                        // When no range was found, both ends take the whole issue part, so the
                        // range covers a single value.
                        if (qsqh == "") qsqh = lh;
                        if (zhqh == "") zhqh = lh;
                        if (hmcd != "")
                        {

                            try
                            {
                                // The range test runs only when both ends are exactly three
                                // characters long; otherwise hh keeps whatever an earlier segment
                                // set. With "001" to "120" and hmcd "045" the value is extracted,
                                // while hmcd "130" gives "".
                                if (qsqh.Length == 3 && zhqh.Length == 3)
                                {
                                    int qiha = int.Parse(qsqh);
                                    int qihaz = int.Parse(zhqh);
                                    int nowQiha = int.Parse(hmcd);
                                    if (nowQiha >= qiha && nowQiha <= qihaz)
                                    {
                                        hh = WebProbe.HttpHelper2.ExtractBetween(split[i], x, y);
                                    }
                                    else hh = "";
                                }
                            }
                            catch
                            {
                                // A value that fails to parse as an integer clears hh.
                                hh = "";
                            }

                        }
                        else
                        {
                            hh = WebProbe.HttpHelper2.ExtractBetween(split[i], x, y);
                        }
                    }
                }
            }
            return hh;
        }
        /// <summary>
        /// Lists every two-digit pair from 00 to 99 that survives three filters derived from
        /// jsHaoma and daima, with the two digits of each pair separated by GetPhrase(3052) and
        /// pairs separated by GetPhrase(2542).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GenerateFilteredCandidates(string daima, string jsHaoma)
        {
            int num1, num2;
            num1 = 0;
            num2 = 0;
            // jsHaoma needs at least two characters; TryParse leaves 0 for a non-digit, but the
            // int.Parse calls below throw on one.
            int.TryParse(jsHaoma.Substring(0, 1), out num1);
            int.TryParse(jsHaoma.Substring(1, 1), out num2);
            // n1 stays within 0 to 9 only when jsHaoma has two characters; a longer string is
            // parsed whole, and since the switch has no default, any value above 9 leaves n3 at 0.
            int n1 = DigitSumLastDigit(jsHaoma);
            int n2 = num1 + num2;
            int n3 = 0;
            // Maps the sum tail n1 to the tail n3 that excludes pairs below; with jsHaoma "36", n1
            // is 9, so n3 is 8 and n2 is 9.
            switch (n1)
            {
                case 0: n3 = 5; break;
                case 1: n3 = 3; break;
                case 2: n3 = 9; break;
                case 3: n3 = 5; break;
                case 4: n3 = 8; break;
                case 5: n3 = 2; break;
                case 6: n3 = 5; break;
                case 7: n3 = 0; break;
                case 8: n3 = 6; break;
                case 9: n3 = 8; break;

            }
            string lsh = "";
            for (int i = 0; i < 100; i++)
            {
                // Writes all 100 pairs zero-padded to two digits, "07" for 7, each followed by
                // GetPhrase(2542).
                lsh = lsh + i.ToString().PadLeft(2, '0') + ConstantPool.StringTable.GetPhrase(2542);
            }
            int u1 = int.Parse(jsHaoma[0] + "") - 1;
            if (u1 < 0) u1 = Math.Abs(u1);
            int u2 = int.Parse(jsHaoma[0] + "") + 1;
            if (u2 > 9) u2 -= 10;
            int y1 = int.Parse(jsHaoma[1] + "") - 1;
            if (y1 < 0) y1 = Math.Abs(y1);
            int y2 = int.Parse(jsHaoma[1] + "") + 1;
            if (y2 > 9) y2 -= 10;
            string uw = u1 + "" + u2 + "";
            string yw = y1 + "" + y2 + "";
            string lsh2 = "";
            string[] qqq = lsh.Split(new char[] { ',' });
            for (int i = 0; i < qqq.Length - 1; i++)
            {
                // A pair whose second digit equals the first digit of jsHaoma is skipped; with
                // jsHaoma "36", every pair ending in 3 is dropped.
                if (qqq[i][1] + "" == num1 + "") continue;
                // A pair is also dropped when both of its digits occur in daima.
                if (daima.IndexOf(qqq[i][0] + "") > -1 && daima.IndexOf(qqq[i][1] + "") > -1)
                {
                    continue;
                }
                int sss = DigitSumLastDigit(qqq[i]);
                // A pair is kept only when its sum tail differs from n3 and its full sum differs
                // from n2. With jsHaoma "36", "17" is dropped because its sum 8 matches n3, "45"
                // is dropped because its sum 9 equals n2, and "12" is kept unless daima holds both
                // 1 and 2.
                if (sss != n3 && DigitSum(qqq[i]) != n2)
                {
                    if (lsh2 != "") lsh2 += ConstantPool.StringTable.GetPhrase(2542);
                    lsh2 += qqq[i][0] + ConstantPool.StringTable.GetPhrase(3052) + qqq[i][1];
                }
            }
            lsh2 = lsh2.Trim();
            return lsh2;

        }
        /// <summary>
        /// Hashes str with MD5 over its Encoding.Default bytes, which follow the system code page
        /// on .NET Framework, so text outside ASCII can hash differently on another machine.
        /// BitConverter.ToString(hash, 4, 8) formats only bytes 4 to 11 as hyphen-separated
        /// uppercase hex pairs; GetPhrase(248) is then removed and the result is lower-cased.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ComputeMd5Hash(string str)
        {
            MD5CryptoServiceProvider ljw = new MD5CryptoServiceProvider();
            string values = BitConverter.ToString(ljw.ComputeHash(Encoding.Default.GetBytes(str)), 4, 8);
            values = values.Replace(ConstantPool.StringTable.GetPhrase(248), "");
            values = values.ToLower();
            return values;
        }
        /// <summary>
        /// Trims the input first, so " abc " and "abc" hash alike; all 16 MD5 bytes are written as
        /// uppercase hex by BitConverter, with GetPhrase(248) removed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ComputeMd5HexUpper(string code)
        {
            byte[] Message = Encoding.Default.GetBytes(code.Trim());
            MD5 md5 = new MD5CryptoServiceProvider();
            byte[] mess_dest = md5.ComputeHash(Message);
            string result = BitConverter.ToString(mess_dest).Replace(ConstantPool.StringTable.GetPhrase(248), "");
            return result;
        }
        /// <summary>
        /// Removes every GetPhrase(3992) and GetPhrase(248), then keeps only the first occurrence
        /// of each remaining character in its original order, so "3323" becomes "32".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string RemoveDuplicateChars(string s)
        {
            string r = "";
            s = s.Replace(ConstantPool.StringTable.GetPhrase(3992), "");
            s = s.Replace(ConstantPool.StringTable.GetPhrase(248), "");
            for (int i = 0; i < s.Length; i++)
            {
                if (r.IndexOf(s[i] + "") < 0)
                {
                    r += s[i] + "";
                }
            }
            return r;
        }
        /// <summary>
        /// Maps exactly two input phrases to their outputs; any other input returns "".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string MapSpecialLabel(string s)
        {
            string r = "";
            if (s == ConstantPool.StringTable.GetPhrase(3998)) r = ConstantPool.StringTable.GetPhrase(4030);
            else if (s == ConstantPool.StringTable.GetPhrase(4016)) r = ConstantPool.StringTable.GetPhrase(4044);
            return r;
        }
        /// <summary>
        /// Maps three input phrases; GetPhrase(4016) gives the same output as in MapSpecialLabel,
        /// and any other input returns "".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string MapLabelToText(string s)
        {
            string r = "";
            if (s == ConstantPool.StringTable.GetPhrase(3998)) r = ConstantPool.StringTable.GetPhrase(4074);
            else if (s == ConstantPool.StringTable.GetPhrase(4058)) r = ConstantPool.StringTable.GetPhrase(4088);
            else if (s == ConstantPool.StringTable.GetPhrase(4016)) r = ConstantPool.StringTable.GetPhrase(4044);
            return r;
        }
        /// <summary>
        /// 玩法处理
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string MapCodeToDescription(string m)
        {
            // Translates exact codes into play names; many of the results, such as
            // GetPhrase(2830), GetPhrase(2842), GetPhrase(2734) and GetPhrase(2992), are the exact
            // names MatchesWager compares e against with ==, so the output can be passed to it
            // directly as e.
            string str = "";
            if (m == ConstantPool.StringTable.GetPhrase(4102)) str = ConstantPool.StringTable.GetPhrase(4254);
            else if (m == ConstantPool.StringTable.GetPhrase(4110)) str = ConstantPool.StringTable.GetPhrase(4264);
            else if (m == ConstantPool.StringTable.GetPhrase(4118)) str = ConstantPool.StringTable.GetPhrase(2830);
            else if (m == ConstantPool.StringTable.GetPhrase(4126)) str = ConstantPool.StringTable.GetPhrase(4276);
            else if (m == ConstantPool.StringTable.GetPhrase(4134)) str = ConstantPool.StringTable.GetPhrase(2842);
            else if (m == ConstantPool.StringTable.GetPhrase(4142)) str = ConstantPool.StringTable.GetPhrase(4288);
            else if (m == ConstantPool.StringTable.GetPhrase(4150)) str = ConstantPool.StringTable.GetPhrase(2870);
            else if (m == ConstantPool.StringTable.GetPhrase(4158)) str = ConstantPool.StringTable.GetPhrase(2734);
            else if (m == ConstantPool.StringTable.GetPhrase(4166)) str = ConstantPool.StringTable.GetPhrase(2992);
            else if (m == ConstantPool.StringTable.GetPhrase(4174)) str = ConstantPool.StringTable.GetPhrase(4300);
            else if (m == ConstantPool.StringTable.GetPhrase(4182)) str = ConstantPool.StringTable.GetPhrase(2894);
            else if (m == ConstantPool.StringTable.GetPhrase(4190)) str = ConstantPool.StringTable.GetPhrase(2758);
            else if (m == ConstantPool.StringTable.GetPhrase(4198)) str = ConstantPool.StringTable.GetPhrase(3028);
            else if (m == ConstantPool.StringTable.GetPhrase(4206)) str = ConstantPool.StringTable.GetPhrase(4312);
            else if (m == ConstantPool.StringTable.GetPhrase(4214)) str = ConstantPool.StringTable.GetPhrase(2882);
            else if (m == ConstantPool.StringTable.GetPhrase(4222)) str = ConstantPool.StringTable.GetPhrase(2746);
            else if (m == ConstantPool.StringTable.GetPhrase(4230)) str = ConstantPool.StringTable.GetPhrase(3016);
            else if (m == ConstantPool.StringTable.GetPhrase(4238)) str = ConstantPool.StringTable.GetPhrase(2780);
            else if (m == ConstantPool.StringTable.GetPhrase(4246)) str = ConstantPool.StringTable.GetPhrase(2808);
            // An unknown code is returned unchanged rather than as an empty string.
            if (str == "") str = m;
            return str;
        }
        /// <summary>
        /// 写入错误日志方法
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteLogFile(string fl, string str)
        {
            // Creates the folder baseDirectory + fl if it is missing, then appends to a file whose
            // name joins GetPhrase(2330), the current date formatted with GetPhrase(4324) and
            // GetPhrase(4344); each distinct formatted date therefore gets its own file. Any
            // failure is swallowed, so nothing is reported back.
            try
            {
                if (!Directory.Exists(baseDirectory + fl))
                {
                    Directory.CreateDirectory(baseDirectory + fl);
                }
                StreamWriter SW = File.AppendText(baseDirectory + fl + ConstantPool.StringTable.GetPhrase(2330) + DateTime.Now.ToString(ConstantPool.StringTable.GetPhrase(4324)) + ConstantPool.StringTable.GetPhrase(4344));
                // Each line starts with the current time formatted with GetPhrase(4356), followed
                // directly by str.
                SW.WriteLine(DateTime.Now.ToString(ConstantPool.StringTable.GetPhrase(4356)) + str);
                // A new writer is opened on every call, and Close flushes the line to disk before
                // returning.
                SW.Close();
            }
            catch (Exception)
            {

            }
        }
    }
}
