// Stand-in for the BASS audio library (namespace Un4seen.Bass): its Utils helpers, computed from
// the decoded samples and the values passed in.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Un4seen.Bass
{
    public static class Utils
    {
        public static double DBToLevel(double dB, double maxLevel) => maxLevel * Math.Pow(10.0, dB / 20.0);

        public static double LevelToDB(double level, double maxLevel) => 20.0 * Math.Log10(level / maxLevel);

        /// <summary>
        /// Formats seconds by a pattern of HH, MM, SS and F... fields, e.g. "MMSSFFF" gives
        /// "02:05.500" and "HHMMSS" gives "14:03:07". The first field carries the whole amount.
        /// </summary>
        public static string FixTimespan(double seconds, string format)
        {
            var t = TimeSpan.FromSeconds(Math.Max(0.0, seconds));
            format = (format ?? "HHMMSS").ToUpperInvariant();
            var sb = new StringBuilder();
            var fractions = 0;
            foreach (var c in format) if (c == 'F') fractions++;
            var first = true;
            foreach (var field in new[] { "HH", "MM", "SS" })
            {
                if (!format.Contains(field)) continue;
                long value = field == "HH" ? (long)t.TotalHours : field == "MM" ? (first ? (long)t.TotalMinutes : t.Minutes) : first ? (long)t.TotalSeconds : t.Seconds;
                if (!first) sb.Append(':');
                sb.Append(value.ToString("00"));
                first = false;
            }
            if (fractions > 0)
            {
                var frac = (long)Math.Round((t.TotalSeconds - Math.Floor(t.TotalSeconds)) * Math.Pow(10, fractions));
                if (frac >= (long)Math.Pow(10, fractions)) frac--;
                sb.Append('.').Append(frac.ToString(new string('0', fractions)));
            }
            return sb.ToString();
        }

        /// <summary>The open-file dialog filter for the formats this library decodes (plug-ins add none here).</summary>
        public static string BASSAddOnGetSupportedFileFilter(Dictionary<int, string> plugins, string allFormatName)
        {
            const string wav = "*.wav", mpeg = "*.mp3;*.mp2;*.mp1";
            var filter = $"WAVE Audio ({wav})|{wav}|MPEG Audio ({mpeg})|{mpeg}";
            return string.IsNullOrEmpty(allFormatName) ? filter : $"{allFormatName}|{wav};{mpeg}|{filter}";
        }

        /// <summary>
        /// Finds the cue-in (first sample reaching dBIn) and cue-out (end of the last sample reaching
        /// dBOut) of a file, in seconds. blockSize is the seconds decoded per read. findZeroCrossing:
        /// 0 = exact samples, 1 = cue-in moves back to the zero crossing before it, 2 = also cue-out
        /// moves on to the zero crossing after it.
        /// </summary>
        public static bool DetectCuePoints(string filename, float blockSize, ref double cueInPos, ref double cueOutPos, double dBIn, double dBOut, int findZeroCrossing)
        {
            using (var dec = OpenFile(filename))
            {
                if (dec == null) return false;
                Scan(dec, blockSize, dBIn, dBOut, findZeroCrossing, out cueInPos, out cueOutPos);
                return Engine.Ok();
            }
        }

        /// <summary>As above, over a stream's whole data; the stream's position is left where it was.</summary>
        public static bool DetectCuePoints(int stream, float blockSize, ref double cueInPos, ref double cueOutPos, double dBIn, double dBOut, int findZeroCrossing)
        {
            double cueIn = cueInPos, cueOut = cueOutPos;
            var ok = Engine.Call(() =>
            {
                var ch = Engine.Get(stream);
                if (ch == null) return Engine.Fail(BASSError.BASS_ERROR_HANDLE, false);
                if (ch.Decoder == null) return Engine.Fail(BASSError.BASS_ERROR_NOTAVAIL, false);
                ch.Decoder.Seek(0);
                Scan(ch.Decoder, blockSize, dBIn, dBOut, findZeroCrossing, out cueIn, out cueOut);
                ch.Decoder.Seek(ch.Pos);
                return Engine.Ok();
            });
            cueInPos = cueIn;
            cueOutPos = cueOut;
            return ok;
        }

        /// <summary>
        /// The gain that brings the peak of a file's range (startpos to endpos seconds; endpos at or
        /// before startpos means to the end) to full scale; peak receives that peak level. -1 if the
        /// file can't be decoded; 1 for silence.
        /// </summary>
        public static float GetNormalizationGain(string filename, float blockSize, double startpos, double endpos, ref float peak)
        {
            using (var dec = OpenFile(filename))
            {
                if (dec == null) return -1f;
                var first = (long)(Math.Max(0.0, startpos) * dec.Freq);
                var last = endpos > startpos ? (long)(endpos * dec.Freq) : long.MaxValue;
                dec.Seek(Math.Min(first, dec.LengthFrames));
                var max = 0f;
                var frames = BlockFrames(dec, blockSize);
                var buf = new float[frames * dec.Chans];
                for (var at = first; at < last;)
                {
                    var n = dec.Read(buf, (int)Math.Min(frames, last - at));
                    if (n <= 0) break;
                    for (var i = 0; i < n * dec.Chans; i++) max = Math.Max(max, Math.Abs(buf[i]));
                    at += n;
                }
                peak = max;
                Engine.Ok();
                return max > 0f ? 1f / max : 1f;
            }
        }

        private static Decoder OpenFile(string filename)
        {
            FileStream fs;
            try
            {
                fs = File.OpenRead(filename);
            }
            catch (Exception)
            {
                return Engine.Fail<Decoder>(BASSError.BASS_ERROR_FILEOPEN, null);
            }
            var dec = Decoder.Open(fs);
            if (dec != null) return dec;
            fs.Dispose();
            return Engine.Fail<Decoder>(BASSError.BASS_ERROR_FILEFORM, null);
        }

        private static int BlockFrames(Decoder dec, float blockSize) => (int)Math.Max(256, Math.Min(1 << 20, blockSize * dec.Freq));

        private static void Scan(Decoder dec, float blockSize, double dBIn, double dBOut, int findZeroCrossing, out double cueIn, out double cueOut)
        {
            var levelIn = DBToLevel(dBIn, 1.0);
            var levelOut = DBToLevel(dBOut, 1.0);
            var frames = BlockFrames(dec, blockSize);
            var chans = dec.Chans;
            var buf = new float[frames * chans];
            long at = 0, firstIn = -1, inCrossing = 0, lastOut = -1, lastCrossing = 0, outCrossing = -1;
            var prev = 0f;
            int n;
            while ((n = dec.Read(buf, frames)) > 0)
            {
                for (var f = 0; f < n; f++, at++)
                {
                    float sum = 0f, peak = 0f;
                    for (var c = 0; c < chans; c++)
                    {
                        var x = buf[f * chans + c];
                        sum += x;
                        peak = Math.Max(peak, Math.Abs(x));
                    }
                    if (sum == 0f || (prev < 0f && sum > 0f) || (prev > 0f && sum < 0f))
                    {
                        lastCrossing = at;
                        if (lastOut >= 0 && outCrossing < 0) outCrossing = at;
                    }
                    prev = sum;
                    if (firstIn < 0 && peak >= levelIn)
                    {
                        firstIn = at;
                        inCrossing = lastCrossing;
                    }
                    if (peak >= levelOut)
                    {
                        lastOut = at;
                        outCrossing = -1;
                    }
                }
            }
            var inFrame = firstIn < 0 ? 0 : findZeroCrossing > 0 ? inCrossing : firstIn;
            var outFrame = lastOut < 0 ? at : findZeroCrossing > 1 && outCrossing >= 0 ? outCrossing : lastOut + 1;
            cueIn = (double)inFrame / dec.Freq;
            cueOut = (double)outFrame / dec.Freq;
        }
    }
}
