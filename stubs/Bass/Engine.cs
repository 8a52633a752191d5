// Stand-in for the BASS audio library (namespace Un4seen.Bass): the engine under its API.
// Channels decode for real and are pulled through mixers, DSPs and effects; the one thing not real
// is the sound device: a null output whose clock thread pulls every playing channel in real time
// and drops the samples. Syncs are collected while the engine lock is held and called after it is
// released, on the clock thread (or on the caller's thread for a free).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;

namespace Un4seen.Bass
{
    internal static class Engine
    {
        public static readonly object Lock = new object();
        public static readonly Dictionary<int, object> Handles = new Dictionary<int, object>();
        public static readonly bool[] Inited = new bool[2];
        public static readonly Dictionary<BASSConfig, int> Config = new Dictionary<BASSConfig, int>();
        public static int CurrentDevice = -1;

        [ThreadStatic] private static BASSError _error;
        private static int _nextHandle = 0x10000;
        [ThreadStatic] private static List<Action> _pending;
        private static readonly Stopwatch Clock = Stopwatch.StartNew();
        private static Thread _clockThread;

        public static BASSError Error => _error;

        public static bool Ok()
        {
            _error = BASSError.BASS_OK;
            return true;
        }

        public static T Fail<T>(BASSError error, T result)
        {
            _error = error;
            return result;
        }

        public static bool FloatDsp => Config.TryGetValue(BASSConfig.BASS_CONFIG_FLOATDSP, out var v) && v != 0;

        public static int NewHandle(object o)
        {
            var h = ++_nextHandle;
            Handles[h] = o;
            return h;
        }

        public static Channel Get(int handle) => Handles.TryGetValue(handle, out var o) ? o as Channel : null;

        /// <summary>Runs f under the engine lock, then (once this thread holds the lock no more) calls the syncs it raised.</summary>
        public static T Call<T>(Func<T> f)
        {
            T result;
            lock (Lock) result = f();
            if (_pending == null || _pending.Count == 0 || Monitor.IsEntered(Lock)) return result;
            var fire = _pending.ToArray();
            _pending.Clear();
            var error = _error;
            foreach (var a in fire)
            {
                try
                {
                    a();
                }
                catch (Exception)
                {
                    // A sync callback's exception stays in the callback, as it would in native code.
                }
            }
            _error = error;
            return result;
        }

        public static void Fire(Channel ch, Sync s, int data)
        {
            if ((s.Type & BASSSync.BASS_SYNC_ONETIME) != 0)
            {
                ch.Syncs.Remove(s);
                Handles.Remove(s.Handle);
            }
            (_pending ?? (_pending = new List<Action>())).Add(() => s.Proc(s.Handle, ch.Handle, data, s.User));
        }

        public static void FireAll(Channel ch, BASSSync type, int data)
        {
            foreach (var s in ch.Syncs.ToArray())
                if ((s.Type & (BASSSync)0xFF) == type) Fire(ch, s, data);
        }

        public static bool RequireInit()
        {
            if (CurrentDevice < 0 || !Inited[CurrentDevice]) return Fail(BASSError.BASS_ERROR_INIT, false);
            return true;
        }

        public static int Register(Channel ch)
        {
            ch.Device = CurrentDevice;
            ch.Handle = NewHandle(ch);
            Ok();
            return ch.Handle;
        }

        public static void Free(Channel ch)
        {
            if (ch.Freed) return;
            ch.Freed = true;
            ch.Playing = false;
            ch.Source?.Mixer.Detach(ch.Source);
            if (ch is MixerChannel m)
                foreach (var src in m.Sources.ToArray())
                {
                    m.Detach(src);
                    if ((src.Flags & BASSFlag.BASS_STREAM_AUTOFREE) != 0) Free(src.Ch);
                }
            if (ch is SplitChannel sp) sp.Src.Splits.Remove(sp);
            foreach (var e in ch.Effects) Handles.Remove(e.Handle);
            ch.Effects.Clear();
            Handles.Remove(ch.Handle);
            FireAll(ch, BASSSync.BASS_SYNC_FREE, 0);
            foreach (var s in ch.Syncs) Handles.Remove(s.Handle);
            ch.Close();
        }

        public static void StartClock()
        {
            if (_clockThread != null) return;
            _clockThread = new Thread(ClockLoop) { IsBackground = true, Name = "BASS null output" };
            _clockThread.Start();
        }

        private static readonly List<Channel> Playing = new List<Channel>();

        public static void Play(Channel ch, bool restart)
        {
            if (restart)
            {
                ch.SeekFrame(0);
                ch.PlayedFrames = 0;
            }
            ch.Ended = false;
            ch.Playing = true;
            ch.PlayStart = Clock.Elapsed.TotalSeconds - (double)ch.PlayedFrames / ch.Freq;
            if (!Playing.Contains(ch)) Playing.Add(ch);
        }

