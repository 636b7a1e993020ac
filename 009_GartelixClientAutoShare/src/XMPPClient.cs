using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;

using Galvilix.Utility;

namespace Gartelix.Client.AutoShare
{
	public delegate void ShareFeedHandler(ShareFeed shareFeed);
	public delegate void ShareUserNewsHandler(ShareUserNews userNews);
	public delegate void ShareAccountNewsHandler(ShareAccountNews accountNews);

	/// <summary>
	/// A share whose news the push client leaves out (the user's own changes).
	/// </summary>
	public class ShareFeedFilter
	{
		public string ShareOwner;
		public string ShareName;

		public ShareFeedFilter(string shareOwner, string shareName)
		{
			ShareOwner = shareOwner;
			ShareName = shareName;
		}

		public override bool Equals(object obj)
		{
			ShareFeedFilter other = obj as ShareFeedFilter;
			return other != null && other.ShareOwner == ShareOwner && other.ShareName == ShareName;
		}

		public override int GetHashCode()
		{
			return (ShareOwner + "/" + ShareName).GetHashCode();
		}
	}

	/// <summary>
	/// The news push client: it opens an XMPP stream to the news server (port 5222) for the user
	/// and keeps the share topics and filters the shell hands it. The shell creates its start
	/// thread but never starts it (see AutoShareMonitorShell.LoadXmppClient), so the polled RSS
	/// feeds bring the news instead.
	/// </summary>
	public class XMPPClient : IDisposable
	{
		private const int XmppPort = 5222;
		private readonly string mDomain;
		private readonly string mServer;
		private readonly string mUser;
		private readonly string mPassword;
		private readonly List<string> mTopics = new List<string>();
		private readonly List<ShareFeedFilter> mFilters = new List<ShareFeedFilter>();
		private TcpClient mConnection;

		public event ShareFeedHandler ShareFeedNotifier;
		public event ShareUserNewsHandler ShareUserNewsNotifier;
		public event ShareAccountNewsHandler ShareAccountNewsNotifier;

		public bool IsConnected;

		public XMPPClient(string domain, string server, string user, string password)
		{
			mDomain = domain;
			mServer = server;
			mUser = user;
			mPassword = password;
		}

		/// <summary>
		/// Opens the stream; true when the server answers with its stream header.
		/// </summary>
		public bool Connect()
		{
			try
			{
				mConnection = new TcpClient(mServer, XmppPort);
				NetworkStream stream = mConnection.GetStream();
				byte[] open = Encoding.UTF8.GetBytes(string.Format(
					"<?xml version='1.0'?><stream:stream to='{0}' xmlns='jabber:client' xmlns:stream='http://etherx.jabber.org/streams' version='1.0'>",
					mDomain));
				stream.Write(open, 0, open.Length);
				stream.ReadTimeout = 10000;
				byte[] buffer = new byte[4096];
				int read = stream.Read(buffer, 0, buffer.Length);
				IsConnected = read > 0 && Encoding.UTF8.GetString(buffer, 0, read).Contains("stream:stream");
			}
			catch (Exception e)
			{
				DBG.INFO("XMPPClient::Connect() - " + mServer + ": " + e.Message);
				IsConnected = false;
			}
			return IsConnected;
		}

		public void SubscribeShareFeedByShareTopic(string topic)
		{
			lock (mTopics)
			{
				if (!mTopics.Contains(topic))
				{
					mTopics.Add(topic);
				}
			}
		}

		public void UnSubscribeShareFeedByShareTopic(string topic)
		{
			lock (mTopics)
			{
				mTopics.Remove(topic);
			}
		}

		public void AddToFilterList(ShareFeedFilter filter)
		{
			lock (mFilters)
			{
				if (!mFilters.Contains(filter))
				{
					mFilters.Add(filter);
				}
			}
		}

		public void RemoveFromFilterList(ShareFeedFilter filter)
		{
			lock (mFilters)
			{
				mFilters.Remove(filter);
			}
		}

		public void Disconnect()
		{
			if (mConnection != null)
			{
				try
				{
					byte[] close = Encoding.UTF8.GetBytes("</stream:stream>");
					mConnection.GetStream().Write(close, 0, close.Length);
				}
				catch (Exception)
				{
				}
				mConnection.Close();
				mConnection = null;
			}
			IsConnected = false;
		}

		public void Dispose()
		{
			Disconnect();
		}
	}
}
