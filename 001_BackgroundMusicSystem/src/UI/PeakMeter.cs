using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.InteropServices;
using BackgroundMusicSystem.UI.Utils;

namespace BackgroundMusicSystem.UI
{
	/// <summary>
	/// PeakMeter displays the low (green pixels) and high (red pixels) signal level as well as an additional RMS value and peak level.
	/// </summary>
    [Guid("74d502c6-4737-11e5-a151-feff819cdc9f"), DefaultProperty("Value"), ToolboxItem(true), ToolboxBitmap(typeof(PeakMeter), "PeakMeter.png"), DefaultEvent("Click")]
	public class PeakMeter : System.Windows.Forms.UserControl
	{		
		#region Properties

		/// <summary>
		/// Gets or Sets if and where the level markers should be drawn.
		/// </summary>
        [Category("Appearance"), Browsable(true), DefaultValue(ShowMarkerStyle.None), Description("Gets or Sets if and where the level markers should be drawn.")]
		public ShowMarkerStyle ShowMarkers
		{
			get
			{ 
				return this._markerStyle; 
			}
			set
			{				
				this._markerStyle = value;			
				base.Invalidate();				
			}
		}

		/// <summary>
		/// Gets or Sets if the level text should be drawn.
		/// </summary>
        [Category("Appearance"), Browsable(true), DefaultValue(false), Description("Gets or Sets if the level text should be drawn.")]
		public bool ShowLevelText
		{
			get
			{ 
				return _showLevelText; 
			}
			set
			{				
				_showLevelText = value;				
				base.Invalidate();
			}  
		}

		/// <summary>
		/// Determines the position of the level text within the scale of the level meter.
		/// </summary>
        [Category("Appearance"), Browsable(true), DefaultValue(ContentAlignment.MiddleCenter), Description("Determines the position of the level text within the scale of the level meter.")]
		public ContentAlignment LevelTextAlign
		{
			get
			{ 
				return _levelTextAlignment; 
			}
			set
			{
				_levelTextAlignment = value;				
				base.Invalidate();
			}
		}

		/// <summary>
		/// Gets or Sets if the dim colors should be used to draw the non leveled background color of the level markers.
		/// </summary>
        [Category("Appearance"), Browsable(true), DefaultValue(true), Description("Gets or Sets if the dim colors should be used to draw the non leveled background color of the level markers.")]
		public bool UseDimBackColor
		{
			get
			{ 
				return this._useDimBackColor; 
			}
			set
			{				
				_useDimBackColor = value;			
				base.Invalidate();			
			}
		}
        
		/// <summary>
		/// Gets or Sets if the dim colors should be used when drawing the leveled markers in _colorRMS alternating way.
		/// </summary>
        [Category("Appearance"), Browsable(true), DefaultValue(true), Description("Gets or Sets if the dim colors should be used when drawing the leveled markers in _colorRMS alternating way.")]
		public bool UseAlternatingColors
		{
			get
			{ 
				return this._useAlternatingColors; 
			}
			set
			{				
				_useAlternatingColors = value;			
				base.Invalidate();			
			}
		}

		/// <summary>
		/// Gets or Sets if to show and hold peak values.
		/// </summary>
        [Category("Behavior"), Browsable(true), RefreshProperties(RefreshProperties.Repaint), DefaultValue(PeakDisplayStyle.PeakFall), Description("Gets or Sets if to show and hold peak values.")]
		public PeakDisplayStyle ShowPeak
		{
			get
			{ 
				return _peakDisplayStyle; 
			}
			set
			{				
				_peakDisplayStyle = value;				
				// Leaving PeakHold clears the hold counter so a stale countdown cannot drop the
				// peak later.
				if (_peakDisplayStyle != PeakDisplayStyle.PeakHold)
				{					
					_peakHoldCounter = 0;				
				}
				
				base.Invalidate();
			}  
		}

		/// <summary>
		/// Gets or Sets the speed how quickly the peak hold values will fall (the greater this value the slower the peak falls - 0 will disable the peak fall).
		/// </summary>
        [Category("Behavior"), Browsable(true), RefreshProperties(RefreshProperties.Repaint), DefaultValue(10), Description("Gets or Sets the speed how quickly the peak hold values will fall (the greater this value the slower the peak falls - 0 will disable the peak fall).")]
		public int PeakFallSpeed
		{
			get
			{ 
				return _peakFallSpeed; 
			}
			set
			{				
				_peakFallSpeed = Convert.ToInt32(value >= 0 ? value : 0);
				
				// A positive fall speed with peaks turned off switches peaks to PeakFall. In
				// PeakHold it restarts the hold countdown.
				if (_peakDisplayStyle == PeakDisplayStyle.No && _peakFallSpeed > 0)
				{					
					ShowPeak = PeakDisplayStyle.PeakFall;				
				}
				else if (_peakDisplayStyle == PeakDisplayStyle.PeakHold)
				{					
					_peakHoldCounter = _peakFallSpeed;				
				}
				
				base.Invalidate();
			}  
		}

		/// <summary>
		/// Gets or Sets if and how to display _colorRMS additional RMS value.
		/// </summary>
        [Category("Appearance"), Browsable(true), RefreshProperties(RefreshProperties.Repaint), DefaultValue(ShowRMSStyle.Manual), Description("Gets or Sets if and how to display _colorRMS additional RMS value.")]
		public ShowRMSStyle ShowRMS
		{
			get
			{ 
				return _showRms; 
			}
			set
			{				
				_showRms = value;				
				_rmsSampleCount = 0;
				// AutoShort keeps a 5-sample window and AutoLong a 100-sample one; Manual and No
				// use no window.
				_rmsSampleLimit = Convert.ToInt32(_showRms == ShowRMSStyle.AutoShort ? 5 : _showRms == ShowRMSStyle.AutoLong ? 100 : 0);				
				ValueRMS = 0;				
				base.Invalidate();
			}  
		}

		/// <summary>
		/// Gets or Sets if a tool tip window should be shown when changing the value.
		/// </summary>
        [Category("Behavior"), Browsable(true), DefaultValue(ShowToolTipStyle.None), Description("Gets or Sets if a tool tip window should be shown when changing the value.")]
		public ShowToolTipStyle ShowToolTip
		{
			get
			{ 
				return _toolTipStyle; 
			}
			set
			{				
				_toolTipStyle = value;				
				// The tooltip is created on first use, with the same settings as in
				// InitializeToolTip.
				if (_toolTip == null)
				{
					_container = new System.ComponentModel.Container();
					_toolTip = new System.Windows.Forms.ToolTip(_container);
					_toolTip.AutomaticDelay = 100;
					_toolTip.UseFading = false;
				}
				_toolTip.Active = _toolTipStyle != ShowToolTipStyle.None;				
				ShowTheToolTip();				
			}  
		}

		/// <summary>
		/// Gets or Sets if to show the scale in dB (logarithmic, TRUE) or linear (FALSE).
		/// </summary>
        [Category("Behavior"), Browsable(true), DefaultValue(true), Description("Gets or Sets if to show the scale in dB (logarithmic, TRUE) or linear (FALSE).")]
		public bool ScaleLogarithmic
		{
			get
			{ 
				return this._scaleLogarithmic; 
			}
			set
			{				
				_scaleLogarithmic = value;				
				PrepareMeter();								
				base.Invalidate();							
			}
		}
    		
		/// <summary>
		/// Gets or Sets the thickness of each line in pixel between 1 and 65535.
		/// </summary>
        [Category("Appearance"), Browsable(true), DefaultValue(1), Description("Gets or Sets the thickness of each line in pixel between 1 and 65535.")]
		public int LineSize
		{
			get
			{ 
				return this._lineSize; 
			}
			set
			{
				if (value == _lineSize)
				{				
					return;		
				}
				
				// Clamped to 1..65535.
				_lineSize = Convert.ToInt32(value <= 65535 ? value >= 1 ? value : 1 : 65535);				
				base.Invalidate();				
			}
		}

		/// <summary>
		/// Gets or Sets the length(width) and thickness(height) of the level marker lines in pixel between 0 and control width/height.
		/// </summary>
        [Category("Appearance"), Browsable(true), DefaultValue(typeof(Size), "1,1"), Description("Gets or Sets the length(width) and thickness(height) of the level marker lines in pixel between 0 and control width/height.")]
		public Size MarkerSize
		{
			get
			{ 
				return _markerSize; 
			}
			set
			{
				if (value == _markerSize || value.Height < 0 || value.Width < 0)
				{				
					return;		
				}
				
				_markerSize = value;				
				// The marker width cannot exceed the cross-axis size of the meter.
				if (_markerSize.Width > _displayWidth)
				{					
					_markerSize.Width = _displayWidth;				
				}
				else if (_markerSize.Width < 0)
				{					
					_markerSize.Width = 0;				
				}
				
				base.Invalidate();
			}
		}

