using System;
using System.IO;

namespace BackgroundMusicSystem.Encryption
{
    /// <summary>
    /// The program's own audio file scrambling (EncryptionType 0): every byte is XORed with a
    /// key byte that depends on its position in the file, so the same transform written out
    /// reads back, and any position can be read on its own (the audio engine seeks).
    /// </summary>
    public class GalmedexStream : Stream
    {
        private readonly Stream _inner;
        private readonly long _keyOffset;

        public GalmedexStream(string path, FileMode mode, FileAccess access)
            : this(new FileStream(path, mode, access), 0)
        {
        }

        /// <param name="inner">The stream holding the scrambled bytes.</param>
        /// <param name="keyOffset">Added to each byte's position before its key byte is taken.</param>
        public GalmedexStream(Stream inner, long keyOffset)
        {
            _inner = inner;
            _keyOffset = keyOffset;
        }

        private static byte KeyByte(long position)
        {
            unchecked
            {
                ulong x = (ulong)position * 0x9E3779B97F4A7C15UL;
                x ^= x >> 29;
                return (byte)(x ^ (x >> 17) ^ 0x5A);
            }
        }

        private void Transform(byte[] buffer, int offset, int count, long position)
        {
            for (int i = 0; i < count; i++)
            {
                buffer[offset + i] ^= KeyByte(position + _keyOffset + i);
            }
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            long position = _inner.Position;
            int read = _inner.Read(buffer, offset, count);
            Transform(buffer, offset, read, position);
            return read;
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            var scrambled = new byte[count];
            Buffer.BlockCopy(buffer, offset, scrambled, 0, count);
            Transform(scrambled, 0, count, _inner.Position);
            _inner.Write(scrambled, 0, count);
        }

        public override bool CanRead => _inner.CanRead;
        public override bool CanSeek => _inner.CanSeek;
        public override bool CanWrite => _inner.CanWrite;
        public override long Length => _inner.Length;

        public override long Position
        {
            get => _inner.Position;
            set => _inner.Position = value;
        }

        public override long Seek(long offset, SeekOrigin origin) => _inner.Seek(offset, origin);
        public override void SetLength(long value) => _inner.SetLength(value);
        public override void Flush() => _inner.Flush();

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                _inner.Dispose();
            base.Dispose(disposing);
        }
    }
}
