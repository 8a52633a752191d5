// Stand-in for Rebex's XtsStream (Rebex.Security): a seekable stream, readable and writable, that
// keeps its data XTS-AES encrypted in an underlying stream under a password. The file format is
// this stand-in's own:
//   "XTSA" 1 0 0 0 | 16-byte salt | 16-byte password check | plain length (Int64, little-endian)
//   | the data in 512-byte sectors, each XTS-AES-256 encrypted with its sector number as tweak,
//     the last one padded with zeros.
// The keys and the password check come from the password by PBKDF2 (HMAC-SHA1) over the salt.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using Rebex.Security.Cryptography;

namespace Rebex.Security
{
    public class XtsStream : Stream
    {
        internal const int SectorSize = 512;
        private const int HeaderSize = 48;
        private const int SaltSize = 16;
        private const int CheckSize = 16;
        private const int Iterations = 1000;
        private static readonly byte[] Magic = { (byte)'X', (byte)'T', (byte)'S', (byte)'A', 1, 0, 0, 0 };

        private readonly Stream _inner;
        private readonly XtsAes _cipher;
        private readonly byte[] _sector = new byte[SectorSize];
        private readonly byte[] _encrypted = new byte[SectorSize];
        private long _sectorNumber = -1;
        private bool _sectorDirty;
        private long _storedSectors;
        private long _length;
        private bool _lengthDirty;
        private long _position;
        private bool _disposed;

        /// <summary>
        /// Opens the encrypted data in <paramref name="stream"/> (which this stream then owns and closes).
        /// An empty writable stream gets a new header; otherwise the header is read and the password
        /// checked, throwing <see cref="CryptographicException"/> (and closing the stream) when it is wrong.
        /// </summary>
        public XtsStream(Stream stream, string password)
        {
            if (stream == null)
                throw new ArgumentNullException(nameof(stream));
            _inner = stream;
            try
            {
                if (password == null)
                    throw new ArgumentNullException(nameof(password));
                if (!stream.CanSeek || !stream.CanRead)
                    throw new NotSupportedException("An XTS stream needs a readable, seekable stream.");
                _cipher = OpenOrCreate(stream, password, out _length);
                _storedSectors = SectorCount(_length);
            }
            catch
            {
                stream.Dispose();
                throw;
            }
        }

        private static XtsAes OpenOrCreate(Stream stream, string password, out long length)
        {
            length = 0;
            byte[] header = new byte[HeaderSize];
            byte[] salt = new byte[SaltSize];
            if (stream.Length == 0 && stream.CanWrite)
            {
                using (var random = RandomNumberGenerator.Create())
                    random.GetBytes(salt);
                byte[] check;
                var cipher = new XtsAes(DeriveKeys(password, salt, out check));
                Buffer.BlockCopy(Magic, 0, header, 0, Magic.Length);
                Buffer.BlockCopy(salt, 0, header, Magic.Length, SaltSize);
                Buffer.BlockCopy(check, 0, header, Magic.Length + SaltSize, CheckSize);
                stream.Position = 0;
                stream.Write(header, 0, HeaderSize);
                return cipher;
            }

            stream.Position = 0;
            if (ReadFully(stream, header, 0, HeaderSize) != HeaderSize)
                throw new CryptographicException("The stream is too short to hold encrypted data.");
            for (int i = 0; i < Magic.Length; i++)
                if (header[i] != Magic[i])
                    throw new CryptographicException("The stream holds no XTS encrypted data.");
            Buffer.BlockCopy(header, Magic.Length, salt, 0, SaltSize);
            byte[] expected;
            byte[] keys = DeriveKeys(password, salt, out expected);
            for (int i = 0; i < CheckSize; i++)
                if (header[Magic.Length + SaltSize + i] != expected[i])
                    throw new CryptographicException("The password is wrong.");
            length = BitConverter.ToInt64(header, Magic.Length + SaltSize + CheckSize);
            if (length < 0 || stream.Length < HeaderSize + SectorCount(length) * SectorSize)
                throw new CryptographicException("The encrypted data is shorter than its header says.");
            return new XtsAes(keys);
        }

        private static byte[] DeriveKeys(string password, byte[] salt, out byte[] check)
        {
            using (var kdf = new Rfc2898DeriveBytes(Encoding.UTF8.GetBytes(password), salt, Iterations))
            {
                byte[] keys = kdf.GetBytes(64);
                check = kdf.GetBytes(CheckSize);
                return keys;
            }
        }

        private static long SectorCount(long length)
        {
            return (length + SectorSize - 1) / SectorSize;
        }

        private static int ReadFully(Stream stream, byte[] buffer, int offset, int count)
        {
            int total = 0;
            while (total < count)
            {
                int n = stream.Read(buffer, offset + total, count - total);
                if (n == 0)
                    break;
                total += n;
            }
            return total;
        }

        public override bool CanRead
        {
            get { return !_disposed; }
        }

        public override bool CanSeek
        {
            get { return !_disposed; }
        }

        public override bool CanWrite
        {
            get { return !_disposed && _inner.CanWrite; }
        }

        public override long Length
        {
            get
            {
                CheckOpen();
                return _length;
            }
        }

