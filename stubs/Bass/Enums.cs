// Stand-in for the BASS audio library (namespace Un4seen.Bass): the enums, delegates and small
// structures that the program uses. Error numbers are the ones the program's own tables switch on;
// the other values are this stand-in's own.
using System;

namespace Un4seen.Bass
{
    public enum BASSError
    {
        BASS_OK = 0,
        BASS_ERROR_MEM = 1,
        BASS_ERROR_FILEOPEN = 2,
        BASS_ERROR_DRIVER = 3,
        BASS_ERROR_BUFLOST = 4,
        BASS_ERROR_HANDLE = 5,
        BASS_ERROR_FORMAT = 6,
        BASS_ERROR_POSITION = 7,
        BASS_ERROR_INIT = 8,
        BASS_ERROR_START = 9,
        BASS_ERROR_ALREADY = 14,
        BASS_ERROR_NOCHAN = 18,
        BASS_ERROR_ILLTYPE = 19,
        BASS_ERROR_ILLPARAM = 20,
        BASS_ERROR_DEVICE = 23,
        BASS_ERROR_NOPLAY = 24,
        BASS_ERROR_FREQ = 25,
        BASS_ERROR_NOTFILE = 27,
        BASS_ERROR_EMPTY = 31,
        BASS_ERROR_CREATE = 33,
        BASS_ERROR_NOFX = 34,
        BASS_ERROR_NOTAVAIL = 37,
        BASS_ERROR_DECODE = 38,
        BASS_ERROR_FILEFORM = 41,
        BASS_ERROR_UNKNOWN = -1
    }

    /// <summary>
    /// These bit values are this stub's own. In BASS, BASS_SAMPLE_FLOAT is 0x100 and
    /// BASS_STREAM_DECODE is 0x200000, so raw flag numbers don't carry over between the two.
    /// </summary>
    [Flags]
    public enum BASSFlag
    {
        BASS_DEFAULT = 0,
        BASS_SAMPLE_FLOAT = 0x1,
        BASS_STREAM_PRESCAN = 0x2,
        BASS_STREAM_AUTOFREE = 0x4,
        BASS_STREAM_DECODE = 0x8,
        BASS_ASYNCFILE = 0x10,
        BASS_MIXER_NONSTOP = 0x100,
        BASS_MIXER_PAUSE = 0x200,
        BASS_MIXER_BUFFER = 0x400,
        BASS_MIXER_DOWNMIX = 0x800,
        BASS_MIXER_NORAMPIN = 0x1000
    }

    /// <summary>Low byte: the sync type; BASS_SYNC_ONETIME is a flag added to it.</summary>
    [Flags]
    public enum BASSSync
    {
        /// <summary>
        /// BASS numbers these differently: BASS_SYNC_POS is 0 there and BASS_SYNC_ONETIME is
        /// 0x80000000.
        /// </summary>
        BASS_SYNC_POS = 1,
        BASS_SYNC_END = 2,
        BASS_SYNC_SLIDE = 3,
        BASS_SYNC_FREE = 4,
        BASS_SYNC_ONETIME = 0x100
    }

    public enum BASSActive
    {
        BASS_ACTIVE_STOPPED = 0,
        BASS_ACTIVE_PLAYING = 1,
        BASS_ACTIVE_STALLED = 2,
        BASS_ACTIVE_PAUSED = 3
    }

    public enum BASSAttribute
    {
        BASS_ATTRIB_FREQ = 1,
        BASS_ATTRIB_VOL = 2,
        BASS_ATTRIB_PAN = 3,
        BASS_ATTRIB_MIXER_THREADS = 0x15001
    }

    public enum BASSConfig
    {
        BASS_CONFIG_BUFFER = 0,
        BASS_CONFIG_UPDATEPERIOD = 1,
        BASS_CONFIG_FLOATDSP = 24,
        BASS_CONFIG_SRC = 43,
        BASS_CONFIG_ASYNCFILE_BUFFER = 45,
        BASS_CONFIG_UPDATETHREADS = 54,
        BASS_CONFIG_MIXER_BUFFER = 0x10601
    }

