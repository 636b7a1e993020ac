using System;
using System.Collections.Specialized;

namespace Galvilix.Utility
{
	/// <summary>
	/// Reads "--name value" arguments. A switch followed by another switch or by nothing is a bare
	/// switch and has the value true (a bool); arguments that are not switches are skipped.
	/// </summary>
	public class ArgumentsParser
	{
		readonly HybridDictionary mArguments;

		public ArgumentsParser (string[] args)
		{
			mArguments = Parse(args);
		}

		/// <summary>The value of a switch as text ("True" for a bare switch), or null when it was not given.</summary>
		public string this [string name] {
			get {
				object value = mArguments[name];
				return value != null ? value.ToString() : null;
			}
		}

		public static HybridDictionary Parse (string[] args)
		{
			HybridDictionary arguments = new HybridDictionary(true);
			for (int i = 0; i < args.Length; i++) {
				if (!args[i].StartsWith("--") || args[i].Length == 2)
					continue;
				string name = args[i].Substring(2);
				if (i + 1 < args.Length && !args[i + 1].StartsWith("--"))
					arguments[name] = args[++i];
				else
					arguments[name] = true;
			}
			return arguments;
		}
	}
}
