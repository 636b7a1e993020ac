using System;
using Microsoft.Win32;
using System.Configuration;

namespace Gartelix.Server
{
	/// <summary>
	/// Registry-based marker used to detect whether the service was shut down cleanly.
	/// </summary>
	public class CleanShutdownMemento
	{
		private CleanShutdownMemento()
		{
		}

		/// <summary>
		/// Creates the specified memento with the given name. Overwrites any
		/// existing memento with this name.
		/// </summary>
		/// <param name="name"></param>
		public static void Create(string name)
		{
			if( null == name )
			{
				throw new ArgumentNullException("name", "Name can not be null");
			}

			// To determine whether we died or not, look for a registry key
			// that says we were alive
			string basePath = ConfigurationManager.AppSettings["Gartelix.RegistryBase"];
			if( null == basePath )
			{
				throw new ConfigurationException("No entry for RegistryBase");
			}

			// The key path is the configured base plus a backslash and the name. An empty name
			// uses the base key itself. Example: base SOFTWARE\App with name CleanShutdown gives
			// SOFTWARE\App\CleanShutdown.
			string keyName = string.Format("{0}{1}{2}", 
				basePath, 
				(name.Length == 0) ? string.Empty : @"\",
				name);

			// CreateSubKey opens the key if it is present or creates it under HKEY_LOCAL_MACHINE,
			// which needs write access. The value is overwritten either way.
			using( RegistryKey rk = Registry.LocalMachine.CreateSubKey(keyName) )
			{
				if( rk != null )
				{
					rk.SetValue(@"ServiceRunning", 1);

					rk.Close();
				}
				else 
				{
					// No registration found
					throw new ApplicationException("Registry key doesn't exist: " + keyName);
				}
			}

		}

		/// <summary>
		/// Removes the memento by name
		/// </summary>
		/// <param name="name"></param>
		public static void Remove(string name)
		{
			if( null == name )
			{
				throw new ArgumentNullException("name", "Name can not be null");
			}

			string basePath = ConfigurationManager.AppSettings["Gartelix.RegistryBase"];
			if( null == basePath )
			{
				throw new ConfigurationException("No entry for RegistryBase");
			}

			string keyName = string.Format("{0}{1}{2}", 
				basePath, 
				(name.Length == 0) ? string.Empty : @"\",
				name);

			// Opened only to test presence, so removing a memento that is absent does nothing
			// instead of raising an error.
			using( RegistryKey rk = Registry.LocalMachine.OpenSubKey(keyName) )
			{
				if( rk != null )
				{
					Registry.LocalMachine.DeleteSubKey(keyName);
				}
			}
		}

		/// <summary>
		/// Returns true if the memento by name exists, false otherwise
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		public static bool Exists(string name)
		{
			int serviceRunning = 0;
			
			if( null == name )
			{
				throw new ArgumentNullException("name", "Name can not be null");
			}

			string basePath = ConfigurationManager.AppSettings["Gartelix.RegistryBase"];
			if( null == basePath )
			{
				throw new ConfigurationException("No entry for RegistryBase");
			}

			using( RegistryKey rk = Registry.LocalMachine.OpenSubKey(
					string.Format("{0}{1}{2}",
						basePath,
						(name.Length == 0) ? string.Empty : @"\",
						name
					      )
				     ) 
			  )
			{
				if( rk != null )
				{
					// A missing key or value reads as 0, and only exactly 1 counts as present.
					serviceRunning = (int) rk.GetValue(@"ServiceRunning", 0);

					rk.Close();
				}
			}
		
			return ( 1 == serviceRunning );
		}
	}
}
