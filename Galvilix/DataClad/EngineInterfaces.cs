using System;
using System.Collections;
using Galvilix.DataClad.MessageQueue;
using Galvilix.DataClad.Providers;
using Galvilix.DataClad.Utility;
using Galvilix.Utility;

namespace Galvilix.DataClad
{
	/// <summary>Which plans a caller asks for.</summary>
	[Serializable]
	public enum ProviderType
	{
		all,
		Source,
		InboundShare,
		FSStore,
		TupleTransfer
	}

	[Serializable]
	public enum SecurityLevel
	{
		Low,
		Medium,
		High
	}

	/// <summary>A plan (provider instance) as the engine hands it to its provider's Init.</summary>
	[Serializable]
	public class ProviderInfo
	{
		public Guid InstanceId;
		public Guid TypeId;
		public string Name;
		public string ProviderName;
		public string SettingsFile;

		public ProviderInfo(Guid instanceId, Guid typeId, string name, string providerName, string settingsFile)
		{
			InstanceId = instanceId;
			TypeId = typeId;
			Name = name;
			ProviderName = providerName;
			SettingsFile = settingsFile;
		}
	}

	/// <summary>A device arriving or leaving.</summary>
	[Serializable]
	public class DeviceEventArgs : EventArgs
	{
		public string DriveName;
		public bool Arrived;
	}

	[Serializable]
	public class ProcessingEventArgs : EventArgs
	{
		public enum ActionTypes { Upload, Download }

		public string File;
		public ResultCode Result;
		public ActionTypes ActionType;
		public DownloadNotifyParam Dnp;
		public Message Msg;

		public ProcessingEventArgs(string file, ResultCode result, ActionTypes actionType, Message msg, DownloadNotifyParam dnp)
		{
			File = file;
			Result = result;
			ActionType = actionType;
			Msg = msg;
			Dnp = dnp;
		}
	}

	[Serializable]
	public class ProcessingProgressEventArgs : EventArgs
	{
		public enum ActionTypes { Upload, Download }

		public string File;
		public int Progress;
		public ActionTypes ActionType;
		public Message Msg;

		public ProcessingProgressEventArgs(string file, int progress, ActionTypes actionType, Message msg)
		{
			File = file;
			Progress = progress;
			ActionType = actionType;
			Msg = msg;
		}
	}

	[Serializable]
	public class NotifyUserEventArgs : EventArgs
	{
		public enum NotifyUserFlag { Info, Warning, Progress, RuleRemoved, StorageLimitError, StorageLimitWarning, ReceiveSubscriptionComplete, DownloadFiles }

		public NotifyUserFlag Flag;
		public string Caption;
		public string Message;
		public string Url;

		public NotifyUserEventArgs(NotifyUserFlag flag, string caption, string message, string url)
		{
			Flag = flag;
			Caption = caption;
			Message = message;
			Url = url ?? string.Empty;
		}
	}

	[Serializable]
	public class MessageSinksChangedEventArgs : EventArgs
	{
		public Guid MessageSinkId;

		public MessageSinksChangedEventArgs(Guid id)
		{
			MessageSinkId = id;
		}
	}

	[Serializable]
	public class EngineControllerStatusChangedEventArgs : EventArgs
	{
		public StatusCode Status;

		public EngineControllerStatusChangedEventArgs(StatusCode status)
		{
			Status = status;
		}
	}

	[Serializable]
	public class NotifyDestinationStatusEventArgs : EventArgs
	{
		public ProviderDestinationStatus Status;
		public string Text;

		public NotifyDestinationStatusEventArgs(ProviderDestinationStatus status, string text)
		{
			Status = status;
			Text = text;
		}
	}

	/// <summary>A provider has put a local file back into its manifest.</summary>
	[Serializable]
	public class RestoreLocalFileEventArgs : EventArgs
	{
		public IProvider Provider;
		public Message Msg;

		public RestoreLocalFileEventArgs(IProvider provider, Message msg)
		{
			Provider = provider;
			Msg = msg;
		}

		public string File
		{
			get { return Msg == null ? null : Msg.Path; }
		}
	}

	/// <summary>A provider has started a transfer.</summary>
	[Serializable]
	public class BackupStartedEventArgs : EventArgs
	{
		public string Uri;
		public ResultCode Result;
		public string Text;
		public Message Msg;

