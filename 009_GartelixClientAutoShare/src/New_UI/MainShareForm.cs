/*
 * Swaps views inside the content panel: clicking the profile group header shows a
 * UserSharingCircles view, and clicking any of the three circle entries shows a CircleInformation
 * view. Each swap disposes the controls already in the panel before adding the new view docked to
 * fill it.
 */
using System;

using System.Windows.Forms;

namespace Gartelix.Client.AutoShare.New_UI {
    /// <summary>
    /// The main ElvaRo form
    /// </summary>
    public partial class MainShareForm : DevComponents.DotNetBar.Office2007Form {
        public MainShareForm() {
            InitializeComponent();
        }

        private void mGartelixPictureBox_Click(object sender, EventArgs e) {

        }

        private void buttonX2_Click(object sender, EventArgs e) {

        }

        private void MainShareForm_Load(object sender, EventArgs e) {

        }

        private void labelItem5_Click(object sender, EventArgs e) {

        }

        private void circleInformation1_Load(object sender, EventArgs e) {

        }

        private void explorerBarGroupItem1_Click(object sender, EventArgs e) {
            UserSharingCircles temp = new UserSharingCircles();
            // Disposing the previous view also detaches it.
            while (mContentPanelEx.Controls.Count > 0) mContentPanelEx.Controls[0].Dispose();
            mContentPanelEx.Controls.Add(temp);
            // The panel is anchored on all four sides, so the filled view resizes with the form.
            temp.Dock = DockStyle.Fill;
        }

        /// <summary>
        /// All three circle entries share this handler, so each shows a fresh CircleInformation
        /// whichever entry was clicked.
        /// </summary>
        private void buttonItem1_Click(object sender, EventArgs e) {
            CircleInformation temp = new CircleInformation();
            while (mContentPanelEx.Controls.Count > 0) mContentPanelEx.Controls[0].Dispose();
            mContentPanelEx.Controls.Add(temp);
            temp.Dock = DockStyle.Fill;

        }
    }
}