        public override long Position
        {
            get
            {
                CheckOpen();
                return _position;
            }
            set
            {
                Seek(value, SeekOrigin.Begin);
            }
        }

        public override long Seek(long offset, SeekOrigin origin)
        {
            CheckOpen();
            long target = origin == SeekOrigin.Begin ? offset : origin == SeekOrigin.Current ? _position + offset : _length + offset;
            if (target < 0)
                throw new IOException("Cannot seek before the start of the stream.");
            _position = target;
            return _position;
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            CheckOpen();
            CheckBuffer(buffer, offset, count);
            int total = 0;
            while (count > 0 && _position < _length)
            {
                LoadSector(_position / SectorSize);
                int inSector = (int)(_position % SectorSize);
                int n = (int)Math.Min(Math.Min(count, SectorSize - inSector), _length - _position);
                Buffer.BlockCopy(_sector, inSector, buffer, offset, n);
                offset += n;
                count -= n;
                total += n;
                _position += n;
            }
            return total;
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            CheckOpen();
            CheckBuffer(buffer, offset, count);
            if (!_inner.CanWrite)
                throw new NotSupportedException("The underlying stream is read-only.");
            while (count > 0)
            {
                long sector = _position / SectorSize;
                int inSector = (int)(_position % SectorSize);
                int n = Math.Min(count, SectorSize - inSector);
                LoadSector(sector);
                Buffer.BlockCopy(buffer, offset, _sector, inSector, n);
                _sectorDirty = true;
                offset += n;
                count -= n;
                _position += n;
                if (_position > _length)
                {
                    _length = _position;
                    _lengthDirty = true;
                }
            }
        }

        public override void SetLength(long value)
        {
            CheckOpen();
            if (value < 0)
                throw new ArgumentOutOfRangeException(nameof(value));
            if (!_inner.CanWrite)
                throw new NotSupportedException("The underlying stream is read-only.");
            if (value < _length)
            {
                // The bytes past the new end of its last sector become zeros again, as they were before
                // they were written, so growing the stream later shows zeros there.
                long keptSectors = SectorCount(value);
                if (value % SectorSize != 0)
                {
                    LoadSector(value / SectorSize);
                    Array.Clear(_sector, (int)(value % SectorSize), SectorSize - (int)(value % SectorSize));
                    _sectorDirty = true;
                }
                if (_sectorNumber >= keptSectors)
                {
                    _sectorNumber = -1;
                    _sectorDirty = false;
                }
                _storedSectors = Math.Min(_storedSectors, keptSectors);
                _inner.SetLength(HeaderSize + _storedSectors * SectorSize);
            }
            _length = value;
            _lengthDirty = true;
        }

        public override void Flush()
        {
            CheckOpen();
            if (!_inner.CanWrite)
                return;
            StoreSector();
            // Sectors never written inside the length hold zeros.
            long needed = SectorCount(_length);
            while (_storedSectors < needed)
                WriteSector(_storedSectors, new byte[SectorSize]);
            if (_lengthDirty)
            {
                _inner.Position = Magic.Length + SaltSize + CheckSize;
                byte[] length = BitConverter.GetBytes(_length);
                _inner.Write(length, 0, length.Length);
                _lengthDirty = false;
            }
            _inner.Flush();
        }

        private void LoadSector(long number)
        {
            if (number == _sectorNumber)
                return;
            StoreSector();
            if (number < _storedSectors)
            {
                _inner.Position = HeaderSize + number * SectorSize;
                if (ReadFully(_inner, _sector, 0, SectorSize) != SectorSize)
                    throw new CryptographicException("The encrypted data ends inside a sector.");
                _cipher.TransformSector(number, _sector, 0, SectorSize, false);
            }
            else
            {
                Array.Clear(_sector, 0, SectorSize);
            }
            _sectorNumber = number;
        }

        private void StoreSector()
        {
            if (!_sectorDirty)
                return;
            // A sector written past the stored ones leaves a gap that holds zeros.
            while (_storedSectors < _sectorNumber)
                WriteSector(_storedSectors, new byte[SectorSize]);
            WriteSector(_sectorNumber, _sector);
            _sectorDirty = false;
        }

        private void WriteSector(long number, byte[] plain)
        {
            Buffer.BlockCopy(plain, 0, _encrypted, 0, SectorSize);
            _cipher.TransformSector(number, _encrypted, 0, SectorSize, true);
            _inner.Position = HeaderSize + number * SectorSize;
            _inner.Write(_encrypted, 0, SectorSize);
            if (number >= _storedSectors)
                _storedSectors = number + 1;
        }

        private void CheckOpen()
        {
            if (_disposed)
                throw new ObjectDisposedException(nameof(XtsStream));
        }

        private static void CheckBuffer(byte[] buffer, int offset, int count)
        {
            if (buffer == null)
                throw new ArgumentNullException(nameof(buffer));
            if (offset < 0 || count < 0 || offset + count > buffer.Length)
                throw new ArgumentOutOfRangeException(nameof(count));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && !_disposed)
            {
                try
                {
                    Flush();
                }
                finally
                {
                    _disposed = true;
                    _cipher.Dispose();
                    _inner.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
