/*
 * Keeps twelve numbered groups of option check boxes on the main window and provides handlers that
 * check or uncheck a whole group in one call. Each handler writes the Checked property of every
 * box in its group directly, in ascending option order, and never reads sender or e, which is why
 * ClearAllSelections can call them with null arguments. The groups share no state except the
 * CheckBox fields, so a later assignment to a box always wins over an earlier one.
 * ClearAllSelections composes the per-group handlers into one reset that runs CheckDefaultOptions
 * first, checks every Set2 box, and then unchecks every box in Sets 3 to 12.
 */
using System;
using System.Windows.Forms;

using MdiTabControl;

namespace IntelligentPlanning
{
    public partial class MainWindow : System.Windows.Forms.Form
    {
        /// <summary>
        /// The ten check boxes of group 2, from Option10 down to Option1. SelectSet2Options and
        /// DeselectSet2Options write all ten, and ClearAllSelections leaves them all checked. Like
        /// every field here, each must be assigned before any handler runs, or the first write to
        /// its Checked property throws NullReferenceException.
        /// </summary>
        private System.Windows.Forms.CheckBox Set2Option10CheckBox;
        private System.Windows.Forms.CheckBox Set2Option9CheckBox;
        private System.Windows.Forms.CheckBox Set2Option8CheckBox;
        private System.Windows.Forms.CheckBox Set2Option7CheckBox;
        private System.Windows.Forms.CheckBox Set2Option6CheckBox;
        private System.Windows.Forms.CheckBox Set2Option5CheckBox;
        private System.Windows.Forms.CheckBox Set2Option4CheckBox;
        private System.Windows.Forms.CheckBox Set2Option3CheckBox;
        private System.Windows.Forms.CheckBox Set2Option2CheckBox;
        private System.Windows.Forms.CheckBox Set2Option1CheckBox;
        /// <summary>
        /// The five check boxes of group 1. ClearSet1Options is the only method in this file that
        /// writes them; no method here checks them, and ClearAllSelections does not touch them
        /// except through whatever CheckDefaultOptions does.
        /// </summary>
        private System.Windows.Forms.CheckBox Set1Option5CheckBox;
        private System.Windows.Forms.CheckBox Set1Option4CheckBox;
        private System.Windows.Forms.CheckBox Set1Option3CheckBox;
        private System.Windows.Forms.CheckBox Set1Option2CheckBox;
        private System.Windows.Forms.CheckBox Set1Option1CheckBox;
        /// <summary>
        /// The ten check boxes of group 11, declared in an interleaved order (10, 5, 9, 4 and so
        /// on). Declaration order has no effect on behavior; SelectSet11Options and
        /// DeselectSet11Options write them in ascending order 1 to 10.
        /// </summary>
        private System.Windows.Forms.CheckBox Set11Option10CheckBox;
        private System.Windows.Forms.CheckBox Set11Option5CheckBox;
        private System.Windows.Forms.CheckBox Set11Option9CheckBox;
        private System.Windows.Forms.CheckBox Set11Option4CheckBox;
        private System.Windows.Forms.CheckBox Set11Option8CheckBox;
        private System.Windows.Forms.CheckBox Set11Option3CheckBox;
        private System.Windows.Forms.CheckBox Set11Option7CheckBox;
        private System.Windows.Forms.CheckBox Set11Option2CheckBox;
        private System.Windows.Forms.CheckBox Set11Option6CheckBox;
        private System.Windows.Forms.CheckBox Set11Option1CheckBox;
        /// <summary>
        /// The ten check boxes of group 10, declared in the same interleaved order as group 11.
        /// They are written in ascending order by SelectSet10Options and DeselectSet10Options, and
        /// ClearAllSelections leaves all ten unchecked.
        /// </summary>
        private System.Windows.Forms.CheckBox Set10Option10CheckBox;
        private System.Windows.Forms.CheckBox Set10Option5CheckBox;
        private System.Windows.Forms.CheckBox Set10Option9CheckBox;
        private System.Windows.Forms.CheckBox Set10Option4CheckBox;
        private System.Windows.Forms.CheckBox Set10Option8CheckBox;
        private System.Windows.Forms.CheckBox Set10Option3CheckBox;
        private System.Windows.Forms.CheckBox Set10Option7CheckBox;
        private System.Windows.Forms.CheckBox Set10Option2CheckBox;
        private System.Windows.Forms.CheckBox Set10Option6CheckBox;
        private System.Windows.Forms.CheckBox Set10Option1CheckBox;
        /// <summary>
        /// The ten check boxes of group 9, again declared interleaved. SelectSet9Options and
        /// DeselectSet9Options cover all ten, and ClearAllSelections leaves them unchecked.
        /// </summary>
        private System.Windows.Forms.CheckBox Set9Option10CheckBox;
        private System.Windows.Forms.CheckBox Set9Option5CheckBox;
        private System.Windows.Forms.CheckBox Set9Option9CheckBox;
        private System.Windows.Forms.CheckBox Set9Option4CheckBox;
        private System.Windows.Forms.CheckBox Set9Option8CheckBox;
        private System.Windows.Forms.CheckBox Set9Option3CheckBox;
        private System.Windows.Forms.CheckBox Set9Option7CheckBox;
        private System.Windows.Forms.CheckBox Set9Option2CheckBox;
        private System.Windows.Forms.CheckBox Set9Option6CheckBox;
        private System.Windows.Forms.CheckBox Set9Option1CheckBox;
        /// <summary>
        /// The twenty-eight check boxes of group 8, the largest group, declared from Option28 down
        /// to Option1. Both SelectSet8Options and DeselectSet8Options list all twenty-eight boxes,
        /// so adding or removing a box here means editing both methods to keep them symmetric.
        /// </summary>
        private System.Windows.Forms.CheckBox Set8Option28CheckBox;
        private System.Windows.Forms.CheckBox Set8Option27CheckBox;
        private System.Windows.Forms.CheckBox Set8Option26CheckBox;
        private System.Windows.Forms.CheckBox Set8Option25CheckBox;
        private System.Windows.Forms.CheckBox Set8Option24CheckBox;
        private System.Windows.Forms.CheckBox Set8Option23CheckBox;
        private System.Windows.Forms.CheckBox Set8Option22CheckBox;
        private System.Windows.Forms.CheckBox Set8Option21CheckBox;
        private System.Windows.Forms.CheckBox Set8Option20CheckBox;
        private System.Windows.Forms.CheckBox Set8Option19CheckBox;
        private System.Windows.Forms.CheckBox Set8Option18CheckBox;
        private System.Windows.Forms.CheckBox Set8Option17CheckBox;
        private System.Windows.Forms.CheckBox Set8Option16CheckBox;
        private System.Windows.Forms.CheckBox Set8Option15CheckBox;
        private System.Windows.Forms.CheckBox Set8Option14CheckBox;
        private System.Windows.Forms.CheckBox Set8Option13CheckBox;
        private System.Windows.Forms.CheckBox Set8Option12CheckBox;
        private System.Windows.Forms.CheckBox Set8Option11CheckBox;
        private System.Windows.Forms.CheckBox Set8Option10CheckBox;
        private System.Windows.Forms.CheckBox Set8Option9CheckBox;
        private System.Windows.Forms.CheckBox Set8Option8CheckBox;
        private System.Windows.Forms.CheckBox Set8Option7CheckBox;
        private System.Windows.Forms.CheckBox Set8Option6CheckBox;
        private System.Windows.Forms.CheckBox Set8Option5CheckBox;
        private System.Windows.Forms.CheckBox Set8Option4CheckBox;
        private System.Windows.Forms.CheckBox Set8Option3CheckBox;
        private System.Windows.Forms.CheckBox Set8Option2CheckBox;
        private System.Windows.Forms.CheckBox Set8Option1CheckBox;
        /// <summary>
        /// The twenty-seven check boxes of group 12, declared in three interleaved runs (27, 18, 9,
        /// 26, 17, 8 and so on). SelectSet12Options and DeselectSet12Options write them in
        /// ascending order 1 to 27, so any change to the group must be repeated in both methods.
        /// </summary>
        private System.Windows.Forms.CheckBox Set12Option27CheckBox;
        private System.Windows.Forms.CheckBox Set12Option18CheckBox;
        private System.Windows.Forms.CheckBox Set12Option9CheckBox;
        private System.Windows.Forms.CheckBox Set12Option26CheckBox;
        private System.Windows.Forms.CheckBox Set12Option17CheckBox;
        private System.Windows.Forms.CheckBox Set12Option8CheckBox;
        private System.Windows.Forms.CheckBox Set12Option25CheckBox;
        private System.Windows.Forms.CheckBox Set12Option16CheckBox;
        private System.Windows.Forms.CheckBox Set12Option7CheckBox;
        private System.Windows.Forms.CheckBox Set12Option24CheckBox;
        private System.Windows.Forms.CheckBox Set12Option15CheckBox;
        private System.Windows.Forms.CheckBox Set12Option6CheckBox;
        private System.Windows.Forms.CheckBox Set12Option23CheckBox;
        private System.Windows.Forms.CheckBox Set12Option14CheckBox;
        private System.Windows.Forms.CheckBox Set12Option5CheckBox;
        private System.Windows.Forms.CheckBox Set12Option22CheckBox;
        private System.Windows.Forms.CheckBox Set12Option13CheckBox;
        private System.Windows.Forms.CheckBox Set12Option4CheckBox;
        private System.Windows.Forms.CheckBox Set12Option21CheckBox;
        private System.Windows.Forms.CheckBox Set12Option12CheckBox;
        private System.Windows.Forms.CheckBox Set12Option3CheckBox;
        private System.Windows.Forms.CheckBox Set12Option20CheckBox;
        private System.Windows.Forms.CheckBox Set12Option11CheckBox;
        private System.Windows.Forms.CheckBox Set12Option2CheckBox;
        private System.Windows.Forms.CheckBox Set12Option19CheckBox;
        private System.Windows.Forms.CheckBox Set12Option10CheckBox;
        private System.Windows.Forms.CheckBox Set12Option1CheckBox;
        /// <summary>
        /// The ten check boxes of group 6, declared from Option10 down to Option1.
        /// SelectSet6Options and DeselectSet6Options write all ten, and ClearAllSelections calls
        /// DeselectSet6Options as its final step.
        /// </summary>
        private System.Windows.Forms.CheckBox Set6Option10CheckBox;
        private System.Windows.Forms.CheckBox Set6Option9CheckBox;
        private System.Windows.Forms.CheckBox Set6Option8CheckBox;
        private System.Windows.Forms.CheckBox Set6Option7CheckBox;
        private System.Windows.Forms.CheckBox Set6Option6CheckBox;
        private System.Windows.Forms.CheckBox Set6Option5CheckBox;
        private System.Windows.Forms.CheckBox Set6Option4CheckBox;
        private System.Windows.Forms.CheckBox Set6Option3CheckBox;
        private System.Windows.Forms.CheckBox Set6Option2CheckBox;
        private System.Windows.Forms.CheckBox Set6Option1CheckBox;
        /// <summary>
        /// The ten check boxes of group 7, declared from Option10 down to Option1.
        /// SelectSet7Options and DeselectSet7Options write all ten, and ClearAllSelections leaves
        /// them unchecked.
        /// </summary>
        private System.Windows.Forms.CheckBox Set7Option10CheckBox;
        private System.Windows.Forms.CheckBox Set7Option9CheckBox;
        private System.Windows.Forms.CheckBox Set7Option8CheckBox;
        private System.Windows.Forms.CheckBox Set7Option7CheckBox;
        private System.Windows.Forms.CheckBox Set7Option6CheckBox;
        private System.Windows.Forms.CheckBox Set7Option5CheckBox;
        private System.Windows.Forms.CheckBox Set7Option4CheckBox;
        private System.Windows.Forms.CheckBox Set7Option3CheckBox;
        private System.Windows.Forms.CheckBox Set7Option2CheckBox;
        private System.Windows.Forms.CheckBox Set7Option1CheckBox;
        /// <summary>
        /// The eight check boxes of group 4, declared out of numeric order. SelectSet4Options and
        /// DeselectSet4Options write all eight in ascending order.
        /// </summary>
        private System.Windows.Forms.CheckBox Set4Option1CheckBox;
        private System.Windows.Forms.CheckBox Set4Option2CheckBox;
        private System.Windows.Forms.CheckBox Set4Option8CheckBox;
        private System.Windows.Forms.CheckBox Set4Option3CheckBox;
        private System.Windows.Forms.CheckBox Set4Option7CheckBox;
        private System.Windows.Forms.CheckBox Set4Option4CheckBox;
        private System.Windows.Forms.CheckBox Set4Option6CheckBox;
        private System.Windows.Forms.CheckBox Set4Option5CheckBox;
        /// <summary>
        /// The eight check boxes of group 5, declared in the same order as group 4.
        /// SelectSet5Options and DeselectSet5Options write all eight, and ClearAllSelections leaves
        /// them unchecked.
        /// </summary>
        private System.Windows.Forms.CheckBox Set5Option1CheckBox;
        private System.Windows.Forms.CheckBox Set5Option2CheckBox;
        private System.Windows.Forms.CheckBox Set5Option8CheckBox;
        private System.Windows.Forms.CheckBox Set5Option3CheckBox;
        private System.Windows.Forms.CheckBox Set5Option7CheckBox;
        private System.Windows.Forms.CheckBox Set5Option4CheckBox;
        private System.Windows.Forms.CheckBox Set5Option6CheckBox;
        private System.Windows.Forms.CheckBox Set5Option5CheckBox;
        /// <summary>
        /// The eight check boxes of group 3, declared out of numeric order. SelectSet3Options and
        /// DeselectSet3Options write all eight in ascending order.
        /// </summary>
        private System.Windows.Forms.CheckBox Set3Option5CheckBox;
        private System.Windows.Forms.CheckBox Set3Option8CheckBox;
        private System.Windows.Forms.CheckBox Set3Option1CheckBox;
        private System.Windows.Forms.CheckBox Set3Option7CheckBox;
        private System.Windows.Forms.CheckBox Set3Option2CheckBox;
        private System.Windows.Forms.CheckBox Set3Option6CheckBox;
        private System.Windows.Forms.CheckBox Set3Option3CheckBox;
        private System.Windows.Forms.CheckBox Set3Option4CheckBox;

