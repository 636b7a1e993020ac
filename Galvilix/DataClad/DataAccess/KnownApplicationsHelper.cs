using System;
using System.Collections;

namespace Galvilix.DataClad.DataAccess
{
	/// <summary>The file patterns of the known file kinds, by kind id.</summary>
	public sealed class KnownApplicationsHelper
	{
		/// <summary>Photos.</summary>
		public static readonly Guid ImageTypes = new Guid("4510D4AF-2510-402C-80B5-BAE99A74DDEE");
		/// <summary>Videos.</summary>
		public static readonly Guid VideoTypes = new Guid("951B8A15-B83B-4AD3-B0D6-0F0D594F6B12");

		public static readonly KnownApplicationsHelper Instance = new KnownApplicationsHelper();

		private readonly Hashtable mTypes = new Hashtable();

		/// <summary>Lower-case, as the gallery and share screens look up "*" + the lower-cased extension.</summary>
		private KnownApplicationsHelper()
		{
			mTypes[ImageTypes] = new string[] { "*.jpg", "*.jpeg", "*.png", "*.gif", "*.bmp", "*.tif", "*.tiff" };
			mTypes[VideoTypes] = new string[] { "*.avi", "*.mov", "*.mp4", "*.wmv", "*.mpg", "*.mpeg", "*.3gp", "*.m4v" };
		}

		/// <summary>A new copy of the kind's patterns (callers change them), or null for an unknown kind.</summary>
		public string[] GetFileTypes(Guid kind)
		{
			string[] types = (string[])mTypes[kind];
			return types == null ? null : (string[])types.Clone();
		}
	}
}
