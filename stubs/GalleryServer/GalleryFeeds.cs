// Stand-in for the vendor's gallery web server: its RSS feeds and file addresses (GET).
//   /rss/{owner}/{share}          the share's files, newest first (for the share provider's poller)
//   /news/share/{user}            news of the shares the user owns or joined (share-status poller)
//   /news/user/{user}             the user's news, such as invitations (news poller)
//   /news/account/{user}          news of the user's account (news poller)
//   /getfile/{pathcode}/{name}    a file's content; /pre_thumb/{pathcode} and /thumb/{size}/{pathcode}
//                                 serve the same content (this stand-in makes no smaller pictures)
// Feed news carry their JSON in <gartelix:cdata>.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using System.Web.Script.Serialization;
using System.Xml;

namespace GalleryServer
{
	public class GalleryFeeds
	{
		const string GartelixNamespace = "http://gartelix.example/rss";
		const string MediaNamespace = "http://search.yahoo.com/mrss/";

		readonly GalleryState mState;

		public GalleryFeeds (GalleryState state)
		{
			mState = state;
		}

		/// <summary>Answers a feed or file address; false when the address is none of them.</summary>
		public bool Handle (string[] segments, string baseUrl, HttpListenerResponse response)
		{
			if (segments.Length == 0)
				return false;
			string path = null;
			string xml = null;
			lock (mState) {
				if (segments[0] == "rss" && segments.Length == 3) {
					Share share = mState.FindShare(segments[1], segments[2]);
					if (share == null)
						return false;
					xml = ShareFiles(share, baseUrl);
				} else if (segments[0] == "news" && segments.Length == 3 && (segments[1] == "share" || segments[1] == "user" || segments[1] == "account")) {
					if (mState.FindUser(segments[2]) == null)
						return false;
					xml = NewsFeed(segments[1], segments[2], baseUrl);
				} else if ((segments[0] == "getfile" && segments.Length >= 2) || (segments[0] == "pre_thumb" && segments.Length == 2)
					|| (segments[0] == "thumb" && segments.Length == 3)) {
					string pathcode = segments[0] == "thumb" ? segments[2] : segments[1];
					if (mState.files.Exists(f => f.pathcode == pathcode))
						path = mState.FilePath(pathcode);
				}
			}
			if (xml != null) {
				Router.Send(response, 200, "application/rss+xml; charset=utf-8", Encoding.UTF8.GetBytes(xml));
				return true;
			}
			if (path != null && File.Exists(path)) {
				Router.SendFile(response, path, "application/octet-stream");
				return true;
			}
			return false;
		}

		static XmlDocument NewFeed (string title, string link, out XmlElement channel)
		{
			XmlDocument doc = new XmlDocument();
			XmlElement rss = doc.CreateElement("rss");
			rss.SetAttribute("version", "2.0");
			rss.SetAttribute("xmlns:gartelix", GartelixNamespace);
			rss.SetAttribute("xmlns:media", MediaNamespace);
			doc.AppendChild(rss);
			channel = doc.CreateElement("channel");
			rss.AppendChild(channel);
			Add(channel, "title", title);
			Add(channel, "link", link);
			return doc;
		}

		static XmlElement NewItem (XmlElement channel)
		{
			XmlElement item = channel.OwnerDocument.CreateElement("item");
			// Declared on each item too, so that an item's XML reads alone.
			item.SetAttribute("xmlns:gartelix", GartelixNamespace);
			item.SetAttribute("xmlns:media", MediaNamespace);
			channel.AppendChild(item);
			return item;
		}

		static XmlElement Add (XmlElement parent, string name, string text)
		{
			XmlElement element = parent.OwnerDocument.CreateElement(name);
			element.InnerText = text ?? string.Empty;
			parent.AppendChild(element);
			return element;
		}

		static XmlElement AddNs (XmlElement parent, string prefix, string ns, string name, string text)
		{
			XmlElement element = parent.OwnerDocument.CreateElement(prefix, name, ns);
			if (text != null)
				element.InnerText = text;
			parent.AppendChild(element);
			return element;
		}