        /// <summary>
        /// Unchecks all five group-1 boxes; group 1 has no matching select method in this file. The
        /// signature matches the EventHandler delegate so the method can be attached to a control
        /// event, but sender and e are never read.
        /// </summary>
        private void ClearSet1Options(object sender, EventArgs e)
        {
            Set1Option1CheckBox.Checked = false;
            Set1Option2CheckBox.Checked = false;
            Set1Option3CheckBox.Checked = false;
            Set1Option4CheckBox.Checked = false;
            Set1Option5CheckBox.Checked = false;
        }


        /// <summary>
        /// Checks all ten group-2 boxes in order 1 to 10. A WinForms CheckBox raises CheckedChanged
        /// only when its value actually changes, so if boxes 1 to 3 were already checked, only
        /// boxes 4 to 10 raise it. Calling the method twice leaves the same state, and the second
        /// call raises no change events.
        /// </summary>
        private void SelectSet2Options(object sender, EventArgs e)
        {
            // Any CheckedChanged handler attached to these boxes runs as soon as each box's
            // assignment is made, before the next box is set, so such a handler can see the group
            // half updated.
            Set2Option1CheckBox.Checked = true;
            Set2Option2CheckBox.Checked = true;
            Set2Option3CheckBox.Checked = true;
            Set2Option4CheckBox.Checked = true;
            Set2Option5CheckBox.Checked = true;
            Set2Option6CheckBox.Checked = true;
            Set2Option7CheckBox.Checked = true;
            Set2Option8CheckBox.Checked = true;
            Set2Option9CheckBox.Checked = true;
            Set2Option10CheckBox.Checked = true;
        }


