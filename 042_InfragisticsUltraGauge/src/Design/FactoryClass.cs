/*
 * Static helpers for gauge design-time code. RemoveElement detaches a gauge, scale, marker, range,
 * annotation or effect from the collection that owns it, choosing the owner by the object's
 * runtime type name. IsRemovable reports true for exactly the same fourteen type names, so callers
 * can check it before offering removal. ClearCollection empties any object that has a
 * parameterless public Clear method, found by reflection. Gauge and GaugeSize are static, so one
 * value is shared by every caller in the process.
 */
using System;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinTree;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Win.Misc;
using Infragistics.UltraGauge.Resources;

namespace  Infragistics.UltraGauge.Design
{
	internal class FactoryClass
	{
        /// <summary>
        /// Size is a struct, so this is (0, 0) until GaugeSize is assigned.
        /// </summary>
        private static System.Drawing.Size _gaugeSize;
        /// <summary>
        /// Null until the Gauge setter is called; nothing in this class reads it.
        /// </summary>
        private static Infragistics.Win.UltraWinGauge.UltraGauge _gauge;

        /// <summary>
        /// Plain static pass-through with no validation, so the last assignment wins for all
        /// callers.
        /// </summary>
        internal static Infragistics.Win.UltraWinGauge.UltraGauge Gauge
        {
            get
            {
                return _gauge;
            }
            set
            {
                _gauge = value;
            }
        } 

        internal static Size GaugeSize
        {
            set
            {
                _gaugeSize = value;
            }
            get
            {
                return _gaugeSize;
            }
        }


        internal static object AddElement(object parent, object element)
        {
            return null;
        }

