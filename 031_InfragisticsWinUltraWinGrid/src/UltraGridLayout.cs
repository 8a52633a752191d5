// Stands in for the suite's grid layout (DisplayLayout, Override, GroupByBox) with the settings the program's ManageUsers sets.
using System.Collections.ObjectModel;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// The layout of a grid: its bands and the appearance and behaviour settings that its rows,
	/// cells and headers take.
	/// </summary>
	public class UltraGridLayout
	{
		private readonly BandsCollection bands = new BandsCollection();
		private readonly UltraGridOverride overrideSettings = new UltraGridOverride();
		private readonly GroupByBox groupByBox = new GroupByBox();
		private Appearance appearance;

		public Appearance Appearance
		{
			get { return this.appearance ?? (this.appearance = new Appearance()); }
			set { this.appearance = value; }
		}

		internal Appearance AppearanceIfSet
		{
			get { return this.appearance; }
		}

		/// <summary>
		/// The bands; an unbound grid has its root band, to which columns can be added before the
		/// data source is set (they are matched to its fields by key).
		/// </summary>
		public BandsCollection Bands
		{
			get
			{
				if (this.bands.Count == 0)
					this.bands.Add(new UltraGridBand("Band 0", -1));
				return this.bands;
			}
		}

		/// <summary>
		/// The bands as the designer writes them.
		/// </summary>
		public BandsCollection BandsSerializer
		{
			get { return this.bands; }
		}

		public UltraGridOverride Override
		{
			get { return this.overrideSettings; }
		}

		public GroupByBox GroupByBox
		{
			get { return this.groupByBox; }
		}

		public AutoFitStyle AutoFitStyle { get; set; }

		public UIElementBorderStyle BorderStyle { get; set; }

		public DefaultableBoolean CaptionVisible { get; set; }

		public int MaxColScrollRegions { get; set; }

		public int MaxRowScrollRegions { get; set; }

		public ScrollBounds ScrollBounds { get; set; }

		public ScrollStyle ScrollStyle { get; set; }

		/// <summary>Whether child bands show (the stand-in grid shows the first band only).</summary>
		public ViewStyle ViewStyle { get; set; }
	}

	/// <summary>
	/// The settings that rows, cells and headers take unless a band or column sets its own.
	/// </summary>
	public class UltraGridOverride
	{
		public Appearance ActiveCellAppearance { get; set; }
		public Appearance ActiveRowAppearance { get; set; }
		public Appearance CardAreaAppearance { get; set; }
		public Appearance CellAppearance { get; set; }
		public Appearance GroupByRowAppearance { get; set; }
		public Appearance HeaderAppearance { get; set; }
		public Appearance RowAppearance { get; set; }
		public Appearance TemplateAddRowAppearance { get; set; }
		public AllowAddNew AllowAddNew { get; set; }
		public DefaultableBoolean AllowDelete { get; set; }
		public DefaultableBoolean AllowRowFiltering { get; set; }
		public DefaultableBoolean AllowUpdate { get; set; }
		public UIElementBorderStyle BorderStyleCell { get; set; }
		public UIElementBorderStyle BorderStyleRow { get; set; }
		public CellClickAction CellClickAction { get; set; }
		public int CellPadding { get; set; }
		public HeaderClickAction HeaderClickAction { get; set; }
		public HeaderStyle HeaderStyle { get; set; }
		public RowSelectorHeaderStyle RowSelectorHeaderStyle { get; set; }
		public DefaultableBoolean RowSelectors { get; set; }
		public SelectType SelectTypeCell { get; set; }
		public SelectType SelectTypeCol { get; set; }
		public SelectType SelectTypeRow { get; set; }
	}

	/// <summary>
	/// The settings of the box where columns are dropped to group rows (the box is not shown here).
	/// </summary>
	public class GroupByBox
	{
		public Appearance Appearance { get; set; }
		public Appearance BandLabelAppearance { get; set; }
		public Appearance PromptAppearance { get; set; }
		public UIElementBorderStyle BorderStyle { get; set; }
	}

	public class BandsCollection : Collection<UltraGridBand>
	{
	}
}
