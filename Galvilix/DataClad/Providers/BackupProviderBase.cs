using System;
using System.Collections;
using System.IO;
using Galvilix.DataClad.DataAccess;
using Galvilix.DataClad.MessageQueue;
using Galvilix.DataClad.Utility;
using Galvilix.Utility;

namespace Galvilix.DataClad.Providers
{
	/// <summary>
	/// The base of the engine's providers: one instance per plan. It keeps the plan's settings
	/// (mConfig), its manifest and its store, wraps uploads (Backup) and downloads (DownloadFile)
	/// around the provider's own transfer code, and passes the provider's notifications on to the
	/// engine (OnNotify).
	/// </summary>
	public abstract class BackupProviderBase : AbstractProvider, IProvider
	{
		protected Hashtable mConfig = new Hashtable();
		protected IFileStore2 mStore;
		protected IManifest mManifest;
		protected string mInstanceID;
		protected ProviderInfo mInfo;
		protected bool mStopping;

		/// <summary>Raised with the provider's BackupStarted/BackupCompleted/RestoreLocalFile/TransferProgress args.</summary>
		public event ProviderNotifyHandler OnNotify;

		protected BackupProviderBase()
			: base(Guid.Empty.ToString())
		{
		}

		protected BackupProviderBase(string id)
			: base(id)
		{
		}

		public virtual void Init(ProviderInfo info)
		{
			mInfo = info;
			mInstanceID = info.InstanceId.ToString();
		}

		/// <summary>Takes the plan's (flattened) settings into mConfig and opens the plan's manifest.</summary>
		public virtual void Config(Hashtable settings)
		{
			foreach (DictionaryEntry entry in settings)
			{
				mConfig[entry.Key] = entry.Value;
			}
			if (settings.ContainsKey("InstanceID"))
			{
				mInstanceID = new Guid((string)settings["InstanceID"]).ToString();
			}
			if (mManifest == null && mInstanceID != null)
			{
				mManifest = new Manifest(InstanceManager.Instance.PathToInstanceFile(mInstanceID, "manifest.xml"));
			}
		}

		public IManifest Manifest
		{
			get { return mManifest; }
		}

		protected abstract IFileStore2 CreateFileStore();

		public virtual void Stop(int waitTime)
		{
			mStopping = true;
		}

		protected virtual bool BackupAFile(string fileToBackup, FileInstance inst)
		{
			return false;
		}

		protected virtual bool BackupAFile(string fileToBackup, FileInstance inst, Message msg)
		{
			return BackupAFile(fileToBackup, inst);
		}

		protected virtual ResultCode DoDownloadFile(Message msg)
		{
			return ResultCode.PROV_CANT_ACCESS_FILE;
		}

		/// <summary>Uploads one file and records it in the manifest.</summary>
		public ResultCode Backup(string path, Message msg)
		{
			if (!File.Exists(path))
			{
				return ResultCode.PROV_CANT_ACCESS_FILE;
			}
			FileInstance inst = GetNewFileInstance(path);
			inst.Checksum = FileChecksum.Calculate(path);
			if (!BackupAFile(path, inst, msg))
			{
				return ResultCode.PROV_CANT_ACCESS_FILE;
			}
			UpdateManifest(inst);
			return ResultCode.PROV_SUCCESS;
		}

		public virtual ResultCode Backup(Message msg)
		{
			return Backup(msg.Path, msg);
		}

		/// <summary>Downloads one share item, connecting the store first when needed.</summary>
		public ResultCode DownloadFile(Message msg)
		{
			if (mStore == null)
			{
				Connect();
			}
			return DoDownloadFile(msg);
		}

		public virtual bool RestoreFileToManifest(IProvider provider, Message msg)
		{
			UpdateManifest(GetNewFileInstance(msg.Path));
			DoNotify(new RestoreLocalFileEventArgs(provider, msg));
			return true;
		}

		public virtual bool GetCreatePlanOnServer()
		{
			return true;
		}

		public virtual void SetCreatePlanOnServer(bool create)
		{
		}

		public virtual bool CreatePlanOnServer()
		{
			return true;
		}

		public virtual ArrayList GetRSSPollMessages(string rss_url)
		{
			return new ArrayList();
		}

		public virtual Stream GetImageStream()
		{
			return null;
		}

		public virtual int GetProcessedUploadFiles() { return 0; }
		public virtual int GetProcessedDownloadFiles() { return 0; }
		public virtual int GetTotalUploadFiles() { return 0; }
		public virtual int GetTotalDownloadFiles() { return 0; }
		public virtual void ClearProcessedFileInfo() { }
		public virtual void AddToTotalFiles(Message message) { }
		public virtual void AddToTotalFiles(System.Array messages, bool checkMessages) { }
		public virtual bool HasNewFiles() { return false; }

		public virtual bool IsDownloadFile(string path)
		{
			return false;
		}

		public virtual ulong GetAvailableSpace()
		{
			return mStore == null ? 0 : mStore.GetAvailableSpace();
		}

		/// <summary>Creates the store and passes its transfer progress on as notifications.</summary>
		protected void Connect()
		{
			mStore = CreateFileStore();
			mStore.TransferProgress += delegate(string file, int percent)
			{
				DoNotify(new TransferProgressEventArgs(file, percent));
			};
		}

		protected void DoNotify(EventArgs e)
		{
			ProviderNotifyHandler handler = OnNotify;
			if (handler != null)
			{
				handler(this, e);
			}
		}

		protected FileInstance GetNewFileInstance(string path)
		{
			return new FileInstance(path);
		}

		protected void UpdateManifest(FileInstance inst)
		{
			mManifest.Update(inst);
		}

		protected void UpdateFileMetadata(string path, long mediaUpdateTime, string uploader)
		{
			mManifest.SetMetadata(path, mediaUpdateTime, uploader);
		}

		protected bool IsFileInManifest(string path)
		{
			return mManifest.Contains(path);
		}

		public bool AddSelectedFileToManifest(string filePath)
		{
			return mManifest.SetSelected(filePath, true);
		}

		public ArrayList GetSelectedFilesFromManifest()
		{
			return mManifest.GetSelected();
		}

		/// <summary>A copy of the plan's settings.</summary>
		public Hashtable GetConfig()
		{
			return new Hashtable(mConfig);
		}

		public string GetShareName()
		{
			return mConfig["ShareName"] as string;
		}

		public string GetOwnerName()
		{
			return mConfig["ShareOwner"] as string;
		}
	}
}
