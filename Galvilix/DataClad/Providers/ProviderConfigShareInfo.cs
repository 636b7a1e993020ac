using System;

namespace Galvilix.DataClad.Providers
{
	/// <summary>A share the user already has a plan for, as the subscribe page leaves it out.</summary>
	[Serializable]
	public class ProviderConfigShareInfo
	{
		public string UserName;
		public string ShareName;
	}
}
