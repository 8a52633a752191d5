/*
 * Provides an interactive editor surface for a chart grid's four axes. It draws a rectangle whose
 * edges are the visible axes, each inset by its axis Extent, with a gray double arrow at each
 * edge's midpoint and two filled markers at the near and far margin positions. OnPaint recomputes
 * the corner points and the cached margin pixel positions from the current ChartGridAppearance
 * before drawing, and the mouse handlers hit-test against those cached values. Pressing on a
 * marker or just inside an axis line starts a drag held in draggingAxis and _dragType. Each mouse
 * move turns the pointer position back into an Extent or margin value, writes it into the
 * appearance and calls RefreshChart, which notifies the owning chart component and repaints this
 * control at once.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.ComponentModel.Design;

using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;


namespace Infragistics.UltraChart.Resources.Editor
{
	/// <summary>
	/// Edits the ChartGridAppearance handed in through SetValue; while no ChartGridAppearance is
	/// set, painting draws nothing and mouse presses are ignored.
	/// </summary>
	public class GridControl : ChartEditorControlBase
	{
		#region Instance Methods for Accessing Properties
		
		ChartGridAppearance _Grid;
		public ChartGridAppearance Grid
		{
			get
			{
				return this._Grid;
			}
			set
			{
				this._Grid = value;
			}
		}
		#endregion

		/// <summary>
		/// Any value that is not a ChartGridAppearance becomes null through the as cast, which
		/// leaves the control blank and inert to clicks.
		/// </summary>
		public override void SetValue( object val )
		{
			this.Grid = val as ChartGridAppearance;
		}

		public override object GetValue()
		{
			return this.Grid;
		}

		#region gfx location vars

		/// <summary>
		/// Corners of the inset axis rectangle, recomputed by RecordGridCorners on every paint and
		/// read by the hit tests and margin conversions between paints.
		/// </summary>
		Point topLeft;
		Point topRight;
		Point bottomLeft;
		Point bottomRight;

		/// <summary>
		/// Cached pixel positions of each axis's near and far margins: x values for X and X2, y
		/// values for Y and Y2, and 0 for margins of type RowColumn or DataValues.
		/// </summary>
		int xNear;
		int xFar;
		int yNear;
		int yFar;
		int x2Near;
		int x2Far;
		int y2Near;
		int y2Far;
		#endregion


		/// <summary>
		/// Fill for the near and far margin markers, solid black unless replaced through PE.
		/// </summary>
		Infragistics.UltraChart.Resources.Appearance.PaintElement _pE = 
			new PaintElement( Color.Black );
		public PaintElement PE
        {
            get
            {
                return this._pE; 
            }

            set
            {
                this._pE = value;
            }
        }
        
		
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);

			Brush b = Infragistics.UltraChart.Resources.Appearance.PaintElement.GetBrush( this.PE, this.ClientRectangle );
			if( this.Grid == null )
				return;
			e.Graphics.Clear(this.BackColor);

			// Corners must be recorded before margin locations, because the margin conversions
			// read the corner points.
			RecordGridCorners();
			RecordMarginLocations();

			// These values are passed in different roles: GetNearTri and GetFarTri receive
			// triOffset (5) as their size and pad (1) as their offset, while GetTriangle1 receives
			// size 4 and offset 3.
			int triOffset = 5;
			int triSize = 4;
			int pad = 1;

			// X2 is drawn on the top edge, Y on the left, Y2 on the right and X on the bottom,
			// matching how RecordGridCorners insets each edge.
			if( this.Grid.X2.Visible )
			{
				e.Graphics.FillPolygon( new SolidBrush( SystemColors.GrayText ), GetTriangle1(this.Grid.X2, triSize, pad * 3) );									
				// The pen is at least one pixel wide, so an axis with LineThickness 0 still shows
				// as a line.
				e.Graphics.DrawLine( new Pen(this.Grid.X2.LineColor, Math.Max(this.Grid.X2.LineThickness, 1) ), topLeft, topRight );
				e.Graphics.FillPolygon( b, GetNearTri(this.Grid.X2, triOffset, pad) );
				e.Graphics.FillPolygon( b, GetFarTri(this.Grid.X2, triOffset, pad) );
			}
			if( this.Grid.Y.Visible )
			{
				e.Graphics.FillPolygon( new SolidBrush( SystemColors.GrayText ), GetTriangle1(this.Grid.Y, triSize, pad * 3) );												
				e.Graphics.DrawLine( new Pen(this.Grid.Y.LineColor, Math.Max(this.Grid.Y.LineThickness, 1) ), topLeft, bottomLeft );
				e.Graphics.FillPolygon( b, GetNearTri(this.Grid.Y, triOffset, pad) );
				e.Graphics.FillPolygon( b, GetFarTri(this.Grid.Y, triOffset, pad) );
			}
			if( this.Grid.Y2.Visible )
			{
				e.Graphics.FillPolygon( new SolidBrush( SystemColors.GrayText ), GetTriangle1(this.Grid.Y2, triSize, pad * 3) );												
				e.Graphics.DrawLine( new Pen(this.Grid.Y2.LineColor, Math.Max(this.Grid.Y2.LineThickness, 1) ), topRight, bottomRight );
				e.Graphics.FillPolygon( b, GetNearTri(this.Grid.Y2, triOffset, pad) );
				e.Graphics.FillPolygon( b, GetFarTri(this.Grid.Y2, triOffset, pad) );
			}
			if( this.Grid.X.Visible )
			{
				e.Graphics.FillPolygon( new SolidBrush( SystemColors.GrayText ), GetTriangle1(this.Grid.X, triSize, pad * 3) );												
				e.Graphics.DrawLine( new Pen(this.Grid.X.LineColor, Math.Max(this.Grid.X.LineThickness, 1) ), bottomLeft, bottomRight );
				e.Graphics.FillPolygon( b, GetNearTri(this.Grid.X, triOffset, pad) );
				e.Graphics.FillPolygon( b, GetFarTri(this.Grid.X, triOffset, pad) );
			}
		}

		/// <summary>
		/// Builds a ten-point double arrow centred on the midpoint of the axis edge and crossing it
		/// at right angles. For X with triSize 4, triOffset 3 and midpoint (mx, B) the points are
		/// (mx-4,B-3), (mx,B-7), (mx+4,B-3), (mx+1,B-3), (mx+1,B+3), (mx+4,B+3), (mx,B+7),
		/// (mx-4,B+3), (mx-1,B+3), (mx-1,B-3): two heads joined by a shaft triSize/4 = 1 pixel to
		/// each side of centre.
		/// </summary>
		Point[] GetTriangle1(AxisAppearance axis, int triSize, int triOffset)
		{
			if( axis == this.Grid.X )
			{
				int w = bottomRight.X - bottomLeft.X;

				return new Point[]
					{
						new Point( bottomLeft.X + w / 2 - triSize, bottomLeft.Y - triOffset ),
						new Point( bottomLeft.X + w / 2, bottomLeft.Y - triOffset - triSize ),
						new Point( bottomLeft.X + w / 2 + triSize, bottomLeft.Y - triOffset ),
						new Point( bottomLeft.X + w / 2 + triSize / 4, bottomLeft.Y - triOffset ),
						new Point( bottomLeft.X + w / 2 + triSize / 4, bottomLeft.Y + triOffset ),
						new Point( bottomLeft.X + w / 2 + triSize, bottomLeft.Y + triOffset ),
						new Point( bottomLeft.X + w / 2, bottomLeft.Y + triOffset + triSize ),
						new Point( bottomLeft.X + w / 2 - triSize, bottomLeft.Y + triOffset ),
						new Point( bottomLeft.X + w / 2 - triSize / 4, bottomLeft.Y + triOffset ),
						new Point( bottomLeft.X + w / 2 - triSize / 4, bottomLeft.Y - triOffset ),
					};
			}
			else if( axis == this.Grid.Y )
			{
				// Vertical edges use the same shape turned sideways, pointing left and right
				// across the line at half the edge height.
				int h = bottomLeft.Y - topLeft.Y;

				return new Point[]
					{
						new Point( topLeft.X - triOffset, topLeft.Y + h / 2 - triSize ),
						new Point( topLeft.X - triOffset - triSize, topLeft.Y + h / 2 ),
						new Point( topLeft.X - triOffset, topLeft.Y + h / 2 + triSize ),
						new Point( topLeft.X - triOffset, topLeft.Y + h / 2 + triSize / 4),
						new Point( topLeft.X + triOffset, topLeft.Y + h / 2 + triSize / 4),
						new Point( topLeft.X + triOffset, topLeft.Y + h / 2 + triSize ),
						new Point( topLeft.X + triOffset + triSize, topLeft.Y + h / 2 ),
						new Point( topLeft.X + triOffset, topLeft.Y + h / 2 - triSize ),
						new Point( topLeft.X + triOffset, topLeft.Y + h / 2 - triSize / 4),
						new Point( topLeft.X - triOffset, topLeft.Y + h / 2 - triSize / 4),
					};
			}
			else if( axis == this.Grid.X2 )
			{
				int w = topRight.X - topLeft.X;

				return new Point[]
					{
						new Point( topLeft.X + w / 2 - triSize, topLeft.Y - triOffset ),
						new Point( topLeft.X + w / 2, topLeft.Y - triOffset - triSize ),
						new Point( topLeft.X + w / 2 + triSize, topLeft.Y - triOffset ),
						new Point( topLeft.X + w / 2 + triSize / 4, topLeft.Y - triOffset ),
						new Point( topLeft.X + w / 2 + triSize / 4, topLeft.Y + triOffset ),
						new Point( topLeft.X + w / 2 + triSize, topLeft.Y + triOffset ),
						new Point( topLeft.X + w / 2, topLeft.Y + triOffset + triSize ),
						new Point( topLeft.X + w / 2 - triSize, topLeft.Y + triOffset ),
						new Point( topLeft.X + w / 2 - triSize / 4, topLeft.Y + triOffset ),
						new Point( topLeft.X + w / 2 - triSize / 4, topLeft.Y - triOffset ),
					};
			}
			else	// Y2
			{
				int h = bottomRight.Y - topRight.Y;

				return new Point[]
					{
						new Point( topRight.X - triOffset, topRight.Y + h / 2 - triSize ),
						new Point( topRight.X - triOffset - triSize, topRight.Y + h / 2 ),
						new Point( topRight.X - triOffset, topRight.Y + h / 2 + triSize ),
						new Point( topRight.X - triOffset, topRight.Y + h / 2 + triSize / 4),
						new Point( topRight.X + triOffset, topRight.Y + h / 2 + triSize / 4),
						new Point( topRight.X + triOffset, topRight.Y + h / 2 + triSize ),
						new Point( topRight.X + triOffset + triSize, topRight.Y + h / 2 ),
						new Point( topRight.X + triOffset, topRight.Y + h / 2 - triSize ),
						new Point( topRight.X + triOffset, topRight.Y + h / 2 - triSize / 4),
						new Point( topRight.X - triOffset, topRight.Y + h / 2 - triSize / 4),
					};
			}
		}

		/// <summary>
		/// Returns a downward-pointing triangle below the midpoint of the bottom edge for X, twice
		/// triSize to each side; every other axis gets null.
		/// </summary>
		Point[] GetTriangle2(AxisAppearance axis, int triSize, int triOffset)
		{
			if( axis == this.Grid.X )
			{
				int w = bottomRight.X - bottomLeft.X;

				return new Point[]
					{
						new Point( bottomLeft.X + w / 2, bottomLeft.Y + triOffset + triSize ),
						new Point( bottomLeft.X + w / 2 - triSize * 2, bottomLeft.Y + triOffset ),
						new Point( bottomLeft.X + w / 2 + triSize * 2, bottomLeft.Y + triOffset ),
					};
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// Builds a five-point marker whose tip sits triOffset pixels outside the axis line at the
		/// cached far position, with its body extending away from the rectangle. For X with triSize
		/// 5, triOffset 1, bottom y 200 and xFar 220 the points are (215,211), (215,206),
		/// (220,201), (225,206), (225,211).
		/// </summary>
		Point[] GetFarTri(AxisAppearance axis, int triSize, int triOffset)
		{
			if( axis == this.Grid.X )
			{
				return new Point[]
					{
						new Point( xFar - triSize, bottomLeft.Y + triSize * 2 + triOffset ),
						new Point( xFar - triSize, bottomLeft.Y + triSize + triOffset ),
						new Point( xFar, bottomLeft.Y + triOffset ),
						new Point( xFar + triSize, bottomLeft.Y + triSize + triOffset ),
						new Point( xFar + triSize, bottomLeft.Y + triSize * 2  + triOffset),
					};
			}
			else if( axis == this.Grid.Y )
			{
				return new Point[]
					{
						new Point( bottomLeft.X - triSize * 2 - triOffset, yFar - triSize ),
						new Point( bottomLeft.X - triSize - triOffset, yFar - triSize),
						new Point( bottomLeft.X - triOffset, yFar),
						new Point( bottomLeft.X - triSize  - triOffset, yFar + triSize),
						new Point( bottomLeft.X - triSize * 2  - triOffset, yFar + triSize),
					};
			}
			else if( axis == this.Grid.X2 )
			{
				return new Point[]
					{
						new Point( x2Far - triSize, topLeft.Y - triSize * 2 - triOffset ),
						new Point( x2Far - triSize, topLeft.Y - triSize  - triOffset),
						new Point( x2Far, topLeft.Y - triOffset),
						new Point( x2Far + triSize, topLeft.Y - triSize  - triOffset),
						new Point( x2Far + triSize, topLeft.Y - triSize * 2  - triOffset),
					};
			}
			else	// Y2
			{
				return new Point[]
					{
						new Point( bottomRight.X + triSize * 2 + triOffset, y2Far - triSize ),
						new Point( bottomRight.X + triSize + triOffset, y2Far - triSize),
						new Point( bottomRight.X + triOffset, y2Far),
						new Point( bottomRight.X + triSize  + triOffset, y2Far + triSize),
						new Point( bottomRight.X + triSize * 2 + triOffset, y2Far + triSize),
					};
			}
		}

		/// <summary>
		/// Same marker shape as GetFarTri, placed at the cached near position instead of the far
		/// one.
		/// </summary>
		Point[] GetNearTri(AxisAppearance axis, int triSize, int triOffset)
		{
			if( axis == this.Grid.X )
			{
				return new Point[]
					{
						new Point( xNear - triSize, bottomLeft.Y + triSize * 2 + triOffset ),
						new Point( xNear - triSize, bottomLeft.Y + triSize + triOffset ),
						new Point( xNear, bottomLeft.Y + triOffset ),
						new Point( xNear + triSize, bottomLeft.Y + triSize + triOffset ),
						new Point( xNear + triSize, bottomLeft.Y + triSize * 2  + triOffset),
					};
			}
			else if( axis == this.Grid.Y )
			{
				return new Point[]
					{
						new Point( bottomLeft.X - triSize * 2 - triOffset, yNear - triSize ),
						new Point( bottomLeft.X - triSize - triOffset, yNear - triSize),
						new Point( bottomLeft.X - triOffset, yNear),
						new Point( bottomLeft.X - triSize  - triOffset, yNear + triSize),
						new Point( bottomLeft.X - triSize * 2  - triOffset, yNear + triSize),
					};
			}
			else if( axis == this.Grid.X2 )
			{
				return new Point[]
					{
						new Point( x2Near - triSize, topLeft.Y - triSize * 2 - triOffset ),
						new Point( x2Near - triSize, topLeft.Y - triSize  - triOffset),
						new Point( x2Near, topLeft.Y - triOffset),
						new Point( x2Near + triSize, topLeft.Y - triSize  - triOffset),
						new Point( x2Near + triSize, topLeft.Y - triSize * 2  - triOffset),
					};
			}
			else	// Y2
			{
				return new Point[]
					{
						new Point( bottomRight.X + triSize * 2 + triOffset, y2Near - triSize ),
						new Point( bottomRight.X + triSize + triOffset, y2Near - triSize),
						new Point( bottomRight.X + triOffset, y2Near),
						new Point( bottomRight.X + triSize  + triOffset, y2Near + triSize),
						new Point( bottomRight.X + triSize * 2 + triOffset, y2Near + triSize),
					};
				
			}
		}

		/// <summary>
		/// Starts from the control's Top, Left, Right and Bottom and moves each edge inward by its
		/// axis Extent when that axis is visible. For example, Left 0 with Y visible and Extent 40
		/// puts the left edge at x 40; with Y hidden it sits at x 15.
		/// </summary>
		void RecordGridCorners()
		{
			int axis_offset_top = this.Top;
			if( this.Grid.X2.Visible )
				axis_offset_top += this.Grid.X2.Extent;
			int axis_offset_left = this.Left;
			if( this.Grid.Y.Visible )
				axis_offset_left += this.Grid.Y.Extent;

			int axis_offset_right = this.Right;
			if( this.Grid.Y2.Visible )
				axis_offset_right -= this.Grid.Y2.Extent;
			int axis_offset_bottom = this.Bottom;
			if( this.Grid.X.Visible )
				axis_offset_bottom -= this.Grid.X.Extent;

			// A hidden axis still gets a 15-pixel inset, so the rectangle never touches the
			// control's edge on that side.
			int pad = 15;

			if( this.Grid.X2.Visible == false )
				axis_offset_top += pad;
			if( this.Grid.Y.Visible == false )
				axis_offset_left += pad;
			if( this.Grid.Y2.Visible == false )
				axis_offset_right -= pad;
			if( this.Grid.X.Visible == false )
				axis_offset_bottom -= pad;

			topLeft = new Point( axis_offset_left, axis_offset_top);
			topRight = new Point( axis_offset_right, axis_offset_top );
			bottomLeft = new Point(axis_offset_left, axis_offset_bottom );
			bottomRight = new Point( axis_offset_right, axis_offset_bottom );
		}

		/// <summary>
		/// Caches the near and far pixel positions for all four axes, so painting and dragging do
		/// not recompute them; the values are only correct after RecordGridCorners has run for the
		/// current layout.
		/// </summary>
		void RecordMarginLocations()
		{
			xNear = GetAxisNear(this.Grid.X);
			yNear = GetAxisNear(this.Grid.Y);
			x2Near = GetAxisNear(this.Grid.X2);
			y2Near = GetAxisNear(this.Grid.Y2);
			xFar = GetAxisFar(this.Grid.X);
			yFar = GetAxisFar(this.Grid.Y);
			x2Far = GetAxisFar(this.Grid.X2);
			y2Far = GetAxisFar(this.Grid.Y2);
		}

		/// <summary>
		/// Inverse of GetAxisFar: turns pixel n into the far margin value. For horizontal
		/// percentage margins with xl 40, xr 240 and n 220 it stores 100 * (240 - 220) / 200 = 10;
		/// pixel margins store xr - n = 20.
		/// </summary>
		void SetAxisFar(AxisAppearance axis, int n)
		{
			// RowColumn and DataValues margins are not tied to pixels here, so they are left
			// unchanged and no refresh happens.
			if( axis.Margin.Far.MarginType == LocationType.RowColumn ||
				axis.Margin.Far.MarginType == LocationType.DataValues )
			{ 
				return;
			}

			int xl = 0,
				xr = 0;
			// For vertical axes xl holds the bottom y and xr the top y; screen y grows downward,
			// so the formulas below swap signs when isRotated is set.
			bool isRotated = false;
			if( axis == this.Grid.X )
			{
				xl = bottomLeft.X;
				xr = bottomRight.X;
			}
			else if( axis == this.Grid.Y )
			{
				xl = bottomLeft.Y;
				xr = topLeft.Y;
				isRotated = true;
			}
			else if( axis == this.Grid.X2 )
			{
				xl = topLeft.X;
				xr = topRight.X;
			}
			else if( axis == this.Grid.Y2 )
			{
				xl = bottomRight.Y;
				xr = topRight.Y;
				isRotated = true;
			}

			if( axis.Margin.Far.MarginType == LocationType.Percentage )
			{
				if( isRotated )
					axis.Margin.Far.Value = 100.0 * ((double)(n - xr) / (double)(xl - xr));
				else
					axis.Margin.Far.Value = 100.0 * ((double)(xr - n) / (double)(xr - xl));
			}
			else
			{
				if( isRotated )
					axis.Margin.Far.Value = n - xr;
				else
					axis.Margin.Far.Value = xr - n;
			}

			RefreshChart();
		}

		/// <summary>
		/// Maps the far margin to a pixel measured inward from the right (horizontal) or top
		/// (vertical) end. Percentage, horizontal: xl 40, xr 240, value 10 gives 240 - 200 * 0.1 =
		/// 220. Percentage, vertical: top 20, bottom 220, value 10 gives 20 + 200 * 0.1 = 40. Pixel
		/// margins subtract from or add to xr directly.
		/// </summary>
		int GetAxisFar(AxisAppearance axis)
		{
			if( axis.Margin.Far.MarginType == LocationType.RowColumn ||
				axis.Margin.Far.MarginType == LocationType.DataValues )
			{ 
				return 0;
			}

			// An axis that matches none of the four grid axes keeps xl and xr at 0.
			int xl = 0,
				xr = 0;
			bool isRotated = false;
			if( axis == this.Grid.X )
			{
				xl = bottomLeft.X;
				xr = bottomRight.X;
			}
			else if( axis == this.Grid.Y )
			{
				xl = bottomLeft.Y;
				xr = topLeft.Y;
				isRotated = true;
			}
			else if( axis == this.Grid.X2 )
			{
				xl = topLeft.X;
				xr = topRight.X;
			}
			else if( axis == this.Grid.Y2 )
			{
				xl = bottomRight.Y;
				xr = topRight.Y;
				isRotated = true;
			}

			if( axis.Margin.Far.MarginType == LocationType.Percentage )
			{
				if( isRotated )
					return (int)(xr + (xl - xr) * 
						((axis.Margin.Far.Value) / 100.0));
				else
					return (int)(xr - (xr - xl ) * 
						((axis.Margin.Far.Value) / 100.0));
			}
			else
			{
				if( isRotated )
					return (int)(xr + axis.Margin.Far.Value);
				else
					return (int)(xr - axis.Margin.Far.Value);
			}
		}

		/// <summary>
		/// Inverse of GetAxisNear: for horizontal percentage margins with xl 40, xr 240 and n 90 it
		/// stores 100 * (90 - 40) / 200 = 25, then refreshes the chart.
		/// </summary>
		void SetAxisNear(AxisAppearance axis, int n)
		{
			if( axis.Margin.Near.MarginType == LocationType.RowColumn ||
				axis.Margin.Near.MarginType == LocationType.DataValues )
			{ 
				return;
			}

			int xl = 0,
				xr = 0;
			bool isRotated = false;
			if( axis == this.Grid.X )
			{
				xl = bottomLeft.X;
				xr = bottomRight.X;
			}
			else if( axis == this.Grid.Y )
			{
				xl = bottomLeft.Y;
				xr = topLeft.Y;
				isRotated = true;
			}
			else if( axis == this.Grid.X2 )
			{
				xl = topLeft.X;
				xr = topRight.X;
			}
			else if( axis == this.Grid.Y2 )
			{
				xl = bottomRight.Y;
				xr = topRight.Y;
				isRotated = true;
			}

			if( axis.Margin.Near.MarginType == LocationType.Percentage )
			{
				if( isRotated )
					axis.Margin.Near.Value = 100.0 * ((double)(xl - n) / (double)(xl - xr));
				else
					axis.Margin.Near.Value = 100.0 * ((double)(n - xl) / (double)(xr - xl));
			}
			else
			{
				if( isRotated )
					axis.Margin.Near.Value = xl - n;
				else
					axis.Margin.Near.Value = n - xl;
			}
			RefreshChart();
		}

		/// <summary>
		/// Maps the near margin to a pixel measured inward from the left (horizontal) or bottom
		/// (vertical) end. Percentage, horizontal: xl 40, xr 240, value 25 gives 40 + 200 * 0.25 =
		/// 90. Vertical axes subtract from the bottom y instead.
		/// </summary>
		int GetAxisNear(AxisAppearance axis)
		{
			if( axis.Margin.Near.MarginType == LocationType.RowColumn ||
				axis.Margin.Near.MarginType == LocationType.DataValues )
			{ 
				return 0;
			}

			int xl = 0,
				xr = 0;
			bool isRotated = false;
			if( axis == this.Grid.X )
			{
				xl = bottomLeft.X;
				xr = bottomRight.X;
			}
			else if( axis == this.Grid.Y )
			{
				xl = bottomLeft.Y;
				xr = topLeft.Y;
				isRotated = true;
			}
			else if( axis == this.Grid.X2 )
			{
				xl = topLeft.X;
				xr = topRight.X;
			}
			else if( axis == this.Grid.Y2 )
			{
				xl = bottomRight.Y;
				xr = topRight.Y;
				isRotated = true;
			}

			if( axis.Margin.Near.MarginType == LocationType.Percentage )
			{
				if( isRotated )
					return (int)(xl - (xl - xr) * 
						((axis.Margin.Near.Value) / 100.0));
				else
					return (int)(xl + (xr - xl) * 
						((axis.Margin.Near.Value) / 100.0));
			}
			else
			{
				if( isRotated )
					return (int)(xl - axis.Margin.Near.Value);
				else
					return (int)(xl + axis.Margin.Near.Value);
			}
		}

		/// <summary>
		/// True for y from the bottom line down to 7 pixels below it, the strip where the X margin
		/// markers are drawn.
		/// </summary>
		bool OverXScroller(int y)
		{
			return this.Grid.X.Visible && 
				(y - bottomLeft.Y < 8 && y - bottomLeft.Y > -1);
		}
		/// <summary>
		/// True for y 1 to 3 pixels above the bottom line, inside the rectangle, where pressing
		/// starts an X extent drag.
		/// </summary>
		bool OverX(int y)
		{
			return this.Grid.X.Visible && 
				(bottomLeft.Y - y < 4 && bottomLeft.Y - y > 0);
		}
		/// <summary>
		/// True for y from the top line up to 7 pixels above it, where the X2 markers sit.
		/// </summary>
		bool OverX2Scroller(int y)
		{
			return this.Grid.X2.Visible && 
				(topRight.Y - y < 8 && topRight.Y - y > -1);
		}
		/// <summary>
		/// True for y 1 to 3 pixels below the top line.
		/// </summary>
		bool OverX2(int y)
		{
			return this.Grid.X2.Visible && 
				(y - topRight.Y < 4 && y - topRight.Y > 0);
		}
		/// <summary>
		/// True for x from the left line out to 7 pixels left of it, where the Y markers sit.
		/// </summary>
		bool OverYScroller(int x)
		{
			return this.Grid.Y.Visible && 
				(bottomLeft.X - x < 8 && bottomLeft.X - x > -1);
		}
		/// <summary>
		/// True for x 1 to 7 pixels right of the right line; unlike the other scroller tests, the
		/// line's own pixel is excluded.
		/// </summary>
		bool OverY2Scroller(int x)
		{
			return this.Grid.Y2.Visible && 
				(x - bottomRight.X < 8 && x - bottomRight.X > 0);
		}
		/// <summary>
		/// True for x 1 to 3 pixels right of the left line.
		/// </summary>
		bool OverY(int x)
		{
			return this.Grid.Y.Visible && 
				(x - topLeft.X < 4 && x - topLeft.X > 0);
		}
		/// <summary>
		/// True for x 1 to 3 pixels left of the right line.
		/// </summary>
		bool OverY2(int x)
		{
			return this.Grid.Y2.Visible && 
				(topRight.X - x < 4 && topRight.X - x > 0);
		}

		/// <summary>
		/// True when n lies within 3 pixels of the axis's near margin position, computed fresh
		/// rather than read from the cache.
		/// </summary>
		bool OverNear(AxisAppearance axis, int n)
		{
			int pad = 3;
			return Math.Abs(GetAxisNear(axis) - n) <= pad;
		}

		bool OverFar(AxisAppearance axis, int n)
		{
			int pad = 3;
			return Math.Abs(GetAxisFar(axis) - n) <= pad;
		}

		/// <summary>
		/// Writes the new extent straight into the axis appearance and refreshes, so the chart and
		/// this control redraw with the new inset.
		/// </summary>
		void SetExtent( AxisAppearance axis, int value )
		{
			axis.Extent = value;
			RefreshChart();
		}

		/// <summary>
		/// What a drag changes: the axis Extent or one of its two margins.
		/// </summary>
		enum DragType
		{
			Extent,
			MarginNear,
			MarginFar
		}

		/// <summary>
		/// Non-null only between a mouse press that hit an axis target and the next mouse release.
		/// </summary>
		AxisAppearance draggingAxis = null;
		DragType _dragType = DragType.Extent;

		/// <summary>
		/// While dragging, each move writes a new value and refreshes the chart immediately;
		/// otherwise the move only updates the cursor.
		/// </summary>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			if( e.X < 0 || e.X > this.Right || 
				e.Y < 0 || e.Y > this.Bottom )
				return;

			if( draggingAxis != null )
			{
				if( _dragType == DragType.Extent )
				{
					// Extent drags stop updating once the pointer leaves a band 15 pixels in from
					// the sides, 7 from the top and 22 from the bottom.
					if( e.X < 15 || e.X > this.Right - 15 ||
						e.Y < 7 || e.Y > this.Bottom - 22 )
						return;
				}
				else
				{
					if( e.X < 0 || e.X > this.Right - 10 || 
						e.Y < 0 || e.Y > this.Bottom - 10)
						return;
				}

				if( draggingAxis == this.Grid.X )
				{
					// The X extent is the distance from the control's bottom to the pointer,
					// clamped to 0..500; for example, Bottom 300 and e.Y 240 give 60.
					if( _dragType == DragType.Extent )
						SetExtent( this.Grid.X, Math.Min(Math.Max(this.Bottom - e.Y, 0), 500) );
					else if( _dragType == DragType.MarginNear )
						SetAxisNear( this.Grid.X, e.X );
					else if( _dragType == DragType.MarginFar )
						SetAxisFar( this.Grid.X, e.X );
				}
				else if( draggingAxis == this.Grid.Y )
				{
					// The Y extent grows with the pointer's x; with Left 0, e.X 63 gives 63 - 23 =
					// 40, clamped to 0..500.
					if( _dragType == DragType.Extent )
						SetExtent( this.Grid.Y, Math.Min(Math.Max(this.Left - 7 - 16 + e.X, 0), 500) );
					else if( _dragType == DragType.MarginNear )
						SetAxisNear( this.Grid.Y, e.Y );
					else if( _dragType == DragType.MarginFar )
						SetAxisFar( this.Grid.Y, e.Y );
				}
				else if( draggingAxis == this.Grid.X2 )
				{
					if( _dragType == DragType.Extent )
						SetExtent( this.Grid.X2, Math.Min(Math.Max(this.Top - 15 + e.Y, 0), 500) );
					else if( _dragType == DragType.MarginNear )
						SetAxisNear( this.Grid.X2, e.X );
					else if( _dragType == DragType.MarginFar )
						SetAxisFar( this.Grid.X2, e.X );
				}
				else if( draggingAxis == this.Grid.Y2 )
				{
					if( _dragType == DragType.Extent )
						SetExtent( this.Grid.Y2, Math.Min(Math.Max(this.Right - e.X + 7, 0), 500) );
					else if( _dragType == DragType.MarginNear )
						SetAxisNear( this.Grid.Y2, e.Y );
					else if( _dragType == DragType.MarginFar )
						SetAxisFar( this.Grid.Y2, e.Y );
				}
			}
			else
			{
				// Hover feedback: scroller strips show a hand, lines show a split cursor, and
				// anything else resets to the default.
				if( this.Grid == null )
					return;
				bool overY = OverY(e.X);
				bool overY2 = OverY2(e.X);
				bool overX = OverX(e.Y);
				bool overX2 = OverX2(e.Y);
				bool overYScroller = OverYScroller(e.X) || OverY2Scroller(e.X);
				bool overXScroller = OverXScroller(e.Y) || OverX2Scroller(e.Y);	

				// Scroller strips are tested first, so where a strip and a line band overlap, the
				// hand cursor wins.
				if( overYScroller )
				{
					this.Cursor = Cursors.Hand;
					return;
				}
				if( overXScroller )
				{
					this.Cursor = Cursors.Hand;
					return;
				}

				if( overY || overY2 )
				{
					this.Cursor = Cursors.VSplit;
					return;
				}
				if( overX || overX2 )
				{
					this.Cursor = Cursors.HSplit;
					return;
				}
			
				this.Cursor = Cursors.Default;
			}		
		}
		
		/// <summary>
		/// Chooses the drag target from the cached corners and margin positions of the last paint.
		/// Any mouse button can start a drag.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			if( this.Grid == null )
				return;
			// A press counts as on a marker when it is within 5 pixels of the margin position
			// along the axis and inside that axis's scroller strip.
			int pad = 5;

			bool overX = OverX(e.Y);
			bool overXN = OverXScroller(e.Y) && Math.Abs(e.X - GetAxisNear(this.Grid.X)) <= pad;
			bool overXF = OverXScroller(e.Y) && Math.Abs(e.X - GetAxisFar(this.Grid.X)) <= pad;
			bool overY = OverY(e.X);
			bool overYN = OverYScroller(e.X) && Math.Abs(e.Y - GetAxisNear(this.Grid.Y)) <= pad;
			bool overYF = OverYScroller(e.X) && Math.Abs(e.Y - GetAxisFar(this.Grid.Y)) <= pad;
			bool overX2 = OverX2(e.Y);
			bool overX2N = OverX2Scroller(e.Y) && Math.Abs(e.X - GetAxisNear(this.Grid.X2)) <= pad;
			bool overX2F = OverX2Scroller(e.Y) && Math.Abs(e.X - GetAxisFar(this.Grid.X2)) <= pad;
			bool overY2 = OverY2(e.X);
			bool overY2N = OverY2Scroller(e.X) && Math.Abs(e.Y - GetAxisNear(this.Grid.Y2)) <= pad;
			bool overY2F = OverY2Scroller(e.X) && Math.Abs(e.Y - GetAxisFar(this.Grid.Y2)) <= pad;

			// Near markers are checked before far markers, and both before extent lines, so when
			// near and far positions lie within 5 pixels of each other the near margin is dragged.
			if( overXN )
			{
				draggingAxis = this.Grid.X;
				_dragType = DragType.MarginNear;
			}
			else if( overYN )
			{
				draggingAxis = this.Grid.Y;
				_dragType = DragType.MarginNear;
			}
			else if( overX2N )
			{
				draggingAxis = this.Grid.X2;
				_dragType = DragType.MarginNear;
			}
			else if( overY2N )
			{
				draggingAxis = this.Grid.Y2;
				_dragType = DragType.MarginNear;
			}
			else if( overXF )
			{
				draggingAxis = this.Grid.X;
				_dragType = DragType.MarginFar;
			}
			else if( overYF )
			{
				draggingAxis = this.Grid.Y;
				_dragType = DragType.MarginFar;
			}
			else if( overX2F )
			{
				draggingAxis = this.Grid.X2;
				_dragType = DragType.MarginFar;
			}
			else if( overY2F )
			{
				draggingAxis = this.Grid.Y2;
				_dragType = DragType.MarginFar;
			}
			else if( overX )
			{
				draggingAxis = this.Grid.X;
				_dragType = DragType.Extent;
			}
			else if( overY )
			{
				draggingAxis = this.Grid.Y;
				_dragType = DragType.Extent;
			}
			else if( overX2 )
			{
				draggingAxis = this.Grid.X2;
				_dragType = DragType.Extent;
			}
			else if( overY2 )
			{
				draggingAxis = this.Grid.Y2;
				_dragType = DragType.Extent;
			}
		}

		/// <summary>
		/// Releasing the button always ends the drag and, when a grid is assigned, refreshes the
		/// chart, even when no drag was in progress.
		/// </summary>
		protected override void OnMouseUp(MouseEventArgs e)
		{
			this.draggingAxis = null;
			if( this.Grid != null )
				RefreshChart(true);
		}

		/// <summary>
		/// Takes focus as soon as the pointer enters; base is not called, so MouseEnter handlers
		/// attached to this control are not raised.
		/// </summary>
		protected override void OnMouseEnter(EventArgs e)
		{
			this.Focus();
		}

		/// <summary>
		/// Shortcut used by every setter; it always passes true.
		/// </summary>
		protected void RefreshChart()
		{
			this.RefreshChart(true);
		}

		/// <summary>
		/// Requires a non-null Grid that implements IProvideChartComponent, because the cast result
		/// is dereferenced at once.
		/// </summary>
		protected void RefreshChart( bool forceful )
		{
			IChartComponent comp = ((IProvideChartComponent)this.Grid).ChartComponent;
			if( comp != null )
			{
				// Marks the chart's data-level cache stale so the chart rebuilds with the edited
				// axis values.
				comp.Invalidate(CacheLevel.DataChanged);
				if (comp.Site != null)
				{
					// When the component is sited, which is the case on a design surface, the
					// designer is told the component changed through its Axis property, with Grid
					// as both old and new value.
					IComponentChangeService ccs = comp.Site.GetService(typeof(IComponentChangeService)) as IComponentChangeService;

					if (ccs != null)
					{
						PropertyDescriptorCollection thisProps = TypeDescriptor.GetProperties(comp);
						PropertyDescriptor p1 = thisProps.Find("Axis", false);

						// A COMException raised by the change service is caught and dropped, so a
						// drag keeps working.
						try
						{
							ccs.OnComponentChanged(comp, p1, this.Grid, this.Grid);
						}
						catch (System.Runtime.InteropServices.COMException e)
						{
							e.GetType();
						}
					}
				}
				else
				{
					// Without a site, the component is told directly that it was updated.
					comp.OnUpdated();
				}
			}
			// Update forces the pending paint to run now, so OnPaint re-records the corners and
			// margin positions before the next mouse event is hit-tested.
			this.Invalidate();
			this.Update();
		}
		public GridControl()
		{
		}

		/// <summary>
		/// Hands the owning editor to the base class.
		/// </summary>
		public GridControl( ChartUIEditorBase ed ) : base( ed )
		{
			
		}
	}
}
