using System;
using System.Drawing;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Infragistics.Win.UltraWinScrollBar;

namespace Infragistics.Win.UltraWinRadialMenu
{
	/// <summary>
	/// A tool whose children are offered in a value list: when it is the center tool of the expanded menu
	/// the list of its child tools drops down over the menu, and choosing an item raises the list tool events.
	/// </summary>
	[Serializable]
	public class RadialMenuListTool : RadialMenuTool, IValueListOwner
	{
		[NonSerialized]
		private ValueList valueList;

		public RadialMenuListTool() : this(null) { }

		public RadialMenuListTool(string key)
			: base(key)
		{
		}

		protected RadialMenuListTool(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		/// <summary>The list of the tool's items.</summary>
		public ValueList ValueList
		{
			get
			{
				if (this.valueList == null)
					this.valueList = new ValueList();
				return this.valueList;
			}
		}

		/// <summary>The item chosen in the list (null when none is).</summary>
		public ValueListItem SelectedItem
		{
			get { return this.valueList == null ? null : this.valueList.SelectedItem; }
		}

		/// <summary>Drops the list down over the menu.</summary>
		internal void DropDown()
		{
			UltraRadialMenu radialMenu = this.RadialMenu;
			Control control = radialMenu == null ? null : radialMenu.RadialMenuForm as Control;
			if (control == null || !control.IsHandleCreated)
				return;
			// the list offers the tool's visible child tools, by their text
			ValueList list = this.ValueList;
			int selected = list.SelectedIndex;
			list.ValueListItems.Clear();
			foreach (RadialMenuTool child in this.Tools.OrderedTools)
				list.ValueListItems.Add(child, child.Text);
			list.SelectedIndex = Math.Min(selected, list.ValueListItems.Count - 1);
			list.Activate(this);
			Rectangle client = control.ClientRectangle;
			int width = Math.Max(80, client.Width / 2);
			Rectangle bounds = control.RectangleToScreen(new Rectangle(client.X + (client.Width - width) / 2, client.Y + client.Height / 2, width, 0));
			list.DropDown(bounds, list.SelectedIndex, null);
		}

		internal void CloseUp()
		{
			if (this.valueList != null)
				this.valueList.CloseUp();
		}

		/// <summary>Moves the selection with the arrow keys, commits it with Enter and closes the list with Escape.</summary>
		internal bool ProcessKey(KeyEventArgs e)
		{
			ValueList list = this.ValueList;
			int count = list.ValueListItems.Count;
			switch (e.KeyCode)
			{
				case Keys.Down:
					if (count > 0)
						list.SelectedIndex = Math.Min(count - 1, list.SelectedIndex + 1);
					break;
				case Keys.Up:
					if (count > 0)
						list.SelectedIndex = Math.Max(0, list.SelectedIndex - 1);
					break;
				case Keys.Enter:
					this.OnSelectionChangeCommitted();
					break;
				case Keys.Escape:
					if (this.RadialMenu != null)
						this.RadialMenu.PerformAction(UltraRadialMenuAction.NavigateBack);
					break;
				default:
					return false;
			}
			e.Handled = true;
			return true;
		}

		#region IValueListOwner

		Control IValueListOwner.Control
		{
			get { return this.RadialMenu == null ? null : this.RadialMenu.RadialMenuForm as Control; }
		}

		EmbeddableElementDisplayStyle IValueListOwner.DisplayStyle
		{
			get { return EmbeddableElementDisplayStyle.Default; }
		}

		Control IValueListOwner.EditControl
		{
			get { return null; }
		}

		ImageList IValueListOwner.ImageList
		{
			get { return this.RadialMenu == null ? null : this.RadialMenu.ImageList; }
		}

		bool IValueListOwner.IsDropDownList
		{
			get { return true; }
		}

		void IValueListOwner.OnCloseUp()
		{
		}

		void IValueListOwner.OnListGotFocus()
		{
		}

		void IValueListOwner.OnSelectedItemChanged()
		{
			if (this.RadialMenu != null)
				this.RadialMenu.FireEvent(RadialMenuEventIds.ListToolSelectedValueChanged, new RadialMenuListToolSelectedValueChangedEventArgs(this));
		}

		void IValueListOwner.OnSelectionChangeCommitted()
		{
			this.OnSelectionChangeCommitted();
		}

		private void OnSelectionChangeCommitted()
		{
			if (this.RadialMenu != null)
				this.RadialMenu.FireEvent(RadialMenuEventIds.ListToolSelectedValueCommitted, new RadialMenuListToolSelectedValueCommittedEventArgs(this));
		}

		void IValueListOwner.ResolveValueListAppearance(ref AppearanceData appearance, AppearancePropFlags flags)
		{
			if (this.RadialMenu != null)
				this.RadialMenu.ResolveToolValueListAppearance(this, ref appearance, ref flags);
		}

		ScrollBarLook IValueListOwner.ScrollBarLook
		{
			get { return this.RadialMenu == null ? null : this.RadialMenu.ScrollBarLook; }
		}

		ScrollBarViewStyle IValueListOwner.ScrollBarViewStyle
		{
			get { return ScrollBarViewStyle.Default; }
		}

		Size IValueListOwner.SizeOfImages
		{
			get { return this.RadialMenu != null && this.RadialMenu.ImageList != null ? this.RadialMenu.ImageList.ImageSize : new Size(16, 16); }
		}

		IUltraControl IValueListOwner.UltraControl
		{
			get { return this.RadialMenu; }
		}

		ValueListsCollection IValueListOwner.ValueLists
		{
			get { return null; }
		}

		#endregion IValueListOwner
	}
}
