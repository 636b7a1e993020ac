using System;
using System.Collections.Specialized;
using System.Net;
using System.Text;

namespace Galvilix.Utility
{
	/// <summary>
	/// A crash report or user feedback: a description, what the user wrote and extra fields,
	/// posted as a form to the bug tracker at PostUrl (setting "ErrorReportURL") by Submit.
	/// </summary>
	public class ErrorReport
	{
		private readonly string mDescription;
		private readonly NameValueCollection mInfo = new NameValueCollection();

		public string PostUrl;
		public string Project;
		public string Area;
		public bool ForceNewBug;
		public string UserDescription;
		public string UserEmail;
		public string ProblemDescription;

		public ErrorReport()
			: this(string.Empty)
		{
		}

		public ErrorReport(string description)
		{
			mDescription = description ?? string.Empty;
			AddInfo("Version", VersionText());
			AddInfo("OS", Environment.OSVersion.ToString());
			AddInfo("Runtime", Environment.Version.ToString());
		}

		/// <summary>A report of an exception: its text is the description.</summary>
		public ErrorReport(Exception e)
			: this(e == null ? string.Empty : e.ToString())
		{
		}

		public string Description
		{
			get { return mDescription; }
		}

		public void AddInfo(string field, string info)
		{
			mInfo[field] = info;
		}

		private static string VersionText()
		{
			System.Reflection.Assembly a = System.Reflection.Assembly.GetEntryAssembly();
			return a == null ? string.Empty : a.GetName().Version.ToString();
		}

		/// <summary>Posts the report; throws when no tracker address is set or the post fails.</summary>
		public void Submit()
		{
			if (string.IsNullOrEmpty(PostUrl))
			{
				throw new InvalidOperationException("No error report address (setting ErrorReportURL)");
			}
			NameValueCollection form = new NameValueCollection(mInfo);
			form["Project"] = Project;
			form["Area"] = Area;
			form["ForceNewBug"] = ForceNewBug ? "1" : "0";
			form["Description"] = mDescription;
			form["UserDescription"] = UserDescription;
			form["ProblemDescription"] = ProblemDescription;
			form["Email"] = UserEmail;
			using (WebClient client = new WebClient())
			{
				client.UploadValues(PostUrl, form);
			}
			DBG.INFO("ErrorReport::Submit() - report sent to " + PostUrl);
		}

		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			sb.AppendLine("Project: " + Project);
			sb.AppendLine("Area: " + Area);
			sb.AppendLine("Email: " + UserEmail);
			sb.AppendLine("Subject: " + UserDescription);
			foreach (string key in mInfo.AllKeys)
			{
				sb.AppendLine(key + ": " + mInfo[key]);
			}
			sb.AppendLine();
			sb.AppendLine(ProblemDescription);
			sb.AppendLine(mDescription);
			return sb.ToString();
		}
	}
}
