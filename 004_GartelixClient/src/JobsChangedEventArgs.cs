using System;
using Galvilix.DataClad;

namespace Gartelix.Client
{
    /// <summary>
    /// Job change event args
    /// </summary>
    [Serializable()]
    [System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.LinkDemand, Name = "FullTrust")]
    [System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.InheritanceDemand, Name = "FullTrust")]
    public class JobsChangedEventArgs : EventArgs
    {
        #region Variables
        /// <summary>
        /// The job information
        /// </summary>
        private JobInfo mJobInfo;
        #endregion

        #region Accessors
        /// <summary>
        /// Job information
        /// </summary>
        public JobInfo Job
        {
            get { return mJobInfo; }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Overriden constructor
        /// </summary>
        /// <param name="jobInfo">Job information</param>
        public JobsChangedEventArgs(JobInfo jobInfo)
        {
            // Null is accepted here, but ToString then throws NullReferenceException, so a job
            // must be supplied.
            mJobInfo = jobInfo;
        }
        #endregion

        #region Helper methods
        /// <summary>
        /// Helper function to construct a string
        /// </summary>
        public override string ToString()
        {
            // For a job named "Job 1", this gives "Job 1 (" followed by its Guid in the default
            // format and ")".
            return string.Format("{0} ({1})", mJobInfo.Name, mJobInfo.Id);
        }
        #endregion
    }
}
