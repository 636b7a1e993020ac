using System.Collections;

namespace Galvilix.Utility
{
	/// <summary>
	/// The child entries of a list-item control, kept in the order of the comparer it is given
	/// (key order when none is given).
	/// </summary>
	public class CustomSortedList<TKey, TValue> : SortedList
	{
		public CustomSortedList ()
		{
		}

		public CustomSortedList (IComparer comparer) : base(comparer)
		{
		}
	}
}
