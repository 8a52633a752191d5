using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Xml;

namespace EvteRio.Windows.iGridLib
{
	/// <summary>
	/// The grid's column layout as text (iGrid.LayoutObject.Text): the order, width and
	/// visibility of each column and the sort and group objects, as a small XML document.
	/// Columns are matched by key when they have one, otherwise by index.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class iGLayout
	{
		private readonly iGrid fGrid;

		internal iGLayout(iGrid grid)
		{
			fGrid = grid;
		}

		[Browsable(false)]
		public string Text
		{
			// The getter builds fresh XML on every read. The setter rejects null, throws
			// XmlException for malformed text and FormatException for any other root element.
			get { return Write(); }
			set { Read(value); }
		}

		private string Write()
		{
			StringWriter text = new StringWriter(CultureInfo.InvariantCulture);
			XmlWriterSettings settings = new XmlWriterSettings();
			settings.Indent = true;
			using (XmlWriter w = XmlWriter.Create(text, settings))
			{
				w.WriteStartElement("iGridLayout");
				w.WriteStartElement("Cols");
				// Internal column 0 is the row text column, so it is never written; each entry
				// carries the public index (colIndex - 1) and the public order. For example,
				// internal column 3 shown second is written as Index 2, Order 1.
				for (int colIndex = 1; colIndex < fGrid.fColCount; colIndex++)
				{
					iGColData data = fGrid.fColDatas[colIndex];
					w.WriteStartElement("Col");
					w.WriteAttributeString("Index", (colIndex - 1).ToString(CultureInfo.InvariantCulture));
					string key = fGrid.Cols[colIndex - 1].Key;
					if (!string.IsNullOrEmpty(key))
						w.WriteAttributeString("Key", key);
					w.WriteAttributeString("Order", (fGrid.GetColOrder(colIndex) - 1).ToString(CultureInfo.InvariantCulture));
					w.WriteAttributeString("Width", data.Width.ToString(CultureInfo.InvariantCulture));
					w.WriteAttributeString("Visible", data.Visible ? "true" : "false");
					w.WriteEndElement();
				}
				w.WriteEndElement();
				WriteSortObject(w, "SortObject", fGrid.SortObject);
				// fLastGroupObject may be null, and then an empty GroupObject element is written.
				WriteSortObject(w, "GroupObject", fGrid.fLastGroupObject);
				w.WriteEndElement();
			}
			return text.ToString();
		}

		private void WriteSortObject(XmlWriter w, string name, iGSortObject sortObject)
		{
			w.WriteStartElement(name);
			if (sortObject != null)
			{
				for (int i = 0; i < sortObject.Count; i++)
				{
					int colIndex = sortObject.GetColIndexInternal(i);
					w.WriteStartElement("Item");
					w.WriteAttributeString("Index", (colIndex - 1).ToString(CultureInfo.InvariantCulture));
					string key = fGrid.Cols[colIndex - 1].Key;
					if (!string.IsNullOrEmpty(key))
						w.WriteAttributeString("Key", key);
					// Order and Type are written as enum names, which ReadSortObject reads back
					// with Enum.Parse.
					w.WriteAttributeString("Order", sortObject.fParams[colIndex].SortOrder.ToString());
					w.WriteAttributeString("Type", sortObject.fParams[colIndex].SortType.ToString());
					w.WriteEndElement();
				}
			}
			w.WriteEndElement();
		}

		/// <summary>The internal index of a saved column, or -1 when the grid has no such column.</summary>
		private int FindCol(XmlElement e)
		{
			string key = e.GetAttribute("Key");
			if (!string.IsNullOrEmpty(key))
			{
				int byKey = fGrid.ColKeyToIndex(key, false);
				if (byKey >= 0)
					return byKey;
			}
			int index;
			// The bound keeps index + 1 a real internal column. With fColCount 5, a saved Index of
			// 0 to 3 is accepted, and 4 or more is dropped.
			if (int.TryParse(e.GetAttribute("Index"), NumberStyles.Integer, CultureInfo.InvariantCulture, out index) && index >= 0 && index + 1 < fGrid.fColCount)
			{
				// The key did not resolve, and the column at the saved index has some other key.
				// That means the entry describes a different column, so it is skipped rather than
				// applied to whichever column now holds that index.
				if (!string.IsNullOrEmpty(key) && fGrid.Cols[index].Key != key)
					return -1;
				return index + 1;
			}
			return -1;
		}

		private void Read(string text)
		{
			if (text == null)
				throw new ArgumentNullException("value");
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(text);
			XmlElement root = doc.DocumentElement;
			if (root == null || root.Name != "iGridLayout")
				throw new FormatException("Not a grid layout");
			// Every change between BeginUpdate and EndUpdate is one batch. The finally makes
			// EndUpdate run even when a setter, grouping or sorting throws partway.
			fGrid.BeginUpdate();
			try
			{
				// Columns: width and visibility, then the order.
				List<KeyValuePair<int, int>> orders = new List<KeyValuePair<int, int>>();
				foreach (XmlElement e in root.SelectNodes("Cols/Col"))
				{
					int colIndex = FindCol(e);
					if (colIndex < 0)
						continue;
					int width, order;
					// A missing, unparsable or negative width leaves the column's current width.
					if (int.TryParse(e.GetAttribute("Width"), NumberStyles.Integer, CultureInfo.InvariantCulture, out width) && width >= 0)
						fGrid.Cols[colIndex - 1].Width = width;
					if (e.HasAttribute("Visible"))
						fGrid.Cols[colIndex - 1].Visible = e.GetAttribute("Visible") == "true";
					if (int.TryParse(e.GetAttribute("Order"), NumberStyles.Integer, CultureInfo.InvariantCulture, out order))
						orders.Add(new KeyValuePair<int, int>(order, colIndex));
				}
				// Order is applied once, after every column's width and visibility are set, from
				// the full list of saved orders.
				ApplyOrder(orders);
				ReadSortObject(root.SelectSingleNode("SortObject") as XmlElement, fGrid.SortObject);
				XmlElement group = root.SelectSingleNode("GroupObject") as XmlElement;
				bool grouped = group != null && group.SelectNodes("Item").Count > 0;
				// Grouping is redone even when the text has no group items but the grid was
				// grouped before. ReadSortObject then leaves the group object empty before Group
				// runs. Sorting runs only when no grouping is done.
				if (grouped || fGrid.fLastGroupObject != null && fGrid.fLastGroupObject.Count > 0)
				{
					ReadSortObject(group, fGrid.GroupObject);
					fGrid.Group();
				}
				else if (fGrid.SortObject.Count > 0)
					fGrid.Sort();
			}
			finally
			{
				fGrid.EndUpdate();
			}
		}

		/// <summary>Puts the saved columns in their saved order; columns the text does not name keep theirs after them.</summary>
		private void ApplyOrder(List<KeyValuePair<int, int>> orders)
		{
			if (orders.Count == 0)
				return;
			// Saved orders are sorted ascending. List.Sort is not stable, so entries with equal
			// Order values land in no fixed relative order.
			orders.Sort(delegate(KeyValuePair<int, int> a, KeyValuePair<int, int> b) { return a.Key.CompareTo(b.Key); });
			int[] map = fGrid.fColIdxFromOrd;
			int colCount = fGrid.fColCount;
			List<int> newOrder = new List<int>(colCount);
			// Slot 0 of the order map is never moved. Columns named by the text come next,
			// skipping repeats. Every other column follows in its current order. With four
			// internal columns and saved pairs (Order 2, col 1) and (Order 0, col 3), the map
			// becomes [map[0], 3, 1, then the remaining column].
			newOrder.Add(map[0]);
			foreach (KeyValuePair<int, int> p in orders)
				if (!newOrder.Contains(p.Value))
					newOrder.Add(p.Value);
			for (int order = 1; order < colCount; order++)
				if (!newOrder.Contains(map[order]))
					newOrder.Add(map[order]);
			for (int order = 0; order < colCount; order++)
				map[order] = newOrder[order];
			fGrid.InvalidateGridAndAdjustScrollBarsIfRedraw();
		}

		private void ReadSortObject(XmlElement e, iGSortObject sortObject)
		{
			// The object is cleared first, so a missing element leaves it empty rather than
			// keeping earlier items.
			sortObject.Clear();
			if (e == null)
				return;
			foreach (XmlElement item in e.SelectNodes("Item"))
			{
				int colIndex = FindCol(item);
				if (colIndex < 0)
					continue;
				iGSortOrder order = iGSortOrder.Ascending;
				iGSortType type = iGSortType.None;
				// An unknown Order or Type name (Enum.Parse here is case-sensitive) stops parsing
				// that item. The item is still added, with the defaults or whatever was parsed
				// before the failure.
				try
				{
					if (item.HasAttribute("Order"))
						order = (iGSortOrder)Enum.Parse(typeof(iGSortOrder), item.GetAttribute("Order"));
					if (item.HasAttribute("Type"))
						type = (iGSortType)Enum.Parse(typeof(iGSortType), item.GetAttribute("Type"));
				}
				catch (ArgumentException)
				{
				}
				sortObject.AddInternal(colIndex, order, type);
			}
		}
	}
}
