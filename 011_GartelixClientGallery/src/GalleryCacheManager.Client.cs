using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Windows.Forms;

using Galvilix.Utility;

namespace Gartelix.Client.Gallery
{
	/// <summary>
	/// The members of the gallery cache that the client (009) calls: the owner and the users, their
	/// sharing circles, the circles' files with their comments, tags and ratings, and the cache
	/// pictures (gallery thumbnails and avatars) made from local files or the server's.
	/// </summary>
	public sealed partial class GalleryCacheManager
	{
		private const int CacheImageSize = 500;

		private GalleryUserInfo mOwnerInfo;
		private Dictionary<string, GalleryUserInfo> mUsers = new Dictionary<string, GalleryUserInfo>( StringComparer.OrdinalIgnoreCase );
		private List<GallerySharingCircle> mOwnerCircles = new List<GallerySharingCircle>( );
		private List<GallerySharingCircle> mUserCircles = new List<GallerySharingCircle>( );
		private Dictionary<long, List<GalleryFileInfo>> mShareFiles = new Dictionary<long, List<GalleryFileInfo>>( );
		private Hashtable mFileComments = new Hashtable( );
		private Hashtable mFileTags = new Hashtable( );
		private Hashtable mFileRatings = new Hashtable( );

		#region Users
		public void AddOwnerInfo( GalleryUserInfo info )
		{
			lock( mCacheLock )
			{
				mOwnerInfo = info;
				mUsers[info.UserName] = info;
			}
		}

		public void AddUserInfo( GalleryUserInfo info )
		{
			lock( mCacheLock )
			{
				if( !mUsers.ContainsKey( info.UserName ) )
					mUsers[info.UserName] = info;
			}
		}

		public void UpdateGalleryUserInfo( GalleryUserInfo info )
		{
			lock( mCacheLock )
			{
				GalleryUserInfo old;
				if( mUsers.TryGetValue( info.UserName, out old ) && info.GalleryShareInfo.ShareSummaryList.Count == 0 )
					info.GalleryShareInfo = old.GalleryShareInfo;
				mUsers[info.UserName] = info;
				if( mOwnerInfo != null && string.Compare( mOwnerInfo.UserName, info.UserName, true ) == 0 )
					mOwnerInfo = info;
			}
		}

		public GalleryUserInfo GetGalleryUserInfo( string userName )
		{
			lock( mCacheLock )
			{
				GalleryUserInfo info;
				return userName != null && mUsers.TryGetValue( userName, out info ) ? info : null;
			}
		}

		/// <summary>The user's id in the gallery database, or -1.</summary>
		public long GetGalleryUserId( string userName )
		{
			GalleryUserInfo info = GetGalleryUserInfo( userName );
			return info == null ? -1 : info.UserId;
		}

		/// <summary>The names of all users of the cache.</summary>
		public ArrayList GetUserNameList( )
		{
			lock( mCacheLock )
			{
				return new ArrayList( mUsers.Keys );
			}
		}

		/// <summary>The users who share circles with the owner, by name.</summary>
		public Hashtable GetUserShareList( )
		{
			Hashtable list = new Hashtable( );
			lock( mCacheLock )
			{
				foreach( GallerySharingCircle circle in mUserCircles )
				{
					string user = circle.ShareSummaryInfo.user_name;
					GalleryUserInfo info;
					if( user != null && !list.ContainsKey( user ) && mUsers.TryGetValue( user, out info ) )
						list[user] = info;
				}
			}
			return list;
		}

		/// <summary>The user names of all recipients of the cached circles.</summary>
		public ArrayList GetShareRecipientNameList( )
		{
			ArrayList names = new ArrayList( );
			lock( mCacheLock )
			{
				foreach( ShareRecipient recipient in mShareRecipientList )
				{
					if( !string.IsNullOrEmpty( recipient.user_name ) && !names.Contains( recipient.user_name ) )
						names.Add( recipient.user_name );
				}
			}
			return names;
		}

		public void RemoveRecipientInfo( int shareId, string userName, string shareName, ShareRecipient recipient )
		{
			lock( mCacheLock )
			{
				mShareRecipientList.RemoveAll( delegate( ShareRecipient sr ) { return sr.shareId == shareId && sr.email == recipient.email; } );
			}
		}
		#endregion

