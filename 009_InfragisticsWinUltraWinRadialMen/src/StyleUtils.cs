/*
 * Central lookup tables and helpers that tie the radial menu to app styling. Two static object
 * arrays hold flat records, six slots per custom style property and five per role.
 * GetCustomProperties, GetRoleDefinitions and the name getters walk these arrays in fixed strides
 * to build AppStyleProperty and UIRoleDefinition arrays. Property values are resolved through the
 * menu's ComponentRole, which caches them under the integer value of CachedProperty. Without a
 * menu, CachePropertyValue falls back to ResolveValueHelper. Mapping methods turn settings
 * property ids into a Role and RoleState pair, and the CachedProperty and Role enum orders must
 * match the arrays they index.
 */
using System;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Definitions;
using System.Collections.Generic;
using Infragistics.Win.UltraWinRadialMenu.Internal;

namespace Infragistics.Win.UltraWinRadialMenu
{
	/// <summary>
	/// Utility class containing shared code across the UltraWinRadialMenu assembly.
	/// </summary>
	internal sealed class StyleUtils
	{
		#region Constants

		/// <summary>
		/// Stride of each record in GetCustomPropertiesInfo: name, type, default value, converter,
		/// constraint and the resource key of the description. GetCustomPropertyNames and
		/// GetCustomProperties both step by it, so a record with a missing slot shifts every record
		/// after it.
		/// </summary>
		private const int PROPS_STEP = 6;

		/// <summary>
		/// Stride of each ROLES record, with the offsets below naming its slots. In the current
		/// table the records follow Role order, so RadialMenuCenterButton (5) starts at element 25.
		/// </summary>
		internal const int ROLES_STEP = 5;
		internal const int ROLES_ROLE_ENUM = 0;
		internal const int ROLES_ROLE_NAME = 1;
		internal const int ROLES_BASE_ROLE_NAME = 2;
		internal const int ROLES_STATES = 3;
		internal const int ROLES_SUPPORTED_PROPS = 4;

		#endregion //Constants

		#region Constructors 

		// Made the constructor private because there are no instance members.
		//
		private StyleUtils() {}

		#endregion //Constructors

		#region Internal API Methods

		internal static ResolutionOrderInfo GetResolutionOrder(UltraRadialMenu manager)
		{
			// With no menu, the fixed ApplicationThenControl order is returned, so callers always
			// get a usable value.
			if (manager != null)
				return manager.ComponentRole.GetResolutionOrderInfo();

			return new ResolutionOrderInfo(ResolutionOrder.ApplicationThenControl);
		}

		/// <summary>
		/// Unlike GetResolutionOrder, this requires a non-null manager; the Role is handed to the
		/// component role as its integer value.
		/// </summary>
		internal static UIRole GetRole(UltraRadialMenu manager, Role role)
		{
			return manager.ComponentRole.GetRole((int)role);
		}

		/// <summary>
		/// Same lookup as the two-argument GetRole, and it also hands back the resolution order
		/// read from the same component role; manager must not be null.
		/// </summary>
		internal static UIRole GetRole(UltraRadialMenu manager, Role role, out ResolutionOrderInfo resOrder)
		{
			ComponentRole componentRole = manager.ComponentRole;
			resOrder = componentRole.GetResolutionOrderInfo();
			return componentRole.GetRole((int)role);
		}

		/// <summary>
		/// Returns false with val set to null when the menu is null. Otherwise the component role
		/// answers for the property's integer index.
		/// </summary>
		internal static bool GetCachedPropertyVal(UltraRadialMenu manager, CachedProperty prop, out object val)
		{
			return GetCachedPropertyVal(manager, (int)prop, out val);
		}
		private static bool GetCachedPropertyVal(UltraRadialMenu manager, int prop, out object val)
		{
			ComponentRole componentRole = StyleUtils.GetComponentRole(manager);

			if (componentRole != null)
				return componentRole.GetCachedProperty(prop, out val);

			val = null;
			return false;
		}

