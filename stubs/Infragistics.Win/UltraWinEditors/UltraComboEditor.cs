// Stand-in for the suite's combo editor (Infragistics.Win.UltraWinEditors.UltraComboEditor): a ComboBox
// bound to a list, whose Value is the ValueMember of the chosen row, or filled with value list items
// (Items), whose Value is the chosen item's DataValue.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
	public class UltraComboEditor : ComboBox, ISupportInitialize
	{
		private bool binding;
		private ValueListItemsCollection items;

		/// <summary>Raised when the editor takes the focus to edit; setting Cancel keeps it from taking it.</summary>
		public event CancelEventHandler BeforeEnterEditMode;

		/// <summary>Raised when <see cref="Value"/> changes, by the user or in code.</summary>
		public event EventHandler ValueChanged;

		/// <summary>Raised when the chosen item changes.</summary>
		public event EventHandler SelectionChanged;

		/// <summary>Raised before the list drops down; setting Cancel closes it again.</summary>
		public event CancelEventHandler BeforeDropDown;

		/// <summary>Raised after the list has closed.</summary>
		public event EventHandler AfterCloseUp;

		public UltraComboEditor()
		{
			base.DropDownStyle = ComboBoxStyle.DropDownList;
		}

		/// <summary>The value list items the editor offers (when it isn't bound to a data source).</summary>
		public new ValueListItemsCollection Items
		{
			get
			{
				if (this.items == null)
					this.items = new ValueListItemsCollection(this);
				return this.items;
			}
		}

		/// <summary>The chosen value list item, or null.</summary>
		public new ValueListItem SelectedItem
		{
			get { return base.SelectedItem as ValueListItem; }
			set { this.SelectedIndex = value == null || this.items == null ? -1 : this.items.IndexOf(value); }
		}

		/// <summary>The text shown when no item is chosen.</summary>
		public string NullText { get; set; }

		/// <summary>Whether only listed items are taken (a typed text that no item shows is dropped on leaving).</summary>
		public bool LimitToList { get; set; }

		/// <summary>Whether the editor may be left with no item chosen.</summary>
		public bool Nullable { get; set; } = true;

		/// <summary>Whether the chosen item follows the bound list's current position (kept; the list is not bound to a currency manager).</summary>
		public bool SyncWithCurrencyManager { get; set; }

		/// <summary>The width of the dropped-down list (0: the editor's width).</summary>
		public int DropDownListWidth
		{
			get { return this.DropDownWidth == this.Width ? 0 : this.DropDownWidth; }
			set { this.DropDownWidth = value > 0 ? value : this.Width; }
		}

		/// <summary>The images the items' appearances index.</summary>
		public ImageList ImageList { get; set; }

		public new DropDownStyle DropDownStyle
		{
			get { return base.DropDownStyle == ComboBoxStyle.DropDownList ? Infragistics.Win.DropDownStyle.DropDownList : Infragistics.Win.DropDownStyle.DropDown; }
			set { base.DropDownStyle = value == Infragistics.Win.DropDownStyle.DropDownList ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown; }
		}

		protected override void OnEnter(EventArgs e)
		{
			CancelEventArgs args = new CancelEventArgs();
			if (this.BeforeEnterEditMode != null)
				this.BeforeEnterEditMode(this, args);
			if (args.Cancel && this.Parent != null)
			{
				this.Parent.SelectNextControl(this, true, true, true, true);
				return;
			}
			base.OnEnter(e);
		}

		/// <summary>Binds the list to the data source (and member); no item is chosen until Value is set.</summary>
		public void SetDataBinding(object dataSource, string dataMember)
		{
			this.binding = true;
			try
			{
				string displayMember = this.DisplayMember;
				string valueMember = this.ValueMember;
				this.DataSource = null;
				this.DisplayMember = string.IsNullOrEmpty(dataMember) ? displayMember : dataMember + "." + displayMember;
				this.ValueMember = string.IsNullOrEmpty(dataMember) ? valueMember : dataMember + "." + valueMember;
				this.DataSource = dataSource;
				this.SelectedIndex = -1;
			}
			finally
			{
				this.binding = false;
			}
		}

		/// <summary>The value of the chosen item (its ValueMember when bound), or null when none is chosen.</summary>
		public object Value
		{
			get
			{
				if (this.SelectedIndex < 0)
					return null;
				if (this.DataSource != null && !string.IsNullOrEmpty(this.ValueMember))
					return this.SelectedValue;
				ValueListItem item = base.SelectedItem as ValueListItem;
				return item != null ? item.DataValue : base.SelectedItem;
			}
			set
			{
				if (value == null)
					this.SelectedIndex = -1;
				else if (this.DataSource != null && !string.IsNullOrEmpty(this.ValueMember))
					this.SelectedValue = value;
				else if (this.items != null && this.items.FindByDataValue(value) != null)
					base.SelectedItem = this.items.FindByDataValue(value);
				else
					base.SelectedItem = value;
			}
		}

		protected override void OnDropDown(EventArgs e)
		{
			base.OnDropDown(e);
			CancelEventArgs args = new CancelEventArgs();
			if (this.BeforeDropDown != null)
				this.BeforeDropDown(this, args);
			if (args.Cancel)
				this.DroppedDown = false;
		}

		protected override void OnDropDownClosed(EventArgs e)
		{
			base.OnDropDownClosed(e);
			if (this.AfterCloseUp != null)
				this.AfterCloseUp(this, EventArgs.Empty);
		}

		protected override void OnValidating(CancelEventArgs e)
		{
			base.OnValidating(e);
			if (this.LimitToList && base.DropDownStyle != ComboBoxStyle.DropDownList && this.FindStringExact(this.Text) < 0)
				this.SelectedIndex = this.Nullable || base.Items.Count == 0 ? -1 : 0;
		}

		protected override void OnSelectedIndexChanged(EventArgs e)
		{
			base.OnSelectedIndexChanged(e);
			if (!this.binding && this.SelectionChanged != null)
				this.SelectionChanged(this, EventArgs.Empty);
			if (!this.binding && this.ValueChanged != null)
				this.ValueChanged(this, EventArgs.Empty);
		}

		void ISupportInitialize.BeginInit()
		{
		}

		void ISupportInitialize.EndInit()
		{
		}
	}
}
