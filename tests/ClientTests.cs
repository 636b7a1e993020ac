using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Galvilix.DataClad;
using Galvilix.Utility;
using Gartelix.Client;
using Xunit;

namespace Gartelix.Tests
{
	/// <summary>The client's facade (004) over the engine that 002's service publishes over IPC.</summary>
	[Collection("Engine")]
	public class ClientFacadeTests
	{
		readonly GalleryServerFixture mServer;

		public ClientFacadeTests (GalleryServerFixture server)
		{
			mServer = server;
		}

		[Fact]
		public void FacadeListsAndRemovesTheEnginesPlans ()
		{
			string user = "facade" + Guid.NewGuid().ToString("N").Substring(0, 8);
			GalleryServerFixture.SignUpAndIn(user, user + "@example.com", "secret");
			using (EngineService service = new EngineService())
			using (GartelixClientFacade facade = new GartelixClientFacade(service.Url)) {
				Guid id = Guid.NewGuid();
				Hashtable config = new Hashtable();
				config["provider_instance_id"] = id.ToString().ToUpper();
				config["ProviderTypeID"] = "65A93041-ECCC-4AF3-B252-0DA99AF6F11A";
				config["provider_instance_name"] = "Holidays";
				config["ShareName"] = "Holidays";
				config["ShareOwner"] = user;
				config["DownloadFolder"] = TestPaths.NewTempDir();
				service.Engine.AddMessageSink(config, new ProcessingRules());

				Assert.Equal(service.Engine.GetStatus(), facade.GetEngineStatus());
				JobInfo job = Array.Find(facade.EnumJobs(ProviderType.all), delegate(JobInfo j) { return j.Id == id; });
				Assert.NotNull(job);
				Assert.Equal("Holidays", job.Name);
				Assert.Equal(id, job.Controller.GetMessageSinkId());

				List<Guid> deleted = new List<Guid>();
				facade.OnJobDeleted += delegate(object sender, JobsChangedEventArgs args) { deleted.Add(args.Job.Id); };
				facade.RemoveJob(id);
				Assert.Equal(new List<Guid> { id }, deleted);
				Assert.Null(facade.GetJobInfo(id));
			}
		}
	}
}

namespace Gartelix.Tests
{
	using System.ComponentModel;
	using System.Diagnostics;
	using System.Net;
	using System.Net.Sockets;
	using System.Reflection;
	using System.Threading;
	using System.Windows.Forms;
	using System.Xml;
	using Gartelix.Client.AutoShare;
	using Gartelix.Client.Gallery;
	using Microsoft.Win32;

	/// <summary>
	/// Runs the client (009) in an application domain of its own, whose base is a copy of the
	/// client's output and whose settings are its GartelixShare.exe.config, and works its tray
	/// window on the window's own thread.
	/// </summary>
	public class ClientDriver : MarshalByRefObject
	{
		Thread mMain;
		AutoShareMonitorShell mShell;

		public override object InitializeLifetimeService ()
		{
			return null;
		}

		/// <summary>Starts the client as its Main does; true once its tray window has loaded.</summary>
		public bool Start (string[] args)
		{
			MethodInfo main = typeof(AutoShareShell).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
			mMain = new Thread(delegate () { main.Invoke(null, new object[] { args }); });
			mMain.SetApartmentState(ApartmentState.STA);
			mMain.Start();
			DateTime until = DateTime.Now.AddSeconds(90);
			while (DateTime.Now < until && mMain.IsAlive) {
				if (mShell == null) {
					foreach (Form form in Application.OpenForms) {
						if (form is AutoShareMonitorShell)
							mShell = (AutoShareMonitorShell)form;
					}
				}
				// After the gallery database the window's Load only waits two seconds and shows the balloon.
				if (mShell != null && mShell.IsGalleryDbLoaded) {
					Thread.Sleep(3000);
					return (bool)mShell.Invoke(new Func<bool>(delegate { return mShell.NotifyIcon.Visible; }));
				}
				Thread.Sleep(250);
			}
			return false;
		}

		public bool EngineRunning ()
		{
			Galvilix.DataClad.Utility.StatusCode status = Gartelix.Client.AutoShareShell.Instance.Facade.GetEngineStatus();
			return (status & Galvilix.DataClad.Utility.StatusCode.MainMask) == Galvilix.DataClad.Utility.StatusCode.Running;
		}

		/// <summary>Clicks the tray menu's item with this text.</summary>
		public void ClickMenu (string text)
		{
			mShell.Invoke(new MethodInvoker(delegate {
				foreach (MenuItem item in mShell.NotifyIcon.ContextMenu.MenuItems) {
					if (item.Text == text) {
						item.PerformClick();
						return;
					}
				}
				throw new ArgumentException("no tray menu item " + text);
			}));
		}

