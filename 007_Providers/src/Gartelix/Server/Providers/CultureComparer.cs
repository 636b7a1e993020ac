using System;
using System.Collections.Generic;
using System.Collections;
using System.Globalization;

namespace Gartelix.Server.Providers
{
    /// <summary>
    /// Equality goes through CaseInsensitiveComparer under the given culture, but hashing
    /// lowercases with the current culture, so the two can disagree.
    /// </summary>
    public class CultureComparer : IEqualityComparer
    {
        public CaseInsensitiveComparer myComparer;
        public CultureComparer()
        {
            myComparer = CaseInsensitiveComparer.DefaultInvariant;
        }

        public CultureComparer(CultureInfo myCulture)
        {
            myComparer = new CaseInsensitiveComparer(myCulture);
        }

        public bool Equals(object x, object y)
        {
            if (myComparer.Compare(x, y) == 0)
                return true;
            return false;
        }
        public int GetHashCode(Object obj)
        {
            // Throws on a null key.
            return obj.ToString().ToLower().GetHashCode();
        }

    }

}
