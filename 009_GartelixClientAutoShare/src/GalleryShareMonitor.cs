/*
 * Keeps the auto-share monitor form's local gallery data in step with the sharing server. Three
 * helpers compare a cached recipient, user or share with a newer copy over a fixed set of fields.
 * The public operations call the server through a WebClientManager, read the JSON reply with
 * ResponseParser, and then update the gallery database, the gallery cache and the main window
 * (mGartelixMain, which is checked for null before each use). Reply codes "301" and "50" become
 * error dialogs, and exceptions are logged rather than rethrown. A list box subclass paints
 * selection fills and borders behind its stacked child panels.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Security.Permissions;
using System.Xml.Serialization;
using System.IO;

using Gartelix.Client.Gallery;
using Galvilix.Utility;
using Galvilix.DataClad;
using Galvilix.DataClad.UI;
using Galvilix.DataClad.DataAccess;


namespace Gartelix.Client.AutoShare
{
    public partial class AutoShareMonitorShell : Form
    {
        #region Local functions

        /// <summary>
        /// Returns true as soon as one of person_name, user_name, join_time, invite_time or
        /// has_joined differs. A change only in another field, such as email or shareId, counts as
        /// unmodified. Both arguments are dereferenced at once, so a null argument throws.
        /// </summary>
        private bool IsRecipientModified(ShareRecipient recipientExist, ShareRecipient newRecipient)
        {
            bool bModified = false;

            if (recipientExist.person_name != newRecipient.person_name)
            {
                bModified = true;
            }
            else if (recipientExist.user_name != newRecipient.user_name)
            {
                bModified = true;
            }
            else if (recipientExist.join_time != newRecipient.join_time)
            {
                bModified = true;
            }
            else if (recipientExist.invite_time != newRecipient.invite_time)
            {
                bModified = true;
            }
            else if (recipientExist.has_joined != newRecipient.has_joined)
            {
                bModified = true;
            }

            return bModified;
        }

        /// <summary>
        /// Compares only UserName, FirstName, LastName and PicUpdateDate, stopping at the first
        /// difference. Other members of GalleryUserInfo can change without this returning true. A
        /// null argument throws on the first member access.
        /// </summary>
        private bool IsUserModified(GalleryUserInfo guiExist, GalleryUserInfo newUser)
        {
            bool bModified = false;

            if (guiExist.UserName != newUser.UserName)
            {
                bModified = true;
            }
            else if (guiExist.FirstName != newUser.FirstName)
            {
                bModified = true;
            }
            else if (guiExist.LastName != newUser.LastName)
            {
                bModified = true;
            }
            else if (guiExist.PicUpdateDate != newUser.PicUpdateDate)
            {
                bModified = true;
            }

            return bModified;
        }

        /// <summary>
        /// Checks twenty-four summary fields in a chain that stops at the first difference, so
        /// field order affects only speed, not the result. share_name, share_guid and recipients
        /// are not among them, so a summary whose recipient list changed but whose counts did not
        /// reports unmodified.
        /// </summary>
        private bool IsShareModified(ShareSummary shareExist, ShareSummary newShare)
        {
            bool bModified = false;
            
            if (shareExist.viewer_count != newShare.viewer_count)
            {
                bModified = true;
            }
            else if (shareExist.image_count != newShare.image_count)
            {
                bModified = true;
            }
            else if (shareExist.image_size != newShare.image_size)
            {
                bModified = true;
            }
            else if (shareExist.auto_join != newShare.auto_join)
            {
                bModified = true;
            }
            else if (shareExist.can_upload != newShare.can_upload)
            {
                bModified = true;
            }
            else if (shareExist.creator_email != newShare.creator_email)
            {
                bModified = true;
            }
            else if (shareExist.gallery_url != newShare.gallery_url)
            {
                bModified = true;
            }
            else if (shareExist.has_joined != newShare.has_joined)
            {
                bModified = true;
            }
            else if (shareExist.icon_url != newShare.icon_url)
            {
                bModified = true;
            }
            else if (shareExist.is_public != newShare.is_public)
            {
                bModified = true;
            }
            else if (shareExist.news_topic != newShare.news_topic)
            {
                bModified = true;
            }
            else if (shareExist.news_url != newShare.news_url)
            {
                bModified = true;
            }
            else if (shareExist.pic_update_date != newShare.pic_update_date)
            {
                bModified = true;
            }
            else if (shareExist.pic_url != newShare.pic_url)
            {
                bModified = true;
            }
            else if (shareExist.preview_thumb_urls != newShare.preview_thumb_urls)
            {
                bModified = true;
            }
            else if (shareExist.rss_url != newShare.rss_url)
            {
                bModified = true;
            }
            else if (shareExist.share_perm != newShare.share_perm)
            {
                bModified = true;
            }
            else if (shareExist.subject != newShare.subject)
            {
                bModified = true;
            }
            else if (shareExist.subscriber_count != newShare.subscriber_count)
            {
                bModified = true;
            }
            else if (shareExist.timestamp != newShare.timestamp)
            {
                bModified = true;
            }
            else if (shareExist.total_count != newShare.total_count)
            {
                bModified = true;
            }
            else if (shareExist.total_size != newShare.total_size)
            {
                bModified = true;
            }
            else if (shareExist.video_count != newShare.video_count)
            {
                bModified = true;
            }
            else if (shareExist.video_size != newShare.video_size)
            {
                bModified = true;
            }

            return bModified;
        }

        #endregion //local functions

        #region Exposed functions

        /// <summary>
        /// Writes straight through to the gallery database. No server call is made and the gallery
        /// cache is not touched, so callers that also hold a cached copy must update it themselves.
        /// </summary>
        public void UpdateGalleryUserInfo(GalleryUserInfo ownerExist)
        {
            mGalleryDB.UpdateGalleryUserInfo(ownerExist);
        }
        
        private void mBackgroundServerSync_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            int newProgress = e.ProgressPercentage;
        }

        /// <summary>
        /// Error is checked first because a faulted worker may also report other states. Cancelled
        /// is consulted only when there is no error. All three outcomes, including failures, are
        /// logged at INFO level.
        /// </summary>
        private void mBackgroundServerSync_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                DBG.INFO(e.Error.ToString());
            }
            else if (e.Cancelled)
            {
                DBG.INFO("BackgroundServerSync - Cancelled");
            }
            else
            {
                DBG.INFO("BackgroundServerSync - Completed");
            }
        }

        /// <summary>
        /// Removes one file from the share. The server copy is deleted only for shares the current
        /// user owns. The local copies are always removed in a fixed order: the cache entry first,
        /// then the database row, then the entry in the share's manifest.db3 database.
        /// </summary>
        public void DeleteShareFile(GalleryFileInfo fileInfo)
        {
            try
            {
                if (mGartelixMain != null)
                    mGartelixMain.UpdateStatusMessage("Removing file " + fileInfo.FileName + " from " + fileInfo.ShareName, true);
                string jsonResponse = string.Empty;

                // The server call and the local removal share one using block, so the
                // WebClientManager is disposed only after the manifest has been updated.
                using (WebClientManager wcManager = new WebClientManager())
                {
                    // Members of the organization do not have the permission to edit others' files.
                    // So removal from server only done if user is the owner of the share.
                    if (fileInfo.UserId == 0) // Share in which the current user is the share owner
                    {
                        jsonResponse = wcManager.DoDeleteFile(fileInfo.ShareOwnerName, fileInfo.ShareName, fileInfo.FileLocalPath, fileInfo.FilePathcode, 3);
                    }

                    if (fileInfo != null)
                    {
                        // The local removal runs whether or not the server delete was attempted,
                        // so a member's view drops the file even though it stays on the server.
                        GalleryCacheManager.Instance.RemoveFile(fileInfo);
                        mGalleryDB.RemoveFile(fileInfo.FileId);
                        
                        Galvilix.DataClad.DataAccess.IManifest manifest = null;
                        // The sharing circle is looked up under the configured user name rather
                        // than fileInfo.ShareOwnerName. Without a circle or summary, the manifest
                        // keeps its entry.
                        Gartelix.Client.Gallery.GallerySharingCircle gSharingCircle = GalleryCacheManager.Instance.GetGallerySharingCircle(ConfigManager.Instance.UserName, fileInfo.ShareName);
                        if (gSharingCircle != null && gSharingCircle.ShareSummaryInfo != null)
                        {
                            string share_guid = gSharingCircle.ShareSummaryInfo.share_guid;
                            // String.Concat adds no separator, so InstanceDir must already end
                            // with one for the share_guid folder to sit inside it; "C:\\Inst\\"
                            // plus "abc" gives "C:\\Inst\\abc".
                            string shareCacheDir = String.Concat(ConfigManager.Instance.InstanceDir, share_guid);
                            string db_file = System.IO.Path.Combine(shareCacheDir, "manifest.db3");
                            manifest = SqlManifestFactory.Instance.GetManifest(db_file, "sqlite", false);
                            if (manifest!= null)
                                manifest.RemoveSelectedFile(fileInfo.FileLocalPath);
                        }
                    }
                }

                if (!string.IsNullOrEmpty(jsonResponse))
                {
                    ResponseParser parser = new ResponseParser(jsonResponse);
                    if (parser != null)
                        parser.isValidStatus();
                }
                // This message is sent whenever no exception was thrown, whatever the server
                // returned and whether or not a server delete was made.
                if (mGartelixMain != null)
                    mGartelixMain.UpdateStatusMessage("File removed successfully", false);
            }
            catch (Exception ex)
            {
                // A failure at any step is only logged, so steps already done, such as the cache
                // removal, stay done and nothing is rolled back.
                DBG.ERROR(ex.ToString());
            }
        }

        /// <summary>
        /// all_emails is the full address list sent to the server for the existing share.
        /// new_emails names the addresses whose server records are then fetched and stored locally.
        /// When the share id is not found (-1), nothing is sent, stored or shown.
        /// </summary>
        public void AddNewRecipients(string userName,string shareName,string subject,string message,string new_emails,string all_emails)
        {
            try
            {
                if (mGartelixMain != null)
                    mGartelixMain.UpdateStatusMessage("Adding new recipient(s) for " + shareName, true);
                string jsonResponse = string.Empty;
                // The share id comes from the cache keyed by share name and user name. It is
                // stamped on every stored recipient and later converted to int for the main
                // window.
                long shareId = GalleryCacheManager.Instance.GetSharingCircleId(shareName, userName);
                if (shareId != -1)
                {
                    List<ShareRecipient> recipients = new List<ShareRecipient>();
                    using (WebClientManager wcManager = new WebClientManager())
                    {
                        // set the timeout value to 60 seconds for this action
                        wcManager.IsTimoutIncreased = true;
                        // 60 * 1000 gives 60000 ms, one minute, because the server has to process
                        // the whole recipient list.
                        wcManager.SetInitialTimeout(60 * 1000);
                        jsonResponse = wcManager.DoCreateShare(string.Empty, shareName, string.Empty, all_emails, subject, message);
                    }

                    // isSuccess chooses between the two storage paths below. It is cleared when
                    // the create reply is empty, reports code "301" or "50", or when the follow-up
                    // summary reply is empty.
                    bool isSuccess = true;
                    if (!string.IsNullOrEmpty(jsonResponse))
                    {
                        ResponseParser shareParser = new ResponseParser(jsonResponse);
                        if (shareParser != null && shareParser.isValidStatus())
                        {
                            //Add recipients to DB with the new share
                            if (!string.IsNullOrEmpty(new_emails))
                            {
                                string jsonStr = string.Empty;
                                using (WebClientManager wcManager = new WebClientManager())
                                {
                                    wcManager.IsTimoutIncreased = true;
                                    // The summary fetch gets 30000 ms, half the time allowed for
                                    // the create call above.
                                    wcManager.SetInitialTimeout(30000);
                                    jsonStr = wcManager.DoGetShareSummary(userName, shareName, 3);
                                }
                                if (!string.IsNullOrEmpty(jsonStr))
                                {
                                    ResponseParser parser = new ResponseParser(jsonStr);
                                    if (parser != null && parser.isValidStatus())
                                    {
                                        List<ShareSummary> shareinfo = parser.getShareInfo();
                                        if (shareinfo != null && shareinfo.Count > 0)
                                        {
                                            // The addresses are split on ',' only; each entry is
                                            // trimmed of surrounding spaces before it is matched
                                            // against the server emails.
                                            string[] new_email_ids = new_emails.Split(',');
                                            // Only the first summary in the reply is used; its
                                            // recipients are the server's current records for the
                                            // share.
                                            List<ShareRecipient> newList = shareinfo[0].recipients;
                                            foreach (string email in new_email_ids)
                                            {
                                                // Find returns null when the server's recipient list
                                                // lacks this address; such an address is skipped.
                                                ShareRecipient recipient = newList.Find(recip => recip.email == email.Trim());
                                                if (recipient == null)
                                                    continue;
                                                // The server record carries no local share link, so
                                                // the share id, name and owner are filled in before
                                                // storing. rId receives the key returned by the
                                                // database insert.
                                                recipient.shareId = shareId;
                                                recipient.share_name = shareinfo[0].share_name;
                                                recipient.share_owner = userName;
                                                recipient.rId = mGalleryDB.AddShareRecipientInfo(recipient);
                                                if (recipient.shareId == -1)
                                                {
                                                    DBG.INFO("////////////////////////  CAUTION!!!  ///////////////////////");
                                                    DBG.INFO("//AddNewRecipients - AddShareRecipientInfo - Share Id is -1//");
                                                    DBG.INFO("/////////////////////////////////////////////////////////////");
                                                }
                                                // recipients collects the rows just stored so that
                                                // the main window can be refreshed with them in a
                                                // single call below.
                                                recipients.Add(recipient);
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // An empty summary reply switches to the fallback path, which
                                    // stores placeholder rows built from the raw addresses.
                                    isSuccess = false;
                                }
                            }
                        }
                        else if (shareParser != null && shareParser.getCode() == "301")
                        {
                            // Code "301" and code "50" each raise a modal error dialog with the
                            // server's message text, and both send the method to the fallback
                            // path.
                            MessageBoxEx.ShowDialog(mGartelixMain, string.Empty, "Share Not Found!", shareParser.getMessage(),
                            MessageBoxDefaultButton.Button1, MessageBoxButtons.OK, MessageBoxIcon.Error, new Size(350, 200));
                            isSuccess = false;
                        }
                        else if (shareParser != null && shareParser.getCode() == "50")
                        {
                            MessageBoxEx.ShowDialog(mGartelixMain, string.Empty, "Share Permission Denied!", shareParser.getMessage(),
                            MessageBoxDefaultButton.Button1, MessageBoxButtons.OK, MessageBoxIcon.Error, new Size(350, 200));
                            isSuccess = false;
                        }
                    }
                    else
                    {
                        MessageBoxEx.ShowDialog(mGartelixMain, string.Empty, "Add Recipient(s) Failed! Please try later.", "Empty server response!",
                        MessageBoxDefaultButton.Button1, MessageBoxButtons.OK, MessageBoxIcon.Error, new Size(350, 200));
                        isSuccess = false;
                    }

                    // Stores every new address even though the server step failed, so the local
                    // list still shows who was invited.
                    if (!isSuccess)
                    {
                        //Failed - So show new emails with email as username
                        ulong timestamp = Convert.ToUInt64((DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalMilliseconds) / 1000;
                        string[] new_email_ids = new_emails.Split(',');
                        foreach (string email in new_email_ids)
                        {
                            ShareRecipient recipient = new ShareRecipient();
                            recipient.email = email;
                            recipient.user_name = email.Contains("@") ? email.Remove(email.IndexOf('@')) : email;
                            recipient.invite_time = (long)timestamp;
                            recipient.shareId = shareId;
                            recipient.share_name = shareName;
                            recipient.share_owner = userName;
                            recipient.rId = mGalleryDB.AddShareRecipientInfo(recipient);
                            if (recipient.shareId == -1)
                            {
                                DBG.INFO("////////////////////////  CAUTION!!!  ///////////////////////");
                                DBG.INFO("//AddNewRecipients - AddShareRecipientInfo - Share Id is -1//");
                                DBG.INFO("/////////////////////////////////////////////////////////////");
                            }
                            recipients.Add(recipient);
                        }
                    }

                    // Only successful runs push the stored recipients to the main window; fallback
                    // rows reach the database but not the open view.
                    if (recipients.Count > 0)
                    {
                        if (isSuccess && mGartelixMain != null)
                            mGartelixMain.UpdateShareRecipients(Convert.ToInt32(shareId), userName, shareName, recipients);
                    }

                    if (mGartelixMain != null)
                    {
                        if (isSuccess)
                            mGartelixMain.UpdateStatusMessage("Recipient(s) added successfully", false);
                    }
                }
            }
            catch (Exception ex)
            {
                // Unlike the other handlers, this logs only the share name and the exception
                // message, not the stack trace.
                DBG.ERROR("### AutoShareMonitorShell::AddNewRecipients() - Error in adding new recipients to share " + shareName);
                DBG.ERROR("Error: " + ex.Message);
            }
        }

        /// <summary>
        /// Returns whatever the gallery database gives for this summary; the list allocated first
        /// is replaced and never used.
        /// </summary>
        public List<ShareRecipient> GetShareRecipientList(ShareSummary summary)
        {
            List<ShareRecipient> recipients = new List<ShareRecipient>();
            recipients = mGalleryDB.GetShareRecipientList(summary);
            return recipients;
        }

        /// <summary>
        /// Removes a single recipient, found by email, from one share. The local data changes only
        /// after the server reports a valid status. The removal then goes to the database, the
        /// cache and the main window in that order, so a failed or empty reply leaves all three
        /// unchanged.
        /// </summary>
        public void RemoveRecipients(string userName,string shareName,ShareRecipient recipient)
        {
            try
            {
                if (mGartelixMain != null)
                    mGartelixMain.UpdateStatusMessage("Removing recipient(s) for " + shareName, true);
                string jsonResponse = string.Empty;
                long shareId = GalleryCacheManager.Instance.GetSharingCircleId(shareName, userName);
                if (shareId != -1)
                {
                    using (WebClientManager wcManager = new WebClientManager())
                    {
                        // set the timeout value to 60 seconds for this action
                        wcManager.IsTimoutIncreased = true;
                        // One minute, the same allowance used when adding recipients.
                        wcManager.SetInitialTimeout(60 * 1000);
                        jsonResponse = wcManager.DoDeclineInvitation(userName, shareName, recipient.email);
                    }
                    if (!string.IsNullOrEmpty(jsonResponse))
                    {
                        ResponseParser parser = new ResponseParser(jsonResponse);
                        if (parser != null && parser.isValidStatus())
                        {
                            mGalleryDB.RemoveRecipientInfo(Convert.ToInt32(shareId), userName, shareName, recipient);
                            GalleryCacheManager.Instance.RemoveRecipientInfo(Convert.ToInt32(shareId), userName, shareName, recipient);
                            if (mGartelixMain != null)
                                mGartelixMain.RemoveRecipientInfo(Convert.ToInt32(shareId), userName, shareName, recipient);
                            if (mGartelixMain != null)
                                mGartelixMain.UpdateStatusMessage("Recipient(s) removed successfully", false);
                        }
                        else if (parser != null && parser.getCode() == "301")
                        {
                            // For "301" and "50" the dialog is the only feedback. The "Removing"
                            // status message set at the start is not replaced on these paths.
                            MessageBoxEx.ShowDialog(mGartelixMain, string.Empty, "Share Not Found!", parser.getMessage(),
                            MessageBoxDefaultButton.Button1, MessageBoxButtons.OK, MessageBoxIcon.Error, new Size(350, 200));
                        }
                        else if (parser != null && parser.getCode() == "50")
                        {
                            MessageBoxEx.ShowDialog(mGartelixMain, string.Empty, "Share Permission Denied!", parser.getMessage(),
                            MessageBoxDefaultButton.Button1, MessageBoxButtons.OK, MessageBoxIcon.Error, new Size(350, 200));
                        }
                    }
                    else
                    {
                        MessageBoxEx.ShowDialog(mGartelixMain, string.Empty, "Remove Recipient Failed! Please try later.", "Empty server response!",
                        MessageBoxDefaultButton.Button1, MessageBoxButtons.OK, MessageBoxIcon.Error, new Size(350, 200));
                    }
                }
            }
            catch (Exception ex)
            {
                DBG.ERROR(ex.ToString());
            }
        }

        /// <summary>
        /// bSuccess is cleared before the try block, so every failure path, including exceptions,
        /// reports false. It becomes true only after both the database and the cache hold the new
        /// permission. The main window is not updated here, and no status message is shown.
        /// </summary>
        public void UpdateSharePermission(string userName,string shareName, ShareType shareType, SharePermission sharePerm,out bool bSuccess)
        {
            bSuccess = false;
            try
            {
                string jsonResponse = string.Empty;
                // A share missing from the cache returns early with bSuccess still false and no
                // dialog shown.
                long shareId = GalleryCacheManager.Instance.GetSharingCircleId(shareName, userName);
                if (shareId != -1)
                {
                    using (WebClientManager wcManager = new WebClientManager())
                    {
                        // set the timeout value to 60 seconds for this action
                        wcManager.IsTimoutIncreased = true;
                        wcManager.SetInitialTimeout(60 * 1000);
                        // The permission is sent as "3" for Member and "1" otherwise. The share
                        // type is sent as "1" for a public share and "0" otherwise, as the create path has it.
                        jsonResponse = wcManager.DoCreateShare(string.Empty, shareName, string.Empty, string.Empty, string.Empty,
                                                                        string.Empty, (sharePerm == SharePermission.Member) ? "3" : "1", (shareType == ShareType.PublicShare) ? "1" : "0");
                    }

                    if (!string.IsNullOrEmpty(jsonResponse))
                    {
                        ResponseParser parser = new ResponseParser(jsonResponse);
                        if (parser != null && parser.isValidStatus())
                        {
                            // The database is updated before the cache. An exception thrown
                            // between the two leaves them out of step, and bSuccess stays false.
                            mGalleryDB.UpdateSharePermission(shareId,shareName,userName, shareType, sharePerm);
                            GalleryCacheManager.Instance.UpdateSharePermission(shareId, shareName, userName, shareType, sharePerm);
                            bSuccess = true;
                        }
                        else if (parser != null && parser.getCode() == "301")
                        {
                            MessageBoxEx.ShowDialog(mGartelixMain, string.Empty, "Share Not Found!", parser.getMessage(),
                            MessageBoxDefaultButton.Button1, MessageBoxButtons.OK, MessageBoxIcon.Error, new Size(350, 200));
                        }
                        else if (parser != null && parser.getCode() == "50")
                        {
                            MessageBoxEx.ShowDialog(mGartelixMain, string.Empty, "Share Permission Denied!", parser.getMessage(),
                            MessageBoxDefaultButton.Button1, MessageBoxButtons.OK, MessageBoxIcon.Error, new Size(350, 200));
                        }
                    }
                    else
                    {
                        // An empty reply gets its own dialog because ResponseParser cannot report
                        // a code for it.
                        MessageBoxEx.ShowDialog(mGartelixMain, string.Empty, "Update Permission Failed! Please try later.", "Empty server response!",
                        MessageBoxDefaultButton.Button1, MessageBoxButtons.OK, MessageBoxIcon.Error, new Size(350, 200));
                    }
                }
            }
            catch (Exception ex)
            {
                DBG.ERROR(ex.ToString());
            }
        }
     
        #endregion Exposed functions

        /// <summary>
        /// Takes one untyped state argument, the shape used by thread-pool and Invoke-style
        /// callbacks.
        /// </summary>
        private delegate void DownloadUserAvatarImageDelegate(object state);

        /// <summary>
        /// NotRunning is fixed at 0; the members after it take 1 through 5 in declaration order
        /// (Idle is 1, Running is 5), so reordering them changes their stored values.
        /// </summary>
        private enum IconAnimationState
        {
            NotRunning = 0, //No animation needed.
            Idle,
            Pending,
            Error,
            Warning,
            Running
        }
    }

    /// <summary>
    /// Stacks child panels with a gap of Border pixels around each one, and fills the selected
    /// panel's slot with the selection brush.
    /// </summary>
    public class JobPanelListBox : PanelListBox
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="JobPanelListBox" /> class.
        /// </summary>
        public JobPanelListBox()
        {
            // A two-pixel gap, which the painting code below reads to space and size each fill and
            // outline.
            Border = 2;
        }

        /// <summary>
        /// Paints the background, filling the selected panel and drawing borders around the others.
        /// </summary>
        /// <param name="pevent">A <see cref="PaintEventArgs" /> that contains the event data.</param>
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            // The offset assumes children are laid out top to bottom in Controls order, each
            // taking its height plus Border on both sides. With heights 40 and 50 and Border 2,
            // the slots start at 0 and 44, and a third would start at 98.
            int verticalPixelOffset = 0;
            // The base background is painted first so that the fills and outlines drawn after it
            // stay visible.
            base.OnPaintBackground(pevent);
            foreach (Control childControl in (Controls))
            {
                // The range check covers an index of -1 (nothing selected) and an index left out
                // of range after panels are removed.
                if (mSelectedPanelIndex >= 0 && mSelectedPanelIndex < Controls.Count && childControl == Controls[mSelectedPanelIndex])
                {
                    // AutoScrollPosition.Y is zero or negative, so the fill moves up with the
                    // content as the list scrolls. The fill spans the child plus its border on
                    // every side.
                    pevent.Graphics.FillRectangle(mSelectedBrush, 0, verticalPixelOffset + AutoScrollPosition.Y, childControl.Width + Border * 2, childControl.Height + Border * 2);
                }
                else if (mDrawBorder)
                {
                    // Drawn one pixel outside the child on every side; with Border 2 the outline
                    // starts at x = 1 and at one pixel above the child's top.
                    pevent.Graphics.DrawRectangle(mBlackPen, Border - 1, verticalPixelOffset + AutoScrollPosition.Y + Border - 1, childControl.Width + 1, childControl.Height + 1);
                }
                // The offset advances for every child, selected or not, so later slots stay
                // aligned even when no border is drawn.
                verticalPixelOffset += childControl.Height + Border * 2;
            }
        }
    }
}
