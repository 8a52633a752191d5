using System.Security.Cryptography;

namespace BackgroundMusicSystem.Tools
{
    /// <summary>
    /// Salted password hashes (PBKDF2 with HMAC-SHA1).
    /// </summary>
    public static class PasswordHasher
    {
        /// <summary>
        /// The iteration count that User.SetPassword hashes with.
        /// </summary>
        public const int Iterations = 10101;

        public static byte[] GenerateSalt(int length)
        {
            var salt = new byte[length];
            using (var rng = new RNGCryptoServiceProvider())
            {
                rng.GetBytes(salt);
            }
            return salt;
        }

        public static byte[] ComputeHash(string password, byte[] salt, int iterations, int length)
        {
            using (var pbkdf2 = new Rfc2898DeriveBytes(password ?? string.Empty, salt, iterations))
            {
                return pbkdf2.GetBytes(length);
            }
        }

        /// <summary>
        /// Hashes the password with the stored salt and compares every byte with the stored hash.
        /// </summary>
        public static bool VerifyPassword(string password, byte[] salt, byte[] hash)
        {
            byte[] test = ComputeHash(password, salt, Iterations, hash.Length);
            int diff = 0;
            for (int i = 0; i < hash.Length; i++)
            {
                diff |= hash[i] ^ test[i];
            }
            return diff == 0;
        }
    }
}
