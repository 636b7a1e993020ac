using System;

namespace Galvilix.Utility
{
	/// <summary>What a subscription downloads: which items (popular, recent, by attribute, all) and in which form (full files or thumbnails).</summary>
	[Serializable]
	public enum AutoDownloadFilterOptions
	{
		FilterAll,
		PopularPhotos,
		RecentPhotos,
		PopularAndRecentPhotos,
		FilterBy,
		ByAttribute,
		CRITERIOS,
		FULL,
		THUMBNAILS,
		DownloadFullImage,
		DownloadThumbnailImage
	}
}
