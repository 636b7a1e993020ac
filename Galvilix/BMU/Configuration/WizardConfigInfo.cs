using System;

namespace Galvilix.BMU.Configuration
{
	/// <summary>What the plan wizard hands on: the new plan's id.</summary>
	[Serializable]
	public class WizardConfigInfo
	{
		public Guid JobID;
	}
}