		/// <summary>
		/// Gets or Sets the spacing between two level marker lines in pixel between 0 and 65535.
		/// </summary>
        [Category("Appearance"), Browsable(true), DefaultValue(0), Description("Gets or Sets the spacing between two level marker lines in pixel between 0 and 65535.")]
		public int LineSpacing
		{
			get
			{ 
				return this._lineSpacing; 
			}
			set
			{
				if (value == _lineSpacing)
				{				
					return;		
				}
				
				_lineSpacing = Convert.ToInt32(value <= 65535 ? value >= 0 ? value : 0 : 65535);				
				base.Invalidate();				
			}
		}

		/// <summary>
		/// Gets or Sets the minimum meter position _band2_DimColor _colorRMS integer level value (0=-infinite dB).
		/// </summary>
        [Category("Behavior"), Browsable(true), RefreshProperties(RefreshProperties.Repaint), DefaultValue(0), Description("Gets or Sets the minimum meter position _band2_DimColor _colorRMS integer level value (0=-infinite dB).")]
		public int Minimum
		{
			get
			{ 
				return this._minimum; 
			}
			set
			{
				// A Minimum above Maximum is ignored rather than swapped.
				if (value == _minimum || value > _maximum)
				{				
					return;		
				}
				
				_minimum = value;				
				if (_value < _minimum)
				{					
					_peakValue = _minimum;					
					_value = _minimum;					
					_valueRMS = _minimum;				
				}
				
				PrepareMeter();				
				base.Invalidate();				
				ShowTheToolTip();				
			}
		}

		/// <summary>
		/// Gets or Sets the maximum level meter position _band2_DimColor _colorRMS integer level value (65536=+6dB).
		/// </summary>
        [Category("Behavior"), Browsable(true), RefreshProperties(RefreshProperties.Repaint), DefaultValue(65536), Description("Gets or Sets the maximum level meter position _band2_DimColor _colorRMS integer level value (65536=+6dB).")]
		public int Maximum
		{
			get
			{ 
				return this._maximum; 
			}
			set
			{
				if (value == _maximum || value < _minimum)
				{				
					return;		
				}
				
				_maximum = value;				
				// A value above the new maximum resets value and peak to Minimum, not to the new
				// maximum.
				if (_value > _maximum)
				{					
					_peakValue = _minimum;					
					_value = _minimum;				
				}
				
				PrepareMeter();				
				base.Invalidate();				
				ShowTheToolTip();				
			}
		}

		/// <summary>
		/// Gets or Sets the current level meter value to display (Minimum=-infinite dB, RangeHigh=0dB).
		/// </summary>
        [Category("Behavior"), Browsable(true), RefreshProperties(RefreshProperties.Repaint), DefaultValue(0), Description("Gets or Sets the current level meter value to display (Minimum=-infinite dB, RangeHigh=0dB).")]
		public int Value
		{
			get
			{ 
				return this._value; 
			}
			set
			{
				if (value > _maximum)
				{					
					_value = _maximum;					
					_peakValue = _value;
					
					if (_peakDisplayStyle == PeakDisplayStyle.PeakHold)
					{						
						_peakHoldCounter = _peakFallSpeed;					
					}				
				}				
				else if (value <= _minimum)
				{					
					_value = _minimum;					
					_peakValue = _value;					
					ValueRMS = _value;					
					_rmsSampleCount = 0;					
					_sumOfSquares = 0;
					_sum = 0;
					_peakHoldCounter = 0;				
				}				
				else if (value < _value)
				{					
					if (_peakDisplayStyle == PeakDisplayStyle.PeakFall || _peakDisplayStyle == PeakDisplayStyle.PeakOnly)
					{						
						if (_peakFallSpeed > 0)
						{							
							// Peak falls by a weighted average of the current value and the old
							// peak. With speed 10, value 1000 and peak 12000, the new peak is
							// (1000 + 120000) / 11 = 11000. A larger speed makes the fall slower,
							// and 0 skips this so the peak stays put.
							_peakValue = Convert.ToInt32((_value + (_peakValue * _peakFallSpeed)) / (double)(_peakFallSpeed + 1));						
						}					
					}
					else if (_peakDisplayStyle == PeakDisplayStyle.PeakHold && _peakFallSpeed > 0 && _peakHoldCounter > 0)
					{						
						// In PeakHold the counter counts falling samples; when it reaches zero the
						// peak is dropped so the next rise sets a new one.
						_peakHoldCounter -= 1;
						
						if (_peakHoldCounter == 0)
						{							
							_peakValue = 0;						
						}					
					}
					
					// With SmoothMove a falling value moves only halfway to the target on each set
					// (e.g. from 2000 toward 1000 gives 1500); rising values are taken directly.
					_value = Convert.ToInt32(SmoothMove ? value + (_value - value) / 2d : value);				
				}				
				else
				{					
					_value = value;					
					if (value > _peakValue)
					{						
						_peakValue = value;						
						if (_peakDisplayStyle == PeakDisplayStyle.PeakHold)
						{							
							_peakHoldCounter = _peakFallSpeed;						
						}					
					}				
				}				
				if (_showRms == ShowRMSStyle.AutoShort || _showRms == ShowRMSStyle.AutoLong)
				{					
					// The window resets once the count passes the limit, so AutoShort (limit 5)
					// averages up to 6 samples and AutoLong (limit 100) up to 101.
					if (_rmsSampleCount > _rmsSampleLimit)
					{						
						_sumOfSquares = 0;						
						_sum = 0;						
						_rmsSampleCount = 0;					
					}					
					_sum += _value;					
					_sumOfSquares += (double)_value * _value;					
					_rmsSampleCount += 1;					
					if (_rmsSampleCount > 1)
					{						
						// Sample standard deviation of the collected values, sqrt((n*Σx² − (Σx)²)
						// / (n*(n−1))), plus one; it needs at least two samples to avoid dividing
						// by zero. For the values 100 and 300 this gives sqrt((2*100000 − 160000)
						// / 2) + 1 = 142.
						ValueRMS = Convert.ToInt32(Math.Sqrt(((_rmsSampleCount * _sumOfSquares) - (_sum * _sum)) / ((double)_rmsSampleCount * (_rmsSampleCount - 1)))) + 1;					
					}				
				}				
				// Pixel positions must be recomputed after _value and _peakValue change and before
				// Invalidate, because OnPaint reads only the cached positions.
				ScaleMeter();				
				base.Invalidate();				
				ShowTheToolTip();
								
				// The event is raised on every set while the value stays above the threshold, not
				// only when it first crosses it.
				if (_value > _thresholdLevel) 				
				{					
					OnPeakMeterValueExceeded(new PeakMeterValueEventArgs(_value));				
				}
				
			}
		}        

		/// <summary>
		/// Gets or Sets the additional RMS level meter value to display _band2_DimColor _colorRMS integer level (set to Minimum to prevent drawing).
		/// </summary>
        [Category("Behavior"), Browsable(true), DefaultValue(0), Description("Gets or Sets the additional RMS level meter value to display _band2_DimColor _colorRMS integer level (set to Minimum to prevent drawing).")]
		public int ValueRMS
		{
			get
			{ 
				return this._valueRMS; 
			}
			set
			{				
				// RMS is clamped to Minimum..Maximum; a rise is taken as is, and a fall is halved
				// toward the new value when SmoothMove is on (e.g. old 1000, new 600 gives 800).
				_valueRMS = Convert.ToInt32(value <= _maximum ? value > _minimum ? value >= _valueRMS ? value : SmoothMove ? value + (_valueRMS - value) / 2d : value : _minimum : _maximum);				
				// The RMS pixel position is computed here rather than in ScaleMeter, so it only
				// refreshes when ValueRMS is assigned or ClearPeak runs.
				_rmsPosition = Convert.ToInt32(_scaleLogarithmic ? Math.Round(LogScale(_valueRMS - _minimum, _peakSampleValue, _displayHeight)) : Math.Round((double)(_valueRMS - _minimum) / _peakSampleValue * _displayHeight));			
			}		
		}

		/// <summary>
		/// Gets or Sets the current level meter level to display _band2_DimColor a float level (0.0=-infinite dB, +1.0=0dB).
		/// </summary>
        [Category("Behavior"), Browsable(true), RefreshProperties(RefreshProperties.Repaint), Description("Gets or Sets the current level meter level to display _band2_DimColor a float level (0.0=-infinite dB, +1.0=0dB).")]
		public float ValueFloat
		{
			get
			{ 
				// Maps Minimum..Band3_UpperValue to 0..1, treating Band3_UpperValue as the 0 dB
				// reference.
				return ((float)(this._value - this._minimum) / this._band3_UpperValue) - _minimum; 
			}
			set
			{
				Value = _minimum + Convert.ToInt32(((value * _band3_UpperValue) - _minimum));
			}
		}

		/// <summary>
		/// Gets or Sets the current level meter level to display in dB (-999=-infinite dB).
		/// </summary>
        [Category("Behavior"), Browsable(true), RefreshProperties(RefreshProperties.Repaint), Description("Gets or Sets the current level meter level to display in dB (-999=-infinite dB).")]
		public double ValueDB
		{
			get
			{ 
				// dB is taken relative to Band3_UpperValue, so it reads 0 dB at that level and
				// above 0 beyond it.
				return LevelToDB(this._value - this._minimum, _band3_UpperValue - _minimum); 
			}
			set
			{
				Value = _minimum + DBToLevel(value, _band3_UpperValue - _minimum);
			}
		}
        
