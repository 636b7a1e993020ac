using System;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using Galvilix.Interop;
using Galvilix.Utility;
using Gartelix.Client.AutoShare;
using Xunit;

namespace Gartelix.Tests
{
	/// <summary>Works the client's tray window from inside the client's application domain.</summary>
	public class ShellProbe : MarshalByRefObject
	{
		static AutoShareMonitorShell Shell ()
		{
			foreach (Form form in Application.OpenForms) {
				if (form is AutoShareMonitorShell)
					return (AutoShareMonitorShell)form;
			}
			throw new InvalidOperationException("no tray window");
		}

		/// <summary>Delivers a registered window message, as the launcher sends it, on the window's thread.</summary>
		public void SendMessage (string name)
		{
			AutoShareMonitorShell shell = Shell();
			MethodInfo wndProc = typeof(AutoShareMonitorShell).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance);
			shell.Invoke(new MethodInvoker(delegate {
				object[] args = { Message.Create(shell.Handle, (int)User32.RegisterWindowMessage(name), IntPtr.Zero, IntPtr.Zero) };
				wndProc.Invoke(shell, args);
			}));
		}

		public string TrayText ()
		{
			AutoShareMonitorShell shell = Shell();
			return (string)shell.Invoke(new Func<string>(delegate { return shell.NotifyIcon.Text; }));
		}
	}

	/// <summary>The window messages the launcher sends to the client (009), and the idle tray.</summary>
	[Collection("GalleryServer")]
	public class ClientMessagesTests : IClassFixture<ClientHost>
	{
		readonly ClientHost mHost;
		readonly ShellProbe mProbe;

		public ClientMessagesTests (GalleryServerFixture server, ClientHost host)
		{
			mHost = host;
			host.EnsureStarted(server);
			AppDomain domain = (AppDomain)typeof(ClientHost).GetField("mDomain", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(host);
			mProbe = (ShellProbe)domain.CreateInstanceFromAndUnwrap(Path.Combine(domain.BaseDirectory, Path.GetFileName(typeof(ShellProbe).Assembly.Location)), typeof(ShellProbe).FullName);
		}

		[Fact]
		public void ShareMessageJoinsTheRecordedInvitation ()
		{
			// as the launcher records a .gartelix invitation
			string plan = "rss/" + mHost.User + "/Beach";
			ConfigManager.Instance.AutoSubscriptionPlan = plan;
			mProbe.SendMessage("ShareGartelixAutoShare");

			Assert.Equal(string.Empty, ConfigManager.Instance.AutoSubscriptionPlan);
			Assert.Contains(Directory.GetFiles(InstanceManager.Instance.InstancesDir, "*.xml", SearchOption.AllDirectories), delegate (string file) {
				Settings settings = new Settings(string.Empty, file);
				return settings.GetSettingStr("ProviderSettings", "ShareId", null) == plan && settings.GetSettingStr("ProviderSettings", "AutoShareTask", null) == "Download";
			});
		}

		[Fact]
		public void IdleEngineShowsUpToDateInTray ()
		{
			string expected = new ResourceManager("Gartelix.Client.AutoShare.FormStrings", typeof(AutoShareMonitorShell).Assembly).GetString("SyncUpToDate.Text");
			DateTime until = DateTime.Now.AddSeconds(30);
			while (DateTime.Now < until && mProbe.TrayText() != expected)
				Thread.Sleep(500);
			Assert.Equal(expected, mProbe.TrayText());
		}
	}
}
