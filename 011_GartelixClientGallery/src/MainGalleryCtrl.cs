/*
 * Hosts a gallery browser whose middle area stacks six same-sized panels (user home, share home,
 * share activity, user activity, image grid and single-image preview) and switches between them by
 * bringing one panel to the front. Images reach the grid in four ways: a recursive folder scan for
 * five image extensions, a list of GalleryFileInfo records, single items pushed from another
 * thread, or files dropped onto a two-way share. Each new item is subscribed to this control's
 * resize and clear events, and its click events are wired back to shared handlers. Clicks on
 * items, hover bars and the toolbar pass through those handlers, which update the selected item,
 * the comment form and the visible view, and forward anything they do not handle to this control's
 * public events. SetShareListInfo and UpdateSharePermission need to run before the activity views,
 * image clicks and drag-and-drop can work.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;
using System.IO;

using DevComponents.DotNetBar;
using Galvilix.Utility;
using Galvilix.Interop;
using Galvilix.DataClad.DataAccess;

namespace Gartelix.Client.Gallery
{
    /// <summary>
    /// User control that owns the view panels, the image item list and the comment form, and that
    /// relays their actions to the hosting code through public events.
    /// </summary>
    public class MainGalleryCtrl : UserControl
    {
        #region CTOR
        public MainGalleryCtrl()
        {
            // InitializeComponent has to run first, because every designer field used below is
            // null until it does.
            InitializeComponent();

            // The preview control and the comment form are created once and reused for every image
            // shown. Only their data properties are swapped when the selection changes.
            mImagePreviewCtrl = new ImagePreviewCtrl(null);
            mFileCommentForm = new FileCommentForm();
            mFileCommentForm.Owner = this.ParentForm;
            mFileCommentForm.AddFileCommentInvoked += new AddFileCommentHandler(mFileCommentForm_AddFileCommentInvoked);

            // The hover bar, the preview control and every gallery item all send their option
            // clicks to Control_GalleryOptionsClicked. That one handler decides which options are
            // handled here and which are forwarded.
            topHoverCtrlOne1.GalleryOptionsClicked += new GalleryActionHandler(Control_GalleryOptionsClicked);
            galleryToolbar1.ToolButtonClickedEvent +=new ToolbarActionHandler(galleryToolbar1_ToolButtonClickedEvent);
            topHoverCtrlOne1.GallerySearchClicked += new GallerySearchHandler(topHoverCtrlOne1_GallerySearchClicked);

            mUserHomePageCtrl.Dock = DockStyle.Fill;
            // Both home pages route join requests through handlers that empty the grid before
            // raising ShareJoinRequestInvoked.
            mUserHomePageCtrl.ShareJoinRequestInvoked += new ShareJoinRequestHandler(mUserHomePageCtrl_ShareJoinRequestInvoked);
            mShareUserHomePanel.Controls.Add(mUserHomePageCtrl);

            mShareHomePageCtrl.Dock = DockStyle.Fill;
            mShareHomePageCtrl.ShareJoinRequestInvoked += new ShareJoinRequestHandler(mShareHomePageCtrl_ShareJoinRequestInvoked);
            mShareHomePanel.Controls.Add(mShareHomePageCtrl);

            mShareActivityPageCtrl.Dock = DockStyle.Fill;
            mShareActivityPanel.Controls.Add(mShareActivityPageCtrl);

            mUserActivityPageCtrl.Dock = DockStyle.Fill;
            mShareUserActivityPanel.Controls.Add(mUserActivityPageCtrl);

            mImagePreviewCtrl.Dock = DockStyle.Fill;
            mImagePreviewPanel.Controls.Add(mImagePreviewCtrl);

            mImagePreviewCtrl.GalleryOptionsClicked += new GalleryActionHandler(Control_GalleryOptionsClicked);

            // The panels are laid over each other before the first view is chosen, so that
            // BringToFront on one panel fully covers the others. The control opens on the user
            // home view with the top and bottom action bars hidden.
            ResizePanels();
            ShowUserHomePanel();
            ShowGalleryActionsPanels(false);
        }
        #endregion

        #region PUBLIC FIELDS

        /// <summary>
        /// Only PopulateGalleryImages(string) writes this property. It keeps the folder from the
        /// latest scan, even when that value is empty.
        /// </summary>
        public string
        GalleryPath
        {
            get { return mGalleryPath; }
            set { mGalleryPath = value; }
        }
        string mGalleryPath = string.Empty;

        #endregion

        #region PUBLIC EVENTS

        /// <summary>
        /// Every gallery item subscribes to this event when it is created. SetImageSize raises it
        /// to resize all items at once, and RemoveImages drops every subscriber.
        /// </summary>
        public event ResizeHandler OnResizeImage;
        public event ClearImageHandler OnClearImage;
        /// <summary>
        /// Raised with any GalleryActionOptions value that Control_GalleryOptionsClicked does not
        /// handle itself.
        /// </summary>
        public event GalleryActionHandler OnGalleryActionClicked;        
        /// <summary>
        /// Relays the comment form's add request. The out comment id comes from whichever handler
        /// assigns it last.
        /// </summary>
        public event AddFileCommentHandler AddFileCommentInvoked;
        /// <summary>
        /// Raised after the toolbar handler has already switched the visible view.
        /// </summary>
        public event ToolbarActionHandler OnToolbarButtonClicked;

        /// <summary>
        /// Gets triggered when search query is typed
        /// </summary>
        public event GallerySearchHandler OnGallerySearchClicked;
        /// <summary>
        /// Gets a callback whenever the user selects "Request All Files" option while invoking Join Share for a share
        /// </summary>
        public event ShareJoinRequestHandler ShareJoinRequestInvoked;
        /// <summary>
        /// Gets triggered whenever a drag and drop operation occurs on the gallery
        /// </summary>
        public event DragAndDropHandler OnDragAndDrop;

        #endregion

        #region PRIVATE FIELDS

        /// <summary>
        /// These page controls are built when the fields initialise, before the constructor body
        /// runs. The constructor then docks each one into its panel.
        /// </summary>
        ShareHomePageCtrl mShareHomePageCtrl = new ShareHomePageCtrl();
        ShareActivityPageCtrl mShareActivityPageCtrl = new ShareActivityPageCtrl();
        UserActivityPageCtrl mUserActivityPageCtrl = new UserActivityPageCtrl();
        UserHomePageCtrl mUserHomePageCtrl = new UserHomePageCtrl(null);

        /// <summary>
        /// Set from the is_public argument of UpdateSharePermission and passed on to the bottom
        /// hover bar.
        /// </summary>
        private bool bIsPrivateShare = true;
        /// <summary>
        /// Records the current view. Each Show*Panel method overwrites it, as does
        /// SetShareListInfo.
        /// </summary>
        private GalleryToolbarOptions mSelectedToolOption = GalleryToolbarOptions.UserSharingCircles;

        /// <summary>
        /// Search patterns given to DirectoryInfo.GetFiles. Each pattern is run on its own against
        /// every scanned folder.
        /// </summary>
        string[] mExtensionFilter = new string[] { "*.jpg", "*.jpeg", "*.png", "*.gif", "*.bmp" };
        /// <summary>
        /// Filled by the recursive folder scan and emptied by ClearGalleryImages. PopulateImages()
        /// turns each entry into a grid item.
        /// </summary>
        List<FileInfo> mImageFilesInfoList = new List<FileInfo>();

        /// <summary>
        /// Holds the local path of every item added to the grid, in the order added, and
        /// GetListOfImagesPath returns it. One overload of PopulateGalleryImages replaces this list
        /// with the caller's own list.
        /// </summary>
        ArrayList mImageFilesPathList = new ArrayList();

        // keep feeds in memory to show currently added share feeds
        private List<ShareFeed> mShareFeedList = new List<ShareFeed>();

        /// <summary>
        /// Set by a single click on an item. The comment button, the preview option and the
        /// OpenShell option all act on it.
        /// </summary>
        GalleryImageItem mSelectedGalleryImageItem = null;
        /// <summary>
        /// Both selections come in through SetShareListInfo. The activity views read OwnerName and
        /// share_name from them, and the item click handler reads user_name.
        /// </summary>
        ShareListInfo mSelectedShareListInfo;
        ShareSummary mSelectedShareSummary;
        FileCommentForm mFileCommentForm = null;
        ImagePreviewCtrl mImagePreviewCtrl;
        #endregion

        #region FORM EVENTS

        /// <summary>
        /// The out parameter has to be assigned on every path, so it starts at -1. That is the
        /// value the caller gets when nobody is subscribed.
        /// </summary>
        void mFileCommentForm_AddFileCommentInvoked(GalleryCommentInfo info, long shareId, out int commentId)
        {
            commentId = -1;
            try
            {
                if (AddFileCommentInvoked != null)
                {
                    AddFileCommentInvoked(info, shareId, out commentId);
                }
            }
            catch (Exception ex)
            {
                DBG.ERROR(ex.ToString());
            }
        }
        #endregion

        #region CONTROL EVENTS

        /// <summary>
        /// The user home page and the share home page handlers do the same work. Nothing happens
        /// unless ShareJoinRequestInvoked has a subscriber. When it does, the file count is zeroed,
        /// the grid is emptied and the gallery view is shown before the request is raised, so files
        /// loaded in answer to the join land in an empty, visible grid.
        /// </summary>
        void mUserHomePageCtrl_ShareJoinRequestInvoked(JoinShareRequestedInfo info)
        {
            try
            {
                if (ShareJoinRequestInvoked != null)
                {
                    bottomHoverCtrlOne1.SetFilesCount(0, 0);                    
                    ClearGalleryImages();                    
                    ShowGalleryImagesPanel();

                    ShareJoinRequestInvoked(info);
                }
            }
            catch (Exception ex)
            {
                DBG.ERROR(ex.ToString());
            }
        }
        void mShareHomePageCtrl_ShareJoinRequestInvoked(JoinShareRequestedInfo info)
        {
            try
            {
                if (ShareJoinRequestInvoked != null)
                {
                    bottomHoverCtrlOne1.SetFilesCount(0, 0);
                    ClearGalleryImages();
                    ShowGalleryImagesPanel();

                    ShareJoinRequestInvoked(info);
                }
            }
            catch (Exception ex)
            {
                DBG.ERROR(ex.ToString());
            }
        }
        /// <summary>
        /// Bubbles up the search button click event
        /// </summary>
        /// <param name="searchText"></param>
        void topHoverCtrlOne1_GallerySearchClicked(string searchText, GallerySearchOptions option)
        {
            // Passes the search text and option through unchanged, and does nothing when there is
            // no subscriber.
            if (OnGallerySearchClicked != null)
            {
                OnGallerySearchClicked(searchText, option);
            }
        }
        /// <summary>
        /// Callback for Comment action, Gallery mode actions
        /// </summary>
        /// <param name="option"></param>
        void Control_GalleryOptionsClicked(GalleryActionOptions option)
        {
            try
            {
                // ShowComment, ShowGallery, ShowPreview and OpenShell are handled here. Every
                // other option goes to OnGalleryActionClicked.
                if (option == GalleryActionOptions.ShowComment)
                {
                    topHoverCtrlOne1_CommentImageClicked();
                }
                else if (option == GalleryActionOptions.ShowGallery)
                {
                    ShowGalleryImagesPanel();
                }
                else if (option == GalleryActionOptions.ShowPreview)
                {
                    ShowGalleryImagePreview(mSelectedGalleryImageItem);
                }
                else if (option == GalleryActionOptions.OpenShell)
                {
                    // Opens the folder that holds the selected image, not the image itself. The
                    // file and its folder must both exist on disk. With no selected item the
                    // dereference throws, and the catch below logs it.
                    string imagePath = mSelectedGalleryImageItem.ImagePath;
                    if (System.IO.File.Exists(imagePath))
                    {
                        string dir = System.IO.Path.GetDirectoryName(imagePath);
                        if (System.IO.Directory.Exists(dir))
                        {
                            // ShellExecuteA with the "open" verb on a folder path opens it in the
                            // shell, and show command 1 displays the window normally.
                            Shell32.ShellExecuteA(0, "open", dir, null, null, 1);
                        }
                    }
                }
                else
                {
                    if (OnGalleryActionClicked != null)
                    {
                        OnGalleryActionClicked(option);
                    }
                }
            }
            catch (Exception ex)
            {
                DBG.ERROR(ex.ToString());
            }
        }
        /// <summary>
        /// handles comment button clicked event and invokes file comment dialog box depending on whether an image is
        /// selected on the form.
        /// </summary>
        void topHoverCtrlOne1_CommentImageClicked()
        {
            try
            {
                // In preview mode show image comments
                if (mSelectedGalleryImageItem != null)
                {
                    // Loads the selected image, its name and its file record into the shared
                    // comment form. With no selection the method does nothing.
                    mFileCommentForm.SelectedImage = mSelectedGalleryImageItem.GetImage();
                    mFileCommentForm.ImageFileName = mSelectedGalleryImageItem.GetImageName();
                    mFileCommentForm.GalleryFileInfoObj = mSelectedGalleryImageItem.GetGalleryFileInfo();

                    // The form is modeless. Show(this) runs only while the form is hidden, and
                    // BringToFront then raises an already open form above other windows.
                    if (!mFileCommentForm.Visible)
                    {
                        mFileCommentForm.Show(this);
                    }
                    mFileCommentForm.BringToFront();
                }
            }
            catch (Exception ex)
            {
                DBG.ERROR(ex.ToString());
            }
        }
        #endregion

        #region PUBLIC METHODS


        /// <summary>
        /// Gets a list of selected images paths. Called from the Composer control
        /// </summary>
        /// <returns>An array of absolsute file paths</returns>
        public String[] GetListOfImagesPath()
        {
            string[] files = null;
            MethodInvoker method = null;
            try
            {
                // The path list is owned by the UI thread. A call from another thread is
                // marshalled with Invoke, which blocks until the copy is made.
                if (this.InvokeRequired)
                {
                    method = delegate
                    {
                        // ToArray(typeof(string)) copies into a new typed array, so later grid
                        // changes do not affect the result. A non-string entry makes the copy
                        // throw, and the method then returns null.
                        files = (string[])mImageFilesPathList.ToArray(typeof(string));
                    };
                    Invoke(method);
                }
                else
                {
                    files = (string[])mImageFilesPathList.ToArray(typeof(string));
                }
            }
            catch (Exception ex)
            {
                DBG.ERROR(ex.ToString());
            }
            return files;
        }

        /// <summary>
        /// Gets a list of selected images. Called from the Composer control
        /// </summary>
        /// <returns>An array of selected images</returns>
        public Image[] GetListOfImages()
        {
            // The array has one slot per grid item, but only index 0 is filled. For a grid of 4
            // items the result is {first image, null, null, null}, and an empty grid gives an
            // empty array.
            Image[] files = new Image[mShareGalleryPanel.Controls.Count];
            try
            {
                int currentIndex = 0;       // currently loaded item which humans like to call 1st item :)

                if (mShareGalleryPanel.Controls.Count > 0)
                {
                    files[currentIndex] = ((GalleryImageItem)mShareGalleryPanel.Controls[currentIndex]).GetImage();                    
                }
            }
            catch (Exception ex)
            {
                DBG.ERROR(ex.ToString());
            }
            return files;
        }
       
        /// <summary>
        /// Sets the gallery images to specified size
        /// </summary>
        /// <param name="size"></param>
        public void SetImageSize(int size)
        {
            try
            {
                // To avoid flickering
                this.mShareGalleryPanel.SuspendLayout();
                // Each subscribed item resizes itself to size. Layout of the flow panel stays
                // suspended until all of them have done so, so the grid is reflowed only once.
                if (OnResizeImage != null)
                {
                    OnResizeImage(size);
                }

                this.mShareGalleryPanel.ResumeLayout();
            }
            catch (Exception ex)
            {
                DBG.ERROR(ex.ToString());
            }
        }

        /// <summary>
        /// Removes the gallery images from view and releases resources
        /// </summary>
        public void RemoveImages()
        {
            try
            {
                //Safely clear the subscribers
                if(OnClearImage != null)
                {
                    // GetInvocationList returns a separate array, so handlers can be removed while
                    // looping over it. Once this runs, items that are still on screen no longer
                    // receive resize or clear calls.
                    foreach(Delegate d in OnClearImage.GetInvocationList())
                    {
                        OnClearImage -= (ClearImageHandler)d;
                    }
                }
                //Safely clear the subscribers.
                if(OnResizeImage != null)
                {
                    foreach(Delegate d in OnResizeImage.GetInvocationList())
                    {
                        OnResizeImage -= (ResizeHandler)d;
                    }
                }
            }
            catch (Exception ex)
            {
                DBG.ERROR(ex.ToString());
            }
        }
        #endregion

        #region GALLERY OPTIONS EVENTS

        void galleryToolbar1_ToolButtonClickedEvent(GalleryToolbarOptions option)
        {
            try
            {
                // The option is stored before the switch. Options outside these four cases leave
                // the view as it is but are still forwarded below.
                mSelectedToolOption = option;

                switch (option)
                {
                    case GalleryToolbarOptions.ShareGallery:
                        ShowGalleryImagesPanel();
                        break;
                    case GalleryToolbarOptions.UserSharingCircles:
                        ShowUserHomePanel();                        
                        break;
                    case GalleryToolbarOptions.ShareActivities:
                        ShowShareActivityPanel();                        
                        break;
                    case GalleryToolbarOptions.UserActivities:
                        ShowUserActivityPanel();                        
                        break;
                }

                // Each Show*Panel method catches its own exceptions, so this forward still runs
                // when switching the view fails.
                if (OnToolbarButtonClicked != null)
                {
                    OnToolbarButtonClicked(option);
                }
            }
            catch (Exception ex)
            {
                DBG.ERROR(ex.ToString());
            }
        }
        private void ShowUserActionButtons()
        {            
            // Updates the toolbar's button state for whichever option is currently stored.
            galleryToolbar1.ShowSharingCircleButton(mSelectedToolOption);
        }
        /// <summary>
        /// Shows the share home panel to
        /// browse the files / folders shared locally on the computer
        /// </summary>
        public void ShowUserHomePanel()
        {
            try
            {                
                // In this view the toolbar stays visible and the top and bottom action bars are
                // hidden. Passing a null mSelectedShareListInfo to UpdateShareListInfo is left for
                // that control to handle.
                ShowToolbarPanel(true);
                mSelectedToolOption = GalleryToolbarOptions.UserSharingCircles;
                galleryToolbar1.ShowSharingCircleButton(GalleryToolbarOptions.UserSharingCircles);
                ShowGalleryActionsPanels(false);

                ShowUserActionButtons();
                mShareUserHomePanel.BringToFront();

                mUserHomePageCtrl.UpdateShareListInfo(mSelectedShareListInfo);
            }
            catch (Exception ex)
            {
                DBG.ERROR(ex.ToString());
            }
        }
        /// <summary>
        /// Shows the share home panel to
        /// browse the files / folders shared locally on the computer
        /// </summary>
        public void ShowShareHomePanel()
        {
            // Uses the summary last given to SetShareListInfo.
            ShowShareHomePanel(mSelectedShareSummary);
        }
        public void ShowShareHomePanel(ShareSummary e)
        {
            try
            {                
                // This is the only view that hides the toolbar panel. It still records
                // UserSharingCircles as the current option.
                ShowToolbarPanel(false);
                mSelectedToolOption = GalleryToolbarOptions.UserSharingCircles;
                galleryToolbar1.ShowSharingCircleButton(GalleryToolbarOptions.UserSharingCircles);
                ShowGalleryActionsPanels(false);
                mShareHomePanel.BringToFront();

                mShareHomePageCtrl.UpdateShareDetails(e);
            }
            catch (Exception ex)
            {
                DBG.ERROR(ex.ToString());
            }
        }
        
        public void ShowUserActivityPanel()
        {
            try
            {                
                ShowToolbarPanel(true);
                mSelectedToolOption = GalleryToolbarOptions.UserActivities;
                galleryToolbar1.ShowSharingCircleButton(GalleryToolbarOptions.UserActivities);
                ShowGalleryActionsPanels(false);
                // Reads OwnerName from mSelectedShareListInfo, so SetShareListInfo must have
                // supplied a non-null value first. If it has not, the call throws, the catch logs
                // it, and the previous view stays in front.
                mUserActivityPageCtrl.UpdateUserFeeds(mSelectedShareListInfo.OwnerName, GetShareFeedList(mSelectedShareListInfo.OwnerName));
                mShareUserActivityPanel.BringToFront();
            }
            catch (Exception ex)
            {
                DBG.ERROR(ex.ToString());
            }
        }

        public void ShowGalleryImagesPanel()
        {
            try
            {
                // This is the only view that shows the top and bottom action bars. It also
                // re-enables the gallery buttons that preview mode turns off.
                bottomHoverCtrlOne1.EnableGalleryButtons(true);
                ClearGalleryImagesPreview();

                ShowToolbarPanel(true);                
                mSelectedToolOption = GalleryToolbarOptions.ShareGallery;
                galleryToolbar1.ShowGalleryButton(GalleryToolbarOptions.ShareGallery);
                ShowGalleryActionsPanels(true);
                mShareGalleryPanel.BringToFront();
            }
            catch (Exception ex)
            {
                DBG.ERROR(ex.ToString());
            }
        }
        public void ShowShareActivityPanel()
        {
            try
            {                
                ShowToolbarPanel(true);
                mSelectedToolOption = GalleryToolbarOptions.ShareActivities;
                galleryToolbar1.ShowGalleryButton(GalleryToolbarOptions.ShareActivities);
                ShowGalleryActionsPanels(false);
                // With no share summary the share name is empty, so only feeds with an empty
                // ShareName can match. mSelectedShareListInfo must be non-null, as in
                // ShowUserActivityPanel.
                string shareName = mSelectedShareSummary != null ? mSelectedShareSummary.share_name : string.Empty;                    
                mShareActivityPageCtrl.UpdateShareFeeds(mSelectedShareListInfo, shareName, GetShareFeedList(shareName, mSelectedShareListInfo.OwnerName));
                mShareActivityPanel.BringToFront();
            }
            catch (Exception ex)
            {
                DBG.ERROR(ex.ToString());
            }
        }
        /// <summary>
        /// This method maintains a list of feeds which can be filtered according to ShareName and ShareOwner
        /// </summary>
        /// <param name="feedList"></param>
        public void AddToShareFeedList(ShareFeed feed)
        {
            // Feeds are kept for the lifetime of the control, and ClearGalleryImages does not
            // empty this list. A feed that List.Contains already finds, using ShareFeed equality,
            // is not added again.
            if (!mShareFeedList.Contains(feed))
            {
                mShareFeedList.Add(feed);
            }
        }
        /// <summary>
        /// Gets a list of shared feeds for the specified share name / feed Owner name
        /// </summary>
        /// <param name="shareName"></param>
        /// <param name="shareOwner"></param>
        /// <returns></returns>
        private List<ShareFeed> GetShareFeedList(string shareName, string shareOwner)
        {
            // A feed matches when its share name equals shareName and either its owner or its
            // posting user equals shareOwner. For example, with shareName "Trip" and shareOwner
            // "ann", a feed (Trip, owner bob, user ann) matches and (Beach, owner ann, user ann)
            // does not.
            return mShareFeedList.FindAll(delegate(ShareFeed each)
                {
                    return each.ShareName == shareName && (each.ShareOwner == shareOwner || each.FeedUser == shareOwner);
                });
        }
        /// <summary>
        /// Gets a list of shared feeds for the specified share / feed Owner name
        /// </summary>
        /// <param name="shareName"></param>
        /// <param name="shareOwner"></param>
        /// <returns></returns>
        private List<ShareFeed> GetShareFeedList(string shareOwner)
        {
            // Ignores the share name, so it returns every feed that shareOwner owns or posted,
            // across all shares.
            return mShareFeedList.FindAll(delegate(ShareFeed each)
            {
                return each.ShareOwner == shareOwner || each.FeedUser == shareOwner;
            });
        }
        private void ShowToolbarPanel(bool bShow)
        {
            // Shows or hides the top strip that holds the gallery toolbar.
            mGalleryOptionsPanel.Visible = bShow;
        }
        private void ShowGalleryActionsPanels(bool bShow)
        {
            // Shows or hides the top and bottom hover bars, which hold search, comment, the size
            // slider and file counts.
            panelTopPadding.Visible = bShow;
            panelBottomPadding.Visible = bShow;
        }
        /// <summary>
        /// Only stores the values and does not refresh any view. The next Show*Panel call or item
        /// click reads them.
        /// </summary>
        public void SetShareListInfo(ShareListInfo info, GalleryToolbarOptions option, ShareSummary summary)
        {
            mSelectedShareListInfo = info;
            mSelectedToolOption = option;
            mSelectedShareSummary = summary;
        }
        #endregion

        #region EVENTS
        private void btnShowUserHome_Click(object sender, EventArgs e)
        {
            ShowUserHomePanel();
        }
        private void btnShowHome_Click(object sender, EventArgs e)
        {
            ShowShareHomePanel();
        }
        private void btnShowGallery_Click(object sender, EventArgs e)
        {
            ShowGalleryImagesPanel();
        }
        private void btnShowActivities_Click(object sender, EventArgs e)
        {
            ShowShareActivityPanel();
        }

        #endregion

        #region GALLERY ITEM CUSTOM METHODS
        /// <summary>
        /// Switches views between image preview mode or a gallery browse mode
        /// </summary>
        /// <param name="item">The gallery image item that is double clicked</param>
        private void ShowGalleryImagePreview(GalleryImageItem item)
        {
            // Preview needs an item and a non-empty grid. Otherwise the gallery buttons stay
            // enabled and a tooltip tells the user to select an image.
            try
            {
                // Set the details of the image control and switch the views
                if (item != null && mShareGalleryPanel.Controls.Count > 0)
                {
                    bottomHoverCtrlOne1.EnableGalleryButtons(false);
                    // The single preview control takes on the chosen item and its file record,
                    // redraws its file details, and its panel is brought over the grid.
                    mImagePreviewCtrl.GalleryImageItemExObject = item;
                    mImagePreviewCtrl.GalleryFileInfoObj = item.GetGalleryFileInfo();
                    mImagePreviewCtrl.UpdateFileDisplayInfo();
                    mImagePreviewPanel.BringToFront();
                    mImagePreviewCtrl.Dock = DockStyle.Fill;

                    mImagePreviewCtrl.CloseButtonClicked += new GalleryActionHandler(mImagePreviewCtrl_CloseButtonClicked);
                }
                else
                {
                    bottomHoverCtrlOne1.EnableGalleryButtons(true);
                    topHoverCtrlOne1.ShowMessageToolTipForCommentsButton("Please select an image to preview");
                }
            }
            catch (Exception ex)
            {
                DBG.ERROR(ex.ToString());
            }
        }

        /// <summary>
        /// Updates the views according to the permission set for the share 
        /// </summary>
        /// <param name="is_public">indicates if the share is private</param>
        /// <param name="share_perm">indicates if the share is two way</param>
        public void UpdateSharePermission(string is_public, string share_perm)
        {
            try
            {
                // The flags come from string codes: bIsPrivateShare is true only when is_public is
                // exactly "1", and bIsTwoWayShare only when share_perm is exactly "3". Any other
                // value, null included, gives false.
                bIsPrivateShare = (is_public == "1" ? true : false);
                bIsTwoWayShare = (share_perm == "3") ? true : false;

                bottomHoverCtrlOne1.UpdateSharePermission(bIsPrivateShare, bIsTwoWayShare);

                // Drops are accepted only on a two-way share. Both drag handlers also check
                // bIsTwoWayShare.
                if (bIsTwoWayShare)
                {
                    this.mShareGalleryPanel.AllowDrop = true;
                }
                else
                {
                    this.mShareGalleryPanel.AllowDrop = false;
                }
            }
            catch (Exception ex)
            {
                DBG.ERROR(ex.ToString());
            }
        }
        
        /// <summary>
        /// Switches between the image preview mode to gallery browse mode
        /// </summary>
        /// <param name="option"></param>
        private void mImagePreviewCtrl_CloseButtonClicked(GalleryActionOptions option)
        {
            try
            {
                // Leaving preview turns the gallery buttons back on and puts the grid back in
                // front. No item data is released.
                bottomHoverCtrlOne1.EnableGalleryButtons(true);
                ClearGalleryImagesPreview();
            }
            catch (Exception ex)
            {
                DBG.ERROR(ex.ToString());
            }
        }

        /// <summary>
        /// Clear the image preview panel
        /// </summary>
        private void ClearGalleryImagesPreview()
        {            
            // Nothing is cleared here. Bringing the grid to the front only covers the preview
            // panel.
            mShareGalleryPanel.BringToFront();          
        }

        #endregion

        #region IMAGE ITEM EVENTS
        /// <summary>
        /// Image Item event to callback double click event.
        /// </summary>
        /// <param name="item">The gallery image item</param>
        private void img_GalleryImageItemDoubleClicked(GalleryImageItem item)
        {
             // A double click opens the clicked item in preview, without changing the stored
             // selection.
             ShowGalleryImagePreview(item);           
        }
        /// <summary>
        /// Image item event callback to receive Click event
        /// </summary>
        /// <param name="item">The gallery image item</param>
        void img_GalleryImageItemClicked(GalleryImageItem item)
        {
            try
            {
                // The selection is stored first, so a failure further down still leaves it set. If
                // mSelectedShareSummary is null, UpdateFileComments throws after the form has
                // already received the image, and the catch logs it.
                mSelectedGalleryImageItem = item;
                mFileCommentForm.SelectedImage = mSelectedGalleryImageItem.GetImage();
                mFileCommentForm.ImageFileName = mSelectedGalleryImageItem.GetImageName();
                mFileCommentForm.GalleryFileInfoObj = mSelectedGalleryImageItem.GetGalleryFileInfo();
                mFileCommentForm.UpdateFileComments(mSelectedShareSummary.user_name);
            }
            catch (Exception ex)
            {
                DBG.ERROR(ex.ToString());
            }
        }
        #endregion

        #region EVENTS
        /// <summary>
        /// Resize the image items according to the slider position
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bottomHoverCtrlOne1_SliderPositionChanged(object sender, SliderPositionArgs e)
        {
            // The slider position is used directly as the image size for every item.
            SetImageSize(e.CurrentPosition);
        }
        #endregion

        #region HELPER METHODS

        /// <summary>
        /// Clears and resets all controls on the form
        /// </summary>
        public void ClearGalleryImages()
        {
            try
            {
                // Unsubscribing every item before clearing the controls stops removed items from
                // receiving resize calls. mPosition goes back to 0, so tags restart at 0 on the
                // next population.
                mMiddleBasePanel.SuspendLayout();

                RemoveImages();
                mShareGalleryPanel.Controls.Clear();

                mImageFilesInfoList.Clear();
                mImageFilesPathList.Clear();
                mPosition = 0;

                mMiddleBasePanel.ResumeLayout();
            }
            catch (Exception ex)
            {
                DBG.ERROR(ex.ToString());
            }
        }
       /// <summary>
       /// Populate the gallery images on the form
       /// </summary>
       /// <param name="files">list of GalleryFileInfo items to be populated</param>
        public void PopulateGalleryImages(List<GalleryFileInfo> lGfi)
        {
            try
            {
                ClearGalleryImages();
                // The count is taken from the list before any item is built. A null list throws
                // here, after the grid has already been cleared.
                bottomHoverCtrlOne1.SetFilesCount(lGfi.Count, 0);
                PopulateImages(lGfi);
                topHoverCtrlOne1.ShowSearchAnimation(false);
            }
            catch (Exception ex)
            {
                DBG.ERROR(ex.ToString());
            }
        }
        /// <summary>
        /// Gets a list of images files inside the folder and populates images on the UI
        /// </summary>
        /// <param name="folderPath">A list of localpath to receive images</param>
        public void PopulateGalleryImages(ArrayList folderPathList)
        {
            try
            {
                ClearGalleryImages();

                // All folders are scanned into a single FileInfo list, so the count and the items
                // cover every folder together. Each entry must be a string, or the cast in the
                // loop throws.
                foreach (string folderPath in folderPathList)
                {
                    GetImagesPathList(folderPath);
                }

                bottomHoverCtrlOne1.SetFilesCount(mImageFilesInfoList.Count, 0);
                PopulateImages();
                
                topHoverCtrlOne1.ShowSearchAnimation(false);
            }
            catch (Exception ex)
            {
                DBG.ERROR(ex.ToString());
            }
        }
        /// <summary>
        /// Gets a list of selected files and populates images
        /// </summary>
        /// <param name="selectedFilesList">List of files to be sent</param>
        public void PopulateGalleryImages(ArrayList selectedFilesList, string downloadFolder)
        {
            try
            {
                ClearGalleryImages();

                // The caller's list becomes the stored path list, so PopulateImages appends the
                // scanned paths to that same object. A later ClearGalleryImages empties it as
                // well. For example, a caller's list holding 2 paths, plus a folder with 3 images,
                // ends up holding 5 paths.
                mImageFilesPathList = selectedFilesList;

                GetImagesPathList(downloadFolder);
                bottomHoverCtrlOne1.SetFilesCount(mImageFilesInfoList.Count, 0);
                PopulateImages();                

                topHoverCtrlOne1.ShowSearchAnimation(false);
            }
            catch (Exception ex)
            {
                DBG.ERROR(ex.ToString());
            }
        }
        /// <summary>
        /// Gets a list of images files inside the folder and populates images on the UI
        /// </summary>
        /// <param name="folderPath">The local path to receive images</param>
        public void PopulateGalleryImages(string folderPath)
        {
            try
            {
                ClearGalleryImages();
                GalleryPath = folderPath;

                // With a null or empty path the grid stays empty, the file count is not updated
                // and the search animation is left running.
                if (!string.IsNullOrEmpty(folderPath))
                {
                    GetImagesPathList(folderPath);

                    bottomHoverCtrlOne1.SetFilesCount(this.mImageFilesInfoList.Count, 0);
                    PopulateImages();
                    
                    topHoverCtrlOne1.ShowSearchAnimation(false);
                }
            }
            catch (Exception ex)
            {
                DBG.ERROR(ex.ToString());
            }

        }
        /// <summary>
        /// Populate an image on the form
        /// </summary>
        /// <param name="gfi">GalleryFileInfo item to be populated</param>
        public void PopulateImage(GalleryFileInfo gfi)
        {
            // The delegate always goes through Invoke, which runs it on the UI thread and waits
            // for it to finish. When called on the UI thread, Invoke runs it directly.
            MethodInvoker method = null;

            try
            {
                if (method == null)
                {
                    method = delegate
                    {
                        mImageFilesPathList.Add(gfi.FileLocalPath);
                        GalleryImageItem item = new GalleryImageItem(this, gfi, false);
                        // The tag is the number of items already in the grid, which is the new
                        // item's zero-based index. With 3 items present the new one gets 3.
                        // mPosition is not advanced here.
                        item.Tag = mShareGalleryPanel.Controls.Count;
                        this.OnResizeImage += new ResizeHandler(item.OnResizeImage);
                        this.OnClearImage += new ClearImageHandler(item.OnClearImage);
                        item.GalleryImageItemClicked += new GalleryImageItemClickHandler(img_GalleryImageItemClicked);
                        item.GalleryImageItemDoubleClicked += new GalleryImageItemDoubleClickHandler(img_GalleryImageItemDoubleClicked);

                        item.GalleryOptionsClicked += new GalleryActionHandler(Control_GalleryOptionsClicked);

                        mShareGalleryPanel.Controls.Add(item);
                        
                        // To refresh the size to the previous one
                        item.OnResizeImage(bottomHoverCtrlOne1.GetSliderPosition());
                        
                        // Each item added this way updates the displayed count one at a time.
                        // DoEvents lets the grid repaint between items that arrive one by one.
                        bottomHoverCtrlOne1.UpdateFilesCount(mShareGalleryPanel.Controls.Count);
                        Application.DoEvents();
                    };
                }

                // would come here only via FileMgrDbWorker thread calling PopulateImage(...). If it still does not work, a better way is to have another delegate function Invoke here
                Invoke(method);

            }
            catch (Exception ex)
            {
                DBG.ERROR(ex.ToString());
            }
        }

        /// <summary>
        /// Used to populate the Image controls
        /// </summary>        
        private void PopulateImages(List<GalleryFileInfo> lGfi)
        {
            try
            {
                // Unlike PopulateImage, this loop does not apply the current slider size and does
                // not update the count per item. The caller sets the count once beforehand with
                // SetFilesCount. An exception on one entry stops the loop, and the items added
                // before it stay in the grid.
                foreach (GalleryFileInfo eachGfi in lGfi)
                {
                    mImageFilesPathList.Add(eachGfi.FileLocalPath);
                    GalleryImageItem item = new GalleryImageItem(this, eachGfi, false);
                    // Tags come from mPosition, which ClearGalleryImages resets, so a fresh
                    // population is tagged 0, 1, 2 and so on.
                    item.Tag = mPosition;
                    this.OnResizeImage += new ResizeHandler(item.OnResizeImage);
                    this.OnClearImage += new ClearImageHandler(item.OnClearImage);
                    item.GalleryImageItemClicked += new GalleryImageItemClickHandler(img_GalleryImageItemClicked);
                    item.GalleryImageItemDoubleClicked += new GalleryImageItemDoubleClickHandler(img_GalleryImageItemDoubleClicked);
                    item.GalleryOptionsClicked += new GalleryActionHandler(Control_GalleryOptionsClicked);
                    this.mShareGalleryPanel.Controls.Add(item);

                    this.mPosition++;
                    // DoEvents after each item keeps the window responsive and lets items show up
                    // while a long list is still loading.
                    Application.DoEvents();
                }
            }
            catch (Exception ex)
            {
                DBG.ERROR(ex.ToString());
            }
        }

        private void PopulateImages()
        {
            try
            {
                // Builds one item per scanned file, in scan order: every pattern of a folder in
                // turn, then its subfolders depth first.
                foreach (FileInfo fileInfo in this.mImageFilesInfoList)
                {
                    mImageFilesPathList.Add(fileInfo.FullName);
                    GalleryImageItem item = new GalleryImageItem(this, fileInfo.FullName, false);
                    item.Tag = mPosition;
                    this.OnResizeImage += new ResizeHandler(item.OnResizeImage);
                    this.OnClearImage += new ClearImageHandler(item.OnClearImage);
                    item.GalleryImageItemClicked += new GalleryImageItemClickHandler(img_GalleryImageItemClicked);
                    item.GalleryImageItemDoubleClicked += new GalleryImageItemDoubleClickHandler(img_GalleryImageItemDoubleClicked);
                    item.GalleryOptionsClicked += new GalleryActionHandler(Control_GalleryOptionsClicked);
                    this.mShareGalleryPanel.Controls.Add(item);

                    this.mPosition++;
                    Application.DoEvents();
                }
            }
            catch (Exception ex)
            {
                DBG.ERROR(ex.ToString());
            }
        }

        /// <summary>
        /// Collects the image files of the folder and all its sub folders
        /// </summary>
        /// <param name="folderPath">The folder to search</param>
        private void GetImagesPathList(string folderPath)
        {
            try
            {
                // Adds the folder's own files before going into its subfolders. Each level has its
                // own try block, so a folder that fails to list is logged, its subtree is skipped,
                // and sibling folders are still scanned.
                AddFilesWithMultipleFileFilter(folderPath);

                string[] subFolders = Directory.GetDirectories(folderPath);
                if (subFolders.Length > 0)
                {
                    foreach (string subFolder in subFolders)
                    {
                        GetImagesPathList(subFolder);
                    }
                }
            }
            catch (Exception ex)
            {
                DBG.ERROR(ex.ToString());
            }
        }

        /// <summary>
        /// Adds the files of the folder that match any of the image extensions
        /// </summary>
        /// <param name="dir">The folder to search</param>
        public void AddFilesWithMultipleFileFilter(string dir)
        {
            try
            {
                DirectoryInfo dirInfo = new DirectoryInfo(dir);
                // Patterns run in array order, so a folder's jpg files come before its png files
                // and so on. If the folder cannot be read, the exception is logged and only
                // patterns already processed keep their results.
                foreach (string filter in mExtensionFilter)
                {
                    mImageFilesInfoList.AddRange(dirInfo.GetFiles(filter));
                }
            }
            catch (Exception ex)
            {
                DBG.ERROR(ex.ToString());
            }
        }

        /// <summary>
        /// Stretches all the views over the middle panel
        /// </summary>
        private void ResizePanels()
        {
            mMiddleBasePanel.SuspendLayout();

            // All six view panels get the same position and size as mMiddleBasePanel, so whichever
            // one is in front covers the whole area. This overrides the small sizes and offsets
            // set in the designer.
            mShareUserHomePanel.Left = mShareHomePanel.Left = mShareActivityPanel.Left = mShareGalleryPanel.Left = mShareUserActivityPanel.Left = mImagePreviewPanel.Left = 0;
            mShareUserHomePanel.Top = mShareHomePanel.Top = mShareActivityPanel.Top = mShareGalleryPanel.Top = mShareUserActivityPanel.Top = mImagePreviewPanel.Top = 0;
            mShareUserHomePanel.Width = mShareHomePanel.Width = mShareActivityPanel.Width = mShareGalleryPanel.Width = mShareUserActivityPanel.Width = mImagePreviewPanel.Width = mMiddleBasePanel.Width;
            mShareUserHomePanel.Height = mShareHomePanel.Height = mShareActivityPanel.Height = mShareGalleryPanel.Height = mShareUserActivityPanel.Height = mImagePreviewPanel.Height = mMiddleBasePanel.Height;

            mMiddleBasePanel.ResumeLayout(true);
        }

        void mMiddleBasePanel_Resize(object sender, EventArgs e)
        {
            // Runs on every resize of the middle panel, so the stacked panels stay the same size
            // as the area they fill.
            ResizePanels();
        }
        

        /// <summary>
        /// Gets a list of file extensions that are supported for shell icons
        /// </summary>
        /// <returns></returns>
        private ArrayList GetFileExtensions()
        {
            // Puts the two extension lists from KnownApplicationsHelper into one list, in that
            // order. FilterValidFiles matches its "*.ext" strings against this list with exact,
            // case-sensitive string equality.
            string[] extMovies = KnownApplicationsHelper.Instance.GetFileTypes(new Guid("4510D4AF-2510-402C-80B5-BAE99A74DDEE"));
            string[] extImages = KnownApplicationsHelper.Instance.GetFileTypes(new Guid("951B8A15-B83B-4AD3-B0D6-0F0D594F6B12"));

            ArrayList lExtensions = new ArrayList();
            lExtensions.AddRange(extMovies);
            lExtensions.AddRange(extImages);

            return lExtensions;
        }
        
        /// <summary>
        /// Filter only valid folders
        /// </summary>
        /// <param name="folders"></param>
        /// <returns></returns>
        private ArrayList FilterFolders(string[] folders)
        {
            // Keeps only the entries that are existing directories. Files and missing paths are
            // dropped.
            ArrayList lValidFolder = new ArrayList();
            foreach (string folder in folders)
            {
                if (Directory.Exists(folder))
                {
                    lValidFolder.Add(folder);
                }
            }
            return lValidFolder;
        }
        /// <summary>
        /// Filter only valid files from the specified list of common extensions found on the client
        /// </summary>
        /// <param name="filesList"></param>
        /// <returns></returns>
        private ArrayList FilterValidFiles(string[] filesList)
        {
            ArrayList lValidFiles = new ArrayList();
            foreach (string file in filesList)
            {
                // In case of a folder drop
                if (Directory.Exists(file))
                {
                    // A dropped folder is expanded to every file under it, at any depth, and each
                    // file is tested on its own.
                    String[] lFiles = Directory.GetFiles(file, "*", SearchOption.AllDirectories);
                    if (lFiles != null && lFiles.Length > 0)
                    {
                        foreach (string f in lFiles)
                        {
                            // The extension is lowercased and prefixed with "*", so photo.JPG is
                            // tested as "*.jpg". It counts only if GetFileExtensions contains that
                            // exact string, and files whose names start with "." are rejected.
                            string fileExt = "*" + Path.GetExtension(f).ToLower();
                            if (GetFileExtensions().IndexOf(fileExt) != -1 && !Path.GetFileName(f).StartsWith("."))
                            {
                                lValidFiles.Add(f);
                            }
                        }
                    }
                }
                else
                {
                    // A dropped file goes through the same extension and leading-dot test as the
                    // files found inside a dropped folder.
                    string ext = "*" + Path.GetExtension(file).ToLower();
                    // Check to avoid dropping system files and supported file extensions
                    if (GetFileExtensions().IndexOf(ext) != -1 && !Path.GetFileName(file).StartsWith("."))
                    {
                        lValidFiles.Add(file);
                    }
                }
            }
            return lValidFiles;
        }

        /// <summary>
        /// Handles the drag and drop from desktop to gallery
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mShareGalleryPanel_DragDrop(object sender, DragEventArgs e)
        {
            // On a share that is not two-way, a drop is ignored without any message.
            if (bIsTwoWayShare)
            {
                string[] dropItems = (string[])e.Data.GetData(DataFormats.FileDrop);
                
                ArrayList lValidFiles = FilterValidFiles(dropItems);
                // A dropped folder appears in both lists. Its matching files go into lValidFiles
                // and become grid items, and the folder itself goes into lValidFolders. Dropping
                // folder Pics holding a.jpg gives files [Pics\a.jpg] and folders [Pics].
                ArrayList lValidFolders = FilterFolders(dropItems);

                List<GalleryFileInfo> lGalleryFileInfoItems = new List<GalleryFileInfo>();

                // Show an error message when no files are dropped
                if (lValidFiles.Count == 0 && lValidFolders.Count == 0)
                {
                    // The message dialog is modal. A drop with no usable file and no existing
                    // folder stops here.
                    DuplicateShareDlg d = new DuplicateShareDlg("Please select image/movie files to upload.");
                    d.ShowDialog();

                    return;
                }

                if (lValidFiles.Count > 0 || lValidFolders.Count > 0)
                {
                    foreach (string file in lValidFiles)
                    {
                        mImageFilesPathList.Add(file);

                        GalleryImageItem item = new GalleryImageItem(this, file, false);
                        // As in PopulateImage, the tag is the item's zero-based index in the grid,
                        // and the displayed count is updated after each dropped file.
                        item.Tag = mShareGalleryPanel.Controls.Count;
                        this.OnResizeImage += new ResizeHandler(item.OnResizeImage);
                        this.OnClearImage += new ClearImageHandler(item.OnClearImage);
                        item.GalleryImageItemClicked += new GalleryImageItemClickHandler(img_GalleryImageItemClicked);
                        item.GalleryImageItemDoubleClicked += new GalleryImageItemDoubleClickHandler(img_GalleryImageItemDoubleClicked);
                        item.GalleryOptionsClicked += new GalleryActionHandler(Control_GalleryOptionsClicked);

                        this.mShareGalleryPanel.Controls.Add(item);
                        
                        bottomHoverCtrlOne1.UpdateFilesCount(mShareGalleryPanel.Controls.Count);

                        // Each dropped file is also described by a GalleryFileInfo that holds only
                        // its local path and the current user as share owner. The list of these
                        // records is passed on through OnDragAndDrop.
                        GalleryFileInfo gfi = new GalleryFileInfo();
                        gfi.FileLocalPath = file;
                        gfi.ShareOwnerName = ConfigManager.Instance.UserName;

                        lGalleryFileInfoItems.Add(gfi);

                    }
                    if (OnDragAndDrop != null)
                    {
                        // Raised even when no files matched, as long as at least one dropped
                        // folder exists, so the subscriber can get an empty file list along with
                        // folders.
                        OnDragAndDrop(lGalleryFileInfoItems, lValidFolders);
                    }
                }
            }
        }
        /// <summary>
        /// Handles the drag enter event from desktop to gallery
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mShareGalleryPanel_DragEnter(object sender, DragEventArgs e)
        {
            // The file-drop cursor is offered only on a two-way share. Otherwise the effect is
            // left unchanged, and AllowDrop is already false from UpdateSharePermission.
            if (bIsTwoWayShare)
            {
                if (e.Data.GetDataPresent(DataFormats.FileDrop))
                    e.Effect = DragDropEffects.All;
                else
                    e.Effect = DragDropEffects.None;
            }
        }

        #endregion

        #region PRIVATE FIELDS
        /// <summary>
        /// Next tag value for the batch population loops. ClearGalleryImages resets it to 0.
        /// </summary>
        private int mPosition;

        /// <summary>
        /// Defaults to false, so drag-and-drop stays off until UpdateSharePermission sees
        /// share_perm "3".
        /// </summary>
        private bool bIsTwoWayShare;
        #endregion

        #region DESIGNER

        /// <summary>
        /// Container for designer components that need disposing. toolTip1 is registered in it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private DevComponents.DotNetBar.PanelEx mGalleryOptionsPanel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panelTopPadding;
        private System.Windows.Forms.Panel panelBottomPadding;
        private System.Windows.Forms.Panel panelLeftPadding;
        private System.Windows.Forms.Panel panelRightPadding;
        private System.Windows.Forms.Panel mMiddleBasePanel;
        private System.Windows.Forms.Panel mShareHomePanel;
        private System.Windows.Forms.FlowLayoutPanel mShareGalleryPanel;
        private TopHoverCtrlOne topHoverCtrlOne1;
        private BottomHoverCtrlOne bottomHoverCtrlOne1;
        private System.Windows.Forms.Panel mShareUserHomePanel;
        private GalleryToolbar galleryToolbar1;
        private System.Windows.Forms.Panel mShareActivityPanel;
        private System.Windows.Forms.Panel mShareUserActivityPanel;
        private System.Windows.Forms.Panel mBasePanel;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Panel mImagePreviewPanel;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the component container only for an explicit dispose. Child controls are
            // disposed by the base class.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the control tree. mBasePanel adds mGalleryOptionsPanel last, so it docks first
        /// across the top, followed by the top and bottom hover bars and the 1-pixel side paddings,
        /// and mMiddleBasePanel fills the rest. The six view panels are not docked, and
        /// ResizePanels sets their size.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.mGalleryOptionsPanel = new DevComponents.DotNetBar.PanelEx();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.galleryToolbar1 = new GalleryToolbar();
            this.panelTopPadding = new System.Windows.Forms.Panel();
            this.topHoverCtrlOne1 = new TopHoverCtrlOne();
            this.panelBottomPadding = new System.Windows.Forms.Panel();
            this.bottomHoverCtrlOne1 = new BottomHoverCtrlOne();
            this.panelLeftPadding = new System.Windows.Forms.Panel();
            this.panelRightPadding = new System.Windows.Forms.Panel();
            this.mMiddleBasePanel = new System.Windows.Forms.Panel();
            this.mImagePreviewPanel = new System.Windows.Forms.Panel();
            this.mShareUserActivityPanel = new System.Windows.Forms.Panel();
            this.mShareActivityPanel = new System.Windows.Forms.Panel();
            this.mShareUserHomePanel = new System.Windows.Forms.Panel();
            this.mShareHomePanel = new System.Windows.Forms.Panel();
            this.mShareGalleryPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.mBasePanel = new System.Windows.Forms.Panel();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.mGalleryOptionsPanel.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panelTopPadding.SuspendLayout();
            this.panelBottomPadding.SuspendLayout();
            this.mMiddleBasePanel.SuspendLayout();
            this.mBasePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mGalleryOptionsPanel
            // 
            this.mGalleryOptionsPanel.CanvasColor = System.Drawing.SystemColors.Control;
            this.mGalleryOptionsPanel.Controls.Add(this.tableLayoutPanel1);
            this.mGalleryOptionsPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.mGalleryOptionsPanel.Location = new System.Drawing.Point(0, 0);
            this.mGalleryOptionsPanel.Name = "mGalleryOptionsPanel";
            this.mGalleryOptionsPanel.Size = new System.Drawing.Size(587, 30);
            this.mGalleryOptionsPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.mGalleryOptionsPanel.Style.BackColor1.Color = System.Drawing.Color.Gray;
            this.mGalleryOptionsPanel.Style.BackColor2.Color = System.Drawing.Color.Black;
            this.mGalleryOptionsPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.mGalleryOptionsPanel.Style.BorderColor.Color = System.Drawing.Color.FromArgb(64, 64, 64);
            this.mGalleryOptionsPanel.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.mGalleryOptionsPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.mGalleryOptionsPanel.Style.GradientAngle = 90;
            this.mGalleryOptionsPanel.TabIndex = 0;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackgroundImage = Resource.bg_1;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.galleryToolbar1, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(587, 30);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // galleryToolbar1
            // 
            this.galleryToolbar1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.galleryToolbar1.BackColor = System.Drawing.Color.Transparent;
            this.galleryToolbar1.Location = new System.Drawing.Point(210, 5);
            this.galleryToolbar1.Name = "galleryToolbar1";
            this.galleryToolbar1.Size = new System.Drawing.Size(167, 20);
            this.galleryToolbar1.TabIndex = 0;
            // 
            // panelTopPadding
            // 
            this.panelTopPadding.Controls.Add(this.topHoverCtrlOne1);
            this.panelTopPadding.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTopPadding.Location = new System.Drawing.Point(0, 30);
            this.panelTopPadding.Name = "panelTopPadding";
            this.panelTopPadding.Size = new System.Drawing.Size(587, 37);
            this.panelTopPadding.TabIndex = 6;
            // 
            // topHoverCtrlOne1
            // 
            this.topHoverCtrlOne1.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.topHoverCtrlOne1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.topHoverCtrlOne1.Location = new System.Drawing.Point(0, 0);
            this.topHoverCtrlOne1.Name = "topHoverCtrlOne1";
            this.topHoverCtrlOne1.Size = new System.Drawing.Size(587, 37);
            this.topHoverCtrlOne1.TabIndex = 0;
            // 
            // panelBottomPadding
            // 
            this.panelBottomPadding.Controls.Add(this.bottomHoverCtrlOne1);
            this.panelBottomPadding.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBottomPadding.Location = new System.Drawing.Point(0, 484);
            this.panelBottomPadding.Name = "panelBottomPadding";
            this.panelBottomPadding.Size = new System.Drawing.Size(587, 34);
            this.panelBottomPadding.TabIndex = 7;
            // 
            // bottomHoverCtrlOne1
            // 
            this.bottomHoverCtrlOne1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bottomHoverCtrlOne1.Location = new System.Drawing.Point(0, 0);
            this.bottomHoverCtrlOne1.Name = "bottomHoverCtrlOne1";
            this.bottomHoverCtrlOne1.Size = new System.Drawing.Size(587, 34);
            this.bottomHoverCtrlOne1.TabIndex = 0;
            this.bottomHoverCtrlOne1.SliderPositionChanged += new BottomHoverCtrlOne.SliderPostionHandler(this.bottomHoverCtrlOne1_SliderPositionChanged);
            // 
            // panelLeftPadding
            // 
            this.panelLeftPadding.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelLeftPadding.Location = new System.Drawing.Point(0, 67);
            this.panelLeftPadding.Name = "panelLeftPadding";
            this.panelLeftPadding.Size = new System.Drawing.Size(1, 417);
            this.panelLeftPadding.TabIndex = 8;
            // 
            // panelRightPadding
            // 
            this.panelRightPadding.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelRightPadding.Location = new System.Drawing.Point(586, 67);
            this.panelRightPadding.Name = "panelRightPadding";
            this.panelRightPadding.Size = new System.Drawing.Size(1, 417);
            this.panelRightPadding.TabIndex = 9;
            // 
            // mMiddleBasePanel
            // 
            this.mMiddleBasePanel.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.mMiddleBasePanel.Controls.Add(this.mImagePreviewPanel);
            this.mMiddleBasePanel.Controls.Add(this.mShareUserActivityPanel);
            this.mMiddleBasePanel.Controls.Add(this.mShareActivityPanel);
            this.mMiddleBasePanel.Controls.Add(this.mShareUserHomePanel);
            this.mMiddleBasePanel.Controls.Add(this.mShareHomePanel);
            this.mMiddleBasePanel.Controls.Add(this.mShareGalleryPanel);
            this.mMiddleBasePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mMiddleBasePanel.Location = new System.Drawing.Point(1, 67);
            this.mMiddleBasePanel.Name = "mMiddleBasePanel";
            this.mMiddleBasePanel.Size = new System.Drawing.Size(585, 417);
            this.mMiddleBasePanel.TabIndex = 10;
            this.mMiddleBasePanel.Resize += new System.EventHandler(this.mMiddleBasePanel_Resize);
            // 
            // mImagePreviewPanel
            // 
            this.mImagePreviewPanel.BackColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.mImagePreviewPanel.Location = new System.Drawing.Point(270, 30);
            this.mImagePreviewPanel.Name = "mImagePreviewPanel";
            this.mImagePreviewPanel.Size = new System.Drawing.Size(40, 347);
            this.mImagePreviewPanel.TabIndex = 12;
            // 
            // mShareUserActivityPanel
            // 
            this.mShareUserActivityPanel.BackColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.mShareUserActivityPanel.Location = new System.Drawing.Point(223, 31);
            this.mShareUserActivityPanel.Name = "mShareUserActivityPanel";
            this.mShareUserActivityPanel.Size = new System.Drawing.Size(34, 348);
            this.mShareUserActivityPanel.TabIndex = 11;
            // 
            // mShareActivityPanel
            // 
            this.mShareActivityPanel.BackColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.mShareActivityPanel.Location = new System.Drawing.Point(113, 31);
            this.mShareActivityPanel.Name = "mShareActivityPanel";
            this.mShareActivityPanel.Size = new System.Drawing.Size(48, 347);
            this.mShareActivityPanel.TabIndex = 10;
            // 
            // mShareUserHomePanel
            // 
            this.mShareUserHomePanel.BackColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.mShareUserHomePanel.Location = new System.Drawing.Point(171, 31);
            this.mShareUserHomePanel.Name = "mShareUserHomePanel";
            this.mShareUserHomePanel.Size = new System.Drawing.Size(34, 348);
            this.mShareUserHomePanel.TabIndex = 9;
            // 
            // mShareHomePanel
            // 
            this.mShareHomePanel.BackColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.mShareHomePanel.Location = new System.Drawing.Point(11, 31);
            this.mShareHomePanel.Name = "mShareHomePanel";
            this.mShareHomePanel.Size = new System.Drawing.Size(40, 348);
            this.mShareHomePanel.TabIndex = 7;
            // 
            // mShareGalleryPanel
            // 
            this.mShareGalleryPanel.AutoScroll = true;
            this.mShareGalleryPanel.BackColor = System.Drawing.Color.FromArgb(38, 38, 38);
            this.mShareGalleryPanel.Location = new System.Drawing.Point(57, 31);
            this.mShareGalleryPanel.Name = "mShareGalleryPanel";
            this.mShareGalleryPanel.Size = new System.Drawing.Size(45, 348);
            this.mShareGalleryPanel.TabIndex = 5;
            this.mShareGalleryPanel.DragDrop += new System.Windows.Forms.DragEventHandler(this.mShareGalleryPanel_DragDrop);
            this.mShareGalleryPanel.DragEnter += new System.Windows.Forms.DragEventHandler(this.mShareGalleryPanel_DragEnter);
            // 
            // mBasePanel
            // 
            this.mBasePanel.BackColor = System.Drawing.Color.Transparent;
            this.mBasePanel.Controls.Add(this.mMiddleBasePanel);
            this.mBasePanel.Controls.Add(this.panelRightPadding);
            this.mBasePanel.Controls.Add(this.panelLeftPadding);
            this.mBasePanel.Controls.Add(this.panelBottomPadding);
            this.mBasePanel.Controls.Add(this.panelTopPadding);
            this.mBasePanel.Controls.Add(this.mGalleryOptionsPanel);
            this.mBasePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mBasePanel.Location = new System.Drawing.Point(0, 0);
            this.mBasePanel.Margin = new System.Windows.Forms.Padding(0);
            this.mBasePanel.Name = "mBasePanel";
            this.mBasePanel.Size = new System.Drawing.Size(587, 518);
            this.mBasePanel.TabIndex = 0;
            // 
            // toolTip1
            // 
            this.toolTip1.AutoPopDelay = 5000;
            this.toolTip1.BackColor = System.Drawing.Color.LightGray;
            this.toolTip1.InitialDelay = 0;
            this.toolTip1.IsBalloon = true;
            this.toolTip1.ReshowDelay = 100;
            // 
            // MainGalleryCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.Controls.Add(this.mBasePanel);
            this.Name = "MainGalleryCtrl";
            this.Size = new System.Drawing.Size(587, 518);
            this.mGalleryOptionsPanel.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panelTopPadding.ResumeLayout(false);
            this.panelBottomPadding.ResumeLayout(false);
            this.mMiddleBasePanel.ResumeLayout(false);
            this.mBasePanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
