using System;
using System.Security.Cryptography;

namespace BackgroundMusicSystem.Tools
{
    /// <summary>
    /// Encrypts the secrets kept in the settings (API secret key, proxy password) with the
    /// program's string encryption.
    /// </summary>
    public static class Encrypt
    {
        public static string EncryptData(string data)
        {
            return Encryption.Strings.Encrypt(data ?? string.Empty);
        }

        /// <summary>
        /// An empty setting, or one that is not the program's encrypted text, gives an empty
        /// string.
        /// </summary>
        public static string DecryptString(string data)
        {
            try
            {
                return Encryption.Strings.Decrypt(data);
            }
            catch (FormatException)
            {
                return string.Empty;
            }
            catch (CryptographicException)
            {
                return string.Empty;
            }
        }
    }
}
