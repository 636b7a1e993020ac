/*
 * Hosts the gallery pages (user home, share home, share activity, user activity, invitees, image
 * preview and the thumbnail flow panel) stacked in one middle panel, and switches pages by
 * bringing one panel to the front. Events from the child controls, toolbar and hover bars are
 * handled here and mostly passed outward through this control's own public events, only when a
 * subscriber is attached. Thumbnails are GalleryImageItemEx controls added to the flow panel,
 * either directly or from worker threads through Invoke, and each one subscribes to OnResizeImage
 * and OnClearImage so that the slider and the clear routine reach every item. Most handlers read
 * mSelectedShareSummary and mSelectedGalleryImageItem without checking them, so SetShareListInfo
 * or a join request has to set the summary, and a click or SelectFirstItem has to set the item,
 * before gallery actions run.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Collections;
using Galvilix.Utility;
using Galvilix.DataClad;
using System.Diagnostics;
using Galvilix.DataClad.DataAccess;
using System.Threading;
using System.Collections.Generic;
using System.Xml;
using System.Web;
using Galvilix.Interop;

namespace Gartelix.Client.Gallery
{
    public partial class MainGalleryCtrlEx : UserControl
    {
        /// <summary>
        /// Each thumbnail added by any populate routine, placeholder loop or drag-drop subscribes
        /// its own OnResizeImage here; SetImageSize raises it with the slider position, and
        /// RemoveImages detaches every handler.
        /// </summary>
        public event ResizeHandler OnResizeImage;
        /// <summary>
        /// Every thumbnail subscribes its OnClearImage here as it is created; RemoveImages detaches
        /// all of these handlers before the panel's controls are cleared.
        /// </summary>
        public event ClearImageHandler OnClearImage;
        /// <summary>
        /// Raised by Control_GalleryOptionsClicked for any option that the method does not handle
        /// itself, with the option unchanged.
        /// </summary>
        public event GalleryActionHandler OnGalleryActionClicked;
        /// <summary>
        /// Raised after galleryToolbar1_ToolButtonClickedEvent has switched panels, so listeners
        /// see the new page already in front.
        /// </summary>
        public event ToolbarActionHandler OnToolbarButtonClicked;
        /// <summary>
        /// Carries the search text and option from the top hover bar outward without changes.
        /// </summary>
        public event GallerySearchHandler OnGallerySearchClicked;
        /// <summary>
        /// Raised after the gallery has been cleared, shown and given placeholders, so the listener
        /// starts loading into an empty, visible gallery.
        /// </summary>
        public event ShareJoinRequestHandler ShareJoinRequestInvoked;
        public event ShareDeleteRequestHandler ShareDeleteRequestInvoked;
        /// <summary>
        /// Raised once per drop with a GalleryFileInfo for each accepted file and the list of
        /// dropped paths that are existing folders.
        /// </summary>
        public event DragAndDropHandler OnDragAndDrop;
        /// <summary>
        /// Raised with the new filter before mSelectedShareSummary's filter_type and filter_text
        /// are rewritten to match it.
        /// </summary>
        public event ShareFilterUpdateHandler OnShareFilterUpdated;
        /// <summary>
        /// Raised for DownloadFile only when the selected file's IsThumbnail is 1; the flag is set
        /// to 0 right after the call.
        /// </summary>
        public event DownloadFullImageRequestHandler OnDownloadFullImageRequest;
        /// <summary>
        /// Passed false when the preview opens and true when it is closed.
        /// </summary>
        public event ExpandRightPanelHandler OnExpandRightpanel;
        /// <summary>
        /// Passed false after the preview is shown and true when ClearGalleryImagesPreview hides
        /// it.
        /// </summary>
        public event EnableExpandButtonHandler OnEnableExpandButton;
        /// <summary>
        /// Raised after a file's IsNew is changed from 1 to 0, so the listener can store the seen
        /// state.
        /// </summary>
        public event GalleryFileStatusHandler OnSetGalleryFileStatus;
        /// <summary>
        /// This event and the next two receive the preview control's add requests; the listener
        /// sets the out id, which defaults to -1 when nobody listens.
        /// </summary>
        public event AddFileCommentHandler AddFileCommentInvoked;
        public event AddFileTagsHandler AddFileTagsInvoked;
        public event AddFileRatingHandler AddFileRatingsInvoked;
        public event UpdateFileCommentObjectInCacheHandler UpdateFileCommentObjectInCacheInvoked;
        public event UpdateFileTagsObjectInCacheHandler UpdateFileTagsObjectInCacheInvoked;
        /// <summary>
        /// Raised by UpdateRating only when the incoming rating is for the file open in the
        /// preview, with that file's ShareId.
        /// </summary>
        public event UpdateFileRatingObjectInCacheHandler UpdateFileRatingsObjectInCacheInvoked;
        public event AddNewRecipientsHandler OnAddNewRecipients;
        public event RemoveShareRecipientHandler OnRemoveShareRecipient;
        /// <summary>
        /// Raised only after the user answers Yes in the delete confirmation dialog.
        /// </summary>
        public event DeleteShareFileHandler OnDeleteFileItem;
        public event UpdateSendStatusHandler OnUpdateSendStatus;

        /// <summary>
        /// Bundles the file list and the expected total so both can pass as the single object
        /// argument that ParameterizedThreadStart allows into PopulateImages.
        /// </summary>
        struct PopulateData
        {
            public List<GalleryFileInfo> lgfi;
            /// <summary>
            /// May be larger than lgfi.Count; PopulateImages adds anonymous placeholders for the
            /// difference.
            /// </summary>
            public int totalCount;
        }

        /// <summary>
        /// Win32 message id for a key press; ProcessCmdKey only takes over keys for this message.
        /// </summary>
        private const int WM_KEYDOWN = 0x100;
        
        /// <summary>
        /// Set through GalleryPath and by PopulateGalleryImages(string), even when the given path
        /// is empty.
        /// </summary>
        private string mGalleryPath = string.Empty;
        /// <summary>
        /// The child pages are created with the control so the constructor can dock each into its
        /// placeholder panel right after InitializeComponent.
        /// </summary>
        private ShareHomePageCtrl mShareHomePageCtrl = new ShareHomePageCtrl();
        private ShareActivityPageCtrlEx mShareActivityPageCtrl = new ShareActivityPageCtrlEx();
        private UserActivityPageCtrlEx mUserActivityPageCtrl = new UserActivityPageCtrlEx();
        private UserHomePageCtrlEx mUserHomePageCtrl = new UserHomePageCtrlEx(null);
        private InviteesListCtrl mInviteesListCtrl = new InviteesListCtrl();
        /// <summary>
        /// Set only by SetShareListInfo; the user home, activity pages and DisplayAddFilesImage
        /// read it, and the activity pages and DisplayAddFilesImage dereference it without a null
        /// check.
        /// </summary>
        private ShareListInfo mSelectedShareListInfo;
        /// <summary>
        /// Both flags are written by UpdateSharePermission; bIsTwoWayShare is what lets a non-owner
        /// drop files in mShareGalleryPanel_DragEnter.
        /// </summary>
        private bool bIsPrivateShare = true;
        private bool bIsTwoWayShare;
        /// <summary>
        /// Remembers the last page chosen; ShowUserActionButtons hands it back to the toolbar to
        /// mark the active button.
        /// </summary>
        private GalleryToolbarOptions mSelectedToolOption = GalleryToolbarOptions.UserSharingCircles;

        /// <summary>
        /// The current thumbnail, set by a click, SelectFirstItem and the next/previous navigation;
        /// many option handlers dereference it directly.
        /// </summary>
        private GalleryImageItemEx mSelectedGalleryImageItem;
        /// <summary>
        /// The share the gallery shows; set by join requests and SetShareListInfo, and read by
        /// filters, drag-drop, comment/tag/rating updates and the populate threads.
        /// </summary>
        private ShareSummary mSelectedShareSummary;
        /// <summary>
        /// Created in the constructor and kept for the control's lifetime; showing or hiding it
        /// only toggles Visible and the z-order of mImagePreviewPanel.
        /// </summary>
        private ImagePreviewCtrlEx mImagePreviewCtrl;
        /// <summary>
        /// A new slide-show form is created for each PlaySlide request and disposed once its modal
        /// dialog closes.
        /// </summary>
        private ImagePreviewForm mImagePreviewForm;
        /// <summary>
        /// Each pattern is searched separately by AddFilesWithMultipleFileFilter, so a file
        /// matching two patterns is returned twice by GetFiles before the Contains check.
        /// </summary>
        private string[] mExtensionFilter = new string[] { "*.jpg","*.jpeg","*.png","*.gif","*.bmp" };
        public string GalleryPath
        {
            get { return mGalleryPath; }
            set { mGalleryPath = value; }
        }
        /// <summary>
        /// Local files to display; PopulateImages() builds one thumbnail per entry, and
        /// GetImagesPathList replaces the whole list.
        /// </summary>
        private List<FileInfo> mImageFilesInfoList = new List<FileInfo>();
        /// <summary>
        /// Display paths in the order items were added, returned as a copy by GetListOfImagesPath;
        /// one overload of PopulateGalleryImages makes this field refer to the caller's list.
        /// </summary>
        private ArrayList mImageFilesPathList = new ArrayList();
        /// <summary>
        /// Cache paths recorded alongside mImageFilesPathList for share-backed files; returned by
        /// GetCachedListOfImagesPath.
        /// </summary>
        private ArrayList mImageCachedFilesPathList = new ArrayList();
        /// <summary>
        /// Feeds collected by AddToShareFeedList, kept free of duplicates by timestamp, share name
        /// and owner, and filtered by the GetShareFeedList overloads.
        /// </summary>
        private List<ShareFeed> mShareFeedList = new List<ShareFeed>();
        

        public MainGalleryCtrlEx()
        {
            // Must run first: every designer field used below is null until InitializeComponent
            // creates it.
            InitializeComponent();
            //Initialize Image Preview Control
            mImagePreviewCtrl = new ImagePreviewCtrlEx(this);
            // Filling its panel lets ResizePanels size the preview just by sizing
            // mImagePreviewPanel.
            mImagePreviewCtrl.Dock = DockStyle.Fill;
            //Handle Image Preview Close button clicked
            mImagePreviewCtrl.CloseButtonClicked += new GalleryActionHandler(mImagePreviewCtrl_CloseButtonClicked);
            //Handle Share Options button clicked
            mImagePreviewCtrl.GalleryOptionsClicked += new GalleryActionHandler(Control_GalleryOptionsClicked);
            // Comment, tag and rating requests from the preview go through this control's
            // handlers, which give each out id a default and forward to the public events.
            mImagePreviewCtrl.AddFileCommentInvoked += new AddFileCommentHandler(mImagePreviewCtrl_AddFileCommentInvoked);
            mImagePreviewCtrl.AddFileTagsInvoked += new AddFileTagsHandler(mImagePreviewCtrl_AddFileTagsInvoked);
            mImagePreviewCtrl.AddFileRatingsInvoked += new AddFileRatingHandler(mImagePreviewCtrl_AddFileRatingsInvoked);
            // The preview lives in its own panel so that bringing mImagePreviewPanel to the front
            // is enough to show it over the gallery.
            mImagePreviewPanel.Controls.Add(mImagePreviewCtrl);

            //Handle Invitees List Page Events
            mInviteesListCtrl.OnAddNewRecipients += new AddNewRecipientsHandler(mInviteesListCtrl_OnAddNewRecipients);
            // Invitee changes are only relayed outward; this control does not edit the recipient
            // list itself.
            mInviteesListCtrl.OnRemoveShareRecipient += new RemoveShareRecipientHandler(mInviteesListCtrl_OnRemoveShareRecipient);

            //Handle Options Control events
            topHoverCtrlOne1.GalleryOptionsClicked += new GalleryActionHandler(Control_GalleryOptionsClicked);

            //Handle Toolbar Control events
            galleryToolbar1.ToolButtonClickedEvent += new ToolbarActionHandler(galleryToolbar1_ToolButtonClickedEvent);

            //Handle Gallery Control events
            topHoverCtrlOne1.GallerySearchClicked += new GallerySearchHandler(topHoverCtrlOne1_GallerySearchClicked);

            //Handle UserHome Control events
            mUserHomePageCtrl.Dock = DockStyle.Fill;
            // Both home pages raise join requests, but the two handlers differ: this one makes
            // count-based placeholders, while the share-home handler first fetches a file digest.
            mUserHomePageCtrl.ShareJoinRequestInvoked += new ShareJoinRequestHandler(mUserHomePageCtrl_ShareJoinRequestInvoked);
            mShareUserHomePanel.Controls.Add(mUserHomePageCtrl);

            //Handle ShareHome Control events
            mShareHomePageCtrl.Dock = DockStyle.Fill;
            mShareHomePageCtrl.ShareJoinRequestInvoked += new ShareJoinRequestHandler(mShareHomePageCtrl_ShareJoinRequestInvoked);
            mShareHomePageCtrl.ShareDeleteRequestInvoked += new ShareDeleteRequestHandler(mShareHomePageCtrl_ShareDeleteRequestInvoked);
            mShareHomePageCtrl.OnShareFilterUpdated += new ShareFilterUpdateHandler(mShareHomePageCtrl_OnShareFilterUpdated);
            // The share-home page also reports delete requests and filter changes, handled in the
            // region below.
            mShareHomePanel.Controls.Add(mShareHomePageCtrl);

            //Add ShareActivity Control
            mShareActivityPageCtrl.Dock = DockStyle.Fill;
            mShareActivityPanel.Controls.Add(mShareActivityPageCtrl);

            //Add UserActivity Control
            mUserActivityPageCtrl.Dock = DockStyle.Fill;
            mShareUserActivityPanel.Controls.Add(mUserActivityPageCtrl);

            mInviteesListCtrl.Dock = DockStyle.Fill;
            // Every page is now docked into its own panel, all seven panels still need sizing.
            mInviteesPanel.Controls.Add(mInviteesListCtrl);
            
            // Stacks all page panels at the origin with the middle panel's size, so switching
            // pages needs only BringToFront.
            this.ResizePanels();
            // Runs before SetShareListInfo can have been called, so the user home page receives a
            // null share list here.
            this.ShowUserHomePanel();

            // Starts with the top and bottom hover bars hidden; only the gallery page and closing
            // the preview show them again.
            this.ShowGalleryActionsPanels(false);
        }

        #region ShareHome & ShareUserHome specific handlers

        void mShareHomePageCtrl_ShareDeleteRequestInvoked(string shareguid, string ownername, string sharename, string uniquename)
        {
            try
            {
                // Forwards the delete request unchanged; any exception from a subscriber is logged
                // here instead of reaching the home page.
                if (ShareDeleteRequestInvoked != null)
                {
                    ShareDeleteRequestInvoked(shareguid, ownername, sharename, uniquename);
                }
            }
            catch (Exception e)
            {
                DBG.ERROR(e.ToString());
            }
        }

        /// <summary>
        /// Keyboard navigation for the image preview
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Arrow keys and Escape are taken over only while the preview is visible and the
            // message is a key press; otherwise normal focus handling proceeds.
            if (mImagePreviewCtrl.Visible && msg.Msg == WM_KEYDOWN)
            {
                if (keyData == Keys.Escape)
                {
                    mImagePreviewCtrl.ImagePreviewClose();
                    // Each handled key returns false right after its preview action, so this
                    // override does not report the key as processed.
                    return false;
                }
                if (keyData == Keys.Right)
                {
                    mImagePreviewCtrl.ImagePreviewRight();
                    return false;
                }
                if (keyData == Keys.Left)
                {
                    mImagePreviewCtrl.ImagePreviewLeft();
                    return false;
                }
                if (keyData == Keys.Up)
                {
                    mImagePreviewCtrl.ImagePreviewUp();
                    return false;
                }
                if (keyData == Keys.Down)
                {
                    mImagePreviewCtrl.ImagePreviewDown();
                    return false;
                }
            }
            // Keys not listed above, or any key while the preview is hidden, go to the base
            // handling.
            return base.ProcessCmdKey(ref msg, keyData);
        }
                
        void mInviteesListCtrl_OnRemoveShareRecipient(string userName, string shareName, ShareRecipient recipient)
        {
            // Relays the removal with the same user, share and recipient; the list control does
            // the user interaction.
            if (OnRemoveShareRecipient != null)
            {
                OnRemoveShareRecipient.Invoke(userName, shareName, recipient);
            }
        }

        void mInviteesListCtrl_OnAddNewRecipients(string userName, string shareName, string subject, string message, string new_emails, string all_emails)
        {
            // new_emails and all_emails are passed through untouched for the listener to act on.
            if (OnAddNewRecipients != null)
            {
                OnAddNewRecipients.Invoke(userName, shareName, subject, message, new_emails, all_emails);
            }
        }

        void mShareHomePageCtrl_OnShareFilterUpdated(AutoDownloadFileFilterInfo filterInfo)
        {
            // A ByAttribute choice from the home page is not applied directly: it opens the filter
            // dialog so the attributes can be edited, and only an OK result is propagated. Other
            // choices go straight to the else branch. Requires mSelectedShareSummary to be set.
            if (filterInfo.Photo.FilterOption == AutoDownloadFilterOptions.ByAttribute)
            {
                // Stored as the decimal string of the enum value, so the Convert.ToInt32 below
                // reads back ByAttribute and the XML branch runs; if the dialog is later cancelled
                // this type stays while filter_text keeps its old value.
                mSelectedShareSummary.filter_type = Convert.ToInt32(AutoDownloadFilterOptions.ByAttribute).ToString();

                AutoDownloadFileFilterInfo autoDownloadFilterInfo = new AutoDownloadFileFilterInfo();
                autoDownloadFilterInfo.Photo.ShareName = mSelectedShareSummary.share_name;
                autoDownloadFilterInfo.Photo.ShareOwner = mSelectedShareSummary.user_name;
                // filter_type is kept as a string in the summary; a null string converts to 0.
                autoDownloadFilterInfo.Photo.FilterOption = (AutoDownloadFilterOptions)Convert.ToInt32(mSelectedShareSummary.filter_type);
                if (autoDownloadFilterInfo.Photo.FilterOption == AutoDownloadFilterOptions.ByAttribute)
                {
                    string filterText = mSelectedShareSummary.filter_text;
                    if (!string.IsNullOrEmpty(filterText))
                    {
                        // filter_text is XML written in the format built below, with one root
                        // element f holding one child element per field.
                        XmlDocument xDoc = new XmlDocument();
                        xDoc.LoadXml(filterText);
                        // Returns every child element of any f element; each is matched by its
                        // name below, and names not listed are ignored.
                        XmlNodeList toComplexFolderNodes = xDoc.SelectNodes("//f/*");
                        foreach (XmlNode toComplexFolderNode in toComplexFolderNodes)
                        {
                            if (!string.IsNullOrEmpty(toComplexFolderNode.Name))
                            {
                                if (toComplexFolderNode.Name == "te")
                                {
                                    // Convert.ToBoolean accepts "True" or "False" in any letter
                                    // case, which is how bool.ToString wrote the value; other text
                                    // throws and is caught by nothing here.
                                    autoDownloadFilterInfo.Photo.TagsEnabled = Convert.ToBoolean(toComplexFolderNode.InnerText);
                                }

                                if (toComplexFolderNode.Name == "t")
                                {
                                    // InnerText undoes the HtmlEncode used when the XML was
                                    // written, e.g. a tag "a&b" is stored as "a&amp;b" and read
                                    // back as "a&b".
                                    autoDownloadFilterInfo.Photo.Tags = toComplexFolderNode.InnerText;
                                }

                                // The rating pair and the size trio are each tested as one else-if
                                // chain, while te and t are tested separately; every element still
                                // matches at most one name.
                                if (toComplexFolderNode.Name == "re")
                                {
                                    autoDownloadFilterInfo.Photo.RatingEnabled = Convert.ToBoolean(toComplexFolderNode.InnerText);
                                }
                                else if (toComplexFolderNode.Name == "r")
                                {
                                    autoDownloadFilterInfo.Photo.Rating = toComplexFolderNode.InnerText;
                                }

                                if (toComplexFolderNode.Name == "fe")
                                {
                                    autoDownloadFilterInfo.Photo.SizeEnabled = Convert.ToBoolean(toComplexFolderNode.InnerText);
                                }
                                else if (toComplexFolderNode.Name == "fs")
                                {
                                    autoDownloadFilterInfo.Photo.Filesize = toComplexFolderNode.InnerText;
                                }
                                else if (toComplexFolderNode.Name == "fst")
                                {
                                    // The enum name written by String.Format is parsed back
                                    // case-insensitively; text that names no member throws.
                                    autoDownloadFilterInfo.Photo.FileSizeOptions = (AutoDownloadFilterBySizeOptions)Enum.Parse(typeof(AutoDownloadFilterBySizeOptions), toComplexFolderNode.InnerText, true);
                                }
                            }
                        }
                    }
                }
                // Modal; returns only after the user closes the dialog, and nothing below runs
                // unless the result is OK.
                DownloadFilterOptionsForm eForm = new DownloadFilterOptionsForm(autoDownloadFilterInfo);
                if (eForm.ShowDialog() == DialogResult.OK)
                {
                    if (OnShareFilterUpdated != null)
                    {
                        // The listener receives the dialog's edited filter, not the one the home
                        // page reported.
                        OnShareFilterUpdated(eForm.NewFilterInfo);
                    }
                    mSelectedShareSummary.filter_type = Convert.ToInt32(eForm.NewFilterInfo.Photo.FilterOption).ToString();
                    if (eForm.NewFilterInfo.Photo.FilterOption == AutoDownloadFilterOptions.ByAttribute)
                    {
                        string filterXml = string.Empty;
                        // Elements are written in the fixed order te, t, re, r, fe, fs, fst;
                        // booleans print as True/False and FileSizeOptions as its enum name, which
                        // is what the parser above reads back. Only Tags is encoded.
                        filterXml = String.Format("<f><te>{0}</te><t>{1}</t><re>{2}</re><r>{3}</r><fe>{4}</fe><fs>{5}</fs><fst>{6}</fst></f>",
                            eForm.NewFilterInfo.Photo.TagsEnabled, HttpUtility.HtmlEncode(eForm.NewFilterInfo.Photo.Tags),
                            eForm.NewFilterInfo.Photo.RatingEnabled, eForm.NewFilterInfo.Photo.Rating,
                            eForm.NewFilterInfo.Photo.SizeEnabled, eForm.NewFilterInfo.Photo.Filesize,
                            eForm.NewFilterInfo.Photo.FileSizeOptions);

                        mSelectedShareSummary.filter_text = filterXml;
                        // Pushes the new option and XML back to the home page so it shows what was
                        // saved.
                        mShareHomePageCtrl.UpdateShareFilter(eForm.NewFilterInfo.Photo.FilterOption, filterXml);
                    }
                    else
                    {
                        // Any non-attribute option keeps no filter text, both on the home page and
                        // in the summary.
                        mShareHomePageCtrl.UpdateShareFilter(eForm.NewFilterInfo.Photo.FilterOption, string.Empty);
                        mSelectedShareSummary.filter_text = string.Empty;
                    }
                }
            }
            else
            {
                if (OnShareFilterUpdated != null)
                {
                    // The option came from the home page itself, so it is only forwarded and
                    // recorded, with no dialog and no UpdateShareFilter call.
                    OnShareFilterUpdated(filterInfo);
                }
                // Keeps the summary in step with what was forwarded, so a later DownloadFilter
                // dialog opens with this option.
                mSelectedShareSummary.filter_type = Convert.ToInt32(filterInfo.Photo.FilterOption).ToString();
                if (filterInfo.Photo.FilterOption == AutoDownloadFilterOptions.ByAttribute)
                {
                    string filterXml = string.Empty;
                    filterXml = String.Format("<f><te>{0}</te><t>{1}</t><re>{2}</re><r>{3}</r><fe>{4}</fe><fs>{5}</fs><fst>{6}</fst></f>",
                        filterInfo.Photo.TagsEnabled, HttpUtility.HtmlEncode(filterInfo.Photo.Tags),
                        filterInfo.Photo.RatingEnabled, filterInfo.Photo.Rating,
                        filterInfo.Photo.SizeEnabled, filterInfo.Photo.Filesize,
                        filterInfo.Photo.FileSizeOptions);
                    mSelectedShareSummary.filter_text = filterXml;
                }
                else
                {
                    mSelectedShareSummary.filter_text = string.Empty;
                }
            }
        }

        #endregion

        void mImagePreviewCtrl_AddFileCommentInvoked(GalleryCommentInfo info, long shareId, out int commentId)
        {
            // Assigned first so the out value is -1 when there is no listener or the listener
            // throws.
            commentId = -1;
            try
            {
                if (AddFileCommentInvoked != null)
                {
                    // The listener sets commentId; the value is returned to the preview control
                    // unchanged.
                    AddFileCommentInvoked(info, shareId, out commentId);
                }
                //Update item
                mSelectedGalleryImageItem.ShowCommentImage();
            }
            catch (Exception e)
            {
                DBG.ERROR(e.ToString());
            }
        }

        void mImagePreviewCtrl_AddFileRatingsInvoked(GalleryRatingInfo info, long shareId, out int ratingId)
        {
            // -1 is returned when nothing handles the rating or when the listener throws.
            ratingId = -1;
            try
            {
                if (AddFileRatingsInvoked != null)
                {
                    AddFileRatingsInvoked(info, shareId, out ratingId);
                }
            }
            catch (Exception e)
            {
                DBG.ERROR(e.ToString());
            }
        }

        void mImagePreviewCtrl_AddFileTagsInvoked(GalleryTagInfo info, long shareId, out int tagId)
        {
            // -1 is returned when nothing handles the tag or when the listener throws.
            tagId = -1;
            try
            {
                if (AddFileTagsInvoked != null)
                {
                    AddFileTagsInvoked(info, shareId, out tagId);
                }
            }
            catch (Exception e)
            {
                DBG.ERROR(e.ToString());
            }
        }

        #region Event Handling section

        void mUserHomePageCtrl_ShareJoinRequestInvoked(JoinShareRequestedInfo info)
        {
            try
            {
                // All preparation is skipped when nobody listens, so the gallery is only cleared
                // for a join that will actually be loaded.
                if(ShareJoinRequestInvoked != null)
                {
                    // Counts are zeroed first so the bottom bar does not show the previous share's
                    // totals during the switch.
                    this.bottomHoverCtrlOne1.SetFilesCount(0, 0);
                    ClearGalleryImages();
                    ShowGalleryImagesPanel();
                    // Lets the cleared, front-most gallery paint before the summary is stored and
                    // placeholders begin arriving.
                    Application.DoEvents();
                    this.mSelectedShareSummary = info.ShareSummaryInfo;
                    // total_count is a string; a null converts to 0 and creates nothing, while
                    // non-numeric text throws, is logged, and the join is not forwarded.
                    CreateImagePlaceHolders(Convert.ToInt32(mSelectedShareSummary.total_count));
                    ShareJoinRequestInvoked(info);
                }
            }
            catch (Exception e)
            {
                DBG.ERROR(e.ToString());
            }
        }

        public void CreateImagePlaceHolders(int count)
        {
            // Zero or negative counts start no thread and leave the gallery empty.
            if(count > 0)
            {
                ParameterizedThreadStart downloadthumbnails_threadStart = new ParameterizedThreadStart(DoDownloadThumbnailImages);
                // This thread is not stored in populateThread, so KillPreviousPopulateThread does
                // not abort it.
                Thread downloadThumbnailsThread = new Thread(downloadthumbnails_threadStart);
                // The count is boxed because ParameterizedThreadStart takes a single object;
                // DoDownloadThumbnailImages unboxes it with Convert.ToInt32.
                downloadThumbnailsThread.Start((object)count);
            }
        }

        public void CreateImagePlaceHolders(List<FileDigest> filesDigestList)
        {
            // A null or empty digest list does nothing; the caller decides on the count-based
            // fallback instead.
            if (filesDigestList != null && filesDigestList.Count > 0)
            {
                ParameterizedThreadStart populateImages_threadStart = new ParameterizedThreadStart(DoPopulateThumbnailImages);
                Thread populateImagesThread = new Thread(populateImages_threadStart);
                // The list itself, not a copy, is handed to the worker, which builds one named
                // placeholder per entry.
                populateImagesThread.Start((object)filesDigestList);
            }
        }

        void mShareHomePageCtrl_ShareJoinRequestInvoked(JoinShareRequestedInfo info)
        {
            try
            {
                if (ShareJoinRequestInvoked != null)
                {
                    // Same preparation as the user-home join, except that file names are fetched
                    // before placeholders are made.
                    this.bottomHoverCtrlOne1.SetFilesCount(0, 0);
                    ClearGalleryImages();
                    ShowGalleryImagesPanel();
                    Application.DoEvents();
                    this.mSelectedShareSummary = info.ShareSummaryInfo;
                    string digest = string.Empty;
                    // The digest request runs on the UI thread and blocks it until it answers or
                    // times out; the using block disposes the client afterwards.
                    using (WebClientManager wcm = new WebClientManager())
                    {
                        wcm.IsTimoutIncreased = true;
                        wcm.SetInitialTimeout(60000); //Set 1 minute timeout
                        // Uses the stored summary's user_name and share_name; the result is the
                        // raw response text parsed below.
                        digest= wcm.DoGetShareDigest(mSelectedShareSummary.user_name, mSelectedShareSummary.share_name, 0, 3);
                    }
                    if(!String.IsNullOrEmpty(digest))
                    {
                        // An empty response, or one whose status is not valid, falls back to
                        // nameless placeholders based on total_count.
                        ResponseParser responsePasrser = new ResponseParser(digest);
                        if (responsePasrser != null && responsePasrser.isValidStatus())
                        {
                            List<FileDigest> fDigestList = responsePasrser.getFileDigest(true);
                            // A valid digest gives placeholders already named by the hashed unique
                            // file name, so later progress and new-file updates can find them by
                            // name.
                            CreateImagePlaceHolders(fDigestList);
                        }
                        else
                        {
                            CreateImagePlaceHolders(Convert.ToInt32(mSelectedShareSummary.total_count));
                        }
                    }
                    else
                    {
                        CreateImagePlaceHolders(Convert.ToInt32(mSelectedShareSummary.total_count));                        
                    }
                    // Raised on every path through the block above, after placeholder creation has
                    // been started on a worker thread.
                    ShareJoinRequestInvoked(info);
                }
            }
            catch (Exception e)
            {
                DBG.ERROR(e.ToString());
            }
        }

        private void DoDownloadThumbnailImages(object count)
        {
            if (count != null)
            {
                // The boxed count from CreateImagePlaceHolders; the method runs on a worker
                // thread, so every panel and bar change goes through Invoke.
                int totalcount = Convert.ToInt32(count);
                if (this.InvokeRequired)
                {
                    this.Invoke(new MethodInvoker(delegate
                    {
                        // Tells the bottom bar the expected total before any placeholder exists.
                        this.bottomHoverCtrlOne1.UpdateFilesCount(totalcount);
                    }));
                }
                else
                {
                    this.bottomHoverCtrlOne1.UpdateFilesCount(totalcount);
                }
                // Creates one anonymous placeholder per expected file, e.g. a count of 3 adds
                // three items named with fresh GUIDs.
                for (int i = 0; i < totalcount; i++)
                {
                    MethodInvoker colExecutor = null;
                    {
                        GalleryImageItemEx img = new GalleryImageItemEx(this, string.Empty, string.Empty, string.Empty,false);
                        // A GUID name keeps placeholders from colliding with the hashed names that
                        // lookups by unique name use.
                        img.Name = Guid.NewGuid().ToString();
                        // Position before adding, so with an empty panel the placeholders get 0,
                        // 1, 2 in order.
                        img.Tag = this.mShareGalleryPanel.Controls.Count;
                        // Subscribing here is what lets the slider resize the placeholder later
                        // and RemoveImages detach it on clear.
                        this.OnResizeImage += new ResizeHandler(img.OnResizeImage);
                        this.OnClearImage += new ClearImageHandler(img.OnClearImage);
                        // "loading" marks an unfilled placeholder: PopulateImage fills the first
                        // such item, and SendGalleryCleanupNotification removes the ones left
                        // over.
                        img.TagEx = "loading";
                        DBG.INFO("Loading Image : " + img.Name);
                        img.GalleryImageItemClicked += new GalleryImageItemClickHandlerEx(img_GalleryImageItemClicked);
                        img.GalleryImageItemDoubleClicked += new GalleryImageItemDoubleClickHandlerEx(img_GalleryImageItemDoubleClicked);
                        img.GalleryOptionsClicked += new GalleryActionHandler(Control_GalleryOptionsClicked);
                        if (this.InvokeRequired)
                        {
                            // colExecutor is declared null inside the loop body, so each pass
                            // builds a new delegate that captures that pass's img.
                            if (colExecutor == null)
                            {
                                colExecutor=new MethodInvoker(delegate
                                {
                                    this.mShareGalleryPanel.Controls.Add(img);                                    
                                });
                            }
                            // Invoke blocks this worker until the UI thread has added the item, so
                            // items arrive in loop order.
                            this.Invoke(colExecutor);
                        }
                        else
                        {
                            this.mShareGalleryPanel.Controls.Add(img);                            
                        }
                    }
                    Application.DoEvents();
                }
            }
        }

        private void DoPopulateThumbnailImages(object fileDigest)
        {
            if (fileDigest != null)
            {
                // The cast expects the List<FileDigest> boxed by CreateImagePlaceHolders; any
                // other type throws on this thread and is not caught.
                List<FileDigest> fDigestList = (List<FileDigest>)fileDigest;
                if (fDigestList != null && fDigestList.Count > 0)
                {
                    {
                        int totalcount = fDigestList.Count;
                        if (this.InvokeRequired)
                        {
                            this.Invoke(new MethodInvoker(delegate
                            {
                                // Shows the expected total, the digest count, before the named
                                // items are added.
                                this.bottomHoverCtrlOne1.UpdateFilesCount(totalcount);
                            }));
                        }
                        else
                        {
                            this.bottomHoverCtrlOne1.UpdateFilesCount(totalcount);
                        }
                    }
                    // Read once on the worker; the join handler stores the summary before starting
                    // this thread.
                    string share_name = mSelectedShareSummary.share_name;
                    string user_name = mSelectedShareSummary.user_name;
                    string uniqueFileName;
                    foreach (FileDigest digest in fDigestList)
                    {
                        MethodInvoker rowExecutor = null;
                        {
                            // Unique name recipe: user_name + share_name + URL-decoded, lowercased
                            // file name, then hashed and lowercased. E.g. user "ann", share
                            // "trip", file ".../Beach%20One.JPG" gives "anntripbeach one.jpg"
                            // before hashing; ShowShareNewItemsStatus repeats the same recipe.
                            uniqueFileName = user_name + share_name + HttpUtility.UrlDecode(System.IO.Path.GetFileName(digest.file_name)).ToLower();
                            uniqueFileName = Encryptor.HashFromString(uniqueFileName).ToLower();
                            GalleryFileInfo gfi = new GalleryFileInfo();
                            gfi.UniqueFileName = uniqueFileName;
                            // Keeps the digest's file_name as given; FileExtension below is taken
                            // from it too, with its leading dot, e.g. ".jpg".
                            gfi.FileLocalPath = digest.file_name;
                            gfi.ShareOwnerName = user_name;
                            gfi.ShareName = share_name;
                            // The author recorded is the signed-in user from ConfigManager, not
                            // the share owner.
                            gfi.Author = ConfigManager.Instance.UserName;
                            gfi.FileExtension = new FileInfo(digest.file_name).Extension;
                            GalleryImageItemEx img = new GalleryImageItemEx(this, digest.pathcode,string.Empty,string.Empty,false);
                            // Naming the control by its unique name lets Controls.ContainsKey and
                            // the string indexer find it in the progress and new-status methods.
                            img.Name = uniqueFileName;
                            img.Tag = this.mShareGalleryPanel.Controls.Count;
                            img.GalleryFileInfo = gfi;
                            this.OnResizeImage += new ResizeHandler(img.OnResizeImage);
                            this.OnClearImage += new ClearImageHandler(img.OnClearImage);
                            // Still marked "loading" even though it has a name, so PopulateImage
                            // can fill it and cleanup can remove it if never filled.
                            img.TagEx = "loading";
                            DBG.INFO("Loading Image : " + img.Name);
                            img.GalleryImageItemClicked += new GalleryImageItemClickHandlerEx(img_GalleryImageItemClicked);
                            img.GalleryImageItemDoubleClicked += new GalleryImageItemDoubleClickHandlerEx(img_GalleryImageItemDoubleClicked);
                            img.GalleryOptionsClicked += new GalleryActionHandler(Control_GalleryOptionsClicked);
                            if (this.InvokeRequired)
                            {
                                if (rowExecutor == null)
                                {
                                    rowExecutor = new MethodInvoker(delegate
                                    {
                                        this.mShareGalleryPanel.Controls.Add(img);
                                    });
                                }
                                // Blocks until the UI thread has added this item, keeping panel
                                // order equal to digest order.
                                this.Invoke(rowExecutor);
                            }
                            else
                            {
                                this.mShareGalleryPanel.Controls.Add(img);
                            }
                        }
                        Application.DoEvents();
                    }
                }
                else
                {
                    if (this.InvokeRequired)
                    {
                        this.Invoke(new MethodInvoker(delegate
                        {
                            // An empty list after the cast resets the bottom bar count to 0.
                            this.bottomHoverCtrlOne1.UpdateFilesCount(0);
                        }));
                    }
                    else
                    {
                        this.bottomHoverCtrlOne1.UpdateFilesCount(0);
                    }
                }
            }
        }

        #endregion

        #region Main events definition
        
        /// <summary>
        /// Returns the next image control from the gallery as the selected image control
        /// </summary>
        /// <returns></returns>
        public GalleryImageItemEx GetNextThumbnailControl()
        {
            // Returns null when nothing is selected; otherwise moves the selection forward and
            // wraps, e.g. with 5 items and index 4 selected, index 5 is out of range so item 0 is
            // chosen.
            GalleryImageItemEx galleryImageItem = null;
            if (mSelectedGalleryImageItem != null)
            {
                try
                {
                    // Throws when the selected item is no longer in the panel; the catch logs it
                    // and null is returned.
                    int index = this.mShareGalleryPanel.Controls.GetChildIndex(mSelectedGalleryImageItem);
                    index++;
                    if (index < mShareGalleryPanel.Controls.Count)
                    {
                        // A child that is not a GalleryImageItemEx, such as the empty-gallery
                        // picture, makes this cast throw, which is logged and leaves the result
                        // null.
                        galleryImageItem = (GalleryImageItemEx)mShareGalleryPanel.Controls[index];
                        if (galleryImageItem != null)
                        {
                            mSelectedGalleryImageItem = galleryImageItem;
                            mSelectedGalleryImageItem.Select();
                        }
                    }
                    else
                    {
                        index = 0;
                        galleryImageItem = (GalleryImageItemEx)mShareGalleryPanel.Controls[index];
                        if (galleryImageItem != null)
                        {
                            mSelectedGalleryImageItem = galleryImageItem;
                            mSelectedGalleryImageItem.Select();
                        }
                    }
                }
                catch (Exception e)
                {
                    DBG.ERROR("MaingalleryControlEx::GetNextThumbnail " + e.Message + " " +e.StackTrace);
                }
            }
            return galleryImageItem;
        }

        /// <summary>
        /// Returns the previous image control from the gallery as the selected image control
        /// </summary>
        /// <returns></returns>
        public GalleryImageItemEx GetPreviousThumbnailControl()
        {
            // Mirror of GetNextThumbnailControl: moving back from index 0 gives -1, so the last
            // item, Count - 1, is selected instead.
            GalleryImageItemEx galleryImageItem = null;
            if (mSelectedGalleryImageItem != null)
            {
                try
                {
                    int index = this.mShareGalleryPanel.Controls.GetChildIndex(mSelectedGalleryImageItem);
                    // A selected item not found in the panel throws in GetChildIndex above; the
                    // catch below returns null.
                    index--;
                    if (index >= 0)
                    {
                        galleryImageItem = (GalleryImageItemEx)mShareGalleryPanel.Controls[index];
                        if (galleryImageItem != null)
                        {
                            mSelectedGalleryImageItem = galleryImageItem;
                            mSelectedGalleryImageItem.Select();
                        }
                    }
                    else
                    {
                        index = mShareGalleryPanel.Controls.Count - 1;
                        galleryImageItem = (GalleryImageItemEx)mShareGalleryPanel.Controls[index];
                        if (galleryImageItem != null)
                        {
                            mSelectedGalleryImageItem = galleryImageItem;
                            mSelectedGalleryImageItem.Select();
                        }
                    }
                }
                catch (Exception e)
                {
                    DBG.ERROR("MaingalleryControlEx::GetNextThumbnail " + e.Message + " " + e.StackTrace);
                }
            }
            return galleryImageItem;
        }

        void topHoverCtrlOne1_GallerySearchClicked(string searchText, GallerySearchOptions option)
        {
            // Forwarded as is; the search itself is done by the listener, which later calls a
            // populate overload.
            if (OnGallerySearchClicked != null)
            {
                OnGallerySearchClicked.Invoke(searchText, option);
            }
        }

        /// <summary>
        /// Handle the first item in the gallery as the selected image control
        /// </summary>
        public void SelectFirstItem()
        {
            // Requires the first child to be a GalleryImageItemEx; the cast is not guarded here.
            if (this.mShareGalleryPanel.Controls.Count > 0)
            {
                mSelectedGalleryImageItem = (GalleryImageItemEx)this.mShareGalleryPanel.Controls[0];
                // Select gives the item focus; the toolbar state set in
                // img_GalleryImageItemClicked is not touched by this call.
                mSelectedGalleryImageItem.Select();
            }
        }

        void Control_GalleryOptionsClicked(GalleryActionOptions option)
        {
            // Single dispatcher for options from the preview control, the top hover bar and every
            // thumbnail. Options handled here never reach OnGalleryActionClicked; the rest are
            // forwarded. Exceptions, e.g. from a null selected item, are logged rather than
            // thrown.
            try
            {
                if (option == GalleryActionOptions.EditMembers)
                {
                    // The invitees page is brought forward first so the add form opens over the
                    // recipient list it will change.
                    this.ShowShareInviteesPanel();

                    this.mInviteesListCtrl.OpenAddInviteesForm();
                }
                //Show Comments
                else if (option == GalleryActionOptions.ShowComment)
                {
                    // Shares the comment path, which opens the preview for the selected item and
                    // clears its new flag.
                    topHoverCtrlOne1_CommentImageClicked();
                }
                else if (option == GalleryActionOptions.FileViewStatus)
                {
                    //Clear local new file status, if seen
                    if (mSelectedGalleryImageItem.GalleryFileInfo.IsNew == 1)
                    {
                        // The flag is cleared locally before the listener is told, so the preview
                        // or gallery stays marked seen even without a listener.
                        mSelectedGalleryImageItem.GalleryFileInfo.IsNew = 0;
                        if (OnSetGalleryFileStatus != null)
                        {
                            OnSetGalleryFileStatus(this.mSelectedGalleryImageItem.GalleryFileInfo);
                        }
                    }
                }
                //Back to gallery
                else if (option == GalleryActionOptions.ShowGallery)
                {
                    // Also closes the preview, since ShowGalleryImagesPanel starts with
                    // ClearGalleryImagesPreview.
                    this.ShowGalleryImagesPanel();
                }
                //Preview image
                else if (option == GalleryActionOptions.ShowPreview)
                {
                    //Clear local new file status, if seen
                    if (mSelectedGalleryImageItem.GalleryFileInfo.IsNew == 1)
                    {
                        mSelectedGalleryImageItem.GalleryFileInfo.IsNew = 0;
                        if (OnSetGalleryFileStatus != null)
                        {
                            OnSetGalleryFileStatus(this.mSelectedGalleryImageItem.GalleryFileInfo);
                        }
                    }
                    // Opened after the new flag is cleared, so the preview shows the file as seen.
                    this.ShowGalleryImagePreview(this.mSelectedGalleryImageItem);
                }
                //Play the slide show
                else if (option == GalleryActionOptions.PlaySlide)
                {
                    // An empty gallery shows a tooltip; a non-empty gallery with nothing selected
                    // does nothing at all.
                    if (mShareGalleryPanel.Controls.Count > 0)
                    {
                        if (mSelectedGalleryImageItem != null)
                        {
                            mImagePreviewForm = new ImagePreviewForm(this);
                            mImagePreviewForm.GalleryImageItemExObject = mSelectedGalleryImageItem;
                            mImagePreviewForm.ImageFileName = mSelectedGalleryImageItem.GetImageName();
                            mImagePreviewForm.GalleryFileInfoObj = mSelectedGalleryImageItem.GetGalleryFileInfo();
                            mImagePreviewForm.StartSlideShow = true;
                            // Modal: blocks until the slide show closes. Forms shown with
                            // ShowDialog are not disposed on close, hence the explicit Dispose
                            // after it.
                            mImagePreviewForm.ShowDialog(this);
                            mImagePreviewForm.Dispose();
                        }
                    }
                    else
                    {
                        topHoverCtrlOne1.ShowMessageToolTipForPlayButton("Gallery is empty...");
                    }
                }

                else if (option == GalleryActionOptions.OpenShell)
                {
                    string shellPath = mSelectedGalleryImageItem.ImageDownloadPath;
                    // Nothing happens unless the downloaded file exists and its folder exists.
                    if (System.IO.File.Exists(shellPath))
                    {
                        string folderPath = System.IO.Path.GetDirectoryName(shellPath);
                        if (Directory.Exists(folderPath))
                        {
                            // The /select switch makes Explorer open the folder with the file
                            // highlighted; quoting the path keeps spaces in it; the last argument
                            // 1 is the normal-window show command.
                            Shell32.ShellExecuteA(0, "open", "explorer.exe", "/select,\"" + shellPath + "\"", folderPath, 1);
                        }
                    }
                }
                //Opens Download Filter dialog
                else if (option == GalleryActionOptions.DownloadFilter)
                {
                    // Same parse as the home-page filter handler, but the stored filter type is
                    // used as is rather than forced to ByAttribute.
                    AutoDownloadFileFilterInfo autoDownloadFilterInfo = new AutoDownloadFileFilterInfo();
                    autoDownloadFilterInfo.Photo.ShareName = mSelectedShareSummary.share_name;
                    autoDownloadFilterInfo.Photo.ShareOwner = mSelectedShareSummary.user_name;
                    // A null filter_type converts to 0; non-numeric text throws and is logged by
                    // the outer catch.
                    autoDownloadFilterInfo.Photo.FilterOption = (AutoDownloadFilterOptions)Convert.ToInt32(mSelectedShareSummary.filter_type);
                    if (autoDownloadFilterInfo.Photo.FilterOption == AutoDownloadFilterOptions.ByAttribute)
                    {
                        string filterText = mSelectedShareSummary.filter_text;
                        if (!string.IsNullOrEmpty(filterText))
                        {
                            XmlDocument xDoc = new XmlDocument();
                            xDoc.LoadXml(filterText);
                            XmlNodeList toComplexFolderNodes = xDoc.SelectNodes("//f/*");
                            foreach (XmlNode toComplexFolderNode in toComplexFolderNodes)
                            {
                                if (!string.IsNullOrEmpty(toComplexFolderNode.Name))
                                {
                                    if (toComplexFolderNode.Name == "te")
                                    {
                                        autoDownloadFilterInfo.Photo.TagsEnabled = Convert.ToBoolean(toComplexFolderNode.InnerText);
                                    }

                                    if (toComplexFolderNode.Name == "t")
                                    {
                                        autoDownloadFilterInfo.Photo.Tags = toComplexFolderNode.InnerText;
                                    }

                                    if (toComplexFolderNode.Name == "re")
                                    {
                                        autoDownloadFilterInfo.Photo.RatingEnabled = Convert.ToBoolean(toComplexFolderNode.InnerText);
                                    }
                                    else if (toComplexFolderNode.Name == "r")
                                    {
                                        autoDownloadFilterInfo.Photo.Rating = toComplexFolderNode.InnerText;
                                    }

                                    if (toComplexFolderNode.Name == "fe")
                                    {
                                        autoDownloadFilterInfo.Photo.SizeEnabled = Convert.ToBoolean(toComplexFolderNode.InnerText);
                                    }
                                    else if (toComplexFolderNode.Name == "fs")
                                    {
                                        autoDownloadFilterInfo.Photo.Filesize = toComplexFolderNode.InnerText;
                                    }
                                    else if (toComplexFolderNode.Name == "fst")
                                    {
                                        autoDownloadFilterInfo.Photo.FileSizeOptions = (AutoDownloadFilterBySizeOptions)Enum.Parse(typeof(AutoDownloadFilterBySizeOptions), toComplexFolderNode.InnerText, true);
                                    }
                                }
                            }
                        }
                    }
                    DownloadFilterOptionsForm eForm = new DownloadFilterOptionsForm(autoDownloadFilterInfo);
                    if (eForm.ShowDialog() == DialogResult.OK)
                    {
                        // Unlike the home-page handler, only a modified filter is raised and
                        // stored; an unchanged OK does nothing, and the home page's display is not
                        // updated here.
                        if (eForm.IsModified)
                        {
                            if (OnShareFilterUpdated != null)
                            {
                                OnShareFilterUpdated(eForm.NewFilterInfo);
                            }
                            mSelectedShareSummary.filter_type = Convert.ToInt32(eForm.NewFilterInfo.Photo.FilterOption).ToString();
                            if (eForm.NewFilterInfo.Photo.FilterOption == AutoDownloadFilterOptions.ByAttribute)
                            {
                                string filterXml = string.Empty;
                                filterXml = String.Format("<f><te>{0}</te><t>{1}</t><re>{2}</re><r>{3}</r><fe>{4}</fe><fs>{5}</fs><fst>{6}</fst></f>",
                                    eForm.NewFilterInfo.Photo.TagsEnabled, HttpUtility.HtmlEncode(eForm.NewFilterInfo.Photo.Tags),
                                    eForm.NewFilterInfo.Photo.RatingEnabled, eForm.NewFilterInfo.Photo.Rating,
                                    eForm.NewFilterInfo.Photo.SizeEnabled, eForm.NewFilterInfo.Photo.Filesize,
                                    eForm.NewFilterInfo.Photo.FileSizeOptions);

                                mSelectedShareSummary.filter_text = filterXml;
                            }
                            else
                            {
                                // Non-attribute options clear the stored XML so the next dialog
                                // does not parse stale attributes.
                                mSelectedShareSummary.filter_text = string.Empty;
                            }
                        }
                    }
                }
                //Downloads selected file
                else if (option == GalleryActionOptions.DownloadFile)
                {
                    GalleryFileInfo selectedFile = mSelectedGalleryImageItem.GetGalleryFileInfo();
                    if (selectedFile != null)
                    {
                        // Only thumbnails request a full download; a file already downloaded in
                        // full, IsThumbnail 0, ignores the option.
                        if (selectedFile.IsThumbnail == 1)
                        {
                            if (OnDownloadFullImageRequest != null)
                            {
                                OnDownloadFullImageRequest(selectedFile);
                                // Cleared right after the request so repeated clicks do not ask
                                // for the same file again; without a listener the flag stays 1.
                                selectedFile.IsThumbnail = 0;
                            }
                        }
                    }
                }
                else if (option == GalleryActionOptions.DeleteFile)
                {
                    GalleryFileInfo selectedFile = mSelectedGalleryImageItem.GetGalleryFileInfo();
                    // Reads FileName before the null check on the next line, so a null file info
                    // throws here and is logged.
                    string messageTitle = string.Format("Are you sure you want to delete the file '{0}'?",selectedFile.FileName);
                    string messageInfo = string.Empty;
                    // UserId 0 selects the text saying the file disappears online as well; any
                    // other value says it stays online.
                    if (selectedFile != null && selectedFile.UserId==0)
                    {
                        messageInfo="The file will be permanently deleted and will not be available online for you or other users to access.";
                    }
                    else
                    {
                        messageInfo = "The file will be permanently deleted from your system. It will still be available online for you and others to access.";
                    }
                    // Custom message box sized 480x200; only a Yes answer continues.
                    DialogResult result = MessageBoxEx.ShowDialog(this, string.Empty, messageTitle,
                                    messageInfo,
                                    MessageBoxDefaultButton.Button3, MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                                    new Size(480, 200));
                    if (result == DialogResult.Yes)
                    {
                        if (OnDeleteFileItem != null && selectedFile != null)
                        {
                            // The listener performs the delete; this control does not remove the
                            // thumbnail itself.
                            OnDeleteFileItem(selectedFile);
                        }
                    }
                }
                else
                {
                    if (OnGalleryActionClicked != null)
                    {
                        // Options such as share-level actions are left entirely to the listener.
                        OnGalleryActionClicked(option);
                    }
                }
            }
            catch (Exception exc)
            {
                DBG.ERROR(exc.ToString());
            }
        }
        
        /// <summary>
        /// Get Selected Share Name
        /// </summary>
        /// <returns></returns>
        public string GetSelectedShareName()
        {
            string shareName = string.Empty;
            if (mSelectedShareSummary != null)
            {
                // Returns an empty string rather than null when no share is selected.
                shareName = mSelectedShareSummary.share_name;
            }
            return shareName;
        }

        /// <summary>
        /// Get Selected Share Owner
        /// </summary>
        /// <returns></returns>
        public string GetSelectedShareOwner()
        {
            string shareOwner = string.Empty;
            if (mSelectedShareSummary != null)
            {
                // Returns the summary's user_name field, the same field the join and filter code
                // treat as the owner.
                shareOwner = mSelectedShareSummary.user_name;
            }
            return shareOwner;
        }

        void topHoverCtrlOne1_CommentImageClicked()
        {
            try
            {
                // Same steps as the ShowPreview option, but a missing selection is ignored instead
                // of throwing.
                if (mSelectedGalleryImageItem != null)
                {
                    //Clear local new file status, if seen
                    if (mSelectedGalleryImageItem.GalleryFileInfo.IsNew == 1)
                    {
                        mSelectedGalleryImageItem.GalleryFileInfo.IsNew = 0;
                        if (OnSetGalleryFileStatus != null)
                        {
                            OnSetGalleryFileStatus(this.mSelectedGalleryImageItem.GalleryFileInfo);
                        }
                    }
                    this.ShowGalleryImagePreview(this.mSelectedGalleryImageItem);
                }
            }
            catch (Exception exc)
            {
                DBG.ERROR(exc.ToString());
            }
        }
        
        /// <summary>
        /// Used for displaying the download progress status for the image displayed by provided unique image name.
        /// </summary>
        /// <param name="processInfo"></param>
        public void SetDownloadProgressStatus(DownloadProgressInfo processInfo)
        {
            if (this.InvokeRequired)
            {
                // Invoke blocks the calling thread until the UI thread has applied the update.
                this.Invoke(new MethodInvoker(delegate
                {
                    // Thumbnails are found by control Name, the hashed unique name; progress is
                    // reported against a maximum of 100.
                    if (this.mShareGalleryPanel.Controls.Count > 0 && this.mShareGalleryPanel.Controls.ContainsKey(processInfo.UniqueName))
                    {
                        ((GalleryImageItemEx)this.mShareGalleryPanel.Controls[processInfo.UniqueName]).UpdateProgressBarStatus(processInfo.FileName, processInfo.CurrneProgress, 100);
                    }
                    // The preview is also updated when it is visible and showing the same item;
                    // this reads mSelectedGalleryImageItem without a null check.
                    if (this.mImagePreviewCtrl != null && this.mImagePreviewCtrl.Visible && this.mSelectedGalleryImageItem.Name == processInfo.UniqueName)
                    {
                        this.mImagePreviewCtrl.UpdateProgressBarStatus(this.mSelectedGalleryImageItem.GalleryFileInfo.UniqueFileName, processInfo.FileName, processInfo.CurrneProgress, 100);
                    }
                }));
            }
            else
            {
                // Same two updates when already on the UI thread.
                if (this.mShareGalleryPanel.Controls.Count > 0 && this.mShareGalleryPanel.Controls.ContainsKey(processInfo.UniqueName))
                {
                    ((GalleryImageItemEx)this.mShareGalleryPanel.Controls[processInfo.UniqueName]).UpdateProgressBarStatus(processInfo.FileName, processInfo.CurrneProgress, 100);
                }
                if (this.mImagePreviewCtrl != null && this.mImagePreviewCtrl.Visible && this.mSelectedGalleryImageItem.Name == processInfo.UniqueName)
                {
                    this.mImagePreviewCtrl.UpdateProgressBarStatus(this.mSelectedGalleryImageItem.GalleryFileInfo.UniqueFileName, processInfo.FileName, processInfo.CurrneProgress, 100);
                }
            }
        }

        /// <summary>
        /// Set Upload progress for selected image
        /// </summary>
        /// <param name="ownerName"></param>
        /// <param name="shareName"></param>
        /// <param name="fileName"></param>
        /// <param name="unique_name"></param>
        /// <param name="progress"></param>
        public void SetUploadProgressStatus(string ownerName,string shareName, string fileName,string unique_name, int progress)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(delegate
                {
                    // Same lookup as download progress, keyed by unique_name; ownerName and
                    // shareName play no part in it.
                    if (this.mShareGalleryPanel.Controls.Count > 0 && this.mShareGalleryPanel.Controls.ContainsKey(unique_name))
                    {                        
                        ((GalleryImageItemEx)this.mShareGalleryPanel.Controls[unique_name]).UpdateProgressBarStatus(fileName, progress, 100);
                    }
                    if (this.mImagePreviewCtrl != null && this.mImagePreviewCtrl.Visible && this.mSelectedGalleryImageItem.Name == unique_name)
                    {
                        // The preview is updated with the selected item's own UniqueFileName,
                        // which is expected to equal unique_name here.
                        this.mImagePreviewCtrl.UpdateProgressBarStatus(this.mSelectedGalleryImageItem.GalleryFileInfo.UniqueFileName, fileName, progress, 100);
                    }
                }));
            }
            else
            {
                if (this.mShareGalleryPanel.Controls.Count > 0 && this.mShareGalleryPanel.Controls.ContainsKey(unique_name))
                {
                    ((GalleryImageItemEx)this.mShareGalleryPanel.Controls[unique_name]).UpdateProgressBarStatus(fileName, progress, 100);
                }
                if (this.mImagePreviewCtrl != null && this.mImagePreviewCtrl.Visible && this.mSelectedGalleryImageItem.Name == unique_name)
                {
                    this.mImagePreviewCtrl.UpdateProgressBarStatus(this.mSelectedGalleryImageItem.GalleryFileInfo.UniqueFileName, fileName, progress, 100);
                }
            }
        }

        /// <summary>
        /// Used for displaying the "NEW" image and "NEW FILE" menu option for the image displayed by provided unique image name.
        /// </summary>
        /// <param name="task"></param>
        /// <param name="shareOwner"></param>
        /// <param name="shareName"></param>
        /// <param name="fileName"></param>        
        public void ShowShareNewItemsStatus(string task,string shareOwner, string shareName, string fileName)
        {
            // An empty file name does nothing.
            if (!string.IsNullOrEmpty(fileName))
            {
                // Rebuilds the same hashed name as DoPopulateThumbnailImages, e.g. owner "ann",
                // share "trip", file "Beach%20One.JPG" hashes "anntripbeach one.jpg".
                string unique_image_name = shareOwner + shareName + HttpUtility.UrlDecode(System.IO.Path.GetFileName(fileName)).ToLower();
                unique_image_name = Encryptor.HashFromString(unique_image_name).ToLower();
                if (this.InvokeRequired)
                {
                    this.Invoke(new MethodInvoker(delegate
                    {
                        // Only an item already in the panel under that name gets the new-file
                        // marker; otherwise the call has no visible effect.
                        if (this.mShareGalleryPanel.Controls.Count > 0 && this.mShareGalleryPanel.Controls.ContainsKey(unique_image_name))
                        {
                            ((GalleryImageItemEx)this.mShareGalleryPanel.Controls[unique_image_name]).ShowNewFileStatus(true);
                            
                        }
                    }));
                    // The Invoke path returns here, so the toolbar calls below run only when
                    // called on the UI thread.
                    return;
                }
                else
                {
                    if (this.mShareGalleryPanel.Controls.Count > 0 && this.mShareGalleryPanel.Controls.ContainsKey(unique_image_name))
                    {
                        ((GalleryImageItemEx)this.mShareGalleryPanel.Controls[unique_image_name]).ShowNewFileStatus(true);

                    }
                }
                // Passes true to DisableDownloadImage and false to DisableShowFolderImage after
                // marking the new file.
                this.topHoverCtrlOne1.DisableDownloadImage(true);
                this.topHoverCtrlOne1.DisableShowFolderImage(false);
            }
        }

        /// <summary>
        /// Used for showing or hiding the progress bar for the image displayed by provided unique image name.
        /// </summary>
        /// <param name="unique_name"></param>
        /// <param name="bShow"></param>
        public void ShowProgressBar(string unique_name, bool bShow)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(delegate
                {
                    // Same Name-based lookup as the progress methods; bShow toggles the
                    // thumbnail's bar.
                    if (this.mShareGalleryPanel.Controls.Count > 0 && this.mShareGalleryPanel.Controls.ContainsKey(unique_name))
                    {
                        ((GalleryImageItemEx)this.mShareGalleryPanel.Controls[unique_name]).ShowProgressBar(bShow);
                    }
                    if (this.mImagePreviewCtrl != null && this.mImagePreviewCtrl.Visible && this.mSelectedGalleryImageItem.Name == unique_name)
                    {
                        this.mImagePreviewCtrl.ShowProgressBar(bShow);
                    }
                    // Hiding the bar passes true to DisableDownloadImage and false to
                    // DisableShowFolderImage; showing it leaves the toolbar as it is.
                    if (bShow == false)
                    {
                        this.topHoverCtrlOne1.DisableDownloadImage(true);
                        this.topHoverCtrlOne1.DisableShowFolderImage(false);
                    }
                }));
            }
            else
            {
                if (this.mShareGalleryPanel.Controls.Count > 0 && this.mShareGalleryPanel.Controls.ContainsKey(unique_name))
                {
                    ((GalleryImageItemEx)this.mShareGalleryPanel.Controls[unique_name]).ShowProgressBar(bShow);
                }
                if (this.mImagePreviewCtrl != null && this.mImagePreviewCtrl.Visible && this.mSelectedGalleryImageItem.Name == unique_name)
                {
                    this.mImagePreviewCtrl.ShowProgressBar(bShow);
                }
                if (bShow == false)
                {
                    this.topHoverCtrlOne1.DisableDownloadImage(true);
                    this.topHoverCtrlOne1.DisableShowFolderImage(false);
                }
            }
        }

        public void ClearGalleryImages()
        {
            try
            {
                // Touches controls directly, so callers on other threads must go through Invoke,
                // as PopulateImages does.
                this.bottomHoverCtrlOne1.SetFilesCount(0, 0);
                this.mMiddleBasePanel.SuspendLayout();
                // Handlers are detached before the controls are dropped, so removed items no
                // longer get resize or clear calls through this control's events.
                RemoveImages();
                // Clear removes the items from the panel but does not dispose them.
                this.mShareGalleryPanel.Controls.Clear();
                mImageFilesInfoList.Clear();
                this.mImageFilesPathList.Clear();
                this.mImageCachedFilesPathList.Clear();
                // Restarts the position counter so the next populate tags items from 0.
                this.mPosition = 0;
                this.mMiddleBasePanel.ResumeLayout();
                // The slider returns to position 1 for the new content.
                this.bottomHoverCtrlOne1.SetSliderPosition(1);
                topHoverCtrlOne1.DisableShowFolderImage(true);
                // Both toolbar buttons get true until a thumbnail click decides their state.
                topHoverCtrlOne1.DisableDownloadImage(true);
            }
            catch (Exception e)
            {
                DBG.ERROR(e.ToString());
            }            
        }

        /// <summary>
        /// The one worker started by the GalleryFileInfo overloads of PopulateGalleryImages, kept
        /// so the next populate can abort it.
        /// </summary>
        Thread populateThread;

        public void KillPreviousPopulateThread()
        {
            Cursor.Current = Cursors.WaitCursor;
            if (populateThread != null)
            {
                // The abort arrives as an exception inside PopulateImages, whose catch logs it;
                // the placeholder threads are not aborted here.
                populateThread.Abort();
            }
            // Runs on the calling thread; the wait cursor covers the abort and clear.
            this.ClearGalleryImages();
            Cursor.Current = Cursors.Default;
        }

        public void DisplayAddFilesImage()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(delegate()
                {
                    // Only the share's owner sees the add-files picture; other users get nothing.
                    if (this.mSelectedShareListInfo.OwnerName == ConfigManager.Instance.UserName)
                    {
                        PictureBox noFilesImage = new PictureBox();
                        // This name is how PopulateImage and FilterValidFiles find and remove the
                        // picture before treating every panel child as a GalleryImageItemEx.
                        noFilesImage.Name = "EmptyGalleryImage";
                        noFilesImage.Image = Resource.no_files;
                        noFilesImage.SizeMode = PictureBoxSizeMode.AutoSize;
                        this.mShareGalleryPanel.Controls.Add(noFilesImage);
                    }
                }));
            }
            else
            {
                // Same as above for callers already on the UI thread.
                if (this.mSelectedShareListInfo.OwnerName == ConfigManager.Instance.UserName)
                {
                    PictureBox noFilesImage = new PictureBox();
                    noFilesImage.Name = "EmptyGalleryImage";
                    noFilesImage.Image = Resource.no_files;
                    noFilesImage.SizeMode = PictureBoxSizeMode.AutoSize;
                    this.mShareGalleryPanel.Controls.Add(noFilesImage);
                }
            }
        }

        public void PopulateGalleryImages(List<GalleryFileInfo> lGfi, int totalCount)
        {
            try
            {
                // Stops any earlier populate worker and clears the panel before the new worker
                // starts, so two lists never mix.
                KillPreviousPopulateThread();
                PopulateData data = new PopulateData();
                data.lgfi = lGfi;
                // The caller's total is kept, so items beyond the list's length are shown as
                // loading placeholders.
                data.totalCount = totalCount;
                ParameterizedThreadStart populateImages_threadStart = new ParameterizedThreadStart(PopulateImages);
                populateThread = new Thread(populateImages_threadStart);
                // populateThread is replaced by this new worker, which the next call will abort.
                populateThread.Start((object)data);
            }
            catch (Exception e)
            {
                DBG.ERROR(e.ToString());
            }

        }

        public void PopulateGalleryImages(List<GalleryFileInfo> lGfi, int totalCount,bool search)
        {
            try
            {
                KillPreviousPopulateThread();
                PopulateData data = new PopulateData();
                data.lgfi = lGfi;
                // Uses the list's own count, so no placeholders are added; the search flag itself
                // is not read.
                data.totalCount = lGfi.Count;
                ParameterizedThreadStart populateImages_threadStart = new ParameterizedThreadStart(PopulateImages);
                populateThread = new Thread(populateImages_threadStart);
                populateThread.Start((object)data);
            }
            catch (Exception e)
            {
                DBG.ERROR(e.ToString());
            }
        }

        /// <summary>
        /// Position counter copied into each item's Tag by PopulateImages and its worker overload;
        /// reset by ClearGalleryImages.
        /// </summary>
        Int32 mPosition = 0;

        private void PopulateImages(object data)
        {
            try
            {
                // Unboxing copies the struct, but lgfi still refers to the caller's list.
                List<GalleryFileInfo> lgfi = ((PopulateData)data).lgfi;
                int totalCount = ((PopulateData)data).totalCount;
                MethodInvoker colExecutor = null;
                {
                    if (this.InvokeRequired)
                    {
                        // Clearing and setting counts run on the UI thread before any item is
                        // built, so the panel starts empty.
                        this.Invoke(new MethodInvoker(delegate
                        {
                            ClearGalleryImages();
                            this.bottomHoverCtrlOne1.SetFilesCount(totalCount, 0);
                            if (totalCount == 0)
                            {
                                // ShowGalleryEmptyFeedback is called for a total of 0, with the
                                // file count already set to 0.
                                ShowGalleryEmptyFeedback();
                            }
                        }));
                    }
                    else
                    {
                        ClearGalleryImages();
                        this.bottomHoverCtrlOne1.SetFilesCount(totalCount, 0);
                        if (totalCount == 0)
                        {
                            ShowGalleryEmptyFeedback();
                            return;
                        }
                    }
                }
                bool selectFirstItemLoaded = true;
                
                foreach (GalleryFileInfo gfi in lgfi)
                {
                    // Only files of the currently selected share are shown, compared ignoring
                    // case, e.g. "Trip" matches "trip"; skipped files do not advance mPosition.
                    if (String.Compare(gfi.ShareName, mSelectedShareSummary.share_name, true) == 0)
                    {

                        MethodInvoker row = null;
                        {
                            // Paths are recorded even if the item is later dropped by the check
                            // inside the delegate.
                            mImageFilesPathList.Add(gfi.FileLocalPath);
                            mImageCachedFilesPathList.Add(gfi.FileCachePath);
                            GalleryImageItemEx img = new GalleryImageItemEx(this, gfi.FilePathcode, gfi, false);
                            img.Name = gfi.UniqueFileName;
                            // Tag is the running position among shown items, not the index in
                            // lgfi.
                            img.Tag = mPosition;
                            this.OnResizeImage += new ResizeHandler(img.OnResizeImage);
                            this.OnClearImage += new ClearImageHandler(img.OnClearImage);
                            img.GalleryImageItemClicked += new GalleryImageItemClickHandlerEx(img_GalleryImageItemClicked);
                            img.GalleryImageItemDoubleClicked += new GalleryImageItemDoubleClickHandlerEx(img_GalleryImageItemDoubleClicked);
                            img.GalleryOptionsClicked += new GalleryActionHandler(Control_GalleryOptionsClicked);
                            if (this.InvokeRequired)
                            {
                                if (row == null)
                                {
                                    row = new MethodInvoker(delegate
                                    {
                                        // Checked again on the UI thread because the selected
                                        // share may have changed while the worker was building the
                                        // item.
                                        if (String.Compare(gfi.ShareName, mSelectedShareSummary.share_name, true) == 0)
                                        {
                                            this.mShareGalleryPanel.Controls.Add(img);
                                            if (gfi.FileType == "video")
                                            {
                                                // Items whose FileType is "video" get the video
                                                // overlay; IsNew 1 adds the new-file marker.
                                                img.ShowVideoLayer(true);
                                            }
                                            if (gfi.IsNew == 1)
                                            {
                                                img.ShowNewFileStatus(true);
                                            }
                                            Application.DoEvents();
                                            // selectFirstItemLoaded is one variable captured by
                                            // every delegate, so only the first item actually
                                            // added is selected.
                                            if (selectFirstItemLoaded)
                                            {
                                                SelectFirstItem();
                                                selectFirstItemLoaded = false;
                                            }
                                        }
                                    });
                                }
                                this.Invoke(row);
                            }
                            else if (String.Compare(gfi.ShareName, mSelectedShareSummary.share_name, true) == 0)
                            {
                                this.mShareGalleryPanel.Controls.Add(img);
                                if (gfi.FileType == "video")
                                {
                                    img.ShowVideoLayer(true);
                                }
                                if (gfi.IsNew == 1)
                                {
                                    img.ShowNewFileStatus(true);
                                }
                                Application.DoEvents();
                                if (selectFirstItemLoaded)
                                {
                                    SelectFirstItem();
                                    selectFirstItemLoaded = false;
                                }
                            }
                        }
                        mPosition++;
                    }
                }
                // Fills the gap up to totalCount with placeholders, e.g. 20 listed files and a
                // total of 50 give items for i = 20 to 49, thirty in all, each marked "loading".
                for (int i = lgfi.Count; i < totalCount; i++)
                {
                    MethodInvoker colExecutor1 = null;
                    {
                        GalleryImageItemEx img = new GalleryImageItemEx(this, string.Empty, string.Empty, string.Empty,false);
                        img.Name = Guid.NewGuid().ToString();
                        img.Tag = this.mShareGalleryPanel.Controls.Count;
                        this.OnResizeImage += new ResizeHandler(img.OnResizeImage);
                        this.OnClearImage += new ClearImageHandler(img.OnClearImage);
                        img.TagEx = "loading";
                        DBG.INFO("Loading Image : " + img.Name);
                        img.GalleryImageItemClicked += new GalleryImageItemClickHandlerEx(img_GalleryImageItemClicked);
                        img.GalleryImageItemDoubleClicked += new GalleryImageItemDoubleClickHandlerEx(img_GalleryImageItemDoubleClicked);
                        img.GalleryOptionsClicked += new GalleryActionHandler(Control_GalleryOptionsClicked);
                        if (this.InvokeRequired)
                        {
                            if (colExecutor1 == null)
                            {
                                colExecutor1 = new MethodInvoker(delegate
                                {
                                    this.mShareGalleryPanel.Controls.Add(img);
                                    Application.DoEvents();
                                });
                            }
                            this.Invoke(colExecutor1);
                        }
                        else
                        {
                            this.mShareGalleryPanel.Controls.Add(img);
                            Application.DoEvents();
                        }
                    }
                }
                // Runs after all items and placeholders are in, stopping the search animation
                // started elsewhere.
                if (this.InvokeRequired)
                {
                    if (colExecutor == null)
                    {
                        colExecutor = new MethodInvoker(delegate
                        {
                            this.topHoverCtrlOne1.ShowSearchAnimation(false);
                        });
                    }
                    this.Invoke(colExecutor);
                }
                else
                {
                    this.topHoverCtrlOne1.ShowSearchAnimation(false);
                }
            }
            catch (Exception excep)
            {
                DBG.ERROR(excep.ToString());
            }
        }

        private void ShowGalleryEmptyFeedback()
        {
        }

        public void PopulateGalleryImages(ArrayList selectedFilesList, string downloadFolder)
        {
            try
            {
                // Runs entirely on the calling thread, which must be the UI thread.
                this.ClearGalleryImages();
                mImageFilesInfoList.Clear();
                // From here the field refers to the caller's own ArrayList, so later Add and Clear
                // calls change that list as well.
                this.mImageFilesPathList = selectedFilesList;
                // Replaces mImageFilesInfoList with the filtered contents of downloadFolder; the
                // selected files are added to it next.
                this.GetImagesPathList(downloadFolder);
                if ((selectedFilesList != null) && (selectedFilesList.Count > 0))
                {
                    FileInfo fi;
                    foreach (string FilePath in selectedFilesList)
                    {
                        fi = new FileInfo(FilePath);
                        if (!mImageFilesInfoList.Contains(fi))
                        {
                            // FileInfo does not override equality, so Contains compares object
                            // references and each new FileInfo is added.
                            mImageFilesInfoList.Add(fi);
                        }
                    }
                }
                this.bottomHoverCtrlOne1.SetFilesCount(mImageFilesInfoList.Count, 0);
                // PopulateImages then appends each displayed file's full path to the same path
                // list.
                this.PopulateImages();
                this.topHoverCtrlOne1.ShowSearchAnimation(false);
            }
            catch (Exception exS)
            {
                DBG.ERROR(exS.ToString());
            }
        }

        public void PopulateGalleryImages(ArrayList folderPathList)
        {
            try
            {
                this.ClearGalleryImages();
                foreach (string folderPath in folderPathList)
                {
                    // Each folder is scanned in turn and its results appended in folder order.
                    mImageFilesInfoList.AddRange(FilterValidFiles(folderPath));
                }
                this.bottomHoverCtrlOne1.SetFilesCount(mImageFilesInfoList.Count, 0);
                this.PopulateImages();
                this.topHoverCtrlOne1.ShowSearchAnimation(false);
            }
            catch (Exception exS)
            {
                DBG.ERROR(exS.ToString());
            }
        }

        public void PopulateGalleryImages(string folderPath)
        {
            try
            {
                this.ClearGalleryImages();
                this.GalleryPath = folderPath;
                // An empty path leaves the gallery cleared with GalleryPath set to it, and the
                // count and animation untouched.
                if (!String.IsNullOrEmpty(folderPath))
                {
                    // The folder scan replaces mImageFilesInfoList before the count is shown.
                    this.GetImagesPathList(folderPath);
                    this.bottomHoverCtrlOne1.SetFilesCount(mImageFilesInfoList.Count, 0);
                    this.PopulateImages();
                    this.topHoverCtrlOne1.ShowSearchAnimation(false);
                }
            }
            catch (Exception exS)
            {
                DBG.ERROR(exS.ToString());
            }
        }

        public void PopulateImage(GalleryFileInfo gfi)
        {
            try
            {
                MethodInvoker colExecutor = null;
                {
                    // Every step runs on the UI thread, either directly or through the delegate
                    // below.
                    if (this.InvokeRequired)
                    {
                        if (colExecutor == null)
                        {
                            colExecutor = new MethodInvoker(delegate
                            {
                                bool isFound = false;
                                mImageFilesPathList.Add(gfi.FileLocalPath);
                                mImageCachedFilesPathList.Add(gfi.FileCachePath);
                                // The add-files picture is removed first because the loop below
                                // treats every child as a GalleryImageItemEx.
                                if (mShareGalleryPanel.Controls.ContainsKey("EmptyGalleryImage"))
                                {
                                    mShareGalleryPanel.Controls.RemoveByKey("EmptyGalleryImage");
                                }
                                foreach (GalleryImageItemEx img in this.mShareGalleryPanel.Controls)
                                {
                                    // Fills the first placeholder still marked "loading", in panel
                                    // order.
                                    if (img.TagEx == "loading")
                                    {
                                        isFound = true;
                                        img.Name = gfi.UniqueFileName;
                                        // Replacing TagEx with the timestamp is what stops this
                                        // item from being found as a placeholder again.
                                        img.TagEx = gfi.Timestamp;
                                        img.UpdateImage(gfi, false);
                                        if (gfi.FileType == "video")
                                        {
                                            img.ShowVideoLayer(true);
                                        }
                                        img.ShowNewFileStatus(true);
                                        break;
                                    }
                                    Application.DoEvents();
                                }
                                // With no placeholder left, a new item is added at the end.
                                if (!isFound)
                                {
                                    GalleryImageItemEx i = new GalleryImageItemEx(this, gfi.FilePathcode, gfi, false);
                                    i.Name = gfi.UniqueFileName;
                                    i.Tag = this.mShareGalleryPanel.Controls.Count;
                                    this.OnResizeImage += new ResizeHandler(i.OnResizeImage);
                                    this.OnClearImage += new ClearImageHandler(i.OnClearImage);
                                    i.GalleryImageItemClicked += new GalleryImageItemClickHandlerEx(img_GalleryImageItemClicked);
                                    i.GalleryImageItemDoubleClicked += new GalleryImageItemDoubleClickHandlerEx(img_GalleryImageItemDoubleClicked);
                                    i.GalleryOptionsClicked += new GalleryActionHandler(Control_GalleryOptionsClicked);
                                    this.mShareGalleryPanel.Controls.Add(i);
                                    if (gfi.FileType == "video")
                                    {
                                        i.ShowVideoLayer(true);
                                    }
                                    i.ShowNewFileStatus(true);
                                    // A new item missed earlier slider events, so it is sized to
                                    // the current slider position straight away.
                                    i.OnResizeImage(this.bottomHoverCtrlOne1.GetSliderPosition());
                                    // The count becomes the number of panel children after the
                                    // add.
                                    this.bottomHoverCtrlOne1.UpdateFilesCount(this.mShareGalleryPanel.Controls.Count);
                                }
                                Application.DoEvents();
                            });
                        }

                        this.Invoke(colExecutor);
                    }
                    else
                    {
                        bool isFound = false;
                        // Same steps as the delegate above, for calls already on the UI thread.
                        mImageFilesPathList.Add(gfi.FileLocalPath);
                        mImageCachedFilesPathList.Add(gfi.FileCachePath);
                        if (mShareGalleryPanel.Controls.ContainsKey("EmptyGalleryImage"))
                        {
                            mShareGalleryPanel.Controls.RemoveByKey("EmptyGalleryImage");
                        }
                        foreach (GalleryImageItemEx img in this.mShareGalleryPanel.Controls)
                        {
                            if (img.TagEx == "loading")
                            {
                                isFound = true;
                                img.Name = gfi.UniqueFileName;
                                img.TagEx = gfi.Timestamp;
                                img.UpdateImage(gfi, false);
                                if (gfi.FileType == "video")
                                {
                                    img.ShowVideoLayer(true);
                                }
                                img.ShowNewFileStatus(true);
                                break;
                            }
                            Application.DoEvents();
                        }
                        if (!isFound)
                        {
                            GalleryImageItemEx img = new GalleryImageItemEx(this, gfi.FilePathcode, gfi, false);
                            img.Name = gfi.UniqueFileName;
                            img.Tag = this.mShareGalleryPanel.Controls.Count;
                            this.OnResizeImage += new ResizeHandler(img.OnResizeImage);
                            this.OnClearImage += new ClearImageHandler(img.OnClearImage);
                            img.GalleryImageItemClicked += new GalleryImageItemClickHandlerEx(img_GalleryImageItemClicked);
                            img.GalleryImageItemDoubleClicked += new GalleryImageItemDoubleClickHandlerEx(img_GalleryImageItemDoubleClicked);
                            img.GalleryOptionsClicked += new GalleryActionHandler(Control_GalleryOptionsClicked);
                            this.mShareGalleryPanel.Controls.Add(img);
                            if (gfi.FileType == "video")
                            {
                                img.ShowVideoLayer(true);
                            }
                            img.ShowNewFileStatus(true);
                            img.OnResizeImage(this.bottomHoverCtrlOne1.GetSliderPosition());
                            this.bottomHoverCtrlOne1.UpdateFilesCount(this.mShareGalleryPanel.Controls.Count);
                        }
                        Application.DoEvents();
                    }
                }
            }
            catch (Exception excep)
            {
                DBG.ERROR(excep.ToString());
            }
        }

        private void PopulateImages()
        {
            try
            {
                // Runs on the calling thread, with DoEvents after each item to keep the window
                // responsive during long folders.
                foreach (FileInfo fInfo in this.mImageFilesInfoList)
                {
                    mImageFilesPathList.Add(fInfo.FullName);
                    // The full path is passed as both path arguments, and there is no pathcode for
                    // local files.
                    GalleryImageItemEx img = new GalleryImageItemEx(this, string.Empty, fInfo.FullName, fInfo.FullName,false);
                    // GUID names mean these local items are not found by the hashed-name lookups
                    // used for share files.
                    img.Name = Guid.NewGuid().ToString();
                    img.Tag = this.mPosition;
                    this.OnResizeImage += new ResizeHandler(img.OnResizeImage);
                    this.OnClearImage += new ClearImageHandler(img.OnClearImage);
                    img.GalleryImageItemClicked += new GalleryImageItemClickHandlerEx(img_GalleryImageItemClicked);
                    img.GalleryImageItemDoubleClicked += new GalleryImageItemDoubleClickHandlerEx(img_GalleryImageItemDoubleClicked);
                    img.GalleryOptionsClicked += new GalleryActionHandler(Control_GalleryOptionsClicked);
                    this.mShareGalleryPanel.Controls.Add(img);
                    mPosition++;
                    Application.DoEvents();
                }
            }
            catch (Exception excep)
            {
                DBG.ERROR(excep.ToString());
            }
        }
        
        #endregion

        private void ShowGalleryImagePreview(GalleryImageItemEx item)
        {
            try
            {
                // Needs an item and a non-empty gallery; otherwise a tooltip on the comments
                // button asks for a selection.
                if (item != null && mShareGalleryPanel.Controls.Count > 0)
                {
                    // The item, title and file info are set before UpdateFileDisplayInfo so the
                    // preview reads the new file.
                    this.mImagePreviewCtrl.GalleryImageItemExObject = item;
                    this.mImagePreviewCtrl.ImageFileName = GetGalleryImageDisplayTitle(item);
                    this.mImagePreviewCtrl.GalleryFileInfoObj = item.GetGalleryFileInfo();
                    // Hides the toolbar and both hover bars so the preview fills the area.
                    this.ShowToolbarPanel(false);
                    this.ShowGalleryActionsPanels(false);
                    if (this.OnExpandRightpanel != null)
                    {
                        this.OnExpandRightpanel(false);
                    }
                    this.mImagePreviewCtrl.Visible = true;
                    // The preview panel goes on top of the stacked pages; Visible alone would
                    // leave it under the gallery panel.
                    this.mImagePreviewPanel.BringToFront();
                    this.mImagePreviewCtrl.Dock = DockStyle.Fill;
                    
                    //Update File comments, tags and rating information
                    this.mImagePreviewCtrl.UpdateFileDisplayInfo();
                    if (this.OnEnableExpandButton != null)
                    {
                        // Disables the expand button while the preview is shown;
                        // ClearGalleryImagesPreview enables it again.
                        this.OnEnableExpandButton(false);
                    }
                }
                else
                {
                    topHoverCtrlOne1.ShowMessageToolTipForCommentsButton("Please select an image to preview");
                }
            }
            catch (Exception exception)
            {
                DBG.ERROR(exception.ToString());
            }
        }
        
        public string GetGalleryImageDisplayTitle(GalleryImageItemEx item)
        {
            string itemTitle=string.Empty;
            {
                // An empty title falls back to the image name without its extension, e.g.
                // "IMG_01.jpg" gives "IMG_01".
                if (item.Title == string.Empty)
                {
                    itemTitle = System.IO.Path.GetFileNameWithoutExtension(item.GetImageName());
                }
                else
                {
                    //Select only first item if keywords are seperated by semicolon
                    string itemDetails;
                    // Only text before the first semicolon is shown, e.g. "sunset;beach" gives
                    // "sunset"; a semicolon at index 0 fails the > 0 test, so ";x" is kept whole.
                    int semiColnIndex = item.Title.IndexOf(";");
                    if (semiColnIndex > 0)
                    {
                        itemDetails = item.Title.Substring(0, semiColnIndex);
                    }
                    else
                    {
                        itemDetails = item.Title;
                    }
                    itemTitle = itemDetails;
                }
            }
            return itemTitle;
        }
        public void UpdateShareSummaryInfo(Guid shareGuid,string shareOwner, string shareName, ShareSummary summary)
        {
            {
                // Replaces the first invited share with the same share_name by the new summary;
                // nothing is added when none matches.
                if (mSelectedShareListInfo != null && mSelectedShareListInfo.InvitedShareList != null && mSelectedShareListInfo.InvitedShareList.Count>0)
                {
                    for (int i = 0; i < mSelectedShareListInfo.InvitedShareList.Count; i++)
                    {
                        if (mSelectedShareListInfo.InvitedShareList[i].share_name == summary.share_name)
                        {
                            mSelectedShareListInfo.InvitedShareList[i] = summary;
                            break;
                        }
                    }
                }
            }
        }

        public void UpdateSharePermission(AutoShareTask task, string is_public, string share_perm, string can_upload)
        {
            try
            {
                // Drops are allowed by default; only a REMOVE_SHARE task without upload permission
                // turns them off.
                mShareGalleryPanel.AllowDrop = true;
                if (task == AutoShareTask.REMOVE_SHARE)
                {
                    mShareGalleryPanel.AllowDrop = false;
                    // is_public "1" means not private; any other value is treated as private.
                    if (is_public == "1")
                    {
                        bIsPrivateShare = false;
                    }
                    else
                    {
                        bIsPrivateShare = true;
                    }

                    // Compared in lower case, so "True" and "true" both enable two-way sharing.
                    bIsTwoWayShare = can_upload.ToLower() == "true";

                    bool bCanImport;
                    // share_perm "1" sets bCanImport to false; anything else allows import. E.g.
                    // is_public "1", share_perm "0", can_upload "True" gives public, importable,
                    // two-way, with drops allowed.
                    if (share_perm.ToLower() == "1")
                    {
                        bCanImport = false;
                    }
                    else
                    {
                        bCanImport = true;
                    }

                    this.bottomHoverCtrlOne1.UpdateSharePermission(bIsPrivateShare, bCanImport);
                    if (bIsTwoWayShare)
                    {
                        // Restores dropping for shares that allow uploads.
                        mShareGalleryPanel.AllowDrop = true;
                    }
                }
                else if (task == AutoShareTask.UPDATE_SHARE)
                {
                    if (is_public == "1")
                    {
                        bIsPrivateShare = false;
                    }
                    else
                    {
                        bIsPrivateShare = true;
                    }

                    // UPDATE_SHARE always sets two-way, and AllowDrop stays true from the first
                    // line.
                    bIsTwoWayShare = true;

                    bool bCanImport;
                    if (share_perm.ToLower() == "1")
                    {
                        bCanImport = false;
                    }
                    else
                    {
                        bCanImport = true;
                    }


                    this.bottomHoverCtrlOne1.UpdateSharePermission(bIsPrivateShare, bCanImport);
                }
            }
            catch (Exception exc)
            {
                DBG.ERROR(exc.ToString());
            }
        }

        private void mImagePreviewCtrl_CloseButtonClicked(GalleryActionOptions option)
        {
            try
            {
                
                // Undoes what ShowGalleryImagePreview hid: the toolbar, both hover bars and the
                // right panel.
                this.ShowToolbarPanel(true);
                this.ShowGalleryActionsPanels(true);
                if (this.OnExpandRightpanel != null)
                {
                    this.OnExpandRightpanel(true);
                }
                ClearGalleryImagesPreview();
            }
            catch (Exception exc)
            {
                DBG.ERROR(exc.ToString());
            }
        }

        private void ClearGalleryImagesPreview()
        {
            // Hiding the preview and raising the gallery panel returns to the thumbnails without
            // reloading them.
            this.mImagePreviewCtrl.Visible = false;
            this.mShareGalleryPanel.BringToFront();
            if (this.OnEnableExpandButton != null)
            {
                this.OnEnableExpandButton(true);
            }
        }

        public void UpdateSendStatus(string sendStatus, bool bShowBusyImage)
        {
            if (OnUpdateSendStatus != null)
            {
                // A relay so other controls in the gallery can report send progress through this
                // control.
                OnUpdateSendStatus(sendStatus, bShowBusyImage);
            }
        }

        #region Image event functions
        /// <summary>
        /// Image item double clicked event handler
        /// </summary>
        /// <param name="item"></param>
        private void img_GalleryImageItemDoubleClicked(GalleryImageItemEx item)
        {
            if (item != null && item.GalleryFileInfo != null)
            {
                // A double-click counts as seeing the file, so the new flag is cleared before the
                // preview opens.
                if (item.GalleryFileInfo.IsNew == 1)
                {
                    item.GalleryFileInfo.IsNew = 0;
                    if (OnSetGalleryFileStatus != null)
                    {
                        OnSetGalleryFileStatus(item.GalleryFileInfo);
                    }                    
                }
                ShowGalleryImagePreview(item);
            }
            else
            {
                DBG.INFO("--------------> Gallery Image - FileInfo is null");
            }
        }

        /// <summary>
        /// Image item clicked event handler
        /// </summary>
        /// <param name="item"></param>
        void img_GalleryImageItemClicked(GalleryImageItemEx item)
        {
            try
            {
                // The item becomes the selection even if its file info turns out to be null.
                mSelectedGalleryImageItem = item;

                GalleryFileInfo gfi = item.GetGalleryFileInfo();
                if (gfi != null)
                {
                    // IsThumbnail 1 gives canDownload true, 0 gives false.
                    bool canDownload = Convert.ToBoolean(gfi.IsThumbnail);
                    // UserId 0 passes false to DisableDeleteFileImage, true to
                    // DisableDownloadImage and false to DisableShowFolderImage.
                    if (gfi.UserId == 0)
                    {
                        topHoverCtrlOne1.DisableDeleteFileImage(false);
                        topHoverCtrlOne1.DisableDownloadImage(true);
                        topHoverCtrlOne1.DisableShowFolderImage(false);
                    }
                    else
                    {
                        // Otherwise a thumbnail passes false to DisableDownloadImage and true to
                        // DisableShowFolderImage, and a full file the opposite.
                        topHoverCtrlOne1.DisableDownloadImage(!canDownload);
                        topHoverCtrlOne1.DisableShowFolderImage(canDownload);
                    }
                }
            }
            catch (Exception exc)
            {
                DBG.ERROR(exc.ToString());
            }
        }
        #endregion

        private void bottomHoverCtrlOne1_SliderPositionChanged(object sender, SliderPositionArgs e)
        {
            // The slider position goes straight to every item through OnResizeImage.
            SetImageSize(e.CurrentPosition);
        }
        
        private List<FileInfo> FilterValidFiles(string folderPath)
        {
            List<FileInfo> fInfoList = new List<FileInfo>();
            try
            {
                // A missing folder or any error gives an empty list rather than null.
                if (Directory.Exists(folderPath))
                {
                    // Subfolders that cannot be read are skipped. Dot-named files are skipped, and
                    // extensions are checked as "*.jpg"-style patterns against the list from
                    // GalleryCreateShareWizard.
                    string[] folders = CreateSharingCircleCtrl.GetFilesInReadableFolders(folderPath);
                    if (folders != null && folders.Length > 0)
                    {
                        string extn;
                        FileInfo fi;
                        foreach (string file in folders)
                        {
                            // Builds a pattern like "*.jpg" from "Photo.JPG"; a file with no
                            // extension gives "*" and is kept only if that pattern is listed.
                            extn = "*" + Path.GetExtension(file).ToLower();
                            if (GalleryCreateShareWizard.GetFileExtensions().IndexOf(extn) != -1 && !Path.GetFileName(file).StartsWith("."))
                            {
                                fi = new FileInfo(file);
                                // Reference comparison on new FileInfo objects, so each listed
                                // file is added.
                                if (!fInfoList.Contains(fi))
                                {
                                    fInfoList.Add(fi);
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
            return fInfoList;
        }
        private void GetImagesPathList(string folderPath)
        {
            try
            {
                // Replaces the whole list rather than appending; PopulateGalleryImages(ArrayList)
                // uses AddRange instead.
                mImageFilesInfoList = FilterValidFiles(folderPath);
            }
            catch (Exception ex)
            {
                DBG.ERROR(ex.ToString());
            }
        }

        public void AddFilesWithMultipleFileFilter(string dir)
        {
            try
            {
                ArrayList files = new ArrayList();
                DirectoryInfo dirInfo = new DirectoryInfo(dir);
                // GetFiles searches only the top folder; a missing folder throws and is logged,
                // leaving earlier additions in place.
                foreach (string ext in mExtensionFilter)
                {
                    files.AddRange(dirInfo.GetFiles(ext));
                }
                foreach (FileInfo FilePath in files)
                {
                    // Appends to the current list instead of replacing it.
                    if (!mImageFilesInfoList.Contains(FilePath))
                    {
                        mImageFilesInfoList.Add(FilePath);
                    }
                }
            }
            catch (Exception ex)
            {
                DBG.ERROR(ex.ToString());
            }

        }

        public string[] GetListOfImagesPath()
        {
            string[] files = null;
            try
            {
                MethodInvoker colExecutor = null;
                {
                    // The copy is taken on the UI thread so it does not race with items being
                    // added there.
                    if (this.InvokeRequired)
                    {
                        if (colExecutor == null)
                        {
                            colExecutor = new MethodInvoker(delegate
                            {
                                // ToArray makes a new array, so callers can keep it while the
                                // gallery changes; null is returned if the copy fails.
                                files = (string[])mImageFilesPathList.ToArray(typeof(string));
                            });
                        }
                        this.Invoke(colExecutor);
                    }
                    else
                    {
                        files = (string[])mImageFilesPathList.ToArray(typeof(string));
                    }
                }
            }
            catch (Exception ex)
            {
                DBG.ERROR(ex.ToString());
            }
            return files;
        }

        public string[] GetCachedListOfImagesPath()
        {
            string[] files = null;
            try
            {
                MethodInvoker colExecutor = null;
                {
                    if (this.InvokeRequired)
                    {
                        if (colExecutor == null)
                        {
                            colExecutor = new MethodInvoker(delegate
                            {
                                // Same snapshot as GetListOfImagesPath, over the cache paths
                                // recorded for share files.
                                files = (string[])mImageCachedFilesPathList.ToArray(typeof(string));
                            });
                        }
                        this.Invoke(colExecutor);
                    }
                    else
                    {
                        files = (string[])mImageCachedFilesPathList.ToArray(typeof(string));
                    }
                }
            }
            catch (Exception ex)
            {
                DBG.ERROR(ex.ToString());
            }
            return files;
        }

        public Image[] GetListOfImages()
        {
            // Sized to the panel's child count; if a cast fails partway, the remaining entries
            // stay null.
            Image[] images = new Image[this.mShareGalleryPanel.Controls.Count];
            try
            {
                for (int i = 0; i < this.mShareGalleryPanel.Controls.Count; i++)
                {
                    images[i] = ((GalleryImageItem)this.mShareGalleryPanel.Controls[i]).GetImage();
                }
            }
            catch (Exception ex)
            {
                DBG.ERROR(ex.ToString());
            }
            return images;
        }

        public void SetImageSize(int size)
        {
            try
            {
                // Layout is suspended while every item resizes, so the flow panel lays out once at
                // ResumeLayout.
                this.mShareGalleryPanel.SuspendLayout();
                if (this.OnResizeImage != null)
                {
                    this.OnResizeImage(size);
                }
                this.mShareGalleryPanel.ResumeLayout();
            }
            catch (Exception ex)
            {
                DBG.ERROR(ex.ToString());
            }
        }

        public void RemoveImages()
        {
            try
            {
                if (OnClearImage != null)
                {
                    // GetInvocationList returns a copy taken before the loop, so unsubscribing
                    // inside it does not change what is being iterated.
                    foreach (Delegate item in OnClearImage.GetInvocationList())
                    {
                        OnClearImage -= (ClearImageHandler)item;
                    }
                }
                if (OnResizeImage != null)
                {
                    foreach (Delegate item in OnResizeImage.GetInvocationList())
                    {
                        // Removes every subscriber, including any outside this control.
                        OnResizeImage -= (ResizeHandler)item;
                    }
                }
            }
            catch (Exception ex)
            {
                DBG.ERROR(ex.ToString());
            }
        }

        private void galleryToolbar1_ToolButtonClickedEvent(GalleryToolbarOptions option)
        {
            try
            {
                // Stored before switching so the Show methods and listeners see the new option.
                mSelectedToolOption = option;
                switch(option)
                {
                    case GalleryToolbarOptions.ShareGallery:
                        this.ShowGalleryImagesPanel();
                        break;
                    case GalleryToolbarOptions.UserSharingCircles:
                        this.ShowUserHomePanel();
                        break;
                    case GalleryToolbarOptions.ShareActivities:
                        this.ShowShareActivityPanel();
                        break;
                    case GalleryToolbarOptions.UserActivities:
                        this.ShowUserActivityPanel();
                        break;
                    case GalleryToolbarOptions.ShareInvitees:
                        this.ShowShareInviteesPanel();
                        break;
                }
                // Raised for every option, including ones the switch did not handle.
                if (this.OnToolbarButtonClicked != null)
                {
                    OnToolbarButtonClicked(option);
                }
            }
            catch (Exception excep)
            {
                DBG.ERROR(excep.ToString());
            }
        }

        /// <summary>
        /// Display the sharing circle toolbar buttons
        /// </summary>
        private void ShowUserActionButtons()
        {
            // The sharing-circle buttons are paired with width 199 here and in the other Show
            // methods; gallery buttons use 297.
            galleryToolbar1.Width = 199;
            galleryToolbar1.ShowSharingCircleButton(mSelectedToolOption);
        }

        public void ShowUserHomePanel()
        {
            try
            {
                // User home keeps the toolbar but hides the hover bars and the preview.
                ShowToolbarPanel(true);
                mSelectedToolOption = GalleryToolbarOptions.UserSharingCircles;
                galleryToolbar1.Width = 199;
                
                galleryToolbar1.ShowSharingCircleButton(GalleryToolbarOptions.UserSharingCircles);
                ShowGalleryActionsPanels(false);
                ShowUserActionButtons();
                mImagePreviewCtrl.Visible = false;
                mShareUserHomePanel.BringToFront();
                // Refreshes the page with the current share list, which may be null before
                // SetShareListInfo.
                mUserHomePageCtrl.UpdateShareListInfo(mSelectedShareListInfo);
            }
            catch (Exception excep)
            {
                DBG.ERROR(excep.ToString());
            }
        }

        public void ShowShareHomePanel()
        {
            // Uses the stored summary, which may be null.
            ShowShareHomePanel(mSelectedShareSummary);
        }

        public void ShowShareHomePanel(ShareSummary e)
        {
            try
            {
                // Share home is the one page that hides the toolbar.
                ShowToolbarPanel(false);
                mSelectedToolOption = GalleryToolbarOptions.UserSharingCircles;
                galleryToolbar1.Width = 199;

                galleryToolbar1.ShowSharingCircleButton(GalleryToolbarOptions.UserSharingCircles);
                ShowGalleryActionsPanels(false);
                mImagePreviewCtrl.Visible = false;
                mShareHomePanel.BringToFront();
                // Passes the given summary to the page; it does not replace mSelectedShareSummary.
                mShareHomePageCtrl.UpdateShareDetails(e);
            }
            catch (Exception excep)
            {
                DBG.ERROR(excep.ToString());
            }
        }

        public void ShowUserActivityPanel()
        {
            try
            {
                ShowToolbarPanel(true);
                mSelectedToolOption = GalleryToolbarOptions.UserActivities;
                galleryToolbar1.Width = 199;
                galleryToolbar1.ShowSharingCircleButton(GalleryToolbarOptions.UserActivities);
                ShowGalleryActionsPanels(false);
                mImagePreviewCtrl.Visible = false;
                mShareUserActivityPanel.BringToFront();
                // Lets the panel paint before the feed list is filtered and handed over.
                Application.DoEvents();
                // Shows feeds where the share owner is either the feed's owner or its user;
                // requires mSelectedShareListInfo to be set.
                mUserActivityPageCtrl.UpdateUserFeeds(mSelectedShareListInfo.OwnerName, GetShareFeedList(mSelectedShareListInfo.OwnerName));
            }
            catch (Exception exc)
            {
                DBG.ERROR(exc.ToString());
            }
        }

        public void ShowShareInviteesPanel()
        {
            try
            {
                ShowToolbarPanel(true);
                mSelectedToolOption = GalleryToolbarOptions.ShareInvitees;
                galleryToolbar1.Width = 297;
                galleryToolbar1.ShowGalleryButton(GalleryToolbarOptions.ShareInvitees);
                ShowGalleryActionsPanels(false);
                mImagePreviewCtrl.Visible = false;
                // No list refresh here; RefreshRecipientsList is called separately when recipients
                // change.
                mInviteesPanel.BringToFront();
            }
            catch (Exception excep)
            {
                DBG.ERROR(excep.ToString());
            }
        }

        public void EnableGalleryNavigation(ShareSummary summary, bool bEnable)
        {
            // Navigation buttons follow bEnable; the top bar button set depends on who owns the
            // share.
            bottomHoverCtrlOne1.EnableGalleryButtons(bEnable);
            // The owner gets the owner buttons; another user gets two-way buttons when can_upload
            // is "true" in any case, and single-way buttons otherwise, including for a null
            // summary.
            if (summary != null && summary.user_name == ConfigManager.Instance.UserName)
            {
                topHoverCtrlOne1.EnableOwnerButtons();
            }
            else if (summary != null && summary.user_name != ConfigManager.Instance.UserName && summary.can_upload.ToLower() == "true")
            {
                topHoverCtrlOne1.EnableTwoWayUserButtons();
            }
            else if (summary != null && summary.user_name != ConfigManager.Instance.UserName && summary.can_upload.ToLower() == "false")
            {
                topHoverCtrlOne1.EnableSingleWayUserButtons();
            }
            else
            {
                topHoverCtrlOne1.EnableSingleWayUserButtons();
            }
            
        }

        public void ShowGalleryImagesPanel()
        {
            try
            {
                bottomHoverCtrlOne1.EnableGalleryButtons(true);
                // Closing the preview first hides it and enables the expand button again.
                ClearGalleryImagesPreview();
                ShowToolbarPanel(true);
                mSelectedToolOption = GalleryToolbarOptions.ShareGallery;
                galleryToolbar1.Width = 297;
                galleryToolbar1.ShowGalleryButton(GalleryToolbarOptions.ShareGallery);
                // The gallery is the one page that shows the top and bottom hover bars.
                ShowGalleryActionsPanels(true);
                mImagePreviewCtrl.Visible = false;
                mShareGalleryPanel.BringToFront();
            }
            catch (Exception excep)
            {
                DBG.ERROR(excep.ToString());
            }
        }

        public void ShowShareActivityPanel()
        {
            try
            {
                ShowToolbarPanel(true);
                mSelectedToolOption = GalleryToolbarOptions.ShareActivities;
                galleryToolbar1.Width = 297;
                galleryToolbar1.ShowGalleryButton(GalleryToolbarOptions.ShareActivities);
                ShowGalleryActionsPanels(false);
                // An empty share name is used when no share is selected, which matches only feeds
                // with an empty name.
                string shareName = mSelectedShareSummary != null ? mSelectedShareSummary.share_name : string.Empty;
                mImagePreviewCtrl.Visible = false;
                mShareActivityPanel.BringToFront();
                Application.DoEvents();
                // Requires mSelectedShareListInfo to be set; feeds are filtered by share name and
                // owner.
                mShareActivityPageCtrl.UpdateShareFeeds(mSelectedShareListInfo,shareName, GetShareFeedList(shareName, mSelectedShareListInfo.OwnerName));
            }
            catch (Exception excep)
            {
                DBG.ERROR(excep.ToString());
            }
        }

        public void AddToShareFeedList(ShareFeed feed)
        {
            // A feed counts as a duplicate when its timestamp, share name and owner all match an
            // existing one; duplicates are dropped without any refresh.
            ShareFeed fed = mShareFeedList.Find(delegate(ShareFeed f)
                 {
                     return f.TimeStamp == feed.TimeStamp && f.ShareName == feed.ShareName && f.ShareOwner == feed.ShareOwner;
                 });
            if (fed == null)
            {
                this.mShareFeedList.Add(feed);

                // Codes 341, 342 and 343 refresh the preview's comments, tags and ratings
                // respectively; other codes are only stored.
                if (feed.EventCode == 341)
                {
                    if (this.mImagePreviewCtrl != null)
                    {
                        //Update File comments
                        this.mImagePreviewCtrl.UpdateFileComments();
                    }
                }
                else if (feed.EventCode == 342)
                {
                    if (this.mImagePreviewCtrl != null)
                    {
                        this.mImagePreviewCtrl.UpdateFileTags();
                    }
                }
                else if (feed.EventCode == 343)
                {
                    if (this.mImagePreviewCtrl != null)
                    {
                        this.mImagePreviewCtrl.UpdateFileRatings();
                    }
                }
            }
        }

        public void UpdateComment(GalleryCommentInfo info)
        {
            try
            {
                // Everything below runs only when the comment belongs to the share open in the
                // preview.
                if (mImagePreviewCtrl.ShareName == info.ShareName && mImagePreviewCtrl.ShareOwner == info.ShareOwner)
                {
                    // The preview gets the comment only when it shows the same file id.
                    if (mImagePreviewCtrl.GalleryImageItemExObject != null && info.Fileid == mImagePreviewCtrl.GalleryImageItemExObject.GetFileId())
                    {
                        mImagePreviewCtrl.AddNewFileComment(info);
                    }
                    // The thumbnails are updated only when the selected summary also matches the
                    // comment's share and owner.
                    if (mSelectedShareSummary != null && mSelectedShareSummary.share_name == info.ShareName && mSelectedShareSummary.share_owner == info.ShareOwner)
                    {
                        if (mShareGalleryPanel.Controls.Count > 0)
                        {
                            foreach (GalleryImageItemEx item in this.mShareGalleryPanel.Controls)
                            {
                                if (item.GalleryFileInfo != null && item.GalleryFileInfo.FileId == info.Fileid)
                                {
                                    if (item.GalleryFileInfo.GalleryCommentInfo == null)
                                    {
                                        item.GalleryFileInfo.GalleryCommentInfo = new List<GalleryCommentInfo>();
                                        item.GalleryFileInfo.GalleryCommentInfo.Add(info);
                                        item.ShowCommentImage();
                                    }
                                    else
                                    {
                                        // Comments are matched by Commentid, so a comment already
                                        // present is not added twice, but the comment icon is
                                        // shown either way.
                                        GalleryCommentInfo fed = item.GalleryFileInfo.GalleryCommentInfo.Find(delegate(GalleryCommentInfo comment)
                                        {
                                            return comment.Commentid == info.Commentid;
                                        });
                                        if (fed == null)
                                        {
                                            item.GalleryFileInfo.GalleryCommentInfo.Add(info);
                                        }
                                        item.ShowCommentImage();
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                DBG.ERROR(ex.Message);
            }
        }

        public void UpdateTag(GalleryTagInfo info)
        {
            try
            {
                // Unlike UpdateComment, the gallery part below runs whether or not the preview
                // belongs to the same share.
                if (mImagePreviewCtrl.ShareName == info.ShareName && mImagePreviewCtrl.ShareOwner == info.ShareOwner)
                {
                    if (mImagePreviewCtrl.GalleryImageItemExObject != null && info.Fileid == mImagePreviewCtrl.GalleryImageItemExObject.GetFileId())
                    {
                        mImagePreviewCtrl.AddFileTag(info);
                    }
                }
                if (mSelectedShareSummary != null && mSelectedShareSummary.share_name == info.ShareName && mSelectedShareSummary.share_owner == info.ShareOwner)
                {
                    if (mShareGalleryPanel.Controls.Count > 0)
                    {
                        foreach (GalleryImageItemEx item in this.mShareGalleryPanel.Controls)
                        {
                            if (item.GalleryFileInfo != null && item.GalleryFileInfo.FileId == info.Fileid)
                            {
                                if (item.GalleryFileInfo.GalleryTagInfo == null)
                                {
                                    item.GalleryFileInfo.GalleryTagInfo = new List<GalleryTagInfo>();
                                    item.GalleryFileInfo.GalleryTagInfo.Add(info);
                                }
                                else
                                {
                                    // Tags are matched by TagId, so a repeated tag is not added
                                    // again.
                                    GalleryTagInfo fed = item.GalleryFileInfo.GalleryTagInfo.Find(delegate(GalleryTagInfo comment)
                                    {
                                        return comment.TagId == info.TagId;
                                    });
                                    if (fed == null)
                                    {
                                        item.GalleryFileInfo.GalleryTagInfo.Add(info);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                DBG.ERROR(ex.Message);
            }
        }

        public void UpdateRating(GalleryRatingInfo info)
        {
            try
            {
                if (mImagePreviewCtrl.ShareName == info.ShareName && mImagePreviewCtrl.ShareOwner == info.ShareOwner)
                {
                    // The preview is not changed directly; the cache listener receives the rating
                    // with the preview file's ShareId.
                    if (mImagePreviewCtrl.GalleryImageItemExObject != null && info.Fileid == mImagePreviewCtrl.GalleryImageItemExObject.GetFileId())
                    {
                        if (UpdateFileRatingsObjectInCacheInvoked != null)
                        {
                            long shareId = mImagePreviewCtrl.GalleryFileInfoObj.ShareId;
                            UpdateFileRatingsObjectInCacheInvoked(info, shareId);
                        }
                    }
                }
                if (mSelectedShareSummary != null && mSelectedShareSummary.share_name == info.ShareName && mSelectedShareSummary.share_owner == info.ShareOwner)
                {
                    if (mShareGalleryPanel.Controls.Count > 0)
                    {
                        foreach (GalleryImageItemEx item in this.mShareGalleryPanel.Controls)
                        {                            
                            if (item.GalleryFileInfo != null && item.GalleryFileInfo.FileId == info.Fileid)
                            {
                                if (item.GalleryFileInfo.GalleryRatingInfo == null)
                                {
                                    item.GalleryFileInfo.GalleryRatingInfo = new List<GalleryRatingInfo>();
                                    item.GalleryFileInfo.GalleryRatingInfo.Add(info);
                                }
                                else
                                {
                                    // Ratings are matched by RatingId, so a repeated rating is not
                                    // added again.
                                    GalleryRatingInfo fed = item.GalleryFileInfo.GalleryRatingInfo.Find(delegate(GalleryRatingInfo comment)
                                    {
                                        return comment.RatingId == info.RatingId;
                                    });
                                    if (fed == null)
                                    {
                                        item.GalleryFileInfo.GalleryRatingInfo.Add(info);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                DBG.ERROR("### MainGalleryCtrlEx::UpdateRating() - Failed to update rating of file whose id is " + info.Fileid);
                DBG.ERROR("### MainGalleryCtrlEx::UpdateRating() - Error: " + ex.Message);
            }
        }

        private List<ShareFeed> GetShareFeedList(string shareName, string shareOwner)
        {
            // A feed matches when its share name equals shareName exactly and the owner is its
            // ShareOwner or its FeedUser.
            return mShareFeedList.FindAll(delegate(ShareFeed each)
                                                {
                                                    return (each.ShareName == shareName && (each.ShareOwner == shareOwner || each.FeedUser == shareOwner));
                                                });
        }

        private List<ShareFeed> GetShareFeedList(string shareOwner)
        {
            // Every share of the owner is included, whether the owner owns the feed or wrote it.
            return mShareFeedList.FindAll(delegate(ShareFeed each)
                                                {
                                                    return (each.ShareOwner == shareOwner || each.FeedUser == shareOwner);
                                                });
        }

        private void ShowToolbarPanel(bool bShow)
        {
            // Hides or shows the top strip holding the page toolbar.
            this.mGalleryOptionsPanel.Visible = bShow;
        }

        private void ShowGalleryActionsPanels(bool bShow)
        {
            // The top and bottom hover bars always change together.
            this.panelTopPadding.Visible = bShow;
            this.panelBottomPadding.Visible = bShow;
        }

        public void SetShareListInfo(ShareListInfo info,GalleryToolbarOptions option, ShareSummary summary)
        {
            mSelectedShareListInfo = info;
            mSelectedToolOption = option;
            // A null summary keeps the previous summary and the preview's share name and owner.
            if (summary != null)
            {
                mSelectedShareSummary = summary;
                mImagePreviewCtrl.ShareName = summary.share_name;
                mImagePreviewCtrl.ShareOwner = summary.user_name;
            }
        }
        
        #region Invitees UI Handling
        
        public void RefreshRecipientsList(List<ShareRecipient> recipients)
        {
            if (mSelectedShareSummary != null)
            {
                // When the selected share has changed, the list control is told the new share and
                // owner before it redraws.
                if (mInviteesListCtrl.ShareName != mSelectedShareSummary.share_name ||
                    mInviteesListCtrl.UserName != mSelectedShareSummary.user_name)
                {
                    mInviteesListCtrl.ShareName = mSelectedShareSummary.share_name;
                    mInviteesListCtrl.UserName = mSelectedShareSummary.user_name;
                    // Both branches redraw on the UI thread; nothing happens when no share is
                    // selected.
                    if (this.InvokeRequired)
                    {
                        this.Invoke(new MethodInvoker(delegate
                        {
                            mInviteesListCtrl.RefreshRecipientsList(recipients);
                        }));
                    }
                    else
                    {
                        mInviteesListCtrl.RefreshRecipientsList(recipients);
                    }
                }
                else
                {
                    if (this.InvokeRequired)
                    {
                        this.Invoke(new MethodInvoker(delegate
                        {
                            mInviteesListCtrl.RefreshRecipientsList(recipients);
                        }));
                    }
                    else
                    {
                        mInviteesListCtrl.RefreshRecipientsList(recipients);
                    }
                }
            }
        }

        public void UpdateShareRecipients(int shareId, string userName, string shareName, List<ShareRecipient> new_Recipients)
        {
            {
                // The first batch becomes the recipient list itself; later batches are appended
                // without checking for duplicates.
                if (mSelectedShareSummary.recipients == null)
                {
                    mSelectedShareSummary.recipients = new_Recipients;
                }
                else
                {
                    foreach (ShareRecipient recipient in new_Recipients)
                    {
                        mSelectedShareSummary.recipients.Add(recipient);
                    }
                }
            }
            // Requires a selected summary; there is no null check or try block here.
            RefreshRecipientsList(mSelectedShareSummary.recipients);
        }

        public void RemoveRecipientInfo(int shareId, string userName, string shareName, ShareRecipient recipient)
        {
            // The list is not changed here; it is redrawn from the summary's recipients as they
            // stand.
            RefreshRecipientsList(mSelectedShareSummary.recipients);
        }

        #endregion

        #region Event triggers from Gallery Toolbar
        private void btnShowUserHome_Click(object sender, EventArgs e)
        {
            // These four click handlers only call the matching Show method.
            ShowUserHomePanel();
        }

        private void btnShowHome_Click(object sender, EventArgs e)
        {
            ShowShareHomePanel();
        }

        private void btnShowGallery_Click(object sender, EventArgs e)
        {
            this.ShowGalleryImagesPanel();
        }

        private void btnShowActivities_Click(object sender, EventArgs e)
        {
            this.ShowShareActivityPanel();
        }
        #endregion

        private void MainGalleryCtrlEx_Load(object sender, EventArgs e)
        {
        }

        public void NotifyGalleryForNewFile(string shareName, string ownerName, GalleryFileInfo gfInfo)
        {
            MethodInvoker colExecutor = null;
            if (this.InvokeRequired)
            {
                if (colExecutor == null)
                {
                    colExecutor = new MethodInvoker(delegate
                    {
                        // A new file is shown only if it belongs to the share currently selected,
                        // matched by name and user_name.
                        if (mSelectedShareSummary != null && mSelectedShareSummary.share_name == shareName && mSelectedShareSummary.user_name == ownerName)
                        {
                            // Already on the UI thread here, so PopulateImage takes its direct
                            // path.
                            this.PopulateImage(gfInfo);
                        }
                    });
                }
                this.Invoke(colExecutor);
            }
            else
            {
                if (mSelectedShareSummary != null && mSelectedShareSummary.share_name == shareName && mSelectedShareSummary.user_name == ownerName)
                {
                    this.PopulateImage(gfInfo);
                }
            }
        }

        public void SendGalleryCleanupNotification(string shareName, string ownerName)
        {
            MethodInvoker colExecutor = null;
            if (this.InvokeRequired)
            {
                if (colExecutor == null)
                {
                    colExecutor = new MethodInvoker(delegate
                    {
                        // Only the selected share's gallery is cleaned.
                        if (mSelectedShareSummary != null && mSelectedShareSummary.share_name == shareName &&
                            mSelectedShareSummary.user_name == ownerName)
                        {
                            if (this.mShareGalleryPanel.Controls.Count > 0)
                            {
                                // Placeholders are collected first and removed after the loop,
                                // because removing children while enumerating the collection would
                                // change it during the foreach.
                                ArrayList removeList = new ArrayList();
                                foreach (Control ctrl in this.mShareGalleryPanel.Controls)
                                {
                                    if (ctrl is GalleryImageItemEx && ((GalleryImageItemEx)ctrl).TagEx != null)
                                    {
                                        try
                                        {
                                            // Items still marked "loading" never received a file,
                                            // so they are the ones removed.
                                            if (((GalleryImageItemEx)ctrl).TagEx == "loading")
                                            {
                                                removeList.Add(ctrl);
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            DBG.INFO(ex.Message);
                                        }
                                    }
                                    Application.DoEvents();
                                }

                                DBG.INFO("Total Empty Place holders : " +  removeList.Count.ToString());
                                if (removeList.Count > 0)
                                {
                                    foreach (GalleryImageItemEx ctrl in removeList)
                                    {
                                        // Removal takes the item off the panel only; its event
                                        // subscriptions to this control remain.
                                        this.mShareGalleryPanel.Controls.Remove(ctrl);
                                        Application.DoEvents();
                                    }
                                }
                            }
                        }
                    });
                }
                this.Invoke(colExecutor);
            }
            else
            {
                // Same cleanup for calls already on the UI thread.
                if (mSelectedShareSummary != null && mSelectedShareSummary.share_name == shareName && mSelectedShareSummary.user_name == ownerName)
                {
                    if (this.mShareGalleryPanel.Controls.Count > 0)
                    {
                        ArrayList removeList = new ArrayList();
                        foreach (Control ctrl in this.mShareGalleryPanel.Controls)
                        {
                            if (ctrl is GalleryImageItemEx && ((GalleryImageItemEx)ctrl).TagEx != null)
                            {
                                try
                                {
                                    if (((GalleryImageItemEx)ctrl).TagEx == "loading")
                                    {
                                        removeList.Add(ctrl);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    DBG.INFO(ex.Message);
                                }
                            }
                            Application.DoEvents();
                        }

                        DBG.INFO("Total Empty Place holders : " + removeList.Count.ToString());
                        if (removeList.Count > 0)
                        {
                            foreach (GalleryImageItemEx ctrl in removeList)
                            {
                                this.mShareGalleryPanel.Controls.Remove(ctrl);
                                Application.DoEvents();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Assign all the controls with proper sizing
        /// </summary>
        private void ResizePanels()
        {
            // Layout is suspended while all seven page panels are moved and sized, then resumed
            // once.
            this.mMiddleBasePanel.SuspendLayout();
            // All panels sit at the top-left corner, so only the z-order decides which page is
            // seen.
            this.mShareUserHomePanel.Left = 0;
            this.mShareHomePanel.Left = 0;
            this.mShareActivityPanel.Left = 0;
            this.mShareGalleryPanel.Left = 0;
            this.mShareUserActivityPanel.Left = 0;
            this.mImagePreviewPanel.Left = 0;
            this.mInviteesPanel.Left = 0;

            this.mShareUserHomePanel.Top = 0;
            this.mShareHomePanel.Top = 0;
            this.mShareActivityPanel.Top = 0;
            this.mShareGalleryPanel.Top = 0;
            this.mShareUserActivityPanel.Top = 0;
            this.mImagePreviewPanel.Top = 0;
            this.mInviteesPanel.Top = 0;

            // Each panel gets exactly the middle panel's width and height, e.g. 585x417 at the
            // designer size.
            this.mShareUserHomePanel.Width = this.mMiddleBasePanel.Width;
            this.mShareHomePanel.Width = this.mMiddleBasePanel.Width;
            this.mShareActivityPanel.Width = this.mMiddleBasePanel.Width;
            this.mShareGalleryPanel.Width = this.mMiddleBasePanel.Width;
            this.mShareUserActivityPanel.Width = this.mMiddleBasePanel.Width;
            this.mImagePreviewPanel.Width = this.mMiddleBasePanel.Width;
            this.mInviteesPanel.Width = this.mMiddleBasePanel.Width;

            this.mShareUserHomePanel.Height = this.mMiddleBasePanel.Height;
            this.mShareHomePanel.Height = this.mMiddleBasePanel.Height;
            this.mShareActivityPanel.Height = this.mMiddleBasePanel.Height;
            this.mShareGalleryPanel.Height = this.mMiddleBasePanel.Height;
            this.mShareUserActivityPanel.Height = this.mMiddleBasePanel.Height;
            this.mImagePreviewPanel.Height = this.mMiddleBasePanel.Height;
            this.mInviteesPanel.Height = this.mMiddleBasePanel.Height;
            this.mMiddleBasePanel.ResumeLayout(true);
        }

        private void mMiddleBasePanel_Resize(object sender, EventArgs e)
        {
            // Keeps the stacked pages matching the middle panel whenever it resizes.
            ResizePanels();
        }

        private ArrayList GetFileExtensions()
        {
            // Joins two extension lists from KnownApplicationsHelper; a file is accepted by
            // FilterValidFiles(string[]) only when a list entry equals "*" plus its lowercased
            // extension.
            string[] videoExt = KnownApplicationsHelper.Instance.GetFileTypes(new Guid("4510D4AF-2510-402C-80B5-BAE99A74DDEE"));
            string[] imageExt = KnownApplicationsHelper.Instance.GetFileTypes(new Guid("951B8A15-B83B-4AD3-B0D6-0F0D594F6B12"));
            // Built anew on each call, and the drop filter calls it once per file.
            ArrayList exts = new ArrayList();
            exts.AddRange(videoExt);
            exts.AddRange(imageExt);
            return exts;
        }

        private ArrayList FilterFolders(string[] folders)
        {
            ArrayList folds = new ArrayList();
            // Keeps only dropped paths that are existing folders; they are passed on with
            // OnDragAndDrop.
            foreach (string folder in folders)
            {
                if (Directory.Exists(folder))
                {
                    folds.Add(folder);
                }
            }
            return folds;
        }

        private ArrayList FilterValidFiles(string[] filesList)
        {
            ArrayList validFiles = new ArrayList();
            try
            {
                List<string> existingFilesList = new List<string>();
                // Removed first because the loop below treats every child as a GalleryImageItemEx.
                if (mShareGalleryPanel.Controls.ContainsKey("EmptyGalleryImage"))
                {
                    mShareGalleryPanel.Controls.RemoveByKey("EmptyGalleryImage");
                }
                GalleryFileInfo info;
                foreach (GalleryImageItemEx item in mShareGalleryPanel.Controls)
                {
                    info = item.GetGalleryFileInfo();
                    if(info != null)
                    {
                        // Paths already shown are stored in lower case so the lookups below ignore
                        // letter case.
                        existingFilesList.Add(info.FileLocalPath.ToLower());
                    }
                }
                if (filesList != null && filesList.Length > 0)
                {
                    string[] folders;
                    string extn;
                    foreach (string file in filesList)
                    {
                        // Dropped paths whose name starts with a dot are skipped.
                        if(!Path.GetFileName(file).StartsWith("."))
                        {
                            // A path already in the gallery is skipped, e.g. dropping
                            // "C:\Pics\A.JPG" when "c:\pics\a.jpg" is shown.
                            if (existingFilesList.Find(delegate(string f) { return f == file.ToLower(); }) == null)
                            {
                                // A dropped folder is expanded to the files in its readable
                                // folders, each checked for dot names, duplicates and known
                                // extensions.
                                if (Directory.Exists(file))
                                {
                                    folders = CreateSharingCircleCtrl.GetFilesInReadableFolders(file);
                                    if (folders != null && folders.Length > 0)
                                    {
                                        foreach (string innerFile in folders)
                                        {
                                            if (!Path.GetFileName(innerFile).StartsWith("."))
                                            {
                                                if(existingFilesList.Find(delegate(string f) { return f == innerFile.ToLower(); })==null)
                                                {
                                                    //Lets filter files based on mapped KnowApplications
                                                    extn = "*" + Path.GetExtension(innerFile).ToLower();
                                                    if (GetFileExtensions().IndexOf(extn) != -1
                                                        && !Path.GetFileName(innerFile).StartsWith("."))
                                                    {
                                                        validFiles.Add(innerFile);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    //Lets filter files based on mapped KnowApplications
                                    extn = "*" + Path.GetExtension(file).ToLower();
                                    // A dropped file is kept when "*" plus its lowercased
                                    // extension is in the known list.
                                    if (GetFileExtensions().IndexOf(extn) != -1 && !Path.GetFileName(file).StartsWith("."))
                                    {
                                        validFiles.Add(file);
                                    }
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
            return validFiles;
        }

        private void mShareGalleryPanel_DragDrop(object sender, DragEventArgs e)
        {
            // Drops are ignored until a share is selected.
            if (mSelectedShareSummary != null)
            {
                try
                {
                    // FileDrop data is an array of full paths of the dropped files and folders.
                    string[] filesList = (string[])e.Data.GetData(DataFormats.FileDrop);
                    ArrayList filterValidFiles = FilterValidFiles(filesList);
                    ArrayList filterFolders = FilterFolders(filesList);
                    List<GalleryFileInfo> sourceFilesInfo = new List<GalleryFileInfo>();
                    if (filterValidFiles.Count == 0)
                    {
                        // Nothing is added or raised when no dropped file passes the filter, even
                        // if folders were dropped.
                        return;
                    }
                    if (filterValidFiles.Count > 0)
                    {
                        foreach (string file in filterValidFiles)
                        {
                            mImageFilesPathList.Add(file); 
                            GalleryImageItemEx img = new GalleryImageItemEx(this, string.Empty, file, file,false);
                            // Built from share_owner rather than user_name, then hashed and
                            // lowercased the same way as the other unique names.
                            string unique_name = mSelectedShareSummary.share_owner + mSelectedShareSummary.share_name + HttpUtility.UrlDecode(System.IO.Path.GetFileName(file)).ToLower();
                            string unique_filename = Encryptor.HashFromString(unique_name).ToLower();
                            img.Name = unique_filename;
                            img.Tag = this.mShareGalleryPanel.Controls.Count;

                            GalleryFileInfo gfi = new GalleryFileInfo();
                            gfi.UniqueFileName = img.Name;
                            gfi.FileLocalPath = file;
                            // Dropped files start as full local files that have not been uploaded.
                            gfi.IsThumbnail = 0;
                            gfi.IsUploaded = 0;
                            gfi.ShareOwnerName = mSelectedShareSummary.share_owner;
                            gfi.FileExtension = new FileInfo(file).Extension;
                            img.GalleryFileInfo = gfi;
                            this.OnResizeImage += new ResizeHandler(img.OnResizeImage);
                            this.OnClearImage += new ClearImageHandler(img.OnClearImage);
                            img.GalleryImageItemClicked += new GalleryImageItemClickHandlerEx(img_GalleryImageItemClicked);
                            img.GalleryImageItemDoubleClicked += new GalleryImageItemDoubleClickHandlerEx(img_GalleryImageItemDoubleClicked);
                            img.GalleryOptionsClicked += new GalleryActionHandler(Control_GalleryOptionsClicked);
                            // These six extensions, compared in lower case, get the video overlay.
                            if (gfi.FileExtension.ToLower().Equals(".wmv") ||
                                gfi.FileExtension.ToLower().Equals(".mpg") ||
                                gfi.FileExtension.ToLower().Equals(".mpeg") ||
                                gfi.FileExtension.ToLower().Equals(".avi") ||
                                gfi.FileExtension.ToLower().Equals(".m4v") ||
                                gfi.FileExtension.ToLower().Equals(".mov"))
                            {
                                img.ShowVideoLayer(true);
                            }
                            this.mShareGalleryPanel.Controls.Add(img);
                            // The count is updated after each add, so it grows as files appear.
                            this.bottomHoverCtrlOne1.UpdateFilesCount(this.mShareGalleryPanel.Controls.Count);
                            sourceFilesInfo.Add(gfi);
                            Application.DoEvents();
                        }

                        if (OnDragAndDrop != null)
                        {
                            // Raised once after all items are added, with every new file's info
                            // and the dropped folders.
                            OnDragAndDrop(sourceFilesInfo, filterFolders);
                        }
                    }
                }
                catch (Exception ee)
                {
                    DBG.ERROR(ee.ToString());
                }
            }
        }

        private void mShareGalleryPanel_DragEnter(object sender, DragEventArgs e)
        {
            // With no selected share every drag is refused.
            if (mSelectedShareSummary != null)
            {
                // The owner may always drop files.
                if (mSelectedShareSummary.share_owner == ConfigManager.Instance.UserName)
                {
                    if (e.Data.GetDataPresent(DataFormats.FileDrop))
                        e.Effect = DragDropEffects.All;
                    else
                        e.Effect = DragDropEffects.None;
                }
                else
                {
                    // Another user may drop only on a two-way share whose share_guid differs from
                    // Guid.Empty.ToString().
                    if (bIsTwoWayShare && mSelectedShareSummary.share_guid != Guid.Empty.ToString())
                    {
                        if (e.Data.GetDataPresent(DataFormats.FileDrop))
                            e.Effect = DragDropEffects.All;
                        else
                            e.Effect = DragDropEffects.None;
                    }
                    else
                    {
                        // Everything else is refused, so the DragDrop handler is never reached for
                        // it.
                        e.Effect = DragDropEffects.None;
                    }
                }
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

    }
}