		/// <summary>
		/// Overload for callers that already hold the style value; the component role caches the
		/// resolved result under the property index. Without a menu the style value is ignored, and
		/// only ResolveValueHelper's control/default/resolve rule applies.
		/// </summary>
		internal static object CachePropertyValue(
			UltraRadialMenu radialMenu,
			CachedProperty prop,
			object styleValue,
			object controlVal,
			object defVal,
			object resolveVal)
		{
			ComponentRole componentRole = StyleUtils.GetComponentRole(radialMenu);

			if (componentRole != null)
				return componentRole.CachePropertyValue(styleValue, controlVal, defVal, resolveVal, (int)prop);

			return ResolveValueHelper(controlVal, defVal, resolveVal);
		}

		/// <summary>
		/// The first test compares references, so separately boxed equal values count as different
		/// and the check then rests on object.Equals alone. For example, val 0, defVal 0 and
		/// resolveVal 5 (each boxed) give 5, while val 3 comes back as 3.
		/// </summary>
		private static object ResolveValueHelper(object val, object defVal, object resolveVal)
		{
			// If we're returning the default value but it is not the value
			// that should be resolved then return the resolve value with the
			// idea that the default value should be resolved to the style 
			// value.
			//
			if (defVal != resolveVal && object.Equals(val, defVal))
				return resolveVal;

			return val;
		}

		/// <summary>
		/// Overload that finds the style value itself: it looks up the property's custom name and
		/// reads the value only when the component role has it, leaving null otherwise.
		/// GetCustomPropertyName indexes an eight-entry array, so only the first eight
		/// CachedProperty members can go through here; a border-style member would index past its
		/// end.
		/// </summary>
		internal static object CachePropertyValue(
			UltraRadialMenu radialMenu,
			CachedProperty prop,
			object controlVal,
			object defVal,
			object resolveVal)
		{
			ComponentRole componentRole = StyleUtils.GetComponentRole(radialMenu);

			if (componentRole != null)
			{
				object styleValue = null;

				string propName = GetCustomPropertyName(prop);

				if (componentRole.HasProperty(propName))
					styleValue = componentRole.GetProperty(propName);

				return componentRole.CachePropertyValue(styleValue, controlVal, defVal, resolveVal, (int)prop);
			}

			return ResolveValueHelper(controlVal, defVal, resolveVal);
		}

		/// <summary>
		/// The role's own BorderStyle serves as the style value and UIElementBorderStyle.Default as
		/// the default, so in the fallback path a control value left at Default gives way to
		/// resolveVal. It uses the style-value overload, so border-style CachedProperty members
		/// never need a custom property name.
		/// </summary>
		internal static object CacheBorderStylePropertyValue(
			UltraRadialMenu radialMenu,
			CachedProperty prop,
			UIRole role,
			UIElementBorderStyle controlVal,
			UIElementBorderStyle resolveVal)
		{
			UIElementBorderStyle style = StyleUtils.GetRoleBorderStyle(radialMenu, role);
			return StyleUtils.CachePropertyValue(radialMenu, prop, style, controlVal, UIElementBorderStyle.Default, resolveVal);
		}		

		internal static UIElementBorderStyle GetRoleBorderStyle(UltraRadialMenu radialMenu, UIRole role)
		{
			return GetRoleBorderStyle(GetComponentRole(radialMenu), role);
		}

		/// <summary>
		/// A null role yields Default. Otherwise the role's own BorderStyle is returned, and
		/// componentRole is not consulted.
		/// </summary>
		internal static UIElementBorderStyle GetRoleBorderStyle(ComponentRole componentRole, UIRole role)
		{
			if (role == null)
				return UIElementBorderStyle.Default;

			return role.BorderStyle;
		}

		/// <summary>
		/// Does nothing for a null manager; otherwise asks the component role to clear its cached
		/// property values.
		/// </summary>
		internal static void DirtyCachedPropertyVals(UltraRadialMenu manager)
		{
			ComponentRole componentRole = StyleUtils.GetComponentRole(manager);

			if (componentRole != null)
				componentRole.ClearCachedPropertyValues();
		}

		/// <summary>
		/// Filled by GetCustomPropertyNames on first use and reused on every later call; being
		/// static, it is shared by all menus.
		/// </summary>
		private static string[] cachedCustomPropertyNames = null;

