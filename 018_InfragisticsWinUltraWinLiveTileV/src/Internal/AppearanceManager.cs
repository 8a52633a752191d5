/*
 * Resolves the final look of the live tile view and its parts into an AppearanceData: the control
 * background, the application bar and its buttons, value lists, tiles, groups, group text areas,
 * the expand/collapse button and the add-group indicator. Each resolver stacks its sources in a
 * fixed order: the UI role when the component role's resolution order puts style first, then the
 * appearance sets on the object and on the control, then the role when style comes after, then a
 * hard-coded defaults callback. A combined state value is expanded into an ordered list of states,
 * and the whole stack runs once per state, with the most specific state first and Normal last.
 * ShouldResolve gates every default and clears the bit it fills, so the first layer or state that
 * supplies a property keeps it. The control's HighContrast flag chooses between the Colors and
 * HighContrastColors tables.
 */
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using System.Drawing;

namespace Infragistics.Win.UltraWinLiveTileView.Internal
{
	#region AppearanceManager Class

	/// <summary>
	/// Class used to encapsulate the resolution of appearance properties.
	/// </summary>
	internal class AppearanceManager
	{
		#region Constructor

		/// <summary>
		/// Stores the owning view. Nearly every instance member reads this.control without a null
		/// check, so a manager only works with a non-null control.
		/// </summary>
		internal AppearanceManager(UltraLiveTileView control)
		{
			this.control = control;
		}

		#endregion //Constructor

		#region Constants

		public const short OverlayTemplateAlphaLevel = 230;

		#endregion //Constants

		#region Colors

		/// <summary>
		/// Colors used in the control.
		/// </summary>
		internal static class Colors
		{
			/// <summary>
			/// Palette for normal mode. Static readonly fields initialize in textual order, so a
			/// field that copies another one (TileBorderColorActive, the Group* colors) must stay
			/// below the field it copies, or it would read Color.Empty.
			/// </summary>
			internal static readonly Color ControlBackColor = Color.FromArgb(0, 25, 64);

			internal static readonly Color TileForeColor = Color.White;
			internal static readonly Color AppBarBackColor = Color.FromArgb(0, 119, 198);

			internal static readonly Color TileBorderColorNormal = Color.White;
			internal static readonly Color TileBorderColorHotTracking = Color.FromArgb(33, 55, 89);
			internal static readonly Color TileBorderColorSelected = Color.FromArgb(0, 106, 193);
			internal static readonly Color TileBorderColorActive = TileForeColor;
			

			internal static readonly Color TemplateTileBackColor = Color.FromArgb(39, 115, 236);
			internal static readonly Color TemplateTileBackColor2 = Color.FromArgb(48, 142, 241);
			internal static readonly Color NonTemplateTileBackColor = Color.FromArgb(32, 32, 32);
			internal static readonly Color NonTemplateTileBackColor2 = Color.FromArgb(64, 64, 64);
			internal static readonly Color StaticTileBackColor = Color.FromArgb(0, 50, 127);
			internal static readonly Color StaticTileBackColor2 = Color.FromArgb(0, 61, 157);

			internal static readonly Color GroupBorderColorHotTracking = TileBorderColorHotTracking;
			internal static readonly Color GroupBorderColorActive = TileBorderColorActive;
			internal static readonly Color GroupBorderColorSelected = TileBorderColorSelected;


			internal static readonly Color GroupBackColorHotTracking = GroupBorderColorHotTracking;
			internal static readonly Color GroupForeColor = Color.White;
		}

		/// <summary>
		/// Colors used in the control when in high-contrast mode.
		/// </summary>
		internal static class HighContrastColors
		{
			/// <summary>
			/// Read once, when this class is first initialized, so a later change to the system
			/// high-contrast setting does not update these fields. Whether this table is used at
			/// all depends on the control's HighContrast flag. This value only chooses, inside the
			/// table, between system colors and fixed colors.
			/// </summary>
			private static readonly bool systemSetting = SystemInformation.HighContrast;

			/// <summary>
			/// With the system setting on, the control background follows the system window color.
			/// Otherwise it is black.
			/// </summary>
			internal static readonly Color ControlBackColor = systemSetting ? SystemColors.Window : Color.Black;

			internal static readonly Color TileForeColor = systemSetting ? SystemColors.HighlightText : Color.White;

			internal static readonly Color AppBarBackColor = Color.Black;

			internal static readonly Color TileBorderColorNormal = TileForeColor;
			/// <summary>
			/// The app bar border, the selected tile border and the group hot-tracking and selected
			/// colors below all reuse this value, so changing it changes all of them.
			/// </summary>
			internal static readonly Color TileBorderColorHotTracking = systemSetting ? SystemColors.Highlight : Color.FromArgb(26, 235, 255);
			internal static readonly Color AppBarBorderColor = TileBorderColorHotTracking;
			internal static readonly Color TileBorderColorSelected = TileBorderColorHotTracking;
			/// <summary>
			/// Under the system setting the active border uses window text. Otherwise it is the
			/// same color as the normal border, which is TileForeColor.
			/// </summary>
			internal static readonly Color TileBorderColorActive = systemSetting ? SystemColors.WindowText : TileBorderColorNormal;

			/// <summary>
			/// Every tile background and its second color are the same black, so the horizontal
			/// gradient applied in the tile defaults draws a flat fill in this mode.
			/// </summary>
			internal static readonly Color TemplateTileBackColor = Color.Black;
			internal static readonly Color TemplateTileBackColor2 = TemplateTileBackColor;
			internal static readonly Color StaticTileBackColor = TemplateTileBackColor;
			internal static readonly Color StaticTileBackColor2 = TemplateTileBackColor;

			internal static readonly Color GroupBorderColorHotTracking = TileBorderColorHotTracking;
			internal static readonly Color GroupBorderColorActive = TileBorderColorActive;
			internal static readonly Color GroupBorderColorSelected = TileBorderColorSelected;

			internal static readonly Color GroupBackColorHotTracking = GroupBorderColorHotTracking;
			/// <summary>
			/// Both choices are system colors: WindowText under the system setting, Window
			/// otherwise.
			/// </summary>
			internal static readonly Color GroupForeColor = systemSetting ? SystemColors.WindowText : SystemColors.Window;
		}

		#endregion //Colors

		#region  Immediate resolution methods

		/// <summary>
		/// Resolves only BackColor through the full control stack. ResolveControlAppearance ends
		/// with the ultimate defaults, so the color is normally filled already, and the fallback
		/// below applies only when the resolved color is still empty.
		/// </summary>
		internal Color ControlBackColor
		{
			get
			{
				bool highContrast = this.control.HighContrast;

				AppearanceData appData = new AppearanceData();
				AppearancePropFlags flags = AppearancePropFlags.BackColor;
				this.ResolveControlAppearance(this.control, ref appData, ref flags);

				// Return the known default (i.e. ultimate default which ignores UltimateDefaultsCallback & ForceUltimateDefaults) only.
				return appData.BackColor.IsEmpty
					? highContrast
					? HighContrastColors.ControlBackColor
					: Colors.ControlBackColor
					: appData.BackColor;
			}
		}

		/// <summary>
		/// Same pattern as ControlBackColor, but stacked through the application bar's own
		/// appearance and UIRole.
		/// </summary>
		internal Color AppBarBackColor
		{
			get
			{
				bool highContrast = this.control.HighContrast;

				AppearanceData appData = new AppearanceData();
				AppearancePropFlags flags = AppearancePropFlags.BackColor;
				this.ResolveApplicationBarAppearance(this.control.ApplicationBar, ref appData, ref flags);

				// Return the known default (i.e. ultimate default which ignores UltimateDefaultsCallback & ForceUltimateDefaults) only.
				return appData.BackColor.IsEmpty
					? highContrast
					? HighContrastColors.AppBarBackColor
					: Colors.AppBarBackColor
					: appData.BackColor;
			}
		}

		/// <summary>
		/// Chooses a readable text color for app bar buttons. Example: an app bar back color of
		/// Color.Transparent is replaced by the control back color, which is (0,25,64) in normal
		/// mode by default, and that color is passed to GetContrastingForeColor with a 0.5
		/// threshold.
		/// </summary>
		internal Color AppBarButtonDefaultForeColor
		{
			get
			{
				Color backColor = this.AppBarBackColor;

				// Equality with Color.Transparent also compares the named-color state. A fully
				// transparent color built with FromArgb therefore does not match here and reaches
				// the alpha test below instead, which returns white.
				if (backColor == Color.Transparent)
					backColor = this.ControlBackColor;

				return backColor.A <= 0
					? Color.White
					: TileViewUtilities.GetContrastingForeColor(backColor, 0.5F);
			}
		}

