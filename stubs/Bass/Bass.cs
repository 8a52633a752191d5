// Stand-in for the BASS audio library (namespace Un4seen.Bass): the calls the program makes.
// Device 0 is "no sound" and device 1 is the null output; both advance played channels in real
// time and play nothing. Everything else (decoding, positions, effects, syncs) is done for real.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace Un4seen.Bass
{
    public static class BassNet
    {
        public static bool OmitCheckVersion;

        public static void Registration(string eMail, string registrationKey)
        {
        }
    }

    public static class Bass
    {
        private static readonly string[] DeviceNames = { "No sound", "Null output" };

        public static bool LoadMe(string path = null) => true;

        public static bool FreeMe() => true;

        /// <summary>No plug-in libraries exist here, so none is loaded.</summary>
        public static Dictionary<int, string> BASS_PluginLoadDirectory(string dir) => null;

        public static BASSError BASS_ErrorGetCode() => Engine.Error;

        public static bool BASS_SetConfig(BASSConfig option, int newvalue)
        {
            lock (Engine.Lock) Engine.Config[option] = newvalue;
            return Engine.Ok();
        }

        public static bool BASS_SetConfig(BASSConfig option, bool newvalue) => BASS_SetConfig(option, newvalue ? 1 : 0);

        public static int BASS_GetDeviceCount() => DeviceNames.Length;

        public static bool BASS_GetDeviceInfo(int device, BASS_DEVICEINFO info)
        {
            if (device < 0 || device >= DeviceNames.Length) return Engine.Fail(BASSError.BASS_ERROR_DEVICE, false);
            info.name = DeviceNames[device];
            info.driver = device == 0 ? string.Empty : "null";
            info.flags = BASSDeviceInfo.BASS_DEVICE_ENABLED | (device == 1 ? BASSDeviceInfo.BASS_DEVICE_DEFAULT : 0)
                | (Engine.Inited[device] ? BASSDeviceInfo.BASS_DEVICE_INIT : 0);
            return Engine.Ok();
        }

        public static bool BASS_Init(int device, int freq, BASSInit flags, IntPtr win)
        {
            if (device == -1) device = 1;
            if (device < 0 || device >= DeviceNames.Length) return Engine.Fail(BASSError.BASS_ERROR_DEVICE, false);
            lock (Engine.Lock)
            {
                if (Engine.Inited[device]) return Engine.Fail(BASSError.BASS_ERROR_ALREADY, false);
                Engine.Inited[device] = true;
                Engine.CurrentDevice = device;
                Engine.StartClock();
            }
            return Engine.Ok();
        }

        public static bool BASS_SetDevice(int device)
        {
            if (device < 0 || device >= DeviceNames.Length) return Engine.Fail(BASSError.BASS_ERROR_DEVICE, false);
            lock (Engine.Lock)
            {
                if (!Engine.Inited[device]) return Engine.Fail(BASSError.BASS_ERROR_INIT, false);
                Engine.CurrentDevice = device;
            }
            return Engine.Ok();
        }

        /// <summary>Frees the current device and every channel on it.</summary>
        public static bool BASS_Free() => Engine.Call(() =>
        {
            if (!Engine.RequireInit()) return false;
            var device = Engine.CurrentDevice;
            foreach (var o in new List<object>(Engine.Handles.Values))
                if (o is Channel ch && ch.Device == device) Engine.Free(ch);
            Engine.Inited[device] = false;
            Engine.CurrentDevice = Array.IndexOf(Engine.Inited, true);
            return Engine.Ok();
        });

        public static int BASS_StreamCreateFileUser(BASSStreamSystem system, BASSFlag flags, BASS_FILEPROCS procs, IntPtr user)
        {
            if (procs == null) return Engine.Fail(BASSError.BASS_ERROR_ILLPARAM, 0);
            return Create(() => new FileProcStream(procs, user), flags);
        }

        /// <summary>A stream over a block of memory, which the caller keeps in place while the stream lives.</summary>
        public static unsafe int BASS_StreamCreateFile(IntPtr memory, long offset, long length, BASSFlag flags)
        {
            if (memory == IntPtr.Zero || length <= 0) return Engine.Fail(BASSError.BASS_ERROR_ILLPARAM, 0);
            return Create(() => new UnmanagedMemoryStream((byte*)memory + offset, length), flags);
        }

        private static int Create(Func<Stream> open, BASSFlag flags) => Engine.Call(() =>
        {
            if (!Engine.RequireInit()) return 0;
            Stream s;
            try
            {
                s = open();
            }
            catch (Exception)
            {
                return Engine.Fail(BASSError.BASS_ERROR_FILEOPEN, 0);
            }
            Decoder dec;
            try
            {
                dec = Decoder.Open(s);
            }
            catch (Exception)
            {
                dec = null;
            }
            if (dec == null)
            {
                s.Dispose();
                return Engine.Fail(BASSError.BASS_ERROR_FILEFORM, 0);
            }
            return Engine.Register(new StreamChannel(dec, flags));
        });

        public static bool BASS_StreamFree(int handle) => Engine.Call(() =>
        {
            var ch = Engine.Get(handle);
            if (ch == null) return Engine.Fail(BASSError.BASS_ERROR_HANDLE, false);
            Engine.Free(ch);
            return Engine.Ok();
        });

        public static BASS_CHANNELINFO BASS_ChannelGetInfo(int handle) => Engine.Call(() =>
        {
            var ch = Engine.Get(handle);
            if (ch == null) return Engine.Fail<BASS_CHANNELINFO>(BASSError.BASS_ERROR_HANDLE, null);
            Engine.Ok();
            return new BASS_CHANNELINFO { freq = ch.Freq, chans = ch.Chans, flags = ch.Flags, origres = ch.OrigBits };
        });

        public static bool BASS_ChannelSetDevice(int handle, int device) => Engine.Call(() =>
        {
            var ch = Engine.Get(handle);
            if (ch == null) return Engine.Fail(BASSError.BASS_ERROR_HANDLE, false);
            if (device < 0 || device >= DeviceNames.Length) return Engine.Fail(BASSError.BASS_ERROR_DEVICE, false);
            if (!Engine.Inited[device]) return Engine.Fail(BASSError.BASS_ERROR_INIT, false);
            if (ch.Device == device) return Engine.Fail(BASSError.BASS_ERROR_ALREADY, false);
            ch.Device = device;
            return Engine.Ok();
        });

        public static bool BASS_ChannelPlay(int handle, bool restart) => Engine.Call(() =>
        {
            var ch = Engine.Get(handle);
            if (ch == null) return Engine.Fail(BASSError.BASS_ERROR_HANDLE, false);
            if (ch.IsDecode) return Engine.Fail(BASSError.BASS_ERROR_DECODE, false);
            if (ch.Device < 0 || !Engine.Inited[ch.Device]) return Engine.Fail(BASSError.BASS_ERROR_INIT, false);
            Engine.Play(ch, restart);
            return Engine.Ok();
        });

        /// <summary>Stops a played channel; a decoding channel ends, so a mixer drops it (and frees it with AUTOFREE).</summary>
        public static bool BASS_ChannelStop(int handle) => Engine.Call(() =>
        {
            var ch = Engine.Get(handle);
            if (ch == null) return Engine.Fail(BASSError.BASS_ERROR_HANDLE, false);
            if (ch.IsDecode) ch.Ended = true;
            else ch.Playing = false;
            return Engine.Ok();
        });

        public static BASSActive BASS_ChannelIsActive(int handle) => Engine.Call(() =>
        {
            var ch = Engine.Get(handle);
            if (ch == null) return Engine.Fail(BASSError.BASS_ERROR_HANDLE, BASSActive.BASS_ACTIVE_STOPPED);
            Engine.Ok();
            if (ch.IsDecode) return ch.Ended ? BASSActive.BASS_ACTIVE_STOPPED : BASSActive.BASS_ACTIVE_PLAYING;
            return ch.Playing ? BASSActive.BASS_ACTIVE_PLAYING : BASSActive.BASS_ACTIVE_STOPPED;
        });

        /// <summary>Holds the channel (and the engine) while the caller sets several things up at once.</summary>
        public static bool BASS_ChannelLock(int handle, bool state)
        {
            if (Engine.Call(() => Engine.Get(handle)) == null) return Engine.Fail(BASSError.BASS_ERROR_HANDLE, false);
            if (state) Monitor.Enter(Engine.Lock);
            else if (Monitor.IsEntered(Engine.Lock)) Monitor.Exit(Engine.Lock);
            return Engine.Ok();
        }

        public static bool BASS_ChannelSetAttribute(int handle, BASSAttribute attrib, float value) => Engine.Call(() =>
        {
            var ch = Engine.Get(handle);
            if (ch == null) return Engine.Fail(BASSError.BASS_ERROR_HANDLE, false);
            ch.Slides.RemoveAll(s => s.Attrib == attrib);
            ch.SetAttribute(attrib, value);
            return Engine.Ok();
        });

        /// <summary>Slides an attribute to value over time ms of the channel's playback; a SLIDE sync fires at the end.</summary>
        public static bool BASS_ChannelSlideAttribute(int handle, BASSAttribute attrib, float value, int time) => Engine.Call(() =>
        {
            var ch = Engine.Get(handle);
            if (ch == null) return Engine.Fail(BASSError.BASS_ERROR_HANDLE, false);
            ch.Slides.RemoveAll(s => s.Attrib == attrib);
            ch.Slides.Add(new Slide { Attrib = attrib, From = ch.GetAttribute(attrib), To = value, Seconds = Math.Max(0.001, time / 1000.0) });
            return Engine.Ok();
        });

        public static int BASS_ChannelSetSync(int handle, BASSSync type, long param, SYNCPROC proc, IntPtr user) => Engine.Call(() =>
        {
            var ch = Engine.Get(handle);
            if (ch == null) return Engine.Fail(BASSError.BASS_ERROR_HANDLE, 0);
            if (proc == null) return Engine.Fail(BASSError.BASS_ERROR_ILLPARAM, 0);
            var s = new Sync { Type = type, Param = param, Proc = proc, User = user };
            s.Handle = Engine.NewHandle(s);
            ch.Syncs.Add(s);
            Engine.Ok();
            return s.Handle;
        });

        public static int BASS_ChannelSetFX(int handle, BASSFXType type, int priority) => Engine.Call(() =>
        {
            var ch = Engine.Get(handle);
            if (ch == null) return Engine.Fail(BASSError.BASS_ERROR_HANDLE, 0);
            if (!FxEffect.Known(type)) return Engine.Fail(BASSError.BASS_ERROR_ILLTYPE, 0);
            var fx = new FxEffect { Type = type, Priority = priority };
            fx.Handle = Engine.NewHandle(fx);
            ch.AddEffect(fx);
            Engine.Ok();
            return fx.Handle;
        });

        public static bool BASS_FXSetParameters(int handle, object par) => Engine.Call(() =>
            Engine.Handles.TryGetValue(handle, out var o) && o is FxEffect fx
                ? fx.SetParameters(par)
                : Engine.Fail(BASSError.BASS_ERROR_HANDLE, false));

        public static long BASS_ChannelGetLength(int handle) => Engine.Call(() =>
        {
            var ch = Engine.Get(handle);
            if (ch == null) return Engine.Fail(BASSError.BASS_ERROR_HANDLE, -1L);
            if (ch.LengthFrames < 0) return Engine.Fail(BASSError.BASS_ERROR_NOTAVAIL, -1L);
            Engine.Ok();
            return ch.LengthFrames * ch.FrameBytes;
        });

        public static long BASS_ChannelGetPosition(int handle) => Engine.Call(() =>
        {
            var ch = Engine.Get(handle);
            if (ch == null) return Engine.Fail(BASSError.BASS_ERROR_HANDLE, -1L);
            Engine.Ok();
            return ch.Pos * ch.FrameBytes;
        });

        public static bool BASS_ChannelSetPosition(int handle, long pos) => Engine.Call(() =>
        {
            var ch = Engine.Get(handle);
            if (ch == null) return Engine.Fail(BASSError.BASS_ERROR_HANDLE, false);
            if (ch.LengthFrames < 0) return Engine.Fail(BASSError.BASS_ERROR_NOTAVAIL, false);
            if (pos < 0 || pos / ch.FrameBytes > ch.LengthFrames || !ch.SeekFrame(pos / ch.FrameBytes))
                return Engine.Fail(BASSError.BASS_ERROR_POSITION, false);
            return Engine.Ok();
        });

        public static bool BASS_ChannelSetPosition(int handle, double seconds) =>
            BASS_ChannelSetPosition(handle, BASS_ChannelSeconds2Bytes(handle, seconds));

        public static double BASS_ChannelBytes2Seconds(int handle, long pos) => Engine.Call(() =>
        {
            var ch = Engine.Get(handle);
            if (ch == null) return Engine.Fail(BASSError.BASS_ERROR_HANDLE, -1.0);
            if (pos < 0) return Engine.Fail(BASSError.BASS_ERROR_ILLPARAM, -1.0);
            Engine.Ok();
            return (double)pos / ((long)ch.Freq * ch.FrameBytes);
        });

        public static long BASS_ChannelSeconds2Bytes(int handle, double pos) => Engine.Call(() =>
        {
            var ch = Engine.Get(handle);
            if (ch == null) return Engine.Fail(BASSError.BASS_ERROR_HANDLE, -1L);
            if (pos < 0 || double.IsNaN(pos)) return Engine.Fail(BASSError.BASS_ERROR_ILLPARAM, -1L);
            Engine.Ok();
            return (long)(pos * ch.Freq) * ch.FrameBytes;
        });
    }
}