		/// <summary>
		/// Gets or Sets the dim color (dimmed empty space with no level).
		/// </summary>
        [Category("Appearance"), Browsable(true), DefaultValue(typeof(Color), "DimGray"), Description("Gets or Sets the dim color (dimmed empty space with no level).")]
		public Color ColorDim
		{
			get
			{ 
				return this._colorDim; 
			}
			set
			{				
				_colorDim = value;				
				base.Invalidate();				
			}
		}
        
		/// <summary>
		/// Gets or Sets the color to be used when drawing the additional RMS value.
		/// </summary>
        [Category("Appearance"), Browsable(true), DefaultValue(typeof(Color), "White"), Description("Gets or Sets the color to be used when drawing the additional RMS value.")]
		public Color ColorRMS
		{
			get
			{ 
				return this._colorRMS; 
			}
			set
			{				
				_colorRMS = value;				
				base.Invalidate();				
			}
		}
        
        
		/// <summary>
		/// Gets or Sets the color for the lower range.
		/// </summary>
        [Category("Appearance"), Browsable(true), DefaultValue(typeof(Color), "LawnGreen"), Description("Gets or Sets the color for the lower range.")]
		public Color Band1_Color
		{
			get
			{ 
				return this._band1_Color; 
			}
			set
			{				
				_band1_Color = value;				
				base.Invalidate();				
			}
		}

		/// <summary>
		/// Gets or Sets the dim color for the lower range.
		/// </summary>
        [Category("Appearance"), Browsable(true), DefaultValue(typeof(Color), "DarkGreen"), Description("Gets or Sets the dim color for the lower range.")]
		public Color Band1_DimColor
		{
			get
			{ 
				return this._band1_DimColor; 
			}
			set
			{				
				_band1_DimColor = value;				
				base.Invalidate();				
			}
		}

		/// <summary>
		/// Gets or Sets the upper value for the lower bound range band.
		/// </summary>
        [Category("Behavior"), Browsable(true), DefaultValue(16422), Description("Gets or Sets the upper value for the lower bound range band.")]
		public int Band1_UpperValue
		{
			get
			{ 
				return _band1_UpperValue; 
			}
			set
			{				
				if (value == _band1_UpperValue || value < _minimum)
				{					
					return;				
				}
				
				_band1_UpperValue = value;				
				PrepareMeter();				
				base.Invalidate();				
			}  
		}

		/// <summary>
		/// Gets or Sets the color for the middle range.
		/// </summary>
        [Category("Appearance"), Browsable(true), DefaultValue(typeof(Color), "Gold"), Description("Gets or Sets the color for the middle range.")]
		public Color Band2_Color
		{
			get
			{ 
				return this._band2_Color; 
			}
			set
			{				
				_band2_Color = value;				
				base.Invalidate();				
			}
		}

		/// <summary>
		/// Gets or Sets the dim color for the middle range.
		/// </summary>
        [Category("Appearance"), Browsable(true), DefaultValue(typeof(Color), "DarkGoldenrod"), Description("Gets or Sets the dim color for the middle range.")]
		public Color Band2_DimColor
		{
			get
			{ 
				return this._band2_DimColor; 
			}
			set
			{				
				_band2_DimColor = value;				
				base.Invalidate();				
			}
		}

		/// <summary>
		/// Gets or Sets the upper value for the middle bound range band.
		/// </summary>
        [Category("Behavior"), Browsable(true), DefaultValue(29204), Description("Gets or Sets the upper value for the middle bound range band.")]
		public int Band2_UpperValue
		{
			get
			{ 
				return this._band2_UpperValue; 
			}
			set
			{				
				// Bands must stay in ascending order; a value below the lower band is ignored.
				if (value == _band2_UpperValue || value < _band1_UpperValue)
				{					
					return;				
				}
				
				_band2_UpperValue = value;				
				PrepareMeter();				
				base.Invalidate();				
			}
		}

		/// <summary>
		/// Gets or Sets the color for the higher range.
		/// </summary>
        [Category("Appearance"), Browsable(true), DefaultValue(typeof(Color), "Yellow"), Description("Gets or Sets the color for the higher range.")]
		public Color Band3_Color
		{
			get
			{ 
				return this._band3_Color; 
			}
			set
			{				
				_band3_Color = value;				
				base.Invalidate();				
			}
		}

		/// <summary>
		/// Gets or Sets the dim color for the higher range.
		/// </summary>
        [Category("Appearance"), Browsable(true), DefaultValue(typeof(Color), "Goldenrod"), Description("Gets or Sets the dim color for the higher range.")]
		public Color Band3_DimColor
		{
			get
			{ 
				return this._band3_DimColor; 
			}
			set
			{				
				_band3_DimColor = value;				
				base.Invalidate();				
			}
		}

		/// <summary>
		/// Gets or Sets the upper value for the higher bound range band. Note: This property should denote the 0dB reference value.
		/// </summary>
        [Category("Behavior"), Browsable(true), DefaultValue(32768), Description("Gets or Sets the upper value for the higher bound range band. Note: This property should denote the 0dB reference value.")]
		public int Band3_UpperValue
		{
			get
			{ 
				return this._band3_UpperValue; 
			}
			set
			{				
				// Band3 must stay between Band2 and Maximum, because it is the 0 dB reference used
				// for dB conversion.
				if (value == _band3_UpperValue || value < _band2_UpperValue || value > _maximum)
				{					
					return;				
				}
				
				_band3_UpperValue = value;				
				PrepareMeter();				
				base.Invalidate();				
			}
		}

		/// <summary>
		/// Gets or Sets the color for the peak range.
		/// </summary>
        [Category("Appearance"), Browsable(true), DefaultValue(typeof(Color), "Red"), Description("Gets or Sets the color for the peak range.")]
		public Color Band4_Color
		{
			get
			{ 
				return this._band4_Color; 
			}
			set
			{				
				_band4_Color = value;				
				base.Invalidate();				
			}
		}

		/// <summary>
		/// Gets or Sets the dim color for the peak range.
		/// </summary>
        [Category("Appearance"), Browsable(true), DefaultValue(typeof(Color), "DarkRed"), Description("Gets or Sets the dim color for the peak range.")]
		public Color Band4_DimColor
		{
			get
			{ 
				return this._band4_DimColor; 
			}
			set
			{				
				_band4_DimColor = value;				
				base.Invalidate();				
			}
		}
        
		/// <summary>
		/// Gets or Sets the orientation style for the level meter.
		/// </summary>
        [Category("Appearance"), Browsable(true), DefaultValue(OrientationStyle.Vertical_BottomToTop), Description("Gets or Sets the orientation style for the level meter.")]
		public OrientationStyle Orientation
		{
			get
			{ 
				return _orientation; 
			}
			set
			{
				if (value == _orientation)
				{				
					return;		
				}
				
				// Switching between vertical and horizontal swaps width and height so the meter
				// keeps its long axis.
				if (value == OrientationStyle.Vertical_BottomToTop || value == OrientationStyle.Vertical_TopToBottom)
				{					
					if (_orientation == OrientationStyle.Horizontal_LeftToRight || _orientation == OrientationStyle .Horizontal_RightToLeft)
					{						
						this.Size = new Size (this.Height, Width);					
					}				
				}				
				else if (value == OrientationStyle.Horizontal_LeftToRight || value == OrientationStyle.Horizontal_RightToLeft)
				{					
					if (_orientation == OrientationStyle.Vertical_BottomToTop || _orientation == OrientationStyle.Vertical_TopToBottom)
					{						
						this.Size = new Size (Height, this.Width);					
					}				
				}				
				
				_orientation = value;
				
				PrepareMeter();				
				base.Invalidate();				
			}
		}

		/// <summary>
		/// Gets or Sets a threshold level above which the ValueExceeded event will be raised.
		/// </summary>
        [Category("Behavior"), Browsable(true), DefaultValue(65536), Description("Gets or Sets a threshold level above which the ValueExceeded event will be raised.")]
		public int ThresholdLevel
		{
			get
			{ 
				return _thresholdLevel; 
			}
			set
			{				
				if (value == _thresholdLevel)
				{				
					return;		
				}
				
				// The threshold is clamped to Minimum..Maximum.
				if (value < _minimum)
				{					
					_thresholdLevel = _minimum;				
				}
				else if (value > _maximum)
				{					
					_thresholdLevel = _maximum;				
				}
				else
				{			
					_thresholdLevel = value;				
				}				
      	
			}
		}