        /// <summary>
        /// A null element returns at once. A type name with no matching case falls through the
        /// switch and nothing is removed.
        /// </summary>
        internal static void RemoveElement(object element)
        {
            if (element == null){ return;}
            // The match is on the simple type name only, so a subclass with its own name is not
            // removed. The case list must stay identical to the one in IsRemovable.
            switch (element.GetType().Name)
            {
                case "RadialGauge":
                    // If a same-named type from another namespace reaches this case, the `as` cast
                    // yields null and nothing is removed.
                    Infragistics.UltraGauge.Resources.RadialGauge rGauge = element as Infragistics.UltraGauge.Resources.RadialGauge;
                    if (rGauge != null)
                    { rGauge.GaugeComponent.Gauges.RemoveAt(rGauge.GaugeComponent.Gauges.IndexOf(rGauge));}
                    break;

                case "LinearGauge":
                    Infragistics.UltraGauge.Resources.LinearGauge lGauge = element as Infragistics.UltraGauge.Resources.LinearGauge;
                    if (lGauge != null)
                    {lGauge.GaugeComponent.Gauges.RemoveAt(lGauge.GaugeComponent.Gauges.IndexOf(lGauge));}
                    break;

                case "SegmentedDigitalGauge":
                    Infragistics.UltraGauge.Resources.SegmentedDigitalGauge diGauge =  element as Infragistics.UltraGauge.Resources.SegmentedDigitalGauge;
                    if (diGauge != null)
                    { diGauge.GaugeComponent.Gauges.RemoveAt(diGauge.GaugeComponent.Gauges.IndexOf(diGauge));}
                    break;

                case "RadialGaugeScale":
                    Infragistics.UltraGauge.Resources.RadialGaugeScale rScale = element as Infragistics.UltraGauge.Resources.RadialGaugeScale;
                    if (rScale != null)
                    {
                        // A scale reaches its owner through its Gauge property. If that owner is
                        // not a RadialGauge, the cast yields null and the scale stays.
                        Infragistics.UltraGauge.Resources.RadialGauge parentGauge = rScale.Gauge as  Infragistics.UltraGauge.Resources.RadialGauge;
                        if (parentGauge != null)
                            { parentGauge.Scales.RemoveAt(parentGauge.Scales.IndexOf(rScale));}
                    }
                    break;
                
                case "LinearGaugeScale":
                    Infragistics.UltraGauge.Resources.LinearGaugeScale lScale = element as Infragistics.UltraGauge.Resources.LinearGaugeScale;
                    if (lScale != null)
                    {
                        Infragistics.UltraGauge.Resources.LinearGauge parentGauge = lScale.Gauge as  Infragistics.UltraGauge.Resources.LinearGauge;
                        if (parentGauge != null)
                        { parentGauge.Scales.RemoveAt(parentGauge.Scales.IndexOf(lScale)); }
                    }
                    break;

                case "RadialGaugeBarMarker":
                    Infragistics.UltraGauge.Resources.RadialGaugeBarMarker rBarMarker = element as Infragistics.UltraGauge.Resources.RadialGaugeBarMarker;
                    // Bar markers and needles share their scale's single Markers collection, so
                    // all four marker cases remove from Markers.
                    if (rBarMarker != null)
                    {rBarMarker.Scale.Markers.RemoveAt(rBarMarker.Scale.Markers.IndexOf(rBarMarker));}
                    break;

                case "RadialGaugeNeedle":
                    Infragistics.UltraGauge.Resources.RadialGaugeNeedle rNeedle = element as Infragistics.UltraGauge.Resources.RadialGaugeNeedle;
                    if (rNeedle != null)
                    { rNeedle.Scale.Markers.RemoveAt(rNeedle.Scale.Markers.IndexOf(rNeedle));}
                    break;

               case "LinearGaugeBarMarker":
                    Infragistics.UltraGauge.Resources.LinearGaugeBarMarker lBarMarker = element as Infragistics.UltraGauge.Resources.LinearGaugeBarMarker;
                    if (lBarMarker != null)
                    { lBarMarker.Scale.Markers.RemoveAt(lBarMarker.Scale.Markers.IndexOf(lBarMarker));}
                    break;

                case "LinearGaugeNeedle":
                    Infragistics.UltraGauge.Resources.LinearGaugeNeedle  lNeedle =  element as Infragistics.UltraGauge.Resources.LinearGaugeNeedle;
                    if (lNeedle != null)
                    { lNeedle.Scale.Markers.RemoveAt(lNeedle.Scale.Markers.IndexOf(lNeedle));}
                    break;

                case "RadialGaugeRange":
                    Infragistics.UltraGauge.Resources.RadialGaugeRange rRange = element as Infragistics.UltraGauge.Resources.RadialGaugeRange;
                    if (rRange != null)
                    {
                        // Unlike the scale cases, this uses a direct cast. A Scale of another type
                        // raises InvalidCastException instead of being skipped.
                        Infragistics.UltraGauge.Resources.RadialGaugeScale parentScale = 
                            (Infragistics.UltraGauge.Resources.RadialGaugeScale)rRange.Scale;
                        parentScale.Ranges.RemoveAt(parentScale.Ranges.IndexOf(rRange));
                    }
                    break;

                case "LinearGaugeRange":
                    Infragistics.UltraGauge.Resources.LinearGaugeRange lRange = element as Infragistics.UltraGauge.Resources.LinearGaugeRange;
                    if (lRange != null)
                    {
                        // The same direct cast as the radial range, here requiring a
                        // LinearGaugeScale.
                        Infragistics.UltraGauge.Resources.LinearGaugeScale parentScale = (Infragistics.UltraGauge.Resources.LinearGaugeScale)lRange.Scale;
                        parentScale.Ranges.RemoveAt(parentScale.Ranges.IndexOf(lRange));
                    }
                    break;
                case "BoxAnnotation":
                    Infragistics.UltraGauge.Resources.BoxAnnotation boxAnnotation = element as Infragistics.UltraGauge.Resources.BoxAnnotation;
                    // Annotations belong to the gauge component, not to a gauge, so they are
                    // removed from GaugeComponent.Annotations.
                    if (boxAnnotation != null)
                    { boxAnnotation.GaugeComponent.Annotations.RemoveAt(boxAnnotation.GaugeComponent.Annotations.IndexOf(boxAnnotation)); }
                    break;
                case "EllipseAnnotation":
                    Infragistics.UltraGauge.Resources.EllipseAnnotation ellipseAnnotation = element as Infragistics.UltraGauge.Resources.EllipseAnnotation;
                    if (ellipseAnnotation != null)
                    { ellipseAnnotation.GaugeComponent.Annotations.RemoveAt(ellipseAnnotation.GaugeComponent.Annotations.IndexOf(ellipseAnnotation)); }
                    break;
                case "ShadowGaugeEffect":
                    Infragistics.UltraGauge.Resources.ShadowGaugeEffect shadowGaugeEffect = element as Infragistics.UltraGauge.Resources.ShadowGaugeEffect;
                    // Effects are held in the component's Effects collection.
                    if (shadowGaugeEffect != null)
                    { shadowGaugeEffect.GaugeComponent.Effects.RemoveAt(shadowGaugeEffect.GaugeComponent.Effects.IndexOf(shadowGaugeEffect)); }
                    break;
            }
        }
        /// <summary>
        /// Returns true only when a public instance method named Clear exists and was invoked; a
        /// null element or a missing Clear gives false. For example, a List&lt;int&gt; is emptied
        /// and gives true, while a string has no Clear and gives false.
        /// </summary>
        internal static bool ClearCollection(object element)
        {
            bool success = false;
            if (element != null)
            {
                // GetMethod(string) throws AmbiguousMatchException if the type has several public
                // Clear overloads.
                System.Reflection.MethodInfo remover = element.GetType().GetMethod("Clear");
                if (remover != null)
                {
                    // Called with no arguments, so a Clear that takes parameters throws
                    // TargetParameterCountException instead of returning false.
                    remover.Invoke(element, null);
                    success = true;
                }
            }
            return success;
        }
        internal static bool IsRemovable(object element)
        {
            if (element == null){ return false;}
            else
            {
                // The answer depends only on the type name. It does not check that the element is
                // still in a collection, or that its owner cast in RemoveElement will succeed.
                switch (element.GetType().Name)
                {
                    case "RadialGauge":
                    case "LinearGauge":
                    case "SegmentedDigitalGauge":
                    case "RadialGaugeScale":
                    case "LinearGaugeScale":
                    case "RadialGaugeBarMarker":
                    case "RadialGaugeNeedle":
                    case "LinearGaugeBarMarker":
                    case "LinearGaugeNeedle":
                    case "RadialGaugeRange":
                    case "LinearGaugeRange":
                    case "BoxAnnotation":
                    case "EllipseAnnotation":
                    case "ShadowGaugeEffect":
                        return true;
                    // Any other name, including a subclass of a listed type, counts as not
                    // removable, matching RemoveElement's silent fall-through.
                    default:
                        return false;
                }
            }
        }
	}	
}