		#region Sharing circles
		private static void PutCircle( List<GallerySharingCircle> circles, GallerySharingCircle circle )
		{
			circles.RemoveAll( delegate( GallerySharingCircle c )
			{
				return c.ShareSummaryInfo.share_name == circle.ShareSummaryInfo.share_name &&
					string.Compare( c.ShareSummaryInfo.user_name, circle.ShareSummaryInfo.user_name, true ) == 0;
			} );
			circles.Add( circle );
		}

		private void AddSummaryToUser( ShareSummary summary )
		{
			GalleryUserInfo user;
			if( summary.user_name != null && mUsers.TryGetValue( summary.user_name, out user ) )
			{
				user.GalleryShareInfo.ShareSummaryList.RemoveAll( delegate( ShareSummary s ) { return s.share_name == summary.share_name; } );
				user.GalleryShareInfo.ShareSummaryList.Add( summary );
			}
		}

		/// <summary>A circle of the owner, with the server's summary of it.</summary>
		public void AddOwnerSharingCircle( GallerySharingCircle circle, ShareSummary summary )
		{
			lock( mCacheLock )
			{
				circle.ShareSummaryInfo = summary;
				PutCircle( mOwnerCircles, circle );
				AddSummaryToUser( summary );
			}
		}

		/// <summary>A circle another user shares with the owner.</summary>
		public void AddUserSharingCircle( GallerySharingCircle circle, ShareSummary summary )
		{
			lock( mCacheLock )
			{
				circle.ShareSummaryInfo = summary;
				PutCircle( mUserCircles, circle );
				AddSummaryToUser( summary );
			}
		}

		private GallerySharingCircle FindCircle( string shareOwner, string shareName )
		{
			Predicate<GallerySharingCircle> match = delegate( GallerySharingCircle c )
			{
				return c.ShareSummaryInfo.share_name == shareName && string.Compare( c.ShareSummaryInfo.user_name, shareOwner, true ) == 0;
			};
			return mOwnerCircles.Find( match ) ?? mUserCircles.Find( match );
		}

		public GallerySharingCircle GetGallerySharingCircle( string shareOwner, string shareName )
		{
			lock( mCacheLock )
			{
				return FindCircle( shareOwner, shareName );
			}
		}

		/// <summary>The circle's id in the gallery database, or -1.</summary>
		public long GetSharingCircleId( string shareName, string shareOwner )
		{
			GallerySharingCircle circle = GetGallerySharingCircle( shareOwner, shareName );
			return circle == null ? -1 : circle.ShareId;
		}

		public void RemoveSharingCircle( string shareOwner, string shareName )
		{
			lock( mCacheLock )
			{
				GallerySharingCircle circle = FindCircle( shareOwner, shareName );
				if( circle == null )
					return;
				mOwnerCircles.Remove( circle );
				mUserCircles.Remove( circle );
				List<GalleryFileInfo> files;
				if( mShareFiles.TryGetValue( circle.ShareId, out files ) )
				{
					foreach( GalleryFileInfo file in files )
						ForgetFileNotes( file.FileId );
					mShareFiles.Remove( circle.ShareId );
				}
				GalleryUserInfo user;
				if( mUsers.TryGetValue( shareOwner, out user ) )
					user.GalleryShareInfo.ShareSummaryList.RemoveAll( delegate( ShareSummary s ) { return s.share_name == shareName; } );
			}
		}

		public void UpdateShareGuid( Guid shareGuid, string shareOwner, string shareName )
		{
			lock( mCacheLock )
			{
				GallerySharingCircle circle = FindCircle( shareOwner, shareName );
				if( circle != null )
					circle.ShareSummaryInfo.share_guid = shareGuid.ToString( );
			}
		}

		public void UpdateShareSummary( Guid shareGuid, string shareOwner, string shareName, ShareSummary summary )
		{
			lock( mCacheLock )
			{
				GallerySharingCircle circle = FindCircle( shareOwner, shareName );
				if( circle != null )
				{
					circle.ShareSummaryInfo = summary;
					circle.ShareSummaryInfo.share_guid = shareGuid.ToString( );
					AddSummaryToUser( summary );
				}
			}
		}

