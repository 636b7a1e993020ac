/*
 * A two-pane WinForms control: the left pane lists candidate email or share items, the right pane
 * lists selected ones, and a one-pixel dark panel divides them. Items are EmailItemCtrl controls
 * keyed by their Name, which the add, remove and uncheck methods all use for lookup. An item whose
 * Name is already in the target pane is ignored, and the add and read methods log exceptions
 * through DBG.ERROR instead of throwing.
 */
using System;

using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Galvilix.Utility;
using System.Net.Sockets;

namespace Gartelix.Client.Gallery
{
  /// <summary>
  /// Summary description for EmailSelectionCtrl.
  /// </summary>
  public class EmailSelectionCtrl : System.Windows.Forms.UserControl
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.Container components = null;
    private System.Windows.Forms.TableLayoutPanel mLeftPanel;
    private System.Windows.Forms.Panel panel2;
    private System.Windows.Forms.TableLayoutPanel mRightPanel;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      if( disposing )
      {
        if (components != null) 
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }

    #region Component Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.mLeftPanel = new System.Windows.Forms.TableLayoutPanel();
      this.panel2 = new System.Windows.Forms.Panel();
      this.mRightPanel = new System.Windows.Forms.TableLayoutPanel();
      this.SuspendLayout();
      // 
      // mLeftPanel
      // 
      this.mLeftPanel.AutoScroll = true;
      this.mLeftPanel.ColumnCount = 1;
      this.mLeftPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.mLeftPanel.Dock = System.Windows.Forms.DockStyle.Left;
      this.mLeftPanel.Location = new System.Drawing.Point(0, 0);
      this.mLeftPanel.Name = "mLeftPanel";
      this.mLeftPanel.RowCount = 1;
      this.mLeftPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.mLeftPanel.Size = new System.Drawing.Size(215, 325);
      this.mLeftPanel.TabIndex = 0;
      // 
      // panel2
      // 
      this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(58)))), ((int)(((byte)(58)))), ((int)(((byte)(58)))));
      this.panel2.Dock = System.Windows.Forms.DockStyle.Left;
      this.panel2.Location = new System.Drawing.Point(215, 0);
      this.panel2.Name = "panel2";
      this.panel2.Size = new System.Drawing.Size(1, 325);
      this.panel2.TabIndex = 1;
      // 
      // mRightPanel
      // 
      this.mRightPanel.AutoScroll = true;
      this.mRightPanel.ColumnCount = 1;
      this.mRightPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.mRightPanel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.mRightPanel.Location = new System.Drawing.Point(216, 0);
      this.mRightPanel.Name = "mRightPanel";
      this.mRightPanel.RowCount = 1;
      this.mRightPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.mRightPanel.Size = new System.Drawing.Size(222, 325);
      this.mRightPanel.TabIndex = 2;
      // 
      // EmailSelectionCtrl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(39)))), ((int)(((byte)(39)))), ((int)(((byte)(39)))));
      this.Controls.Add(this.mRightPanel);
      this.Controls.Add(this.panel2);
      this.Controls.Add(this.mLeftPanel);
      this.Name = "EmailSelectionCtrl";
      this.Size = new System.Drawing.Size(438, 325);
      this.ResumeLayout(false);

    }
    #endregion

    public EmailSelectionCtrl()
    {
      // This call is required by the Windows.Forms Designer.
      InitializeComponent();
    }

    #region helper functions

    public void AddEmail(EmailItemCtrl ctrl)
    {
      try
      {
        // Name is the lookup key, so it must match the string later passed to UnCheck for this
        // item.
        if (!mLeftPanel.Controls.ContainsKey(ctrl.Name))
        {
          // Leaves a margin for the scrollbar; with the designer width of 215, items are 185 wide.
          ctrl.Width = this.mLeftPanel.Width - 30;
          mLeftPanel.Controls.Add(ctrl);
        }
      }
      catch (Exception ex) { DBG.ERROR(ex.ToString()); }
    }

    public void AddShare(EmailItemCtrl ctrl)
    {
      try
      {
        if (!mLeftPanel.Controls.ContainsKey(ctrl.Name))
        {
          ctrl.Width = this.mLeftPanel.Width - 30;
          mLeftPanel.Controls.Add(ctrl);
        }
      }
      catch (Exception ex) { DBG.ERROR(ex.ToString()); }
    }

    public void AddSelectedEmail(EmailItemCtrl ctrl)
    {
      try
      {
        if (!mRightPanel.Controls.ContainsKey(ctrl.Name))
        {
          ctrl.Width = this.mRightPanel.Width - 20;
          // Only selected emails are forced to the checked state; AddSelectedShare leaves the
          // item's check state as given.
          ctrl.SetCheck(true);
          mRightPanel.Controls.Add(ctrl);
        }
      }
      catch (Exception ex) { DBG.ERROR(ex.ToString()); }
    }

    public void AddSelectedShare(EmailItemCtrl ctrl)
    {
      try
      {
        if (!mRightPanel.Controls.ContainsKey(ctrl.Name))
        {
          ctrl.Width = this.mRightPanel.Width - 20;
          mRightPanel.Controls.Add(ctrl);
        }
      }
      catch (Exception ex) { DBG.ERROR(ex.ToString()); }
    }

    public void RemoveSelectedEmail(string email)
    {
      // A key not in the right pane makes this a no-op.
      if (mRightPanel.Controls.ContainsKey(email))
      {
        mRightPanel.Controls.RemoveByKey(email);
      }
    }

    public void ClearEmails()
    {
      // Only the candidate list is emptied; the selections in the right pane survive.
      mLeftPanel.Controls.Clear();
    }

    public string[] GetSelectedEmails()
    {
      // The array is sized to the right pane's control count, so an exception part way through
      // returns it with trailing null entries.
      string[] emails = new string[mRightPanel.Controls.Count];

      try
      {
        int count = 0;
        // Results follow the right pane's control order, which is the order the items were added.
        foreach (EmailItemCtrl ctrl in mRightPanel.Controls)
        {
          emails[count] = ctrl.GetText();
          count++;
        }
      }
      catch (Exception ex) { DBG.ERROR(ex.ToString()); }

      return emails;
    }

    public void UnCheck(string email)
    {
      // Only the left pane is searched; right-pane items keep their check state.
      if (mLeftPanel.Controls.ContainsKey(email))
      {
        EmailItemCtrl ctrl = mLeftPanel.Controls[email] as EmailItemCtrl;
        if (ctrl != null)
        {
          ctrl.SetCheck(false);
        }
      }
    }

    #endregion

  }
}
