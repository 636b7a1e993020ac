/*
 * Shows a small topmost tool window at the lower-right of the working area, holding a message and
 * a link that opens a download folder. Setting Message goes through UpdateMessage, which writes
 * the label and, while AutoShow is true, repositions the form and calls FadeIn. UpdateMessage
 * asserts it runs on the UI thread, so other threads marshal through mDelegateUpdateMessage; the
 * TRACE define keeps that assertion compiled in. The link does nothing until DownloadPath has been
 * set to an existing folder.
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

using Galvilix.Interop;

namespace Gartelix.Client.AutoShare
{
	/// <summary> Form that appears in the lower-right corner of the screen.
	/// </summary>
	[System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.LinkDemand, Name = "FullTrust")]
	[System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.InheritanceDemand, Name = "FullTrust")]
	public class NotificationForm : FadingForm
	{
		/// <summary>Handles changing the form when done from a separate thread </summary>
		public DelegateUpdateString mDelegateUpdateMessage;

		/// <summary>
		/// Working area seen on the last UpdateLocation call; the all-zero default marks that no
		/// placement has happened yet.
		/// </summary>
		private Rectangle mScreenSize;
		private System.ComponentModel.Container components;

		private System.Windows.Forms.LinkLabel mViewFilesLinkLabel;
		private System.Windows.Forms.Label mMessageLabel;
			
		/// <summary>
		/// When false, Message only changes the label text; the form is neither moved nor faded in.
		/// </summary>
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

		[Category ( "Behavior" )
			, Description ( "Message displayed in the form" ) ]
		public string Message
		{
			// Assigning from a non-UI thread trips the assertion in UpdateMessage, so such callers
			// invoke mDelegateUpdateMessage instead.
			set
			{
				if( IsDisposed)
				{
					throw new System.ObjectDisposedException ( "Object Disposed" );
				}		
				UpdateMessage(value);
			}
		}

		[Category ( "Behavior" )
			, Description ( "Message displayed in the form" ) ]
		public string DownloadPath
		{
			set
			{
				if( IsDisposed)
				{
					throw new System.ObjectDisposedException ( "Object Disposed" );
				}		
                mDownloadPath = value;
			}
		}
	
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NotificationForm));
            this.mMessageLabel = new System.Windows.Forms.Label();
            this.mViewFilesLinkLabel = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // mMessageLabel
            // 
            this.mMessageLabel.BackColor = System.Drawing.Color.Lavender;
            resources.ApplyResources(this.mMessageLabel, "mMessageLabel");
            this.mMessageLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.mMessageLabel.Name = "mMessageLabel";
            // 
            // mViewFilesLinkLabel
            // 
            resources.ApplyResources(this.mViewFilesLinkLabel, "mViewFilesLinkLabel");
            this.mViewFilesLinkLabel.Name = "mViewFilesLinkLabel";
            this.mViewFilesLinkLabel.TabStop = true;
            this.mViewFilesLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.mViewFilesLinkLabel_LinkClicked);
            // 
            // NotificationForm
            // 
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.Color.Lavender;
            this.Controls.Add(this.mViewFilesLinkLabel);
            this.Controls.Add(this.mMessageLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NotificationForm";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		private System.Resources.ResourceManager resourcesFormStrings =
			new System.Resources.ResourceManager("Gartelix.Client.AutoShare.FormStrings", 
			System.Reflection.Assembly.GetExecutingAssembly() );

		public NotificationForm()
		{
			if( IsDisposed)
			{
				throw new System.ObjectDisposedException ( "Object Disposed" );
			}

			// Set before InitializeComponent because ApplyResources reads the current UI culture
			// to pick localized texts and sizes; a missing CurrentUICulture setting makes the
			// CultureInfo constructor throw.
			Thread.CurrentThread.CurrentUICulture = new CultureInfo (
				ConfigurationManager.AppSettings["CurrentUICulture"] );

			InitializeComponent();

			DoBranding();
			// Placement reads Width and Height, so it must follow InitializeComponent, which sizes
			// the form.
			UpdateLocation();

			mDelegateUpdateMessage = new DelegateUpdateString(UpdateMessage );
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Repeated Dispose calls do nothing, and a failure in the base dispose is logged
			// rather than rethrown.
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
			Branding b = Branding.Instance;
			b.SetWindowName(this, Branding.NameType.DisplayReceiveNotification );
		}

		private void UpdateLocation()
		{
			Rectangle workingArea = Screen.GetWorkingArea(Cursor.Position);

			// First placement example: a 1920x1040 working area and a 300x100 form put the
			// top-left corner at (1620, 940).
			if ( (mScreenSize.Width == 0) && (mScreenSize.Height == 0) )
			{
				SetDesktopLocation(workingArea.Right - Width, workingArea.Bottom - Height);
			}
			else
			{
				// Later calls only shift the form left or up by how far the working area shrank,
				// e.g. a right edge going from 1920 to 1600 moves it 320 pixels left; a larger
				// area leaves it in place.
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

			mScreenSize = workingArea;
		}

		private void UpdateMessage(string s)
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
		private string mDownloadPath = string.Empty;

        private void mViewFilesLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // With an empty path or a missing folder nothing happens and the form stays open;
            // Close follows only the launch request.
            if (mDownloadPath != string.Empty)
            {
                if (System.IO.Directory.Exists(mDownloadPath))
                {
                    Shell32.ShellExecuteA(0, "explore", mDownloadPath,
                                              null, // parameters
                                              null, // working_directory
                                              Shell32.SW_SHOWNORMAL);
                    Close();
                }
            }
        }
	}
}
