using System;
using System.ServiceProcess;
using System.Configuration;
using System.Threading;
using System.ComponentModel;
using Galvilix.Utility;
using Galvilix.DataClad;
using Galvilix.DataClad.Utility;
using Gartelix.Shared;

namespace Gartelix.Server
{
	//========================================================================

	//--- Class Definition ---------------------------------------------------


	/// <summary>
	/// The main service class.
	///
	/// We do certain things by hand in here that we would normally have the
	/// service runtime do on our behalf because we need more control over
	/// when certain things are done.
	///
	/// We must also do certain things before the service runtime does them.
	/// A prime example is the naming of the service, which must be set
	/// before we get here.
	/// </summary>
	public class GartelixService : ServiceBase
	{
		private const string	CLEAN_SHUTDOWN_MEMENTO = "CleanShutdown";

		private bool			IsDisposed = false;

		private Engine			mEngine;
		private bool			mCleanShutdown;

		/// <summary>
		/// Public constructor
		/// </summary>
		public GartelixService()
		{
			InitializeComponent();
			// Runs after InitializeComponent so a ServiceInternalName from config overrides the
			// default name. The Engine is made here, once per instance. OnStop and a failed
			// OnStart set it to null, and nothing recreates it.
			InitGartelix();
		}

		/// <summary>
		/// Calls the OnStart method, performing the job of a public Start routine
		/// </summary>
		public void DoOnStart(string[] args)
		{
			this.OnStart(args);
		}

		/// <summary>
		/// Calls the OnStop method, performing the job of a public Stop routine
		/// </summary>
		public void DoOnStop()
		{
			this.OnStop();
		}

		#region Component Designer generated code
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.CanShutdown = true;
		    this.ServiceName = "GartelixService";
		}
		#endregion

		/// <summary>
		/// Worker routine for starting the server. We set up a registry
		/// memento here to indicate whether we are running so we can determine if
		/// the system ever crashes (if we do not stop the server cleanly,
		/// then we do not erase this memento... upon start we can see if the
		/// memento is there or not and react appropriately).
		/// </summary>
		/// <param name="args"></param>
		protected override void OnStart(string[] args)
		{
			DBG.INFO("In GartelixService.OnStart: " + this.ServiceName);

			if(IsDisposed)
			{
				throw new ObjectDisposedException("Object Disposed");
			}

			// Read before Create overwrites it. The key is written at every start and deleted only
			// after a successful stop, so finding it here means the previous run never completed
			// OnStop.
			mCleanShutdown = CleanShutdownMemento.Exists(CLEAN_SHUTDOWN_MEMENTO);
			CleanShutdownMemento.Create(CLEAN_SHUTDOWN_MEMENTO);

			// The channel must exist before Engine.Start publishes the controller on it.
			PipeChannelRemotingRegistrar.Instance.RegisterChannel(
				ConfigurationManager.AppSettings["Gartelix.Server.RemotingChannel"] );

			string blacklistPath = ConfigManager.Instance.PathToConfig(@"config\blacklist.txt");
			DBG.INFO("Loading blacklist: " + blacklistPath);
			string[] blackList = Blacklist.LoadFromFile(blacklistPath);
			Blacklist.Instance.Set(blackList);

			ProcessingRulesManager.Instance.LoadRules();

			try
			{
				mEngine.Start(args);
			}
			catch(Exception e)
			{
				DBG.ERROR(e.ToString());
				// A failed start leaves no Engine. The exception is rethrown so the service
				// control manager sees the start fail.
				mEngine.Dispose();
				mEngine = null;
				throw;
			}
			
			DBG.INFO("Out GartelixService.OnStart: " + this.ServiceName);
		}

		/// <summary>
		/// Override for OnStop
		/// </summary>
		protected override void OnStop()
		{
			DBG.INFO("In GartelixService.OnStop");

			if(IsDisposed)
			{
				throw new ObjectDisposedException("Object Disposed");
			}

			try
			{
				mEngine.Stop();
			}
			catch(Exception e)
			{
				DBG.ERROR(e.ToString());
				throw;
			}
			finally
			{
				// Runs even when Stop throws, so the Engine and channel are always released.
				mEngine.Dispose();
				mEngine = null;
				PipeChannelRemotingRegistrar.Instance.UnregisterChannel();
			}

			// Reached only when Stop succeeded. A rethrown failure skips it, so the next start
			// treats this run as unclean.
			CleanShutdownMemento.Remove(CLEAN_SHUTDOWN_MEMENTO);

			DBG.INFO("Out GartelixService.OnStop");
		}

		/// <summary>
		/// Override for the OnShutdown method. This gets called when the OS is
		/// cleanly shutting down (otherwise it probably will not get called at
		/// all because there's no time).
		///
		/// OnShutdown and OnStop are mutually exclusive.
		/// </summary>
		protected override void OnShutdown()
		{
			DBG.INFO("In GartelixService.OnShutdown");

			if(IsDisposed)
			{
				throw new ObjectDisposedException("Object Disposed");
			}

			// Goes through the full stop path so the memento is also removed on OS shutdown.
			// OnShutdown is only called because CanShutdown is set.
			DoOnStop();

			DBG.INFO("Out GartelixService.OnShutdown");
		}

		protected override bool OnPowerEvent(PowerBroadcastStatus powerStatus)
		{
			return base.OnPowerEvent (powerStatus);
		}

		protected override void OnPause()
		{
			mEngine.Pause();
		}

		protected override void OnContinue()
		{
			mEngine.Continue();
		}

		protected override void OnCustomCommand(int command)
		{
			base.OnCustomCommand (command);
		}

		#region Engine methods

		/// <summary>
		/// This creates the Engine object that will handle all of the work
		/// that we were charged to do. The main reason for splitting this
		/// out was so that if we wanted to quickly change the Engine
		/// object, we could do so in this service base class.
		/// </summary>
		/// <returns></returns>
		private Engine CreateEngine()
		{
			return new Engine();
		}
		#endregion

		/// <summary>
		/// Initializations
		/// </summary>
		private void InitGartelix()
		{
			//The background process should not utilize all the resources it can. So, we set it's priority to below normal.
			Thread.CurrentThread.Priority = ThreadPriority.BelowNormal;

			//Read the AppSettings configuration file for any service configuration settings.
			InitConfiguration();
			mEngine = CreateEngine();
		}

		/// <summary>
		/// Service configuration settings are stored in the AppSettings portion of the configuration file
		/// </summary>
		private void InitConfiguration()
		{
			string name = ConfigurationManager.AppSettings["Gartelix.Server.ServiceInternalName"];
			if( null != name )
			{
				this.ServiceName = name;
			}

		}

		//--- Tear Down ---

		/// <summary>
		/// Dispose the object and its resources
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose( bool disposing )
		{
			if(!IsDisposed)
			{
				try
				{
					if( disposing && components != null )
					{
						components.Dispose();
						mEngine.Dispose();
						PipeChannelRemotingRegistrar.Instance.Dispose();
					}
					// Set before base.Dispose so later calls skip straight past, while the finally
					// still runs base.Dispose on this first call.
					IsDisposed = true;
				}
				finally
				{
					base.Dispose( disposing );
				}
			}
		}
	}
}
