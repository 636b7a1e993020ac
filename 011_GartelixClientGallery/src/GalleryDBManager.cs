/*
 * Stores and reads a gallery's local data through SQL over IDbConnection objects that a
 * GallerySqlDelegate opens and parameterises. The data covers users, sharing circles, files,
 * comments, tags, ratings, share recipients, feed and news items, deleted-share markers and
 * processed-feed timestamps. Public methods without a connection argument take the mSyncRoot lock,
 * open a connection, call a worker that takes that connection, and dispose the connection in a
 * finally block. Workers mostly catch and log exceptions through DBG and report failure as -1,
 * null or a partly filled list. Inserts look the row up first, insert only when it is absent, then
 * look it up again to return the stored id.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Data;

using Galvilix.Utility;

namespace Gartelix.Client.Gallery
{
	/// <summary>
	/// The custom code to implement database access for the Gallery. 
	/// </summary>
	public class GalleryDBManager : IGalleryDB
	{
		#region Members
		/// <summary>
		/// Static, so one value is shared by every instance; it is fixed at 1.0.0 when the class is
		/// first used.
		/// </summary>
		private static readonly System.Version sCodeVersion = new System.Version( 1, 0, 0 );
		/// <summary>
		/// Opens every connection, supplies the connection string and binds every command
		/// parameter, so all SQL in this class goes through it. A null delegate makes the first
		/// database call throw NullReferenceException.
		/// </summary>
		private GallerySqlDelegate mDelegate;
		/// <summary>
		/// Lock object for every method that opens its own connection. It belongs to the instance,
		/// so two GalleryDBManager objects do not serialize against each other. C# lock is
		/// reentrant on one thread, which is what lets InsertSharingCircle, already under the lock
		/// through AddSharingCircle, call AddShareRecipientInfo that takes the same lock again.
		/// </summary>
		private object mSyncRoot = new object( );
		private System.Version mVersion = new System.Version( 0, 0, 0 );
		#endregion

		/// <summary>
		/// Keeps the delegate without checking it. No connection is opened here: each later call
		/// opens and disposes its own.
		/// </summary>
		public GalleryDBManager( GallerySqlDelegate del )
		{
			mDelegate = del;
		}

		#region IDisposable Members
		/// <summary>
		/// There is nothing to release, because connections are opened and disposed inside each
		/// call rather than held by the manager.
		/// </summary>
		public void Dispose( )
		{
		}
		#endregion

		#region IGalleryDB Members

		/// <summary>
		/// Nothing to flush here, because every insert, update and delete in this class runs its
		/// command immediately on its own connection.
		/// </summary>
		public void Save( )
		{
		}

		/// <summary>
		/// Under the lock, opens a connection with true as the delegate's second argument, where
		/// every other method passes false, and disposes it in the finally block. No command is run
		/// on that connection.
		/// </summary>
		public void Clear( )
		{
			lock( mSyncRoot )
			{
				IDbConnection conn = mDelegate.Connect( mDelegate.GetConnectionString( ), true );
				try
				{
				}
				finally
				{
					// The null check lets the finally block run without a NullReferenceException
					// if Connect returned null, so an exception from the try block is not replaced
					// by a new one.
					if( conn != null )
						conn.Dispose( );
				}
			}
		}
		#endregion

		#region Database Implementation

		/// <summary>
		/// Callers pass an open connection and handle locking themselves; UpdateGalleryUserInfo is
		/// the wrapper that does both. Only first name, last name, e-mails and picture date are
		/// rewritten: user name, avatar and profile fields keep their stored values. Any exception
		/// is logged and swallowed, and the method returns whatever id it had reached.
		/// </summary>
		public int ModifyGalleryUserInfo( IDbConnection conn, GalleryUserInfo userInfo )
		{
			int userId = -1;
			try
			{
				// Updates only; an unknown user name leaves the table untouched and returns -1.
				// The row is located by name, and the UPDATE targets that row's id.
				userId = FindUserIdByName( conn, userInfo.UserName );
				if( userId != -1 )
				{
					using( IDbCommand cmd = conn.CreateCommand( ) )
					{
						cmd.CommandText = "UPDATE [User] set firstname = @firstname, lastname = @lastname, emails = @emails, picupdatedate = @picupdatedate where userid = @userid;";

						mDelegate.AddParameter( cmd.Parameters, "@firstname", userInfo.FirstName );
						mDelegate.AddParameter( cmd.Parameters, "@lastname", userInfo.LastName );
						// E-mails are stored as one comma-joined string: an array holding "p" and
						// "q" becomes "p,q", and a null array becomes an empty string.
						// LoadGalleryUserInfo and FindGalleryUserInfo split on commas to rebuild
						// the array.
						mDelegate.AddParameter( cmd.Parameters, "@emails", userInfo.Emails == null ? string.Empty : string.Join( ",", userInfo.Emails ) );
						mDelegate.AddParameter( cmd.Parameters, "@picupdatedate", userInfo.PicUpdateDate );
						mDelegate.AddParameter( cmd.Parameters, "@userid", userId );

						cmd.ExecuteNonQuery( );
						// The id is read again by the same user name; the update does not touch
						// username, so this yields the id already used unless the row disappeared
						// in between.
						userId = FindUserIdByName( conn, userInfo.UserName );
					}
				}
			}
			catch( Exception e )
			{
				DBG.INFO( "GalleryDBManager::InsertGalleryUserInfo - Failed to Insert" + e.ToString( ) );
			}
			return userId;
		}

		/// <summary>
		/// Sets isthumbnail to 0 on the file found by local path and share id, whatever
		/// fileInfo.IsThumbnail holds; only the path and share id are read from fileInfo. Returns
		/// the file id, or -1 when no such file exists or a step throws.
		/// </summary>
		public int ModifyGalleryThumbnailInfo( IDbConnection conn, GalleryFileInfo fileInfo )
		{
			int fileId = -1;
			try
			{
				fileId = FindGalleryFileId( conn, fileInfo.FileLocalPath, fileInfo.ShareId );
				if( fileId != -1 )
				{
					using( IDbCommand cmd = conn.CreateCommand( ) )
					{
						cmd.CommandText = "UPDATE [File] set isthumbnail = 0 where fileid=@fileid";

						mDelegate.AddParameter( cmd.Parameters, "@fileid", fileId );

						cmd.ExecuteNonQuery( );
						// Read-back by the same path and share id; the update changes neither
						// column, so the result equals the id used in the WHERE clause.
						fileId = FindGalleryFileId( conn, fileInfo.FileLocalPath, fileInfo.ShareId );
					}
				}
			}
			catch( Exception e )
			{
				DBG.INFO( "GalleryDBManager::InsertGalleryUserInfo - Failed to Insert" + e.ToString( ) );
			}
			return fileId;
		}

		/// <summary>
		/// Sets isuploaded to 1 on the file found by local path and share id; this method only ever
		/// sets the flag, never clears it. Returns the file id, or -1 when the file is missing or
		/// an exception was logged.
		/// </summary>
		public int ModifyGalleryUploadedInfo( IDbConnection conn, GalleryFileInfo fileInfo )
		{
			int fileId = -1;
			try
			{
				fileId = FindGalleryFileId( conn, fileInfo.FileLocalPath, fileInfo.ShareId );
				if( fileId != -1 )
				{
					//set file table to says it is uploaded.
					using( IDbCommand cmd = conn.CreateCommand( ) )
					{
						cmd.CommandText = "UPDATE [File] set isuploaded = 1 where fileid=@fileid";

						mDelegate.AddParameter( cmd.Parameters, "@fileid", fileId );

						cmd.ExecuteNonQuery( );
						fileId = FindGalleryFileId( conn, fileInfo.FileLocalPath, fileInfo.ShareId );
					}
				}
			}
			catch( Exception e )
			{
				DBG.INFO( "GalleryDBManager::InsertGalleryUserInfo - Failed to Insert" + e.ToString( ) );
			}
			return fileId;
		}

		/// <summary>
		/// Sets isnew to 0 on the file found by local path and share id, so a later read through
		/// GetGalleryFileInfoFromReader gives IsNew 0 for that row. Returns the file id, or -1 when
		/// the file is missing or a step fails.
		/// </summary>
		public int ModifyGalleryNewFileStatus( IDbConnection conn, GalleryFileInfo fileInfo )
		{
			int fileId = -1;
			try
			{
				fileId = FindGalleryFileId( conn, fileInfo.FileLocalPath, fileInfo.ShareId );
				if( fileId != -1 )
				{
					//update file table to says it is not a new file.
					using( IDbCommand cmd = conn.CreateCommand( ) )
					{
						cmd.CommandText = "UPDATE [File] set isnew = 0 where fileid=@fileid";

						mDelegate.AddParameter( cmd.Parameters, "@fileid", fileId );

						cmd.ExecuteNonQuery( );
						fileId = FindGalleryFileId( conn, fileInfo.FileLocalPath, fileInfo.ShareId );
					}
				}
			}
			catch( Exception e )
			{
				DBG.INFO( "GalleryDBManager::InsertGalleryUserInfo - Failed to Insert" + e.ToString( ) );
			}
			return fileId;
		}

		/// <summary>
		/// This method has no try/catch, unlike the other Modify methods, so a database error
		/// propagates through UpdateSharePermission to its caller once the connection is disposed.
		/// A shareId of 0 or below is treated as unknown and resolved from shareName and userName;
		/// if that lookup yields -1 nothing is written.
		/// </summary>
		public void ModifySharePermission( IDbConnection conn, long shareId, string shareName, string userName, ShareType shareType,SharePermission sharePerm )
		{
			if( shareId <= 0 )
			{
				// FindGallerySharingCircleId does not filter on isdeleted, so here a circle
				// flagged deleted can still be matched, whereas FindSharingCircleId would skip it.
				shareId = FindGallerySharingCircleId( conn, shareName, userName );
			}

			if( shareId != -1 )
			{
				//Set ispublic and shareperm tag to the sharing circle table.
				string isPublic = ( shareType == ShareType.Public ) ? "1" : "0";
				// Worked example: ShareType.Public with SharePermission.Viewer writes ispublic "1"
				// and shareperm "1". Any other ShareType writes "0", and any permission other than
				// Viewer writes "3". Both values are bound as strings, not numbers.
				string shareperm = ( sharePerm == SharePermission.Viewer ) ? "1" : "3"; // 1 is Viewer and 3 is Admin.
				using( IDbCommand cmd = conn.CreateCommand( ) )
				{
					cmd.CommandText = "update [SharingCircle] set ispublic = @ispublic, shareperm = @shareperm where shareid = @shareid";

					mDelegate.AddParameter( cmd.Parameters, "@ispublic", isPublic );
					mDelegate.AddParameter( cmd.Parameters, "@shareperm", shareperm );
					mDelegate.AddParameter( cmd.Parameters, "@shareid", shareId );

					cmd.ExecuteNonQuery( );
				}
			}
		}

		/// <summary>
		/// Writes filter type and text onto the circle row with the given id without looking the
		/// row up first. Only -1 skips the UPDATE: 0, or an id with no row, runs a statement that
		/// changes nothing. Errors are logged and swallowed.
		/// </summary>
		public void ModifyShareFilterInfo( IDbConnection conn, int shareid, int filtertype, string filtertext )
		{
			try
			{
				if( shareid != -1 )
				{
					using( IDbCommand cmd = conn.CreateCommand( ) )
					{
						cmd.CommandText = "UPDATE [SharingCircle] set filtertype = @filtertype, filtertext = @filtertext where shareid = @shareid;";

						mDelegate.AddParameter( cmd.Parameters, "@filtertype", filtertype );
						mDelegate.AddParameter( cmd.Parameters, "@filtertext", filtertext );
						mDelegate.AddParameter( cmd.Parameters, "@shareid", shareid );

						cmd.ExecuteNonQuery( );
					}
				}
			}
			catch( Exception e )
			{
				DBG.INFO( "GalleryDBManager::InsertGalleryUserInfo - Failed to Insert" + e.ToString( ) );
			}
		}

		/// <summary>
		/// Finds a non-deleted circle by name and owner, then overwrites its summary columns from
		/// sharingCircle. The shareguid column takes the shareGuid argument, not a value from the
		/// summary. A missing circle and a logged exception both leave the table unchanged, and
		/// nothing is returned, so callers cannot tell the cases apart.
		/// </summary>
		public void ModifyShareSummary( IDbConnection conn, Guid shareGuid, string shareOwner, string shareName, ShareSummary sharingCircle )
		{
			int shareId = -1;
			try
			{
				shareId = FindSharingCircleId( conn, shareName, shareOwner );
				if( shareId != -1 )
				{
					//update sharingcircle table
					using( IDbCommand cmd = conn.CreateCommand( ) )
					{
						cmd.CommandText = "UPDATE [SharingCircle] set shareguid = @shareguid, sharename = @sharename, ownername = @ownername, owneremail = @owneremail, totalcount = @totalcount, totalsize = @totalsize, imagecount = @imagecount, imagesize = @imagesize, videocount = @videocount, videosize = @videosize, subscribercount = @subscribercount, viewercount = @viewercount, rssurl = @rssurl, picurl = @picurl, galleryurl = @galleryurl, picdate = @picdate, displaytext = @displaytext, newstopic = @newstopic, newsurl = @newsurl, description = @description, subject = @subject, message = @message, timestamp = @timestamp, canupload = @canupload, autojoin = @autojoin, hasjoined = @hasjoined, shareguid = @shareguid where shareid = @shareid;";

						// The Guid is bound as its ToString() text, the hyphenated 32-hex-digit
						// form. FindSharingCircleId(conn, share_guid) matches the column
						// textually, so it needs the same form to find this row.
						mDelegate.AddParameter( cmd.Parameters, "@shareguid", shareGuid.ToString( ) );
						mDelegate.AddParameter( cmd.Parameters, "@sharename", sharingCircle.share_name );
						mDelegate.AddParameter( cmd.Parameters, "@ownername", sharingCircle.share_owner );
						mDelegate.AddParameter( cmd.Parameters, "@owneremail", sharingCircle.creator_email );
						mDelegate.AddParameter( cmd.Parameters, "@totalcount", sharingCircle.total_count );
						mDelegate.AddParameter( cmd.Parameters, "@totalsize", sharingCircle.total_size );
						mDelegate.AddParameter( cmd.Parameters, "@imagecount", sharingCircle.image_count );
						mDelegate.AddParameter( cmd.Parameters, "@imagesize", sharingCircle.image_size );
						mDelegate.AddParameter( cmd.Parameters, "@videocount", sharingCircle.video_count );
						mDelegate.AddParameter( cmd.Parameters, "@videosize", sharingCircle.video_size );
						mDelegate.AddParameter( cmd.Parameters, "@subscribercount", sharingCircle.subscriber_count );
						mDelegate.AddParameter( cmd.Parameters, "@viewercount", sharingCircle.viewer_count );
						mDelegate.AddParameter( cmd.Parameters, "@rssurl", sharingCircle.rss_url );
						mDelegate.AddParameter( cmd.Parameters, "@picurl", sharingCircle.pic_url );
						mDelegate.AddParameter( cmd.Parameters, "@galleryurl", sharingCircle.gallery_url );
						mDelegate.AddParameter( cmd.Parameters, "@picdate", sharingCircle.pic_update_date );
						mDelegate.AddParameter( cmd.Parameters, "@displaytext", sharingCircle.display_text );
						mDelegate.AddParameter( cmd.Parameters, "@newstopic", sharingCircle.news_topic );
						mDelegate.AddParameter( cmd.Parameters, "@newsurl", sharingCircle.news_url );
						mDelegate.AddParameter( cmd.Parameters, "@description", sharingCircle.description );
						mDelegate.AddParameter( cmd.Parameters, "@subject", sharingCircle.subject );
						mDelegate.AddParameter( cmd.Parameters, "@message", sharingCircle.message );
						mDelegate.AddParameter( cmd.Parameters, "@timestamp", sharingCircle.timestamp );
						mDelegate.AddParameter( cmd.Parameters, "@canupload", sharingCircle.can_upload );
						mDelegate.AddParameter( cmd.Parameters, "@autojoin", sharingCircle.auto_join );
						mDelegate.AddParameter( cmd.Parameters, "@hasjoined", sharingCircle.has_joined );
						mDelegate.AddParameter( cmd.Parameters, "@filtertype", sharingCircle.filter_type );
						mDelegate.AddParameter( cmd.Parameters, "@filtertext", sharingCircle.filter_text );
						mDelegate.AddParameter( cmd.Parameters, "@previewurls", sharingCircle.preview_thumb_urls );
						mDelegate.AddParameter( cmd.Parameters, "@ispublic", sharingCircle.is_public );
						mDelegate.AddParameter( cmd.Parameters, "@shareperm", sharingCircle.share_perm );
						mDelegate.AddParameter( cmd.Parameters, "@shareid", shareId );
						cmd.ExecuteNonQuery( );

						if( sharingCircle.recipients != null )
						{
							int count = sharingCircle.recipients.Count;
						}
					}
				}

			}
			catch( Exception e )
			{
				DBG.INFO( "GalleryDBManager::ModifyShareSummary - Failed to Update" + e.ToString( ) );
			}
		}

		/// <summary>
		/// Changes only the shareguid of the non-deleted circle found by name and owner. The guid
		/// is written as Guid.ToString() text. A missing circle is a silent no-op and errors are
		/// logged.
		/// </summary>
		public void ModifyShareGuid( IDbConnection conn, Guid shareGuid, string shareOwner, string shareName )
		{
			int shareId = -1;
			try
			{
				shareId = FindSharingCircleId( conn, shareName, shareOwner );
				if( shareId != -1 )
				{
					using( IDbCommand cmd = conn.CreateCommand( ) )
					{
						cmd.CommandText = "UPDATE [SharingCircle] SET shareguid = @shareguid " +
											" WHERE shareid = @shareid;";

						mDelegate.AddParameter( cmd.Parameters, "@shareguid", shareGuid.ToString( ) );
						mDelegate.AddParameter( cmd.Parameters, "@shareid", shareId );
						cmd.ExecuteNonQuery( );
					}
				}
			}
			catch( Exception e )
			{
				DBG.INFO( "GalleryDBManager::ModifyShareGuid - Failed to Update" + e.ToString( ) );
			}
		}

		/// <summary>
		/// The news row is located by share name, owner, event code and timestamp, all taken from
		/// userNews, and only its isprocessed value is rewritten. A row that differs in any of the
		/// four is left untouched, and a miss is not reported.
		/// </summary>
		public void ModifyShareUserNews( IDbConnection conn, ShareUserNews userNews )
		{
			int newsId = -1;
			try
			{
				newsId = FindSharingUserNewsId( conn, userNews );
				if( newsId != -1 )
				{
					using( IDbCommand cmd = conn.CreateCommand( ) )
					{
						cmd.CommandText = "UPDATE [ShareUserNews] set isprocessed = @isprocessed where sunid = @newsId;";

						mDelegate.AddParameter( cmd.Parameters, "@isprocessed", userNews.IsProcessed );
						mDelegate.AddParameter( cmd.Parameters, "@newsId", newsId );

						cmd.ExecuteNonQuery( );
					}
				}
			}
			catch( Exception e )
			{
				DBG.INFO( "GalleryDBManager::ModifyShareSummary - Failed to Update" + e.ToString( ) );
			}
		}

		/// <summary>
		/// Inserts a user only if no row already has this user name; otherwise the existing id is
		/// returned and that row is not changed. On an exception the user name and message are
		/// logged at error level and -1 is returned, since userId only changes after a lookup
		/// succeeds.
		/// </summary>
		public int InsertGalleryUserInfo( IDbConnection conn, GalleryUserInfo userInfo )
		{
			int userId = -1;
			try
			{
				userId = FindUserIdByName( conn, userInfo.UserName );
				if( userId == -1 )
				{
					using( IDbCommand cmd = conn.CreateCommand( ) )
					{
						// With UserId 0 the statement names the userid column and binds 0. With
						// any other UserId the column is left out, so the database supplies the
						// value and the caller's UserId is not stored. In both cases the returned
						// id comes from the lookup by name that follows.
						if( userInfo.UserId == 0 )
						{
							cmd.CommandText = "INSERT INTO [User] (userid, username, inviteduser, profileimagepath, avatarimageurl, avatarimagepath, firstname, lastname, emails, picupdatedate) values (@userid, @username, @inviteduser, @profileimagepath, @avatarimageurl, @avatarimagepath, @firstname, @lastname, @emails, @picupdatedate);";
							mDelegate.AddParameter( cmd.Parameters, "@userid", 0 );
						}
						else
						{
							cmd.CommandText = "INSERT INTO [User] (username, inviteduser, profileimagepath, avatarimageurl, avatarimagepath, firstname, lastname, emails, picupdatedate) values (@username, @inviteduser, @profileimagepath, @avatarimageurl, @avatarimagepath, @firstname, @lastname, @emails, @picupdatedate);";
						}

						mDelegate.AddParameter( cmd.Parameters, "@username", userInfo.UserName );
						mDelegate.AddParameter( cmd.Parameters, "@inviteduser", userInfo.InvitedUser );
						mDelegate.AddParameter( cmd.Parameters, "@profileimagepath", userInfo.ProfileImagePath );
						mDelegate.AddParameter( cmd.Parameters, "@avatarimageurl", userInfo.AvatarImageURL );
						mDelegate.AddParameter( cmd.Parameters, "@avatarimagepath", userInfo.AvatarImagePath );
						mDelegate.AddParameter( cmd.Parameters, "@firstname", userInfo.FirstName );
						mDelegate.AddParameter( cmd.Parameters, "@lastname", userInfo.LastName );
						mDelegate.AddParameter( cmd.Parameters, "@emails", userInfo.Emails == null ? string.Empty : string.Join( ",", userInfo.Emails ) );
						mDelegate.AddParameter( cmd.Parameters, "@picupdatedate", userInfo.PicUpdateDate );
						cmd.ExecuteNonQuery( );

						userId = FindUserIdByName( conn, userInfo.UserName );
					}
				}
			}
			catch( Exception e )
			{
				DBG.ERROR( "### GalleryDBManager::InsertGalleryUserInfo - Failed to insert user " + userInfo.UserName + " into User table in gallery database" );
				DBG.ERROR( "### GalleryDBManager::InsertGalleryUserInfo - Error: " + e.Message );
			}
			return userId;
		}

		/// <summary>
		/// Deduplicates on share id plus e-mail: if a recipient with both values exists, its rid is
		/// returned and nothing is written. info.shareId must already hold the circle's id, which
		/// InsertSharingCircle sets before it calls AddShareRecipientInfo.
		/// </summary>
		public int InsertShareRecipientInfo( IDbConnection conn, ShareRecipient info )
		{
			int rid = -1;
			try
			{
				rid = FindShareRecipientId( conn, info.shareId, info.email );
				if( rid == -1 )
				{
					using( IDbCommand cmd = conn.CreateCommand( ) )
					{
						// This check only logs "Invalid Recipient"; execution continues and the
						// row is still inserted with the null or empty values.
						if( string.IsNullOrEmpty( info.share_name ) ||
							string.IsNullOrEmpty( info.share_owner ) ||
							string.IsNullOrEmpty( info.email ) )
						{
							DBG.ERROR( "Invalid Recipient" );
						}
						cmd.CommandText = "INSERT INTO [ShareRecipient] (username, personname, sharename, shareowner, hasjoined, jointime, invitetime, email, shareid) values (@username, @personname, @sharename, @shareowner, @hasjoined, @jointime, @invitetime, @email, @shareid);";

						mDelegate.AddParameter( cmd.Parameters, "@username", info.user_name );
						mDelegate.AddParameter( cmd.Parameters, "@personname", info.person_name );
						mDelegate.AddParameter( cmd.Parameters, "@sharename", info.share_name );
						mDelegate.AddParameter( cmd.Parameters, "@shareowner", info.share_owner );
						mDelegate.AddParameter( cmd.Parameters, "@hasjoined", info.has_joined );
						mDelegate.AddParameter( cmd.Parameters, "@jointime", info.join_time );
						mDelegate.AddParameter( cmd.Parameters, "@invitetime", info.invite_time );
						mDelegate.AddParameter( cmd.Parameters, "@email", info.email );
						mDelegate.AddParameter( cmd.Parameters, "@shareid", info.shareId );
						cmd.ExecuteNonQuery( );

						// The rid is read back by the same share id and e-mail pair used for the
						// duplicate check; AddShareRecipientInfo copies it into info.rId.
						rid = FindShareRecipientId( conn, info.shareId, info.email );
					}
				}
			}
			catch( Exception e )
			{
				DBG.INFO( "GalleryDBManager::InsertShareRecipientInfo - Failed to Insert" + e.ToString( ) );
			}
			return rid;
		}

		/// <summary>
		/// Rows are matched on share name, owner and e-mail, not on rid or shareid, so every row
		/// sharing those three values is updated at once. When no row matches, nothing is changed
		/// and nothing is reported; errors are logged and swallowed.
		/// </summary>
		public void UpdateShareRecipientInfo( IDbConnection conn, ShareRecipient info )
		{
			try
			{
				using( IDbCommand cmd = conn.CreateCommand( ) )
				{
					cmd.CommandText = "UPDATE [ShareRecipient] " +
						"SET hasjoined = @hasjoined, jointime = @jointime, invitetime = @invitetime, " +
						"username = @username, personname = @personname " +
						"WHERE sharename = @sharename AND shareowner = @shareowner AND email = @email";


					mDelegate.AddParameter( cmd.Parameters, "@hasjoined", info.has_joined );
					mDelegate.AddParameter( cmd.Parameters, "@jointime", info.join_time );
					mDelegate.AddParameter( cmd.Parameters, "@invitetime", info.invite_time );
					mDelegate.AddParameter( cmd.Parameters, "@sharename", info.share_name );
					mDelegate.AddParameter( cmd.Parameters, "@shareowner", info.share_owner );
					mDelegate.AddParameter( cmd.Parameters, "@username", info.user_name );
					mDelegate.AddParameter( cmd.Parameters, "@personname", info.person_name );
					mDelegate.AddParameter( cmd.Parameters, "@email", info.email );
					cmd.ExecuteNonQuery( );
				}
			}
			catch( Exception e )
			{
				DBG.INFO( "GalleryDBManager::UpdateShareRecipientInfo - Failed to Update" + e.ToString( ) );
			}
		}

		/// <summary>
		/// Inserts a circle only when no non-deleted circle has the same share name and owner, and
		/// returns the existing or new shareid. A circle flagged deleted does not block the insert,
		/// because FindSharingCircleId filters it out. When bAddRecipients is true the recipients
		/// are stored after the circle row exists, since they need its id.
		/// </summary>
		public int InsertSharingCircle( IDbConnection conn, GallerySharingCircle sharingCircle, bool bAddRecipients )
		{
			int shareId = -1;
			try
			{
				shareId = FindSharingCircleId( conn, sharingCircle.ShareSummaryInfo.share_name, sharingCircle.ShareSummaryInfo.share_owner );
				if( shareId == -1 )
				{
					using( IDbCommand cmd = conn.CreateCommand( ) )
					{
						cmd.CommandText = "INSERT INTO [SharingCircle] (shareguid, sharename, ownername, owneremail, totalcount, totalsize, imagecount, imagesize, videocount, videosize, subscribercount, viewercount, rssurl, picurl, galleryurl, picdate, displaytext, newstopic, newsurl, description, subject, message, timestamp, canupload, autojoin, hasjoined, filtertype, filtertext, previewurls, iconurl, isinvited, username, sharetask, downloadfolder, userid, ispublic, shareperm) values (@shareguid, @sharename, @ownername, @owneremail, @totalcount, @totalsize, @imagecount, @imagesize, @videocount, @videosize, @subscribercount, @viewercount, @rssurl, @picurl, @galleryurl, @picdate, @displaytext, @newstopic, @newsurl, @description, @subject, @message, @timestamp, @canupload, @autojoin, @hasjoined, @filtertype, @filtertext, @previewurls, @iconurl, @isinvited, @username,@sharetask, @downloadfolder, @userid, @ispublic, @shareperm);";

						// share_guid is bound as the summary's own string, with no Guid parsing or
						// formatting.
						mDelegate.AddParameter( cmd.Parameters, "@shareguid", sharingCircle.ShareSummaryInfo.share_guid );
						mDelegate.AddParameter( cmd.Parameters, "@sharename", sharingCircle.ShareSummaryInfo.share_name );
						mDelegate.AddParameter( cmd.Parameters, "@ownername", sharingCircle.ShareSummaryInfo.share_owner );
						mDelegate.AddParameter( cmd.Parameters, "@owneremail", sharingCircle.ShareSummaryInfo.creator_email );
						mDelegate.AddParameter( cmd.Parameters, "@totalcount", sharingCircle.ShareSummaryInfo.total_count );
						mDelegate.AddParameter( cmd.Parameters, "@totalsize", sharingCircle.ShareSummaryInfo.total_size );
						mDelegate.AddParameter( cmd.Parameters, "@imagecount", sharingCircle.ShareSummaryInfo.image_count );
						mDelegate.AddParameter( cmd.Parameters, "@imagesize", sharingCircle.ShareSummaryInfo.image_size );
						mDelegate.AddParameter( cmd.Parameters, "@videocount", sharingCircle.ShareSummaryInfo.video_count );
						mDelegate.AddParameter( cmd.Parameters, "@videosize", sharingCircle.ShareSummaryInfo.video_size );
						mDelegate.AddParameter( cmd.Parameters, "@subscribercount", sharingCircle.ShareSummaryInfo.subscriber_count );
						mDelegate.AddParameter( cmd.Parameters, "@viewercount", sharingCircle.ShareSummaryInfo.viewer_count );
						mDelegate.AddParameter( cmd.Parameters, "@rssurl", sharingCircle.ShareSummaryInfo.rss_url );
						mDelegate.AddParameter( cmd.Parameters, "@picurl", sharingCircle.ShareSummaryInfo.pic_url );
						mDelegate.AddParameter( cmd.Parameters, "@galleryurl", sharingCircle.ShareSummaryInfo.gallery_url );
						mDelegate.AddParameter( cmd.Parameters, "@picdate", sharingCircle.ShareSummaryInfo.pic_update_date );
						mDelegate.AddParameter( cmd.Parameters, "@displaytext", sharingCircle.ShareSummaryInfo.display_text );
						mDelegate.AddParameter( cmd.Parameters, "@newstopic", sharingCircle.ShareSummaryInfo.news_topic );
						mDelegate.AddParameter( cmd.Parameters, "@newsurl", sharingCircle.ShareSummaryInfo.news_url );
						mDelegate.AddParameter( cmd.Parameters, "@description", sharingCircle.ShareSummaryInfo.description );
						mDelegate.AddParameter( cmd.Parameters, "@subject", sharingCircle.ShareSummaryInfo.subject );
						mDelegate.AddParameter( cmd.Parameters, "@message", sharingCircle.ShareSummaryInfo.message );
						mDelegate.AddParameter( cmd.Parameters, "@timestamp", sharingCircle.ShareSummaryInfo.timestamp );
						mDelegate.AddParameter( cmd.Parameters, "@canupload", sharingCircle.ShareSummaryInfo.can_upload );
						mDelegate.AddParameter( cmd.Parameters, "@autojoin", sharingCircle.ShareSummaryInfo.auto_join );
						mDelegate.AddParameter( cmd.Parameters, "@hasjoined", sharingCircle.ShareSummaryInfo.has_joined );
						mDelegate.AddParameter( cmd.Parameters, "@username", sharingCircle.ShareSummaryInfo.user_name );
						mDelegate.AddParameter( cmd.Parameters, "@filtertype", sharingCircle.ShareSummaryInfo.filter_type );
						mDelegate.AddParameter( cmd.Parameters, "@filtertext", sharingCircle.ShareSummaryInfo.filter_text );
						mDelegate.AddParameter( cmd.Parameters, "@previewurls", sharingCircle.ShareSummaryInfo.preview_thumb_urls );
						mDelegate.AddParameter( cmd.Parameters, "@iconurl", sharingCircle.ShareSummaryInfo.icon_url );
						mDelegate.AddParameter( cmd.Parameters, "@isinvited", sharingCircle.ShareSummaryInfo.is_invited );
						// ShareTask, DownloadFolder and UserId come from the GallerySharingCircle
						// itself rather than its ShareSummaryInfo;
						// GetGallerySharingCircleFromReader maps them back the same way.
						mDelegate.AddParameter( cmd.Parameters, "@sharetask", sharingCircle.ShareTask );
						mDelegate.AddParameter( cmd.Parameters, "@downloadfolder", sharingCircle.DownloadFolder );
						mDelegate.AddParameter( cmd.Parameters, "@userid", sharingCircle.UserId );
						mDelegate.AddParameter( cmd.Parameters, "@ispublic", sharingCircle.ShareSummaryInfo.is_public );
						mDelegate.AddParameter( cmd.Parameters, "@shareperm", sharingCircle.ShareSummaryInfo.share_perm );

						cmd.ExecuteNonQuery( );

						// The new shareid is read back by name and owner; if that lookup fails it
						// stays -1 and the recipient loop below is skipped.
						shareId = FindSharingCircleId( conn, sharingCircle.ShareSummaryInfo.share_name, sharingCircle.ShareSummaryInfo.share_owner );
						if( bAddRecipients && shareId != -1 && sharingCircle.ShareSummaryInfo.recipients != null && sharingCircle.ShareSummaryInfo.recipients.Count > 0 )
						{
							foreach( ShareRecipient info in sharingCircle.ShareSummaryInfo.recipients )
							{
								// Each recipient gets the new circle id before the call, because
								// InsertShareRecipientInfo deduplicates and stores by
								// info.shareId.
								info.shareId = shareId;
								// AddShareRecipientInfo opens a second connection and re-enters
								// mSyncRoot on the same thread. It also adds the recipient to
								// GalleryCacheManager and writes the resulting rid into info.rId.
								AddShareRecipientInfo( info );

								if( info.shareId == -1 )
								{
									DBG.INFO( "////////////////////////  CAUTION!!!  //////////////////////////" );
									DBG.INFO( "//InsertSharingCircle - AddShareRecipientInfo - Share Id is -1//" );
									DBG.INFO( "////////////////////////////////////////////////////////////////" );
								}
							}
						}
					}
				}
			}
			catch( Exception e )
			{
				DBG.INFO( "GalleryDBManager::InsertSharingCircle - Failed to Insert" + e.ToString( ) );
			}
			return shareId;
		}

		/// <summary>
		/// Returns the id of a matching comment when FindCommentId finds one, otherwise inserts and
		/// returns the new id. For the current user FindCommentId also overwrites the matched row's
		/// timestamp, so a repeat call refreshes an existing comment instead of duplicating it.
		/// Failures return -1.
		/// </summary>
		public int InsertComment( IDbConnection conn, long fileId, string shareName, string shareOwner, string userName, string fullName, string userAvatar, string timeStamp, string commentText )
		{
			int commentId = -1;
			try
			{
				commentId = FindCommentId( conn, fileId, shareName, userName, timeStamp, commentText );
				if( commentId == -1 )
				{
					using( IDbCommand cmd = conn.CreateCommand( ) )
					{
						cmd.CommandText = "INSERT INTO [Comment] (fileid, sharename, shareowner, username, fullname, useravatar, timestamp, commenttext) values (@fileId, @sharename, @shareowner, @username, @fullname, @useravatar, @timestamp, @commenttext)";

						mDelegate.AddParameter( cmd.Parameters, "@fileId", fileId );
						mDelegate.AddParameter( cmd.Parameters, "@sharename", shareName );
						mDelegate.AddParameter( cmd.Parameters, "@shareowner", shareOwner );
						mDelegate.AddParameter( cmd.Parameters, "@username", userName );
						mDelegate.AddParameter( cmd.Parameters, "@fullname", fullName );
						mDelegate.AddParameter( cmd.Parameters, "@useravatar", userAvatar );
						mDelegate.AddParameter( cmd.Parameters, "@timestamp", timeStamp );
						mDelegate.AddParameter( cmd.Parameters, "@commenttext", commentText );

						cmd.ExecuteNonQuery( );
						// The read-back uses the same matching rule as the first lookup. For
						// another user's comment it matches on file, share, user and timestamp, so
						// with two such rows ExecuteScalar returns the id of the first one the
						// database yields.
						commentId = FindCommentId( conn, fileId, shareName, userName, timeStamp, commentText );

					}
				}
			}
			catch( Exception e )
			{
				DBG.INFO( "GalleryDBManager::InsertComment - Failed to Insert" + e.ToString( ) );
			}
			return commentId;
		}

		/// <summary>
		/// Same find-insert-find flow as InsertComment, keyed by FindTagId: the current user's tags
		/// match on text and get their timestamp refreshed, other users' tags match on timestamp.
		/// </summary>
		public int InsertTag( IDbConnection conn, long fileId, string shareName, string shareOwner, string userName, string fullName, string userAvatar, string timeStamp, string tagText )
		{
			int tagId = -1;
			try
			{
				tagId = FindTagId( conn, fileId, shareName, userName, timeStamp, tagText );
				if( tagId == -1 )
				{
					using( IDbCommand cmd = conn.CreateCommand( ) )
					{
						cmd.CommandText = "INSERT INTO [Tag] (fileid, sharename, shareowner, username, fullname, useravatar, timestamp, tagtext) values (@fileId, @sharename, @shareowner, @username, @fullname, @useravatar, @timestamp, @tagtext)";

						mDelegate.AddParameter( cmd.Parameters, "@fileId", fileId );
						mDelegate.AddParameter( cmd.Parameters, "@sharename", shareName );
						mDelegate.AddParameter( cmd.Parameters, "@shareowner", shareOwner );
						mDelegate.AddParameter( cmd.Parameters, "@username", userName );
						mDelegate.AddParameter( cmd.Parameters, "@fullname", fullName );
						mDelegate.AddParameter( cmd.Parameters, "@useravatar", userAvatar );
						mDelegate.AddParameter( cmd.Parameters, "@timestamp", timeStamp );
						mDelegate.AddParameter( cmd.Parameters, "@tagtext", tagText );

						cmd.ExecuteNonQuery( );
						tagId = FindTagId( conn, fileId, shareName, userName, timeStamp, tagText );
					}
				}
			}
			catch( Exception e )
			{
				DBG.INFO( "GalleryDBManager::InsertTag - Failed to Insert" + e.ToString( ) );
			}
			return tagId;
		}

		/// <summary>
		/// If a rating for this file, share name and user name exists, its id is returned and
		/// ratingValue is not written. AddRating calls UpdateRating in that case, so the value
		/// changes there rather than here.
		/// </summary>
		public int InsertRating( IDbConnection conn, long fileId, string shareName, string shareOwner, string userName, string fullName, string userAvatar, string timeStamp, double ratingValue )
		{
			int ratingId = -1;
			try
			{
				ratingId = FindRatingId( conn, fileId, shareName, userName );
				if( ratingId == -1 )
				{
					using( IDbCommand cmd = conn.CreateCommand( ) )
					{
						cmd.CommandText = "INSERT INTO [Rating] (fileid, sharename, shareowner, username, fullname, useravatar, timestamp, ratingvalue) values (@fileId, @sharename, @shareowner, @username, @fullname, @useravatar, @timestamp, @ratingvalue)";

						mDelegate.AddParameter( cmd.Parameters, "@fileId", fileId );
						mDelegate.AddParameter( cmd.Parameters, "@sharename", shareName );
						mDelegate.AddParameter( cmd.Parameters, "@shareowner", shareOwner );
						mDelegate.AddParameter( cmd.Parameters, "@username", userName );
						mDelegate.AddParameter( cmd.Parameters, "@fullname", fullName );
						mDelegate.AddParameter( cmd.Parameters, "@useravatar", userAvatar );
						mDelegate.AddParameter( cmd.Parameters, "@timestamp", timeStamp );
						mDelegate.AddParameter( cmd.Parameters, "@ratingvalue", ratingValue );

						cmd.ExecuteNonQuery( );
						ratingId = FindRatingId( conn, fileId, shareName, userName );
					}
				}
			}
			catch( Exception e )
			{
				DBG.INFO( "GalleryDBManager::InsertRating - Failed to Insert" + e.ToString( ) );
			}
			return ratingId;
		}

		/// <summary>
		/// Records a share name and owner pair in SharingCircleDeleted once; a second call with the
		/// same pair returns the existing sid. RemoveDeletedShare deletes the record again.
		/// </summary>
		public int InsertDeletedSharingCircle( IDbConnection conn, string shareName, string shareOwner )
		{
			int deletedShareId = -1;
			try
			{
				deletedShareId = FindDeletedShareId( conn, shareName, shareOwner );
				if( deletedShareId == -1 )
				{
					using( IDbCommand cmd = conn.CreateCommand( ) )
					{
						cmd.CommandText = "INSERT INTO [SharingCircleDeleted] (sharename,shareowner) values (@shareName,@shareOwner)";

						mDelegate.AddParameter( cmd.Parameters, "@shareName", shareName );
						mDelegate.AddParameter( cmd.Parameters, "@shareOwner", shareOwner );


						cmd.ExecuteNonQuery( );
						deletedShareId = FindDeletedShareId( conn, shareName, shareOwner );
					}
				}
			}
			catch( Exception e )
			{
				DBG.INFO( "GalleryDBManager::InsertRating - Failed to Insert" + e.ToString( ) );
			}
			return deletedShareId;
		}

		/// <summary>
		/// Overwrites timestamp and value of the rating with this id. An id with no row changes
		/// nothing and is not reported; errors are logged and swallowed.
		/// </summary>
		public void UpdateRating( IDbConnection conn, long ratingId, string timeStamp, double ratingValue )
		{
			try
			{
				using( IDbCommand cmd = conn.CreateCommand( ) )
				{
					cmd.CommandText = "UPDATE [Rating] SET timestamp = @timestamp, ratingvalue = @ratingvalue WHERE ratingId = @ratingid";

					mDelegate.AddParameter( cmd.Parameters, "@ratingid", ratingId );
					mDelegate.AddParameter( cmd.Parameters, "@timestamp", timeStamp );
					mDelegate.AddParameter( cmd.Parameters, "@ratingvalue", ratingValue );

					cmd.ExecuteNonQuery( );
				}
			}
			catch( Exception e )
			{
				DBG.INFO( "GalleryDBManager::UpdateRating - Update failed. Error: " + e.ToString( ) );
			}
		}

		/// <summary>
		/// Deduplicates feed items on event code plus timestamp only. Example: a second item with
		/// event code 5 and timestamp 1000 returns the first item's id and is not stored, even if
		/// its share, user or text differ.
		/// </summary>
		public int InsertShareFeed( IDbConnection conn, ShareFeed sf )
		{
			int feedId = -1;
			try
			{
				feedId = FindShareFeedId( conn, sf.EventCode, sf.TimeStamp );
				if( feedId == -1 )
				{
					using( IDbCommand cmd = conn.CreateCommand( ) )
					{
						cmd.CommandText = "INSERT INTO [ShareFeed] (eventcode, eventdata, shareowner, sharename, feeduser, targetlink, target, newstext, timestamp, thumburl, isprocessed) values (@eventcode, @eventdata, @shareowner, @sharename, @feeduser, @targetlink, @target, @newstext, @timestamp, @thumburl, @isprocessed);";
						mDelegate.AddParameter( cmd.Parameters, "@eventcode", sf.EventCode );
						mDelegate.AddParameter( cmd.Parameters, "@eventdata", sf.EventData );
						mDelegate.AddParameter( cmd.Parameters, "@shareowner", sf.ShareOwner );
						mDelegate.AddParameter( cmd.Parameters, "@sharename", sf.ShareName );
						mDelegate.AddParameter( cmd.Parameters, "@feeduser", sf.FeedUser );
						mDelegate.AddParameter( cmd.Parameters, "@targetlink", sf.TargetLink );
						mDelegate.AddParameter( cmd.Parameters, "@target", sf.Target );
						mDelegate.AddParameter( cmd.Parameters, "@newstext", sf.NewsText );
						mDelegate.AddParameter( cmd.Parameters, "@timestamp", sf.TimeStamp );
						mDelegate.AddParameter( cmd.Parameters, "@thumburl", sf.ThumbUrl );
						mDelegate.AddParameter( cmd.Parameters, "@isprocessed", sf.IsProcessed );

						cmd.ExecuteNonQuery( );

						feedId = FindShareFeedId( conn, sf.EventCode, sf.TimeStamp );
					}
				}
			}
			catch( Exception e )
			{
				DBG.INFO( "GalleryDBManager::InsertShareFeed - Failed to Insert" + e.ToString( ) );
			}
			return feedId;
		}

		/// <summary>
		/// Same dedupe rule as InsertShareFeed, on event code and timestamp through
		/// FindShareUserNewsId. sun.UserName is stored in the feeduser column, which
		/// LoadShareUserNewsList reads back into UserName.
		/// </summary>
		private int InsertShareUserNews( IDbConnection conn, ShareUserNews sun )
		{
			int sunId = -1;
			try
			{
				sunId = FindShareUserNewsId( conn, sun.EventCode, sun.TimeStamp );
				if( sunId == -1 )
				{
					using( IDbCommand cmd = conn.CreateCommand( ) )
					{
						cmd.CommandText = "INSERT INTO [ShareUserNews] (eventcode, eventdata, shareowner, sharename, feeduser, newstext, timestamp, picurl, owneremail, isprocessed) values (@eventcode, @eventdata, @shareowner, @sharename, @feeduser, @newstext, @timestamp, @picurl, @owneremail, @isprocessed);";
						mDelegate.AddParameter( cmd.Parameters, "@eventcode", sun.EventCode );
						mDelegate.AddParameter( cmd.Parameters, "@eventdata", sun.EventData );
						mDelegate.AddParameter( cmd.Parameters, "@shareowner", sun.ShareOwner );
						mDelegate.AddParameter( cmd.Parameters, "@sharename", sun.ShareName );
						mDelegate.AddParameter( cmd.Parameters, "@feeduser", sun.UserName );
						mDelegate.AddParameter( cmd.Parameters, "@newstext", sun.NewsText );
						mDelegate.AddParameter( cmd.Parameters, "@timestamp", sun.TimeStamp );
						mDelegate.AddParameter( cmd.Parameters, "@picurl", sun.PicURL );
						mDelegate.AddParameter( cmd.Parameters, "@owneremail", sun.OwnerEmail );
						mDelegate.AddParameter( cmd.Parameters, "@isprocessed", sun.IsProcessed );
						cmd.ExecuteNonQuery( );

						sunId = FindShareUserNewsId( conn, sun.EventCode, sun.TimeStamp );
					}
				}
			}
			catch( Exception e )
			{
				DBG.INFO( "GalleryDBManager::InsertShareUserNews - Failed to Insert" + e.ToString( ) );
			}
			return sunId;
		}

		/// <summary>
		/// Deduplicates on event code plus timestamp through FindShareAccountNewsId. PlanName is
		/// stored in the accountplan column, which LoadShareAccountNewsList maps back to PlanName.
		/// </summary>
		private int InsertShareAccountNews( IDbConnection conn, ShareAccountNews san )
		{
			int sanId = -1;
			try
			{
				sanId = FindShareAccountNewsId( conn, san.EventCode, san.TimeStamp );
				if( sanId == -1 )
				{
					using( IDbCommand cmd = conn.CreateCommand( ) )
					{
						cmd.CommandText = "INSERT INTO [ShareAccountNews] (eventcode, eventdata, username, eventdata, newstext, timestamp, firstname, lastname, accountplan, isprocessed) values (@eventcode, @eventdata, @username, @eventdata, @newstext, @timestamp, @firstname, @lastname, @accountplan, @isprocessed);";
						mDelegate.AddParameter( cmd.Parameters, "@eventcode", san.EventCode );
						mDelegate.AddParameter( cmd.Parameters, "@eventdata", san.EventData );
						mDelegate.AddParameter( cmd.Parameters, "@username", san.UserName );
						mDelegate.AddParameter( cmd.Parameters, "@eventdata", san.EventData );
						mDelegate.AddParameter( cmd.Parameters, "@newstext", san.NewsText );
						mDelegate.AddParameter( cmd.Parameters, "@timestamp", san.TimeStamp );
						mDelegate.AddParameter( cmd.Parameters, "@firstname", san.FirstName );
						mDelegate.AddParameter( cmd.Parameters, "@lastname", san.LastName );
						mDelegate.AddParameter( cmd.Parameters, "@accountplan", san.PlanName );
						mDelegate.AddParameter( cmd.Parameters, "@isprocessed", san.IsProcessed );
						cmd.ExecuteNonQuery( );

						sanId = FindShareAccountNewsId( conn, san.EventCode, san.TimeStamp );
					}
				}
			}
			catch( Exception e )
			{
				DBG.INFO( "GalleryDBManager::InsertShareAccountNews - Failed to Insert" + e.ToString( ) );
			}
			return sanId;
		}

		/// <summary>
		/// A file is identified by its local path within one share: the same path in two shares
		/// gives two rows. A second insert into the same share returns the existing fileid without
		/// updating it. isnew is not in the column list, so a new row gets whatever the table
		/// definition supplies for it.
		/// </summary>
		public int InsertGalleryFileInfo( IDbConnection conn, GalleryFileInfo f )
		{
			int fileId = -1;
			//Insert new info of this file
			try
			{
				fileId = FindGalleryFileId( conn, f.FileLocalPath, f.ShareId );
				if( fileId == -1 )
				{
					using( IDbCommand cmd = conn.CreateCommand( ) )
					{
						cmd.CommandText = "INSERT INTO [File] (filename, filelocalpath, pathcode, filecachepath, filetype, fileextension, title, author, subject, timestamp, thumburl, sourceurl, isthumbnail, isuploaded, shareid, userid, sharename, shareowner) values (@filename,@filelocalPath,@pathcode, @filecachepath, @fileType, @fileextension, @title, @author, @subject, @timestamp, @thumburl, @sourceurl, @isthumbnail, @isuploaded, @shareid, @userid, @sharename, @shareowner);";
						mDelegate.AddParameter( cmd.Parameters, "@filename", f.FileName );
						mDelegate.AddParameter( cmd.Parameters, "@filelocalPath", f.FileLocalPath );
						mDelegate.AddParameter( cmd.Parameters, "@pathcode", f.FilePathcode );
						mDelegate.AddParameter( cmd.Parameters, "@filecachepath", f.FileCachePath );
						mDelegate.AddParameter( cmd.Parameters, "@timestamp", f.Timestamp );
						mDelegate.AddParameter( cmd.Parameters, "@fileType", f.FileType );
						mDelegate.AddParameter( cmd.Parameters, "@fileextension", f.FileExtension );
						mDelegate.AddParameter( cmd.Parameters, "@title", f.Title );
						mDelegate.AddParameter( cmd.Parameters, "@author", f.Author );
						mDelegate.AddParameter( cmd.Parameters, "@subject", f.Subject );
						mDelegate.AddParameter( cmd.Parameters, "@shareid", f.ShareId );
						mDelegate.AddParameter( cmd.Parameters, "@userid", f.UserId );
						mDelegate.AddParameter( cmd.Parameters, "@thumburl", f.ThumbUrl );
						mDelegate.AddParameter( cmd.Parameters, "@sourceurl", f.SourceUrl );
						mDelegate.AddParameter( cmd.Parameters, "@isthumbnail", f.IsThumbnail );
						mDelegate.AddParameter( cmd.Parameters, "@isuploaded", f.IsUploaded );
						mDelegate.AddParameter( cmd.Parameters, "@sharename", f.ShareName );
						mDelegate.AddParameter( cmd.Parameters, "@shareowner", f.ShareOwnerName );
						cmd.ExecuteNonQuery( );

						fileId = FindGalleryFileId( conn, f.FileLocalPath, f.ShareId );

					}
				}
			}
			catch( Exception e )
			{
				DBG.INFO( "GalleryDBManager::InsertGalleryFileInfo - Failed to Insert" + e.ToString( ) );
			}
			return fileId;
		}

		/// <summary>
		/// Uses two matching rules. For the user in ConfigManager.Instance.UserName, file, share
		/// name, user and comment text must match, and the match's timestamp is overwritten with
		/// timeStamp, so this lookup can write. For anyone else the text is ignored and file,
		/// share, user and timestamp must match. Returns -1 when nothing matches or on error.
		/// </summary>
		public int FindCommentId( IDbConnection conn, long fileid, string shareName, string userName, string timeStamp, string commentText )
		{
			int commentid = -1;
			try
			{
				using( IDbCommand cmd = conn.CreateCommand( ) )
				{
					if( userName == ConfigManager.Instance.UserName )
					{
						cmd.CommandText = "select commentid from [Comment] where fileid = @fileid AND sharename = @sharename AND username = @username AND commenttext = @commenttext";

						mDelegate.AddParameter( cmd.Parameters, "@fileid", fileid );
						mDelegate.AddParameter( cmd.Parameters, "@sharename", shareName );
						mDelegate.AddParameter( cmd.Parameters, "@username", userName );
						mDelegate.AddParameter( cmd.Parameters, "@commenttext", commentText );

						object id = cmd.ExecuteScalar( );
						if( id != null && id != DBNull.Value )
						{
							commentid = Convert.ToInt32( id );
							cmd.CommandText = "update [Comment] set timestamp = @timestamp where commentid = @commentid";

							// The command object is reused for the UPDATE, so the four SELECT
							// parameters are cleared first; otherwise they would stay attached
							// next to the two new ones.
							cmd.Parameters.Clear( );

							mDelegate.AddParameter( cmd.Parameters, "@timestamp", timeStamp );
							mDelegate.AddParameter( cmd.Parameters, "@commentid", commentid );

							cmd.ExecuteNonQuery( );
						}
					}
					else
					{
						cmd.CommandText = "select commentid from [Comment] where fileid = @fileid AND sharename = @sharename AND username = @username AND timestamp = @timestamp";

						mDelegate.AddParameter( cmd.Parameters, "@fileid", fileid );
						mDelegate.AddParameter( cmd.Parameters, "@sharename", shareName );
						mDelegate.AddParameter( cmd.Parameters, "@username", userName );
						mDelegate.AddParameter( cmd.Parameters, "@timestamp", timeStamp );

						object id = cmd.ExecuteScalar( );
						if( id != null && id != DBNull.Value )
						{
							commentid = Convert.ToInt32( id );
						}
					}
				}
			}
			catch( Exception e )
			{
				DBG.ERROR( e.Message );
			}
			return commentid;
		}

		/// <summary>
		/// Mirrors FindCommentId on the Tag table: the current user's tag matches on text and has
		/// its timestamp refreshed, while other users' tags match on timestamp. Returns -1 when
		/// nothing matches or on error.
		/// </summary>
		public int FindTagId( IDbConnection conn, long fileId, string shareName, string userName, string timeStamp, string tagText )
		{
			int tagId = -1;
			try
			{
				using( IDbCommand cmd = conn.CreateCommand( ) )
				{
					if( userName == ConfigManager.Instance.UserName )
					{
						cmd.CommandText = "select tagid from [Tag] where fileid = @fileid AND sharename = @sharename AND username = @username AND tagtext = @tagtext";

						mDelegate.AddParameter( cmd.Parameters, "@fileid", fileId );
						mDelegate.AddParameter( cmd.Parameters, "@sharename", shareName );
						mDelegate.AddParameter( cmd.Parameters, "@username", userName );
						mDelegate.AddParameter( cmd.Parameters, "@tagtext", tagText );

						object id = cmd.ExecuteScalar( );
						if( id != null && id != DBNull.Value )
						{
							tagId = Convert.ToInt32( id );
							cmd.CommandText = "update [Tag] set timestamp = @timestamp where tagid = @tagid";

							// Cleared for the same reason as in FindCommentId: the command is
							// reused, and the SELECT parameters must not stay attached to the
							// UPDATE.
							cmd.Parameters.Clear( );

							mDelegate.AddParameter( cmd.Parameters, "@timestamp", timeStamp );
							mDelegate.AddParameter( cmd.Parameters, "@tagid", tagId );

							cmd.ExecuteNonQuery( );
						}
					}
					else
					{
						cmd.CommandText = "select tagid from [Tag] where fileid = @fileid AND sharename = @sharename AND username = @username AND timestamp = @timestamp";

						mDelegate.AddParameter( cmd.Parameters, "@fileid", fileId );
						mDelegate.AddParameter( cmd.Parameters, "@sharename", shareName );
						mDelegate.AddParameter( cmd.Parameters, "@username", userName );
						mDelegate.AddParameter( cmd.Parameters, "@timestamp", timeStamp );

						object id = cmd.ExecuteScalar( );
						if( id != null && id != DBNull.Value )
						{
							tagId = Convert.ToInt32( id );
						}
					}
				}
			}
			catch( Exception e )
			{
				DBG.ERROR( e.Message );
			}
			return tagId;
		}

		/// <summary>
		/// Finds a rating by file id, share name and user name only; timestamp and value play no
		/// part, so one user's rating on a file within a share is treated as a single row.
		/// </summary>
		public int FindRatingId( IDbConnection conn, long fileId, string shareName, string userName )
		{
			int ratingId = -1;
			try
			{
				using( IDbCommand cmd = conn.CreateCommand( ) )
				{
					cmd.CommandText = "select ratingid from [Rating] where fileid = @fileid AND sharename = @sharename AND username = @username";

					mDelegate.AddParameter( cmd.Parameters, "@fileid", fileId );
					mDelegate.AddParameter( cmd.Parameters, "@sharename", shareName );
					mDelegate.AddParameter( cmd.Parameters, "@username", userName );

					object id = cmd.ExecuteScalar( );
					if( id != null && id != DBNull.Value )
					{
						ratingId = Convert.ToInt32( id );
					}
				}
			}
			catch( Exception e )
			{
				DBG.ERROR( e.Message );
			}
			return ratingId;
		}

		/// <summary>
		/// Returns the sid recorded in SharingCircleDeleted for this share name and owner, or -1
		/// when the pair is not recorded or the query fails.
		/// </summary>
		public int FindDeletedShareId( IDbConnection conn, string shareName, string shareOwner )
		{
			int deletedShareId = -1;
			try
			{
				using( IDbCommand cmd = conn.CreateCommand( ) )
				{
					cmd.CommandText = "select sid from [SharingCircleDeleted] where sharename = @sharename AND shareowner = @shareowner";

					mDelegate.AddParameter( cmd.Parameters, "@sharename", shareName );
					mDelegate.AddParameter( cmd.Parameters, "@shareowner", shareOwner );

					object id = cmd.ExecuteScalar( );
					if( id != null && id != DBNull.Value )
					{
						deletedShareId = Convert.ToInt32( id );
					}
				}
			}
			catch( Exception e )
			{
				DBG.ERROR( e.Message );
			}
			return deletedShareId;
		}

		/// <summary>
		/// Runs the same query as FindRatingId. AddRating uses its result to choose between
		/// UpdateRating and InsertRating.
		/// </summary>
		public int FindExistingRatingId( IDbConnection conn, long fileId, string shareName, string userName )
		{
			int ratingId = -1;
			try
			{
				using( IDbCommand cmd = conn.CreateCommand( ) )
				{
					cmd.CommandText = "select ratingid from [Rating] where fileid = @fileid AND sharename = @sharename AND username = @username";

					mDelegate.AddParameter( cmd.Parameters, "@fileid", fileId );
					mDelegate.AddParameter( cmd.Parameters, "@sharename", shareName );
					mDelegate.AddParameter( cmd.Parameters, "@username", userName );

					object id = cmd.ExecuteScalar( );
					if( id != null && id != DBNull.Value )
					{
						ratingId = Convert.ToInt32( id );
					}
				}
			}
			catch( Exception e )
			{
				DBG.ERROR( e.Message );
			}
			return ratingId;
		}

		/// <summary>
		/// Files are keyed by local path plus share id, and every file insert and file-flag update
		/// relies on this lookup. Convert.ToInt32 throws OverflowException for an id above
		/// int.MaxValue; the catch logs it and the method returns -1.
		/// </summary>
		public int FindGalleryFileId( IDbConnection conn, string localPath, long shareId )
		{
			int fileid = -1;
			try
			{
				using( IDbCommand cmd = conn.CreateCommand( ) )
				{
					cmd.CommandText = "select fileid from [File] where filelocalpath = @filelocalpath AND shareid = @shareId";

					mDelegate.AddParameter( cmd.Parameters, "@filelocalpath", localPath );
					mDelegate.AddParameter( cmd.Parameters, "@shareId", shareId );
					object id = cmd.ExecuteScalar( );
					if( id != null && id != DBNull.Value )
					{
						fileid = Convert.ToInt32( id );
					}
				}
			}
			catch( Exception e )
			{
				DBG.ERROR( e.Message );
			}
			return fileid;
		}

		/// <summary>
		/// Returns the userid of the first row with this user name, or -1. The same lookup backs
		/// inserts, updates, removal by name and GetShareUserId.
		/// </summary>
		public int FindUserIdByName( IDbConnection conn, string userName )
		{
			int userId = -1;
			try
			{
				using( IDbCommand cmd = conn.CreateCommand( ) )
				{
					cmd.CommandText = "select userid from [User] where username = @username";

					mDelegate.AddParameter( cmd.Parameters, "@username", userName );
					object id = cmd.ExecuteScalar( );
					if( id != null && id != DBNull.Value )
					{
						userId = Convert.ToInt32( id );
					}
				}
			}
			catch( Exception e )
			{
				DBG.ERROR( e.Message );
			}
			return userId;
		}

		/// <summary>
		/// Keys a recipient on share id plus e-mail, the same pair InsertShareRecipientInfo uses
		/// for its duplicate check.
		/// </summary>
		public int FindShareRecipientId( IDbConnection conn, long shareid, string email )
		{
			int rid = -1;
			try
			{
				using( IDbCommand cmd = conn.CreateCommand( ) )
				{
					cmd.CommandText = "select rid from [ShareRecipient] where shareid = @shareid AND email = @email";

					mDelegate.AddParameter( cmd.Parameters, "@shareid", shareid );
					mDelegate.AddParameter( cmd.Parameters, "@email", email );

					object id = cmd.ExecuteScalar( );
					if( id != null && id != DBNull.Value )
					{
						rid = Convert.ToInt32( id );
					}
				}
			}
			catch( Exception e )
			{
				DBG.ERROR( e.Message );
			}
			return rid;
		}

		/// <summary>
		/// Collects every fileid in one share; a NULL fileid is skipped. On an error the ids read
		/// so far are returned rather than an empty list.
		/// </summary>
		public List<int> FindFileIds( IDbConnection conn, long shareid )
		{
			List<int> fileIds = new List<int>( );
			try
			{
				using( IDbCommand cmd = conn.CreateCommand( ) )
				{
					cmd.CommandText = "select fileid from [File] where shareid = @shareid";

					mDelegate.AddParameter( cmd.Parameters, "@shareid", shareid );
					IDataReader reader = cmd.ExecuteReader( );
					while( reader.Read( ) )
					{
						int fileid = -1;
						if( reader["fileid"] != DBNull.Value )
						{
							fileid = Convert.ToInt32( reader["fileid"] );
						}
						if( fileid != -1 )
						{
							fileIds.Add( fileid );
						}
					}
				}
			}
			catch( Exception e )
			{
				DBG.ERROR( e.Message );
			}
			return fileIds;
		}

		/// <summary>
		/// Matches the guid text exactly and ignores circles whose isdeleted is not 0, so the
		/// caller must pass the guid in the same text form that was stored.
		/// </summary>
		public int FindSharingCircleId( IDbConnection conn, string share_guid )
		{
			int shareid = -1;
			try
			{
				using( IDbCommand cmd = conn.CreateCommand( ) )
				{
					cmd.CommandText = "select shareid from [SharingCircle] where shareguid = @shareguid AND isdeleted=0";

					mDelegate.AddParameter( cmd.Parameters, "@shareguid", share_guid );

					object id = cmd.ExecuteScalar( );
					if( id != null && id != DBNull.Value )
					{
						shareid = Convert.ToInt32( id );
					}
				}
			}
			catch( Exception e )
			{
				DBG.ERROR( e.Message );
			}
			return shareid;
		}

		/// <summary>
		/// The main circle lookup for the insert, modify and remove paths. Only rows with
		/// isdeleted=0 match, so a soft-deleted circle with the same name and owner does not stop
		/// InsertSharingCircle from adding a new row.
		/// </summary>
		public int FindSharingCircleId( IDbConnection conn, string shareName, string shareOwner )
		{
			int shareid = -1;
			try
			{
				using( IDbCommand cmd = conn.CreateCommand( ) )
				{
					cmd.CommandText = "select shareid from [SharingCircle] where sharename = @sharename AND ownername = @ownername AND isdeleted=0";

					mDelegate.AddParameter( cmd.Parameters, "@sharename", shareName );
					mDelegate.AddParameter( cmd.Parameters, "@ownername", shareOwner );

					object id = cmd.ExecuteScalar( );
					if( id != null && id != DBNull.Value )
					{
						shareid = Convert.ToInt32( id );
					}
				}
			}
			catch( Exception e )
			{
				DBG.ERROR( e.Message );
			}
			return shareid;
		}

		/// <summary>
		/// Stricter than FindShareUserNewsId: share name and owner must match as well as event code
		/// and timestamp. ModifyShareUserNews uses this version.
		/// </summary>
		private int FindSharingUserNewsId( IDbConnection conn, ShareUserNews userNews )
		{
			int newsId = -1;
			try
			{
				using( IDbCommand cmd = conn.CreateCommand( ) )
				{
					cmd.CommandText = "select sunid from [ShareUserNews] where sharename = @sharename AND shareowner = @shareowner AND eventcode = @eventcode AND timestamp = @timestamp";

					mDelegate.AddParameter( cmd.Parameters, "@sharename", userNews.ShareName );
					mDelegate.AddParameter( cmd.Parameters, "@shareowner", userNews.ShareOwner );
					mDelegate.AddParameter( cmd.Parameters, "@eventcode", userNews.EventCode );
					mDelegate.AddParameter( cmd.Parameters, "@timestamp", userNews.TimeStamp );

					object id = cmd.ExecuteScalar( );
					if( id != null && id != DBNull.Value )
					{
						newsId = Convert.ToInt32( id );
					}
				}
			}
			catch( Exception e )
			{
				DBG.ERROR( e.Message );
			}
			return newsId;
		}

		/// <summary>
		/// Event code plus timestamp identify a feed item; InsertShareFeed and GetShareFeedId both
		/// rely on this pair. Returns -1 on no match or error.
		/// </summary>
		public int FindShareFeedId( IDbConnection conn, int eventCode, long timeStamp )
		{
			int feedId = -1;
			try
			{
				using( IDbCommand cmd = conn.CreateCommand( ) )
				{
					cmd.CommandText = "select [sfid] from [ShareFeed] where eventcode = @eventcode AND timestamp = @timestamp";

					mDelegate.AddParameter( cmd.Parameters, "@eventcode", eventCode );
					mDelegate.AddParameter( cmd.Parameters, "@timestamp", timeStamp );

					object id = cmd.ExecuteScalar( );
					if( id != null && id != DBNull.Value )
					{
						feedId = Convert.ToInt32( id );
					}
				}
			}
			catch( Exception e )
			{
				DBG.ERROR( e.Message );
			}
			return feedId;
		}

		/// <summary>
		/// Identifies a user news item by event code and timestamp alone; InsertShareUserNews uses
		/// it for its duplicate check and GetShareUserNewsId exposes it.
		/// </summary>
		private int FindShareUserNewsId( IDbConnection conn, int eventCode, long timeStamp )
		{
			int sunId = -1;
			try
			{
				using( IDbCommand cmd = conn.CreateCommand( ) )
				{
					cmd.CommandText = "select [sunid] from [ShareUserNews] where eventcode = @eventcode AND timestamp = @timestamp";

					mDelegate.AddParameter( cmd.Parameters, "@eventcode", eventCode );
					mDelegate.AddParameter( cmd.Parameters, "@timestamp", timeStamp );

					object id = cmd.ExecuteScalar( );
					if( id != null && id != DBNull.Value )
					{
						sunId = Convert.ToInt32( id );
					}
				}
			}
			catch( Exception e )
			{
				DBG.ERROR( e.Message );
			}
			return sunId;
		}

		/// <summary>
		/// Identifies an account news item by event code and timestamp alone;
		/// InsertShareAccountNews uses it for its duplicate check.
		/// </summary>
		private int FindShareAccountNewsId( IDbConnection conn, int eventCode, long timeStamp )
		{
			int sanId = -1;
			try
			{
				using( IDbCommand cmd = conn.CreateCommand( ) )
				{
					cmd.CommandText = "select [sanid] from [ShareAccountNews] where eventcode = @eventcode AND timestamp = @timestamp";

					mDelegate.AddParameter( cmd.Parameters, "@eventcode", eventCode );
					mDelegate.AddParameter( cmd.Parameters, "@timestamp", timeStamp );

					object id = cmd.ExecuteScalar( );
					if( id != null && id != DBNull.Value )
					{
						sanId = Convert.ToInt32( id );
					}
				}
			}
			catch( Exception e )
			{
				DBG.ERROR( e.Message );
			}
			return sanId;
		}

		/// <summary>
		/// Reads every user row into a list. Unlike the comment, tag and feed loaders, a failure
		/// here discards the rows read so far and returns null, so callers must check for null.
		/// userid is unboxed with a (long) cast, so the provider must return it as Int64 or the
		/// cast throws.
		/// </summary>
		public List<GalleryUserInfo> LoadGalleryUserInfo( IDbConnection conn )
		{
			List<GalleryUserInfo> guiList = new List<GalleryUserInfo>( );
			try
			{
				using( IDbCommand cmd = conn.CreateCommand( ) )
				{
					cmd.CommandText = "SELECT * FROM User";
					IDataReader reader = cmd.ExecuteReader( );

					while( reader.Read( ) )
					{
						GalleryUserInfo gui = new GalleryUserInfo( );
						if( reader["userid"] != DBNull.Value )
						{
							gui.UserId = (long)reader["userid"];
						}
						if( reader["username"] != DBNull.Value )
						{
							gui.UserName = (string)reader["username"];
						}
						if( reader["inviteduser"] != DBNull.Value )
						{
							gui.InvitedUser = Convert.ToInt32( reader["inviteduser"] );
						}
						if( reader["profileimagepath"] != DBNull.Value )
						{
							gui.ProfileImagePath = (string)reader["profileimagepath"];
						}
						if( reader["avatarimageurl"] != DBNull.Value )
						{
							gui.AvatarImageURL = (string)reader["avatarimageurl"];
						}
						if( reader["avatarimagepath"] != DBNull.Value )
						{
							gui.AvatarImagePath = (string)reader["avatarimagepath"];
						}
						if( reader["firstname"] != DBNull.Value )
						{
							gui.FirstName = (string)reader["firstname"];
						}
						if( reader["lastname"] != DBNull.Value )
						{
							gui.LastName = (string)reader["lastname"];
						}
						string emails = string.Empty;
						if( reader["emails"] != DBNull.Value )
						{
							emails = (string)reader["emails"];
						}
						// An empty or NULL emails column leaves Emails unset. "p,q" splits into
						// two entries and a value with no comma becomes a one-element array. Split
						// keeps empty parts, so "p," gives "p" and an empty string.
						if( !string.IsNullOrEmpty( emails ) )
						{
							if( emails.Contains( "," ) )
								gui.Emails = emails.Split( ',' );
							else
								gui.Emails = new string[] { emails };
						}
						if( reader["picupdatedate"] != DBNull.Value )
						{
							// Convert.ToInt32 throws for a stored value above int.MaxValue, which
							// sends the whole load to the null result.
							gui.PicUpdateDate = Convert.ToInt32( reader["picupdatedate"] );
						}
						guiList.Add( gui );
					}
				}
			}
			catch( Exception e )
			{
				guiList = null;
				DBG.ERROR( "GalleryDBManager::FindGalleryUserInfo " + e.ToString( ) );
			}
			return guiList;
		}

		/// <summary>
		/// Returns the first user with this id. When no row matches, the result is a fresh
		/// GalleryUserInfo with default fields rather than null; null comes back only when an
		/// exception is caught. inviteduser is not read here, so InvitedUser keeps its default,
		/// unlike in LoadGalleryUserInfo.
		/// </summary>
		public GalleryUserInfo FindGalleryUserInfo( IDbConnection conn, long userID )
		{
			GalleryUserInfo gui = new GalleryUserInfo( );
			try
			{
				using( IDbCommand cmd = conn.CreateCommand( ) )
				{
					cmd.CommandText = "SELECT * FROM User WHERE userid = @userid";

					mDelegate.AddParameter( cmd.Parameters, "@userid", userID );

					IDataReader reader = cmd.ExecuteReader( );
					while( reader.Read( ) )
					{
						if( reader["userid"] != DBNull.Value )
						{
							gui.UserId = (long)reader["userid"];
						}
						if( reader["username"] != DBNull.Value )
						{
							gui.UserName = (string)reader["username"];
						}
						if( reader["profileimagepath"] != DBNull.Value )
						{
							gui.ProfileImagePath = (string)reader["profileimagepath"];
						}
						if( reader["avatarimageurl"] != DBNull.Value )
						{
							gui.AvatarImageURL = (string)reader["avatarimageurl"];
						}
						if( reader["avatarimagepath"] != DBNull.Value )
						{
							gui.AvatarImagePath = (string)reader["avatarimagepath"];
						}
						if( reader["firstname"] != DBNull.Value )
						{
							gui.FirstName = (string)reader["firstname"];
						}
						if( reader["lastname"] != DBNull.Value )
						{
							gui.LastName = (string)reader["lastname"];
						}
						string emails = string.Empty;
						if( reader["emails"] != DBNull.Value )
						{
							emails = (string)reader["emails"];
						}
						if( !string.IsNullOrEmpty( emails ) )
						{
							if( emails.Contains( "," ) )
								gui.Emails = emails.Split( ',' );
							else
								gui.Emails = new string[] { emails };
						}
						if( reader["picupdatedate"] != DBNull.Value )
						{
							gui.PicUpdateDate = Convert.ToInt32( reader["picupdatedate"] );
						}

						// Only the first row is mapped; break stops the loop even if more rows are
						// returned.
						break;
					}
				}
			}
			catch( Exception e )
			{
				gui = null;
				DBG.ERROR( "GalleryDBManager::FindGalleryUserInfo " + e.ToString( ) );
			}
			return gui;
		}

		/// <summary>
		/// Looks a circle up by name and owner without the isdeleted filter, so it can return a
		/// circle that FindSharingCircleId would skip. ModifySharePermission and GetSharingCirlceId
		/// use it.
		/// </summary>
		public int FindGallerySharingCircleId( IDbConnection conn, string shareName, string ownerName )
		{
			int sharingCircleId = -1;
			try
			{
				using( IDbCommand cmd = conn.CreateCommand( ) )
				{
					cmd.CommandText = "SELECT shareId FROM SharingCircle WHERE sharename = @share AND ownername = @owner";

					mDelegate.AddParameter( cmd.Parameters, "@share", shareName );
					mDelegate.AddParameter( cmd.Parameters, "@owner", ownerName );

					object otmp = cmd.ExecuteScalar( );
					if( otmp != null && otmp != DBNull.Value )
					{
						sharingCircleId = Convert.ToInt32( otmp );
					}
				}
			}
			catch( Exception e )
			{
				DBG.ERROR( "GalleryDBManager::FindGallerySharingCircle " + e.ToString( ) );
			}
			return sharingCircleId;
		}

		/// <summary>
		/// Same lookup as FindUserIdByName; AddGalleryUserInfoWithoutDuplicate calls it before
		/// InsertGalleryUserInfo, which checks the name again.
		/// </summary>
		public int FindGalleryUserId( IDbConnection conn, string userName )
		{
			int userId = -1;
			try
			{
				using( IDbCommand cmd = conn.CreateCommand( ) )
				{
					cmd.CommandText = "SELECT userid FROM User WHERE username = @user";

					mDelegate.AddParameter( cmd.Parameters, "@user", userName );

					object otmp = cmd.ExecuteScalar( );
					if( otmp != null && otmp != DBNull.Value )
					{
						userId = Convert.ToInt32( otmp );
					}
				}
			}
			catch( Exception e )
			{
				DBG.ERROR( "GalleryDBManager::FindGalleryUserId " + e.ToString( ) );
			}
			return userId;
		}

		/// <summary>
		/// Maps the reader's current row onto a new GallerySharingCircle, skipping NULL columns so
		/// their fields keep their defaults. The reader must already be positioned on a row. If a
		/// column is missing or holds a type the cast does not accept, the exception is logged and
		/// the object is returned filled up to that column.
		/// </summary>
		public GallerySharingCircle GetGallerySharingCircleFromReader( IDataReader reader )
		{
			GallerySharingCircle gsc = new GallerySharingCircle( );
			try
			{
				if( reader["shareid"] != DBNull.Value )
				{
					// The (long) unboxing succeeds only if the provider returns Int64; an Int32
					// value would throw InvalidCastException, unlike the Convert.ToInt64 calls
					// used for comment, tag and rating ids.
					gsc.ShareId = (long)reader["shareid"];
				}
				if( reader["userid"] != DBNull.Value )
				{
					gsc.UserId = (long)reader["userid"];
				}
				if( reader["sharetask"] != DBNull.Value )
				{
					gsc.ShareTask = (string)reader["sharetask"];
				}
				if( reader["downloadfolder"] != DBNull.Value )
				{
					gsc.DownloadFolder = (string)reader["downloadfolder"];
				}

				if( reader["shareguid"] != DBNull.Value )
				{
					// ShareSummaryInfo is written into without a null check; if a new
					// GallerySharingCircle does not already hold one, the first non-NULL summary
					// column throws and the catch returns the object as it stands.
					gsc.ShareSummaryInfo.share_guid = (string)reader["shareguid"];
				}
				if( reader["sharename"] != DBNull.Value )
				{
					gsc.ShareSummaryInfo.share_name = (string)reader["sharename"];
				}
				if( reader["ownername"] != DBNull.Value )
				{
					gsc.ShareSummaryInfo.share_owner = (string)reader["ownername"];
				}
				if( reader["owneremail"] != DBNull.Value )
				{
					gsc.ShareSummaryInfo.creator_email = (string)reader["owneremail"];
				}
				if( reader["username"] != DBNull.Value )
				{
					gsc.ShareSummaryInfo.user_name = (string)reader["username"];
				}
				if( reader["totalcount"] != DBNull.Value )
				{
					// The (string) casts require the provider to return text for the count and
					// size columns; a numeric value would throw InvalidCastException.
					gsc.ShareSummaryInfo.total_count = (string)reader["totalcount"];
				}
				if( reader["totalsize"] != DBNull.Value )
				{
					gsc.ShareSummaryInfo.total_size = (string)reader["totalsize"];
				}
				if( reader["imagecount"] != DBNull.Value )
				{
					gsc.ShareSummaryInfo.image_count = (string)reader["imagecount"];
				}
				if( reader["imagesize"] != DBNull.Value )
				{
					gsc.ShareSummaryInfo.image_size = (string)reader["imagesize"];
				}
				if( reader["videocount"] != DBNull.Value )
				{
					gsc.ShareSummaryInfo.video_count = (string)reader["videocount"];
				}
				if( reader["videosize"] != DBNull.Value )
				{
					gsc.ShareSummaryInfo.video_size = (string)reader["videosize"];
				}
				if( reader["subscribercount"] != DBNull.Value )
				{
					gsc.ShareSummaryInfo.subscriber_count = (string)reader["subscribercount"];
				}
				if( reader["viewercount"] != DBNull.Value )
				{
					gsc.ShareSummaryInfo.viewer_count = (string)reader["viewercount"];
				}
				if( reader["rssurl"] != DBNull.Value )
				{
					gsc.ShareSummaryInfo.rss_url = (string)reader["rssurl"];
				}
				if( reader["picurl"] != DBNull.Value )
				{
					gsc.ShareSummaryInfo.pic_url = (string)reader["picurl"];
				}
				if( reader["galleryurl"] != DBNull.Value )
				{
					gsc.ShareSummaryInfo.gallery_url = (string)reader["galleryurl"];
				}
				if( reader["picdate"] != DBNull.Value )
				{
					gsc.ShareSummaryInfo.pic_update_date = (string)reader["picdate"];
				}
				if( reader["displaytext"] != DBNull.Value )
				{
					gsc.ShareSummaryInfo.display_text = (string)reader["displaytext"];
				}
				if( reader["newstopic"] != DBNull.Value )
				{
					gsc.ShareSummaryInfo.news_topic = (string)reader["newstopic"];
				}
				if( reader["newsurl"] != DBNull.Value )
				{
					gsc.ShareSummaryInfo.news_url = (string)reader["newsurl"];
				}
				if( reader["description"] != DBNull.Value )
				{
					gsc.ShareSummaryInfo.description = (string)reader["description"];
				}
				if( reader["subject"] != DBNull.Value )
				{
					gsc.ShareSummaryInfo.subject = (string)reader["subject"];
				}
				if( reader["message"] != DBNull.Value )
				{
					gsc.ShareSummaryInfo.message = (string)reader["message"];
				}
				if( reader["timestamp"] != DBNull.Value )
				{
					gsc.ShareSummaryInfo.timestamp = (string)reader["timestamp"];
				}
				if( reader["canupload"] != DBNull.Value )
				{
					gsc.ShareSummaryInfo.can_upload = (string)reader["canupload"];
				}
				if( reader["autojoin"] != DBNull.Value )
				{
					gsc.ShareSummaryInfo.auto_join = (string)reader["autojoin"];
				}
				if( reader["hasjoined"] != DBNull.Value )
				{
					gsc.ShareSummaryInfo.has_joined = (string)reader["hasjoined"];
				}
				if( reader["previewurls"] != DBNull.Value )
				{
					gsc.ShareSummaryInfo.preview_thumb_urls = (string)reader["previewurls"];
				}
				if( reader["filtertype"] != DBNull.Value )
				{
					// filter_type is the one summary field converted rather than cast: a stored 2
					// becomes "2", and Convert.ToInt32 also accepts numeric text.
					gsc.ShareSummaryInfo.filter_type = Convert.ToInt32( reader["filtertype"] ).ToString( );
				}
				if( reader["filtertext"] != DBNull.Value )
				{
					gsc.ShareSummaryInfo.filter_text = (string)reader["filtertext"];
				}
				if( reader["iconurl"] != DBNull.Value )
				{
					gsc.ShareSummaryInfo.icon_url = (string)reader["iconurl"];
				}
				if( reader["isinvited"] != DBNull.Value )
				{
					gsc.ShareSummaryInfo.is_invited = (string)reader["isinvited"];
				}
				if( reader["ispublic"] != DBNull.Value )
				{
					gsc.ShareSummaryInfo.is_public = (string)reader["ispublic"];
				}
				if( reader["shareperm"] != DBNull.Value )
				{
					gsc.ShareSummaryInfo.share_perm = (string)reader["shareperm"];
				}

				
			}
			catch( Exception e )
			{
				DBG.ERROR( e.ToString( ) );
			}
			return gsc;
		}

		/// <summary>
		/// Loads all non-deleted circles. A failure while reading discards the list and returns
		/// null. A failure inside GetGallerySharingCircleFromReader does not, because that method
		/// catches its own errors, so a partly filled circle is added instead.
		/// </summary>
		public List<GallerySharingCircle> LoadGallerySharingCircle( IDbConnection conn )
		{
			List<GallerySharingCircle> gscList = new List<GallerySharingCircle>( );
			try
			{
				using( IDbCommand cmd = conn.CreateCommand( ) )
				{
					cmd.CommandText = "SELECT * FROM [SharingCircle] where isdeleted=0";

					IDataReader reader = cmd.ExecuteReader( );
					while( reader.Read( ) )
					{
						gscList.Add( GetGallerySharingCircleFromReader( reader ) );
					}
				}
			}
			catch( Exception e )
			{
				gscList = null;
				DBG.ERROR( "GalleryDBManager::LoadGallerySharingCircle " + e.ToString( ) );
			}
			return gscList;
		}

		/// <summary>
		/// Fetches one circle by id with no isdeleted filter, so circles flagged deleted are
		/// returned too. No match gives an empty GallerySharingCircle; only a caught exception
		/// gives null.
		/// </summary>
		public GallerySharingCircle FindGallerySharingCircle( IDbConnection conn, long shareId )
		{
			GallerySharingCircle gsc = new GallerySharingCircle( );
			try
			{
				using( IDbCommand cmd = conn.CreateCommand( ) )
				{
					cmd.CommandText = "SELECT * FROM SharingCircle WHERE shareid = @shareId";

					mDelegate.AddParameter( cmd.Parameters, "@shareId", shareId );
					IDataReader reader = cmd.ExecuteReader( );
					while( reader.Read( ) )
					{
						gsc = GetGallerySharingCircleFromReader( reader );
						break;
					}
				}
			}
			catch( Exception e )
			{
				gsc = null;
				DBG.ERROR( "GalleryDBManager::FindGallerySharingCircle " + e.ToString( ) );
			}
			return gsc;
		}

		/// <summary>
		/// Maps the current File row, skipping NULL columns. isthumbnail, isuploaded and isnew go
		/// through Convert.ToInt32, so any numeric storage works, while fileid, shareid and userid
		/// are unboxed and must be Int64. A failure returns the object filled so far.
		/// </summary>
		public GalleryFileInfo GetGalleryFileInfoFromReader( IDataReader reader )
		{
			GalleryFileInfo gfi = new GalleryFileInfo( );
			try
			{
				if( reader["fileid"] != DBNull.Value )
				{
					gfi.FileId = (long)reader["fileid"];
				}
				if( reader["filename"] != DBNull.Value )
				{
					gfi.FileName = (string)reader["filename"];
				}
				if( reader["pathcode"] != DBNull.Value )
				{
					gfi.FilePathcode = (string)reader["pathcode"];
				}
				if( reader["filelocalpath"] != DBNull.Value )
				{
					gfi.FileLocalPath = (string)reader["filelocalpath"];
				}
				if( reader["filecachepath"] != DBNull.Value )
				{
					gfi.FileCachePath = (string)reader["filecachepath"];
				}
				if( reader["timestamp"] != DBNull.Value )
				{
					gfi.Timestamp = (string)reader["timestamp"];
				}
				if( reader["filetype"] != DBNull.Value )
				{
					gfi.FileType = (string)reader["filetype"];
				}
				if( reader["fileextension"] != DBNull.Value )
				{
					gfi.FileExtension = (string)reader["fileextension"];
				}
				if( reader["title"] != DBNull.Value )
				{
					gfi.Title = (string)reader["title"];
				}
				if( reader["author"] != DBNull.Value )
				{
					gfi.Author = (string)reader["author"];
				}
				if( reader["subject"] != DBNull.Value )
				{
					gfi.Subject = (string)reader["subject"];
				}
				if( reader["shareid"] != DBNull.Value )
				{
					gfi.ShareId = (long)reader["shareid"];
				}
				if( reader["userid"] != DBNull.Value )
				{
					gfi.UserId = (long)reader["userid"];
				}
				if( reader["thumburl"] != DBNull.Value )
				{
					gfi.ThumbUrl = (string)reader["thumburl"];
				}
				if( reader["sourceurl"] != DBNull.Value )
				{
					gfi.SourceUrl = (string)reader["sourceurl"];
				}
				if( reader["isthumbnail"] != DBNull.Value )
				{
					gfi.IsThumbnail = Convert.ToInt32( reader["isthumbnail"] );
				}
				if( reader["isuploaded"] != DBNull.Value )
				{
					gfi.IsUploaded = Convert.ToInt32( reader["isuploaded"] );
				}
				if( reader["isnew"] != DBNull.Value )
				{
					gfi.IsNew = Convert.ToInt32( reader["isnew"] );
				}
				if( reader["sharename"] != DBNull.Value )
				{
					gfi.ShareName = (string)reader["sharename"];
				}
				if( reader["shareowner"] != DBNull.Value )
				{
					gfi.ShareOwnerName = (string)reader["shareowner"];
				}

			}
			catch( Exception e )
			{
				DBG.ERROR( e.ToString( ) );
			}
			return gfi;
		}

		/// <summary>
		/// Reads every file row; an error returns null. FindGalleryFileInfoList runs the same query
		/// but keeps the partial list instead.
		/// </summary>
		public List<GalleryFileInfo> LoadGalleryFileInfo( IDbConnection conn )
		{
			List<GalleryFileInfo> gfiList = new List<GalleryFileInfo>( );
			try
			{
				using( IDbCommand cmd = conn.CreateCommand( ) )
				{
					cmd.CommandText = "SELECT * FROM File";
					IDataReader reader = cmd.ExecuteReader( );
					while( reader.Read( ) )
					{
						gfiList.Add( GetGalleryFileInfoFromReader( reader ) );
					}
				}
			}
			catch( Exception e )
			{
				gfiList = null;
				DBG.ERROR( "GalleryDBManager::LoadGalleryFileInfo " + e.ToString( ) );
			}
			return gfiList;
		}

		/// <summary>
		/// Matches the File table's userid column and returns only the first file the database
		/// yields for that user. No match gives an empty GalleryFileInfo; an exception gives null.
		/// </summary>
		public GalleryFileInfo FindGalleryFileInfo( IDbConnection conn, long userID )
		{
			GalleryFileInfo gfi = new GalleryFileInfo( );
			try
			{
				using( IDbCommand cmd = conn.CreateCommand( ) )
				{
					cmd.CommandText = "SELECT * FROM File WHERE userid = @userid";

					mDelegate.AddParameter( cmd.Parameters, "@userid", userID );

					IDataReader reader = cmd.ExecuteReader( );
					while( reader.Read( ) )
					{
						gfi = GetGalleryFileInfoFromReader( reader );

						break;
					}
				}
			}
			catch( Exception e )
			{
				gfi = null;
				DBG.ERROR( "GalleryDBManager::FindGalleryFileInfo " + e.ToString( ) );
			}
			return gfi;
		}

		/// <summary>
		/// Same query as LoadGalleryFileInfo, but an error keeps the rows already read and the
		/// method never returns null. GetGalleryFileInfoList wraps this version.
		/// </summary>
		public List<GalleryFileInfo> FindGalleryFileInfoList( IDbConnection conn )
		{
			List<GalleryFileInfo> gfiList = new List<GalleryFileInfo>( );
			try
			{
				using( IDbCommand cmd = conn.CreateCommand( ) )
				{
					cmd.CommandText = "SELECT * FROM File";
					IDataReader reader = cmd.ExecuteReader( );
					while( reader.Read( ) )
					{
						gfiList.Add( GetGalleryFileInfoFromReader( reader ) );
					}
				}
			}
			catch( Exception e )
			{
				DBG.ERROR( "GalleryDBManager::FindGalleryFileInfoList " + e.ToString( ) );
			}
			return gfiList;
		}

		/// <summary>
		/// Maps a Comment row; ids go through Convert.ToInt64, so Int32 and Int64 storage both
		/// work. The useravatar column is copied into AvatarPath. A failure returns the object
		/// filled so far.
		/// </summary>
		public GalleryCommentInfo GetGalleryCommentInfoFromReader( IDataReader reader )
		{
			GalleryCommentInfo gci = new GalleryCommentInfo( );
			try
			{
				if( reader["commentid"] != DBNull.Value )
				{
					gci.Commentid = Convert.ToInt64( reader["commentid"] );
				}
				if( reader["fileid"] != DBNull.Value )
				{
					gci.Fileid = Convert.ToInt64( reader["fileid"] );
				}
				if( reader["sharename"] != DBNull.Value )
				{
					gci.ShareName = (string)reader["sharename"];
				}
				if( reader["shareowner"] != DBNull.Value )
				{
					gci.ShareOwner = (string)reader["shareowner"];
				}
				if( reader["username"] != DBNull.Value )
				{
					gci.UserName = (string)reader["username"];
				}
				if( reader["fullname"] != DBNull.Value )
				{
					gci.FullName = (string)reader["fullname"];
				}
				if( reader["useravatar"] != DBNull.Value )
				{
					gci.AvatarPath = (string)reader["useravatar"];
				}
				if( reader["timestamp"] != DBNull.Value )
				{
					gci.Timestamp = (string)reader["timestamp"];
				}
				if( reader["commenttext"] != DBNull.Value )
				{
					gci.Commenttext = (string)reader["commenttext"];
				}
			}
			catch( Exception e )
			{
				DBG.ERROR( e.ToString( ) );
			}
			return gci;
		}

		/// <summary>
		/// Sorted by the timestamp column, descending. Timestamps are bound as strings by
		/// InsertComment, so the order follows the column's type and collation. An error keeps the
		/// comments already read.
		/// </summary>
		public List<GalleryCommentInfo> FindGalleryCommentList( IDbConnection conn )
		{
			List<GalleryCommentInfo> gciList = new List<GalleryCommentInfo>( );
			try
			{
				using( IDbCommand cmd = conn.CreateCommand( ) )
				{
					cmd.CommandText = "SELECT * FROM Comment ORDER BY timestamp DESC";

					IDataReader reader = cmd.ExecuteReader( );
					while( reader.Read( ) )
					{
						gciList.Add( GetGalleryCommentInfoFromReader( reader ) );
					}
				}
			}
			catch( Exception e )
			{
				DBG.ERROR( "GalleryDBManager::FindGalleryCommentList " + e.ToString( ) );
			}
			return gciList;
		}

		/// <summary>
		/// Same mapping as for comments on the Tag columns, with tagtext going to TagText and
		/// useravatar to AvatarPath.
		/// </summary>
		public GalleryTagInfo GetGalleryTagInfoFromReader( IDataReader reader )
		{
			GalleryTagInfo gti = new GalleryTagInfo( );
			try
			{
				if( reader["tagid"] != DBNull.Value )
				{
					gti.TagId = Convert.ToInt64( reader["tagid"] );
				}
				if( reader["fileid"] != DBNull.Value )
				{
					gti.Fileid = Convert.ToInt64( reader["fileid"] );
				}
				if( reader["sharename"] != DBNull.Value )
				{
					gti.ShareName = (string)reader["sharename"];
				}
				if( reader["shareowner"] != DBNull.Value )
				{
					gti.ShareOwner = (string)reader["shareowner"];
				}
				if( reader["username"] != DBNull.Value )
				{
					gti.UserName = (string)reader["username"];
				}
				if( reader["fullname"] != DBNull.Value )
				{
					gti.FullName = (string)reader["fullname"];
				}
				if( reader["useravatar"] != DBNull.Value )
				{
					gti.AvatarPath = (string)reader["useravatar"];
				}
				if( reader["timestamp"] != DBNull.Value )
				{
					gti.Timestamp = (string)reader["timestamp"];
				}
				if( reader["tagtext"] != DBNull.Value )
				{
					gti.TagText = (string)reader["tagtext"];
				}
			}
			catch( Exception e )
			{
				DBG.ERROR( e.ToString( ) );
			}
			return gti;
		}

		/// <summary>
		/// Returns all tags in whatever order the database yields, since there is no ORDER BY; an
		/// error keeps the tags already read.
		/// </summary>
		public List<GalleryTagInfo> FindGalleryTagList( IDbConnection conn )
		{
			List<GalleryTagInfo> gtiList = new List<GalleryTagInfo>( );
			try
			{
				using( IDbCommand cmd = conn.CreateCommand( ) )
				{
					cmd.CommandText = "SELECT * FROM Tag";

					IDataReader reader = cmd.ExecuteReader( );
					while( reader.Read( ) )
					{
						gtiList.Add( GetGalleryTagInfoFromReader( reader ) );
					}
				}
			}
			catch( Exception e )
			{
				DBG.ERROR( "GalleryDBManager::FindGalleryTagList " + e.ToString( ) );
			}
			return gtiList;
		}


		public GalleryRatingInfo GetGalleryRatingInfoFromReader( IDataReader reader )
		{
			GalleryRatingInfo gri = new GalleryRatingInfo( );
			try
			{
				if( reader["ratingid"] != DBNull.Value )
				{
					gri.RatingId = Convert.ToInt64( reader["ratingid"] );
				}
				if( reader["fileid"] != DBNull.Value )
				{
					gri.Fileid = Convert.ToInt64( reader["fileid"] );
				}
				if( reader["sharename"] != DBNull.Value )
				{
					gri.ShareName = (string)reader["sharename"];
				}
				if( reader["shareowner"] != DBNull.Value )
				{
					gri.ShareOwner = (string)reader["shareowner"];
				}
				if( reader["username"] != DBNull.Value )
				{
					gri.UserName = (string)reader["username"];
				}
				if( reader["fullname"] != DBNull.Value )
				{
					gri.FullName = (string)reader["fullname"];
				}
				if( reader["useravatar"] != DBNull.Value )
				{
					gri.UserAvatar = (string)reader["useravatar"];
				}
				if( reader["timestamp"] != DBNull.Value )
				{
					gri.Timestamp = (string)reader["timestamp"];
				}
				if( reader["ratingvalue"] != DBNull.Value )
				{
					gri.RatingValue = Convert.ToDouble( reader["ratingvalue"] );
				}
			}
			catch( Exception e )
			{
				DBG.ERROR( e.ToString( ) );
			}
			return gri;
		}

		/// <summary>
		/// Returns all ratings; an error keeps the ratings already read rather than returning null.
		/// </summary>
		public List<GalleryRatingInfo> FindGalleryRatingList( IDbConnection conn )
		{
			List<GalleryRatingInfo> griList = new List<GalleryRatingInfo>( );
			try
			{
				using( IDbCommand cmd = conn.CreateCommand( ) )
				{
					cmd.CommandText = "SELECT * FROM Rating";

					IDataReader reader = cmd.ExecuteReader( );
					while( reader.Read( ) )
					{
						griList.Add( GetGalleryRatingInfoFromReader( reader ) );
					}
				}
			}
			catch( Exception e )
			{
				DBG.ERROR( "GalleryDBManager::FindGalleryRatingList " + e.ToString( ) );
			}
			return griList;
		}


		/// <summary>
		/// Unlike the file and circle mappers, every column is read without a DBNull check, so a
		/// NULL in any text column throws InvalidCastException. The catch keeps the items already
		/// added and drops the rest.
		/// </summary>
		public ShareFeedList LoadShareFeedList( IDbConnection conn )
		{
			ShareFeedList sfList = new ShareFeedList( );
			try
			{
				using( IDbCommand cmd = conn.CreateCommand( ) )
				{
					cmd.CommandText = "SELECT * FROM [ShareFeed]";
					IDataReader reader = cmd.ExecuteReader( );

					while( reader.Read( ) )
					{
						ShareFeed sf = new ShareFeed( );
						sf.FeedId = Convert.ToInt32( reader["sfid"] );
						sf.EventCode = Convert.ToInt32( reader["eventcode"] );
						sf.EventData = (string)reader["eventdata"];
						sf.ShareOwner = (string)reader["shareowner"];
						sf.ShareName = (string)reader["sharename"];
						sf.FeedUser = (string)reader["feeduser"];
						sf.TargetLink = (string)reader["targetlink"];
						sf.Target = (string)reader["target"];
						sf.NewsText = (string)reader["newstext"];
						sf.TimeStamp = Convert.ToInt64( reader["timestamp"] );
						sf.ThumbUrl = (string)reader["thumburl"];
						sf.IsProcessed = Convert.ToInt32( reader["isprocessed"] );
						sfList.Add( sf );
					}
				}
			}
			catch( Exception e )
			{
				DBG.ERROR( "GalleryDBManager::LoadShareFeedList " + e.ToString( ) );
			}
			return sfList;
		}

		/// <summary>
		/// feeduser is read into UserName, the reverse of InsertShareUserNews. As in
		/// LoadShareFeedList, the first NULL text column ends the load with the items read so far.
		/// </summary>
		public List<ShareUserNews> LoadShareUserNewsList( IDbConnection conn )
		{
			List<ShareUserNews> sunList = new List<ShareUserNews>( );
			try
			{
				using( IDbCommand cmd = conn.CreateCommand( ) )
				{
					cmd.CommandText = "SELECT * FROM [ShareUserNews]";
					IDataReader reader = cmd.ExecuteReader( );

					while( reader.Read( ) )
					{
						ShareUserNews sun = new ShareUserNews( );
						sun.FeedId = Convert.ToInt32( reader["sunid"] );
						sun.EventCode = Convert.ToInt32( reader["eventcode"] );
						sun.EventData = (string)reader["eventdata"];
						sun.ShareOwner = (string)reader["shareowner"];
						sun.ShareName = (string)reader["sharename"];
						sun.UserName = (string)reader["feeduser"];
						sun.NewsText = (string)reader["newstext"];
						sun.TimeStamp = Convert.ToInt64( reader["timestamp"] );
						sun.PicURL = (string)reader["picurl"];
						sun.OwnerEmail = (string)reader["owneremail"];
						sun.IsProcessed = Convert.ToInt32( reader["isprocessed"] );
						sunList.Add( sun );
					}
				}
			}
			catch( Exception e )
			{
				DBG.ERROR( "GalleryDBManager::LoadShareUserNewsList " + e.ToString( ) );
			}
			return sunList;
		}

		/// <summary>
		/// Reads every account news row with no DBNull checks; a NULL in a text column stops the
		/// load at that row and the items read so far are returned.
		/// </summary>
		public List<ShareAccountNews> LoadShareAccountNewsList( IDbConnection conn )
		{
			List<ShareAccountNews> sanList = new List<ShareAccountNews>( );
			try
			{
				using( IDbCommand cmd = conn.CreateCommand( ) )
				{
					cmd.CommandText = "SELECT * FROM [ShareAccountNews]";

					IDataReader reader = cmd.ExecuteReader( );
					while( reader.Read( ) )
					{
						ShareAccountNews san = new ShareAccountNews( );
						san.FeedId = Convert.ToInt32( reader["sanid"] );
						san.EventCode = Convert.ToInt32( reader["eventcode"] );
						san.UserName = (string)reader["username"];
						san.EventData = (string)reader["eventdata"];
						san.NewsText = (string)reader["newstext"];
						san.TimeStamp = Convert.ToInt64( reader["timestamp"] );
						san.FirstName = (string)reader["firstname"];
						san.LastName = (string)reader["lastname"];
						san.PlanName = (string)reader["accountplan"];
						san.IsProcessed = Convert.ToInt32( reader["isprocessed"] );
						sanList.Add( san );
					}
				}
			}
			catch( Exception e )
			{
				DBG.ERROR( "GalleryDBManager::LoadShareAccountNewsList " + e.ToString( ) );
			}

			return sanList;
		}

		/// <summary>
		/// Loads every recipient of every circle, including share name and owner. hasjoined is read
		/// as int and jointime and invitetime as long. A NULL in a text column stops the load at
		/// that row.
		/// </summary>
		public List<ShareRecipient> LoadShareRecipientInfoList( IDbConnection conn )
		{
			List<ShareRecipient> recipientInfoList = new List<ShareRecipient>( );
			try
			{
				using( IDbCommand cmd = conn.CreateCommand( ) )
				{
					cmd.CommandText = "SELECT * FROM [ShareRecipient]";
					IDataReader reader = cmd.ExecuteReader( );

					while( reader.Read( ) )
					{
						ShareRecipient info = new ShareRecipient( );
						info.rId = Convert.ToInt32( reader["rid"] );
						info.user_name = (string)reader["username"];
						info.person_name = (string)reader["personname"];
						info.share_name = (string)reader["sharename"];
						info.share_owner = (string)reader["shareowner"];
						info.has_joined = Convert.ToInt32( reader["hasjoined"] );
						info.join_time = Convert.ToInt64( reader["jointime"] );
						info.invite_time = Convert.ToInt64( reader["invitetime"] );
						info.email = (string)reader["email"];
						info.shareId = Convert.ToInt32( reader["shareid"] );
						recipientInfoList.Add( info );
					}
				}
			}
			catch( Exception e )
			{
				DBG.ERROR( "GalleryDBManager::LoadShareAccountNewsList " + e.ToString( ) );
			}

			return recipientInfoList;
		}

		/// <summary>
		/// Loads every deleted-share record; the sid column fills ShareId. A NULL name or owner
		/// stops the load at that row.
		/// </summary>
		public List<SharingCircleDeleted> LoadSharingCircleDeletedList( IDbConnection conn )
		{
			List<SharingCircleDeleted> sccList = new List<SharingCircleDeleted>( );
			try
			{
				using( IDbCommand cmd = conn.CreateCommand( ) )
				{
					cmd.CommandText = "SELECT * FROM [SharingCircleDeleted]";
					IDataReader reader = cmd.ExecuteReader( );

					while( reader.Read( ) )
					{
						SharingCircleDeleted scc = new SharingCircleDeleted( );
						scc.ShareId = Convert.ToInt32( reader["sid"] );
						scc.ShareName = (string)reader["sharename"];
						scc.ShareOwner = (string)reader["shareowner"];
						sccList.Add( scc );
					}
				}
			}
			catch( Exception e )
			{
				DBG.ERROR( "GalleryDBManager::LoadSharingCircleDeletedList " + e.ToString( ) );
			}

			return sccList;
		}


		/// <summary>
		/// Looks a circle up by guid with no isdeleted filter. It reads every matching row and
		/// keeps the last one's id, so with several rows for one guid the last row the database
		/// yields wins. Errors reset the result to -1.
		/// </summary>
		private int GetShareId( IDbConnection conn, string shareGuiId )
		{
			int shareId = -1;
			try
			{
				using( IDbCommand cmd = conn.CreateCommand( ) )
				{
					cmd.CommandText = "SELECT shareid FROM [SharingCircle] WHERE shareguid = @shareguid";
					mDelegate.AddParameter( cmd.Parameters, "@shareguid", shareGuiId );

					IDataReader reader = cmd.ExecuteReader( );
					while( reader.Read( ) )
					{
						shareId = Convert.ToInt32( reader["shareid"] );

					}
				}
			}
			catch( Exception e )
			{
				shareId = -1;
				DBG.ERROR( "GalleryDBManager::GetShareId() - Error " + e.ToString( ) );
			}
			return shareId;
		}

		/// <summary>
		/// Loads the recipients of one circle. share_name and share_owner are not read here, so
		/// those fields keep their defaults; the overload without shareId fills them.
		/// </summary>
		public List<ShareRecipient> LoadShareRecipientInfoList( IDbConnection conn, int shareId )
		{
			List<ShareRecipient> recipientInfoList = new List<ShareRecipient>( );
			try
			{
				using( IDbCommand cmd = conn.CreateCommand( ) )
				{
					cmd.CommandText = "SELECT * FROM [ShareRecipient] WHERE shareid = @shareid";
					mDelegate.AddParameter( cmd.Parameters, "@shareid", shareId );
					IDataReader reader = cmd.ExecuteReader( );

					while( reader.Read( ) )
					{
						ShareRecipient info = new ShareRecipient( );
						info.rId = Convert.ToInt32( reader["rid"] );
						info.user_name = (string)reader["username"];
						info.person_name = (string)reader["personname"];
						info.has_joined = Convert.ToInt32( reader["hasjoined"] );
						info.join_time = Convert.ToInt64( reader["jointime"] );
						info.invite_time = Convert.ToInt64( reader["invitetime"] );
						info.email = (string)reader["email"];
						info.shareId = Convert.ToInt32( reader["shareid"] );
						recipientInfoList.Add( info );
					}
				}
			}
			catch( Exception e )
			{
				DBG.ERROR( "GalleryDBManager::LoadShareRecipientInfoList " + e.ToString( ) );
			}

			return recipientInfoList;
		}

		public LastProcessedAccountActivities LoadLastProcessedAccountActivities( IDbConnection conn )
		{
			LastProcessedAccountActivities lpaa = new LastProcessedAccountActivities( ); // created in an empty state.
			try
			{
				using( IDbCommand cmd = conn.CreateCommand( ) )
				{
					cmd.CommandText = "SELECT * FROM [ProcessedFeeds]";

					IDataReader reader = cmd.ExecuteReader( );
					// only the first row is used
					while( reader.Read( ) )
					{
						// A NULL column throws at Convert.ToInt64, leaving the earlier fields set
						// and the remaining ones at their initial values.
						lpaa.NameChangeTimeStamp = Convert.ToInt64( reader["namechange"] );
						lpaa.EmailAddedTimeStamp = Convert.ToInt64( reader["newemail"] );
						lpaa.EmailRemovedTimeStamp = Convert.ToInt64( reader["emailremove"] );
						lpaa.EmptyEmailTimeStamp = Convert.ToInt64( reader["emailempty"] );
						lpaa.AvatarChangedTimeStamp = Convert.ToInt64( reader["avatarchange"] );
						lpaa.AccountNewsRssPollingTimeStamp = Convert.ToInt64( reader["acnewsrsspoll"] );
						lpaa.UserNewsRssPollingTimeStamp = Convert.ToInt64( reader["unewsrsspoll"] );
						lpaa.ShareNewsRssPollingTimeStamp = Convert.ToInt64( reader["snewsrsspoll"] );
						lpaa.AccountUpgradeTimeStamp = Convert.ToInt64( reader["acuprsspoll"] );

						break;
					}
				}
			}
			catch( Exception e )
			{
				DBG.ERROR( "GalleryDBManager::LoadLastProcessedAccountActivities " + e.ToString( ) );
			}

			return lpaa; // if problems, this will either be empty of contain whatever was accessed
		}

		/// <summary>
		/// Removes only the SharingCircle row. Files, recipients, comments, tags, ratings and feed
		/// items for that circle stay in their tables unless the caller removes them through the
		/// matching delete methods.
		/// </summary>
		public void DeleteSharingCircle( IDbConnection conn, long shareId )
		{
			try
			{
				using( IDbCommand cmd = conn.CreateCommand( ) )
				{
					cmd.CommandText = "DELETE FROM [SharingCircle] WHERE shareid = @shareId";

					mDelegate.AddParameter( cmd.Parameters, "@shareId", shareId );
					cmd.ExecuteNonQuery( );
				}
			}
			catch( Exception e )
			{
				DBG.ERROR( e.Message );
			}
		}

		/// <summary>
		/// Deletes the SharingCircleDeleted record for this name and owner, undoing
		/// InsertDeletedSharingCircle; a pair with no record deletes nothing.
		/// </summary>
		public void RemoveDeletedShare( IDbConnection conn, string shareOwner, string shareName )
		{
			try
			{
				using( IDbCommand cmd = conn.CreateCommand( ) )
				{
					cmd.CommandText = "DELETE FROM [SharingCircleDeleted] WHERE sharename = @sharename AND shareowner = @shareowner";

					mDelegate.AddParameter( cmd.Parameters, "@sharename", shareName );
					mDelegate.AddParameter( cmd.Parameters, "@shareowner", shareOwner );
					cmd.ExecuteNonQuery( );
				}
			}
			catch( Exception e )
			{
				DBG.ERROR( e.Message );
			}
		}

		/// <summary>
		/// Deletes every comment on this file, across all shares and users.
		/// </summary>
		public void DeleteComment( IDbConnection conn, long fileId )
		{
			try
			{
				using( IDbCommand cmd = conn.CreateCommand( ) )
				{
					cmd.CommandText = "DELETE FROM [Comment] WHERE fileid = @fileId";

					mDelegate.AddParameter( cmd.Parameters, "@fileId", fileId );
					cmd.ExecuteNonQuery( );
				}
			}
			catch( Exception e )
			{
				DBG.ERROR( e.Message );
			}
		}

		/// <summary>
		/// Deletes every rating on this file, across all shares and users.
		/// </summary>
		public void DeleteRating( IDbConnection conn, long fileId )
		{
			try
			{
				using( IDbCommand cmd = conn.CreateCommand( ) )
				{
					cmd.CommandText = "DELETE FROM [Rating] WHERE fileid = @fileId";

					mDelegate.AddParameter( cmd.Parameters, "@fileId", fileId );
					cmd.ExecuteNonQuery( );
				}
			}
			catch( Exception e )
			{
				DBG.ERROR( e.Message );
			}
		}

		/// <summary>
		/// Deletes every tag on this file, across all shares and users.
		/// </summary>
		public void DeleteTag( IDbConnection conn, long fileId )
		{
			try
			{
				using( IDbCommand cmd = conn.CreateCommand( ) )
				{
					cmd.CommandText = "DELETE FROM [Tag] WHERE fileid = @fileId";

					mDelegate.AddParameter( cmd.Parameters, "@fileId", fileId );
					cmd.ExecuteNonQuery( );
				}
			}
			catch( Exception e )
			{
				DBG.ERROR( e.Message );
			}
		}

		/// <summary>
		/// Resolves the user name to an id first and deletes by that id, so an unknown name deletes
		/// nothing. The lookup runs its own command on the same connection, while this method's
		/// command is already created.
		/// </summary>
		private void RemoveUser( IDbConnection conn, string shareOwner )
		{
			try
			{
				using( IDbCommand cmd = conn.CreateCommand( ) )
				{
					int userid = FindUserIdByName( conn, shareOwner );
					if( userid != -1 )
					{
						cmd.CommandText = "DELETE FROM [User] WHERE userid = @userid";

						mDelegate.AddParameter( cmd.Parameters, "@userid", userid );
						cmd.ExecuteNonQuery( );
					}
				}
			}
			catch( Exception e )
			{
				DBG.ERROR( e.Message );
			}
		}

		/// <summary>
		/// Deletes one File row by id. Its comments, tags and ratings are separate rows that
		/// DeleteComment, DeleteTag and DeleteRating remove.
		/// </summary>
		public void DeleteFile( IDbConnection conn, long fileId )
		{
			try
			{
				using( IDbCommand cmd = conn.CreateCommand( ) )
				{
					cmd.CommandText = "DELETE FROM [File] WHERE fileid = @fileId";

					mDelegate.AddParameter( cmd.Parameters, "@fileId", fileId );
					cmd.ExecuteNonQuery( );
				}
			}
			catch( Exception e )
			{
				DBG.ERROR( e.Message );
			}
		}

		/// <summary>
		/// Deletes every File row of one share in a single statement.
		/// </summary>
		public void DeleteFiles( IDbConnection conn, long shareId )
		{
			try
			{
				using( IDbCommand cmd = conn.CreateCommand( ) )
				{
					cmd.CommandText = "DELETE FROM [File] WHERE shareid = @shareId";

					mDelegate.AddParameter( cmd.Parameters, "@shareId", shareId );
					cmd.ExecuteNonQuery( );
				}
			}
			catch( Exception e )
			{
				DBG.ERROR( e.Message );
			}
		}

		/// <summary>
		/// Deletes by owner and name with no isdeleted filter, so every matching row goes,
		/// including rows flagged deleted. RemoveSharingCircle instead resolves one non-deleted id
		/// first and deletes by that id.
		/// </summary>
		public void DeleteSharingCircle( IDbConnection conn, string shareOwner, string shareName )
		{
			try
			{
				using( IDbCommand cmd = conn.CreateCommand( ) )
				{
					cmd.CommandText = "DELETE FROM [SharingCircle] WHERE ownername=@shareowner AND sharename=@sharename;";

					mDelegate.AddParameter( cmd.Parameters, "@shareowner", shareOwner );
					mDelegate.AddParameter( cmd.Parameters, "@sharename", shareName );
					cmd.ExecuteNonQuery( );
				}
			}
			catch( Exception e )
			{
				DBG.ERROR( e.Message );
			}
		}

		/// <summary>
		/// Deletes by the recipient's rid only. An rId of -1, the value InsertShareRecipientInfo
		/// reports on failure, skips the delete.
		/// </summary>
		private void DeleteRecipientInfo( IDbConnection conn, string userName, string shareName, ShareRecipient recipient )
		{
			try
			{
				using( IDbCommand cmd = conn.CreateCommand( ) )
				{
					if( recipient.rId != -1 )
					{
						cmd.CommandText = "DELETE FROM [ShareRecipient] where rid=@rid";

						mDelegate.AddParameter( cmd.Parameters, "@rid", recipient.rId );

						cmd.ExecuteNonQuery( );
					}
				}
			}
			catch( Exception e )
			{
				DBG.ERROR( e.Message );
			}
		}

		/// <summary>
		/// The UPDATE has no WHERE clause, so it rewrites every row of ProcessedFeeds with the nine
		/// timestamps; with an empty table nothing is stored and no row is added.
		/// </summary>
		public void UpdateProcessedShareFeeds( IDbConnection conn, LastProcessedAccountActivities lpac )
		{
			try
			{
				using( IDbCommand cmd = conn.CreateCommand( ) )
				{
					cmd.CommandText = "UPDATE [ProcessedFeeds] "
						+ "SET namechange=@namechange, newemail=@newemail, emailremove=@emailremove, "
						+ "emailempty=@emailempty, avatarchange=@avatarchange, acnewsrsspoll=@acnewsrsspoll, "
						+ "unewsrsspoll=@unewsrsspoll, snewsrsspoll=@snewsrsspoll, acuprsspoll=@acuprsspoll;";

					mDelegate.AddParameter( cmd.Parameters, "@namechange", lpac.NameChangeTimeStamp );
					mDelegate.AddParameter( cmd.Parameters, "@newemail", lpac.EmailAddedTimeStamp );
					mDelegate.AddParameter( cmd.Parameters, "@emailremove", lpac.EmailRemovedTimeStamp );
					mDelegate.AddParameter( cmd.Parameters, "@emailempty", lpac.EmptyEmailTimeStamp );
					mDelegate.AddParameter( cmd.Parameters, "@avatarchange", lpac.AvatarChangedTimeStamp );
					mDelegate.AddParameter( cmd.Parameters, "@acnewsrsspoll", lpac.AccountNewsRssPollingTimeStamp );
					mDelegate.AddParameter( cmd.Parameters, "@unewsrsspoll", lpac.UserNewsRssPollingTimeStamp );
					mDelegate.AddParameter( cmd.Parameters, "@snewsrsspoll", lpac.ShareNewsRssPollingTimeStamp );
					mDelegate.AddParameter( cmd.Parameters, "@acuprsspoll", lpac.AccountUpgradeTimeStamp );

					cmd.ExecuteNonQuery( );
				}
			}
			catch( Exception e )
			{
				DBG.ERROR( e.Message );
			}
		}

		private void UpdateShareRecipients( IDbConnection conn, string userName, string shareName, string subject, string message, string new_emails )
		{
			long shareId = -1;
			try
			{
				shareId = FindSharingCircleId( conn, shareName, userName );
			}
			catch( Exception e )
			{
				DBG.ERROR( e.ToString( ) );
			}
		}

		/// <summary>
		/// One connection serves the circle insert. Each recipient added through
		/// InsertSharingCircle opens a further connection inside the same lock.
		/// </summary>
		public int AddSharingCircle( GallerySharingCircle gsc, bool bAddRecipients )
		{
			int result = -1;
			lock( mSyncRoot )
			{
				IDbConnection conn = mDelegate.Connect( mDelegate.GetConnectionString( ), false );
				try
				{
					result = InsertSharingCircle( conn, gsc, bAddRecipients );
				}
				finally
				{
					if( conn != null )
						conn.Dispose( );
				}
			}
			return result;
		}

		/// <summary>
		/// Returns the new or existing user id, or -1 when the insert failed.
		/// </summary>
		public int AddGalleryUserInfo( GalleryUserInfo gui )
		{
			int result = -1;
			lock( mSyncRoot )
			{
				IDbConnection conn = mDelegate.Connect( mDelegate.GetConnectionString( ), false );
				try
				{
					result = InsertGalleryUserInfo( conn, gui );
				}
				finally
				{
					if( conn != null )
						conn.Dispose( );
				}
			}
			return result;
		}

		/// <summary>
		/// If FindGalleryUserId finds the name, that id is returned and nothing is inserted. A -1,
		/// whether from no match or from a logged error, leads to InsertGalleryUserInfo, which
		/// checks the name once more.
		/// </summary>
		public int AddGalleryUserInfoWithoutDuplicate( GalleryUserInfo gui )
		{
			int result = -1;
			lock( mSyncRoot )
			{
				IDbConnection conn = mDelegate.Connect( mDelegate.GetConnectionString( ), false );
				try
				{
					result = FindGalleryUserId( conn, gui.UserName );
					if( result == -1 )
					{
						result = InsertGalleryUserInfo( conn, gui );
					}
				}
				finally
				{
					if( conn != null )
						conn.Dispose( );
				}
			}
			return result;
		}

		/// <summary>
		/// Discards the id ModifyGalleryUserInfo returns, so callers cannot tell whether a user
		/// with that name existed.
		/// </summary>
		public void UpdateGalleryUserInfo( GalleryUserInfo gui )
		{
			lock( mSyncRoot )
			{
				IDbConnection conn = mDelegate.Connect( mDelegate.GetConnectionString( ), false );
				try
				{
					ModifyGalleryUserInfo( conn, gui );
				}
				finally
				{
					if( conn != null )
						conn.Dispose( );
				}
			}
		}

		/// <summary>
		/// Clears the thumbnail flag of the file matched by local path and share id; the id
		/// returned by the worker is discarded.
		/// </summary>
		public void UpdateGalleryThumbnailInfo( GalleryFileInfo info )
		{
			lock( mSyncRoot )
			{
				IDbConnection conn = mDelegate.Connect( mDelegate.GetConnectionString( ), false );
				try
				{
					ModifyGalleryThumbnailInfo( conn, info );
				}
				finally
				{
					if( conn != null )
						conn.Dispose( );
				}
			}
		}

		/// <summary>
		/// Sets the uploaded flag of the file matched by local path and share id; a missing file is
		/// not reported.
		/// </summary>
		public void UpdateGalleryUploadedInfo( GalleryFileInfo info )
		{
			lock( mSyncRoot )
			{
				IDbConnection conn = mDelegate.Connect( mDelegate.GetConnectionString( ), false );
				try
				{
					ModifyGalleryUploadedInfo( conn, info );
				}
				finally
				{
					if( conn != null )
						conn.Dispose( );
				}
			}
		}

		/// <summary>
		/// Clears the new-file flag of the file matched by local path and share id; a missing file
		/// is not reported.
		/// </summary>
		public void UpdateGalleryNewFileStatus( GalleryFileInfo info )
		{
			lock( mSyncRoot )
			{
				IDbConnection conn = mDelegate.Connect( mDelegate.GetConnectionString( ), false );
				try
				{
					ModifyGalleryNewFileStatus( conn, info );
				}
				finally
				{
					if( conn != null )
						conn.Dispose( );
				}
			}
		}

		/// <summary>
		/// Any database exception from ModifySharePermission passes through here once the finally
		/// block has disposed the connection.
		/// </summary>
		public void UpdateSharePermission( long shareId, string shareName, string userName, ShareType shareType, SharePermission sharePerm )
		{
			lock( mSyncRoot )
			{
				IDbConnection conn = mDelegate.Connect( mDelegate.GetConnectionString( ), false );
				try
				{
					ModifySharePermission( conn, shareId, shareName, userName, shareType, sharePerm );
				}
				finally
				{
					if( conn != null )
						conn.Dispose( );
				}
			}
		}

		/// <summary>
		/// Passes the id straight through; ModifyShareFilterInfo skips only -1.
		/// </summary>
		public void UpdateShareFilterInfo( int shareid, int filtertype, string filtertext )
		{
			lock( mSyncRoot )
			{
				IDbConnection conn = mDelegate.Connect( mDelegate.GetConnectionString( ), false );
				try
				{
					ModifyShareFilterInfo( conn, shareid, filtertype, filtertext );
				}
				finally
				{
					if( conn != null )
						conn.Dispose( );
				}
			}
		}

		/// <summary>
		/// Updates the non-deleted circle found by name and owner; a missing circle and a logged
		/// failure both return silently.
		/// </summary>
		public void UpdateShareSummary( Guid shareGuid, string shareOwner, string shareName, ShareSummary summary )
		{
			lock( mSyncRoot )
			{
				IDbConnection conn = mDelegate.Connect( mDelegate.GetConnectionString( ), false );
				try
				{
					ModifyShareSummary( conn, shareGuid, shareOwner, shareName, summary );
				}
				finally
				{
					if( conn != null )
						conn.Dispose( );
				}
			}
		}

		/// <summary>
		/// Rewrites only the stored guid of the non-deleted circle found by name and owner.
		/// </summary>
		public void UpdateShareGuid( Guid shareGuid, string shareOwner, string shareName )
		{
			lock( mSyncRoot )
			{
				IDbConnection conn = mDelegate.Connect( mDelegate.GetConnectionString( ), false );
				try
				{
					ModifyShareGuid( conn, shareGuid, shareOwner, shareName );
				}
				finally
				{
					if( conn != null )
						conn.Dispose( );
				}
			}
		}

		/// <summary>
		/// Writes the IsProcessed value of the news row matched on share name, owner, event code
		/// and timestamp.
		/// </summary>
		public void UpdateShareUserNews( ShareUserNews userNews )
		{
			lock( mSyncRoot )
			{
				IDbConnection conn = mDelegate.Connect( mDelegate.GetConnectionString( ), false );
				try
				{
					ModifyShareUserNews( conn, userNews );
				}
				finally
				{
					if( conn != null )
						conn.Dispose( );
				}
			}
		}


		/// <summary>
		/// Copies the result into info.rId and passes info to
		/// GalleryCacheManager.Instance.AddShareRecipient on every call that reaches that line,
		/// with rId -1 when the insert failed. The cache call runs inside the lock.
		/// </summary>
		public int AddShareRecipientInfo( ShareRecipient info )
		{
			int result = -1;
			lock( mSyncRoot )
			{
				IDbConnection conn = mDelegate.Connect( mDelegate.GetConnectionString( ), false );
				try
				{
					result = InsertShareRecipientInfo( conn, info );
					info.rId = result;
					GalleryCacheManager.Instance.AddShareRecipient( info );
				}
				finally
				{
					if( conn != null )
						conn.Dispose( );
				}
			}
			return result;
		}


		/// <summary>
		/// Same insert and rId update as AddShareRecipientInfo, without the GalleryCacheManager
		/// call.
		/// </summary>
		public int AddShareRecipientInfoWithoutUpdatingCache( ShareRecipient info )
		{
			int result = -1;
			lock( mSyncRoot )
			{
				IDbConnection conn = mDelegate.Connect( mDelegate.GetConnectionString( ), false );
				try
				{
					result = InsertShareRecipientInfo( conn, info );
					info.rId = result;

				}
				finally
				{
					if( conn != null )
						conn.Dispose( );
				}
			}
			return result;
		}

		/// <summary>
		/// The connection argument selects the two-argument UpdateShareRecipientInfo, so this is
		/// not a recursive call.
		/// </summary>
		public void UpdateShareRecipientInfo( ShareRecipient info )
		{
			lock( mSyncRoot )
			{
				IDbConnection conn = mDelegate.Connect( mDelegate.GetConnectionString( ), false );
				try
				{
					UpdateShareRecipientInfo( conn, info );
				}
				finally
				{
					if( conn != null )
						conn.Dispose( );
				}
			}
		}

		/// <summary>
		/// Returns the new or existing file id for this local path and share, or -1.
		/// </summary>
		public int AddGalleryFileInfo( GalleryFileInfo gfi )
		{
			int result = -1;
			lock( mSyncRoot )
			{
				IDbConnection conn = mDelegate.Connect( mDelegate.GetConnectionString( ), false );
				try
				{
					result = InsertGalleryFileInfo( conn, gfi );
				}
				finally
				{
					if( conn != null )
						conn.Dispose( );
				}
			}
			return result;
		}

		/// <summary>
		/// Returns the new or existing feed id for this event code and timestamp, or -1.
		/// </summary>
		public int AddShareFeed( ShareFeed sf )
		{
			int result = -1;
			lock( mSyncRoot )
			{
				IDbConnection conn = mDelegate.Connect( mDelegate.GetConnectionString( ), false );
				try
				{
					result = InsertShareFeed( conn, sf );
				}
				finally
				{
					if( conn != null )
						conn.Dispose( );
				}
			}
			return result;
		}

		/// <summary>
		/// Returns the new or existing user news id for this event code and timestamp, or -1.
		/// </summary>
		public int AddUserNewsFeed( ShareUserNews sun )
		{
			int result = -1;
			lock( mSyncRoot )
			{
				IDbConnection conn = mDelegate.Connect( mDelegate.GetConnectionString( ), false );
				try
				{
					result = InsertShareUserNews( conn, sun );
				}
				finally
				{
					if( conn != null )
						conn.Dispose( );
				}
			}
			return result;
		}

		/// <summary>
		/// Returns the new or existing account news id for this event code and timestamp, or -1.
		/// </summary>
		public int AddAccountNewsFeed( ShareAccountNews san )
		{
			int result = -1;
			lock( mSyncRoot )
			{
				IDbConnection conn = mDelegate.Connect( mDelegate.GetConnectionString( ), false );
				try
				{
					result = InsertShareAccountNews( conn, san );
				}
				finally
				{
					if( conn != null )
						conn.Dispose( );
				}
			}
			return result;
		}

		/// <summary>
		/// Returns the existing or new comment id; for the current user an existing match also gets
		/// its timestamp refreshed.
		/// </summary>
		public int AddComment( long fileId, string shareName, string shareOwner, string userName, string fullName, string userAvatar, string timeStamp, string commentText )
		{
			int result = -1;
			lock( mSyncRoot )
			{
				IDbConnection conn = mDelegate.Connect( mDelegate.GetConnectionString( ), false );
				try
				{
					result = InsertComment( conn, fileId, shareName, shareOwner, userName, fullName, userAvatar, timeStamp, commentText );
				}
				finally
				{
					if( conn != null )
						conn.Dispose( );
				}
			}
			return result;
		}

		public int AddTag( long fileId, string shareName, string shareOwner, string userName, string fullName, string userAvatar, string timeStamp, string tagText )
		{
			int result = -1;

			// A null tag becomes an empty string before the lock, so the lookup and the insert
			// both bind the same empty value.
			if( string.IsNullOrEmpty( tagText ) )
			{
				tagText = string.Empty;
			}

			lock( mSyncRoot )
			{
				IDbConnection conn = mDelegate.Connect( mDelegate.GetConnectionString( ), false );
				try
				{
					result = InsertTag( conn, fileId, shareName, shareOwner, userName, fullName, userAvatar, timeStamp, tagText );
				}
				finally
				{
					if( conn != null )
						conn.Dispose( );
				}
			}
			return result;
		}

		public int AddDeletedSharingCircle( string shareName, string shareOwner )
		{
			int result = -1;
			lock( mSyncRoot )
			{
				IDbConnection conn = mDelegate.Connect( mDelegate.GetConnectionString( ), false );
				try
				{
					result = InsertDeletedSharingCircle( conn, shareName, shareOwner );
				}
				finally
				{
					if( conn != null )
						conn.Dispose( );
				}
			}
			return result;
		}


		/// <summary>
		/// Upsert by file, share name and user name. Example: the first call for file 7 inserts and
		/// returns the new id, say 12; a later call for the same file, share and user finds 12,
		/// rewrites its timestamp and value, and returns 12. shareOwner, fullName and userAvatar
		/// are stored only on the first insert.
		/// </summary>
		public int AddRating( long fileId, string shareName, string shareOwner, string userName, string fullName, string userAvatar, string timeStamp, double tagRating )
		{
			int result = -1;

			lock( mSyncRoot )
			{
				IDbConnection conn = mDelegate.Connect( mDelegate.GetConnectionString( ), false );
				try
				{
					result = FindExistingRatingId( conn, fileId, shareName, userName );
					if( result >= 0 )
					{
						UpdateRating( conn, result, timeStamp, tagRating );
					}
					else
					{
						result = InsertRating( conn, fileId, shareName, shareOwner, userName, fullName, userAvatar, timeStamp, tagRating );
					}
				}
				finally
				{
					if( conn != null )
						conn.Dispose( );
				}
			}
			return result;
		}

		/// <summary>
		/// Deletes the User row whose name equals shareOwner; an unknown name deletes nothing.
		/// </summary>
		public void RemoveShareOwner( string shareOwner )
		{
			lock( mSyncRoot )
			{
				IDbConnection conn = mDelegate.Connect( mDelegate.GetConnectionString( ), false );
				try
				{
					RemoveUser( conn, shareOwner );
				}
				finally
				{
					if( conn != null )
						conn.Dispose( );
				}
			}
		}

		/// <summary>
		/// Deletes only the File row; the file's comments, tags and ratings are not touched here.
		/// </summary>
		public void RemoveFile( long fileId )
		{
			lock( mSyncRoot )
			{
				IDbConnection conn = mDelegate.Connect( mDelegate.GetConnectionString( ), false );
				try
				{
					DeleteFile( conn, fileId );
				}
				finally
				{
					if( conn != null )
						conn.Dispose( );
				}
			}
		}

		/// <summary>
		/// Resolves the id among non-deleted circles and deletes that row only; a circle flagged
		/// deleted, or one that is not found, is left alone.
		/// </summary>
		public void RemoveSharingCircle( string shareOwner, string shareName )
		{
			lock( mSyncRoot )
			{
				IDbConnection conn = mDelegate.Connect( mDelegate.GetConnectionString( ), false );
				try
				{
					long shareId = FindSharingCircleId( conn, shareName, shareOwner );
					if( shareId != -1 )
						DeleteSharingCircle( conn, shareId );
				}
				finally
				{
					if( conn != null )
						conn.Dispose( );
				}
			}
		}

		/// <summary>
		/// Removes the deleted-share record for this owner and name.
		/// </summary>
		public void RemoveDeletedShareInfo( string shareOwner, string shareName )
		{
			lock( mSyncRoot )
			{
				IDbConnection conn = mDelegate.Connect( mDelegate.GetConnectionString( ), false );
				try
				{
					RemoveDeletedShare( conn, shareOwner, shareName );
				}
				finally
				{
					if( conn != null )
						conn.Dispose( );
				}
			}
		}

		/// <summary>
		/// Deletes every feed item of one share, matched on owner and name.
		/// </summary>
		private void DeleteShareFeed( IDbConnection conn, string shareName, string shareOwner )
		{
			try
			{
				using( IDbCommand cmd = conn.CreateCommand( ) )
				{
					cmd.CommandText = "DELETE FROM [ShareFeed] WHERE shareowner = @shareOwner AND sharename = @shareName";

					mDelegate.AddParameter( cmd.Parameters, "@shareOwner", shareOwner );
					mDelegate.AddParameter( cmd.Parameters, "@shareName", shareName );
					cmd.ExecuteNonQuery( );
				}
			}
			catch( Exception e )
			{
				DBG.ERROR( e.Message );
			}
		}

		/// <summary>
		/// Deletes every recipient of one circle by shareid.
		/// </summary>
		private void DeleteShareRecipient( IDbConnection conn, long shareId )
		{
			try
			{
				using( IDbCommand cmd = conn.CreateCommand( ) )
				{
					cmd.CommandText = "DELETE FROM [ShareRecipient] WHERE shareid = @shareId";
					mDelegate.AddParameter( cmd.Parameters, "@shareId", shareId );
					cmd.ExecuteNonQuery( );
				}
			}
			catch( Exception e )
			{
				DBG.ERROR( e.Message );
			}
		}

		/// <summary>
		/// Deletion is by recipient.rId alone; shareId, userName and shareName do not reach the
		/// SQL.
		/// </summary>
		public void RemoveRecipientInfo( int shareId, string userName, string shareName, ShareRecipient recipient )
		{
			lock( mSyncRoot )
			{
				IDbConnection conn = mDelegate.Connect( mDelegate.GetConnectionString( ), false );
				try
				{
					DeleteRecipientInfo( conn, userName, shareName, recipient );
				}
				finally
				{
					if( conn != null )
						conn.Dispose( );
				}
			}
		}

		/// <summary>
		/// Writes the nine timestamps into every ProcessedFeeds row; see UpdateProcessedShareFeeds.
		/// </summary>
		public void UpdateProcessedFeedsTimeStamp( LastProcessedAccountActivities lpac )
		{
			lock( mSyncRoot )
			{
				IDbConnection conn = mDelegate.Connect( mDelegate.GetConnectionString( ), false );
				try
				{
					UpdateProcessedShareFeeds( conn, lpac );
				}
				finally
				{
					if( conn != null )
						conn.Dispose( );
				}
			}
		}

		/// <summary>
		/// Name-and-owner lookup through FindGallerySharingCircleId, which also matches circles
		/// flagged deleted; GetSharingCircleId below takes a guid and does filter them out.
		/// </summary>
		public int GetSharingCirlceId( string shareName, string ownerName )
		{
			int shareId = -1;
			lock( mSyncRoot )
			{
				IDbConnection conn = mDelegate.Connect( mDelegate.GetConnectionString( ), false );
				try
				{
					shareId = FindGallerySharingCircleId( conn, shareName, ownerName );
				}
				finally
				{
					if( conn != null )
						conn.Dispose( );
				}
			}
			return shareId;
		}

		/// <summary>
		/// Guid lookup restricted to non-deleted circles; the guid must be in its stored text form.
		/// </summary>
		public int GetSharingCircleId( string shareGuid )
		{
			int shareId = -1;
			lock( mSyncRoot )
			{
				IDbConnection conn = mDelegate.Connect( mDelegate.GetConnectionString( ), false );
				try
				{
					shareId = FindSharingCircleId( conn, shareGuid );
				}
				finally
				{
					if( conn != null )
						conn.Dispose( );
				}
			}
			return shareId;
		}


		/// <summary>
		/// Same query as FindDeletedShareId, returning the sid for a share name and owner or -1.
		/// </summary>
		private int FindDeletedShare( IDbConnection conn, string shareName, string shareOwner )
		{
			int shareId = -1;
			try
			{
				using( IDbCommand cmd = conn.CreateCommand( ) )
				{
					cmd.CommandText = "SELECT sid FROM [SharingCircleDeleted] WHERE sharename = @shareName AND shareowner = @shareOwner";

					mDelegate.AddParameter( cmd.Parameters, "@shareName", shareName );
					mDelegate.AddParameter( cmd.Parameters, "@shareOwner", shareOwner );
					object otmp = cmd.ExecuteScalar( );
					if( otmp != null && otmp != DBNull.Value )
					{
						shareId = Convert.ToInt32( otmp );
					}
				}
			}
			catch( Exception e )
			{
				DBG.ERROR( e.Message );
			}
			return shareId;
		}

		/// <summary>
		/// Returns the user id for a name, or -1 when absent or on error.
		/// </summary>
		public int GetShareUserId( string userName )
		{
			int userId = -1;
			lock( mSyncRoot )
			{
				IDbConnection conn = mDelegate.Connect( mDelegate.GetConnectionString( ), false );
				try
				{
					userId = FindUserIdByName( conn, userName );
				}
				finally
				{
					if( conn != null )
						conn.Dispose( );
				}
			}
			return userId;
		}

		/// <summary>
		/// Returns the rid for a share id and e-mail pair, or -1.
		/// </summary>
		public int GetShareRecipientId( long shareId, string email )
		{
			int rid = -1;
			lock( mSyncRoot )
			{
				IDbConnection conn = mDelegate.Connect( mDelegate.GetConnectionString( ), false );
				try
				{
					rid = FindShareRecipientId( conn, shareId, email );
				}
				finally
				{
					if( conn != null )
						conn.Dispose( );
				}
			}
			return rid;
		}

		/// <summary>
		/// Returns the file ids of one share; a failed query yields the ids read so far.
		/// </summary>
		public List<int> GetAllFileIds( int shareId )
		{
			List<int> fileIds = new List<int>( );
			lock( mSyncRoot )
			{
				IDbConnection conn = mDelegate.Connect( mDelegate.GetConnectionString( ), false );
				try
				{
					fileIds = FindFileIds( conn, shareId );
				}
				finally
				{
					if( conn != null )
						conn.Dispose( );
				}
			}
			return fileIds;
		}

		/// <summary>
		/// Returns the feed id for an event code and timestamp, or -1.
		/// </summary>
		public int GetShareFeedId( int eventCode, long timeStamp )
		{
			int feedId = -1;
			lock( mSyncRoot )
			{
				IDbConnection conn = mDelegate.Connect( mDelegate.GetConnectionString( ), false );
				try
				{
					feedId = FindShareFeedId( conn, eventCode, timeStamp );
				}
				finally
				{
					if( conn != null )
						conn.Dispose( );
				}
			}
			return feedId;
		}

		/// <summary>
		/// Returns the user news id matched on event code and timestamp only, or -1.
		/// </summary>
		public int GetShareUserNewsId( int eventCode, long timeStamp )
		{
			int userNewsId = -1;
			lock( mSyncRoot )
			{
				IDbConnection conn = mDelegate.Connect( mDelegate.GetConnectionString( ), false );
				try
				{
					userNewsId = FindShareUserNewsId( conn, eventCode, timeStamp );
				}
				finally
				{
					if( conn != null )
						conn.Dispose( );
				}
			}
			return userNewsId;
		}

		/// <summary>
		/// Returns the account news id matched on event code and timestamp only, or -1.
		/// </summary>
		public int GetShareAccountNewsId( int eventCode, long timeStamp )
		{
			int accountNewsId = -1;
			lock( mSyncRoot )
			{
				IDbConnection conn = mDelegate.Connect( mDelegate.GetConnectionString( ), false );
				try
				{
					accountNewsId = FindShareAccountNewsId( conn, eventCode, timeStamp );
				}
				finally
				{
					if( conn != null )
						conn.Dispose( );
				}
			}
			return accountNewsId;
		}

		/// <summary>
		/// Returns null when LoadGalleryUserInfo fails, so callers must check for null before using
		/// the list.
		/// </summary>
		public List<GalleryUserInfo> GetGalleryUserInfo( )
		{
			List<GalleryUserInfo> gui = null;
			lock( mSyncRoot )
			{
				IDbConnection conn = mDelegate.Connect( mDelegate.GetConnectionString( ), false );
				try
				{
					gui = LoadGalleryUserInfo( conn );
				}
				finally
				{
					if( conn != null )
						conn.Dispose( );
				}
			}
			return gui;
		}

		/// <summary>
		/// Returns an empty GalleryUserInfo when no row matches and null only on a caught
		/// exception.
		/// </summary>
		public GalleryUserInfo GetGalleryUserInfo( long userId )
		{
			GalleryUserInfo gui = null;
			lock( mSyncRoot )
			{
				IDbConnection conn = mDelegate.Connect( mDelegate.GetConnectionString( ), false );
				try
				{
					gui = FindGalleryUserInfo( conn, userId );
				}
				finally
				{
					if( conn != null )
						conn.Dispose( );
				}
			}
			return gui;
		}

		/// <summary>
		/// Non-deleted circles only; null when the load fails.
		/// </summary>
		public List<GallerySharingCircle> GetGallerySharingCircle( )
		{
			List<GallerySharingCircle> gsc = null;
			lock( mSyncRoot )
			{
				IDbConnection conn = mDelegate.Connect( mDelegate.GetConnectionString( ), false );
				try
				{
					gsc = LoadGallerySharingCircle( conn );
				}
				finally
				{
					if( conn != null )
						conn.Dispose( );
				}
			}
			return gsc;
		}

		/// <summary>
		/// Any circle with this id, including deleted ones; an empty object when not found, null on
		/// a caught exception.
		/// </summary>
		public GallerySharingCircle GetGallerySharingCircle( long shareId )
		{
			GallerySharingCircle gsc = null;
			lock( mSyncRoot )
			{
				IDbConnection conn = mDelegate.Connect( mDelegate.GetConnectionString( ), false );
				try
				{
					gsc = FindGallerySharingCircle( conn, shareId );
				}
				finally
				{
					if( conn != null )
						conn.Dispose( );
				}
			}
			return gsc;
		}

		/// <summary>
		/// Uses FindGalleryFileInfoList, so a failed read gives a partial list, not null.
		/// </summary>
		public List<GalleryFileInfo> GetGalleryFileInfoList()
		{
			List<GalleryFileInfo> gfi = null;
			lock( mSyncRoot )
			{
				IDbConnection conn = mDelegate.Connect( mDelegate.GetConnectionString( ), false );
				try
				{
					gfi = FindGalleryFileInfoList( conn );
				}
				finally
				{
					if( conn != null )
						conn.Dispose( );
				}
			}
			return gfi;
		}

		/// <summary>
		/// Comments sorted by timestamp, descending; a failed read gives a partial list.
		/// </summary>
		public List<GalleryCommentInfo> GetGalleryCommentList( )
		{
			List<GalleryCommentInfo> gci = null;
			lock( mSyncRoot )
			{
				IDbConnection conn = mDelegate.Connect( mDelegate.GetConnectionString( ), false );
				try
				{
					gci = FindGalleryCommentList( conn );
				}
				finally
				{
					if( conn != null )
						conn.Dispose( );
				}
			}
			return gci;
		}
	
		/// <summary>
		/// All tags; a failed read gives a partial list.
		/// </summary>
		public List<GalleryTagInfo> GetGalleryTagList( )
		{
			List<GalleryTagInfo> gti = null;
			lock( mSyncRoot )
			{
				IDbConnection conn = mDelegate.Connect( mDelegate.GetConnectionString( ), false );
				try
				{
					gti = FindGalleryTagList( conn );
				}
				finally
				{
					if( conn != null )
						conn.Dispose( );
				}
			}
			return gti;
		}

		/// <summary>
		/// All ratings; a failed read gives a partial list.
		/// </summary>
		public List<GalleryRatingInfo> GetGalleryRatingList( )
		{
			List<GalleryRatingInfo> gri = null;
			lock( mSyncRoot )
			{
				IDbConnection conn = mDelegate.Connect( mDelegate.GetConnectionString( ), false );
				try
				{
					gri = FindGalleryRatingList( conn );
				}
				finally
				{
					if( conn != null )
						conn.Dispose( );
				}
			}
			return gri;
		}


		/// <summary>
		/// Uses LoadGalleryFileInfo, so a failed read gives null, unlike GetGalleryFileInfoList.
		/// </summary>
		public List<GalleryFileInfo> GetGalleryFileInfo()
		{
			List<GalleryFileInfo> gfi = null;
			lock( mSyncRoot )
			{
				IDbConnection conn = mDelegate.Connect( mDelegate.GetConnectionString( ), false );
				try
				{
					gfi = LoadGalleryFileInfo( conn );
				}
				finally
				{
					if( conn != null )
						conn.Dispose( );
				}
			}
			return gfi;
		}

		/// <summary>
		/// The first file whose userid column equals userId; an empty object when none, null on a
		/// caught exception.
		/// </summary>
		public GalleryFileInfo GetGalleryFileInfo( long userId )
		{
			GalleryFileInfo gfi = null;
			lock( mSyncRoot )
			{
				IDbConnection conn = mDelegate.Connect( mDelegate.GetConnectionString( ), false );
				try
				{
					gfi = FindGalleryFileInfo( conn, userId );
				}
				finally
				{
					if( conn != null )
						conn.Dispose( );
				}
			}
			return gfi;
		}

		/// <summary>
		/// The initial empty list is replaced by the worker's result, which holds the items read
		/// before any error.
		/// </summary>
		public ShareFeedList GetShareFeedList( )
		{
			ShareFeedList sfList = new ShareFeedList( );
			lock( mSyncRoot )
			{
				IDbConnection conn = mDelegate.Connect( mDelegate.GetConnectionString( ), false );
				try
				{
					sfList = LoadShareFeedList( conn );
				}
				finally
				{
					if( conn != null )
						conn.Dispose( );
				}
			}
			return sfList;
		}


		/// <summary>
		/// Gets list of shares created by the current user.
		/// </summary>
		/// <returns>An ArrayList reference.
		/// If there are no shares then the return value will be an empty array list.
		/// </returns>
		public ArrayList GetPublishedShareList( )
		{
			ArrayList shareList = null;
			lock( mSyncRoot )
			{
				IDbConnection conn = mDelegate.Connect( mDelegate.GetConnectionString( ), false );
				try
				{
					// The connection argument selects the private overload below.
					shareList = GetPublishedShareList( conn );
				}
				finally
				{
					if( conn != null )
						conn.Dispose( );
				}
			}
			return shareList;
		}

		/// <summary>
		/// Lists the names of every circle whose owner is ConfigManager.Instance.UserName,
		/// including circles flagged deleted, since there is no isdeleted filter. On error the user
		/// name is logged and the names read so far are returned.
		/// </summary>
		private ArrayList GetPublishedShareList( IDbConnection conn )
		{
			ArrayList innerShareList = new ArrayList( );
			string currentUser = ConfigManager.Instance.UserName;
			try
			{
				using( IDbCommand cmd = conn.CreateCommand( ) )
				{
					cmd.CommandText = "select sharename from [SharingCircle] where ownername = @ownername";

					mDelegate.AddParameter( cmd.Parameters, "@ownername", currentUser );

					IDataReader reader = cmd.ExecuteReader( );
					string sharName;
					while( reader.Read( ) )
					{
						sharName = (string)reader["sharename"];
						innerShareList.Add( sharName );
					}
				}
			}
			catch( Exception e )
			{
				DBG.ERROR( "### GalleryDBManager::GetPublishedShareList() - Failed to get published share list of user " + currentUser );
				DBG.ERROR( "### GalleryDBManager::GetPublishedShareList() - Error: " + e.Message );
			}

			return innerShareList;
		}


		/// <summary>
		/// Returns every user news row; a failed read gives the items read so far.
		/// </summary>
		public List<ShareUserNews> GetShareUserNewsList( )
		{
			List<ShareUserNews> sunList = new List<ShareUserNews>( );
			lock( mSyncRoot )
			{
				IDbConnection conn = mDelegate.Connect( mDelegate.GetConnectionString( ), false );
				try
				{
					sunList = LoadShareUserNewsList( conn );
				}
				finally
				{
					if( conn != null )
						conn.Dispose( );
				}
			}
			return sunList;
		}

		/// <summary>
		/// Returns every account news row; a failed read gives the items read so far.
		/// </summary>
		public List<ShareAccountNews> GetShareAccountNewsList( )
		{
			List<ShareAccountNews> sanList = new List<ShareAccountNews>( );
			lock( mSyncRoot )
			{
				IDbConnection conn = mDelegate.Connect( mDelegate.GetConnectionString( ), false );
				try
				{
					sanList = LoadShareAccountNewsList( conn );
				}
				finally
				{
					if( conn != null )
						conn.Dispose( );
				}
			}
			return sanList;
		}

		/// <summary>
		/// Returns every recipient of every circle, with share name and owner filled in.
		/// </summary>
		public List<ShareRecipient> GetShareRecipientList( )
		{
			List<ShareRecipient> recipientInfoList = new List<ShareRecipient>( );
			lock( mSyncRoot )
			{
				IDbConnection conn = mDelegate.Connect( mDelegate.GetConnectionString( ), false );
				try
				{
					recipientInfoList = LoadShareRecipientInfoList( conn );
				}
				finally
				{
					if( conn != null )
						conn.Dispose( );
				}
			}
			return recipientInfoList;
		}

		/// <summary>
		/// Returns every record in SharingCircleDeleted, whoever the owner is.
		/// </summary>
		public List<SharingCircleDeleted> GetUserDeletedSharingCircles( )
		{
			List<SharingCircleDeleted> sccList = new List<SharingCircleDeleted>( );
			lock( mSyncRoot )
			{
				IDbConnection conn = mDelegate.Connect( mDelegate.GetConnectionString( ), false );
				try
				{
					sccList = LoadSharingCircleDeletedList( conn );
				}
				finally
				{
					if( conn != null )
						conn.Dispose( );
				}
			}
			return sccList;
		}

		/// <summary>
		/// summary.user_name is used as the owner name for the circle lookup. An unknown or deleted
		/// circle yields an empty list, and the recipients come back without share name or owner.
		/// </summary>
		public List<ShareRecipient> GetShareRecipientList( ShareSummary summary )
		{
			List<ShareRecipient> recipientInfoList = new List<ShareRecipient>( );
			lock( mSyncRoot )
			{
				IDbConnection conn = mDelegate.Connect( mDelegate.GetConnectionString( ), false );
				try
				{
					int shareId = -1;
					shareId = FindSharingCircleId( conn, summary.share_name, summary.user_name );
					if( shareId >= 0 )
					{
						recipientInfoList = LoadShareRecipientInfoList( conn, shareId );
					}
				}
				finally
				{
					if( conn != null )
						conn.Dispose( );
				}
			}
			return recipientInfoList;
		}

		/// <summary>
		/// Returns the first ProcessedFeeds row's timestamps, or a partly filled object when a
		/// column could not be read.
		/// </summary>
		public LastProcessedAccountActivities GetLastProcessedAccountActivities( )
		{
			LastProcessedAccountActivities lpaa = new LastProcessedAccountActivities( ); // created in an empty state.
			lock( mSyncRoot )
			{
				IDbConnection conn = mDelegate.Connect( mDelegate.GetConnectionString( ), false );
				try
				{
					lpaa = LoadLastProcessedAccountActivities( conn );
				}
				finally
				{
					if( conn != null )
						conn.Dispose( );
				}
			}
			return lpaa; // if problems, this will either be empty of contain whatever was accessed
		}
		#endregion
	}
}
