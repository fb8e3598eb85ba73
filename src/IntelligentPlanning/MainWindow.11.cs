/*
 * Handles the betting window's controls: starting and stopping auto-betting for a play type,
 * saving and exporting login settings, opening helper windows, and building and refreshing the
 * grid of plan tiles. OnSubmitClick checks the form inputs before ToggleBetting flips a play type
 * between running and stopped and copies the inputs into that type's betTypes entry.
 * LoadPageResults fills resultsTable with tiles whose names carry an id and a status.
 * OnRefreshTick calls RequestPlanStatus every 15th tick, which sends the ids from both tile tables
 * to the status service, and OnPlanStatusCompleted recolours the tiles from the reply. These three
 * rely on the id being the third '_'-separated part of each tile name.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Xml;
using System.Web;
using System.Windows.Forms;
using System.Threading;

using Microsoft.Win32;
using System.Management;
using System.Reflection;
using System.Text.RegularExpressions;

using CCWin.SkinControl;
using IntelligentPlanning.WebReference;
using System.Linq;


namespace IntelligentPlanning
{
    public partial class MainWindow:Form
    {
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnSubmitClick(object sender , System.EventArgs args){
            // The play type is the caption of the selected tab form. It keys the betTypes entry,
            // the saved settings and the matching tab button.
            string typeName=((System.Windows.Forms.Form)this.tabControl.SelectedForm).Text;
            // Checks run only when the button shows the label that ToggleBetting sets on stopping,
            // so starting is validated and stopping is not.
            if(this.autoRunButton.Text==ConstantPool.StringTable.GetPhrase( 44188 ))
            {
                // If CheckAccess fails, the method returns before ToggleBetting, so nothing
                // changes.
                if(!CheckAccess(true))return;
                string lastValue="";
                // For some menu choices, the second column of the first history row is passed on
                // as the last value. If the list is empty, the exception is swallowed and the
                // value stays "".
                if(this.menuBox.Text.IndexOf(ConstantPool.StringTable.GetPhrase( 14078 ))>-1)
                {
                    try{
                        lastValue=this.historyList2.Items[0].SubItems[1].Text.ToString();
                    }catch{}
                }
                // Only the first element of the returned settings is used. An empty string means
                // nothing could be extracted, and the start is refused.
                string extracted=ControlTextExtraction.ControlValueExtractor.ReadExtractionSettings(typeName,this.menuBox.Text,lastValue)[0];
                if(extracted=="")
                {
                    System.Windows.Forms.MessageBox.Show(ConstantPool.StringTable.GetPhrase( 46412 ));
                    return;
                }
                // In this mode, a non-empty numbers list is required before a run can start.
                if(this.modeBox.Text==ConstantPool.StringTable.GetPhrase( 45390 )&&this.numbersBox.Text=="")
                {
                    System.Windows.Forms.MessageBox.Show(ConstantPool.StringTable.GetPhrase( 46442 ));
                    return;
                }
                if(this.numbersBox.Text!="")
                {
                    // Both alternative delimiters become phrase 2542, the separator that
                    // RequestPlanStatus and OnPlanStatusCompleted also use. Writing the result
                    // back shows the normalised list to the user.
                    this.numbersBox.Text=this.numbersBox.Text.Trim().Replace(ConstantPool.StringTable.GetPhrase( 3052 ),ConstantPool.StringTable.GetPhrase( 2542 )).Replace(ConstantPool.StringTable.GetPhrase( 2330 ),ConstantPool.StringTable.GetPhrase( 2542 ));
                    // Only one trailing separator is dropped. With S for the separator, "1S2SS"
                    // becomes "1S2S", not "1S2".
                    if(this.numbersBox.Text!=""&&this.numbersBox.Text.Substring(this.numbersBox.Text.Length-1,1)==ConstantPool.StringTable.GetPhrase( 2542 ))
                    {
                        this.numbersBox.Text=this.numbersBox.Text.Substring(0,this.numbersBox.Text.Length-1);
                    }
                }
                // In this mode, a value saved in the ini file under the play type's name plus a
                // suffix must exist, or the start is refused.
                if(this.modeBox.Text==ConstantPool.StringTable.GetPhrase( 44830 ))
                {
                    string savedValue=IniReader.ReadValue(ConstantPool.StringTable.GetPhrase( 9144 ),typeName+ConstantPool.StringTable.GetPhrase( 9156 ));
                    if(savedValue=="")
                    {
                        System.Windows.Forms.MessageBox.Show(ConstantPool.StringTable.GetPhrase( 46460 ));
                        return;
                    }
                }
            }
            // ToggleBetting is called for both starting and stopping. Validation has already
            // returned early for a start that fails.
            this.ToggleBetting(this.autoRunButton,typeName);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ToggleBetting(System.Windows.Forms.Button button , string typeName){
            System.Windows.Forms.MessageBoxButtons buttons=System.Windows.Forms.MessageBoxButtons.OKCancel;
            System.Windows.Forms.DialogResult result;
            System.Windows.Forms.Button tabButton;
            if(button.Text.IndexOf(ConstantPool.StringTable.GetPhrase( 15384 ))>-1)
            {
                result=System.Windows.Forms.MessageBox.Show(ConstantPool.StringTable.GetPhrase( 46482 )+typeName+ConstantPool.StringTable.GetPhrase( 46496 ),ConstantPool.StringTable.GetPhrase( 46514 ),buttons);
                if(result==System.Windows.Forms.DialogResult.OK)
                {
                    // The inputs are locked while the type runs, so the values copied below stay
                    // in step with what the form shows.
                    this.menuBox.Enabled=false;
                    this.modeBox.Enabled=false;
                    this.multiplierCombo.Enabled=false;
                    this.numbersBox.Enabled=false;
                    this.stepNumeric.Enabled=false;
                    button.Text=ConstantPool.StringTable.GetPhrase( 44172 );
                    button.ForeColor=System.Drawing.Color.Red;
                    // runningCount is raised here and lowered only in the stop branch. Each
                    // confirmed start or stop moves it by one.
                    this.runningCount++;
                    // Settings are copied only into an existing entry. A play type missing from
                    // betTypes is still marked as running on the form but gets no entry.
                    if(this.betTypes.ContainsKey(typeName))
                    {
                        this.betTypes[typeName].AutoRun=true;
                        this.betTypes[typeName].PlayName=typeName;
                        this.betTypes[typeName].BetCate=this.modeBox.Text;
                        this.betTypes[typeName].GS=this.numbersBox.Text;
                        // The step value is parsed from the decimal's text form.
                        this.betTypes[typeName].BetNum=int.Parse(this.stepNumeric.Value.ToString());
                        this.betTypes[typeName].PlayMode=this.menuBox.Text;
                        this.betTypes[typeName].PrizeMode=this.multiplierCombo.Text;
                    }
                    // Each control in tabButtonsGroup is cast to Button, so the group must hold
                    // only buttons. Only the first button whose caption equals the play type is
                    // recoloured.
                    foreach(object control in this.tabButtonsGroup.Controls)
                    {
                        tabButton=(System.Windows.Forms.Button)control;
                        if(tabButton.Text==typeName)
                        {
                            tabButton.ForeColor=System.Drawing.Color.Red;
                            break;
                        }
                    }
                }
            }
            else
            {
                result=System.Windows.Forms.MessageBox.Show(ConstantPool.StringTable.GetPhrase( 46524 )+typeName+ConstantPool.StringTable.GetPhrase( 46496 ),ConstantPool.StringTable.GetPhrase( 46514 ),buttons);
                if(result==System.Windows.Forms.DialogResult.OK)
                {
                    // The stop branch restores the start label that OnSubmitClick tests for, so
                    // the next click is validated again.
                    button.Text=ConstantPool.StringTable.GetPhrase( 44188 );
                    this.menuBox.Enabled=true;
                    this.modeBox.Enabled=true;
                    this.multiplierCombo.Enabled=true;
                    this.numbersBox.Enabled=true;
                    this.stepNumeric.Enabled=true;
                    button.ForeColor=System.Drawing.Color.Black;
                    this.runningCount--;
                    if(this.betTypes.ContainsKey(typeName))
                    {
                        // Only AutoRun is cleared. The other settings stay in the entry until the
                        // next start overwrites them.
                        this.betTypes[typeName].AutoRun=false;
                    }
                    foreach(object control in this.tabButtonsGroup.Controls)
                    {
                        tabButton=(System.Windows.Forms.Button)control;
                        if(tabButton.Text==typeName)
                        {
                            tabButton.ForeColor=System.Drawing.Color.Black;
                            break;
                        }
                    }
                    // The per-type counter, step index and row index are reset to 0, so the next
                    // run of this type starts from the beginning.
                    this.SetSecondaryCounter(typeName,0);
                    this.SetEntry(this.stepIndexes,typeName,0);
                    this.SetEntry(this.rowIndexes,typeName,0);
                }
            }
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnStakeChanged(object sender , System.EventArgs args){
            // TryParse writes 0 into stakeValue when the text is not a number, so an empty or
            // invalid box gives a zero stake.
            double.TryParse(this.stakeBox.Text,out this.stakeValue);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnLimitChanged(object sender , System.EventArgs args){
            if(this.limitBox.Text!="")
            {
                // Phrase 248 is stripped from the text and the box is updated before parsing.
                this.limitBox.Text=this.limitBox.Text.Replace(ConstantPool.StringTable.GetPhrase( 248 ),"");
            }
            // As with the stake, text that cannot be parsed leaves limitValue at 0.
            double.TryParse(this.limitBox.Text,out this.limitValue);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SaveSettings(object sender , System.EventArgs args){
            try{
                // Any exception from clearing the history list is swallowed, so saving continues.
                this.historyList2.Items.Clear();
            }catch{}
            // The site name becomes the log's default title and then picks which client gets
            // amountCombo's text as its base address. A name that matches none of the branches
            // sets no address.
            AppLogging.RuntimeLog.DefaultTitle=this.siteNameBox.Text;
            if(AppLogging.RuntimeLog.DefaultTitle==ConstantPool.StringTable.GetPhrase( 22270 ))
            {
                Defaults.RequestHelper.baseUrl=this.amountCombo.Text;
            }
            else if(AppLogging.RuntimeLog.DefaultTitle==ConstantPool.StringTable.GetPhrase( 4030 ))
            {
                fs3034GROud4pYn0HY.SiteClient.BaseUrl=this.amountCombo.Text;
            }
            else if(AppLogging.RuntimeLog.DefaultTitle==ConstantPool.StringTable.GetPhrase( 22284 ))
            {
                Options.ScraperCore.BaseUrl=this.amountCombo.Text;
            }
            else if(AppLogging.RuntimeLog.DefaultTitle==ConstantPool.StringTable.GetPhrase( 22298 ))
            {
                CaptchaScraper.SiteScraper.SiteUrl=this.amountCombo.Text;
            }
            else if(AppLogging.RuntimeLog.DefaultTitle==ConstantPool.StringTable.GetPhrase( 33644 ))
            {
                App.WebFetch.RemoteFetcher.BaseUrl=this.amountCombo.Text;
            }
            else if(AppLogging.RuntimeLog.DefaultTitle==ConstantPool.StringTable.GetPhrase( 22312 )||AppLogging.RuntimeLog.DefaultTitle==ConstantPool.StringTable.GetPhrase( 8926 )||AppLogging.RuntimeLog.DefaultTitle==ConstantPool.StringTable.GetPhrase( 8950 ))
            {
                Filters.SiteScraper.BaseAddress=this.amountCombo.Text;
            }
            // All four values go into the same ini section. The two flags are stored as the text
            // of the boolean.
            this.settingsIni.Writue(ConstantPool.StringTable.GetPhrase( 33480 ),ConstantPool.StringTable.GetPhrase( 33492 ),this.siteNameBox.Text);
            this.settingsIni.Writue(ConstantPool.StringTable.GetPhrase( 33480 ),ConstantPool.StringTable.GetPhrase( 33518 ),this.accountBox.Text);
            this.settingsIni.Writue(ConstantPool.StringTable.GetPhrase( 33480 ),ConstantPool.StringTable.GetPhrase( 33542 ),this.rememberCheck.Checked.ToString());
            this.settingsIni.Writue(ConstantPool.StringTable.GetPhrase( 33480 ),ConstantPool.StringTable.GetPhrase( 33554 ),this.autoLoginCheck.Checked.ToString());
            System.Windows.Forms.MessageBox.Show(ConstantPool.StringTable.GetPhrase( 46538 ),this.messageTitle);
            // The save button stays disabled after a save until other code enables it again.
            this.saveButton.Enabled=false;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ShowVersionInfo(object sender , System.EventArgs args){
            System.Windows.Forms.MessageBox.Show(ConstantPool.StringTable.GetPhrase( 46586 )+this.messageLabel.Text);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OpenMemberDetails(object sender , System.EventArgs args){
            try{
                // MemberInfo.f4 holds a single shared window. While it is non-null, a click brings
                // that window forward instead of opening a second one.
                if(MemberInfo.f4==null)
                {
                    // The seventh column of the focused live-list row gives both the window text
                    // and its argument. With no focused row, the exception is swallowed and
                    // nothing opens.
                    MemberInfo.f4=new MemberInfo(ConstantPool.StringTable.GetPhrase( 46600 )+this.liveList.FocusedItem.SubItems[6].Text+ConstantPool.StringTable.GetPhrase( 46610 ),this.liveList.FocusedItem.SubItems[6].Text);
                    MemberInfo.f4.Show();
                }
                else
                {
                    MemberInfo.f4.Activate();
                }
            }catch{}
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ConfirmReset(object sender , System.EventArgs args){
            System.Windows.Forms.MessageBoxButtons buttons=System.Windows.Forms.MessageBoxButtons.OKCancel;
            System.Windows.Forms.DialogResult result=System.Windows.Forms.MessageBox.Show(ConstantPool.StringTable.GetPhrase( 46626 ),ConstantPool.StringTable.GetPhrase( 46514 ),buttons);
            // OK returns the form to the login panel, stops auto refresh and empties the live
            // list. Cancel changes nothing.
            if(result==System.Windows.Forms.DialogResult.OK)
            {
                this.loginPanel.Visible=true;
                this.mainPanel.Visible=false;
                this.autoRefresh=false;
                this.liveList.Items.Clear();
                this.ShowMessage(ConstantPool.StringTable.GetPhrase( 46652 ));
            }
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnHelpLinkClicked(object sender , System.Windows.Forms.LinkLabelLinkClickedEventArgs args){
            Scheduling.AppHelper.OpenLink(ConstantPool.StringTable.GetPhrase( 46664 ));
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ExportConfig(object sender , System.EventArgs args){
            // The last-login label's text, with one phrase removed and another replaced, is stored
            // under its own key in the same ini section as SaveSettings.
            this.settingsIni.Writue(ConstantPool.StringTable.GetPhrase( 33480 ),ConstantPool.StringTable.GetPhrase( 33566 ),this.lastLoginLabel.Text.Replace(ConstantPool.StringTable.GetPhrase( 3536 ),"").Replace(ConstantPool.StringTable.GetPhrase( 3984 ),ConstantPool.StringTable.GetPhrase( 33582 )));
            System.Windows.Forms.MessageBox.Show(ConstantPool.StringTable.GetPhrase( 10818 ));
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnSupportLinkClicked(object sender , System.EventArgs args){
            Scheduling.AppHelper.OpenLink(ConstantPool.StringTable.GetPhrase( 46746 ));
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnPlanStatusCompleted(object sender , IntelligentPlanning.WebReference.GetPlanStatusCompletedEventArgs args){
            try{
                // The reply carries three id lists, read as active, pending and other. A missing
                // node or a failed call throws, and the outer catch drops the whole update without
                // a message.
                string xml=args.Result;
                System.Xml.XmlDocument doc=new System.Xml.XmlDocument();
                doc.XmlResolver=null;
                doc.LoadXml(xml);
                // Each list is wrapped in the separator on both ends, so a lookup for S+id+S
                // matches whole ids only. With S for the separator, "S12S3S" contains "S3S" but
                // not "S2S".
                string activeIds=ConstantPool.StringTable.GetPhrase( 2542 )+doc.SelectSingleNode(ConstantPool.StringTable.GetPhrase( 46796 )).InnerText+ConstantPool.StringTable.GetPhrase( 2542 );
                string pendingIds=ConstantPool.StringTable.GetPhrase( 2542 )+doc.SelectSingleNode(ConstantPool.StringTable.GetPhrase( 46818 )).InnerText+ConstantPool.StringTable.GetPhrase( 2542 );
                string otherIds=ConstantPool.StringTable.GetPhrase( 2542 )+doc.SelectSingleNode(ConstantPool.StringTable.GetPhrase( 46840 )).InnerText+ConstantPool.StringTable.GetPhrase( 2542 );
                CCWin.SkinControl.SkinButton tile;
                string[] parts;
                string id,extra,key;
                List<CCWin.SkinControl.SkinButton> moved;
                int found;
                char[] separators;
                foreach(object control in this.resultsTable.Controls)
                {
                    // Every control in resultsTable is cast to SkinButton. A name with fewer than
                    // four '_' parts throws and ends the update for every remaining tile.
                    tile=(CCWin.SkinControl.SkinButton)control;
                    string tileName=tile.Name;
                    separators=new char[1];
                    separators[0]='_';
                    parts=tileName.Split( separators );
                    id=parts[2];
                    extra=parts[3];
                    key=ConstantPool.StringTable.GetPhrase( 2542 )+id+ConstantPool.StringTable.GetPhrase( 2542 );
                    // Active takes precedence over pending, and any id in neither list is shown as
                    // idle.
                    if(activeIds.IndexOf(key)>-1)
                    {
                        // ImageIndex records the state shown (0 active, 1 pending, 2 idle), so
                        // images are replaced only when the state changes.
                        if(tile.ImageIndex!=0)
                        {
                            tile.NormlBack=(System.Drawing.Image)IntelligentPlanning.Properties.Resources.ActiveImage();
                            tile.MouseBack=(System.Drawing.Image)IntelligentPlanning.Properties.Resources.ActiveImage();
                            tile.ImageIndex=0;
                        }
                    }
                    else if(pendingIds.IndexOf(key)>-1)
                    {
                        if(tile.ImageIndex!=1)
                        {
                            tile.NormlBack=(System.Drawing.Image)IntelligentPlanning.Properties.Resources.PendingImage();
                            tile.MouseBack=(System.Drawing.Image)IntelligentPlanning.Properties.Resources.PendingImage();
                            tile.ImageIndex=1;
                        }
                    }
                    else
                    {
                        if(tile.ImageIndex!=2)
                        {
                            tile.NormlBack=(System.Drawing.Image)IntelligentPlanning.Properties.Resources.IdleImage();
                            tile.MouseBack=(System.Drawing.Image)IntelligentPlanning.Properties.Resources.IdleImage();
                            tile.ImageIndex=2;
                        }
                    }
                }
                // Pinned tiles that newly turn active are collected here and placed again after
                // the walk.
                moved=new List<CCWin.SkinControl.SkinButton>();
                // A copy is walked, since tiles that turn active are removed from the table.
                foreach(object control in new System.Collections.ArrayList(this.pinnedTable.Controls))
                {
                    tile=(CCWin.SkinControl.SkinButton)control;
                    string tileName=tile.Name;
                    separators=new char[1];
                    separators[0]='_';
                    parts=tileName.Split( separators );
                    key=ConstantPool.StringTable.GetPhrase( 2542 )+parts[2]+ConstantPool.StringTable.GetPhrase( 2542 );
                    // A pinned tile already shown as active is neither moved nor updated.
                    if(activeIds.IndexOf(key)>-1)
                    {
                        if(tile.ImageIndex!=0)
                        {
                            tile.NormlBack=(System.Drawing.Image)IntelligentPlanning.Properties.Resources.ActiveImage();
                            tile.MouseBack=(System.Drawing.Image)IntelligentPlanning.Properties.Resources.ActiveImage();
                            tile.ImageIndex=0;
                            moved.Add(tile);
                            this.pinnedTable.Controls.Remove(tile);
                        }
                    }
                    else if(pendingIds.IndexOf(key)>-1)
                    {
                        if(tile.ImageIndex!=1)
                        {
                            tile.NormlBack=(System.Drawing.Image)IntelligentPlanning.Properties.Resources.PendingImage();
                            tile.MouseBack=(System.Drawing.Image)IntelligentPlanning.Properties.Resources.PendingImage();
                            tile.ImageIndex=1;
                        }
                    }
                    else
                    {
                        if(tile.ImageIndex!=2)
                        {
                            tile.NormlBack=(System.Drawing.Image)IntelligentPlanning.Properties.Resources.IdleImage();
                            tile.MouseBack=(System.Drawing.Image)IntelligentPlanning.Properties.Resources.IdleImage();
                            tile.ImageIndex=2;
                        }
                    }
                }
                // Each moved tile is added back at column 0, row 0, unless a remaining pinned tile
                // already has the same caption.
                foreach(CCWin.SkinControl.SkinButton movedTile in moved)
                {
                    tile=movedTile;
                    found=0;
                    foreach(CCWin.SkinControl.SkinButton existing in this.pinnedTable.Controls)
                    {
                        if(existing.Text==tile.Text)
                        {
                            found++;
                            break;
                        }
                    }
                    if(found==0)this.pinnedTable.Controls.Add(tile,0,0);
                }
            }catch(System.Exception){}
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnRefreshTick(object sender , System.EventArgs args){
            this.tickCount++;
            // Every 15th tick sends one status request. It reads the tiles here, on the window's
            // thread, and its answer comes back on this thread too. The counter is then reset so
            // the cycle repeats.
            if(this.tickCount==15)
            {
                // The argument fills RequestPlanStatus's state parameter.
                this.RequestPlanStatus(4);
                this.tickCount=0;
            }
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void RequestPlanStatus(object state){
            // Nothing is sent until an account is logged in, a play type is selected and
            // resultsTable holds at least one tile.
            if(Account.ID!=""&&this.resultsTable.Controls.Count>0&&this.selectedType!="")
            {
                try{
                    string category="";
                    List<string> ids=new List<string>();
                    CCWin.SkinControl.SkinButton tile;
                    string[] parts;
                    char[] separators;
                    foreach(object control in this.resultsTable.Controls)
                    {
                        tile=(CCWin.SkinControl.SkinButton)control;
                        string tileName=tile.Name;
                        separators=new char[1];
                        separators[0]='_';
                        parts=tileName.Split( separators );
                        // The category is taken from the second name part of the first tile that
                        // has one.
                        if(category=="")category=parts[1];
                        // Every result tile's id is added. Pinned ids are added only if not
                        // already present, so an id shown in both tables is sent once.
                        ids.Add(parts[2]);
                    }
                    foreach(object control in this.pinnedTable.Controls)
                    {
                        tile=(CCWin.SkinControl.SkinButton)control;
                        string tileName=tile.Name;
                        separators=new char[1];
                        separators[0]='_';
                        parts=tileName.Split( separators );
                        if(category=="")category=parts[1];
                        if(!ids.Contains(parts[2]))ids.Add(parts[2]);
                    }
                    // The ids are joined with the same separator that OnPlanStatusCompleted wraps
                    // around each reply list. The async call's completed event carries
                    // GetPlanStatusCompletedEventArgs, the type OnPlanStatusCompleted handles.
                    // Errors while building the request are swallowed.
                    this.planStatusService.GetPlanStatusAsync(string.Join(ConstantPool.StringTable.GetPhrase( 2542 ),ids.ToArray()),this.selectedType);
                }catch{}
            }
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void LoadPageResults(string xml){
            System.Xml.XmlDocument doc=new System.Xml.XmlDocument();
            doc.XmlResolver=null;
            doc.LoadXml(xml);
            System.Xml.XmlNodeList items=doc.SelectNodes(ConstantPool.StringTable.GetPhrase( 46862 ));
            int totalCount=int.Parse(doc.SelectSingleNode(ConstantPool.StringTable.GetPhrase( 46884 )).InnerText);
            int pageCount=int.Parse(doc.SelectSingleNode(ConstantPool.StringTable.GetPhrase( 46914 )).InnerText);
            int currentPage=int.Parse(doc.SelectSingleNode(ConstantPool.StringTable.GetPhrase( 46946 )).InnerText);
            string extraInfo=doc.SelectSingleNode(ConstantPool.StringTable.GetPhrase( 46974 )).InnerText;
            // Paging info is stored and the page controls are refreshed before the tiles, so they
            // update even when the page is empty.
            this.pageInfo.AllPage=pageCount;
            this.pageInfo.CurrentPage=currentPage;
            this.pageInfo.TotalCount=totalCount;
            this.UpdatePageControls();
            // An empty page clears the grid and shows a notice instead of tiles.
            if(items.Count==0)
            {
                this.resultsTable.Controls.Clear();
                this.statusLabel2.Text=ConstantPool.StringTable.GetPhrase( 47004 );
                this.statusLabel2.Visible=true;
            }
            else
            {
                this.statusLabel2.Visible=false;
                this.resultsTable.Controls.Clear();
                // The grid position starts again at cell (0,0) for each page.
                this.cellCount=0;
                this.rowIndex=0;
                this.columnIndex=0;
                // One generator for the page: generators made in the same instant give the same
                // name to every title they replace.
                System.Random random=new System.Random();
                for(int i=0;
                i<items.Count;
                i++)
                {
                    System.Xml.XmlNode node=items[i];
                    string title=node.SelectSingleNode(ConstantPool.StringTable.GetPhrase( 24194 )).InnerText;
                    // A title matching the pattern is replaced by a name picked from randomNames.
                    if(System.Text.RegularExpressions.Regex.Match(title,ConstantPool.StringTable.GetPhrase( 47040 )).Success)
                    {
                        int index=random.Next(0,this.randomNames.Length);
                        title=this.randomNames[index];
                    }
                    string id=node.SelectSingleNode(ConstantPool.StringTable.GetPhrase( 47054 )).InnerText;
                    // A title that is still empty falls back to the id plus a fixed suffix, so no
                    // tile has a blank caption.
                    if(title=="")title=id+ConstantPool.StringTable.GetPhrase( 47064 );
                    string status=node.SelectSingleNode(ConstantPool.StringTable.GetPhrase( 39614 )).InnerText;
                    int count=int.Parse(node.SelectSingleNode(ConstantPool.StringTable.GetPhrase( 47074 )).InnerText);
                    CCWin.SkinControl.SkinButton tile=new CCWin.SkinControl.SkinButton();
                    tile.Dock=System.Windows.Forms.DockStyle.Fill;
                    tile.Text=title;
                    // The name places the id and the status in '_'-separated parts, which
                    // RequestPlanStatus and OnPlanStatusCompleted split to read the id at index 2.
                    tile.Name=ConstantPool.StringTable.GetPhrase( 47094 )+id+ConstantPool.StringTable.GetPhrase( 13228 )+status;
                    tile.Cursor=System.Windows.Forms.Cursors.Hand;
                    tile.Padding=new System.Windows.Forms.Padding(0,0,0,0);
                    tile.ForeColor=System.Drawing.Color.White;
                    // For the matched status, a count of 1 gives the active image and a count
                    // above 1 gives pending. A count of 0 or less sets no background or ImageIndex
                    // here. Any other status gives idle.
                    if(status==ConstantPool.StringTable.GetPhrase( 3846 ))
                    {
                        if(count==1)
                        {
                            tile.NormlBack=(System.Drawing.Image)IntelligentPlanning.Properties.Resources.ActiveImage();
                            tile.MouseBack=(System.Drawing.Image)IntelligentPlanning.Properties.Resources.ActiveImage();
                            tile.ImageIndex=0;
                        }
                        else if(count>1)
                        {
                            tile.NormlBack=(System.Drawing.Image)IntelligentPlanning.Properties.Resources.PendingImage();
                            tile.MouseBack=(System.Drawing.Image)IntelligentPlanning.Properties.Resources.PendingImage();
                            tile.ImageIndex=1;
                        }
                    }
                    else
                    {
                        tile.NormlBack=(System.Drawing.Image)IntelligentPlanning.Properties.Resources.IdleImage();
                        tile.MouseBack=(System.Drawing.Image)IntelligentPlanning.Properties.Resources.IdleImage();
                        tile.ImageIndex=2;
                    }
                    // Every tile gets the same pressed image and the same click handler, whatever
                    // its state.
                    tile.DownBack=(System.Drawing.Image)IntelligentPlanning.Properties.Resources.PressedImage();
                    tile.DrawType=CCWin.SkinControl.DrawStyle.Img;
                    tile.Click+=new System.EventHandler(this.OnUserButtonClick);
                    this.resultsTable.Controls.Add(tile,this.columnIndex,this.rowIndex);
                    this.cellCount++;
                    this.columnIndex++;
                    // Tiles fill four columns, row by row. Six items land at (0,0), (1,0), (2,0),
                    // (3,0), (0,1) and (1,1).
                    if(this.cellCount%4==0)
                    {
                        this.rowIndex++;
                        this.columnIndex=0;
                    }
                }
            }
        }
    }
}
