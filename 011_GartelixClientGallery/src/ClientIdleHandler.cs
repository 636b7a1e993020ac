using System;
using System.Windows.Forms;

namespace Gartelix.Client.Gallery
{
    /// <summary>
    /// Notes user input while the slide show runs: between Start and Close every mouse move,
    /// click, wheel turn or key press of this program sets bActive, which the slide show reads
    /// and clears to decide when to hide its controls.
    /// </summary>
    public class ClientIdleHandler : IMessageFilter, IDisposable
    {
        public static bool bActive;

        private const int WM_KEYDOWN = 0x0100;
        private const int WM_SYSKEYDOWN = 0x0104;
        private const int WM_MOUSEMOVE = 0x0200;
        private const int WM_LBUTTONDOWN = 0x0201;
        private const int WM_RBUTTONDOWN = 0x0204;
        private const int WM_MOUSEWHEEL = 0x020A;

        private bool mStarted;

        public void Start()
        {
            if (!mStarted)
            {
                Application.AddMessageFilter(this);
                mStarted = true;
            }
        }

        public void Close()
        {
            if (mStarted)
            {
                Application.RemoveMessageFilter(this);
                mStarted = false;
            }
        }

        public void Dispose()
        {
            Close();
        }

        public bool PreFilterMessage(ref Message m)
        {
            switch (m.Msg)
            {
                case WM_KEYDOWN:
                case WM_SYSKEYDOWN:
                case WM_MOUSEMOVE:
                case WM_LBUTTONDOWN:
                case WM_RBUTTONDOWN:
                case WM_MOUSEWHEEL:
                    bActive = true;
                    break;
            }
            return false;
        }
    }
}
