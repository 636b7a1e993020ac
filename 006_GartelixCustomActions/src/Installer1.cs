using System;

using System.ComponentModel;
using System.Collections;
using System.Diagnostics;
using System.Configuration.Install;
using Microsoft.Win32;
using System.IO;

namespace Gartelix.CustomActions
{
	/// <summary>
	/// gartelix InstallShield 9 Custom Action Code.  This currently is only used in the uninstall.
	/// </summary>
	[RunInstaller(true)]
	public class Installer1 : System.Configuration.Install.Installer
	{

		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Overriden base method for the class
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose( bool disposing )
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
   
		/// <summary>
		/// required method by designer to be called by the sites constructor
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}

		#region variables

		/// <summary>
		/// Default survey address, replaced by the registry value "uninstallURL" when
		/// gartelixBeforeUninstallHandler runs.
		/// </summary>
		private string url = "http://www.surveymonkey.com/s.aspx?sm=SURVEY_ID_PLACEHOLDER";

		#endregion

		/// <summary>
		/// INitilize Methods called when container is created
		/// </summary>
		public Installer1()
		{
			InitializeComponent();

			// Setup after event handlers
			AfterUninstall += new InstallEventHandler(gartelixAfterUninstallHandler);
			BeforeUninstall += new InstallEventHandler(gartelixBeforeUninstallHandler);
		}

		private void gartelixBeforeUninstallHandler(object sender, InstallEventArgs e)
		{
			// read installed directory info.
			using ( RegistryKey regKey = Registry.CurrentUser.OpenSubKey( @"Software\Gartelix\Gartelix Share\CurrentVersion" ) )
			{
				url = regKey.GetValue( "uninstallURL" ).ToString();
			}
		}

		private void gartelixAfterUninstallHandler(object sender, InstallEventArgs e)
		{
			LaunchWebBrowser();
			RemoveInstalledFolder();
			RemoveUserInstantFolder();
		}


		/// <summary>
		/// Launches the default web browser to the survey
		/// 
		/// </summary>
		private void LaunchWebBrowser()
		{
			// Any failure to open the browser is swallowed so it cannot stop the uninstall.
			try
			{
				if ( url != null )
					Process.Start( url );
			}
			catch
			{}
		}

		/// <summary>
		/// Deletes folder from installed folder
		/// </summary>
		private void RemoveInstalledFolder()
		{
			// Failures are swallowed, so a folder that is missing or cannot be fully deleted is
			// left as it is.
			try
			{
				string path = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
				path += @"\Gartelix\Gartelix Share";
				// The recursive delete removes the folder with all its files and subfolders.
				if(Directory.Exists(path))
					Directory.Delete(path,true);
			}
			catch
			{}
		}

		/// <summary>
		/// Deletes folders from user profile
		/// </summary>
		private void RemoveUserInstantFolder()
		{
			try
			{
				string path = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
				path += @"\Gartelix\Gartelix Share";
				if(Directory.Exists(path))
					Directory.Delete(path,true);
			}
			catch
			{}
		}

		/// <summary>
		/// This function is called after the uninstaller has uninstalled the product.
		/// However, since InstallShield still has a handle on the files in question, they will end up
		/// not being deleted since we still have a handle on them.
		/// 
		/// By shutting down the processes here, we free up the handles
		/// and allow for the files to be deleted.
		/// </summary>
		/// <param name="savedState">This parameter will be passed into the Rollback</param>
		public override void Uninstall(System.Collections.IDictionary savedState)
		{
			// close the gartelixShare process to free up locked files during the uninstall.
			Process[] processlist = Process.GetProcessesByName( "GartelixShare" );
			// Every process with this name is ended before base.Uninstall runs, so its files are
			// no longer held open when they are removed. When none is running the array is empty
			// and the loop does nothing.
			for(int i = 0; i < processlist.Length; i++) 
			{
				processlist[i].Kill();
			}

			// Always call base!!
			base.Uninstall (savedState);
		}
	} 
}
