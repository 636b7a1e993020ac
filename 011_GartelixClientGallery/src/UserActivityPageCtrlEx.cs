using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Galvilix.Utility;

namespace Gartelix.Client.Gallery
{
    /// <summary>The news of one person across their circles: a row (UserActivityItemCtrl) for each feed item.</summary>
    public class UserActivityPageCtrlEx : ShareActivityPageCtrlEx
    {
        public void UpdateUserFeeds(string userName, List<ShareFeed> feeds)
        {
            ShowFeeds(userName, feeds, delegate(ShareFeed feed) { return new UserActivityItemCtrl(feed); });
        }
    }
}
