using System;
using System.IO;
using System.Security.Cryptography;
using Rebex.Security;

namespace BackgroundMusicSystem.Encryption
{
    /// <summary>
    /// The EncryptionType setting chooses the format: 0 uses GalmedexStream, and any other value
    /// uses the Rebex XTS/FileEncryption path. Files must be read with the same setting they were
    /// written with.
    /// </summary>
    sealed class File
    {

        /// <summary>
        /// Opens an existing encrypted file as a stream and returns the stream 
        /// </summary>
        /// <param name="filename">The filename to open as a stream</param>
        /// <returns>A stream containing the decrypted file</returns>
        public static Stream OpenFileStream(string filename)
        {
            // A missing file returns null rather than throwing, so callers must check for null.
            if (!System.IO.File.Exists(filename)) return null;
            if (Properties.Settings.Default.EncryptionType == 0)
            {
                // This branch is outside the try, so its exceptions reach the caller.
                return new GalmedexStream(filename, FileMode.Open, FileAccess.Read);
            }

            try
            {
                FileStream fsin = new FileStream(filename, FileMode.Open, FileAccess.Read);
                return new XtsStream(fsin, RetrieveSecretKey());
            }
            catch (CryptographicException)
            {
                return null;
            }
            catch (NotSupportedException)
            {
                return null;
            }
            catch (ArgumentNullException)
            {
                return null;
            }
        }

        /// <summary>
        /// The XTS streams and the FileEncryption password all use this one value. Changing it
        /// makes files written earlier unreadable.
        /// </summary>
        private static string RetrieveSecretKey()
        {
            return "FILE_ENCRYPTION_KEY_PLACEHOLDER";
        }
        
        /// <summary>
        /// Encrypt the given file and save it to another given file
        /// </summary>
        /// <param name="originalFile">Unencrypted file need to be encrypted</param>
        /// <param name="encryptedFile">The file where to save the encrypted file</param>
        public static void EncryptFile(string originalFile, string encryptedFile)
        {
            if (Properties.Settings.Default.EncryptionType == 0)
            {
                EncryptFileOriginal(originalFile, encryptedFile);
            } else
            {
                EncryptFileNew(originalFile, encryptedFile);
            }
         
        }

        private static void EncryptFileNew(string originalFile, string encryptedFile)
        {
            FileEncryption fe = new FileEncryption();
            // default(...) selects the zero value of each enumeration for key derivation and
            // algorithm.
            fe.SetPassword(RetrieveSecretKey(), default(KeyDerivationAlgorithm));
            fe.EncryptionAlgorithm = default(FileEncryptionAlgorithm);
            // The existing target is deleted first so Encrypt writes a fresh file.
            if (System.IO.File.Exists(encryptedFile))
            {
                System.IO.File.Delete(encryptedFile);
            }
            fe.Encrypt(originalFile, encryptedFile);
        }


        private static void EncryptFileOriginal(string originalFile, string encryptedFile) {
            using (FileStream fsin = new FileStream(originalFile, FileMode.Open, FileAccess.Read))
            {
                // OpenOrCreate keeps an existing file, so the SetLength(0) below is what drops
                // leftover bytes from a longer earlier file.
                using (GalmedexStream fsout = new GalmedexStream(encryptedFile, FileMode.OpenOrCreate, FileAccess.Write))
                {
                    // Each read asks for at most 4096 bytes, so the extra element is never filled.
                    byte[] buffer = new byte[4096 + 1];
                    long sizeRead = 0;
                    long fileSize = fsin.Length;

                    // Set the output length to zero, keeping the same file.
                    fsout.SetLength(0);

                    // Read & write from the source stream to the GalmedexStream
                    while (sizeRead < fileSize)
                    {
                        int n = fsin.Read(buffer, 0, 4096);
                        fsout.Write(buffer, 0, n);
                        sizeRead += n;
                    }
                }
            }
        }


        
        /// <summary>
        /// Saves an unencrypted stream to an encrypted file
        /// </summary>
        /// <param name="contentStream">An unencrypted stream containing the file to be encrypted</param>
        /// <param name="localFile">The filename of the encrypted file to write</param>
        /// <returns>true when the file has correctly been saved, false otherwise</returns>
        public static bool SaveStreamToEncryptedFile(Stream contentStream, string localFile)
        {
            try
            {
                // FileMode.Create truncates an existing file. Any exception, including one during
                // the copy, returns false, and a partly written file can remain.
                using (FileStream fsout = new FileStream(localFile, FileMode.Create))
                {
                    if (Properties.Settings.Default.EncryptionType == 0)
                    {
                        // The encrypting stream is disposed before fsout, so its final data is
                        // flushed into the file first.
                        using (GalmedexStream fsEncrypt = new GalmedexStream(fsout, 0))
                        {
                            contentStream.CopyTo(fsEncrypt);
                        }
                    } 
                    else
                    {
                        using (XtsStream encStream = new XtsStream(fsout, RetrieveSecretKey()))
                        {
                            contentStream.CopyTo(encStream);
                        }
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
    }
}
