using System;
using System.IO;
using System.Reflection;
using Galvilix.Utility;

namespace Galvilix.DataClad.Providers
{
	/// <summary>
	/// A provider type named in providers\RegisteredProviders.xml: section "AutoShare" lists
	/// [name, type id]; the section named by the type id holds Name, Type, Assembly (a file of the
	/// providers folder) and Class.
	/// </summary>
	[Serializable]
	public class RegisteredProvider
	{
		public const string RegistryFile = "RegisteredProviders.xml";

		public Guid Id;
		public string Name;
		public string Type;
		public string Assembly;
		public string Class;
		public string ProvidersPath;

		public static string DefaultProvidersPath
		{
			get { return ConfigManager.Instance.PathToConfig("providers"); }
		}

		public static Settings LoadRegisteredProviderSettings(string path)
		{
			if (!File.Exists(path))
			{
				throw new FileNotFoundException("Providers registry not found", path);
			}
			return new Settings("RegisteredProviders", path);
		}

		public static RegisteredProvider GetRegisteredProvider(Guid id)
		{
			return GetRegisteredProvider(DefaultProvidersPath, id);
		}

		/// <summary>The registered provider of this type id, or null.</summary>
		public static RegisteredProvider GetRegisteredProvider(string providersPath, Guid id)
		{
			Settings registry = LoadRegisteredProviderSettings(Path.Combine(providersPath, RegistryFile));
			string[] sections = registry.GetSectionNames();
			foreach (string section in sections)
			{
				Guid sectionId;
				if (!Guid.TryParse(section, out sectionId) || sectionId != id)
				{
					continue;
				}
				RegisteredProvider rp = new RegisteredProvider();
				rp.Id = id;
				rp.Name = registry.GetSettingStr(section, "Name", null);
				rp.Type = registry.GetSettingStr(section, "Type", null);
				rp.Assembly = registry.GetSettingStr(section, "Assembly", null);
				rp.Class = registry.GetSettingStr(section, "Class", null);
				rp.ProvidersPath = providersPath;
				return rp;
			}
			return null;
		}

		/// <summary>A provider assembly is trusted when it is loaded from the install's providers folder.</summary>
		public static bool IsAssemblyTrusted(Assembly assembly)
		{
			string dir = Path.GetFullPath(Path.GetDirectoryName(assembly.Location));
			return string.Equals(dir.TrimEnd(Path.DirectorySeparatorChar), Path.GetFullPath(DefaultProvidersPath).TrimEnd(Path.DirectorySeparatorChar), StringComparison.Ordinal);
		}

		/// <summary>Loads the provider's assembly and creates a new provider of its class.</summary>
		public BackupProviderBase CreateProvider()
		{
			Assembly assembly = System.Reflection.Assembly.LoadFrom(Path.Combine(ProvidersPath, Assembly));
			System.Type type = assembly.GetType(Class, true);
			return (BackupProviderBase)Activator.CreateInstance(type);
		}
	}
}
