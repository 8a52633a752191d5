// Stand-in for Rebex's cryptography namespace (Rebex.Security.Cryptography): the XTS-AES cipher
// (IEEE 1619) that the stand-in's XtsStream and FileEncryption encrypt with, built on the AES of
// System.Security.Cryptography.
using System;
using System.Security.Cryptography;

namespace Rebex.Security.Cryptography
{
    /// <summary>XTS-AES-256: encrypts and decrypts data units (sectors) in place, the sector number as tweak.</summary>
    public sealed class XtsAes : IDisposable
    {
        private const int BlockSize = 16;
        private readonly Aes _dataCipher;
        private readonly Aes _tweakCipher;
        private readonly ICryptoTransform _encryptor;
        private readonly ICryptoTransform _decryptor;
        private readonly ICryptoTransform _tweakEncryptor;

        /// <param name="key">64 bytes: the data key followed by the tweak key.</param>
        public XtsAes(byte[] key)
        {
            if (key == null || key.Length != 64)
                throw new CryptographicException("XTS-AES-256 needs a key of 64 bytes.");
            _dataCipher = CreateAes(key, 0);
            _tweakCipher = CreateAes(key, 32);
            _encryptor = _dataCipher.CreateEncryptor();
            _decryptor = _dataCipher.CreateDecryptor();
            _tweakEncryptor = _tweakCipher.CreateEncryptor();
        }

        private static Aes CreateAes(byte[] key, int offset)
        {
            var aes = Aes.Create();
            aes.Mode = CipherMode.ECB;
            aes.Padding = PaddingMode.None;
            var part = new byte[32];
            Buffer.BlockCopy(key, offset, part, 0, 32);
            aes.Key = part;
            return aes;
        }

        /// <summary>Encrypts (or decrypts) one sector of <paramref name="count"/> bytes, a multiple of 16, in place.</summary>
        public void TransformSector(long sectorNumber, byte[] buffer, int offset, int count, bool encrypt)
        {
            if (count <= 0 || count % BlockSize != 0)
                throw new ArgumentException("A sector is a whole number of 16-byte blocks.", nameof(count));

            // The tweak of the first block is the sector number (little-endian) encrypted with the tweak key;
            // each further block's tweak is the previous one multiplied by x in GF(2^128).
            var tweaks = new byte[count];
            var first = new byte[BlockSize];
            BitConverter.GetBytes(sectorNumber).CopyTo(first, 0);
            if (!BitConverter.IsLittleEndian)
                Array.Reverse(first, 0, 8);
            Transform(_tweakEncryptor, first, 0, BlockSize);
            Buffer.BlockCopy(first, 0, tweaks, 0, BlockSize);
            for (int block = BlockSize; block < count; block += BlockSize)
            {
                int carry = 0;
                for (int i = 0; i < BlockSize; i++)
                {
                    int value = tweaks[block - BlockSize + i];
                    tweaks[block + i] = (byte)((value << 1) | carry);
                    carry = value >> 7;
                }
                if (carry != 0)
                    tweaks[block] ^= 0x87;
            }

            Xor(buffer, offset, tweaks, count);
            Transform(encrypt ? _encryptor : _decryptor, buffer, offset, count);
            Xor(buffer, offset, tweaks, count);
        }

        private static void Transform(ICryptoTransform transform, byte[] buffer, int offset, int count)
        {
            int done = transform.TransformBlock(buffer, offset, count, buffer, offset);
            if (done != count)
                throw new CryptographicException("The AES transform did not process the whole sector.");
        }

        private static void Xor(byte[] buffer, int offset, byte[] tweaks, int count)
        {
            for (int i = 0; i < count; i++)
                buffer[offset + i] ^= tweaks[i];
        }

        public void Dispose()
        {
            _encryptor.Dispose();
            _decryptor.Dispose();
            _tweakEncryptor.Dispose();
            _dataCipher.Dispose();
            _tweakCipher.Dispose();
        }
    }
}