        /// <summary>
        /// Unchecks all ten group-2 boxes, mirroring SelectSet2Options box for box; running Select
        /// and then Deselect leaves every group-2 box unchecked whatever the starting state was.
        /// </summary>
        private void DeselectSet2Options(object sender, EventArgs e)
        {
            Set2Option1CheckBox.Checked = false;
            Set2Option2CheckBox.Checked = false;
            Set2Option3CheckBox.Checked = false;
            Set2Option4CheckBox.Checked = false;
            Set2Option5CheckBox.Checked = false;
            Set2Option6CheckBox.Checked = false;
            Set2Option7CheckBox.Checked = false;
            Set2Option8CheckBox.Checked = false;
            Set2Option9CheckBox.Checked = false;
            Set2Option10CheckBox.Checked = false;
        }


        /// <summary>
        /// Checks all eight group-3 boxes in order 1 to 8. Boxes that are already checked keep
        /// their value and raise no CheckedChanged event.
        /// </summary>
        private void SelectSet3Options(object sender, EventArgs e)
        {
            Set3Option1CheckBox.Checked = true;
            Set3Option2CheckBox.Checked = true;
            Set3Option3CheckBox.Checked = true;
            Set3Option4CheckBox.Checked = true;
            Set3Option5CheckBox.Checked = true;
            Set3Option6CheckBox.Checked = true;
            Set3Option7CheckBox.Checked = true;
            Set3Option8CheckBox.Checked = true;
        }

