using System;
using System.Globalization;
using Microsoft.Win32;

namespace Galvilix.Utility
{
	/// <summary>
	/// The trial period: its end date kept under HKCU\{registry base} (value "TimeBomb"). There is
	/// no way to lengthen it here; a missing entry counts as expired.
	/// </summary>
	public static class TimeBomb
	{
		private const string ValueName = "TimeBomb";

		public static bool IsTimeBombExist(string registryBase)
		{
			using (RegistryKey key = Registry.CurrentUser.OpenSubKey(registryBase))
			{
				return key != null && key.GetValue(ValueName) != null;
			}
		}

		/// <summary>Starts a trial of the given days from today.</summary>
		public static void CreateRegistryTimeBomb(string registryBase, int days)
		{
			using (RegistryKey key = Registry.CurrentUser.CreateSubKey(registryBase))
			{
				key.SetValue(ValueName, DateTime.Now.Date.AddDays(days).Ticks.ToString(CultureInfo.InvariantCulture));
			}
		}

		/// <summary>The trial's end date; DateTime.MinValue when there is no trial entry.</summary>
		public static DateTime DecryptKey(string registryBase)
		{
			using (RegistryKey key = Registry.CurrentUser.OpenSubKey(registryBase))
			{
				long ticks;
				object value = key == null ? null : key.GetValue(ValueName);
				if (value != null && long.TryParse(value.ToString(), NumberStyles.Integer, CultureInfo.InvariantCulture, out ticks))
				{
					return new DateTime(ticks);
				}
			}
			return DateTime.MinValue;
		}
	}
}
