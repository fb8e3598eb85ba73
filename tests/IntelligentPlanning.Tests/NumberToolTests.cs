using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Scheduling;
using Xunit;

namespace IntelligentPlanning.Tests
{
	/// <summary>The times calculator, the two-digit and the three-digit filter, and the codes they rest on.</summary>
	public class NumberToolTests
	{
		static string Ph(int id) { return ConstantPool.StringTable.GetPhrase(id); }
		/// <summary>
		/// This is the count label's text for zero results.
		/// </summary>
		static readonly string EmptyCount = Ph(41748) + "0" + Ph(15802);

		static void Invoke(Control control, string method, EventArgs e)
		{
			Driver.Ui(() => typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e }));
		}

		/// <summary>
		/// Fills the calculator as a user does (gain type first, then the inputs: 3 rounds, 1 bet,
		/// unit phrase 7894 ("#id" is phrase id), odds 9.8, every gain input valid, then the given "field=text" pairs)
		/// and presses Calculate; returns the rows of the current lottery.
		/// </summary>
		static List<TimesData> Calculate(string radio, string fields)
		{
			// The gain type is chosen before any input is typed, since it decides which gain
			// inputs are enabled.
			Driver.Ui(() => ((RadioButton)Driver.Member(Driver.Window, radio)).Checked = true);
			// Every gain input gets a valid value. Pairs in fields are written afterwards, so for
			// a field given twice the later value wins.
			string defaults = "Bws4VpFjoD=3;sCl4jJTPd0=1 bet;xiJ45GWrpS=#7894;VnbsvKM2L9=9.8;tScBEXjAY8=10;T79BNsf8KF=10;NosBxsi29l=0;K4OBSoC7c3=1;";
			foreach (string pair in (defaults + fields).Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
			{
				// Only the text up to a second '=' is kept, so values must not contain '='.
				string text = pair.Split('=')[1];
				Driver.Text(pair.Split('=')[0], text.StartsWith("#") ? Ph(int.Parse(text.Substring(1))) : text);
			}
			Driver.Click("calculateButton");
			return Driver.Ui(() => ((Dictionary<string, CodeType>)Driver.Member(Driver.Window, "codeTypes"))[(string)Driver.Member(Driver.Window, "currentCode")].TimesList.ToList());
		}

		/// <summary>
		/// Rounding to 6 places keeps floating-point noise such as 3.5999999 out of the text
		/// comparison.
		/// </summary>
		static string Round(double value) { return Math.Round(value, 6).ToString(); }

		[Fact]
		public void TimesCalculatorFillsTheGrid()
		{
			Driver.EnsureLoggedIn();
			TextBox odds = Driver.Get<TextBox>("VnbsvKM2L9");
			// The box is emptied before each key, so each key is judged alone: a letter and a
			// leading '.' are refused, a digit is let through.
			bool[] refused = "a5.".Select(c => { KeyPressEventArgs e = new KeyPressEventArgs(c); Driver.Ui(() => odds.Text = ""); Invoke(odds, "OnKeyPress", e); return e.Handled; }).ToArray();
			Assert.Equal(new[] { true, false, true }, refused);
			Calculate("zfpBYFfq6K", "Bws4VpFjoD=6");
			DataGridView grid = Driver.Get<DataGridView>("tmh4mjCgMG");
			Assert.Equal(6, Driver.Ui(() => grid.RowCount));
			// The fifth row is issue 5 at multiplier 2.
			Assert.Equal(new object[] { "5", "2" }, Driver.Ui(() => new[] { grid.Rows[4].Cells[0].Value, grid.Rows[4].Cells[1].Value }));
		}

		// Rows worked by hand: (unit x bets) per multiplier against odds x multiplier, gain over all outlay so far.
		[Theory]
		[InlineData("zfpBYFfq6K", "Bws4VpFjoD=6;tScBEXjAY8=10", "tScBEXjAY8", "1 1 1 1 2 2", "4:8:1.8 6:16:3.6")]
		[InlineData("HFQB8myDPb", "Bws4VpFjoD=5;xiJ45GWrpS=#7900;sCl4jJTPd0=5 bets;T79BNsf8KF=10", "T79BNsf8KF", "2 2 2 2 3", "1:2:17.6 5:11:18.4")]
		[InlineData("F8uBb8iUj5", "xiJ45GWrpS=#7878;sCl4jJTPd0=10 bets;VnbsvKM2L9=1;NosBxsi29l=0;K4OBSoC7c3=1", "NosBxsi29l", "2 4 7", "2:1.2:2.8 3:2.6:4.4")]
		public void GainTypesGiveTheirMultipliers(string radio, string fields, string input, string times, string rows)
		{
			// In the first case each multiplier costs 2. Round 4 at x1 has paid 8 and wins 9.8, a
			// gain of 1.8; round 6 at x2 has paid 16 and wins 19.6, a gain of 3.6.
			List<TimesData> list = Calculate(radio, fields);
			Assert.True(Driver.Get<Control>(input).Enabled);
			Assert.Equal(times, string.Join(" ", list.Select(d => d.Times)));
			foreach (string row in rows.Split(' '))
			{
				TimesData d = list[int.Parse(row.Split(':')[0]) - 1];
				Assert.Equal(row, d.Expect + ":" + Round(d.TotalOutput) + ":" + Round(d.Gain));
			}
		}

		[Fact]
		public void UnreachableTargetKeepsOneRawRound()
		{
			// Odds 9.8 on an outlay of 2 can never gain 400%.
			List<TimesData> list = Calculate("zfpBYFfq6K", "tScBEXjAY8=400");
			Assert.Equal(Ph(36872), Driver.LastMessage());
			// One round at x1: outlay 2, win 9.8, gain 7.8, ratio 7.8 / 2 = 390 %.
			Assert.Equal("1 2 7.8 390", string.Join(" ", list.Select(d => d.Times + " " + Round(d.TotalOutput) + " " + Round(d.Gain) + " " + Round(d.GainRatio))));
			Assert.Equal(1, Driver.Ui(() => Driver.Get<DataGridView>("tmh4mjCgMG").RowCount));
		}

		[Theory]
		[InlineData("zfpBYFfq6K", "Bws4VpFjoD=x", "期数和注数须为正整数")]
		[InlineData("zfpBYFfq6K", "VnbsvKM2L9=", "Odds 输入有误")]
		[InlineData("F8uBb8iUj5", "NosBxsi29l=-1", "Start 输入有误")]
		public void BadInputIsRefused(string radio, string field, string message)
		{
			// A valid run first leaves three rows, and a refused input must leave those rows as
			// they were.
			Assert.Equal(3, Calculate(radio, "").Count);
			Assert.Equal(3, Calculate(radio, field).Count);
			Assert.Equal(message, Driver.LastMessage());
		}

		[Fact]
		public void TwoDigitFilterCountsAndCopies()
		{
			Driver.EnsureLoggedIn();
			Driver.Ui(() => { Driver.Get<CheckBox>("SixthSetOption3").Checked = true; Driver.Get<CheckBox>("FirstSetOption1").Checked = false; });
			Driver.Text("secondCountLabel", "");
			Driver.Click("twoDigitGenerateButton");
			// The passes split on ',' what phrase 2542 joined, so under the stand-in phrases nothing is kept.
			Assert.Equal(EmptyCount, Driver.Get<Control>("secondCountLabel").Text);
			Assert.Equal("", Driver.Get<Control>("secondCopyBox").Text);
			Driver.Text("secondCopyBox", "01 02");
			Driver.Click("copySecondButton");
			Assert.Equal(Ph(42472), Driver.LastMessage());
			Assert.Equal("01 02", Driver.Ui(() => Clipboard.GetText()));
		}

		/// <summary>
		/// These are the option counts of the twelve sets in order, matching the names
		/// Set{s}Option{k}CheckBox.
		/// </summary>
		static readonly int[] SetSizes = { 5, 10, 8, 8, 8, 10, 10, 28, 10, 10, 10, 27 };

		static string Ticks()
		{
			// Each set gives one group, with 'x' for a ticked box and '-' for an empty one.
			return Driver.Ui(() => string.Join(" ", SetSizes.Select((n, s) => string.Concat(Enumerable.Range(1, n).Select(k => ((CheckBox)Driver.Member(Driver.Window, "Set" + (s + 1) + "Option" + k + "CheckBox")).Checked ? "x" : "-")))));
		}

		static void SetButton(int set, string text)
		{
			Control group = Driver.Get<Control>("Set" + set + "Option1CheckBox").Parent;
			// A set's buttons are found by text in the container of its first check box.
			Invoke(Driver.Ui(() => group.Controls.OfType<Button>().First(b => b.Text == text)), "OnClick", EventArgs.Empty);
		}

		[Fact]
		public void ThreeDigitFilterSelectsCountsAndCopies()
		{
			Driver.EnsureLoggedIn();
			SetButton(12, "All");
			SetButton(1, "Clear");
			// Reset ticks every box of sets 1 and 2 and clears the rest, including set 12, which
			// was all ticked.
			Driver.Click("resetSetsButton");
			string cleared = string.Join(" ", SetSizes.Skip(2).Select(n => new string('-', n)));
			Assert.Equal("xxxxx xxxxxxxxxx " + cleared, Ticks());
			SetButton(1, "Clear");
			SetButton(3, "All");
			// Substring(9) drops set 3's eight dashes and the space after them.
			Assert.Equal("----- xxxxxxxxxx xxxxxxxx " + cleared.Substring(9), Ticks());
			SetButton(2, "Clear");
			SetButton(3, "Clear");
			SetButton(1, "All");
			Assert.Equal("xxxxx ---------- " + cleared, Ticks());
			Driver.Text("resultCountLabel", "");
			Driver.Click("threeDigitGenerateButton");
			Assert.Equal(EmptyCount, Driver.Get<Control>("resultCountLabel").Text);
			Assert.Equal("", Driver.Get<Control>("firstCopyBox").Text);
			Driver.Text("firstCopyBox", "012 345");
			Driver.Click("copyFirstButton");
			Assert.Equal(Ph(42472), Driver.LastMessage());
			Assert.Equal("012 345", Driver.Ui(() => Clipboard.GetText()));
		}

		[Theory]
		[InlineData("twoDigitGenerateButton", "secondCountLabel")]
		[InlineData("threeDigitGenerateButton", "resultCountLabel")]
		public void FiltersWaitForLogin(string button, string label)
		{
			Driver.EnsureLoggedIn();
			Driver.Text(label, "before");
			// LoginStatus is static, so it is restored in the finally even if the click throws.
			Account.LoginStatus = false;
			try { Driver.Click(button); }
			finally { Account.LoginStatus = true; }
			Assert.Equal("请先登录", Driver.LastMessage());
			// The label keeps its text, so nothing was generated.
			Assert.Equal("before", Driver.Get<Control>(label).Text);
		}

		static readonly Dictionary<string, Func<string, object>> Codes = new Dictionary<string, Func<string, object>>
		{
			{ "Road", AppHelper.GetRoadDigit }, { "Size", AppHelper.GetSizeDigit }, { "Parity", AppHelper.GetParityDigit },
			{ "Prime", AppHelper.GetPrimeDigit }, { "Second", AppHelper.SecondSetDigitCode }, { "Third", AppHelper.ThirdSetDigitCode },
			{ "Fourth", AppHelper.FourthSetDigitCode }, { "Max", n => AppHelper.GetMaxDigit(n) }, { "Min", n => AppHelper.GetMinDigit(n) },
			{ "Sum", n => AppHelper.GetDigitSum(n) }, { "Tail", n => AppHelper.GetSumTail(n) }, { "Key", AppHelper.GetGroupKey },
			{ "Type", n => AppHelper.GetGroupType(LotteryTools.PredictionHelper.RemoveDuplicateChars(LotteryTools.PredictionHelper.SortDigits(n))) },
			{ "Odd", AppHelper.EleventhSetCode }, { "Half", n => AppHelper.NumberCategory(AppHelper.ConvertNumber(AppHelper.PrepareNumber(n))) },
		};

		/// <summary>
		/// Worked examples: Road is the digit mod 3; Sum of 381 is 3+8+1 = 12, and its Tail is 2;
		/// Half puts 00 to 49 at 0 and 50 to 99 at 1.
		/// </summary>
		[Theory]
		[InlineData("Road", "0 1 2 3 4 5 6 7 8 9", "0 1 2 0 1 2 0 1 2 0")]
		[InlineData("Size", "0 1 2 3 4 5 6 7 8 9", "小 小 小 小 小 大 大 大 大 大")]
		[InlineData("Parity", "0 1 2 3 4 5 6 7 8 9", "偶 奇 偶 奇 偶 奇 偶 奇 偶 奇")]
		[InlineData("Prime", "0 1 2 3 4 5 6 7 8 9", "合 质 质 质 合 质 合 质 合 合")]
		[InlineData("Second", "0 1 2 3 4 5 6 7 8 9", "小 小 小 中 中 中 中 大 大 大")]
		[InlineData("Third", "0 1 2 3 4 5 6 7 8 9", "偶 奇 偶 奇 偶 奇 偶 奇 偶 奇")]
		[InlineData("Fourth", "0 1 2 3 4 5 6 7 8 9", "合 质 质 质 合 质 合 质 合 合")]
		[InlineData("Max", "381 07 555", "8 7 5")]
		[InlineData("Min", "381 07 555", "1 0 5")]
		[InlineData("Sum", "381 99 999", "12 18 27")]
		[InlineData("Tail", "381 99 999", "2 8 7")]
		[InlineData("Key", "123 312 124 112 135 555", "2 2 1 1 0 0")]
		[InlineData("Type", "555 515 135", "1 2 3")]
		[InlineData("Odd", "07 10", "奇 偶")]
		[InlineData("Half", "00 49 50 99", "0 0 1 1")]
		public void DigitAndNumberCodes(string code, string inputs, string expected)
		{
			Assert.Equal(expected, string.Join(" ", inputs.Split(' ').Select(Codes[code])));
		}
	}
}
