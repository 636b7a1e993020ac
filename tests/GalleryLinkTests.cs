using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Galvilix.Utility;
using Xunit;

namespace Gartelix.Tests
{
	/// <summary>
	/// Starts the stand-in gallery server on a free loopback port with its own data folder, and points
	/// the client's settings (kept in a temporary configuration folder) at it. The configuration
	/// folder is the process's, so these tests run alone, after the others.
	/// </summary>
	[CollectionDefinition("GalleryServer", DisableParallelization = true)]
	public class GalleryServerCollection : ICollectionFixture<GalleryServerFixture>
	{
	}

	public sealed class GalleryServerFixture : IDisposable
	{
		readonly Process mServer;
		readonly string mOldConfigHome;
		public readonly string Dir;
		public readonly string BaseUrl;

		public GalleryServerFixture ()
		{
			Dir = TestPaths.NewTempDir();
			mOldConfigHome = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
			Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Dir, "config"));

			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			BaseUrl = "http://127.0.0.1:" + port;

			string exe = TestPaths.Output(Path.Combine("stubs", "GalleryServer"), "GalleryServer.exe");
			ProcessStartInfo info = new ProcessStartInfo("mono", string.Format("\"{0}\" --port {1} --data \"{2}\"", exe, port, Path.Combine(Dir, "data")));
			info.UseShellExecute = false;
			info.RedirectStandardOutput = true;
			mServer = Process.Start(info);
			mServer.StandardOutput.ReadLine();
			Connect(BaseUrl);
		}

		/// <summary>Points this application domain's settings at the stand-in server and takes its configuration.</summary>
		public static void Connect (string baseUrl)
		{
			ConfigManager.Instance.SaveSettingStr(ConfigManager.ConfigFile.Client, "AutoShareSettings", "ServerUrl", baseUrl + "/api");
			ConfigManager.Instance.SaveSettingStr(ConfigManager.ConfigFile.Application, "ServerConfiguration", "eSellerateUrl", baseUrl + "/esellerate/validate");
			using (WebClientManager web = new WebClientManager())
				Assert.True(new HttpConnect(AutoShareSettingsManager.Instance.ServerUrl).ConfigureServerConfiguration(web.DoGetServerConfiguration(3)));
		}

		/// <summary>Registers the client and signs up and in a new user, as the sign-in dialog does.</summary>
		public static void SignUpAndIn (string userName, string email, string password)
		{
			ConfigManager config = ConfigManager.Instance;
			config.AccessToken = string.Empty;
			config.AccessTokenSecret = string.Empty;
			using (WebClientManager web = new WebClientManager()) {
				ResponseParser registration = new ResponseParser(web.DoRegisterClient(3));
				config.ConsumerKey = registration.getConsumerKey();
				config.ConsumerSecret = registration.getConsumerSecret();
				Assert.True(new ResponseParser(web.DoCreateNewUser(userName, "First " + userName, "Last", email, password, true, 3)).isValidStatus());
				string token, secret;
				Assert.True(web.DoGenerateRequestTokens(out token, out secret, 3));
				Assert.True(new ResponseParser(web.DoVerifyUsername("POST", userName, password, token, 3, false)).isValidStatus());
				Assert.True(web.DoGenerateAccessTokens(token, secret, 3));
			}
			config.UserName = userName;
		}

		public void Dispose ()
		{
			try {
				mServer.Kill();
			} catch (InvalidOperationException) {
			}
			mServer.Dispose();
			Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", mOldConfigHome);
		}
	}

	/// <summary>The client's gallery helpers against the stand-in gallery server: accounts, shares, files, comments, feeds, licence.</summary>
	[Collection("GalleryServer")]
	public class GalleryLinkTests
	{
		readonly GalleryServerFixture mServer;

		public GalleryLinkTests (GalleryServerFixture server)
		{
			mServer = server;
		}

		static string Unique (string prefix)
		{
			return prefix + Guid.NewGuid().ToString("N").Substring(0, 8);
		}

		/// <summary>A signed-in user with a share holding one uploaded file; returns the file's pathcode.</summary>
		string ShareWithFile (string user, string shareName, byte[] content)
		{
			GalleryServerFixture.SignUpAndIn(user, user + "@example.com", "secret-" + user);
			using (WebClientManager web = new WebClientManager()) {
				Assert.True(new ResponseParser(web.DoCreateShare(user + "@example.com", shareName, "Holiday", "friend@example.com", "Look", "Hello",
					"1", "1", 0, string.Empty, string.Empty, string.Empty, true, false, 3)).isValidStatus());
				string photo = Path.Combine(mServer.Dir, Unique("photo") + ".jpg");
				File.WriteAllBytes(photo, content);
				List<FileDigest> uploaded = new ResponseParser(web.DoUploadFile(user, shareName, photo, "Beach", string.Empty, string.Empty, 3)).getFileDigest(true);
				return uploaded[0].pathcode;
			}
		}

		[Fact]
		public void SignUpThenLoginRefusesWrongPassword ()
		{
			string user = Unique("ann");
			GalleryServerFixture.SignUpAndIn(user, user + "@example.com", "right-password");
			Assert.False(string.IsNullOrEmpty(ConfigManager.Instance.AccessToken));

			using (WebClientManager web = new WebClientManager()) {
				ResponseParser wrong = new ResponseParser(web.DoVerifyLogin("POST", user, "wrong-password", 3));
				Assert.False(wrong.isValidStatus());
				Assert.Equal("201", wrong.getCode());

				ResponseParser login = new ResponseParser(web.DoVerifyLogin("POST", user + "@example.com", "right-password", 3));
				Assert.True(login.isValidStatus());
				Assert.Equal(user, login.getUserName());

				ResponseParser info = new ResponseParser(web.DoGetUserInformationFromServer(user, 3));
				Assert.Equal("First " + user, info.getUserFirstName());
				Assert.Equal(new[] { user + "@example.com" }, info.getEmails());
			}
		}

		[Fact]
		public void CreatedShareHasSummaryAndDigest ()
		{
			string user = Unique("bob");
			byte[] content = { 1, 2, 3, 4, 5 };
			string pathcode = ShareWithFile(user, "Summer", content);

			using (WebClientManager web = new WebClientManager()) {
				ResponseParser again = new ResponseParser(web.DoCreateShare(string.Empty, "Summer", string.Empty, string.Empty, string.Empty, string.Empty,
					"1", "1", 0, string.Empty, string.Empty, string.Empty, true, false, 3));
				Assert.Equal("302", again.getCode());

				ShareSummary summary = new ResponseParser(web.DoGetShareSummary(user, "Summer", 3)).getShareInfo()[0];
				Assert.Equal("Holiday", summary.description);
				Assert.Equal("1", summary.total_count);
				Assert.Equal("friend@example.com", summary.recipients[0].email);

				FileDigest file = new ResponseParser(web.DoGetShareDigest(user, "Summer", 0, 3)).getFileDigest(true)[0];
				Assert.Equal(pathcode, file.pathcode);
				Assert.Equal(user, file.uploader);

				string local = Path.Combine(mServer.Dir, Unique("download") + ".jpg");
				Assert.True(web.DoDownloadFile("/getfile/" + file.pathcode + "/" + Path.GetFileName(file.file_name), local, Path.GetFileName(file.file_name), 0, null, 3));
				Assert.Equal(content, File.ReadAllBytes(local));

				Assert.Equal("301", new ResponseParser(web.DoGetShareSummary(user, "Winter", 3)).getCode());
			}
		}

		[Fact]
		public void CommentIsReadBack ()
		{
			string pathcode = ShareWithFile(Unique("cid"), "Party", new byte[] { 9 });
			using (WebClientManager web = new WebClientManager()) {
				ResponseParser added = new ResponseParser(web.DoAddFileComment(string.Empty, string.Empty, string.Empty, pathcode, "Nice one", 3));
				Assert.True(added.isValidStatus());
				Assert.NotEqual(string.Empty, added.getTimestamp());

				FileComment comment = new ResponseParser(web.DoGetFileDigest(pathcode, 3)).getFileDigest(true)[0].comments[0];
				Assert.Equal("Nice one", comment.c);
				Assert.Equal(added.getTimestamp(), comment.ts);
			}
		}

		[Fact]
		public void FeedItemsAppearInRss ()
		{
			string user = Unique("dan");
			string pathcode = ShareWithFile(user, "Trip", new byte[] { 7, 7 });
			using (WebClientManager web = new WebClientManager())
				Assert.True(new ResponseParser(web.DoAddFileComment(string.Empty, string.Empty, string.Empty, pathcode, "Great view", 3)).isValidStatus());

			RssFeed files = RssReader.GetFeed(HttpConnect.UrlEncoding(AutoShareSettingsManager.Instance.DownloadUrl + "/rss/" + user + "/Trip"));
			Assert.Equal(pathcode, files.Items[0].PathCode);
			Assert.Equal(pathcode, RssReader.getRssItem(files.Items[0].Xml).PathCode);

			RssFeed news = RssReader.GetFeed(HttpConnect.UrlEncoding(ConfigManager.Instance.User_ShareFeed_Rss_Url + "/" + user));
			System.Xml.XmlDocument item = new System.Xml.XmlDocument();
			item.LoadXml(news.Items[0].Xml);
			ShareFeed newest = new ShareFeedParser(item.GetElementsByTagName("gartelix:cdata")[0].FirstChild.InnerText).ParseSingleShareFeed();
			Assert.Equal((int)ShareFeedEventType.COMMENTS, newest.EventCode);
			Assert.Equal("Great view", newest.EventData);
			Assert.Equal("Trip", newest.ShareName);
		}

		[Fact]
		public void LicenceKeyIsRefused ()
		{
			Assert.False(eSellerateWebHelper.ValidateSerialNumber("ABCD-EFGH-IJKL-MNOP-QRST-UVWX", string.Empty, string.Empty, "publisher"));
		}
	}
}
