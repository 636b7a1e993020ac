using System;
using System.Collections;
using System.Collections.Generic;

using Galvilix.Utility;

namespace Gartelix.Client.Gallery
{
	/// <summary>A person of the left navigation and the circles listed under them.</summary>
	public class ShareListInfo
	{
		public string OwnerName;
		public string ProfileImagePath;
		public List<ShareSummary> InvitedShareList = new List<ShareSummary>( );
		public List<ShareSummary> PublicShareList = new List<ShareSummary>( );
	}

	/// <summary>A file or folder picked in the create-sharing-circle wizard.</summary>
	public class GalleryFileMetadata
	{
		public string FileName;
		public string Tags;
		public string Title;
		public string Description;
		public string FileExtension;
		public string FolderName;
		public string UniqueName;
		public FileType FileType;
		public bool SubFolders;
	}

	/// <summary>What the create-sharing-circle wizard collects.</summary>
	public class GalleryCreateSharingCircle
	{
		public string SharingCircleName;
		public AddPermission AddPermission;
		public ViewPermission ViewPermission;
		public string InvitationSubject;
		public string InvitationDescription;
		public ArrayList InvitationList = new ArrayList( );
		public List<GalleryFileMetadata> SharingCircleMetadata = new List<GalleryFileMetadata>( );
	}

	/// <summary>A dropped folder, and whether files added to it later are published too.</summary>
	public class AutoPublishFolder
	{
		public string FolderName;
		public bool AutoPublish;

		public AutoPublishFolder( string folder )
		{
			FolderName = folder;
		}
	}

	/// <summary>The unit of the size criterion, shown by name in a combo whose index is cast back to it.</summary>
	public enum AutoDownloadFilterBySizeOptions
	{
		KB = 0,
		MB = 1,
		GB = 2,
	}

	/// <summary>The auto-download filter of one share.</summary>
	public class AutoDownloadFileFilterInfo
	{
		public PhotoFilter Photo = new PhotoFilter( );
		/// <summary>The filter of the share's videos (the same fields as the photos').</summary>
		public PhotoFilter Video = new PhotoFilter( );

		public class PhotoFilter
		{
			public string ShareName;
			public string ShareOwner;
			public AutoDownloadFilterOptions FilterOption;
			public bool TagsEnabled;
			public string Tags;
			public bool RatingEnabled;
			public string Rating;
			public bool SizeEnabled;
			public string Filesize;
			public AutoDownloadFilterBySizeOptions FileSizeOptions;
		}
	}

	public class JoinShareRequestedInfo
	{
		public string UserName;
		public string ShareName;
		public ShareSummary ShareSummaryInfo;

		public JoinShareRequestedInfo( string userName, string shareName, ShareSummary summary )
		{
			UserName = userName;
			ShareName = shareName;
			ShareSummaryInfo = summary;
		}
	}

	public class SliderPositionArgs : EventArgs
	{
		public int CurrentPosition;

		public SliderPositionArgs( int position )
		{
			CurrentPosition = position;
		}
	}

	/// <summary>A click on a share row of the left navigation.</summary>
	public class ShareTitleCtrlArgs : EventArgs
	{
		public ShareSummary ShareSummaryInfo;
		public bool JoinClicked;
		public bool IsJoined;
		public ShareTitleCtrlEx ShareTitleCtrl;

		public ShareTitleCtrlArgs( ShareSummary summary, bool joinClicked, bool isJoined, ShareTitleCtrlEx ctrl )
		{
			ShareSummaryInfo = summary;
			JoinClicked = joinClicked;
			IsJoined = isJoined;
			ShareTitleCtrl = ctrl;
		}
	}

	/// <summary>A click on a person of the left navigation.</summary>
	public class SharingCircleCtrlArgs : EventArgs
	{
		public ShareListInfo ShareInfo;

		public SharingCircleCtrlArgs( ShareListInfo info )
		{
			ShareInfo = info;
		}
	}

	/// <summary>The Tag of the gallery's right panel: the person and the circle selected in the left navigation.</summary>
	public class SelectedUserAndShare
	{
		public SharingCircleCtrlEx SelectedUser;
		public ShareTitleCtrlEx SelectedSharingCircle;
	}

	public class AddUserEventArgs : EventArgs
	{
		public GalleryUserInfo UserInfo;
	}

	public class AddSharingCircleEventArgs : EventArgs
	{
		public GallerySharingCircle SharingCircle;
	}

	public class JoinCircleEventArgs : EventArgs
	{
		public ShareSummary ShareSummaryInfo;
	}
}
