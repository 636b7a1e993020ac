/*
 * Shows a topmost notification window without a taskbar entry, with a message label and a 64x64
 * picture, placed at the lower-right of the working area under the cursor. UpdateMessage sets the
 * label and, while AutoShow is true, repositions the form and calls FadeIn; it asserts it runs on
 * the UI thread, so other threads go through mDelegateUpdateMessage. Title and SetImage change the
 * caption and picture after construction.
 */
#define TRACE

using System;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;

using Galvilix.DataClad.UI;
using Galvilix.Utility;
using System.IO;

namespace Gartelix.Client.AutoShare
{
	/// <summary> Form that appears in the lower-right corner of the screen.
	/// </summary>
	[System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.LinkDemand, Name = "FullTrust")]
	[System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.InheritanceDemand, Name = "FullTrust")]
	public class NotificationFormImage : FadingForm
	{
		/// <summary>Handles changing the form when done from a separate thread </summary>
		public DelegateUpdateString mDelegateUpdateMessage;

		/// <summary>
		/// Last working area used for placement; the zero default makes the first UpdateLocation
		/// snap the form to the corner.
		/// </summary>
		private Rectangle mScreenSize;
		private System.ComponentModel.Container components;

        private System.Windows.Forms.PictureBox mPicImage;
        private System.Windows.Forms.Label mMessageLabel;
		
		[Category ( "Behavior" )
		, DefaultValue ( "True" )
		, Description ( "Whether the form appears when the Message field is changed" ) ]
		public bool AutoShow
		{
			get
			{
				if( IsDisposed)
				{
					throw new System.ObjectDisposedException ( "Object Disposed" );
				}

				return mAutoShow;
			}
			set
			{
				if( IsDisposed)
				{
					throw new System.ObjectDisposedException ( "Object Disposed" );
				}

				mAutoShow = value;
			}
		}
		
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NotificationFormImage));
            this.mMessageLabel = new System.Windows.Forms.Label();
            this.mPicImage = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.mPicImage)).BeginInit();
            this.SuspendLayout();
            // 
            // mMessageLabel
            // 
            this.mMessageLabel.BackColor = System.Drawing.Color.Lavender;
            resources.ApplyResources(this.mMessageLabel, "mMessageLabel");
            this.mMessageLabel.Name = "mMessageLabel";
            // 
            // mPicImage
            // 
            resources.ApplyResources(this.mPicImage, "mPicImage");
            this.mPicImage.Name = "mPicImage";
            this.mPicImage.TabStop = false;
            // 
            // NotificationFormImage
            // 
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.Color.Lavender;
            this.Controls.Add(this.mPicImage);
            this.Controls.Add(this.mMessageLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NotificationFormImage";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.mPicImage)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

		private System.Resources.ResourceManager resourcesFormStrings =
			new System.Resources.ResourceManager("Gartelix.Client.AutoShare.FormStrings", 
			System.Reflection.Assembly.GetExecutingAssembly() );

		public NotificationFormImage()
		{
			if( IsDisposed)
			{
				throw new System.ObjectDisposedException ( "Object Disposed" );
			}

			// Set before InitializeComponent so ApplyResources loads the layout and texts for the
			// configured culture.
			Thread.CurrentThread.CurrentUICulture = new CultureInfo (
				ConfigurationManager.AppSettings["CurrentUICulture"] );

			InitializeComponent();

			DoBranding();
			UpdateLocation();

			mDelegateUpdateMessage = new DelegateUpdateString(UpdateMessage );
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( !IsDisposed)
			{
				try
				{
					if( disposing )
					{
						if(components != null)
						{
							components.Dispose();
						}
					
					}
				}
				finally
				{
					try
					{
						base.Dispose( disposing );
					}
					catch(Exception ex)
					{
						DBG.ERROR ( ex.ToString ());	
					}
				}
			}
		}
		private void DoBranding()
		{
			// Default caption; setting Title later overwrites it.
			this.Text = "Receiving files...";
		}

		private void UpdateLocation()
		{
			Rectangle workingArea = Screen.GetWorkingArea(Cursor.Position);

			if ( (mScreenSize.Width == 0) && (mScreenSize.Height == 0) )
			{
				// Example: a 1600x860 working area and a 250x90 form put the top-left corner at
				// (1350, 770).
				SetDesktopLocation(workingArea.Right - Width, workingArea.Bottom - Height);
			}
			else
			{
				// After the first placement the form only moves left or up by how much the working
				// area shrank, e.g. a bottom edge going from 1040 to 728 lifts it 312 pixels.
				if (mScreenSize.Right > workingArea.Right)
				{
					SetDesktopLocation(
						Location.X - (mScreenSize.Right - workingArea.Right),
						Location.Y );
				}
				if (mScreenSize.Bottom > workingArea.Bottom)
				{
					SetDesktopLocation(
						Location.X,
						Location.Y - (mScreenSize.Bottom - workingArea.Bottom) );
				}
			}

			// Stored so the next call compares against this area.
			mScreenSize = workingArea;
		}

		public void UpdateMessage(string s)
		{
			Trace.Assert(!InvokeRequired, "Updating UI on a wrong thread");
			mMessageLabel.Text = s;

			if (mAutoShow)
			{
				UpdateLocation();
				FadeIn();
			}
		}

		private bool mAutoShow = true;

        public string Title
        {
            set
            {
                this.Text = value;
            }
        }

        public void SetImage(string file)
        {
            try
            {
                if (file != null || file != string.Empty)
                {
                    if (File.Exists(file))
                    {
                        // The viewer loads the file scaled to 64 pixels on each side; its Image
                        // replaces the picture only when non-null, so a failed load keeps the
                        // previous picture.
                        ImageViewer iv = new ImageViewer();
                        iv.LoadImage(file, 64, 64);
                        iv.Width = 64;
                        iv.Height = 64;
                        if (iv.Image != null)
                        {
                            mPicImage.Image = iv.Image;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception while loading is logged and swallowed, leaving the form as it was.
                DBG.ERROR(ex.ToString());
            }
        }
	}
}
