using System.Windows.Forms;

using Galvilix.DataClad.Providers;
using Galvilix.DataClad.Utility;
using Galvilix.DataClad;

using Galvilix.BMU;
using Galvilix.Utility;

namespace Gartelix.Server.Providers
{
	/// <summary>
	/// Share provider that reports a fixed OK status and needs no configuration checks. The engine
	/// part of the class (its base, the id constructor's body, uploads and downloads) is in
	/// ShareProvider.Engine.cs.
	/// </summary>
	public partial class ShareProvider : BackupProviderBase
	{
		/// <summary>
		/// The default id is the same string CommitConfiguration falls back to when no
		/// provider_type is given.
		/// </summary>
		public ShareProvider():this("65A93041-ECCC-4AF3-B252-0DA99AF6F11A")
		{
		}

		public override IProviderConfigPanel GetConfigPanel()
		{
			return new PublishConfigPanel();
		}

		public override ProviderDestinationStatus ValidateConfiguration(Settings config)
		{
			return ProviderDestinationStatus.OK;
		}

		public static SpaceInfo GetSpaceInformation(Settings settings)
		{
			// Reports OK, with both size values set to ulong.MaxValue.
			return new SpaceInfo(ProviderDestinationStatus.OK, false, ulong.MaxValue, ulong.MaxValue, 0);
		}
	}
}