		public bool MenuChecked (string text)
		{
			return (bool)mShell.Invoke(new Func<bool>(delegate {
				foreach (MenuItem item in mShell.NotifyIcon.ContextMenu.MenuItems) {
					if (item.Text == text)
						return item.Checked;
				}
				return false;
			}));
		}

		/// <summary>Makes a publish plan of the user's folder, as the shell does for a share of the user.</summary>
		public void AddPublishPlan (string share, string owner, string folder)
		{
			mShell.Invoke(new MethodInvoker(delegate {
				mShell.AutoPublishPlan(Guid.NewGuid().ToString().ToUpper(), new string[] { folder }, null, share, owner, string.Empty,
					string.Empty, Path.Combine(folder, "received"), string.Empty, Environment.UserName, string.Empty, string.Empty,
					string.Empty, false, owner, true, "65A93041-ECCC-4AF3-B252-0DA99AF6F11A", false, false, null);
			}));
		}

		/// <summary>The text of the last file the engine sent or received, once one arrives.</summary>
		/// <summary>The last alert once it names <paramref name="text"/> (other plans of the shared client alert too).</summary>
		public string WaitAlertMessage (string text, int seconds)
		{
			DateTime until = DateTime.Now.AddSeconds(seconds);
			string message = string.Empty;
			while (DateTime.Now < until && !message.Contains(text)) {
				Thread.Sleep(500);
				message = (string)mShell.Invoke(new Func<string>(delegate { return mShell.LastAlertMessage; }));
			}
			return message;
		}

		/// <summary>One pass of the background server sync, on a worker thread as the poller runs it.</summary>
		public long RunServerSync ()
		{
			MethodInfo sync = typeof(AutoShareMonitorShell).GetMethod("SyncWithServer", BindingFlags.NonPublic | BindingFlags.Instance);
			return (long)sync.Invoke(mShell, new object[] { 1, new BackgroundWorker(), new DoWorkEventArgs(1) });
		}

		/// <summary>The tray menu's Exit; true when the client's main thread has ended.</summary>
		public bool Exit ()
		{
			if (mShell != null && mMain.IsAlive)
				ClickMenu("Exit");
			return mMain.Join(60000);
		}
	}

	/// <summary>A copy of the client's output with its own channels, ports and registry key, started once.</summary>
	public sealed class ClientHost : IDisposable
	{
		AppDomain mDomain;
		public ClientDriver Driver;
		public string RegistryBase;
		public string User;

		static int FreePort ()
		{
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			return port;
		}

		public void EnsureStarted (GalleryServerFixture server)
		{
			if (Driver != null)
				return;
			User = "client" + Guid.NewGuid().ToString("N").Substring(0, 8);
			GalleryServerFixture.SignUpAndIn(User, User + "@example.com", "secret");
			ConfigManager.Instance.ClientEmail = User + "@example.com";
			using (WebClientManager web = new WebClientManager())
				Assert.True(new ResponseParser(web.DoCreateShare(User + "@example.com", "Beach", "Sand", string.Empty, string.Empty, string.Empty)).isValidStatus());
			Launch();
			Assert.True(Driver.Start(new string[] { "--silent" }), "the tray window did not load");
		}

		/// <summary>Copies the client's output and makes its application domain and driver (the client is not started).</summary>
		public void Launch ()
		{
			// each client starts as on a machine of its own user: no gallery database of an earlier client's user
			File.Delete(ConfigManager.Instance.AppDataPath("Gallery.db3"));
			string output = Path.GetDirectoryName(TestPaths.Output("009_GartelixClientAutoShare", "GartelixShare.exe"));
			string dir = TestPaths.NewTempDir();
			foreach (string file in Directory.GetFiles(output, "*", SearchOption.AllDirectories)) {
				string target = Path.Combine(dir, file.Substring(output.Length + 1));
				Directory.CreateDirectory(Path.GetDirectoryName(target));
				File.Copy(file, target);
			}
			File.Copy(typeof(ClientDriver).Assembly.Location, Path.Combine(dir, Path.GetFileName(typeof(ClientDriver).Assembly.Location)));
			string unique = Guid.NewGuid().ToString("N").Substring(0, 8);
			RegistryBase = @"Software\GartelixTests\" + unique;
			string config = Path.Combine(dir, "GartelixShare.exe.config");
			XmlDocument doc = new XmlDocument();
			doc.Load(config);
			Dictionary<string, string> values = new Dictionary<string, string>();
			values["Remoting Name"] = "GartelixShareClientTest" + unique;
			values["Gartelix.Server.RemotingChannel"] = "GartelixServerTest" + unique;
			values["ApplicationIdentifier"] = "GartelixShareTest" + unique;
			values["Gartelix.RegistryBase"] = RegistryBase;
			values["FSStoreSyncProxyPort"] = FreePort().ToString();
			foreach (KeyValuePair<string, string> value in values)
				((XmlElement)doc.SelectSingleNode("//appSettings/add[@key='" + value.Key + "']")).SetAttribute("value", value.Value);
			doc.Save(config);

			AppDomainSetup setup = new AppDomainSetup();
			setup.ApplicationBase = dir;
			setup.ConfigurationFile = config;
			mDomain = AppDomain.CreateDomain("GartelixShare", null, setup);
			Driver = Create<ClientDriver>();
		}

