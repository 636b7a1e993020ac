using System;
using System.Windows.Forms;

namespace Gartelix.Client.AutoShare.New_UI{
	/// <summary>
	/// The prototype's view of the user's sharing circles: one circle's details (static content, as
	/// the rest of the prototype), in a scrolling list.
	/// </summary>
	public class UserSharingCircles : System.Windows.Forms.UserControl {
		private FlowLayoutPanel mCirclesPanel;

		public UserSharingCircles(){
			this.mCirclesPanel = new FlowLayoutPanel();
			this.mCirclesPanel.Dock = DockStyle.Fill;
			this.mCirclesPanel.AutoScroll = true;
			this.mCirclesPanel.FlowDirection = FlowDirection.TopDown;
			this.mCirclesPanel.WrapContents = false;
			this.mCirclesPanel.Controls.Add(new CircleDetails());
			this.Controls.Add(this.mCirclesPanel);
			this.Name = "UserSharingCircles";
		}
	}
}
