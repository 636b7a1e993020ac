using System;
using System.Windows.Forms;
using System.Net;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.IO;
using Galvilix.Utility;

namespace ElneRel
{
    [PermissionSet(SecurityAction.LinkDemand, Name="FullTrust")]
    [PermissionSet(SecurityAction.InheritanceDemand, Name="FullTrust")]
	static class Program
	{
		public static string UpdatePath = String.Empty;

		// Through the maker's user32 wrapper, which does nothing where user32 is missing (Mono).
		private static int SetForegroundWindow(IntPtr hWnd) { return Galvilix.Interop.User32.SetForegroundWindow(hWnd); }

		[STAThread]
		static void Main()
		{

		    // initialize the debug log
		    try
		    {
				// A log setup failure is swallowed, so the update check still runs, just without a
				// log file.
				DBG.AddListener("ElneRel.exe.log");
				DBG.INFO("ElneRel has been launched.");
            }
			catch( Exception )
			{
			}

			try
			{	
				UpdateManager update = new UpdateManager();
				if (update.HasUpdates())
				{
					// Only the exact text "True" selects the direct download path. Any other
					// value, lowercase included, shows the browser form.
					if (update.UpdateVersion.DirectDownload == bool.TrueString)
					{
						try
						{
							// check if we have a pending update waiting in the appdata\temp folder
							String SoftwareDistributionDir = Path.Combine( Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData ), ConfigManager.Instance.GetAppDataSubDir()), "temp" );
							try
							{
						
								if (!Directory.Exists(SoftwareDistributionDir))
								{
									// this should be created by installer but cover the bases and create it
									// here when necessary
									Directory.CreateDirectory(SoftwareDistributionDir);
								}
							}
							catch (Exception e)
							{
								DBG.ERROR(e.ToString());
							}

							// if we have a pending update, attempt to install it now.
							// the file name is the last segment of the direct download address
							int lastSlash = update.UpdateVersion.URL.LastIndexOf("/");
							// Everything after the last slash becomes the file name, so
							// "a/b/setup.exe" gives "setup.exe". With no slash, lastSlash is -1
							// and the whole URL is used.
							String lastUpdateFilename = update.UpdateVersion.URL.Substring(lastSlash+1, update.UpdateVersion.URL.Length - lastSlash-1);
							String lastUpdatePath = Path.Combine(SoftwareDistributionDir, lastUpdateFilename);
							// A file already at this path counts as a finished pending download
							// and is installed without fetching it again.
							if (File.Exists(lastUpdatePath))
							{
								// This is set before the form opens because the form's Yes button
								// starts the file at Program.UpdatePath.
								UpdatePath = lastUpdatePath;

								Form updateForm = new UpdateForm();
								SetForegroundWindow(updateForm.Handle);
								updateForm.ShowDialog();
							}
							else
							{
								// otherwise download the update and install it

								try
								{
									// download the update to a temp file
									String tempFileName = Path.GetTempFileName();
									WebClient webClient = new WebClient();
									DBG.INFO("downloading path update:  " + update.UpdateVersion.URL + " to : " + tempFileName);
									// The download goes to a temp file first, so a failed transfer
									// never leaves a partial file under the name checked above.
									webClient.DownloadFile(update.UpdateVersion.URL, tempFileName);

									// copy the file to the appdata temp folder
									File.Copy(tempFileName, lastUpdatePath, true);

									// remove the temp file
									if (File.Exists(tempFileName))
									{
										File.Delete(tempFileName);
									}

									DBG.INFO("The update was successfully downloaded.");
									UpdatePath = lastUpdatePath;
									// now install
									Form updateForm = new UpdateForm();
									SetForegroundWindow(updateForm.Handle);
									updateForm.ShowDialog(); 
								}
								catch (Exception e) 
								{
									DBG.ERROR(e.Message);
								}
							}
						}
						catch (Exception ex)
						{
							DBG.ERROR(ex.ToString());
						}
					}
					else
					{
						// In this mode the form opens the URL in a browser and does not install
						// anything.
						Form updateForm = new UpdateForm(false, update.UpdateVersion.URL);
						SetForegroundWindow(updateForm.Handle);
						updateForm.ShowDialog();
					}

				}
			}
			catch(Exception ex)
			{
				DBG.ERROR(ex.ToString());
			}
		}
	}
}
