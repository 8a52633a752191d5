/*
 * Static helpers paint the grid's small glyphs with GDI+: a pixel-exact rectangle outline, an
 * ellipsis, an X, a drop-down chevron, sort arrows, filled triangle arrows, a check mark and a
 * plus/minus tree button. Most methods take a target rectangle in pixels and derive the glyph's
 * proportions from its side lengths, so glyphs scale with the cell. GetSortArrowSize,
 * GetTriangleArrowHeight and MakeTreeButtonSideLengthOdd work out sizes or positions, and
 * DrawTriangleArrowOnButton feeds GetTriangleArrowHeight's result into DrawTriangleArrow. Methods
 * that turn on anti-aliasing save the Graphics smoothing mode and put it back before returning.
 */
using System.Drawing;
using System.Windows.Forms;

namespace EvteRio.Windows.iGridLib
{
    internal class iGDrawGridItem
    {
        /// <summary>
        /// Draws a one-pixel outline from four filled strips, so the outline stays inside the given
        /// width and height, whereas a pen rectangle of the same size covers one more pixel on the
        /// right and bottom.
        /// </summary>
        public static void DrawRectangleWithBrush(Graphics g,
                                                  Brush brush,
                                                  int x, int y,
                                                  int width, int height)
        {
            g.FillRectangle(brush, x, y, width, 1);
            g.FillRectangle(brush, x + width - 1, y, 1, height);
            g.FillRectangle(brush, x, y, 1, height);
            g.FillRectangle(brush, x, y + height - 1, width, 1);
        }

        public static void DrawEllipsisGlyph(Graphics g, Color color,
                                             int x, int y, 
                                             int width, int height)
        {
            // Leaves a 3-pixel margin on each side. The three dots and the two gaps between them
            // are each one dot wide, so together they need 5 dot widths.
            width -= 6;
            x += 3;
            int small_square = width / 5;
            // Any width below 11 leaves no room for a dot, so nothing is drawn.
            if (small_square <= 0)
                return;
            // The dots sit two thirds of the way down. The remainder of width / 5 is split to
            // centre the row; for example, width 20 gives 14, dots of 2 and a shift of 2.
            y += 2 * height / 3;
            x += (width % 5) / 2;
            Brush brush = new SolidBrush(color);
            for (int i = 0; i < 3; i++)
            {
                g.FillRectangle(brush, x, y, small_square, small_square);
                x += 2 * small_square;
            }
        }

        /// <summary>
        /// Draws an X glyph in the middle of the specified rectangle.
        /// </summary>
        /// <param name="g"></param>
        /// <param name="color"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        public static void DrawXButtonGlyph(Graphics g, Color color,
                                            int x, int y, 
                                            int width, int height)
        {
            // The indent comes from the width alone and is used on both axes. Since twice the
            // indent is about 53% of the width, the width check only rejects widths of zero or
            // less, and the height check rejects heights up to about 53% of the width.
            var indent = GetGlyphIndent(width);
            float sideLg2 = 2 * indent;
            if (width <= sideLg2)
                return;
            if (height <= sideLg2)
                return;

            var prevSmoothingMode = g.SmoothingMode;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            using (var pen = new Pen(color, GetGlyphPenWidth(width)))
            {
                // The two diagonals join opposite corners of the inner square; the -1 keeps the
                // end points on the last pixel inside the rectangle.
                g.DrawLine(pen,
                    x + indent, y + indent,
                    x + width - 1 - indent, y + height - 1 - indent);

                g.DrawLine(pen,
                    x + width - 1 - indent, y + indent,
                    x + indent, y + height - 1 - indent);
            }
            g.SmoothingMode = prevSmoothingMode;
        }

