/*
 * Checks a plan history table against a timing rule and writes a text report into BScausg8uk, and
 * keeps dependent combo boxes filled as the parent selections change. VeirfyPlanFile reads rows
 * from historyList and walks them from the last row upward in windows of up to spanBox rows. For
 * each window it appends one line, built from StringTable phrases and form fields, and the report
 * ends with totals and a success rate. It stops at the first window that neither reaches a row
 * accepted by AppHelper.IsWithin nor spans the full duration. The other handlers clear a child
 * list, refill it from a fixed phrase set chosen by what the parent box's text contains, and pick
 * a default entry when the child shows no text.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ConstantPool;
using Scheduling;

namespace IntelligentPlanning
{
	public partial class MainWindow : System.Windows.Forms.Form
	{
		/// <summary>
		/// spanBox and stepBox must hold integers, or int.Parse throws FormatException. Every id
		/// used below needs at least three characters, or Substring throws
		/// ArgumentOutOfRangeException.
		/// </summary>
		private void VeirfyPlanFile()
		{
			DataTable dtPlanFile = AppHelper.ReadRows( historyList );
			// An empty table or empty baseBox returns before anything is written, so BScausg8uk
			// keeps its old text.
			if( dtPlanFile.Rows.Count == 0 || baseBox.Text == "" ) return;
			int iStart = 1;
			// 找起始点
			int iIndex = 1;
			// iIndex counts rows from the end, so a match on the last row gives 1 and on the
			// second-last gives 2. With no match iStart stays 1 and the scan starts at the last
			// row.
			for( int i = dtPlanFile.Rows.Count - 1; i > -1; i -- )
			{
				if( startBox.Text.Trim() == dtPlanFile.Rows[ i ][ 0 ].ToString() )
				{
					iStart = iIndex;
					break;
				}
				iIndex ++;
			}
			// 变量初始化
			int iSuccessCount = 0;
			int iTotalCount = 0;
			string szContent = "";
			string szPlanFile = baseBox.Text;
			string szSensor = Q0VampYXEi.Text;
			int iPlanDuration = int.Parse( spanBox.Text );
			string szFileVersion = prefixBox.Text;
			// y counts from the bottom. The current row is Count - y and iIndex1 is the row above
			// it; with Count 10 and y 1 they are rows 9 and 8.
			for( int y = iStart; y <= dtPlanFile.Rows.Count; y ++ )
			{
				// 读取计划时间
				int iIndex1 = dtPlanFile.Rows.Count - y - 1;
				// The reference time comes from the current row's second column, passed through
				// BuildCandidate and then ApplyReverse with the stepBox value.
				string szLatestPlanDateTime = AppHelper.ApplyReverse( AppHelper.BuildCandidate( szPlanFile, dtPlanFile.Rows[ iIndex1 + 1 ][ 1 ].ToString(), Q0VampYXEi.Text ), Q0VampYXEi.Text, int.Parse( stepBox.Text ) );
				// 是否能从这个位置往下规划，若能则中断
				int iCount1 = 0;
				bool bInserted = false;
				string szInsertedLoadId = "";
				string szInsertedFile = "";
				int iTotalCount1 = y + iPlanDuration;
				if( iTotalCount1 > dtPlanFile.Rows.Count ) iTotalCount1 = dtPlanFile.Rows.Count;
				// Scans up to iPlanDuration rows above the current row, capped at the top of the
				// table. Each row passed without a match adds to iCount1, and the id and file of
				// the last row visited are kept.
				for( int i = y; i < iTotalCount1; i ++ )
				{
					// i步长
					int iIndex2 = dtPlanFile.Rows.Count - i - 1;
					if( iIndex2 == -1 ) continue;
					// The first accepted row ends the scan before iCount1 is incremented, so a
					// match always leaves iCount1 below iPlanDuration and the two outcomes tested
					// next never hold together.
					if( AppHelper.IsWithin( dtPlanFile.Rows[ iIndex2 ][ 1 ].ToString(), szLatestPlanDateTime, Q0VampYXEi.Text ) )
					{
						bInserted = true;
						szInsertedLoadId = dtPlanFile.Rows[ iIndex2 ][ 0 ].ToString();
						szInsertedFile = dtPlanFile.Rows[ iIndex2 ][ 1 ].ToString();
						break;
					}
					szInsertedLoadId = dtPlanFile.Rows[ iIndex2 ][ 0 ].ToString();
					szInsertedFile = dtPlanFile.Rows[ iIndex2 ][ 1 ].ToString();
					iCount1 ++;
				}
				// 是否达到iPlanDuration工作模式数，若已达则可往下规划
				if( iCount1 == iPlanDuration || bInserted )
				{
					szInsertedLoadId = szInsertedLoadId.Substring( szInsertedLoadId.Length - 3, 3 );
					string szPreviousLoadId = dtPlanFile.Rows[ iIndex1 ][ 0 ].ToString();
					szPreviousLoadId = szPreviousLoadId.Substring( szPreviousLoadId.Length - 3, 3 );
					string szInsertedFile2 = "";
					try
					{
						// Takes the window's end id from the row iPlanDuration - 1 above the
						// previous row. A negative index makes the row indexer throw, and the
						// catch derives the id instead. For example, previous id 118 with duration
						// 5 gives 122, which wraps to 2 when cycleCombo has its first item
						// selected.
						szInsertedFile2 = dtPlanFile.Rows[ iIndex1 - iPlanDuration + 1 ][ 0 ].ToString();
						szInsertedFile2 = szInsertedFile2.Substring( szInsertedFile2.Length - 3, 3 );
					}
					catch
					{
						int iTemp = int.Parse( szPreviousLoadId ) + iPlanDuration - 1;
						if( iTemp > 120 && cycleCombo.SelectedIndex == 0 ) iTemp = iTemp - 120;
						szInsertedFile2 = iTemp.ToString();
					}
					// Because a match and a full window exclude each other, matched windows end
					// their line with codeBox and full windows with altCodeBox, provided phrases
					// 40968 and 40960 differ.
					string szResult = iCount1 == iPlanDuration ? StringTable.GetPhrase( 40968 ) : StringTable.GetPhrase( 40960 );
					string szInsertedFile3 = AppHelper.FormatUnit( szInsertedFile, szSensor );
					if( szResult == StringTable.GetPhrase( 40960 ) )
						szContent = szContent + szPreviousLoadId.PadLeft( 3, '0' ) + StringTable.GetPhrase( 248 ) + szInsertedFile2.PadLeft( 3, '0' ) + StringTable.GetPhrase( 40976 ) + szFileVersion + StringTable.GetPhrase( 2330 ) + szSensor + StringTable.GetPhrase( 40984 ) + szLatestPlanDateTime + StringTable.GetPhrase( 40992 ) + szInsertedLoadId + StringTable.GetPhrase( 41000 ) + szInsertedFile3 + StringTable.GetPhrase( 2330 ) + codeBox.Text + StringTable.GetPhrase( 3984 );
					else
						szContent = szContent + szPreviousLoadId.PadLeft( 3, '0' ) + StringTable.GetPhrase( 248 ) + szInsertedFile2.PadLeft( 3, '0' ) + StringTable.GetPhrase( 40976 ) + szFileVersion + StringTable.GetPhrase( 2330 ) + szSensor + StringTable.GetPhrase( 40984 ) + szLatestPlanDateTime + StringTable.GetPhrase( 40992 ) + szInsertedLoadId + StringTable.GetPhrase( 41000 ) + szInsertedFile3 + StringTable.GetPhrase( 2330 ) + altCodeBox.Text + StringTable.GetPhrase( 3984 );
					// Every placed window counts toward the total, but only matched windows count
					// as successes.
					iTotalCount ++;
					// With the loop's own y++, a matched row becomes the next current row, and
					// otherwise the last scanned row does. With Count 10, y 1 and duration 3, no
					// match scans rows 8, 7 and 6, so next y is 4 (current row 6). A match at row
					// 7 gives iCount1 1, so next y is 3 (current row 7).
					if( bInserted )
					{
						iSuccessCount ++;
						y += iCount1;
					}
					else
						y = y + iCount1 - 1;
				}
				else
				{
					// 出现设备无法装订情况 
					string szIndex = iIndex1 == -1 ? "" : dtPlanFile.Rows[ iIndex1 ][ 0 ].ToString();
					if( szIndex == "" )
					{
						// 根据前面1条，找具体位置
						string szTemp = dtPlanFile.Rows[ iIndex1 + 1 ][ 0 ].ToString();
						szTemp = szTemp.Substring( szTemp.Length - 3, 3 );
						int iTemp = int.Parse( szTemp ) + 1;
						szIndex = iTemp.ToString().PadLeft( 3, '0' );
						if( szIndex == StringTable.GetPhrase( 41012 ) && cycleCombo.SelectedIndex == 0 ) szIndex = StringTable.GetPhrase( 21598 );
					}
					else
						szIndex = szIndex.Substring( szIndex.Length - 3, 3 );
					int iIndex4 = int.Parse( szIndex ) + iPlanDuration - 1;
					// Uses the same 120 wrap as the catch above, and only when cycleCombo has its
					// first item selected.
					if( iIndex4 > 120 && cycleCombo.SelectedIndex == 0 ) iIndex4 = iIndex4 - 120;
					szContent = szContent + szIndex + StringTable.GetPhrase( 248 ) + iIndex4.ToString().PadLeft( 3, '0' ) + StringTable.GetPhrase( 40976 ) + szFileVersion + StringTable.GetPhrase( 2330 ) + szSensor + StringTable.GetPhrase( 40984 ) + szLatestPlanDateTime + StringTable.GetPhrase( 41022 ) + noteBox.Text + StringTable.GetPhrase( 14766 ) + ( iCount1 + 1 ) + StringTable.GetPhrase( 41032 );
					// The first failure ends the whole scan, so the totals cover only the windows
					// placed before it.
					break;
				}
			}
			// Example: 3 successes out of 4 steps gives 75. Convert.ToInt32 rounds half to even,
			// so 2 of 3 (66.67) gives 67. With no step placed at all the rate is 0.
			int iRate = iTotalCount == 0 ? 0 : System.Convert.ToInt32( double.Parse( "" + iSuccessCount ) / double.Parse( "" + iTotalCount ) * 100 );
			// The summary lists the total, the successes, the failures (total minus successes) and
			// the rate.
			szContent = szContent + StringTable.GetPhrase( 41042 ) + iTotalCount + StringTable.GetPhrase( 41058 ) + iSuccessCount + StringTable.GetPhrase( 41072 ) + ( iTotalCount - iSuccessCount ) + StringTable.GetPhrase( 41084 ) + iRate + StringTable.GetPhrase( 41102 );
			BScausg8uk.Text = szContent;
			BScausg8uk.Focus();
			// Moves the caret to the end and scrolls there so the last appended lines are in view.
			BScausg8uk.Select( BScausg8uk.TextLength, 0 );
			BScausg8uk.ScrollToCaret();
		}

		private void cbPlanFileType_SelectedIndexChanged( object sender, System.EventArgs e )
		{
			this.LoadPlanFiles( true );
		}

		private void levelBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// A level containing phrase 2624 gets the seven-item grade list, and any other level
			// gets the nine-item list.
			if( levelBox.Text.IndexOf( StringTable.GetPhrase( 2624 ) ) > -1 )
			{
				gradeBox.Items.Clear();
				gradeBox.Items.Add( StringTable.GetPhrase( 41112 ) );
				gradeBox.Items.Add( StringTable.GetPhrase( 41124 ) );
				gradeBox.Items.Add( StringTable.GetPhrase( 41136 ) );
				gradeBox.Items.Add( StringTable.GetPhrase( 41148 ) );
				gradeBox.Items.Add( StringTable.GetPhrase( 41160 ) );
				gradeBox.Items.Add( StringTable.GetPhrase( 41172 ) );
				gradeBox.Items.Add( StringTable.GetPhrase( 41184 ) );
			}
			else
			{
				gradeBox.Items.Clear();
				gradeBox.Items.Add( StringTable.GetPhrase( 4796 ) );
				gradeBox.Items.Add( StringTable.GetPhrase( 13186 ) );
				gradeBox.Items.Add( StringTable.GetPhrase( 8968 ) );
				gradeBox.Items.Add( StringTable.GetPhrase( 13192 ) );
				gradeBox.Items.Add( StringTable.GetPhrase( 14198 ) );
				gradeBox.Items.Add( StringTable.GetPhrase( 14204 ) );
				gradeBox.Items.Add( StringTable.GetPhrase( 14210 ) );
				gradeBox.Items.Add( StringTable.GetPhrase( 14216 ) );
				gradeBox.Items.Add( StringTable.GetPhrase( 14222 ) );
			}

			if( gradeBox.Text == "" )
			{
				// A default is chosen only when gradeBox shows no text. Phrase 26188 overrides
				// phrase 41196, and neither gives index 2.
				int iIndex = levelBox.Text.IndexOf( StringTable.GetPhrase( 41196 ) ) > -1 ? 7 : 2;
				iIndex = levelBox.Text.IndexOf( StringTable.GetPhrase( 26188 ) ) > -1 ? 5 : iIndex;
				gradeBox.SelectedIndex = iIndex;
			}
		}

		private void majorBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The tests run in order, so when the text contains both phrases, phrase 4254 wins
			// over 41214.
			if( majorBox.Text.IndexOf( StringTable.GetPhrase( 4254 ) ) > -1 )
			{
				minorBox.Items.Clear();
				minorBox.Items.Add( StringTable.GetPhrase( 8700 ) );
				minorBox.Items.Add( StringTable.GetPhrase( 8724 ) );
				minorBox.Items.Add( StringTable.GetPhrase( 8746 ) );
				minorBox.Items.Add( StringTable.GetPhrase( 8766 ) );
				minorBox.Items.Add( StringTable.GetPhrase( 8778 ) );
				minorBox.Items.Add( StringTable.GetPhrase( 41202 ) );
			}
			else if( majorBox.Text.IndexOf( StringTable.GetPhrase( 41214 ) ) > -1 )
			{
				minorBox.Items.Clear();
				minorBox.Items.Add( StringTable.GetPhrase( 7966 ) );
				minorBox.Items.Add( StringTable.GetPhrase( 2638 ) );
				minorBox.Items.Add( StringTable.GetPhrase( 4264 ) );
				minorBox.Items.Add( StringTable.GetPhrase( 8010 ) );
				minorBox.Items.Add( StringTable.GetPhrase( 2650 ) );
				minorBox.Items.Add( StringTable.GetPhrase( 4276 ) );
			}
			else
			{
				minorBox.Items.Clear();
				minorBox.Items.Add( StringTable.GetPhrase( 2734 ) );
				minorBox.Items.Add( StringTable.GetPhrase( 2870 ) );
				minorBox.Items.Add( StringTable.GetPhrase( 2698 ) );
				minorBox.Items.Add( StringTable.GetPhrase( 41222 ) );
				minorBox.Items.Add( StringTable.GetPhrase( 26302 ) );
				minorBox.Items.Add( StringTable.GetPhrase( 4288 ) );
				minorBox.Items.Add( StringTable.GetPhrase( 2758 ) );
				minorBox.Items.Add( StringTable.GetPhrase( 2894 ) );
				minorBox.Items.Add( StringTable.GetPhrase( 2722 ) );
				minorBox.Items.Add( StringTable.GetPhrase( 41236 ) );
				minorBox.Items.Add( StringTable.GetPhrase( 26264 ) );
				minorBox.Items.Add( StringTable.GetPhrase( 4300 ) );
			}
			// Setting SelectedIndex raises minorBox's SelectedIndexChanged whenever the index
			// actually changes.
			if( minorBox.Text == "" ) minorBox.SelectedIndex = 0;
		}

		private void minorBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			detailBox.Items.Clear();
			// The detail list depends on both boxes: phrase 2624 in minorBox together with phrase
			// 41214 in majorBox selects the 41250-41310 set.
			if( minorBox.Text.IndexOf( StringTable.GetPhrase( 2624 ) ) > -1 )
			{
				if( majorBox.Text.IndexOf( StringTable.GetPhrase( 41214 ) ) > -1 )
				{
					detailBox.Items.Add( StringTable.GetPhrase( 41250 ) );
					detailBox.Items.Add( StringTable.GetPhrase( 41260 ) );
					detailBox.Items.Add( StringTable.GetPhrase( 41270 ) );
					detailBox.Items.Add( StringTable.GetPhrase( 41280 ) );
					detailBox.Items.Add( StringTable.GetPhrase( 41290 ) );
					detailBox.Items.Add( StringTable.GetPhrase( 41300 ) );
					detailBox.Items.Add( StringTable.GetPhrase( 41310 ) );
				}
				else
				{
					detailBox.Items.Add( StringTable.GetPhrase( 41112 ) );
					detailBox.Items.Add( StringTable.GetPhrase( 41124 ) );
					detailBox.Items.Add( StringTable.GetPhrase( 41136 ) );
					detailBox.Items.Add( StringTable.GetPhrase( 41148 ) );
					detailBox.Items.Add( StringTable.GetPhrase( 41160 ) );
					detailBox.Items.Add( StringTable.GetPhrase( 41172 ) );
					detailBox.Items.Add( StringTable.GetPhrase( 41184 ) );
				}
			}
			else
			{
				detailBox.Items.Add( StringTable.GetPhrase( 4796 ) );
				detailBox.Items.Add( StringTable.GetPhrase( 13186 ) );
				detailBox.Items.Add( StringTable.GetPhrase( 8968 ) );
				detailBox.Items.Add( StringTable.GetPhrase( 13192 ) );
				detailBox.Items.Add( StringTable.GetPhrase( 14198 ) );
				detailBox.Items.Add( StringTable.GetPhrase( 14204 ) );
				detailBox.Items.Add( StringTable.GetPhrase( 14210 ) );
				detailBox.Items.Add( StringTable.GetPhrase( 14216 ) );
				detailBox.Items.Add( StringTable.GetPhrase( 14222 ) );
			}
			if( detailBox.Text == "" )
			{
				// Uses the same default rule as gradeBox, with phrase 26188 taking precedence over
				// 41196.
				int iIndex = minorBox.Text.IndexOf( StringTable.GetPhrase( 41196 ) ) > -1 ? 7 : 2;
				iIndex = minorBox.Text.IndexOf( StringTable.GetPhrase( 26188 ) ) > -1 ? 5 : iIndex;
				detailBox.SelectedIndex = iIndex;
			}
		}

		private void sectionBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// This builds the same two lists used for detailBox, chosen here by sectionBox alone.
			if( sectionBox.Text.IndexOf( StringTable.GetPhrase( 2624 ) ) > -1 )
			{
				sectionItemBox.Items.Clear();
				sectionItemBox.Items.Add( StringTable.GetPhrase( 41250 ) );
				sectionItemBox.Items.Add( StringTable.GetPhrase( 41260 ) );
				sectionItemBox.Items.Add( StringTable.GetPhrase( 41270 ) );
				sectionItemBox.Items.Add( StringTable.GetPhrase( 41280 ) );
				sectionItemBox.Items.Add( StringTable.GetPhrase( 41290 ) );
				sectionItemBox.Items.Add( StringTable.GetPhrase( 41300 ) );
				sectionItemBox.Items.Add( StringTable.GetPhrase( 41310 ) );
			}
			else
			{
				sectionItemBox.Items.Clear();
				sectionItemBox.Items.Add( StringTable.GetPhrase( 4796 ) );
				sectionItemBox.Items.Add( StringTable.GetPhrase( 13186 ) );
				sectionItemBox.Items.Add( StringTable.GetPhrase( 8968 ) );
				sectionItemBox.Items.Add( StringTable.GetPhrase( 13192 ) );
				sectionItemBox.Items.Add( StringTable.GetPhrase( 14198 ) );
				sectionItemBox.Items.Add( StringTable.GetPhrase( 14204 ) );
				sectionItemBox.Items.Add( StringTable.GetPhrase( 14210 ) );
				sectionItemBox.Items.Add( StringTable.GetPhrase( 14216 ) );
				sectionItemBox.Items.Add( StringTable.GetPhrase( 14222 ) );
			}
			if( sectionItemBox.Text == "" )
			{
				// Uses the same default rule as the other boxes: index 5 or 7 by phrase, and 2
				// otherwise.
				int iIndex = sectionBox.Text.IndexOf( StringTable.GetPhrase( 41196 ) ) > -1 ? 7 : 2;
				iIndex = sectionBox.Text.IndexOf( StringTable.GetPhrase( 26188 ) ) > -1 ? 5 : iIndex;
				sectionItemBox.SelectedIndex = iIndex;
			}
		}
	}
}
