namespace Gartelix.Client.Gallery
{
	/// <summary>
	/// The gallery's pictures (Resource.resx). The art itself is missing from the sources, so each
	/// entry is a blank placeholder image under Resources\.
	/// </summary>
	internal class Resource
	{
		private static System.Resources.ResourceManager resourceMan;
		private static System.Globalization.CultureInfo resourceCulture;

		internal static System.Resources.ResourceManager ResourceManager {
			get {
				if( resourceMan == null )
					resourceMan = new System.Resources.ResourceManager( "Gartelix.Client.Gallery.Resource", typeof( Resource ).Assembly );
				return resourceMan;
			}
		}

		internal static System.Globalization.CultureInfo Culture {
			get { return resourceCulture; }
			set { resourceCulture = value; }
		}

		internal static System.Drawing.Bitmap add {
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("add", resourceCulture); }
		}

		internal static System.Drawing.Bitmap add_click {
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("add_click", resourceCulture); }
		}

		internal static System.Drawing.Bitmap ani {
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("ani", resourceCulture); }
		}

		internal static System.Drawing.Bitmap arrowDown {
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("arrowDown", resourceCulture); }
		}

		internal static System.Drawing.Bitmap arrowRight {
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("arrowRight", resourceCulture); }
		}

		internal static System.Drawing.Bitmap bg_1 {
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("bg_1", resourceCulture); }
		}

		internal static System.Drawing.Bitmap bg_small {
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("bg_small", resourceCulture); }
		}

		internal static System.Drawing.Bitmap btn_disabled {
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("btn_disabled", resourceCulture); }
		}

		internal static System.Drawing.Bitmap btn_hover {
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("btn_hover", resourceCulture); }
		}

		internal static System.Drawing.Bitmap btn_join {
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("btn_join", resourceCulture); }
		}

		internal static System.Drawing.Bitmap btn_joined {
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("btn_joined", resourceCulture); }
		}

		internal static System.Drawing.Bitmap btn_normal {
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("btn_normal", resourceCulture); }
		}

		internal static System.Drawing.Bitmap btn_select {
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("btn_select", resourceCulture); }
		}

		internal static System.Drawing.Bitmap btnActivityOff {
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("btnActivityOff", resourceCulture); }
		}

		internal static System.Drawing.Bitmap btnActivityOn {
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("btnActivityOn", resourceCulture); }
		}

		internal static System.Drawing.Bitmap btnFeed {
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("btnFeed", resourceCulture); }
		}

		internal static System.Drawing.Bitmap btnGalleryOff {
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("btnGalleryOff", resourceCulture); }
		}

		internal static System.Drawing.Bitmap btnGalleryOn {
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("btnGalleryOn", resourceCulture); }
		}

		internal static System.Drawing.Bitmap btnInviteeOff {
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("btnInviteeOff", resourceCulture); }
		}

		internal static System.Drawing.Bitmap btnInviteeOn {
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("btnInviteeOn", resourceCulture); }
		}

		internal static System.Drawing.Bitmap btnRemove {
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("btnRemove", resourceCulture); }
		}

		internal static System.Drawing.Bitmap btnSep1 {
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("btnSep1", resourceCulture); }
		}

		internal static System.Drawing.Bitmap btnShareOff {
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("btnShareOff", resourceCulture); }
		}

		internal static System.Drawing.Bitmap btnShareOn {
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("btnShareOn", resourceCulture); }
		}

		internal static System.Drawing.Bitmap button_add {
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("button_add", resourceCulture); }
		}

		internal static System.Drawing.Bitmap button_galleryview {
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("button_galleryview", resourceCulture); }
		}

		internal static System.Drawing.Bitmap button_outlook {
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("button_outlook", resourceCulture); }
		}

		internal static System.Drawing.Bitmap button_share {
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("button_share", resourceCulture); }
		}

		internal static System.Drawing.Bitmap button_webmail {
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("button_webmail", resourceCulture); }
		}

		internal static System.Drawing.Bitmap button_wideborder {
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("button_wideborder", resourceCulture); }
		}

		internal static System.Drawing.Bitmap closeOff {
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("closeOff", resourceCulture); }
		}

		internal static System.Drawing.Bitmap closeOn {
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("closeOn", resourceCulture); }
		}

		internal static System.Drawing.Bitmap comment_normal {
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("comment_normal", resourceCulture); }
		}

		internal static System.Drawing.Bitmap CommentIcon {
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("CommentIcon", resourceCulture); }
		}

		internal static System.Drawing.Bitmap commtImageFrame {
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("commtImageFrame", resourceCulture); }
		}

		internal static System.Drawing.Bitmap dialog_bottom1 {
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("dialog_bottom1", resourceCulture); }
		}

		internal static System.Drawing.Bitmap galleryview {
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("galleryview", resourceCulture); }
		}

		internal static System.Drawing.Bitmap galleryview_click {
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("galleryview_click", resourceCulture); }
		}

		internal static System.Drawing.Bitmap gartelix_share_logo {
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("gartelix_share_logo", resourceCulture); }
		}

		internal static System.Drawing.Bitmap gray_line {
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("gray_line", resourceCulture); }
		}

		internal static System.Drawing.Bitmap green_glow {
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("green_glow", resourceCulture); }
		}

		internal static System.Drawing.Bitmap gridOff {
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("gridOff", resourceCulture); }
		}

		internal static System.Drawing.Bitmap gridOn {
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("gridOn", resourceCulture); }
		}

		internal static System.Drawing.Bitmap grip_left {
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("grip_left", resourceCulture); }
		}

		internal static System.Drawing.Bitmap grip_right {
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("grip_right", resourceCulture); }
		}

		internal static System.Drawing.Bitmap header_bg {
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("header_bg", resourceCulture); }
		}

		internal static System.Drawing.Bitmap highlight {
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("highlight", resourceCulture); }
		}

		internal static System.Drawing.Bitmap infoIcon {
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("infoIcon", resourceCulture); }
		}

		internal static System.Drawing.Bitmap joined {
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("joined", resourceCulture); }
		}

		internal static System.Drawing.Bitmap JoinIcon {
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("JoinIcon", resourceCulture); }
		}

		internal static System.Drawing.Bitmap key_1 {
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("key_1", resourceCulture); }
		}

		internal static System.Drawing.Bitmap leftpanel_bg1 {
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("leftpanel_bg1", resourceCulture); }
		}

		internal static System.Drawing.Bitmap line {
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("line", resourceCulture); }
		}

		internal static System.Drawing.Bitmap listview {
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("listview", resourceCulture); }
		}

		internal static System.Drawing.Bitmap listview_click {
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("listview_click", resourceCulture); }
		}

		internal static System.Drawing.Bitmap loading {
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("loading", resourceCulture); }
		}

		internal static System.Drawing.Bitmap lock_1 {
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("lock_1", resourceCulture); }
		}

		internal static System.Drawing.Bitmap login_bottom {
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("login_bottom", resourceCulture); }
		}

		internal static System.Drawing.Bitmap login_left {
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("login_left", resourceCulture); }
		}

		internal static System.Drawing.Bitmap login_text {
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("login_text", resourceCulture); }
		}

		internal static System.Drawing.Bitmap login_top {
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("login_top", resourceCulture); }
		}

		internal static System.Drawing.Bitmap missing {
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("missing", resourceCulture); }
		}

		internal static System.Drawing.Bitmap newInvite {
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("newInvite", resourceCulture); }
		}

		internal static System.Drawing.Bitmap nextOff {
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("nextOff", resourceCulture); }
		}

		internal static System.Drawing.Bitmap nextOn {
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("nextOn", resourceCulture); }
		}

		internal static System.Drawing.Bitmap no_files {
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("no_files", resourceCulture); }
		}

		internal static System.Drawing.Bitmap ok {
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("ok", resourceCulture); }
		}

		internal static System.Drawing.Bitmap pauseOff {
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("pauseOff", resourceCulture); }
		}

		internal static System.Drawing.Bitmap person {
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("person", resourceCulture); }
		}

		internal static System.Drawing.Bitmap person3 {
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("person3", resourceCulture); }
		}

		internal static System.Drawing.Bitmap photo {
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("photo", resourceCulture); }
		}

		internal static System.Drawing.Bitmap PhotoIcon {
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("PhotoIcon", resourceCulture); }
		}

		internal static System.Drawing.Bitmap playOff {
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("playOff", resourceCulture); }
		}

		internal static System.Drawing.Bitmap playOn {
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("playOn", resourceCulture); }
		}

		internal static System.Drawing.Bitmap prevOff {
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("prevOff", resourceCulture); }
		}

		internal static System.Drawing.Bitmap prevOn {
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("prevOn", resourceCulture); }
		}

		internal static System.Drawing.Bitmap profile_normal {
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("profile_normal", resourceCulture); }
		}

		internal static System.Drawing.Bitmap profile_selected {
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("profile_selected", resourceCulture); }
		}

		internal static System.Drawing.Bitmap rating {
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("rating", resourceCulture); }
		}

		internal static System.Drawing.Bitmap rating2 {
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("rating2", resourceCulture); }
		}

		internal static System.Drawing.Bitmap rotateOff {
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("rotateOff", resourceCulture); }
		}

		internal static System.Drawing.Bitmap rotateOn {
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("rotateOn", resourceCulture); }
		}

		internal static System.Drawing.Bitmap sample {
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("sample", resourceCulture); }
		}

		internal static System.Drawing.Bitmap share_selected {
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("share_selected", resourceCulture); }
		}

		internal static System.Drawing.Bitmap small_check {
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("small_check", resourceCulture); }
		}

		internal static System.Drawing.Bitmap star {
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("star", resourceCulture); }
		}

		internal static System.Drawing.Bitmap text_bg_0 {
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("text_bg_0", resourceCulture); }
		}

		internal static System.Drawing.Bitmap text_bg_3 {
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("text_bg_3", resourceCulture); }
		}

		internal static System.Drawing.Bitmap text_l {
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("text_l", resourceCulture); }
		}

		internal static System.Drawing.Bitmap text_l_on {
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("text_l_on", resourceCulture); }
		}

		internal static System.Drawing.Bitmap text_m {
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("text_m", resourceCulture); }
		}

		internal static System.Drawing.Bitmap text_m_on {
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("text_m_on", resourceCulture); }
		}

		internal static System.Drawing.Bitmap text_r {
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("text_r", resourceCulture); }
		}

		internal static System.Drawing.Bitmap text_r_on {
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("text_r_on", resourceCulture); }
		}

		internal static System.Drawing.Bitmap tool_tip {
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("tool_tip", resourceCulture); }
		}

		internal static System.Drawing.Bitmap toolJoin {
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("toolJoin", resourceCulture); }
		}

		internal static System.Drawing.Bitmap toolSep {
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("toolSep", resourceCulture); }
		}

		internal static System.Drawing.Bitmap user_selected {
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("user_selected", resourceCulture); }
		}

		internal static System.Drawing.Bitmap video {
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("video", resourceCulture); }
		}

		internal static System.Drawing.Bitmap VideoIcon {
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("VideoIcon", resourceCulture); }
		}

		internal static System.Drawing.Bitmap zoomInOff {
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("zoomInOff", resourceCulture); }
		}

		internal static System.Drawing.Bitmap zoomInOn {
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("zoomInOn", resourceCulture); }
		}

		internal static System.Drawing.Bitmap zoomOutOff {
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("zoomOutOff", resourceCulture); }
		}
	}
}
