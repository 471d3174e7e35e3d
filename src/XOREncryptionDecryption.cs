using System;
using System.Text;

/// <summary>
/// The save-data encoding behind Cryp: the UTF-8 bytes of the text are XORed with the repeated
/// bytes of the password and written as Base64. Decode reverses it.
/// </summary>
public class XOREncryptionDecryption
{
	public static string Encode(string aData, string aPassword)
	{
		byte[] lBytes = Encoding.UTF8.GetBytes(aData);
		XorWithPassword(lBytes, aPassword);
		return Convert.ToBase64String(lBytes);
	}

	/// <summary>
	/// Gives string.Empty where aData is empty, is not Base64, or does not decode to UTF-8 text
	/// with this password, so Cryp falls back to its default.
	/// </summary>
	public static string Decode(string aData, string aPassword)
	{
		if (string.IsNullOrEmpty(aData))
		{
			return string.Empty;
		}

		try
		{
			byte[] lBytes = Convert.FromBase64String(aData);
			XorWithPassword(lBytes, aPassword);
			return new UTF8Encoding(false, true).GetString(lBytes);
		}
		catch (FormatException)
		{
			return string.Empty;
		}
		catch (DecoderFallbackException)
		{
			return string.Empty;
		}
	}

	/// <summary>
	/// An empty password leaves the bytes as they are.
	/// </summary>
	private static void XorWithPassword(byte[] aBytes, string aPassword)
	{
		byte[] lKey = Encoding.UTF8.GetBytes(aPassword);
		if (lKey.Length == 0)
		{
			return;
		}

		for (int i = 0; i < aBytes.Length; i++)
		{
			aBytes[i] ^= lKey[i % lKey.Length];
		}
	}
}
