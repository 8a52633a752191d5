// Stand-in for the suite's application styling core (Infragistics.Win.AppStyling): the roles a control's
// parts play, their states, the component role that caches style values, and the resolution order.
// No style library is ever loaded here, so a role resolves nothing and the control's own settings win.
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Infragistics.Win.AppStyling
{
	/// <summary>The states a role can be styled for.</summary>
	[Flags]
	public enum RoleState : long
	{
		Default = 0,
		Normal = 0x1,
		Active = 0x2,
		HotTracked = 0x4,
		Hot = HotTracked,
		HotTracking = HotTracked,
		Pressed = 0x8,
		Selected = 0x10,
		Checked = 0x20,
		Expanded = 0x40,
		Collapsed = 0x80,
		Editing = 0x100,
		MouseOverElement = 0x200,
		Focused = 0x400,
		Disabled = 0x800,
		SelectedHotTracking = 0x1000,
		SelectedPressed = 0x2000,
		ExpandedHotTracking = 0x4000,
	}

	/// <summary>Which of a style's and a control's settings win.</summary>
	public enum ResolutionOrder
	{
		Default = 0,
		ApplicationThenControl,
		ControlThenApplication,
		SkipAppStylingProperties,
		BaseFirst,
	}

	/// <summary>The resolution order in effect for a component.</summary>
	public struct ResolutionOrderInfo
	{
		private readonly ResolutionOrder order;

		public ResolutionOrderInfo(ResolutionOrder order)
		{
			this.order = order;
		}

		public ResolutionOrder ResolutionOrder
		{
			get { return this.order; }
		}

		/// <summary>True when the style's settings are used before the control's.</summary>
		public bool UseStyleBefore
		{
			get { return this.order == ResolutionOrder.ApplicationThenControl; }
		}

		/// <summary>True when the style's settings are used after the control's.</summary>
		public bool UseStyleAfter
		{
			get { return this.order != ResolutionOrder.ApplicationThenControl && this.order != ResolutionOrder.SkipAppStylingProperties; }
		}

		/// <summary>True when the control's own settings are used.</summary>
		public bool UseControlInfo
		{
			get { return true; }
		}
	}

	/// <summary>The properties a role supports beside its appearance.</summary>
	[Flags]
	public enum SupportedRoleProperties
	{
		None = 0,
		BorderStyle = 0x1,
		ButtonStyle = 0x2,
		ImageList = 0x4,
		Cursor = 0x8,
		All = 0xF,
	}

	/// <summary>One role of a component; with no style loaded it adds nothing to what it resolves.</summary>
	public class UIRole
	{
		private readonly string name;
		private string styleSetName;

		public UIRole(string name)
		{
			this.name = name;
		}

		public string Name
		{
			get { return this.name; }
		}

		public string StyleSetName
		{
			get { return this.styleSetName; }
			set { this.styleSetName = value; }
		}

		public UIElementBorderStyle BorderStyle
		{
			get { return UIElementBorderStyle.Default; }
		}

		public UIElementButtonStyle ButtonStyle
		{
			get { return UIElementButtonStyle.Default; }
		}

		/// <summary>Merges the style's appearance for the state into the appearance: none is loaded, so nothing is merged.</summary>
		public void ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, RoleState state)
		{
		}

		public void ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, RoleState state, ResolutionOrderInfo order)
		{
		}

		public object GetProperty(string name)
		{
			return null;
		}

		public bool HasProperty(string name)
		{
			return false;
		}

		public override string ToString()
		{
			return this.name;
		}
	}

	/// <summary>The styling side of a component: its roles by name or index, its custom properties and a cache of resolved values.</summary>
	public class ComponentRole
	{
		private readonly object component;
		private readonly string componentName;
		private string styleSetName;
		private string styleName;
		private Dictionary<string, UIRole> rolesByName;
		private UIRole[] roles;
		private object[] cachedValues;
		private bool[] cachedFlags;
		private int propertiesCacheCount;

		public ComponentRole(object component, string componentName)
		{
			this.component = component;
			this.componentName = componentName;
		}

		public object Component
		{
			get { return this.component; }
		}

		public string ComponentName
		{
			get { return this.componentName; }
		}

		public string StyleSetName
		{
			get { return this.styleSetName; }
			set
			{
				if (this.styleSetName == value)
					return;
				this.styleSetName = value;
				this.ClearCachedPropertyValues();
				this.OnStyleChanged();
			}
		}

		public string StyleName
		{
			get { return this.styleName; }
			set
			{
				if (this.styleName == value)
					return;
				this.styleName = value;
				this.ClearCachedPropertyValues();
				this.OnStyleChanged();
			}
		}

		/// <summary>How many property values <see cref="CachePropertyValue"/> keeps.</summary>
		protected int PropertiesCacheCount
		{
			get { return this.propertiesCacheCount; }
			set
			{
				this.propertiesCacheCount = value;
				this.cachedValues = null;
				this.cachedFlags = null;
			}
		}

		/// <summary>The names of the roles, in the order of their indexes.</summary>
		protected virtual string[] GetRoleNames()
		{
			return new string[0];
		}

		protected virtual void OnStyleChanged()
		{
		}

		public UIRole GetRole(string roleName)
		{
			if (roleName == null)
				return null;
			if (this.rolesByName == null)
				this.rolesByName = new Dictionary<string, UIRole>();
			UIRole role;
			if (!this.rolesByName.TryGetValue(roleName, out role))
			{
				role = new UIRole(roleName);
				role.StyleSetName = this.styleSetName;
				this.rolesByName[roleName] = role;
			}
			return role;
		}

		public UIRole GetRole(int index)
		{
			if (this.roles == null)
			{
				string[] names = this.GetRoleNames() ?? new string[0];
				this.roles = new UIRole[names.Length];
				for (int i = 0; i < names.Length; i++)
					this.roles[i] = this.GetRole(names[i]);
			}
			return index >= 0 && index < this.roles.Length ? this.roles[index] : null;
		}

		public ResolutionOrderInfo GetResolutionOrderInfo()
		{
			return new ResolutionOrderInfo(ResolutionOrder.Default);
		}

		public bool HasProperty(string name)
		{
			return false;
		}

		public object GetProperty(string name)
		{
			return null;
		}

		public bool GetCachedProperty(int property, out object value)
		{
			if (this.cachedFlags != null && property >= 0 && property < this.cachedFlags.Length && this.cachedFlags[property])
			{
				value = this.cachedValues[property];
				return true;
			}
			value = null;
			return false;
		}

		/// <summary>
		/// Resolves a property from the style's value, the control's value, its default and the value that
		/// the default stands for, in the resolution order, and keeps the result under the property's index.
		/// </summary>
		public object CachePropertyValue(object styleValue, object controlValue, object defaultValue, object resolveValue, int property)
		{
			bool controlSet = !object.Equals(controlValue, defaultValue);
			object value;
			if (styleValue != null && (!controlSet || this.GetResolutionOrderInfo().UseStyleBefore))
				value = styleValue;
			else if (!controlSet && !object.Equals(defaultValue, resolveValue))
				value = resolveValue;
			else
				value = controlValue;

			if (property >= 0 && property < this.propertiesCacheCount)
			{
				if (this.cachedValues == null)
				{
					this.cachedValues = new object[this.propertiesCacheCount];
					this.cachedFlags = new bool[this.propertiesCacheCount];
				}
				this.cachedValues[property] = value;
				this.cachedFlags[property] = true;
			}
			return value;
		}

		public void ClearCachedPropertyValues()
		{
			if (this.cachedFlags != null)
			{
				Array.Clear(this.cachedFlags, 0, this.cachedFlags.Length);
				Array.Clear(this.cachedValues, 0, this.cachedValues.Length);
			}
		}
	}

	/// <summary>The component role of an <see cref="UltraControlBase"/>.</summary>
	public class UltraControlRole : ComponentRole
	{
		public UltraControlRole(UltraControlBase control, string componentName)
			: base(control, componentName)
		{
		}

		public UltraControlRole(object component, string componentName)
			: base(component, componentName)
		{
		}
	}

	/// <summary>Converts a custom style property's value to and from text.</summary>
	public abstract class AppStylePropertyConverter
	{
		public abstract object ConvertFromString(string value);
		public abstract string ConvertToString(object value);
	}

	/// <summary>Limits the values a custom style property takes.</summary>
	public class ValueConstraint
	{
		public object MinInclusive { get; set; }
		public object MaxInclusive { get; set; }

		public bool Validate(object value)
		{
			IComparable c = value as IComparable;
			if (c == null)
				return true;
			if (this.MinInclusive != null && c.CompareTo(this.MinInclusive) < 0)
				return false;
			if (this.MaxInclusive != null && c.CompareTo(this.MaxInclusive) > 0)
				return false;
			return true;
		}
	}

	/// <summary>A custom property a component's style may set.</summary>
	public class AppStyleProperty
	{
		private readonly string name;
		private readonly Type type;
		private readonly AppStylePropertyConverter converter;

		public AppStyleProperty(string name, Type type, AppStylePropertyConverter converter)
		{
			this.name = name;
			this.type = type;
			this.converter = converter;
		}

		public AppStyleProperty(string name, Type type)
			: this(name, type, null)
		{
		}

		public string Name { get { return this.name; } }
		public Type Type { get { return this.type; } }
		public AppStylePropertyConverter Converter { get { return this.converter; } }
		public object DefaultValue { get; set; }
		public ValueConstraint Constraint { get; set; }
		public string Description { get; set; }
	}
}

