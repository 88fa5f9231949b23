using TORLATIX.Core.Core;

namespace TORLATIX.Core;

/// <summary>
/// Scrambles secrets that are kept in settings files (stored passwords); the scheme is CryptoLib's.
/// </summary>
public class CryptoCoder
{
	public string EncryptString(string plainText) => CryptoLib.EncryptString(plainText);

	public string DecryptString(string cipherText) => CryptoLib.DecryptString(cipherText);
}
