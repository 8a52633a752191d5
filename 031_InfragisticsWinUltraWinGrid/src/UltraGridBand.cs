// Stands in for the suite's grid band and column (UltraGridBand, UltraGridColumn) as the program's ManageUsers declares them.
using System;
using System.Collections.ObjectModel;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// A level of rows in the grid and the columns they show.
	/// </summary>
	public class UltraGridBand
	{
		private readonly string key;
		private readonly int parentIndex;
		private readonly ColumnsCollection columns;

		public UltraGridBand(string key, int parentIndex)
		{
			this.key = key;
			this.parentIndex = parentIndex;
			this.columns = new ColumnsCollection(this);
		}

		public string Key
		{
			get { return this.key; }
		}

		public ColumnsCollection Columns
		{
			get { return this.columns; }
		}
	}

	/// <summary>
	/// A column of a band, matched to the data source's field of the same key.
	/// </summary>
	public class UltraGridColumn
	{
		private readonly string key;
		private readonly ColumnHeader header = new ColumnHeader();
		private SortIndicator sortIndicator;
		private UltraGridBand band;
		private Type dataType;

		public UltraGridColumn(string key)
		{
			this.key = key;
		}

		public UltraGridColumn(string key, int maxLength, object valueList, int sortIndex, SortIndicator sortIndicator, bool groupBy) : this(key)
		{
			this.sortIndicator = sortIndicator;
		}

		public string Key
		{
			get { return this.key; }
		}

		public UltraGridBand Band
		{
			get { return this.band; }
		}

		public ColumnHeader Header
		{
			get { return this.header; }
		}

		public bool Hidden { get; set; }

		public CellClickAction CellClickAction { get; set; }

		public SortIndicator SortIndicator
		{
			get { return this.sortIndicator; }
			set { this.sortIndicator = value; }
		}

		/// <summary>
		/// The type of the values of the bound field (object until the column is bound).
		/// </summary>
		public Type DataType
		{
			get { return this.dataType ?? typeof(object); }
		}

		internal void Bind(Type dataType)
		{
			this.dataType = dataType;
		}

		internal void SetBand(UltraGridBand band)
		{
			this.band = band;
		}
	}

	public class ColumnHeader
	{
		public string Caption { get; set; }

		public int VisiblePosition { get; set; }
	}

	public class ColumnsCollection : Collection<UltraGridColumn>
	{
		private readonly UltraGridBand band;

		internal ColumnsCollection(UltraGridBand band)
		{
			this.band = band;
		}

		/// <summary>
		/// Adds the columns (the designer passes them as objects).
		/// </summary>
		public void AddRange(object[] columns)
		{
			foreach (object column in columns)
				this.Add((UltraGridColumn)column);
		}

		/// <summary>Adds an unbound column with the key.</summary>
		public UltraGridColumn Add(string key)
		{
			UltraGridColumn column = new UltraGridColumn(key);
			this.Add(column);
			return column;
		}

		/// <summary>True when a column has the key (case-insensitive).</summary>
		public bool Exists(string key)
		{
			return this[key] != null;
		}

		public UltraGridColumn this[string key]
		{
			get
			{
				foreach (UltraGridColumn column in this)
					if (string.Equals(column.Key, key, StringComparison.OrdinalIgnoreCase))
						return column;
				return null;
			}
		}

		protected override void InsertItem(int index, UltraGridColumn item)
		{
			base.InsertItem(index, item);
			item.SetBand(this.band);
		}
	}
}
