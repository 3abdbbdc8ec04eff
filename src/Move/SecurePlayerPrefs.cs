/*
 * Wraps PlayerPrefs so that each key is stored under an MD5 hex digest of the key, a fixed literal
 * and the device identifier, and each value is stored as Base64 of DES-encrypted UTF-16 text.
 * Typed getters first check the hashed key, then decrypt and parse, and return the default if the
 * key is missing or anything throws. Reads must pass the same key and IV bytes that were used to
 * write.
 */
using System;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

namespace Move
{
	public class SecurePlayerPrefs
	{
		public static void SetString(string key, string value, byte[] secretKey, byte[] secretIV)
		{
			PlayerPrefs.SetString(MD5(key), Encrypt(value, secretKey, secretIV));
		}

		public static string GetString(string key, string defaultValue, byte[] secretKey, byte[] secretIV)
		{
			if (!HasKey(key))
				return defaultValue;

			try
			{
				return Decrypt(PlayerPrefs.GetString(MD5(key)), secretKey, secretIV);
			}
			catch
			{
				return defaultValue;
			}
		}

		public static void SetInt(string key, int value, byte[] secretKey, byte[] secretIV)
		{
			PlayerPrefs.SetString(MD5(key), Encrypt(value + "", secretKey, secretIV));
		}

		public static int GetInt(string key, int defaultValue, byte[] secretKey, byte[] secretIV)
		{
			if (!HasKey(key))
				return defaultValue;

			try
			{
				return int.Parse(Decrypt(PlayerPrefs.GetString(MD5(key)), secretKey, secretIV));
			}
			catch
			{
				return defaultValue;
			}
		}

		public static void SetFloat(string key, float value, byte[] secretKey, byte[] secretIV)
		{
			// Invariant culture on both write and read keeps 1.5 stored as "1.5", even where the
			// device culture uses a comma.
			PlayerPrefs.SetString(MD5(key), Encrypt(value.ToString(CultureInfo.InvariantCulture), secretKey, secretIV));
		}

		public static float GetFloat(string key, float defaultValue, byte[] secretKey, byte[] secretIV)
		{
			if (!HasKey(key))
				return defaultValue;

			try
			{
				return float.Parse(Decrypt(PlayerPrefs.GetString(MD5(key)), secretKey, secretIV), CultureInfo.InvariantCulture);
			}
			catch
			{
				return defaultValue;
			}
		}

		public static bool HasKey(string key)
		{
			return PlayerPrefs.HasKey(MD5(key));
		}

		public static void DeleteAll()
		{
			// Clears every PlayerPrefs entry, not only those written through this class.
			PlayerPrefs.DeleteAll();
		}

		public static void DeleteKey(string key)
		{
			PlayerPrefs.DeleteKey(MD5(key));
		}

		public static void Save()
		{
			PlayerPrefs.Save();
		}

		private static string Encrypt(string value, byte[] secretKey, byte[] secretIV)
		{
			var data = Encoding.Unicode.GetBytes(value);
			var des = DES.Create();
			// DES needs an 8-byte key and IV, and by default it uses CBC with PKCS7 padding, so
			// output is a multiple of eight bytes: "ab" is 4 UTF-16 bytes, padded to 8.
			var desEncrypt = des.CreateEncryptor(secretKey, secretIV);
			var result = desEncrypt.TransformFinalBlock(data, 0, data.Length);
			return Convert.ToBase64String(result);
		}

		private static string Decrypt(string value, byte[] secretKey, byte[] secretIV)
		{
			var data = Convert.FromBase64String(value);
			var des = DES.Create();
			var desDecrypt = des.CreateDecryptor(secretKey, secretIV);
			var result = desDecrypt.TransformFinalBlock(data, 0, data.Length);
			return Encoding.Unicode.GetString(result);
		}

		private static string MD5(string s)
		{
			byte[] bytes = new MD5CryptoServiceProvider().ComputeHash(new UTF8Encoding().GetBytes(s + "MoveIt" + SystemInfo.deviceUniqueIdentifier));
			string text = string.Empty;
			for (int i = 0; i < bytes.Length; i++)
			{
				// Each byte becomes two lowercase hex digits, so 10 gives "0a"; 16 bytes make 32
				// characters, leaving the final PadLeft with no work.
				text += Convert.ToString(bytes[i], 16).PadLeft(2, '0');
			}
			return text.PadLeft(32, '0');
		}
	}
}
