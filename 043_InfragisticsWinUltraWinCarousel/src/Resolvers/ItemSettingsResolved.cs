using System.Drawing;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UltraWinCarousel.Internal;
using Infragistics.Win.UltraWinCarousel.Resolvers;

namespace Infragistics.Win.UltraWinCarousel
{
    /// <summary>
    /// The settings an item ends up with: its own settings, else the control's item settings, else the
    /// defaults.
    /// </summary>
    internal class ItemSettingsResolved
    {
        private readonly CarouselItem item;
        private ItemAppearanceManager appearanceManager;

        internal ItemSettingsResolved(CarouselItem item)
        {
            this.item = item;
        }

        /// <summary>Whether the item can be activated, clicked and selected.</summary>
        internal bool Enabled
        {
            get
            {
                // Default at one level defers to the next: the item's value wins over the
                // control's, and with neither set the item is enabled.
                if (this.item.HasSettings && this.item.Settings.Enabled != DefaultableBoolean.Default)
                    return this.item.Settings.Enabled == DefaultableBoolean.True;
                UltraCarousel control = this.item.Control;
                if (control != null && control.HasItemSettings && control.ItemSettings.Enabled != DefaultableBoolean.Default)
                    return control.ItemSettings.Enabled == DefaultableBoolean.True;
                return true;
            }
        }

        internal ItemAppearanceManager AppearanceManager
        {
            get
            {
                if (this.appearanceManager == null)
                    this.appearanceManager = new ItemAppearanceManager();
                return this.appearanceManager;
            }
        }
    }
}

namespace Infragistics.Win.UltraWinCarousel.Resolvers
{
    /// <summary>
    /// Resolves an item's appearance. For each state the item is in, most important first (pressed,
    /// hot-tracked, active, selected) and then the plain appearance: the style's role, the item's
    /// settings, the control's item settings. The carousel's defaults fill what is left: white text
    /// centred below the image, a highlight border on the active and selected items.
    /// </summary>
    internal class ItemAppearanceManager
    {
        /// <summary>
        /// Most important state first. A property is taken off the requested flags once it is set,
        /// so an earlier state's value wins. None, the plain appearance, comes last.
        /// </summary>
        private static readonly ItemStates[] StateOrder = { ItemStates.Pressed, ItemStates.HotTracking, ItemStates.Active, ItemStates.Selected, ItemStates.None };

        internal void ResolveItemAppearanceHelper(CarouselItem item, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, ItemStates state)
        {
            UltraCarousel control = item.Control;

            if (control != null)
            {
                // States the control doesn't use are dropped, so their appearances are skipped
                // and, for Active, no highlight border is drawn.
                if (!control.UseHotTrackingResolved)
                    state &= ~ItemStates.HotTracking;
                if (!control.UseActiveAppearanceResolved)
                    state &= ~ItemStates.Active;
            }

            UIRole role = item.UIRole;
            // Without a control, the application's style is resolved before any settings.
            ResolutionOrderInfo order = control != null ? StyleUtils.GetResolutionOrder(control) : new ResolutionOrderInfo(ResolutionOrder.ApplicationThenControl);

            foreach (ItemStates current in StateOrder)
            {
                // None is never skipped, so the plain appearance always takes part.
                if (current != ItemStates.None && (state & current) == 0)
                    continue;
                // Once nothing is left to resolve, the method returns, and the defaults below are
                // skipped too.
                if (requestedProps == 0)
                    return;

                if (role != null && order.UseStyleBefore)
                    role.ResolveAppearance(ref appearance, ref requestedProps, ToRoleState(current));

                if (order.UseControlInfo)
                {
                    // The item's settings come before the control's, so the item's values win.
                    if (item.HasSettings)
                        item.Settings.MergeAppearance(current, ref appearance, ref requestedProps);
                    if (control != null && control.HasItemSettings)
                        control.ItemSettings.MergeAppearance(current, ref appearance, ref requestedProps);
                }

                if (role != null && order.UseStyleAfter)
                    role.ResolveAppearance(ref appearance, ref requestedProps, ToRoleState(current));
            }

            this.ResolveDefaults(ref appearance, ref requestedProps, state);
        }

        private static RoleState ToRoleState(ItemStates state)
        {
            switch (state)
            {
                case ItemStates.Pressed: return RoleState.Pressed;
                case ItemStates.HotTracking: return RoleState.HotTracked;
                case ItemStates.Active: return RoleState.Active;
                case ItemStates.Selected: return RoleState.Selected;
                default: return RoleState.Normal;
            }
        }

        private void ResolveDefaults(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, ItemStates state)
        {
            Default(ref appearance, ref requestedProps, AppearancePropFlags.ForeColor, ref appearance.ForeColor, Color.White);
            // Hot-tracking alone does not highlight; active, selected and pressed do.
            bool highlight = (state & (ItemStates.Active | ItemStates.Selected | ItemStates.Pressed)) != 0;
            Default(ref appearance, ref requestedProps, AppearancePropFlags.BorderColor, ref appearance.BorderColor,
                highlight ? Color.FromArgb(76, 170, 255) : Color.Empty);
            if ((requestedProps & AppearancePropFlags.TextHAlign) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.TextHAlign))
            {
                appearance.TextHAlign = HAlign.Center;
                requestedProps &= ~AppearancePropFlags.TextHAlign;
            }
            if ((requestedProps & AppearancePropFlags.TextVAlign) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.TextVAlign))
            {
                appearance.TextVAlign = VAlign.Bottom;
                requestedProps &= ~AppearancePropFlags.TextVAlign;
            }
        }

        private static void Default(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, AppearancePropFlags flag, ref Color field, Color value)
        {
            // Skipped when the property isn't requested, is already set, or the default is empty.
            // An empty default leaves the property requested for the caller.
            if ((requestedProps & flag) == 0 || appearance.HasPropertyBeenSet(flag) || value.IsEmpty)
                return;
            field = value;
            requestedProps &= ~flag;
        }
    }
}