        /// <summary>
        /// Unchecks all eight group-3 boxes. ClearAllSelections calls this right after checking
        /// group 2, so group 3 always ends that reset unchecked.
        /// </summary>
        private void DeselectSet3Options(object sender, EventArgs e)
        {
            Set3Option1CheckBox.Checked = false;
            Set3Option2CheckBox.Checked = false;
            Set3Option3CheckBox.Checked = false;
            Set3Option4CheckBox.Checked = false;
            Set3Option5CheckBox.Checked = false;
            Set3Option6CheckBox.Checked = false;
            Set3Option7CheckBox.Checked = false;
            Set3Option8CheckBox.Checked = false;
        }

        /// <summary>
        /// Checks all eight group-4 boxes in ascending order; the method does not depend on the
        /// boxes' starting state.
        /// </summary>
        private void SelectSet4Options(object sender, EventArgs e)
        {
            Set4Option1CheckBox.Checked = true;
            Set4Option2CheckBox.Checked = true;
            Set4Option3CheckBox.Checked = true;
            Set4Option4CheckBox.Checked = true;
            Set4Option5CheckBox.Checked = true;
            Set4Option6CheckBox.Checked = true;
            Set4Option7CheckBox.Checked = true;
            Set4Option8CheckBox.Checked = true;
        }


