using System;
using System.Collections;

namespace Galvilix.BMU.Configuration
{
	// The download filters of a subscription as the filter dialogs and the subscribe page hand them
	// on: one object a filter, each with its on/off switch. The keys of the filter tables are
	// "Photo…"/"Video…" plus the filter's name (Tags, StarRating, Count, Age, FileExtension,
	// FilterLogic, FileSize, Download).

	[Serializable]
	public class SelectedPhotoTags
	{
		public bool PhotoTagEnabled;
		public ArrayList SelectedPhotoTag = new ArrayList();

		public void AddTag(string tag)
		{
			SelectedPhotoTag.Add(tag);
		}
	}

	[Serializable]
	public class SelectedPhotoCount
	{
		public bool PhotoCountEnabled;
		/// <summary>At most this many of the newest photos.</summary>
		public int PhotoCount;
	}

	[Serializable]
	public class SelectedPhotoAge
	{
		public bool PhotoAgeEnabled;
		/// <summary>Photos of the last this many days.</summary>
		public int PhotoAge;
	}

	[Serializable]
	public class SelectedPhotoRating
	{
		public bool PhotoRatingEnabled;
		/// <summary>The lowest rating (stars).</summary>
		public double Rating;
	}

	[Serializable]
	public class SelectedPhotoType
	{
		public bool FileTypeEnabled;
		/// <summary>File patterns, comma-separated ("*.jpg,*.png").</summary>
		public string FileType = string.Empty;
	}

	[Serializable]
	public class SelectedPhotoLogic
	{
		public bool LogicEnabled;
		/// <summary>"AND": a photo passes every filter; "OR": any of them.</summary>
		public string LogicType = "AND";
	}

	[Serializable]
	public class SelectedPhotoDownload
	{
		/// <summary>How many photos the filters let through.</summary>
		public long SelectedDownloadCount;
		/// <summary>Their size in MB.</summary>
		public long SelectedDownloadSize;
	}

	[Serializable]
	public class SelectedVideoTags
	{
		public bool VideoTagsEnabled;
		public ArrayList SelectedVideoTag = new ArrayList();

		public void AddTag(string tag)
		{
			SelectedVideoTag.Add(tag);
		}
	}

	[Serializable]
	public class SelectedVideoCount
	{
		public bool VideoCountEnabled;
		public int VideoCount;
	}

	[Serializable]
	public class SelectedVideoAge
	{
		public bool VideoAgeEnabled;
		public int VideoAge;
	}

	[Serializable]
	public class SelectedVideoRating
	{
		public bool VideoRatingEnabled;
		public double Rating;
	}

	[Serializable]
	public class SelectedVideoSize
	{
		public bool SizeEnabled;
		/// <summary>The largest video in MB.</summary>
		public int Size;
	}

	[Serializable]
	public class SelectedVideoType
	{
		public bool FileTypeEnabled;
		public string FileType = string.Empty;
	}

	[Serializable]
	public class SelectedVideoLogic
	{
		public bool LogicEnabled;
		public string LogicType = "AND";
	}

	[Serializable]
	public class SelectedVideoDownload
	{
		public long SelectedDownloadCount;
		public long SelectedDownloadSize;
	}
}
