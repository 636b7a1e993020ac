namespace Galvilix.Utility
{
	/// <summary>Compares names as people sort them: runs of digits by their number ("User2" before "User10"), letters without case.</summary>
	public static class StringLogicalComparer
	{
		public static int Compare (string x, string y)
		{
			if (x == null || y == null)
				return x == null ? (y == null ? 0 : -1) : 1;
			int i = 0, j = 0;
			while (i < x.Length && j < y.Length) {
				if (char.IsDigit(x[i]) && char.IsDigit(y[j])) {
					int si = i, sj = j;
					while (i < x.Length && char.IsDigit(x[i])) i++;
					while (j < y.Length && char.IsDigit(y[j])) j++;
					string a = x.Substring(si, i - si).TrimStart('0');
					string b = y.Substring(sj, j - sj).TrimStart('0');
					if (a.Length != b.Length)
						return a.Length < b.Length ? -1 : 1;
					int c = string.CompareOrdinal(a, b);
					if (c != 0)
						return c;
				} else {
					int c = char.ToLowerInvariant(x[i]).CompareTo(char.ToLowerInvariant(y[j]));
					if (c != 0)
						return c;
					i++;
					j++;
				}
			}
			return (x.Length - i).CompareTo(y.Length - j);
		}
	}
}
