/*
 * Turns strings into Base64 ciphertext and back, using TripleDES in ECB mode with PKCS7 padding.
 * Encrypt and Decrypt derive the same key in the same way, as the MD5 hash of the UTF-8 bytes of
 * KeyPrevix. Text can therefore only be read back by Decrypt while that constant is unchanged.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace BackgroundMusicSystem.Encryption
{
    public sealed class Strings
    {
        #region private Constants
        private const string KeyPrevix = "STRING_KEY_PREFIX_PLACEHOLDER";
        #endregion

        #region public methods

        /// <summary>
        /// Encrypt Message using the MD5CryptoServiceProvider and the TripleDESCryptoServiceProvider
        /// </summary>
        /// <param name="Message">Message that is too be encyrpted</param>
        /// <returns>Encrypted message as a string</returns>
        public static string Encrypt(string Message)
        {
            byte[] results;
            UTF8Encoding utf = new UTF8Encoding();
            MD5CryptoServiceProvider hashMd =
                new MD5CryptoServiceProvider();
            // MD5 yields 16 bytes, which TripleDES uses as a two-part key with the first 8 bytes
            // reused as the third part.
            byte[] deskey =
                hashMd.ComputeHash(utf.GetBytes(KeyPrevix));
            TripleDESCryptoServiceProvider des = new TripleDESCryptoServiceProvider
            {
                Key = deskey,
                Mode = CipherMode.ECB,
                // padding mode is to fill full with sth
                Padding = PaddingMode.PKCS7
            };
            byte[] c =
                utf.GetBytes(Message);
            try
            {
                // A null Message fails earlier, in GetBytes. An empty one still yields one full
                // 8-byte padding block, which becomes 12 Base64 characters.
                results =
                    des.CreateEncryptor().TransformFinalBlock(c, 0, c.Length);
            }
            finally
            {
                // Clear runs in finally, so key material is released even when the transform
                // throws.
                des.Clear();
                hashMd.Clear();
            }
            return Convert.ToBase64String(results);
        }

        /// <summary>
        /// Decrypt an encrypted using the MD5CryptoServiceProvider and the TripleDESCryptoServiceProvider
        /// </summary>
        /// <param name="Message">Encrypted message</param>
        /// <returns>A decrypted string from the message</returns>
        public static string Decrypt(string Message)
        {
            // Null or empty input returns an empty string instead of throwing, unlike Encrypt.
            if (string.IsNullOrEmpty(Message)) return string.Empty;

            byte[] results;
            UTF8Encoding utf = new UTF8Encoding();
            MD5CryptoServiceProvider hashMD5 =
                new MD5CryptoServiceProvider();
            byte[] deskey =
                hashMD5.ComputeHash(utf.GetBytes(KeyPrevix));
            TripleDESCryptoServiceProvider des = new TripleDESCryptoServiceProvider
            {
                Key = deskey,
                Mode = CipherMode.ECB,
                Padding = PaddingMode.PKCS7
            };
            // Throws FormatException when Message is not valid Base64. Bytes made with another
            // key, or damaged bytes, can make TransformFinalBlock throw CryptographicException on
            // the padding.
            byte[] s =
                Convert.FromBase64String(Message);
            try
            {
                results =
                    des.CreateDecryptor().TransformFinalBlock(s, 0, s.Length);
            }
            finally
            {
                des.Clear();
                hashMD5.Clear();
            }
            // Trim strips leading and trailing whitespace, so any such whitespace in the original
            // text does not survive a round trip.
            return utf.GetString(results).Trim();
        }

        #endregion
    }
}
