using System;

namespace Galvilix.DataClad.UI
{
	/// <summary>What a processing rule does with its folder's files (the rule's Action).</summary>
	public enum ProcessingRulesAction
	{
		Include,
		Exclude,
		Sync
	}
}