        /// <summary>
        /// Draws a triangle glyph (pointing to the bottom) in the middle of the specified rectangle.
        /// </summary>
        /// <param name="g"></param>
        /// <param name="color"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        public static void DrawDropDownGlyph(Graphics g, Color color,
                                             int x, int y, 
                                             int width, int height)
        {
            var indent = GetGlyphIndent(width);
            float sideLg2 = 2 * indent;
            if (width <= sideLg2)
                return;
            if (height <= sideLg2)
                return;

            // For width 17, the indent is 4.5 and each arm spans 4 pixels across and 4 down. The
            // apex is placed half an arm below the middle, so the V of height hlength is centred
            // vertically.
            float hlength = (width - sideLg2) / 2f;
            int xc = x + width / 2;
            int yc = y + height / 2 + (int)(hlength / 2f);

            var prevSmoothingMode = g.SmoothingMode;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            using (var pen = new Pen(color, GetGlyphPenWidth(width)))
            {
                // Both arms start at the bottom apex and rise at 45 degrees to the left and the
                // right, so the chevron points down.
                g.DrawLine(pen, xc, yc, xc - hlength, yc - hlength);
                g.DrawLine(pen, xc, yc, xc + hlength, yc - hlength);
            }
            g.SmoothingMode = prevSmoothingMode;
        }

        private static float GetGlyphIndent(int sideLength)
        {
            // The indent is 4.5/17 of the side, for example 4.5 for a 17-pixel side.
            return sideLength * 4.5f / 17f;
        }

        private static float GetGlyphPenWidth(int sideLength)
        {
            float width = 1.5f;
            // The side is scaled by 9/13, the same ratio GetSortArrowSize uses for arrow height.
            // The pen grows from 1.5 only once the scaled side reaches 14 (a side of 21 or more);
            // for example, side 26 gives 18 and a pen of 1.5 × 1.1 = 1.65.
            int scaledSide = sideLength * 9 / 13;
            if (scaledSide >= 14)
                width *= 1 + (scaledSide - 9) / 90f;
            return width;
        }

        public static Size GetSortArrowSize(Size suggestedSize)
        {
            int arrow_width = suggestedSize.Width;
            // An odd width gives the arrow a single centre column. Taking an even indent twice
            // keeps it odd; for example, 13×13 becomes width 13 − 6 = 7 and height 9.
            if (arrow_width % 2 == 0)
                arrow_width --;
            int indent = suggestedSize.Height * 3 / 13;
            arrow_width -= 2 * indent;

            int arrow_height = suggestedSize.Height * 9 / 13;
            return new Size(arrow_width, arrow_height);
        }

        public static void DrawSortArrow(Graphics g, Color color,
                                         int x, int y,
                                         int width, int height,
                                         iGSortArrowDirection direction)
        {
            var prevSmoothingMode = g.SmoothingMode;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            // For width 7, xhalf is 3 and xcenter is x+3, so each head line runs 3 pixels across
            // and 3 along at 45 degrees and the head fills the full width.
            int xhalf = (width - 1) / 2;
            int xcenter = x + width / 2;
            int arrow_top;
            float pen_width = 1.5f;
            // Uses the same pen-growth rule as GetGlyphPenWidth, but applied to the arrow height
            // directly.
            if (height >= 14)
                pen_width *= 1 + (height - 9) / 90f;
            using (Pen pen = new Pen(color, pen_width))
            {
                switch (direction)
                {
                    // The tip is at the top: the shaft runs down to the last row and the two head
                    // lines fall away from the tip. Down mirrors this with the tip on the last
                    // row. Any other direction value draws nothing, but the smoothing mode is
                    // still restored.
                    case iGSortArrowDirection.Up:
                        arrow_top = y;
                        g.DrawLine(pen, xcenter, arrow_top,
                                   xcenter, arrow_top + height - 1);
                        g.DrawLine(pen, xcenter, arrow_top,
                                   xcenter - xhalf, arrow_top + xhalf);
                        g.DrawLine(pen, xcenter, arrow_top,
                                   xcenter + xhalf, arrow_top + xhalf);
                        break;

                    case iGSortArrowDirection.Down:
                        arrow_top = y + height - 1;
                        g.DrawLine(pen, xcenter, arrow_top,
                                   xcenter, y);
                        g.DrawLine(pen, xcenter, arrow_top,
                                   xcenter - xhalf, arrow_top - xhalf);
                        g.DrawLine(pen, xcenter, arrow_top,
                                   xcenter + xhalf, arrow_top - xhalf);
                        break;
                }
            }
            g.SmoothingMode = prevSmoothingMode;
        }

        /// <summary>
        /// Fills a triangle one pixel line at a time. Size is the number of lines, and the base is
        /// 2·size − 1 pixels; for example, size 4 gives lines of 7, 5, 3 and 1 pixels. The tip
        /// points in the given direction. The method returns the base length, or 0 without drawing
        /// when size is 0 or less.
        /// </summary>
        public static int DrawTriangleArrow(Graphics g, Color color,
                                             int x, int y,
                                             int size,
                                             iGArrowDirection direction)
        {
            if (size <= 0)
                return 0;
            using (Brush brush = new SolidBrush(color))
            {
                if (direction == iGArrowDirection.Up ||
                    direction == iGArrowDirection.Down)
                {
                    // Each pass shrinks the line by one pixel at each end, so the loop runs
                    // exactly size times.
                    int x2 = x + 2 * (size - 1);
                    int ydir;
                    if (direction == iGArrowDirection.Down)
                    {
                        ydir = 1;
                    }
                    else
                    {
                        // Direction is iGArrowDirection.Up
                        ydir = -1;
                        // Up starts from the widest line at the bottom row and climbs toward the
                        // tip, so it covers the same rows as Down.
                        y += size - 1;
                    }
                    while (x <= x2)
                    {
                        // A horizontal line is drawn.
                        g.FillRectangle(brush, x, y, x2 - x + 1, 1);
                        // Prepare coordinates for next line.
                        x++;
                        x2--;
                        y += ydir;
                    }
                }
                else
                {
                    // Direction is iGArrowDirection.Left or iGArrowDirection.Right.
                    int y2 = y + 2 * (size - 1);
                    int xdir;
                    if (direction == iGArrowDirection.Right)
                    {
                        xdir = 1;
                    }
                    else
                    {
                        // Direction is iGArrowDirection.Left
                        xdir = -1;
                        // Left starts from the widest column at the right edge and moves leftward
                        // to the tip.
                        x += size - 1;
                    }
                    while (y <= y2)
                    {
                        // A vertical line is drawn.
                        g.FillRectangle(brush, x, y, 1, y2 - y + 1);
                        // Prepare coordinates for next line.
                        y++;
                        y2--;
                        x += xdir;
                    }
                }
            }

            // The result height/width is always an odd number
            return 2 * (size - 1) + 1;
        }

        /// <summary>
        /// Returns the depth of one triangle and shifts x and y by reference to where
        /// DrawTriangleArrow should start. A double arrow places two triangles back to back along
        /// the pointing axis.
        /// </summary>
        public static int GetTriangleArrowHeight(ref int x, ref int y,
                                    int width, int height, iGArrowDirection direction, bool doubleArrow)
        {
            int size1, size2;
            int min = (width > height ? height : width);
            if (doubleArrow)
                size2 = (min / 3) | 1;
            else
                size2 = (min / 2) | 1;
            // This is the depth whose base, 2·size1 − 1, equals size2.
            size1 = (size2 - 1) / 2 + 1;
            int sizeTotal = (doubleArrow ? size1 + size1 : size1);
            switch (direction)
            {
                case iGArrowDirection.Right:
                case iGArrowDirection.Left:
                    if (direction == iGArrowDirection.Left)
                    {
                        // Both branches centre the arrows along the pointing axis. When the spare
                        // space is odd, the extra pixel goes behind the arrow. For example, width
                        // 10 and depth 3 start a Left arrow at x+3 and a Right arrow at x+4.
                        x = x + (width - sizeTotal) / 2;
                    }
                    else
                    {
                        x = x + width - (width - sizeTotal) / 2 - sizeTotal;
                    }
                    // Across the pointing axis, the odd base is centred. An unknown direction
                    // leaves x and y unchanged.
                    y = y + (height - size2) / 2;
                    break;

                case iGArrowDirection.Up:
                case iGArrowDirection.Down:
                    if (direction == iGArrowDirection.Up)
                    {
                        y = y + (height - sizeTotal) / 2;
                    }
                    else
                    {
                        y = y + height - (height - sizeTotal) / 2 - sizeTotal;
                    }
                    x = x + (width - size2) / 2;
                    break;
            }
            return size1;
        }

        public static void DrawTriangleArrowOnButton(Graphics g, Color color,
                                                     int x, int y,
                                                     int width, int height,
                                                     iGArrowDirection direction,
                                                     bool doubleArrow)
        {
            // Keeps a 2-pixel margin inside the button and skips drawing when nothing is left.
            width -= 4;
            height -= 4;
            x += 2;
            y += 2;
            if (width <= 0 || height <= 0)
                return;

            int arrow_size =
                GetTriangleArrowHeight(ref x, ref y,
                                       width, height, direction, doubleArrow);

            DrawTriangleArrow(g, color, x, y, arrow_size, direction);
            if (doubleArrow)
            {
                if (direction == iGArrowDirection.Up ||
                    direction == iGArrowDirection.Down)
                {
                    // The second triangle starts exactly one depth further along the pointing
                    // axis, so the pair touches and fills the sizeTotal that
                    // GetTriangleArrowHeight centred.
                    y += arrow_size;
                }
                else
                {
                    x += arrow_size;
                }
                DrawTriangleArrow(g, color, x, y, arrow_size, direction);
            }
        }

        public static void DrawCheckMark(Graphics g, Color color,
                                         int checkBoxX, int checkBoxY,
                                         int checkBoxSideLength, int borderWidth)
        {
            // mark_width is only used to shrink the square that holds the mark. The stroke's
            // thickness comes from the repeated passes below. For side 13 and border 1, mark_width
            // is 2, the main length is 7, and the box starts 3 pixels in.
            int mark_width = (checkBoxSideLength - 2 * borderWidth) * 2 / 11;

            int mark_main_length = checkBoxSideLength - 2 * (mark_width + borderWidth);

            int mark_box_x = checkBoxX + (checkBoxSideLength - mark_main_length) / 2;
            int mark_box_y = checkBoxY + (checkBoxSideLength - mark_main_length) / 2;

            // top-right corner of mark
            Point mark_top_right = new Point(mark_box_x + mark_main_length - 1, mark_box_y);
            // bottom corner of mark
            Point mark_bottom = new Point(mark_top_right.X - mark_main_length * 5 / 8,
                                          mark_box_y + mark_main_length * 5 / 8);
            // left corner of mark
            Point mark_left = new Point(mark_box_x,
                                        mark_bottom.Y - (mark_bottom.X - mark_box_x));
            Point[] mark_segment = { mark_top_right, mark_bottom, mark_left };
            // Each pass redraws the polyline one pixel lower, giving a vertical thickness of 2 +
            // main/5 pixels; that is 3 for a main length of 7.
            int pass_no = 2 + mark_main_length / 5;
            using (Pen pen = new Pen(color))
            {
                for (int i = 1; i <= pass_no; i++)
                {
                    g.DrawLines(pen, mark_segment);
                    mark_segment[0].Y++;
                    mark_segment[1].Y++;
                    mark_segment[2].Y++;
                }
            }
        }

        /// <summary>
        /// Makes suggestedSize.Width odd.
        /// </summary>
        /// <param name="suggestedSize"></param>
        public static void MakeTreeButtonSideLengthOdd(ref Size suggestedSize)
        {
            // Height is decremented together with width only when width is even, whatever the
            // height's parity, so a square input stays square.
            if (suggestedSize.Width % 2 == 0)
            {
                suggestedSize.Width--;
                suggestedSize.Height--;
            }
        }

        public static void DrawTreeButton(Graphics g, int x, int y,
                                          int width, int height,
                                          bool expanded,
                                          Color backColor, Color foreColor)
        {
            // Nothing is drawn for an empty or negative rectangle.
            if (width <= 0 || height <= 0)
                return;

            Color border_color;
            using (Brush brush = new SolidBrush(backColor))
                g.FillRectangle(brush, x, y, width, height);
            // The border colour is derived from the back colour by iGColorManager, so it follows
            // whatever back colour is passed in.
            border_color = iGColorManager.GetColorControlDark(backColor);
            using (Brush brush = new SolidBrush(border_color))
                DrawRectangleWithBrush(g, brush, x, y, width, height);

            var prevSmoothingMode = g.SmoothingMode;
            // Anti-aliasing is turned off so the plus/minus bars land on whole pixels.
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
            int half_x = x + width / 2;
            int half_y = y + height / 2;
            int indent = 1;
            // A margin of width / 5 plus one pixel is kept on each side of the bars. For width 9,
            // the bar is 5 pixels long and runs from x+2 to x+6.
            int quarter = width / 5;
            int small_angle_length = width - 2 * (quarter + indent);
            int small_angle_half = small_angle_length / 2;

            int vert_shift;
            // The bar is 1 pixel thick below width 19, 3 pixels up to width 28, and 5 pixels from
            // width 29. It grows by vert_shift on each side of the centre row.
            if (width < 19)
                vert_shift = 0;
            else if (width < 29)
                vert_shift = 1;
            else
                vert_shift = 2;
            using (Brush brush = new SolidBrush(foreColor))
            {
                int line_width = 1 + 2 * vert_shift;
                g.FillRectangle(brush, half_x - small_angle_half, half_y - vert_shift,
                                small_angle_length, line_width);
                // A collapsed node also gets the vertical bar, making a plus; an expanded node
                // shows only the minus.
                if (!expanded)
                    g.FillRectangle(brush, half_x - vert_shift, half_y - small_angle_half,
                                    line_width, small_angle_length);
            }
            g.SmoothingMode = prevSmoothingMode;
        }
    }
}
