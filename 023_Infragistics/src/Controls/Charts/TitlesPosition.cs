using Infragistics.Controls.Charts;
using Infragistics.Portable.Runtime;


namespace Infragistics.Controls.Charts
{
    // Summary:
    //     Specifies a position of scale titles.
    //
    // Remarks:
    //     For the horizontal orientation, the ScaleStart value represents the upper
    //     position and the ScaleEnd value represents the lower position. For the
    //     vertical orientation it is vice versa.
    [WFWidget] 
    public enum TitlesPosition
    {
        // Summary:
        //     Specifies that titles are displayed near at the start of the scale.
        ScaleStart = 0,
        //
        // Summary:
        //     Specifies that titles are displayed near at the end of the scale.
        ScaleEnd = 1,
    }
}
