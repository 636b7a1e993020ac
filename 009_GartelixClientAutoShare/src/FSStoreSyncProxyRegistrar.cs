using System;
using System.Configuration;
using System.Net;
using System.Net.Sockets;
using System.Threading;

using Galvilix.Utility;

namespace Gartelix.Client.AutoShare
{
	/// <summary>
	/// Holds the loopback port of the file-store sync proxy (setting "FSStoreSyncProxyPort") for
	/// this client, so that a second client finds it taken. Opening it throws SocketException when
	/// another program holds the port, which the shell reports in a balloon.
	/// </summary>
	public class FSStoreSyncProxyRegistrar : IDisposable
	{
		private TcpListener mListener;
		private Thread mAcceptThread;

		public FSStoreSyncProxyRegistrar()
		{
			int port;
			if (!int.TryParse(ConfigurationManager.AppSettings["FSStoreSyncProxyPort"], out port))
			{
				port = 8701;
			}
			mListener = new TcpListener(IPAddress.Loopback, port);
			mListener.Start();
			mAcceptThread = new Thread(new ThreadStart(AcceptConnections));
			mAcceptThread.Name = "FSStoreSyncProxy";
			mAcceptThread.IsBackground = true;
			mAcceptThread.Start();
			DBG.INFO("FSStoreSyncProxyRegistrar - listening on port " + port);
		}

		private void AcceptConnections()
		{
			try
			{
				while (true)
				{
					// nothing is served on the port: a connection is closed at once
					mListener.AcceptTcpClient().Close();
				}
			}
			catch (Exception)
			{
				// the listener was stopped
			}
		}

		public void Dispose()
		{
			if (mListener != null)
			{
				mListener.Stop();
				mListener = null;
			}
		}
	}
}
