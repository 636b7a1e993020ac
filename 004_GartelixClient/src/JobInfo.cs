using System;

using Galvilix.DataClad;
using Galvilix.DataClad.Utility;

namespace Gartelix.Client
{
    /// <summary>
    /// Job information exposed to the UI
    /// </summary>
    [Serializable]
    public sealed class JobInfo
    {
        private Guid mGuid;
        private string mName;
        private IMessageSinkController mController;
        
        /// <summary>
        /// Job id
        /// </summary>
        public Guid Id
        {
            get { return mGuid; }
            set { mGuid = value; }
        }

        /// <summary>
        /// Job name
        /// </summary>
        public string Name
        {
            get { return mName; }
            set { mName = value; }
        }

        public IMessageSinkController Controller
        {
            get { return mController; }
            set { mController = value; }
        }
        
        /// <summary>
        /// Default constructor
        /// </summary>
        public JobInfo()
        {
        }

        /// <summary>
        /// Overriden constructor
        /// </summary>
        /// <param name="id">Job id</param>
        /// <param name="name">Job name</param>
        public JobInfo(Guid id, string name)
        {
            mGuid = id;
            mName = name;
        }
    }
}
