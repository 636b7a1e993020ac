using System;
using System.Collections;

using Galvilix.DataClad;
using Galvilix.DataClad.Utility;
using Galvilix.Utility;
using Galvilix.BMU.Configuration;

namespace Gartelix.Client
{
	/// <summary>
	/// Raised when a job (plan) is added to or removed from the engine.
	/// </summary>
	public delegate void JobsChangedHandler(object sender, JobsChangedEventArgs args);

	/// <summary>
	/// What the client's windows use of the engine: its controller, its jobs and their state.
	/// GartelixClientFacade reaches the engine over the IPC channel; GartelixClientFacadeStub fakes it.
	/// </summary>
	public interface IGartelixClientFacade : IDisposable
	{
		event EngineControllerStatusChangedHandler OnStatusChanged;
		event JobsChangedHandler OnJobAdded;
		event JobsChangedHandler OnJobDeleted;

		IEngineController GetEngineController();
		SecurityLevel GetEngineSecurityLevel();
		SecurityLevel GetJobSecurityLevel(Guid jobId);
		JobInfo[] EnumJobs(ProviderType providerType);
		bool ValidateJobName(string name);
		JobInfo AddJob(Hashtable config, ProcessingRules rules);
		JobInfo AddJob(WizardConfigInfo info);
		JobInfo GetJobInfo(Guid jobId);
		string[] EnumValidFileTypesForProvider(ProviderInfo provider);
		StatusCode GetJobStatus(Guid jobId);
		void RemoveJob(Guid jobId);
		int GetItemCount(Guid jobId);
		long GetAvailableSpace(Guid jobId);
		long GetUsedSpace(Guid jobId);
		QueueElement[] EnumActivityLog(Guid jobId);
		QueueElement[] EnumErrorLog(Guid jobId);
		ProcessingRules GetRulesForJob(Guid jobId);
		void SetRulesForJob(Guid jobId, ProcessingRules rules);
		void Verify();
		void VerifyJob(Guid jobId, bool bFullVerify);
		void Pause();
		void Resume();
		void HandleDeviceEvent(DeviceEventArgs args);
		void EnableWatcher(Guid providerInstanceId, bool bEnable);
		StatusCode GetEngineStatus();
		Settings GetConfigSettingsForJob(Guid jobId);
		void SetConfigSettingsForJob(Guid jobId, Settings config);
	}

	/// <summary>
	/// The client's configuration repository (registered providers).
	/// </summary>
	public interface IGartelixClientConfigFacade : IDisposable
	{
		Settings RegisteredProviders { get; }
		void LoadRegisteredProviders();
		bool ValidateJobName(string jobName);
	}
}
