// Stand-in for Rebex's FileEncryption (Rebex.Security): encrypts a whole file under a password into
// the format that the stand-in's XtsStream reads (see XtsStream.cs).
using System;
using System.IO;

namespace Rebex.Security
{
    /// <summary>How the key is derived from the password.</summary>
    public enum KeyDerivationAlgorithm
    {
        Pbkdf2
    }

    /// <summary>The cipher a file is encrypted with.</summary>
    public enum FileEncryptionAlgorithm
    {
        XtsAes256
    }

    public class FileEncryption
    {
        private string _password;

        public FileEncryptionAlgorithm EncryptionAlgorithm { get; set; }

        public void SetPassword(string password, KeyDerivationAlgorithm keyDerivation)
        {
            _password = password ?? throw new ArgumentNullException(nameof(password));
        }

        /// <summary>Writes <paramref name="targetPath"/> (replacing it) as the encrypted copy of <paramref name="sourcePath"/>.</summary>
        public void Encrypt(string sourcePath, string targetPath)
        {
            if (_password == null)
                throw new InvalidOperationException("SetPassword must be called before Encrypt.");
            using (var source = new FileStream(sourcePath, FileMode.Open, FileAccess.Read))
            using (var target = new XtsStream(new FileStream(targetPath, FileMode.Create, FileAccess.ReadWrite), _password))
            {
                source.CopyTo(target);
            }
        }
    }
}
