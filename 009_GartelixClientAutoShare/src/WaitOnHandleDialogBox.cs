using System;
using System.ComponentModel;
using System.Resources;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Windows.Forms;
using System.Threading;
using System.Security.Permissions;
using System.Configuration;
using System.Globalization;

using DevComponents.DotNetBar;

using Galvilix.Utility;

namespace Gartelix.Client.AutoShare
{
	/// <summary>
	/// Provides a modal dialog box for waiting until a wait handle has been signaled.
	/// </summary>
	/// <remarks>
	/// This class provides a form class derived from System.Windows.Forms.Form that 
	/// provides a modal dialog box that uses a Label to display a message indicating
	/// what is being waited for and one or more buttons allowing the used to wait or
	/// take some actions.
	/// </remarks>
	[PermissionSet(SecurityAction.LinkDemand, Name="FullTrust")]
	[PermissionSet(SecurityAction.InheritanceDemand, Name="FullTrust")]
	public class WaitOnHandleDialogBox : DevComponents.DotNetBar.Office2007Form
	{
		private AutoShareMonitorShell mShell;
		private WaitHandle mHandle;
		private DialogResult mDialogResult;
		private string mProductName;
		private string mMessage;

		private ResourceManager resourcesFormStrings = new ResourceManager("Gartelix.Client.AutoShare.FormStrings", Assembly.GetExecutingAssembly());
		private Button mCancelButton;
        private PictureBox mLogoPic;
        private Label mWaitForServiceLabel;
        private Label mRestartServiceLabel;
        private Button mRestartServiceBtn;
		private bool mCancelled = true;

		private Container components = null;

		#region Constructors and destructors
		/// <summary>
		/// Initializes an instance of the WaitOnHandleDialogBox class.
		/// </summary>
		/// <param name="shell">An instance of the AutoShareMonitorShell class.</param>
		/// <param name="handle">An instance of WaitHandle on which to wait.</param>
		/// <param name="waitMessage">The message to display while waiting.</param>
		/// <param name="showCancel">If true, the dialog box displays a Cancel button.
		/// Otherwise the dialog box does not display a Cancel button.</param>
		/// <remarks>
		/// The new instance of the WaitOnHandleDialogBox class does not display its dialog
		/// box until the Show method is called.
		/// </remarks>
		public WaitOnHandleDialogBox(
			AutoShareMonitorShell shell,
			WaitHandle handle,
			string waitMessage,
			bool showCancel
			)
		{
			// The UI culture must be set before InitializeComponent so that ApplyResources loads
			// the texts for the configured culture. If the CurrentUICulture setting is missing,
			// the CultureInfo constructor throws.
			Thread.CurrentThread.CurrentUICulture = new CultureInfo(ConfigurationManager.AppSettings["CurrentUICulture"]);
			InitializeComponent();
			// DoBranding runs after InitializeComponent because it formats the loaded resource
			// texts, which carry a {0} placeholder for the product name.
			DoBranding();

			// Set member variables
			mShell = shell;
			mHandle = handle;
			// The wait message replaces the label text after branding and is shown exactly as
			// given, without the product name formatted in.
			mWaitForServiceLabel.Text = waitMessage;

			// Optionally display the Cancel button
			if( !showCancel )
			{
				mCancelButton.Hide();
			}
        }
		#endregion
		#region Public members
		/// <summary>
		/// Displays the dialog box.
		/// </summary>
		/// <param name="owner">An instance of an System.Windows.Forms.IWin32Window
		/// class that represents the owner of the modal dialog box.</param>
		/// <returns>The System.Windows.Forms.DialogResult with which the dialog
		/// box was closed.</returns>
		/// <remarks>
		/// The dialog box stays open until the handle has been signaled or the
		/// dialog box is dismissed, for instance with the Cancel button.
		/// </remarks>
		public DialogResult Show(IWin32Window owner)
		{
			if( this.IsDisposed )
			{
				throw new System.ObjectDisposedException("WaitOnHandleDialogBox");
			}

			// Start the thread to wait for the work to be completed once the dialog is shown
			Thread waitThread = new Thread(new ThreadStart(ThreadProc));
			waitThread.Name = "WaitOnHandleThread";
			EventHandler startWait = delegate { waitThread.Start(); };
			Shown += startWait;

			// Display the dialog until the wait thread closes it because the
			// wait handle has been signaled.
			mDialogResult = base.ShowDialog(owner);
			Shown -= startWait;

			// If the dialog was dismissed before the handle was signaled, the wait thread is still
			// blocked in WaitOne. Interrupt wakes it, and ThreadProc catches the resulting
			// exception and returns, so Join does not block until the handle is signaled.
			try 
			{
				// Be sure the thread has terminated
				waitThread.Interrupt();
				waitThread.Join();
			}
			catch( Exception ex)
			{
				// Failures while stopping the wait thread are only logged, and the dialog result
				// is still returned.
				DBG.ERROR( ex.ToString() );
			}

			// Return whether the dialog was just dismissed
			return mDialogResult;
		}

