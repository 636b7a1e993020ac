using System;

namespace Galvilix.BMU.Configuration
{
	/// <summary>What the plan wizard hands on: the new plan's id.</summary>
	[Serializable]
	public class WizardConfigInfo
	{
		public Guid JobID;
		/// <summary>The registered providers by name (ProviderConfigInfo2), as the main window loads them.</summary>
		public System.Collections.Hashtable ProvidersHash = new System.Collections.Hashtable();
	}
}
