using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Infragistics.Win.UltraWinCarousel.UIElements
{
    /// <summary>
    /// A marker the carousel draws on a point of its path (at design time): the path's start and end,
    /// its other points, its scaling and opacity stops and the centres of its item slots, each with a
    /// marker of its own shape and colour.
    /// </summary>
    public class PathPointUIElement : UIElement
    {
        private static readonly Dictionary<PathPointType, Image> Images = new Dictionary<PathPointType, Image>();
        private readonly PointF point;
        private PathPointType pathPointType;
        private object context;

        internal PathPointUIElement(UIElement parent, PointF point, PathPointType pathPointType, object context)
            : base(parent)
        {
            this.point = point;
            this.Initialize(pathPointType, context);
        }

        internal void Initialize(PathPointType pathPointType, object context)
        {
            this.pathPointType = pathPointType;
            this.context = context;
        }

        /// <summary>The point of the path the marker is on.</summary>
        public override object PrimaryContext
        {
            get { return this.point; }
        }

        /// <summary>What the point is.</summary>
        public PathPointType PathPointType
        {
            get { return this.pathPointType; }
        }

        /// <summary>The stop the marker shows (for a scaling or opacity stop), else null.</summary>
        public object Context
        {
            get { return this.context; }
        }

        protected override bool DrawsBackground
        {
            get { return false; }
        }

        public override UIElementBorderStyle BorderStyle
        {
            get { return UIElementBorderStyle.None; }
        }

        /// <summary>The marker image of the point's type.</summary>
        internal Image GetImage()
        {
            lock (Images)
            {
                Image image;
                if (!Images.TryGetValue(this.pathPointType, out image))
                {
                    image = CreateImage(this.pathPointType);
                    Images[this.pathPointType] = image;
                }
                return image;
            }
        }

        private static Image CreateImage(PathPointType type)
        {
            int size = type == PathPointType.PathPoint ? 7 : 11;
            Color color;
            switch (type)
            {
                case PathPointType.PathStart: color = Color.LimeGreen; break;
                case PathPointType.PathEnd: color = Color.Red; break;
                case PathPointType.ScalingStop: color = Color.Orange; break;
                case PathPointType.OpacityStop: color = Color.MediumPurple; break;
                case PathPointType.ItemSlot: color = Color.Gold; break;
                default: color = Color.White; break;
            }

            Bitmap bitmap = new Bitmap(size, size);
            using (Graphics g = Graphics.FromImage(bitmap))
            using (SolidBrush brush = new SolidBrush(color))
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;
                Rectangle rect = new Rectangle(0, 0, size - 1, size - 1);
                if (type == PathPointType.ScalingStop || type == PathPointType.OpacityStop)
                {
                    Point[] diamond = { new Point(size / 2, 0), new Point(size - 1, size / 2), new Point(size / 2, size - 1), new Point(0, size / 2) };
                    g.FillPolygon(brush, diamond);
                    g.DrawPolygon(Pens.Black, diamond);
                }
                else if (type == PathPointType.ItemSlot)
                {
                    g.FillRectangle(brush, rect);
                    g.DrawRectangle(Pens.Black, rect);
                }
                else
                {
                    g.FillEllipse(brush, rect);
                    g.DrawEllipse(Pens.Black, rect);
                }
            }
            return bitmap;
        }

        protected override void DrawImage(ref UIElementDrawParams drawParams)
        {
            drawParams.Graphics.DrawImage(this.GetImage(), this.Rect.Location);
        }
    }
}
