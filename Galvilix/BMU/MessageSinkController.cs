using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Galvilix.DataClad;
using Galvilix.DataClad.MessageQueue;
using Galvilix.DataClad.Providers;
using Galvilix.DataClad.Utility;
using Galvilix.Utility;

namespace Galvilix.BMU
{
	/// <summary>
	/// One plan of the engine. It watches the plan's rule folders (FileSystemWatcher plus a scan
	/// every poll interval), polls the plan's share feed, queues the files found as messages and
	/// hands them one by one to the plan's provider on its worker thread, raising begin, progress and
	/// finish events to its subscribers (local or remote).
	/// </summary>
	public class MessageSinkController : MarshalByRefObject, IMessageSinkController
	{
		public event ProcessingEventHandler OnProcessingBegin;
		public event ProcessingEventHandler OnProcessingFinish;
		public event ProcessingProgressEventHandler OnProcessingProgress;
		public event RestoreLocalFileEventHandler OnRestoreLocalFile;
		public event MessageSinkControllerNotifyUserHandler OnNotifyUser;
		public event EngineControllerStatusChangedHandler OnStatusChanged;
		public event MessageSinkControllerNotifyDestinationStatusHandler OnNotifyDestinationStatus;

		private const int LOG_LENGTH = 200;

		private readonly Guid mId;
		private readonly RegisteredProvider mRegisteredProvider;
		private readonly BackupProviderBase mProvider;
		private readonly int mPollInterval;
		private readonly int mSettleTime;
		private string mName;
		private ProcessingRules mRules = new ProcessingRules();
		private bool mPollFeed;
		private string mDownloadFolder;
		private string mShareOwner;
		private bool mPlanOnServerChecked;

		private readonly object mLock = new object();
		private readonly Queue<Message> mQueue = new Queue<Message>();
		private readonly Hashtable mQueued = new Hashtable(StringComparer.OrdinalIgnoreCase);
		private readonly ArrayList mActivityLog = new ArrayList();
		private readonly ArrayList mErrorLog = new ArrayList();
		private readonly List<FileSystemWatcher> mWatchers = new List<FileSystemWatcher>();
		private Thread mWorker;
		private Timer mTimer;
		private bool mRunning;
		private bool mPaused;
		private bool mProcessing;
		private bool mVerifying;
		private ulong mCurrentProgress;
		private DownloadNotifyParam mLastDnp;
		private Message mCurrent;

		public MessageSinkController(Guid id, RegisteredProvider registeredProvider, BackupProviderBase provider, int pollInterval, int settleTime)
		{
			mId = id;
			mRegisteredProvider = registeredProvider;
			mProvider = provider;
			mPollInterval = pollInterval;
			mSettleTime = settleTime;
			mProvider.OnNotify += new ProviderNotifyHandler(Provider_OnNotify);
		}

		public override object InitializeLifetimeService()
		{
			return null;
		}

		/// <summary>The plan's settings flattened (every section's keys) as the provider reads them.</summary>
		private Hashtable ReadSettings()
		{
			Settings settings = InstanceManager.Instance.GetSettings(mId.ToString());
			Hashtable flat = new Hashtable();
			foreach (string section in settings.GetSectionNames())
			{
				string[,] all = settings.GetSettingAll(section);
				for (int i = 0; i < all.GetLength(0); i++)
				{
					flat[all[i, 0]] = all[i, 1];
				}
			}
			flat["InstanceID"] = mId.ToString().ToUpper();
			return flat;
		}

		/// <summary>(Re)reads the plan's settings and rules, configures the provider and sets up the watchers.</summary>
		public void Configure()
		{
			Hashtable config = ReadSettings();
			mName = (config["Name"] as string) ?? (config["ShareName"] as string) ?? mId.ToString();
			mDownloadFolder = config["DownloadFolder"] as string;
			mShareOwner = config["ShareOwner"] as string;
			mProvider.Init(new ProviderInfo(mId, mRegisteredProvider.Id, mName, mRegisteredProvider.Name, PathToSettings()));
			mProvider.Config(config);

			ProcessingRules rules = ProcessingRulesHelper.FilterByProviderID(ProcessingRulesManager.Instance.Rules, mId.ToString(), true);
			PathSpec[] paths = ProcessingRulesHelper.PathsForRules(rules, true);
			mPollFeed = !string.IsNullOrEmpty(config["ShareName"] as string) &&
				(paths.Length == 0 || string.Equals(config["EnableSubscribe"] as string, bool.TrueString, StringComparison.OrdinalIgnoreCase));

			lock (mLock)
			{
				mRules = rules;
				foreach (FileSystemWatcher watcher in mWatchers)
				{
					watcher.Dispose();
				}
				mWatchers.Clear();
				foreach (PathSpec spec in paths)
				{
					if (!Directory.Exists(spec.Path))
					{
						DBG.WARNING("MessageSinkController - folder not found: " + spec.Path);
						continue;
					}
					FileSystemWatcher watcher = new FileSystemWatcher(spec.Path);
					watcher.IncludeSubdirectories = spec.Recursive;
					watcher.Created += new FileSystemEventHandler(Watcher_Changed);
					watcher.Changed += new FileSystemEventHandler(Watcher_Changed);
					watcher.Renamed += new RenamedEventHandler(Watcher_Changed);
					watcher.EnableRaisingEvents = true;
					mWatchers.Add(watcher);
				}
			}
		}