        private static void ClockLoop()
        {
            var buf = new float[0];
            while (true)
            {
                Thread.Sleep(10);
                Call(() =>
                {
                    var now = Clock.Elapsed.TotalSeconds;
                    foreach (var ch in Playing.ToArray())
                    {
                        if (!ch.Playing || ch.Freed)
                        {
                            Playing.Remove(ch);
                            continue;
                        }
                        var due = (long)((now - ch.PlayStart) * ch.Freq) - ch.PlayedFrames;
                        // More than a second behind (a stalled process): drop the backlog rather than race through it.
                        if (due > ch.Freq)
                        {
                            ch.PlayedFrames += due - ch.Freq / 50;
                            due = ch.Freq / 50;
                        }
                        while (due > 0)
                        {
                            var n = (int)Math.Min(due, 4096);
                            if (buf.Length < n * ch.Chans) buf = new float[n * ch.Chans];
                            int got;
                            try
                            {
                                got = ch.Read(buf, n);
                            }
                            catch (Exception e)
                            {
                                Trace.WriteLine("BASS stand-in: channel " + ch.Handle + " failed: " + e);
                                got = 0;
                            }
                            ch.PlayedFrames += n;
                            due -= n;
                            if (got < n)
                            {
                                ch.Playing = false;
                                Playing.Remove(ch);
                                if ((ch.Flags & BASSFlag.BASS_STREAM_AUTOFREE) != 0) Free(ch);
                                break;
                            }
                        }
                    }
                    return 0;
                });
            }
        }
    }

    internal sealed class Sync
    {
        public int Handle;
        public BASSSync Type;
        public long Param;
        public SYNCPROC Proc;
        public IntPtr User;
    }

    internal abstract class Effect
    {
        public int Handle;
        public int Priority;

        public abstract void Process(Channel ch, float[] buf, int frames, long startFrame);
    }

    /// <summary>A DSP function: called with the channel's real buffer, as floats or 16-bit samples.</summary>
    internal sealed class DspEffect : Effect
    {
        public DSPPROC Proc;
        public IntPtr User;
        private short[] _pcm = new short[0];

        public override void Process(Channel ch, float[] buf, int frames, long startFrame)
        {
            try
            {
                Call(ch, buf, frames);
            }
            catch (Exception e)
            {
                // The DSP's own fault leaves this buffer as it is; the channel plays on.
                Trace.WriteLine("BASS stand-in: DSP " + Handle + " failed: " + e.Message);
            }
        }

        private unsafe void Call(Channel ch, float[] buf, int frames)
        {
            var count = frames * ch.Chans;
            if (ch.DspBits == 32)
            {
                fixed (float* p = buf) Proc(Handle, ch.Handle, (IntPtr)p, count * 4, User);
                return;
            }
            if (_pcm.Length < count) _pcm = new short[count];
            for (var i = 0; i < count; i++) _pcm[i] = (short)Math.Max(-32768, Math.Min(32767, Math.Round(buf[i] * 32768f)));
            fixed (short* p = _pcm) Proc(Handle, ch.Handle, (IntPtr)p, count * 2, User);
            for (var i = 0; i < count; i++) buf[i] = _pcm[i] / 32768f;
        }
    }

    internal sealed class Slide
    {
        public BASSAttribute Attrib;
        public float From, To;
        public double Seconds, Elapsed;
    }

    internal abstract class Channel
    {
        public int Handle, Freq, Chans, Device, OrigBits;
        public BASSFlag Flags;
        public long Pos;
        public bool Ended, Freed, Playing;
        public long PlayedFrames;
        public double PlayStart;
        public float Volume = 1f, Pan;
        public readonly List<Effect> Effects = new List<Effect>();
        public readonly List<Sync> Syncs = new List<Sync>();
        public readonly List<Slide> Slides = new List<Slide>();
        public readonly List<SplitChannel> Splits = new List<SplitChannel>();
        public MixerSource Source;

        public int BytesPerSample => (Flags & BASSFlag.BASS_SAMPLE_FLOAT) != 0 ? 4 : 2;
        public int FrameBytes => Chans * BytesPerSample;
        public int DspBits => Engine.FloatDsp || BytesPerSample == 4 ? 32 : 16;
        public bool IsDecode => (Flags & BASSFlag.BASS_STREAM_DECODE) != 0;
        public virtual long LengthFrames => -1;
        public virtual Decoder Decoder => null;

        protected abstract int Produce(float[] buf, int frames);

        public virtual bool SeekFrame(long frame) => false;

        public virtual void Close()
        {
        }