		/// <summary>An object of the test assembly made inside the client's application domain.</summary>
		public T Create<T> () where T : MarshalByRefObject
		{
			return (T)mDomain.CreateInstanceFromAndUnwrap(Path.Combine(mDomain.BaseDirectory, Path.GetFileName(typeof(T).Assembly.Location)), typeof(T).FullName);
		}

		public void Dispose ()
		{
			if (Driver != null) {
				try {
					Driver.Exit();
				} catch (Exception) {
				}
				try {
					AppDomain.Unload(mDomain);
				} catch (Exception) {
				}
				Registry.CurrentUser.DeleteSubKeyTree(RegistryBase, false);
			}
		}
	}

	/// <summary>The client (009) started against the stand-in gallery server: its start and its tray's jobs.</summary>
	[Collection("GalleryServer")]
	public class ClientShellTests : IClassFixture<ClientHost>
	{
		readonly GalleryServerFixture mServer;
		readonly ClientHost mHost;

		public ClientShellTests (GalleryServerFixture server, ClientHost host)
		{
			mServer = server;
			mHost = host;
			host.EnsureStarted(server);
		}

		static string UserPrefs ()
		{
			return ConfigManager.Instance.AppDataPath("UserPrefs.xml");
		}

		[Fact]
		public void StartRunsEngineAndMakesGalleryDatabase ()
		{
			Assert.True(mHost.Driver.EngineRunning());
			Assert.True(File.Exists(ConfigManager.Instance.AppDataPath("Gallery.db3")));
		}

		[Fact]
		public void ShowAlertsAndRunAtStartupTogglesAreSaved ()
		{
			bool alerts = mHost.Driver.MenuChecked("Show alerts");
			mHost.Driver.ClickMenu("Show alerts");
			Assert.Equal((!alerts).ToString(), new Settings(string.Empty, UserPrefs()).GetSettingStr("Behavior", "ShowDesktopAlerts", null));

			bool runAtStartup = mHost.Driver.MenuChecked("Run at startup");
			mHost.Driver.ClickMenu("Run at startup");
			using (RegistryKey key = Registry.CurrentUser.OpenSubKey(mHost.RegistryBase))
				Assert.Equal((!runAtStartup).ToString(), (string)key.GetValue("RunAtStartup"));
		}

		[Fact]
		public void UploadedFileBecomesAlertMessage ()
		{
			string folder = TestPaths.NewTempDir();
			mHost.Driver.AddPublishPlan("Beach", mHost.User, folder);
			File.WriteAllBytes(Path.Combine(folder, "rose.jpg"), new byte[] { 0xFF, 0xD8, 1, 2, 3 });
			string message = mHost.Driver.WaitAlertMessage("rose.jpg", 90);
			Assert.Contains("rose.jpg", message);
			Assert.Contains("Beach", message);
		}

		[Fact]
		public void ServerSyncWritesOwnShareToGalleryDatabase ()
		{
			// a share the user makes elsewhere (the web site) while the client runs
			using (WebClientManager web = new WebClientManager())
				Assert.True(new ResponseParser(web.DoCreateShare(mHost.User + "@example.com", "Summer", "Sun", string.Empty, string.Empty, string.Empty)).isValidStatus());
			mHost.Driver.RunServerSync();
			IGalleryDB db = GallerySqlFactory.Instance.GetGalleryDB(ConfigManager.Instance.AppDataPath("Gallery.db3"), "sqlite", false);
			Assert.Contains(db.GetGallerySharingCircle(), delegate (GallerySharingCircle c) {
				return c.ShareSummaryInfo.share_name == "Summer" && c.ShareSummaryInfo.user_name == mHost.User;
			});
		}
	}
}
