// Stand-in for the BASS audio library's .NET helpers (namespace Un4seen.Bass.Misc): WaveForm,
// which renders a decoding stream's peak levels frame by frame, draws them with markers into a
// bitmap, finds cue points from them, and saves/loads them in this stand-in's own file format.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.IO;
using System.Threading;

namespace Un4seen.Bass.Misc
{
    public delegate void WAVEFORMPROC(int framesDone, int framesTotal, TimeSpan elapsedTime, bool finished);

    public class WaveForm
    {
        [Flags]
        public enum MARKERDRAWTYPE
        {
            None = 0,
            Line = 1,
            Name = 2,
            NameBoxOutlined = 4,
            NameBoxFilled = 8,
            NamePositionAlternate = 16
        }

        public enum VOLUMEDRAWTYPE
        {
            None = 0,
            Solid = 1,
            Dotted = 2
        }

        /// <summary>Stereo: left above right. Mono: both peaks around the middle. HalfMono: bars up from the bottom. HalfMonoFlipped: bars down from the top.</summary>
        public enum WAVEFORMDRAWTYPE
        {
            Stereo = 0,
            Mono = 1,
            HalfMono = 2,
            HalfMonoFlipped = 3
        }

        private const string Magic = "BWF1";
        private readonly List<KeyValuePair<string, KeyValuePair<double, Color?>>> _markers = new List<KeyValuePair<string, KeyValuePair<double, Color?>>>();
        private float[] _peakL = new float[0], _peakR = new float[0];
        private int _frames, _freq, _frameBytes;

        public double FrameResolution { get; set; } = 0.02;
        public int CallbackFrequency { get; set; } = 250;
        public Color ColorBackground { get; set; } = Color.Black;
        public Color ColorLeft { get; set; } = Color.Green;
        public Color ColorLeft2 { get; set; } = Color.Lime;
        public Color ColorRight { get; set; } = Color.Green;
        public Color ColorRight2 { get; set; } = Color.Lime;
        public Color ColorMarker { get; set; } = Color.Red;
        public float GainFactor { get; set; } = 1f;

        /// <summary>Fraction of the height a marker line covers (0 or 1 and above: all of it).</summary>
        public float MarkerLength { get; set; }

        public bool DrawGradient { get; set; }
        public Font MarkerFont { get; set; }
        public WAVEFORMPROC NotifyHandler { get; set; }
        public MARKERDRAWTYPE DrawMarker { get; set; } = MARKERDRAWTYPE.Line;
        public WAVEFORMDRAWTYPE DrawWaveForm { get; set; } = WAVEFORMDRAWTYPE.Stereo;

        /// <summary>How a volume curve is drawn; no volume points are kept here, so nothing is drawn for it.</summary>
        public VOLUMEDRAWTYPE DrawVolume { get; set; }

        public int FramesRendered => _frames;

        /// <summary>Reads the stream's decoded data from the start into peak frames; the stream's position is kept.</summary>
        public bool RenderStart(int handle, bool background, bool clearCache)
        {
            long total = 0;
            var ok = Engine.Call(() =>
            {
                var ch = Engine.Get(handle);
                if (ch?.Decoder == null) return Engine.Fail(BASSError.BASS_ERROR_HANDLE, false);
                _freq = ch.Freq;
                _frameBytes = ch.FrameBytes;
                total = ch.LengthFrames;
                return Engine.Ok();
            });
            if (!ok) return false;
            var perFrame = Math.Max(1, (int)Math.Round(FrameResolution * _freq));
            var count = (int)((total + perFrame - 1) / perFrame);
            if (clearCache || _peakL.Length < count)
            {
                _peakL = new float[count];
                _peakR = new float[count];
            }
            _frames = 0;
            if (background) new Thread(() => Render(handle, perFrame, count)) { IsBackground = true, Name = "WaveForm render" }.Start();
            else Render(handle, perFrame, count);
            return true;
        }

