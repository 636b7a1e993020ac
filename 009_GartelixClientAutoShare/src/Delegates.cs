/*
 * Callback signatures for reporting share and download activity, showing download or storage-limit
 * messages, refreshing status, launching wizards and passing a string, plus the activity kinds.
 */
using Galvilix.Utility;

namespace Gartelix.Client.AutoShare
{
    public delegate void DelegateActivityMessage(string s, string fileName, ActivityTypes  activityType, DownloadNotifyParam dnp);
    public delegate void DelegateDownload(string caption, string message, string downloadPath);
    public delegate void DelegateUpdateStatus();
    public delegate void DelegateLaunchWizard();
    public delegate void DelegateLaunchSubscribeWizard();
    public delegate void DelegateLaunchFaceBookWizard();
    public delegate void DelegateStorageLimitError(string caption, string message, string downloadPath);
    public delegate void DelegateUpdateString(string s);

    /// <summary>
    /// Share is 1 and Download is 2, so a default ActivityTypes value of 0 matches neither name.
    /// </summary>
    public enum ActivityTypes { Share = 1, Download };
    
}
