using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Gartelix.Client.Gallery;

namespace Gartelix.Client.AutoShare
{
    /// <summary>
    /// What the manager window (GalleryMainFormEx) asks of the tray window beyond its other parts:
    /// the sharing circles of the gallery database, which the window lists when it opens.
    /// </summary>
    public partial class AutoShareMonitorShell : Form
    {
        /// <summary>The sharing circles of the gallery database (none before it is loaded).</summary>
        public List<GallerySharingCircle> GetGallerySharingCircles()
        {
            return mGalleryDB != null ? mGalleryDB.GetGallerySharingCircle() : new List<GallerySharingCircle>();
        }
    }
}