    [Flags]
    public enum BASSInit
    {
        BASS_DEVICE_DEFAULT = 0
    }

    [Flags]
    public enum BASSDeviceInfo
    {
        BASS_DEVICE_NONE = 0,
        BASS_DEVICE_ENABLED = 1,
        BASS_DEVICE_DEFAULT = 2,
        BASS_DEVICE_INIT = 4,
        BASS_DEVICE_INPUT = 0x10
    }

    public enum BASSMode
    {
        BASS_POS_BYTES = 0
    }

    public enum BASSStreamSystem
    {
        STREAMFILE_NOBUFFER = 0,
        STREAMFILE_BUFFER = 1
    }

    public enum BASSTimeType
    {
        BASS_TIME_BYTES = 0,
        BASS_TIME_SECONDS = 1
    }

    public enum BASSFXType
    {
        BASS_FX_VOLUME = 9,
        BASS_FX_BFX_VOLUME = 0x10003,
        BASS_FX_BFX_COMPRESSOR2 = 0x10011,
        BASS_FX_BFX_VOLUME_ENV = 0x10012,
        BASS_FX_BFX_DAMP = 0x10008
    }

    public delegate void SYNCPROC(int handle, int channel, int data, IntPtr user);

    public delegate void DSPPROC(int handle, int channel, IntPtr buffer, int length, IntPtr user);

    public delegate void FILECLOSEPROC(IntPtr user);

    public delegate long FILELENPROC(IntPtr user);

    public delegate int FILEREADPROC(IntPtr buffer, int length, IntPtr user);

    public delegate bool FILESEEKPROC(long offset, IntPtr user);

    /// <summary>The caller's own file reader: BASS_StreamCreateFileUser reads the file only through these.</summary>
    public sealed class BASS_FILEPROCS
    {
        public FILECLOSEPROC close;
        public FILELENPROC length;
        public FILEREADPROC read;
        public FILESEEKPROC seek;

        public BASS_FILEPROCS(FILECLOSEPROC closeCallback, FILELENPROC lengthCallback, FILEREADPROC readCallback, FILESEEKPROC seekCallback)
        {
            close = closeCallback;
            length = lengthCallback;
            read = readCallback;
            seek = seekCallback;
        }
    }

    public sealed class BASS_CHANNELINFO
    {
        public int freq;
        public int chans;
        public BASSFlag flags;
        public int origres;
        public string filename;

        public override string ToString() => $"{chans} channels, {freq} Hz, {origres} bit";
    }

    public sealed class BASS_DEVICEINFO
    {
        public string name = string.Empty;
        public string driver = string.Empty;
        public BASSDeviceInfo flags;

        /// <summary>The device type bits (input or output).</summary>
        public BASSDeviceInfo type => flags & BASSDeviceInfo.BASS_DEVICE_INPUT;

        public bool IsEnabled => (flags & BASSDeviceInfo.BASS_DEVICE_ENABLED) != 0;

        public bool IsDefault => (flags & BASSDeviceInfo.BASS_DEVICE_DEFAULT) != 0;

        public bool IsInitialized => (flags & BASSDeviceInfo.BASS_DEVICE_INIT) != 0;

        public override string ToString() => name;
    }

    /// <summary>Parameters of the volume effect: ramps the level from fCurrent (-1 = the level now) to fTarget over fTime seconds; lCurve 0 is linear, 1 logarithmic.</summary>
    public sealed class BASS_FX_VOLUME_PARAM
    {
        public float fTarget = 1f;
        public float fCurrent = -1f;
        public float fTime;
        public int lCurve;

        public BASS_FX_VOLUME_PARAM()
        {
        }

        public BASS_FX_VOLUME_PARAM(float target, float current, float time, int curve)
        {
            fTarget = target;
            fCurrent = current;
            fTime = time;
            lCurve = curve;
        }
    }
}
