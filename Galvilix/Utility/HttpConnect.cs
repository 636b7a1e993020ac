using System;
using System.Collections.Generic;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;

namespace Galvilix.Utility
{
	/// <summary>
	/// Low-level pieces of the gallery server link: the encoding of addresses, OAuth 1.0 (HMAC-SHA1)
	/// signatures, and taking over the server's configuration (its web, feed and news addresses).
	/// </summary>
	public class HttpConnect
	{
		/// <summary>The configuration values the server's answer may carry, stored under these names in ConfigManager.</summary>
		static readonly string[] ConfigurationKeys = {
			"Gallery_Base_Url", "DownloadUrl", "ForgetPasswordUrl",
			"User_ShareFeed_Rss_Url", "User_News_Base_Url", "Account_News_Base_Url",
			"User_News_Base_Topic", "Account_News_Base_Topic", "XMPP_Server", "XMPP_Domain",
			"Rss_ShareStatus_PollingTime", "Rss_NewsFeed_PollingTime"
		};

		readonly string mServerUrl;

		/// <param name="serverUrl">The API address; relative addresses in the server's configuration are taken from its host.</param>
		public HttpConnect (string serverUrl)
		{
			mServerUrl = serverUrl;
		}

		/// <summary>
		/// An address made safe to request: spaces and characters outside URLs (user and share names)
		/// are percent-encoded as UTF-8, the address's own separators stay. "" when it is no http address.
		/// </summary>
		public static string UrlEncoding (string url)
		{
			if (string.IsNullOrEmpty(url))
				return string.Empty;
			StringBuilder sb = new StringBuilder();
			foreach (byte b in Encoding.UTF8.GetBytes(url.Trim())) {
				char c = (char)b;
				if (b < 0x80 && (char.IsLetterOrDigit(c) || ":/?#[]@!$&'()*+,;=%-._~".IndexOf(c) >= 0))
					sb.Append(c);
				else
					sb.Append('%').Append(b.ToString("X2"));
			}
			Uri uri;
			if (!Uri.TryCreate(sb.ToString(), UriKind.Absolute, out uri) || (uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps))
				return string.Empty;
			return sb.ToString();
		}

		/// <summary>
		/// Signs a request with OAuth 1.0 (HMAC-SHA1). parameters gets the oauth_* parameters as a query
		/// string (without the signature); signature gets the Base64 signature. The address's own query
		/// parameters are signed too. False when the consumer key or secret is missing.
		/// </summary>
		public bool GenerateOAuthSignature (string url, string method, string consumerKey, string consumerSecret,
			string token, string tokenSecret, out string parameters, out string signature)
		{
			return Sign(url, method, consumerKey, consumerSecret, token, tokenSecret, null, out parameters, out signature);
		}

		/// <summary>As GenerateOAuthSignature, also signing the form fields of a POST.</summary>
		internal static bool Sign (string url, string method, string consumerKey, string consumerSecret, string token, string tokenSecret,
			IDictionary<string, string> formFields, out string parameters, out string signature)
		{
			parameters = string.Empty;
			signature = string.Empty;
			Uri uri;
			if (string.IsNullOrEmpty(consumerKey) || string.IsNullOrEmpty(consumerSecret) || !Uri.TryCreate(url, UriKind.Absolute, out uri))
				return false;

			SortedDictionary<string, string> oauth = new SortedDictionary<string, string>(StringComparer.Ordinal);
			oauth["oauth_consumer_key"] = consumerKey;
			oauth["oauth_nonce"] = Guid.NewGuid().ToString("N");
			oauth["oauth_signature_method"] = "HMAC-SHA1";
			oauth["oauth_timestamp"] = ((long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds).ToString(CultureInfo.InvariantCulture);
			if (!string.IsNullOrEmpty(token))
				oauth["oauth_token"] = token;
			oauth["oauth_version"] = "1.0";

			List<KeyValuePair<string, string>> all = new List<KeyValuePair<string, string>>(oauth);
			foreach (string pair in uri.Query.TrimStart('?').Split(new char[] { '&' }, StringSplitOptions.RemoveEmptyEntries)) {
				int eq = pair.IndexOf('=');
				all.Add(new KeyValuePair<string, string>(Uri.UnescapeDataString(eq < 0 ? pair : pair.Substring(0, eq)),
					eq < 0 ? string.Empty : Uri.UnescapeDataString(pair.Substring(eq + 1).Replace('+', ' '))));
			}
			if (formFields != null)
				all.AddRange(formFields);

			signature = ComputeSignature(method, uri.Scheme + "://" + uri.Authority + uri.AbsolutePath, all, consumerSecret, tokenSecret);
			parameters = Normalize(oauth);
			return true;
		}

		/// <summary>The HMAC-SHA1 signature of RFC 5849 over method, address and parameters.</summary>
		internal static string ComputeSignature (string method, string baseUrl, IEnumerable<KeyValuePair<string, string>> parameters, string consumerSecret, string tokenSecret)
		{
			string text = method.ToUpperInvariant() + "&" + Encode(baseUrl) + "&" + Encode(Normalize(parameters));
			using (HMACSHA1 hmac = new HMACSHA1(Encoding.ASCII.GetBytes(Encode(consumerSecret) + "&" + Encode(tokenSecret ?? string.Empty))))
				return Convert.ToBase64String(hmac.ComputeHash(Encoding.ASCII.GetBytes(text)));
		}

		static string Normalize (IEnumerable<KeyValuePair<string, string>> parameters)
		{
			List<string> pairs = new List<string>();
			foreach (KeyValuePair<string, string> p in parameters)
				pairs.Add(Encode(p.Key) + "=" + Encode(p.Value ?? string.Empty));
			pairs.Sort(StringComparer.Ordinal);
			return string.Join("&", pairs.ToArray());
		}

		/// <summary>RFC 3986 percent-encoding: everything but letters, digits and "-._~".</summary>
		internal static string Encode (string value)
		{
			StringBuilder sb = new StringBuilder();
			foreach (byte b in Encoding.UTF8.GetBytes(value)) {
				if ((b >= 'A' && b <= 'Z') || (b >= 'a' && b <= 'z') || (b >= '0' && b <= '9') || b == '-' || b == '.' || b == '_' || b == '~')
					sb.Append((char)b);
				else
					sb.Append('%').Append(b.ToString("X2"));
			}
			return sb.ToString();
		}

		/// <summary>
		/// Takes over the configuration of a DoGetServerConfiguration answer (addresses relative to the
		/// server are completed with its host) into ConfigManager. False when the answer is no valid configuration.
		/// </summary>
		public bool ConfigureServerConfiguration (string response)
		{
			ResponseParser parser = new ResponseParser(response);
			IDictionary<string, object> configuration = parser.isValidStatus() ? parser.GetObject("configuration") : null;
			if (configuration == null)
				return false;
			Uri server;
			Uri.TryCreate(mServerUrl, UriKind.Absolute, out server);
			foreach (string key in ConfigurationKeys) {
				string value = WebJson.GetString(configuration, key);
				if (value == null)
					continue;
				if (value.StartsWith("/") && server != null)
					value = new Uri(server, value).ToString().TrimEnd('/');
				ConfigManager.Instance.SetServer(key, value);
			}
			return true;
		}
	}
}
