/*
 * Two event-argument classes carry a linear graph label's value, the axis bounds and the label
 * text, and the derived class adds size and offset fields. Through the interface property, each
 * returns ExternalObject when it is set, and otherwise builds a wrapper around itself via
 * CreateExternalObject.
 */
using System;

namespace Infragistics.Controls.Gauges
{
#region Using directives

using Infragistics.Controls;
using Infragistics.Portable.Runtime;

#endregion

/// <summary>
/// Event args for formatting linear graph labels
/// </summary>
[XamWidget()]
[UwpWidget()]
[WFWidget()]
[TSWidget()]
internal class FormatLinearGraphLabelEventArgs : EventArgs, IWidgetInternalObject
{
    #region Members

    [ClientName("actualMinimumValue")]
    [DontObfuscate()]
	public double ActualMinimumValue;

    [ClientName("actualMaximumValue")]
    [DontObfuscate()]
    public double ActualMaximumValue;

    [ClientName("value")]
    [DontObfuscate()]
    public double Value;

    [ClientName("label")]
    [DontObfuscate()]
	public string Label;

    /// <summary>
    /// While this is null, each read of the interface property builds a new wrapper, because the
    /// created object is not stored here.
    /// </summary>
    internal Win.DataVisualization.FormatLinearGraphLabelEventArgs ExternalObject;

    #endregion // Members

	#region IWidgetInternalObject Members
    /// <summary>
    /// Virtual so a subclass can return its own wrapper type while the interface property stays in
    /// this base class.
    /// </summary>
    internal virtual Win.DataVisualization.FormatLinearGraphLabelEventArgs CreateExternalObject()
    {
        return new Win.DataVisualization.FormatLinearGraphLabelEventArgs(this);
    }
    object IWidgetInternalObject.ExternalObject
    {
        get { return this.ExternalObject ?? this.CreateExternalObject(); }
    }
	#endregion
}

/// <summary>
/// Event args for aligning linear graph labels
/// </summary>
[XamWidget()]
[UwpWidget()]
[WFWidget()]
[TSWidget()]
internal class AlignLinearGraphLabelEventArgs : FormatLinearGraphLabelEventArgs
{
    #region Members

    [ClientName("width")]
    [DontObfuscate()]
    public double Width;

    [ClientName("height")]
    [DontObfuscate()]
    public double Height;

    [ClientName("offsetX")]
    [DontObfuscate()]
    public double OffsetX;

    [ClientName("offsetY")]
    [DontObfuscate()]
    public double OffsetY;

    #endregion // Members

    #region IWidgetInternalObject Members
    /// <summary>
    /// Overrides the factory so the inherited interface property returns the align wrapper for this
    /// subclass.
    /// </summary>
    internal override Win.DataVisualization.FormatLinearGraphLabelEventArgs CreateExternalObject()
    {
        return new Win.DataVisualization.AlignLinearGraphLabelEventArgs(this);
    }
    #endregion
}
}
