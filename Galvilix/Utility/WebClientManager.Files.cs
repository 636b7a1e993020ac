using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;

namespace Galvilix.Utility
{
	/// <summary>The files of shares: upload, digest, download, delete and comments.</summary>
	public partial class WebClientManager
	{
		/// <summary>
		/// Uploads a local file into a share (owner's user name and share name) as the signed-in user.
		/// The local path names the file on the server too: uploading the same path again replaces its
		/// content. caption, tags (comma-separated) and rating (1-5) may be empty. The answer's
		/// getFileDigest(true) holds the stored file with its pathcode.
		/// </summary>
		public string DoUploadFile (string owner, string shareName, string localPath, string caption, string tags, string rating, int attempts)
		{
			Dictionary<string, string> query = Fields("owner", owner, "share_name", shareName, "file_path", localPath,
				"file_name", Path.GetFileName(localPath), "caption", caption, "tags", tags, "rating", rating);
			long length = new FileInfo(localPath).Length;
			return Send("uploadfile", attempts, query, null, length, delegate(Stream stream) {
				using (FileStream file = File.OpenRead(localPath))
					file.CopyTo(stream);
			}, "application/octet-stream", null, null);
		}

		/// <summary>The files of a share with their comments, tags and ratings (newest first, from offset on).</summary>
		public string DoGetShareDigest (string owner, string shareName, int offset, int attempts)
		{
			return Call("getsharedigest", attempts, Fields("owner", owner, "share_name", shareName,
				"offset", offset.ToString(CultureInfo.InvariantCulture)));
		}

		/// <summary>One file by its pathcode, with its comments, tags and ratings.</summary>
		public string DoGetFileDigest (string pathcode, int attempts)
		{
			return Call("getfiledigest", attempts, Fields("pathcode", pathcode));
		}

		/// <summary>Deletes a file of a share of the signed-in user, by pathcode or else by its uploaded path.</summary>
		public string DoDeleteFile (string owner, string shareName, string filePath, string pathcode, int attempts)
		{
			return Call("deletefile", attempts, Fields("owner", owner, "share_name", shareName, "file_path", filePath, "pathcode", pathcode));
		}

		/// <summary>Comments on a file, named by pathcode or else by share and uploaded path; the answer carries the comment's "timestamp".</summary>
		public string DoAddFileComment (string owner, string shareName, string filePath, string pathcode, string text, int attempts)
		{
			return Call("addfilecomment", attempts, Fields("owner", owner, "share_name", shareName, "file_path", filePath,
				"pathcode", pathcode, "text", text));
		}

		/// <summary>
		/// Downloads an address (absolute, or a path of ConfigManager.Gallery_Base_Url such as
		/// "/getfile/{pathcode}/{name}") into localPath, replacing it only once the download is whole.
		/// expectedSize (0: unknown) helps the progress when the server sends no length.
		/// </summary>
		public bool DoDownloadFile (string url, string localPath, string fileName, long expectedSize, DownloadProgressHandler progress, int attempts)
		{
			return DoDownloadFile(string.Empty, string.Empty, string.Empty, string.Empty, url, localPath, fileName, expectedSize, progress, attempts);
		}

		/// <summary>
		/// As above, for a file of a share: progress reports name it by uniqueName (the client's id of
		/// the file), share, owner and uploader. An empty url downloads "/getfile/{uniqueName}/{fileName}".
		/// </summary>
		public bool DoDownloadFile (string uniqueName, string shareName, string shareOwner, string uploader, string url, string localPath,
			string fileName, long expectedSize, DownloadProgressHandler progress, int attempts)
		{
			if (string.IsNullOrEmpty(url))
				url = string.Format("/getfile/{0}/{1}", uniqueName, fileName);
			if (url.StartsWith("/"))
				url = ConfigManager.Instance.Gallery_Base_Url.TrimEnd('/') + url;
			url = HttpConnect.UrlEncoding(url);
			if (string.IsNullOrEmpty(url) || string.IsNullOrEmpty(localPath))
				return false;

			int timeout = mTimeout;
			for (int attempt = 0; attempt < Math.Max(1, attempts) && !mDisposed; attempt++) {
				string partPath = localPath + ".part";
				try {
					HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
					request.Timeout = timeout;
					request.ReadWriteTimeout = timeout;
					mRequest = request;
					using (HttpWebResponse response = (HttpWebResponse)request.GetResponse()) {
						ServerReached();
						long total = response.ContentLength > 0 ? response.ContentLength : expectedSize;
						string dir = Path.GetDirectoryName(Path.GetFullPath(localPath));
						Directory.CreateDirectory(dir);
						using (Stream input = response.GetResponseStream())
						using (FileStream output = File.Create(partPath)) {
							byte[] buffer = new byte[64 * 1024];
							long done = 0;
							int read, lastPercent = -1;
							while ((read = input.Read(buffer, 0, buffer.Length)) > 0) {
								output.Write(buffer, 0, read);
								done += read;
								int percent = total > 0 ? (int)Math.Min(100, done * 100 / total) : 0;
								if (progress != null && percent != lastPercent) {
									lastPercent = percent;
									progress(new DownloadProgressInfo(uniqueName, shareName, shareOwner, uploader, localPath, fileName, percent));
								}
							}
						}
					}
					if (File.Exists(localPath))
						File.Delete(localPath);
					File.Move(partPath, localPath);
					if (progress != null)
						progress(new DownloadProgressInfo(uniqueName, shareName, shareOwner, uploader, localPath, fileName, 100));
					return true;
				} catch (WebException ex) {
					DBG.WARNING(string.Format("WebClientManager::DoDownloadFile {0} - attempt {1}: {2}", url, attempt + 1, ex.Message));
					HttpWebResponse response = ex.Response as HttpWebResponse;
					if (response != null) {
						// The server has no such file; another attempt would not change that.
						ServerReached();
						response.Close();
						break;
					}
				} catch (IOException ex) {
					DBG.WARNING(string.Format("WebClientManager::DoDownloadFile {0}: {1}", localPath, ex.Message));
				} finally {
					mRequest = null;
					if (File.Exists(partPath))
						File.Delete(partPath);
				}
				if (mTimeoutIncreased)
					timeout *= 2;
			}
			return false;
		}
	}
}