		public void Start()
		{
			Configure();
			lock (mLock)
			{
				mRunning = true;
				mWorker = new Thread(new ThreadStart(WorkerLoop));
				mWorker.Name = "Plan " + mName;
				mWorker.IsBackground = true;
				mWorker.Start();
				// The first scan waits a settle time, so that a client attaching to the new plan sees its events.
				mTimer = new Timer(new TimerCallback(Timer_Tick), null, mSettleTime, mPollInterval);
			}
			RaiseStatusChanged();
		}

		public void Stop()
		{
			Thread worker;
			lock (mLock)
			{
				mRunning = false;
				if (mTimer != null)
				{
					mTimer.Dispose();
					mTimer = null;
				}
				foreach (FileSystemWatcher watcher in mWatchers)
				{
					watcher.Dispose();
				}
				mWatchers.Clear();
				worker = mWorker;
				mWorker = null;
				Monitor.PulseAll(mLock);
			}
			mProvider.Stop(5000);
			if (worker != null && !worker.Join(10000))
			{
				worker.Abort();
			}
		}

		private void Watcher_Changed(object sender, FileSystemEventArgs e)
		{
			// Let the file settle (the writer may still be busy), then scan.
			lock (mLock)
			{
				if (mTimer != null)
				{
					mTimer.Change(mSettleTime, mPollInterval);
				}
			}
		}

		private void Timer_Tick(object state)
		{
			try
			{
				Verify(true);
			}
			catch (Exception e)
			{
				DBG.ERROR("MessageSinkController.Verify - " + e.ToString());
			}
		}

		/// <summary>Queues the changed files of the plan's folders and, when the plan subscribes, the share's new items.</summary>
		public void Verify(bool pollFeed)
		{
			lock (mLock)
			{
				if (!mRunning || mPaused || mVerifying)
				{
					return;
				}
				mVerifying = true;
			}
			try
			{
				CreatePlanOnServer();
				foreach (PathSpec spec in ProcessingRulesHelper.PathsForRules(mRules, true))
				{
					if (!Directory.Exists(spec.Path))
					{
						continue;
					}
					foreach (string file in Directory.GetFiles(spec.Path, "*", spec.Recursive ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly))
					{
						ConsiderFile(file);
					}
				}
				if (pollFeed && mPollFeed)
				{
					foreach (Message msg in mProvider.GetRSSPollMessages(null))
					{
						Enqueue(msg);
					}
				}
			}
			finally
			{
				lock (mLock)
				{
					mVerifying = false;
				}
			}
		}

		/// <summary>
		/// Once a run: a plan on a share of the signed-in user makes sure the share exists on the
		/// server (the provider remembers when it does).
		/// </summary>
		private void CreatePlanOnServer()
		{
			if (mPlanOnServerChecked || string.IsNullOrEmpty(mShareOwner) ||
				!string.Equals(mShareOwner, ConfigManager.Instance.UserName, StringComparison.OrdinalIgnoreCase))
			{
				return;
			}
			mPlanOnServerChecked = true;
			try
			{
				if (!mProvider.GetCreatePlanOnServer() && mProvider.CreatePlanOnServer())
				{
					mProvider.SetCreatePlanOnServer(true);
				}
			}
			catch (Exception e)
			{
				DBG.ERROR("MessageSinkController - share not created on the server: " + e.Message);
			}
		}

