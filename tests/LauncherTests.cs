using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Xml;
using Xunit;

namespace Gartelix.Tests
{
	/// <summary>The launcher (001 BMULauncher) and the updater (010 ElneRel), run as the README starts them.</summary>
	public class LauncherTests
	{
		/// <summary>A copy of a part's output as an install folder, with settings of its config changed.</summary>
		static string Install (string part, string exe, params string[] settings)
		{
			string dir = TestPaths.NewTempDir();
			string output = Path.GetDirectoryName(TestPaths.Output(part, exe));
			foreach (string file in Directory.GetFiles(output))
				File.Copy(file, Path.Combine(dir, Path.GetFileName(file)));
			string config = Path.Combine(dir, exe + ".config");
			XmlDocument doc = new XmlDocument();
			doc.Load(config);
			for (int i = 0; i < settings.Length; i += 2)
				((XmlElement)doc.SelectSingleNode("//appSettings/add[@key='" + settings[i] + "']")).SetAttribute("value", settings[i + 1]);
			doc.Save(config);
			return Path.Combine(dir, exe);
		}

		/// <summary>An executable script standing for a program the launcher starts: it writes its arguments to {name}.args.</summary>
		static void FakeProgram (string dir, string name)
		{
			string path = Path.Combine(dir, name);
			File.WriteAllText(path, "#!/bin/sh\necho \"$@\" > \"" + path + ".args\"\n");
			Process.Start("chmod", "+x \"" + path + "\"").WaitForExit();
		}

		static bool WaitFor (Func<bool> condition, int seconds)
		{
			for (int i = 0; i < seconds * 10; i++) {
				if (condition())
					return true;
				Thread.Sleep(100);
			}
			return condition();
		}

		static string SettingsFile (string home)
		{
			return Path.Combine(home, ".config", "Gartelix", "Gartelix Share", "Local.settings.xml");
		}

		[Fact]
		public void LauncherStartsTheClientOfTheProductTypeWithItsArgumentsThenTheUpdater ()
		{
			string launcher = Install("001_GalvilixBMUTools", "BMULauncher.exe", "ProductType", "AutoShare");
			string dir = Path.GetDirectoryName(launcher);
			FakeProgram(dir, "GartelixShare.exe");
			FakeProgram(dir, "GartelixSend.exe");
			FakeProgram(dir, "ElneRel.exe");

			TestPaths.RunExe(launcher, "--Update --Url http://127.0.0.1/setup.exe", TestPaths.NewTempDir());

			Assert.True(WaitFor(() => File.Exists(Path.Combine(dir, "ElneRel.exe.args")), 10));
			Assert.True(WaitFor(() => File.Exists(Path.Combine(dir, "GartelixShare.exe.args")), 10));
			Assert.Equal("--Update --Url http://127.0.0.1/setup.exe", File.ReadAllText(Path.Combine(dir, "GartelixShare.exe.args")).Trim());
			Assert.False(File.Exists(Path.Combine(dir, "GartelixSend.exe.args")));
		}

		[Fact]
		public void InvitationFileIsRecordedAsTheSubscriptionPlanAndAMalformedOneIgnored ()
		{
			string launcher = Install("001_GalvilixBMUTools", "BMULauncher.exe");
			string dir = Path.GetDirectoryName(launcher);
			FakeProgram(dir, "GartelixShare.exe");
			FakeProgram(dir, "ElneRel.exe");
			string home = TestPaths.NewTempDir();
			string invitation = Path.Combine(home, "holiday.gartelix");
			File.WriteAllText(invitation, "<Invitation><User>anna</User><ShareName>Holiday</ShareName><ShareURL>http://gallery.example/share/17</ShareURL></Invitation>");
			string malformed = Path.Combine(home, "broken.gartelix");
			File.WriteAllText(malformed, "<Invitation><User>bob</User>");

			TestPaths.RunExe(launcher, "\"" + malformed + "\"", home);
			Assert.True(WaitFor(() => File.Exists(Path.Combine(dir, "GartelixShare.exe.args")), 10));
			Assert.False(File.Exists(SettingsFile(home)));

			TestPaths.RunExe(launcher, "\"" + invitation + "\"", home);
			XmlDocument settings = new XmlDocument();
			settings.Load(SettingsFile(home));
			Assert.Equal("rss/anna/Holiday", settings.SelectSingleNode("//key[@name='AutoSubscriptionPlan']").InnerText);
		}

		/// <summary>Runs ElneRel against the stand-in gallery server offering <paramref name="version"/>; returns the user's home.</summary>
		static string RunUpdater (string version, out bool showedForm)
		{
			string data = TestPaths.NewTempDir();
			Directory.CreateDirectory(Path.Combine(data, "update"));
			File.WriteAllText(Path.Combine(data, "update", "manifest.xml"),
				"<update><version>" + version + "</version><url>update/GartelixShareSetup.exe</url><directDownload>True</directDownload><description>Faster uploads</description></update>");
			File.WriteAllText(Path.Combine(data, "update", "GartelixShareSetup.exe"), "installer");

			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();

			string home = TestPaths.NewTempDir();
			string updater = Install("010_ElneRel", "ElneRel.exe", "UpdateServiceUrl", "http://127.0.0.1:" + port);
			using (Process server = Process.Start("mono", "\"" + TestPaths.Output("stubs/GalleryServer", "GalleryServer.exe") + "\" --port " + port + " --data \"" + data + "\"")) {
				try {
					Assert.True(WaitFor(() => { try { using (new TcpClient("127.0.0.1", port)) return true; } catch (SocketException) { return false; } }, 20));
					ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + updater + "\"");
					info.UseShellExecute = false;
					info.EnvironmentVariables["HOME"] = home;
					info.EnvironmentVariables.Remove("XDG_CONFIG_HOME");
					info.EnvironmentVariables["MONO_IOMAP"] = "all";
					info.EnvironmentVariables["DISPLAY"] = Environment.GetEnvironmentVariable("DISPLAY") ?? ":99";
					using (Process p = Process.Start(info)) {
						string log = Path.Combine(home, ".config", "Gartelix", "Gartelix Share", "logs", "ElneRel.exe.log");
						WaitFor(() => p.HasExited || (File.Exists(log) && File.ReadAllText(log).Contains("successfully downloaded")), 30);
						// After the download ElneRel shows its modal update form, which nobody answers here:
						// still running a moment later means the form is up; the test then ends it.
						showedForm = !p.WaitForExit(3000);
						if (showedForm)
							p.Kill();
					}
				} finally {
					if (!server.HasExited)
						server.Kill();
				}
			}
			return home;
		}

		[Fact]
		public void UpdaterDownloadsAnOfferedUpdateIntoTheTempFolder ()
		{
			bool showedForm;
			string home = RunUpdater("99.0.0.0", out showedForm);

			Assert.Equal("installer", File.ReadAllText(Path.Combine(home, ".config", "Gartelix", "Gartelix Share", "temp", "GartelixShareSetup.exe")));
			Assert.True(showedForm);
		}

		[Fact]
		public void UpdaterDownloadsNothingWhenNoNewerVersionIsOffered ()
		{
			bool showedForm;
			string home = RunUpdater("0.9.0.0", out showedForm);

			Assert.False(showedForm);
			Assert.False(Directory.Exists(Path.Combine(home, ".config", "Gartelix", "Gartelix Share", "temp")));
			Assert.Contains("no update", File.ReadAllText(Path.Combine(home, ".config", "Gartelix", "Gartelix Share", "logs", "ElneRel.exe.log")));
		}
	}
}
