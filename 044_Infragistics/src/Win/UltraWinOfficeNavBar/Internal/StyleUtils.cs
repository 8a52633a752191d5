using System;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinOfficeNavBar.Internal
{
    /// <summary>
    /// The navigation bar's styling data: its roles and the property values cached from the style.
    /// </summary>
    internal static class StyleUtils
    {
        /// <summary>The roles, in the order of their indexes in the component role.</summary>
        internal enum Role
        {
            /// <summary>
            /// GetRole casts these members to ints, so their order must match the role indexes of
            /// the component role. Reordering them picks the wrong roles.
            /// </summary>
            OfficeNavBar,
            OfficeNavBarItem,
            OfficeNavBarOverflowItem,
            OfficeNavBarContextMenuItem,
            OfficeNavBarOverflowMenuItem,
            OfficeNavBarPeek,
            OfficeNavBarPeekCaption,
        }

        /// <summary>The role names.</summary>
        internal static class Roles
        {
            /// <summary>
            /// These strings must equal the Role member names, because GetRoleName and GetRoleNames
            /// use the enum names themselves.
            /// </summary>
            internal const string OfficeNavBar = "OfficeNavBar";
            internal const string OfficeNavBarItem = "OfficeNavBarItem";
            internal const string OfficeNavBarOverflowItem = "OfficeNavBarOverflowItem";
            internal const string OfficeNavBarContextMenuItem = "OfficeNavBarContextMenuItem";
            internal const string OfficeNavBarOverflowMenuItem = "OfficeNavBarOverflowMenuItem";
            internal const string OfficeNavBarPeek = "OfficeNavBarPeek";
            internal const string OfficeNavBarPeekCaption = "OfficeNavBarPeekCaption";
        }

        /// <summary>The properties whose resolved values the component role caches.</summary>
        internal enum CachedProperty
        {
            /// <summary>
            /// Each member's int value is its cache slot, and its name is the custom style property
            /// that CachePropertyValue looks up. Renaming a member changes that lookup.
            /// </summary>
            BorderStyle,
            ImageReplacementAlpha,
            ImageReplacementColor,
            ImageTransparentColor,
            Style,
            ItemBorderStyle,
            UsePressAnimation,
        }

        internal static string[] GetRoleNames()
        {
            // Enum.GetNames lists the names in value order, so each position matches the role
            // index.
            return Enum.GetNames(typeof(Role));
        }

        internal static string GetRoleName(Role role)
        {
            return role.ToString();
        }

        internal static UIRole GetRole(UltraOfficeNavBar navBar, Role role)
        {
            return navBar.ComponentRole.GetRole((int)role);
        }

        internal static ResolutionOrderInfo GetResolutionOrder(UltraOfficeNavBar navBar)
        {
            // Without a control, the application's style is applied before the control's settings.
            return navBar != null ? navBar.ComponentRole.GetResolutionOrderInfo() : new ResolutionOrderInfo(ResolutionOrder.ApplicationThenControl);
        }

        internal static bool GetCachedPropertyVal(UltraOfficeNavBar navBar, CachedProperty prop, out object val)
        {
            ComponentRole role = navBar == null ? null : navBar.ComponentRole;
            if (role != null)
                return role.GetCachedProperty((int)prop, out val);
            // Without a component role nothing is cached, so callers must resolve the value
            // themselves.
            val = null;
            return false;
        }

        /// <summary>Caches and returns the value: the style's (a custom property named as the cached property), else the control's, else the resolve value.</summary>
        internal static object CachePropertyValue(UltraOfficeNavBar navBar, CachedProperty prop, object controlVal, object defVal, object resolveVal)
        {
            ComponentRole role = navBar == null ? null : navBar.ComponentRole;
            string name = prop.ToString();
            // The style value is null when the role has no property with this name.
            object styleValue = role != null && role.HasProperty(name) ? role.GetProperty(name) : null;
            return CachePropertyValue(navBar, prop, styleValue, controlVal, defVal, resolveVal);
        }

        internal static object CachePropertyValue(UltraOfficeNavBar navBar, CachedProperty prop, object styleValue, object controlVal, object defVal, object resolveVal)
        {
            ComponentRole role = navBar == null ? null : navBar.ComponentRole;
            if (role != null)
                return role.CachePropertyValue(styleValue, controlVal, defVal, resolveVal, (int)prop);
            // Without a component role the style value is ignored. A control value equal to the
            // default gives way to the resolve value. For example, Default with a resolve value of
            // Solid yields Solid.
            return defVal != resolveVal && object.Equals(controlVal, defVal) ? resolveVal : controlVal;
        }

        /// <summary>Caches the border style: the role's, else the control's, else the resolve value.</summary>
        internal static UIElementBorderStyle CacheBorderStylePropertyValue(UltraOfficeNavBar navBar, CachedProperty prop, UIRole uiRole,
            UIElementBorderStyle controlVal, UIElementBorderStyle resolveVal)
        {
            // Default means the role sets no border style, so the control's value or the resolve
            // value applies.
            UIElementBorderStyle style = uiRole == null ? UIElementBorderStyle.Default : uiRole.BorderStyle;
            return (UIElementBorderStyle)CachePropertyValue(navBar, prop, style, controlVal, UIElementBorderStyle.Default, resolveVal);
        }

        internal static void DirtyCachedPropertyVals(UltraOfficeNavBar navBar)
        {
            ComponentRole role = navBar == null ? null : navBar.ComponentRole;
            // Cached values are cleared only here. Until this runs, reads return the previous
            // resolution.
            if (role != null)
                role.ClearCachedPropertyValues();
        }
    }
}
