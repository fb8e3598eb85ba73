using System;
using System.Drawing;
using System.Windows.Forms;

namespace IntelligentPlanning
{
	public class FrmViewPlanRow : Form
	{
		public FrmViewPlanRow(Plan plan)
		{
			Text = "计划详情";
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(360, 300);
			MinimizeBox = false;
			MaximizeBox = false;
			TextBox details = new TextBox();
			details.Multiline = true;
			details.ReadOnly = true;
			// The box is read-only and not a tab stop. It fills the window and scrolls when the
			// plan text runs long.
			details.TabStop = false;
			details.ScrollBars = ScrollBars.Vertical;
			details.Dock = DockStyle.Fill;
			// The fields are joined one per line with their labels. A null field shows as an empty
			// value.
			details.Text = string.Join(Environment.NewLine, new string[] {
				"期号: " + plan.ViewExpect,
				"玩法: " + plan.Play,
				"显示玩法: " + plan.ViewPlay,
				"位置: " + plan.Index,
				"号码: " + plan.Value,
				"注数: " + plan.Number,
				"周期: " + plan.Cycle,
				"当前周期: " + plan.CurrentCycle,
				"倍数: " + plan.ViweTimes,
				"倍投: " + plan.Times,
				"盈亏: " + plan.Gain,
				"状态: " + plan.State,
				"中奖位置: " + plan.PrizePostion });
			Controls.Add(details);
		}
	}
}
