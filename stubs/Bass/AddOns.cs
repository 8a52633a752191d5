// Stand-in for the BASS audio library's add-ons that need hardware or native plug-ins
// (namespaces Un4seen.Bass.AddOn.Vst, .Enc, .Cd, Un4seen.BassAsio, Un4seen.BassWasapi). No ASIO
// device and no VST plug-in exist here, so those calls report none, with BASS error codes.
using System;
using System.IO;

namespace Un4seen.Bass.AddOn.Enc
{
    public static class BassEnc
    {
        public static bool LoadMe(string path = null) => true;

        public static bool FreeMe() => true;
    }
}

namespace Un4seen.Bass.AddOn.Cd
{
    public static class BassCd
    {
        public static bool LoadMe(string path = null) => true;

        public static bool FreeMe() => true;
    }
}

namespace Un4seen.Bass.AddOn.Vst
{
    [Flags]
    public enum BASSVSTDsp
    {
        BASS_VST_DEFAULT = 0
    }

    public sealed class BASS_VST_INFO
    {
        public string effectName = string.Empty;
        public bool hasEditor;
        public int editorWidth;
        public int editorHeight;
    }

    /// <summary>No VST plug-in can be hosted here: a missing file fails with FILEOPEN, any other with FORMAT.</summary>
    public static class BassVst
    {
        public static bool LoadMe(string path = null) => true;

        public static int BASS_VST_ChannelSetDSP(int chan, string dllFile, BASSVSTDsp flags, int priority) =>
            Engine.Fail(File.Exists(dllFile) ? BASSError.BASS_ERROR_FORMAT : BASSError.BASS_ERROR_FILEOPEN, 0);

        public static bool BASS_VST_SetScope(int vstHandle, int scope) => NoPlugin(false);

        public static bool BASS_VST_GetInfo(int vstHandle, BASS_VST_INFO ret) => NoPlugin(false);

        public static bool BASS_VST_EmbedEditor(int vstHandle, IntPtr parentWindow) => NoPlugin(false);

        public static bool BASS_VST_ChannelRemoveDSP(int chan, int vstHandle) => NoPlugin(false);

        public static bool BASS_VST_ChannelFree(int vstHandle) => NoPlugin(false);

        public static int BASS_VST_GetParamCount(int vstHandle) => NoPlugin(0);

        public static float BASS_VST_GetParam(int vstHandle, int paramIndex) => NoPlugin(-1f);

        private static T NoPlugin<T>(T result) => Engine.Fail(BASSError.BASS_ERROR_HANDLE, result);
    }
}

namespace Un4seen.BassAsio
{
    using Un4seen.Bass;

    [Flags]
    public enum BASSASIOInit
    {
        BASS_ASIO_DEFAULT = 0,
        BASS_ASIO_THREAD = 1
    }

    public enum BASSASIOFormat
    {
        BASS_ASIO_FORMAT_16BIT = 16,
        BASS_ASIO_FORMAT_24BIT = 17,
        BASS_ASIO_FORMAT_32BIT = 18,
        BASS_ASIO_FORMAT_FLOAT = 19
    }

    public enum BASSASIONotify
    {
        BASS_ASIO_NOTIFY_RATE = 1,
        BASS_ASIO_NOTIFY_RESET = 2
    }

    [Flags]
    public enum BASSASIOReset
    {
        BASS_ASIO_RESET_ENABLE = 1,
        BASS_ASIO_RESET_JOIN = 2
    }

    public delegate void ASIONOTIFYPROC(BASSASIONotify notify, IntPtr user);

    public sealed class BASS_ASIO_DEVICEINFO
    {
        public string name = string.Empty;
        public string driver = string.Empty;
    }

    public sealed class BASS_ASIO_INFO
    {
        public string name = string.Empty;
        public int inputs, outputs, bufmin, bufmax, bufpref, bufgran;
    }

    public sealed class BASS_ASIO_CHANNELINFO
    {
        public int group;
        public BASSASIOFormat format;
        public string name = string.Empty;
    }

    /// <summary>There are no ASIO devices: device calls fail with DEVICE, the rest with INIT.</summary>
    public static class BassAsio
    {
        [ThreadStatic] private static BASSError _error;

        public static bool LoadMe(string path = null) => true;

        public static bool FreeMe() => true;

        public static BASSError BASS_ASIO_ErrorGetCode() => _error;

        public static int BASS_ASIO_GetDeviceCount() => 0;

        public static BASS_ASIO_DEVICEINFO BASS_ASIO_GetDeviceInfo(int device) => Fail<BASS_ASIO_DEVICEINFO>(BASSError.BASS_ERROR_DEVICE, null);

        public static bool BASS_ASIO_SetDevice(int device) => Fail(BASSError.BASS_ERROR_DEVICE, false);

        public static bool BASS_ASIO_Init(int device, BASSASIOInit flags) => Fail(BASSError.BASS_ERROR_DEVICE, false);

        public static bool BASS_ASIO_Free() => Fail(BASSError.BASS_ERROR_INIT, false);

        public static BASS_ASIO_INFO BASS_ASIO_GetInfo() => Fail<BASS_ASIO_INFO>(BASSError.BASS_ERROR_INIT, null);

        public static BASS_ASIO_CHANNELINFO BASS_ASIO_ChannelGetInfo(bool input, int channel) => Fail<BASS_ASIO_CHANNELINFO>(BASSError.BASS_ERROR_INIT, null);

        public static bool BASS_ASIO_ChannelEnableBASS(bool input, int channel, int handle, bool join) => Fail(BASSError.BASS_ERROR_INIT, false);

        public static bool BASS_ASIO_ChannelSetFormat(bool input, int channel, BASSASIOFormat format) => Fail(BASSError.BASS_ERROR_INIT, false);

        public static bool BASS_ASIO_ChannelReset(bool input, int channel, BASSASIOReset flags) => Fail(BASSError.BASS_ERROR_INIT, false);

        public static bool BASS_ASIO_CheckRate(double rate) => Fail(BASSError.BASS_ERROR_INIT, false);

        public static double BASS_ASIO_GetRate() => Fail(BASSError.BASS_ERROR_INIT, 0.0);

        public static bool BASS_ASIO_SetRate(double rate) => Fail(BASSError.BASS_ERROR_INIT, false);

        public static bool BASS_ASIO_Start(int buflen, int threads) => Fail(BASSError.BASS_ERROR_INIT, false);

        public static bool BASS_ASIO_Stop() => Fail(BASSError.BASS_ERROR_INIT, false);

        public static bool BASS_ASIO_SetNotify(ASIONOTIFYPROC proc, IntPtr user) => Fail(BASSError.BASS_ERROR_INIT, false);

        public static bool BASS_ASIO_ControlPanel() => Fail(BASSError.BASS_ERROR_INIT, false);

        private static T Fail<T>(BASSError error, T result)
        {
            _error = error;
            return result;
        }
    }
}

namespace Un4seen.BassWasapi
{
    /// <summary>The program names this namespace only; shared-mode output goes through the null output device.</summary>
    internal static class BassWasapiNamespace
    {
    }
}
