using System;
using System.Collections;
using System.IO;
using Galvilix.DataClad;
using Galvilix.Utility;

namespace Galvilix.BMU.Configuration
{
	/// <summary>Where a new plan sends its files.</summary>
	public enum DestinationType
	{
		Publish,
		DirectoryPath
	}

	/// <summary>A plan the configuration wizard has made.</summary>
	public class ProviderCreatedEventArgs : EventArgs
	{
		public Guid InstanceId;

		public ProviderCreatedEventArgs(Guid instanceId)
		{
			InstanceId = instanceId;
		}
	}

	public delegate void ConfigWizardProviderCreatedEventHandler(object sender, ProviderCreatedEventArgs e);

	/// <summary>
	/// Sets up a new plan for a folder the user picked: a new plan id and name in the plan's
	/// configuration and a rule that takes the folder (with its subfolders) into the plan.
	/// </summary>
	public static class ConfigWizard
	{
		public static bool RunSyncConfigWizardWithPath(ProcessingRules rules, Hashtable ruleConfig, string path, bool showUserApps, ConfigWizardProviderCreatedEventHandler providerCreated)
		{
			if (string.IsNullOrEmpty(path) || !Directory.Exists(path))
			{
				DBG.ERROR("ConfigWizard::RunSyncConfigWizardWithPath() - no folder " + path);
				return false;
			}
			Guid instanceId = Guid.NewGuid();
			ruleConfig["InstanceID"] = instanceId.ToString().ToUpper();
			ruleConfig["Name"] = Path.GetFileName(path.TrimEnd(Path.DirectorySeparatorChar, '\\'));
			ProcessingRulesHelper.AddRuleWithFilters(rules, Guid.NewGuid(), true, false, "Folder", path, "Sync", instanceId,
				new PathSpec(path, true, string.Empty, new string[0], new string[0]));
			if (providerCreated != null)
			{
				providerCreated(null, new ProviderCreatedEventArgs(instanceId));
			}
			return true;
		}
	}
}
