namespace Gartelix.Client.Gallery
{
    /// <summary>
    /// This class will represent a full image queued for downloading
    /// </summary>
    /// 
    public class DownloadFullImageConfig
    {
        private string _userName = string.Empty;
        /// <summary>
        /// The user to whom the image resides
        /// </summary>
        public string UserName
        {
            get { return _userName; }
            // Setters also accept null, so readers cannot rely on the empty-string default.
            set { _userName = value; }
        }

        private string _shareName = string.Empty;
        /// <summary>
        /// The name of the share hosting the image
        /// </summary>
        public string ShareName
        {
            get { return _shareName; }
            set { _shareName = value; }
        }

        /// <summary>
        /// Counts every file in the share, not only the one image queued.
        /// </summary>
        private int _totalFilesCount = 0;
        /// <summary>
        /// THe total number of files in this share
        /// </summary>
        public int TotalFilesCount
        {
            get { return _totalFilesCount; }
            set { _totalFilesCount = value; }
        }

        /// <summary>
        /// The constructor stores its arguments unchecked, so null names or a zero or negative
        /// count replace the empty-string and zero defaults.
        /// </summary>
        public DownloadFullImageConfig(string userName, string shareName,int totalFilesCount)
        {
            _userName = userName;
            _shareName = shareName;
            _totalFilesCount = totalFilesCount;
        }
    }
}
