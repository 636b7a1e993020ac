using System;
using System.Collections.Generic;

namespace Galvilix.Utility
{
	// The records that the gallery server's answers carry, as ResponseParser returns them. The field
	// names are the server's JSON keys; numbers and flags come as text ("1"/"0") like the server sends.

	/// <summary>A sharing circle as the server summarises it.</summary>
	public class ShareSummary
	{
		public ShareSummary ()
		{
		}

		public ShareSummary (string shareName, string owner)
		{
			share_name = shareName;
			user_name = owner;
			share_owner = owner;
		}

		public string share_guid;
		/// <summary>A property, so that a list's DisplayMember shows it.</summary>
		public string share_name { get; set; }
		/// <summary>The owner's user name.</summary>
		public string user_name;
		public string share_owner;
		public string creator_email;
		public string description;
		public string subject;
		public string message;
		/// <summary>"1": members only view; "3": members may also add files.</summary>
		public string share_perm;
		/// <summary>"1" or "0" as the creator sent it.</summary>
		public string is_public;
		public string can_upload;
		public string auto_join;
		public string has_joined;
		public string is_invited;
		public string total_count;
		public string total_size;
		public string image_count;
		public string image_size;
		public string video_count;
		public string video_size;
		public string subscriber_count;
		public string viewer_count;
		public string rss_url;
		public string news_topic;
		public string news_url;
		public string gallery_url;
		public string pic_url;
		public string pic_update_date;
		public string icon_url;
		/// <summary>Thumbnail addresses of the newest files, comma-separated.</summary>
		public string preview_thumb_urls;
		public string display_text;
		/// <summary>Unix seconds of the share's last change.</summary>
		public string timestamp;
		public string filter_type;
		public string filter_text;
		/// <summary>Client-side only: the control name the client gives the share.</summary>
		public string UniqueName;
		public List<ShareRecipient> recipients = new List<ShareRecipient>();
	}

	/// <summary>A member or invitee of a sharing circle.</summary>
	public class ShareRecipient
	{
		public int rId = -1;
		public long shareId = -1;
		public string share_name;
		public string share_owner;
		public string user_name;
		public string person_name;
		public string email;
		public int has_joined;
		public long join_time;
		public long invite_time;
	}

	/// <summary>The settings of one of the user's own shares.</summary>
	public class ShareDetails
	{
		public string share_name;
		public string description;
		public string share_subject;
		public string share_message;
		public string share_perm;
		public string is_public;
		public string plan_rules;
		/// <summary>The invited e-mail addresses.</summary>
		public List<string> recipients = new List<string>();
	}

	/// <summary>A file of a share with its comments, tags and ratings.</summary>
	public class FileDigest
	{
		/// <summary>The server's id of the file.</summary>
		public string pathcode;
		public string file_name;
		public string file_size;
		public string file_type;
		public string uploader;
		public string caption;
		public string timestamp;
		public List<FileComment> comments = new List<FileComment>();
		public List<FileTag> tags = new List<FileTag>();
		public List<FileRating> ratings = new List<FileRating>();
	}

	/// <summary>A comment; the short keys are what the server sends, the long ones an older form.</summary>
	public class FileComment
	{
		public string c;
		public string text;
		public string un;
		public string user_name;
		public string pn;
		public string person_name;
		public string ts;
		public string timestamp;
	}

	/// <summary>A tag (t: comma-separated words).</summary>
	public class FileTag
	{
		public string t;
		public string tag;
		public string un;
		public string user_name;
		public string pn;
		public string person_name;
		public string ts;
		public string timestamp;
	}

	/// <summary>A rating (p: points).</summary>
	public class FileRating
	{
		public string p;
		public string point;
		public string un;
		public string user_name;
		public string pn;
		public string person_name;
		public string ts;
		public string timestamp;
	}

	/// <summary>An address from the user's web-mail address book.</summary>
	public class EmailContact
	{
		public string email;
		public string name;
	}

	/// <summary>The shares of one owner that a user subscribes to.</summary>
	public class Subscription
	{
		public string owner_name;
		public List<string> share_names = new List<string>();
	}

	/// <summary>Progress of one download, handed to the caller's progress callback.</summary>
	public class DownloadProgressInfo
	{
		public string UniqueName;
		public string ShareName;
		public string OwnerName;
		public string Uploader;
		public string FilePath;
		public string FileName;
		/// <summary>Percent done, 0 to 100.</summary>
		public int CurrneProgress;
		public int TotalFiles;
		public int ProcessedFiles;

		public DownloadProgressInfo (string uniqueName, string shareName, string ownerName, string uploader, string filePath, string fileName, int progress)
		{
			UniqueName = uniqueName;
			ShareName = shareName;
			OwnerName = ownerName;
			Uploader = uploader;
			FilePath = filePath;
			FileName = fileName;
			CurrneProgress = progress;
		}
	}

	public delegate void DownloadProgressHandler (DownloadProgressInfo progress);
}