		/// <summary>Queues a file of a watched folder unless it is blacklisted, no rule takes it, it is one of the plan's downloads or it is unchanged.</summary>
		private void ConsiderFile(string file)
		{
			if (Blacklist.Instance.IsBlacklisted(file))
			{
				return;
			}
			ProcessingRules.ProcessingRuleRow rule = ProcessingRulesHelper.RuleForFile(mRules, file);
			if (rule == null)
			{
				return;
			}
			if (!string.IsNullOrEmpty(mDownloadFolder) &&
				Path.GetFullPath(file).StartsWith(Path.GetFullPath(mDownloadFolder).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase))
			{
				return;
			}
			FileInfo fi = new FileInfo(file);
			if (!fi.Exists || mProvider.Manifest.IsUnchanged(fi.FullName, fi.Length, fi.LastWriteTimeUtc))
			{
				return;
			}
			try
			{
				// A file still being written cannot be opened alone yet; a later scan takes it.
				using (fi.Open(FileMode.Open, FileAccess.Read, FileShare.None))
				{
				}
			}
			catch (IOException)
			{
				return;
			}
			Message msg = new Message();
			msg.Provider = mId;
			msg.Rule = new Guid(rule.ID);
			msg.Path = fi.FullName;
			msg.Name = fi.Name;
			msg.Size = (ulong)fi.Length;
			msg.LastUpdatedTime = fi.LastWriteTimeUtc;
			msg.Type = Message.MessageTypes.PubFile;
			Enqueue(msg);
		}

		/// <summary>Adds a message to the queue unless one for the same path is waiting.</summary>
		public void Enqueue(Message msg)
		{
			lock (mLock)
			{
				// a file waiting, or the one being sent now, is not queued twice
				if (mQueued.ContainsKey(msg.Path) || (mCurrent != null && mCurrent.Path == msg.Path))
				{
					return;
				}
				mQueued[msg.Path] = msg;
				mQueue.Enqueue(msg);
				mProvider.AddToTotalFiles(msg);
				Monitor.PulseAll(mLock);
			}
		}

		private void WorkerLoop()
		{
			while (true)
			{
				Message msg;
				lock (mLock)
				{
					while (mRunning && (mPaused || mQueue.Count == 0))
					{
						if (mProcessing)
						{
							mProcessing = false;
						}
						Monitor.Wait(mLock);
					}
					if (!mRunning)
					{
						return;
					}
					msg = mQueue.Dequeue();
					mQueued.Remove(msg.Path);
					mProcessing = true;
					mCurrent = msg;
				}
				Process(msg);
			}
		}

		/// <summary>Hands one message to the provider, with begin and finish events around it.</summary>
		private void Process(Message msg)
		{
			bool download = mProvider.IsDownloadFile(msg.Path);
			ProcessingEventArgs.ActionTypes action = download ? ProcessingEventArgs.ActionTypes.Download : ProcessingEventArgs.ActionTypes.Upload;
			string file = download ? msg.Name : msg.Path;
			mLastDnp = null;
			mCurrentProgress = 0;
			Raise(OnProcessingBegin, new ProcessingEventArgs(file, ResultCode.PROV_SUCCESS, action, msg, null));

			ResultCode rc;
			string text = null;
			try
			{
				rc = mProvider.Backup(msg);
			}
			catch (Exception e)
			{
				DBG.ERROR("MessageSinkController.Process - " + msg.Path + ": " + e.ToString());
				rc = ResultCode.PROV_FAILURE;
				text = e.Message;
			}

			DownloadNotifyParam dnp = mLastDnp;
			if (download && dnp != null && !string.IsNullOrEmpty(dnp.FileLocalPath))
			{
				file = dnp.FileLocalPath;
			}
			lock (mLock)
			{
				ArrayList log = (rc == ResultCode.PROV_SUCCESS || rc == ResultCode.PROV_DATA_NO_CHANGE) ? mActivityLog : mErrorLog;
				log.Add(new QueueElement(msg, rc, text));
				if (log.Count > LOG_LENGTH)
				{
					log.RemoveAt(0);
				}
				mCurrent = null;
			}
			Raise(OnProcessingFinish, new ProcessingEventArgs(file, rc, action, msg, dnp));
			if (text != null)
			{
				Raise(OnNotifyUser, new NotifyUserEventArgs(NotifyUserEventArgs.NotifyUserFlag.Warning, mName, text, null));
			}
		}

		/// <summary>Turns the provider's notifications into the plan's events.</summary>
		private void Provider_OnNotify(object sender, EventArgs args)
		{
			Message current = mCurrent;
			if (args is BackupCompletedEventArgs)
			{
				mLastDnp = ((BackupCompletedEventArgs)args).NotifyParam as DownloadNotifyParam;
			}
			else if (args is TransferProgressEventArgs)
			{
				TransferProgressEventArgs tp = (TransferProgressEventArgs)args;
				mCurrentProgress = (ulong)tp.Percent;
				bool download = current != null && mProvider.IsDownloadFile(current.Path);
				Raise(OnProcessingProgress, new ProcessingProgressEventArgs(tp.File, tp.Percent,
					download ? ProcessingProgressEventArgs.ActionTypes.Download : ProcessingProgressEventArgs.ActionTypes.Upload, current));
			}
			else if (args is RestoreLocalFileEventArgs)
			{
				Raise(OnRestoreLocalFile, args);
			}
		}

