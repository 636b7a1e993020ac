using System;
using System.Collections;

namespace Galvilix.BMU.Configuration
{
	/// <summary>A folder a plan takes, with the subfolders it leaves out.</summary>
	public class FolderRule
	{
		public string Path;
		public ArrayList Exceptions = new ArrayList();
	}
}