		private static string[] GetCustomPropertyNames()
		{
			if (cachedCustomPropertyNames != null)
				return cachedCustomPropertyNames;

			object[] customPropsInfo = GetCustomPropertiesInfo();
			// One name per record: 48 elements divided by 6 gives 8 names, and element i lands at
			// i / 6, so element 6 becomes names[1], "NumericGaugeToolTrackColor1".
			string[] names = new string[customPropsInfo.Length / PROPS_STEP];

			for (int i = 0; i < customPropsInfo.Length; i += PROPS_STEP)
			{
				names[i / PROPS_STEP] = (string)customPropsInfo[i];
			}

			return cachedCustomPropertyNames = names;
		}

		/// <summary>
		/// The CachedProperty value is the index, so the first eight members must keep the same
		/// order as the records in GetCustomPropertiesInfo. For example,
		/// NumericToolValueLabelVisible (7) maps to the eighth name.
		/// </summary>
		internal static string GetCustomPropertyName(CachedProperty prop)
		{
			string[] arr = GetCustomPropertyNames();
			return arr[(int)prop];
		}

		/// <summary>
		/// Builds a new array on each call; it is read only by the first fill of the name cache and
		/// by each GetCustomProperties call.
		/// </summary>
		private static object[] GetCustomPropertiesInfo()
		{
			// That is a list of record with info about custom properties supported by this component
			// The information is arranged in {Name, Type, DefaultValue, Converter, Constraint, Description }
			return new object[]
			{
				"ImageTransparentColor",				typeof(System.Drawing.Color),			System.Drawing.Color.Empty,				null,	null, "LD_RadialMenu_P_ImageTransparentColor",
				"NumericGaugeToolTrackColor1",			typeof(System.Drawing.Color),			System.Drawing.Color.Empty,				null,	null, "LD_ToolSettings_P_NumericGaugeToolTrackColor1",
				"NumericGaugeToolTrackColor2",			typeof(System.Drawing.Color),			System.Drawing.Color.Empty,				null,	null, "LD_ToolSettings_P_NumericGaugeToolTrackColor2",
				"NumericGaugeToolTickmarkColor",		typeof(System.Drawing.Color),			System.Drawing.Color.Empty,				null,	null, "LD_ToolSettings_P_NumericGaugeToolTickmarkColor",
				"NumericGaugeToolValueNeedleColor",		typeof(System.Drawing.Color),			System.Drawing.Color.Empty,				null,	null, "LD_ToolSettings_P_NumericGaugeToolValueNeedleColor",
				"NumericGaugeToolHotTrackNeedleColor",	typeof(System.Drawing.Color),			System.Drawing.Color.Empty,				null,	null, "LD_ToolSettings_P_NumericGaugeToolHotTrackNeedleColor",
				"NumericToolValueLabelOffset",			typeof(System.Nullable<System.Drawing.Point>),	null,											null,	null, "LD_ToolSettings_P_NumericToolValueLabelOffset",
				"NumericToolValueLabelVisible",			typeof(DefaultableBoolean),				DefaultableBoolean.Default,			null,	null, "LD_ToolSettings_P_NumericToolValueLabelVisible",
			};
		}

		/// <summary>
		/// Produces one AppStyleProperty per record, in table order. Null converter and constraint
		/// slots pass through as null, and a new list is built on every call.
		/// </summary>
		internal static AppStyleProperty[] GetCustomProperties()
		{
			object[] customPropsInfo = GetCustomPropertiesInfo();
			List<AppStyleProperty> list = new List<AppStyleProperty>();

			for (int i = 0; i < customPropsInfo.Length; i += PROPS_STEP)
			{
				// Note that Description is recognized as a resource name so if you need a non-resource 
				// string then you'll need to change this
				string   name        = (string)			customPropsInfo[     i];
				Type     type        = (Type) 			customPropsInfo[ 1 + i];
				Object   defVal      =					customPropsInfo[ 2 + i];
				AppStylePropertyConverter converter = (AppStylePropertyConverter)customPropsInfo[ 3 + i];
				ValueConstraint constraint = (ValueConstraint)customPropsInfo [ 4 + i];
				String   desc        = (string)			customPropsInfo[ 5 + i];

				AppStyleProperty prop = new AppStyleProperty( name, type, converter);
				prop.DefaultValue = defVal;
				prop.Constraint = constraint;
				prop.Description = RadialMenuUtilities.GetResourceString(desc);

				list.Add(prop);
			}

			return list.ToArray();
		}

