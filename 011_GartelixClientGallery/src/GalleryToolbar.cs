/*
 * A toolbar user control that shows one of two sets of image buttons, highlights the selected one
 * by swapping On and Off images, and reports each click to subscribers as a GalleryToolbarOptions
 * value. The designer places btnSharingCircle and btnGallery at the same spot (1,0) and
 * btnUserActivity and btnShareActivity at (100,0), so ShowSharingCircleButton and
 * ShowGalleryButton pick which of each pair appears by toggling visibility. Both public methods
 * and every click handler go through ShowSelectedButton, so the images always track the last
 * option shown or clicked.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Gartelix.Client.Gallery
{
  /// <summary>
  /// Toolbar for Gallery.
  /// </summary>
  public partial class GalleryToolbar : UserControl
  {
    /// <summary>
    /// Backing delegate for ToolButtonClickedEvent; it stays null until a handler is added, which
    /// is why each click handler checks it before calling.
    /// </summary>
    ToolbarActionHandler ih;

    /// <summary>
    /// Toolbar action event to invoke
    /// </summary>
    public event ToolbarActionHandler ToolButtonClickedEvent
    {
      // Synchronized locks the instance during add and remove, so two threads subscribing at once
      // cannot drop a handler from the combined delegate.
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        ih += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        ih -= value;
      }
    }

    public GalleryToolbar()
    {
      // Creates the picture boxes; the Show methods and click handlers use them, so they cannot be
      // called before this runs.
      InitializeComponent();
    }


    /// <summary>
    /// Show Sharing Circle toolbar option without Gallery option
    /// </summary>
    /// <param name="option">Toolbar option to highlight</param>
    public void ShowSharingCircleButton(GalleryToolbarOptions option)
    {
      // btnUserActivity takes the (100,0) slot here, and btnInvitees, at 199, is hidden with the
      // rest of the gallery set.
      btnSharingCircle.Visible = true;
      btnUserActivity.Visible = true;
      btnGallery.Visible = false;
      btnShareActivity.Visible = false;
      btnInvitees.Visible = false;
      ShowSelectedButton(option);
    }

    /// <summary>
    /// Show Gallery toolbar option without Sharing Circle option
    /// </summary>
    /// <param name="option">Toolbar option to highlight</param>
    public void ShowGalleryButton(GalleryToolbarOptions option)
    {
      // btnShareActivity takes the (100,0) slot here, and btnInvitees fills the third slot at 199.
      btnGallery.Visible = true;
      btnInvitees.Visible = true;
      btnShareActivity.Visible = true;
      btnUserActivity.Visible = false;
      btnSharingCircle.Visible = false;
      ShowSelectedButton(option);
    }

    /// <summary>
    /// Show selected button as stated in last event
    /// </summary>
    private void ShowSelectedButton(GalleryToolbarOptions option)
    {
      // Each case sets its own button On and every other button Off, so at most one shows as
      // selected; an option with no case leaves the images unchanged. For example, ShareActivities
      // lights btnShareActivity while btnUserActivity, which uses the same activity images, is set
      // Off.
      switch (option)
      {
        case GalleryToolbarOptions.ShareGallery:
        {
          btnGallery.Image = Resource.btnGalleryOn;
          btnSharingCircle.Image = Resource.btnShareOff;
          btnUserActivity.Image = Resource.btnActivityOff;
          btnShareActivity.Image = Resource.btnActivityOff;
          btnInvitees.Image = Resource.btnInviteeOff;
          break;
        }
        case GalleryToolbarOptions.UserSharingCircles:
        {
          btnSharingCircle.Image = Resource.btnShareOn;
          btnGallery.Image = Resource.btnGalleryOff;
          btnUserActivity.Image = Resource.btnActivityOff;
          btnShareActivity.Image = Resource.btnActivityOff;
          btnInvitees.Image = Resource.btnInviteeOff;
          break;
        }
        case GalleryToolbarOptions.UserActivities:
        {
          btnUserActivity.Image = Resource.btnActivityOn;
          btnGallery.Image = Resource.btnGalleryOff;
          btnSharingCircle.Image = Resource.btnShareOff;
          btnShareActivity.Image = Resource.btnActivityOff;
          btnInvitees.Image = Resource.btnInviteeOff;
          break;
        }
        case GalleryToolbarOptions.ShareActivities:
        {
          btnShareActivity.Image = Resource.btnActivityOn;
          btnUserActivity.Image = Resource.btnActivityOff;
          btnGallery.Image = Resource.btnGalleryOff;
          btnSharingCircle.Image = Resource.btnShareOff;
          btnInvitees.Image = Resource.btnInviteeOff;
          break;
        }
        case GalleryToolbarOptions.ShareInvitees:
        {
          btnInvitees.Image = Resource.btnInviteeOn;
          btnShareActivity.Image = Resource.btnActivityOff;
          btnUserActivity.Image = Resource.btnActivityOff;
          btnGallery.Image = Resource.btnGalleryOff;
          btnSharingCircle.Image = Resource.btnShareOff;
          break;
        }
      }
      // Asks the control to repaint after the image changes.
      this.Invalidate();
    }

    /// <summary>
    /// Sharing Gallery clicked
    /// </summary>
    private void btnGallery_Click(object sender, EventArgs e)
    {
      // The highlight is updated before subscribers are told, so a handler sees the toolbar
      // already in its new state.
      ShowSelectedButton(GalleryToolbarOptions.ShareGallery);
      if (ih != null)
      {
        ih(GalleryToolbarOptions.ShareGallery);
      }
    }

    /// <summary>
    /// Sharing Circle clicked
    /// </summary>
    private void btnSharingCircle_Click(object sender, EventArgs e)
    {
      ShowSelectedButton(GalleryToolbarOptions.UserSharingCircles);
      if (ih != null)
      {
        ih(GalleryToolbarOptions.UserSharingCircles);
      }
    }

    /// <summary>
    /// User Activities clicked
    /// </summary>
    private void btnActivity_Click(object sender, EventArgs e)
    {
      ShowSelectedButton(GalleryToolbarOptions.UserActivities);
      if (ih != null)
      {
        ih(GalleryToolbarOptions.UserActivities);
      }
    }

    /// <summary>
    /// Share Activities clicked
    /// </summary>
    private void btnShareActivity_Click(object sender, EventArgs e)
    {
      ShowSelectedButton(GalleryToolbarOptions.ShareActivities);
      if (ih != null)
      {
        ih(GalleryToolbarOptions.ShareActivities);
      }
    }

    /// <summary>
    /// Invitees clicked
    /// </summary>
    private void btnInvitees_Click(object sender, EventArgs e)
    {
      ShowSelectedButton(GalleryToolbarOptions.ShareInvitees);
      if (ih != null)
      {
        ih(GalleryToolbarOptions.ShareInvitees);
      }
    }
  }
}
