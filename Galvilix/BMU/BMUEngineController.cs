using System;
using System.Collections;
using System.IO;
using Galvilix.DataClad;
using Galvilix.DataClad.MessageQueue;
using Galvilix.DataClad.Providers;
using Galvilix.DataClad.Utility;
using Galvilix.Utility;

namespace Galvilix.BMU
{
	/// <summary>
	/// The engine: it runs one MessageSinkController per plan found in the instances folder, each
	/// with the provider its settings name (loaded through providers\RegisteredProviders.xml), and
	/// is published to clients over remoting. Its settings file (config\BackMeUp.xml) gives the
	/// poll interval, the settle time after a folder change and the providers folder.
	/// </summary>
	public class BMUEngineController : MarshalByRefObject, IEngineController
	{
		public event MessageSinksChangedHandler OnMessageSinkAdded;
		public event MessageSinksChangedHandler OnMessageSinkRemoved;
		public event EngineControllerStatusChangedHandler OnStatusChanged;

		private readonly Settings mSettings;
		private readonly Hashtable mSinks = new Hashtable();
		private StatusCode mStatus = StatusCode.NotRunning;

		public BMUEngineController(string configPath)
		{
			mSettings = new Settings("BackMeUp", configPath);
		}

		public override object InitializeLifetimeService()
		{
			return null;
		}

		private int PollInterval
		{
			get { return int.Parse(mSettings.GetSettingStr("Engine", "PollIntervalSeconds", "60")) * 1000; }
		}

		private int SettleTime
		{
			get { return int.Parse(mSettings.GetSettingStr("Engine", "SettleMilliseconds", "1000")); }
		}

		private string ProvidersPath
		{
			get { return ConfigManager.Instance.PathToConfig(mSettings.GetSettingStr("Engine", "ProvidersFolder", "providers")); }
		}

		/// <summary>Starts a plan for every settings file of the instances folder.</summary>
		public void Start()
		{
			DBG.INFO("BMUEngineController.Start");
			lock (this)
			{
				mStatus = StatusCode.Running;
			}
			string dir = InstanceManager.Instance.InstancesDir;
			foreach (string instanceDir in Directory.GetDirectories(dir))
			{
				Guid id;
				if (Guid.TryParse(Path.GetFileName(instanceDir), out id) && File.Exists(InstanceManager.Instance.PathToSettings(id.ToString())))
				{
					try
					{
						StartSink(id);
					}
					catch (Exception e)
					{
						DBG.ERROR("BMUEngineController - plan " + id + " not started: " + e.ToString());
					}
				}
			}
			RaiseStatusChanged();
		}

		public void Stop()
		{
			DBG.INFO("BMUEngineController.Stop");
			ArrayList sinks;
			lock (this)
			{
				mStatus = StatusCode.NotRunning;
				sinks = new ArrayList(mSinks.Values);
				mSinks.Clear();
			}
			foreach (MessageSinkController sink in sinks)
			{
				sink.Stop();
			}
		}

		public void Pause()
		{
			lock (this)
			{
				mStatus = StatusCode.Paused;
			}
			foreach (MessageSinkController sink in EnumMessageSinkControllers())
			{
				sink.Pause();
			}
			RaiseStatusChanged();
		}

		public void Resume()
		{
			lock (this)
			{
				mStatus = StatusCode.Running;
			}
			foreach (MessageSinkController sink in EnumMessageSinkControllers())
			{
				sink.Resume();
			}
			RaiseStatusChanged();
		}

		private MessageSinkController StartSink(Guid id)
		{
			Settings settings = InstanceManager.Instance.GetSettings(id.ToString());
			string typeId = settings.GetSettingStr("Instance", "ProviderTypeID", null);
			RegisteredProvider rp = RegisteredProvider.GetRegisteredProvider(ProvidersPath, new Guid(typeId));
			if (rp == null)
			{
				throw new ApplicationException("Provider not registered: " + typeId);
			}
			MessageSinkController sink = new MessageSinkController(id, rp, rp.CreateProvider(), PollInterval, SettleTime);
			lock (this)
			{
				mSinks[id] = sink;
			}
			sink.Start();
			DBG.INFO("BMUEngineController - plan started: " + id + " (" + sink.GetName() + ")");
			return sink;
		}

		public IMessageSinkController[] EnumMessageSinkControllers()
		{
			lock (this)
			{
				IMessageSinkController[] sinks = new IMessageSinkController[mSinks.Count];
				mSinks.Values.CopyTo(sinks, 0);
				return sinks;
			}
		}

		public IMessageSinkController GetMessageSinkControllerById(Guid id)
		{
			lock (this)
			{
				return (IMessageSinkController)mSinks[id];
			}
		}

		private static string SettingValue(object value)
		{
			if (value is string || value is bool || value is Enum || value is Guid || value is int || value is long)
			{
				return value.ToString();
			}
			return null;
		}

