using System;

namespace Galvilix.DataClad.Utility
{
	/// <summary>
	/// Engine and plan status. The low byte (MainMask) is the main state, ranked so that a higher
	/// value is the more severe one; the next byte (PendingMask) counts pending work; Unauthorized is
	/// a flag; the STATUS_* values under STATUS_MASK are a plan's processing state.
	/// </summary>
	[Flags]
	[Serializable]
	public enum StatusCode
	{
		NoError                 = 0x00000000,
		OK                      = 0x00000000,
		Ready                   = 0x00000000,
		NotRunning              = 0x00000001,
		Disabled                = 0x00000002,
		Paused                  = 0x00000003,
		Idle                    = 0x00000004,
		Online                  = 0x00000005,
		// The engine's Running is the idle state that the tray shows as Online (up to date): only
		// a plan's state above it (Synchronizing, errors) changes the tray.
		Running                 = 0x00000005,
		Active                  = 0x00000007,
		Synchronizing           = 0x00000008,
		Warning                 = 0x00000009,
		WaitingForQuotaIncrease = 0x0000000A,
		ConnectionError         = 0x0000000B,
		Error                   = 0x0000000C,
		MainMask                = 0x000000FF,
		PendingMask             = 0x0000FF00,
		Unauthorized            = 0x00010000,

		STATUS_STOPPED          = 0x01000000,
		STATUS_RUNNING          = 0x02000000,
		STATUS_PROCESSING       = 0x03000000,
		STATUS_PAUSING          = 0x04000000,
		STATUS_PAUSED           = 0x05000000,
		STATUS_COMPLETE         = 0x06000000,
		STATUS_MASK             = 0x0F000000
	}

	/// <summary>The counts of a plan's message queue.</summary>
	[Serializable]
	public struct QueueStats
	{
		public Int64 count;
		public UInt64 size;
	}

	/// <summary>One processed message of a plan, as the activity and error logs list it.</summary>
	[Serializable]
	public class QueueElement
	{
		public Galvilix.DataClad.MessageQueue.Message Msg;
		public DateTime Time;
		public Galvilix.DataClad.Providers.ResultCode Result;
		public string Text;

		public QueueElement(Galvilix.DataClad.MessageQueue.Message msg, Galvilix.DataClad.Providers.ResultCode result, string text)
		{
			Msg = msg;
			Result = result;
			Text = text;
			Time = DateTime.Now;
		}
	}
}
