using System;
using System.Diagnostics;
using System.IO;

namespace Gartelix.Tests
{
	/// <summary>Finds the solution's built programs and runs them under Mono as the README starts them.</summary>
	static class TestPaths
	{
		public static string Root {
			get {
				string dir = AppDomain.CurrentDomain.BaseDirectory;
				while (!File.Exists(Path.Combine(dir, "Gartelix.sln")))
					dir = Path.GetDirectoryName(dir);
				return dir;
			}
		}

		/// <summary>The output of a part, built with the same configuration as the tests.</summary>
		public static string Output (string part, string file)
		{
			string config = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory).Parent.Name;
			return Path.Combine(Root, part, "bin", config, "net48", file);
		}

		/// <summary>Runs an exe under Mono with HOME pointed at <paramref name="home"/> and waits for it.</summary>
		public static int RunExe (string exe, string args, string home)
		{
			ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + exe + "\" " + args);
			info.UseShellExecute = false;
			info.EnvironmentVariables["HOME"] = home;
			info.EnvironmentVariables.Remove("XDG_CONFIG_HOME");
			info.EnvironmentVariables.Remove("XDG_DATA_HOME");
			info.EnvironmentVariables["MONO_IOMAP"] = "all";
			using (Process p = Process.Start(info)) {
				p.WaitForExit(60000);
				return p.ExitCode;
			}
		}

		public static string NewTempDir ()
		{
			string dir = Path.Combine(Path.GetTempPath(), "gartelix-test-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			return dir;
		}
	}
}
