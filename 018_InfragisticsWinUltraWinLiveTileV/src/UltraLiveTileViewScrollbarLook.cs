namespace Infragistics.Win.UltraWinLiveTileView
{
    using System;
    using System.Drawing;
    using System.Runtime.Serialization;
    using System.Windows.Forms;
    using System.ComponentModel;

    using Infragistics.Win;
    using Infragistics.Win.AppStyling;
    using Infragistics.Win.UltraWinScrollBar;

    /// <summary>
    /// Specifies the default look of a UltraLiveTileView scrollbar.</summary>
    /// <remarks>
    /// <p class="body">Style information about a UltraLiveTileView scrollbar. The UltraLiveTileView provides one default style for the scrollbars. This appearance is assigned via the <see cref="UltraLiveTileView"/>'s <see cref="UltraLiveTileView.ScrollbarLook"/>.</p>
    /// <p class="note">
    /// <b>Note:</b> Usage of a ScrollBarLook will be ignored when an end-user themed control is run on Windows Vista and higher.  The access to the look object can be utilized to disable native theming and to set a value that represents a VisualStyle within the AppStyling framework.  
    /// Remarks are contained under the <see cref="ViewStyle"/>.</p>
    /// </remarks>
    /// <seealso cref="UltraLiveTileView.ScrollbarLook"/>
    [Serializable()]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class UltraLiveTileViewScrollBarLook : ScrollBarLook
    {
        private UltraLiveTileView control;

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="control"></param>
		public UltraLiveTileViewScrollBarLook(UltraLiveTileView control) : base( control.Appearances )
		{
			// The control is stored before ViewStyle is assigned, because HighContrast and
			// appearance resolution read it.
			this.Initialize( control );
    
		   // SetDefaultViewStyle
            //
            this.ViewStyle = this.DefaultViewStyle;
            
        }

        /// <summary>
        /// Initializes the <see cref="UltraLiveTileViewScrollBarLook"/> used with ScrollBar
        /// </summary>
        /// <param name="control"></param>
        internal void Initialize(UltraLiveTileView control)
        {
            this.control = control;
        }

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        public UltraLiveTileViewScrollBarLook( SerializationInfo info, StreamingContext context )
            : base( info, context )
        {
        }

        /// <summary>
        /// Returns the default view style of the scrollbars.
        /// </summary>
        protected override ScrollBarViewStyle DefaultViewStyle
        {
            get
            {
                return ScrollBarViewStyle.LiveTileViewVisualStudio;
            }
        }

        // When in a high contrast Windows Theme, prohibits resolve "WindowColor" 
        // when the scrollbar does't uses the Self draw mode to avoid invisible scrollbars.

        /// <summary>
        /// Determines if scrollBar should resolve "WindowColor" when the self draw is not implemented.
        /// </summary>
        protected override bool HighContrast
        {
            get
            {
                // This reads the control field, which the deserialization constructor leaves unset
                // until Initialize is called.
                return this.control.HighContrast;
            }
        }

        /// <summary>
        /// Used indirectly to resolve the default appearance data when no scrollBar was setup. 
        /// </summary>
        protected override void ResolveAppearanceUltimateDefaults(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, Orientation orientation, string roleName, RoleState state)
        {
            // Only the live tile view style provides these defaults
            if (this.ViewStyle != ScrollBarViewStyle.LiveTileViewVisualStudio)
                return;

            Color foreColorDefaultBuffer = Color.Empty;
            Color backColorDefault = Color.Empty;
            Color borderColorDefault = Color.Empty;

            Color backgroundColor = this.control.AppearanceManager.ControlBackColor;
            // The base colour is replaced by a contrasting colour computed from the control's
            // background colour, and the buttons and track derive from it.
            backgroundColor = TileViewUtilities.GetContrastingForeColor(backgroundColor, 0.5f);

            // Alpha 96 of 255, about 38 percent opacity, for the track sections.
            Color trackBgColor = Color.FromArgb(96, backgroundColor);

            bool hotTracking = (state & RoleState.Hot) == RoleState.Hot;
            bool pressed = (state & RoleState.Pressed) == RoleState.Pressed;
            bool highContrast = this.control.HighContrast;
            bool bgShouldResolve = Infragistics.Win.UltraWinLiveTileView.Internal.AppearanceManager.ShouldResolve(AppearancePropFlags.BackColor, ref appearance, ref requestedProps, false);
            bool fgShouldResolve = Infragistics.Win.UltraWinLiveTileView.Internal.AppearanceManager.ShouldResolve(AppearancePropFlags.ForeColor, ref appearance, ref requestedProps, false);
            bool brdShouldResolve = Infragistics.Win.UltraWinLiveTileView.Internal.AppearanceManager.ShouldResolve(AppearancePropFlags.BorderColor, ref appearance, ref requestedProps, false);
            bool themedElementAlphaShouldResolve = Infragistics.Win.UltraWinLiveTileView.Internal.AppearanceManager.ShouldResolve(AppearancePropFlags.ThemedElementAlpha, ref appearance, ref requestedProps, false);

            if ( themedElementAlphaShouldResolve )
            {
                // The flag is cleared from requestedProps once resolved, so later resolvers skip
                // it.
                appearance.ThemedElementAlpha = Alpha.UseAlphaLevel;
                requestedProps = requestedProps & ~AppearancePropFlags.ThemedElementAlpha;
            }

            // Roles that match no case leave every default empty, and nothing is resolved for
            // them.
            switch (roleName)
            {
                case "ScrollBar":                    
                    backColorDefault    = Color.Transparent;
                    borderColorDefault  = highContrast ? Color.White : Color.Transparent;
                    break;

                case "ScrollBarTrack":
                case "ScrollBarTrackHorizontal":
                case "ScrollBarTrackVertical":
                    backColorDefault    = Color.Transparent;
                    break;

                case "ScrollBarTrackSection":
                case "ScrollBarTrackSectionTop":
                case "ScrollBarTrackSectionBottom":
                case "ScrollBarTrackSectionHorizontal":
                case "ScrollBarTrackSectionVertical":
                case "ScrollBarTrackSectionLeft":
                case "ScrollBarTrackSectionRight":
                    backColorDefault    = highContrast ? Color.Black : trackBgColor;
                    borderColorDefault  = highContrast ? Color.White : Color.Transparent;
                    // Set unconditionally, without checking whether BorderAlpha was requested or
                    // already set.
                    appearance.BorderAlpha = Alpha.Transparent; 
                    break;
   
                case "ScrollBarThumb":
                case "ScrollBarThumbHorizontal":
                case "ScrollBarThumbVertical":
                    if (highContrast)
                    {
                        backColorDefault= pressed ? Color.Black :
                            hotTracking ? Infragistics.Win.UltraWinLiveTileView.Internal.AppearanceManager.HighContrastColors.TileBorderColorHotTracking : Color.White;
                    }
                    else
                    {
                        backColorDefault= pressed ? Color.FromArgb(96,96, 96) :
                            hotTracking ? Color.FromArgb(240, 240, 240) : Color.FromArgb(218, 218, 218);
                    }

                    borderColorDefault = highContrast ? Color.White : pressed ? Color.FromArgb(85, 85, 85) : Color.Transparent;
                    break;

                case "ScrollBarButton":
                case "ScrollBarArrow":
                case "ScrollBarArrowDown":
                case "ScrollBarArrowHorizontal":
                case "ScrollBarArrowLeft":
                case "ScrollBarArrowRight":
                case "ScrollBarArrowUp":
                case "ScrollBarArrowVertical":
                    // Buttons and arrows share the control's button defaults; this is the only
                    // place the foreground colour is filled in.
                    Infragistics.Win.UltraWinLiveTileView.Internal.AppearanceManager.ResolveButtonAppearanceUltimateDefaults(
                        backgroundColor,
                        highContrast, 
                        pressed,
                        hotTracking, 
                        out backColorDefault,
                        out foreColorDefaultBuffer,
                        out borderColorDefault );

                    break;
            }

            // Each property is filled only when it was requested and not yet resolved and a
            // default exists, and it is then removed from requestedProps so no lower-priority
            // resolver overrides it.
            if (bgShouldResolve && !backColorDefault.IsEmpty)
            {
                appearance.BackColor = backColorDefault;
                requestedProps &= ~AppearancePropFlags.BackColor;
            }

            if (fgShouldResolve && !foreColorDefaultBuffer.IsEmpty)
            {
                appearance.ForeColor = foreColorDefaultBuffer;
                requestedProps &= ~AppearancePropFlags.ForeColor;
            }

            if (brdShouldResolve && !borderColorDefault.IsEmpty)
            {
                appearance.BorderColor = borderColorDefault;
                requestedProps &= ~AppearancePropFlags.BorderColor;
            }

          
        }

        /// <summary>
        /// Overriden. Returns the text for the UltraLiveTileViewScrollBarLook object.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Empty text keeps the property grid from showing a type name for this expandable
            // object.
            return String.Empty; 
        }
    }
}