		/// <summary>
		/// Sets a new LayoutPresets _band2_UpperValue runtime.
		/// </summary>
		[Category("Appearance"), Browsable(false), RefreshProperties(RefreshProperties.All), Description("Sets a new LayoutPresets _band2_UpperValue runtime.")]
		public LayoutPresets Preset 
		{
			get
			{
				// Always reads as Custom; the setter applies a preset once and keeps no state.
				return LayoutPresets.Custom; 
			}
			set
			{
				switch (value)
				{
					case LayoutPresets.Solid :                        
						// Maximum is set before Minimum and the bands, because their setters
						// reject values outside the current range.
						Maximum = 65536;                        
						Minimum = 0;                        
						
						Band1_UpperValue = 16422;                        
						Band2_UpperValue = 29204;                        
						Band3_UpperValue = 32768;                        
						
						SmoothMove = true;                       
						ScaleLogarithmic = true;                        
						PeakFallSpeed = 10;                        
						

						ShowMarkers = ShowMarkerStyle.None;
						ShowLevelText = false;
						
						LevelTextAlign = ContentAlignment.MiddleCenter;
						UseDimBackColor = true;
						UseAlternatingColors = false;
						ShowPeak = PeakDisplayStyle.PeakFall; 
						ShowRMS = ShowRMSStyle.Manual;
						
						LineSize = 2;
                        LineSpacing = 0;
                        MarkerSize = new Size(1, 1);
						
						// The colour fields are assigned directly, which skips the Invalidate
						// their properties would trigger; the later property sets repaint anyway.
						_colorDim = Color.DimGray;                        
						_colorRMS = Color.White;                        
						Band1_Color = Color.LawnGreen;                        
						Band1_DimColor = Color.DarkGreen;                        
						Band2_Color = Color.Gold;                        
						Band2_DimColor = Color.DarkGoldenrod;                        
						Band3_Color = Color.Yellow;                        
						Band3_DimColor = Color.Goldenrod;                        
						Band4_Color = Color.Red;                        
						Band4_DimColor = Color.DarkRed;                        
						
						BackColor = Color.Black;                        
						ForeColor = Color.White;                        
						
						ThresholdLevel = 65536;
						
						// Value is set last so the positions and peak are rebuilt against the new
						// range.
						Value = 0;
						break;

					case LayoutPresets.Simple :                        
						Maximum = 32768;                        
						Minimum = 0;                        
						
						Band1_UpperValue = 16422;                        
						Band2_UpperValue = 29204;                        
						Band3_UpperValue = 32767;                        
						
						SmoothMove = false;                       
						ScaleLogarithmic = false;                        
						PeakFallSpeed = 10;                        
						

						ShowMarkers = ShowMarkerStyle.None;
						ShowLevelText = true;
						
						LevelTextAlign = ContentAlignment.MiddleCenter;
						UseDimBackColor = false;
						UseAlternatingColors = false;
						ShowPeak = PeakDisplayStyle.PeakHold; 
						ShowRMS = ShowRMSStyle.Manual;
						
						LineSize = 1;
                        LineSpacing = 0;
                        MarkerSize = new Size(1, 1);
						
						_colorDim = Color.Black;                        
						_colorRMS = Color.White;                        
						Band1_Color = Color.LawnGreen;                        
						Band1_DimColor = Color.DarkGreen;                        
						Band2_Color = Color.Gold;                        
						Band2_DimColor = Color.DarkGoldenrod;                        
						Band3_Color = Color.Yellow;                        
						Band3_DimColor = Color.Goldenrod;                        
						Band4_Color = Color.Red;                        
						Band4_DimColor = Color.DarkRed;                        
						
						BackColor = Color.Black;                        
						ForeColor = Color.DimGray;                        
						
						
						ThresholdLevel = 32768;
						
						Value = 0;
						break;

					case LayoutPresets.Autoplus :                        
						Maximum = 65536;                        
						Minimum = 0;                        
						
						Band1_UpperValue = 16422;                        
						Band2_UpperValue = 29204;                        
						Band3_UpperValue = 32768;                        
						
						SmoothMove = true;                       
						ScaleLogarithmic = true;                        
						PeakFallSpeed = 10;                        
						

						ShowMarkers = ShowMarkerStyle.None;
						ShowLevelText = true;
						
						LevelTextAlign = ContentAlignment.MiddleCenter;
						UseDimBackColor = false;
						UseAlternatingColors = true;
						ShowPeak = PeakDisplayStyle.PeakHold; 
						ShowRMS = ShowRMSStyle.Manual;
						
						LineSize = 1;
                        LineSpacing = 0;
                        MarkerSize = new Size(1, 1);
						
						_colorDim = Color.DimGray;                        
						_colorRMS = Color.Azure;                        
						Band1_Color = Color.FromArgb(179, 201, 252);
						Band1_DimColor = Color.FromArgb(127, 143, 179);
						Band2_Color = Color.FromArgb(250, 203, 146);
						Band2_DimColor = Color.FromArgb(177, 144, 104);
						Band3_Color = Color.FromArgb(255, 230, 105);
						Band3_DimColor = Color.FromArgb(220, 183, 116);
						Band4_Color = Color.FromArgb(255, 101, 101);
						Band4_DimColor = Color.FromArgb(181, 72, 72);
						
						BackColor = Color.Black;                        
						ForeColor = Color.White;                        
						
						ThresholdLevel = 32768;
						
						Value = 0;
						break;

					case LayoutPresets.LED :                        
						Maximum = 65536;                        
						Minimum = 0;                        
						
						Band1_UpperValue = 16422;                        
						Band2_UpperValue = 29204;                        
						Band3_UpperValue = 32768;                        
						
						SmoothMove = true;                       
						ScaleLogarithmic = true;                        
						PeakFallSpeed = 10;                        
						

						ShowMarkers = ShowMarkerStyle.None;
						ShowLevelText = false;
						
						LevelTextAlign = ContentAlignment.MiddleCenter;
						UseDimBackColor = true;
						UseAlternatingColors = false;
						ShowPeak = PeakDisplayStyle.No; 
						ShowRMS = ShowRMSStyle.No;
						
						LineSize = 9;
                        LineSpacing = 3;
                        MarkerSize = new Size(1, 1);
						
						_colorDim = Color.DimGray;                        
						_colorRMS = Color.White;                        
						Band1_Color = Color.Lime;
						Band1_DimColor = Color.DarkOliveGreen;
						Band2_Color = Color.Gold;                        
						Band2_DimColor = Color.DarkGoldenrod;                        
						Band3_Color = Color.Yellow;                        
						Band3_DimColor = Color.SaddleBrown;                        
						Band4_Color = Color.Red;                        
						Band4_DimColor = Color.DarkRed;                        
						
						BackColor = Color.Black;                        
						ForeColor = Color.White;                        
						
						ThresholdLevel = 65536;
						Value = 0;
						break;

					case LayoutPresets.ScaleAndPeak :                        
						Maximum = 65536;                        
						Minimum = 0;                        
						
						Band1_UpperValue = 16422;                        
						Band2_UpperValue = 29204;                        
						Band3_UpperValue = 32768;                        
						
						SmoothMove = true;                       
						ScaleLogarithmic = true;                        
						PeakFallSpeed = 10;                        
						

						ShowMarkers = ShowMarkerStyle.BothSides;
						ShowLevelText = true;
						
						LevelTextAlign = ContentAlignment.MiddleCenter;
						UseDimBackColor = true;
						UseAlternatingColors = true;
						ShowPeak = PeakDisplayStyle.PeakOnly; 
						ShowRMS = ShowRMSStyle.AutoShort;
						
						LineSize = 1;
                        LineSpacing = 0;
                        MarkerSize = new Size(2, 1);
						
						_colorDim = Color.Black;                        
						_colorRMS = Color.Silver;                        
						Band1_Color = Color.LawnGreen;                        
						Band1_DimColor = Color.Black;                        
						Band2_Color = Color.Gold;                        
						Band2_DimColor = Color.Black;                        
						Band3_Color = Color.Yellow;                        
						Band3_DimColor = Color.Black;                        
						Band4_Color = Color.Red;                        
						Band4_DimColor = Color.Black;                        
						
						BackColor = Color.Black;                        
						ForeColor = Color.White;                        
						
						ThresholdLevel = 65536;
						Value = 0;
						break;
				}
			}
		}

		#endregion

		#region Events

		/// <summary>
		/// Occurs when the peak meter level Value excceds the ThresholdLevel.
		/// </summary>
        [Category("Action"), Description("Occurs when the peak meter level Value excceds the ThresholdLevel.")]
		private PeakMeterValueEventHandler ValueExceededEvent;

    
		/// <summary>
		/// Occurs when the Value exceeds the ThresholdLevel.
		/// </summary>
		public event PeakMeterValueEventHandler ValueExceeded
		{
			add 
			{
				ValueExceededEvent += value; 
			}
			remove 
			{
				ValueExceededEvent -= value;
			}
		}

		#endregion

		#region Custom members

		private StringFormat _stringFormat;
		private Color _colorDim;
		private Color _colorRMS;
		private Color _band1_Color;
		private Color _band1_DimColor;
		private Color _band2_Color;
		private Color _band2_DimColor;
		private Color _band3_Color;
		private Color _band3_DimColor;
		private Color _band4_Color;
		private Color _band4_DimColor;
		private int _valuePosition;
		private int _peakPosition;
		private int _rmsPosition;
		private ToolTip _toolTip;
		private IContainer _container;
		private ShowMarkerStyle _markerStyle;
		private bool _showLevelText;
		private double _sumOfSquares;
		private double _sum;
		private int _rmsSampleCount;
		private ShowToolTipStyle _toolTipStyle;
		private int _lineSpacing;
		private int _minimum;
		private int _peakValue;
		private int _peakHoldCounter;
		private int _value;
		private int _valueRMS;
		private OrientationStyle _orientation;

