using System;
using System.Configuration;
using System.Runtime.Remoting;
using Galvilix.BMU;
using Galvilix.DataClad;
using Galvilix.Utility;
using Gartelix.Shared;

namespace Gartelix.Server
{
	//========================================================================

	//--- Class Definition ---------------------------------------------------

	/// <summary>
	/// Hosts the backup engine controller and publishes it for remote clients.
	/// </summary>
	public class Engine : IDisposable
	{
		private BMUEngineController mBMUController;
		private System.Runtime.Remoting.ObjRef mRegisteredControllerObject;
		private bool IsDisposed = false;

		public enum EngineState
		{
			  Uninitialized = 0
			, Stopped       = 1
			, Running       = 2
			, Paused        = 3
		}

		private EngineState mState = EngineState.Uninitialized;
		public EngineState State
		{
			get { return mState; }
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public Engine()
		{
			// The controller is built here, so config errors surface in the service constructor
			// rather than in Start.
			string path = ConfigManager.Instance.PathToConfig(
				@"config\BackMeUp.xml");

			mBMUController = new BMUEngineController(path);
		}

		/// <summary>
		/// Start the Engine and register its controller for remote access.
		/// </summary>
		public void Start(string[] args)
		{
			DBG.VERBOSE("Entering Engine.Start");

			// State is set before the controller call, so if the call throws, State already
			// reports the target state.
			mState = EngineState.Running;
			mBMUController.Start();
			// Published only after the controller starts, under the name from
			// Gartelix.Client.GartelixEngineName. The returned ObjRef is kept because Stop needs
			// it to unregister.
			mRegisteredControllerObject = PipeChannelRemotingRegistrar.Instance.RegisterObject(
				mBMUController,
				ConfigurationManager.AppSettings["Gartelix.Client.GartelixEngineName"]
				);

			DBG.VERBOSE("Leaving Engine.Start");
		}

		/// <summary>
		/// Stop the Engine's main worker loop
		/// </summary>
		public void Stop()
		{
			DBG.VERBOSE("Entering Engine.Stop");

			mState = EngineState.Stopped;
			mBMUController.Stop();
			// Unregisters the ObjRef saved by Start, so Stop only makes sense after Start.
			PipeChannelRemotingRegistrar.Instance.UnregisterObject( mRegisteredControllerObject );

			DBG.VERBOSE("Leaving Engine.Stop");
		}

		/// <summary>
		/// Pause the Engine's main worker loop
		/// </summary>
		public void Pause()
		{
			DBG.VERBOSE("Entering Engine.Pause");

			mState = EngineState.Paused;
			mBMUController.Pause();

			DBG.VERBOSE("Leaving Engine.Pause");
		}

		/// <summary>
		/// Continue the Engine's main worker loop when it has been paused
		/// </summary>
		public void Continue()
		{
			DBG.VERBOSE("Entering Engine.Continue");

			mState = EngineState.Running;
			mBMUController.Resume();

			DBG.VERBOSE("Leaving Engine.Continue");
		}

		~Engine()
		{
			Dispose(false);
		}
		/// <summary>
		/// Releases the object's resources
		/// </summary>		
		public void Dispose()
		{			
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Worker
		/// </summary>
		/// <param name="disposing"></param>
		protected virtual void Dispose( bool disposing )
		{
			// Guards repeated calls from Dispose and the finalizer. The flag is set in finally so
			// it holds even if cleanup throws.
			if(!IsDisposed)
			{
				try
				{
				}
				finally
				{
					IsDisposed = true;
				}
			}
		}
	}
}
