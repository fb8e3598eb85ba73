/*
 * A double-buffered list view that drops notify message 0x14 instead of passing it on to base
 * handling.
 */
using System.Windows.Forms;

namespace Ui.FlickerFree {
	internal class FlickerFreeListView : ListView {
		public FlickerFreeListView() {
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
			SetStyle(ControlStyles.EnableNotifyMessage, true);
		}
		protected override void OnNotifyMessage(Message b) {
			if (b.Msg != 0x14) {
				base.OnNotifyMessage(b);
			}
		}
	}
}
