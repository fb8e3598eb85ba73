using ConstantPool;

namespace IntelligentPlanning
{
	/// <summary>
	/// One plan row from the plan service. Two plans are equal when all seventeen values match.
	/// </summary>
	public class Plan
	{
		private readonly string key;

		public string ViewExpect { get; private set; }
		public string Play { get; private set; }
		public string Index { get; private set; }
		public int Cycle { get; private set; }
		public int Number { get; private set; }
		public string ViweTimes { get; private set; }
		public double Gain { get; private set; }
		public string State { get; private set; }
		public string ViewPlay { get; private set; }
		public string Category { get; private set; }
		public string PrizePostion { get; private set; }
		public string Value { get; private set; }
		public int CurrentCycle { get; private set; }
		public string ModeText { get; private set; }
		public string Times { get; private set; }
		public string PlanID { get; private set; }
		public string Extra { get; private set; }

		public Plan(string viewExpect, string play, string index, string cycle, string number, string viweTimes, string gain, string state, string viewPlay, string category, string prizePostion, string value, string currentCycle, string modeText, string times, string planID, string extra)
		{
			// Equality compares the raw constructor text, not parsed values: cycle "1" and "01"
			// give equal Cycle but different keys. The separator stops neighbouring fields from
			// running together.
			key = string.Join("\u0001", new string[] { viewExpect, play, index, cycle, number, viweTimes, gain, state, viewPlay, category, prizePostion, value, currentCycle, modeText, times, planID, extra });
			ViewExpect = viewExpect;
			Play = play;
			Index = index;
			// A non-numeric or null argument throws here. Parsing follows the current culture, so
			// the decimal separator in gain must match it.
			Cycle = int.Parse(cycle);
			Number = int.Parse(number);
			ViweTimes = viweTimes;
			Gain = double.Parse(gain);
			State = state;
			ViewPlay = viewPlay;
			Category = category;
			PrizePostion = prizePostion;
			Value = value;
			CurrentCycle = int.Parse(currentCycle);
			ModeText = modeText;
			Times = times;
			PlanID = planID;
			Extra = extra;
		}

		public bool CheckPlanIsWIn()
		{
			// A State containing the phrase anywhere counts.
			return State.IndexOf(StringTable.GetPhrase(47250)) > -1;
		}

		public bool CheckPlanIsWait()
		{
			return State.IndexOf(StringTable.GetPhrase(47258)) > -1;
		}

		public override bool Equals(object obj)
		{
			Plan other = obj as Plan;
			return other != null && other.key == key;
		}

		public override int GetHashCode()
		{
			// Hashing the same key keeps hash lookups consistent with Equals.
			return key.GetHashCode();
		}
	}
}
