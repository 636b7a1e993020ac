using System;
using System.Collections.Generic;

using Galvilix.Utility;

namespace Gartelix.Client.AutoShare
{
    /// <summary>
    /// The server's summary of one share (public, permissions, counts, picture date), as the share
    /// plan panels show it. A share id that is a feed address counts by its last part, the name.
    /// </summary>
    public sealed class ShareMan
    {
        public static readonly ShareMan SingleInstance = new ShareMan();

        private ShareMan()
        {
        }

        public ShareSummary GetShareStatus(string shareId, string shareOwner)
        {
            return GetShareStatus(shareId, shareOwner, null);
        }

        /// <summary>
        /// The server's summary of the share; when the server cannot be asked or does not know the
        /// share, the summary known before (or an empty one of that name and owner).
        /// </summary>
        public ShareSummary GetShareStatus(string shareId, string shareOwner, ShareSummary previous)
        {
            string shareName = shareId ?? string.Empty;
            int slash = shareName.TrimEnd('/').LastIndexOf('/');
            if (slash >= 0)
            {
                shareName = shareName.TrimEnd('/').Substring(slash + 1);
            }
            try
            {
                string response;
                using (WebClientManager client = new WebClientManager())
                {
                    response = client.DoGetShareSummary(shareOwner, shareName, (int)WebClientManager.SharingEnvironment.Auto);
                }
                if (!string.IsNullOrEmpty(response))
                {
                    ResponseParser parser = new ResponseParser(response);
                    List<ShareSummary> shares = parser.isValidStatus() ? parser.getShareInfo() : null;
                    if (shares != null && shares.Count > 0)
                    {
                        return shares[0];
                    }
                }
            }
            catch (Exception ex)
            {
                DBG.WARNING("ShareMan::GetShareStatus() - " + ex.Message);
            }
            return previous ?? new ShareSummary(shareName, shareOwner);
        }
    }
}
