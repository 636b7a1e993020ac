using System;
using System.Collections;
using Galvilix.Utility;

namespace Galvilix.DataClad.Providers
{
	/// <summary>Results of a provider's work on one message.</summary>
	[Serializable]
	public enum ResultCode
	{
		PROV_SUCCESS = 0,
		SUCCESS = PROV_SUCCESS,
		PROV_DATA_NO_CHANGE = 1,
		NOTHING_TO_DO = PROV_DATA_NO_CHANGE,
		PROV_CANT_ACCESS_FILE = 2,
		PROV_AUTHENTICATION_FAILED = 3,
		PROV_FAILURE = 4
	}

	[Serializable]
	public enum ProviderDestinationStatus
	{
		Unchecked,
		OK,
		Available,
		Unavailable
	}

	/// <summary>What a plan does with its files.</summary>
	[Serializable]
	public enum RuleTask
	{
		Backup,
		Download,
		Publish
	}

	/// <summary>A destination's status and space, as a provider reports it.</summary>
	[Serializable]
	public class SpaceInfo
	{
		public ProviderDestinationStatus Status;
		public bool IsQuotaLimited;
		public ulong TotalSpace;
		public ulong AvailableSpace;
		public int ItemCount;

		public SpaceInfo(ProviderDestinationStatus status, bool isQuotaLimited, ulong totalSpace, ulong availableSpace, int itemCount)
		{
			Status = status;
			IsQuotaLimited = isQuotaLimited;
			TotalSpace = totalSpace;
			AvailableSpace = availableSpace;
			ItemCount = itemCount;
		}
	}

	/// <summary>A file as the manifest and the stores see it.</summary>
	[Serializable]
	public class FileInstance
	{
		public string Path;
		public string Checksum = string.Empty;
		public DateTime LastWriteTimeUtc;
		public long Length;

		public FileInstance(string path)
		{
			Path = path;
			System.IO.FileInfo fi = new System.IO.FileInfo(path);
			if (fi.Exists)
			{
				Length = fi.Length;
				LastWriteTimeUtc = fi.LastWriteTimeUtc;
			}
		}
	}

	public delegate void TransferProgressHandler(string file, int percent);

	/// <summary>The store a provider moves files to and from.</summary>
	public interface IFileStore2
	{
		ulong GetAvailableSpace();
		event TransferProgressHandler TransferProgress;
	}

	/// <summary>The provider members the engine and its clients call.</summary>
	public interface IProvider
	{
		Hashtable GetConfig();
		string GetShareName();
		string GetOwnerName();
		int GetProcessedUploadFiles();
		int GetProcessedDownloadFiles();
		int GetTotalUploadFiles();
		int GetTotalDownloadFiles();
		bool HasNewFiles();
		void ClearProcessedFileInfo();
		bool AddSelectedFileToManifest(string filePath);
	}

	/// <summary>A provider's configuration page, hosted by the plan wizard.</summary>
	public interface IProviderConfigPanel
	{
		void Initialize(Settings settings, bool creating, string task);
		void Initialize(Settings settings, bool creating, Hashtable ruleConfig);
		bool ValidateSettings(string instanceID, string instanceName, Hashtable ruleConfig);
		SpaceInfo ValidateConfiguration(Settings config);
		bool CommitConfiguration(Settings settings, RuleTask task, bool bCopyOneClick);
		bool CommitConfiguration(Hashtable ruleConfig);
		string GetJobName();
		void SetJobName(string name);
		bool IsPasswordValid(string password);
		bool IsV1Job();
		SpaceInfo GetSpaceInformation(Settings config);
		void HideOptionsPanel();
		Settings SerializeSettings();
		string GetTask();
	}

	/// <summary>
	/// The identity (type id) and configuration page of a provider type. Providers live in the
	/// engine and are used by clients over remoting, so they are MarshalByRefObjects.
	/// </summary>
	public abstract class AbstractProvider : MarshalByRefObject
	{
		private string mId;

		protected AbstractProvider(string id)
		{
			mId = id;
		}

		/// <summary>The provider type's id.</summary>
		public string Id
		{
			get { return mId; }
		}

		public virtual IProviderConfigPanel GetConfigPanel()
		{
			return null;
		}

		public virtual ProviderDestinationStatus ValidateConfiguration(Settings config)
		{
			return ProviderDestinationStatus.Unchecked;
		}

		public override object InitializeLifetimeService()
		{
			return null;
		}
	}
}
