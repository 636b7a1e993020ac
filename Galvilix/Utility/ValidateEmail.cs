using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Galvilix.Utility
{
	/// <summary>Checks and tidies e-mail addresses typed by the user.</summary>
	public static class ValidateEmail
	{
		static readonly Regex sEmail = new Regex(@"^[A-Za-z0-9._%+'-]+@[A-Za-z0-9-]+(\.[A-Za-z0-9-]+)*\.[A-Za-z]{2,}$");

		public static bool isValid (string email)
		{
			return email != null && sEmail.IsMatch(email.Trim());
		}

		/// <summary>
		/// Accepts "addr", "&lt;addr&gt;" and "Name &lt;addr&gt;"; gives the bare address, trimmed
		/// and lower-cased, in normalized when it is valid.
		/// </summary>
		public static bool ParseEmailFormatAndValidate (string input, ref string normalized)
		{
			if (input == null)
				return false;
			string email = input.Trim();
			int open = email.LastIndexOf('<');
			int close = email.LastIndexOf('>');
			if (open >= 0 && close > open)
				email = email.Substring(open + 1, close - open - 1).Trim();
			if (!isValid(email))
				return false;
			normalized = email.ToLowerInvariant();
			return true;
		}

		/// <summary>The comma-separated addresses with each one kept once (ignoring case), in their order.</summary>
		public static string RemoveDuplicateEmails (string emails)
		{
			if (string.IsNullOrEmpty(emails))
				return emails;
			List<string> kept = new List<string>();
			foreach (string part in emails.Split(',')) {
				string email = part.Trim();
				if (email.Length > 0 && !kept.Exists(delegate(string e) { return string.Compare(e, email, true) == 0; }))
					kept.Add(email);
			}
			return string.Join(",", kept.ToArray());
		}
	}
}