		static string Date (long unixSeconds)
		{
			return new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(unixSeconds).ToString("r", CultureInfo.InvariantCulture);
		}

		string ShareFiles (Share share, string baseUrl)
		{
			XmlElement channel;
			XmlDocument doc = NewFeed(share.name, baseUrl + "/gallery/" + Uri.EscapeDataString(share.owner) + "/" + Uri.EscapeDataString(share.name), out channel);
			List<StoredFile> files = mState.files.FindAll(f => f.share_guid == share.guid);
			files.Sort((a, b) => b.uploaded.CompareTo(a.uploaded));
			foreach (StoredFile file in files) {
				XmlElement item = NewItem(channel);
				string filePath = "/getfile/" + file.pathcode + "/" + Uri.EscapeDataString(file.file_name);
				Add(item, "title", file.file_name);
				Add(item, "link", baseUrl + filePath);
				Add(item, "description", file.caption);
				Add(item, "pubDate", Date(file.uploaded));
				Add(item, "guid", file.pathcode);
				AddNs(item, "gartelix", GartelixNamespace, "pubdateutc", file.uploaded.ToString(CultureInfo.InvariantCulture));
				AddNs(item, "gartelix", GartelixNamespace, "pathcode", file.pathcode);
				AddNs(item, "gartelix", GartelixNamespace, "uploader", file.uploader);
				AddNs(item, "gartelix", GartelixNamespace, "tags", string.Join(",", file.tags.ConvertAll(t => t.t).ToArray()));
				AddNs(item, "gartelix", GartelixNamespace, "ratings", file.ratings.Count > 0 ? file.ratings[file.ratings.Count - 1].p : string.Empty);
				AddNs(item, "gartelix", GartelixNamespace, "mediaupdatetime", file.meta_updated.ToString(CultureInfo.InvariantCulture));
				AddNs(item, "gartelix", GartelixNamespace, "thumbnails", "/thumb/100/" + file.pathcode);
				AddNs(item, "media", MediaNamespace, "thumbnail", null).SetAttribute("url", baseUrl + "/pre_thumb/" + file.pathcode);
				AddNs(item, "media", MediaNamespace, "content", null).SetAttribute("url", baseUrl + filePath);
				XmlElement enclosure = Add(item, "enclosure", null);
				enclosure.SetAttribute("url", filePath);
				enclosure.SetAttribute("length", file.size.ToString(CultureInfo.InvariantCulture));
				enclosure.SetAttribute("type", "application/octet-stream");
			}
			return doc.OuterXml;
		}

		string NewsFeed (string feed, string userName, string baseUrl)
		{
			User user = mState.FindUser(userName);
			List<News> entries = mState.news.FindAll(delegate(News news) {
				if (news.feed != feed)
					return false;
				if (feed != "share")
					return string.Equals(news.user_name, user.user_name, StringComparison.OrdinalIgnoreCase);
				Share share = mState.shares.Find(s => s.guid == news.share_guid);
				if (share == null)
					return false;
				Recipient recipient = mState.FindRecipient(share, user);
				return mState.IsOwner(share, user) || (recipient != null && recipient.has_joined == 1);
			});
			entries.Sort((a, b) => b.seq.CompareTo(a.seq));

			XmlElement channel;
			XmlDocument doc = NewFeed(feed + " news of " + user.user_name, baseUrl + "/news/" + feed + "/" + Uri.EscapeDataString(user.user_name), out channel);
			JavaScriptSerializer serializer = new JavaScriptSerializer();
			foreach (News news in entries) {
				XmlElement item = NewItem(channel);
				object text;
				news.item.TryGetValue("NewsText", out text);
				Add(item, "title", Convert.ToString(text, CultureInfo.InvariantCulture));
				Add(item, "pubDate", Date(news.ts));
				Add(item, "guid", feed + "-" + news.seq.ToString(CultureInfo.InvariantCulture));
				XmlElement cdata = AddNs(item, "gartelix", GartelixNamespace, "cdata", null);
				cdata.AppendChild(doc.CreateCDataSection(serializer.Serialize(news.item)));
			}
			return doc.OuterXml;
		}
	}
}