        private void Render(int handle, int perFrame, int count)
        {
            var watch = Stopwatch.StartNew();
            var done = 0;
            var sinceCallback = 0;
            long keep = 0;
            var buf = new float[0];
            while (done < count)
            {
                var more = Engine.Call(() =>
                {
                    var ch = Engine.Get(handle);
                    if (ch == null) return false;
                    if (done == 0) keep = ch.Pos;
                    var chans = ch.Chans;
                    if (buf.Length < perFrame * chans) buf = new float[perFrame * chans];
                    // Up to 200 frames per turn, so playback is not held up by a long render.
                    ch.Decoder.Seek((long)done * perFrame);
                    for (var turn = 0; turn < 200 && done < count; turn++)
                    {
                        var n = ch.Decoder.Read(buf, perFrame);
                        if (n <= 0) return false;
                        float l = 0f, r = 0f;
                        for (var f = 0; f < n; f++)
                        {
                            l = Math.Max(l, Math.Abs(buf[f * chans]));
                            r = Math.Max(r, Math.Abs(buf[f * chans + (chans > 1 ? 1 : 0)]));
                        }
                        _peakL[done] = l;
                        _peakR[done] = r;
                        done++;
                    }
                    return true;
                });
                _frames = done;
                if (!more) break;
                sinceCallback += 200;
                if (done < count && sinceCallback >= CallbackFrequency)
                {
                    sinceCallback = 0;
                    NotifyHandler?.Invoke(done, count, watch.Elapsed, false);
                }
            }
            Engine.Call(() => Engine.Get(handle)?.Decoder.Seek(keep));
            NotifyHandler?.Invoke(_frames, count, watch.Elapsed, true);
        }

        public void ClearAllMarker() => _markers.Clear();

        /// <summary>Adds (or moves) a marker at position seconds; a name may end in {color=Yellow} or {color=0xRRGGBB}.</summary>
        public bool AddMarker(string name, double position)
        {
            if (string.IsNullOrEmpty(name) || position < 0) return false;
            Color? color = null;
            var brace = name.IndexOf("{color=", StringComparison.OrdinalIgnoreCase);
            if (brace >= 0)
            {
                var spec = name.Substring(brace + 7).TrimEnd('}').Trim();
                name = name.Substring(0, brace);
                color = spec.StartsWith("0x", StringComparison.OrdinalIgnoreCase) && int.TryParse(spec.Substring(2), NumberStyles.HexNumber, null, out var rgb)
                    ? Color.FromArgb(unchecked((int)0xFF000000) | rgb)
                    : Color.FromName(spec);
            }
            RemoveMarker(name);
            _markers.Add(new KeyValuePair<string, KeyValuePair<double, Color?>>(name, new KeyValuePair<double, Color?>(position, color)));
            return true;
        }

        public bool RemoveMarker(string name) => _markers.RemoveAll(m => m.Key == name) > 0;

        public long GetBytePositionFromX(int x, int graphicsWidth, int frameStart, int frameEnd)
        {
            if (_frames == 0 || graphicsWidth <= 0) return -1;
            Range(ref frameStart, ref frameEnd);
            var frame = frameStart + (double)Math.Max(0, Math.Min(x, graphicsWidth)) * (frameEnd - frameStart + 1) / graphicsWidth;
            return (long)(frame * FrameResolution * _freq) * _frameBytes;
        }

        /// <summary>Cue-in: start of the first frame reaching dBIn; cue-out: end of the last frame reaching dBOut (seconds). Frame peaks hold no zero crossings.</summary>
        public bool GetCuePoints(ref double cueIn, ref double cueOut, double dBIn, double dBOut, bool findZeroCrossings)
        {
            if (_frames == 0) return false;
            var levelIn = Utils.DBToLevel(dBIn, 1.0);
            var levelOut = Utils.DBToLevel(dBOut, 1.0);
            int first = -1, last = -1;
            for (var i = 0; i < _frames; i++)
            {
                var peak = Math.Max(_peakL[i], _peakR[i]);
                if (first < 0 && peak >= levelIn) first = i;
                if (peak >= levelOut) last = i;
            }
            cueIn = Math.Max(0, first) * FrameResolution;
            cueOut = (last < 0 ? _frames : last + 1) * FrameResolution;
            return true;
        }

