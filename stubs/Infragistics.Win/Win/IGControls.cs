// Stand-in for the suite's owner-drawn context menus (Infragistics.Win.IGControls): a context menu whose
// items are WinForms menu items, with the style and appearance-resolution events that owners hook.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.IGControls
{
	public enum MenuStyle
	{
		Default = 0,
		Standard,
		Office2007,
		Office2010,
		Office2013,
	}

	/// <summary>Lets the owner resolve the appearance of a menu.</summary>
	public class IGMenuResolveAppearanceEventArgs : EventArgs
	{
		public IGMenuResolveAppearanceEventArgs(AppearanceData appearance, AppearancePropFlags requestedProps)
		{
			this.Appearance = appearance;
			this.RequestedProps = requestedProps;
		}

		public AppearanceData Appearance { get; set; }
		public AppearancePropFlags RequestedProps { get; set; }
	}

	/// <summary>Lets the owner resolve the appearance of a menu item.</summary>
	public class IGMenuItemResolveAppearanceEventArgs : IGMenuResolveAppearanceEventArgs
	{
		public IGMenuItemResolveAppearanceEventArgs(IGMenuItem item, AppearanceData appearance, AppearancePropFlags requestedProps)
			: base(appearance, requestedProps)
		{
			this.MenuItem = item;
		}

		public IGMenuItem MenuItem { get; private set; }

		public IGMenuItem Item { get { return this.MenuItem; } }

		/// <summary>The item's drawing state (e.g. Selected while the mouse is over it).</summary>
		public DrawItemState State { get; set; }

		/// <summary>The border the owner wants around the item.</summary>
		public UIElementBorderStyle BorderStyle { get; set; }
	}

	/// <summary>A menu item that carries an object for its owner.</summary>
	public class IGMenuItem : MenuItem
	{
		public IGMenuItem()
		{
		}

		public IGMenuItem(string text)
			: base(text)
		{
		}

		public object Tag { get; set; }
	}

	/// <summary>An item of a <see cref="ContextMenuManager"/>.</summary>
	public class ContextMenuItem : IGMenuItem
	{
		public ContextMenuItem()
		{
		}

		public ContextMenuItem(string text)
			: base(text)
		{
		}
	}

	/// <summary>A context menu styled by its owner.</summary>
	public class ContextMenuManager : ContextMenu
	{
		public MenuStyle Style { get; set; }

		public event EventHandler<IGMenuResolveAppearanceEventArgs> ResolveOwnerStyledMenuAppearance;
		public event EventHandler<IGMenuItemResolveAppearanceEventArgs> ResolveOwnerStyledMenuItemAppearance;

		/// <summary>A separator item.</summary>
		public static ContextMenuItem CreateSeparator()
		{
			return new ContextMenuItem("-");
		}

		/// <summary>The menu's appearance as the owner resolves it.</summary>
		public AppearanceData ResolveMenuAppearance(AppearancePropFlags requestedProps)
		{
			IGMenuResolveAppearanceEventArgs e = new IGMenuResolveAppearanceEventArgs(new AppearanceData(), requestedProps);
			if (this.ResolveOwnerStyledMenuAppearance != null)
				this.ResolveOwnerStyledMenuAppearance(this, e);
			return e.Appearance;
		}

		/// <summary>An item's appearance as the owner resolves it.</summary>
		/// <summary>The menu this manager shows.</summary>
		public ContextMenu ContextMenu
		{
			get { return this; }
		}

		public AppearanceData ResolveMenuItemAppearance(IGMenuItem item, AppearancePropFlags requestedProps)
		{
			return this.ResolveMenuItemAppearance(item, requestedProps, DrawItemState.None);
		}

		public AppearanceData ResolveMenuItemAppearance(IGMenuItem item, AppearancePropFlags requestedProps, DrawItemState state)
		{
			IGMenuItemResolveAppearanceEventArgs e = new IGMenuItemResolveAppearanceEventArgs(item, new AppearanceData(), requestedProps);
			e.State = state;
			if (this.ResolveOwnerStyledMenuItemAppearance != null)
				this.ResolveOwnerStyledMenuItemAppearance(item, e);
			return e.Appearance;
		}
	}
}

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>A control that docks to a side of its container, in the order of its priority.</summary>
	public interface IDockingArea
	{
		int PriorityLevel { get; }
	}
}

namespace Infragistics.Win.Serialization
{
	/// <summary>Maps the types of a serialized stream to the types loaded now (same names, any version).</summary>
	public class Binder : System.Runtime.Serialization.SerializationBinder
	{
		public override Type BindToType(string assemblyName, string typeName)
		{
			Type type = Type.GetType(typeName + ", " + assemblyName, false);
			if (type != null)
				return type;
			foreach (System.Reflection.Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
			{
				type = assembly.GetType(typeName, false);
				if (type != null)
					return type;
			}
			return null;
		}
	}
}

namespace Infragistics.Shared
{
	/// <summary>Names a property page of a component's designer.</summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class UltraPropertyPageAttribute : Attribute
	{
		private readonly string tabCaption;
		private readonly string propControlTypeName;
		private readonly Type propControlType;

		public UltraPropertyPageAttribute(string tabCaption, Type ultraPropControlType)
		{
			this.tabCaption = tabCaption;
			this.propControlType = ultraPropControlType;
		}

		public UltraPropertyPageAttribute(string tabCaption, string ultraPropControlType)
		{
			this.tabCaption = tabCaption;
			this.propControlTypeName = ultraPropControlType;
		}

		public virtual string TabCaption
		{
			get { return this.tabCaption; }
		}

		public Type PropControlType
		{
			get { return this.propControlType ?? (this.propControlTypeName == null ? null : Type.GetType(this.propControlTypeName, false)); }
		}
	}
}