		/// <summary>
		/// Pairs with GetRoleId. Hot-track ids map to HotTracked, InnerToolAreaCheckedAppearance
		/// maps to Checked, and every other id, including the border-style ids, maps to Normal.
		/// </summary>
		internal static RoleState GetRoleState(ToolSettingsPropertyIds toolSettingsPropertyId)
		{
			switch (toolSettingsPropertyId)
			{
				case ToolSettingsPropertyIds.Appearance:
				case ToolSettingsPropertyIds.CenterButtonAppearance:
				case ToolSettingsPropertyIds.CenterBackButtonAppearance:
				case ToolSettingsPropertyIds.CenterToggleButtonAppearance:
				case ToolSettingsPropertyIds.DrillDownButtonAppearance:
				case ToolSettingsPropertyIds.InnerToolAreaAppearance:
				case ToolSettingsPropertyIds.NumericToolValueAppearance:
				case ToolSettingsPropertyIds.ToolTipAppearance:
				case ToolSettingsPropertyIds.ValueListAppearance:
				case ToolSettingsPropertyIds.NumericGaugeToolTickmarkLabelAppearance:
					return RoleState.Normal;

				case ToolSettingsPropertyIds.HotTrackAppearance:
				case ToolSettingsPropertyIds.CenterButtonHotTrackAppearance:
				case ToolSettingsPropertyIds.CenterBackButtonHotTrackAppearance:
				case ToolSettingsPropertyIds.CenterToggleButtonHotTrackAppearance:
				case ToolSettingsPropertyIds.DrillDownButtonHotTrackAppearance:
				case ToolSettingsPropertyIds.InnerToolAreaHotTrackAppearance:
					return RoleState.HotTracked;

				case ToolSettingsPropertyIds.InnerToolAreaCheckedAppearance:
					return RoleState.Checked;

				default:
					return RoleState.Normal;
			}
		}

		/// <summary>
		/// Every menu settings id, listed or not, maps to Normal.
		/// </summary>
		internal static RoleState GetRoleState(MenuSettingsPropertyIds menuSettingsPropertyId)
		{
			switch (menuSettingsPropertyId)
			{
				case MenuSettingsPropertyIds.Appearance:
				case MenuSettingsPropertyIds.InnerRingAppearance:
				case MenuSettingsPropertyIds.OuterRingAppearance:
					return RoleState.Normal;

				default:
					return RoleState.Normal;
			}
		}

		/// <summary>
		/// Normal and hot-track variants of a part share one role, so the state from GetRoleState
		/// is what tells them apart; for example, CenterButtonHotTrackAppearance gives
		/// RadialMenuCenterButton with HotTracked. BorderStyleInner and BorderStyleOuter resolve to
		/// the inner tool area and drill-down button roles, and any unlisted id falls back to
		/// RadialMenu.
		/// </summary>
		internal static Role GetRoleId(ToolSettingsPropertyIds toolSettingsPropertyId)
		{
			switch (toolSettingsPropertyId)
			{
				case ToolSettingsPropertyIds.Appearance:
				case ToolSettingsPropertyIds.HotTrackAppearance:
					return Role.RadialMenuTool;

				case ToolSettingsPropertyIds.CenterButtonAppearance:
				case ToolSettingsPropertyIds.CenterButtonHotTrackAppearance:
					return Role.RadialMenuCenterButton;

				case ToolSettingsPropertyIds.CenterBackButtonAppearance:
				case ToolSettingsPropertyIds.CenterBackButtonHotTrackAppearance:
					return Role.RadialMenuCenterBackButton;

				case ToolSettingsPropertyIds.CenterToggleButtonAppearance:
				case ToolSettingsPropertyIds.CenterToggleButtonHotTrackAppearance:
					return Role.RadialMenuCenterToggleButton;

				case ToolSettingsPropertyIds.DrillDownButtonAppearance:
				case ToolSettingsPropertyIds.DrillDownButtonHotTrackAppearance:
					return Role.RadialMenuDrillDownButton;

				case ToolSettingsPropertyIds.InnerToolAreaAppearance:
				case ToolSettingsPropertyIds.InnerToolAreaCheckedAppearance:
				case ToolSettingsPropertyIds.InnerToolAreaHotTrackAppearance:
					return Role.RadialMenuInnerToolArea;

				case ToolSettingsPropertyIds.BorderStyleInner:
					return Role.RadialMenuInnerToolArea;

				case ToolSettingsPropertyIds.BorderStyleOuter:
					return Role.RadialMenuDrillDownButton;

				case ToolSettingsPropertyIds.NumericToolValueAppearance:
					return Role.RadialMenuNumericToolValue;

				case ToolSettingsPropertyIds.ToolTipAppearance:
					return Role.RadialMenuToolTip;

				case ToolSettingsPropertyIds.ValueListAppearance:
					return Role.RadialMenuListToolValueListDropDown;

				case ToolSettingsPropertyIds.NumericGaugeToolTickmarkLabelAppearance:
					return Role.RadialMenuNumericGaugeToolTickmarkLabel;
				
				default:
					return Role.RadialMenu;
			}
		}

