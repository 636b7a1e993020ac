using System;
using System.Collections.Generic;

using Galvilix.Utility;

namespace Gartelix.Client.Gallery
{
	/// <summary>A person of the gallery (the owner is the row with UserId 0), as the User table holds it.</summary>
	public class GalleryUserInfo
	{
		public long UserId = -1;
		public string UserName;
		/// <summary>The client's id of the user's control in the left navigation (not stored).</summary>
		public string UniqueName;
		public int InvitedUser;
		public string ProfileImagePath;
		public string AvatarImageURL;
		public string AvatarImagePath;
		public string FirstName;
		public string LastName;
		public string[] Emails;
		public int PicUpdateDate;
		public int Degree;
		public GalleryShareInfo GalleryShareInfo = new GalleryShareInfo( );
	}

	/// <summary>The sharing circles of one person.</summary>
	public class GalleryShareInfo
	{
		public List<ShareSummary> ShareSummaryList = new List<ShareSummary>( );
	}

	/// <summary>A sharing circle as the SharingCircle table holds it; the server's summary is in ShareSummaryInfo.</summary>
	public class GallerySharingCircle
	{
		public long ShareId = -1;
		public long UserId;
		public string ShareTask;
		public string DownloadFolder;
		public string UniqueName;
		public ShareSummary ShareSummaryInfo = new ShareSummary( );
	}

	/// <summary>A file of a sharing circle, with the comments, tags and ratings the gallery shows on it.</summary>
	public class GalleryFileInfo
	{
		public long FileId = -1;
		public string FileName;
		public string UniqueFileName;
		public string FileLocalPath;
		public string FilePathcode;
		public string FileCachePath;
		/// <summary>Unix seconds as text.</summary>
		public string Timestamp;
		public string FileType;
		public string FileExtension;
		public string Title;
		public string Author;
		public string Subject;
		public string ThumbUrl;
		public string SourceUrl;
		public string ShareName;
		public string ShareOwnerName;
		public long ShareId;
		public long UserId;
		public int IsThumbnail;
		public int IsUploaded;
		public int IsNew;
		public List<GalleryCommentInfo> GalleryCommentInfo = new List<GalleryCommentInfo>( );
		public List<GalleryTagInfo> GalleryTagInfo = new List<GalleryTagInfo>( );
		public List<GalleryRatingInfo> GalleryRatingInfo = new List<GalleryRatingInfo>( );
	}

	public class GalleryCommentInfo
	{
		public long Commentid = -1;
		public long Fileid;
		public string ShareName;
		public string ShareOwner;
		public string UserName;
		public string FullName;
		public string AvatarPath;
		public string Timestamp;
		public string Commenttext;
	}

	public class GalleryTagInfo
	{
		public long TagId = -1;
		public long Fileid;
		public string ShareName;
		public string ShareOwner;
		public string UserName;
		public string FullName;
		public string AvatarPath;
		public string Timestamp;
		public string TagText;
	}

	public class GalleryRatingInfo
	{
		public long RatingId = -1;
		public long Fileid;
		public string ShareName;
		public string ShareOwner;
		public string UserName;
		public string FullName;
		public string UserAvatar;
		public string Timestamp;
		public double RatingValue;
	}

	/// <summary>A circle the user removed, kept so that it is not listed again.</summary>
	public class SharingCircleDeleted
	{
		public int ShareId;
		public string ShareName;
		public string ShareOwner;
	}

	/// <summary>The time stamps (Unix seconds) of the newest account and news feed items already handled.</summary>
	public class LastProcessedAccountActivities
	{
		public long NameChangeTimeStamp;
		public long EmailAddedTimeStamp;
		public long EmailRemovedTimeStamp;
		public long EmptyEmailTimeStamp;
		public long AvatarChangedTimeStamp;
		public long AccountNewsRssPollingTimeStamp;
		public long UserNewsRssPollingTimeStamp;
		public long ShareNewsRssPollingTimeStamp;
		public long AccountUpgradeTimeStamp;
	}
}
