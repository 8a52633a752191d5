using System;
using System.Windows.Forms;

using Infragistics.Win.AppStyling;
using Infragistics.Win.Peek;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinOfficeNavBar.Internal;

namespace Infragistics.Win.UltraWinOfficeNavBar
{
    #region ItemSettingsResolved

    /// <summary>
    /// Resolves each item setting by checking the item first, then the owning control's
    /// ItemSettings, then application styling, then a built-in fallback. The context is either a
    /// NavBarItem or the UltraOfficeNavBar itself; with a bare control, the item-level checks are
    /// skipped and only control, style and fallback values apply.
    /// </summary>
    internal class ItemSettingsResolved : Shared.DisposableObject
    {
        private object context;




        /// <summary>
        /// The context is kept as an untyped object so one resolver can serve both an item and the
        /// control; Item and Control below recover the type with "as" casts.
        /// </summary>
        internal ItemSettingsResolved( object context )
        {
            this.context = context;
        }

        #region BorderStyle

        /// <summary>
        /// Only a non-Default item value stops the chain here. Otherwise the control, its app style
        /// role and DefaultItemBorderStyleResolved decide through the cached style lookup, so
        /// changing the control-level value has to go through StyleUtils' cache. Single is returned
        /// only when no control can be found.
        /// </summary>
        internal UIElementBorderStyle BorderStyle
        {
            get
            {
                // get the value from the item.
                NavBarItem item = this.Item;
                if ( null != item && item.HasSettings && item.Settings.BorderStyle != UIElementBorderStyle.Default )
                    return item.Settings.BorderStyle;

                // get the value from the control at the global level.
                UltraOfficeNavBar ctrl = this.Control;
                if ( null != ctrl )
                    return StyleUtils.CacheBorderStylePropertyValue( ctrl,
                        StyleUtils.CachedProperty.ItemBorderStyle,
                        ctrl.ComponentRole.GetRole( "OfficeNavBarItem" ),
                        ctrl.HasItemSettings ? ctrl.ItemSettings.BorderStyle : UIElementBorderStyle.Default,
                        ctrl.DefaultItemBorderStyleResolved );

                // if we don't find the value anywhere then just return the default.
                return UIElementBorderStyle.Single;
            }
        }
        #endregion BorderStyle

        #region Control

        /// <summary>
        /// An item's own Control wins over the context. The context is used as the control only
        /// when it is not a NavBarItem. This returns null when the context is neither, and every
        /// caller that checks for null then falls through to its built-in fallback.
        /// </summary>
        private UltraOfficeNavBar Control
        {
            get
            {
                if ( null != this.Item )
                    return this.Item.Control;
                return this.context as UltraOfficeNavBar;
            }
        }
        #endregion Control

        #region DisplayPeekOnHover

        /// <summary>
        /// Peeks are shown on hover unless some level explicitly says False. An unset item falls to
        /// the control, and an unset or missing control setting, or no control at all, all give
        /// true. For example, item Default with control False gives false, while item True with
        /// control False gives true.
        /// </summary>
        internal bool DisplayPeekOnHover
        {
            get
            {
                // use the value from the item.
                NavBarItem item = this.Item;
                if ( null != item && item.HasSettings && item.Settings.DisplayPeekOnHover != DefaultableBoolean.Default )
                    return item.Settings.DisplayPeekOnHover == DefaultableBoolean.True;

                UltraOfficeNavBar ctrl = this.Control;

                return null == ctrl ||
                    ( !ctrl.HasItemSettings ||
                      ctrl.ItemSettings.DisplayPeekOnHover == DefaultableBoolean.Default ||
                      ctrl.ItemSettings.DisplayPeekOnHover == DefaultableBoolean.True );
            }
        }
        #endregion DisplayPeekOnHover

        #region DisplayStyle

