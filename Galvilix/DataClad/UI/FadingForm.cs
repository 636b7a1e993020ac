using System;
using System.Windows.Forms;

namespace Galvilix.DataClad.UI
{
	/// <summary>
	/// A window that fades in when FadeIn is called, stays while the mouse is over it or for
	/// FadeOutInterval milliseconds, and then fades out and hides (desktop alerts).
	/// </summary>
	public class FadingForm : Form
	{
		private const int Steps = 10;
		private readonly Timer mTimer = new Timer();
		private int mFadeInInterval = 300;
		private int mFadeOutInterval = 300;
		private int mShowTime = 3000;
		private int mState;	// 0 hidden, 1 fading in, 2 shown, 3 fading out
		private int mElapsed;

		public FadingForm()
		{
			mTimer.Tick += new EventHandler(mTimer_Tick);
		}

		/// <summary>Milliseconds the fade in takes.</summary>
		public int FadeInInterval
		{
			get { return mFadeInInterval; }
			set { mFadeInInterval = Math.Max(Steps, value); }
		}

		/// <summary>Milliseconds the fade out takes.</summary>
		public int FadeOutInterval
		{
			get { return mFadeOutInterval; }
			set { mFadeOutInterval = Math.Max(Steps, value); }
		}

		/// <summary>Milliseconds the window stays fully shown between fading in and out.</summary>
		public int ShowTime
		{
			get { return mShowTime; }
			set { mShowTime = value; }
		}

		/// <summary>Shows the window (without taking the focus) and starts fading it in.</summary>
		public void FadeIn()
		{
			if (mState == 0)
			{
				Opacity = 0;
			}
			mState = 1;
			mElapsed = 0;
			if (!Visible)
			{
				Show();
			}
			mTimer.Interval = mFadeInInterval / Steps;
			mTimer.Start();
		}

		/// <summary>Starts fading the window out; it hides at the end.</summary>
		public void FadeOut()
		{
			mState = 3;
			mTimer.Interval = mFadeOutInterval / Steps;
			mTimer.Start();
		}

		protected override bool ShowWithoutActivation
		{
			get { return true; }
		}

		private void mTimer_Tick(object sender, EventArgs e)
		{
			switch (mState)
			{
				case 1:
					Opacity = Math.Min(1.0, Opacity + 1.0 / Steps);
					if (Opacity >= 1.0)
					{
						mState = 2;
						mElapsed = 0;
						mTimer.Interval = 100;
					}
					break;
				case 2:
					if (Bounds.Contains(Cursor.Position))
					{
						mElapsed = 0;
					}
					else if ((mElapsed += mTimer.Interval) >= mShowTime)
					{
						FadeOut();
					}
					break;
				case 3:
					Opacity = Math.Max(0.0, Opacity - 1.0 / Steps);
					if (Opacity <= 0.0)
					{
						mTimer.Stop();
						mState = 0;
						Hide();
					}
					break;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				mTimer.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
