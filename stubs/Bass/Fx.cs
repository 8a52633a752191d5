// Stand-in for the BASS_FX add-on of the BASS audio library (namespace Un4seen.Bass.AddOn.Fx):
// the effect parameter classes the program sets, and the effects themselves (volume, volume
// envelope, compressor, dynamic amplification, volume ramp), applied to the channel's samples.
using System;
using Un4seen.Bass.AddOn.Fx;

namespace Un4seen.Bass.AddOn.Fx
{
    public static class BassFx
    {
        public static int BASS_FX_GetVersion() => 0x02040C00;

        public static bool LoadMe(string path = null) => true;

        public static bool FreeMe() => true;
    }

    /// <summary>Gain: fVolume is a linear level (1 = unchanged).</summary>
    public sealed class BASS_BFX_VOLUME
    {
        public float fVolume = 1f;
    }

    public struct BASS_BFX_ENV_NODE
    {
        /// <summary>Position in seconds of the channel's playback.</summary>
        public double pos;

        /// <summary>Linear level at that position.</summary>
        public float val;

        public BASS_BFX_ENV_NODE(double Pos, float Val)
        {
            pos = Pos;
            val = Val;
        }
    }

    /// <summary>Volume envelope: the level is interpolated between the nodes at the channel's position.</summary>
    public sealed class BASS_BFX_VOLUME_ENV
    {
        public int lNodeCount;
        public BASS_BFX_ENV_NODE[] pNodes;

        public BASS_BFX_VOLUME_ENV(BASS_BFX_ENV_NODE[] nodes)
        {
            pNodes = nodes;
            lNodeCount = nodes?.Length ?? 0;
        }
    }

    /// <summary>Compressor: fThreshold and fGain in dB, fRatio as n:1, fAttack and fRelease in ms.</summary>
    public sealed class BASS_BFX_COMPRESSOR2
    {
        public float fGain;
        public float fThreshold;
        public float fRatio = 1f;
        public float fAttack = 10f;
        public float fRelease = 100f;

        /// <summary>Sets fGain to the make-up gain that keeps a 0 dB input at 0 dB.</summary>
        public void Calculate0dBGain() => fGain = fRatio == 0f ? 0f : -fThreshold * (1f - 1f / fRatio);
    }

    /// <summary>
    /// Dynamic amplification: the gain is cut at once when the level would pass fTarget, and after
    /// fDelay seconds without a cut it grows by the fraction fRate per second, up to fGain dB, while
    /// the input is above fQuiet. fTarget and fQuiet are linear levels.
    /// </summary>
    public sealed class BASS_BFX_DAMP
    {
        public float fTarget = 0.92f;
        public float fQuiet = 0.02f;
        public float fRate = 0.02f;
        public float fGain = 6f;
        public float fDelay = 0.5f;

        public void Preset_Soft() => Set(0.92f, 0.02f, 0.02f, 6f, 0.5f);

        public void Preset_Medium() => Set(0.94f, 0.03f, 0.05f, 12f, 0.5f);

        public void Preset_Hard() => Set(0.98f, 0.04f, 0.1f, 18f, 0.25f);

        private void Set(float target, float quiet, float rate, float gain, float delay)
        {
            fTarget = target;
            fQuiet = quiet;
            fRate = rate;
            fGain = gain;
            fDelay = delay;
        }
    }
}

namespace Un4seen.Bass
{
    internal sealed class FxEffect : Effect
    {
        public BASSFXType Type;
        private object _par;
        private float _level = 1f;     // volume ramp level, damp gain
        private float _rampFrom = 1f;
        private double _rampDone, _rampTime;
        private float _env;            // compressor envelope
        private double _sinceCut;      // damp: seconds since the last cut

        public static bool Known(BASSFXType type) => Enum.IsDefined(typeof(BASSFXType), type);

        public bool SetParameters(object par)
        {
            switch (Type)
            {
                case BASSFXType.BASS_FX_BFX_VOLUME when par is BASS_BFX_VOLUME:
                case BASSFXType.BASS_FX_BFX_COMPRESSOR2 when par is BASS_BFX_COMPRESSOR2:
                case BASSFXType.BASS_FX_BFX_DAMP when par is BASS_BFX_DAMP:
                    break;
                case BASSFXType.BASS_FX_BFX_VOLUME_ENV when par is BASS_BFX_VOLUME_ENV env:
                    var nodes = (BASS_BFX_ENV_NODE[])env.pNodes?.Clone() ?? new BASS_BFX_ENV_NODE[0];
                    Array.Resize(ref nodes, Math.Min(nodes.Length, env.lNodeCount));
                    par = nodes;
                    break;
                case BASSFXType.BASS_FX_VOLUME when par is BASS_FX_VOLUME_PARAM v:
                    _rampFrom = v.fCurrent < 0 ? _level : v.fCurrent;
                    _rampTime = v.fTime;
                    _rampDone = 0;
                    break;
                default:
                    return Engine.Fail(BASSError.BASS_ERROR_ILLPARAM, false);
            }
            _par = par;
            return Engine.Ok();
        }

