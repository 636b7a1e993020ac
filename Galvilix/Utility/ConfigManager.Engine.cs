using System;

namespace Galvilix.Utility
{
	public sealed partial class ConfigManager
	{
		/// <summary>The folder of the plans' settings (instances\{id}\{id}.xml).</summary>
		public string InstanceDir
		{
			get { return InstanceManager.Instance.InstancesDir; }
		}
	}
}
