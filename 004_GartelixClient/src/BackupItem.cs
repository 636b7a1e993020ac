using Galvilix.Utility;

namespace Gartelix.Client
{
    /// <summary>
    /// Summary description for BackupItem.
    /// </summary>
    public sealed class BackupItem
    {
        #region Construction
		/// <summary>
		/// Default constructor
		/// </summary>
		public BackupItem()
        {
        }        
        #endregion
    }
}