		/// <summary>
		/// Shows the waiting text and enables the restart button, then blocks the calling thread
		/// for one second.
		/// </summary>
		public void SetWaiting()
		{
			if( this.IsDisposed )
			{
				throw new System.ObjectDisposedException("WaitOnHandleDialogBox");
			}

			// The resource string takes the product name as {0}. mProductName is set in
			// DoBranding.
			mWaitForServiceLabel.Text = String.Format(resourcesFormStrings.GetString("WaitingForService.Text"), mProductName);
			mRestartServiceBtn.Enabled = true;
			// Refresh repaints at once, so the new text is drawn before the Sleep below blocks the
			// thread.
			Refresh();
			Thread.Sleep(1000);
		}

		/// <summary>
		/// Shows the restarting text and disables the restart button until SetWaiting enables it
		/// again, then blocks the calling thread for one second.
		/// </summary>
		public void SetRestarting()
		{
			if( this.IsDisposed )
			{
				throw new System.ObjectDisposedException("WaitOnHandleDialogBox");
			}

			mWaitForServiceLabel.Text = string.Format(resourcesFormStrings.GetString("RestartingService.Text"), mProductName);
			mRestartServiceBtn.Enabled = false;
			Refresh();
			Thread.Sleep(1000);
		}

		/// <summary>
		/// Indicates whether the dialog box was cancelled.
		/// </summary>
		/// <remarks>
		/// This property tells the client whether the work it was
		/// waiting on was completed or whether the work was cancelled.
		/// </remarks>
		public bool Cancelled
		{
			get 
			{
				if( this.IsDisposed )
				{
					throw new System.ObjectDisposedException("WaitOnHandleDialogBox");
				}
				// Starts true and is cleared only by ThreadProc when the handle is signaled and
				// the dialog result is not Cancel. A dismissed or failed wait therefore reports
				// cancelled.
				return mCancelled;
			}
		}

		/// <summary>
		/// Specifies the message in the dialog box as it changes.
		/// </summary>
		/// <remarks>
		/// This property is settable so that the client can update the message as
		/// the task on which it is waiting progresses.  The update of the label is
		/// posted to the thread that created this dialog box.
		/// </remarks>
		public string Message
		{
			set 
			{
				if( this.IsDisposed )
				{
					throw new System.ObjectDisposedException("WaitOnHandleDialogBox");
				}
				mMessage = value;
				// BeginInvoke posts the update to the thread that owns the window handle and
				// returns at once, so the handle must already exist. If the message is set several
				// times before the post runs, the label shows the last value.
				BeginInvoke( new MethodInvoker(UpdateMessage) );
			}
		}
		#endregion		