        /// <summary>
        /// Explicit item values beat control values, and both Default and Automatic are then turned
        /// into a concrete style here, so callers never see Default or Automatic from this
        /// property.
        /// </summary>
        internal ItemDisplayStyle DisplayStyle
        {
            get
            {
                // start off using the default value.
                ItemDisplayStyle value = ItemDisplayStyle.Default;

                // use the item value.
                NavBarItem item = this.Item;
                if ( null != item && item.HasSettings && item.Settings.DisplayStyle != ItemDisplayStyle.Default )
                    value = item.Settings.DisplayStyle;

                // then use the one from the control if they didn't specify one on the item.
                if ( value == ItemDisplayStyle.Default )
                {
                    UltraOfficeNavBar ctrl = this.Control;
                    if ( null != ctrl && ctrl.HasItemSettings && ctrl.ItemSettings.DisplayStyle != ItemDisplayStyle.Default )
                        value = ctrl.ItemSettings.DisplayStyle;
                }

                // Provide an Automatic display style if we don't have an explicitly provided one.
                if ( value == ItemDisplayStyle.Default || value == ItemDisplayStyle.Automatic )
                {
                    // Check if there is an image being generated for the current item.  If so, show that.
                    // Otherwise, we need to have a text item.
                    if ( null == item )
                        // There is no item, so default to Image.
                        return ItemDisplayStyle.Image;

                    // A fresh AppearanceData is used so that nothing the caller resolved earlier
                    // can make an image look set.
                    AppearanceData resolvedAppearance = new AppearanceData();
                    AppearancePropFlags requestedProps = AppearancePropFlags.Image;
                    ResolveAppearance( ref resolvedAppearance, ref requestedProps, States.None, this.Control.GetUIRole( "OfficeNavBarItem" ) );
                    bool hasImageAppearance = resolvedAppearance.HasPropertyBeenSet( AppearancePropFlags.Image );
                    bool hasTextValue = !string.IsNullOrEmpty( item.Text );

                    // if there is an image appearance, then we should use that to display the image,
                    if ( hasImageAppearance && hasTextValue )
                        value = ItemDisplayStyle.ImageAndText;
                    else if ( hasImageAppearance )
                        value = ItemDisplayStyle.Image;
                    else
                        value = ItemDisplayStyle.Text;
                    return value;
                }

                return value;
            }
        }
        #endregion DisplayStyle

        #region HasCaption

        /// <summary>
        /// A caption exists when the item has PeekCaption text or either resolved caption button
        /// collection is non-empty. The margin properties below use this to decide whether to
        /// reserve caption space.
        /// </summary>
        private bool HasCaption
        {
            get
            {
                // Check any values on the item itself.
                NavBarItem item = this.Item;
                if ( null != item )
                {
                    if ( !string.IsNullOrEmpty( item.PeekCaption ) )
                        return true;
                }

                // Check the right buttons.
                EditorButtonsCollection buttons = this.PeekCaptionButtonsRight;
                if ( null != buttons && buttons.Count > 0 )
                    return true;

                // check the left sided buttons.
                buttons = this.PeekCaptionButtonsLeft;
                if ( null != buttons && buttons.Count > 0 )
                    return true;

                return false;
            }
        }
        #endregion HasCaption

        #region Item

        /// <summary>
        /// This is null whenever the context is not a NavBarItem, such as when the resolver was
        /// created for the control itself.
        /// </summary>
        private NavBarItem Item
        {
            get
            {
                return this.context as NavBarItem;
            }
        }
        #endregion Item

        #region PeekButtonStyle

        /// <summary>
        /// This has no style or built-in fallback. Default is returned when neither the item nor
        /// the control sets a style, and it is left to the caller to interpret.
        /// </summary>
        internal UIElementButtonStyle PeekButtonStyle
        {
            get
            {
                UIElementButtonStyle buttonStyle = UIElementButtonStyle.Default;

                NavBarItem item = this.Item;
                if ( null != item && item.HasSettings && item.Settings.PeekButtonStyle != UIElementButtonStyle.Default )
                    buttonStyle = item.Settings.PeekButtonStyle;

                if ( buttonStyle == UIElementButtonStyle.Default )
                {
                    UltraOfficeNavBar ctrl = this.Control;
                    if ( null != ctrl && ctrl.HasItemSettings && ctrl.ItemSettings.PeekButtonStyle != UIElementButtonStyle.Default )
                        buttonStyle = ctrl.ItemSettings.PeekButtonStyle;
                }
                return buttonStyle;
            }
        }
        #endregion PeekButtonStyle

        #region PeekCaptionButtonsLeft

        /// <summary>
        /// Item buttons are used only when the item has created its own left collection. Otherwise
        /// the control's collection is shared by every item. This returns null only when there is
        /// no control.
        /// </summary>
        internal PeekCaptionButtonsCollection PeekCaptionButtonsLeft
        {
            get
            {
                NavBarItem item = this.Item;
                if ( null != item && item.HasSettings && item.Settings.HasButtonsLeft )
                    return item.Settings.PeekCaptionButtonsLeft;

                UltraOfficeNavBar ctrl = this.Control;
                if ( null != ctrl )
                    return ctrl.ItemSettings.PeekCaptionButtonsLeft;

                return null;
            }
        }
        #endregion PeekCaptionButtonsLeft

        #region PeekCaptionButtonsRight

