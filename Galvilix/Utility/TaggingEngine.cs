using System;

namespace Galvilix.Utility
{
	/// <summary>
	/// The photo tagging engine of the process; Instance stays null until one is started, and the
	/// shell disposes it at exit.
	/// </summary>
	public class TaggingEngine : IDisposable
	{
		private static TaggingEngine sInstance;

		public static TaggingEngine Instance
		{
			get { return sInstance; }
		}

		public void Dispose()
		{
			if (sInstance == this)
			{
				sInstance = null;
			}
		}
	}
}
