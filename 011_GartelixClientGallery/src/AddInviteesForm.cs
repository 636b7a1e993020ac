/*
 * Runs a borderless invite dialog whose middle panel swaps between a webmail login control and an
 * address/share selection list, driven by three side buttons. Outlook contacts and sharing circles
 * are loaded on worker threads that hand their work back to the UI thread, and are cached in
 * mOutlookContacts and mSharingCircles so later clicks rebuild the list from memory. Webmail login
 * sends the address and transformed password to the server on a worker thread, then marshals the
 * contact list or an error dialog back to the form. The Save button's label, "Login" or "OK",
 * decides whether a click starts a login or closes the dialog with DialogResult.OK, after which
 * the caller can read GetCheckedEmails. Running workers are aborted when the form closes and by
 * some view changes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;

using Galvilix.Utility;
using Galvilix.DataClad;
using DevComponents.DotNetBar;
using System.Drawing.Text;

namespace Gartelix.Client.Gallery
{
    public partial class AddInviteesForm : Office2007Form
    {
		#region Errors, message id constants 

		/// <summary>
		/// Failure kinds that ShowErrorMessage turns into dialogs; QueryServerAndLoadEmail chooses
		/// one from the server's response code.
		/// </summary>
		private enum Error
		{
			Incorrect,
			Unsupported,
			NotAvailable
		}

		/// <summary>
		/// Selects which image ShowStatus puts in mLoadingImage before it shows the status text.
		/// </summary>
		public enum StatusMessageIconType
        {
            IconLoading,
            IconInfo,
            IconError
        }

        /// <summary>
        /// Matches OLConnectorThread, so that method can pass itself to Invoke when it is entered
        /// off the UI thread.
        /// </summary>
        private delegate void DelegateOLCConnectorThread();

        #endregion
        
        #region Member variables

        /// <summary>
        /// Kept in fields so FormClosed, btnWebmail_Click and btnShare_Click can abort a load that
        /// is still alive; a new load replaces the field without joining the old thread.
        /// </summary>
        private Thread olcThread = null;
        private Thread loadingSharingCircleThread = null;

        /// <summary>
        /// Caches filled by the load methods: mOutlookContacts holds address strings,
        /// mSharingCircles holds ShareSummary objects. A non-empty cache makes the next button
        /// click rebuild the list from memory instead of loading again.
        /// </summary>
        private ArrayList mOutlookContacts = new ArrayList();
        private ArrayList mSharingCircles = new ArrayList();

        private int mTotalContacts = 0;
        /// <summary>
        /// Set on the first Outlook click, so only that click takes the early connect path in
        /// btnOutlook_Click.
        /// </summary>
        private bool mOutlookConnected = false;

        /// <summary>
        /// Assigned in ConnectOutlookAndStuffIntoEmailListView before the worker starts;
        /// OLConnectorThread passes it to Invoke, so starting that thread without this assignment
        /// would hand null to Invoke.
        /// </summary>
        private DelegateOLCConnectorThread m_OLCConnectorDelegate;

        /// <summary>
        /// Both middle-panel views are created once and reused; switching removes and re-adds them,
        /// so the login control keeps its typed text across switches, while the selection list is
        /// cleared by each view change.
        /// </summary>
        private EmailSelectionCtrl mEmailSelectionCtrl = new EmailSelectionCtrl();
        private EmailLoginCtrl mEmailLoginCtrl = new EmailLoginCtrl();

        #endregion

        #region Ctor
        
        public AddInviteesForm()
        {
            InitializeComponent();
            
            // ClearControls removes the views with Controls.RemoveByKey, which matches on Name, so
            // these names must stay equal to the keys used there.
            this.mEmailSelectionCtrl.Name = "EmailSelectionCtrl";
            this.mEmailLoginCtrl.Name = "EmailLoginCtrl";
           
        }

        #endregion

        #region Load/Init methods

        /// <summary>
        /// Wired by the designer to the form's Load event, not to a button; it shows the webmail
        /// login view first, which matches the Save button's initial "Login" label.
        /// </summary>
        private void btnOutlook_Load(object sender, EventArgs e)
        {
            Initialize();
        }

        private void Initialize()
        {
            // Select moves focus to the login control, so typing goes there without a click.
            mMiddlePanel.Controls.Add(mEmailLoginCtrl);
            this.mEmailLoginCtrl.BringToFront();
            this.mEmailLoginCtrl.Select();            
        }

        /// <summary>
        /// Aborts any Outlook or sharing-circle worker that is still alive when the dialog closes;
        /// exceptions raised while aborting are logged and swallowed.
        /// </summary>
        private void AddInviteesForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                if (this.loadingSharingCircleThread != null && this.loadingSharingCircleThread.IsAlive)
                {
                    loadingSharingCircleThread.Abort();
                }
                if (olcThread != null && olcThread.IsAlive)
                {
                    olcThread.Abort();
                }
            }
            catch (Exception x)
            {
                DBG.ERROR(x.ToString());
            }
        }

        #endregion

        #region Outlook methods

        /// <summary>
        /// Runs on the UI thread. It first reads the Outlook contacts folder count: zero shows a
        /// warning, and then either fills the list from mOutlookContacts or starts
        /// OLConnectorThread to read Outlook. The status line is cleared at the end on every path
        /// that does not return early, including after a logged exception.
        /// </summary>
        private void ConnectOutlookAndStuffIntoEmailListView()
        {
            // DoEvents lets the status text paint before the Outlook calls below block the UI
            // thread.
            ShowStatus("Loading outlook contacts...", true, StatusMessageIconType.IconLoading);
            Application.DoEvents();

            m_OLCConnectorDelegate = OLConnectorThread;

            OLConnector olc = new OLConnector();
                 
            try
            {
                if (olc != null)
                {
                    int cnt = olc.getFolderCount(Microsoft.Office.Interop.Outlook.OlDefaultFolders.olFolderContacts);

                    // A zero count stops here only when the warning dialog returns OK; with any
                    // other result the method falls through to the load below.
                    if (cnt == 0)
                    {
                        if (MessageBoxEx.ShowDialog(this, string.Empty, "Contacts not found", "No contacts found in your E-mail address book", MessageBoxDefaultButton.Button1, MessageBoxButtons.OK, MessageBoxIcon.Warning, new Size(400, 300)) == DialogResult.OK)
                        {
                            ShowStatus(string.Empty, false, StatusMessageIconType.IconLoading);
                            return;
                        }
                    }
                    else
                    {
                        this.mTotalContacts = cnt;
                    }

                    // Cached addresses are rebuilt as EmailAddress items wired to
                    // ctrl_OnEmailItemClicked, so checking one adds it to the selected list.
                    if (mOutlookContacts != null && mOutlookContacts.Count > 0)
                    {
                        this.mEmailSelectionCtrl.ClearEmails();
                        EmailItemCtrl ctrl = null;

                        foreach (string email in this.mOutlookContacts)
                        {
                            ctrl = new EmailItemCtrl(CheckBoxType.EmailAddress, email);
                            ctrl.Name = email;
                            ctrl.OnEmailItemClicked += new EmailItemClickHandler(ctrl_OnEmailItemClicked);
                            mEmailSelectionCtrl.AddEmail(ctrl);
                        }
                    }
                    else
                    {
                        // OLConnectorThread re-invokes itself on the UI thread, so this worker
                        // mostly waits while the UI thread reads Outlook; the status cleared below
                        // is replaced by "Connecting to outlook.." once that read begins.
                        ThreadStart thdClient = OLConnectorThread;
                        this.olcThread = new Thread(thdClient);
                        this.olcThread.Name = "OLConnectorThread";
                        this.olcThread.Start();
                    }
                }
            }
            catch (Exception ex)
            {
                DBG.ERROR("GalleryInviteScreen::Load() Failed" + ex.ToString());
            }

            ShowStatus(string.Empty, false, StatusMessageIconType.IconLoading);
        }

        /// <summary>
        /// Entered on the worker, InvokeRequired is true and Invoke runs this same method on the UI
        /// thread, blocking the worker until it returns; that second pass takes the else branch.
        /// The read fills the visible list and mOutlookContacts together.
        /// </summary>
        private void OLConnectorThread()
        {            
            try
            {
                if (InvokeRequired)
                {
                    Invoke(m_OLCConnectorDelegate);
                }
                else
                {
                    // This branch runs on the UI thread, so the one-second pause holds the form
                    // before the Outlook read starts.
                    Thread.Sleep(1000);
                    ShowStatus("Connecting to outlook..", true, StatusMessageIconType.IconLoading);
                    
                    OLConnector olc = new OLConnector();
                    olc.ItemProcessed += new OutlookItemProcessed(olc_ItemProcessed);

                    System.Collections.ArrayList contacts = olc.getContactList();

                    // A null list leaves the current items in place and only clears the status; a
                    // non-null list replaces them.
                    if (contacts != null)
                        {
                        mEmailSelectionCtrl.ClearEmails();

                        foreach (Contacts ctc in contacts)
                        {
                            // Contacts with an empty address get no item and no cache entry; for
                            // example, three contacts where one has no address add two items and
                            // two entries to mOutlookContacts.
                            if (ctc.getEmail() != string.Empty)
                        {
                                string email = ctc.getEmail();

                                EmailItemCtrl ctrl = new EmailItemCtrl(CheckBoxType.EmailAddress, email);
                                ctrl.Name = email;
                                ctrl.OnEmailItemClicked += new EmailItemClickHandler(ctrl_OnEmailItemClicked);
                                mEmailSelectionCtrl.AddEmail(ctrl);
                                mOutlookContacts.Add(email);
                            }
                        }
                    }
                    ShowStatus(string.Empty, false, StatusMessageIconType.IconLoading);
                }
            }
            catch (Exception ex)
            {
                // Failures are logged at INFO level, and the status line keeps whatever text it
                // last had, because the clearing call above is skipped.
                DBG.INFO("GalleryInviteScreen::OLConnectorThread Failed " + ex.ToString());
            }
        }

        /// <summary>
        /// Handles a check change on a source item. A checked address gets a new copy in the
        /// selected list whose handler is ctrl_OnEmailItemClicked2. A checked sharing circle
        /// fetches its recipients from the server on the UI thread and adds each one as a selected
        /// item. Any uncheck removes the entry whose text is email from the selected list.
        /// </summary>
        void ctrl_OnEmailItemClicked(CheckBoxType chkType, string email, bool bSelected)
        {
            // The copy is built before the branch because the sharing-circle path passes it to
            // StuffIntoLvEmailLst as the source of the circle name.
            EmailItemCtrl ctrl = new EmailItemCtrl(chkType, email);
            ctrl.OnEmailItemClicked += new EmailItemClickHandler(ctrl_OnEmailItemClicked2);
            ctrl.Name = email;

            if (bSelected && chkType == CheckBoxType.EmailAddress) 
            {
                mEmailSelectionCtrl.AddSelectedEmail(ctrl);
            }
            else if(bSelected && chkType == CheckBoxType.SharingCircle)
            {
                ShowStatus("Loading Sharing Circle contacts from Server...", true, StatusMessageIconType.IconLoading);
                StuffIntoLvEmailLst(ctrl);
                ShowStatus(string.Empty, false, StatusMessageIconType.IconLoading);                
            }
            else if (!bSelected)
            {
                mEmailSelectionCtrl.RemoveSelectedEmail(email);
            }
        }

        /// <summary>
        /// Handler for items in the selected list: an uncheck passes the address to
        /// mEmailSelectionCtrl.UnCheck, and a check on a selected item is ignored.
        /// </summary>
        private void ctrl_OnEmailItemClicked2(CheckBoxType chkType, string email, bool bSelected)
        {
            if (!bSelected)
            {
                mEmailSelectionCtrl.UnCheck(email);
            }
        }


        /// <summary>
        /// The object parameter is acted on only when it is an EmailItemCtrl; anything else does
        /// nothing. It requests share details for the item's text and, on a valid response, adds
        /// every recipient to the selected list as a SharingCircle item wired back to
        /// ctrl_OnEmailItemClicked. Network or parse failures are logged and add nothing.
        /// </summary>
        private void StuffIntoLvEmailLst(object param)
        {
            try
            {
                if (param != null && param is EmailItemCtrl)
                {
                    EmailItemCtrl ctrl = (EmailItemCtrl)param;
                    string shareToken = string.Empty;
                    // The using block disposes the WebClientManager once the response string is in
                    // hand; parsing happens afterwards.
                    using (WebClientManager mgr = new WebClientManager())
                    {
                        shareToken = mgr.DoGetShareDetails(ctrl.GetText(),3);
                    }
                    ResponseParser rp = new ResponseParser(shareToken);

                    if (rp != null && rp.isValidStatus())
                    {
                        ShareDetails shareDetails = rp.getShareDetails();
                        EmailItemCtrl ctrl2 = null;
                        
                        foreach (string recipient in shareDetails.recipients)
                        {
                            ctrl2 = new EmailItemCtrl(CheckBoxType.SharingCircle, recipient);
                            ctrl2.Name = recipient;
                            ctrl2.OnEmailItemClicked += new EmailItemClickHandler(ctrl_OnEmailItemClicked);
                            mEmailSelectionCtrl.AddSelectedEmail(ctrl2);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                DBG.ERROR(ex.ToString());
            }
        }

        private void olc_ItemProcessed()
        {
        }
        
        /// <summary>
        /// Sets the status icon, its visibility and the text, then pumps messages so the change
        /// paints at once even when the caller goes on to block the UI thread. It touches controls
        /// directly, and every caller in this form reaches it on the UI thread.
        /// </summary>
        public void ShowStatus(string text, bool bShow, StatusMessageIconType iconType)
        {
            StatusMessageIconType iconTypeToBeUsed = iconType;
            
            switch (iconTypeToBeUsed)
            {
                case StatusMessageIconType.IconInfo:
                    {
					mLoadingImage.Image = Resource.infoIcon;
                    break;
                    }
                case StatusMessageIconType.IconLoading:
                    {
					mLoadingImage.Image = Resource.green_glow;
                    break;
                    }
                case StatusMessageIconType.IconError:
                    {
                    break;
                    }
            }

            mLoadingImage.Visible = bShow;
            mStatusCtrl.LabelText = text;
            Application.DoEvents();
        }

        #endregion

        /// <summary>
        /// Detaches both middle-panel views by the names set in the constructor; a view that is not
        /// currently in the panel is simply not found by RemoveByKey.
        /// </summary>
        private void ClearControls()
        {
            mMiddlePanel.Controls.RemoveByKey("EmailLoginCtrl");
            mMiddlePanel.Controls.RemoveByKey("EmailSelectionCtrl");
        }
                
        #region Hover Button Click Events

        /// <summary>
        /// Switches to the Outlook view and sets Save to "OK" so the next Save click closes the
        /// dialog. The first click also runs the connector early. The list is then cleared and
        /// rebuilt from mOutlookContacts or, if that cache is still empty, the connector runs
        /// again.
        /// </summary>
        private void btnOutlook_Click(object sender, EventArgs e)
        {
            if (!mOutlookConnected)
            {
                mOutlookConnected = true;
                ConnectOutlookAndStuffIntoEmailListView();
            }

            this.btnSave.LabelText = "OK";

            ClearControls();

            // Only the active side button keeps the wide-border background, which marks the
            // current view; the other two handlers follow the same pattern.
            this.btnShare.BackgroundImage = null;
            this.btnWebmail.BackgroundImage = null;
            this.btnOutlook.BackgroundImage = Resource.button_wideborder;

                // Clears items left by the previous view before the cache is listed.
                this.mEmailSelectionCtrl.ClearEmails();
            this.mMiddlePanel.Controls.Add(this.mEmailSelectionCtrl);
            this.mEmailSelectionCtrl.BringToFront();
            this.mEmailSelectionCtrl.Select();

            if (this.mOutlookContacts != null && this.mOutlookContacts.Count > 0)
            {
                EmailItemCtrl ctrl = null;
            
                foreach (string email in this.mOutlookContacts)
            {
                    ctrl = new EmailItemCtrl(CheckBoxType.EmailAddress, email);
                    ctrl.Name = email;
                    ctrl.OnEmailItemClicked += new EmailItemClickHandler(ctrl_OnEmailItemClicked);
                    this.mEmailSelectionCtrl.AddEmail(ctrl);                    
                }
            }
            else
            {
                ConnectOutlookAndStuffIntoEmailListView();
            }
        }

        /// <summary>
        /// Returns to the login view with Save labelled "Login", then aborts both the Outlook and
        /// sharing-circle workers if they are still alive; abort errors are only logged.
        /// </summary>
        private void btnWebmail_Click(object sender, EventArgs e)
        {
            this.btnSave.LabelText = "Login";

            ClearControls();

            this.btnShare.BackgroundImage = null;
            this.btnOutlook.BackgroundImage = null;
            this.btnWebmail.BackgroundImage = Resource.button_wideborder;

            this.mMiddlePanel.Controls.Add(mEmailLoginCtrl);
            this.mEmailLoginCtrl.BringToFront();
            this.mEmailLoginCtrl.Select();

            try
            {
                if (this.loadingSharingCircleThread != null && this.loadingSharingCircleThread.IsAlive)
                {
                    loadingSharingCircleThread.Abort();
                }
                if (olcThread != null && olcThread.IsAlive)
                {
                    olcThread.Abort();
                }
            }
            catch (Exception x)
            {
                DBG.ERROR(x.ToString());
            }
        }

        /// <summary>
        /// Shows the sharing-circle list with Save labelled "OK". Only the Outlook worker is
        /// aborted here. Circles come from mSharingCircles when it has entries; otherwise
        /// LoadingSharingCircles starts on a new worker, which hands the work to the UI thread.
        /// </summary>
        private void btnShare_Click(object sender, EventArgs e)
        {
            this.btnSave.LabelText = "OK";
            
            ClearControls();

            this.btnOutlook.BackgroundImage = null;
            this.btnWebmail.BackgroundImage = null;
            this.btnShare.BackgroundImage = Resource.button_wideborder;
            this.mEmailSelectionCtrl.ClearEmails();
            this.mMiddlePanel.Controls.Add(mEmailSelectionCtrl);
            this.mEmailSelectionCtrl.BringToFront();
            this.mEmailSelectionCtrl.Select();

            try
            {
                if (olcThread != null && olcThread.IsAlive)
                {
                    olcThread.Abort();
                }
            }
            catch (Exception x)
            {
                DBG.ERROR(x.ToString());
            }

            try
            {
                if (mSharingCircles != null && mSharingCircles.Count > 0)
                {
                    EmailItemCtrl ctrl = null;

                    foreach (ShareSummary shareSummary in mSharingCircles)
                    {
                        // Items use the share name as both text and Name and are added through
                        // AddShare, not AddEmail; checking one takes the sharing-circle branch of
                        // ctrl_OnEmailItemClicked.
                        ctrl = new EmailItemCtrl(CheckBoxType.SharingCircle, shareSummary.share_name);
                        ctrl.Name = shareSummary.share_name;
                        ctrl.OnEmailItemClicked += new EmailItemClickHandler(ctrl_OnEmailItemClicked);
                        mEmailSelectionCtrl.AddShare(ctrl);
                    }
                }
                else
                {
                    loadingSharingCircleThread = new Thread(this.LoadingSharingCircles);
                    loadingSharingCircleThread.Name = "LoadingSharingCircleThread";
                    loadingSharingCircleThread.Start();
                }
            }
            catch (Exception x)
            {
                DBG.ERROR(x.ToString());
            }

        }

        /// <summary>
        /// On the worker, InvokeRequired is true, so BeginInvoke queues this method for the UI
        /// thread and the worker returns at once; the queued call takes the else branch and makes
        /// the server request there. Each successful run appends to mSharingCircles, and
        /// btnShare_Click starts it only while that cache is empty.
        /// </summary>
        public void LoadingSharingCircles()
        {
            Application.DoEvents();
            try
            {
                if (InvokeRequired)
                {
                    BeginInvoke(new MethodInvoker(this.LoadingSharingCircles));
                }
                else
                {
                    ShowStatus("Loading Sharing Circles from Server...", true, StatusMessageIconType.IconLoading);
                    this.mEmailSelectionCtrl.ClearEmails();
                    Application.DoEvents();

                    string sharesResponse = string.Empty;
                    using(WebClientManager mgr = new WebClientManager())
                    {
                        sharesResponse = mgr.DoListMyShares(true, false, false, 0, 3);
                    }
                    Application.DoEvents();
                    
                    ResponseParser rp = new ResponseParser(sharesResponse);
                    List<ShareSummary> shares = null;
                    // shareslist holds only this response's shares, so the items built below come
                    // from this run even though mSharingCircles persists; an invalid response
                    // leaves it empty and only the status is cleared.
                    ArrayList shareslist = new ArrayList();
                    string shareitem = string.Empty;
                    
                    if (rp != null && rp.isValidStatus())
                    {
                        Application.DoEvents();
                        shares = rp.getMyShares();

                        foreach (ShareSummary ss in shares)
                        {
                            Application.DoEvents();
                            shareslist.Add(ss);
                            this.mSharingCircles.Add(ss);
                        }
                    }

                    foreach (ShareSummary ss in shareslist)
                    {
                        // string.Format turns a null share_name into an empty string, so the
                        // item's text and Name are never null.
                        shareitem = string.Format("{0}", ss.share_name);

                        EmailItemCtrl ctrl = new EmailItemCtrl(CheckBoxType.SharingCircle, shareitem);
                        ctrl.Name = shareitem;
                        ctrl.OnEmailItemClicked += new EmailItemClickHandler(ctrl_OnEmailItemClicked);

                        mEmailSelectionCtrl.AddShare(ctrl);
                    }
                    ShowStatus(string.Empty, false, StatusMessageIconType.IconLoading);
                }
        }
            catch (ThreadAbortException)
            {
                // ResetAbort cancels the pending abort, so the thread returns normally instead of
                // the exception being raised again at the end of this catch.
                DBG.INFO("GalleryInviteScreen::LoadingSharingCircles() - LoadingSharingCircles being aborted");
                Thread.ResetAbort();
            }
            catch (ThreadInterruptedException)
            {
            }
            catch (Exception ex)
            {
                DBG.ERROR(ex.ToString());
            }
        }

        /// <summary>
        /// The label decides the action: "Login" validates the webmail fields and starts
        /// QueryServerAndLoadEmail on a new worker, and "OK" closes with DialogResult.OK. An empty
        /// address is reported before the password is checked, and either empty field stops without
        /// contacting the server.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            if (this.btnSave.LabelText == "Login")
            {

                string email = this.mEmailLoginCtrl.GetEmail();
                string password = this.mEmailLoginCtrl.GetPassword();

                try
                {
                    if (String.IsNullOrEmpty(email))
                    {
                        MessageBoxEx.ShowDialog(this, string.Empty, string.Empty, "E-mail address cannot be empty. Please try again.", MessageBoxDefaultButton.Button1, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, new Size(400, 170));
                    }
                    else if (String.IsNullOrEmpty(password))
                    {
                        MessageBoxEx.ShowDialog(this, string.Empty, string.Empty, "Password cannot be empty. Please try again.", MessageBoxDefaultButton.Button1, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, new Size(400, 170));
                    }
                    else
                    {
                        // Address and password are bundled because ParameterizedThreadStart passes
                        // a single object to the worker. This thread is not stored in a field, so
                        // FormClosed and the view buttons do not abort it.
                        EmailAndPass ep = new EmailAndPass();
                        ep.Email = email;
                        ep.Password = password;
                        ParameterizedThreadStart parameterizedThreadStart = QueryServerAndLoadEmail;
                        Thread thread = new Thread(parameterizedThreadStart);
                        thread.Name = "QueryServerAndLoadEmailThread";
                        thread.Start(ep);
                    }
                }
                catch (Exception loginException)
                {
                    DBG.ERROR("GalleryEmailScreen::Login" + loginException.ToString());
                }
            }
            else if (this.btnSave.LabelText == "OK")
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        /// <summary>
        /// Returns the selection control's selected addresses; nothing in this form calls it.
        /// </summary>
        public string[] GetCheckedEmails()
        {
            return this.mEmailSelectionCtrl.GetSelectedEmails();
        }

        #endregion

        /// <summary>
        /// Closes with DialogResult.Cancel; any worker still alive is then aborted by the
        /// FormClosed handler.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
        
        /// <summary>
        /// Puts the selection list in the middle panel and fills it with one EmailAddress item per
        /// contact, wired to ctrl_OnEmailItemClicked. It is called from the login worker, so it
        /// normally takes the Invoke branch; an exception thrown inside the delegate comes back out
        /// of Invoke on that worker, where QueryServerAndLoadEmail logs it.
        /// </summary>
        private void StuffInToEmailListView(List<EmailContact> contacts)
        {
            if (InvokeRequired)
        {
                MethodInvoker methodInvoker = delegate
                {
                    ClearControls();
                    mEmailSelectionCtrl.ClearEmails();
                    this.mMiddlePanel.Controls.Remove(this.mEmailLoginCtrl);
                    this.mMiddlePanel.Controls.Add(this.mEmailSelectionCtrl);
                    this.mEmailSelectionCtrl.BringToFront();
                    this.mEmailSelectionCtrl.Select();

                    EmailItemCtrl ctrl = null;
                    
                    foreach (EmailContact contact in contacts)
                    {
                        ctrl = new EmailItemCtrl(CheckBoxType.EmailAddress, contact.email);
                        ctrl.Name = contact.email;
                        ctrl.OnEmailItemClicked += new EmailItemClickHandler(ctrl_OnEmailItemClicked);
                        mEmailSelectionCtrl.AddEmail(ctrl);
                    }
                };
                Invoke(methodInvoker);
            }
            else
            {
                ClearControls();
                mEmailSelectionCtrl.ClearEmails();
                this.mMiddlePanel.Controls.Add(this.mEmailSelectionCtrl);
                this.mEmailSelectionCtrl.BringToFront();
                this.mEmailSelectionCtrl.Select();

                EmailItemCtrl ctrl = null;
                
                foreach (EmailContact contact in contacts)
                {
                    ctrl = new EmailItemCtrl(CheckBoxType.EmailAddress, contact.email);
                    ctrl.Name = contact.email;
                    ctrl.OnEmailItemClicked += new EmailItemClickHandler(ctrl_OnEmailItemClicked);
                    mEmailSelectionCtrl.AddEmail(ctrl);
                }
            }
        }

        /// <summary>
        /// Shows the dialog for one Error value, using Invoke when called from the login worker so
        /// the dialog opens on the UI thread with the form as owner; both branches show the same
        /// three messages. The dialogs offer OK and Cancel, and the result is not read.
        /// </summary>
        private void ShowErrorMessage(Error error)
            {
            if (InvokeRequired)
                {
                MethodInvoker methodInvoker = delegate
                {
                    switch (error)
                    {
                        case Error.Incorrect:
                            {
                                string message = "Incorrect E-mail address and/or password. Please try again.";
                                MessageBoxEx.ShowDialog(this, string.Empty, "Login Error", message, MessageBoxDefaultButton.Button1, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation, new Size(400, 200));
                                break;
                            }
                        case Error.NotAvailable:
                            {
                                string message = "Service is not available. Sorry for any inconvenience.";
                                MessageBoxEx.ShowDialog(this, string.Empty, "Service Unavailable", message, MessageBoxDefaultButton.Button1, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation, new Size(400, 200));
                                break;
                            }
                        case Error.Unsupported:
                            {
                                string message = "Unsupported E-mail provider. Please try again.";
                                MessageBoxEx.ShowDialog(this, string.Empty, "Service Unsupported", message, MessageBoxDefaultButton.Button1, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation, new Size(400, 200));
                                break;
                            }
                        default:
                            break;
                    }                           
                };
                Invoke(methodInvoker);
            }
            else
                {
                switch (error)
                    {
                    case Error.Incorrect:
                        {
                        string message = "Incorrect E-mail address and/or password. Please try again.";
                        MessageBoxEx.ShowDialog(this, string.Empty, "Login Error", message, MessageBoxDefaultButton.Button1, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation, new Size(400, 200));
                                break;
                            }
                    case Error.NotAvailable:
                        {
                        string message = "Service is not available. Sorry for any inconvenience.";
                        MessageBoxEx.ShowDialog(this, string.Empty, "Service Unavailable", message, MessageBoxDefaultButton.Button1, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation, new Size(400, 200));
                                break;
                            }
                    case Error.Unsupported:
                        {
                        string message = "Unsupported E-mail provider. Please try again.";
                        MessageBoxEx.ShowDialog(this, string.Empty, "Service Unsupported", message, MessageBoxDefaultButton.Button1, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation, new Size(400, 200));
                                break;
                            }
                        default:
                            break;
                }
                }
            }

        /// <summary>
        /// Runs on its own worker. It passes the password through Encryptor.TDES keyed with
        /// ConfigManager's ConsumerSecret, asks the server for the account's contacts and, on a
        /// valid response, fills the list. A failed response is mapped by code: "901" to Incorrect,
        /// "902" to Unsupported, and anything else to NotAvailable.
        /// </summary>
        private void QueryServerAndLoadEmail(object ep)
        {
            Application.DoEvents();
            
            try
            {
                // as yields null for anything but EmailAndPass; the next line would then throw
                // into the general catch, which only logs.
                EmailAndPass emailAndPass = ep as EmailAndPass;
                string contacts = string.Empty;
                string email = emailAndPass.Email;

                // DO TDES
                // --------------
                string passwordEncrypted = Encryptor.TDES(emailAndPass.Password, ConfigManager.Instance.ConsumerSecret);

                using (WebClientManager mgr = new WebClientManager())
                {
                    contacts = mgr.DoGetEmailContacts(email, passwordEncrypted,3);
                }
                ResponseParser rp = new ResponseParser(contacts);

                if (rp != null && rp.isValidStatus())
                {
                    List<EmailContact> emails = rp.getContactList();
                    this.StuffInToEmailListView(emails);
                    // After the list is shown, relabelling makes the next Save click close the
                    // dialog instead of logging in again.
                    this.btnSave.LabelText = "OK";
                }
                else if (rp.getCode() == "901")
                {
                    this.ShowErrorMessage(Error.Incorrect);
                }
                else if (rp.getCode() == "902")
                {
                    this.ShowErrorMessage(Error.Unsupported);
                }
                else
                {
                    this.ShowErrorMessage(Error.NotAvailable);
                }
            }
            catch (ThreadAbortException)
            {
                // Same abort handling as in LoadingSharingCircles: the worker ends normally after
                // logging.
                DBG.INFO("GalleryInviteScreen::QueryServerAndLoadEmail() - QueryServerAndLoadEmail being aborted");
                Thread.ResetAbort();
            }
            catch (ThreadInterruptedException)
            {
            }
            catch (Exception ex)
            {
                DBG.ERROR(ex.ToString());
            }
        }

        /// <summary>
        /// Releases mouse capture, then sends the message through Win32Util to this form's own
        /// handle; it is reached only from Control_MouseDown.
        /// </summary>
        private void MoveWindow()
        {
            Win32Util.ReleaseCapture();
            Win32Util.SendMessage(this.Handle, 161, 2, 0);
        }

        /// <summary>
        /// The designer wires this to the bottom bar, logo, title, middle panel and side panel;
        /// only left-button presses reach MoveWindow.
        /// </summary>
        private void Control_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                MoveWindow();
            }
        }

    }
}
