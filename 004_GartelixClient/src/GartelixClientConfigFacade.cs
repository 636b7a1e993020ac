using System;

using Galvilix.Utility;
using Galvilix.DataClad.Providers;

namespace Gartelix.Client
{
    /// <summary>
    /// This object is an respository of settings required to configure our user interface.   The UI code should
    /// reference only this class for doing this config work.   This class is responsible for configuring the client.
    /// </summary>
	public class GartelixClientConfigFacade : IGartelixClientConfigFacade
	{
        #region Variables
        /// <summary>
        /// A hashtable containing the info about the registered providers
        /// </summary>
        private Settings mRegisteredProviders = null;
        #endregion

        #region Accessors
        /// <summary>
        /// Registered providers
        /// </summary>
        public Settings RegisteredProviders
        {
            // Null until LoadRegisteredProviders has been called.
            get { return mRegisteredProviders; }
        }
        #endregion

		#region Construction
		/// <summary>
		/// Default constructor
		/// </summary>
		public GartelixClientConfigFacade()
		{
		}
		#endregion

        #region Public methods
        /// <summary>
        /// Load any provider configuration information
        /// </summary>
        public void LoadRegisteredProviders()
        {
            // The relative path is resolved by ConfigManager against the configuration folder.
            string providersFile =
                ConfigManager.Instance.PathToConfig("providers\\RegisteredProviders.xml");
            mRegisteredProviders =
                RegisteredProvider.LoadRegisteredProviderSettings(providersFile);
        }
        #endregion

		#region Job management		

        public bool ValidateJobName(string jobName)
        {
            // Every name is accepted, including null or empty.
            return true;
        }
		#endregion

		#region IDisposable Members

		/// <summary>
		/// Nothing is held, so disposing does nothing and may be repeated.
		/// </summary>
		public void Dispose()
		{
			
		}

		#endregion


    }
}