        /// <summary>
        /// This mirrors PeekCaptionButtonsLeft for the right side. The item collection is used only
        /// when HasButtonsRight is set on the item.
        /// </summary>
        internal PeekCaptionButtonsCollection PeekCaptionButtonsRight
        {
            get
            {
                NavBarItem item = this.Item;
                if ( null != item && item.HasSettings && item.Settings.HasButtonsRight )
                    return item.Settings.PeekCaptionButtonsRight;

                UltraOfficeNavBar ctrl = this.Control;
                if ( null != ctrl )
                    return ctrl.ItemSettings.PeekCaptionButtonsRight;

                return null;
            }
        }
        #endregion PeekCaptionButtonsRight

        #region PeekCaptionMargin

        /// <summary>
        /// The margin is nullable, so an explicit Padding of zero on the item or control is
        /// honoured rather than treated as unset. With no explicit value and no caption, the margin
        /// is Padding.Empty so that no caption space is reserved. Otherwise
        /// Constants.Default_PeekCaptionMargin applies.
        /// </summary>
        internal Padding PeekCaptionMargin
        {
            get
            {
                NavBarItem item = this.Item;
                if ( null != item && item.HasSettings )
                {
                    if ( item.Settings.PeekCaptionMargin.HasValue )
                        return item.Settings.PeekCaptionMargin.Value;
                }

                UltraOfficeNavBar ctrl = this.Control;
                if ( null != ctrl && ctrl.HasItemSettings )
                {
                    if ( ctrl.ItemSettings.PeekCaptionMargin.HasValue )
                        return ctrl.ItemSettings.PeekCaptionMargin.Value;
                }

                if ( !this.HasCaption )
                    return System.Windows.Forms.Padding.Empty;

                return Constants.Default_PeekCaptionMargin;
            }
        }
        #endregion PeekCaptionMargin

        #region PeekContentMargin

        /// <summary>
        /// This is like PeekCaptionMargin, except that with no caption a separate default margin is
        /// used instead of Empty, because the content then sits at the top of the peek.
        /// </summary>
        internal Padding PeekContentMargin
        {
            get
            {
                NavBarItem item = this.Item;
                if ( null != item && item.HasSettings )
                {
                    if ( item.Settings.PeekContentMargin.HasValue )
                        return item.Settings.PeekContentMargin.Value;
                }

                UltraOfficeNavBar ctrl = this.Control;
                if ( null != ctrl && ctrl.HasItemSettings )
                {
                    if ( ctrl.ItemSettings.PeekContentMargin.HasValue )
                        return ctrl.ItemSettings.PeekContentMargin.Value;
                }

                if ( !this.HasCaption )
                    return Constants.Default_PeekContentNoCaptionMargin;

                return Constants.Default_PeekContentMargin;
            }
        }
        #endregion PeekContentMargin

        #region PeekOffset

        /// <summary>
        /// A nullable offset lets an explicit 0 on the item override a non-zero control value. With
        /// nothing set anywhere, the offset is 0.
        /// </summary>
        internal int PeekOffset
        {
            get
            {
                NavBarItem item = this.Item;
                if ( null != item && item.HasSettings )
                {
                    if ( item.Settings.PeekOffset.HasValue )
                        return item.Settings.PeekOffset.Value;
                }

                UltraOfficeNavBar ctrl = this.Control;
                if ( null != ctrl && ctrl.HasItemSettings )
                {
                    if ( ctrl.ItemSettings.PeekOffset.HasValue )
                        return ctrl.ItemSettings.PeekOffset.Value;
                }

                return 0;
            }
        }
        #endregion PeekOffset

        #region PeekPreferredLocation

        /// <summary>
        /// An explicit location on the item, then on the control, wins. Otherwise the choice comes
        /// from orientation and Dock so that the peek opens away from the edge the control is
        /// docked to.
        /// </summary>
        internal PeekLocation PeekPreferredLocation
        {
            get
            {
                NavBarItem item = this.Item;
                if ( null != item && item.HasSettings && item.Settings.PeekPreferredLocation != PeekLocation.Default )
                    return item.Settings.PeekPreferredLocation;

                // Next check the control.
                UltraOfficeNavBar control = this.Control;
                if ( null != control )
                {
                    if ( control.HasItemSettings && control.ItemSettings.PeekPreferredLocation != PeekLocation.Default )
                        return control.ItemSettings.PeekPreferredLocation;

                    // In horizontal docking, we prefer to show peeks over all the controls.
                    // Determine if we're docked at the top or bottom.  Note we don't check for whether
                    // or not we are docked, as we will not get a peek until we are docked and won't
                    // resolve this property until then.  Default to TopOverControls unless we are
                    // docked at the top.
                    if ( NavBarOrientation.Horizontal == control.OrientationResolved )
                    {
                        // When docked at the top, the only room is below. Every other horizontal
                        // case, including bottom docking, opens upward.
                        if ( DockStyle.Top == control.Dock )
                            return PeekLocation.BottomOverControls;
                        else
                            return PeekLocation.TopOverControls;
                    }
                    // otherwise we can only show peeks to the sides of the control, and we default to
                    // RightOverControls or LeftOverControls
                    else
                    {
                        // When docked right, the peek opens over the controls to the left. Every
                        // other vertical case opens to the right.
                        if ( DockStyle.Right == control.Dock )
                            return PeekLocation.LeftOverControls;
                        else
                            return PeekLocation.RightOverControls;
                    }
                }

                // With no control, orientation and docking are unknown, so the horizontal default
                // is used.
                return PeekLocation.TopOverControls;
            }
        }
        #endregion PeekPreferredLocation

