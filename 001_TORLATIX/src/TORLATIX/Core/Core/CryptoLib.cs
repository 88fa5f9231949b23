using System;
using System.Security.Cryptography;
using System.Text;

namespace TORLATIX.Core.Core;

/// <summary>
/// Reversible encryption of short secrets (stored database passwords): AES-256-CBC with a key
/// derived in code by PBKDF2 and a random IV per value; the result is Base64(IV + cipher text).
/// </summary>
public static class CryptoLib
{
	private const int IvLength = 16;
	private static readonly byte[] Salt = Encoding.UTF8.GetBytes("TORLATIX.Core.CryptoLib.v1");
	private static readonly Lazy<byte[]> Key = new Lazy<byte[]>(() =>
	{
		using (var derive = new Rfc2898DeriveBytes("TORLATIX-VX-StoredSecrets", Salt, 10000))
			return derive.GetBytes(32);
	});

	public static string EncryptString(string plainText)
	{
		if (plainText == null)
			throw new ArgumentNullException(nameof(plainText));
		using (var aes = Aes.Create())
		{
			aes.Key = Key.Value;
			aes.GenerateIV();
			using (var encryptor = aes.CreateEncryptor())
			{
				var plain = Encoding.UTF8.GetBytes(plainText);
				var cipher = encryptor.TransformFinalBlock(plain, 0, plain.Length);
				var result = new byte[IvLength + cipher.Length];
				Buffer.BlockCopy(aes.IV, 0, result, 0, IvLength);
				Buffer.BlockCopy(cipher, 0, result, IvLength, cipher.Length);
				return Convert.ToBase64String(result);
			}
		}
	}

	/// <summary>
	/// Throws CryptographicException for text that was not written by EncryptString.
	/// </summary>
	public static string DecryptString(string cipherText)
	{
		if (cipherText == null)
			throw new ArgumentNullException(nameof(cipherText));
		byte[] data;
		try
		{
			data = Convert.FromBase64String(cipherText);
		}
		catch (FormatException ex)
		{
			throw new CryptographicException("The value is not an encrypted string.", ex);
		}
		if (data.Length <= IvLength || (data.Length - IvLength) % IvLength != 0)
			throw new CryptographicException("The value is not an encrypted string.");
		using (var aes = Aes.Create())
		{
			aes.Key = Key.Value;
			var iv = new byte[IvLength];
			Buffer.BlockCopy(data, 0, iv, 0, IvLength);
			aes.IV = iv;
			using (var decryptor = aes.CreateDecryptor())
			{
				var plain = decryptor.TransformFinalBlock(data, IvLength, data.Length - IvLength);
				return Encoding.UTF8.GetString(plain);
			}
		}
	}
}
