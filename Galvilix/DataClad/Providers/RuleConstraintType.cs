using System;

namespace Galvilix.DataClad.Providers
{
	/// <summary>The file kinds a share takes, as the gallery server's create-share call names them.</summary>
	public static class RuleConstraintType
	{
		public const int PHOTOS = 1;
		public const int VIDEOS = 2;
		public const int PHOTOS_AND_VIDEOS = 3;
	}
}