        #region UsePressAnimation

        /// <summary>
        /// An explicit item value wins. The control-level answer comes from the style cache and
        /// defaults to True, so the press animation is on unless the control or the app style turns
        /// it off. Once cached, a later change to the control's value is seen only after the cache
        /// entry is refreshed.
        /// </summary>
        internal bool UsePressAnimation
        {
            get
            {
                NavBarItem item = this.Item;
                if ( null != item && item.HasSettings && item.Settings.UsePressAnimation != DefaultableBoolean.Default )
                    return item.Settings.UsePressAnimation == DefaultableBoolean.True;

                UltraOfficeNavBar ctrl = this.Control;
                if ( null != ctrl )
                {
                    DefaultableBoolean value = ctrl.HasItemSettings ? ctrl.ItemSettings.UsePressAnimation : DefaultableBoolean.Default;
                    object cachedVal;

                    // Only on a cache miss is the control value combined with the style role
                    // value, and that result is stored for later calls.
                    if ( !StyleUtils.GetCachedPropertyVal( this.Control, StyleUtils.CachedProperty.UsePressAnimation, out cachedVal ) )
                        cachedVal = StyleUtils.CachePropertyValue( ctrl, StyleUtils.CachedProperty.UsePressAnimation, value, DefaultableBoolean.Default, DefaultableBoolean.True );
                    return ( DefaultableBoolean )cachedVal == DefaultableBoolean.True;
                }
                // With no control, the press animation is on.
                return true;
            }
        }
        #endregion UsePressAnimation

        #region Base class overrides

        #region OnDispose

        /// <summary>
        /// The context is dropped so that a resolver that is still referenced does not keep the
        /// item or control alive.
        /// </summary>
        protected override void OnDispose()
        {
            this.context = null;
        }
        #endregion OnDispose

        #endregion Base class overrides

        #region Methods

        #region ResolveAppearance

        /// <summary>
        /// Resolves the appearance of the item based on the specified state.
        /// </summary>
        internal void ResolveAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, States state, UIRole uiRole )
        {
            UltraOfficeNavBar control = this.Control;
            if ( null != control )
            {
                // The Selected flag is read once here. Each state below is resolved first with
                // Selected kept, then again with it removed, so selected-specific appearances are
                // tried before the plain ones for the same state.
                bool isSelected = state.HasFlag( States.Selected );

                // Be sure to do the SelectedItemAppearance lookup before the
                // ItemAppearance lookup so that any props on the ItemAppearance will
                // override any of the SelectedItemAppearance props that were resolved.
                //
                States[] statesInBitOrder = new States[] { States.Pressed, States.HotTracking, States.None };

                foreach ( States stateToMatch in statesInBitOrder )
                {
                    // if the state we are interested in is set		
                    if ( state.HasFlag( stateToMatch ) )
                    {
                        if ( isSelected == true )
                        {
                            this.ResolveAppearancePhase( ref appearance, ref requestedProps, stateToMatch,
                                state, uiRole );
                        }

                        // Clearing Selected makes this second pass pick up only the non-selected
                        // appearances, after any selected ones from the call above.
                        States stateToPass = state & ~States.Selected;
                        this.ResolveAppearancePhase( ref appearance, ref requestedProps, stateToMatch,
                            stateToPass, uiRole );
                    }
                } // end of foreach( States stateToMatch 

                // Call the control to give it a chance to look at the role and possibly
                // set any other overriden appearance property
                //
                control.ResolveAppearance( ref appearance, ref requestedProps );
            }
        }
        #endregion ResolveAppearance

        #region ResolveAppearancePhase

