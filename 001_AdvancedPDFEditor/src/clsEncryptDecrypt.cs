/*
 * Encrypts and decrypts strings with Triple DES in ECB mode and PKCS7 padding. The key is taken as
 * the UTF-8 bytes of a string, and ciphertext travels as Base64. Both directions log a failure and
 * return null.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace AdvancedPDFEditor
{
	public class clsEncryptDecrypt
	{
		/// <summary>
		/// The key's UTF-8 byte length must be a valid Triple DES size (16 or 24 bytes), or setting
		/// Key throws and null is returned. The same key string is needed in DecryptString. A null
		/// plainText also ends in null.
		/// </summary>
		public static string EncryptString(string plainText, string key)
		{
			string result = string.Empty;
			try
			{
				byte[] bytes = Encoding.UTF8.GetBytes(plainText);
				TripleDESCryptoServiceProvider tripleDESCryptoServiceProvider = new TripleDESCryptoServiceProvider();
				tripleDESCryptoServiceProvider.Key = Encoding.UTF8.GetBytes(key);
				tripleDESCryptoServiceProvider.Mode = CipherMode.ECB;
				tripleDESCryptoServiceProvider.Padding = PaddingMode.PKCS7;
				// PKCS7 pads to the next 8-byte block, always adding at least one byte. A 5-byte
				// input becomes 8 bytes, and an 8-byte input becomes 16.
				byte[] array = tripleDESCryptoServiceProvider.CreateEncryptor().TransformFinalBlock(bytes, 0, bytes.Length);
				tripleDESCryptoServiceProvider.Clear();
				result = Convert.ToBase64String(array, 0, array.Length);
			}
			catch (Exception ex)
			{
				cGlobalSettings.cLogger_0.method_16("clsEncryptDecrypt.cs:: EncryptString()", ex, true);
				result = null;
			}
			return result;
		}

		/// <summary>
		/// Reverses EncryptString. Malformed Base64, a wrong key (usually seen as bad padding) or a
		/// bad key size gives null. An encrypted empty string decrypts to "", not null.
		/// </summary>
		public static string DecryptString(string cipherText, string key)
		{
			TripleDESCryptoServiceProvider tripleDESCryptoServiceProvider = null;
			ICryptoTransform cryptoTransform = null;
			string result = string.Empty;
			try
			{
				byte[] array = Convert.FromBase64String(cipherText);
				tripleDESCryptoServiceProvider = new TripleDESCryptoServiceProvider();
				tripleDESCryptoServiceProvider.Key = Encoding.UTF8.GetBytes(key);
				tripleDESCryptoServiceProvider.Mode = CipherMode.ECB;
				tripleDESCryptoServiceProvider.Padding = PaddingMode.PKCS7;
				cryptoTransform = tripleDESCryptoServiceProvider.CreateDecryptor();
				byte[] bytes = cryptoTransform.TransformFinalBlock(array, 0, array.Length);
				tripleDESCryptoServiceProvider.Clear();
				result = Encoding.UTF8.GetString(bytes);
			}
			catch (Exception ex)
			{
				cGlobalSettings.cLogger_0.method_16("clsEncryptDecrypt.cs:: DecryptString()", ex, true);
				result = null;
			}
			finally
			{
				tripleDESCryptoServiceProvider = null;
				cryptoTransform = null;
			}
			return result;
		}
	}
}
