using System;
using System.Collections;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Activation;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Runtime.Remoting.Lifetime;

using Galvilix.DataClad;
using Galvilix.DataClad.Utility;
using Galvilix.Utility;

using Galvilix.Interop;
using Galvilix.BMU.Configuration;

namespace Gartelix.Client
{
	/// <summary>
	/// Summary description for GartelixClientFacadeStub.
	/// </summary>
	public class GartelixClientFacadeStub : IGartelixClientFacade
	{
		/// <summary>
		/// Keys are job Guids and values are JobInfo objects; Hashtable.Add throws
		/// ArgumentException on a duplicate key, so adding a job whose id is already present fails.
		/// </summary>
		private Hashtable mJobs = new Hashtable();
		public GartelixClientFacadeStub()
		{
			// add some test jobs
			Guid id = Guid.NewGuid();
			// Each seeded job gets a fresh Guid, so the table starts with exactly two entries,
			// named "Job 1" and "Job 2".
			mJobs.Add(id, new JobInfo(id, "Job 1"));
			id = Guid.NewGuid();
			mJobs.Add(id, new JobInfo(id, "Job 2"));
		}

		#region IGartelixClientFacade Members

		private EngineControllerStatusChangedHandler _onStatusChanged;
		public event EngineControllerStatusChangedHandler OnStatusChanged
		{
			add
			{
				_onStatusChanged += value;
			}
			remove
			{
				_onStatusChanged -= value;
			}
		}

		private JobsChangedHandler _onJobAdded;
		public event JobsChangedHandler OnJobAdded
		{
			add
			{
				_onJobAdded += value;
			}
			remove
			{
				_onJobAdded -= value;
			}
		}

		private JobsChangedHandler _onJobDeleted;
		public event JobsChangedHandler OnJobDeleted
		{
			add
			{
				_onJobDeleted += value;
			}
			remove
			{
				_onJobDeleted -= value;
			}
		}

		public IEngineController GetEngineController()
		{
			return null;
		}

		public SecurityLevel GetEngineSecurityLevel()
		{
			return SecurityLevel.Medium;
		}

		public SecurityLevel GetJobSecurityLevel(Guid jobId)
		{
			return SecurityLevel.Medium;
		}

		public JobInfo[] EnumJobs(ProviderType providerType)
		{
			// Copies the table's values; providerType is not consulted, and the order follows
			// Hashtable enumeration, not insertion.
			ArrayList list = new ArrayList(mJobs.Values);
			return (JobInfo[])list.ToArray(typeof(JobInfo));
		}

		public bool ValidateJobName(string name)
		{
			return true;
		}

		public JobInfo AddJob(Hashtable config, ProcessingRules rules)
		{
			// Every job added here is named "test" and gets a new Guid, so repeated calls add
			// distinct entries.
			JobInfo job = new JobInfo(Guid.NewGuid(), "test");
			mJobs.Add(job.Id, job);
			return job;
		}

		public JobInfo AddJob(WizardConfigInfo info)
		{
			// The id comes from the wizard info, so two calls with the same JobID make
			// Hashtable.Add throw.
			JobInfo job = new JobInfo(info.JobID, "test");
			mJobs.Add(job.Id, job);
			return job;
		}

		public JobInfo GetJobInfo(Guid jobId)
		{
			return null;
		}

		public string [] EnumValidFileTypesForProvider(ProviderInfo provider)
		{
			string [] ret = new string[0];
			return ret;
		}

		public StatusCode GetJobStatus(Guid jobId)
		{
			return StatusCode.NoError;
		}

		public void RemoveJob(Guid jobId)
		{
			// Hashtable.Remove does nothing when the id is absent.
			mJobs.Remove(jobId);
		}

		public int GetItemCount(Guid jobId)
		{
			return 100;
		}

		public long GetAvailableSpace(Guid jobId)
		{
			return 1000;
		}

		public long GetUsedSpace(Guid jobId)
		{
			// 500 * 1000 is computed as an int, 500000, then widened to long on return.
			return 500 * 1000;
		}

        public QueueElement[] EnumActivityLog(Guid jobId)
        {
            // Callers get null rather than an empty array, so code iterating the result needs a
            // null check.
            QueueElement[] ret = null;
            return ret;
        }

        public QueueElement[] EnumErrorLog(Guid jobId)
        {
            QueueElement[] ret = null;
            return ret;
        }

		public ProcessingRules GetRulesForJob(Guid jobId)
		{
			return null;
		}

		public void SetRulesForJob(Guid jobId, ProcessingRules rules)
		{
			
		}

		public void Verify()
		{
			
		}

		public void VerifyJob(Guid jobId, bool bFullVerify)
		{
			
		}

		public void Pause()
		{
			
		}

		public void Resume()
		{
			
		}

        public void HandleDeviceEvent(DeviceEventArgs args)
        {
            
        }

		public void EnableWatcher(Guid providerInstanceId, bool bEnable)
		{
			
		}

		public StatusCode GetEngineStatus()
		{
			return StatusCode.Ready;
		}

		public Settings GetConfigSettingsForJob(Guid jobId)
		{
			return null;
		}

		public void SetConfigSettingsForJob(Guid jobId, Settings config)
		{
			
		}

		#endregion

		#region IDisposable Members

		public void Dispose()
		{

		}

		#endregion

	}

}
