// Stand-in for the suite's value lists (Infragistics.Win.ValueList, IValueList, IValueListOwner,
// ValueListsCollection): a list of value list items that drops down under (or over) a rectangle of its
// owner; choosing an item with the mouse or the keys tells the owner, which commits the choice.
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win
{
	/// <summary>How an embeddable element draws itself.</summary>
	public enum EmbeddableElementDisplayStyle
	{
		Default = 0,
		Standard,
		Office2000,
		OfficeXP,
		Office2003,
		VisualStudio2005,
		Office2007,
		WindowsVista,
		ScenicRibbon,
		Office2010,
		Office2013,
	}

	/// <summary>A list that drops down for an owner.</summary>
	public interface IValueList
	{
		bool IsDroppedDown { get; }
		/// <summary>Makes the owner the one the list reports to.</summary>
		void Activate(IValueListOwner owner);
		/// <summary>Drops the list down at the screen rectangle (its width; the list is as high as its items), with the item at the index (or with the key) chosen.</summary>
		bool DropDown(Rectangle bounds, int selectedIndex, string selectedValueKey);
		void CloseUp();
		void DeActivate();
		/// <summary>Lets the owner go, when it is the list's current owner.</summary>
		void DeActivate(IValueListOwner owner);
		/// <summary>Selects the next item (the previous one when asked).</summary>
		void MoveNextItemPreviousItem(bool previous);
		/// <summary>Selects the first item (the last one when asked).</summary>
		void MoveFirstItemLastItem(bool last);
	}

	/// <summary>The owner of a dropped-down value list: what the list shows with and who hears of its choice.</summary>
	public interface IValueListOwner
	{
		Control Control { get; }
		EmbeddableElementDisplayStyle DisplayStyle { get; }
		Control EditControl { get; }
		ImageList ImageList { get; }
		bool IsDropDownList { get; }
		void OnCloseUp();
		void OnListGotFocus();
		void OnSelectedItemChanged();
		void OnSelectionChangeCommitted();
		void ResolveValueListAppearance(ref AppearanceData appearance, AppearancePropFlags flags);
		UltraWinScrollBar.ScrollBarLook ScrollBarLook { get; }
		UltraWinScrollBar.ScrollBarViewStyle ScrollBarViewStyle { get; }
		Size SizeOfImages { get; }
		IUltraControl UltraControl { get; }
		ValueListsCollection ValueLists { get; }
	}

	[Serializable]
	public class ValueList : KeyedSubObjectBase, IValueList
	{
		private readonly ValueListItemsCollection items = new ValueListItemsCollection();
		private int selectedIndex = -1;
		private int maxDropDownItems = 8;
		private int itemHeight;
		private AppearanceHolder appearance;
		[NonSerialized]
		private IValueListOwner owner;
		[NonSerialized]
		private ToolStripDropDown dropDown;
		[NonSerialized]
		private ListBox listBox;

		public ValueList()
		{
		}

		public ValueList(string key) : base(key)
		{
		}

		/// <summary>A list with no key, as designers write it (the number is the designer's own id for it).</summary>
		public ValueList(int designerId)
		{
		}

		public ValueListItemsCollection ValueListItems
		{
			get { return this.items; }
		}

		/// <summary>The chosen item's index (-1: none).</summary>
		public int SelectedIndex
		{
			get { return this.selectedIndex; }
			set
			{
				if (value < -1 || value >= this.items.Count)
					throw new ArgumentOutOfRangeException("value");
				if (value == this.selectedIndex)
					return;
				this.selectedIndex = value;
				if (this.listBox != null && this.listBox.SelectedIndex != value)
					this.listBox.SelectedIndex = value;
				if (this.owner != null)
					this.owner.OnSelectedItemChanged();
			}
		}

		public ValueListItem SelectedItem
		{
			get { return this.selectedIndex < 0 ? null : this.items[this.selectedIndex]; }
		}

		/// <summary>The most items the dropped-down list shows without scrolling.</summary>
		public int MaxDropDownItems
		{
			get { return this.maxDropDownItems; }
			set { this.maxDropDownItems = Math.Max(1, value); }
		}

		/// <summary>The height of an item (0: from the font).</summary>
		public int ItemHeight
		{
			get { return this.itemHeight; }
			set { this.itemHeight = Math.Max(0, value); }
		}

		public AppearanceBase Appearance
		{
			get
			{
				if (this.appearance == null)
					this.appearance = new AppearanceHolder();
				return this.appearance.Appearance;
			}
			set
			{
				if (this.appearance == null)
					this.appearance = new AppearanceHolder();
				this.appearance.Appearance = value;
			}
		}

		public bool HasAppearance
		{
			get { return this.appearance != null && this.appearance.HasAppearance; }
		}

		public bool IsDroppedDown
		{
			get { return this.dropDown != null && this.dropDown.Visible; }
		}

		public void Activate(IValueListOwner owner)
		{
			this.owner = owner;
		}

		public void DeActivate()
		{
			this.CloseUp();
			this.owner = null;
		}

		public void DeActivate(IValueListOwner owner)
		{
			if (this.owner == owner)
				this.DeActivate();
		}

		public void MoveNextItemPreviousItem(bool previous)
		{
			int count = this.ValueListItems.Count;
			if (count == 0)
				return;
			int index = this.SelectedIndex < 0 ? (previous ? count - 1 : 0) : this.SelectedIndex + (previous ? -1 : 1);
			this.SelectedIndex = Math.Max(0, Math.Min(count - 1, index));
		}

		public void MoveFirstItemLastItem(bool last)
		{
			int count = this.ValueListItems.Count;
			if (count > 0)
				this.SelectedIndex = last ? count - 1 : 0;
		}

		public bool DropDown(Rectangle bounds, int selectedIndex, string selectedValueKey)
		{
			if (this.items.Count == 0)
				return false;
			this.CloseUp();

			if (selectedIndex < 0 && selectedValueKey != null)
			{
				for (int i = 0; i < this.items.Count; i++)
					if (string.Equals(Convert.ToString(this.items[i].DataValue), selectedValueKey, StringComparison.Ordinal))
						selectedIndex = i;
			}
			this.selectedIndex = selectedIndex < this.items.Count ? selectedIndex : -1;

			AppearanceData data = new AppearanceData();
			if (this.owner != null)
				this.owner.ResolveValueListAppearance(ref data, AppearancePropFlags.AllRenderFlags);
			else if (this.HasAppearance)
			{
				AppearancePropFlags flags = AppearancePropFlags.AllRenderFlags;
				this.Appearance.MergeData(ref data, ref flags);
			}

			this.listBox = new ListBox();
			this.listBox.BorderStyle = BorderStyle.FixedSingle;
			this.listBox.IntegralHeight = false;
			if (!data.BackColor.IsEmpty)
				this.listBox.BackColor = data.BackColor;
			if (!data.ForeColor.IsEmpty)
				this.listBox.ForeColor = data.ForeColor;
			if (this.itemHeight > 0)
				this.listBox.ItemHeight = this.itemHeight;
			foreach (ValueListItem item in this.items)
				this.listBox.Items.Add(item);
			int visible = Math.Min(this.items.Count, this.maxDropDownItems);
			this.listBox.Size = new Size(Math.Max(bounds.Width, 20), visible * this.listBox.ItemHeight + 4);
			this.listBox.SelectedIndex = this.selectedIndex;
			this.listBox.SelectedIndexChanged += (s, e) => this.SelectedIndex = this.listBox.SelectedIndex;
			this.listBox.MouseClick += (s, e) =>
			{
				if (this.owner != null && this.listBox.IndexFromPoint(e.Location) >= 0)
					this.owner.OnSelectionChangeCommitted();
			};
			this.listBox.GotFocus += (s, e) => { if (this.owner != null) this.owner.OnListGotFocus(); };

			this.dropDown = new ToolStripDropDown();
			this.dropDown.Padding = Padding.Empty;
			this.dropDown.Items.Add(new ToolStripControlHost(this.listBox) { Margin = Padding.Empty, Padding = Padding.Empty, AutoSize = false, Size = this.listBox.Size });
			this.dropDown.Closed += this.OnDropDownClosed;
			this.dropDown.Show(bounds.Location);
			return true;
		}

		public void CloseUp()
		{
			if (this.dropDown == null)
				return;
			ToolStripDropDown closing = this.dropDown;
			this.dropDown = null;
			closing.Closed -= this.OnDropDownClosed;
			closing.Close();
			closing.Dispose();
			this.listBox = null;
			if (this.owner != null)
				this.owner.OnCloseUp();
		}

		private void OnDropDownClosed(object sender, ToolStripDropDownClosedEventArgs e)
		{
			this.CloseUp();
		}

		protected override void OnDispose()
		{
			this.CloseUp();
			base.OnDispose();
		}
	}

	/// <summary>The value lists of a control.</summary>
	[Serializable]
	public class ValueListsCollection : KeyedSubObjectsCollectionBase
	{
		public override bool IsReadOnly
		{
			get { return false; }
		}

		protected override int InitialCapacity
		{
			get { return 4; }
		}

		public ValueList this[int index]
		{
			get { return (ValueList)this.GetItem(index); }
		}

		public ValueList this[string key]
		{
			get { return (ValueList)this.GetItem(key); }
		}

		public ValueList Add(string key)
		{
			ValueList list = new ValueList(key);
			this.InternalAdd(list);
			return list;
		}

		public void Remove(ValueList list)
		{
			this.InternalRemove(list);
		}
	}
}
