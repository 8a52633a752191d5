// Stand-in for the BASSmix add-on of the BASS audio library (namespace Un4seen.Bass.AddOn.Mix):
// mixers that pull their sources (with start delay, length, pause, rate and channel conversion)
// and splitters that hand one channel's output to several mixers.
using System;

namespace Un4seen.Bass.AddOn.Mix
{
    public static class BassMix
    {
        /// <summary>
        /// Loads nothing and always gives true; the real LoadMe loads the native add-on and gives
        /// false when that fails.
        /// </summary>
        public static bool LoadMe(string path = null) => true;

        public static bool FreeMe() => true;

        public static int BASS_Mixer_StreamCreate(int freq, int chans, BASSFlag flags) => Engine.Call(() =>
        {
            if (!Engine.RequireInit()) return 0;
            if (freq <= 0 || chans <= 0) return Engine.Fail(BASSError.BASS_ERROR_FORMAT, 0);
            return Engine.Register(new MixerChannel { Freq = freq, Chans = chans, Flags = flags, OrigBits = 32 });
        });

        public static bool BASS_Mixer_StreamAddChannel(int handle, int channel, BASSFlag flags) =>
            BASS_Mixer_StreamAddChannelEx(handle, channel, flags, 0, 0);

        /// <summary>Plugs a decoding channel into a mixer; start is a delay and length a limit, both in the mixer's bytes (0 = none).</summary>
        public static bool BASS_Mixer_StreamAddChannelEx(int handle, int channel, BASSFlag flags, long start, long length) => Engine.Call(() =>
        {
            if (!(Engine.Get(handle) is MixerChannel mixer)) return Engine.Fail(BASSError.BASS_ERROR_HANDLE, false);
            var ch = Engine.Get(channel);
            if (ch == null || ch == mixer) return Engine.Fail(BASSError.BASS_ERROR_HANDLE, false);
            if (!ch.IsDecode) return Engine.Fail(BASSError.BASS_ERROR_DECODE, false);
            if (ch.Source != null) return Engine.Fail(BASSError.BASS_ERROR_ALREADY, false);
            var src = new MixerSource
            {
                Ch = ch, Mixer = mixer, Flags = flags | (ch.Flags & BASSFlag.BASS_STREAM_AUTOFREE),
                Delay = Math.Max(0, start) / mixer.FrameBytes, Limit = Math.Max(0, length) / mixer.FrameBytes
            };
            ch.Source = src;
            mixer.Sources.Add(src);
            return Engine.Ok();
        });

        public static BASSFlag BASS_Mixer_ChannelFlags(int handle, BASSFlag flags, BASSFlag mask) => Engine.Call(() =>
        {
            var src = Engine.Get(handle)?.Source;
            if (src == null) return Engine.Fail(BASSError.BASS_ERROR_HANDLE, (BASSFlag)(-1));
            src.Flags = (src.Flags & ~mask) | (flags & mask);
            Engine.Ok();
            return src.Flags;
        });

        public static bool BASS_Mixer_ChannelPlay(int handle) => SetPaused(handle, false);

        public static bool BASS_Mixer_ChannelPause(int handle) => SetPaused(handle, true);

        private static bool SetPaused(int handle, bool paused) => Engine.Call(() =>
        {
            var src = Engine.Get(handle)?.Source;
            if (src == null) return Engine.Fail(BASSError.BASS_ERROR_HANDLE, false);
            src.Flags = paused ? src.Flags | BASSFlag.BASS_MIXER_PAUSE : src.Flags & ~BASSFlag.BASS_MIXER_PAUSE;
            return Engine.Ok();
        });

        public static BASSActive BASS_Mixer_ChannelIsActive(int handle) => Engine.Call(() =>
        {
            var ch = Engine.Get(handle);
            if (ch?.Source == null) return Engine.Fail(BASSError.BASS_ERROR_HANDLE, BASSActive.BASS_ACTIVE_STOPPED);
            Engine.Ok();
            if (ch.Ended) return BASSActive.BASS_ACTIVE_STOPPED;
            return ch.Source.Paused ? BASSActive.BASS_ACTIVE_PAUSED : BASSActive.BASS_ACTIVE_PLAYING;
        });

        /// <summary>
        /// Ignores mode and always gives bytes, where BASSmix honours the mode.
        /// </summary>
        public static long BASS_Mixer_ChannelGetPosition(int handle, BASSMode mode) => Engine.Call(() =>
        {
            var ch = Engine.Get(handle);
            if (ch?.Source == null) return Engine.Fail(BASSError.BASS_ERROR_HANDLE, -1L);
            Engine.Ok();
            return ch.Pos * ch.FrameBytes;
        });

        public static int BASS_Mixer_ChannelSetSync(int handle, BASSSync type, long param, SYNCPROC proc, IntPtr user)
        {
            if (Engine.Call(() => Engine.Get(handle)?.Source) == null) return Engine.Fail(BASSError.BASS_ERROR_HANDLE, 0);
            return Bass.BASS_ChannelSetSync(handle, type, param, proc, user);
        }

        /// <summary>A decoding copy of channel's output (chanmap null: all its channels).</summary>
        public static int BASS_Split_StreamCreate(int channel, BASSFlag flags, int[] chanmap) => Engine.Call(() =>
        {
            var src = Engine.Get(channel);
            if (src == null) return Engine.Fail(BASSError.BASS_ERROR_HANDLE, 0);
            if (!src.IsDecode) return Engine.Fail(BASSError.BASS_ERROR_DECODE, 0);
            var split = new SplitChannel { Src = src, Freq = src.Freq, Chans = src.Chans, Flags = flags, OrigBits = src.OrigBits };
            src.Splits.Add(split);
            return Engine.Register(split);
        });

        /// <summary>Empties the buffers of all splits of a channel, so they carry on from the same point.</summary>
        public static bool BASS_Split_StreamReset(int handle) => Engine.Call(() =>
        {
            var ch = Engine.Get(handle);
            if (ch == null) return Engine.Fail(BASSError.BASS_ERROR_HANDLE, false);
            foreach (var sp in ch.Splits) sp.Clear();
            if (ch is SplitChannel self) self.Clear();
            return Engine.Ok();
        });
    }
}