		/// <summary>
		/// Adds a plan from the wizard's configuration: writes its settings file (the wizard's
		/// Settings, if any, with every plain value of the configuration under ProviderSettings),
		/// adds its rules to the rules file and starts it.
		/// </summary>
		public Guid AddMessageSink(Hashtable config, ProcessingRules rules)
		{
			Guid id = config["provider_instance_id"] != null ? new Guid(config["provider_instance_id"].ToString()) : Guid.NewGuid();
			Settings settings = InstanceManager.Instance.GetSettings(id.ToString());
			Settings wizardSettings = config["provider_instance_settings"] as Settings;
			if (wizardSettings != null && File.Exists(wizardSettings.XMLFileName))
			{
				foreach (string section in wizardSettings.GetSectionNames())
				{
					string[,] all = wizardSettings.GetSettingAll(section);
					for (int i = 0; i < all.GetLength(0); i++)
					{
						settings.SaveSettingStr(section, all[i, 0], all[i, 1]);
					}
				}
			}
			foreach (DictionaryEntry entry in config)
			{
				string value = SettingValue(entry.Value);
				if (value != null)
				{
					settings.SaveSettingStr("ProviderSettings", entry.Key.ToString(), value);
				}
			}
			object typeId = config["ProviderTypeID"] ?? config["provider_type"];
			settings.SaveSettingStr("Instance", "InstanceID", id.ToString().ToUpper());
			settings.SaveSettingStr("Instance", "ProviderTypeID", typeId.ToString());
			settings.SaveSettingStr("Instance", "Name", (string)(config["provider_instance_name"] ?? config["ShareName"] ?? id.ToString()));
			if (config["ShareOwner"] != null)
			{
				settings.SaveSettingStr("Instance", "User Name", config["ShareOwner"].ToString());
			}

			if (rules != null)
			{
				ProcessingRulesHelper.AddRules(ProcessingRulesManager.Instance.Rules,
					ProcessingRulesHelper.FilterByProviderID(rules, id.ToString(), false));
				ProcessingRulesManager.Instance.SafeSave(ProcessingRulesManager.PathToRules);
			}

			StartSink(id);
			Raise(OnMessageSinkAdded, new MessageSinksChangedEventArgs(id));
			return id;
		}

		/// <summary>Stops a plan, removes its rules and its folder.</summary>
		public void RemoveMessageSink(Guid id)
		{
			MessageSinkController sink;
			lock (this)
			{
				sink = (MessageSinkController)mSinks[id];
				mSinks.Remove(id);
			}
			if (sink != null)
			{
				sink.Stop();
			}
			ProcessingRules all = ProcessingRulesManager.Instance.Rules;
			lock (all)
			{
				for (int i = all.ProcessingRule.Count - 1; i >= 0; i--)
				{
					if (string.Equals(all.ProcessingRule[i].ProviderID, id.ToString(), StringComparison.OrdinalIgnoreCase))
					{
						all.ProcessingRule.Rows.RemoveAt(i);
					}
				}
				all.AcceptChanges();
			}
			ProcessingRulesManager.Instance.SafeSave(ProcessingRulesManager.PathToRules);
			string dir = Path.GetDirectoryName(InstanceManager.Instance.PathToSettings(id.ToString()));
			if (Directory.Exists(dir))
			{
				Directory.Delete(dir, true);
			}
			Raise(OnMessageSinkRemoved, new MessageSinksChangedEventArgs(id));
		}

		/// <summary>
		/// Re-reads the rules file and a plan's settings after a client changed them; a plan the
		/// engine does not run yet (its settings written by the client) is started.
		/// </summary>
		public void ConfigMessageSink(Guid id)
		{
			ProcessingRulesManager.Instance.LoadRules();
			MessageSinkController sink = (MessageSinkController)GetMessageSinkControllerById(id);
			if (sink == null)
			{
				StartSink(id);
				Raise(OnMessageSinkAdded, new MessageSinksChangedEventArgs(id));
				return;
			}
			sink.Configure();
			sink.Verify(true);
		}

		public void VerifyAllMessageSinks()
		{
			foreach (MessageSinkController sink in EnumMessageSinkControllers())
			{
				sink.Verify(true);
			}
		}

		public void VerifyMessageSink(Guid id, bool full)
		{
			MessageSinkController sink = (MessageSinkController)GetMessageSinkControllerById(id);
			if (sink != null)
			{
				sink.Verify(full);
			}
		}

		/// <summary>Queues files a client dropped on a plan.</summary>
		public void DragAndDrop(Guid sinkId, ArrayList messages)
		{
			MessageSinkController sink = (MessageSinkController)GetMessageSinkControllerById(sinkId);
			if (sink == null)
			{
				throw new ArgumentException("No such plan: " + sinkId);
			}
			foreach (Message msg in messages)
			{
				msg.Provider = sinkId;
				sink.Enqueue(msg);
			}
		}

		public StatusCode GetStatus()
		{
			lock (this)
			{
				return mStatus;
			}
		}

		private void RaiseStatusChanged()
		{
			Raise(OnStatusChanged, new EngineControllerStatusChangedEventArgs(GetStatus()));
		}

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
					DBG.WARNING("BMUEngineController - subscriber failed, removed: " + e.Message);
					OnMessageSinkAdded = (MessageSinksChangedHandler)Delegate.Remove(OnMessageSinkAdded, subscriber);
					OnMessageSinkRemoved = (MessageSinksChangedHandler)Delegate.Remove(OnMessageSinkRemoved, subscriber);
					OnStatusChanged = (EngineControllerStatusChangedHandler)Delegate.Remove(OnStatusChanged, subscriber);
				}
			}
		}
	}
}
