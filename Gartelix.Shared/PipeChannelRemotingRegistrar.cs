using System;
using System.Collections;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Serialization.Formatters;

namespace Gartelix.Shared
{
	/// <summary>
	/// Registers the server's IPC (named pipe) channel and publishes objects on it, so that clients
	/// reach them at ipc://{channel}/{object name}.
	/// </summary>
	public sealed class PipeChannelRemotingRegistrar : IDisposable
	{
		public static readonly PipeChannelRemotingRegistrar Instance = new PipeChannelRemotingRegistrar();

		private IpcChannel mChannel;
		private readonly Hashtable mPublished = new Hashtable();
		private readonly object mLock = new object();

		private PipeChannelRemotingRegistrar()
		{
		}

		/// <summary>
		/// Creates and registers the IPC channel listening on the given port name. The formatters
		/// allow full type filtering so that clients can pass delegates for the engine's events.
		/// </summary>
		public void RegisterChannel(string channelName)
		{
			if (null == channelName)
			{
				throw new ArgumentNullException("channelName");
			}

			lock (mLock)
			{
				if (mChannel != null)
				{
					return;
				}

				BinaryServerFormatterSinkProvider serverProvider = new BinaryServerFormatterSinkProvider();
				serverProvider.TypeFilterLevel = TypeFilterLevel.Full;
				BinaryClientFormatterSinkProvider clientProvider = new BinaryClientFormatterSinkProvider();

				IDictionary props = new Hashtable();
				props["name"] = channelName;
				props["portName"] = channelName;
				props["exclusiveAddressUse"] = false;

				mChannel = new IpcChannel(props, clientProvider, serverProvider);
				ChannelServices.RegisterChannel(mChannel, false);
			}
		}

		/// <summary>Stops listening and unregisters the channel.</summary>
		public void UnregisterChannel()
		{
			lock (mLock)
			{
				if (mChannel == null)
				{
					return;
				}

				mChannel.StopListening(null);
				ChannelServices.UnregisterChannel(mChannel);
				mChannel = null;
			}
		}

		/// <summary>Publishes the object under the given URI on the registered channel.</summary>
		public ObjRef RegisterObject(MarshalByRefObject obj, string objectUri)
		{
			ObjRef objRef = RemotingServices.Marshal(obj, objectUri);
			lock (mLock)
			{
				mPublished[objRef] = obj;
			}
			return objRef;
		}

		/// <summary>Withdraws an object published with RegisterObject.</summary>
		public void UnregisterObject(ObjRef objRef)
		{
			if (objRef == null)
			{
				return;
			}

			MarshalByRefObject obj;
			lock (mLock)
			{
				obj = (MarshalByRefObject)mPublished[objRef];
				mPublished.Remove(objRef);
			}
			if (obj != null)
			{
				RemotingServices.Disconnect(obj);
			}
		}

		public void Dispose()
		{
			UnregisterChannel();
		}
	}
}