        public Bitmap CreateBitmap(int width, int height, int frameStart, int frameEnd, bool highQuality)
        {
            if (width <= 0 || height <= 0) return null;
            var bmp = new Bitmap(width, height);
            using (var g = Graphics.FromImage(bmp))
            {
                g.SmoothingMode = highQuality ? SmoothingMode.AntiAlias : SmoothingMode.None;
                g.Clear(ColorBackground);
                if (_frames == 0) return bmp;
                Range(ref frameStart, ref frameEnd);
                var span = frameEnd - frameStart + 1;
                var rect = new Rectangle(0, 0, width, height);
                using (var left = Brush(ColorLeft, ColorLeft2, rect))
                using (var right = Brush(ColorRight, ColorRight2, rect))
                {
                    for (var x = 0; x < width; x++)
                    {
                        var a = frameStart + (int)((long)x * span / width);
                        var b = Math.Max(a + 1, frameStart + (int)((long)(x + 1) * span / width));
                        float l = 0f, r = 0f;
                        for (var i = a; i < b && i < _frames; i++)
                        {
                            l = Math.Max(l, _peakL[i]);
                            r = Math.Max(r, _peakR[i]);
                        }
                        l = Math.Min(1f, l * GainFactor);
                        r = Math.Min(1f, r * GainFactor);
                        var m = Math.Max(l, r);
                        switch (DrawWaveForm)
                        {
                            case WAVEFORMDRAWTYPE.Stereo:
                                g.FillRectangle(left, x, height / 4f * (1 - l), 1, height / 2f * l + 1);
                                g.FillRectangle(right, x, height * 3 / 4f - height / 4f * r, 1, height / 2f * r + 1);
                                break;
                            case WAVEFORMDRAWTYPE.Mono:
                                g.FillRectangle(left, x, height / 2f * (1 - m), 1, height * m + 1);
                                break;
                            case WAVEFORMDRAWTYPE.HalfMono:
                                g.FillRectangle(left, x, height * (1 - m), 1, height * m + 1);
                                break;
                            default:
                                g.FillRectangle(left, x, 0, 1, height * m + 1);
                                break;
                        }
                    }
                }
                DrawMarkers(g, width, height, frameStart, span);
            }
            return bmp;
        }

        private void DrawMarkers(Graphics g, int width, int height, int frameStart, int span)
        {
            var font = MarkerFont ?? SystemFonts.DefaultFont;
            var lineLength = MarkerLength > 0f && MarkerLength < 1f ? height * MarkerLength : height;
            var index = 0;
            foreach (var marker in _markers)
            {
                var x = (float)((marker.Value.Key / FrameResolution - frameStart) * width / span);
                if (x < 0 || x > width) continue;
                var color = marker.Value.Value ?? ColorMarker;
                var bottom = (DrawMarker & MARKERDRAWTYPE.NamePositionAlternate) != 0 && index++ % 2 == 1;
                using (var pen = new Pen(color))
                using (var brush = new SolidBrush(color))
                {
                    if ((DrawMarker & MARKERDRAWTYPE.Line) != 0)
                        g.DrawLine(pen, x, bottom ? height - lineLength : 0, x, bottom ? height : lineLength);
                    if ((DrawMarker & MARKERDRAWTYPE.Name) == 0) continue;
                    var size = g.MeasureString(marker.Key, font);
                    var box = new RectangleF(Math.Min(x + 2, width - size.Width), bottom ? height - size.Height - 1 : 1, size.Width, size.Height);
                    if ((DrawMarker & MARKERDRAWTYPE.NameBoxFilled) != 0)
                    {
                        g.FillRectangle(brush, box);
                        g.DrawString(marker.Key, font, Brushes.Black, box.Location);
                        continue;
                    }
                    if ((DrawMarker & MARKERDRAWTYPE.NameBoxOutlined) != 0) g.DrawRectangle(pen, box.X, box.Y, box.Width, box.Height);
                    g.DrawString(marker.Key, font, brush, box.Location);
                }
            }
        }

        private Brush Brush(Color c1, Color c2, Rectangle rect) =>
            DrawGradient ? (Brush)new LinearGradientBrush(rect, c1, c2, LinearGradientMode.Vertical) : new SolidBrush(c1);

        private void Range(ref int frameStart, ref int frameEnd)
        {
            if (frameStart < 0 || frameStart >= _frames) frameStart = 0;
            if (frameEnd < frameStart || frameEnd >= _frames) frameEnd = _frames - 1;
        }

        public bool WaveFormSaveToFile(string fileName)
        {
            try
            {
                using (var w = new BinaryWriter(File.Create(fileName)))
                {
                    w.Write(Magic);
                    w.Write(FrameResolution);
                    w.Write(_freq);
                    w.Write(_frameBytes);
                    w.Write(_frames);
                    for (var i = 0; i < _frames; i++)
                    {
                        w.Write(_peakL[i]);
                        w.Write(_peakR[i]);
                    }
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public bool WaveFormLoadFromFile(string fileName)
        {
            try
            {
                using (var r = new BinaryReader(File.OpenRead(fileName)))
                {
                    if (r.ReadString() != Magic) return false;
                    var resolution = r.ReadDouble();
                    int freq = r.ReadInt32(), frameBytes = r.ReadInt32(), frames = r.ReadInt32();
                    var peakL = new float[frames];
                    var peakR = new float[frames];
                    for (var i = 0; i < frames; i++)
                    {
                        peakL[i] = r.ReadSingle();
                        peakR[i] = r.ReadSingle();
                    }
                    FrameResolution = resolution;
                    _freq = freq;
                    _frameBytes = frameBytes;
                    _frames = frames;
                    _peakL = peakL;
                    _peakR = peakR;
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
