/*
 * Covers share membership and share creation calls to the web service, installing a screen saver,
 * and background polling of share and account news. Two polling threads started together read RSS
 * feeds. Each item carries JSON inside a gartelix:cdata element, which is parsed and passed to the
 * same handlers the XMPP client raises, so pushed and polled news are stored and processed alike.
 * Per-feed and per-event timestamps in mLastProcessedAccountActivities mark how far processing has
 * got, and they are written through mGalleryDB. The XMPP client and the auto-join poller each run
 * on a thread that is created here.
 */
#region Using Directives

using System;
using System.IO;
using System.Web;
using System.Xml;
using System.Threading;
using System.Collections;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Collections.Generic;

using DevComponents.DotNetBar;

using Galvilix.DataClad;
using Galvilix.DataClad.Utility;
using Galvilix.DataClad.DataAccess;

using Galvilix.BMU;
using Galvilix.BMU.Configuration;

using Gartelix.Client.Gallery;

using Galvilix.Utility;
using Galvilix.Interop;

#endregion

namespace Gartelix.Client.AutoShare
{
    public partial class AutoShareMonitorShell : System.Windows.Forms.Form
    {
        #region - Share Management -
              
        /// <summary>
        /// Returns true only when the server response parses with a valid status; any other
        /// response, including an empty string, gives false. Exceptions from DoRemoveMember are not
        /// caught here and reach the caller.
        /// </summary>
        private bool RemoveMember(string shareName, string removeMemberEmailList, int notify)
        {
            bool bRet = false;
            
            string removeMemberResponse = string.Empty;

            DBG.INFO(string.Format("Call RemoverMember : {0} {1} {2} ", shareName, removeMemberEmailList, notify));
            // The using block disposes the client before parsing, so the response string is the
            // only thing carried out of it.
            using (WebClientManager webClient = new WebClientManager())
            {
                removeMemberResponse = webClient.DoRemoveMember(shareName, removeMemberEmailList, notify, 3);
            }

            ResponseParser response2 = new ResponseParser(removeMemberResponse);

            if (response2 != null && response2.isValidStatus())
            {
                bRet = true;
            }
            else
            {
                bRet = false;
            }

            return bRet;
        }

        /// <summary>
        /// Creates a share on the server under the configured client email. Success is a valid
        /// status, or an invalid status whose code is "302". Exceptions from the call propagate to
        /// the caller after the finally block has disposed the client.
        /// </summary>
        private bool UpdateServer(string shareName, string shareDescription, string emailList, string subject, string message, string plan_guid, string plan_rules, string plan_def, bool sendMeCopy, bool isPublicShare, string enableCommunityAccess)
        {
            bool bRet = false;

            DBG.INFO(string.Format("Call CreateShare : {0} {1} {2} {3} {4} {5} {6}", ConfigManager.Instance.UserName, ConfigManager.Instance.ConsumerKey, shareName, emailList, subject, message, sendMeCopy));

            string createShareResponse = string.Empty;

            WebClientManager webClient = new WebClientManager();

            try
            {
                // The timeout is raised before the call, and the initial timeout is set to 1000 *
                // 60, so this request can wait longer than the client's default.
                webClient.IsTimoutIncreased = true;
                webClient.SetInitialTimeout(1000 * 60);

                // Convert.ToInt16 turns the flags into 1 or 0. isPublicShare is sent as the string
                // "1" or "0", while sendMeCopy is sent as the short itself.
                createShareResponse = webClient.DoCreateShare(ConfigManager.Instance.ClientEmail, shareName, shareDescription, emailList, subject, message, enableCommunityAccess, Convert.ToInt16(isPublicShare).ToString(), Convert.ToInt16(sendMeCopy), plan_guid, plan_rules, plan_def, false, false, 3);
            }
            finally
            {
                // Dispose sits in finally so the client is released even when DoCreateShare
                // throws.
                if (webClient != null)
                {
                    webClient.Dispose();
                }
            }            

            ResponseParser response2 = new ResponseParser(createShareResponse);

            if (response2 != null)
            {
                if (response2.isValidStatus())
                {
                    bRet = true;
                }
                else if (!response2.isValidStatus() && response2.getCode() == "302")
                {
                    bRet = true;
                }            
            }

            return bRet;
        }

        #endregion

        #region - Start Screen Saver -

        /// <summary>
        /// Opens a screen saver file with the shell "Install" verb. The file chosen depends on the
        /// OS type. Any failure, such as a missing file, is logged and not rethrown.
        /// </summary>
        public void LaunchScreenSaver()
        {
            try
            {
              	// execute gartelix screensaver with install option
                OSVersion.OSType os = OSVersion.GetOSVersion();
                // Only the exact WINDOWS7 value takes this branch; every other OS type falls
                // through to the system screen saver below.
                if (os == OSVersion.OSType.WINDOWS7)
                {
                	string scrPath = System.IO.Path.Combine(ConfigManager.Instance.InstallDir, "Gartelix Screen Saver.scr");
                    // When the product screen saver is missing from the install directory, nothing
                    // is launched and nothing is logged.
                    if (System.IO.File.Exists(scrPath))
                    {
	                    ProcessStartInfo startinfo = new ProcessStartInfo(scrPath); 
		                startinfo.Verb = "Install"; 
		                Process.Start(startinfo);		                     	
		            }    
                }
                else
                {              	
                	// This path is not checked for existence. A missing file makes Process.Start
                	// throw, and the catch below logs it.
                	string scrPath = System.IO.Path.Combine(SpecialPaths.GetSpecialPath("[System]"), "ssmypics.scr");
	                ProcessStartInfo startinfo = new ProcessStartInfo(scrPath); 
	                startinfo.Verb = "Install"; 
	                Process.Start(startinfo); 	            
                }
            }
            catch (Exception ex)
            {
                DBG.ERROR("LaunchScreenSaver: " + ex.Message);
            }
        }

