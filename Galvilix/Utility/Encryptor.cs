using System;
using System.Security.Cryptography;
using System.Text;

namespace Galvilix.Utility
{
	/// <summary>Hashes that name cached files, and the Triple DES that protects a password sent to the server.</summary>
	public static class Encryptor
	{
		/// <summary>The MD5 of the text's UTF-8 bytes as 32 hex digits.</summary>
		public static string HashFromString (string text)
		{
			using (MD5 md5 = MD5.Create()) {
				byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(text ?? string.Empty));
				StringBuilder sb = new StringBuilder(32);
				foreach (byte b in hash)
					sb.Append(b.ToString("X2"));
				return sb.ToString();
			}
		}

		/// <summary>
		/// Triple DES (ECB, PKCS7) of the text's UTF-8 bytes with the MD5 of the key as the 16-byte
		/// key, as Base64.
		/// </summary>
		public static string TDES (string plain, string key)
		{
			using (MD5 md5 = MD5.Create())
			using (TripleDESCryptoServiceProvider des = new TripleDESCryptoServiceProvider()) {
				des.Key = md5.ComputeHash(Encoding.UTF8.GetBytes(key ?? string.Empty));
				des.Mode = CipherMode.ECB;
				des.Padding = PaddingMode.PKCS7;
				byte[] data = Encoding.UTF8.GetBytes(plain ?? string.Empty);
				using (ICryptoTransform enc = des.CreateEncryptor())
					return Convert.ToBase64String(enc.TransformFinalBlock(data, 0, data.Length));
			}
		}
	}
}
