using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Serialization.Formatters;
using System.Threading;
using System.Xml;
using Galvilix.DataClad;
using Galvilix.DataClad.Providers;
using Galvilix.Utility;
using Xunit;

namespace Gartelix.Tests
{
	/// <summary>
	/// 002's service started with mono-service from a copy of its output (its own IPC channel name),
	/// sharing the test's settings folder (the signed-in user and the gallery server's addresses),
	/// and the engine it publishes, reached at its remoting URL.
	/// </summary>
	sealed class EngineService : IDisposable
	{
		static readonly object sChannelLock = new object();
		static bool sChannelRegistered;

		readonly Process mProcess;
		public readonly string Url;
		public readonly IEngineController Engine;

		public EngineService ()
		{
			lock (sChannelLock) {
				if (!sChannelRegistered) {
					// The test's own channel: the engine calls back on it to raise events.
					BinaryServerFormatterSinkProvider serverProvider = new BinaryServerFormatterSinkProvider();
					serverProvider.TypeFilterLevel = TypeFilterLevel.Full;
					Hashtable props = new Hashtable();
					props["name"] = "EngineTests";
					props["portName"] = "GartelixEngineTests" + Process.GetCurrentProcess().Id;
					ChannelServices.RegisterChannel(new IpcChannel(props, new BinaryClientFormatterSinkProvider(), serverProvider), false);
					sChannelRegistered = true;
				}
			}

			string dir = TestPaths.NewTempDir();
			string output = Path.GetDirectoryName(TestPaths.Output("002_GartelixServer", "GartelixServer.exe"));
			foreach (string file in Directory.GetFiles(output, "*", SearchOption.AllDirectories)) {
				string target = Path.Combine(dir, file.Substring(output.Length + 1));
				Directory.CreateDirectory(Path.GetDirectoryName(target));
				File.Copy(file, target);
			}
			// The engine deserialises the test's event handlers (delegates to PlanEventRecorder), so it
			// must be able to load this assembly.
			File.Copy(typeof(PlanEventRecorder).Assembly.Location, Path.Combine(dir, Path.GetFileName(typeof(PlanEventRecorder).Assembly.Location)));
			string channel = "GartelixServerTest" + Guid.NewGuid().ToString("N").Substring(0, 8);
			string config = Path.Combine(dir, "GartelixServer.exe.config");
			XmlDocument doc = new XmlDocument();
			doc.Load(config);
			((XmlElement)doc.SelectSingleNode("//add[@key='Gartelix.Server.RemotingChannel']")).SetAttribute("value", channel);
			doc.Save(config);

			ProcessStartInfo info = new ProcessStartInfo("mono-service", string.Format("--no-daemon -l:\"{0}\" -d:\"{1}\" GartelixServer.exe", Path.Combine(dir, "service.lock"), dir));
			info.UseShellExecute = false;
			info.EnvironmentVariables["MONO_IOMAP"] = "all";
			mProcess = Process.Start(info);

			Url = "ipc://" + channel + "/GartelixEngine";
			Engine = (IEngineController)Activator.GetObject(typeof(IEngineController), Url);
			DateTime until = DateTime.Now.AddSeconds(60);
			while (true) {
				try {
					Engine.GetStatus();
					break;
				} catch (Exception) {
					Assert.False(mProcess.HasExited, "the service ended");
					Assert.True(DateTime.Now < until, "the engine was not published");
					Thread.Sleep(250);
				}
			}
		}

		/// <summary>Stops the service as mono-service does on SIGTERM.</summary>
		public void Stop ()
		{
			using (Process kill = Process.Start("kill", mProcess.Id.ToString()))
				kill.WaitForExit();
			Assert.True(mProcess.WaitForExit(30000), "the service did not stop");
		}

		public void Dispose ()
		{
			if (!mProcess.HasExited)
				Stop();
			mProcess.Dispose();
		}
	}

	/// <summary>Records a plan's events; the engine raises them across remoting.</summary>
	public class PlanEventRecorder : MarshalByRefObject
	{
		public readonly List<string> Begun = new List<string>();
		public readonly List<ProcessingEventArgs> Finished = new List<ProcessingEventArgs>();
		public int Progressed;

		public override object InitializeLifetimeService ()
		{
			return null;
		}