		/// <summary>
		/// Places the control's own appearance between the two possible role passes, then fills
		/// whatever is left from fixed defaults. Callers receive the result through the ref
		/// parameters, and flags loses each bit as it is filled.
		/// </summary>
		internal void ResolveControlAppearance(UltraLiveTileView control, ref AppearanceData appearance, ref AppearancePropFlags flags)
		{
			// first check to see if the client has asked us to skip using appearances
            // from the app theme object...
            //
			Infragistics.Win.AppStyling.ComponentRole cr = control.ComponentRole;
			// When the control has no component role, a ResolutionOrderInfo built from
			// SkipAppStylingProperties decides which of the layers below run.
			ResolutionOrderInfo resInfo = cr != null ? cr.GetResolutionOrderInfo() : new ResolutionOrderInfo(AppStyling.ResolutionOrder.SkipAppStylingProperties);

			// Null when the control has no appearance, which skips the merge step below.
			AppearanceBase control_apb = control.HasAppearance ? control.Appearance : null;

			UIRole control_role  = control.UIRole;

            RoleState normalState = RoleState.Normal;

            // Role still takes precedence over ResolutionOrder
            //
            if (null != control_role && resInfo.UseStyleBefore)
                control_role.ResolveAppearance(ref appearance, ref flags, normalState);

			// (after)
			if ( resInfo.UseControlInfo && control_apb != null )
                control_apb.MergeData(ref appearance, ref flags);

			// A role that runs after the control appearance only fills properties the control
			// appearance left open.
			if ( null != control_role && resInfo.UseStyleAfter )
				control_role.ResolveAppearance(ref appearance, ref flags, normalState);

			// Runs last so that it only fills what no layer supplied. This is why ControlBackColor
			// rarely needs its own fallback.
			ResolveControlAppearanceUltimateDefaults(control, ref appearance, ref flags);
		}

		/// <summary>
		/// Static so that it can run without a manager instance. When control is null, the
		/// process-wide CurrentHighContrast decides the mode instead.
		/// </summary>
		private static void ResolveControlAppearanceUltimateDefaults(UltraLiveTileView control, ref AppearanceData appearance, ref AppearancePropFlags flags)
		{
			bool highContrast = (null != control) ? control.HighContrast : TileViewUtilities.CurrentHighContrast;

			AppearancePropFlags flagBeingChecked = AppearancePropFlags.BackColor;

			if (AppearanceManager.ShouldResolve(flagBeingChecked, ref appearance, ref flags))
				appearance.BackColor = highContrast ? HighContrastColors.ControlBackColor : Colors.ControlBackColor;

			flagBeingChecked = AppearancePropFlags.BorderColor;
			if (AppearanceManager.ShouldResolve(flagBeingChecked, ref appearance, ref flags))
				appearance.BorderColor = Color.Transparent;

			flagBeingChecked = AppearancePropFlags.BorderColor2;
			// BorderColor2 mirrors BorderColor when that color is set, and is transparent
			// otherwise. BorderColor was just defaulted to Transparent when requested, so both end
			// up transparent unless a layer set BorderColor.
			if (AppearanceManager.ShouldResolve(flagBeingChecked, ref appearance, ref flags))
				appearance.BorderColor2 = appearance.BorderColor.IsEmpty ? Color.Transparent : appearance.BorderColor;
		}

		/// <summary>
		/// Same steps as ResolveControlAppearance for the application bar. The bar's appearance and
		/// UIRole replace the control's, but the resolution order still comes from the control's
		/// component role.
		/// </summary>
		internal void ResolveApplicationBarAppearance(ApplicationBar appBar, ref AppearanceData appearance, ref AppearancePropFlags flags)
		{
			UltraLiveTileView control = this.control;
			// first check to see if the client has asked us to skip using appearances
			// from the app theme object...
			//
			Infragistics.Win.AppStyling.ComponentRole cr = control.ComponentRole;
			ResolutionOrderInfo resInfo = cr != null ? cr.GetResolutionOrderInfo() : new ResolutionOrderInfo(AppStyling.ResolutionOrder.SkipAppStylingProperties);

			AppearanceBase control_apb = appBar.HasAppearance ? appBar.Appearance : null;

			UIRole control_role = appBar.UIRole;

			RoleState normalState = RoleState.Normal;

			// Role still takes precedence over ResolutionOrder
			//
			if (null != control_role && resInfo.UseStyleBefore)
				control_role.ResolveAppearance(ref appearance, ref flags, normalState);

			// (after)
			if (resInfo.UseControlInfo && control_apb != null)
				control_apb.MergeData(ref appearance, ref flags);

			if (null != control_role && resInfo.UseStyleAfter)
				control_role.ResolveAppearance(ref appearance, ref flags, normalState);

			ResolveApplicationBarAppearanceUltimateDefaults(control, ref appearance, ref flags);
		}

		private static void ResolveApplicationBarAppearanceUltimateDefaults(UltraLiveTileView control, ref AppearanceData appearance, ref AppearancePropFlags flags)
		{
			bool highContrast = (null != control) ? control.HighContrast : TileViewUtilities.CurrentHighContrast;

			AppearancePropFlags flagBeingChecked = AppearancePropFlags.BackColor;

			if (AppearanceManager.ShouldResolve(flagBeingChecked, ref appearance, ref flags))
				appearance.BackColor = highContrast ? HighContrastColors.AppBarBackColor : Colors.AppBarBackColor;

			flagBeingChecked = AppearancePropFlags.BorderColor;
			if (AppearanceManager.ShouldResolve(flagBeingChecked, ref appearance, ref flags))
				appearance.BorderColor = highContrast ? HighContrastColors.AppBarBorderColor : Color.Transparent;

			flagBeingChecked = AppearancePropFlags.BorderColor2;
			if (AppearanceManager.ShouldResolve(flagBeingChecked, ref appearance, ref flags))
				appearance.BorderColor2 = appearance.BorderColor.IsEmpty ? Color.Transparent : appearance.BorderColor;
		}

		/// <summary>
		/// Resolves an app bar button. The button's own set is placed ahead of the bar-wide
		/// ButtonAppearance, and then the shared ResolveAppearance applies states, roles and the
		/// button defaults.
		/// </summary>
		internal void ResolveApplicationBarButtonAppearance(ref AppearanceData appearance, ref AppearancePropFlags flags, 
			ApplicationBarButton button, AppStyling.RoleState roleState)
		{
			// Records whether the caller asked for FontData before resolution starts.
			// ShouldResolve clears that bit when a default fills it, so the test could not be made
			// afterwards.
			bool badgeFont = ((long)flags & (long)AppearancePropFlags.FontData) == (long)AppearancePropFlags.FontData;

			ComponentRole cr = this.control.ComponentRole;
			ResolutionOrderInfo resInfo = cr != null ? cr.GetResolutionOrderInfo() : new ResolutionOrderInfo(AppStyling.ResolutionOrder.SkipAppStylingProperties);

			// Role takes precedence over ResolutionOrder
			UIRole btn_role = button.UIRole;

			// A set is used only when its ShouldSerialize check passes. The button set comes first
			// in the array below, so its values take priority over the bar-wide set.
			AppearanceSetBase btn_set = ((null != button) && button.ShouldSerializeAppearance()) ? button.Appearance : null;
			AppearanceSetBase control_set = this.control.ApplicationBar.ShouldSerializeButtonAppearance() ? this.control.ApplicationBar.ButtonAppearance : null;

			// When neither set applies, this yields an array holding a single null, which the core
			// loop skips.
			AppearanceSetBase[] appSets = ((null != btn_set) && (null != control_set))
				? new AppearanceSetBase[] { btn_set, control_set }
				: (null != btn_set)
				? new AppearanceSetBase[] { btn_set }
				: new AppearanceSetBase[] { control_set };

			ResolveAppearance(
				this.control,
				appSets,
				button,
				ref appearance,
				ref flags,
				roleState,
				cr,
				btn_role,
				this.ApplicationBarButtonAppearanceCallback);

			// The metrics font size replaces whatever size the layers or defaults produced, but
			// only when the caller requested font data.
			if (badgeFont)
			{
				appearance.FontData.SizeInPoints = this.control.Metrics.ApplicationBarButtonFontSize;
			}
		}

		/// <summary>
		/// Created on first use and kept in a field, so every resolution reuses the same delegate
		/// instead of allocating a new one.
		/// </summary>
		internal AppearanceResolutionCallback ApplicationBarButtonAppearanceCallback
		{
			get
			{
				if (null == this.appBarButtonAppearanceCallback)
					this.appBarButtonAppearanceCallback = new AppearanceResolutionCallback(this.ResolveApplicationBarButtonAppearanceUltimateDefaults);

				return this.appBarButtonAppearanceCallback;
			}
		}