        public void AddEffect(Effect e)
        {
            var i = 0;
            while (i < Effects.Count && Effects[i].Priority >= e.Priority) i++;
            Effects.Insert(i, e);
        }

        /// <summary>Produces frames through the DSP/FX chain and attributes, firing POS and END syncs.</summary>
        public int Read(float[] buf, int frames)
        {
            if (Ended || Freed) return 0;
            var n = Produce(buf, frames);
            var start = Pos;
            if (n > 0)
            {
                foreach (var e in Effects.ToArray()) e.Process(this, buf, n, start);
                ApplyAttributes(buf, n);
                Pos += n;
            }
            var ended = n < frames;
            foreach (var s in Syncs.ToArray())
            {
                if ((s.Type & (BASSSync)0xFF) != BASSSync.BASS_SYNC_POS) continue;
                var at = s.Param / FrameBytes;
                if (at >= start && (at < Pos || (ended && at == Pos))) Engine.Fire(this, s, 0);
            }
            if (ended)
            {
                Ended = true;
                Engine.FireAll(this, BASSSync.BASS_SYNC_END, 0);
            }
            return n;
        }

        private void ApplyAttributes(float[] buf, int frames)
        {
            foreach (var sl in Slides.ToArray())
            {
                sl.Elapsed += (double)frames / Freq;
                var done = sl.Elapsed >= sl.Seconds;
                SetAttribute(sl.Attrib, done ? sl.To : (float)(sl.From + (sl.To - sl.From) * sl.Elapsed / sl.Seconds));
                if (!done) continue;
                Slides.Remove(sl);
                Engine.FireAll(this, BASSSync.BASS_SYNC_SLIDE, (int)sl.Attrib);
            }
            if (Volume == 1f && (Pan == 0f || Chans != 2)) return;
            float left = Volume, right = Volume;
            if (Chans == 2)
            {
                left *= Math.Min(1f, 1f - Pan);
                right *= Math.Min(1f, 1f + Pan);
            }
            for (var i = 0; i < frames * Chans; i++) buf[i] *= Chans == 2 && (i & 1) == 1 ? right : left;
        }

        public float MixerThreads = 1f;

        public void SetAttribute(BASSAttribute attrib, float value)
        {
            // Setting BASS_ATTRIB_FREQ does nothing in this stub, so the rate never changes. In
            // BASS it sets the channel's sample rate and so its playback speed.
            switch (attrib)
            {
                case BASSAttribute.BASS_ATTRIB_VOL: Volume = Math.Max(0f, value); break;
                case BASSAttribute.BASS_ATTRIB_PAN: Pan = Math.Max(-1f, Math.Min(1f, value)); break;
                case BASSAttribute.BASS_ATTRIB_MIXER_THREADS: MixerThreads = value; break;
            }
        }

        /// <summary>
        /// Any attribute other than volume, pan or frequency reads back as MixerThreads here, on
        /// every kind of channel. BASS fails a request for an attribute the channel doesn't have,
        /// with BASS_ERROR_ILLTYPE.
        /// </summary>
        public float GetAttribute(BASSAttribute attrib) =>
            attrib == BASSAttribute.BASS_ATTRIB_VOL ? Volume : attrib == BASSAttribute.BASS_ATTRIB_PAN ? Pan : attrib == BASSAttribute.BASS_ATTRIB_FREQ ? Freq : MixerThreads;
    }

    /// <summary>A stream over a decoder (file, memory or the caller's file procs).</summary>
    internal sealed class StreamChannel : Channel
    {
        private readonly Decoder _dec;

        public StreamChannel(Decoder dec, BASSFlag flags)
        {
            _dec = dec;
            Freq = dec.Freq;
            Chans = dec.Chans;
            OrigBits = dec.OrigBits;
            Flags = flags;
        }

        public override long LengthFrames => _dec.LengthFrames;
        public override Decoder Decoder => _dec;

        protected override int Produce(float[] buf, int frames)
        {
            try
            {
                return _dec.Read(buf, frames);
            }
            catch (Exception)
            {
                // A file that can't be read any further ends the stream, as running out of data does.
                return 0;
            }
        }

        public override bool SeekFrame(long frame)
        {
            if (!_dec.Seek(frame)) return false;
            Pos = frame;
            Ended = false;
            Source?.Reset();
            return true;
        }

        public override void Close() => _dec.Dispose();
    }

    internal sealed class MixerChannel : Channel
    {
        public readonly List<MixerSource> Sources = new List<MixerSource>();

        protected override int Produce(float[] buf, int frames)
        {
            Array.Clear(buf, 0, frames * Chans);
            foreach (var src in Sources.ToArray())
            {
                if (src.Paused || src.Mixer != this) continue;
                if (src.Mix(buf, frames, Chans, Freq)) continue;
                Detach(src);
                if ((src.Flags & BASSFlag.BASS_STREAM_AUTOFREE) != 0) Engine.Free(src.Ch);
            }
            return frames;
        }

