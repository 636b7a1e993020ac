using System;
using System.IO;
using Galvilix.DataClad.MessageQueue;
using Galvilix.Utility;

namespace Galvilix.DataClad.Providers
{
	/// <summary>
	/// A share on the gallery server as a file store: uploads go into the share (owner, share name)
	/// and downloads come from the gallery site, both through WebClientManager as the signed-in user.
	/// </summary>
	public class HttpFileStore : IFileStore2
	{
		public event TransferProgressHandler TransferProgress;

		private readonly string mServerUrl;
		private readonly string mUserName;
		private readonly string mShareName;
		private WebClientManager mTransfer;

		/// <param name="shareId">The share's name, or its feed path or address (rss/{owner}/{share}, …/rss/{owner}/{share}).</param>
		public HttpFileStore(string serverUrl, string userName, string shareId)
		{
			mServerUrl = serverUrl;
			mUserName = userName;
			mShareName = shareId ?? string.Empty;
			int rssIndex = ("/" + mShareName).IndexOf("/rss/", StringComparison.OrdinalIgnoreCase);
			if (rssIndex >= 0)
			{
				string[] parts = mShareName.Substring(rssIndex + 4).Split('/');
				mShareName = Uri.UnescapeDataString(parts[parts.Length - 1]);
			}
		}

		private void Progress(string file, int percent)
		{
			TransferProgressHandler handler = TransferProgress;
			if (handler != null)
			{
				handler(file, percent);
			}
		}

		public bool UploadFileToCommunityShare(FileInstance inst, string file, bool overwrite, string owner)
		{
			return UploadFileToCommunityShare(inst, file, overwrite, owner, null);
		}

		/// <summary>Uploads a file into the owner's share; a refusal of the server is thrown as IOException.</summary>
		public bool UploadFileToCommunityShare(FileInstance inst, string file, bool overwrite, string owner, Message msg)
		{
			Progress(inst.Path, 0);
			string response;
			using (WebClientManager wcm = new WebClientManager())
			{
				mTransfer = wcm;
				try
				{
					response = wcm.DoUploadFile(string.IsNullOrEmpty(owner) ? mUserName : owner, mShareName, file, string.Empty, string.Empty, string.Empty, (int)WebClientManager.SharingEnvironment.Auto);
				}
				finally
				{
					mTransfer = null;
				}
			}
			ResponseParser parser = new ResponseParser(response);
			if (!parser.isValidStatus())
			{
				throw new IOException(string.Format("Upload of {0} refused: {1} {2}", inst.Path, parser.getCode(), parser.getMessage()));
			}
			Progress(inst.Path, 100);
			return true;
		}

		/// <summary>Downloads a file of the gallery site (a path such as getfile/{pathcode}/{name}, or an address) into destFile.</summary>
		public bool DownloadFile(string relativePath, string destFile, string name, long size, Message msg)
		{
			string url = relativePath;
			if (url.StartsWith("http:/") || url.StartsWith("https:/"))
			{
				// An absolute address came through the message's autoshare:// path with one slash folded.
				url = url.Replace(":/", "://").Replace(":///", "://");
			}
			else if (!url.StartsWith("/"))
			{
				url = "/" + url;
			}
			using (WebClientManager wcm = new WebClientManager())
			{
				mTransfer = wcm;
				try
				{
					return wcm.DoDownloadFile(url, destFile, name, size, delegate(DownloadProgressInfo info)
					{
						Progress(name, info.CurrneProgress);
					}, (int)WebClientManager.SharingEnvironment.Auto);
				}
				finally
				{
					mTransfer = null;
				}
			}
		}

		/// <summary>Ends a transfer in progress.</summary>
		public void StopTransfers()
		{
			WebClientManager transfer = mTransfer;
			if (transfer != null)
			{
				transfer.Dispose();
			}
		}

		/// <summary>The gallery server keeps no quota per share.</summary>
		public ulong GetAvailableSpace()
		{
			return ulong.MaxValue;
		}
	}
}