		private int _peakSampleValue = 65536;		
		private int _displayHeight = 200;		
		private int _displayWidth = 8;		
		private int _band1Position = 110;		
		private int _band2Position = 149;		
		private int _band3Position = 157;

		private System.Drawing.ContentAlignment _levelTextAlignment = ContentAlignment.MiddleCenter;
		private bool _useDimBackColor = true;
		private bool _useAlternatingColors = true;
		/// <summary>
		/// Scale labels by raw level. With the default range they correspond to the dB text shown
		/// relative to 32768; for example 16422 is -6 dB.
		/// </summary>
		private LevelTextEntry[] _levelText = new LevelTextEntry[] {new LevelTextEntry(328, "-40"), 
																	   new LevelTextEntry(3277, "-20"), 
																	   new LevelTextEntry(10362, "-10"), 
																	   new LevelTextEntry(16422, "-6"), 
																	   new LevelTextEntry(29204, "-1"), 
																	   new LevelTextEntry(32768, "0"), 
																	   new LevelTextEntry(46285, "+3")};

     	
		private PeakDisplayStyle _peakDisplayStyle = PeakDisplayStyle.PeakFall;  
		private int _peakFallSpeed = 10;
		private int _rmsSampleLimit = 5;

		private ShowRMSStyle _showRms = ShowRMSStyle.Manual;

		private bool _scaleLogarithmic = true;       
		private int _lineSize = 1; 
		private Size _markerSize = new Size(1, 1);
		private int _maximum = 65536;
		private int _band1_UpperValue = 16422;       
		private int _band2_UpperValue = 29204;       
		private int _band3_UpperValue = 32768;
        
		private int _thresholdLevel = 65536;

		/// <summary>
		/// Gets or Sets if falling level values should be smoothed for nicer display.
		/// </summary>
        [Category("Behavior"), Browsable(true), DefaultValue(true), Description("Gets or Sets if falling level values should be smoothed for nicer display.")]
		public bool SmoothMove { get; set; } = true;

		/// <summary>
		/// Various enumeration values. Determines how to show the peak level Value.
		/// </summary>
		public enum PeakDisplayStyle
		{
			/// <summary>
			/// Don#t give indication about the peaks.
			/// </summary>
			No,
			/// <summary>
			/// Show the peak level Value. It will NOT FALL at all. This implementation allows you to see peaks between drawing _colorRMS repainting.
			/// </summary>
			PeakHold,
			/// <summary>
			/// Show the peak level Value. Allows you to specify the peakfall speed (0 = hold only, 200 = very slow, 10 = default, 1 = very fast).
			/// </summary>
			PeakFall,
			/// <summary>
			/// Do not show the level Value but only the Peak.
			/// </summary>
			PeakOnly,
			/// <summary>
			/// Do not show the level Value but only the additional RMS if it (RMS) has different value than (Value).
			/// </summary>
			RMSOnly
		}
		/// <summary>
		/// Various enumeration values. Determines how to show the additional RMS level Value.
		/// </summary>
		public enum ShowRMSStyle
		{
			/// <summary>
			/// Don't show RMS values.
			/// </summary>
			No,
			/// <summary>
			/// Automatically calculates and displays RMS values (smaller interval for smoothing = faster responsibility).
			/// </summary>
			AutoShort,
			/// <summary>
			/// Automatically calculates and displays RMS values (greater interval for smoothing = slower responsibility).
			/// </summary>
			AutoLong,
			/// <summary>
			/// Show RMS values set up manually through the RMS (RMSLevelValue) property.
			/// </summary>
			Manual
		}
		/// <summary>
		/// Various enumeration values. Determines how to show and draw the level meter.
		/// </summary>			
		public enum OrientationStyle
		{			
			/// <summary>			
			/// Draw vertically from bottom to top.			
			/// </summary>			
			Vertical_BottomToTop,			
			/// <summary>			
			/// Draw vertically from top to bottom.			
			/// </summary>			
			Vertical_TopToBottom,			
			/// <summary>			
			/// Draw horizontally from left to right.			
			/// </summary>			
			Horizontal_LeftToRight,			
			/// <summary>			
			/// Draw horizontally from right to left.			
			/// </summary>			
			Horizontal_RightToLeft		
		}

		/// <summary>
		/// Various enumeration values. Determines where to display a line marker
		/// </summary>
		public enum ShowMarkerStyle
		{
			/// <summary>
			/// Don't show the markers. 
			/// </summary>
			None,
			/// <summary>
			/// Show the markers left (in horizontal mode) or above.
			/// </summary>
			LeftOrTop,
			/// <summary>
			/// Show the markers right (in horizontal mode) or below.
			/// </summary>
			RightOrBottom,
			/// <summary>
			/// Draw markers on both sides, right and left (in horizontal mode) or top and bottom.
			/// </summary>
			BothSides
		}

		/// <summary>
		/// Determines how to show the tool tip window.
		/// </summary>
		public enum ShowToolTipStyle
		{
			/// <summary>
			/// Do not show a ToolTip window when the Value is changed.
			/// </summary>
			None,
			/// <summary>
			/// Shows in the ToolTip the Value in dB.
			/// </summary>
			ShowValueDB,
			/// <summary>
			/// Shows in the ToolTip the RMS Value.
			/// </summary>
			ShowValueRMS
		}

		/// <summary>
		/// Various predefined screen layout styles.
		/// </summary>
		public enum LayoutPresets
		{								
			/// <summary>
			/// Custom values set up in editor or through code. No changes to the current settings will be applied when this value is set.
			/// </summary>
			Custom,
			/// <summary>
			/// Applies a facy single line layout.
			/// </summary>
			Solid,	
			/// <summary>
			/// Simple layout with two color lines.
			/// </summary>
			Simple,
			/// <summary>
			/// An improved peak meter model with a smoothed value movement and simple background lines.
			/// </summary>
			Autoplus,
			/// <summary>
			/// Apply this layout if you want to draw peak meter with an LED bar layout.
			/// </summary>
			LED,
			/// <summary>
			/// This layout shows scale marks and also the peak level.
			/// </summary>
			ScaleAndPeak					
		}
		
		/// <summary>
		/// Represents the arguments of an ValueExceeded event.
		/// </summary>
		public class PeakMeterValueEventArgs : EventArgs 
		{								
			private double peakValue;		
			
			/// <summary>
			/// Gets or Sets the level Value that caused the ValueExceeded event to be raised.
			/// </summary>
			public double Value
			{
				get
				{ 
					return peakValue; 
				}			
			}
			/// <summary>
			/// Initializes a new instance of the PeakMeterValueEventArgs class.
			/// </summary>
			/// <param name="value">Peak meter level Value that caused the ValueExceeded event to be raised.</param>
			public PeakMeterValueEventArgs(double value)
			{	
				peakValue = value;		
			}
			/// <summary>
			/// Overrides System.Object.ToString().
			/// </summary>
			/// <returns>A representation of the event argument.</returns>
			public override string ToString() 
			{				
				return string.Format("Value={0}", peakValue);			
			}		
		}

		// Delegate declaration.
		/// <summary>
		/// Represents a method for the ValueExceeded event.
		/// </summary>
		public delegate void PeakMeterValueEventHandler(object sender, PeakMeterValueEventArgs e);
		#endregion
		#region Constructor

		/// <summary>
		/// Initializes a new instance of the PeakMeter class.
		/// </summary>
		public PeakMeter()
		{
			// set default values
			_stringFormat = (StringFormat)StringFormat.GenericTypographic.Clone();
			
			_colorDim = Color.DimGray;			
			_colorRMS = Color.White;			
			_band1_Color = Color.LawnGreen;			
			_band1_DimColor = Color.DarkGreen;			
			_band2_Color = Color.Gold;			
			_band2_DimColor = Color.DarkGoldenrod;			
			_band3_Color = Color.Yellow;			
			_band3_DimColor = Color.Goldenrod;						
			_band4_Color = Color.Red;			
			_band4_DimColor = Color.DarkRed;

			// set styles
			SetStyle(ControlStyles.UserPaint | ControlStyles.Opaque | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);			
			SetStyle(ControlStyles.Selectable, false);

			// restore default values
			DefaultLevelTextSettings();

			// update styles
			UpdateStyles();

			// prepare first meter
			PrepareMeter();
		}

		#endregion

		#region Dispose
		/// <summary>
		/// Releases all resources used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// The container owns the tooltip, so disposing the container releases the tooltip too.
			if (disposing && _container != null)    			
			{    
				_container.Dispose();     			
			}
            _stringFormat.Dispose();
			base.Dispose (disposing);
		}
		#endregion