		public void OnBegin (object sender, ProcessingEventArgs args)
		{
			lock (this)
				Begun.Add(Path.GetFileName(args.File));
		}

		public void OnProgress (object sender, ProcessingProgressEventArgs args)
		{
			Interlocked.Increment(ref Progressed);
		}

		public void OnFinish (object sender, ProcessingEventArgs args)
		{
			lock (this) {
				Finished.Add(args);
				Monitor.PulseAll(this);
			}
		}

		public ProcessingEventArgs WaitFinish (string fileName)
		{
			DateTime until = DateTime.Now.AddSeconds(90);
			lock (this) {
				while (true) {
					ProcessingEventArgs done = Finished.Find(delegate(ProcessingEventArgs a) { return Path.GetFileName(a.File) == fileName; });
					if (done != null)
						return done;
					Assert.True(DateTime.Now < until, "no finish event for " + fileName);
					Monitor.Wait(this, 500);
				}
			}
		}
	}

	[CollectionDefinition("Engine", DisableParallelization = true)]
	public class EngineCollection : ICollectionFixture<GalleryServerFixture>
	{
	}

	/// <summary>The sync engine as 002's service runs it: published over IPC, plans uploading and downloading through the share provider.</summary>
	[Collection("Engine")]
	public class EngineTests
	{
		const string ShareProviderType = "65A93041-ECCC-4AF3-B252-0DA99AF6F11A";
		readonly GalleryServerFixture mServer;

		public EngineTests (GalleryServerFixture server)
		{
			mServer = server;
		}

		static string Unique (string prefix)
		{
			return prefix + Guid.NewGuid().ToString("N").Substring(0, 8);
		}

		/// <summary>Adds a plan with the settings the client's wizard passes; a folder gives it a rule for photos there.</summary>
		static Guid AddPlan (IEngineController engine, string owner, string share, string folder, string downloadFolder, PlanEventRecorder recorder)
		{
			Guid id = Guid.NewGuid();
			Hashtable config = new Hashtable();
			config["provider_instance_id"] = id.ToString().ToUpper();
			config["ProviderTypeID"] = ShareProviderType;
			config["provider_instance_name"] = share;
			config["ShareId"] = share;
			config["ShareName"] = share;
			config["ShareOwner"] = owner;
			config["ShareUserName"] = ConfigManager.Instance.UserName;
			config["AutoShareTask"] = AutoShareTask.REGULAR;
			config["PrivateShare"] = false;
			config["EnableSubscribe"] = true;
			config["PhotoResize"] = string.Empty;
			config["DownloadFolder"] = downloadFolder;
			config["ConfigAutoDownloadOption"] = AutoDownloadFilterOptions.RecentPhotos.ToString();
			ProcessingRules rules = new ProcessingRules();
			if (folder != null)
				ProcessingRulesHelper.AddRuleWithFilters(rules, Guid.NewGuid(), true, false, "Folder", folder, "Upload", id,
					new PathSpec(folder, true, string.Empty, new string[] { "*.jpg" }, new string[0]));

			// The plan's first scan comes a settle time after its start: subscribing now sees it.
			Assert.Equal(id, engine.AddMessageSink(config, rules));
			IMessageSinkController plan = engine.GetMessageSinkControllerById(id);
			plan.OnProcessingBegin += recorder.OnBegin;
			plan.OnProcessingProgress += recorder.OnProgress;
			plan.OnProcessingFinish += recorder.OnFinish;
			return id;
		}

		static List<string> FeedTitles (string owner, string share)
		{
			List<string> titles = new List<string>();
			foreach (RssItem item in RssReader.GetFeed(string.Format("{0}/rss/{1}/{2}", AutoShareSettingsManager.Instance.DownloadUrl, owner, share)).Items)
				titles.Add(item.Title);
			return titles;
		}

		[Fact]
		public void ServicePublishesEngineUntilStopped ()
		{
			using (EngineService service = new EngineService()) {
				Assert.Equal(Galvilix.DataClad.Utility.StatusCode.Running, service.Engine.GetStatus());
				service.Stop();
				Assert.ThrowsAny<Exception>(() => service.Engine.GetStatus());
			}
		}

