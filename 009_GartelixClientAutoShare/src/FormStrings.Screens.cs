namespace Gartelix.Client.AutoShare
{
    /// <summary>
    /// The pictures of the older screens (MainForm2, SharePlanPanel2, MiniSharePlanPanel,
    /// OnlineStatusCtrl, New_UI), kept in FormStringsScreens.resx. The art is missing from the
    /// sources, so each is the blank placeholder under Resources\.
    /// </summary>
    internal partial class FormStrings
    {
        private static System.Resources.ResourceManager screensResourceMan;

        internal static System.Resources.ResourceManager ScreensResourceManager
        {
            get
            {
                if (screensResourceMan == null)
                    screensResourceMan = new System.Resources.ResourceManager("Gartelix.Client.AutoShare.FormStringsScreens", typeof(FormStrings).Assembly);
                return screensResourceMan;
            }
        }

        internal static System.Drawing.Bitmap ResumeSync_Image
        {
            get { return (System.Drawing.Bitmap)ScreensResourceManager.GetObject("ResumeSync_Image", resourceCulture); }
        }

        internal static System.Drawing.Bitmap ServerDown
        {
            get { return (System.Drawing.Bitmap)ScreensResourceManager.GetObject("ServerDown", resourceCulture); }
        }

        internal static System.Drawing.Bitmap ServerOK
        {
            get { return (System.Drawing.Bitmap)ScreensResourceManager.GetObject("ServerOK", resourceCulture); }
        }

        internal static System.Drawing.Bitmap ServerTimeout
        {
            get { return (System.Drawing.Bitmap)ScreensResourceManager.GetObject("ServerTimeout", resourceCulture); }
        }

        internal static System.Drawing.Bitmap actions
        {
            get { return (System.Drawing.Bitmap)ScreensResourceManager.GetObject("actions", resourceCulture); }
        }

        internal static System.Drawing.Bitmap bluebar
        {
            get { return (System.Drawing.Bitmap)ScreensResourceManager.GetObject("bluebar", resourceCulture); }
        }

        internal static System.Drawing.Bitmap console_left
        {
            get { return (System.Drawing.Bitmap)ScreensResourceManager.GetObject("console_left", resourceCulture); }
        }

        internal static System.Drawing.Bitmap create_a_circle_16x16
        {
            get { return (System.Drawing.Bitmap)ScreensResourceManager.GetObject("create_a_circle_16x16", resourceCulture); }
        }

        internal static System.Drawing.Bitmap cs_anyone_anyone64x64
        {
            get { return (System.Drawing.Bitmap)ScreensResourceManager.GetObject("cs_anyone_anyone64x64", resourceCulture); }
        }

        internal static System.Drawing.Bitmap cs_anyone_only_you64x64
        {
            get { return (System.Drawing.Bitmap)ScreensResourceManager.GetObject("cs_anyone_only_you64x64", resourceCulture); }
        }

        internal static System.Drawing.Bitmap cs_only_onlyyou64x64
        {
            get { return (System.Drawing.Bitmap)ScreensResourceManager.GetObject("cs_only_onlyyou64x64", resourceCulture); }
        }

        internal static System.Drawing.Bitmap cs_onlyyou_anymember64x64
        {
            get { return (System.Drawing.Bitmap)ScreensResourceManager.GetObject("cs_onlyyou_anymember64x64", resourceCulture); }
        }

        internal static System.Drawing.Bitmap facebook_16x16
        {
            get { return (System.Drawing.Bitmap)ScreensResourceManager.GetObject("facebook_16x16", resourceCulture); }
        }

        internal static System.Drawing.Bitmap folder_icon
        {
            get { return (System.Drawing.Bitmap)ScreensResourceManager.GetObject("folder_icon", resourceCulture); }
        }

        internal static System.Drawing.Bitmap greenbar
        {
            get { return (System.Drawing.Bitmap)ScreensResourceManager.GetObject("greenbar", resourceCulture); }
        }

        internal static System.Drawing.Bitmap help_icon
        {
            get { return (System.Drawing.Bitmap)ScreensResourceManager.GetObject("help_icon", resourceCulture); }
        }

        internal static System.Drawing.Bitmap join_a_circle_16x16
        {
            get { return (System.Drawing.Bitmap)ScreensResourceManager.GetObject("join_a_circle_16x16", resourceCulture); }
        }

        internal static System.Drawing.Bitmap key
        {
            get { return (System.Drawing.Bitmap)ScreensResourceManager.GetObject("key", resourceCulture); }
        }

        internal static System.Drawing.Bitmap logo_bottomv2
        {
            get { return (System.Drawing.Bitmap)ScreensResourceManager.GetObject("logo_bottomv2", resourceCulture); }
        }

        internal static System.Drawing.Bitmap modifysettings_16x16
        {
            get { return (System.Drawing.Bitmap)ScreensResourceManager.GetObject("modifysettings_16x16", resourceCulture); }
        }

        internal static System.Drawing.Bitmap pause_16x16
        {
            get { return (System.Drawing.Bitmap)ScreensResourceManager.GetObject("pause_16x16", resourceCulture); }
        }

        internal static System.Drawing.Bitmap playphotos_16x16
        {
            get { return (System.Drawing.Bitmap)ScreensResourceManager.GetObject("playphotos_16x16", resourceCulture); }
        }

        internal static System.Drawing.Bitmap remove_a_circle_16x16
        {
            get { return (System.Drawing.Bitmap)ScreensResourceManager.GetObject("remove_a_circle_16x16", resourceCulture); }
        }

        internal static System.Drawing.Bitmap resume
        {
            get { return (System.Drawing.Bitmap)ScreensResourceManager.GetObject("resume", resourceCulture); }
        }

        internal static System.Drawing.Bitmap settings_icon
        {
            get { return (System.Drawing.Bitmap)ScreensResourceManager.GetObject("settings_icon", resourceCulture); }
        }

        internal static System.Drawing.Bitmap share_logo
        {
            get { return (System.Drawing.Bitmap)ScreensResourceManager.GetObject("share_logo", resourceCulture); }
        }

        internal static System.Drawing.Bitmap sharefeed_comment
        {
            get { return (System.Drawing.Bitmap)ScreensResourceManager.GetObject("sharefeed_comment", resourceCulture); }
        }

        internal static System.Drawing.Bitmap sharefeed_default
        {
            get { return (System.Drawing.Bitmap)ScreensResourceManager.GetObject("sharefeed_default", resourceCulture); }
        }

        internal static System.Drawing.Bitmap sharefeed_join
        {
            get { return (System.Drawing.Bitmap)ScreensResourceManager.GetObject("sharefeed_join", resourceCulture); }
        }

        internal static System.Drawing.Bitmap sharefeed_remove
        {
            get { return (System.Drawing.Bitmap)ScreensResourceManager.GetObject("sharefeed_remove", resourceCulture); }
        }

        internal static System.Drawing.Bitmap sharefeed_star
        {
            get { return (System.Drawing.Bitmap)ScreensResourceManager.GetObject("sharefeed_star", resourceCulture); }
        }

        internal static System.Drawing.Bitmap sharefeed_tag
        {
            get { return (System.Drawing.Bitmap)ScreensResourceManager.GetObject("sharefeed_tag", resourceCulture); }
        }

        internal static System.Drawing.Bitmap sharefeed_uploading
        {
            get { return (System.Drawing.Bitmap)ScreensResourceManager.GetObject("sharefeed_uploading", resourceCulture); }
        }

        internal static System.Drawing.Bitmap user_invite
        {
            get { return (System.Drawing.Bitmap)ScreensResourceManager.GetObject("user_invite", resourceCulture); }
        }
    }
}
