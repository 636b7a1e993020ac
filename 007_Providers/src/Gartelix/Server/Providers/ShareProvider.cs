using System.Windows.Forms;

using Galvilix.DataClad.Providers;
using Galvilix.DataClad.Utility;
using Galvilix.DataClad;

using Galvilix.BMU;
using Galvilix.Utility;

namespace Gartelix.Server.Providers
{
	/// <summary>
	/// Share provider that reports a fixed OK status and needs no configuration checks.
	/// </summary>
	public class ShareProvider : AbstractProvider
	{
		/// <summary>
		/// The default id is the same string CommitConfiguration falls back to when no
		/// provider_type is given.
		/// </summary>
		public ShareProvider():base("65A93041-ECCC-4AF3-B252-0DA99AF6F11A")
		{
		}

		public ShareProvider(string Id):base(Id)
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