		public BackupStartedEventArgs(string uri, ResultCode result, string text, Message msg)
		{
			Uri = uri;
			Result = result;
			Text = text;
			Msg = msg;
		}
	}

	/// <summary>A provider has finished a transfer; NotifyParam is a DownloadNotifyParam for downloads.</summary>
	[Serializable]
	public class BackupCompletedEventArgs : EventArgs
	{
		public string Path;
		public ResultCode Result;
		public string Text;
		public object NotifyParam;

		public BackupCompletedEventArgs(string path, ResultCode result, string text, object notifyParam)
		{
			Path = path;
			Result = result;
			Text = text;
			NotifyParam = notifyParam;
		}
	}

	/// <summary>A store's transfer has moved on.</summary>
	[Serializable]
	public class TransferProgressEventArgs : EventArgs
	{
		public string File;
		public int Percent;

		public TransferProgressEventArgs(string file, int percent)
		{
			File = file;
			Percent = percent;
		}
	}

	public delegate void ProcessingEventHandler(object sender, ProcessingEventArgs args);
	public delegate void ProcessingProgressEventHandler(object sender, ProcessingProgressEventArgs args);
	public delegate void RestoreLocalFileEventHandler(object sender, RestoreLocalFileEventArgs args);
	public delegate void MessageSinkControllerNotifyUserHandler(object sender, NotifyUserEventArgs args);
	public delegate void MessageSinkControllerNotifyDestinationStatusHandler(object sender, NotifyDestinationStatusEventArgs args);
	public delegate void EngineControllerStatusChangedHandler(object sender, EngineControllerStatusChangedEventArgs args);
	public delegate void MessageSinksChangedHandler(object sender, MessageSinksChangedEventArgs args);
	public delegate void ProviderNotifyHandler(object sender, EventArgs args);

	/// <summary>One plan of the engine: its provider, its queue and its events.</summary>
	public interface IMessageSinkController
	{
		event ProcessingEventHandler OnProcessingBegin;
		event ProcessingEventHandler OnProcessingFinish;
		event ProcessingProgressEventHandler OnProcessingProgress;
		event RestoreLocalFileEventHandler OnRestoreLocalFile;
		event MessageSinkControllerNotifyUserHandler OnNotifyUser;
		event EngineControllerStatusChangedHandler OnStatusChanged;
		event MessageSinkControllerNotifyDestinationStatusHandler OnNotifyDestinationStatus;

		Guid GetMessageSinkId();
		string GetName();
		void SetName(string name);
		string GetProviderType();
		string PathToSettings();
		IProvider GetProvider();
		StatusCode GetStatus();
		void Pause();
		void Resume();
		bool IsPaused();
		void SetUpdateCounts(bool update);
		int GetFileWarningCount();
		QueueStats GetPendingQueueStats();
		ulong GetCurrentProgress();
		QueueElement[] EnumActivityLog();
		QueueElement[] EnumErrorLog();
	}

	/// <summary>The engine as its clients see it (published over remoting).</summary>
	public interface IEngineController
	{
		event MessageSinksChangedHandler OnMessageSinkAdded;
		event MessageSinksChangedHandler OnMessageSinkRemoved;
		event EngineControllerStatusChangedHandler OnStatusChanged;

		IMessageSinkController[] EnumMessageSinkControllers();
		IMessageSinkController GetMessageSinkControllerById(Guid id);
		Guid AddMessageSink(Hashtable config, ProcessingRules rules);
		void RemoveMessageSink(Guid id);
		void ConfigMessageSink(Guid id);
		void VerifyAllMessageSinks();
		void VerifyMessageSink(Guid id, bool full);
		void DragAndDrop(Guid sinkId, ArrayList messages);
		StatusCode GetStatus();
		void Pause();
		void Resume();
	}
}

namespace Galvilix.DataClad
{
	/// <summary>Puts shares into a share list (the subscribe page's tree) from a worker thread.</summary>
	public delegate void AddToShareListDelegate(string[] sharePlans, bool creating, bool initialized, bool url);

	/// <summary>Fetches the shares a user can subscribe to.</summary>
	public delegate System.Collections.Generic.List<Galvilix.Utility.ShareSummary> DelegateDownloadShareList();
}
