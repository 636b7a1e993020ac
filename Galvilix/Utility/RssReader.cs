using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Xml;

namespace Galvilix.Utility
{
	/// <summary>
	/// Reads the gallery server's RSS 2.0 feeds: a share's files (/rss/{owner}/{share}) and the news
	/// feeds of the share-status and news pollers. The server's own elements are in the "gartelix"
	/// namespace; each item can be read again alone from its Xml.
	/// </summary>
	public static class RssReader
	{
		public const string GartelixNamespace = "http://gartelix.example/rss";
		public const string MediaNamespace = "http://search.yahoo.com/mrss/";

		/// <summary>Downloads and reads a feed; a feed that cannot be had reads as one without items.</summary>
		public static RssFeed GetFeed (string url)
		{
			RssFeed feed = new RssFeed();
			if (string.IsNullOrEmpty(url))
				return feed;
			try {
				HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
				request.Timeout = 60 * 1000;
				using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
				using (Stream stream = response.GetResponseStream()) {
					XmlDocument doc = new XmlDocument();
					doc.Load(stream);
					if (ConfigManager.Instance.App_Server_Status != ConfigManager.ServerStatus.Online.ToString())
						ConfigManager.Instance.SetAppServerStatus(ConfigManager.ServerStatus.Online);
					XmlElement channel = doc.DocumentElement == null ? null : doc.DocumentElement["channel"];
					if (channel == null)
						return feed;
					feed.Title = Text(channel, "title");
					feed.Link = Text(channel, "link");
					foreach (XmlNode node in channel.SelectNodes("item"))
						feed.Items.Add(ReadItem((XmlElement)node));
				}
			} catch (WebException ex) {
				DBG.WARNING("RssReader::GetFeed " + url + ": " + ex.Message);
			} catch (XmlException ex) {
				DBG.WARNING("RssReader::GetFeed " + url + ": " + ex.Message);
			}
			return feed;
		}

		/// <summary>An item from its Xml (as RssItem.Xml keeps it), or null when the text is no item.</summary>
		public static RssItem getRssItem (string xml)
		{
			if (string.IsNullOrEmpty(xml))
				return null;
			try {
				XmlDocument doc = new XmlDocument();
				doc.LoadXml(xml);
				return doc.DocumentElement != null && doc.DocumentElement.LocalName == "item" ? ReadItem(doc.DocumentElement) : null;
			} catch (XmlException) {
				return null;
			}
		}

		static RssItem ReadItem (XmlElement item)
		{
			RssItem rssItem = new RssItem();
			rssItem.Xml = item.OuterXml;
			rssItem.Title = Text(item, "title");
			rssItem.Link = Text(item, "link");
			rssItem.Description = Text(item, "description");
			rssItem.Pubdate = Text(item, "pubDate");
			rssItem.PubdateUTC = Text(item, "pubdateutc", GartelixNamespace);
			rssItem.PathCode = Text(item, "pathcode", GartelixNamespace);
			rssItem.Uploader = Text(item, "uploader", GartelixNamespace);
			rssItem.Tags = Text(item, "tags", GartelixNamespace);
			rssItem.Ratings = Text(item, "ratings", GartelixNamespace);
			rssItem.MediaUpdateTime = Text(item, "mediaupdatetime", GartelixNamespace);
			if (string.IsNullOrEmpty(rssItem.MediaUpdateTime))
				rssItem.MediaUpdateTime = "0";
			rssItem.ThumbnailUrls = Text(item, "thumbnails", GartelixNamespace);
			rssItem.PreThumb = Attribute(item["thumbnail", MediaNamespace], "url");
			rssItem.MediaContent = Attribute(item["content", MediaNamespace], "url");
			XmlElement enclosure = item["enclosure"];
			if (enclosure != null) {
				long length;
				long.TryParse(enclosure.GetAttribute("length"), NumberStyles.Integer, CultureInfo.InvariantCulture, out length);
				rssItem.Enclosure = new RssEnclosure(enclosure.GetAttribute("url"), length, enclosure.GetAttribute("type"));
			}
			return rssItem;
		}

		static string Text (XmlElement parent, string name)
		{
			XmlElement element = parent[name];
			return element == null ? string.Empty : element.InnerText;
		}

		static string Text (XmlElement parent, string localName, string ns)
		{
			XmlElement element = parent[localName, ns];
			return element == null ? string.Empty : element.InnerText;
		}

		static string Attribute (XmlElement element, string name)
		{
			return element == null ? string.Empty : element.GetAttribute(name);
		}
	}

	/// <summary>A feed: its channel's title and link and its items, newest first as the server sends them.</summary>
	public class RssFeed
	{
		public string Title = string.Empty;
		public string Link = string.Empty;
		public List<RssItem> Items = new List<RssItem>();
	}

	/// <summary>An item of a feed. For a share's file: its pathcode, uploader, tags, rating and addresses.</summary>
	public class RssItem
	{
		/// <summary>The item's XML, from which getRssItem reads it again (kept in a download message's MetaData).</summary>
		public string Xml;
		public string Title;
		public string Link;
		public string Description;
		/// <summary>The publication date (RFC 1123).</summary>
		public string Pubdate;
		/// <summary>The publication date in Unix seconds.</summary>
		public string PubdateUTC;
		public string PathCode;
		public string Uploader;
		/// <summary>The file's tags, comma-separated.</summary>
		public string Tags;
		/// <summary>The file's rating (points), empty when unrated.</summary>
		public string Ratings;
		/// <summary>Unix seconds of the last change of tags, rating or comments; "0" when none.</summary>
		public string MediaUpdateTime;
		/// <summary>The small thumbnail's path on the gallery site ("/thumb/100/{pathcode}").</summary>
		public string ThumbnailUrls;
		/// <summary>The preview thumbnail's address.</summary>
		public string PreThumb;
		/// <summary>The full file's address.</summary>
		public string MediaContent;
		/// <summary>The file: its path on the gallery site and its length.</summary>
		public RssEnclosure Enclosure = new RssEnclosure(string.Empty, 0, string.Empty);
	}

	public class RssEnclosure
	{
		public RssEnclosure (string url, long length, string type)
		{
			Url = url;
			Length = length;
			Type = type;
		}

		public string Url;
		public long Length;
		public string Type;
	}
}