		/// <summary>
		/// Ultimate defaults for app bar buttons, called once per state in list order. Active only
		/// sets white borders, and Normal fills the remaining properties. Other states such as
		/// HotTracking and Pressed set nothing here, so their properties fall through to the later
		/// Normal pass.
		/// </summary>
		internal void ResolveApplicationBarButtonAppearanceUltimateDefaults(ref AppearanceData appearance,
			ref AppearancePropFlags flags, State state, object context)
		{
			bool highContrast = this.control.HighContrast;
			ResolutionScale scale = this.control.ResolutionScale;
			// Null when the context is not a button, which skips the default image below.
			ApplicationBarButton appBarButton = context as ApplicationBarButton;

			switch (state)
			{
				case State.Active:
					{
						AppearancePropFlags flagBeingChecked = AppearancePropFlags.BorderColor;
						if ( AppearanceManager.ShouldResolve(flagBeingChecked, ref appearance, ref flags) )
							appearance.BorderColor = Color.White;

						flagBeingChecked = AppearancePropFlags.BorderColor2;
						if ( AppearanceManager.ShouldResolve(flagBeingChecked, ref appearance, ref flags ) )
							appearance.BorderColor2 = Color.White;
					}
					break;
				case State.Normal:
					{
						AppearancePropFlags flagBeingChecked = AppearancePropFlags.BackColor;
						if ( AppearanceManager.ShouldResolve(flagBeingChecked, ref appearance, ref flags) )
							appearance.BackColor = Color.Transparent;

						flagBeingChecked = AppearancePropFlags.BorderColor;
						if ( AppearanceManager.ShouldResolve(flagBeingChecked, ref appearance, ref flags) )
							appearance.BorderColor = Color.Transparent;

						flagBeingChecked = AppearancePropFlags.BorderColor2;
						if ( AppearanceManager.ShouldResolve(flagBeingChecked, ref appearance, ref flags ) )
							appearance.BorderColor2 = Color.Transparent;

						flagBeingChecked = AppearancePropFlags.ForeColor;
						if ( AppearanceManager.ShouldResolve(flagBeingChecked, ref appearance, ref flags) )
							appearance.ForeColor = this.AppBarButtonDefaultForeColor;

						flagBeingChecked = AppearancePropFlags.FontData;
						if ( AppearanceManager.ShouldResolve(flagBeingChecked, ref appearance, ref flags) )
						{
							// We're going to use the control's Font size, but this can also
							// be affected by DPI... so we need an appropriate font size based
							// off of the control's resolution scale.
							ResolutionScale selectedScale = ResolutionScale.Scale100Percent;
							// Maps the control's DPI scale one step down. The 80% and 100% scales
							// use the 80% set, 140% and 180% use the 100% set, and any other scale
							// keeps the 100% set. Example: at 140%, the first value of the 100%
							// set becomes the font size.
							switch (scale)
							{
								case ResolutionScale.Scale80Percent:
								case ResolutionScale.Scale100Percent:
									selectedScale = ResolutionScale.Scale80Percent;
									break;
								case ResolutionScale.Scale140Percent:
								case ResolutionScale.Scale180Percent:
									selectedScale = ResolutionScale.Scale100Percent;
									break;
							}

							float[] defaultValues = FontSizeSet.GetDefaultValues(selectedScale);

							// Only the first entry of the default size set is used.
							appearance.FontData.SizeInPoints = defaultValues[0];
						}

						if (appBarButton != null)
						{
							flagBeingChecked = AppearancePropFlags.Image;
							if ( AppearanceManager.ShouldResolve(flagBeingChecked, ref appearance, ref flags ) )
							{
								// The default image is tinted with the resolved fore color. If
								// ForeColor was not requested and is still empty, the default app
								// bar fore color is used instead.
								Color foreColor = appearance.ForeColor.IsEmpty ? this.AppBarButtonDefaultForeColor : appearance.ForeColor;

								appearance.Image = appBarButton.GetDefaultImage(foreColor);
							}
						}
					}
					break;
			}
		}

		/// <summary>
		/// Resolves a value list's appearance with the same resolution order logic as the control.
		/// The role here is fixed to null, so only the value list's own appearance, when it has
		/// one, and the fixed defaults contribute.
		/// </summary>
		internal void ResolveValueListAppearance(ValueList valueList, ref AppearanceData appearance, ref AppearancePropFlags flags)
		{
			UltraLiveTileView control = this.control;
			// first check to see if the client has asked us to skip using appearances
			// from the app theme object...
			//
			Infragistics.Win.AppStyling.ComponentRole cr = control.ComponentRole;
			ResolutionOrderInfo resInfo = cr != null ? cr.GetResolutionOrderInfo() : new ResolutionOrderInfo(AppStyling.ResolutionOrder.SkipAppStylingProperties);

			AppearanceBase valueList_apb = ((null != valueList) && valueList.HasAppearance) ? valueList.Appearance : null;
			UIRole valueList_role = null;

			// The role state won't be used by value lists.
			RoleState normalState = RoleState.Normal;

			// Role still takes precendence over ResolutionOrder.
			if ( null != valueList_role && resInfo.UseStyleBefore )
				valueList_role.ResolveAppearance(ref appearance, ref flags, normalState);

			// Appearance resolution must attempt to resolve in the following order:
			// 1. Appearance specified on the component use the specified value(s)
			// 2. Appearance specified on the control's UIRole use the specified value(s)
			
			if (resInfo.UseControlInfo && null != valueList_apb)
				valueList_apb.MergeData(ref appearance, ref flags);

			// Handle app theme appearance, then call any specified resolution callback to handle anything else... i.e. use the defaults.
			if (null != valueList_role && resInfo.UseStyleAfter)
				valueList_role.ResolveAppearance(ref appearance, ref flags, normalState);

			ResolveValueListAppearanceUltimateDefaults(control, valueList, ref appearance, ref flags);
		}

		/// <summary>
		/// High contrast swaps black and white for back and fore colors. The 11-point size and
		/// centered text apply in both modes.
		/// </summary>
		private static void ResolveValueListAppearanceUltimateDefaults(UltraLiveTileView control, ValueList valueList, ref AppearanceData appearance, ref AppearancePropFlags flags)
		{
			bool highContrast = ( null != control ) ? control.HighContrast : TileViewUtilities.CurrentHighContrast;

			AppearancePropFlags flagBeingChecked = AppearancePropFlags.BackColor;
			if ( AppearanceManager.ShouldResolve(flagBeingChecked, ref appearance, ref flags) )
				appearance.BackColor = highContrast ? Color.Black : Color.White;

			flagBeingChecked = AppearancePropFlags.ForeColor;
			if ( AppearanceManager.ShouldResolve(flagBeingChecked, ref appearance, ref flags) )
				appearance.ForeColor = highContrast ? Color.White : Color.Black;

			flagBeingChecked = AppearancePropFlags.FontData;
			if (AppearanceManager.ShouldResolve(flagBeingChecked, ref appearance, ref flags))
				appearance.FontData.SizeInPoints = 11F;

			flagBeingChecked = AppearancePropFlags.TextHAlign;
			if (AppearanceManager.ShouldResolve(flagBeingChecked, ref appearance, ref flags))
				appearance.TextHAlign = HAlign.Center;

			flagBeingChecked = AppearancePropFlags.TextVAlign;
			if (AppearanceManager.ShouldResolve(flagBeingChecked, ref appearance, ref flags))
				appearance.TextVAlign = VAlign.Middle;
		}
		
		/// <summary>
		/// Convenience overload. When no content is passed, a LiveTile's CurrentContent is used,
		/// and the tile and content are wrapped in a TileAppearanceContext for the defaults
		/// callback.
		/// </summary>
		internal void ResolveTileAppearance(
			ref AppearanceData appearance, 
			ref AppearancePropFlags flags,
			TileBase tile,
			LiveTileContentBase content,
			UIStates state,
			ComponentRole componentRole,
			UIRole role)
		{
			if (null == content)
			{
				LiveTile liveTile = tile as LiveTile;
				// Static tiles and other non-live tiles end up with null content.
				content = (null != liveTile) ? liveTile.CurrentContent as LiveTileContentBase : null;
			}

			TileAppearanceContext context = new TileAppearanceContext(tile, content);
			this.ResolveTileAppearance(ref appearance, ref flags, context, state, componentRole, role);
		}

		internal void ResolveTileAppearance(
			ref AppearanceData appearance,
			ref AppearancePropFlags flags,
			TileAppearanceContext context,
			UIStates state,
			ComponentRole componentRole,
			UIRole role)
		{
			TileBase tile = context.Tile;
			// A tile supplies its own ordered sets. Without a tile, the control's TileAppearance
			// is used if it is set; otherwise no sets are merged and only roles and defaults
			// apply.
			TileAppearanceSet[] appearanceSets = 
				(null != tile) 
				? tile.GetAppearanceSets() 
				: this.control.HasTileAppearance 
				? new TileAppearanceSet[] { this.control.TileAppearance } 
				: null;

			ResolveAppearance(
				this.control,
				appearanceSets,
				context,
				ref appearance,
				ref flags,
				state,
				componentRole,
				role,
				this.TileAppearanceCallback);
		}

