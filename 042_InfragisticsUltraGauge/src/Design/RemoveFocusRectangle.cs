/*
 * Draw filter that claims only the AfterDrawFocus phase and reports that phase as handled.
 */
using Infragistics.Win;

namespace Infragistics.UltraGauge.Design
{
    class RemoveFocusRectangle : IUIElementDrawFilter
    {

        public bool DrawElement(Infragistics.Win.DrawPhase drawPhase, ref UIElementDrawParams drawParams)
        {
            // Returns true for every element in that phase.
            return true;
        }
        public DrawPhase GetPhasesToFilter(ref UIElementDrawParams drawParams)
        {
            return DrawPhase.AfterDrawFocus;
        }

    }
}
