using System;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinCarousel.Internal
{
    /// <summary>
    /// The carousel's styling data: its roles and the property values cached from the style.
    /// </summary>
    internal static class StyleUtils
    {
        /// <summary>The roles, in the order of their indexes in the component role.</summary>
        internal enum Role
        {
            Carousel,
            CarouselItem,
            CarouselScrollButton,
        }

        /// <summary>The properties whose resolved values the component role caches.</summary>
        internal enum CachedProperty
        {
            ImageTransparentColor,
            PathColor,
            PathThickness,
        }

        internal static string[] GetRoleNames()
        {
            return Enum.GetNames(typeof(Role));
        }

        internal static UIRole GetRole(UltraCarousel carousel, Role role)
        {
            return carousel.ComponentRole.GetRole((int)role);
        }

        internal static ResolutionOrderInfo GetResolutionOrder(UltraCarousel carousel)
        {
            return carousel != null ? carousel.ComponentRole.GetResolutionOrderInfo() : new ResolutionOrderInfo(ResolutionOrder.ApplicationThenControl);
        }

        internal static bool GetCachedPropertyVal(UltraCarousel carousel, CachedProperty prop, out object val)
        {
            ComponentRole role = carousel == null ? null : carousel.ComponentRole;
            if (role != null)
                return role.GetCachedProperty((int)prop, out val);
            val = null;
            return false;
        }

        /// <summary>Caches and returns the value: the style's (a custom property named as the cached property), else the control's, else the resolve value.</summary>
        internal static object CachePropertyValue(UltraCarousel carousel, CachedProperty prop, object controlVal, object defVal, object resolveVal)
        {
            ComponentRole role = carousel == null ? null : carousel.ComponentRole;
            string name = prop.ToString();
            object styleValue = role != null && role.HasProperty(name) ? role.GetProperty(name) : null;
            if (role != null)
                return role.CachePropertyValue(styleValue, controlVal, defVal, resolveVal, (int)prop);
            return defVal != resolveVal && object.Equals(controlVal, defVal) ? resolveVal : controlVal;
        }

        internal static void DirtyCachedPropertyVals(UltraCarousel carousel)
        {
            ComponentRole role = carousel == null ? null : carousel.ComponentRole;
            if (role != null)
                role.ClearCachedPropertyValues();
        }
    }
}
