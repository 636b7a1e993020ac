using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;

using Galvilix.DataClad;
using Galvilix.Utility;
using Gartelix.Client.Gallery;

namespace Gartelix.Client.AutoShare
{
    /// <summary>
    /// The members of the tray window that its older screens call (MainForm2 and EvalForm):
    /// registration state, the trial form, the auto-delete switch, the Facebook items, a plan's
    /// settings and the restore of sharing circles.
    /// </summary>
    public partial class AutoShareMonitorShell : Form
    {
        /// <summary>
        /// Whether the account is registered: its e-mail address has been verified with the server
        /// (CheckVerifyEmail records that).
        /// </summary>
        public bool IsRegistered()
        {
            return ConfigManager.Instance.EmailVerify;
        }

        /// <summary>The trial form (days left, buy, enter a serial, continue).</summary>
        public void ShowEvalForm()
        {
            if (mEvalForm != null)
            {
                mEvalForm.Activate();
                return;
            }
            using (mEvalForm = new EvalForm(this))
            {
                mEvalForm.ShowDialog();
            }
            mEvalForm = null;
        }

        /// <summary>
        /// Toggles the auto-delete switch and keeps it where InitializeDesktopAlerts reads it
        /// (Local, Behavior/AutoDelete); the main window shows the new state.
        /// </summary>
        public void DoAutoDelete()
        {
            mAutoDeleteMenuItem.Checked = !mAutoDeleteMenuItem.Checked;
            ConfigManager.Instance.SaveSettingStr(ConfigManager.ConfigFile.Local, "Behavior", "AutoDelete", mAutoDeleteMenuItem.Checked.ToString());
            if (mGartelixMain != null)
            {
                mGartelixMain.UpdateAutoDeleteCheck(mAutoDeleteMenuItem.Checked);
            }
        }

        /// <summary>Signs in to Facebook: the shell's Facebook sharing goes through its wizard.</summary>
        public void LoginFBSession()
        {
            LaunchFaceBookWizard();
        }

        /// <summary>The Facebook session is the one the Facebook wizard opens.</summary>
        public void GetSessionFB()
        {
            LaunchFaceBookWizard();
        }

        /// <summary>
        /// The settings of one plan (message sink): its provider's configuration page over the
        /// plan's settings file, saved when the user confirms. The page has no tabs of its own, so
        /// the tab asked for is only logged. The engine then reloads the plan.
        /// </summary>
        public void DoChangeSelectedSettings(int selectedTab, Guid messageSinkControllerId)
        {
            DBG.INFO("AutoShareMonitorShell::DoChangeSelectedSettings() - tab " + selectedTab + ", plan " + messageSinkControllerId);
            IMessageSinkController controller = AutoShareShell.Instance.Facade.GetEngineController().GetMessageSinkControllerById(messageSinkControllerId);
            Galvilix.DataClad.Providers.AbstractProvider provider = controller == null ? null : controller.GetProvider() as Galvilix.DataClad.Providers.AbstractProvider;
            Galvilix.DataClad.Providers.IProviderConfigPanel panel = provider == null ? null : provider.GetConfigPanel();
            Control page = panel as Control;
            if (page == null)
            {
                return;
            }
            Settings settings = new Settings(controller.GetName(), controller.PathToSettings());
            panel.Initialize(settings, false, panel.GetTask());
            using (Form host = new Form())
            {
                Button ok = new Button();
                ok.Text = "OK";
                ok.DialogResult = DialogResult.OK;
                ok.Dock = DockStyle.Bottom;
                page.Dock = DockStyle.Fill;
                host.Text = controller.GetName();
                host.ClientSize = new System.Drawing.Size(page.Width, page.Height + ok.Height);
                host.Controls.Add(page);
                host.Controls.Add(ok);
                host.AcceptButton = ok;
                if (host.ShowDialog(mGartelixMain) == DialogResult.OK)
                {
                    Settings changed = panel.SerializeSettings();
                    if (changed != null)
                    {
                        System.IO.File.Copy(changed.XMLFileName, controller.PathToSettings(), true);
                        AutoShareShell.Instance.Facade.GetEngineController().ConfigMessageSink(messageSinkControllerId);
                    }
                }
            }
        }

        /// <summary>
        /// Restores the user's own sharing circles that the server holds and this computer lacks
        /// (those not among the given ones), in the background as the start-up reattach does.
        /// </summary>
        public void DoShowReattachSharingCirclesDialog(ArrayList localShares)
        {
            List<ShareSummary> missing = new List<ShareSummary>();
            if (mReattachableShareList != null)
            {
                foreach (ShareSummary share in mReattachableShareList)
                {
                    bool present = false;
                    foreach (ShareSummary local in localShares)
                    {
                        present |= local.share_name == share.share_name && local.share_owner == share.share_owner;
                    }
                    if (!present)
                    {
                        missing.Add(share);
                    }
                }
            }
            Thread thread = new Thread(delegate()
            {
                foreach (ShareSummary share in missing)
                {
                    DoReattachOwnerSharingCircle(share, mGalleryDB);
                }
            });
            thread.Name = "ReattachSharingCirclesThread";
            thread.IsBackground = true;
            thread.Start();
        }
    }
}
