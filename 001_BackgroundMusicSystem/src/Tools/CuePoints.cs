using System;
using System.IO;
using System.Runtime.InteropServices;
using BackgroundMusicSystem.Properties;

using NLog;
using Un4seen.Bass;

namespace BackgroundMusicSystem.Tools
{
    /// <summary>
    /// Reads a track through a custom BASS file stream to find where its audio starts (cue in) and
    /// where to mix out (cue out). The open file lives in one static field, so only one file can be
    /// analysed at a time.
    /// </summary>
    internal sealed class CuePoints
    {
        private static readonly Logger Logger = LogManager.GetLogger("CuePointDetector");

        /// <summary>
        /// Shared by all the file procs below, which ignore their user pointer. It is set by
        /// DetectCuePoints(string), and closed and cleared by the close proc.
        /// </summary>
        private static Stream _fs;

        /// <summary>
        ///     Sets the cuepoint double(start position)
        /// </summary>
        /// <param name="marker">
        ///     <see cref="double" />
        /// </param>
        /// <returns>
        ///     <see cref="double" />
        /// </returns>
        public static double CheckStartMarker(double marker)
        {
            return marker >= 0 ? marker : 0;
        }

        /// <summary>
        ///     Sets the cuepoint double(mix position)
        /// </summary>
        /// <param name="marker">
        ///     <see cref="double" />
        /// </param>
        /// <param name="max">
        ///     <see cref="double" />
        /// </param>
        /// <returns>
        ///     <see cref="double" />
        /// </returns>
        public static double CheckMixMarker(double marker, double max)
        {
            if (marker > max)
            {
                return max;
            }

            return marker <= 0 ? max : marker;
        }

        /// <summary>
        /// Called by BASS when the stream is freed. The null check makes a repeated call harmless.
        /// </summary>
        private static void MyFileProcUserClose(IntPtr user)
        {
            if (_fs == null)
            {
                return;
            }

            _fs.Close();
            _fs = null;
        }

        /// <summary>
        ///     MyFileProc USERlength
        /// </summary>
        /// <param name="user">
        ///     <see cref="System.IntPtr" />
        /// </param>
        /// <returns>
        ///     <see cref="Int64" />
        /// </returns>
        private static long MyFileProcUserLength(IntPtr user)
        {
            // Returns -1 when no stream is open.
            return _fs != null ? _fs.Length : -1;
        }

        /// <summary>
        ///     MyFileProc USERread
        /// </summary>
        /// <param name="buffer">
        ///     <see cref="System.IntPtr" />
        /// </param>
        /// <param name="length">
        ///     <see cref="System.Int32" />
        /// </param>
        /// <param name="user">
        ///     <see cref="System.IntPtr" />
        /// </param>
        /// <returns>
        ///     <see cref="System.Int32" />
        /// </returns>
        private static int MyFileProcUserRead(IntPtr buffer, int length, IntPtr user)
        {
            if (_fs == null)
            {
                return -1; // error
            }

            try
            {
                var done = new byte[length];
                // rr can be below length near the end and 0 at end of file. Only rr bytes are
                // copied into the BASS buffer.
                var rr = _fs.Read(done, 0, length);
                Marshal.Copy(done, 0, buffer, rr);

                return rr;
            }
            catch
            {
                return -1; // error
            }
        }

        /// <summary>
        ///     MyFileProc USERseek
        /// </summary>
        /// <param name="offset">
        ///     <see cref="System.Int64" />
        /// </param>
        /// <param name="user">
        ///     <see cref="System.IntPtr" />
        /// </param>
        /// <returns>
        ///     <see cref="System.Boolean" />
        /// </returns>
        private static bool MyFileProcUserSeek(long offset, IntPtr user)
        {
            if (_fs == null)
            {
                return false;
            }

            try
            {
                // BASS passes absolute offsets, hence SeekOrigin.Begin. A failed seek returns
                // false instead of throwing into native code.
                _fs.Seek(offset, SeekOrigin.Begin);

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        ///     Detects the cue points.
        /// </summary>
        /// <param name="channel">
        ///     <see cref="System.Int32" />
        /// </param>
        /// <param name="cueInPos">
        ///     <see cref="System.Double" />
        /// </param>
        /// <param name="cueOutPos">
        ///     <see cref="System.Double" />
        /// </param>
        /// <returns>
        ///     <see cref="System.Boolean" />
        /// </returns>
        public static bool DetectCuePoints(int channel, ref double cueInPos, ref double cueOutPos)
        {
            // 0 means the stream could not be created. In that case the cue positions are left
            // unchanged and false is returned.
            if (channel != 0)
            {
                // Intro and outro levels come from settings. The found positions are written back
                // into cueInPos and cueOutPos.
                Un4seen.Bass.Utils.DetectCuePoints(channel, 1F, ref cueInPos, ref cueOutPos, Settings.Default.studioIntroDB,
                    Settings.Default.studioOutroDB, 2);
                Logger.Debug("DetectCuePoints has found the start marker at {0} and mix marker at {1}", cueInPos,
                    cueOutPos);
                return true;
            }

            return false;
        }

        /// <summary>
        ///     Detects the cue points.
        /// </summary>
        /// <param name="filename">
        ///     <see cref="System.String" />
        /// </param>
        /// <param name="cueInPos">
        ///     <see cref="System.Double" />
        /// </param>
        /// <param name="cueOutPos">
        ///     <see cref="System.Double" />
        /// </param>
        /// <returns>
        ///     <see cref="System.Boolean" />
        /// </returns>
        public static bool DetectCuePoints(string filename, ref double cueInPos, ref double cueOutPos)
        {
            Logger.Debug("DetectCuePoints for {0} started", filename);
            var myFile = new BASS_FILEPROCS(MyFileProcUserClose, MyFileProcUserLength, MyFileProcUserRead,
                MyFileProcUserSeek);
            // Any stream still held from an earlier file is closed before the new file is opened.
            if (_fs != null)
            {
                _fs.Close();
            }

            _fs = Encryption.File.OpenFileStream(filename);

            // BASS_STREAM_DECODE gives a channel that is read without playing it, which the cue
            // scan needs.
            var channel = Bass.BASS_StreamCreateFileUser(BASSStreamSystem.STREAMFILE_NOBUFFER,
                BASSFlag.BASS_ASYNCFILE | BASSFlag.BASS_STREAM_DECODE | BASSFlag.BASS_STREAM_AUTOFREE |
                BASSFlag.BASS_SAMPLE_FLOAT, myFile,
                IntPtr.Zero);

            var result = DetectCuePoints(channel, ref cueInPos, ref cueOutPos);
            if (channel != 0)
            {
                Bass.BASS_StreamFree(channel);
            }

            GC.KeepAlive(myFile);
            return result;
        }
    }
}