        /// <summary>
        /// Unchecks all eight group-4 boxes. In ClearAllSelections it runs after
        /// DeselectSet5Options; the order between these two calls does not matter because they
        /// write disjoint sets of boxes.
        /// </summary>
        private void DeselectSet4Options(object sender, EventArgs e)
        {
            Set4Option1CheckBox.Checked = false;
            Set4Option2CheckBox.Checked = false;
            Set4Option3CheckBox.Checked = false;
            Set4Option4CheckBox.Checked = false;
            Set4Option5CheckBox.Checked = false;
            Set4Option6CheckBox.Checked = false;
            Set4Option7CheckBox.Checked = false;
            Set4Option8CheckBox.Checked = false;
        }

        /// <summary>
        /// Checks all eight group-5 boxes in order 1 to 8, the counterpart of DeselectSet5Options
        /// below.
        /// </summary>
        private void SelectSet5Options(object sender, EventArgs e)
        {
            Set5Option1CheckBox.Checked = true;
            Set5Option2CheckBox.Checked = true;
            Set5Option3CheckBox.Checked = true;
            Set5Option4CheckBox.Checked = true;
            Set5Option5CheckBox.Checked = true;
            Set5Option6CheckBox.Checked = true;
            Set5Option7CheckBox.Checked = true;
            Set5Option8CheckBox.Checked = true;
        }

        /// <summary>
        /// Unchecks all eight group-5 boxes; a box that is already unchecked raises no
        /// CheckedChanged event when it is set to false again.
        /// </summary>
        private void DeselectSet5Options(object sender, EventArgs e)
        {
            Set5Option1CheckBox.Checked = false;
            Set5Option2CheckBox.Checked = false;
            Set5Option3CheckBox.Checked = false;
            Set5Option4CheckBox.Checked = false;
            Set5Option5CheckBox.Checked = false;
            Set5Option6CheckBox.Checked = false;
            Set5Option7CheckBox.Checked = false;
            Set5Option8CheckBox.Checked = false;
        }

        /// <summary>
        /// Checks all ten group-6 boxes in order 1 to 10.
        /// </summary>
        private void SelectSet6Options(object sender, EventArgs e)
        {
            Set6Option1CheckBox.Checked = true;
            Set6Option2CheckBox.Checked = true;
            Set6Option3CheckBox.Checked = true;
            Set6Option4CheckBox.Checked = true;
            Set6Option5CheckBox.Checked = true;
            Set6Option6CheckBox.Checked = true;
            Set6Option7CheckBox.Checked = true;
            Set6Option8CheckBox.Checked = true;
            Set6Option9CheckBox.Checked = true;
            Set6Option10CheckBox.Checked = true;
        }


        /// <summary>
        /// Unchecks all ten group-6 boxes. It is the last call in ClearAllSelections, but since no
        /// other call there touches group 6, its position in that sequence does not change the
        /// outcome.
        /// </summary>
        private void DeselectSet6Options(object sender, EventArgs e)
        {
            Set6Option1CheckBox.Checked = false;
            Set6Option2CheckBox.Checked = false;
            Set6Option3CheckBox.Checked = false;
            Set6Option4CheckBox.Checked = false;
            Set6Option5CheckBox.Checked = false;
            Set6Option6CheckBox.Checked = false;
            Set6Option7CheckBox.Checked = false;
            Set6Option8CheckBox.Checked = false;
            Set6Option9CheckBox.Checked = false;
            Set6Option10CheckBox.Checked = false;
        }

