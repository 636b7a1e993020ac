namespace Gartelix.Client.Gallery
{
    /// <summary>The user home page of the older gallery view (MainGalleryCtrl).</summary>
    public class UserHomePageCtrl : UserHomePageCtrlEx
    {
        public UserHomePageCtrl(object parent) : base(parent)
        {
        }
    }

    /// <summary>The share news page of the older gallery view (MainGalleryCtrl).</summary>
    public class ShareActivityPageCtrl : ShareActivityPageCtrlEx
    {
    }

    /// <summary>The user news page of the older gallery view (MainGalleryCtrl).</summary>
    public class UserActivityPageCtrl : UserActivityPageCtrlEx
    {
    }
}