		internal void ResolveGroupAppearance(ref AppearanceData appearance, ref AppearancePropFlags flags, TileGroup group, UIStates state)
		{
			bool hasGroupAppearance = (null != group) && group.HasAppearance;
			bool hasDefaultGroupAppearance = this.control.HasGroupAppearance;
			// The group-level set comes first and the control-wide GroupAppearance second, so
			// per-group values take priority. The array is null when neither exists.
			AppearanceSetActive[] appearanceSets = 
				(hasGroupAppearance && hasDefaultGroupAppearance) 
				? new AppearanceSetActive[] { group.Appearance, this.control.GroupAppearance }
				: hasGroupAppearance
				? new AppearanceSetActive[] { group.Appearance }
				: hasDefaultGroupAppearance
				? new AppearanceSetActive[] { this.control.GroupAppearance }
				: null;

			// Without a group, the role is looked up from the control, so group styling from the
			// role still applies.
			UIRole role = (null != group) ? group.UIRole : StyleUtils.GetRole(this.control, StyleUtils.Role.LiveTileViewGroup);

			ResolveAppearance(
				this.control,
				appearanceSets,
				group,
				ref appearance,
				ref flags,
				state,
				this.control.ComponentRole,
				role,
				this.GroupAppearanceCallback);
		}

		/// <summary>
		/// The expand/collapse button has no appearance sets, only a role and defaults. Its
		/// UIStates are first combined with the control's Expanded flag into a RoleState, which
		/// FromRoleState then turns back into an ordered state list.
		/// </summary>
		internal void ResolveExpandCollapseButtonAppearance(UIRole role, UIStates state, ref AppearanceData appearance, ref AppearancePropFlags flags)
		{
			ComponentRole cmpRole = this.control.ComponentRole;

			bool expanded = this.control.Expanded;
			// Example: HotTracking with Expanded true gives
			// HotTracking|Expanded|ExpandedHotTracking, which FromRoleState turns into the list
			// [HotTracking, Expanded, Normal].
			RoleState roleState = ToRoleState(state, expanded);

			ResolveAppearance(
				this.control,
				(AppearanceSetBase[])null,
				null,
				ref appearance,
				ref flags,
				roleState,
				cmpRole,
				role, 
				this.ResolveExpandCollapseButtonAppearanceCallback);
		}

		internal AppearanceResolutionCallback ResolveExpandCollapseButtonAppearanceCallback
		{
			get
			{
				if (null == this.resolveExpandCollapseButtonAppearanceCallback)
					this.resolveExpandCollapseButtonAppearanceCallback = new AppearanceResolutionCallback(this.ResolveExpandCollapseButtonAppearanceUltimateDefaults);

				return this.resolveExpandCollapseButtonAppearanceCallback;
			}
		}

		/// <summary>
		/// The Expanded and Collapsed passes set nothing. The other passes compute all three button
		/// colors from a color that contrasts with the control background. All three ShouldResolve
		/// checks run before any color is written, and each clears its bit, so the first qualifying
		/// state in the list claims every requested property at once.
		/// </summary>
		internal void ResolveExpandCollapseButtonAppearanceUltimateDefaults(ref AppearanceData appearance,
			ref AppearancePropFlags flags, State state, object context)
		{
			if (state == State.Expanded || state == State.Collapsed)
				return;

			bool highContrast = (null != this.control) ? this.control.HighContrast : TileViewUtilities.CurrentHighContrast;
			Color backColor = Color.Empty;
			Color foreColor = Color.Empty;
			Color borderColor = Color.Empty;

			Color antiBackColor = this.control.AppearanceManager.ControlBackColor;
			// antiBackColor contrasts with the control background and is the base for the idle and
			// pressed button colors below.
			antiBackColor = TileViewUtilities.GetContrastingForeColor(antiBackColor, 0.5f);

			bool hotTracking = state == State.HotTracking;
			bool pressed = state == State.Pressed;
			bool helpHighContrast = this.control.HighContrast;

			bool shouldResolveBackColor = AppearanceManager.ShouldResolve(AppearancePropFlags.BackColor, ref appearance, ref flags);
			bool shouldResolveForeColor = AppearanceManager.ShouldResolve(AppearancePropFlags.ForeColor, ref appearance, ref flags);
			bool shouldResolveBorderColor = AppearanceManager.ShouldResolve(AppearancePropFlags.BorderColor, ref appearance, ref flags);

			ResolveButtonAppearanceUltimateDefaults(
				antiBackColor, 
				helpHighContrast, 
				pressed, 
				hotTracking, 
				out backColor, 
				out foreColor, 
				out borderColor);

			if (shouldResolveBackColor)
				appearance.BackColor = backColor;

			if (shouldResolveForeColor)
				appearance.ForeColor = foreColor;

			if (shouldResolveBorderColor)
				appearance.BorderColor = borderColor;
		}

		/// <summary>
		/// Color table shared by button-like elements. Pressed is tested before hot, so a button
		/// that is both pressed and hot gets the pressed colors. Example in normal mode, neither
		/// pressed nor hot: the back color is antiBackColor with alpha 96, the fore color is black
		/// and the border is transparent.
		/// </summary>
		internal static void ResolveButtonAppearanceUltimateDefaults(Color antiBackColor, bool highContrast, bool pressed, bool hot, out Color backColor, out Color foreColor, out Color borderColor)
		{
			if (highContrast)
			{
				// In high contrast a pressed button is white with black text, a hot button uses
				// the high-contrast hot-tracking color with black text, and an idle button is
				// black with white text. The border is white in every case.
				backColor = pressed
					? Color.White
					: hot
					? HighContrastColors.TileBorderColorHotTracking
					: Color.Black;

				foreColor = pressed || hot ? Color.Black : Color.White;

				borderColor = Color.White;
			}
			else
			{
				backColor = pressed
					? Color.FromArgb(64, Color.Gray)
					: hot
					? Color.FromArgb(218, 218, 218)
					: Color.FromArgb(96, antiBackColor);

				foreColor = pressed ? antiBackColor : Color.Black;

				borderColor = Color.Transparent;
			}
		}

		/// <summary>
		/// Single-set overload. It wraps the set in a one-element array, which may hold null.
		/// </summary>
		internal static void ResolveAppearance(
			UltraLiveTileView control,
			AppearanceSetBase appearanceSet,
			object context,
			ref AppearanceData appearance, 
			ref AppearancePropFlags flags, 
			UIStates state, 
			ComponentRole componentRole,
			UIRole role, 
			AppearanceResolutionCallback ultimateDefaultsCallback)
		{
			ResolveAppearance(
				control,
				new AppearanceSetBase[] { appearanceSet },
				context,
				ref appearance, 
				ref flags,
				state, 
				componentRole,
				role, 
				ultimateDefaultsCallback);
		}

		/// <summary>
		/// UIStates overload. It expands the combined flags into the ordered list built by
		/// FromUIState.
		/// </summary>
		internal static void ResolveAppearance(
			UltraLiveTileView control,
			AppearanceSetBase[] appearanceSets,
			object context,
			ref AppearanceData appearance, 
			ref AppearancePropFlags flags, 
			UIStates state, 
			ComponentRole componentRole,
			UIRole role, 
			AppearanceResolutionCallback ultimateDefaultsCallback)
		{
			List<State> orderedStates = FromUIState(state);

			ResolveAppearance(control, appearanceSets, context, ref appearance, ref flags, orderedStates, componentRole, role, ultimateDefaultsCallback);
		}

		/// <summary>
		/// RoleState overload. It uses the order from FromRoleState, which also covers Expanded and
		/// Collapsed.
		/// </summary>
		internal static void ResolveAppearance(
			UltraLiveTileView control,
			AppearanceSetBase[] appearanceSets,
			object context,
			ref AppearanceData appearance, 
			ref AppearancePropFlags flags, 
			RoleState state, 
			ComponentRole componentRole,
			UIRole role, 
			AppearanceResolutionCallback ultimateDefaultsCallback)
		{
			List<State> orderedStates = FromRoleState(state);

			ResolveAppearance(control, appearanceSets, context, ref appearance, ref flags, orderedStates, componentRole, role, ultimateDefaultsCallback);
		}