		[Fact]
		public void PublishPlanUploadsNewPhoto ()
		{
			string user = Unique("alice");
			GalleryServerFixture.SignUpAndIn(user, user + "@example.com", "secret");
			string folder = TestPaths.NewTempDir();
			using (EngineService service = new EngineService()) {
				PlanEventRecorder recorder = new PlanEventRecorder();
				Guid id = AddPlan(service.Engine, user, "Garden", folder, TestPaths.NewTempDir(), recorder);
				File.WriteAllBytes(Path.Combine(folder, "rose.jpg"), new byte[] { 0xFF, 0xD8, 1, 2, 3 });

				ProcessingEventArgs done = recorder.WaitFinish("rose.jpg");
				Assert.Equal(ResultCode.PROV_SUCCESS, done.Result);
				Assert.Equal(ProcessingEventArgs.ActionTypes.Upload, done.ActionType);
				Assert.Contains("rose.jpg", recorder.Begun);
				Assert.True(recorder.Progressed > 0);
				Assert.Equal(new List<string> { "rose.jpg" }, FeedTitles(user, "Garden"));
				service.Engine.RemoveMessageSink(id);
			}
		}

		[Fact]
		public void SubscribePlanDownloadsOtherUsersPhoto ()
		{
			string bob = Unique("bob");
			GalleryServerFixture.SignUpAndIn(bob, bob + "@example.com", "secret");
			string photo = Path.Combine(TestPaths.NewTempDir(), "harbour.jpg");
			File.WriteAllBytes(photo, new byte[] { 0xFF, 0xD8, 9, 8, 7, 6 });
			using (WebClientManager web = new WebClientManager()) {
				Assert.True(new ResponseParser(web.DoCreateShare(bob + "@example.com", "Port", string.Empty, string.Empty, string.Empty, string.Empty,
					"1", "1", 0, string.Empty, string.Empty, string.Empty, true, false, 3)).isValidStatus());
				Assert.True(new ResponseParser(web.DoUploadFile(bob, "Port", photo, string.Empty, string.Empty, string.Empty, 3)).isValidStatus());
			}

			string carol = Unique("carol");
			GalleryServerFixture.SignUpAndIn(carol, carol + "@example.com", "secret");
			string download = TestPaths.NewTempDir();
			using (EngineService service = new EngineService()) {
				PlanEventRecorder recorder = new PlanEventRecorder();
				Guid id = AddPlan(service.Engine, bob, "Port", null, download, recorder);

				ProcessingEventArgs done = recorder.WaitFinish("harbour.jpg");
				Assert.Equal(ResultCode.PROV_SUCCESS, done.Result);
				Assert.Equal(ProcessingEventArgs.ActionTypes.Download, done.ActionType);
				Assert.Equal(File.ReadAllBytes(photo), File.ReadAllBytes(Path.Combine(download, bob, "harbour.jpg")));
				service.Engine.RemoveMessageSink(id);
			}
		}

		[Fact]
		public void BlacklistedAndRuleExcludedFilesAreLeftAlone ()
		{
			string user = Unique("dave");
			GalleryServerFixture.SignUpAndIn(user, user + "@example.com", "secret");
			string folder = TestPaths.NewTempDir();
			File.WriteAllBytes(Path.Combine(folder, "~$draft.jpg"), new byte[] { 1 });
			File.WriteAllBytes(Path.Combine(folder, "notes.txt"), new byte[] { 2 });
			using (EngineService service = new EngineService()) {
				PlanEventRecorder recorder = new PlanEventRecorder();
				Guid id = AddPlan(service.Engine, user, "Desk", folder, TestPaths.NewTempDir(), recorder);
				File.WriteAllBytes(Path.Combine(folder, "lamp.jpg"), new byte[] { 3 });

				Assert.Equal(ResultCode.PROV_SUCCESS, recorder.WaitFinish("lamp.jpg").Result);
				service.Engine.VerifyMessageSink(id, false);
				Assert.Equal(0, service.Engine.GetMessageSinkControllerById(id).GetPendingQueueStats().count);
				Assert.Equal(new List<string> { "lamp.jpg" }, recorder.Begun);
				Assert.Equal(new List<string> { "lamp.jpg" }, FeedTitles(user, "Desk"));
				service.Engine.RemoveMessageSink(id);
			}
		}
	}
}
