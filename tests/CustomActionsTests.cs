using System;
using System.Collections;
using System.Configuration.Install;
using System.IO;
using Gartelix.CustomActions;
using Microsoft.Win32;
using Xunit;

namespace Gartelix.Tests
{
	public class CustomActionsTests
	{
		[Fact]
		public void UninstallReadsSurveyUrlAndRemovesUserFolder ()
		{
			// The folder as installutil sees it, run with HOME and no XDG_CONFIG_HOME (which a fixture may set here).
			string appData = Path.Combine(Environment.GetEnvironmentVariable("HOME"), ".config", "Gartelix", "Gartelix Share");
			Directory.CreateDirectory(appData);
			File.WriteAllText(Path.Combine(appData, "UserPrefs.xml"), "<prefs/>");
			using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\Gartelix\Gartelix Share\CurrentVersion"))
				key.SetValue("uninstallURL", "");

			// installutil, as the installer runs it: Before, Uninstall and After.
			string dll = TestPaths.Output("006_GartelixCustomActions", "GartelixCustomActions.dll");
			string installUtil = Path.Combine(Path.GetDirectoryName(typeof(object).Assembly.Location), "installutil.exe");
			TestPaths.RunExe(installUtil, "/u \"" + dll + "\"", Environment.GetEnvironmentVariable("HOME"));

			Assert.False(Directory.Exists(appData));
		}
	}
}
