/*
 * Tracks which shares belong to one node position. The constructor fixes the position and starts
 * an empty list, which AddShareToList then grows.
 */
using System;
public class UsersShareNodeInformation
	{
		private int mNodePosition;
		private System.Collections.ArrayList mShareList ;

		public int NodePosition
		{
			get{return mNodePosition;}
		}

		public System.Collections.ArrayList  ShareList
		{
			get{return mShareList ;}
		}


		public UsersShareNodeInformation(int nodePosition)
		{
			mNodePosition = nodePosition;
			mShareList = new System.Collections.ArrayList ();
		}

		public bool ShareExists(string share)
		{
			bool retVal = false;
			// ArrayList.Contains matches with string Equals, so case must match.
			if(mShareList.Contains(share))
			{
				retVal = true;
			}
			return retVal;
		}

		public void AddShareToList(string share)
		{
			// Duplicates are appended without a check.
			mShareList.Add(share);
		}
	}