		/// <summary>
		/// Core loop. For each state, most specific first and Normal last, it runs the role-before
		/// pass, then each appearance set's entry for that state in array order, then the
		/// role-after pass, then the defaults callback. Example for a tile border with
		/// UIStates.HotTracking|Selected: the HotTracking pass sets the hot-tracking border and
		/// clears BorderColor in flags, so the Selected and Normal passes leave the border alone.
		/// </summary>
		internal static void ResolveAppearance(
			UltraLiveTileView control,
			AppearanceSetBase[] appearanceSets,
			object context,
			ref AppearanceData appearance,
			ref AppearancePropFlags flags,
			List<State> states,
			ComponentRole componentRole,
			UIRole role,
			AppearanceResolutionCallback ultimateDefaultsCallback)
		{
			// The resolution order is read once and used for every state.
			ResolutionOrderInfo resInfo = componentRole != null ? componentRole.GetResolutionOrderInfo() : new ResolutionOrderInfo(AppStyling.ResolutionOrder.SkipAppStylingProperties);

			foreach (State state in states)
			{
				// Converted for each state so that the role is asked about exactly the state being
				// processed.
				RoleState currentRoleState = TileViewUtilities.ToRoleState(state);

				// Appearance resolution must happen for each state in-order...
				// Role takes precedence over ResolutionOrder
				if (null != role && resInfo.UseStyleBefore)
					role.ResolveAppearance(ref appearance, ref flags, currentRoleState);

				// Skipped entirely when the resolution order excludes control information.
				if (resInfo.UseControlInfo && null != appearanceSets && appearanceSets.Length > 0)
				{
					foreach (AppearanceSetBase appearanceSet in appearanceSets)
					{
						// Null sets and sets whose ShouldSerialize returns false are skipped. Each
						// remaining set is indexed by the current state.
						if ((null != appearanceSet) && appearanceSet.ShouldSerialize())
							appearanceSet[state].MergeData(ref appearance, ref flags);
					}
				}

				if (null != role && resInfo.UseStyleAfter)
					role.ResolveAppearance(ref appearance, ref flags, currentRoleState);

				// Defaults run inside the loop. A state's defaults are therefore applied before
				// the next, less specific state's sets are merged, so a hot-tracking default beats
				// a border set only for the Normal state.
				if (null != ultimateDefaultsCallback)
					ultimateDefaultsCallback(ref appearance, ref flags, state, context);
			}
		}

		/// <summary>
		/// Group text area: only the group's TextAreaAppearance set is merged, and only when the
		/// group has one. The role comes from the group, or from the control when there is no
		/// group.
		/// </summary>
		internal void ResolveGroupTextAreaAppearance(ref AppearanceData appearance, ref AppearancePropFlags flags, TileGroup group, UIStates state)
		{
			bool hasTextAreaAppearance = (null != group) && group.HasTextAreaAppearance;
			TileGroupTextAreaAppearanceSet[] appearanceSets = hasTextAreaAppearance
				? new TileGroupTextAreaAppearanceSet[] { group.TextAreaAppearance }
				: null;

			UIRole role = (null != group) ? group.TextAreaUIRole : StyleUtils.GetRole(this.control, StyleUtils.Role.LiveTileViewGroupTextArea);

			ResolveAppearance(
				this.control,
				appearanceSets,
				group,
				ref appearance,
				ref flags,
				state,
				this.control.ComponentRole,
				role,
				this.GroupTextAreaAppearanceCallback);
		}

		/// <summary>
		/// The add-group indicator resolves only the role, in the Normal state, with no sets and no
		/// callback. The defaults written here afterwards therefore fill only what the role left
		/// open.
		/// </summary>
		internal void ResolveAddGroupIndicatorAppearance(ref AppearanceData appearance, ref AppearancePropFlags flags)
		{
			ComponentRole cmpRole = this.control.ComponentRole;
			UIRole role = this.control.AddGroupIndicatorUIRole;

			AppearanceSetBase appearanceSet = null;

			ResolveAppearance(this.control, appearanceSet, null, ref appearance, ref flags, UIStates.Normal, cmpRole, role, null);

			AppearancePropFlags flagBeingChecked = AppearancePropFlags.BackColor;
			if ( AppearanceManager.ShouldResolve(flagBeingChecked, ref appearance, ref flags) )
				appearance.BackColor = Color.FromArgb(96, Color.White);

			flagBeingChecked = AppearancePropFlags.BorderColor;
			if ( AppearanceManager.ShouldResolve(flagBeingChecked, ref appearance, ref flags) )
				appearance.BorderColor = Color.Transparent;

			flagBeingChecked = AppearancePropFlags.BorderColor2;
			if ( AppearanceManager.ShouldResolve(flagBeingChecked, ref appearance, ref flags) )
				appearance.BorderColor2 = Color.Transparent;
		}

		/// <summary>
		/// The cast keeps the numeric bits, so each TileStates flag is read as the UIStates flag
		/// with the same value.
		/// </summary>
		public static List<State> FromTileState(TileStates tileState)
		{
			UIStates uiState = (UIStates)tileState;

			return FromUIState(uiState);
		}

		/// <summary>
		/// Overload that takes GroupStates and applies the same bit-for-bit cast.
		/// </summary>
		public static List<State> FromTileState(GroupStates groupState)
		{
			UIStates uiState = (UIStates)groupState;

			return FromUIState(uiState);
		}

		/// <summary>
		/// Combines UIStates and an optional expanded flag into one RoleState. With expandedState
		/// null, neither Expanded nor Collapsed is added. Combined bits are added as well: Selected
		/// with HotTracking adds SelectedHotTracking, and Expanded with HotTracking adds
		/// ExpandedHotTracking. Collapsed has no such combined bit.
		/// </summary>
		private static RoleState ToRoleState(UIStates state, bool? expandedState = null)
		{
			RoleState result = RoleState.Normal;

			bool isHotTracking = (state & UIStates.HotTracking) == UIStates.HotTracking;
			bool isSelected = (state & UIStates.Selected) == UIStates.Selected;
			bool isExpanded = expandedState.HasValue && expandedState.Value;
			bool isCollapsed = expandedState.HasValue && expandedState.Value == false;

			if ((state & UIStates.Editing) == UIStates.Editing)
				result |= RoleState.Editing;

			if ((state & UIStates.Pressed) == UIStates.Pressed)
				result |= RoleState.Pressed;

			if ((state & UIStates.Active) == UIStates.Active)
				result |= RoleState.Active;

			if (isHotTracking)
				result |= RoleState.HotTracking;

			if (isSelected)
				result |= RoleState.Selected;

			// Expanded and Collapsed are mutually exclusive, and the else keeps both from being
			// set at once.
			if (isExpanded)
				result |= RoleState.Expanded;
			else if (isCollapsed)
				result |= RoleState.Collapsed;

			if (isSelected && isHotTracking)
				result |= RoleState.SelectedHotTracking;
			if (isExpanded && isHotTracking)
				result |= RoleState.ExpandedHotTracking;

			return result;
		}

		/// <summary>
		/// Ordered from most to least specific: Editing, Pressed, HotTracking, Active, Selected,
		/// then Normal, which is always last. Defaults are first-writer-wins, so this order decides
		/// which state's value survives. Example: Pressed|Selected gives [Pressed, Selected,
		/// Normal], and an empty value gives [Normal].
		/// </summary>
		private static List<State> FromUIState(UIStates uiState)
		{
			List<State> orderedStates = new List<State>(4);

			if ((uiState & UIStates.Editing) == UIStates.Editing)
				orderedStates.Add(State.Editing);

			if ((uiState & UIStates.Pressed) == UIStates.Pressed)
				orderedStates.Add(State.Pressed);

			if ((uiState & UIStates.HotTracking) == UIStates.HotTracking)
				orderedStates.Add(State.HotTracking);

			if ((uiState & UIStates.Active) == UIStates.Active)
				orderedStates.Add(State.Active);

			if ((uiState & UIStates.Selected) == UIStates.Selected)
				orderedStates.Add(State.Selected);

			orderedStates.Add(State.Normal);

			return orderedStates;
		}

		/// <summary>
		/// Like FromUIState, but reads a RoleState. Editing is not read, and Collapsed then
		/// Expanded are placed just before Normal. Combined bits such as SelectedHotTracking get no
		/// list entry of their own.
		/// </summary>
		private static List<State> FromRoleState(RoleState roleState)
		{
			List<State> orderedStates = new List<State>(5);

			if ((roleState & RoleState.Pressed) == RoleState.Pressed)
				orderedStates.Add(State.Pressed);

			if ((roleState & RoleState.HotTracking) == RoleState.HotTracking)
				orderedStates.Add(State.HotTracking);

			if ((roleState & RoleState.Active) == RoleState.Active)
				orderedStates.Add(State.Active);

			if ((roleState & RoleState.Selected) == RoleState.Selected)
				orderedStates.Add(State.Selected);

			if ((roleState & RoleState.Collapsed) == RoleState.Collapsed)
				orderedStates.Add(State.Collapsed);

			if ((roleState & RoleState.Expanded) == RoleState.Expanded)
				orderedStates.Add(State.Expanded);

			orderedStates.Add(State.Normal);

			return orderedStates;
		}

		/// <summary>
		/// Carries what the tile defaults need beyond the tile itself: the content, used for the
		/// template checks, and caller-set flags for text size, logo and badge.
		/// </summary>
		internal class TileAppearanceContext
		{
			internal TileAppearanceContext(TileBase tile, LiveTileContentBase content)
			{
				this.Tile = tile;
				this.Content = content;
			}