		#region Private functions
		private void PrepareMeter()		
		{			
			// Every position calculation divides by this span, so Minimum and Maximum must differ
			// for the positions to be finite.
			_peakSampleValue = _maximum - _minimum;						
			switch (_orientation)			
			{				
				case OrientationStyle.Vertical_BottomToTop:				
				case OrientationStyle.Vertical_TopToBottom:					
					// For horizontal orientations "height" means the long axis, so all the scale
					// maths can stay in one vertical coordinate system.
					_displayHeight = Height;					
					_displayWidth = Width;					
					break;				
				case OrientationStyle.Horizontal_LeftToRight:				
				case OrientationStyle.Horizontal_RightToLeft:					
					_displayHeight = Width;					
					_displayWidth = Height;					
					break;			
			}			
			if (_scaleLogarithmic)            
			{				
				_band1Position = Convert.ToInt32(Math.Round(LogScale(_band1_UpperValue - _minimum, _peakSampleValue, _displayHeight)));			
				_band2Position = Convert.ToInt32(Math.Round(LogScale(_band2_UpperValue - _minimum, _peakSampleValue, _displayHeight)));			
				_band3Position = Convert.ToInt32(Math.Round(LogScale(_band3_UpperValue - _minimum, _peakSampleValue, _displayHeight)));						
			}            
			else            
			{				
				_band1Position = Convert.ToInt32(Math.Round((double)(_band1_UpperValue - _minimum) / _peakSampleValue * _displayHeight));
				_band2Position = Convert.ToInt32(Math.Round((double)(_band2_UpperValue - _minimum) / _peakSampleValue * _displayHeight));
				_band3Position = Convert.ToInt32(Math.Round((double)(_band3_UpperValue - _minimum) / _peakSampleValue * _displayHeight));
			}
			
			// Band positions and value positions both depend on the display size and scale mode,
			// so they are rebuilt together.
			ScaleMeter();			
		}

		private void ScaleMeter()		
		{		
			if (_scaleLogarithmic)            
			{				
				_valuePosition = Convert.ToInt32(Math.Round(LogScale(_value - _minimum, _peakSampleValue, _displayHeight)));								
				
				_peakPosition = Convert.ToInt32(Math.Round(LogScale(_peakValue - _minimum, _peakSampleValue, _displayHeight)));							
			}        
			else            
			{				
				_valuePosition = Convert.ToInt32(Math.Round((double)(_value - _minimum) / _peakSampleValue * _displayHeight));
				_peakPosition = Convert.ToInt32(Math.Round((double)(_peakValue - _minimum) / _peakSampleValue * _displayHeight));
			}		
		}

		private int DrawLine(Graphics graphic, Color color, int position, int width)
		{
			int drawn = 0;
			try
			{
				// Pens come from a shared cache, so use of the cache is serialised through its
				// SyncRoot.
				lock (GDICache.SyncRoot)
				{			
					Pen pen = GDICache.Instance.GetColorPen(color);            
					if (_orientation == OrientationStyle.Vertical_BottomToTop || _orientation == OrientationStyle.Vertical_TopToBottom)			
					{				
						graphic.DrawLine(pen, 1, position, width - 2, position);			
					}            
					else if (_orientation == OrientationStyle.Horizontal_LeftToRight || _orientation == OrientationStyle.Horizontal_RightToLeft)			
					{				
						graphic.DrawLine(pen, position, 1, position, width - 2);			
					}
					if (_lineSize > 1)
					{					
						// Draws the remaining _lineSize - 1 rows next to the first one, moving in
						// the direction of growth for the current orientation. The return value
						// counts only these extra rows, which OnPaint adds to j to skip them.
						for(int i = 1; i <= _lineSize - 1; i++)					
						{						
							switch (_orientation)						
							{							
								case OrientationStyle.Vertical_BottomToTop:
									position--;								
									graphic.DrawLine(pen, 1, position, width - 2, position);
									break;
								case OrientationStyle.Vertical_TopToBottom:
									position++;								
									graphic.DrawLine(pen, 1, position, width - 2, position);
									break;								
								case OrientationStyle.Horizontal_LeftToRight:
									position++;								
									graphic.DrawLine(pen, position, 1, position, width - 2);
									break;
								case OrientationStyle.Horizontal_RightToLeft:
									position--;								
									graphic.DrawLine(pen, position, 1, position, width - 2);
									break;
							}
							drawn++;						
						}					
					}				
				}
			}
			catch { }
			return drawn;		
		}

		private void DrawMarker(Graphics graphic, int width, int position, Size markerSize)
		{			
			try
			{				
				// A pen thicker than 1 is centred on the line, so a marker gets one extra pixel of
				// length to cover its edge.
				int i = -1;
				
				if (markerSize.Height > 1)				
				{					
					i = 0;				
				}				
				switch (_orientation)				
				{					
					case OrientationStyle.Vertical_BottomToTop:						
						
						if (_markerStyle == ShowMarkerStyle.BothSides || _markerStyle == ShowMarkerStyle.LeftOrTop)						
						{							
							// Bottom-to-top positions are measured from the bottom, so they are
							// flipped into client coordinates.
							graphic.DrawLine(GDICache.Instance.GetColorPen(ForeColor, markerSize.Height), -1, _displayHeight - position - 1, markerSize.Width + i, _displayHeight - position - 1);						
						}						
						if (_markerStyle == ShowMarkerStyle.BothSides || _markerStyle == ShowMarkerStyle.RightOrBottom)						
						{							
							graphic.DrawLine(GDICache.Instance.GetColorPen(ForeColor, markerSize.Height), width - markerSize.Width, _displayHeight - position - 1, width, _displayHeight - position - 1);						
						}						
						break;					
					case OrientationStyle.Vertical_TopToBottom:						
						
						if (_markerStyle == ShowMarkerStyle.BothSides || _markerStyle == ShowMarkerStyle.LeftOrTop)						
						{							
							graphic.DrawLine(GDICache.Instance.GetColorPen(ForeColor, markerSize.Height), -1, position, markerSize.Width + i, position);						
						}						
						if (_markerStyle == ShowMarkerStyle.BothSides || _markerStyle == ShowMarkerStyle.RightOrBottom)						
						{							
							graphic.DrawLine(GDICache.Instance.GetColorPen(ForeColor, markerSize.Height), width - markerSize.Width, position, width, position);						
						}						
						break;					
					case OrientationStyle.Horizontal_LeftToRight:						
						
						if (_markerStyle == ShowMarkerStyle.BothSides || _markerStyle == ShowMarkerStyle.LeftOrTop)						
						{							
							graphic.DrawLine(GDICache.Instance.GetColorPen(ForeColor, markerSize.Height), position, -1, position, markerSize.Width + i);						
						}						
						if (_markerStyle == ShowMarkerStyle.BothSides || _markerStyle == ShowMarkerStyle.RightOrBottom)						
						{							
							graphic.DrawLine(GDICache.Instance.GetColorPen(ForeColor, markerSize.Height), position, width - markerSize.Width, position, width);						
						}						
						break;					
					case OrientationStyle.Horizontal_RightToLeft:						
						
						if (_markerStyle == ShowMarkerStyle.BothSides || _markerStyle == ShowMarkerStyle.LeftOrTop)						
						{							
							graphic.DrawLine(GDICache.Instance.GetColorPen(ForeColor, markerSize.Height), _displayHeight - position - 1, -1, _displayHeight - position - 1, markerSize.Width + i);						
						}						
						if (_markerStyle == ShowMarkerStyle.BothSides || _markerStyle == ShowMarkerStyle.RightOrBottom)						
						{							
							graphic.DrawLine(GDICache.Instance.GetColorPen(ForeColor, markerSize.Height), _displayHeight - position - 1, width - markerSize.Width, _displayHeight - position - 1, width);						
						}						
						break;				
				}			
			} 
			catch { } 		
		} 
    