        /// <summary>
        /// This resolves one state phase. The item's own appearances come first, then the
        /// control's, with app style roles placed before or after the control values according to
        /// the resolution order, and finally the control's built-in default item appearance. With
        /// no item or no item settings, only the control and style levels contribute.
        /// </summary>
        internal void ResolveAppearancePhase( ref AppearanceData appearance, ref AppearancePropFlags requestedProps,
            States phase, States state, UIRole uiRole )
        {
            ItemSettings settings;
            bool hasItemAppearances;
            bool hasSelectedItemAppearances;

            // First check for a value on the item.
            bool isSelected = state.HasFlag( States.Selected );
            NavBarItem item = this.Item;
            if ( null != item && item.HasSettings )
            {
                settings = item.Settings;

                hasItemAppearances = settings.HasItemAppearances;
                hasSelectedItemAppearances = settings.HasSelectedItemAppearances;

                // Do combined states first since the selected merging will
                // then let the unmodified appearances from the control represent
                // the 'selected' state of the item but with on 'pressed'
                // or 'hottracking'. i.e. if the item is pressed and selected
                // then first merge the selected pressed appearance on
                // top of the controls unmodified selected state and let that
                // get overridden by the item's pressed appearance
                //
                switch ( phase )
                {
                    case States.Pressed:
                        if ( isSelected == true && hasSelectedItemAppearances &&
                            settings.SelectedItemAppearances.HasPressedAppearance )
                            settings.SelectedItemAppearances.PressedAppearance.MergeData( ref appearance, ref requestedProps );
                        if ( hasItemAppearances && settings.ItemAppearances.HasPressedAppearance )
                            settings.ItemAppearances.PressedAppearance.MergeData( ref appearance, ref requestedProps );
                        break;

                    case States.HotTracking:
                        if ( isSelected == true && hasSelectedItemAppearances &&
                            settings.SelectedItemAppearances.HasHotTrackedAppearance )
                            settings.SelectedItemAppearances.HotTrackedAppearance.MergeData( ref appearance, ref requestedProps );
                        if ( hasItemAppearances && settings.ItemAppearances.HasHotTrackedAppearance )
                            settings.ItemAppearances.HotTrackedAppearance.MergeData( ref appearance, ref requestedProps );
                        break;

                    case States.None:
                        if ( isSelected == true && hasSelectedItemAppearances &&
                            settings.SelectedItemAppearances.HasAppearance )
                            settings.SelectedItemAppearances.Appearance.MergeData( ref appearance, ref requestedProps );
                        if ( hasItemAppearances && settings.ItemAppearances.HasAppearance )
                            settings.ItemAppearances.Appearance.MergeData( ref appearance, ref requestedProps );
                        break;
                }
            }

            // use the value from the control.
            ResolutionOrderInfo resolution = StyleUtils.GetResolutionOrder( this.Control );
            // Unlike the item block, the control's ItemSettings is read without a HasItemSettings
            // check.
            settings = this.Control.ItemSettings;

            hasItemAppearances = settings.HasItemAppearances;
            hasSelectedItemAppearances = settings.HasSelectedItemAppearances;


            switch ( phase )
            {
                case States.Pressed:
                    // Do combined states first since the selected merging will
                    // then let the unmodified appearances from the control represent
                    // the 'selected' state of the item but with on 'pressed'
                    // or 'hottracking'. i.e. if the item is pressed and selected
                    // then first merge the selected pressed appearance on
                    // top of the controls unmodified selected state and let that
                    // get overridden by the item's pressed appearance
                    //
                    if ( isSelected == true )
                    {
                        // Style values merged here, before the control's settings, take precedence
                        // over them when the resolution order says style comes first.
                        // UseStyleAfter places the same lookup after the control's settings
                        // instead.
                        if ( resolution.UseStyleBefore && ( null != uiRole ) )
                            uiRole.ResolveAppearance( ref appearance, ref requestedProps,
                                RoleState.SelectedPressed );

                        if ( resolution.UseControlInfo && hasSelectedItemAppearances &&
                            settings.SelectedItemAppearances.HasPressedAppearance )
                            settings.SelectedItemAppearances.PressedAppearance.MergeData( ref appearance, ref requestedProps );

                        if ( resolution.UseStyleAfter && ( null != uiRole ) )
                            uiRole.ResolveAppearance( ref appearance, ref requestedProps,
                                RoleState.SelectedPressed );
                    }

                    if ( resolution.UseStyleBefore && ( null != uiRole ) )
                        uiRole.ResolveAppearance( ref appearance, ref requestedProps,
                            RoleState.Pressed );

                    // now merge the general item pressed appearance
                    if ( resolution.UseControlInfo && hasItemAppearances &&
                        settings.ItemAppearances.HasPressedAppearance )
                        settings.ItemAppearances.PressedAppearance.MergeData( ref appearance, ref requestedProps );

                    if ( resolution.UseStyleAfter && ( null != uiRole ) )
                        uiRole.ResolveAppearance( ref appearance, ref requestedProps,
                            RoleState.Pressed );

                    break;

                case States.HotTracking:
                    if ( isSelected == true )
                    {
                        if ( resolution.UseStyleBefore && ( null != uiRole ) )
                            uiRole.ResolveAppearance( ref appearance, ref requestedProps,
                                RoleState.SelectedHotTracking );

                        if ( resolution.UseControlInfo && hasSelectedItemAppearances &&
                            settings.SelectedItemAppearances.HasHotTrackedAppearance )
                            settings.SelectedItemAppearances.HotTrackedAppearance.MergeData( ref appearance, ref requestedProps );

                        if ( resolution.UseStyleAfter && ( null != uiRole ) )
                            uiRole.ResolveAppearance( ref appearance, ref requestedProps,
                                RoleState.SelectedHotTracking );
                    }

                    if ( resolution.UseStyleBefore && ( null != uiRole ) )
                        uiRole.ResolveAppearance( ref appearance, ref requestedProps,
                            RoleState.HotTracking );

                    // now merge the general item hottracked appearance
                    if ( resolution.UseControlInfo && hasItemAppearances &&
                        settings.ItemAppearances.HasHotTrackedAppearance )
                        settings.ItemAppearances.HotTrackedAppearance.MergeData( ref appearance, ref requestedProps );

                    if ( resolution.UseStyleAfter && ( null != uiRole ) )
                        uiRole.ResolveAppearance( ref appearance, ref requestedProps,
                            RoleState.HotTracking );

                    break;

                case States.None:
                    if ( isSelected == true )
                    {
                        // In the None phase the selected role state is Selected and the plain one
                        // is Default, matching the Pressed and HotTracking mappings above.
                        if ( resolution.UseStyleBefore && ( null != uiRole ) )
                            uiRole.ResolveAppearance( ref appearance, ref requestedProps,
                                RoleState.Selected );

                        if ( resolution.UseControlInfo && hasSelectedItemAppearances &&
                            settings.SelectedItemAppearances.HasAppearance )
                            settings.SelectedItemAppearances.Appearance.MergeData( ref appearance, ref requestedProps );

                        if ( resolution.UseStyleAfter && ( null != uiRole ) )
                            uiRole.ResolveAppearance( ref appearance, ref requestedProps,
                                RoleState.Selected );
                    }

                    if ( resolution.UseStyleBefore && ( null != uiRole ) )
                        uiRole.ResolveAppearance( ref appearance, ref requestedProps,
                            RoleState.Default );

                    // now merge the general item appearance
                    if ( resolution.UseControlInfo && hasItemAppearances &&
                        settings.ItemAppearances.HasAppearance )
                        settings.ItemAppearances.Appearance.MergeData( ref appearance, ref requestedProps );

                    if ( resolution.UseStyleAfter && ( null != uiRole ) )
                        uiRole.ResolveAppearance( ref appearance, ref requestedProps,
                            RoleState.Default );


                    break;
            } // end of switch ( phase

            // resolve the control's default item appearance last, passing on the state
            // so that Pressed/Gradient is supported
            this.Control.ResolveDefaultItemAppearance( ref appearance, ref requestedProps, phase, state );
        }
        #endregion ResolveAppearancePhase

