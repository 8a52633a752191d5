/*
 * Renders a double as a seven-segment readout inside a WinForms control. It draws a row of
 * full-size integral digits, then half-height decimal digits, and under the decimals a second row
 * of half-height cells for a minus sign or caller-supplied characters. BitMaskInit splits the
 * value into per-cell digit arrays, InitSegments lays out one Segment per cell for the current
 * size and alignment, and DoPaint draws them through a Graphics created from the window handle
 * rather than the paint event's. Each Segment remembers what it last drew and skips repeats, so
 * BackgroundPaint clears the window and resets every cell to force a full redraw. All GDI work
 * runs under the GDICache lock, and LevelTextEntry is a standalone level/text pair.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using BackgroundMusicSystem.UI.Utils;
using DigitalClock;
using Graphics=System.Drawing.Graphics;

namespace BackgroundMusicSystem.UI
{
    /// <summary>
    /// Cells are laid out left to right: the integral digits at full size, then the decimal cells
    /// at half width and half height, with the secondary cells stacked directly below the decimal
    /// cells.
    /// </summary>
    [ToolboxBitmap(typeof(DigitalNumber), "Digital.DigitalNumber.png"), ToolboxItem(true), DefaultEvent("Click"), Guid("D03354A0-BA01-4a02-9A3B-6A9AC9D00745"), DefaultProperty("Number")]
	public class DigitalNumber : UserControl
	{
		/// <summary>
		/// One cell per integral digit; rebuilt by InitSegments only when the count changes,
		/// otherwise updated in place.
		/// </summary>
		private Segment[] _digits;
		private Segment[] _decimalNumbers;
		/// <summary>
		/// Lower-row cells under the decimals, always the same length as _decimalNumbers, since
		/// both are reallocated together.
		/// </summary>
		private Segment[] _secondary;
        private double _number = 0;
		/// <summary>
		/// Starts true so that any DoPaint reached before the constructor finishes returns at once;
		/// afterwards it guards against re-entrant painting.
		/// </summary>
		private bool _painting = true;
        /// <summary>
        /// Stays false while InitializeComponent sets colors and size, so the change overrides
        /// return early until the segments exist.
        /// </summary>
        private bool _initDone = false;

		/// <summary>
		/// Color used for unlit segments, recomputed by GetDimmedColor; the default Black is
		/// overwritten before first use.
		/// </summary>
		private Color _backColor = Color.Black;
		private Graphics _graphics;
		
        /// <summary>
        /// Absolute digit values, most significant first; sized to match _iIntegeralDigits.
        /// </summary>
        private int[] _iNumbers = new int[4];
		private int[] _iDecimals = new int[2];
		private ContentAlignment _contentAlignment = ContentAlignment.MiddleCenter;
		
		int _iTempValue;
		/// <summary>
		/// Scratch place value (10^n) for the current loop step in BitMaskInit.
		/// </summary>
		int _iMaxDigits;
		/// <summary>
		/// Total cell count, integral plus decimal.
		/// </summary>
		int _iMaxBitMask;
		int _iIntegeralDigits = 4;
		int _iDecimalPlaces = 2;
        
        private bool _bSuppressLeadingZero = false;
        private bool _bShowSecondary = true;

		private bool _dim = true;
		private string _secondaryChars = "";
		/// <summary>
		/// Set when the minus sign was drawn in _secondary[0], so DoPaint knows to erase it once
		/// the value becomes non-negative.
		/// </summary>
		private bool _secondaryMinusShown = false;

		public DigitalNumber()
		{
			// Runs before _initDone is set, so the BackColor, ForeColor and Size changes it makes
			// hit the early returns in the overrides below.
			InitializeComponent();

			SetStyle( ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true) ;
			SetStyle( ControlStyles.Selectable, false ) ;
			UpdateStyles();

			// Reading Handle creates the window if needed; this Graphics is used for all drawing
			// instead of the one passed to OnPaint.
			_graphics = Graphics.FromHwnd( this.Handle ) ;

			_initDone = true;
            _painting = false;
            // Digits must be split before the first paint, and segments laid out once _initDone
            // allows it.
            BitMaskInit();
		    InitSegments();
		}

		protected override void Dispose( bool disposing )
		{
			// Releases the handle-based Graphics created in the constructor or by a later resize.
			_graphics.Dispose() ;
			base.Dispose( disposing ) ;
		}

		/// <summary>
		/// Replaces default background painting with a clear plus a reset of every cell cache,
		/// which makes the following OnPaint redraw all cells.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs e)
		{
			BackgroundPaint();
		}

		/// <summary>
		/// Splits _number into digits by scaling it to an integer and peeling off one place value
		/// per cell. Example for 12.5 with 4 integral digits and 2 decimal places: temp = 1250, and
		/// the divisors run 100000 down to 1, giving _iNumbers = 0,0,1,2 and _iDecimals = 5,0. Only
		/// the lowest integral places survive the % 10, so 12345 shows as 2345.
		/// </summary>
		private void BitMaskInit()
		{
			_iTempValue = (int)Math.Truncate(_number * Math.Pow(10, _iDecimalPlaces));
			_iMaxBitMask = _iIntegeralDigits + _iDecimalPlaces;

			for (int i = 0 ; i < _iMaxBitMask ; i++)
			{
				_iMaxDigits = (int)Math.Pow(10, _iMaxBitMask - i - 1);
				if (i < _iIntegeralDigits) 
				{
                    // For negatives, integer division and % yield negative digits, which still
                    // subtract correctly before Math.Abs makes them displayable. Example: -1250 /
                    // 1000 % 10 = -1, leaving temp = -250.
                    _iNumbers[i] = _iTempValue / _iMaxDigits % 10;
					_iTempValue -= _iNumbers[i]*_iMaxDigits;
					_iNumbers[i] = Math.Abs(_iNumbers[i]);
				} 
				else 
				{
					_iDecimals[i - _iIntegeralDigits] = _iTempValue / _iMaxDigits % 10;
					_iTempValue -= _iDecimals[i - _iIntegeralDigits] * _iMaxDigits;
					_iDecimals[i - _iIntegeralDigits] = Math.Abs(_iDecimals[i - _iIntegeralDigits]);
				}
			}
		}

		/// <summary>
		/// Ignores e.Graphics and draws through the shared handle Graphics.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			DoPaint( _graphics );
		}
		
		/// <summary>
		/// If Clear throws, the handle Graphics is recreated and the clear retried once, with any
		/// second failure swallowed.
		/// </summary>
		private void BackgroundPaint()
		{
		    lock(GDICache.SyncRoot)
		    {
                try
                {
                    _graphics.Clear(this.BackColor);
                }
                catch
                {
                    try
                    {
                        _graphics.Dispose();   
                    }
                    catch
                    {        
                    }

                    _graphics = Graphics.FromHwnd(this.Handle);

                    try
                    {
                        _graphics.Clear(this.BackColor);
                    }
                    catch
                    {                       
                    }
                }
		    }

		    // Resetting the caches is what lets the next DoPaint redraw cells whose value has not
		    // changed.
		    for( int i = 0 ; i < _iIntegeralDigits ; ++i )
				_digits[i].Reset();
			for( int i = 0; i < _iDecimalPlaces; ++i )
			{
				_decimalNumbers[i].Reset();
				_secondary[i].Reset();
			}
		}
		/// <summary>
		/// Draws every cell. Each Segment skips drawing when its value is unchanged, so calls made
		/// on every Number change cost little.
		/// </summary>
		private void DoPaint(Graphics graphics)
		{
			if(_painting || this.IsDisposed)
				return;

			_painting = true;

			// Stays true until the first nonzero digit, so only zeros to its left are blanked.
			bool leadingZero = true;
			for( int i = 0 ; i < _iIntegeralDigits ; i++ )
			{
				if (_iNumbers[i] != 0)
					leadingZero = false;
				// A negative value whose leftmost digit is 0 puts '-' in that cell. Example: -5
				// with 4 digits shows "-" then 0,0,5 (or blanks for the middle zeros when
				// suppression is on). The last integral cell is never blanked.
				if (i == 0 && (_number < 0) && (_iNumbers[i] == 0))
					_digits[i].Draw('-', graphics);
				else if (_iNumbers[i] == 0 && _bSuppressLeadingZero && leadingZero && i < _iIntegeralDigits - 1)
				    _digits[i].Draw(graphics);
				else
					_digits[i].Draw( _iNumbers[i], graphics);
			}

			for( int i = 0; i < _iDecimalPlaces; ++i )
				_decimalNumbers[i].Draw( _iDecimals[i], graphics );

		    // With no free leftmost cell for the sign, the minus moves to the first secondary cell
		    // and the rest of that row is blanked.
		    if (_number < 0 && _iNumbers[0] != 0)        
			{
				_secondary[0].Draw('-', graphics);
				_secondaryMinusShown = true;
                if (_bShowSecondary)
                    for(int i = 1; i < _iDecimalPlaces; ++i )
                        _secondary[i].Draw(graphics);
			}
		    else
		    {
                // When the secondary row is hidden, nothing else would overwrite a minus drawn
                // earlier, so a full repaint is requested to clear it.
                if (_secondaryMinusShown && !_bShowSecondary)
                    this.Invalidate();
                _secondaryMinusShown = false;
                if (_bShowSecondary)
                    for (int i = 0; i < _iDecimalPlaces; ++i)
                    {
                        // Characters beyond the end of Secondary, or a null/short string, leave
                        // the cell blank.
                        if (_secondaryChars != null && _secondaryChars.Length > i)
                            _secondary[i].Draw(_secondaryChars[i], graphics);
                        else
                            _secondary[i].Draw(graphics);
                    }
		    }

		    _painting = false;
		}
		
		/// <summary>
		/// Lays out every cell from the control size. Example for the default 86x34 box: n1 =
		/// 84/5.6 -&gt; 15, n2 = 32/2.1 -&gt; 15, so n3 = 15. That gives digit cells of 15x30,
		/// decimal cells 7 wide, a gap of 1, ndd = 3 and a total width of 79.
		/// </summary>
		private void InitSegments()
		{
			if(!_initDone) 
				return;

            try
            {
                _graphics.Clear(this.BackColor);
            }
            catch
            {
                try
                {
                    _graphics.Dispose();
                }
                catch
                {
                }

                _graphics = Graphics.FromHwnd(this.Handle);

                try
                {
                    _graphics.Clear(this.BackColor);
                }
                catch
                {
                }
            }
		    _backColor = GetDimmedColor();

			Rectangle r = new Rectangle(0, 0, this.Width, this.Height);

			// n3 is the full-digit width and the smaller of the width-limited and height-limited
			// fits; the digit height is twice that.
			int n1 = (int)((r.Width - 2) / 5.6);
			int n2 = (int)((r.Height - 2) / 2.1);
			int n3 = n1 < n2 ? n1 : n2;

			int nHeight = 2 * n3;
			int nWidth = n3 / 2;
			int nGap = n3 / 10;

			if (nGap < 1)
				nGap = 1;

			// Total width counts one gap between each pair of adjacent cells; the digit left
			// offsets below add one more leading gap.
			int nTotalWidth = (_iIntegeralDigits + _iDecimalPlaces - 1) * nGap + _iIntegeralDigits * n3 + _iDecimalPlaces * nWidth;
			
			int ndd = n3 / 5;
			if (ndd < 1)
				ndd = 1;
			else if (ndd > 20)
				ndd = 20;

			// Horizontal placement is centered, left or right by the alignment's column. In the
			// 86x34 example, MiddleCenter gives x = (86-79)/2 = 3.
			int x = 
				_contentAlignment == ContentAlignment.MiddleCenter || 
				_contentAlignment == ContentAlignment.TopCenter ||
				_contentAlignment == ContentAlignment.BottomCenter ? (r.Width - nTotalWidth) / 2 
				: (_contentAlignment == ContentAlignment.MiddleLeft || _contentAlignment == ContentAlignment.TopLeft || _contentAlignment == ContentAlignment.BottomLeft ? 0
				: r.Width - nTotalWidth);

			// Vertical placement includes part of ndd; in the example, y = (34-30+3)/2 = 3.
			int y = 
				_contentAlignment == ContentAlignment.MiddleCenter || 
				_contentAlignment == ContentAlignment.MiddleLeft ||
				_contentAlignment == ContentAlignment.MiddleRight ? (r.Height - nHeight + ndd) / 2 
			: (_contentAlignment == ContentAlignment.BottomCenter || _contentAlignment == ContentAlignment.BottomLeft || _contentAlignment == ContentAlignment.BottomRight ? r.Height - nHeight + ndd / 2
			: ndd / 2);
			
			Rectangle rectangle = new Rectangle(0, 0, n3, nHeight);

			int nTop = y;

			
			// Existing Segment objects are reused through Update when the count is unchanged, so
			// layout changes don't allocate.
			if( _digits == null || _digits.Length != _iIntegeralDigits )
				_digits = new Segment[_iIntegeralDigits];

			// init the main digits
			for( int i = 0 ; i < _iIntegeralDigits ; ++i )
			{
				Rectangle newRectangle = rectangle;
				// In the example, digit lefts are 4, 20, 36 and 52.
				int nLeft = x + nGap * (i+1) + i * n3;
				newRectangle.Offset( nLeft, nTop );
				
				if( _digits[i] == null )
					_digits[i] = new Segment( newRectangle, this.ForeColor, _backColor );
				else
					_digits[i].Update( newRectangle, this.ForeColor, _backColor );
			}
			
			// init the decimal places
			if( _decimalNumbers == null || _decimalNumbers.Length != _iDecimalPlaces )
			{
				// The secondary array is reallocated alongside the decimals, so the two always
				// match in length.
				_decimalNumbers = new Segment[_iDecimalPlaces];
				_secondary = new Segment[_iDecimalPlaces];
			}

			for( int i = 0 ; i < _iDecimalPlaces; ++i )
			{
				Rectangle tempRect = rectangle;
				tempRect.Width = nWidth;
				tempRect.Height /= 2;

				// In the example, decimal lefts are 5 + 60 + i*8 + 3, giving 68 and 76, both at
				// top 3 with height 15.
				int nLeft = (_iIntegeralDigits + 1 ) * nGap + _iIntegeralDigits * n3 + i * (nWidth + 1) + x;
				tempRect.Offset( nLeft, nTop - ndd / 4 );
				if( _decimalNumbers[i] == null )
					_decimalNumbers[i] = new Segment( tempRect, this.ForeColor, _backColor );
				else
					_decimalNumbers[i].Update( tempRect, this.ForeColor, _backColor );

				tempRect = rectangle;
				tempRect.Width = nWidth;
				tempRect.Height /= 2;
				nLeft = (_iIntegeralDigits + 1 ) * nGap + _iIntegeralDigits * n3 + i * (nWidth + 1) + x;
				// Secondary cells sit half a digit height plus one pixel lower; in the example, at
				// top 19.
				tempRect.Offset(nLeft, nTop - ndd / 4 + nHeight / 2 + 1 );
				if( _secondary[i] == null )
					_secondary[i] = new Segment( tempRect, this.ForeColor, _backColor );
				else
					_secondary[i].Update( tempRect, this.ForeColor, _backColor );
			}
		}
		
		/// <summary>
		/// Both color overrides recompute the dimmed segment color and redraw at once; during
		/// construction they return before raising the event.
		/// </summary>
		protected override void OnBackColorChanged(EventArgs e)
		{
		    if(!_initDone)
				return;

			InitSegments();
			DoPaint( _graphics );

			base.OnBackColorChanged( e );
		}
		protected override void OnForeColorChanged(EventArgs e)
		{
		    if(!_initDone)
				return;

			InitSegments();
			DoPaint( _graphics );
			
			base.OnForeColorChanged( e );
		}
		/// <summary>
		/// OnResize and OnSizeChanged replace the handle Graphics before relaying out and
		/// redrawing.
		/// </summary>
		protected override void OnResize(EventArgs e)
		{
		    if(!_initDone)
				return;

			if (_graphics != null)
				_graphics.Dispose();
			_graphics = Graphics.FromHwnd( this.Handle );

			InitSegments();
			DoPaint( _graphics );

			base.OnResize( e );			
		}
		protected override void OnSizeChanged(EventArgs e)
		{
		    if(!_initDone)
				return;

			if (_graphics != null)
				_graphics.Dispose();
			_graphics = Graphics.FromHwnd( this.Handle );

			InitSegments();
			DoPaint( _graphics );

			base.OnSizeChanged( e );			
		}
		/// <summary>
		/// Returns the color for unlit segments. A Transparent back color falls back to the form's
		/// color. With DimEffect on, the back color and fore color are each darkened through
		/// HLSRGB, and whichever has the higher luminance is used.
		/// </summary>
		private Color GetDimmedColor()
		{
			Color color = BackColor;
			Form form = FindForm();
			if (color == Color.Transparent && form != null)
				color = form.BackColor;
					
			if (DimEffect)
			{
				HLSRGB h = new HLSRGB(color);
				HLSRGB h2 = new HLSRGB(ForeColor);
				h.DarkenColor((float)0.95);
				h2.DarkenColor((float)0.22);

				return h.Luminance > h2.Luminance
					? h.Color : h2.Color;
			}
		    return color;
		}
		#region Properties

		[Description("Determines the position of the digital number display within the control bounds."),
 Category("Appearance"), Browsable(true), DefaultValue(typeof(ContentAlignment), "MiddleCenter")]
		public ContentAlignment NumberAlign
		{
			get
			{
				return this._contentAlignment;
			}
			set
			{
				this._contentAlignment = value;
				InitSegments();
				this.Invalidate();
			}
		}

		[Category("Appearance"), DefaultValue(4), Browsable(true), Description("Gets or Sets how many integral number digits should be displayed.")]
		public int IntegralNumbers 
		{
			get { return _iIntegeralDigits; }
			set 
			{
				if(value < 0 || value == _iIntegeralDigits)
					return;

				_iIntegeralDigits = value;
				_iNumbers = new int[_iIntegeralDigits];

				BitMaskInit();
				InitSegments();
				this.Invalidate();
			}
		}

		[Category("Appearance"), Browsable(true), Description("Gets or Sets the number of decimal places to be displayed."), DefaultValue(2)]
		public int DecimalPlaces 
		{
			get { return _iDecimalPlaces; }
			set 
			{
				if(value < 0 || value == _iDecimalPlaces)
					return;

				_iDecimalPlaces = value;
				_iDecimals = new int[_iDecimalPlaces];

				BitMaskInit();
				InitSegments();
				this.Invalidate();
			}
		}

		[Category("Behavior"), Browsable(true), Description("Gets or Sets the current digital number value to be displayed."), DefaultValue(0.0)]
		public double Number 
		{
			get { return _number; }
			set 
			{
				// Clamped to the Int32 range. The value is split and drawn immediately, without a
				// repaint request.
				_number = value <= Int32.MaxValue ? (value >= Int32.MinValue ? value : Int32.MinValue) : Int32.MaxValue;

				BitMaskInit();
				DoPaint( _graphics );
			}
		}
        
        [Category("Appearance"), Browsable(true), Description("Gets or Sets if leading zeros should be suppressed (default is FALSE)."), DefaultValue(false)]
        public bool SuppressLeadingZero
        {
            get
            { return _bSuppressLeadingZero; }
            set
            {
                _bSuppressLeadingZero = value;
                // Clearing plus resetting caches makes the invalidated paint redraw every cell in
                // the new style.
                BackgroundPaint();
                this.Invalidate();
            }
        }
		
		[Category("Appearance"), Browsable(true), Description("Gets or Sets if the Secondary display should be displayed (default is TRUE)."), DefaultValue(true)]
		public bool ShowSeconday
		{
			get
			{ return _bShowSecondary; }
			set
			{
				this._bShowSecondary = value;
				BackgroundPaint();
				this.Invalidate();
			}
		}

		[Category("Appearance"), Browsable(true), DefaultValue(true), Description("Gets or Sets if a dimmed effect should be used when displaying the digital numbers.")]
		public bool DimEffect 
		{ 
			get { return _dim; }
			set 
			{ 
				_dim = value; 
				_backColor = GetDimmedColor();
				InitSegments();
				this.Invalidate();
			}
			
		}

		[Browsable(true), Description("Gets or Sets the lower right secondary characters to be displayed."), Category("Behavior"), DefaultValue(' ')]
		public string Secondary
		{
			get
			{
				return _secondaryChars;
			}
			set
			{
				// Stored upper-cased, and null becomes empty, so DoPaint never sees null here.
				_secondaryChars = value != null ? value.ToUpper() : "";
				DoPaint( _graphics );
			}
		}
		#endregion
        #region Windows Forms Designer Code
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // DigitalNumber
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.ForeColor = System.Drawing.Color.Red;
            this.Name = "DigitalNumber";
            this.Size = new System.Drawing.Size( 86, 34 );
            this.ResumeLayout( false );

        }
        #endregion Windows Forms Designer Code
    }

    /// <summary>
    /// Holds a numeric level and its text; the two-argument constructor stores the text as given,
    /// null included.
    /// </summary>
    public class LevelTextEntry
	{
		private double _level;
		private string _text = "";

		[Category("LevelTextEntry"), Browsable(true), DefaultValue(0), Description("The position of the level marker.")]
		public double Level 
		{ 
			get 
			{ 
				return this._level;
			} 
			set 
			{ 
				this._level = value; 
			} 
		}
		[Description("The text string to be displayed."), Category("LevelTextEntry"), Browsable(true), Localizable(true), DefaultValue("")]
		public string Text 
		{ 
			get 
			{ 
				return this._text;
			} 
			set 
			{ 
				this._text = value; 
			} 
		}

		public LevelTextEntry()
		{}

		public LevelTextEntry (double level, string text) 
		{
			this._level = level;
			this._text = text;
		}
	}
}
namespace DigitalClock
{
	using System;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using Graphics=System.Drawing.Graphics;
	
	using BackgroundMusicSystem.UI.Utils;
	

	/// <summary>
	/// One seven-segment cell. Segment i is the line from points[2i] to points[2i+1], lit when bit
	/// i of the character's mask is set. Bits 0 to 6 are: left upper, top, right upper, right
	/// lower, bottom, left lower, middle. So mask 12 lights bits 2 and 3, the two right-hand
	/// segments.
	/// </summary>
	internal sealed class Segment
	{
		internal Rectangle _rectangle;
		#region Private Fields

		private float _penWidth = 20;
		private Point[] points;
		/// <summary>
		/// Last mask index drawn; -10 and -1 mean nothing cached, since valid indexes run 0 to 35.
		/// </summary>
		private int _bNumber = -10;
		private int _bit;

		private Rectangle _dotPos1;
		private Rectangle _dotPos2;
		private Color _color1;
		private Color _color2;

		/// <summary>
		/// Last character drawn via Draw(char); '@' means none.
		/// </summary>
		private char _chChar = '@';
		#endregion Private Fields 


		#region Internal Constructors
		internal Segment(Rectangle rect, Color color1, Color color2)
		{
			points = new Point[14];
			for(int i = 0 ; i < 14 ; ++i )
				points[i] = new Point(0,0);

			Update( rect, color1, color2 );
		}
		#endregion Internal Constructors 

		#region Internal Methods

		/// <summary>
		/// Unlit segments are drawn in _color2 rather than skipped, which erases whatever the cell
		/// showed before.
		/// </summary>
		internal void Draw(int nNumber, Graphics graphics)
		{
		    lock(GDICache.SyncRoot)
		    {
                // Skipping a repeat value is what makes DoPaint cheap; Reset or Update clears this
                // cache.
                if (nNumber == _bNumber)
                    return;
                _bNumber = nNumber;
                _chChar = '@';
                for (int i = 0; i < 7; i++)
                {
                    _bit = (int)Math.Pow(2, i);
                    try
                    {
                        graphics.DrawLine(
                        (_bit & m_arrDigitBitMap[nNumber]) == 0
                        ? GDICache.Instance.GetColorPen(_color2, _penWidth, LineCap.Triangle, LineCap.Triangle)
                        : GDICache.Instance.GetColorPen(_color1, _penWidth, LineCap.Triangle, LineCap.Triangle),
                        this.points[i * 2], this.points[i * 2 + 1]);
                    }
                    catch { }                  
                }
		    }
		}
        
		/// <summary>
		/// Draws two dots at _dotPos1 and _dotPos2 as ellipses or rectangles, using _color2 when
		/// highlight is set and _color1 otherwise. It does not touch the value cache.
		/// </summary>
		internal void Draw(Graphics graphics,ClockColonType colonType,bool highlight)
		{
		    lock(GDICache.SyncRoot)
		    {
                try
                {
                    Pen newColoredPen = highlight ? GDICache.Instance.GetColorPen(_color2, _penWidth) : GDICache.Instance.GetColorPen(_color1, _penWidth);
                    switch (colonType)
                    {
                        case ClockColonType.Circular:
                            {
                                graphics.DrawEllipse(newColoredPen, _dotPos1);
                                graphics.DrawEllipse(newColoredPen, _dotPos2);
                                break;
                            }
                        case ClockColonType.Rectangular:
                            {
                                graphics.DrawRectangle(newColoredPen, _dotPos1);
                                graphics.DrawRectangle(newColoredPen, _dotPos2);
                                break;
                            }
                    }
                }
                catch {}
		    }
		}
		/// <summary>
		/// Blanks the cell by drawing all seven segments in _color2 and clears both caches.
		/// </summary>
		internal void Draw(Graphics graphics)
		{
		    lock(GDICache.SyncRoot)
		    {
                _bNumber = -10;
                _chChar = '@';
                try
                {
                    for (int i = 0; i < 7; i++)
                    {
                        graphics.DrawLine(GDICache.Instance.GetColorPen(_color2, _penWidth, LineCap.Triangle, LineCap.Triangle),
                            this.points[i * 2], this.points[i * 2 + 1]);
                    }
                }
                catch{}
		    }
		}

		/// <summary>
		/// Maps a character to its mask index. Lower case is accepted, but characters with no case,
		/// such as a space, draw nothing and leave the cell as it was.
		/// </summary>
		internal void Draw(char character, Graphics graphics)
		{
			if (character == _chChar)
				return;

            // Clears the number cache so the inner Draw(int) call is not skipped.
            _bNumber = -10;
			switch(Char.ToUpper(character))
			{
				case '-' :
					Draw(31, graphics);
					break;
				case '0' :
					Draw(0, graphics);
					break;
				case '1' :
					Draw(1, graphics);
					break;
				case '2' :
					Draw(2, graphics);
					break;
				case '3' :
					Draw(3, graphics);
					break;
				case '4' :
					Draw(4, graphics);
					break;
				case '5' :
					Draw(5, graphics);
					break;
				case '6' :
					Draw(6, graphics);
					break;
				case '7' :
					Draw(7, graphics);
					break;
				case '8' :
					Draw(8, graphics);
					break;
				case '9' :
					Draw(9, graphics);
					break;
				case '=' :
					Draw(30, graphics);
					break;
				case '?' :
					Draw(32, graphics);
					break;
				case 'A' :
					Draw(10, graphics);
					break;
				case 'B' :
					Draw(14, graphics);
					break;
				case 'C' :
					Draw(15, graphics);
					break;
				case 'D' :
					Draw(16, graphics);
					break;
				case 'E' :
					Draw(17, graphics);
					break;
				case 'F' :
					Draw(12, graphics);
					break;
				case 'G' :
					Draw(18, graphics);
					break;
				case 'H' :
					Draw(13, graphics);
					break;
				case 'I' :
					Draw(19, graphics);
					break;
				case 'J' :
					Draw(20, graphics);
					break;
				case 'K' :
					Draw(33, graphics);
					break;
				case 'L' :
					Draw(21, graphics);
					break;
				case 'N' :
					Draw(35, graphics);
					break;
				case 'O' :
					Draw(22, graphics);
					break;
				case 'P' :
					Draw(11, graphics);
					break;
				case 'Q' :
					Draw(23, graphics);
					break;
				case 'R' :
					Draw(24, graphics);
					break;
				case 'S' :
					Draw(25, graphics);
					break;
				case 'T' :
					Draw(26, graphics);
					break;
				case 'U' :
					Draw(27, graphics);
					break;
				case 'V' :
					Draw(34, graphics);
					break;
				case 'Y' :
					Draw(28, graphics);
					break;
				case 'Z' :
					Draw(29, graphics);
					break;
			}
			// Set after the inner Draw(int), which resets _chChar to '@'.
			_chChar = character;
		}

		internal void Reset()
		{
			_bNumber = -10;
			_chChar = '@';
		}

		/// <summary>
		/// Re-homes the cell and clears its caches so the next Draw repaints it. The pen width is
		/// the cell width / 5, clamped to 1..20; for example, width 15 gives 3 and width 7 gives 1.
		/// </summary>
		internal void Update(Rectangle rect, Color color1, Color color2)
		{
			_rectangle = rect;
			_color1 = color1;
			_color2 = color2;
		    
			this._penWidth = rect.Width / 5;
			if (this._penWidth < 1)
				this._penWidth = 1;
			else if (this._penWidth > 20)
				this._penWidth = 20;

			SetPoints(rect);
			SetDotLocation(rect);
            _bNumber = -1;
			_chChar = '@';
		}
		#endregion Internal Methods 

		#region Private Methods
		/// <summary>
		/// Right and bottom coordinates are inset by the pen width; the pairs are then ordered and
		/// shortened by AdjustPoints.
		/// </summary>
		private void SetPoints(Rectangle rect)
		{
			// left column
			points[0].X = points[1].X = points[2].X = points[9].X = points[10].X = points[11].X = points[12].X = rect.Left;

			// right column
			points[3].X = points[4].X = points[5].X = points[6].X = points[7].X = points[8].X = points[13].X = rect.Right - (int)this._penWidth;

			// top row
			points[1].Y = points[2].Y = points[3].Y = points[4].Y = rect.Top;

			// middle row
			points[0].Y = points[5].Y = points[6].Y = points[11].Y = points[12].Y = points[13].Y = rect.Top + (int)((rect.Height - this._penWidth) / 2);

			// bottom row
			points[7].Y = points[8].Y = points[9].Y = points[10].Y = rect.Top + (int)(rect.Height - this._penWidth);

			AdjustPoints();
		}
		/// <summary>
		/// Orders each pair so the start is the smaller end, then pulls both ends in by
		/// penWidth/1.6 along the segment's axis. With pen 3 that is 1 pixel per end, which leaves
		/// gaps at the corners between segments.
		/// </summary>
		private void AdjustPoints()
		{
			// swap the points if start point > end point
			for( int i=0; i<7 ; ++i )
			{
				if(points[i*2].X > points[i*2+1].X || points[i*2].Y > points[i*2+1].Y)
				{
					Point point = points[i*2];
					points[i*2] = points[i*2+1];
					points[i*2+1] = point;
				}

				if(points[i*2].X != points[i*2+1].X)
				{
					points[i*2].X += (int)(_penWidth / 1.6 );
					points[i*2+1].X -= (int)(_penWidth / 1.6 );
				}
				if(points[i*2].Y != points[i*2+1].Y)
				{
					points[i*2].Y += (int)(_penWidth / 1.6 );
					points[i*2+1].Y -= (int)(_penWidth / 1.6 );
				}
			}
		}

		/// <summary>
		/// Centers two pen-width squares horizontally at one third and two thirds of the height.
		/// Example: a 15x30 cell at the origin with pen 3 gives X = 6 and Y = 10 and 20.
		/// </summary>
		private void SetDotLocation(Rectangle rect)
		{
		    _dotPos2 = _dotPos1 = rect;
			_dotPos1.X = _dotPos2.X = rect.X + (int)((rect.Width - this._penWidth) / 2);
			_dotPos1.Y = rect.Y + rect.Height / 3;
			_dotPos2.Y = rect.Y + (rect.Height * 2 / 3);

			_dotPos1.Width = _dotPos2.Height = _dotPos2.Width = _dotPos1.Height  = (int)(_penWidth);
		}
		#endregion Private Methods 
		// segment bitmasks, indexed by the code each character maps to
		private static int[] m_arrDigitBitMap = new int[] { 
				63,  // 0
				12,  // 1
				118, // 2
				94,  // 3
				77,  // 4
				91,  // 5
				123, // 6
				14,  // 7
				127, // 8
				95,  // 9
				111, // A
				103, // P
				99,	 // F
				105, // H
				121, // B
				112, // C
				124, // D
				115, // E
				59,  // G
				33,	 // I
				28,  // J
				49,  // L
				120, // O
				79,  // Q
				96,	 // R
				91,  // S
				113, // T
				56,  // U
				101, // Y
				118, // Z
				80,  // =
				64,  // -
				82,  // ?
				109, // K
				61,  // V
				104 // N
			};
	}
}
