/*
 * Sorts ShareTitleCtrl objects by ShareName in descending order, because it compares y against x.
 */
using System;
using System.Collections;

namespace Gartelix.Client.Gallery
{
	/// <summary>
	/// Summary description for ShareTitleCrtlComparer.
	/// </summary>
	public class ShareTitleCtrlComparer : IComparer
	{
		public int Compare(object x, object y)
		{
			return ((ShareTitleCtrl)y).ShareName.CompareTo(((ShareTitleCtrl)x).ShareName);
		}
	}
}
