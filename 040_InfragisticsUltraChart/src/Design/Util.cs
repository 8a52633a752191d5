/*
 * Support design-time list controls. RefreshListBox re-adds a ListBox's own items and restores its
 * selection, PopulateItems replaces a list's contents with the given values, and AddEnumValues
 * fills a value list with an enum's members, skipping those marked with
 * CompositeChartBrowsableAttribute. The methods are static and share no state.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Windows.Forms;
using System.Data;
using Infragistics.Win;
using Infragistics.UltraChart.Resources.Editor;

namespace Infragistics.UltraChart.Design
{
	/// <summary>
	/// general utility class
	/// </summary>
	public class Util
	{
		#region RefreshListBox
		public static void RefreshListBox(ListBox listBox)
		{
			// The selection is saved first because clearing the items drops it; re-adding the same
			// objects makes the ListBox read each item's text again.
			object o = listBox.SelectedItem;
			object[] oa = new object[listBox.Items.Count];
			listBox.Items.CopyTo( oa, 0 );
			listBox.Items.Clear();
			listBox.Items.AddRange( oa );
			listBox.SelectedItem = o;
		}
		#endregion

		#region PopulateItems
		public static void PopulateItems( IList items, IList values )
		{
			items.Clear();

			if ( items is ValueListItemsCollection )
			{
				ValueListItemsCollection ic = (ValueListItemsCollection) items;

				foreach( object o in values )
					ic.Add( o );
			}
			else
			{
				foreach( object o in values )
					items.Add( o );
			}
		}

		#endregion

		#region AddEnumValues
		public static void AddEnumValues( Type enumType, ValueListItemsCollection items )
		{
			Array valueArray = Enum.GetValues(enumType) ;


			// Values marked with the CompositeChartBrowsable attribute are not
			// added to the value list.
			//
			FieldInfo [] fields = enumType.GetFields();

			foreach (FieldInfo fi in fields)
			{
				// Don't attempt to add the underlying system type (primitive).
				//
				if (fi.FieldType != enumType)
					continue;

				// Enum members are static fields, so GetValue ignores its argument; a member with
				// the attribute is left out.
				if (fi.GetCustomAttributes(typeof(CompositeChartBrowsableAttribute), false).Length == 0)
					items.Add(fi.GetValue(enumType));
			}
		}
		#endregion
	}
}
