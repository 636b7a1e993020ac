/*
 * Gives culture-aware, case-insensitive equality for non-generic hashed collections such as
 * Hashtable. Equals defers to CaseInsensitiveComparer, and GetHashCode lowercases the object's
 * string form with the same culture, so keys that differ only in case hash alike.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Globalization;

namespace Gartelix.Server.Providers
{
    /// <summary>
    /// Equality goes through CaseInsensitiveComparer under the given culture, and hashing
    /// lowercases with that same culture.
    /// </summary>
    public class CultureComparer : IEqualityComparer
    {
        public CaseInsensitiveComparer myComparer;
        private TextInfo myTextInfo;
        /// <summary>
        /// With no culture given, both comparing and lowercasing use the invariant culture, so
        /// results do not follow the thread's current culture.
        /// </summary>
        public CultureComparer()
        {
            myComparer = CaseInsensitiveComparer.DefaultInvariant;
            myTextInfo = CultureInfo.InvariantCulture.TextInfo;
        }

        public CultureComparer(CultureInfo myCulture)
        {
            myComparer = new CaseInsensitiveComparer(myCulture);
            myTextInfo = myCulture.TextInfo;
        }

        public bool Equals(object x, object y)
        {
            if (myComparer.Compare(x, y) == 0)
                return true;
            return false;
        }
        public int GetHashCode(Object obj)
        {
            // For example, "ABC" and "abc" both lowercase to "abc" here and get the same hash. A
            // null obj throws when ToString is called.
            return myTextInfo.ToLower(obj.ToString()).GetHashCode();
        }

    }

}