        /// <summary>
        /// Checks all ten group-7 boxes in order 1 to 10.
        /// </summary>
        private void SelectSet7Options(object sender, EventArgs e)
        {
            Set7Option1CheckBox.Checked = true;
            Set7Option2CheckBox.Checked = true;
            Set7Option3CheckBox.Checked = true;
            Set7Option4CheckBox.Checked = true;
            Set7Option5CheckBox.Checked = true;
            Set7Option6CheckBox.Checked = true;
            Set7Option7CheckBox.Checked = true;
            Set7Option8CheckBox.Checked = true;
            Set7Option9CheckBox.Checked = true;
            Set7Option10CheckBox.Checked = true;
        }


        /// <summary>
        /// Unchecks all ten group-7 boxes, mirroring SelectSet7Options box for box.
        /// </summary>
        private void DeselectSet7Options(object sender, EventArgs e)
        {
            Set7Option1CheckBox.Checked = false;
            Set7Option2CheckBox.Checked = false;
            Set7Option3CheckBox.Checked = false;
            Set7Option4CheckBox.Checked = false;
            Set7Option5CheckBox.Checked = false;
            Set7Option6CheckBox.Checked = false;
            Set7Option7CheckBox.Checked = false;
            Set7Option8CheckBox.Checked = false;
            Set7Option9CheckBox.Checked = false;
            Set7Option10CheckBox.Checked = false;
        }

        /// <summary>
        /// Unchecks all twenty-eight group-8 boxes. This is the only group whose deselect method
        /// appears before its select method in the file; the order of declaration has no effect.
        /// </summary>
        private void DeselectSet8Options(object sender, EventArgs e)
        {
            Set8Option1CheckBox.Checked = false;
            Set8Option2CheckBox.Checked = false;
            Set8Option3CheckBox.Checked = false;
            Set8Option4CheckBox.Checked = false;
            Set8Option5CheckBox.Checked = false;
            Set8Option6CheckBox.Checked = false;
            Set8Option7CheckBox.Checked = false;
            Set8Option8CheckBox.Checked = false;
            Set8Option9CheckBox.Checked = false;
            Set8Option10CheckBox.Checked = false;
            Set8Option11CheckBox.Checked = false;
            Set8Option12CheckBox.Checked = false;
            Set8Option13CheckBox.Checked = false;
            Set8Option14CheckBox.Checked = false;
            Set8Option15CheckBox.Checked = false;
            Set8Option16CheckBox.Checked = false;
            Set8Option17CheckBox.Checked = false;
            Set8Option18CheckBox.Checked = false;
            Set8Option19CheckBox.Checked = false;
            Set8Option20CheckBox.Checked = false;
            Set8Option21CheckBox.Checked = false;
            Set8Option22CheckBox.Checked = false;
            Set8Option23CheckBox.Checked = false;
            Set8Option24CheckBox.Checked = false;
            Set8Option25CheckBox.Checked = false;
            Set8Option26CheckBox.Checked = false;
            Set8Option27CheckBox.Checked = false;
            Set8Option28CheckBox.Checked = false;
        }

        /// <summary>
        /// Checks all twenty-eight group-8 boxes in order 1 to 28. For example, if boxes 1 to 27
        /// are already checked, only Option28 changes and raises CheckedChanged.
        /// </summary>
        private void SelectSet8Options(object sender, EventArgs e)
        {
            Set8Option1CheckBox.Checked = true;
            Set8Option2CheckBox.Checked = true;
            Set8Option3CheckBox.Checked = true;
            Set8Option4CheckBox.Checked = true;
            Set8Option5CheckBox.Checked = true;
            Set8Option6CheckBox.Checked = true;
            Set8Option7CheckBox.Checked = true;
            Set8Option8CheckBox.Checked = true;
            Set8Option9CheckBox.Checked = true;
            Set8Option10CheckBox.Checked = true;
            Set8Option11CheckBox.Checked = true;
            Set8Option12CheckBox.Checked = true;
            Set8Option13CheckBox.Checked = true;
            Set8Option14CheckBox.Checked = true;
            Set8Option15CheckBox.Checked = true;
            Set8Option16CheckBox.Checked = true;
            Set8Option17CheckBox.Checked = true;
            Set8Option18CheckBox.Checked = true;
            Set8Option19CheckBox.Checked = true;
            Set8Option20CheckBox.Checked = true;
            Set8Option21CheckBox.Checked = true;
            Set8Option22CheckBox.Checked = true;
            Set8Option23CheckBox.Checked = true;
            Set8Option24CheckBox.Checked = true;
            Set8Option25CheckBox.Checked = true;
            Set8Option26CheckBox.Checked = true;
            Set8Option27CheckBox.Checked = true;
            Set8Option28CheckBox.Checked = true;
        }