        #region ResolveMenuAppearance

        /// <summary>
        /// Resolves the menu appearance of the item based on the specified state.
        /// </summary>
        internal void ResolveMenuAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, States state, UIRole uiRole, ResolutionOrderInfo resolutionOrder )
        {
            UltraOfficeNavBar control = this.Control;
            if ( null != control )
            {
                // get the the states in bit order so that we combine appearances in
                // the proper bit order vs. the order an older style enum maybe defined in.
                States[] statesInBitOrder = new States[] { States.Pressed, States.HotTracking, States.None };

                // go through the states in bit order and handle all the states so
                // that the specific appearance wins over the more general one.
                foreach ( States stateToMatch in statesInBitOrder )
                {
                    // if the state we are interested in is set		
                    if ( state.HasFlag( stateToMatch ) )
                    {
                        States stateToPass = state & ~States.Selected;
                        this.ResolveMenuAppearancePhase( ref appearance, ref requestedProps, stateToMatch,
                            stateToPass, uiRole, resolutionOrder );
                    }
                }
            }
        }
        #endregion ResolveMenuAppearance

        #region ResolveMenuAppearancePhase

        private void ResolveMenuAppearancePhase( ref AppearanceData appearance, ref AppearancePropFlags requestedProps,
            States phase, States state, UIRole uiRole, ResolutionOrderInfo resolution )
        {
            // use the value from the item.
            NavBarItem item = this.Item;
            if ( null != item && item.HasSettings )
            {
                ItemSettings settings = item.Settings;
                if ( settings.HasMenuAppearances )
                {
                    switch ( phase )
                    {
                        case States.Pressed:
                            if ( settings.MenuAppearances.HasPressedAppearance )
                                settings.MenuAppearances.PressedAppearance.MergeData( ref appearance, ref requestedProps );
                            break;

                        case States.HotTracking:
                            if ( settings.MenuAppearances.HasHotTrackedAppearance )
                                settings.MenuAppearances.HotTrackedAppearance.MergeData( ref appearance, ref requestedProps );
                            break;

                        case States.None:
                            if ( settings.MenuAppearances.HasAppearance )
                                settings.MenuAppearances.Appearance.MergeData( ref appearance, ref requestedProps );
                            break;
                    }
                }
            }

            // A menu phase maps directly to a role state: Pressed to Pressed, HotTracking to
            // HotTracking, and None to Default.
            RoleState roleState = RoleState.Default;

            if ( States.Pressed == phase )
                roleState = RoleState.Pressed;
            else if ( States.HotTracking == phase )
                roleState = RoleState.HotTracking;

            // pick up the style info before and after settings
            if ( resolution.UseStyleBefore )
                uiRole.ResolveAppearance( ref appearance, ref requestedProps, roleState );

            // use the value from the control
            if ( resolution.UseControlInfo )
            {
                ItemSettings settings = this.Control.ItemSettings;
                if ( settings.HasMenuAppearances )
                {
                    switch ( phase )
                    {
                        case States.Pressed:
                            if ( settings.MenuAppearances.HasPressedAppearance )
                                settings.MenuAppearances.PressedAppearance.MergeData( ref appearance, ref requestedProps );
                            break;

                        case States.HotTracking:
                            if ( settings.MenuAppearances.HasHotTrackedAppearance )
                                settings.MenuAppearances.HotTrackedAppearance.MergeData( ref appearance, ref requestedProps );
                            break;

                        case States.None:
                            if ( settings.MenuAppearances.HasAppearance )
                                settings.MenuAppearances.Appearance.MergeData( ref appearance, ref requestedProps );
                            break;
                    }
                }
            }

            if ( resolution.UseStyleAfter )
                uiRole.ResolveAppearance( ref appearance, ref requestedProps, roleState );

            // resolve the control's default menu item appearance last
            this.Control.ResolveDefaultMenuItemAppearance( ref appearance, ref requestedProps, phase, state );
        }
        #endregion ResolveMenuAppearancePhase

        #region ResolveOverflowItemAppearance

        /// <summary>
        /// Resolves the overflow menu appearance of the item based on the specified state.
        /// </summary>
        internal void ResolveOverflowItemAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps,
            States state, UIRole uiRole, ResolutionOrderInfo resolutionOrder )
        {
            UltraOfficeNavBar control = this.Control;
            if ( null != control )
            {
                // get the the states in bit order so that we combine appearances in
                // the proper bit order vs. the order an older style enum maybe defined in.
                States[] statesInBitOrder = new States[] { States.Pressed, States.HotTracking, States.None };

                // go through the states in bit order and handle all the states so
                // that the specific appearance wins over the more general one.
                foreach ( States stateToMatch in statesInBitOrder )
                {
                    // if the state we are interested in is set		
                    if ( state.HasFlag( stateToMatch ) )
                    {
                        States stateToPass = state & ~States.Selected;
                        this.ResolveOverflowItemAppearancePhase( ref appearance, ref requestedProps, stateToMatch,
                            stateToPass, uiRole, resolutionOrder );
                    }
                }
            }
        }
        #endregion ResolveOverflowItemAppearance

        #region ResolveOverflowItemAppearancePhase

        private void ResolveOverflowItemAppearancePhase( ref AppearanceData appearance, ref AppearancePropFlags requestedProps,
            States phase, States state, UIRole uiRole, ResolutionOrderInfo resolution )
        {
            // use the value from the item.
            NavBarItem item = this.Item;
            if ( null != item && item.HasSettings )
            {
                ItemSettings settings = item.Settings;
                if ( settings.HasOverflowMenuItemAppearances )
                {
                    switch ( phase )
                    {
                        case States.Pressed:
                            if ( settings.OverflowMenuItemAppearances.HasPressedAppearance )
                                settings.OverflowMenuItemAppearances.PressedAppearance.MergeData( ref appearance, ref requestedProps );
                            break;

                        case States.HotTracking:
                            if ( settings.OverflowMenuItemAppearances.HasHotTrackedAppearance )
                                settings.OverflowMenuItemAppearances.HotTrackedAppearance.MergeData( ref appearance, ref requestedProps );
                            break;

                        case States.None:
                            if ( settings.OverflowMenuItemAppearances.HasAppearance )
                                settings.OverflowMenuItemAppearances.Appearance.MergeData( ref appearance, ref requestedProps );
                            break;
                    }
                }
            }

            RoleState roleState = RoleState.Default;

            if ( States.Pressed == phase )
                roleState = RoleState.Pressed;
            else if ( States.HotTracking == phase )
                roleState = RoleState.HotTracking;

            // pick up the style info before and after settings
            if ( resolution.UseStyleBefore )
                uiRole.ResolveAppearance( ref appearance, ref requestedProps, roleState );

            // use the value from the control
            if ( resolution.UseControlInfo )
            {
                ItemSettings settings = this.Control.ItemSettings;
                if ( settings.HasOverflowMenuItemAppearances )
                {
                    switch ( phase )
                    {
                        case States.Pressed:
                            if ( settings.OverflowMenuItemAppearances.HasPressedAppearance )
                                settings.OverflowMenuItemAppearances.PressedAppearance.MergeData( ref appearance, ref requestedProps );
                            break;

                        case States.HotTracking:
                            if ( settings.OverflowMenuItemAppearances.HasHotTrackedAppearance )
                                settings.OverflowMenuItemAppearances.HotTrackedAppearance.MergeData( ref appearance, ref requestedProps );
                            break;

                        case States.None:
                            if ( settings.OverflowMenuItemAppearances.HasAppearance )
                                settings.OverflowMenuItemAppearances.Appearance.MergeData( ref appearance, ref requestedProps );
                            break;
                    }
                }
            }

            if ( resolution.UseStyleAfter )
                uiRole.ResolveAppearance( ref appearance, ref requestedProps, roleState );

            // try the menu item settings
            this.ResolveMenuAppearancePhase( ref appearance, ref requestedProps, phase, state, uiRole, resolution );

            // resolve the control's default menu item appearance last
            this.Control.ResolveDefaultMenuItemAppearance( ref appearance, ref requestedProps, phase, state );
        }
        #endregion ResolveOverflowItemAppearancePhase

        #region ResolvePeekAppearance

        /// <summary>
        /// The item's peek appearance comes first. The control's peek appearance is then bracketed
        /// by style lookups according to the control component role's own resolution order, and the
        /// control's built-in peek default comes last. There is no state walk, because peeks have a
        /// single look.
        /// </summary>
        internal void ResolvePeekAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, UIRole uiRole )
        {
            NavBarItem item = this.Item;
            if ( null != item && item.HasSettings )
            {
                ItemSettings settings = item.Settings;
                if ( settings.HasPeekAppearance )
                    settings.PeekAppearance.MergeData( ref appearance, ref requestedProps );
            }

            // pick up the style info before and after settings, but only if the
            // control has permission to use the style.
            ResolutionOrderInfo resolutionOrder = this.Control.ComponentRole.GetResolutionOrderInfo();
            if ( resolutionOrder.UseStyleBefore )
                uiRole.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Default );

            if ( resolutionOrder.UseControlInfo )
            {
                ItemSettings settings = this.Control.ItemSettings;
                if ( settings.HasPeekAppearance )
                    settings.PeekAppearance.MergeData( ref appearance, ref requestedProps );
            }

            if ( resolutionOrder.UseStyleAfter )
                uiRole.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Default );

            // try the control
            this.Control.ResolveDefaultPeekAppearance( ref appearance, ref requestedProps );
        }
        #endregion ResolvePeekAppearance

        #region ResolvePeekCaptionAppearance

        /// <summary>
        /// This has the same order as ResolvePeekAppearance, applied to the peek caption
        /// appearances and the control's default caption appearance.
        /// </summary>
        internal void ResolvePeekCaptionAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, UIRole uiRole )
        {
            NavBarItem item = this.Item;
            if ( null != item && item.HasSettings )
            {
                ItemSettings settings = item.Settings;
                if ( settings.HasPeekCaptionAppearance )
                    settings.PeekCaptionAppearance.MergeData( ref appearance, ref requestedProps );
            }

            // pick up the style info before and after settings
            ResolutionOrderInfo resolutionOrder = this.Control.ComponentRole.GetResolutionOrderInfo();
            if ( resolutionOrder.UseStyleBefore )
                uiRole.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Default );

            if ( resolutionOrder.UseControlInfo )
            {
                ItemSettings settings = this.Control.ItemSettings;
                if ( settings.HasPeekCaptionAppearance )
                    settings.PeekCaptionAppearance.MergeData( ref appearance, ref requestedProps );
            }

            if ( resolutionOrder.UseStyleAfter )
                uiRole.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Default );

            // try the control
            this.Control.ResolveDefaultPeekCaptionAppearance( ref appearance, ref requestedProps );
        }
        #endregion ResolvePeekCaptionAppearance

        #endregion Methods
    }
    #endregion ItemSettingsResolved
}