        public void Detach(MixerSource src)
        {
            Sources.Remove(src);
            src.Ch.Source = null;
            src.Mixer = null;
        }
    }

    /// <summary>A channel plugged into a mixer: start delay, length limit, pause, and rate/channel conversion.</summary>
    internal sealed class MixerSource
    {
        public Channel Ch;
        public MixerChannel Mixer;
        public BASSFlag Flags;
        public long Delay, Limit, Mixed;
        private float[] _fifo = new float[0];
        private int _fifoFrames;
        private double _t;

        public bool Paused => (Flags & BASSFlag.BASS_MIXER_PAUSE) != 0;

        public void Reset()
        {
            _fifoFrames = 0;
            _t = 0;
        }

        /// <summary>Adds this source's samples to outBuf; false once the source has nothing left.</summary>
        public bool Mix(float[] outBuf, int frames, int outChans, int outFreq)
        {
            var k = 0;
            if (Delay > 0)
            {
                k = (int)Math.Min(Delay, frames);
                Delay -= k;
            }
            var inCh = Ch.Chans;
            var step = (double)Ch.Freq / outFreq;
            var alive = true;
            for (; k < frames; k++)
            {
                if (Limit > 0 && Mixed >= Limit)
                {
                    alive = false;
                    break;
                }
                var i = (int)_t;
                var f = (float)(_t - i);
                if (i + 2 > _fifoFrames) Fill(i + 2 - _fifoFrames);
                if (i >= _fifoFrames)
                {
                    alive = false;
                    break;
                }
                var a = i * inCh;
                var b = i + 1 < _fifoFrames ? a + inCh : a;
                for (var c = 0; c < outChans; c++)
                {
                    float v;
                    if (outChans == 1 && inCh > 1)
                    {
                        v = 0;
                        for (var ic = 0; ic < inCh; ic++) v += _fifo[a + ic] + (_fifo[b + ic] - _fifo[a + ic]) * f;
                        v /= inCh;
                    }
                    else
                    {
                        var ic = c % inCh;
                        v = _fifo[a + ic] + (_fifo[b + ic] - _fifo[a + ic]) * f;
                    }
                    outBuf[k * outChans + c] += v;
                }
                Mixed++;
                _t += step;
            }
            var drop = Math.Min((int)_t, _fifoFrames);
            Array.Copy(_fifo, drop * inCh, _fifo, 0, (_fifoFrames - drop) * inCh);
            _fifoFrames -= drop;
            _t -= drop;
            return alive;
        }

        private void Fill(int frames)
        {
            frames = Math.Max(frames, 512);
            var inCh = Ch.Chans;
            if (_fifo.Length < (_fifoFrames + frames) * inCh) Array.Resize(ref _fifo, (_fifoFrames + frames) * inCh);
            var tmp = new float[frames * inCh];
            var got = Ch.Read(tmp, frames);
            Array.Copy(tmp, 0, _fifo, _fifoFrames * inCh, got * inCh);
            _fifoFrames += got;
        }
    }

    /// <summary>A decoding copy of another channel's output; all the splits of a source share what it produces.</summary>
    internal sealed class SplitChannel : Channel
    {
        public Channel Src;
        private float[] _queue = new float[0];
        private int _queued;

        protected override int Produce(float[] buf, int frames)
        {
            var tmp = new float[1024 * Chans];
            while (_queued < frames && !Src.Freed && !Src.Ended)
            {
                var n = Src.Read(tmp, 1024);
                if (n == 0) break;
                foreach (var sp in Src.Splits) sp.Append(tmp, n);
            }
            var got = Math.Min(frames, _queued);
            Array.Copy(_queue, 0, buf, 0, got * Chans);
            Array.Copy(_queue, got * Chans, _queue, 0, (_queued - got) * Chans);
            _queued -= got;
            return got;
        }

        private void Append(float[] data, int frames)
        {
            // A split that nobody reads keeps at most five seconds.
            var cap = Freq * 5;
            if (_queued + frames > cap)
            {
                var drop = Math.Min(_queued, _queued + frames - cap);
                Array.Copy(_queue, drop * Chans, _queue, 0, (_queued - drop) * Chans);
                _queued -= drop;
            }
            if (_queue.Length < (_queued + frames) * Chans) Array.Resize(ref _queue, (_queued + frames) * Chans);
            Array.Copy(data, 0, _queue, _queued * Chans, frames * Chans);
            _queued += frames;
        }

        public void Clear() => _queued = 0;
    }
}
