using System;

namespace Galvilix.DataClad.MessageQueue
{
	/// <summary>
	/// A work item of a plan: a local file to upload (Path is the file) or a share item to download
	/// (Path is autoshare://gartelix/...). It travels between engine, provider and client.
	/// </summary>
	[Serializable]
	public class Message
	{
		public enum MessageTypes
		{
			Tbd,
			File,
			PubFile,
			MetadataChangePubFile,
			DownloadFile,
			IntegrateFile
		}

		private Guid mProvider;
		private Guid mRule;
		private Guid mMessageID = Guid.NewGuid();
		private string mPath;
		private string mName;
		private ulong mSize;
		private MessageTypes mType = MessageTypes.Tbd;
		private DateTime mLastUpdatedTime;
		private string mMetaData;

		public Message()
		{
		}

		/// <summary>The plan (provider instance) the message belongs to.</summary>
		public Guid Provider { get { return mProvider; } set { mProvider = value; } }
		/// <summary>The rule that selected the file, or Guid.Empty.</summary>
		public Guid Rule { get { return mRule; } set { mRule = value; } }
		public Guid MessageID { get { return mMessageID; } set { mMessageID = value; } }
		public string Path { get { return mPath; } set { mPath = value; } }
		public string Name { get { return mName; } set { mName = value; } }
		public ulong Size { get { return mSize; } set { mSize = value; } }
		public MessageTypes Type { get { return mType; } set { mType = value; } }
		public DateTime LastUpdatedTime { get { return mLastUpdatedTime; } set { mLastUpdatedTime = value; } }
		/// <summary>For downloads, the feed item's XML.</summary>
		public string MetaData { get { return mMetaData; } set { mMetaData = value; } }
	}
}
