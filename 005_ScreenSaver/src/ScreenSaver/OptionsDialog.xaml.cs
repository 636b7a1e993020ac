/*
 * Options window for the screen saver, editing the user settings for the image directory and the
 * scenario. At construction it builds a map from scenario name to file path and fills the combo
 * box from it. The map holds two embedded names with an empty path, plus every scenario found in
 * XML files under the common documents theme folder. The text box and combo box handlers write
 * straight into Settings.Default. Save checks the directory and scenario file before persisting,
 * while Cancel closes without saving.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Runtime.InteropServices;
using System.Text;
using BelnoBex;
using ScreenSaver.Properties;

namespace ScreenSaver
{
    public partial class OptionsDialog : Window
    {
        #region constants

        private const int MAX_PATH = 260;

        // retrieve the common documents path
        private const int CSIDL_COMMON_DESKTOPDIRECTORY = 0x0019; // <user name>\Common Desktop. Valid only for Windows NT systems.
        private const int CSIDL_COMMON_DOCUMENTS = 0x002e;       // <user name>\Common Documents. Valid only for Windows NT systems.

        #endregion
        #region method

        [DllImport("shfolder.dll", CharSet = CharSet.Auto)]
        private static extern int SHGetFolderPath(IntPtr hwndOwner,
                                                  int nFolder,
                                                  IntPtr hToken,
                                                  int dwFlags,
                                                  StringBuilder lpszPath);

        #endregion
        #region member variables

        private ScenarioParser scenarioParser;
        /// <summary>
        /// Maps a scenario name to its XML path; an empty path marks an embedded theme with no
        /// file.
        /// </summary>
        private Dictionary<string, string> themes = new Dictionary<string, string>();

        #endregion
        #region constructor

        public OptionsDialog()
        {
            InitializeComponent();

            textBox_PhotoDir.Text = Settings.Default.ImageDirectory;
            CreateThemeList();
            PopulateScenarioComboBoxItems();
        }


        #endregion

        #region static interface
        /// <summary>
        /// Fills a MAX_PATH-sized buffer with the path of the given CSIDL folder and returns it as
        /// a string.
        /// </summary>
        public static string GetSpecialFolderPath(int csidl_id)
        {
            StringBuilder str = new StringBuilder(MAX_PATH);
            SHGetFolderPath(IntPtr.Zero,
                            csidl_id,
                            IntPtr.Zero,
                            0,          // retrieve the default path
                            str);
            return str.ToString();
        }
        #endregion

        #region private functions
        private void CreateThemeList()
        {
            themes.Add(ScreenSaver.Properties.Resources.EmbeddedTheme1, "");
            themes.Add(ScreenSaver.Properties.Resources.EmbeddedTheme2, "");

            string themeDirPath = GetSpecialFolderPath(CSIDL_COMMON_DOCUMENTS) + "\\" + ScreenSaver.Properties.Resources.ThemeFilesDirectory;
            // is there any scenario files in theme files directory?
            try
            {
                // A missing folder makes GetFiles throw, which is caught below and leaves only the
                // embedded themes. The extension test ignores case, so a.Xml counts, and a file
                // whose root is not Gartelix adds nothing.
                string[] files = Directory.GetFiles(themeDirPath);
                foreach (string file in files)
                {
                    if (file.ToUpper().EndsWith(".XML"))
                    {
                        // check if this is GARTELIX scenario file
                        scenarioParser = new ScenarioParser();
                        scenarioParser.LoadScenarioFile(file);
                        foreach (string sName in scenarioParser.scenarios.Keys)
                        {
                            try
                            {
                                // A name already present, whether embedded or from an earlier
                                // file, throws and is skipped, so the first file listed keeps it.
                                themes.Add(sName, file);
                            }
                            catch (Exception)
                            {
                            }
                        }

                        scenarioParser = null;
                    }





                }
            }
            catch (Exception)
            {
            }
        }

        private void button_Save_Click(object sender, RoutedEventArgs e)
        {
            string imageDir = textBox_PhotoDir.Text;
            // check if a file is specified
            if (File.Exists(imageDir))
            {
                // A file path is cut back to its folder, so C:\Pics\a.jpg becomes C:\Pics; a path
                // with no backslash is rejected.
                int slashLocation = imageDir.LastIndexOf("\\");
                if (slashLocation < 0)
                {
                    MessageBox.Show("Specified path is not a directory", "Error");
                    return;
                }
                else
                {
                    imageDir = imageDir.Remove(slashLocation);
                    textBox_PhotoDir.Text = imageDir;
                    Settings.Default.ImageDirectory = imageDir;
                }
            }


            // check if image directory is valid
            if (!Directory.Exists(imageDir))
            {
                MessageBox.Show("Specified path is not a directory", "Error");
                return;
            }

            // Check if the selected scenario file is BelnoBex Format
            // by trying to parse it.
            scenarioParser = new ScenarioParser();
            // Embedded themes carry an empty ScenarioFile and skip this check; any other file must
            // load as a Gartelix file.
            if (Settings.Default.ScenarioFile.Length > 0 && !scenarioParser.LoadScenarioFile(Settings.Default.ScenarioFile))
            {
                MessageBox.Show("Specified Scenario File is not in Gartelix Slideshow Format", "Error");
                scenarioParser = null;
                PopulateScenarioComboBoxItems();
                return;
            }

            // save option settings
            Settings.Default.Save();
            Close();
        }

        /// <summary>
        /// Closes without Save, so values the handlers wrote into Settings.Default are not
        /// persisted.
        /// </summary>
        private void button_Cancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
        #endregion

        private void textBox_PhotoDir_TextChanged(object sender, TextChangedEventArgs e)
        {
            Settings.Default.ImageDirectory = textBox_PhotoDir.Text;
        }

        private void button_PhotoDirSelect_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.FolderBrowserDialog dialog = new System.Windows.Forms.FolderBrowserDialog();
            dialog.SelectedPath = textBox_PhotoDir.Text;
            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                textBox_PhotoDir.Text = dialog.SelectedPath;
            }
        }

        private void PopulateScenarioComboBoxItems()
        {
            comboBox_Scenario.Items.Clear();
            foreach (string item in themes.Keys)
            {
                comboBox_Scenario.Items.Add(item);
            }

            // Selects the saved scenario name if it is listed, else the first entry.
            if (comboBox_Scenario.Items.Contains(Settings.Default.ScenarioName))
            {
                comboBox_Scenario.Text = Settings.Default.ScenarioName;
            }
            else if (comboBox_Scenario.Items.Count > 0)
            {
                comboBox_Scenario.Text = (string)comboBox_Scenario.Items.GetItemAt(0);
            }

        }

        private void comboBox_Scenario_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Acts only when exactly one item is newly selected. Items come from the themes keys,
            // so the lookup finds a path (empty for embedded themes), and that path becomes
            // ScenarioFile.
            if (e.AddedItems.Count == 1)
            {
                Settings.Default.ScenarioName = (string)e.AddedItems[0];
                string filepath = "";
                try
                {
                    themes.TryGetValue(Settings.Default.ScenarioName, out filepath);
                }
                catch (Exception)
                {
                }
                Settings.Default.ScenarioFile = filepath;
            }
        }
    }
}
