using System;
using System.Windows.Forms;

namespace Gartelix.Client.Gallery
{
    public partial class EmailItemCtrl : UserControl
    {
        #region events

        EmailItemClickHandler de;
        /// <summary>
        /// Occurs when [email item clicked].
        /// </summary>
        public event EmailItemClickHandler OnEmailItemClicked
        {
            add { de += value; }
            remove { de -= value; }
        }

        #endregion

        /// <summary>
        /// This value is passed back with every check change, so one handler can tell which group
        /// an item belongs to.
        /// </summary>
        private CheckBoxType mSelectedItemType;

        /// <summary>
        /// Initializes a new instance of the <see cref="EmailItemCtrl"/> class.
        /// </summary>
        /// <param name="mChkType">The type.</param>
        /// <param name="email">The email.</param>
        public EmailItemCtrl(CheckBoxType mChkType, string email)
        {
            this.InitializeComponent();
            this.mSelectedItemType = mChkType;
            embosedLabel1.LabelText = email;
        }

        /// <summary>
        /// Sets the check.
        /// </summary>
        /// <param name="bTrue">if set to <c>true</c> [b true].</param>
        public void SetCheck(bool bTrue)
        {
            // Setting a different value raises CheckedChanged, so subscribers are notified of
            // programmatic changes as well.
            checkBox1.Checked = bTrue;
        }

        /// <summary>
        /// Gets the email.
        /// </summary>
        /// <returns></returns>
        public string GetText()
        {
            return embosedLabel1.LabelText;
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            if (de != null)
            {
                // Sends the item type, the displayed address and the new checked state.
                de(this.mSelectedItemType, embosedLabel1.LabelText, checkBox1.Checked);
            }
        }

        private void checkBox1_CheckStateChanged(object sender, EventArgs e)
        {
        }
    }
}