        /// <summary>
        /// Checks all ten group-9 boxes in order 1 to 10.
        /// </summary>
        private void SelectSet9Options(object sender, EventArgs e)
        {
            Set9Option1CheckBox.Checked = true;
            Set9Option2CheckBox.Checked = true;
            Set9Option3CheckBox.Checked = true;
            Set9Option4CheckBox.Checked = true;
            Set9Option5CheckBox.Checked = true;
            Set9Option6CheckBox.Checked = true;
            Set9Option7CheckBox.Checked = true;
            Set9Option8CheckBox.Checked = true;
            Set9Option9CheckBox.Checked = true;
            Set9Option10CheckBox.Checked = true;
        }

        /// <summary>
        /// Unchecks all ten group-9 boxes, mirroring SelectSet9Options.
        /// </summary>
        private void DeselectSet9Options(object sender, EventArgs e)
        {
            Set9Option1CheckBox.Checked = false;
            Set9Option2CheckBox.Checked = false;
            Set9Option3CheckBox.Checked = false;
            Set9Option4CheckBox.Checked = false;
            Set9Option5CheckBox.Checked = false;
            Set9Option6CheckBox.Checked = false;
            Set9Option7CheckBox.Checked = false;
            Set9Option8CheckBox.Checked = false;
            Set9Option9CheckBox.Checked = false;
            Set9Option10CheckBox.Checked = false;
        }

        /// <summary>
        /// Checks all ten group-10 boxes in order 1 to 10.
        /// </summary>
        private void SelectSet10Options(object sender, EventArgs e)
        {
            Set10Option1CheckBox.Checked = true;
            Set10Option2CheckBox.Checked = true;
            Set10Option3CheckBox.Checked = true;
            Set10Option4CheckBox.Checked = true;
            Set10Option5CheckBox.Checked = true;
            Set10Option6CheckBox.Checked = true;
            Set10Option7CheckBox.Checked = true;
            Set10Option8CheckBox.Checked = true;
            Set10Option9CheckBox.Checked = true;
            Set10Option10CheckBox.Checked = true;
        }

        /// <summary>
        /// Unchecks all ten group-10 boxes, mirroring SelectSet10Options.
        /// </summary>
        private void DeselectSet10Options(object sender, EventArgs e)
        {
            Set10Option1CheckBox.Checked = false;
            Set10Option2CheckBox.Checked = false;
            Set10Option3CheckBox.Checked = false;
            Set10Option4CheckBox.Checked = false;
            Set10Option5CheckBox.Checked = false;
            Set10Option6CheckBox.Checked = false;
            Set10Option7CheckBox.Checked = false;
            Set10Option8CheckBox.Checked = false;
            Set10Option9CheckBox.Checked = false;
            Set10Option10CheckBox.Checked = false;
        }

        /// <summary>
        /// Checks all ten group-11 boxes in ascending order, independent of the interleaved field
        /// declaration order.
        /// </summary>
        private void SelectSet11Options(object sender, EventArgs e)
        {
            Set11Option1CheckBox.Checked = true;
            Set11Option2CheckBox.Checked = true;
            Set11Option3CheckBox.Checked = true;
            Set11Option4CheckBox.Checked = true;
            Set11Option5CheckBox.Checked = true;
            Set11Option6CheckBox.Checked = true;
            Set11Option7CheckBox.Checked = true;
            Set11Option8CheckBox.Checked = true;
            Set11Option9CheckBox.Checked = true;
            Set11Option10CheckBox.Checked = true;
        }

        /// <summary>
        /// Unchecks all ten group-11 boxes. ClearAllSelections calls this after
        /// DeselectSet12Options; the two write disjoint boxes, so swapping them would not change
        /// the result.
        /// </summary>
        private void DeselectSet11Options(object sender, EventArgs e)
        {
            Set11Option1CheckBox.Checked = false;
            Set11Option2CheckBox.Checked = false;
            Set11Option3CheckBox.Checked = false;
            Set11Option4CheckBox.Checked = false;
            Set11Option5CheckBox.Checked = false;
            Set11Option6CheckBox.Checked = false;
            Set11Option7CheckBox.Checked = false;
            Set11Option8CheckBox.Checked = false;
            Set11Option9CheckBox.Checked = false;
            Set11Option10CheckBox.Checked = false;
        }