		public void UpdateShareFilter( string userName, string shareName, int filterType, string filterText )
		{
			lock( mCacheLock )
			{
				GallerySharingCircle circle = FindCircle( userName, shareName );
				if( circle != null )
				{
					circle.ShareSummaryInfo.filter_type = filterType.ToString( );
					circle.ShareSummaryInfo.filter_text = filterText;
				}
			}
		}

		/// <summary>The same codes the gallery database keeps: is_public "1" public, share_perm "1" viewer, "3" member.</summary>
		public void UpdateSharePermission( long shareId, string shareName, string userName, ShareType shareType, SharePermission sharePerm )
		{
			lock( mCacheLock )
			{
				GallerySharingCircle circle = FindCircle( userName, shareName );
				if( circle != null )
				{
					circle.ShareSummaryInfo.is_public = ( shareType == ShareType.Public ) ? "1" : "0";
					circle.ShareSummaryInfo.share_perm = ( sharePerm == SharePermission.Viewer ) ? "1" : "3";
				}
			}
		}
		#endregion

		#region Files, comments, tags and ratings
		/// <summary>The circle's cached files, or null when none are cached.</summary>
		public List<GalleryFileInfo> GetShareFilesList( long shareId )
		{
			lock( mCacheLock )
			{
				List<GalleryFileInfo> files;
				return mShareFiles.TryGetValue( shareId, out files ) ? files : null;
			}
		}

		public void AddShareFileInfo( GalleryFileInfo info )
		{
			lock( mCacheLock )
			{
				List<GalleryFileInfo> files;
				if( !mShareFiles.TryGetValue( info.ShareId, out files ) )
				{
					files = new List<GalleryFileInfo>( );
					mShareFiles[info.ShareId] = files;
				}
				files.RemoveAll( delegate( GalleryFileInfo f ) { return SameFile( f, info ); } );
				files.Add( info );
			}
		}

		private static bool SameFile( GalleryFileInfo a, GalleryFileInfo b )
		{
			if( a.FileId != -1 && a.FileId == b.FileId )
				return true;
			return !string.IsNullOrEmpty( a.UniqueFileName ) && a.UniqueFileName == b.UniqueFileName;
		}

		/// <summary>A file's local and cache paths after it was downloaded.</summary>
		public void UpdateFileDownloadInfo( GalleryFileInfo info )
		{
			lock( mCacheLock )
			{
				List<GalleryFileInfo> files;
				if( mShareFiles.TryGetValue( info.ShareId, out files ) )
				{
					GalleryFileInfo file = files.Find( delegate( GalleryFileInfo f ) { return SameFile( f, info ); } );
					if( file != null && file != info )
					{
						file.FileLocalPath = info.FileLocalPath;
						file.FileCachePath = info.FileCachePath;
						file.IsThumbnail = info.IsThumbnail;
					}
				}
			}
		}

		public void RemoveFile( GalleryFileInfo info )
		{
			lock( mCacheLock )
			{
				List<GalleryFileInfo> files;
				if( mShareFiles.TryGetValue( info.ShareId, out files ) )
					files.RemoveAll( delegate( GalleryFileInfo f ) { return SameFile( f, info ); } );
				ForgetFileNotes( info.FileId );
			}
		}

		private void ForgetFileNotes( long fileId )
		{
			mFileComments.Remove( fileId );
			mFileTags.Remove( fileId );
			mFileRatings.Remove( fileId );
		}

		private static void AddNote<T>( Hashtable notes, long fileId, T note )
		{
			List<T> list = (List<T>)notes[fileId];
			if( list == null )
			{
				list = new List<T>( );
				notes[fileId] = list;
			}
			list.Add( note );
		}

		public void AddFileCommentInfo( long fileId, GalleryCommentInfo info )
		{
			lock( mCacheLock )
			{
				AddNote( mFileComments, fileId, info );
			}
		}

		public void AddFileTagInfo( long fileId, GalleryTagInfo info )
		{
			lock( mCacheLock )
			{
				AddNote( mFileTags, fileId, info );
			}
		}

