/*
 * Holds gallery users in one private list and passes every list, collection and enumeration call
 * straight to it. The wrapper adds no checks, so order, duplicates and index errors follow the
 * inner List's behaviour. Callers can index, insert, remove and loop over users as with any list.
 */
using System;
using System.Collections.Generic;


using System.Windows.Forms;
using System.IO.Compression;

using System.Xml.Serialization;


namespace Gartelix.Client.Gallery
{
    #region UserCollection
    class UserCollection : IList<GalleryUserInfo>
    {
        /// <summary>
        /// The only storage; items stay in insertion order, and Add allows duplicates.
        /// </summary>
        private readonly List<GalleryUserInfo> _users = new List<GalleryUserInfo>();

        #region IList<GalleryUserInfo> Members

        public int IndexOf(GalleryUserInfo item)
        {
            return _users.IndexOf(item);
        }

        public void Insert(int index, GalleryUserInfo item)
        {
            _users.Insert(index, item);
        }

        public void RemoveAt(int index)
        {
            _users.RemoveAt(index);
        }

        public GalleryUserInfo this[int index]
        {
            get
            {
                return _users[index];
            }
            set
            {
                // Replaces the item in place; an index outside 0 to Count-1 throws from the inner
                // list.
                _users[index] = value;
            }
        }

        #endregion

        #region ICollection<GalleryUserInfo> Members

        public void Add(GalleryUserInfo item)
        {
            _users.Add(item);
        }

        public void Clear()
        {
            _users.Clear();
        }

        public bool Contains(GalleryUserInfo item)
        {
            return _users.Contains(item);
        }

        public void CopyTo(GalleryUserInfo[] array, int arrayIndex)
        {
            _users.CopyTo(array, arrayIndex);
        }

        public int Count
        {
            get { return _users.Count; }
        }

        public bool IsReadOnly
        {
            // Always false, so callers may add, insert and remove freely.
            get { return false; }
        }

        public bool Remove(GalleryUserInfo item)
        {
            // Removes only the first equal item and returns false when none matches.
            return _users.Remove(item);
        }

        #endregion

        #region IEnumerable<GalleryUserInfo> Members

        public IEnumerator<GalleryUserInfo> GetEnumerator()
        {
            return _users.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        /// <summary>
        /// Delegates to the generic enumerator, so both walk the same list in the same order.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        #endregion
    }
    #endregion
}