		private void DrawLevelText(System.Drawing.Graphics graphic)        
		{			
			// Draw text            			
			if (_levelText == null || _levelText.Length == 0)			
			{				
				// No level text set up				
				return;			
			}			
			
			int i = 1;			
			switch (_levelTextAlignment)			
			{				
				case ContentAlignment.BottomCenter:					
					if (_orientation == OrientationStyle.Vertical_BottomToTop || _orientation == OrientationStyle.Vertical_TopToBottom)					
					{						
						_stringFormat.Alignment = StringAlignment.Center;						
						_stringFormat.LineAlignment = StringAlignment.Near;						
						// i is the cross-axis coordinate for the text anchor: 0, middle, or the
						// far edge, paired with the string alignment below.
						i = Convert.ToInt32(_displayWidth / 2d);					
					}					
					else					
					{						
						_stringFormat.Alignment = StringAlignment.Center;						
						_stringFormat.LineAlignment = StringAlignment.Far;						
						i = _displayWidth - 1;					
					}					
					break;				
				case ContentAlignment.BottomRight:					
					if (_orientation == OrientationStyle.Vertical_BottomToTop || _orientation == OrientationStyle.Vertical_TopToBottom)					
					{						
						_stringFormat.Alignment = StringAlignment.Far;						
						_stringFormat.LineAlignment = StringAlignment.Near;						
						i = _displayWidth - 1;					
					}										
					else					
					{						
						_stringFormat.Alignment = StringAlignment.Near;						
						_stringFormat.LineAlignment = StringAlignment.Far;						
						i = _displayWidth - 1;					
					}					
					break;				
				case ContentAlignment.MiddleRight:					
					if (_orientation == OrientationStyle.Vertical_BottomToTop || _orientation == OrientationStyle.Vertical_TopToBottom)					
					{						
						_stringFormat.Alignment = StringAlignment.Far;						
						_stringFormat.LineAlignment = StringAlignment.Center;						
						i = _displayWidth - 1;					
					}					
					else					
					{						
						_stringFormat.Alignment = StringAlignment.Near;						
						_stringFormat.LineAlignment = StringAlignment.Center;						
						i = Convert.ToInt32(_displayWidth / 2d);					
					}					
					break;				
				case ContentAlignment.BottomLeft:					
					if (_orientation == OrientationStyle.Vertical_BottomToTop || _orientation == OrientationStyle.Vertical_TopToBottom)					
					{						
						_stringFormat.Alignment = StringAlignment.Near;						
						_stringFormat.LineAlignment = StringAlignment.Near;						
						i = 0;					
					}					
					else					
					{						
						_stringFormat.Alignment = StringAlignment.Far;						
						_stringFormat.LineAlignment = StringAlignment.Far;						
						i = _displayWidth - 1;					
					}					
					break;				
				case ContentAlignment.TopLeft:					
					if (_orientation == OrientationStyle.Vertical_BottomToTop || _orientation == OrientationStyle.Vertical_TopToBottom)					
					{						
						_stringFormat.Alignment = StringAlignment.Near;						
						_stringFormat.LineAlignment = StringAlignment.Far;						
						i = 0;					
					}					
					else					
					{						
						_stringFormat.Alignment = StringAlignment.Far;						
						_stringFormat.LineAlignment = StringAlignment.Near;						
						i = 0;					
					}					
					break;				
				case ContentAlignment.TopCenter:					
					if (_orientation == OrientationStyle.Vertical_BottomToTop || _orientation == OrientationStyle.Vertical_TopToBottom)					
					{						
						_stringFormat.Alignment = StringAlignment.Center;						
						_stringFormat.LineAlignment = StringAlignment.Far;						
						i = Convert.ToInt32(_displayWidth / 2d);					
					}					
					else					
					{						
						_stringFormat.Alignment = StringAlignment.Center;						
						_stringFormat.LineAlignment = StringAlignment.Near;						
						i = 0;					
					}					
					break;				
				case ContentAlignment.TopRight:					
					if (_orientation == OrientationStyle.Vertical_BottomToTop || _orientation == OrientationStyle.Vertical_TopToBottom)					
					{						
						_stringFormat.Alignment = StringAlignment.Far;						
						_stringFormat.LineAlignment = StringAlignment.Far;						
						i = _displayWidth - 1;					
					}										
					else					
					{						
						_stringFormat.Alignment = StringAlignment.Near;						
						_stringFormat.LineAlignment = StringAlignment.Near;						
						i = 0;					
					}					
					break;				
				case ContentAlignment.MiddleLeft:					
					if (_orientation == OrientationStyle.Vertical_BottomToTop || _orientation == OrientationStyle.Vertical_TopToBottom)					
					{						
						_stringFormat.Alignment = StringAlignment.Near;						
						_stringFormat.LineAlignment = StringAlignment.Center;						
						i = 0;					
					}					
					else					
					{						
						_stringFormat.Alignment = StringAlignment.Far;						
						_stringFormat.LineAlignment = StringAlignment.Center;						
						i = Convert.ToInt32(_displayWidth / 2d);					
					}					
					break;				
				case ContentAlignment.MiddleCenter:					
					_stringFormat.Alignment = StringAlignment.Center;					
					_stringFormat.LineAlignment = StringAlignment.Center;					
					i = Convert.ToInt32(_displayWidth / 2d);					
					break;			
			}			
			
			foreach (LevelTextEntry level in _levelText)			
			{				
				try				
				{					
					// Each label is placed with the same linear or logarithmic mapping as the
					// bars, so the text lines up with the drawn levels.
					int num = Convert.ToInt32(_scaleLogarithmic ? Convert.ToInt32(Math.Round(LogScale(Convert.ToInt32(level.Level) - _minimum, Convert.ToInt32(_peakSampleValue), _displayHeight))) : Convert.ToInt32(Math.Round((level.Level - _minimum) / Convert.ToDouble(_peakSampleValue) * _displayHeight)));					
					
					if ((int)_markerStyle != Convert.ToInt32(ShowMarkerStyle.None))					
					{						
						DrawMarker(graphic, _displayWidth, num, _markerSize);					
					}					
					if (_showLevelText && level.Text != null && level.Text.Length > 0)					
					{						
						lock (GDICache.SyncRoot)						
						{							
							Brush b = GDICache.Instance.GetSolidBrush(ForeColor);							
							switch (_orientation)							
							{								
								case OrientationStyle.Vertical_BottomToTop:																								
									graphic.DrawString(level.Text, Font, b, i, _displayHeight - num, _stringFormat);									
									break;									
								case OrientationStyle.Vertical_TopToBottom:																							
									graphic.DrawString(level.Text, Font, b, i, num, _stringFormat);									
									break;									
								case OrientationStyle.Horizontal_LeftToRight:																		
									graphic.DrawString(level.Text, Font, b, num, i, _stringFormat);									
									break;									
								case OrientationStyle.Horizontal_RightToLeft:																		
									graphic.DrawString(level.Text, Font, b, _displayHeight - num, i, _stringFormat);									
									break;							
							}						
						}					
					}				
				} 
				catch { }			
			}		
		}		
		
