/*
 * Tracks frame-by-frame progress of app bar and tile animations. A caller creates an info object,
 * calls Advance once per tick and stops when it returns false. Frame is clamped so it never passes
 * FrameCount. Tile animations also carry start and end bitmaps, which Dispose releases, and static
 * helpers give frame counts and per-frame scale factors.
 */
using System;
using System.Linq;
using System.Drawing;
using Infragistics.Win.UltraWinLiveTileView;

namespace Infragistics.Win.UltraWinLiveTileView.Internal
{
    internal class AppBarAnimationInfo
    {
        internal AppBarAnimationInfo(AppBarAnimation animation)
        {
            this.Animation = animation;
            this.Frame = 0;
        }

        #region Properties

        public AppBarAnimation Animation { get; set; }
        public int Frame { get; set; }
        public int FrameCount { get { return 4; } }
        public double Progress { get { return ((double)this.Frame / (double)this.FrameCount); } }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Frame starts at 0 with four frames, so the first four calls return true as Frame reaches
        /// 1 to 4 and Progress reaches 1.0. The fifth call makes Frame 5, clamps it back to 4 and
        /// returns false.
        /// </summary>
        public bool Advance()
        {
            this.Frame += 1;
            bool done = this.Frame > this.FrameCount;
            this.Frame = Math.Min(this.Frame, this.FrameCount);
            return !done;
        }

        #endregion Methods
    }

    internal class AnimationInfo
    {
        internal AnimationInfo(TileAnimation animation)
        {
            this.Animation = animation;
            // Tile frames count from 1, which lines up with the cases in ScaleFromFrameNumber.
            this.Frame = 1;
            this.Tilt = null;
        }

        #region Properties

        public Tilt? Tilt { get; set; }
        public TileAnimation Animation { get; private set; }
        public Bitmap Start { get; set; }
        public Bitmap End { get; set; }
        public bool FreezeLastFrame { get { return this.Animation == TileAnimation.MouseDown; } }
        public TileFrameAnimation FrameAnimation { get; set; }

        public int Frame { get; set; }
        /// <summary>
        /// FrameCount is recomputed on every read, so changing FrameAnimation mid-run changes where
        /// Advance clamps and stops.
        /// </summary>
        public int FrameCount { get { return AnimationInfo.FrameCountFromAnimation(this.Animation, this.FrameAnimation); } }

        #endregion Properties

        #region Methods

        public bool Advance()
        {
            this.Frame += 1;
            bool done = this.Frame > this.FrameCount;
            this.Frame = Math.Min(this.Frame, this.FrameCount);
            // For MouseDown this keeps returning true after the last frame, while Frame stays held
            // at 3.
            return !done || this.FreezeLastFrame;
        }

        public void Dispose()
        {
            if (this.Start != null)
            {
                this.Start.Dispose();
                this.Start = null;
            }

            if (this.End != null)
            {
                this.End.Dispose();
                this.End = null;
            }
        }

        public static double ScaleFromFrameNumber(TileAnimation animation, int frame)
        {
            double scale = 1.0;
            if (animation == TileAnimation.FrameTransition || animation == TileAnimation.None)
                return scale;

            bool isMouseUp = animation == TileAnimation.MouseUp;
            // MouseDown shrinks 0.98, 0.96, 0.94 over frames 1 to 3, and MouseUp runs the reverse.
            // Any other frame number, such as 0 or 4, leaves the scale at 1.0.
            switch (frame)
            {
                case 1:
                    scale = isMouseUp ? 0.94f : 0.98f;
                    break;
                case 2:
                    scale = isMouseUp ? 0.96f : 0.96f;
                    break;
                case 3:
                    scale = isMouseUp ? 0.98f : 0.94f;
                    break;
            }

            return scale;
        }

        public static int FrameCountFromAnimation(TileAnimation animation, TileFrameAnimation frameAnimation)
        {
            switch (animation)
            {
                case TileAnimation.MouseDown:
                case TileAnimation.MouseUp:
                    return 3;
                case TileAnimation.FrameTransition:
                    // Fade runs 24 frames and any other frame animation runs 16.
                    return frameAnimation == TileFrameAnimation.Fade ? 24 : 16;
                case TileAnimation.None:
                    return 0;
                default:
                    // An unrecognized value gets zero frames, so for it the first Advance returns
                    // false.
                    TileViewUtilities.DebugFail_UnrecognizedConstant(typeof(TileAnimation), animation.ToString());
                    return 0;
            }
        }

        #endregion Methods
    }
}