		/// <summary>
		/// Only the two ring ids get their own role; Appearance and any other id give RadialMenu.
		/// </summary>
		internal static Role GetRoleId(MenuSettingsPropertyIds menuSettingsPropertyId)
		{
			switch (menuSettingsPropertyId)
			{
				case MenuSettingsPropertyIds.Appearance:
					return Role.RadialMenu;

				case MenuSettingsPropertyIds.InnerRingAppearance:
					return Role.RadialMenuInnerRing;

				case MenuSettingsPropertyIds.OuterRingAppearance:
					return Role.RadialMenuOuterRing;

				default:
					return Role.RadialMenu;
			}
		}

		#endregion //Internal API Methods

		#region Methods

		#region GetComponentRole (UltraRadialMenu)

		/// <summary>
		/// Null-safe accessor used by the caching helpers, which fall back to plain resolution when
		/// it returns null.
		/// </summary>
		internal static ComponentRole GetComponentRole(UltraRadialMenu manager)
		{
			return manager != null ? manager.ComponentRole : null;
		}

		#endregion //GetComponentRole (UltraRadialMenu)

		#region GetRoleDefinitions

		/// <summary>
		/// Requests definitions only, so the names output stays null and no name list is built.
		/// </summary>
		internal static UIRoleDefinition[] GetRoleDefinitions()
		{
			string[] strings;
			UIRoleDefinition[] defs;
			StyleUtils.GetRolesHelper(out strings, out defs, false, true);

			return defs;
		}

		#endregion //GetRoleDefinitions

		#region GetRoleNames

		/// <summary>
		/// Requests names only, which come back in ROLES table order, whereas
		/// GetSortedRoleNamesForCaching places each name at its Role value.
		/// </summary>
		internal static string[] GetRoleNames()
		{
			string[] strings;
			UIRoleDefinition[] defs;
			StyleUtils.GetRolesHelper(out strings, out defs, true, false);

			return strings;
		}

		#endregion //GetRoleNames

		#region GetSortedRoleNamesForCaching

		internal static string[] GetSortedRoleNamesForCaching()
		{
			// The result is indexed by the Role value, so the
			// position in ROLES does not matter. When a Role appears twice, the first name wins,
			// and out-of-range values are dropped.
			string[] names = new string[StyleUtils.ROLES.Length / StyleUtils.ROLES_STEP];

			for (int i = 0; i < StyleUtils.ROLES.Length; i += StyleUtils.ROLES_STEP)
			{
				StyleUtils.Role role = (StyleUtils.Role)ROLES[i];
				string roleName = (string)ROLES[i + StyleUtils.ROLES_ROLE_NAME];
				int index = (int)role;

				// The 65-element table gives 13 slots, one per Role member, so
				// RadialMenuCenterBackButton (6) fills names[6]; a slot with no record stays null.
				if (index >= 0 && index < names.Length && names[index] == null)
					names[index] = roleName;
			}

			return names;
		}

		#endregion //GetSortedRoleNamesForCaching

		#region GetRolesHelper

