/*
 * Declares the public label callback delegates and the enumerations for easing, needle, pivot,
 * backing, oversweep, orientation, title position and duplicate-label options. Every enum here
 * except EasingFunctionType gives each member the same number as the same-named internal enum in
 * Infragistics.Controls.Gauges, so a numeric cast between a pair keeps each member's meaning.
 */
namespace Infragistics.Win.DataVisualization
{
    public delegate void AlignLinearGraphLabelHandler(object sender, AlignLinearGraphLabelEventArgs args);
    
    public delegate void AlignRadialGaugeLabelHandler(object sender, AlignRadialGaugeLabelEventArgs args);

    /// <summary>
    /// Members carry no explicit values, so they are numbered 0 to 8 in order: None is 0, SineEase
    /// is 5 and CustomEase is 8, and inserting a member shifts every later number.
    /// </summary>
    public enum EasingFunctionType
	{
		None,

		QuadricEase,
		CubicEase,
		QuarticEase,
		QuinticEase,

		SineEase,

		BounceEase,
		
		CircleEase,

		CustomEase
	}

    public delegate void FormatLinearGraphLabelHandler(object sender, FormatLinearGraphLabelEventArgs args);

    public delegate void FormatRadialGaugeLabelHandler(object sender, FormatRadialGaugeLabelEventArgs args);

    
    public enum LinearGraphNeedleShape
    {
        Custom = 0,

        Rectangle = 1,

        Triangle = 2,

        Needle = 3,

        Trapezoid = 4
    }

    public enum LinearScaleOrientation
    {
        Horizontal   = 0,

        Vertical    = 1,
    }

    public enum RadialGaugeBackingShape
    {
        Circular = 0,

        Fitted = 1
    }

    public enum RadialGaugeDuplicateLabelOmissionStrategy
    {
        OmitLast = 0,

        OmitFirst = 1,

        OmitNeither = 2,

        OmitBoth = 3
    }

    /// <summary>
    /// Each WithBulb shape is its plain counterpart plus 4, so Triangle 2 becomes TriangleWithBulb
    /// 6.
    /// </summary>
    public enum RadialGaugeNeedleShape
    {
        None                = 0, 
        Rectangle           = 1, 
        Triangle            = 2, 
        Needle              = 3,
        Trapezoid           = 4,
        RectangleWithBulb   = 5, 
        TriangleWithBulb    = 6, 
        NeedleWithBulb      = 7,
        TrapezoidWithBulb   = 8
    }

    public enum RadialGaugePivotShape
    {
        None = 0, 
        Circle = 1, 
        CircleWithHole = 2, 
        CircleOverlay = 3, 
        CircleOverlayWithHole = 4, 
        CircleUnderlay = 5, 
        CircleUnderlayWithHole = 6
    }
    
    
    public enum RadialGaugeScaleOversweepShape
    {
        Auto = 0, 
        Circular = 1, 
        Fitted = 2
    }

    public enum TitlesPosition
    {
        ScaleStart = 0,

        ScaleEnd = 1
    }
}
