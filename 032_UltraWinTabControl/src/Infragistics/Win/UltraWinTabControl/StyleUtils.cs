using System;
using System.Collections.Generic;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Definitions;
using Infragistics.Win.UltraWinTabs;

namespace Infragistics.Win.UltraWinTabControl
{
	/// <summary>
	/// The styling data of the tab controls: their components, the roles their parts play and the
	/// custom properties a style may set.
	/// </summary>
	internal sealed class StyleUtils
	{
		/// <summary>
		/// Only static members are used, so no instance is ever made.
		/// </summary>
		private StyleUtils() { }

		/// <summary>The tab components; flags, so All names both.</summary>
		[Flags]
		internal enum ComponentType
		{
			TabControl = 1,
			TabStripControl = 2,
			All = TabControl | TabStripControl,
		}

		/// <summary>The roles, in the order of their cache indexes.</summary>
		internal enum Role
		{
			TabControl,
			TabStripControl,
			TabClientArea,
			Tab,
			TabScrollButton,
			TabCloseButton,
		}

		// Role, role name, base role name, states, the components that use it.
		private static readonly object[] ROLES = new object[]
		{
			Role.TabControl, "UltraTabControl", null, RoleState.Normal, ComponentType.TabControl,
			Role.TabStripControl, "UltraTabStripControl", null, RoleState.Normal, ComponentType.TabStripControl,
			Role.TabClientArea, "TabClientArea", null, RoleState.Normal, ComponentType.All,
			Role.Tab, "Tab", null, RoleState.Normal | RoleState.Active | RoleState.HotTracked | RoleState.Selected, ComponentType.All,
			Role.TabScrollButton, "TabScrollButton", null, RoleState.Normal | RoleState.HotTracked | RoleState.Pressed, ComponentType.All,
			Role.TabCloseButton, "TabCloseButton", null, RoleState.Normal | RoleState.HotTracked | RoleState.Pressed, ComponentType.All,
		};
		/// <summary>
		/// Each role takes five entries in ROLES; a change in the row layout must change this step,
		/// or the casts at i + 1 to i + 4 read the wrong entries.
		/// </summary>
		private const int ROLES_STEP = 5;

		internal static string GetComponentName(ComponentType componentType)
		{
			// Any value but TabStripControl, All included, gives the tab control's name.
			return componentType == ComponentType.TabStripControl ? "UltraTabStripControl" : "UltraTabControl";
		}

		internal static Type GetComponentType(ComponentType componentType)
		{
			return typeof(UltraTabControlBase);
		}

		internal static Type GetComponentEditorType(ComponentType componentType)
		{
			return null;
		}

		internal static string[] GetSortedRoleNamesForCaching()
		{
			// Names are placed by the Role value, not by row order, so each Role must appear once
			// and the values must run from 0 to the role count less one. With six rows this gives
			// 30 / 5 = 6 names.
			string[] names = new string[ROLES.Length / ROLES_STEP];
			for (int i = 0; i < ROLES.Length; i += ROLES_STEP)
				names[(int)(Role)ROLES[i]] = (string)ROLES[i + 1];
			return names;
		}

		internal static string[] GetRoleNames(ComponentType componentType)
		{
			List<string> names = new List<string>();
			for (int i = 0; i < ROLES.Length; i += ROLES_STEP)
			{
				// A flags test: a role marked All is kept for either component, and one marked
				// TabControl only when componentType includes TabControl.
				if ((((ComponentType)ROLES[i + 4]) & componentType) != 0)
					names.Add((string)ROLES[i + 1]);
			}
			return names.ToArray();
		}

		internal static UIRoleDefinition[] GetRoleDefinitions(ComponentType componentType)
		{
			List<UIRoleDefinition> defs = new List<UIRoleDefinition>();
			for (int i = 0; i < ROLES.Length; i += ROLES_STEP)
			{
				if ((((ComponentType)ROLES[i + 4]) & componentType) != 0)
					defs.Add(new UIRoleDefinition((string)ROLES[i + 1], (string)ROLES[i + 2], (RoleState)ROLES[i + 3], SupportedRoleProperties.All));
			}
			return defs.ToArray();
		}

		internal static AppStyleProperty[] GetCustomProperties(ComponentType componentType)
		{
			// Every component type gets the same single "Style" property, defaulting to
			// TabStyle.Default.
			AppStyleProperty style = new AppStyleProperty("Style", typeof(TabStyle));
			style.DefaultValue = TabStyle.Default;
			return new AppStyleProperty[] { style };
		}

		internal static bool UseScrollbars(ComponentType componentType)
		{
			return false;
		}

		internal static bool UseToolTips(ComponentType componentType)
		{
			return true;
		}

		internal static SupportedComponentProperties GetSupportedProperties(ComponentType componentType)
		{
			return SupportedComponentProperties.All;
		}

		internal static Type[] GetSharedObjects(ComponentType componentType)
		{
			return new Type[0];
		}
	}
}