        public override void Process(Channel ch, float[] buf, int frames, long startFrame)
        {
            var chans = ch.Chans;
            switch (_par)
            {
                case BASS_BFX_VOLUME v:
                    for (var i = 0; i < frames * chans; i++) buf[i] *= v.fVolume;
                    break;
                case BASS_BFX_ENV_NODE[] nodes when nodes.Length > 0:
                    for (var f = 0; f < frames; f++)
                    {
                        var g = Envelope(nodes, (double)(startFrame + f) / ch.Freq);
                        for (var c = 0; c < chans; c++) buf[f * chans + c] *= g;
                    }
                    break;
                case BASS_BFX_COMPRESSOR2 p:
                    Compress(p, buf, frames, chans, ch.Freq);
                    break;
                case BASS_BFX_DAMP d:
                    Damp(d, buf, frames, chans, ch.Freq);
                    break;
                case BASS_FX_VOLUME_PARAM r:
                    for (var f = 0; f < frames; f++)
                    {
                        _rampDone += 1.0 / ch.Freq;
                        var x = _rampTime <= 0 ? 1.0 : Math.Min(1.0, _rampDone / _rampTime);
                        _level = r.lCurve == 0 || _rampFrom <= 0 || r.fTarget <= 0
                            ? (float)(_rampFrom + (r.fTarget - _rampFrom) * (r.lCurve == 0 ? x : x * x))
                            : (float)(_rampFrom * Math.Pow(r.fTarget / _rampFrom, x));
                        for (var c = 0; c < chans; c++) buf[f * chans + c] *= _level;
                    }
                    break;
            }
        }

        private static float Envelope(BASS_BFX_ENV_NODE[] nodes, double t)
        {
            if (t <= nodes[0].pos) return nodes[0].val;
            for (var i = 1; i < nodes.Length; i++)
            {
                if (t > nodes[i].pos) continue;
                var span = nodes[i].pos - nodes[i - 1].pos;
                return span <= 0 ? nodes[i].val : (float)(nodes[i - 1].val + (nodes[i].val - nodes[i - 1].val) * (t - nodes[i - 1].pos) / span);
            }
            return nodes[nodes.Length - 1].val;
        }

        private void Compress(BASS_BFX_COMPRESSOR2 p, float[] buf, int frames, int chans, int freq)
        {
            var att = (float)Math.Exp(-1000.0 / (Math.Max(0.01, p.fAttack) * freq));
            var rel = (float)Math.Exp(-1000.0 / (Math.Max(0.01, p.fRelease) * freq));
            var ratio = Math.Max(1f, p.fRatio);
            for (var f = 0; f < frames; f++)
            {
                var peak = 0f;
                for (var c = 0; c < chans; c++) peak = Math.Max(peak, Math.Abs(buf[f * chans + c]));
                var k = peak > _env ? att : rel;
                _env = k * _env + (1 - k) * peak;
                var over = _env > 1e-6f ? 20 * Math.Log10(_env) - p.fThreshold : -1;
                var db = (over > 0 ? over * (1 / ratio - 1) : 0) + p.fGain;
                var g = (float)Math.Pow(10, db / 20);
                for (var c = 0; c < chans; c++) buf[f * chans + c] *= g;
            }
        }

        private void Damp(BASS_BFX_DAMP d, float[] buf, int frames, int chans, int freq)
        {
            var max = (float)Math.Pow(10, d.fGain / 20);
            var block = Math.Max(1, freq / 100);
            for (var start = 0; start < frames; start += block)
            {
                var end = Math.Min(frames, start + block);
                var peak = 0f;
                for (var i = start * chans; i < end * chans; i++) peak = Math.Max(peak, Math.Abs(buf[i]));
                var target = _level;
                var seconds = (double)(end - start) / freq;
                if (peak * _level > d.fTarget && peak > 0)
                {
                    target = d.fTarget / peak;
                    _sinceCut = 0;
                }
                else
                {
                    _sinceCut += seconds;
                    if (peak > d.fQuiet && _sinceCut >= d.fDelay)
                        target = Math.Min(Math.Min(max, peak > 0 ? d.fTarget / peak : max), (float)(_level * (1 + d.fRate * seconds)));
                }
                // The gain moves linearly across the block from the last value to the new one.
                for (var f = start; f < end; f++)
                {
                    var g = _level + (target - _level) * (f - start + 1) / (end - start);
                    for (var c = 0; c < chans; c++) buf[f * chans + c] *= g;
                }
                _level = target;
            }
        }
    }
}
