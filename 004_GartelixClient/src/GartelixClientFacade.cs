using System;
using System.Collections;
using System.Configuration;
using System.IO;

using Galvilix.DataClad;
using Galvilix.DataClad.Utility;
using Galvilix.DataClad.DataAccess;
using Galvilix.Utility;
using Galvilix.BMU.Configuration;

namespace Gartelix.Client
{
	/// <summary>
	/// The client's facade over the engine. The engine publishes its controller on the server's
	/// IPC channel as ipc://{Gartelix.Server.RemotingChannel}/{Gartelix.Client.GartelixEngineName};
	/// the facade asks for it there (the connection is made at the first call) and answers the
	/// client's job questions from the engine's message sinks (one sink is one job).
	/// </summary>
	public class GartelixClientFacade : IGartelixClientFacade
	{
		private IEngineController mEngine;
		private readonly string mEngineUrl;

		public event EngineControllerStatusChangedHandler OnStatusChanged;
		public event JobsChangedHandler OnJobAdded;
		public event JobsChangedHandler OnJobDeleted;

		/// <summary>
		/// Facade over the engine published at the address the app settings name.
		/// </summary>
		public GartelixClientFacade()
			: this("ipc://" + ConfigurationManager.AppSettings["Gartelix.Server.RemotingChannel"] + "/" +
				ConfigurationManager.AppSettings["Gartelix.Client.GartelixEngineName"])
		{
		}

		/// <summary>
		/// Facade over the engine published at engineUrl.
		/// </summary>
		public GartelixClientFacade(string engineUrl)
		{
			mEngineUrl = engineUrl;
			DBG.INFO("GartelixClientFacade - engine at " + mEngineUrl);
		}

		#region Engine
		public IEngineController GetEngineController()
		{
			if (mEngine == null)
			{
				mEngine = (IEngineController)Activator.GetObject(typeof(IEngineController), mEngineUrl);
			}
			return mEngine;
		}

		public StatusCode GetEngineStatus()
		{
			return GetEngineController().GetStatus();
		}

		public SecurityLevel GetEngineSecurityLevel()
		{
			return SecurityLevel.Medium;
		}

		public SecurityLevel GetJobSecurityLevel(Guid jobId)
		{
			return SecurityLevel.Medium;
		}

		public void Verify()
		{
			GetEngineController().VerifyAllMessageSinks();
		}

		public void VerifyJob(Guid jobId, bool bFullVerify)
		{
			GetEngineController().VerifyMessageSink(jobId, bFullVerify);
		}

		public void Pause()
		{
			GetEngineController().Pause();
			RaiseStatusChanged();
		}

		public void Resume()
		{
			GetEngineController().Resume();
			RaiseStatusChanged();
		}

		private void RaiseStatusChanged()
		{
			EngineControllerStatusChangedHandler h = OnStatusChanged;
			if (h != null)
			{
				h(this, new EngineControllerStatusChangedEventArgs(GetEngineStatus()));
			}
		}

		/// <summary>
		/// A drive came or went: the plans verify their folders again.
		/// </summary>
		public void HandleDeviceEvent(DeviceEventArgs args)
		{
			DBG.INFO("GartelixClientFacade::HandleDeviceEvent() - " + args.DriveName + (args.Arrived ? " arrived" : " removed"));
			GetEngineController().VerifyAllMessageSinks();
		}
		#endregion

		#region Jobs
		private static JobInfo ToJobInfo(IMessageSinkController controller)
		{
			JobInfo job = new JobInfo(controller.GetMessageSinkId(), controller.GetName());
			job.Controller = controller;
			return job;
		}

		private IMessageSinkController Controller(Guid jobId)
		{
			IMessageSinkController controller = GetEngineController().GetMessageSinkControllerById(jobId);
			if (controller == null)
			{
				throw new ArgumentException("No job " + jobId);
			}
			return controller;
		}

		/// <summary>
		/// The engine's jobs. The product has one share provider, which serves every provider
		/// type the callers ask for, so every job is listed.
		/// </summary>
		public JobInfo[] EnumJobs(ProviderType providerType)
		{
			IMessageSinkController[] controllers = GetEngineController().EnumMessageSinkControllers();
			JobInfo[] jobs = new JobInfo[controllers.Length];
			for (int i = 0; i < controllers.Length; i++)
			{
				jobs[i] = ToJobInfo(controllers[i]);
			}
			return jobs;
		}

		public JobInfo GetJobInfo(Guid jobId)
		{
			IMessageSinkController controller = GetEngineController().GetMessageSinkControllerById(jobId);
			return controller == null ? null : ToJobInfo(controller);
		}

