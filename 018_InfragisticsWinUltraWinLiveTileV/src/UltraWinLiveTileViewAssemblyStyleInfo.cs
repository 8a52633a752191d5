/*
 * Publishes the app-styling metadata for the tile view control and resolves style-aware property
 * values for a given control instance. The assembly style info builds its role definitions and its
 * single component definition from two flat object tables in StyleUtils: ROLES, read in five-slot
 * records, and the custom property table, read in six-slot records. Cached property helpers go
 * through the control's ComponentRole when there is a control. Without one, they fall back to a
 * plain default-substitution rule, so callers can pass a null control.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Infragistics.Win.AppStyling.Definitions;
using System.Drawing;
using Infragistics.Win.AppStyling;
using System.ComponentModel.Design;
using System.ComponentModel;
using Infragistics.Win.UltraWinLiveTileView;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinLiveTileView
{
    /// <summary>
    /// A class containing style information about the UltraWinLiveTileView assembly
    /// </summary>
    public class UltraWinLiveTileViewAssemblyStyleInfo : AssemblyStyleInfo
    {
		/// <summary>
		/// Returns the definition of the UI roles for the assembly.  
		/// </summary>
		public override UIRoleDefinition[] GetRoles()
		{
			// One definition per ROLES record, in table order, each carrying its base role name
			// and the OR of its listed states.
			return StyleUtils.GetRoleDefinitions();
		}

		/// <summary>
		/// Returns the definition of the ComponentUIRoles for the assembly.
		/// </summary>
		public override ComponentRoleDefinition[] GetComponents()
		{
			// RelatedRoles lists every role name from ROLES, and CustomProperties comes from the
			// six-slot custom property table, so adding a role or property there changes this
			// definition as well.
			ComponentRoleDefinition def = new ComponentRoleDefinition(UltraLiveTileViewRole.ULTRALIVETILEVIEW_ROLE_NAME, typeof(UltraLiveTileView));
			def.EditorType = ComponentRoleDefinition.AllEditors;
			def.RelatedRoles = StyleUtils.GetRoleNames();
			def.UsesScrollbars = true;
			def.UsesToolTips = true;
			def.CustomProperties = StyleUtils.GetCustomProperties();
			def.SupportedProperties = SupportedComponentProperties.Cursor | SupportedComponentProperties.Font | SupportedComponentProperties.Padding;
			ComponentRoleDefinition[] defs = { def };
			return defs;
		}
    }

	internal class LiveTileViewRoleInfo
	{
		public LiveTileViewRoleInfo()
		{}
	}

	internal sealed class StyleUtils
	{
		#region Private Constructor
		private StyleUtils()
		{
		}
		#endregion // Private Constructor

		#region CachedProperty

		/// <summary>
		/// Each value is an index into two places: the component role's property cache, and the
		/// name array from GetCustomPropertyNames. Members must therefore stay in the same order as
		/// the records in GetCustomPropertiesInfo. For example, SelectionCheckmarkColor is 1 and
		/// maps to the second record.
		/// </summary>
		internal enum CachedProperty
		{
			ImageTransparentColor,
			SelectionCheckmarkColor,

			/// <summary>
			/// LastValue aliases the final member so the role can size its cache as LastValue + 1,
			/// which is 2 here; move it if a member is appended.
			/// </summary>
			LastValue = SelectionCheckmarkColor,
		}

		#endregion CachedProperty

		#region Role enum

		/// <summary>
		/// Values are passed as ints to ComponentRole.GetRole and used as slots in
		/// GetSortedRoleNamesForCaching, so they must line up with the Role entries in ROLES.
		/// </summary>
		internal enum Role
		{
			LiveTileView = 0,
			LiveTileViewGroup,
			LiveTileViewGroupTextArea,
			LiveTileViewTile,
			LiveTileViewStaticTile,
			LiveTileViewLiveTile,
			LiveTileViewApplicationBar,
			LiveTileViewApplicationBarButton,
			LiveTileViewAddGroupIndicator,
			LiveTileViewExpandCollapseButton,
		}
		#endregion //Role enum

		#region GetResolutionOrder

		internal static ResolutionOrderInfo GetResolutionOrder(UltraLiveTileView liveTileView)
		{
			if (null != liveTileView)
				return liveTileView.ComponentRole.GetResolutionOrderInfo();

			// No control means no component role, so a base-first order is returned instead.
			return new ResolutionOrderInfo(ResolutionOrder.BaseFirst);
		}

		#endregion // GetResolutionOrder

		#region GetRole

		internal static UIRole GetRole(UltraLiveTileView liveTileView, StyleUtils.Role role)
		{
			if (null == liveTileView)
				return null;

			return liveTileView.ComponentRole.GetRole((int)role);
		}

		internal static UIRole GetRole(UltraLiveTileView liveTileView, StyleUtils.Role role,  out ResolutionOrderInfo resOrder)
		{
			// The out parameter is assigned a default first, so a null control still yields a
			// usable order alongside a null role.
			resOrder = new ResolutionOrderInfo();

			ComponentRole componentRole = null != liveTileView ? liveTileView.ComponentRole : null;

			if (null == componentRole)
				return null;

			resOrder = componentRole.GetResolutionOrderInfo();

			return componentRole.GetRole((int)role);
		}
		#endregion //GetRole

		#region GetCachedPropertyVal

		internal static bool GetCachedPropertyVal(UltraLiveTileView liveTileView, CachedProperty prop, out object val)
		{
			return GetCachedPropertyVal(liveTileView, (int)prop, out val);
		}
		/// <summary>
		/// Reports false with a null value when there is no component role, so callers then compute
		/// and cache the value themselves.
		/// </summary>
		private static bool GetCachedPropertyVal(UltraLiveTileView liveTileView, int prop, out object val)
		{
			ComponentRole role = GetComponentRole(liveTileView);
			if (null != role)
				return role.GetCachedProperty(prop, out val);

			val = null;

			return false;
		}
		#endregion //GetCachedPropertyVal

		#region CachePropertyValue

		/// <summary>
		/// This overload takes the style value from the caller, while the overload below looks it
		/// up by custom property name.
		/// </summary>
		internal static object CachePropertyValue(UltraLiveTileView liveTileView,
			CachedProperty prop, object styleValue, object controlVal, object defVal, object resolveVal)
		{
			ComponentRole componentRole = GetComponentRole( liveTileView );

			if ( null != componentRole )
				return componentRole.CachePropertyValue(styleValue, controlVal, defVal,  resolveVal, (int)prop);

			return ResolveValueHelper( controlVal, defVal, resolveVal );
		}

		/// <summary>
		/// Substitutes resolveVal only when the control value equals the default. For example, val
		/// and defVal both Color.Empty with resolveVal Color.Red gives Color.Red. The first test
		/// uses object reference inequality, while Object.Equals compares val and defVal by value.
		/// </summary>
		private static object ResolveValueHelper(object val, object defVal, object resolveVal)
		{
			if ( resolveVal != defVal &&
				Object.Equals( val, defVal ) )
				return resolveVal;

			return val;
		}

		internal static object CachePropertyValue(UltraLiveTileView liveTileView,
			CachedProperty prop, object controlVal, object defVal, object resolveVal)
		{
			ComponentRole componentRole = GetComponentRole( liveTileView );

			if ( null != componentRole )
			{
				// The name comes from the custom property table at the enum's index, so a mismatch
				// between enum and table would read the wrong style property.
				string customName = GetCustomPropertyName( prop );
				object styleVal = null;
				// A style value is read only if the role defines that property; otherwise null is
				// passed as the style value.
				if ( componentRole.HasProperty(customName) )
					styleVal = componentRole.GetProperty( customName );

				return componentRole.CachePropertyValue(styleVal, controlVal, defVal,  resolveVal, (int)prop);
			}

			return ResolveValueHelper( controlVal, defVal, resolveVal );
		}

		#endregion //CachePropertyValue

		#region CacheBorderStylePropertyValue

		internal static object CacheBorderStylePropertyValue(UltraLiveTileView liveTileView,
			CachedProperty prop, UIRole role, UIElementBorderStyle controlVal, UIElementBorderStyle resolveVal)
		{
			// The role's border style is used as the style value, with
			// UIElementBorderStyle.Default as the default that CachePropertyValue weighs it
			// against.
			UIElementBorderStyle roleBorderStyle = GetRoleBorderStyle(liveTileView, role);

			return CachePropertyValue(
				liveTileView,
				prop,
				roleBorderStyle,
				controlVal,
				UIElementBorderStyle.Default,
				resolveVal
				);
		}

		internal static UIElementBorderStyle GetRoleBorderStyle(UltraLiveTileView liveTileView, UIRole role)
		{
			return GetRoleBorderStyle(GetComponentRole(liveTileView), role);
		}

		internal static UIElementBorderStyle GetRoleBorderStyle(ComponentRole componentRole, UIRole role)
		{
			// A null role yields Default, which the caching logic treats as "no style value".
			if (null == role)
				return UIElementBorderStyle.Default;

			return role.BorderStyle;
		}

		#endregion // CacheBorderStylePropertyValue

		#region DirtyCachedPropertyVals

		internal static void DirtyCachedPropertyVals(UltraLiveTileView liveTileView)
		{
			ComponentRole componentRole = GetComponentRole(liveTileView);

			// Clearing the cache makes the next CachePropertyValue call recompute from the style,
			// control, default and resolve values.
			if (null != componentRole)
				componentRole.ClearCachedPropertyValues();
		}

		#endregion //DirtyCachedPropertyVals		
    
		#region GetCustomProperties
		/// <summary>
		/// Static and filled lazily on first use, then shared by every control instance.
		/// </summary>
		private static string[] cachedCustomPropertyNames = null;

		private static string[] GetCustomPropertyNames()
		{
			if (null != cachedCustomPropertyNames)
				return cachedCustomPropertyNames;

			object[] customPropInfo = GetCustomPropertiesInfo();
			// Table length divided by the record width: 12 entries over 6 slots gives 2 names.
			string[] list = new string[customPropInfo.Length / PROPS_STEP];

			// Reads only slot 0 of each record: i = 0 fills list[0] and i = 6 fills list[1].
			for (int i = 0; i < customPropInfo.Length; i += PROPS_STEP)
				list[i / PROPS_STEP] = (string)customPropInfo[i];

			return cachedCustomPropertyNames = list;
		}

		internal static string GetCustomPropertyName(CachedProperty prop)
		{
			string[] propNames = GetCustomPropertyNames();
			return propNames[(int)prop];
		}

		/// <summary>
		/// Record layout for the custom property table: name, type, default value, converter,
		/// constraint and description resource key.
		/// </summary>
		private const int PROPS_STEP = 6;
		private static object[] GetCustomPropertiesInfo()
		{
			// Record order here must match CachedProperty, because names are looked up by the
			// enum's integer value.
			return new object[] {
				// OBJECTMODEL:UltraLiveTileView:Property:ImageTransparentColor
				"ImageTransparentColor", typeof( Color ), Color.Empty, null, null, "LD_LiveTileView_P_ImageTransparentColor",
				"SelectionCheckmarkColor", typeof( Color ), Color.Empty, null, null, "LD_LiveTileView_P_SelectionCheckmarkColor",
			};
		}

		#region GetCustomProperties

		internal static AppStyleProperty[] GetCustomProperties()
		{
			Object[] customPropInfo = GetCustomPropertiesInfo();
			List<AppStyleProperty> customProps = new List<AppStyleProperty>();

			for (int i = 0; i < customPropInfo.Length; i += PROPS_STEP)
			{
				string name = (string)customPropInfo[i];
				Type type = (Type)customPropInfo[1 + i];
				object defValue = customPropInfo[2 + i];
				// Null slots cast to these reference types give null, so the converter and
				// constraint stay unset for both properties.
				AppStylePropertyConverter converter = (AppStylePropertyConverter)customPropInfo[3 + i];
				ValueConstraint constraint = (ValueConstraint)customPropInfo[4 + i];
				string sDescription = (string)customPropInfo[5 + i];
				AppStyleProperty prop = new AppStyleProperty(name, type, converter);

				prop.DefaultValue = defValue;
				prop.Constraint = constraint;
				// The stored string is a resource key, resolved through SR at the time the
				// definitions are built.
				prop.Description = SR.GetString(sDescription);

				customProps.Add(prop);
			}

			return customProps.ToArray();
		}

		#endregion //GetCustomProperties

		#endregion //GetCustomProperties

		#region GetComponentRole

		internal static ComponentRole GetComponentRole(UltraLiveTileView liveTileView)
		{
			return null != liveTileView ? liveTileView.ComponentRole : null;
		}

		#endregion //GetComponentRole

		#region GetRoleInformation

		internal static UIRoleDefinition[] GetRoleDefinitions()
		{
			UIRoleDefinition[] roleDefs;
			string[] roleNames;

			// Only definitions are requested, so the names output stays null and is ignored.
			GetRolesHelper(out roleNames, out roleDefs, false, true);

			return roleDefs;
		}

		internal static string[] GetRoleNames()
		{
			UIRoleDefinition[] roleDefs;
			string[] roleNames;

			GetRolesHelper(out roleNames, out roleDefs, true, false);

			return roleNames;
		}

		internal static string[] GetSortedRoleNamesForCaching()
		{
			// One slot per record: 50 table entries over a step of 5 gives 10 names.
			string[] roleNames = new string[ROLES.Length / ROLES_STEP];

			for (int i = 0; i < ROLES.Length; i += ROLES_STEP)
			{
				Role role = (Role)ROLES[i + ROLES_ROLE_ENUM];
				string roleName = (string)ROLES[i + ROLES_ROLE_NAME];
				int index = (int)role;

				// Names are placed by enum value, not by table position. An out-of-range value is
				// skipped, and a repeated value keeps its first name.
				if (index >= 0 && index < roleNames.Length && roleNames[index] == null)
				{
					roleNames[index] = roleName;
				}
			}

			return roleNames;
		}

		internal static void GetRolesHelper(out string[] roleNames, out UIRoleDefinition[] roleDefs, bool getRoleNames, bool getRoleDefs)
		{
			// Each output is null when its flag is false, so callers must read only the one they
			// asked for.
			List<UIRoleDefinition> defs = getRoleDefs ? new List<UIRoleDefinition>() : null;
			List<string> names = getRoleNames ? new List<string>() : null;

			for (int i = 0; i < ROLES.Length; i += ROLES_STEP)
			{
				string name = (string)ROLES[i + ROLES_ROLE_NAME];
				string baseRoleName = (string)ROLES[i + ROLES_BASE_ROLE_NAME];
				RoleState[] states = (RoleState[])ROLES[i + ROLES_STATES];

				SupportedRoleProperties supportedRoleProps = (SupportedRoleProperties)ROLES[i + ROLES_SUPPORTED_PROPS];

				RoleState allStates = 0;

				// A role's states are OR-ed into one flags value; for example, LiveTileViewGroup
				// gets Default, MouseOverElement and Pressed combined.
				for (int j = 0; j < states.Length; j++)
					allStates |= states[j];

				if (null != defs)
					defs.Add(new UIRoleDefinition(name, baseRoleName, allStates, supportedRoleProps));

				if (null != names)
					names.Add(name);
			}

			roleDefs = defs != null ? defs.ToArray() : null;
			roleNames = names != null ? names.ToArray() : null;
		}

		/// <summary>
		/// Slot offsets within each five-entry ROLES record; ROLES_STEP must equal the number of
		/// offsets.
		/// </summary>
		internal const int ROLES_STEP			= 5;
		internal const int ROLES_ROLE_ENUM	= 0;
		internal const int ROLES_ROLE_NAME	= 1;
		internal const int ROLES_BASE_ROLE_NAME = 2;
		internal const int ROLES_STATES		= 3;
		internal const int ROLES_SUPPORTED_PROPS = 4;

		/// <summary>
		/// Each record holds the role enum, role name, base role name, allowed states and supported
		/// properties. The static and live tile roles name LiveTileViewTile as their base, while
		/// the others name "Base". States written as numeric casts are OR-ed in the same way as the
		/// named ones.
		/// </summary>
		private static object[] ROLES = 
		{
			Role.LiveTileView,
				"LiveTileView",
				"Base",

					// The only valid state for a liveTileView is overall.
					//
					new RoleState[]
					{
						RoleState.Default,
					}
					, SupportedRoleProperties.None,

			Role.LiveTileViewGroup,
				"LiveTileViewGroup",
				"Base",
					new RoleState[]
					{
						RoleState.Default,
						RoleState.MouseOverElement,
						RoleState.Pressed,
					}
					, SupportedRoleProperties.None,


			Role.LiveTileViewGroupTextArea,
				"LiveTileViewGroupTextArea",
				"Base",
					new RoleState[]
					{
						RoleState.Default,
						RoleState.MouseOverElement,
						RoleState.Selected,
					}
					, SupportedRoleProperties.None,


			Role.LiveTileViewTile,
				"LiveTileViewTile",
				"Base",
					new RoleState[]
					{
						RoleState.Default,
						RoleState.MouseOverElement,
						RoleState.Pressed,
						RoleState.Checked,
					}
					, SupportedRoleProperties.None,

			Role.LiveTileViewStaticTile,
				"LiveTileViewStaticTile",
				"LiveTileViewTile",
					new RoleState[]
					{
						RoleState.Default,
						RoleState.MouseOverElement,
						RoleState.Pressed,
						RoleState.Checked,
					}
					, SupportedRoleProperties.None,
                    
			Role.LiveTileViewLiveTile,
				"LiveTileViewLiveTile",
				"LiveTileViewTile",
					new RoleState[]
					{
						RoleState.Default,
						RoleState.MouseOverElement,
						RoleState.Pressed,
						RoleState.Checked,
					}
					, SupportedRoleProperties.None,

			Role.LiveTileViewApplicationBar,
				"LiveTileViewApplicationBar",
				"Base",
					new RoleState[]
					{
						RoleState.Default,
					}
					, SupportedRoleProperties.None,

			Role.LiveTileViewApplicationBarButton,
				"LiveTileViewApplicationBarButton",
				"Base",
					new RoleState[]
					{
						RoleState.Default,
						RoleState.MouseOverElement,
						(RoleState)8L,
					}
					, SupportedRoleProperties.None,
            
			Role.LiveTileViewAddGroupIndicator,
				"LiveTileViewAddGroupIndicator",
				"Base",
					new RoleState[]
					{
						RoleState.Default,
					}
					, SupportedRoleProperties.None,
					

			Role.LiveTileViewExpandCollapseButton,
				"LiveTileViewExpandCollapseButton",
				"Base",
					new RoleState[]
					{
						RoleState.Default,
						RoleState.MouseOverElement,
						(RoleState)4194304L,
						(RoleState)68719476736L
					}
					, SupportedRoleProperties.None,
		};
		#endregion // GetRoleInformation
	}
}
