using System;
using System.IO;
using System.Security.Cryptography;

namespace BackgroundMusicSystem.Tools;

sealed class GalmedexTools {
	/// <summary>
	/// An MD5 hash can be used to determine that a file has not been tampered with or corrupted
	/// </summary>
	/// <param name="filePath"></param>
	/// <returns></returns>
	public static string GetFileMd5(string filePath)
	{
		byte[] file_contents;

		try
		{
			file_contents = File.ReadAllBytes(filePath);
		}
		catch (Exception)
		{
			return string.Empty;
		}

		var CSP = new MD5CryptoServiceProvider();

		try
		{
			// Returns the 16-byte digest as 24 Base64 characters. A failed read or hash gives an
			// empty string.
			return Convert.ToBase64String(CSP.ComputeHash(file_contents));
		}
		catch (Exception)
		{
			return string.Empty;
		}
	}

	/// <summary>
	/// True for a null reference and for a database DBNull value.
	/// </summary>
	public static bool Is_Null_Or_Nothing(object Value)
	{
		if (Value == null)
		{
			return true;
		}

		if (Value == DBNull.Value)
		{
			return true;
		}

		return false;
	}
}
