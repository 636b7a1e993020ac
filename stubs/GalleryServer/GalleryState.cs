// Stand-in for the vendor's gallery web server: its stored state. Users with their passwords,
// e-mail addresses and plans; registered clients (OAuth consumers) and their tokens; sharing circles
// with owner, recipients, permissions and files; each file's content, comments, tags and ratings;
// and the news of the share, user and account feeds. Everything lives in memory and is written to
// DATA/state.json after each change (file contents go to DATA/files/), so a restart keeps it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Web.Script.Serialization;

namespace GalleryServer
{
	public class Consumer
	{
		public string key;
		public string secret;
	}

	public class Token
	{
		public string token;
		public string secret;
		public string consumer_key;
		/// <summary>"request" until traded, then "access".</summary>
		public string kind;
		/// <summary>The user a request token was authorised for, or whose access token it is.</summary>
		public string user_name;
	}

	public class User
	{
		public string user_name;
		public string first_name;
		public string last_name;
		public string salt;
		public string password_hash;
		public List<string> emails = new List<string>();
		public bool verified;
		public long created;
		public string account_status = "active";
		/// <summary>The licences of the user's subscription plans; the last one is the serial number.</summary>
		public List<string> licenses = new List<string>();
		public long pic_update_date;
	}

	public class Recipient
	{
		public string email;
		public string user_name;
		public int has_joined;
		public long join_time;
		public long invite_time;
	}

	public class Share
	{
		public string guid;
		public string name;
		public string owner;
		public string creator_email;
		public string description;
		public string subject;
		public string message;
		public string share_perm = "1";
		public string is_public = "0";
		public string provider_type;
		public string plan_rules;
		public string plan_def;
		public long created;
		public long timestamp;
		public List<Recipient> recipients = new List<Recipient>();
	}

	public class Note
	{
		public string c;
		public string t;
		public string p;
		public string un;
		public string pn;
		public string ts;
	}

	public class StoredFile
	{
		public string pathcode;
		public string share_guid;
		public string file_path;
		public string file_name;
		public long size;
		public string uploader;
		public string caption;
		public long uploaded;
		public long meta_updated;
		public List<Note> comments = new List<Note>();
		public List<Note> tags = new List<Note>();
		public List<Note> ratings = new List<Note>();
	}

	/// <summary>An entry of a feed: "share" news go to the share's owner and members, "user" and "account" news to one user.</summary>
	public class News
	{
		public string feed;
		public string share_guid;
		public string user_name;
		public long ts;
		public long seq;
		public Dictionary<string, object> item = new Dictionary<string, object>();
	}

	public class GalleryState
	{
		public List<Consumer> consumers = new List<Consumer>();
		public List<Token> tokens = new List<Token>();
		public List<User> users = new List<User>();
		public List<Share> shares = new List<Share>();
		public List<StoredFile> files = new List<StoredFile>();
		public List<News> news = new List<News>();
		public long next_seq = 1;

		[ScriptIgnore]
		public string DataDir;

		public static GalleryState Load (string dataDir)
		{
			Directory.CreateDirectory(Path.Combine(dataDir, "files"));
			string path = Path.Combine(dataDir, "state.json");
			GalleryState state = File.Exists(path) ? Serializer().Deserialize<GalleryState>(File.ReadAllText(path)) : new GalleryState();
			state.DataDir = dataDir;
			return state;
		}

		public void Save ()
		{
			string path = Path.Combine(DataDir, "state.json");
			File.WriteAllText(path + ".tmp", Serializer().Serialize(this));
			if (File.Exists(path))
				File.Delete(path);
			File.Move(path + ".tmp", path);
		}

		static JavaScriptSerializer Serializer ()
		{
			JavaScriptSerializer serializer = new JavaScriptSerializer();
			serializer.MaxJsonLength = int.MaxValue;
			return serializer;
		}

		public string FilePath (string pathcode)
		{
			return Path.Combine(Path.Combine(DataDir, "files"), pathcode);
		}

		public static long Now ()
		{
			return (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds;
		}

		public static string NewId ()
		{
			return Guid.NewGuid().ToString("N");
		}

		public static string Hash (string salt, string password)
		{
			using (SHA256 sha = SHA256.Create())
				return Convert.ToBase64String(sha.ComputeHash(Encoding.UTF8.GetBytes(salt + ":" + password)));
		}

		public User FindUser (string name)
		{
			if (string.IsNullOrEmpty(name))
				return null;
			return users.Find(u => string.Equals(u.user_name, name, StringComparison.OrdinalIgnoreCase));
		}

		public List<User> FindUsersByEmail (string email)
		{
			return users.FindAll(u => u.emails.Exists(e => string.Equals(e, email, StringComparison.OrdinalIgnoreCase)));
		}

		/// <summary>A user by name, or the single user with that e-mail address.</summary>
		public User FindUserByNameOrEmail (string nameOrEmail)
		{
			User user = FindUser(nameOrEmail);
			if (user == null && !string.IsNullOrEmpty(nameOrEmail)) {
				List<User> byEmail = FindUsersByEmail(nameOrEmail);
				if (byEmail.Count == 1)
					user = byEmail[0];
			}
			return user;
		}

		public Share FindShare (string owner, string name)
		{
			return shares.Find(s => string.Equals(s.owner, owner, StringComparison.OrdinalIgnoreCase) && s.name == name);
		}

		public Recipient FindRecipient (Share share, User user)
		{
			if (user == null)
				return null;
			return share.recipients.Find(r => string.Equals(r.user_name, user.user_name, StringComparison.OrdinalIgnoreCase)
				|| user.emails.Exists(e => string.Equals(e, r.email, StringComparison.OrdinalIgnoreCase)));
		}

		/// <summary>The owner, a recipient, or anyone for a public share.</summary>
		public bool CanSee (Share share, User user)
		{
			return share.is_public == "1" || IsOwner(share, user) || FindRecipient(share, user) != null;
		}

		public bool IsOwner (Share share, User user)
		{
			return user != null && string.Equals(share.owner, user.user_name, StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>The owner, or a member who joined a share whose share_perm ("3") lets members add.</summary>
		public bool CanUpload (Share share, User user)
		{
			Recipient recipient = FindRecipient(share, user);
			return IsOwner(share, user) || (recipient != null && recipient.has_joined == 1 && share.share_perm == "3");
		}

		public void AddNews (string feed, string shareGuid, string userName, Dictionary<string, object> item)
		{
			News entry = new News();
			entry.feed = feed;
			entry.share_guid = shareGuid;
			entry.user_name = userName;
			entry.ts = Now();
			entry.seq = next_seq++;
			entry.item = item;
			item["TimeStamp"] = entry.ts;
			news.Add(entry);
		}
	}
}