			/// <summary>
			/// Static tiles have no live content, so Content stays null.
			/// </summary>
			internal TileAppearanceContext(StaticTile tile)
			{
				this.Tile = tile;
				this.Content = null;
			}

			internal TileBase Tile { get; set; }

			internal LiveTileContentBase Content { get; set; }

			/// <summary>
			/// Null means the caller supplied no text size, and the tile defaults then use
			/// character trimming.
			/// </summary>
			internal TileTemplateTextSize? TextSize { get; set; }

			internal bool IsLogo { get; set; }

			internal bool IsBadge { get; set; }
		}

		#endregion //Immediate resolution methods

		#region Appearance Immediate Resolution Helpers

		/// <summary>
		/// Gate used by every default below. It returns true only when the caller asked for the
		/// property and no earlier layer has set it. With global left true it also clears the bit
		/// from flags, so once a layer or state fills a property no later layer or state can
		/// overwrite it. The first writer wins, which is why the order of calls matters throughout
		/// this class.
		/// </summary>
		internal static bool ShouldResolve(AppearancePropFlags property, ref AppearanceData appearance, ref AppearancePropFlags flags, bool global = true)
		{
			// Example: flags is BackColor|ForeColor and the appearance has no BackColor yet, so
			// the call returns true and leaves flags as ForeColor. A second call for BackColor
			// then fails the first test and returns false. A property already set by a merged
			// layer returns false and leaves flags untouched.
			if ((property & flags) == property && !appearance.HasPropertyBeenSet(property))
			{
				if (global)
					flags &= ~property;

				return true;
			}

			return false;
		}

		/// <summary>
		/// Plain bit test. Unlike ShouldResolve, it ignores the appearance and never changes flags.
		/// For a multi-bit flag, all of its bits must be present.
		/// </summary>
		internal static bool IsFlagSet(AppearancePropFlags flag, ref AppearancePropFlags flags)
		{
			return (flag & flags) == flag;
		}

		#endregion //Appearance Immediate Resolution Helpers

		#region Group Appearances

		/// <summary>
		/// Cached the same way as the other callback properties.
		/// </summary>
		internal AppearanceResolutionCallback GroupAppearanceCallback
		{
			get
			{
				if (null == this.groupAppearanceCallback)
					this.groupAppearanceCallback = new AppearanceResolutionCallback(this.ResolveGroupAppearanceUltimateDefaults);

				return this.groupAppearanceCallback;
			}
		}

		/// <summary>
		/// Dispatches by state. Pressed, Editing and any other states get no group defaults.
		/// </summary>
		internal void ResolveGroupAppearanceUltimateDefaults(ref AppearanceData appearance, ref AppearancePropFlags flags, State state, object context)
		{
			TileGroup group = context as TileGroup;

			switch (state)
			{
				case State.Normal:
					this.ResolveGroupNormalAppearanceUltimateDefaults(group, ref appearance, ref flags);
					break;
				case State.HotTracking:
					this.ResolveGroupHotTrackingAppearanceUltimateDefaults(group, ref appearance, ref flags);
					break;
				case State.Active:
					this.ResolveGroupActiveAppearanceUltimateDefaults(group, ref appearance, ref flags);
					break;
				case State.Selected:
					this.ResolveGroupSelectedAppearanceUltimateDefaults(group, ref appearance, ref flags);
					break;
			}
		}

		internal void ResolveGroupHotTrackingAppearanceUltimateDefaults(TileGroup group, ref AppearanceData appearance, ref AppearancePropFlags flags )
		{
			AppearancePropFlags flagBeingChecked;
			// True only when the control exists and its Expanded flag is false. Only then does a
			// hot-tracked group get a back color.
			bool groupExpanded = (null != this.control) && !this.control.Expanded;
			bool highContrast = this.control.HighContrast;

			flagBeingChecked = AppearancePropFlags.BackColor;
			if (groupExpanded &&
				AppearanceManager.ShouldResolve(flagBeingChecked, ref appearance, ref flags))
				appearance.BackColor = highContrast ? HighContrastColors.GroupBackColorHotTracking : Colors.GroupBackColorHotTracking;

			flagBeingChecked = AppearancePropFlags.BorderColor;
			if (AppearanceManager.ShouldResolve(flagBeingChecked, ref appearance, ref flags))
				appearance.BorderColor = highContrast ? HighContrastColors.GroupBorderColorHotTracking : Colors.GroupBorderColorHotTracking;

			flagBeingChecked = AppearancePropFlags.BorderColor2;
			// BorderColor2 follows BorderColor when that color exists, and otherwise uses the
			// hot-tracking default.
			if (AppearanceManager.ShouldResolve(flagBeingChecked, ref appearance, ref flags))
				appearance.BorderColor2 = appearance.BorderColor.IsEmpty
					? (highContrast ? HighContrastColors.GroupBorderColorHotTracking : Colors.GroupBorderColorHotTracking) : appearance.BorderColor;
		}

		/// <summary>
		/// Active and selected groups keep a transparent background and show their state through
		/// the border only.
		/// </summary>
		internal void ResolveGroupActiveAppearanceUltimateDefaults(TileGroup group, ref AppearanceData appearance, ref AppearancePropFlags flags)
		{
			bool highContrast = this.control.HighContrast;
			AppearancePropFlags flagBeingChecked = AppearancePropFlags.BackColor;

			if (AppearanceManager.ShouldResolve(flagBeingChecked, ref appearance, ref flags))
				appearance.BackColor = Color.Transparent;

			flagBeingChecked = AppearancePropFlags.BorderColor;
			if (AppearanceManager.ShouldResolve(flagBeingChecked, ref appearance, ref flags))
				appearance.BorderColor = highContrast ? HighContrastColors.GroupBorderColorActive : Colors.GroupBorderColorActive;

			flagBeingChecked = AppearancePropFlags.BorderColor2;
			if (AppearanceManager.ShouldResolve(flagBeingChecked, ref appearance, ref flags))
				appearance.BorderColor2 = appearance.BorderColor.IsEmpty
					? (highContrast ? HighContrastColors.GroupBorderColorActive : Colors.GroupBorderColorActive) : appearance.BorderColor;
		}

		internal void ResolveGroupSelectedAppearanceUltimateDefaults(TileGroup group, ref AppearanceData appearance, ref AppearancePropFlags flags)
		{
			bool highContrast = this.control.HighContrast;
			AppearancePropFlags flagBeingChecked = AppearancePropFlags.BackColor;

			if (AppearanceManager.ShouldResolve(flagBeingChecked, ref appearance, ref flags))
				appearance.BackColor = Color.Transparent;

			flagBeingChecked = AppearancePropFlags.BorderColor;
			if (AppearanceManager.ShouldResolve(flagBeingChecked, ref appearance, ref flags))
				appearance.BorderColor = highContrast ? HighContrastColors.GroupBorderColorSelected : Colors.GroupBorderColorSelected;

			flagBeingChecked = AppearancePropFlags.BorderColor2;
			if (AppearanceManager.ShouldResolve(flagBeingChecked, ref appearance, ref flags))
				appearance.BorderColor2 = appearance.BorderColor.IsEmpty
					? (highContrast ? HighContrastColors.GroupBorderColorSelected : Colors.GroupBorderColorSelected) : appearance.BorderColor;
		}

		/// <summary>
		/// Normal-state group defaults run in the last pass, so they fill every requested property
		/// that no earlier state or layer supplied.
		/// </summary>
		internal void ResolveGroupNormalAppearanceUltimateDefaults(TileGroup group, ref AppearanceData appearance, ref AppearancePropFlags flags)
		{
			bool highContrast = this.control.HighContrast;
			ResolutionIndependentMetrics metrics = this.control.Metrics.Current;
			AppearancePropFlags flagBeingChecked = AppearancePropFlags.BackColor;

			// Setting back color to transparent by default.
			if (AppearanceManager.ShouldResolve(flagBeingChecked, ref appearance, ref flags))
				appearance.BackColor = Color.Transparent;

			// Setting fore color by high-contrast mode or contrasting back color.
			flagBeingChecked = AppearancePropFlags.ForeColor;
			if (AppearanceManager.ShouldResolve(flagBeingChecked, ref appearance, ref flags))
			{
				// Uses the back color resolved so far. With the transparent default above, the
				// text contrasts with the control background instead. Example in normal mode: a
				// transparent back color is replaced by ControlBackColor, which is then passed to
				// GetContrastingForeColor with 0.5.
				Color backColor = appearance.BackColor;

				if (backColor.IsEmpty || backColor.A == 0)
					backColor = this.ControlBackColor;

				appearance.ForeColor = highContrast ? HighContrastColors.GroupForeColor : TileViewUtilities.GetContrastingForeColor(backColor, 0.5f);
			}

			flagBeingChecked = AppearancePropFlags.BorderColor;
			if (AppearanceManager.ShouldResolve(flagBeingChecked, ref appearance, ref flags))
				appearance.BorderColor = Color.Transparent;

			flagBeingChecked = AppearancePropFlags.BorderColor2;
			if (AppearanceManager.ShouldResolve(flagBeingChecked, ref appearance, ref flags))
				appearance.BorderColor2 = Color.Transparent;

			// Setting text alignment to left and middle.
			flagBeingChecked = AppearancePropFlags.TextHAlign;
			if (AppearanceManager.ShouldResolve(flagBeingChecked, ref appearance, ref flags))
				appearance.TextHAlign = HAlign.Left;

			flagBeingChecked = AppearancePropFlags.TextVAlign;
			if (AppearanceManager.ShouldResolve(flagBeingChecked, ref appearance, ref flags))
				appearance.TextVAlign = VAlign.Middle;

			flagBeingChecked = AppearancePropFlags.TextTrimming;
			if (AppearanceManager.ShouldResolve(flagBeingChecked, ref appearance, ref flags))
				appearance.TextTrimming = TextTrimming.LetterCharacterEllipsis;
		}

