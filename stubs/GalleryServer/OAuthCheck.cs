// Stand-in for the vendor's gallery web server: the check of the OAuth 1.0 (HMAC-SHA1) signature
// that the client puts on its calls (consumer key from registerclient, token from the sign-in).
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;

namespace GalleryServer
{
	public static class OAuthCheck
	{
		/// <summary>
		/// The consumer and token (null when none was sent) of a correctly signed request; false when
		/// the request is unsigned, the consumer or token unknown, or the signature wrong.
		/// </summary>
		public static bool Verify (GalleryState state, string method, string baseUrl, Dictionary<string, string> parameters,
			out Consumer consumer, out Token token)
		{
			consumer = null;
			token = null;
			string key, signature, tokenValue, timestamp;
			parameters.TryGetValue("oauth_consumer_key", out key);
			parameters.TryGetValue("oauth_signature", out signature);
			parameters.TryGetValue("oauth_token", out tokenValue);
			parameters.TryGetValue("oauth_timestamp", out timestamp);
			consumer = state.consumers.Find(c => c.key == key);
			if (consumer == null || string.IsNullOrEmpty(signature))
				return false;
			long seconds;
			if (!long.TryParse(timestamp, out seconds) || Math.Abs(GalleryState.Now() - seconds) > 3600)
				return false;
			if (!string.IsNullOrEmpty(tokenValue)) {
				Consumer owner = consumer;
				token = state.tokens.Find(t => t.token == tokenValue && t.consumer_key == owner.key);
				if (token == null)
					return false;
			}

			List<string> pairs = new List<string>();
			foreach (KeyValuePair<string, string> p in parameters) {
				if (p.Key != "oauth_signature")
					pairs.Add(Encode(p.Key) + "=" + Encode(p.Value));
			}
			pairs.Sort(StringComparer.Ordinal);
			string text = method.ToUpperInvariant() + "&" + Encode(baseUrl) + "&" + Encode(string.Join("&", pairs.ToArray()));
			string expected;
			using (HMACSHA1 hmac = new HMACSHA1(Encoding.ASCII.GetBytes(Encode(consumer.secret) + "&" + Encode(token == null ? string.Empty : token.secret))))
				expected = Convert.ToBase64String(hmac.ComputeHash(Encoding.ASCII.GetBytes(text)));
			return expected == signature;
		}

		/// <summary>RFC 3986 percent-encoding.</summary>
		static string Encode (string value)
		{
			StringBuilder sb = new StringBuilder();
			foreach (byte b in Encoding.UTF8.GetBytes(value ?? string.Empty)) {
				if ((b >= 'A' && b <= 'Z') || (b >= 'a' && b <= 'z') || (b >= '0' && b <= '9') || b == '-' || b == '.' || b == '_' || b == '~')
					sb.Append((char)b);
				else
					sb.Append('%').Append(b.ToString("X2"));
			}
			return sb.ToString();
		}
	}
}
