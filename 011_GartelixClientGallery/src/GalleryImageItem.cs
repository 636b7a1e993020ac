using System;

namespace Gartelix.Client.Gallery
{
    /// <summary>
    /// The thumbnail of the older gallery view (MainGalleryCtrl): a GalleryImageItemEx whose click
    /// events hand over a GalleryImageItem.
    /// </summary>
    public class GalleryImageItem : GalleryImageItemEx
    {
        public new event GalleryImageItemClickHandler GalleryImageItemClicked;
        public new event GalleryImageItemDoubleClickHandler GalleryImageItemDoubleClicked;

        public GalleryImageItem(object owner, GalleryFileInfo info, bool isVideo)
            : base(owner, info != null ? info.FilePathcode : string.Empty, info, isVideo)
        {
            ForwardEvents();
        }

        public GalleryImageItem(object owner, string imagePath, bool isVideo)
            : base(owner, string.Empty, imagePath, imagePath, isVideo)
        {
            ForwardEvents();
        }

        private void ForwardEvents()
        {
            base.GalleryImageItemClicked += delegate
            {
                if (GalleryImageItemClicked != null)
                    GalleryImageItemClicked(this);
            };
            base.GalleryImageItemDoubleClicked += delegate
            {
                if (GalleryImageItemDoubleClicked != null)
                    GalleryImageItemDoubleClicked(this);
            };
        }

        public string ImagePath
        {
            get { return GetImageName(); }
        }
    }
}
