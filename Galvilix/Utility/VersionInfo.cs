using System;
using System.Configuration;
using System.Reflection;

namespace Galvilix.Utility
{
	/// <summary>The running program's version and build type (setting "BuildType").</summary>
	public static class VersionInfo
	{
		public static string GetBuildVersion()
		{
			Assembly a = Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly();
			return a.GetName().Version.ToString();
		}

		public static string GetBuildType()
		{
			return ConfigurationManager.AppSettings["BuildType"] ?? "Release";
		}
	}
}