        #endregion

        #region - Auto-Join-Share-Thread-Methods -

        /// <summary>
        /// The thread is only created and named here. AutoJoinShareThread does not run until Start
        /// is called on mAutoJoinShareThread.
        /// </summary>
        public void InitializeAutoJoinShareThread()
        {
            mAutoJoinShareThread = new Thread(new ThreadStart(this.AutoJoinShareThread));
            mAutoJoinShareThread.Name = "AutoJoinShareThread";
        }

        // auto join from the server
        public void AutoJoinShareThread()
        {
            // Waits ten seconds before the first server poll. After that, one pass runs every ten
            // minutes until the form is disposed.
            Thread.Sleep(10 * 1000);
            try
            {
                do
                {
                    if (this.IsDisposed)
                    {
                        break;
                    }

                    // Errors inside one pass are logged and the loop goes on, so a failed request
                    // only skips that pass.
                    try
                    {
                    string summarizeShareResponse = string.Empty;
                    using (WebClientManager webClient = new WebClientManager())
                    {
                        webClient.IsTimoutIncreased = true;
                        // Asks the server for the share summary of the configured client email.
                        // Each entry is checked below against the locally enumerated jobs.
                        summarizeShareResponse = webClient.DoSummarizeShares(ConfigManager.Instance.ClientEmail, false, 3);
                    }                                      

                    ResponseParser response2 = new ResponseParser(summarizeShareResponse);
                    if (response2 != null && response2.isValidStatus())
                    {
                        List<ShareSummary> shareListKeyValues = new List<ShareSummary>();

                        response2.getShareList();

                        shareListKeyValues = response2.getShareSummary();
                        if (shareListKeyValues != null && shareListKeyValues.Count > 0)
                        {
                            foreach (ShareSummary shareItem in shareListKeyValues)
                            {
                                // Shares flagged auto_join "1" are subscribed with their share and
                                // owner names. Other shares are subscribed only when their name
                                // contains "Made Up Memories", and they get empty names.
                                if (shareItem.auto_join == "1")
                                {
                                    // Jobs are enumerated again for each matching share. A
                                    // subscription added earlier in this pass is therefore seen
                                    // when a later entry has the same name.
                                    JobInfo[] jobs = AutoShareShell.Instance.Facade.EnumJobs(ProviderType.all);

                                    // check subscribed share list if already exists
                                    bool memberFound = false;
                                    foreach (JobInfo job in jobs)
                                    {                                        
                                        // The existing-subscription test is an exact,
                                        // case-sensitive match of job name against share name.
                                        if (job.Name == shareItem.share_name)
                                        {
                                            memberFound = true;
                                            break;
                                        }
                                    }

                                    if (!memberFound)
                                    {
                                        string urlDec = HttpUtility.UrlDecode(shareItem.rss_url);
                                        // The decoded URL is cut so that it starts just after the
                                        // slash that begins "/rss/". Example: "a/rss/b" gives
                                        // IndexOf 1, and Substring(2) yields "rss/b". Without
                                        // "/rss/", IndexOf is -1 and the whole decoded URL is
                                        // passed.
                                        AutoSubscribePlan(urlDec.Substring(urlDec.IndexOf("/rss/") + 1), shareItem.share_name, shareItem.user_name, false);
                                    }
                                }                                
                                else if (shareItem.share_name.Contains("Made Up Memories"))
                                {
                                    JobInfo[] jobs = AutoShareShell.Instance.Facade.EnumJobs(ProviderType.all);

                                    // check subscribed share list if already exists
                                    bool memberFound = false;
                                    foreach (JobInfo job in jobs)
                                    {
                                        if (job.Name == shareItem.share_name)
                                        {
                                            memberFound = true;
                                            break;
                                        }
                                    }

                                    if (!memberFound)
                                    {
                                        string urlDec = HttpUtility.UrlDecode(shareItem.rss_url);
                                        AutoSubscribePlan(urlDec.Substring(urlDec.IndexOf("/rss/") + 1), string.Empty, string.Empty, false);
                                    }
                                }                                
                            }                            
                        }                        
                    }

                    }
                    catch (Exception ex)
                    {
                        DBG.ERROR(ex.ToString());
                    }

                    // The sleep is outside the inner try, so an interrupt during the wait reaches
                    // the outer handlers and ends the thread.
                    Thread.Sleep(10 * 60 * 1000);
                }
                while (!this.IsDisposed);
            }
            catch (ThreadAbortException)
            {
                // The runtime re-raises ThreadAbortException at the end of the inner catch, so an
                // abort lands here. ResetAbort cancels it, and the thread then returns normally.
                DBG.INFO("AutoShareMonitorShell::JoinShareThread() - JoinShareThread being aborted");
                Thread.ResetAbort();
            }
            catch (ThreadInterruptedException)
            {
            }
        }