		/// <summary>
		/// Walks ROLES once in table order and fills only the outputs whose flag is set. An output
		/// that was not requested comes back null, so callers must read just what they asked for.
		/// </summary>
		internal static void GetRolesHelper(out string[] roleNames, out UIRoleDefinition[] roleDefs, bool getRoleNames, bool getRoleDefs)
		{
			List<UIRoleDefinition> roleDefsTemp = getRoleDefs ? new List<UIRoleDefinition>() : null;
			List<String> roleNamesTemp = getRoleNames ? new List<string>() : null;

			// 5 array elements correspond to a role in ROLES static array
			for (int i = 0; i < ROLES.Length; i += StyleUtils.ROLES_STEP)
			{
				String name = (String)ROLES[i + StyleUtils.ROLES_ROLE_NAME];
				String baseName = (String)ROLES[i + StyleUtils.ROLES_BASE_ROLE_NAME];
				RoleState[] roleStates = (RoleState[])ROLES[i + StyleUtils.ROLES_STATES];
				SupportedRoleProperties properties = (SupportedRoleProperties)ROLES[i + StyleUtils.ROLES_SUPPORTED_PROPS];

				// build the states
				RoleState states = 0;

				for (int ii = 0; ii < roleStates.Length; ii++)
				{
					// States are combined with bitwise OR, so RadialMenuTool's Normal, HotTracked
					// and Checked become one flags value; an empty states array would leave 0.
					states = states | roleStates[ii];
				}

				if (roleDefsTemp != null)
					roleDefsTemp.Add(new UIRoleDefinition(name, baseName, states, properties));

				if (roleNamesTemp != null)
					roleNamesTemp.Add(name);
			}

			roleDefs = roleDefsTemp != null ? roleDefsTemp.ToArray() : null;
			roleNames = roleNamesTemp != null ? roleNamesTemp.ToArray() : null;
		}

		#endregion //GetRolesHelper

		#endregion //Methods

		#region CachedProperty enum

		/// <summary>
		/// The integer values serve as cache keys in ComponentRole and, for the first eight
		/// members, as indexes into the custom property records; the border-style members after
		/// them have no record. LastValue aliases BorderStyleToolOuter (14).
		/// </summary>
		internal enum CachedProperty
		{
			ImageTransparentColor,
			NumericGaugeToolTrackColor1,
			NumericGaugeToolTrackColor2,
			NumericGaugeToolTickmarkColor,
			NumericGaugeToolValueNeedleColor,
			NumericGaugeToolHotTrackNeedleColor,
			NumericToolValueLabelOffset,
			NumericToolValueLabelVisible,
			BorderStyle,
			BorderStyleCenterButton,
			BorderStyleInnerRing,
			BorderStyleOuterRing,
			BorderStyleTool,
			BorderStyleToolInner,
			BorderStyleToolOuter,

			LastValue = BorderStyleToolOuter
		}

		#endregion //CachedProperty enum

		#region Role enum

		/// <summary>
		/// Values 0 to 12 are passed as integers to ComponentRole.GetRole and index the array from
		/// GetSortedRoleNamesForCaching. A new member therefore needs a matching ROLES record, or
		/// its name slot stays null.
		/// </summary>
		internal enum Role
		{
			RadialMenu,
			RadialMenuTool,
			RadialMenuOuterRing,
			RadialMenuInnerRing,
			RadialMenuDrillDownButton,
			RadialMenuCenterButton,
			RadialMenuCenterBackButton,
			RadialMenuCenterToggleButton,
			RadialMenuInnerToolArea,
			RadialMenuNumericToolValue,
			RadialMenuToolTip,
			RadialMenuListToolValueListDropDown,
			RadialMenuNumericGaugeToolTickmarkLabel,
		}

		#endregion //Role enum
				
		#region Static Members

