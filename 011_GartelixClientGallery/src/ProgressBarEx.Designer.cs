using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Gartelix.Client.Gallery
{
    /// <summary>
    /// Implements a progress bar.  Create your own control or modify and existing one by
    /// overriding the Paint method.  This class implements the IContainerControl interface
    /// thereby allowing you to place other controls.
    /// </summary>
    public class ProgressBarEx : ProgressBar, IContainerControl
    {
        private IContainer components;
        private Control _activeControl;

        /// <summary>
        /// Returns the active control.
        /// </summary>
        public Control ActiveControl
        {
            get
            {
                return this._activeControl;
            }
            set
            {
                this._activeControl = value;
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public ProgressBarEx()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="container">Container object to add this control to.</param>
        public ProgressBarEx(IContainer container)
        {
            container.Add(this);
            this.InitializeComponent();
        }

        /// <summary>
        /// Implement the IContainerControl interface.
        /// </summary>
        /// <param name="active">Active control.</param>
        /// <returns>true.</returns>
        bool IContainerControl.ActivateControl(Control active)
        {
            active.Select();
            this.ActiveControl = active;
            return true;
        }

        /// <summary>
        /// Implement the IContainerControl interface.
        /// </summary>
        Control IContainerControl.ActiveControl
        {
            get
            {
                return this.ActiveControl;
            }
            set
            {
                if (this.Controls.Contains(value) == true)
                {
                    this.ActiveControl = value;
                }
            }
        }

        /// <summary>
        /// Dispose of used resources.
        /// </summary>
        /// <param name="disposing">If true, then objects are disposed.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing == true && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.embosedLabel1 = new Gartelix.Client.Gallery.EmbosedLabel();
            this.SuspendLayout();
            // 
            // embosedLabel1
            // 
            this.embosedLabel1.AlignmentHorizantal = StringAlignment.Center;
            this.embosedLabel1.AlignmentMode = Gartelix.Client.Gallery.TextAlignMode.Rectangle;
            this.embosedLabel1.AlignmentVertical = StringAlignment.Center;
            this.embosedLabel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.embosedLabel1.AutoHeight = 0;
            this.embosedLabel1.AutoScrollParent = false;
            this.embosedLabel1.AutoWidth = false;
            this.embosedLabel1.BackColor = System.Drawing.Color.Transparent;
            this.embosedLabel1.EnableHyphen = false;
            this.embosedLabel1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.embosedLabel1.FormatText = "";
            this.embosedLabel1.IsField = false;
            this.embosedLabel1.LabelText = "";
            this.embosedLabel1.LineColor1 = System.Drawing.Color.White;
            this.embosedLabel1.LineColor2 = System.Drawing.Color.Black;
            this.embosedLabel1.LinePosition = new System.Drawing.Point(0, 0);
            this.embosedLabel1.LineThickness = 1;
            this.embosedLabel1.Location = new System.Drawing.Point(0, 0);
            this.embosedLabel1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.embosedLabel1.Name = "embosedLabel1";
            this.embosedLabel1.ShadowColor = System.Drawing.Color.Black;
            this.embosedLabel1.ShadowLeft = 1;
            this.embosedLabel1.ShadowTop = 1;
            this.embosedLabel1.ShowLine = false;
            this.embosedLabel1.ShowShadow = true;
            this.embosedLabel1.Size = new System.Drawing.Size(196, 39);
            this.embosedLabel1.TabIndex = 0;
            this.embosedLabel1.Tag = "off";
            this.embosedLabel1.TextLeft = 0;
            this.embosedLabel1.TextLeftOnRectangle = 1;
            this.embosedLabel1.TextRenderingType = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.embosedLabel1.TextTop = 0;
            this.embosedLabel1.TrimType = System.Drawing.StringTrimming.Character;
            this.ResumeLayout(false);

        }
        #endregion

        private EmbosedLabel embosedLabel1;
    }
}
