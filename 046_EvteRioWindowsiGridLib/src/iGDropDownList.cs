using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace EvteRio.Windows.iGridLib
{
	/// <summary>
	/// A list of values a cell can take from a drop-down window. A cell (or its style) that has a
	/// drop-down control shows the text of the item holding its value and gets the value of the
	/// item the user chooses.
	/// </summary>
	public interface IiGDropDownControl
	{
		/// <summary>
		/// Gets the item whose value equals the specified value, or null.
		/// </summary>
		object GetItemByValue(object value, bool firstByOrder);

		/// <summary>
		/// Gets the item with the specified text (or, when preferValue is true, first the item
		/// whose value reads as the text), or null.
		/// </summary>
		object GetItemByText(string text, bool preferValue);

		/// <summary>
		/// Gets the value a cell takes when the item is chosen.
		/// </summary>
		object GetItemValue(object item);

		/// <summary>
		/// Gets the text shown for the item in the list and in the cells.
		/// </summary>
		string GetItemText(object item);

		/// <summary>
		/// Gets the index of the item's image in ImageList, or -1.
		/// </summary>
		int GetItemImageIndex(object item);

		/// <summary>
		/// Gets the images shown by the items.
		/// </summary>
		ImageList ImageList { get; }

		/// <summary>
		/// Prepares the list shown in the drop-down window, its items being the drop-down items,
		/// with the specified item selected.
		/// </summary>
		ListBox GetDropDownControl(Font font, object selectedItem);

		/// <summary>
		/// Called when the drop-down window closes; committed tells whether the item was chosen.
		/// </summary>
		void OnDropDownClosed(object item, bool committed);
	}

	/// <summary>
	/// Represents the method that handles the SelectedItemChanged event of iGDropDownList.
	/// </summary>
	public delegate void iGSelectedItemChangedEventHandler(object sender, iGSelectedItemChangedEventArgs e);

	/// <summary>
	/// Provides data for the SelectedItemChanged event of iGDropDownList.
	/// </summary>
	public class iGSelectedItemChangedEventArgs : EventArgs
	{
		private readonly iGDropDownListItem fSelectedItem;

		public iGSelectedItemChangedEventArgs(iGDropDownListItem selectedItem)
		{
			fSelectedItem = selectedItem;
		}

		/// <summary>
		/// Gets the item selected now, or null when the selection was cleared.
		/// </summary>
		public iGDropDownListItem SelectedItem
		{
			get { return fSelectedItem; }
		}
	}

	/// <summary>
	/// An item of iGDropDownList: the value a cell takes and the text shown for it.
	/// </summary>
	public class iGDropDownListItem
	{
		private object fValue;
		private string fText;
		private int fImageIndex = -1;

		public iGDropDownListItem(object value, string text)
		{
			fValue = value;
			fText = text;
		}

		/// <summary>
		/// Gets or sets the value a cell takes when the item is chosen.
		/// </summary>
		public object Value
		{
			get { return fValue; }
			set { fValue = value; }
		}

		/// <summary>
		/// Gets or sets the text shown in the list and in the cells holding the item's value.
		/// </summary>
		public string Text
		{
			get { return fText; }
			set { fText = value; }
		}

		/// <summary>
		/// Gets or sets the index of the image shown by the item, -1 for none.
		/// </summary>
		public int ImageIndex
		{
			get { return fImageIndex; }
			set { fImageIndex = value; }
		}

		public override string ToString()
		{
			return fText ?? string.Empty;
		}
	}

	/// <summary>
	/// The items of an iGDropDownList.
	/// </summary>
	public class iGDropDownListItemCollection : IEnumerable
	{
		private readonly List<iGDropDownListItem> fItems = new List<iGDropDownListItem>();

		internal iGDropDownListItemCollection()
		{
		}

		/// <summary>
		/// Adds an item with the specified value and text.
		/// </summary>
		public iGDropDownListItem Add(object value, string text)
		{
			iGDropDownListItem item = new iGDropDownListItem(value, text);
			fItems.Add(item);
			return item;
		}

		/// <summary>
		/// Removes all the items.
		/// </summary>
		public void Clear()
		{
			fItems.Clear();
		}

		public int Count
		{
			get { return fItems.Count; }
		}

		public iGDropDownListItem this[int index]
		{
			get { return fItems[index]; }
		}

		public int IndexOf(iGDropDownListItem item)
		{
			return fItems.IndexOf(item);
		}

		public IEnumerator GetEnumerator()
		{
			return fItems.GetEnumerator();
		}
	}

	/// <summary>
	/// A drop-down list for grid cells: attach it to a cell or a style through DropDownControl.
	/// </summary>
	[ToolboxItem(true)]
	[DefaultEvent("SelectedItemChanged")]
	public class iGDropDownList : Component, IiGDropDownControl
	{
		private readonly iGDropDownListItemCollection fItems = new iGDropDownListItemCollection();
		private iGDropDownListItem fSelectedItem;
		private ImageList fImageList;
		private int fMaxVisibleRowCount = 8;
		private ListBox fListBox;

		public iGDropDownList()
		{
		}

		public iGDropDownList(IContainer container) : this()
		{
			if (container != null)
				container.Add(this);
		}

		/// <summary>
		/// Occurs when the selected item in the drop down list is changed.
		/// </summary>
		[Description("Occurs when the selected item in the drop down list is changed.")]
		public event iGSelectedItemChangedEventHandler SelectedItemChanged;

		/// <summary>
		/// The items of the drop down list.
		/// </summary>
		[Description("The items of the drop down list.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public iGDropDownListItemCollection Items
		{
			get { return fItems; }
		}

		/// <summary>
		/// The ImageList that contains the images displayed in the drop down list.
		/// </summary>
		[DefaultValue(null)]
		public ImageList ImageList
		{
			get { return fImageList; }
			set { fImageList = value; }
		}

		/// <summary>
		/// Determines the maximal count of the rows visible in the drop down list simultaneously.
		/// </summary>
		[DefaultValue(8)]
		public int MaxVisibleRowCount
		{
			get { return fMaxVisibleRowCount; }
			set { fMaxVisibleRowCount = Math.Max(1, value); }
		}

		/// <summary>
		/// Gets or sets the selected item; setting another item raises SelectedItemChanged.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public iGDropDownListItem SelectedItem
		{
			get { return fSelectedItem; }
			set
			{
				if (value == fSelectedItem)
					return;
				fSelectedItem = value;
				OnSelectedItemChanged(new iGSelectedItemChangedEventArgs(value));
			}
		}

		/// <summary>
		/// Replaces the items with the rows the command returns: the value from valueColumn and
		/// the text from textColumn. The command's connection must be open.
		/// </summary>
		public void FillWithData(IDbCommand command, string valueColumn, string textColumn)
		{
			if (command == null)
				throw new ArgumentNullException("command");
			fItems.Clear();
			using (IDataReader reader = command.ExecuteReader())
			{
				int valueOrdinal = reader.GetOrdinal(valueColumn);
				int textOrdinal = reader.GetOrdinal(textColumn);
				while (reader.Read())
				{
					object text = reader.GetValue(textOrdinal);
					fItems.Add(reader.GetValue(valueOrdinal), text is DBNull ? string.Empty : Convert.ToString(text, CultureInfo.CurrentCulture));
				}
			}
		}

		/// <summary>
		/// Raises the SelectedItemChanged event.
		/// </summary>
		protected virtual void OnSelectedItemChanged(iGSelectedItemChangedEventArgs e)
		{
			if (SelectedItemChanged != null)
				SelectedItemChanged(this, e);
		}

		#region IiGDropDownControl

		/// <summary>
		/// Tells whether a cell value equals an item value: null and DBNull are equal, and numbers
		/// of different types are compared by value.
		/// </summary>
		internal static bool ValuesEqual(object a, object b)
		{
			bool aEmpty = a == null || a is DBNull;
			bool bEmpty = b == null || b is DBNull;
			if (aEmpty || bEmpty)
				return aEmpty && bEmpty;
			if (a.Equals(b))
				return true;
			if (IsNumber(a) && IsNumber(b))
			{
				try
				{
					return Convert.ToDecimal(a, CultureInfo.InvariantCulture) == Convert.ToDecimal(b, CultureInfo.InvariantCulture);
				}
				catch (OverflowException)
				{
					return Convert.ToDouble(a, CultureInfo.InvariantCulture) == Convert.ToDouble(b, CultureInfo.InvariantCulture);
				}
			}
			return false;
		}

		static bool IsNumber(object value)
		{
			switch (Type.GetTypeCode(value.GetType()))
			{
				case TypeCode.Byte: case TypeCode.SByte: case TypeCode.Int16: case TypeCode.UInt16:
				case TypeCode.Int32: case TypeCode.UInt32: case TypeCode.Int64: case TypeCode.UInt64:
				case TypeCode.Single: case TypeCode.Double: case TypeCode.Decimal:
					return true;
			}
			return false;
		}

		public object GetItemByValue(object value, bool firstByOrder)
		{
			iGDropDownListItem found = null;
			foreach (iGDropDownListItem item in fItems)
			{
				if (ValuesEqual(item.Value, value))
				{
					found = item;
					if (firstByOrder)
						break;
				}
			}
			return found;
		}

		public object GetItemByText(string text, bool preferValue)
		{
			if (preferValue)
			{
				foreach (iGDropDownListItem item in fItems)
					if (item.Value != null && !(item.Value is DBNull) && string.Equals(Convert.ToString(item.Value, CultureInfo.CurrentCulture), text, StringComparison.CurrentCultureIgnoreCase))
						return item;
			}
			foreach (iGDropDownListItem item in fItems)
				if (string.Equals(item.Text ?? string.Empty, text ?? string.Empty, StringComparison.CurrentCultureIgnoreCase))
					return item;
			return null;
		}

		public object GetItemValue(object item)
		{
			iGDropDownListItem listItem = item as iGDropDownListItem;
			return listItem == null ? null : listItem.Value;
		}

		public string GetItemText(object item)
		{
			iGDropDownListItem listItem = item as iGDropDownListItem;
			return listItem == null ? null : listItem.Text;
		}

		public int GetItemImageIndex(object item)
		{
			iGDropDownListItem listItem = item as iGDropDownListItem;
			return listItem == null ? -1 : listItem.ImageIndex;
		}

		public ListBox GetDropDownControl(Font font, object selectedItem)
		{
			if (fListBox == null || fListBox.IsDisposed)
			{
				fListBox = new ListBox();
				fListBox.IntegralHeight = false;
				fListBox.BorderStyle = BorderStyle.None;
				fListBox.DrawItem += ListBox_DrawItem;
			}
			// The items are drawn by the list itself unless they show images.
			fListBox.DrawMode = fImageList != null ? DrawMode.OwnerDrawFixed : DrawMode.Normal;
			fListBox.BackColor = SystemColors.Window;
			fListBox.ForeColor = SystemColors.WindowText;
			fListBox.Font = font;
			fListBox.ItemHeight = Math.Max(font.Height + 2, fImageList != null ? fImageList.ImageSize.Height + 2 : 0);
			fListBox.BeginUpdate();
			fListBox.Items.Clear();
			foreach (iGDropDownListItem item in fItems)
				fListBox.Items.Add(item);
			fListBox.SelectedItem = selectedItem;
			fListBox.EndUpdate();
			// The window shows at most MaxVisibleRowCount rows and scrolls the rest. The list is
			// undocked from the window of its last showing so its own size counts.
			fListBox.Dock = DockStyle.None;
			fListBox.Height = Math.Max(1, Math.Min(fItems.Count, fMaxVisibleRowCount)) * fListBox.ItemHeight;
			int width = 0;
			foreach (iGDropDownListItem item in fItems)
				width = Math.Max(width, TextRenderer.MeasureText(item.Text ?? string.Empty, font).Width);
			if (fImageList != null)
				width += fImageList.ImageSize.Width + 2;
			if (fItems.Count > fMaxVisibleRowCount)
				width += SystemInformation.VerticalScrollBarWidth;
			fListBox.Width = width + 6;
			return fListBox;
		}

		void ListBox_DrawItem(object sender, DrawItemEventArgs e)
		{
			if (e.Index < 0 || e.Index >= fListBox.Items.Count)
				return;
			bool selected = (e.State & DrawItemState.Selected) != 0;
			using (SolidBrush back = new SolidBrush(selected ? SystemColors.Highlight : fListBox.BackColor))
				e.Graphics.FillRectangle(back, e.Bounds);
			Color foreColor = selected ? SystemColors.HighlightText : fListBox.ForeColor;
			iGDropDownListItem item = (iGDropDownListItem)fListBox.Items[e.Index];
			int x = e.Bounds.X + 2;
			if (fImageList != null)
			{
				if (item.ImageIndex >= 0 && item.ImageIndex < fImageList.Images.Count)
					fImageList.Draw(e.Graphics, x, e.Bounds.Y + (e.Bounds.Height - fImageList.ImageSize.Height) / 2, item.ImageIndex);
				x += fImageList.ImageSize.Width + 2;
			}
			Rectangle textBounds = new Rectangle(x, e.Bounds.Y, e.Bounds.Right - x, e.Bounds.Height);
			TextRenderer.DrawText(e.Graphics, item.Text ?? string.Empty, fListBox.Font, textBounds, foreColor,
				TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.NoPrefix | TextFormatFlags.EndEllipsis);
		}

		public void OnDropDownClosed(object item, bool committed)
		{
			if (committed)
				SelectedItem = item as iGDropDownListItem;
		}

		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing && fListBox != null)
			{
				fListBox.Dispose();
				fListBox = null;
			}
			base.Dispose(disposing);
		}
	}
}
