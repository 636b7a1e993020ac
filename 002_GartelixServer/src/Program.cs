using System.ServiceProcess;

namespace Gartelix.Server
{
	/// <summary>The service host's start: mono-service (or the Windows service manager) runs GartelixService.</summary>
	static class Program
	{
		static void Main()
		{
			ServiceBase.Run(new GartelixService());
		}
	}
}
