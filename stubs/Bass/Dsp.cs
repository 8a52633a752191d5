// Stand-in for the BASS audio library's .NET helpers (namespace Un4seen.Bass.Misc): the DSP base
// class the program derives from, and the ready DSPs it uses (peak meter, gain, mono, soft
// saturation). DSPCallback gets the channel's real buffers from the engine.
using System;
using System.Threading;

namespace Un4seen.Bass.Misc
{
    public abstract class BaseDSP : IDisposable
    {
        private readonly DSPPROC _proc;
        private int _channel;
        private int _priority;
        private int _dspHandle;
        private IntPtr _user;
        private bool _bypassed;

        protected BaseDSP()
        {
            _proc = DSPCallback;
        }

        /// <summary>Assigns the DSP to the channel and starts it when channel is not 0.</summary>
        protected BaseDSP(int channel, int priority, IntPtr user) : this()
        {
            _priority = priority;
            _user = user;
            _channel = channel;
            if (channel != 0) Start();
        }

        public int ChannelHandle
        {
            get => _channel;
            set
            {
                var wasRunning = IsAssigned;
                if (wasRunning) Stop();
                _channel = value;
                OnChannelChanged();
                if (wasRunning) Start();
            }
        }

        public int DSPPriority
        {
            get => _priority;
            set
            {
                _priority = value;
                if (IsAssigned)
                {
                    Stop();
                    Start();
                }
            }
        }

        public int DSPHandle => _dspHandle;

        public IntPtr User
        {
            get => _user;
            set => _user = value;
        }

        /// <summary>True while the DSP is set on a live channel.</summary>
        public bool IsAssigned => _dspHandle != 0 && Engine.Call(() => Engine.Handles.ContainsKey(_dspHandle));

        public bool IsBypassed => _bypassed;

        public int ChannelSampleRate => Engine.Call(() => Engine.Get(_channel)?.Freq ?? 0);

        public int ChannelNumChans => Engine.Call(() => Engine.Get(_channel)?.Chans ?? 0);

        /// <summary>Bits per sample of the buffers DSPCallback gets (32 = float).</summary>
        public int ChannelBitwidth => Engine.Call(() => Engine.Get(_channel)?.DspBits ?? 0);

        public void SetBypass(bool bypass) => _bypassed = bypass;

        public bool Start()
        {
            if (IsAssigned) return true;
            _dspHandle = Engine.Call(() =>
            {
                var ch = Engine.Get(_channel);
                if (ch == null) return Engine.Fail(BASSError.BASS_ERROR_HANDLE, 0);
                var dsp = new DspEffect { Proc = _proc, User = _user, Priority = _priority };
                dsp.Handle = Engine.NewHandle(dsp);
                ch.AddEffect(dsp);
                Engine.Ok();
                return dsp.Handle;
            });
            return _dspHandle != 0;
        }

        public bool Stop()
        {
            var handle = _dspHandle;
            _dspHandle = 0;
            return Engine.Call(() =>
            {
                if (!(Engine.Handles.TryGetValue(handle, out var o) && o is DspEffect dsp)) return Engine.Fail(BASSError.BASS_ERROR_HANDLE, false);
                Engine.Handles.Remove(handle);
                Engine.Get(_channel)?.Effects.Remove(dsp);
                return Engine.Ok();
            });
        }

        public abstract void DSPCallback(int handle, int channel, IntPtr buffer, int length, IntPtr user);

        /// <summary>Called when ChannelHandle is given a new channel.</summary>
        public virtual void OnChannelChanged()
        {
        }

        public virtual void Dispose()
        {
            if (_dspHandle != 0) Stop();
        }

        public override string ToString() => GetType().Name;
    }

    /// <summary>Measures the peak (and RMS) levels of the buffers and raises Notification every UpdateTime seconds.</summary>
    public class DSP_PeakLevelMeter : BaseDSP
    {
        private readonly SynchronizationContext _context = SynchronizationContext.Current;
        private float _peakL, _peakR;
        private double _sumSquares;
        private long _samples, _frames;

        public DSP_PeakLevelMeter()
        {
        }

        public DSP_PeakLevelMeter(int channel, int priority) : base(channel, priority, IntPtr.Zero)
        {
        }

        public float UpdateTime { get; set; } = 0.1f;

        public bool CalcRMS { get; set; } = true;

        public float LevelL { get; private set; }

        public float LevelR { get; private set; }

