using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Gartelix.Client.AutoShare
{
	/// <summary>
	/// Arguments of a click on a balloon: the id and the object the balloon was shown with.
	/// </summary>
	public class NotifyIconExOnClickBalloonArgs : EventArgs
	{
		private Guid mEventId;
		private object mObjParam;

		public NotifyIconExOnClickBalloonArgs(Guid eventId, object objParam)
		{
			mEventId = eventId;
			mObjParam = objParam;
		}

		public Guid EventId
		{
			get { return mEventId; }
		}

		public object ObjParam
		{
			get { return mObjParam; }
		}
	}

	public delegate void NotifyUserHandler(object sender, NotifyIconExOnClickBalloonArgs e);

	/// <summary>
	/// The tray icon with its menu and balloons. Each balloon carries an id (and an object), which
	/// a click on it hands to BalloonClick so the shell knows which balloon it was.
	/// </summary>
	public class NotifyIconEx : IDisposable
	{
		public enum NotifyInfoFlags { None, Info, Warning, Error }

		private NotifyIcon mNotifyIcon = new NotifyIcon();
		private Guid mBalloonId = Guid.Empty;
		private object mBalloonParam;

		public event EventHandler DoubleClick;
		public event NotifyUserHandler BalloonClick;
		public event EventHandler BalloonDisplayed;
		public event EventHandler BalloonClicked;

		public NotifyIconEx()
		{
			mNotifyIcon.DoubleClick += new EventHandler(mNotifyIcon_DoubleClick);
			mNotifyIcon.BalloonTipShown += new EventHandler(mNotifyIcon_BalloonTipShown);
			mNotifyIcon.BalloonTipClicked += new EventHandler(mNotifyIcon_BalloonTipClicked);
		}

		public string Text
		{
			get { return mNotifyIcon.Text; }
			// the tray's tooltip holds at most 63 characters
			set { mNotifyIcon.Text = value != null && value.Length > 63 ? value.Substring(0, 63) : value; }
		}

		public Icon Icon
		{
			get { return mNotifyIcon.Icon; }
			set { mNotifyIcon.Icon = value; }
		}

		public bool Visible
		{
			get { return mNotifyIcon.Visible; }
			set { mNotifyIcon.Visible = value; }
		}

		public ContextMenu ContextMenu
		{
			get { return mNotifyIcon.ContextMenu; }
			set { mNotifyIcon.ContextMenu = value; }
		}

		/// <summary>The id of the balloon shown last.</summary>
		public Guid BalloonId
		{
			get { return mBalloonId; }
		}

		/// <summary>
		/// Shows a balloon for timeout milliseconds; a click on it raises BalloonClick with id and param.
		/// </summary>
		public void ShowBalloon(string title, string text, NotifyInfoFlags type, int timeout, Guid id, object param)
		{
			mBalloonId = id;
			mBalloonParam = param;
			ToolTipIcon icon = ToolTipIcon.None;
			switch (type)
			{
				case NotifyInfoFlags.Info: icon = ToolTipIcon.Info; break;
				case NotifyInfoFlags.Warning: icon = ToolTipIcon.Warning; break;
				case NotifyInfoFlags.Error: icon = ToolTipIcon.Error; break;
			}
			mNotifyIcon.ShowBalloonTip(timeout, title, text, icon);
		}

		/// <summary>The user clicked the last balloon shown.</summary>
		public void OnBalloonClick()
		{
			if (BalloonClicked != null)
			{
				BalloonClicked(this, EventArgs.Empty);
			}
			if (BalloonClick != null)
			{
				BalloonClick(this, new NotifyIconExOnClickBalloonArgs(mBalloonId, mBalloonParam));
			}
		}

		/// <summary>The user double-clicked the icon.</summary>
		public void OnDoubleClick()
		{
			if (DoubleClick != null)
			{
				DoubleClick(this, EventArgs.Empty);
			}
		}

		private void mNotifyIcon_DoubleClick(object sender, EventArgs e)
		{
			OnDoubleClick();
		}

		private void mNotifyIcon_BalloonTipShown(object sender, EventArgs e)
		{
			if (BalloonDisplayed != null)
			{
				BalloonDisplayed(this, EventArgs.Empty);
			}
		}

		private void mNotifyIcon_BalloonTipClicked(object sender, EventArgs e)
		{
			OnBalloonClick();
		}

		public void Dispose()
		{
			if (mNotifyIcon != null)
			{
				mNotifyIcon.Visible = false;
				mNotifyIcon.Dispose();
				mNotifyIcon = null;
			}
		}
	}
}