        /// <summary>
        /// Checks all twenty-seven group-12 boxes in order 1 to 27. The list must name every box
        /// exactly once; a box left out here would keep its previous value.
        /// </summary>
        private void SelectSet12Options(object sender, EventArgs e)
        {
            Set12Option1CheckBox.Checked = true;
            Set12Option2CheckBox.Checked = true;
            Set12Option3CheckBox.Checked = true;
            Set12Option4CheckBox.Checked = true;
            Set12Option5CheckBox.Checked = true;
            Set12Option6CheckBox.Checked = true;
            Set12Option7CheckBox.Checked = true;
            Set12Option8CheckBox.Checked = true;
            Set12Option9CheckBox.Checked = true;
            Set12Option10CheckBox.Checked = true;
            Set12Option11CheckBox.Checked = true;
            Set12Option12CheckBox.Checked = true;
            Set12Option13CheckBox.Checked = true;
            Set12Option14CheckBox.Checked = true;
            Set12Option15CheckBox.Checked = true;
            Set12Option16CheckBox.Checked = true;
            Set12Option17CheckBox.Checked = true;
            Set12Option18CheckBox.Checked = true;
            Set12Option19CheckBox.Checked = true;
            Set12Option20CheckBox.Checked = true;
            Set12Option21CheckBox.Checked = true;
            Set12Option22CheckBox.Checked = true;
            Set12Option23CheckBox.Checked = true;
            Set12Option24CheckBox.Checked = true;
            Set12Option25CheckBox.Checked = true;
            Set12Option26CheckBox.Checked = true;
            Set12Option27CheckBox.Checked = true;
        }

        /// <summary>
        /// Unchecks all twenty-seven group-12 boxes, the exact mirror of SelectSet12Options.
        /// </summary>
        private void DeselectSet12Options(object sender, EventArgs e)
        {
            Set12Option1CheckBox.Checked = false;
            Set12Option2CheckBox.Checked = false;
            Set12Option3CheckBox.Checked = false;
            Set12Option4CheckBox.Checked = false;
            Set12Option5CheckBox.Checked = false;
            Set12Option6CheckBox.Checked = false;
            Set12Option7CheckBox.Checked = false;
            Set12Option8CheckBox.Checked = false;
            Set12Option9CheckBox.Checked = false;
            Set12Option10CheckBox.Checked = false;
            Set12Option11CheckBox.Checked = false;
            Set12Option12CheckBox.Checked = false;
            Set12Option13CheckBox.Checked = false;
            Set12Option14CheckBox.Checked = false;
            Set12Option15CheckBox.Checked = false;
            Set12Option16CheckBox.Checked = false;
            Set12Option17CheckBox.Checked = false;
            Set12Option18CheckBox.Checked = false;
            Set12Option19CheckBox.Checked = false;
            Set12Option20CheckBox.Checked = false;
            Set12Option21CheckBox.Checked = false;
            Set12Option22CheckBox.Checked = false;
            Set12Option23CheckBox.Checked = false;
            Set12Option24CheckBox.Checked = false;
            Set12Option25CheckBox.Checked = false;
            Set12Option26CheckBox.Checked = false;
            Set12Option27CheckBox.Checked = false;
        }

        /// <summary>
        /// Resets the window's option boxes in one pass by calling the per-group handlers directly
        /// with null arguments, which works only because none of them reads sender or e. Despite
        /// its name, it leaves every Set2 box checked and every box in Sets 3 to 12 unchecked. For
        /// example, starting with Set2Option3 unchecked and Set3Option1 checked, it ends with
        /// Set2Option3 checked and Set3Option1 unchecked. Group 1 is left as CheckDefaultOptions
        /// leaves it.
        /// </summary>
        private void ClearAllSelections(object sender, EventArgs e)
        {
            // Runs first, so every later call in this method overrides whatever it sets on boxes
            // in Sets 2 to 12; if it checks a Set3 box, for example, DeselectSet3Options then
            // unchecks it again.
            CheckDefaultOptions(null, null);
            // Group 2 is the only group this method checks rather than clears, and because it runs
            // after CheckDefaultOptions, all ten Set2 boxes end up checked regardless of what that
            // call did.
            SelectSet2Options(null, null);
            // From here on, each call clears one group. The groups are disjoint, so the order of
            // these remaining calls does not affect the final state; it only affects the order in
            // which any CheckedChanged handlers fire.
            DeselectSet3Options(null, null);
            DeselectSet5Options(null, null);
            DeselectSet4Options(null, null);
            DeselectSet7Options(null, null);
            DeselectSet8Options(null, null);
            DeselectSet9Options(null, null);
            DeselectSet10Options(null, null);
            DeselectSet12Options(null, null);
            DeselectSet11Options(null, null);
            DeselectSet6Options(null, null);
        }
    }
}
