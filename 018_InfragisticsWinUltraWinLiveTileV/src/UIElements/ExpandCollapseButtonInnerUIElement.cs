using System.Drawing;
using System.Drawing.Drawing2D;

namespace Infragistics.Win.UltraWinLiveTileView.UIElements
{
    /// <summary>
    /// Inner element for the expand collapse button.
    /// </summary>
    public class ExpandCollapseButtonInnerUIElement : UIElement
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parent"></param>
        public ExpandCollapseButtonInnerUIElement(ExpandCollapseButtonUIElement parent)  :  
            base(parent)
        {
        }

        /// <summary>
        /// Returns true if the button should be displayed as expanded.
        /// </summary>
        public virtual bool DrawAsExpanded
        {
            // Returns tileView.Collapsed, so "expanded" drawing (the plus sign) appears while the
            // view is collapsed.
            get
            {
                var tileView = this.Control as UltraLiveTileView;
                // Throws if the element is not hosted in an UltraLiveTileView.
                return tileView.Collapsed;
            }
        }

        /// <summary>
        /// Overridden. Draws the plus or minus.
        /// </summary>
        /// <param name="drawParams"></param>
        protected override void DrawForeground(ref UIElementDrawParams drawParams)
        {
            var tileView = this.Control as UltraLiveTileView;

            if (tileView == null)
            {
                base.DrawForeground(ref drawParams);
                return; 
            }

            // True means the vertical bar is added to the horizontal one, making a plus; false
            // leaves a minus.
            bool expanded = this.DrawAsExpanded; 
            var g = drawParams.Graphics;
            
            // draw the plus
            using (Pen pen = new Pen(System.Drawing.Color.Transparent))
            {
                // create a rect for the plus shape that takes up part of the button
                double shapePercentage = 0.7333f;
                Rectangle rect = this.Rect;
                // The shape takes 73.33% of the element. For example, a 30x30 element gives a
                // 22x22 shape centred in it.
                Size shapeSize = new Size((int)(rect.Width * shapePercentage), (int)(rect.Height * shapePercentage));
                Point shapeCenter = new Point(rect.X + rect.Width / 2, rect.Y + rect.Height / 2);
                rect.X = shapeCenter.X - shapeSize.Width / 2;
                rect.Y = shapeCenter.Y - shapeSize.Height / 2;
                rect.Size = shapeSize;

                // set a fore color
                Color foreColor = drawParams.AppearanceData.ForeColor;
                SmoothingMode save = g.SmoothingMode;
                try
                {
                    // go over this twice, a little bit of blur around the larger and 
                    // then a more solid color over the top to make it stand out a bit.
                    for (int i = 1; i <= 2; i++)
                    {
                        // The first pass draws a 3-pixel line at half alpha as a soft halo; the
                        // second pass draws a 1-pixel solid line on top of it.
                        pen.Color = i == 1 ? Color.FromArgb(128, foreColor) : foreColor;
                        pen.Width = i == 1 ? 3 : 1;
                        g.SmoothingMode = SmoothingMode.AntiAlias;

                        // draw the horizontal bar 
                        Point pt1 = new Point(rect.X, shapeCenter.Y);
                        Point pt2 = new Point(rect.Right, shapeCenter.Y);
                        g.DrawLine(pen, pt1, pt2);

                        if (expanded)
                        {
                            // draw the vertical bar
                            pt1 = new Point(shapeCenter.X, rect.Y);
                            pt2 = new Point(shapeCenter.X, rect.Bottom);
                            g.DrawLine(pen, pt1, pt2);
                        }

                    }

                }
                finally
                {
                    // The caller's smoothing mode is put back even if drawing throws.
                    g.SmoothingMode = save;

                }
            }
        }
    }
}