		public void AddFileRatingInfo( long fileId, GalleryRatingInfo info )
		{
			lock( mCacheLock )
			{
				AddNote( mFileRatings, fileId, info );
			}
		}

		/// <summary>File id → List&lt;GalleryCommentInfo&gt;.</summary>
		public Hashtable GetFileCommentList( )
		{
			return mFileComments;
		}

		/// <summary>File id → List&lt;GalleryTagInfo&gt;.</summary>
		public Hashtable GetFileTagList( )
		{
			return mFileTags;
		}

		/// <summary>File id → List&lt;GalleryRatingInfo&gt;.</summary>
		public Hashtable GetFileRatingList( )
		{
			return mFileRatings;
		}
		#endregion

		#region Cache pictures
		private static void SaveJpeg( Image image, string path )
		{
			string folder = Path.GetDirectoryName( path );
			if( !string.IsNullOrEmpty( folder ) && !Directory.Exists( folder ) )
				Directory.CreateDirectory( folder );
			image.Save( path, ImageFormat.Jpeg );
		}

		/// <summary>The gallery's picture of a local image: at most 500 pixels on its longer side.</summary>
		public void GenerateGalleryCacheImage( string sourcePath, string cachePath )
		{
			try
			{
				using( Image source = Image.FromFile( sourcePath ) )
				{
					double scale = Math.Min( 1.0, (double)CacheImageSize / Math.Max( source.Width, source.Height ) );
					using( Bitmap scaled = new Bitmap( source, Math.Max( 1, (int)( source.Width * scale ) ), Math.Max( 1, (int)( source.Height * scale ) ) ) )
						SaveJpeg( scaled, cachePath );
				}
			}
			catch( Exception e )
			{
				DBG.ERROR( "GalleryCacheManager::GenerateGalleryCacheImage() - " + sourcePath + ": " + e.Message );
			}
		}

		/// <summary>Saves the server's picture at url as the cache picture.</summary>
		public void GenerateGalleryCacheImageFromURL( string url, string cachePath )
		{
			try
			{
				string folder = Path.GetDirectoryName( cachePath );
				if( !string.IsNullOrEmpty( folder ) && !Directory.Exists( folder ) )
					Directory.CreateDirectory( folder );
				using( WebClient client = new WebClient( ) )
					client.DownloadFile( url, cachePath );
			}
			catch( Exception e )
			{
				DBG.ERROR( "GalleryCacheManager::GenerateGalleryCacheImageFromURL() - " + url + ": " + e.Message );
			}
		}

		/// <summary>
		/// A user's avatar pictures: the profile picture (fetched from avatarImageUrl when it is not
		/// on disk) cut square to 64 (avatar), 24 (small), 48 (user) and 32 (member) pixels; an empty
		/// path is left out.
		/// </summary>
		public void GenerateAvatarFrameImageURL( string profileImagePath, string avatarImageUrl, string avatarImagePath,
			string avatarSmallImagePath, string userAvatarPath, string memberAvatarPath )
		{
			try
			{
				if( !File.Exists( profileImagePath ) && !string.IsNullOrEmpty( avatarImageUrl ) )
					GenerateGalleryCacheImageFromURL( avatarImageUrl, profileImagePath );
				if( !File.Exists( profileImagePath ) )
					return;
				using( Image profile = Image.FromFile( profileImagePath ) )
				{
					string[] paths = { avatarImagePath, avatarSmallImagePath, userAvatarPath, memberAvatarPath };
					int[] sizes = { 64, 24, 48, 32 };
					for( int i = 0; i < paths.Length; i++ )
					{
						if( string.IsNullOrEmpty( paths[i] ) )
							continue;
						using( Bitmap framed = CropImage( profile, sizes[i], sizes[i], AnchorStyles.Top ) )
							SaveJpeg( framed, paths[i] );
					}
				}
			}
			catch( Exception e )
			{
				DBG.ERROR( "GalleryCacheManager::GenerateAvatarFrameImageURL() - " + profileImagePath + ": " + e.Message );
			}
		}
		#endregion
	}
}
