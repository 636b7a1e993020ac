using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Windows.Forms;

namespace Gartelix.Client.Gallery
{
    /// <summary>
    /// Typed wrapper over CollectionBase. Nulls and duplicates are accepted; only the indexer
    /// getter casts, so it fails on entries of another type.
    /// </summary>
    public class LabelTextExCollection : System.Collections.CollectionBase 
    {
        /// <summary>
        /// Adds an LableTextEx to the LabelTextExCollection.
        /// </summary>
        /// <param name="labelText">A LableTextEx to be added to the LabelTextExCollection</param>
        /// <returns>The index of the LableTextEx that was just added to the LabelTextExCollection</returns>
        public int Add(LableTextEx labelText)
        {
            return InnerList.Add(labelText);
        }

        /// <summary>
        /// Removes a LableTextEx from the LabelTextExCollection
        /// </summary>
        /// <param name="labelText">The LableTextEx to be removed from the LabelTextExCollection</param>
        public void Remove(LableTextEx labelText)
        {
            InnerList.Remove(labelText);
        }

        /// <summary>
        /// Determine whether or not a LabelTextEx exists in the LabelText Collection
        /// </summary>
        /// <param name="labelText">The LabelTextEx whose existence is to be tested</param>
        /// <returns>True if the LabelTextEx exists in the LabelTextExCollection.  False otherwise.</returns>
        public bool Contains(LableTextEx labelText)
        {
            return InnerList.Contains(labelText);
        }

        /// <summary>
        /// Accesses the LableTextEx at the specified index
        /// </summary>
        public LableTextEx this[int index]
        {
            get
            {
                return (LableTextEx)InnerList[index];
            }
            set
            {
                InnerList[index] = value;
            }
        }

        /// <summary>
        /// Goes straight to InnerList, so OnInsert and the other CollectionBase hooks do not run
        /// for these items.
        /// </summary>
        public void AddRange(LableTextEx[] labelTextList)
        {
            this.InnerList.AddRange(labelTextList);
        }

        /// <summary>
        /// Returns a new array in list order; changing the array does not change the collection,
        /// but the items themselves are shared.
        /// </summary>
        public LableTextEx[] GetValues()
        {
            LableTextEx[] stringConditions = new LableTextEx[this.InnerList.Count];
            this.InnerList.CopyTo(0, stringConditions, 0, this.InnerList.Count);

            return stringConditions;
        }

        /// <summary>
        /// Add and AddRange write to InnerList, which skips this hook; only inserts made through
        /// the IList interface reach it.
        /// </summary>
        protected override void OnInsert(int index, object value)
        {
            base.OnInsert(index, value);
        }
    }
}
