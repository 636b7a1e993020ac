using System;
using System.IO;
using System.Net;
using System.Text;

namespace Galvilix.Utility
{
	/// <summary>
	/// The product-key check at the licence vendor's web service (setting "eSellerateUrl": the user's
	/// ServerConfiguration settings, else the program's appSettings). The
	/// service answers "valid" or "invalid" for a serial number of the publisher; any other answer or
	/// no answer counts as invalid.
	/// </summary>
	public static class eSellerateWebHelper
	{
		public static bool ValidateSerialNumber (string serialNumber, string name, string company, string publisherKey)
		{
			string url = ConfigManager.Instance.GetServer("eSellerateUrl");
			if (string.IsNullOrEmpty(url) || string.IsNullOrEmpty(serialNumber))
				return false;
			try {
				string form = "serial=" + Uri.EscapeDataString(serialNumber) + "&name=" + Uri.EscapeDataString(name ?? string.Empty)
					+ "&company=" + Uri.EscapeDataString(company ?? string.Empty) + "&publisher=" + Uri.EscapeDataString(publisherKey ?? string.Empty);
				byte[] body = Encoding.UTF8.GetBytes(form);
				HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
				request.Method = "POST";
				request.ContentType = "application/x-www-form-urlencoded";
				request.ContentLength = body.Length;
				request.Timeout = 30 * 1000;
				using (Stream stream = request.GetRequestStream())
					stream.Write(body, 0, body.Length);
				using (WebResponse response = request.GetResponse())
				using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
					return reader.ReadToEnd().Trim() == "valid";
			} catch (WebException ex) {
				DBG.WARNING("eSellerateWebHelper::ValidateSerialNumber: " + ex.Message);
				return false;
			}
		}
	}
}
