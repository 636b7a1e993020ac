using System;
using System.Drawing;
using Galvilix.DataClad.Providers;

namespace Galvilix.BMU.Configuration
{
	/// <summary>A registered provider as the plan windows list it: its name, id and picture.</summary>
	[Serializable]
	public class ProviderConfigInfo2
	{
		public string Name;
		public Guid Id;
		public Image Image;

		/// <summary>The provider's name and id; both empty for an unknown provider (null).</summary>
		public ProviderConfigInfo2(RegisteredProvider provider)
		{
			if (provider != null)
			{
				Name = provider.Name;
				Id = provider.Id;
			}
		}
	}
}
