/*
 * Extends TableLayoutPanel with Up and Down arrow navigation between child controls, starting from
 * the public SelectedControl, and with an event that passes a requested height to subscribers.
 * SetHeight raises SetControlHeight only when a handler is attached. Navigation does nothing until
 * SelectedControl is set.
 */
using System.Windows.Forms;
using Galvilix.Utility;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Web;

namespace Gartelix.Client.Gallery
{
    public partial class TableLayoutPanelEx : TableLayoutPanel
    {
        public event SetControlWidthHandler SetControlHeight;

        // Control currently selected for keyboard navigation.
        public Control SelectedControl = null;


        public TableLayoutPanelEx()
            : base()
        {
            InitializeComponent();
        }
        public void SetHeight(int newHeight)
        {
            if (SetControlHeight != null)
                SetControlHeight(newHeight);
        }

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // 0x100 is the Win32 WM_KEYDOWN message, so only key presses are handled here.
            if (msg.Msg == 0x100)
            {
                switch (keyData)
                {
                    case Keys.Down:
                        if (SelectedControl != null)
                        {
                            // GetNextControl follows tab order forward; on a hit the selection
                            // moves, focus follows, and returning true consumes the key. A null
                            // SelectedControl or no next control falls through to base processing.
                            Control c = GetNextControl(SelectedControl, true);
                            if (c != null)
                            {
                                SelectedControl = c;
                                c.Focus();
                                return true;
                            }
                        }
                        break;
                    case Keys.Up:
                        if (SelectedControl != null)
                        {
                            // Same as Down but walks tab order backward, so Up from the first
                            // control leaves the key to the base class.
                            Control c = GetNextControl(SelectedControl, false);
                            if (c != null)
                            {
                                SelectedControl = c;
                                c.Focus();
                                return true;
                            }
                        }
                        break;
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