namespace Infragistics.Win.AppStyling.Definitions
{
	/// <summary>Describes the roles and components an assembly offers to styling.</summary>
	public abstract class AssemblyStyleInfo
	{
		public abstract UIRoleDefinition[] GetRoles();

		public abstract ComponentRoleDefinition[] GetComponents();
	}

	/// <summary>A role: its name, the role it is based on, the states and properties it supports.</summary>
	public class UIRoleDefinition
	{
		public UIRoleDefinition(string name, string baseRoleName, RoleState supportedStates, SupportedRoleProperties supportedProperties)
		{
			this.Name = name;
			this.BaseRoleName = baseRoleName;
			this.SupportedStates = supportedStates;
			this.SupportedProperties = supportedProperties;
		}

		public UIRoleDefinition(string name, string baseRoleName, RoleState supportedStates)
			: this(name, baseRoleName, supportedStates, SupportedRoleProperties.All)
		{
		}

		public string Name { get; private set; }
		public string BaseRoleName { get; private set; }
		public RoleState SupportedStates { get; private set; }
		public SupportedRoleProperties SupportedProperties { get; private set; }
	}

	/// <summary>A styled component: its name, type and the roles, properties and editors it uses.</summary>
	public class ComponentRoleDefinition
	{
		/// <summary>Stands for "every editor" in <see cref="EditorType"/>.</summary>
		public static readonly Type AllEditors = typeof(object);

		public ComponentRoleDefinition(string name, Type componentType)
		{
			this.Name = name;
			this.ComponentType = componentType;
		}

		public string Name { get; private set; }
		public Type ComponentType { get; private set; }
		public Type EditorType { get; set; }
		public string[] RelatedRoles { get; set; }
		public AppStyleProperty[] CustomProperties { get; set; }
		public bool UsesScrollbars { get; set; }
		public bool UsesToolTips { get; set; }
		public SupportedComponentProperties SupportedProperties { get; set; }
		public Type[] SharedObjects { get; set; }
	}

	/// <summary>The common component properties a style may set.</summary>
	[Flags]
	public enum SupportedComponentProperties
	{
		None = 0,
		UseFlatMode = 0x1,
		UseOsThemes = 0x2,
		ButtonStyle = 0x4,
		Cursor = 0x8,
		Font = 0x10,
		Padding = 0x20,
		All = 0x3F,
	}
}