		// "RoleEnum" "RoleName" "Base Role name" "States Supported" "Properties Supported"
		// See ROLES_XXX constants above
		private static readonly object[] ROLES = new object[] {
			// This 'role' is fictional but it represents the name of the Component.
			// This name is referenced from App.style files to resolve overall properties such as colors, and image list properties.
			//
            Role.RadialMenu, "RadialMenu", "Base", new RoleState[] { RoleState.Normal },
                SupportedRoleProperties.ImageList,

			Role.RadialMenuTool, "RadialMenuTool", "Base", new RoleState[] {
			    RoleState.Normal, RoleState.HotTracked, RoleState.Checked },
                SupportedRoleProperties.ImageList,


			Role.RadialMenuOuterRing, "RadialMenuOuterRing", "Base", new RoleState[] {
			    RoleState.Normal },
                SupportedRoleProperties.ImageList,

			Role.RadialMenuInnerRing, "RadialMenuInnerRing", "Base", new RoleState[] {
			    RoleState.Normal },
                SupportedRoleProperties.ImageList,

			Role.RadialMenuDrillDownButton, "RadialMenuDrillDownButton", "Base", new RoleState[] {
			    RoleState.Normal, RoleState.HotTracked },
                SupportedRoleProperties.ImageList,

			Role.RadialMenuCenterButton, "RadialMenuCenterButton", "Base", new RoleState[] {
			    RoleState.Normal, RoleState.HotTracked },
                SupportedRoleProperties.ImageList,

			Role.RadialMenuCenterBackButton, "RadialMenuCenterBackButton", "RadialMenuCenterButton", new RoleState[] {
			    RoleState.Normal, RoleState.HotTracked },
                SupportedRoleProperties.ImageList,

			Role.RadialMenuCenterToggleButton, "RadialMenuCenterToggleButton", "RadialMenuCenterButton", new RoleState[] {
			    RoleState.Normal, RoleState.HotTracked },
                SupportedRoleProperties.ImageList,


			Role.RadialMenuInnerToolArea, "RadialMenuInnerToolArea", "Base", new RoleState[] {
			    RoleState.Normal, RoleState.HotTracked, RoleState.Checked },
                SupportedRoleProperties.ImageList,

			Role.RadialMenuNumericToolValue, "RadialMenuNumericToolValue", "Base", new RoleState[] {
			    RoleState.Normal }, SupportedRoleProperties.None,

			Role.RadialMenuToolTip, "RadialMenuToolTip", "ToolTip", new RoleState[] {
			    RoleState.Normal }, SupportedRoleProperties.None,

			Role.RadialMenuListToolValueListDropDown, "RadialMenuListToolValueListDropDown", "Base", new RoleState[] {
			    RoleState.Normal }, SupportedRoleProperties.ImageList,

			Role.RadialMenuNumericGaugeToolTickmarkLabel, "RadialMenuNumericGaugeToolTickmarkLabel", "Base", new RoleState[] {
			    RoleState.Normal }, SupportedRoleProperties.None,
		};

		#endregion //Static Members
	}

	#region UltraRadialMenuUIRoleName
	/// <summary>
	/// A static class usefull for referring to public role names of <see cref="UltraRadialMenu"/>
	/// </summary>
	public class UltraRadialMenuUIRoleName
	{
        #region Constants

        /// <summary>
        /// Each value equals the role name slot of the matching ROLES record, so these public names
        /// agree with the names GetRoleDefinitions produces.
        /// </summary>
        public const string RadialMenu = "RadialMenu";
        public const string RadialMenuTool = "RadialMenuTool";
        public const string RadialMenuOuterRing = "RadialMenuOuterRing";
        public const string RadialMenuInnerRing = "RadialMenuInnerRing";
        public const string RadialMenuDrillDownButton = "RadialMenuDrillDownButton";
        public const string RadialMenuCenterButton = "RadialMenuCenterButton";
        public const string RadialMenuCenterBackButton = "RadialMenuCenterBackButton";
        public const string RadialMenuCenterToggleButton = "RadialMenuCenterToggleButton";
        public const string RadialMenuInnerToolArea = "RadialMenuInnerToolArea";
        public const string RadialMenuNumericToolValue = "RadialMenuNumericToolValue";
        public const string RadialMenuToolTip = "RadialMenuToolTip";
        public const string RadialMenuListToolValueListDropDown = "RadialMenuListToolValueListDropDown";
        public const string RadialMenuNumericGaugeToolTickmarkLabel = "RadialMenuNumericGaugeToolTickmarkLabel";

        #endregion // Constants

        /// <summary>
        /// Private constructor: the class only carries constants and cannot be instantiated from
        /// outside.
        /// </summary>
        private UltraRadialMenuUIRoleName() { }
	}
	#endregion //UltraRadialMenuUIRoleName
}