		private void ShowTheToolTip()		
		{			
			switch (_toolTipStyle)			
			{				
				case ShowToolTipStyle.ShowValueDB:					
					_toolTip.SetToolTip(this, ValueDB.ToString("#,##0.00 dB (Peak)"));					
					break;				
				case ShowToolTipStyle.ShowValueRMS:					
					_toolTip.SetToolTip(this, Convert.ToString(LevelToDB(_valueRMS - _minimum, _band3_UpperValue - _minimum).ToString("#,##0.00 dB (RMS)")));					
					break;			
			}		
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		internal void DefaultLevelTextSettings()
		{
			_levelText = new LevelTextEntry[] {new LevelTextEntry(328, "-40"), 
												  new LevelTextEntry(3277, "-20"), 
												  new LevelTextEntry(10362, "-10"), 
												  new LevelTextEntry(16422, "-6"), 
												  new LevelTextEntry(29204, "-1"), 
												  new LevelTextEntry(32768, "0"), 
												  new LevelTextEntry(46285, "+3")};

			Invalidate();
		}

		#endregion

		#region Protected functions
		/// <summary>
		/// Raises the PeakMeterValueEvent event. 
		/// </summary>
		/// <param name="e">A PeakMeterValueEventArgs that contains event data.</param>
		protected virtual void OnPeakMeterValueExceeded(PeakMeterValueEventArgs e)
		{
			ValueExceededEvent?.Invoke(this, e);
		}

		#endregion
    
		#region Available public functions

		/// <summary>
		/// Clears the Value and Peak values of the current leveled meter.
		/// </summary>
		public void ClearPeak()
		{		
			// PrepareMeter runs after the peak is cleared so ScaleMeter picks up the new peak
			// position.
			_peakValue = _minimum;		
			PrepareMeter();		
			_valueRMS = _minimum;		
			_sumOfSquares = 0;		
			_sum = 0;		
			_rmsSampleCount = 0;		
			_rmsPosition = Convert.ToInt32(_scaleLogarithmic ? Convert.ToInt32(Math.Round(LogScale(_valueRMS - _minimum, _peakSampleValue, _displayHeight))) : Convert.ToInt32(Math.Round((double)(_valueRMS - _minimum) / _peakSampleValue * _displayHeight)));		
			base.Invalidate();		
		}		
		
		protected override void OnPaint(PaintEventArgs e)		
		{			
			try
			{				
				Graphics graph = e.Graphics;
				
				graph.SmoothingMode = SmoothingMode.Default;
				graph.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
				// The control is opaque and paints everything itself, so the whole surface is
				// cleared first.
				graph.Clear(BackColor);
				
				int position = 0;				
				bool useDim = true;				
				int lastLine = 0;				
				
				if (_peakDisplayStyle != PeakDisplayStyle.PeakOnly && _peakDisplayStyle != PeakDisplayStyle.RMSOnly)				
				{					
					// j walks the scale from the bottom; each step skips the rows DrawLine already
					// filled plus _lineSpacing empty rows.
					for (int j = 0; j < _displayHeight; j = lastLine + _lineSpacing + 1)					
					{						
						switch (_orientation)						
						{							
							case OrientationStyle.Vertical_BottomToTop:								
								position = (_displayHeight - j) - 1;								
								break;	
							case OrientationStyle.Vertical_TopToBottom:								
								position = j;								
								break;							
							case OrientationStyle.Horizontal_LeftToRight:								
								position = j;								
								break;							
							case OrientationStyle.Horizontal_RightToLeft:								
								position = (_displayHeight - j) - 1;								
								break;						
						}						
						
						// With alternating colours useDim flips on every line; without them it
						// stays false.
						useDim = _useAlternatingColors && !useDim;						
						Color orangered = _band1_Color;						
						// Lines at or below the value take the colour of the band they fall in;
						// higher bands are checked first.
						if (j <= _valuePosition && _value > _minimum)						
						{							
							if (j > _band3Position)							
							{								
								orangered = !useDim ? _band4_Color : _band4_DimColor;							
							}							
							else if (j > _band2Position)							
							{								
								orangered = !useDim ? _band3_Color : _band3_DimColor;							
							}							
							else if (j > _band1Position)							
							{								
								orangered = !useDim ? _band2_Color : _band2_DimColor;							
							}							
							else if (useDim)							
							{								
								orangered = _band1_DimColor;							
							}							
							
							lastLine = j + DrawLine(graph, orangered, position, _displayWidth);						
						}						
						else if (useDim || !_useAlternatingColors)						
						{							
							Color colorDim = _colorDim;							
							if (_useDimBackColor)							
							{								
								colorDim = j > _band3Position ? _band4_DimColor : (j > _band2Position ? _band3_DimColor : (j > _band1Position ? _band2_DimColor : _band1_DimColor));							
							}							
							
							lastLine = j + DrawLine(graph, colorDim, position, _displayWidth);						
						}						
						else						
						{							
							// A skipped alternate background line still uses up its rows so the
							// LED spacing stays regular.
							lastLine = j + (_lineSize - 1);						
						}					
					}				
				}				
				
				if (_peakDisplayStyle != PeakDisplayStyle.No && _peakDisplayStyle != PeakDisplayStyle.RMSOnly && _peakValue > _minimum)				
				{					
					if (_lineSize > 1 || _lineSpacing > 0)					
					{						
						// Meant to snap the peak onto the LED line grid, so it lines up with the
						// lines drawn by the loop above.
						_peakPosition = Convert.ToInt32((double)_peakPosition / (_lineSize + _lineSpacing) * (_lineSize + _lineSpacing));					
					}					
					switch (_orientation)					
					{						
						case OrientationStyle.Vertical_BottomToTop:							
							position = (_displayHeight - _peakPosition) - 1;							
							// The peak can sit at the full display height, which would map to row
							// -1, so it is clamped to the visible edge.
							if (position < 0)							
							{								
								position = 0;							
							}							
							break;						
						case OrientationStyle.Vertical_TopToBottom:							
							position = _peakPosition;							
							if (position >= _displayHeight)							
							{								
								position = _displayHeight - 1;							
							}							
							break;						
						case OrientationStyle.Horizontal_LeftToRight:							
							position = _peakPosition;							
							if (position >= _displayHeight)							
							{								
								position = _displayHeight - 1;							
							}							
							break;						
						case OrientationStyle.Horizontal_RightToLeft:							
							position = (_displayHeight - _peakPosition) - 1;							
							if (position < 0)							
							{								
								position = 0;							
							}							
							break;					
					}					
					
					// The peak takes the colour of the band that holds its value, using raw values
					// rather than pixel positions.
					Color orange = _peakValue <= _band3_UpperValue ? _peakValue <= _band2_UpperValue ? _peakValue <= _band1_UpperValue ? _band1_Color : _band2_Color : _band3_Color : _band4_Color;					
					DrawLine(graph, orange, position, _displayWidth);				
				}				
				
				if (_showRms != ShowRMSStyle.No && _valueRMS > _minimum)				
				{					
					if (_lineSize > 1 || _lineSpacing > 0)					
					{						
						_rmsPosition = Convert.ToInt32((double)_rmsPosition / (_lineSize + _lineSpacing) * (_lineSize + _lineSpacing));					
					}					
					switch (_orientation)					
					{						
						case OrientationStyle.Vertical_BottomToTop:							
							position = (_displayHeight - _rmsPosition) - 1;							
							if (position < 0)							
							{								
								position = 0;							
							}							
							break;						
						case OrientationStyle.Vertical_TopToBottom:							
							position = _rmsPosition;							
							if (position >= _displayHeight)							
							{								
								position = _displayHeight - 1;							
							}							
							break;						
						case OrientationStyle.Horizontal_LeftToRight:							
							position = _rmsPosition;							
							if (position >= _displayHeight)							
							{								
								position = _displayHeight - 1;							
							}							
							break;						
						case OrientationStyle.Horizontal_RightToLeft:																					
							position = (_displayHeight - _rmsPosition) - 1;							
							if (position < 0)							
							{								
								position = 0;							
							}							
							break;					
					}					
					DrawLine(graph, _colorRMS, position, _displayWidth);				
				}				
				try
				{					
					if (_markerStyle != ShowMarkerStyle.None)					
					{						
						// Band boundary markers are drawn only when no level text table exists;
						// otherwise DrawLevelText draws the markers at each label.
						if (_levelText == null || _levelText.Length < 1)						
						{							
							DrawMarker(graph, _displayWidth, _band1Position, _markerSize);							
							DrawMarker(graph, _displayWidth, _band2Position, _markerSize);							
							DrawMarker(graph, _displayWidth, _band3Position, _markerSize);						
						}					
					}					
					
					DrawLevelText(graph);				
				}				
				catch { }			
			}			
			catch { }		
		}
		
		#endregion
    
		#region Protected overriden functions

		/// <summary>
		/// Occurs as the meter BackColor changes.
		/// </summary>
		/// <param name="e">An EventArgs containing event data.</param>
		protected override void OnBackColorChanged(EventArgs e)
		{
			Invalidate();

			base.OnBackColorChanged (e);
		}

		/// <summary>
		/// Occurs as the meter ForeColor changes.
		/// </summary>
		/// <param name="e">An EventArgs containing event data.</param>
		protected override void OnForeColorChanged(EventArgs e)
		{
			Invalidate();

			base.OnForeColorChanged (e);
		}


		/// <summary>
		/// Occurs when the meter is resized.
		/// </summary>
		/// <param name="e">An EventArgs containing event data.</param>
		protected override void OnResize(EventArgs e)
		{
			base.OnResize (e);

			// The resize is handled first by the base class so Width and Height are current before
			// the pixel positions are rebuilt.
			PrepareMeter();
			Invalidate();
		}

		/// <summary>
		/// Occurs when the font of the meter changes.
		/// </summary>
		/// <param name="e">An EventArgs containing event data.</param>
		protected override void OnFontChanged(EventArgs e)
		{
			Invalidate();

			base.OnFontChanged (e);
		}

		#endregion

        private void InitializeToolTip()
        {
            this._container = new System.ComponentModel.Container();
            this._toolTip = new System.Windows.Forms.ToolTip(this._container);
            this.SuspendLayout();
            // 
            // _toolTip
            // 
            this._toolTip.Active = false;
            this._toolTip.AutomaticDelay = 100;
            this._toolTip.UseFading = false;
            // 
            // PeakMeter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(5F, 9F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.White;
            this.Name = "PeakMeter";
            this.Size = new System.Drawing.Size(16, 200);
            this.ResumeLayout(false);
        }

		internal static double LevelToDB(int level, int reference)
		{
			// A level of 0 gives negative infinity, which is reported as -999 so callers get a
			// finite sentinel; DBToLevel maps -999 back to 0.
			double num = 20 * Math.Log10(level / (double)reference);
			if (double.IsNegativeInfinity(num))
			{
				return -999;
			}
			return num;
		}
		
		internal static int DBToLevel(double db, int reference)
		{			
			if (db == -999)			
			{				
				return 0;			
			}			
			
			// Inverse of LevelToDB: reference * 10^(db/20). For reference 32768, -6 dB gives about
			// 16422, the default Band1 upper value.
			return Convert.ToInt32(Math.Round(reference * Math.Pow(10d, db / 20d)));
		}

		internal static double LogScale(int level, int range, int size)
		{
			// Maps a level to pixels as log10(10*level/range + 1) * size, clamped to 0..size. A
			// full range gives log10(11) ≈ 1.04, so it reaches the top just under the maximum;
			// with range 65536 and size 200, level 32768 gives log10(6) * 200 ≈ 156.
			double num = Math.Log10((level / (range / 10.0)) + 1.0) * size;
			if (num > size)
			{
				num = size;
			}
			else if (num < 0.0)
			{
				num = 0.0;
			}
			return num;
		}

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // PeakMeter
            // 
            this.Name = "PeakMeter";
            this.Size = new System.Drawing.Size(55, 150);
           this.Load += new System.EventHandler(this.PeakMeter_Load_1);
            this.ResumeLayout(false);

        }

        private void PeakMeter_Load(object sender, EventArgs e)
        {


        }

        private void PeakMeter_Load_1(object sender, EventArgs e)
        {

        }
    }
}
