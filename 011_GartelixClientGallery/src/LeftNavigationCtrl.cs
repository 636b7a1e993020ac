/*
 * Builds a scrollable two-level list with one header row per share owner and, beneath it, one row
 * per share, plus expand/collapse and arrow-key selection. Each owner gets an inner table stored
 * in tableLayoutPanel1 under the owner's name. The SharingCircleCtrlEx header sits at child 0 and
 * ShareTitleCtrlEx rows run from child 1 on; the table's Tag "c" or "e" marks collapsed or
 * expanded. Every add, remove, expand and collapse shifts mScrollMaximum and
 * tableLayoutPanel1.Height by the same amount, and that total feeds AutoScrollMinSize. mUserShares
 * keeps a parallel owner-to-share-names record for existence checks, and mLastSelectedControl
 * holds the keyboard selection.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Collections;
using System.Web;
using System.Collections.Generic;
using DevComponents.DotNetBar;
using Galvilix.Utility;
using Galvilix.DataClad;

#endregion

namespace Gartelix.Client.Gallery
{
    /// <summary>
    /// IContainerControl is met by ActivateControl and ActiveControl near the end, both backed by
    /// mLastSelectedControl.
    /// </summary>
    public class LeftNavigationCtrl : ScrollableControl, IContainerControl
    {
        /// <summary>
        /// Raised from the ClientSizeChanged handler with the new table width. AddUser subscribes
        /// each header and AddShare each share row, so all rows follow one width.
        /// </summary>
        public event SetControlWidthHandler SetControlWidth;

        /// <summary>
        /// Raised with the owner's name after RemoveSharingCircle drops an owner whose last share
        /// row is gone.
        /// </summary>
        public event RemoveUserHandler OnRemoveUser;

        /// <summary>
        /// Running content height in pixels: 69 per owner header, plus 30 per share row while its
        /// owner is expanded. It is copied into AutoScrollMinSize after every change so the
        /// scrollbars cover the whole list.
        /// </summary>
        private int mScrollMaximum;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;

        /// <summary>
        /// Current keyboard selection, either a header or a share row. Arrow keys move it, and
        /// ActiveControl and GetSelectedShareInfo read it.
        /// </summary>
        Control mLastSelectedControl;
        public Control LastSelectedControl
        {
            get { return mLastSelectedControl; }
            set { mLastSelectedControl = value; }
        }

        /// <summary>
        /// Maps an owner name to a List&lt;string&gt; of share names. AddUser and AddShare fill it
        /// and RemoveSharingCircle empties it. IsUserExit and IsShareExist answer from it without
        /// walking the controls.
        /// </summary>
        Hashtable mUserShares = new Hashtable();

        /// <summary>
        /// Double buffering, with all painting done in WM_PAINT, cuts flicker while rows are added
        /// and resized.
        /// </summary>
        public LeftNavigationCtrl()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);

            this.InitializeComponent();

            // AutoScroll makes the scrollbars follow AutoScrollMinSize, which every method below
            // sets from mScrollMaximum.
            AutoScroll = true;

            ColumnStyle col = new ColumnStyle();
            col.SizeType = SizeType.AutoSize;
            tableLayoutPanel1.ColumnStyles.Add(col);

            RowStyle rowStyle = new RowStyle();
            rowStyle.Height = 30;

            tableLayoutPanel1.Name = "ParentTable";
            tableLayoutPanel1.RowStyles.Add(rowStyle);
            // Turning AutoSize off overrides the designer's true, so the table height is driven by
            // the explicit Height changes made in the methods below.
            tableLayoutPanel1.AutoSize = false;


            // The scroll maximum starts from the table's current height and grows or shrinks from
            // there in step with Height.
            mScrollMaximum = tableLayoutPanel1.Height;
        }

        /// <summary>
        /// BeginUpdate and EndUpdate bracket bulk changes to the outer table and must be called in
        /// pairs, because layout stays suspended until the matching ResumeLayout.
        /// </summary>
        public void BeginUpdate()
        {
            tableLayoutPanel1.SuspendLayout();
        }

        public void EndUpdate()
        {
            tableLayoutPanel1.ResumeLayout();
        }

        /// <summary>
        /// Adds one owner header inside a new, collapsed inner table. The work runs through Invoke,
        /// so callers may be on a worker thread. Invoke blocks until the UI thread has run the
        /// delegate, and an exception thrown inside it comes back through Invoke and is logged
        /// here. Pass bSortNow false while loading many owners, then call SortUserNames once.
        /// </summary>
        public void AddUser(SharingCircleCtrlEx shareUserCtrl, bool bSortNow)
        {
            try
            {
                MethodInvoker delgUpdateUI = delegate
                {
                    // A second call for an owner already present keeps its existing share list. A
                    // new table is still added under the same Name, and a name lookup on a
                    // ControlCollection returns the first match.
                    if (!mUserShares.ContainsKey(shareUserCtrl.ShareOwner))
                    {
                        mUserShares[shareUserCtrl.ShareOwner] = new List<string>();
                    }

                    shareUserCtrl.Name = shareUserCtrl.ShareOwner;
                    shareUserCtrl.Margin = new Padding(0);
                    // The "parent" and "child" Tags mark the two row kinds. The "c"/"e" Tag on the
                    // inner table is a separate state.
                    shareUserCtrl.Tag = "parent";
                    shareUserCtrl.Height = 68;
                    // Header width then follows the outer table whenever the SetControlWidth event
                    // fires.
                    SetControlWidth += new SetControlWidthHandler(shareUserCtrl.SetControlWidth);

                    RowStyle rowStyle = new RowStyle();
                    rowStyle.Height = 68;

                    TableLayoutPanelEx tableLayout = new TableLayoutPanelEx();
                    tableLayout.AutoSize = true;
                    // New owners start collapsed ("c"), so AddShare gives their shares zero height
                    // until Expand runs.
                    tableLayout.Tag = "c";
                    tableLayout.RowStyles.Add(rowStyle);                   

                    tableLayout.Margin = new Padding(0);

                    tableLayout.GrowStyle = TableLayoutPanelGrowStyle.AddRows;
                    tableLayout.RowCount = 1;
                    tableLayout.ColumnCount = 1;

                    shareUserCtrl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                    // The header's expand image toggles this inner table through
                    // shareUserCtrl_ExpandImage_Clicked.
                    shareUserCtrl.ExpandImage_Clicked += new ExpandImage_ClickHandler(shareUserCtrl_ExpandImage_Clicked);
                    
                    tableLayout.Controls.Add(shareUserCtrl);
                    tableLayout.SetCellPosition(shareUserCtrl, new TableLayoutPanelCellPosition(0, 0));
                    // The header is pinned at cell (0,0) and child index 0. Every other method
                    // reaches it through Controls[0] and treats indices 1 onward as share rows.
                    tableLayout.Controls.SetChildIndex(shareUserCtrl, 0);

                    // Naming the inner table after the owner is what lets
                    // tableLayoutPanel1.Controls[owner] find it everywhere else.
                    tableLayout.Name = shareUserCtrl.ShareOwner;
                    tableLayout.Parent = tableLayoutPanel1;
                    tableLayoutPanel1.Controls.Add(tableLayout);

                    // RemoveSharingCircle subtracts the same 69 when the owner goes, which keeps
                    // table height and scroll maximum in step.
                    tableLayoutPanel1.Height += 69;


                    // Increment the current scroll maximum.
                    mScrollMaximum += 69;

                    //Update the scrollbars for the auto scroll container. 
                    AutoScrollMinSize = new Size(AutoScrollMinSize.Width, mScrollMaximum);

                    // The first owner ever added is placed at row 0. SortUserNames starts at index
                    // 1, so that owner stays at the top.
                    if (tableLayoutPanel1.Controls.Count == 1)
                    {
                        tableLayoutPanel1.SetCellPosition(tableLayout, new TableLayoutPanelCellPosition(0, 0));
                        tableLayoutPanel1.Controls.SetChildIndex(tableLayout, 0);
                    }              

                    if (bSortNow)
                    {
                        SortUserNames();
                    }
                };

                this.Invoke(delgUpdateUI);
            }
            catch (Exception ex)
            {
                DBG.ERROR(ex.ToString());
            }
        }

        /// <summary>
        /// Reorders owner tables from child index 1 on by the header's ShareOwner, using
        /// StringLogicalComparer, and leaves index 0 in place. Example: owners "b", "c", "a" at
        /// indices 1..3 end up as "a", "b", "c" in rows 1..3 and child indices 1..3. Tables are
        /// found again by Name, so each owner Name must be unique.
        /// </summary>
        public void SortUserNames()
        {
            if (tableLayoutPanel1.Controls.Count > 1)
            {
                List<UserInfo> list = new List<UserInfo>();

                int i;
                // Starting at 1 keeps the table at index 0 out of the sort.
                for (i = 1; i < tableLayoutPanel1.Controls.Count; i++)
                {
                    if (tableLayoutPanel1.Controls[i].Controls.Count > 0)
                    {
                        if (tableLayoutPanel1.Controls[i].Controls[0] is SharingCircleCtrlEx)
                        {
                            SharingCircleCtrlEx parent = (SharingCircleCtrlEx)tableLayoutPanel1.Controls[i].Controls[0];
                            list.Add(new UserInfo(parent.ShareOwner, parent.Name));
                        }
                    }
                    // DoEvents pumps pending window messages on every step so the UI stays
                    // responsive. Other handlers, including ones that add or remove rows, can
                    // therefore run in the middle of this loop.
                    Application.DoEvents();
                }

                // Names are gathered into a separate list and sorted first, so no child index is
                // read while the controls are being moved.
                list.Sort(new Comparison<UserInfo>(delegate(UserInfo a, UserInfo b) { return StringLogicalComparer.Compare(a.UserName, b.UserName); }));

                int cnt = 1;
                foreach (UserInfo info in list)
                {
                    // Row position and child index are set together, because drawing follows the
                    // cell and navigation (GetNextParent, GetPreviousParent) follows the child
                    // index.
                    tableLayoutPanel1.SetCellPosition(tableLayoutPanel1.Controls[info.UniqueName], new TableLayoutPanelCellPosition(0, cnt));
                    tableLayoutPanel1.Controls.SetChildIndex(tableLayoutPanel1.Controls[info.UniqueName], cnt);
                    cnt++;

                    Application.DoEvents();
                }
            }
        }

        /// <summary>
        /// Adds one share row under an existing owner's table. The name is recorded in mUserShares
        /// before the table lookup. If no table has that user's name, no row is added, yet
        /// IsShareExist will still report the share. The header's share count is refreshed after
        /// any sort.
        /// </summary>
        public void AddShare(ShareTitleCtrlEx shareCtrl, string user, string share, bool bSortNow)
        {
            try
            {
                // Only owners created by AddUser have a list, so a share for an unknown owner is
                // not recorded.
                if (mUserShares.ContainsKey(user) && mUserShares[user] != null)
                {
                    ((List<string>)mUserShares[user]).Add(share);
                }

                // Controls[user] yields null when no owner table has that name, and the whole
                // block below is then skipped.
                TableLayoutPanelEx tp = (TableLayoutPanelEx)tableLayoutPanel1.Controls[user];

                if (tp != null)
                {
                    shareCtrl.Margin = new Padding(0);
                    shareCtrl.Height = 30;
                    shareCtrl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                    // Enter and arrow keys pressed on the row are routed to
                    // Control_KeyEventRaised.
                    shareCtrl.KeyEventRaised += new KeyEventsHandler(Control_KeyEventRaised);
                    SetControlWidth += new SetControlWidthHandler(shareCtrl.SetControlWidth);
                    tp.SetControlHeight += new SetControlWidthHandler(shareCtrl.SetControlHeight);
                    shareCtrl.Tag = "child";

                    // Expand later adds (share count × 30) for a collapsed owner in one step.
                    // Example: an expanded owner with 2 shares that gains a third raises
                    // mScrollMaximum and the table height by 30 each.
                    if ((string)tp.Tag == "c")
                    {
                        //Shares added to collapse parent should have zero height.                        
                        shareCtrl.Height = 0;
                    }
                    else
                    {
                        //Increase the scrollmax only if the parent is in expand mode.
                        mScrollMaximum += 30;
                        tableLayoutPanel1.Height += 30;
                    }

                    shareCtrl.Parent = tp;
                    tp.Controls.Add(shareCtrl);

                    AutoScrollMinSize = new Size(AutoScrollMinSize.Width, mScrollMaximum);

                    if (bSortNow)
                    {
                        SortShareNames(tp);
                    }
                    ((SharingCircleCtrlEx)tp.Controls[0]).UpdateShareCount();
                }
            }
            catch (Exception ex)
            {
                DBG.ERROR(ex.ToString());
            }
        }

        /// <summary>
        /// Reorders the share rows of one owner table by ShareName, using StringLogicalComparer,
        /// and keeps the header at index 0. Rows go to rows 1, 2, … and the same child indices,
        /// found again by Name, so row Names must be unique within the table. Only the outer
        /// table's layout is suspended during the pass.
        /// </summary>
        public void SortShareNames(TableLayoutPanel p)
        {
            try
            {
                tableLayoutPanel1.SuspendLayout();

                if (p.Controls.Count > 1)
                {
                    List<ShareInfo> list = new List<ShareInfo>();

                    int i;
                    // Index 0 is the header, so the loop starts at 1 and never moves it.
                    for (i = 1; i < p.Controls.Count; i++)
                    {
                        if (p.Controls[i] is ShareTitleCtrlEx)
                        {
                            ShareTitleCtrlEx shareCtrl = (ShareTitleCtrlEx)p.Controls[i];
                            list.Add(new ShareInfo(shareCtrl.ShareName, shareCtrl.Name));
                        }

                        Application.DoEvents();
                    }

                    list.Sort(new Comparison<ShareInfo>(delegate(ShareInfo a, ShareInfo b) { return StringLogicalComparer.Compare(a.ShareName, b.ShareName); }));

                    // Sorted rows are written back starting at 1, with cell and child index kept
                    // equal. IsFirstChild, IsLastChild and MoveChildToChild rely on that child
                    // order.
                    int cnt = 1;
                    foreach (ShareInfo info in list)
                    {
                        p.SetCellPosition(p.Controls[info.UniqueName], new TableLayoutPanelCellPosition(0, cnt));
                        p.Controls.SetChildIndex(p.Controls[info.UniqueName], cnt);
                        cnt++;

                        Application.DoEvents();
                    }
                }
                tableLayoutPanel1.ResumeLayout();
            }
            catch (Exception ex)
            {
                DBG.ERROR(ex.ToString());
            }
        }

        /// <summary>
        /// Same reordering for the table found under userName, but it compares ShareName with
        /// string.CompareTo, which goes character by character, so "10" sorts before "9". It
        /// returns quietly when no table has that name, and exceptions are not caught here.
        /// </summary>
        public void SortShareNames(string userName)
        {
            TableLayoutPanelEx tp = (TableLayoutPanelEx)tableLayoutPanel1.Controls[userName];

            if (tp != null)
            {
                tableLayoutPanel1.SuspendLayout();
                if (tp.Controls.Count > 1)
                {
                    List<ShareInfo> list = new List<ShareInfo>();

                    int i;
                    for (i = 1; i < tp.Controls.Count; i++)
                    {
                        if (tp.Controls[i] is ShareTitleCtrlEx)
                        {
                            ShareTitleCtrlEx shareCtrl = (ShareTitleCtrlEx)tp.Controls[i];
                            list.Add(new ShareInfo(shareCtrl.ShareName, shareCtrl.Name));
                        }

                        Application.DoEvents();
                    }

                    list.Sort(new Comparison<ShareInfo>(delegate(ShareInfo a, ShareInfo b) { return a.ShareName.CompareTo(b.ShareName); }));

                    int cnt = 1;
                    foreach (ShareInfo info in list)
                    {
                        tp.SetCellPosition(tp.Controls[info.UniqueName], new TableLayoutPanelCellPosition(0, cnt));
                        tp.Controls.SetChildIndex(tp.Controls[info.UniqueName], cnt);
                        cnt++;

                        Application.DoEvents();
                    }
                }

                tableLayoutPanel1.ResumeLayout();
            }
        }

        /// <summary>
        /// Looks up the local user's table by ConfigManager.Instance.UserName and returns its
        /// header. It returns null if the table is missing or empty, or if child 0 is not a header.
        /// </summary>
        public SharingCircleCtrlEx GetOwnerSharingCircleControl()
        {
            TableLayoutPanelEx tp = (TableLayoutPanelEx)tableLayoutPanel1.Controls[ConfigManager.Instance.UserName];

            if (tp != null)
            {
                if (tp.Controls.Count > 0)
                {
                    if (tp.Controls[0] is SharingCircleCtrlEx)
                    {
                        return (SharingCircleCtrlEx)tp.Controls[0];
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Same lookup as GetOwnerSharingCircleControl, for any owner name.
        /// </summary>
        public SharingCircleCtrlEx GetUserSharingCircleControl(string userName)
        {
            TableLayoutPanelEx tp = (TableLayoutPanelEx)tableLayoutPanel1.Controls[userName];

            if (tp != null)
            {
                if (tp.Controls.Count > 0)
                {
                    if (tp.Controls[0] is SharingCircleCtrlEx)
                    {
                        return (SharingCircleCtrlEx)tp.Controls[0];
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Finds the row by uniqueName, which is the row's control Name, inside the owner's table.
        /// It returns null when either is missing. If the named child is not a ShareTitleCtrlEx,
        /// the cast throws, the error is logged and null is returned.
        /// </summary>
        public ShareTitleCtrlEx GetShareTitleControl(string userName, string shareName, string uniqueName)
        {
            ShareTitleCtrlEx shareControl = null;

            try
            {
                TableLayoutPanelEx tp = (TableLayoutPanelEx)tableLayoutPanel1.Controls[userName];

                if (tp != null)
                {
                    shareControl = (ShareTitleCtrlEx)tp.Controls[uniqueName];
                }
            }
            catch (Exception ex)
            {
                DBG.ERROR(ex.ToString());
            }

            return shareControl;
        }

        /// <summary>
        /// Collects the ShareName of each share row under the local user, in current child order,
        /// which is sorted once a sort has run. It returns an empty list, never null, when that
        /// user has no table or no shares.
        /// </summary>
        public ArrayList GetOwnerSharesList()
        {
            ArrayList list = new ArrayList();

            TableLayoutPanelEx tp = (TableLayoutPanelEx)tableLayoutPanel1.Controls[ConfigManager.Instance.UserName];

            if (tp != null)
            {
                if (tp.Controls.Count > 1)
                {
                    for (int i = 1; i < tp.Controls.Count; i++)
                    {
                        if (tp.Controls[i] is ShareTitleCtrlEx)
                        {
                            list.Add(((ShareTitleCtrlEx)tp.Controls[i]).ShareName);
                        }
                    }
                }
            }
            return list;
        }
        /// <summary>
        /// Answers from mUserShares, so it reflects the AddUser and RemoveSharingCircle bookkeeping
        /// rather than the controls.
        /// </summary>
        public bool IsUserExit(string shareOwner)
        {
            return mUserShares.ContainsKey(shareOwner);
        }

        /// <summary>
        /// True only when the owner is known and the exact name is in its list.
        /// List&lt;string&gt;.Contains uses ordinal, case-sensitive equality.
        /// </summary>
        public bool IsShareExist(string userName, string shareName)
        {
            bool bRes = false;

            if (mUserShares.ContainsKey(userName))
            {
                List<string> list = (List<string>)mUserShares[userName];

                if (list != null && list.Count > 0)
                {
                    bRes = list.Contains(shareName);
                }
            }
            return bRes;
        }

        /// <summary>
        /// Returns [ShareName, OwnerName] of the selected share row. Both elements stay null when
        /// nothing is selected or the selection is a header.
        /// </summary>
        public string[] GetSelectedShareInfo()
        {
            string[] shareInfo = new string[2];

            if (mLastSelectedControl != null && mLastSelectedControl is ShareTitleCtrlEx)
            {
                shareInfo[0] = ((ShareTitleCtrlEx)mLastSelectedControl).ShareName;
                shareInfo[1] = ((ShareTitleCtrlEx)mLastSelectedControl).OwnerName;
            }
            return shareInfo;
        }

        /// <summary>
        /// Expands the share's owner table first, found by the row's OwnerName, so the row has
        /// height before it is refreshed and given a simulated click.
        /// </summary>
        public void FocusSharingCircle(ShareTitleCtrlEx shareCtrl)
        {
            try
            {
                TableLayoutPanelEx tp = (TableLayoutPanelEx)tableLayoutPanel1.Controls[shareCtrl.OwnerName];

                if (tp != null)
                {
                    if (tp.Tag != null && (string)tp.Tag == "c")
                    {
                        Expand(tp);
                    }
                    shareCtrl.UpdateShareDetails();
                    shareCtrl.EmulateClickEvent();
                }
            }
            catch (Exception ex)
            {
                DBG.ERROR(ex.ToString());
            }
        }

        /// <summary>
        /// Pushes a share's guid and summary into its row, found by summary.UniqueName under
        /// shareOwner, and expands a collapsed owner first. The message-sink controller is attached
        /// once per row. With bFocus, the row is selected and the shared selection record in the
        /// container's Tag is switched to it.
        /// </summary>
        public void UpdateShareSummaryInfo(IMessageSinkController controller, Guid shareGuid, string shareOwner, string shareName, ShareSummary summary, bool bFocus)
        {
            try
            {
                TableLayoutPanelEx tp = (TableLayoutPanelEx)tableLayoutPanel1.Controls[shareOwner];

                if (tp != null)
                {
                    if (tp.Tag != null && (string)tp.Tag == "c")
                    {
                        Expand(tp);
                    }

                    ShareTitleCtrlEx shareCtrl = (ShareTitleCtrlEx)tp.Controls[summary.UniqueName];

                    if (shareCtrl != null)
                    {
                        shareCtrl.ShareGuid = shareGuid;
                        if (summary != null)
                        {
                            shareCtrl.ShareSummaryInfo = summary;
                            // The null check stops controller events from being attached a second
                            // time on later summary updates.
                            if (shareCtrl.MessageSinkController == null)
                            {
                                shareCtrl.SetMessageSinkController(controller);
                                shareCtrl.AttachControllerEvents();
                            }
                        }

                        shareCtrl.UpdateShareDetails();

                        if (bFocus)
                        {
                            shareCtrl.Select();

                            // Four Parent steps go from the row to the owner table, then
                            // tableLayoutPanel1, then this control, then its container. That
                            // container's Tag, when it is a SelectedUserAndShare, records which
                            // user and share are highlighted.
                            if (shareCtrl.Parent.Parent.Parent.Parent is PanelEx)
                            {
                                PanelEx rightpanel = (PanelEx)shareCtrl.Parent.Parent.Parent.Parent;
                                if (rightpanel.Tag != null && rightpanel.Tag is SelectedUserAndShare)
                                {
                                    // The previously highlighted circle and user are cleared
                                    // first, so the record ends with this row as its selected
                                    // sharing circle.
                                    SelectedUserAndShare userShare = (SelectedUserAndShare)rightpanel.Tag;

                                    if (userShare.SelectedSharingCircle != null)
                                    {
                                        userShare.SelectedSharingCircle.ToggleSelection(false);
                                    }

                                    if (userShare.SelectedUser != null)
                                    {
                                        userShare.SelectedUser.ToggleSelection(false);
                                    }

                                    userShare.SelectedSharingCircle = shareCtrl;
                                    shareCtrl.ToggleSelection(true);
                                }
                            }
                        }                      
                    }
                }
            }
            catch (Exception ex)
            {
                DBG.ERROR(ex.ToString());
            }
        }

        /// <summary>
        /// Stores a new share guid on the row found by uniqueName; an empty uniqueName is only
        /// logged. new Guid throws on a malformed or null sharePlanId and the error is logged.
        /// Because that line runs first, ShareSummaryInfo.share_guid is then left unchanged.
        /// </summary>
        public void UpdateShareGuid(string sharePlanId, string shareOwner, string shareName, string uniqueName)
        {
            if (String.IsNullOrEmpty(uniqueName))
            {
                DBG.INFO("Unique Name should not be empty");
            }
            else
            {
                try
                {
                    TableLayoutPanelEx tp = (TableLayoutPanelEx)tableLayoutPanel1.Controls[shareOwner];

                    if (tp != null)
                    {
                        ShareTitleCtrlEx shareCtrl = (ShareTitleCtrlEx)tp.Controls[uniqueName];

                        if (shareCtrl != null)
                        {
                            shareCtrl.ShareGuid = new Guid(sharePlanId);
                            shareCtrl.ShareSummaryInfo.share_guid = sharePlanId;
                        }
                    }
                }
                catch (Exception ex)
                {
                    DBG.ERROR(ex.ToString());
                }
            }
        }

        /// <summary>
        /// Removes one share row. When that leaves an owner other than the local user with only its
        /// header, it removes the whole owner and raises OnRemoveUser.
        /// </summary>
        public void RemoveSharingCircle(string shareOwner, string shareName, string uniqueName)
        {
            try
            {
                TableLayoutPanelEx tp = (TableLayoutPanelEx)tableLayoutPanel1.Controls[shareOwner];

                if (tp != null)
                {
                    ShareTitleCtrlEx shareCtrl = (ShareTitleCtrlEx)tp.Controls[uniqueName];

                    if (shareCtrl != null)
                    {
                        tp.SuspendLayout();

                        // The row's current Height is subtracted. That is 0 for a row added under
                        // a collapsed owner and 30 for one added under an expanded owner, so the
                        // totals undo what AddShare added.
                        int removalSize = shareCtrl.Height;
                        tp.Controls.Remove(shareCtrl);

                        mScrollMaximum -= removalSize;

                        tableLayoutPanel1.Height -= removalSize;

                        this.AutoScrollMinSize = new Size(this.AutoScrollMinSize.Width, mScrollMaximum);

                        tp.ResumeLayout();

                        // The share name leaves the owner's list, then the header's PerformCleanup
                        // runs with the same name.
                        List<string> ownerShares = mUserShares[shareOwner] as List<string>;
                        if (ownerShares != null)
                        {
                            ownerShares.Remove(shareName);
                        }

                        ((SharingCircleCtrlEx)tp.Controls[0]).PerformCleanup(shareName);
                    }

                    // This check also runs when the named row was not found, so a call for an
                    // unknown share still removes an owner with no shares left. The local user's
                    // entry stays even with zero shares.
                    if (tp.Controls.Count == 1 && shareOwner != ConfigManager.Instance.UserName)
                    {
                        //Remove parent only if there are no other shares and its not owner's parent            
                        tp.Controls.RemoveAt(0);
                        tableLayoutPanel1.Controls.Remove(tp);
                        mUserShares.Remove(shareOwner);

                        // Reverses the 69 added by AddUser for this owner.
                        mScrollMaximum -= 69;
                        tableLayoutPanel1.Height -= 69;

                        this.AutoScrollMinSize = new Size(this.AutoScrollMinSize.Width, mScrollMaximum);

                        if (OnRemoveUser != null)
                        {
                            OnRemoveUser(shareOwner);
                        }
                    }                  
                }
            }
            catch (Exception ex)
            {
                DBG.ERROR(ex.ToString());
            }
        }

        /// <summary>
        /// Removes a child by Name without changing heights, scroll totals or mUserShares, unlike
        /// RemoveSharingCircle.
        /// </summary>
        internal void RemoveShare(string user, string share)
        {
            TableLayoutPanel tp = (TableLayoutPanel)tableLayoutPanel1.Controls[user];

            tp.Controls.Remove(tp.Controls[share]);
        }

        /// <summary>
        /// Refreshes the local user's header picture, but only when that user has at least one
        /// share row.
        /// </summary>
        public void UpdateOwnerAvatar()
        {
            TableLayoutPanelEx tp = (TableLayoutPanelEx)tableLayoutPanel1.Controls[ConfigManager.Instance.UserName];

            if (tp != null)
            {
                if (tp.Controls.Count > 1)
                {
                    ((SharingCircleCtrlEx)tp.Controls[0]).UpdateProfileImagePath();
                }
            }
        }

        public void DisplayCachedImage(string shareOwner, string shareName, GalleryFileInfo gfi)
        {
            if (mLastSelectedControl != null && mLastSelectedControl is ShareTitleCtrlEx)
            {
                string selShareName = ((ShareTitleCtrlEx)mLastSelectedControl).ShareName;
                string selOwnerName = ((ShareTitleCtrlEx)mLastSelectedControl).OwnerName;
                if (shareOwner == selOwnerName && shareName == selShareName)
                {

                }
            }
        }

        /// <summary>
        /// Sets the "NewItems" status on the owner's header, provided the owner has at least one
        /// share row.
        /// </summary>
        public void ShowShareNewItemsStatus(string shareOwner, string shareName)
        {
            TableLayoutPanelEx tp = (TableLayoutPanelEx)tableLayoutPanel1.Controls[shareOwner];

            if (tp != null)
            {
                if (tp.Controls.Count > 1)
                {
                    ((SharingCircleCtrlEx)tp.Controls[0]).ShowShareNewItemsStatus("NewItems");
                }
            }
        }

        /// <summary>
        /// Wired to each header's expand image in AddUser. bExpand comes from the header and picks
        /// the direction; the table's Tag is not checked here.
        /// </summary>
        void shareUserCtrl_ExpandImage_Clicked(TableLayoutPanelEx tp, bool bExpand)
        {
            if (bExpand)
            {
                Expand(tp);
            }
            else
            {
                Collapse(tp);
            }
        }

        /// <summary>
        /// Handles keys that share rows report through KeyEventRaised. Enter makes the sender the
        /// selection and focuses it. Up and Down move from a selected share row as ProcessCmdKey
        /// does, and do nothing when the selection is a header.
        /// </summary>
        void Control_KeyEventRaised(object sender, Keys keys, string user)
        {
            switch (keys)
            {
                case Keys.Return:
                    if (sender is SharingCircleCtrlEx)
                    {
                        mLastSelectedControl = (SharingCircleCtrlEx)sender;
                    }
                    else if (sender is ShareTitleCtrlEx)
                    {
                        mLastSelectedControl = (ShareTitleCtrlEx)sender;
                    }

                    mLastSelectedControl.Focus();
                    break;
                case Keys.Down:
                    ShareTitleCtrlEx shareCtrl2 = mLastSelectedControl as ShareTitleCtrlEx;
                    if (shareCtrl2 != null)
                    {
                        if (IsLastChild(shareCtrl2))
                        {
                            MoveChildToParent(shareCtrl2, MoveDirection.Down);
                        }
                        else
                        {
                            MoveChildToChild(shareCtrl2, MoveDirection.Down);
                        }
                    }
                    break;
                case Keys.Up:
                    ShareTitleCtrlEx shareCtrl1 = mLastSelectedControl as ShareTitleCtrlEx;
                    if (shareCtrl1 != null)
                    {
                        if (IsFirstChild(shareCtrl1))
                        {
                            MoveChildToParent(shareCtrl1, MoveDirection.Up);
                        }
                        else
                        {
                            MoveChildToChild(shareCtrl1, MoveDirection.Up);
                        }
                    }
                    break;
            }
        }

        void b_Click(object sender, EventArgs e)
        {            
            EmbosedLabel label = (EmbosedLabel)sender;

            mLastSelectedControl = label;

            mLastSelectedControl.Focus();
        }

        /// <summary>
        /// Shows an owner's shares: it switches the header image, passes row height 30 to the
        /// table, and adds (share count × 30) to both totals before tagging the table "e". Example:
        /// 3 shares give Controls.Count 4, so 90 is added. It must run only on a collapsed table,
        /// or the height is counted twice. Owners with no shares keep their Tag.
        /// </summary>
        void Expand(TableLayoutPanelEx p)
        {
            tableLayoutPanel1.SuspendLayout();
            if (p != null)
            {
                if (p.Controls.Count > 1)
                {
                    ((SharingCircleCtrlEx)p.Controls[0]).SetExpandedImage();

                    p.SuspendLayout();
                    p.SetHeight(30);
                    int shareHeight = (p.Controls.Count - 1) * 30;

                    //Update the scrollbars for the auto scroll container.
                    mScrollMaximum += shareHeight;

                    tableLayoutPanel1.Height += shareHeight;

                    this.AutoScrollMinSize =
                        new Size(this.AutoScrollMinSize.Width, mScrollMaximum);

                    // The Tag changes only after the totals do. The Right and Left keys,
                    // FocusSharingCircle and UpdateShareSummaryInfo read it to avoid counting
                    // twice.
                    p.Tag = "e";
                    p.ResumeLayout();
                }
            }
            tableLayoutPanel1.ResumeLayout();
        }

        /// <summary>
        /// Reverse of Expand: it sets the collapsed header image, passes height 0 to the table,
        /// subtracts (share count × 30) and tags the table "c". It must run only on an expanded
        /// table.
        /// </summary>
        void Collapse(TableLayoutPanelEx p)
        {
            tableLayoutPanel1.SuspendLayout();
            if (p != null)
            {
                if (p.Controls.Count > 1)
                {
                    ((SharingCircleCtrlEx)p.Controls[0]).SetCollapsedImage();

                    p.SuspendLayout();
                    p.SetHeight(0);
                    int shareHeight = (p.Controls.Count - 1) * 30;

                    //Update the scrollbars for the auto scroll container.
                    mScrollMaximum -= shareHeight;

                    tableLayoutPanel1.Height -= shareHeight;

                    this.AutoScrollMinSize =
                        new Size(this.AutoScrollMinSize.Width, mScrollMaximum);

                    p.Tag = "c";
                    p.ResumeLayout();
                }
            }
            tableLayoutPanel1.ResumeLayout();
        }

        /// <summary>
        /// Keeps the outer table as wide as this control and sends that width to every subscribed
        /// header and share row through SetControlWidth.
        /// </summary>
        void LeftNavigationCtrl_ClientSizeChanged(object sender, EventArgs e)
        {
            tableLayoutPanel1.SuspendLayout();

            tableLayoutPanel1.Width = this.Width;

            if (this.SetControlWidth != null)
            {
                SetControlWidth(tableLayoutPanel1.Width);
            }

            tableLayoutPanel1.ResumeLayout();
        }

        /// <summary>
        /// Handles arrow keys on key-down (0x100 is WM_KEYDOWN). Every key, arrows included, then
        /// goes to base processing.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {

            if (msg.Msg == 0x100) //WM_KEYDOWN
            {
                switch (keyData)
                {
                    // From a share row, the last row goes to the next owner's header and any other
                    // row to the next row. From a header, an expanded owner goes to its first
                    // share; otherwise it goes to the next header, unless this is the last one.
                    case Keys.Down:
                        {
                            ShareTitleCtrlEx shareCtrl = mLastSelectedControl as ShareTitleCtrlEx;
                            SharingCircleCtrlEx userCtrl = mLastSelectedControl as SharingCircleCtrlEx;
                            if (shareCtrl != null)
                            {
                                if (IsLastChild(shareCtrl))
                                {
                                    MoveChildToParent(shareCtrl, MoveDirection.Down);
                                }
                                else
                                {
                                    MoveChildToChild(shareCtrl, MoveDirection.Down);
                                }
                            }
                            else if (userCtrl != null)
                            {
                                if (IsExpanded(userCtrl))
                                {
                                    MoveParentToChild(userCtrl, MoveDirection.Down);
                                }
                                else
                                {
                                    if (!IsLastParent(userCtrl))
                                    {
                                        MoveParentToParent(userCtrl, MoveDirection.Down);
                                    }
                                }
                            }

                        }
                        break;

                    // Up mirrors Down: the first share row goes back to its own header. A header
                    // goes to the previous owner's last share when that owner is expanded,
                    // otherwise to the previous header unless this is the first one. IsExpanded
                    // gives false for the null GetPreviousParent returns at the top.
                    case Keys.Up:
                        {
                            ShareTitleCtrlEx shareCtrl = mLastSelectedControl as ShareTitleCtrlEx;
                            SharingCircleCtrlEx userCtrl = mLastSelectedControl as SharingCircleCtrlEx;
                            if (shareCtrl != null)
                            {
                                if (IsFirstChild(shareCtrl))
                                {
                                    MoveChildToParent(shareCtrl, MoveDirection.Up);
                                }
                                else
                                {
                                    MoveChildToChild(shareCtrl, MoveDirection.Up);
                                }
                            }
                            else if (userCtrl != null)
                            {
                                if (IsExpanded(GetPreviousParent(userCtrl)))
                                {
                                    MoveParentToChild(userCtrl, MoveDirection.Up);
                                }
                                else
                                {
                                    if (!IsFirstParent(userCtrl))
                                    {
                                        MoveParentToParent(userCtrl, MoveDirection.Up);
                                    }
                                }
                            }

                        }
                        break;

                    // Right expands and Left collapses the selected owner, each only when the Tag
                    // shows the opposite state, so the totals are not counted twice.
                    case Keys.Right:
                        {
                            if (mLastSelectedControl is SharingCircleCtrlEx)
                            {
                                TableLayoutPanelEx tp = (TableLayoutPanelEx)((SharingCircleCtrlEx)mLastSelectedControl).Parent;
                                if (tp != null)
                                {
                                    if (tp.Tag != null && (string)tp.Tag == "c")
                                    {
                                        Expand(tp);
                                    }
                                }
                            }

                        }
                        break;

                    case Keys.Left:
                        {
                            if (mLastSelectedControl is SharingCircleCtrlEx)
                            {
                                TableLayoutPanelEx tp = (TableLayoutPanelEx)((SharingCircleCtrlEx)mLastSelectedControl).Parent;
                                if (tp != null)
                                {
                                    if (tp.Tag != null && (string)tp.Tag == "e")
                                    {
                                        Collapse(tp);
                                    }
                                }
                            }

                        }
                        break;
                }
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// True only for a header whose parent table is tagged "e". A null header or null parent
        /// gives false. A parent that is not a TableLayoutPanelEx makes the cast throw.
        /// </summary>
        bool IsExpanded(SharingCircleCtrlEx userCtrl)
        {
            if (userCtrl != null)
            {
                TableLayoutPanelEx tp = (TableLayoutPanelEx)(userCtrl.Parent);
                if (tp != null)
                {
                    if ((string)tp.Tag == "e")
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Moves the selection from a share row to a header: Down to the next owner's header, Up to
        /// this owner's header. At the last owner, Down keeps the current selection. Either way the
        /// selection is reselected and scrolled into view, and a header gets a simulated click.
        /// </summary>
        private void MoveChildToParent(ShareTitleCtrlEx shareCtrl, MoveDirection moveDirection)
        {
            if (shareCtrl.Parent is TableLayoutPanelEx)
            {
                if (moveDirection == MoveDirection.Down)
                {
                    TableLayoutPanelEx tp = (TableLayoutPanelEx)shareCtrl.Parent;
                    SharingCircleCtrlEx userCtrl = tp.Controls[0] as SharingCircleCtrlEx;
                    SharingCircleCtrlEx nextParentCtrl = GetNextParent(userCtrl);
                    if (nextParentCtrl != null)
                    {
                        mLastSelectedControl = nextParentCtrl;
                    }
                }
                else if (moveDirection == MoveDirection.Up)
                {
                    TableLayoutPanelEx tp = (TableLayoutPanelEx)shareCtrl.Parent;
                    mLastSelectedControl = tp.Controls[0];
                }

                mLastSelectedControl.Select();
                ScrollControlIntoView(mLastSelectedControl);

                if (mLastSelectedControl is SharingCircleCtrlEx)
                {
                    ((SharingCircleCtrlEx)mLastSelectedControl).EmulateClickEvent();
                }
            }
        }

        /// <summary>
        /// Moves to the neighbouring share row by child index ±1. Callers check IsLastChild or
        /// IsFirstChild first, which keeps the target index within 1..Count-1. A simulated click
        /// follows only when the target is a share row.
        /// </summary>
        private void MoveChildToChild(ShareTitleCtrlEx shareCtrl, MoveDirection moveDirection)
        {
            if (shareCtrl.Parent is TableLayoutPanelEx)
            {
                TableLayoutPanelEx tp = (TableLayoutPanelEx)shareCtrl.Parent;
                if (moveDirection == MoveDirection.Down)
                {
                    int childPos = tp.Controls.IndexOf(shareCtrl);
                    int nextChildPos = childPos + 1;
                    mLastSelectedControl = tp.Controls[nextChildPos];
                }
                else if (moveDirection == MoveDirection.Up)
                {
                    int childPos = tp.Controls.IndexOf(shareCtrl);
                    int previousChildPos = childPos - 1;
                    mLastSelectedControl = tp.Controls[previousChildPos];
                }

                mLastSelectedControl.Select();
                ScrollControlIntoView(mLastSelectedControl);

                if (mLastSelectedControl is ShareTitleCtrlEx)
                {
                    ((ShareTitleCtrlEx)mLastSelectedControl).EmulateClickEvent();
                }
            }
        }

        /// <summary>
        /// Moves from a header into shares: Down to the first row of its own table, Up to the last
        /// row of the previous owner's table. Down with no shares leaves the selection unchanged.
        /// </summary>
        private void MoveParentToChild(SharingCircleCtrlEx userCtrl, MoveDirection moveDirection)
        {
            if (userCtrl.Parent is TableLayoutPanelEx)
            {
                if (moveDirection == MoveDirection.Down)
                {
                    TableLayoutPanelEx tp = (TableLayoutPanelEx)userCtrl.Parent;
                    if (tp.Controls.Count > 1)
                    {
                        mLastSelectedControl = tp.Controls[1];
                    }
                }
                else if (moveDirection == MoveDirection.Up)
                {
                    // GetPreviousParent is not null here, because ProcessCmdKey calls this only
                    // after IsExpanded found the previous header expanded.
                    TableLayoutPanelEx tp = (TableLayoutPanelEx)GetPreviousParent(userCtrl).Parent;
                    mLastSelectedControl = tp.Controls[tp.Controls.Count - 1];
                }

                mLastSelectedControl.Select();
                ScrollControlIntoView(mLastSelectedControl);

                if (mLastSelectedControl is ShareTitleCtrlEx)
                {
                    ((ShareTitleCtrlEx)mLastSelectedControl).EmulateClickEvent();
                }
            }
        }

        /// <summary>
        /// Moves between headers. When no neighbour exists the selection stays, and it is still
        /// reselected and scrolled into view.
        /// </summary>
        private void MoveParentToParent(SharingCircleCtrlEx userCtrl, MoveDirection moveDirection)
        {
            if (userCtrl.Parent is TableLayoutPanelEx)
            {
                if (moveDirection == MoveDirection.Down)
                {
                    SharingCircleCtrlEx nextUserCtrl = GetNextParent(userCtrl);
                    if (nextUserCtrl != null)
                    {
                        mLastSelectedControl = nextUserCtrl;
                    }
                }
                else if (moveDirection == MoveDirection.Up)
                {
                    SharingCircleCtrlEx previousUserCtrl = GetPreviousParent(userCtrl);
                    if (previousUserCtrl != null)
                    {
                        mLastSelectedControl = previousUserCtrl;
                    }
                }

                mLastSelectedControl.Select();
                ScrollControlIntoView(mLastSelectedControl);

                if (mLastSelectedControl is SharingCircleCtrlEx)
                {
                    ((SharingCircleCtrlEx)mLastSelectedControl).EmulateClickEvent();
                }
            }
        }

        /// <summary>
        /// Returns the header of the owner table right after this one in tableLayoutPanel1, or null
        /// at the end. If the next table has no children, or its child 0 is not a header, the
        /// access throws inside the try, the error is logged and null is returned.
        /// </summary>
        private SharingCircleCtrlEx GetNextParent(SharingCircleCtrlEx userCtrl)
        {
            TableLayoutPanelEx tp = (TableLayoutPanelEx)userCtrl.Parent;
            try
            {
                int curr = tableLayoutPanel1.Controls.IndexOf(tp);
                int next = curr + 1;
                if (next < tableLayoutPanel1.Controls.Count)
                {
                    return (SharingCircleCtrlEx)tableLayoutPanel1.Controls[next].Controls[0];
                }
            }
            catch (Exception ex)
            {
                DBG.ERROR("LeftNavigationCtrl::GetNextParent " + ex.Message + " " + ex.StackTrace);
            }
            return null;
        }

        /// <summary>
        /// Mirror of GetNextParent; it returns null when the current table is at index 0.
        /// </summary>
        private SharingCircleCtrlEx GetPreviousParent(SharingCircleCtrlEx userCtrl)
        {
            TableLayoutPanelEx tp = (TableLayoutPanelEx)userCtrl.Parent;
            try
            {
                int curr = tableLayoutPanel1.Controls.IndexOf(tp);
                int next = curr - 1;
                if (next >= 0)
                {
                    return (SharingCircleCtrlEx)tableLayoutPanel1.Controls[next].Controls[0];
                }
            }
            catch (Exception ex)
            {
                DBG.ERROR("LeftNavigationCtrl::GetPreviousParent " + ex.Message + " " + ex.StackTrace);
            }

            return null;
        }

        /// <summary>
        /// IndexOf gives -1 when the header's table is not in tableLayoutPanel1, which reads as not
        /// first.
        /// </summary>
        private bool IsFirstParent(SharingCircleCtrlEx userCtrl)
        {
            TableLayoutPanelEx tp = (TableLayoutPanelEx)userCtrl.Parent;
            try
            {
                int pos = tableLayoutPanel1.Controls.IndexOf(tp);
                if (pos == 0)
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                DBG.ERROR("LeftNavigationCtrl::IsFirstParent " + ex.Message + " " + ex.StackTrace);
            }
            return false;
         }

        /// <summary>
        /// Last means index Count - 1 among the owner tables in tableLayoutPanel1.
        /// </summary>
        private bool IsLastParent(SharingCircleCtrlEx userCtrl)
        {
            TableLayoutPanelEx tp = (TableLayoutPanelEx)userCtrl.Parent;
            try
            {
                int pos = tableLayoutPanel1.Controls.IndexOf(tp);
                if (pos == tableLayoutPanel1.Controls.Count - 1)
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                DBG.ERROR("LeftNavigationCtrl::IsLastParent " + ex.Message + " " + ex.StackTrace);
            }
            return false;
        }

        /// <summary>
        /// Index 1 is the first share because index 0 always holds the header.
        /// </summary>
        private bool IsFirstChild(ShareTitleCtrlEx shareCtrl)
        {
            TableLayoutPanelEx tp = (TableLayoutPanelEx)shareCtrl.Parent;
            int childPos = tp.Controls.IndexOf(shareCtrl);
            if (childPos == 1)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// With a single share, the row is both first and last, so both Up and Down leave it for a
        /// header.
        /// </summary>
        private bool IsLastChild(ShareTitleCtrlEx shareCtrl)
        {
            TableLayoutPanelEx tp = (TableLayoutPanelEx)shareCtrl.Parent;
            int childPos = tp.Controls.IndexOf(shareCtrl);
            if (childPos == tp.Controls.Count - 1)
            {
                return true;
            }
            return false;
        }

        #region Implemented IContainerControl

        /// <summary>
        /// ControlCollection.Contains checks direct children only. Headers and share rows nested in
        /// the tables are therefore refused, and false is returned.
        /// </summary>
        public bool ActivateControl(Control active)
        {
            if(this.Controls.Contains(active))
            {
                active.Select();
                ScrollControlIntoView(active);
                ActiveControl = active;
                return true ;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// The getter returns the keyboard selection. The setter ignores any value that is not a
        /// direct child of this control.
        /// </summary>
        public Control ActiveControl
        {
            get
            {
                return mLastSelectedControl;
            }
            set
            {
                if (this.Controls.Contains(value))
                {
                    mLastSelectedControl = value;
                }
            }
        }

        #endregion

        #region Disposing

        /// <summary>
        /// Disposes the designer container when disposing, then the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Designer layout: a 1-pixel panel docked at the top, with the outer table docked below it
        /// at width 234. The constructor later turns AutoSize off and adds its own styles. The
        /// ClientSizeChanged hookup is what keeps the rows as wide as the control.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(59, 59, 59);
            this.panel1.BackgroundImage = Resource.leftpanel_bg1;
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(234, 1);
            this.panel1.TabIndex = 4;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.FromArgb(59, 59, 59);
            this.tableLayoutPanel1.BackgroundImage = Resource.leftpanel_bg1;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 1);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(234, 0);
            this.tableLayoutPanel1.TabIndex = 5;
            // 
            // LeftNavigationCtrl
            // 
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.panel1);
            this.Size = new System.Drawing.Size(234, 457);
            this.ClientSizeChanged += new System.EventHandler(this.LeftNavigationCtrl_ClientSizeChanged);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region enum

        /// <summary>
        /// Direction argument for the Move* navigation helpers.
        /// </summary>
        public enum MoveDirection
        {
            Up, 
            Down
        }
        #endregion

        #region

        #region UserInfo Class
        /// <summary>
        /// Pairs an owner's display name, used as the sort key, with the control Name used to find
        /// its table again after sorting.
        /// </summary>
        public class UserInfo
        {
            string _userName;
            string _uniqueName;

            public UserInfo(string userName,string uniqueName)
            {
                _userName = userName;
                _uniqueName = uniqueName;
            }

            public string UserName
            {
                get
                {
                    return _userName;
                }
                set
                {
                    _userName = value;
                }
            }
            public string UniqueName
            {
                get
                {
                    return _uniqueName;
                }
                set
                {
                    _uniqueName = value;
                }
            }
        }
        #endregion

        #region ShareInfo Class

        /// <summary>
        /// Pairs a share's display name, used as the sort key, with the row's control Name used to
        /// find it again after sorting.
        /// </summary>
        public class ShareInfo
        {
            string _shareName;
            string _uniqueName;

            public ShareInfo(string shareName,string uniqueName)
            {
                _shareName = shareName;
                _uniqueName = uniqueName;
            }

            public string ShareName
            {
                get
                {
                    return _shareName;
                }
                set
                {
                    _shareName = value;
                }
            }
            public string UniqueName
            {
                get
                {
                    return _uniqueName;
                }
                set
                {
                    _uniqueName = value;
                }
            }
        }

        #endregion
        #endregion
    }
}
