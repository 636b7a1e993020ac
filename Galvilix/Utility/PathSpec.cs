using System;

namespace Galvilix.Utility
{
	/// <summary>A watched folder: whether its subfolders count, its tags, and the file patterns it takes and leaves out.</summary>
	[Serializable]
	public class PathSpec
	{
		public string Path;
		public bool Recursive;
		public string Tags;
		public string[] Extensions;
		public string[] Exceptions;

		public PathSpec(string path, bool recursive, string tags, string[] extensions, string[] exceptions)
		{
			Path = path;
			Recursive = recursive;
			Tags = tags ?? string.Empty;
			Extensions = extensions ?? new string[0];
			Exceptions = exceptions ?? new string[0];
		}
	}
}
