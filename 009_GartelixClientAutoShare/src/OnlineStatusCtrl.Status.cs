using System;
using Galvilix.Utility;

namespace Gartelix.Client.AutoShare
{
    public partial class OnlineStatusCtrl
    {
        /// <summary>The states the indicator shows; its label shows the name as is.</summary>
        public enum ServerStatus { CONNECTED, DISCONNECTED, BUSY, CONNECT_RESUME, CONNECT_WAIT, MAINTENANCE }

        /// <summary>
        /// The client's connection state (ConfigManager.ServerStatus, which the main window passes)
        /// as the indicator's state: online is connected, connecting waits, any other is down.
        /// </summary>
        public void SetServerStatus(ConfigManager.ServerStatus status)
        {
            switch (status)
            {
                case ConfigManager.ServerStatus.Online:
                    SetServerStatus(ServerStatus.CONNECTED);
                    break;
                case ConfigManager.ServerStatus.Connecting:
                    SetServerStatus(ServerStatus.CONNECT_WAIT);
                    break;
                default:
                    SetServerStatus(ServerStatus.DISCONNECTED);
                    break;
            }
        }
    }
}