        #endregion

        #region - Share-Feed-Rss-Thread-Methods -

        /// <summary>
        /// Loads the cached news lists and timestamps before either worker starts, because both
        /// threads read mLastProcessedAccountActivities and the cached lists from their first pass.
        /// </summary>
        public void InitializeShareFeedRssThreads()
        {
            LoadShareFeedFromDB();
            // Cached share feeds are pushed to the main window only when there is at least one.
            if (mXmppShareFeedList.Count > 0)
            {
                UpdateShareFeedsToMainWindow();
            }

            // initialize the worker threads.

            mShareFeedRssThread = new Thread(new ThreadStart(this.ShareFeedRssThread));
            mShareFeedRssThread.Name = "ShareFeedRssThread";
            mShareFeedRssThread.Start();

            mShareStatusRssThread = new Thread(new ThreadStart(this.ShareStatusRssThread));
            mShareStatusRssThread.Name = "ShareStatusRssThread";
            mShareStatusRssThread.Start();
            
        }

        /// <summary>
        /// Replaces all four cached collections with what the gallery database returns. Any entries
        /// held in memory before are dropped.
        /// </summary>
        private void LoadShareFeedFromDB()
        {
            mXmppShareFeedList = mGalleryDB.GetShareFeedList();

            mXmppShareUserNewsList = mGalleryDB.GetShareUserNewsList();
            mXmppShareAccountNewsList = mGalleryDB.GetShareAccountNewsList();
            mLastProcessedAccountActivities = mGalleryDB.GetLastProcessedAccountActivities();
        }

        /// <summary>
        /// Polls the share status feed for the current user. It adds news newer than the stored
        /// ShareNewsRssPollingTimeStamp to the share list, then stores the new mark.
        /// </summary>
        public void ShareStatusRssThread()
        {
            // One second of delay, then the first poll. Later passes wait for the configured
            // polling interval.
            Thread.Sleep(1 * 1000);

            try
            {
                do
                {
                    try
                    {
                        // A pass is skipped while the main window reference is null or the feed
                        // URL or user name is empty. The thread still sleeps and tries again.
                        if (!this.IsDisposed && mGartelixMain != null &&
                            !string.IsNullOrEmpty(ConfigManager.Instance.User_ShareFeed_Rss_Url) &&
                            !string.IsNullOrEmpty(ConfigManager.Instance.UserName))
                        {
                            // The URL is the base URL, a slash and the user name, and it is passed
                            // through HttpConnect.UrlEncoding before fetching.
                            string newsFeedUrl = string.Format("{0}/{1}", ConfigManager.Instance.User_ShareFeed_Rss_Url, ConfigManager.Instance.UserName);
                            RssFeed feed = RssReader.GetFeed(HttpConnect.UrlEncoding(newsFeedUrl));

                            // The feed is expected to list the newest item first. The first parsed
                            // item's timestamp becomes the starting mark, and the loop stops at
                            // the first item that is no newer than the stored mark.
                            if (feed.Items.Count > 0)
                            {
                                // Zero means no mark has been taken yet in this pass. The first
                                // parsed item sets it.
                                long pollingTimeStamp = 0;

                                foreach (RssItem item in feed.Items)
                                {
                                    Application.DoEvents();
                                    if (this.IsDisposed)
                                    {
                                        break;
                                    }

                                    XmlDocument xmlDoc = new XmlDocument();
                                    xmlDoc.LoadXml(item.Xml);

                                    // If an item has no gartelix:cdata element, indexing [0]
                                    // throws. The catch below logs it, and the rest of this pass
                                    // is skipped.
                                    string json = xmlDoc.GetElementsByTagName("gartelix:cdata")[0].FirstChild.InnerText;
                                    if (!string.IsNullOrEmpty(json))
                                    {
                                        ShareFeedParser parser = new ShareFeedParser(json);
                                        ShareFeed shareFeed = parser.ParseSingleShareFeed();

                                        if (pollingTimeStamp == 0)
                                        {
                                            pollingTimeStamp = shareFeed.TimeStamp;
                                        }

                                        // Example: stored mark 100 and items 130, 120, 100. The
                                        // pass starts with mark 130, adds 130 and 120, breaks at
                                        // 100, and then saves 130.
                                        if (shareFeed.TimeStamp <= mLastProcessedAccountActivities.ShareNewsRssPollingTimeStamp)
                                        {
                                            break;
                                        }

                                        // Items without news text, or whose share name contains
                                        // "Made Up Memories", are not added. They still sit under
                                        // the mark taken from the first item, so later passes do
                                        // not revisit them.
                                        if (shareFeed.NewsText != null && !shareFeed.ShareName.Contains("Made Up Memories"))
                                        {
                                            AddToShareList(shareFeed);
                                            pollingTimeStamp = Math.Max(pollingTimeStamp, shareFeed.TimeStamp);
                                        }
                                    }
                                }

                                // The database is written only when the mark moved forward. If the
                                // newest item is already at or below the stored mark, nothing is
                                // saved.
                                if (pollingTimeStamp > mLastProcessedAccountActivities.ShareNewsRssPollingTimeStamp)
                                {
                                    mLastProcessedAccountActivities.ShareNewsRssPollingTimeStamp = pollingTimeStamp;
                                    mGalleryDB.UpdateProcessedFeedsTimeStamp(mLastProcessedAccountActivities);
                                }
                            }
                        }

                    }
                    catch (Exception ex)
                    {
                        DBG.ERROR(ex.Message);
                    }

                    // The configured value goes straight to Thread.Sleep as milliseconds. Zero or
                    // a negative value falls back to five minutes.
                    if (ConfigManager.Instance.Rss_ShareStatus_PollingTime > 0)
                    {
                        Thread.Sleep(ConfigManager.Instance.Rss_ShareStatus_PollingTime);
                    }
                    else
                    {
                        Thread.Sleep(5 * 60 * 1000);
                    }

                } while (!this.IsDisposed);
            }
            catch (ThreadAbortException)
            {
                DBG.INFO("AutoShareMonitorShell::ShareFeedRssThread() - Share Feed RSS Polling thread being aborted");
                Thread.ResetAbort();
            }
            catch (ThreadInterruptedException)
            {
            }
            catch (Exception ex)
            {
                DBG.ERROR(ex.ToString());
            }
        }

