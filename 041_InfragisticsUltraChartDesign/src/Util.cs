/*
 * Static helpers for editor UIs: redrawing a list box, refilling an item list from values, and
 * listing the visible members of an enum.
 */
using System;
using System.Collections;

using Infragistics.Win;



using System.Reflection;
using System.Windows.Forms;

using Infragistics.UltraChart.Resources.Editor;

namespace Infragistics.UltraChart.Design
{
	public class Util
	{
		public Util()
		{
			
		}
/// <summary>
		/// Refreshes a ListControl
		/// </summary>
		/// <param name="listBox"></param>
		public static void RefreshListBox(ListBox listBox)
		{
			// The selection is saved first because clearing the items drops it, and it is restored
			// once the same objects are added back.
			object o = listBox.SelectedItem;
			object[] array = new object[listBox.Items.Count];
			
			// Copying, clearing and re-adding the same items makes the list box rebuild the text
			// it shows for each one.
			listBox.Items.CopyTo(array, 0);
			listBox.Items.Clear();
			listBox.Items.AddRange(array);

			listBox.SelectedItem = o;
		}

		public static void PopulateItems(IList items, IList values)
		{
			items.Clear();

			// A ValueListItemsCollection is filled through its own typed Add instead of IList.Add.
			if (items is ValueListItemsCollection)
			{
				ValueListItemsCollection ic = (ValueListItemsCollection) items;

				foreach(object o in values)
				{
					ic.Add(o);
				}
			}
			else
			{
				foreach(object o in values)
				{
					items.Add(o);
				}
			}
		}
		
		public static void AddEnumValues(Type enumType, ValueListItemsCollection items)
		{
			Array values= Enum.GetValues(enumType);
			FieldInfo [] fieldInfo = enumType.GetFields(); 
           
			// GetFields also returns the enum's hidden instance field of its underlying type, and
			// the FieldType check leaves that out.
			foreach(FieldInfo fi in fieldInfo)
			{
				// Members marked with CompositeChartBrowsableAttribute are left out of the list.
				// GetValue ignores its argument here because enum members are static.
				if(fi.FieldType == enumType)
					if(fi.GetCustomAttributes(typeof(CompositeChartBrowsableAttribute), false).Length == 0)
						items.Add(fi.GetValue(enumType));
			}

		}
	}

	
}