		/// <summary>Calls each subscriber in turn; one that fails (a client gone) does not stop the others and is dropped.</summary>
		private void Raise<T>(T handler, EventArgs args) where T : Delegate
		{
			if (handler == null)
			{
				return;
			}
			foreach (Delegate subscriber in handler.GetInvocationList())
			{
				try
				{
					subscriber.DynamicInvoke(this, args);
				}
				catch (Exception e)
				{
					DBG.WARNING("MessageSinkController - subscriber failed, removed: " + e.Message);
					Unsubscribe(subscriber);
				}
			}
		}

		private void Unsubscribe(Delegate subscriber)
		{
			OnProcessingBegin = Without(OnProcessingBegin, subscriber);
			OnProcessingFinish = Without(OnProcessingFinish, subscriber);
			OnProcessingProgress = Without(OnProcessingProgress, subscriber);
			OnRestoreLocalFile = Without(OnRestoreLocalFile, subscriber);
			OnNotifyUser = Without(OnNotifyUser, subscriber);
			OnStatusChanged = Without(OnStatusChanged, subscriber);
			OnNotifyDestinationStatus = Without(OnNotifyDestinationStatus, subscriber);
		}

		/// <summary>The handler less <paramref name="subscriber"/>; Delegate.Remove throws across delegate types, so other types are left as they are.</summary>
		private static T Without<T>(T handler, Delegate subscriber) where T : Delegate
		{
			return handler != null && handler.GetType() == subscriber.GetType() ? (T)Delegate.Remove(handler, subscriber) : handler;
		}

		private void RaiseStatusChanged()
		{
			Raise(OnStatusChanged, new EngineControllerStatusChangedEventArgs(GetStatus()));
		}

		public Guid GetMessageSinkId()
		{
			return mId;
		}

		public string GetName()
		{
			return mName;
		}

		public void SetName(string name)
		{
			mName = name;
			InstanceManager.Instance.SaveSettingStr(mId.ToString(), "Instance", "Name", name);
		}

		/// <summary>The registered name of the plan's provider.</summary>
		public string GetProviderType()
		{
			return mRegisteredProvider.Name;
		}

		public string PathToSettings()
		{
			return InstanceManager.Instance.PathToSettings(mId.ToString());
		}

		public IProvider GetProvider()
		{
			return mProvider;
		}

		public BackupProviderBase Provider
		{
			get { return mProvider; }
		}

		public StatusCode GetStatus()
		{
			lock (mLock)
			{
				if (!mRunning)
				{
					return StatusCode.NotRunning | StatusCode.STATUS_STOPPED;
				}
				if (mPaused)
				{
					return StatusCode.Paused | StatusCode.STATUS_PAUSED;
				}
				if (mProcessing || mQueue.Count > 0)
				{
					return StatusCode.Synchronizing | StatusCode.STATUS_PROCESSING;
				}
				return StatusCode.Online | StatusCode.STATUS_RUNNING;
			}
		}

		public void Pause()
		{
			lock (mLock)
			{
				mPaused = true;
			}
			RaiseStatusChanged();
		}

		public void Resume()
		{
			lock (mLock)
			{
				mPaused = false;
				Monitor.PulseAll(mLock);
				if (mTimer != null)
				{
					mTimer.Change(0, mPollInterval);
				}
			}
			RaiseStatusChanged();
		}

		public bool IsPaused()
		{
			return mPaused;
		}

		/// <summary>Counts are kept by the provider as messages are queued, whatever the caller asks.</summary>
		public void SetUpdateCounts(bool update)
		{
		}

		public int GetFileWarningCount()
		{
			lock (mLock)
			{
				return mErrorLog.Count;
			}
		}

		public QueueStats GetPendingQueueStats()
		{
			QueueStats qs = new QueueStats();
			lock (mLock)
			{
				qs.count = mQueue.Count;
				foreach (Message msg in mQueue)
				{
					qs.size += msg.Size;
				}
			}
			return qs;
		}

		public ulong GetCurrentProgress()
		{
			return mCurrentProgress;
		}

		public QueueElement[] EnumActivityLog()
		{
			lock (mLock)
			{
				return (QueueElement[])mActivityLog.ToArray(typeof(QueueElement));
			}
		}

		public QueueElement[] EnumErrorLog()
		{
			lock (mLock)
			{
				return (QueueElement[])mErrorLog.ToArray(typeof(QueueElement));
			}
		}
	}
}
