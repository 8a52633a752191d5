using Infragistics.Controls.Charts;
using Infragistics.Portable.Runtime;


namespace Infragistics.Controls.Charts
{
    // Summary:
    //     Specifies a direction of the scale.
    [WFWidget] 
    public enum LinearScaleOrientation
    {
        // Summary:
        //     Specifies the horizontal scale orientation.
        Horizontal = 0,
        //
        // Summary:
        //     Specifies the vertical scale orientation.
        Vertical = 1,
    }
}
