using System;

namespace Galvilix.Utility
{
	/// <summary>What a subscription downloads: which items (popular, recent, by attribute, all) and in which form (full files or thumbnails).</summary>
	[Serializable]
	public enum AutoDownloadFilterOptions
	{
		// The form of a share's downloads, stored as its number in the gallery's filter_type.
		THUMBNAILS = 0,
		FULL_RESOLUTION = 1,
		CRITERIOS = 2,
		ByAttribute = CRITERIOS,
		FilterBy = CRITERIOS,
		FULL = FULL_RESOLUTION,
		DownloadThumbnailImage = THUMBNAILS,
		DownloadFullImage = FULL_RESOLUTION,
		// Which items a subscription downloads, stored by name in its config.
		FilterAll = 3,
		PopularPhotos,
		RecentPhotos,
		PopularAndRecentPhotos
	}
}
