using System;

namespace Gartelix.Client.AutoShare
{
	/// <summary>
	/// Watches the shell extension's registry key (mShellExtKey) for a folder the user picked.
	/// The shell declares one (mRegistryMonitor) but creates none.
	/// </summary>
	public class RegistryMonitor
	{
	}
}
