using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Xunit;

namespace Gartelix.Tests
{
	public class DraveDorTests
	{
		static readonly string Exe = TestPaths.Output("003_DraveDor", "DraveDor.exe");

		[Fact]
		public void RemoveSwitchDeletesProductDataAndEmptyGartelixFolder ()
		{
			string home = TestPaths.NewTempDir();
			string product = Path.Combine(home, ".config", "Gartelix", "Gartelix Share");
			Directory.CreateDirectory(Path.Combine(product, "config"));
			File.WriteAllText(Path.Combine(product, "config", "UserPrefs.xml"), "<prefs/>");

			TestPaths.RunExe(Exe, "--r", home);

			Assert.False(Directory.Exists(product));
			Assert.False(Directory.Exists(Path.Combine(home, ".config", "Gartelix")));
			string logs = Path.Combine(home, ".local", "share", "temp", "logs");
			string log = File.ReadAllText(Directory.GetFiles(logs, "DraveDor.exe.log*")[0]);
			Assert.Contains("Remove \"", log);
		}

		[Fact]
		public void RemoveSwitchKeepsOtherProductsData ()
		{
			string home = TestPaths.NewTempDir();
			string other = Path.Combine(home, ".config", "Gartelix", "Gartelix Backup");
			Directory.CreateDirectory(other);
			Directory.CreateDirectory(Path.Combine(home, ".config", "Gartelix", "Gartelix Share"));

			TestPaths.RunExe(Exe, "--r", home);

			Assert.True(Directory.Exists(other));
			Assert.False(Directory.Exists(Path.Combine(home, ".config", "Gartelix", "Gartelix Share")));
		}

		[Fact]
		public void KillSwitchEndsTheClientProcesses ()
		{
			string dir = TestPaths.NewTempDir();
			string fake = Path.Combine(dir, "GartelixShare");
			File.Copy("/bin/sleep", fake);
			Process.Start("chmod", "+x \"" + fake + "\"").WaitForExit();
			using (Process client = Process.Start(fake, "120")) {
				TestPaths.RunExe(Exe, "--k", dir);
				Assert.True(client.WaitForExit(10000));
			}
		}
	}
}