		#region Protected mebmers
		protected override void Dispose( bool disposing )
		{
			// The IsDisposed guard makes a second Dispose call do nothing. Failures in
			// base.Dispose are logged, not rethrown.
			if( !this.IsDisposed )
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
					catch( Exception ex )
					{
						DBG.ERROR(ex.ToString());
					}
				}
			}
		}

		/// <summary>
		/// The thread procedure used to wait on the wait handle.
		/// </summary>
		/// <remarks>
		/// This method is the thread procedure executed on another
		/// thread whose approach to completion signifies that the
		/// wait handle used to construct this object has been
		/// signaled.
		/// </remarks>
		protected void ThreadProc()
		{
			if( this.IsDisposed )
			{
				throw new System.ObjectDisposedException("WaitOnHandleDialogBox");
			}
			try
			{
				// Wait for the work to be completed
				mHandle.WaitOne();
				// If the dialog was not dismissed with the Cancel button,
				// indicate it was not cancelled..
				if( mDialogResult != DialogResult.Cancel )
				{
					mCancelled = false;
				}

				// Close the dialog on the UI thread
				BeginInvoke( new MethodInvoker(Close) );
			}
			catch( ThreadAbortException ex )
			{
				// An abort is logged as information only. The ThreadInterruptedException raised by
				// the Interrupt in Show falls to the general handler below.
				DBG.INFO( ex.ToString() );
			}
			catch( Exception ex)
			{
				DBG.ERROR( ex.ToString() );
			}
		}
		#endregion

		#region Private members
		/// <summary>
		/// Required method for Visual Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            ComponentResourceManager resources = new ComponentResourceManager(typeof(WaitOnHandleDialogBox));
            this.mCancelButton = new System.Windows.Forms.Button();
            this.mWaitForServiceLabel = new System.Windows.Forms.Label();
            this.mLogoPic = new System.Windows.Forms.PictureBox();
            this.mRestartServiceLabel = new System.Windows.Forms.Label();
            this.mRestartServiceBtn = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.mLogoPic)).BeginInit();
            this.SuspendLayout();
            // 
            // mCancelButton
            // 
            this.mCancelButton.BackColor = System.Drawing.SystemColors.Control;
            this.mCancelButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.mCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.mCancelButton.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.mCancelButton, "mCancelButton");
            this.mCancelButton.Name = "mCancelButton";
            this.mCancelButton.UseVisualStyleBackColor = false;
            // 
            // mWaitForServiceLabel
            // 
            this.mWaitForServiceLabel.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.mWaitForServiceLabel, "mWaitForServiceLabel");
            this.mWaitForServiceLabel.Name = "mWaitForServiceLabel";
            // 
            // mLogoPic
            // 
            this.mLogoPic.BackColor = System.Drawing.Color.Transparent;
            this.mLogoPic.Image = global::Gartelix.Client.AutoShare.FormStrings.ElvaRo48x48;
            resources.ApplyResources(this.mLogoPic, "mLogoPic");
            this.mLogoPic.Name = "mLogoPic";
            this.mLogoPic.TabStop = false;
            // 
            // mRestartServiceLabel
            // 
            this.mRestartServiceLabel.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.mRestartServiceLabel, "mRestartServiceLabel");
            this.mRestartServiceLabel.Name = "mRestartServiceLabel";
            // 
            // mRestartServiceBtn
            // 
            this.mRestartServiceBtn.BackColor = System.Drawing.SystemColors.Control;
            this.mRestartServiceBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.mRestartServiceBtn.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.mRestartServiceBtn, "mRestartServiceBtn");
            this.mRestartServiceBtn.Name = "mRestartServiceBtn";
            this.mRestartServiceBtn.UseVisualStyleBackColor = false;
            this.mRestartServiceBtn.Click += new System.EventHandler(this.mRestartServiceBtn_Click);
            // 
            // WaitOnHandleDialogBox
            // 
            this.AcceptButton = this.mRestartServiceBtn;
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.CancelButton = this.mCancelButton;
            this.Controls.Add(this.mRestartServiceBtn);
            this.Controls.Add(this.mRestartServiceLabel);
            this.Controls.Add(this.mLogoPic);
            this.Controls.Add(this.mWaitForServiceLabel);
            this.Controls.Add(this.mCancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WaitOnHandleDialogBox";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.mLogoPic)).EndInit();
            this.ResumeLayout(false);

		}
		/// <summary>
		/// Do localized branding for this modal dialog box.
		/// </summary>
		private void DoBranding()
		{
			Branding branding = Branding.Instance;

			// Set branded icon
			branding.SetWindowIcon( this );

			// Set branded brackground
			bool foundImage = branding.SetWindowBackground( this );
			// If the form has a background image then set its label to
			// a color contrasting with the background.
			if( foundImage )
			{
				// When no background image is found, the designer colors are kept.
				branding.SetRegularTextColor( mWaitForServiceLabel );
				branding.SetRegularTextColor( mRestartServiceLabel );
			}

			// Set branded logo
			branding.SetImage( mLogoPic );

			// Set branded buttons
			branding.SetButton( mCancelButton );
			branding.SetButton( mRestartServiceBtn );

			// Set name where ever necessary (product, company, ...)
			// Set branded product name
			mProductName = branding.GetName( Branding.NameType.Product );
			// Text and the label and button texts below must have no stray braces and no
			// placeholder beyond {0}, or string.Format throws a FormatException.
			Text = string.Format( Text, mProductName );
			// Set last name
			mRestartServiceLabel.Text = string.Format( mRestartServiceLabel.Text, mProductName );
			// Set button text
			mRestartServiceBtn.Text = string.Format( mRestartServiceBtn.Text, mProductName );
		}

		/// <summary>
		/// Update the message on the UI thread.
		/// </summary>
		/// <remarks>
		/// This method is invoked on the UI thread in the sequence of events
		/// processed as part of a message loop to perform the update of the
		/// message used to indicate the current task.
		/// 
		/// When done on the UI thread, the UI can be left active to support active
		/// painting during the update of the message.
		/// 
		/// This method does not assume it is in a separate or same thread from
		/// any thread that may update its message data member.
		/// </remarks>
		private void UpdateMessage()
		{
			if( InvokeRequired )
			{
				// UpdateMessage is meant to arrive through BeginInvoke. A direct call from another
				// thread is logged and ignored.
				DBG.ERROR("UpdateMessage called on non-UI thread.");
				return;
			}
			mWaitForServiceLabel.Text = mMessage;
		}
		#endregion

        private void mRestartServiceBtn_Click(object sender, EventArgs e)
        {
            mShell.DoRestartService();
		}
    }
}
