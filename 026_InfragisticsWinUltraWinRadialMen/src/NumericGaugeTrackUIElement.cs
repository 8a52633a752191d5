/*
 * Paints the track of a numeric gauge wedge as a gradient arc, then draws spokes over it. One
 * spoke follows the mouse while the enclosing tool element is hot-tracked, and one marks the
 * tool's current value when that value maps to an angle. The background and image-background
 * passes are left empty, so all painting happens in DrawForeground. During the hot-tracked pass,
 * painting also writes the value under the mouse into the tool's HotTrackValue, so drawing changes
 * tool state. Enabled is read from the tool, and clicks on this part do not trigger a tool click.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using Infragistics.Win.UltraWinRadialMenu.Internal;
using Infragistics.Win.UltraWinRadialMenu.Shared;

namespace Infragistics.Win.UltraWinRadialMenu
{
    /// <summary>
    /// A <see cref="WedgePartUIElementBase"/> for numeric gauge's track.
    /// </summary>
    public class NumericGaugeTrackUIElement : WedgePartUIElementBase
    {
        #region Constructor

        /// <summary>
        /// Initializes a new <see cref="NumericGaugeTrackUIElement"/>.
        /// </summary>
        public NumericGaugeTrackUIElement(int wedgeIndex, int wedgeSpan, NumericGaugeAreaUIElement parent)
            : base(wedgeIndex, wedgeSpan, parent)
        {
        }

        #endregion // Constructor

        #region DrawBackColor

        /// <summary>
        /// Overridden. Draws backcolor.
        /// </summary>
        /// <param name="drawParams">Drawing parameters.</param>
        protected override void DrawBackColor(ref UIElementDrawParams drawParams)
        {
            // The track is drawn in DrawForeground.
        }

        #endregion // DrawBackColor

        #region DrawImageBackground

        /// <summary>
        /// Overridden. Draws image background for this element.
        /// </summary>
        /// <param name="drawParams">Drawing parameters.</param>
        protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
        {
            // The track is drawn in DrawForeground.
        }

        #endregion // DrawImageBackground

        #region DrawForeground

        /// <summary>
        /// Overridden. Draws foreground.
        /// </summary>
        /// <param name="drawParams">Drawing parameters.</param>
        protected override void DrawForeground(ref UIElementDrawParams drawParams)
        {
            RadialMenuNumericGaugeTool numericGaugeTool = this.NumericGaugeTool;
            GraphicsPathMenuMetrics menuMetrics = this.MenuMetrics;
            MenuMetrics<GraphicsPathBuilder>.WedgeMetrics wedgeMetrics = this.WedgeMetrics;
            MenuMetrics<GraphicsPathBuilder>.WedgeMetrics.NumericGaugeMetricsInfo numericGaugeMetrics = wedgeMetrics.NumericGaugeMetrics;

            Graphics graphics = drawParams.Graphics;
            // Saving the state lets the finally block undo the smoothing-mode change, so the
            // shared Graphics reaches later elements unchanged.
            GraphicsState gs = graphics.Save();

            // The arc uses the track rect and the spokes use the spoke rect; both come from the
            // menu-wide metrics rather than from this element's own bounds.
            RectangleF trackRect = menuMetrics.NumericGaugeToolTrackRect;
            RectangleF spokeBgRect = menuMetrics.NumericGaugeToolSpokeRect;

            try
            {
                graphics.SmoothingMode = SmoothingMode.AntiAlias;

                //------------------------------------------------------ Draw track -------------------------------------------------------
                //
                Color color1 = numericGaugeTool.TrackColor1Resolved;
                Color color2 = numericGaugeTool.TrackColor2Resolved;
                float startAngleInDegrees = wedgeMetrics.StartingAngleInDegrees;
                float sweepInDegrees = wedgeMetrics.SweepInDegrees;
                float penWidth = 2.0f;

                // The arc starts and sweeps by this wedge's angles in degrees, so its span matches
                // the wedge.
                RadialMenuUtilities.DrawGradientArc(graphics, ref trackRect, startAngleInDegrees, sweepInDegrees, ref color1, ref color2, penWidth, 10);
                //
                //------------------------------------------------------ Draw track -------------------------------------------------------

                //------------------------------------------------------ Draw spokes -------------------------------------------------------
                RadialMenuToolUIElement toolElement = this.GetAncestor(typeof(RadialMenuToolUIElement)) as RadialMenuToolUIElement;

                // With no ancestor tool element, hot-track handling is skipped and HotTrackValue
                // keeps whatever it held before.
                if (null != toolElement)
                {
                    bool shouldDrawAsHotTracked = this.ShouldDrawAsHotTracked();

                    if (shouldDrawAsHotTracked)
                    {
                        // Starting at null means that a mouse angle mapping to no value clears
                        // HotTrackValue instead of leaving a stale value.
                        int? hotTrackValue = null;

                        Color color = numericGaugeTool.HotTrackColorResolved;

                        Point mousePoint = this.ControlElement.CurrentMousePosition;
                        // The mouse angle is measured against the spoke rect, the same rect
                        // DrawSpoke uses, so the hover spoke points toward the cursor.
                        float angle = (float)MenuMetrics<GraphicsPathBuilder>.GetAngleInRadiansFromPoint(spokeBgRect, mousePoint);

                        // A null result means the angle lies outside the gauge's value range, so
                        // no hover spoke is drawn.
                        int? numericGaugeValue = numericGaugeMetrics.GetValueFromAngle(angle);

                        if (numericGaugeValue != null)
                        {
                            DrawSpoke(graphics, spokeBgRect, angle, color);
                            hotTrackValue = numericGaugeValue.Value;
                        }

                        // This assignment during painting is how the hovered value reaches the
                        // tool.
                        numericGaugeTool.HotTrackValue = hotTrackValue;
                    }
                }
                
                // The value spoke is drawn after the hover spoke, so it paints on top where the
                // two overlap.
                float? angleForValue = numericGaugeMetrics.GetAngleInRadiansFromValue( numericGaugeTool.Value );

                if (null != angleForValue)
                {
                    Color color = numericGaugeTool.ValueColorResolved;
                    DrawSpoke(graphics, spokeBgRect, angleForValue.Value, color);
                }
                //------------------------------------------------------ Draw spokes -------------------------------------------------------
            }
            finally
            {
                graphics.Restore(gs);
            }
        }

        #endregion // DrawForeground

        #region Dispose

        /// <summary>
        /// Overridden. Disposes the element.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
        }

        #endregion // Dispose

        #region Enabled

        /// <summary>
        /// Overridden. Gets the enabled property by querying the <see cref="RadialMenuTool.EnabledResolved"/>.
        /// </summary>
        public override bool Enabled
        {
            get
            {
                return this.Tool.EnabledResolved;
            }
            set
            {
                // Enabled always mirrors the tool's resolved state, so setting it throws.
                throw new NotSupportedException();
            }
        }
        #endregion //Enabled

        #region TriggersToolClick

        /// <summary>
        /// Returning false keeps a click on the track from raising the tool's click.
        /// </summary>
        internal override bool TriggersToolClick()
        {
            return false;
        }

        #endregion // TriggersToolClick

        #region WedgePart

        internal override WedgeParts WedgePart { get { return WedgeParts.NumericGaugeTrackIncludingTickMarks; } }

        #endregion // WedgePart

        #region NumericGaugeTool

        /// <summary>
        /// This is null when the tool is not a numeric gauge tool, but DrawForeground uses it
        /// without a check, so this element needs a numeric gauge tool.
        /// </summary>
        private RadialMenuNumericGaugeTool NumericGaugeTool { get { return this.Tool as RadialMenuNumericGaugeTool; } }

        #endregion // NumericGaugeTool

        #region DrawSpoke
        
        private static void DrawSpoke(Graphics g, RectangleF rect, float angleInRadians, Color color)
        {
            // DrawSpoke saves and restores state on its own, so it is independent of the caller's
            // graphics settings.
            GraphicsState gs = g.Save();

            try
            {
                // The spoke runs from the rect's center to the ellipse point at the angle; for a
                // rect at (0,0) sized 100x100, it starts at (50,50) and is 50 long.
                PointF center = new PointF(rect.Left + rect.Width / 2.0f, rect.Top + rect.Height / 2.0f);
                PointF p2 = WedgeMetricsUtilities.GetPointOnEllipse(rect, angleInRadians);

                g.SmoothingMode = SmoothingMode.AntiAlias;

                using (Pen pen = new Pen(color, 1.0f))
                {
                    g.DrawLine(pen, center, p2);
                }
            }
            finally
            {
                g.Restore(gs);
            }
        }

        #endregion // DrawSpoke

        #region ShouldDrawAsHotTracked

        private bool ShouldDrawAsHotTracked()
        {
            // A disabled tool never hot-tracks, so there is no hover spoke and HotTrackValue is
            // not updated.
            if (false == this.Enabled)
                return false;

            // The hot-track state is taken from the enclosing tool element rather than from this
            // track part.
            ButtonUIElementBase buttonElement = this.GetAncestor(typeof(RadialMenuToolUIElement)) as ButtonUIElementBase;

            return null != buttonElement && buttonElement.IsHotTracked;
        }

        #endregion // ShouldDrawAsHotTracked
    }
}