		#endregion //Group Appearances

		#region Group Text Area Appearances

		internal AppearanceResolutionCallback GroupTextAreaAppearanceCallback
		{
			get
			{
				if (null == this.groupTextAreaAppearanceCallback)
					this.groupTextAreaAppearanceCallback = new AppearanceResolutionCallback(this.ResolveGroupTextAreaAppearanceUltimateDefaults);

				return this.groupTextAreaAppearanceCallback;
			}
		}

		/// <summary>
		/// Defaults for the group header's text area. antiBackColor contrasts with the control
		/// background and drives the normal fore color and the tints used while customizing.
		/// </summary>
		internal void ResolveGroupTextAreaAppearanceUltimateDefaults(ref AppearanceData appearance, ref AppearancePropFlags flags, State state, object context)
		{
			TileGroup group = context as TileGroup;
			bool customizing = this.control.IsCustomizing;
			ResolutionIndependentMetrics metrics = this.control.Metrics.Current;
			Color antiBackColor = this.control.AppearanceManager.ControlBackColor;
			antiBackColor = TileViewUtilities.GetContrastingForeColor(antiBackColor, 0.5f);

			switch (state)
			{
				case State.Normal:
					{
						AppearancePropFlags flagBeingChecked = AppearancePropFlags.BackColor;

						if (AppearanceManager.ShouldResolve(flagBeingChecked, ref appearance, ref flags))
							appearance.BackColor = customizing ? Color.FromArgb(32, antiBackColor) : Color.Transparent;

						flagBeingChecked = AppearancePropFlags.ForeColor;
						if (AppearanceManager.ShouldResolve(flagBeingChecked, ref appearance, ref flags))
							appearance.ForeColor = antiBackColor;

						flagBeingChecked = AppearancePropFlags.BorderColor;
						if (AppearanceManager.ShouldResolve(flagBeingChecked, ref appearance, ref flags))
							appearance.BorderColor = Color.Transparent;

						flagBeingChecked = AppearancePropFlags.BorderColor2;
						if (AppearanceManager.ShouldResolve(flagBeingChecked, ref appearance, ref flags))
							appearance.BorderColor2 = appearance.BorderColor.IsEmpty
								? Color.Transparent : appearance.BorderColor;

						flagBeingChecked = AppearancePropFlags.FontData;
						if (AppearanceManager.ShouldResolve(flagBeingChecked, ref appearance, ref flags))
						{
							// Fallback chain for the size: the metrics group size, then the
							// control font, then the default Windows Forms font. Example: with no
							// metrics and a 9-point control font, 9 is used and is then adjusted
							// for DPI if the control is DpiAware.
							float defaultFontSize = 
								(null != metrics) 
								? metrics.GroupFontSize
								: (null != this.control)
								? this.control.Font.SizeInPoints 
								: Control.DefaultFont.SizeInPoints;

							if (this.control.DpiAware)
								UltraLiveTileViewMetrics.AdjustFontSizeForDpi(this.control, ref defaultFontSize);

							appearance.FontData.SizeInPoints = defaultFontSize;
						}

						flagBeingChecked = AppearancePropFlags.TextTrimming;
						if (AppearanceManager.ShouldResolve(flagBeingChecked, ref appearance, ref flags))
							appearance.TextTrimming = TextTrimming.LetterCharacterEllipsis;
					}
					break;
				// Editing shows a white field with black, left-aligned text and a black border.
				case State.Editing:
					{
						AppearancePropFlags flagBeingChecked = AppearancePropFlags.BackColor;

						if (AppearanceManager.ShouldResolve(flagBeingChecked, ref appearance, ref flags))
							appearance.BackColor = Color.White;

						flagBeingChecked = AppearancePropFlags.ForeColor;
						if (AppearanceManager.ShouldResolve(flagBeingChecked, ref appearance, ref flags))
							appearance.ForeColor = Color.Black;

						flagBeingChecked = AppearancePropFlags.TextHAlign;
						if (AppearanceManager.ShouldResolve(flagBeingChecked, ref appearance, ref flags))
							appearance.TextHAlign = HAlign.Left;

						flagBeingChecked = AppearancePropFlags.BorderColor;
						if (AppearanceManager.ShouldResolve(flagBeingChecked, ref appearance, ref flags))
							appearance.BorderColor = Color.Black;

						flagBeingChecked = AppearancePropFlags.BorderColor2;
						if (AppearanceManager.ShouldResolve(flagBeingChecked, ref appearance, ref flags))
							appearance.BorderColor2 = Color.Transparent;
					}
					break;
				case State.HotTracking:
					// Hot tracking changes something only while customizing: a stronger tint with
					// alpha 64, and the I-beam cursor.
					if (customizing)
					{
						AppearancePropFlags flagBeingChecked = AppearancePropFlags.BackColor;

						if (AppearanceManager.ShouldResolve(flagBeingChecked, ref appearance, ref flags))
							appearance.BackColor = Color.FromArgb(64, antiBackColor);

						flagBeingChecked = AppearancePropFlags.Cursor;
						if (AppearanceManager.ShouldResolve(flagBeingChecked, ref appearance, ref flags))
							appearance.Cursor = Cursors.IBeam;
					}
					break;
			}
		}

		#endregion //Group Text Area Appearances

		#region Tile Appearances

		internal AppearanceResolutionCallback TileAppearanceCallback
		{
			get
			{
				if (null == this.tileAppearanceCallback)
					this.tileAppearanceCallback = new AppearanceResolutionCallback(this.ResolveTileAppearanceUltimateDefaults);

				return this.tileAppearanceCallback;
			}
		}

		/// <summary>
		/// Returns without any defaults when the context is not a TileAppearanceContext, so tile
		/// defaults need the context built by ResolveTileAppearance.
		/// </summary>
		internal void ResolveTileAppearanceUltimateDefaults(ref AppearanceData appearance, ref AppearancePropFlags flags, State state, object context)
		{
			TileAppearanceContext tileContext = context as TileAppearanceContext;

			if (null == tileContext)
				return;

			// Only Normal, HotTracking, Active and Selected have tile defaults. The three
			// non-normal handlers set only BorderColor.
			switch (state)
			{
				case State.Normal:
					this.ResolveTileNormalAppearanceUltimateDefaults(tileContext, ref appearance, ref flags);
					break;
				case State.HotTracking:
					this.ResolveTileHotTrackingAppearanceUltimateDefaults(tileContext, ref appearance, ref flags);
					break;
				case State.Active:
					this.ResolveTileActiveAppearanceUltimateDefaults(tileContext, ref appearance, ref flags);
					break;
				case State.Selected:
					this.ResolveTileSelectedAppearanceUltimateDefaults(tileContext, ref appearance, ref flags);
					break;
			}
		}

		internal void ResolveTileHotTrackingAppearanceUltimateDefaults(TileAppearanceContext context, ref AppearanceData appearance, ref AppearancePropFlags flags)
		{
			bool highContrast = this.control.HighContrast;
			AppearancePropFlags flagBeingChecked = AppearancePropFlags.BorderColor;

			if (AppearanceManager.ShouldResolve(flagBeingChecked, ref appearance, ref flags))
				appearance.BorderColor = highContrast ? HighContrastColors.TileBorderColorHotTracking : Colors.TileBorderColorHotTracking;
		}

		internal void ResolveTileActiveAppearanceUltimateDefaults(TileAppearanceContext context, ref AppearanceData appearance, ref AppearancePropFlags flags)
		{
			bool highContrast = this.control.HighContrast;
			AppearancePropFlags flagBeingChecked = AppearancePropFlags.BorderColor;

			if (AppearanceManager.ShouldResolve(flagBeingChecked, ref appearance, ref flags))
				appearance.BorderColor = highContrast ? HighContrastColors.TileBorderColorActive : Colors.TileBorderColorActive;
		}