        /// <summary>
        /// Each pass polls the user news feed and then the account news feed. Items go to the same
        /// handlers the XMPP client uses. alwaysSyncAccountNews makes the first pass that sees
        /// account items read the whole account feed and replay cached account news.
        /// </summary>
        public void ShareFeedRssThread()
        {
            Thread.Sleep(1 * 1000);

            // The flag stays true until an account pass finds at least one item. A pass with an
            // empty feed, empty configuration or an exception keeps it set for the next pass.
            bool alwaysSyncAccountNews = true;

            try
            {
                do
                {
                    try
                    {
                        if (!this.IsDisposed && mGartelixMain != null)
                        {
                            // polling User News
                            if (!string.IsNullOrEmpty(ConfigManager.Instance.User_News_Base_Url) &&
                                !string.IsNullOrEmpty(ConfigManager.Instance.UserName))
                            {
                                string userNewsUrl = string.Format("{0}/{1}", ConfigManager.Instance.User_News_Base_Url, ConfigManager.Instance.UserName);
                                RssFeed feed = RssReader.GetFeed(HttpConnect.UrlEncoding(userNewsUrl));

                                if (feed.Items.Count > 0)
                                {
                                    long pollingTimeStamp = 0;

                                    foreach (RssItem item in feed.Items)
                                    {
                                        Application.DoEvents();
                                        if (this.IsDisposed)
                                        {
                                            break;
                                        }

                                        XmlDocument xmlDoc = new XmlDocument();
                                        xmlDoc.LoadXml(item.Xml);

                                        string json = xmlDoc.GetElementsByTagName("gartelix:cdata")[0].FirstChild.InnerText;
                                        if (!string.IsNullOrEmpty(json))
                                        {
                                            ShareUserNewsParser parser = new ShareUserNewsParser(json);
                                            ShareUserNews shareNews = parser.ParseUserNews();

                                            if (pollingTimeStamp == 0)
                                            {
                                                pollingTimeStamp = shareNews.TimeStamp;
                                            }

                                            // Same newest-first cutoff as the share status poll.
                                            // Reading stops at the first item at or below
                                            // UserNewsRssPollingTimeStamp.
                                            if (shareNews.TimeStamp <= mLastProcessedAccountActivities.UserNewsRssPollingTimeStamp)
                                            {
                                                break;
                                            }

                                            DBG.VERBOSE("ShareFeedRssThread = " + shareNews.ShareName);

                                            if (shareNews != null)
                                            {
                                                // Goes through the same handler as pushed news, so
                                                // the item is stored in the database, added to the
                                                // cached list and processed.
                                                mXmppClient_ShareUserNewsNotifier(shareNews);
                                            }
                                        }
                                    }

                                    if (pollingTimeStamp > mLastProcessedAccountActivities.UserNewsRssPollingTimeStamp)
                                    {
                                        mLastProcessedAccountActivities.UserNewsRssPollingTimeStamp = pollingTimeStamp;
                                        mGalleryDB.UpdateProcessedFeedsTimeStamp(mLastProcessedAccountActivities);
                                    }
                                }
                            }

                            // polling Accounts News
                            if (!string.IsNullOrEmpty(ConfigManager.Instance.Account_News_Base_Url) &&
                                !string.IsNullOrEmpty(ConfigManager.Instance.UserName))
                            {
                                string accountNewsUrl = string.Format("{0}/{1}", ConfigManager.Instance.Account_News_Base_Url, ConfigManager.Instance.UserName);
                                RssFeed feed = RssReader.GetFeed(HttpConnect.UrlEncoding(accountNewsUrl));

                                if (feed.Items.Count > 0)
                                {
                                    long pollingTimeStamp = 0;

                                    foreach (RssItem item in feed.Items)
                                    {
                                        Application.DoEvents();
                                        if (this.IsDisposed)
                                        {
                                            break;
                                        }

                                        XmlDocument xmlDoc = new XmlDocument();
                                        xmlDoc.LoadXml(item.Xml);

                                        string json = xmlDoc.GetElementsByTagName("gartelix:cdata")[0].FirstChild.InnerText;
                                        if (!string.IsNullOrEmpty(json))
                                        {
                                            ShareAccountNewsParser parser = new ShareAccountNewsParser(json);
                                            ShareAccountNews shareNews = parser.ParseAccountNews();

                                            if (pollingTimeStamp == 0)
                                            {
                                                pollingTimeStamp = shareNews.TimeStamp;
                                            }

                                            // On the first full pass the break is suppressed, so
                                            // every item is read whatever its timestamp. On later
                                            // passes reading stops at the stored mark.
                                            if (shareNews.TimeStamp <= mLastProcessedAccountActivities.AccountNewsRssPollingTimeStamp && !alwaysSyncAccountNews)
                                            {
                                                break;
                                            }

                                            // Group plan assignments are parsed again from the
                                            // same JSON as user news and go to the user news
                                            // handler, except for "Made Up Memories" shares. On
                                            // the first pass this happens even for items at or
                                            // below the mark.
                                            if (shareNews != null && shareNews.EventCode == (int)ACCOUNT_EVENTS.ACCT_ASSIGNED_GROUP_PLAN)
                                            {
                                                ShareUserNewsParser userNewsParser = new ShareUserNewsParser(json);
                                                ShareUserNews userNews = userNewsParser.ParseUserNews();
                                                if (userNews != null && !userNews.ShareName.Contains("Made Up Memories"))
                                                {
                                                    mXmppClient_ShareUserNewsNotifier(userNews);
                                                }
                                            }
                                            else if (shareNews != null && shareNews.EventCode != (int)ACCOUNT_EVENTS.ACCT_ASSIGNED_GROUP_PLAN && shareNews.TimeStamp > mLastProcessedAccountActivities.AccountNewsRssPollingTimeStamp)
                                            {
                                                mXmppClient_ShareAccountNewsNotifier(shareNews);
                                            }
                                        }
                                    }

                                    if (pollingTimeStamp > mLastProcessedAccountActivities.AccountNewsRssPollingTimeStamp)
                                    {
                                        mLastProcessedAccountActivities.AccountNewsRssPollingTimeStamp = pollingTimeStamp;
                                        mGalleryDB.UpdateProcessedFeedsTimeStamp(mLastProcessedAccountActivities);
                                    }

                                    // After the first account pass, the cached account news is
                                    // replayed. The per-event timestamps in DoProcessAccountNews
                                    // make already applied events no-ops.
                                    if (alwaysSyncAccountNews)
                                    {
                                        DoProcessesAccountUserNews();
                                    }

                                    alwaysSyncAccountNews = false;
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        DBG.ERROR(ex.Message);
                    }

                    // Interval in milliseconds from configuration. Zero or a negative value falls
                    // back to ten minutes.
                    if (ConfigManager.Instance.Rss_NewsFeed_PollingTime > 0)
                    {
                        Thread.Sleep(ConfigManager.Instance.Rss_NewsFeed_PollingTime);
                    }
                    else
                    {
                        Thread.Sleep(10 * 60 * 1000);
                    }
                } while (!this.IsDisposed);
            }
            catch (ThreadAbortException)
            {
                DBG.INFO("AutoShareMonitorShell::ShareFeedRssThread() - Share Feed RSS Polling thread being aborted");
                Thread.ResetAbort();
            }
            catch (ThreadInterruptedException)
            {
            }
            catch (Exception ex)
            {
                DBG.ERROR(ex.ToString());
            }
        }

        /// <summary>
        /// Runs every cached account news item through DoProcessAccountNews in list order. An empty
        /// list does nothing.
        /// </summary>
        private void DoProcessesAccountUserNews()
        {
            if (mXmppShareAccountNewsList.Count > 0)
            {
                foreach (ShareAccountNews news in mXmppShareAccountNewsList)
                {
                    DoProcessAccountNews(news);                    
                }
            }
        }

        #endregion

        #region - XMPP -

        /// <summary>
        /// Disposes any current client and aborts an initialization thread that is still running.
        /// It then creates a new initialization thread, which is not started here. mXmppClient
        /// keeps pointing at the disposed instance until InitializeXMPPClient replaces it.
        /// </summary>
        public void LoadXmppClient()
        {
            if (mXmppClient != null)
            {
                mXmppClient.Dispose();
            }

            if (mXmppInitializeThread != null)
            {
                if (mXmppInitializeThread.IsAlive)
                {
                    mXmppInitializeThread.Abort();
                }
            }

            mXmppInitializeThread = new Thread(new ThreadStart(this.InitializeXMPPClient));
            mXmppInitializeThread.Name = "XmppInitializeThread";   
        }

        /// <summary>
        /// From a worker thread, this only queues itself onto the form's UI thread with BeginInvoke
        /// and returns at once. The connection and subscriptions are therefore always done on the
        /// UI thread.
        /// </summary>
        private void InitializeXMPPClient()
        {
            if (this.InvokeRequired)
            {
                try
                {
                    MethodInvoker threadMethodInvoker = new MethodInvoker(() =>
                    {
                        InitializeXMPPClient();
                    });

                    this.BeginInvoke(threadMethodInvoker);
                }
                catch (Exception ex)
                {
                    // A failure to queue the call, for example before the window handle exists, is
                    // logged at verbose level and initialization does not happen.
                    DBG.VERBOSE(ex.ToString());
                }
            }
            else
            {
                // Nothing is done unless both the XMPP domain and the server are configured.
                if (!string.IsNullOrEmpty(ConfigManager.Instance.XMPP_Domain) &&
                    !string.IsNullOrEmpty(ConfigManager.Instance.XMPP_Server))
                {
                    try
                    {
                        // The topic list is cleared so the de-duplication below starts fresh for
                        // the new client.
                        mXmppShareTopicsList.Clear();
                        
                        string ConsumerKey = ConfigManager.Instance.ConsumerKey;
                        // The token passed to the client is two hashes joined by an underscore:
                        // one of the access token, one of the token followed by its secret. The
                        // key and the token are both lower-cased before use.
                        string AccessToken = Encryptor.HashFromString(ConfigManager.Instance.AccessToken) + "_" + Encryptor.HashFromString(ConfigManager.Instance.AccessToken + ConfigManager.Instance.AccessTokenSecret);
                        
                        mXmppClient = new XMPPClient(ConfigManager.Instance.XMPP_Domain, ConfigManager.Instance.XMPP_Server, ConsumerKey.ToLower(), AccessToken.ToLower());
                        // Handlers are attached before Connect, so notifications arriving right
                        // after connecting are not missed.
                        mXmppClient.ShareFeedNotifier += new ShareFeedHandler(mXmppClient_ShareFeedNotifier);
                        mXmppClient.ShareUserNewsNotifier += new ShareUserNewsHandler(mXmppClient_ShareUserNewsNotifier);
                        mXmppClient.ShareAccountNewsNotifier += new ShareAccountNewsHandler(mXmppClient_ShareAccountNewsNotifier);

                        // When Connect returns false, no topic is subscribed and no error is
                        // logged.
                        if (mXmppClient.Connect())
                        {
                            if (!string.IsNullOrEmpty(ConfigManager.Instance.ClientEmail))
                            {
                                string summarizeResponse = string.Empty;
                                using (WebClientManager webClient = new WebClientManager())
                                {
                                    summarizeResponse = webClient.DoSummarizeShareFeeds(string.Empty, 3);
                                }
                                                                
                                ResponseParser response2 = new ResponseParser(summarizeResponse);

                                if (response2 != null && response2.isValidStatus())
                                {
                                    ArrayList shareFeedTopics = response2.getNewsTopics();

                                    DBG.INFO("Subscribe news topic - begin");

                                    foreach (string topicItem in shareFeedTopics)
                                    {
                                        if (!string.IsNullOrEmpty(topicItem))
                                        {
                                            // mXmppShareTopicsList keeps each topic to a single
                                            // subscription, and empty topics are skipped. Example:
                                            // topics "a", "a", "" lead to one subscription, to
                                            // "a".
                                            if (!mXmppShareTopicsList.Contains(topicItem))
                                            {
                                                mXmppClient.SubscribeShareFeedByShareTopic(topicItem);
                                                mXmppShareTopicsList.Add(topicItem);

                                                DBG.INFO(topicItem);
                                            }
                                        }
                                    }

                                    DBG.INFO("Subscribe news topic - end");
                                }
                                else
                                {
                                    DBG.ERROR("DoSummarizeShareFeeds Error: " + summarizeResponse);
                                    // A failed summary returns here. The subscribed-share topics
                                    // and the user and account topics below are then not
                                    // subscribed either.
                                    return;
                                }

                                DBG.INFO("Subcribe news topic for subscribed shares - begin");

                                // Every message sink whose provider config has a "ShareNewsTopic"
                                // key passes its owner and share name to SubscribeShareName, and
                                // its topic to SubscribeShareFeed.
                                IMessageSinkController[] messageSinkControllers = AutoShareShell.Instance.Facade.GetEngineController().EnumMessageSinkControllers();
                                foreach (IMessageSinkController messageSinkController in messageSinkControllers)
                                {
                                    if (messageSinkController.GetProvider().GetConfig().ContainsKey("ShareNewsTopic"))
                                    {
                                        string ShareNewsTopic = (string)messageSinkController.GetProvider().GetConfig()["ShareNewsTopic"];
                                        string ShareName = (string)messageSinkController.GetProvider().GetConfig()["ShareName"];
                                        string ShareOwner = (string)messageSinkController.GetProvider().GetConfig()["ShareOwner"];

                                        SubscribeShareName(ShareOwner, ShareName);
                                        SubscribeShareFeed(ShareNewsTopic);
                                    }
                                }

                                DBG.INFO("Subcribe news topic for subscribed shares - end");                                

                                DBG.INFO("Subscribe user notifications - begin");
                                
                                if (!string.IsNullOrEmpty(ConfigManager.Instance.User_News_Base_Topic) &&
                                    !string.IsNullOrEmpty(ConfigManager.Instance.UserName))
                                {
                                    DBG.INFO(ConfigManager.Instance.User_News_Base_Topic + "/" + ConfigManager.Instance.UserName);                                    
                                    // The user topic has the same shape as the polled URLs: base
                                    // topic, slash, user name.
                                    SubscribeShareFeed(ConfigManager.Instance.User_News_Base_Topic + "/" + ConfigManager.Instance.UserName);
                                }
                                else
                                {
                                    DBG.INFO("User Name or User Base news topic is empty");
                                }

                                if (!string.IsNullOrEmpty(ConfigManager.Instance.Account_News_Base_Topic) &&
                                    !string.IsNullOrEmpty(ConfigManager.Instance.UserName))
                                {
                                    DBG.INFO(ConfigManager.Instance.Account_News_Base_Topic + "/" + ConfigManager.Instance.UserName);
                                    SubscribeShareFeed(ConfigManager.Instance.Account_News_Base_Topic + "/" + ConfigManager.Instance.UserName);
                                }
                                else
                                {
                                    DBG.INFO("User Name or Account Base news topic is empty");
                                }

                                DBG.INFO("Subscribe user notifications - end");
                            }
                        }             
                    }
                    catch (Exception ex)
                    {
                        // Errors are logged at INFO level and swallowed. Anything already
                        // subscribed stays subscribed.
                        DBG.INFO("InitializeXMPPClient - Error: " + ex.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Stores the account news in the database and keeps the returned id as its FeedId. It then
        /// caches the item unless Contains already reports it, applies it, and saves the processed
        /// timestamps.
        /// </summary>
        private void mXmppClient_ShareAccountNewsNotifier(ShareAccountNews accountNews)
        {
            if (accountNews != null)
            {
                accountNews.FeedId = mGalleryDB.AddAccountNewsFeed(accountNews);

                if (!mXmppShareAccountNewsList.Contains(accountNews))
                {
                    mXmppShareAccountNewsList.Add(accountNews);
                }

                DoProcessAccountNews(accountNews);
                mGalleryDB.UpdateProcessedFeedsTimeStamp(mLastProcessedAccountActivities);                
            }
        }

        /// <summary>
        /// Each event type has its own timestamp in mLastProcessedAccountActivities. An event
        /// applies only if its time is positive and newer than that mark. Example:
        /// NameChangeTimeStamp 200 ignores an event at 150 and applies one at 250, which becomes
        /// the new mark. Unlisted codes, including group plan assignment, fall to the default case
        /// and do nothing.
        /// </summary>
        private void DoProcessAccountNews(ShareAccountNews accountNews)
        {
            if (accountNews != null)
            {
                long eventTime = accountNews.TimeStamp;
                switch (accountNews.EventCode)
                {
                    case (int)ACCOUNT_EVENTS.ACCT_UPDATED_NAME: // 501
                        {
                            if (eventTime > 0 && mLastProcessedAccountActivities.NameChangeTimeStamp < eventTime)
                            {
                                mLastProcessedAccountActivities.NameChangeTimeStamp = eventTime;

                                // The new first and last names from the event overwrite the
                                // configured user name parts.
                                ConfigManager.Instance.FirstName = accountNews.FirstName;
                                ConfigManager.Instance.LastName = accountNews.LastName;

                                // add feed to share feed news list
                                ShareFeed feed = new ShareFeed();
                                // The account event is also shown in the share news list through
                                // AddToShareList, using the event's news text and timestamp.
                                feed.NewsText = accountNews.NewsText;
                                feed.EventCode = 0; // on purpose not to poll share details
                                feed.TimeStamp = accountNews.TimeStamp;

                                AddToShareList(feed);
                            }
                        }
                        break;
                    case (int)ACCOUNT_EVENTS.ACCT_ADDED_EMAIL: // 502
                        {
                            if (eventTime > 0 && mLastProcessedAccountActivities.EmailAddedTimeStamp < eventTime)
                            {
                                mLastProcessedAccountActivities.EmailAddedTimeStamp = eventTime;

                                if (!string.IsNullOrEmpty(accountNews.EventData))
                                {
                                    string newEmail = accountNews.EventData;
                                    // ClientEmailAll is a comma-joined string. Example: "a,b" with
                                    // new "c" becomes "a,b,c", and an empty value simply becomes
                                    // "c".
                                    string clientEmailAll = ConfigManager.Instance.ClientEmailAll;
                                    if (string.IsNullOrEmpty(clientEmailAll))
                                    {
                                        ConfigManager.Instance.ClientEmailAll = newEmail;
                                    }
                                    else
                                    {
                                        // Contains here is a substring test on the whole joined
                                        // string, not a match per entry.
                                        if (!clientEmailAll.Contains(newEmail))
                                        {
                                            clientEmailAll = clientEmailAll + "," + newEmail;
                                            ConfigManager.Instance.ClientEmailAll = clientEmailAll;
                                        }
                                    }
                                }

                                // add feed to share feed news list
                                ShareFeed feed = new ShareFeed();
                                feed.NewsText = accountNews.NewsText;
                                feed.EventCode = 0; // on purpose not to poll share details
                                feed.TimeStamp = accountNews.TimeStamp;

                                AddToShareList(feed);
                            }
                        }
                        break;
                    case (int)ACCOUNT_EVENTS.ACCT_REMOVED_EMAIL: // 503
                        {
                            if (eventTime > 0 && mLastProcessedAccountActivities.EmailRemovedTimeStamp < eventTime)
                            {
                                mLastProcessedAccountActivities.EmailRemovedTimeStamp = eventTime;

                                if (!string.IsNullOrEmpty(accountNews.EventData))
                                {
                                    string removeEmail = accountNews.EventData;
                                    string clientEmailAll = ConfigManager.Instance.ClientEmailAll;
                                    if (!string.IsNullOrEmpty(clientEmailAll))
                                    {
                                        if (clientEmailAll.Contains(removeEmail))
                                        {
                                            // Example: removing "b" from "a,b,c" gives "a,,c", and
                                            // the double comma collapses to "a,c". Removing "a"
                                            // gives ",b,c", and the trims leave "b,c".
                                            clientEmailAll = clientEmailAll.Replace(removeEmail, "");
                                            clientEmailAll = clientEmailAll.Replace(",,", ",");
                                            clientEmailAll = clientEmailAll.TrimEnd(',');
                                            clientEmailAll = clientEmailAll.TrimStart(',');

                                            ConfigManager.Instance.ClientEmailAll = clientEmailAll;
                                        }
                                    }
                                }

                                // add feed to share feed news list
                                ShareFeed feed = new ShareFeed();
                                feed.NewsText = accountNews.NewsText;
                                feed.EventCode = 0; // on purpose not to poll share details
                                feed.TimeStamp = accountNews.TimeStamp;

                                AddToShareList(feed);
                            }
                        }
                        break;
                    case (int)ACCOUNT_EVENTS.ACCT_NO_PRIMARY_EMAIL: // 504
                        {
                            if (eventTime > 0 && mLastProcessedAccountActivities.EmptyEmailTimeStamp < eventTime)
                            {
                                mLastProcessedAccountActivities.EmptyEmailTimeStamp = eventTime;

                                // The dialog step runs only once per newer event time, because the
                                // mark is updated first.
                                AddOrUpdateNewEmail(accountNews);
                            }
                        }
                        break;
                    case (int)ACCOUNT_EVENTS.ACCT_ASSIGNED_PERSONAL_PLAN: // 505

                        if (eventTime > 0 && mLastProcessedAccountActivities.AccountUpgradeTimeStamp < eventTime)
                        {
                            mLastProcessedAccountActivities.AccountUpgradeTimeStamp = eventTime;

                            // The plan info is refreshed for the configured user before Verify is
                            // called.
                            GetSubscriptionPlanInfo(ConfigManager.Instance.UserName);
                            AutoShareShell.Instance.Facade.Verify();
                        }

                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Marshals to the UI thread when needed. With BeginInvoke the caller returns before the
        /// server check or the dialog happens. If the server lists no email, ClientEmail is cleared
        /// and the modal dialog is shown. UpdateEmailAddressDlgVisible is true only while it is
        /// open.
        /// </summary>
        private void AddOrUpdateNewEmail(ShareAccountNews accountNews)
        {
            if (this.InvokeRequired)
            {
                MethodInvoker threadMethodInvoker = new MethodInvoker(() =>
                {
                    // The server check runs on the UI thread, so the window waits for that request
                    // before the dialog appears.
                    if (!EmailAddressFoundOnServer())
                    {
                        UpdateEmailAddressDlgVisible = true;

                        ConfigManager.Instance.ClientEmail = string.Empty;

                        UpdateEmailAddress updateEmailDlg = new UpdateEmailAddress(false);
                        updateEmailDlg.ShowDialog();

                        UpdateEmailAddressDlgVisible = false;
                    }
                });

                this.BeginInvoke(threadMethodInvoker);
            }
            else
            {
                if (!EmailAddressFoundOnServer())
                {
                    UpdateEmailAddressDlgVisible = true;

                    ConfigManager.Instance.ClientEmail = string.Empty;

                    UpdateEmailAddress updateEmailDlg = new UpdateEmailAddress(false);
                    updateEmailDlg.ShowDialog();

                    UpdateEmailAddressDlgVisible = false;
                }
            }
        }

        /// <summary>
        /// True only when the user information response has a valid status and at least one email.
        /// Any exception is logged and gives false, which makes AddOrUpdateNewEmail show the
        /// dialog.
        /// </summary>
        private bool EmailAddressFoundOnServer()
        {
            bool bRet = false;

            try
            {
                string getUserInformationResponse = string.Empty;
                using (WebClientManager webClient = new WebClientManager())
                {
                    getUserInformationResponse = webClient.DoGetUserInformationFromServer(ConfigManager.Instance.UserName, 3);
                }

                ResponseParser response2 = new ResponseParser(getUserInformationResponse);

                if (response2 != null && response2.isValidStatus())
                {
                    string[] emails = response2.getEmails();
                    if (emails.Length > 0)
                    {
                        bRet = true;
                    }
                }
            }
            catch (Exception ex)
            {
                DBG.ERROR(ex.ToString());
            }

            return bRet;
        }

        /// <summary>
        /// Same path as the account news handler: store in the database, take the returned FeedId,
        /// cache unless already present, process, then save timestamps. Both the XMPP client and
        /// the user news poller reach it.
        /// </summary>
        private void mXmppClient_ShareUserNewsNotifier(ShareUserNews userNews)
        {
            if (userNews != null)
            {
                userNews.FeedId = mGalleryDB.AddUserNewsFeed(userNews);

                if (!mXmppShareUserNewsList.Contains(userNews))
                {
                    mXmppShareUserNewsList.Add(userNews);
                }
                
                DoProcessUserNews(userNews);
                mGalleryDB.UpdateProcessedFeedsTimeStamp(mLastProcessedAccountActivities);
            }
        }
        
        #endregion
    }
}