		public bool ValidateJobName(string name)
		{
			if (name == null || name.Trim().Length == 0)
			{
				return false;
			}
			foreach (IMessageSinkController controller in GetEngineController().EnumMessageSinkControllers())
			{
				if (string.Compare(controller.GetName(), name, true) == 0)
				{
					return false;
				}
			}
			return true;
		}

		public JobInfo AddJob(Hashtable config, ProcessingRules rules)
		{
			Guid id = GetEngineController().AddMessageSink(config, rules);
			JobInfo job = GetJobInfo(id) ?? new JobInfo(id, (string)config["Name"]);
			JobsChangedHandler h = OnJobAdded;
			if (h != null)
			{
				h(this, new JobsChangedEventArgs(job));
			}
			return job;
		}

		/// <summary>
		/// A job the plan wizard has already written to the engine.
		/// </summary>
		public JobInfo AddJob(WizardConfigInfo info)
		{
			JobInfo job = GetJobInfo(info.JobID);
			if (job != null)
			{
				JobsChangedHandler h = OnJobAdded;
				if (h != null)
				{
					h(this, new JobsChangedEventArgs(job));
				}
			}
			return job;
		}

		public void RemoveJob(Guid jobId)
		{
			JobInfo job = GetJobInfo(jobId) ?? new JobInfo(jobId, string.Empty);
			GetEngineController().RemoveMessageSink(jobId);
			JobsChangedHandler h = OnJobDeleted;
			if (h != null)
			{
				h(this, new JobsChangedEventArgs(job));
			}
		}

		public StatusCode GetJobStatus(Guid jobId)
		{
			return Controller(jobId).GetStatus();
		}

		public int GetItemCount(Guid jobId)
		{
			return (int)Controller(jobId).GetPendingQueueStats().count;
		}

		/// <summary>
		/// Space left on the account (the store of every job).
		/// </summary>
		public long GetAvailableSpace(Guid jobId)
		{
			return (long)ConfigManager.Instance.AvailableStorage;
		}

		public long GetUsedSpace(Guid jobId)
		{
			return (long)(ConfigManager.Instance.MaxStorage - ConfigManager.Instance.AvailableStorage);
		}

		public QueueElement[] EnumActivityLog(Guid jobId)
		{
			return Controller(jobId).EnumActivityLog();
		}

		public QueueElement[] EnumErrorLog(Guid jobId)
		{
			return Controller(jobId).EnumErrorLog();
		}

		/// <summary>
		/// The file types a provider takes: images and videos.
		/// </summary>
		public string[] EnumValidFileTypesForProvider(ProviderInfo provider)
		{
			ArrayList types = new ArrayList();
			types.AddRange(KnownApplicationsHelper.Instance.GetFileTypes(KnownApplicationsHelper.ImageTypes));
			types.AddRange(KnownApplicationsHelper.Instance.GetFileTypes(KnownApplicationsHelper.VideoTypes));
			return (string[])types.ToArray(typeof(string));
		}

		public ProcessingRules GetRulesForJob(Guid jobId)
		{
			return ProcessingRulesHelper.FilterByProviderID(ProcessingRulesManager.Instance.Rules, jobId.ToString(), false);
		}

		public void SetRulesForJob(Guid jobId, ProcessingRules rules)
		{
			ProcessingRules all = ProcessingRulesManager.Instance.Rules;
			foreach (ProcessingRules.ProcessingRuleRow row in all.ProcessingRule.Select())
			{
				if (string.Compare(row.ProviderID, jobId.ToString(), true) == 0)
				{
					row.Delete();
				}
			}
			all.AcceptChanges();
			ProcessingRulesHelper.AddRules(all, rules);
			ProcessingRulesManager.Instance.SafeSave(ProcessingRulesManager.PathToRules);
			GetEngineController().ConfigMessageSink(jobId);
		}

		/// <summary>
		/// Pauses or resumes a plan's work.
		/// </summary>
		public void EnableWatcher(Guid providerInstanceId, bool bEnable)
		{
			IMessageSinkController controller = Controller(providerInstanceId);
			if (bEnable)
			{
				controller.Resume();
			}
			else
			{
				controller.Pause();
			}
		}

		public Settings GetConfigSettingsForJob(Guid jobId)
		{
			return new Settings(string.Empty, Controller(jobId).PathToSettings());
		}

		public void SetConfigSettingsForJob(Guid jobId, Settings config)
		{
			File.Copy(config.XMLFileName, Controller(jobId).PathToSettings(), true);
			GetEngineController().ConfigMessageSink(jobId);
		}
		#endregion

		#region IDisposable Members
		public void Dispose()
		{
			mEngine = null;
		}
		#endregion
	}
}