		internal void ResolveTileSelectedAppearanceUltimateDefaults(TileAppearanceContext context, ref AppearanceData appearance, ref AppearancePropFlags flags)
		{
			bool highContrast = this.control.HighContrast;
			AppearancePropFlags flagBeingChecked = AppearancePropFlags.BorderColor;

			if (AppearanceManager.ShouldResolve(flagBeingChecked, ref appearance, ref flags))
				appearance.BorderColor = highContrast ? HighContrastColors.TileBorderColorSelected : Colors.TileBorderColorSelected;
		}

		/// <summary>
		/// Normal-state tile defaults. They run last in the state list, so each one fills only what
		/// nothing earlier set.
		/// </summary>
		internal void ResolveTileNormalAppearanceUltimateDefaults(TileAppearanceContext context, ref AppearanceData appearance, ref AppearancePropFlags flags)
		{
			bool highContrast = this.control.HighContrast;
			bool collapsed = this.control.Collapsed;
			LiveTile liveTile = (null != context) ? context.Tile as LiveTile : null;
			bool isLiveTile = null != liveTile;
			bool isLogo = null != context && context.IsLogo;
			bool isBadge = null != context && context.IsBadge;
			LiveTileContentBase liveTileContent = (null != liveTile) ? liveTile.CurrentContent as LiveTileContentBase : null;
			bool isTemplate = (null != liveTileContent) && liveTileContent.IsTemplate;

			AppearancePropFlags flagBeingChecked = AppearancePropFlags.BackColor;
			if (AppearanceManager.ShouldResolve(flagBeingChecked, ref appearance, ref flags))
			{
				// Three cases: template content uses the template pair, a live tile with
				// non-template content uses the non-template pair, and anything else, such as a
				// static tile, uses the static pair. In high contrast every case resolves to
				// black.
				appearance.BackColor = isTemplate
					? (highContrast ? HighContrastColors.TemplateTileBackColor : Colors.TemplateTileBackColor)
					: isLiveTile
					? (highContrast ? HighContrastColors.TemplateTileBackColor : Colors.NonTemplateTileBackColor)
					: (highContrast ? HighContrastColors.StaticTileBackColor : Colors.StaticTileBackColor);
			}

			flagBeingChecked = AppearancePropFlags.BackColor2;
			if (AppearanceManager.ShouldResolve(flagBeingChecked, ref appearance, ref flags))
			{
				appearance.BackColor2 = isTemplate
					? (highContrast ? HighContrastColors.TemplateTileBackColor2 : Colors.TemplateTileBackColor2)
					: isLiveTile
					? (highContrast ? HighContrastColors.TemplateTileBackColor2 : Colors.NonTemplateTileBackColor2)
					: (highContrast ? HighContrastColors.StaticTileBackColor2 : Colors.StaticTileBackColor2);
			}

			flagBeingChecked = AppearancePropFlags.BackGradientStyle;
			// Horizontal gradient from BackColor to BackColor2.
			if (AppearanceManager.ShouldResolve(flagBeingChecked, ref appearance, ref flags))
				appearance.BackGradientStyle = GradientStyle.Horizontal;

			flagBeingChecked = AppearancePropFlags.BorderColor;
			if (AppearanceManager.ShouldResolve(flagBeingChecked, ref appearance, ref flags))
			{
				// For consistency with other UX, we won't fade the border color in HC mode.
				appearance.BorderColor = highContrast ? HighContrastColors.TileBorderColorNormal : Color.FromArgb(32, Colors.TileBorderColorNormal);
			}

			flagBeingChecked = AppearancePropFlags.BorderColor2;
			if (AppearanceManager.ShouldResolve(flagBeingChecked, ref appearance, ref flags))
				appearance.BorderColor2 = Color.Transparent;

			flagBeingChecked = AppearancePropFlags.ForeColor;
			if (AppearanceManager.ShouldResolve(flagBeingChecked, ref appearance, ref flags))
			{
				// Template live content gets a 0.6 threshold instead of 0.5. This test reads
				// context.Content, while isTemplate above reads the tile's current content.
				float contrastingPercent = isLiveTile && null != context.Content && context.Content.IsTemplate ? 0.6f : 0.5f;
				// Uses the back color resolved above. If BackColor was not requested and is still
				// empty, white is used.
				appearance.ForeColor = highContrast ? HighContrastColors.TileForeColor : appearance.BackColor.IsEmpty ? Color.White : TileViewUtilities.GetContrastingForeColor(appearance.BackColor, contrastingPercent);
			}

			flagBeingChecked = AppearancePropFlags.TextVAlign;
			if (AppearanceManager.ShouldResolve(flagBeingChecked, ref appearance, ref flags))
			{
				// A collapsed view centers text vertically. Otherwise logo and badge text sits at
				// the bottom, live tile text in the middle, and static tile text at the bottom.
				appearance.TextVAlign = collapsed
					? VAlign.Middle
					: isLogo || isBadge
					? VAlign.Bottom
					: isLiveTile ? VAlign.Middle : VAlign.Bottom;
			}

			flagBeingChecked = AppearancePropFlags.TextHAlign;
			if (AppearanceManager.ShouldResolve(flagBeingChecked, ref appearance, ref flags))
				appearance.TextHAlign = collapsed ? HAlign.Center : HAlign.Left;

			flagBeingChecked = AppearancePropFlags.TextTrimming;
			if (AppearanceManager.ShouldResolve(flagBeingChecked, ref appearance, ref flags))
			{
				// Used when the context supplies no text size.
				TextTrimming textTrimming = TextTrimming.Character;

				if (context.TextSize.HasValue)
				{
					switch (context.TextSize.Value)
					{
						case TileTemplateTextSize.Normal:
							textTrimming = TextTrimming.Character;
							break;
						case TileTemplateTextSize.Block:
							textTrimming = TextTrimming.Word;
							break;
						default:
							textTrimming = TextTrimming.LetterCharacterEllipsis;
							break;
					}
				}

				appearance.TextTrimming = textTrimming;
			}

			flagBeingChecked = AppearancePropFlags.ImageHAlign;
			if (AppearanceManager.ShouldResolve(flagBeingChecked, ref appearance, ref flags))
			{
				// Logo images align left, badge images align right, and all other images are
				// centered.
				appearance.ImageHAlign = isLogo
					? HAlign.Left
					: isBadge
					? HAlign.Right
					: HAlign.Center;
			}

			flagBeingChecked = AppearancePropFlags.ImageVAlign;
			if (AppearanceManager.ShouldResolve(flagBeingChecked, ref appearance, ref flags))
				appearance.ImageVAlign = VAlign.Middle;
		}

		#endregion //Tile Appearances

		#region Selection Checkmark Color

		/// <summary>
		/// The checkmark color comes from a per-control cache filled from the control's
		/// SelectionCheckmarkColor. When the cached color is empty, a color that contrasts with the
		/// given background is used instead.
		/// </summary>
		internal Color ResolveSelectionCheckmarkColor(Color backColor)
        {
            ComponentRole role = this.control.ComponentRole;
            
            object obValue;
            Color foColor;
            if (StyleUtils.GetCachedPropertyVal(this.control, StyleUtils.CachedProperty.SelectionCheckmarkColor, out obValue) == false)
            {
                #region Not Cached
                Color defaultColor = Color.Empty;
                Color localColor = this.control.SelectionCheckmarkColor;
                object themeValue = (null != role) ? role.GetProperty("SelectionCheckmarkColor") : null;
                
                // Stores the value so that later calls hit the cache. The cached value comes back
                // through obValue.
                obValue = StyleUtils.CachePropertyValue(this.control,
                    StyleUtils.CachedProperty.SelectionCheckmarkColor, 
                    localColor, 
                    defaultColor, 
                    Color.Empty);
                #endregion //Not Cached
            }
            foColor = (Color)obValue;
            if (!foColor.IsEmpty)
                return foColor;
            // An empty color means none was set, so the checkmark falls back to contrasting with
            // the background it is drawn on, at a 0.5 threshold.
            return TileViewUtilities.GetContrastingForeColor(backColor, 0.5F);
        }

		#endregion //Selection Checkmark Color

		#region Member Variables

		/// <summary>
		/// Owning control, read by every instance resolver.
		/// </summary>
		private UltraLiveTileView control;

		/// <summary>
		/// Delegates behind the callback properties above. Each one is created on first use and
		/// then reused for the life of this manager.
		/// </summary>
		private AppearanceResolutionCallback groupAppearanceCallback;
		private AppearanceResolutionCallback groupTextAreaAppearanceCallback;
		private AppearanceResolutionCallback tileAppearanceCallback;
		private AppearanceResolutionCallback appBarButtonAppearanceCallback;
		private AppearanceResolutionCallback resolveExpandCollapseButtonAppearanceCallback;

		#endregion //Member Variables
	}

	#endregion AppearanceManager Class
}