        public double LevelL_dBV => LevelL > 0 ? Utils.LevelToDB(LevelL, 1.0) : double.NegativeInfinity;

        public double LevelR_dBV => LevelR > 0 ? Utils.LevelToDB(LevelR, 1.0) : double.NegativeInfinity;

        public double RMS_dBV { get; private set; } = double.NegativeInfinity;

        /// <summary>Raised on the creating thread's context when it has one, else on a pool thread.</summary>
        public event EventHandler Notification;

        public override unsafe void DSPCallback(int handle, int channel, IntPtr buffer, int length, IntPtr user)
        {
            if (IsBypassed || length <= 0) return;
            int chans, freq;
            lock (Engine.Lock)
            {
                var ch = Engine.Get(channel);
                if (ch == null) return;
                chans = ch.Chans;
                freq = ch.Freq;
            }
            var floats = ChannelBitwidth == 32;
            var count = length / (floats ? 4 : 2);
            for (var i = 0; i < count; i++)
            {
                var x = Math.Abs(floats ? ((float*)buffer)[i] : ((short*)buffer)[i] / 32768f);
                if (i % chans == 0) _peakL = Math.Max(_peakL, x);
                if (i % chans == (chans > 1 ? 1 : 0)) _peakR = Math.Max(_peakR, x);
                if (CalcRMS) _sumSquares += x * x;
            }
            _samples += count;
            _frames += count / chans;
            if (_frames < UpdateTime * freq) return;
            LevelL = _peakL;
            LevelR = _peakR;
            RMS_dBV = CalcRMS && _sumSquares > 0 ? 10 * Math.Log10(_sumSquares / _samples) : double.NegativeInfinity;
            _peakL = _peakR = 0f;
            _sumSquares = 0;
            _samples = _frames = 0;
            var handler = Notification;
            if (handler == null) return;
            if (_context != null) _context.Post(_ => handler(this, EventArgs.Empty), null);
            else ThreadPool.QueueUserWorkItem(_ => handler(this, EventArgs.Empty));
        }
    }

    /// <summary>Multiplies the samples by Gain_dBV.</summary>
    public class DSP_Gain : BaseDSP
    {
        public double Gain_dBV { get; set; }

        public override unsafe void DSPCallback(int handle, int channel, IntPtr buffer, int length, IntPtr user)
        {
            if (IsBypassed || ChannelBitwidth != 32) return;
            var g = (float)Utils.DBToLevel(Gain_dBV, 1.0);
            var p = (float*)buffer;
            for (var i = 0; i < length / 4; i++) p[i] *= g;
        }
    }

    /// <summary>Replaces every channel of a frame by their average.</summary>
    public class DSP_Mono : BaseDSP
    {
        public override unsafe void DSPCallback(int handle, int channel, IntPtr buffer, int length, IntPtr user)
        {
            var chans = ChannelNumChans;
            if (IsBypassed || ChannelBitwidth != 32 || chans < 2) return;
            var p = (float*)buffer;
            for (var f = 0; f + chans <= length / 4; f += chans)
            {
                var sum = 0f;
                for (var c = 0; c < chans; c++) sum += p[f + c];
                for (var c = 0; c < chans; c++) p[f + c] = sum / chans;
            }
        }
    }

    /// <summary>Above the level Factor_dBV the samples bend softly (tanh) towards full scale; Depth (0..1) mixes that in.</summary>
    public class DSP_SoftSaturation : BaseDSP
    {
        public DSP_SoftSaturation()
        {
        }

        public DSP_SoftSaturation(int channel, int priority) : base(channel, priority, IntPtr.Zero)
        {
        }

        public double Factor_dBV { get; set; } = -2.0;

        public double Depth { get; set; } = 0.5;

        public override unsafe void DSPCallback(int handle, int channel, IntPtr buffer, int length, IntPtr user)
        {
            if (IsBypassed || ChannelBitwidth != 32) return;
            var t = (float)Math.Min(0.999, Utils.DBToLevel(Factor_dBV, 1.0));
            var depth = (float)Math.Max(0.0, Math.Min(1.0, Depth));
            var p = (float*)buffer;
            for (var i = 0; i < length / 4; i++)
            {
                var a = Math.Abs(p[i]);
                if (a <= t) continue;
                var bent = t + (1 - t) * (float)Math.Tanh((a - t) / (1 - t));
                p[i] = Math.Sign(p[i]) * (a + (bent - a) * depth);
            }
        }
    }
}
