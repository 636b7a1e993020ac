/*
 * Entry point of a Windows screen saver that acts on the standard /c, /p and /s switches. Startup
 * first compares the executable path with its full form. If they differ, it relaunches the full
 * path with the same arguments and exits once that child finishes. Otherwise it settles a default
 * image directory and then does one of three things: opens the options dialog, draws a logo into
 * the preview window whose handle follows /p, or starts an external photo player with options
 * built from the saved settings.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows;
using System.Runtime.InteropServices;
using System.Windows.Interop;
using System.Diagnostics;
using System.Windows.Automation.Peers;

namespace ScreenSaver
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>


    public partial class App : Application
    {
        /// <summary>
        /// Four ints in the same order as the Win32 RECT that GetClientRect fills.
        /// </summary>
        public struct RECT
        {
            public int left;
            public int top;
            public int right;
            public int bottom;

            public RECT(int l, int t, int r, int b)
            {
                this.left = l;
                this.top = t;
                this.right = r;
                this.bottom = b;
            }
        }

        #region API wrapper
        [DllImport("user32.DLL", CharSet = CharSet.Auto)]
        private static extern bool IsWindowVisible(IntPtr hWnd);

        [DllImport("user32.dll")]
        private static extern bool GetClientRect(IntPtr hWnd, ref RECT rect);

        #endregion

        private void Application_Startup(object sender, StartupEventArgs e)
        {
            // check if arguments are set in environment variable
            // if so, create new process running from where the exe file is and pass the argument through
            // after the process ends, shutdown application
            var execPath = System.Windows.Forms.Application.ExecutablePath;
            var fullPath = Path.GetFullPath(execPath);
            // Arguments containing spaces are wrapped in quotes, so /p and 1234 give "/p 1234",
            // and an argument a b is passed as "a b" with quotes. The string is also stored in an
            // environment variable, which the started child inherits and reads back below.
            if (execPath != fullPath) // running from somewhere else
            {
                try
                {
                    string argStr = "";
                    string prefix = "";
                    foreach (string arg in e.Args)
                    {
                        string argToAppend = arg;
                        if (argToAppend.Contains(" "))
                            argToAppend = "\"" + arg + "\"";
                        argStr = argStr + prefix + argToAppend;
                        prefix = " ";
                    }
                    Environment.SetEnvironmentVariable(ScreenSaver.Properties.Resources.EnvironmentVariableNameForArguments, argStr);
                    Process runningProcess = Process.Start(fullPath, argStr);
                    runningProcess.WaitForExit();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }

                Shutdown();
            }
            else
            {
                string dir;
                // An empty or vanished image directory is replaced by the documents subfolder
                // named in resources, or by My Pictures when that subfolder is missing, and the
                // choice is saved at once.
                if (ScreenSaver.Properties.Settings.Default.ImageDirectory == "" || !Directory.Exists(ScreenSaver.Properties.Settings.Default.ImageDirectory))
                {
                    dir = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\" + ScreenSaver.Properties.Resources.GartelixShareDefaultSubscribeFolderName;
                    if (!Directory.Exists(dir))
                        dir = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
                    ScreenSaver.Properties.Settings.Default.ImageDirectory = dir;
                    ScreenSaver.Properties.Settings.Default.Save();
                }

                string argStr = null;
                argStr = Environment.GetEnvironmentVariable(ScreenSaver.Properties.Resources.EnvironmentVariableNameForArguments);
                // With no inherited string and no arguments, the options dialog opens and Shutdown
                // is not called on this path, unlike the argument-driven ones.
                if (argStr == null && e.Args.Length == 0)
                {
                    ShowOptionsDialog();
                }
                else
                {

                    string[] eachArgs;
                    if (argStr == null)
                        eachArgs = (string[])e.Args.Clone();
                    else
                    {
                        // The inherited string is split on single spaces, so "/p 1234" gives /p
                        // and 1234; the variable is then set to empty so it is not read again.
                        char[] sep = { ' ' };
                        eachArgs = argStr.Split(sep);
                        Environment.SetEnvironmentVariable(ScreenSaver.Properties.Resources.EnvironmentVariableNameForArguments, "");
                    }

                    // Only the first two characters, lowercased, choose the mode, so /S and
                    // /c:1234 match /s and /c; the first argument therefore needs at least two
                    // characters. For /p the next argument is the preview window handle as a
                    // decimal integer.
                    switch (eachArgs[0].Substring(0, 2).ToLower())
                    {
                        case "/c":
                            ShowOptionsDialog();
                            break;
                        case "/p":
                            ShowPreview(int.Parse(eachArgs[1]));
                            Shutdown();
                            break;
                        case "/s":
                            LaunchScreenSaver();
                            Shutdown();
                            break;
                        default:
                            MessageBox.Show("Invalid argument: " + eachArgs[0], "Gartelix Screen Saver", MessageBoxButton.OK, MessageBoxImage.Error);
                            Shutdown();
                            break;
                    }
                }
            }
        }

        private static void ShowOptionsDialog()
        {
            OptionsDialog dialog = new OptionsDialog();
            dialog.Show();
        }

        /// <summary>
        /// Blocks until the photo player exits; any failure inside the try, not only a missing
        /// executable, shows the Could not locate message.
        /// </summary>
        private static void LaunchScreenSaver()
        {
            // PhotoPlayer path
            string photoPlayerPath;
            photoPlayerPath = ScreenSaver.Properties.Resources.PhotoPlayerApp;

            try
            {
                // get parameters
                string photoDirToDisplay = ScreenSaver.Properties.Settings.Default.ImageDirectory;

                // check existence of PhotoPlayer.exe
                if (!File.Exists(photoPlayerPath))
                    photoPlayerPath = Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) + "\\" + ScreenSaver.Properties.Resources.PhotoPlayerApp;

                // Example: /s /d "C:\Pics" /nr /m "C:\Themes\t.xml" /sn "Stylish". A trailing
                // backslash ("D:\") is cut, as it would escape the closing quote.
                string argStr = "/s " + "/d " + "\"" + photoDirToDisplay.TrimEnd('\\') + "\"";
                if (!ScreenSaver.Properties.Settings.Default.IncludeSubDirectory)
                {
                    argStr = argStr + " /nr";
                }

                // Embedded themes store an empty ScenarioFile, so for them only /sn is passed and
                // no /m.
                if (ScreenSaver.Properties.Settings.Default.ScenarioFile.Length > 0)
                {
                    argStr = argStr + " /m " + "\"" + ScreenSaver.Properties.Settings.Default.ScenarioFile + "\"";
                }

                if (ScreenSaver.Properties.Settings.Default.ScenarioName.Length > 0)
                {
                    argStr = argStr + " /sn " + "\"" + ScreenSaver.Properties.Settings.Default.ScenarioName + "\"";
                }

                // launch process
                Process runningProcess = Process.Start(photoPlayerPath, argStr);
                runningProcess.WaitForExit();
            }
            catch (Exception)
            {
                MessageBox.Show("Could not locate " + photoPlayerPath, "Gartelix Screen Saver", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Client coordinates from GetClientRect start at 0,0, so the logo is stretched over the
        /// whole client area of the preview window.
        /// </summary>
        private static void ShowPreview(int hwnd_id)
        {
            RECT rect = new RECT();
            GetClientRect((IntPtr)hwnd_id, ref rect);

            // 3 seconds since the process
            DateTime flag_time = DateTime.Now.AddSeconds(3);
            // Polls every 100 ms for up to 3 seconds for the window to become visible; if it stays
            // hidden, the drawing loop below does not run.
            while (!IsWindowVisible((IntPtr)hwnd_id))
            {
                if (DateTime.Now >= flag_time) break;
                System.Threading.Thread.Sleep(100);
            }

            // draw gartelix logo
            try
            {
                Graphics g = Graphics.FromHwnd((IntPtr)hwnd_id);
                IntPtr hbitmap = ScreenSaver.Properties.Resources.gartelix_logo_160x112.GetHbitmap();
                Image img = Image.FromHbitmap(hbitmap);
                // Redraws every 100 ms while the window stays visible; a drawing exception ends
                // the loop, and the outer catch drops any other failure without a message.
                while (IsWindowVisible((IntPtr)hwnd_id))
                {
                    try
                    {
                        g.DrawImage(img, new System.Drawing.Rectangle(rect.left, rect.top, rect.right - rect.left, rect.bottom - rect.top));
                    }
                    catch
                    {
                        break;
                    }

                    System.Threading.Thread.Sleep(100);
                }
                img.Dispose();
                g.Dispose();
            }
            catch
            { }
        }
    }
}
