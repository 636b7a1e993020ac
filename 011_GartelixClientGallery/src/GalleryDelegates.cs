/*
 * Declares the shared vocabulary of the gallery client: enums for alignment, button states,
 * permissions, wizard steps, toolbar, action and navigation choices, file types and search fields;
 * the storage contract for gallery data; and the delegate signatures that controls use to raise
 * events. It holds no state and runs no code. It only fixes the numeric values and signatures that
 * the rest of the client must agree on.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Collections;
using System.Drawing;
using Galvilix.Utility;
using Galvilix.DataClad;

namespace Gartelix.Client.Gallery
{
    /// <summary>
    /// Line is 0 and Rectangle takes 1 by implicit increment.
    /// </summary>
    public enum TextAlignMode
    {
        Line = 0,
        Rectangle,
    }

    /// <summary>
    /// Inside this namespace an unqualified ButtonState resolves to this enum, not the
    /// System.Windows.Forms type of the same name, because namespace members take precedence over
    /// using-directive imports.
    /// </summary>
    public enum ButtonState
    {
        Off = 0,
        On
    }

    public enum SpecialButtonState
    {
        Normal = 0,
        Hover,
        Selected,
        Disabled
    }

    /// <summary>
    /// Numbering starts at 1, so default(ViewPermission), which is 0, matches no named member.
    /// </summary>
    public enum ViewPermission
    {
        PeopleIInvite = 1,
        AnyOne = 2,
    }

    /// <summary>
    /// The same name maps to different numbers across the two permission enums: PeopleIInvite is 2
    /// here but 1 in ViewPermission. Converting between them through their integer values would
    /// therefore change meaning.
    /// </summary>
    public enum AddPermission
    {
        OnlyMe = 1,
        PeopleIInvite = 2,
    }

    /// <summary>
    /// The steps are numbered from 1 in wizard order.
    /// </summary>
    public enum CreateShareWizardSteps
    {
        AddShareNameAndMedia = 1,
        InviteFriends = 2,
    }

    /// <summary>
    /// None is -1 so that it lies outside the 0 to 6 range held by the real toolbar choices.
    /// </summary>
    public enum GalleryToolbarOptions
    {
        None = -1,
        ShareGallery = 0,
        UserSharingCircles = 1,
        UserActivities = 2,
        ShareActivities = 3,
        CreateShare = 4,
        JoinShare = 5,
        ShareInvitees = 6,
    }

    public enum TreeViewIcon
    {
        User_Group = 0,
        User = 1,
        Share = 2
    }

    /// <summary>
    /// After AddFiles = 0 the members count up implicitly, so Close is 6 and FileViewStatus is 13.
    /// Inserting a member in the middle renumbers every member after it, which matters wherever
    /// these values are stored or compared as integers.
    /// </summary>
    public enum GalleryActionOptions 
    {
        None = -1,
        AddFiles = 0,
        DeleteFile,
        ShowComment,
        ShowGallery,
        ShowPreview,
        PlaySlide,
        Close,
        OpenShell,
        DownloadFilter,
        DownloadFile,
        RemoveShare,
        SharePermission,
        EditMembers,
        FileViewStatus,
    }

    /// <summary>
    /// No values are explicit, so ShowFirst is 0 and Close is 9. This Close is a separate member
    /// from GalleryActionOptions.Close.
    /// </summary>
    public enum GalleryNavigaionOptions
    {
        ShowFirst,
        ShowPrevious,
        ShowNext,
        ShowLast,
        ShowGrid,
        ShowSlides,
        StopSlides,
        ShowZoom,
        ShowNormal,
        Close
    }
    
    /// <summary>
    /// IMAGE is 0 and VIDEO is 1.
    /// </summary>
    public enum FileType
    {
        IMAGE = 0,
        VIDEO
    }

    /// <summary>
    /// All is 0, so a default-initialised option searches every field.
    /// </summary>
    public enum GallerySearchOptions
    {
        All = 0,
        Filename,
        Comment,
        Rating,
        Tag
    }

    /// <summary>
    /// Contract for storing gallery users, sharing circles, files, feeds, comments, tags, ratings
    /// and recipients. Shares are addressed in three ways: by owner and name, by a numeric id, or
    /// by a Guid.
    /// </summary>
    public interface IGalleryDB
    {
        void Clear();
        void Save();
        /// <summary>
        /// bAddRecipients tells the implementation whether to store the circle's recipients along
        /// with the circle.
        /// </summary>
        int AddSharingCircle(GallerySharingCircle gsc, bool bAddRecipients);
        int AddGalleryFileInfo(GalleryFileInfo gfi);
        int AddShareFeed(ShareFeed sf);
        int AddUserNewsFeed(ShareUserNews sun);
        int AddAccountNewsFeed(ShareAccountNews san);
        int AddGalleryUserInfo(GalleryUserInfo gui);
        int AddGalleryUserInfoWithoutDuplicate(GalleryUserInfo gui);
        int AddShareRecipientInfo(ShareRecipient info);
        int AddShareRecipientInfoWithoutUpdatingCache(ShareRecipient info);
        /// <summary>
        /// The comment, tag and rating adders share one parameter shape and differ only in the last
        /// argument, which is text for comments and tags and a double for ratings.
        /// </summary>
        int AddComment(long fileId, string shareName, string shareOwner, string userName, string fullName, string userAvatar, string timeStamp, string commentText);
        int AddTag(long fileId, string shareName, string shareOwner, string userName, string fullName, string userAvatar, string timeStamp, string tagText);
        int AddRating(long fileId, string shareName, string shareOwner, string userName, string fullName, string userAvatar, string timeStamp, double rating);
        int AddDeletedSharingCircle(string shareName, string ownerName);
        void UpdateGalleryUserInfo(GalleryUserInfo gui);
        void UpdateShareFilterInfo(int shareid, int filtertype, string filtertext);
        void UpdateShareSummary(Guid shareGuid, string shareOwner, string shareName, ShareSummary summary);
        void UpdateShareGuid(Guid shareGuid, string shareOwner, string shareName);
        void UpdateShareUserNews(ShareUserNews userNews);
        void UpdateGalleryThumbnailInfo(GalleryFileInfo info);
        void UpdateGalleryUploadedInfo(GalleryFileInfo info);
        void UpdateGalleryNewFileStatus(GalleryFileInfo info);
        void UpdateSharePermission(long shareId, string shareName, string userName, ShareType shareType, SharePermission sharePerm);
        List<GalleryUserInfo> GetGalleryUserInfo();
        List<GallerySharingCircle> GetGallerySharingCircle();
        List<GalleryFileInfo> GetGalleryFileInfo();
        List<GalleryTagInfo> GetGalleryTagList();
        List<GalleryCommentInfo> GetGalleryCommentList();
        List<GalleryRatingInfo> GetGalleryRatingList();
        List<GalleryFileInfo> GetGalleryFileInfoList();
        List<ShareUserNews> GetShareUserNewsList();
        List<ShareAccountNews> GetShareAccountNewsList();
        List<ShareRecipient> GetShareRecipientList();
        /// <summary>
        /// Overload that takes a ShareSummary instead of returning the unfiltered recipient list.
        /// </summary>
        List<ShareRecipient> GetShareRecipientList(ShareSummary summary);
        LastProcessedAccountActivities GetLastProcessedAccountActivities();
        List<SharingCircleDeleted> GetUserDeletedSharingCircles();
        ShareFeedList GetShareFeedList();
        ArrayList GetPublishedShareList();
        void UpdateShareRecipientInfo(ShareRecipient info);
        void UpdateProcessedFeedsTimeStamp(LastProcessedAccountActivities lpac);
        void RemoveFile(long fileId);
        void RemoveSharingCircle(string shareOwner, string shareName);
        void RemoveDeletedShareInfo(string shareOwner, string shareName);
        /// <summary>
        /// The recipient is identified by share id, user name and share name, and the
        /// ShareRecipient object is passed as well.
        /// </summary>
        void RemoveRecipientInfo(int shareId, string userName, string shareName, ShareRecipient recipient);
        void RemoveShareOwner(string shareOwner);
    }

    public delegate void ResizeHandler(int newSize);

    public delegate void GalleryActionHandler(GalleryActionOptions option);
    public delegate void GalleryImageItemClickHandler(GalleryImageItem item);
    public delegate void GalleryImageItemClickHandlerEx(GalleryImageItemEx item);
    public delegate void GalleryImageItemDoubleClickHandler(GalleryImageItem item);
    public delegate void GalleryImageItemDoubleClickHandlerEx(GalleryImageItemEx item);
    public delegate void GalleryNavigaionHanlder(GalleryNavigaionOptions option);
    /// <summary>
    /// One call carries several share names plus three independent flags.
    /// </summary>
    public delegate void AddToShareListDelegate(string[] sharePlans, bool creating, bool initialized, bool url);
    public delegate void GallerySearchHandler(string searchText, GallerySearchOptions option);
    public delegate void DownloadFullImageRequestHandler(GalleryFileInfo info);
    public delegate void ClearImageHandler();
    public delegate void GalleryFileStatusHandler(GalleryFileInfo info);
    public delegate void DeleteShareFileHandler(GalleryFileInfo fileInfo);
    public delegate void DeleteFileItemHandler(GalleryFileMetadata gm);

    /// <summary>
    /// Recipient addresses arrive as strings, with the newly added addresses separate from the full
    /// set.
    /// </summary>
    public delegate void AddNewRecipientsHandler(string userName, string shareName, string subject, string message, string new_emails, string all_emails);
    public delegate void RemoveUserHandler(string shareOwner);
    public delegate void RemoveShareRecipientHandler(string userName, string shareName, ShareRecipient recipient);
    public delegate void ShareDeleteRequestHandler(string shareguid, string ownername, string sharename, string uniquename);
    public delegate void ToolbarActionHandler(GalleryToolbarOptions option);
    public delegate void UpdateSendStatusHandler(string sendStatus, bool bShowBusyImage);
    public delegate void UpdateFileCommentObjectInCacheHandler(GalleryCommentInfo info, long shareId);
    public delegate void UpdateFileRatingObjectInCacheHandler(GalleryRatingInfo info, long shareId);
    public delegate void UpdateFileTagsObjectInCacheHandler(GalleryTagInfo info, long shareId);
    /// <summary>
    /// Each handler must assign the out id before returning. If several handlers are attached to
    /// one delegate, the caller sees the id set by the last one invoked.
    /// </summary>
    public delegate void AddFileCommentHandler(GalleryCommentInfo info, long shareId, out int commentId);
    public delegate void AddFileRatingHandler(GalleryRatingInfo info, long shareId, out int ratingId);
    public delegate void AddFileTagsHandler(GalleryTagInfo info, long shareId, out int tagId);
    /// <summary>
    /// current and total let a handler report progress, such as 3 of 10.
    /// </summary>
    public delegate void NotifyStatusHandler(string message, object paramList, int current, int total);
    public delegate void ExpandRightPanelHandler(bool bExpand);
    /// <summary>
    /// The panel whose expand image was clicked is passed along with the requested expanded state.
    /// </summary>
    public delegate void ExpandImage_ClickHandler(TableLayoutPanelEx tp, bool bExpand);
    public delegate void ShareFilterUpdateHandler(AutoDownloadFileFilterInfo filterInfo);
    /// <summary>
    /// Dropped items arrive split into file entries and a separate untyped list of folders.
    /// </summary>
    public delegate void DragAndDropHandler(List<GalleryFileInfo> listOfGalleryFileInfos, ArrayList listOfFolders);
    public delegate void EnableExpandButtonHandler(bool enableButton);
    /// <summary>
    /// Carries the sender, the position of the click and the clicked file's metadata.
    /// </summary>
    public delegate void WizardFileItemClickHandler(object sender, Point position, GalleryFileMetadata gm);
    public delegate void SetControlWidthHandler(int newWidth);
    public delegate void NotifyDownloadProgress(DownloadProgressInfo processInfo);

    /// <summary>
    /// mChkType tells the handler whether the email string names an email address or a sharing
    /// circle, and bSelected gives the new check state.
    /// </summary>
    public delegate void EmailItemClickHandler(CheckBoxType mChkType, string email, bool bSelected);
    public delegate void UserAddedEventHandler(AddUserEventArgs e);
    public delegate void UserAddedEventHandlerEx(GalleryUserInfo e);
    public delegate void SharingCircleAddedEventHandler(AddSharingCircleEventArgs e);
    public delegate void JoinCircleEventHandler(JoinCircleEventArgs e);
    public delegate void ShareJoinRequestHandler(JoinShareRequestedInfo info);

    /// <summary>
    /// Passes the pressed keys together with a free-form string parameter.
    /// </summary>
    public delegate void KeyEventsHandler(object sender, Keys keys, string param);
    public delegate void ShareTitleCtrl_ClickEventHandler(object sender, ShareTitleCtrlArgs e, ShareListInfo info);
    public delegate void SharingCircleCtrl_ClickEventHandler(object sender, SharingCircleCtrlArgs e);
    /// <summary>
    /// EmailAddress is 0 and SharingCircle is 1.
    /// </summary>
    public enum CheckBoxType
    {
        EmailAddress = 0,
        SharingCircle = 1
    }
}
