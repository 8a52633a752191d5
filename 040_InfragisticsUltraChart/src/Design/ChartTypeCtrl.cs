/*
 * Builds a tabbed picker of chart-type icons for a chart editor and reports the clicked chart type
 * as its value. The static constructor loads one sprite sheet from an embedded resource and fills
 * a table that maps chart types to a tile index and a list of categories. ResetTabs creates an All
 * tab, a Composite tab and one tab per category, then places a 48x48 PictureBox for each table
 * entry on every tab it belongs to, in a wrapping grid. Each box's name carries the chart type's
 * enum name. The mouse handlers parse that name back to swap between plain, hover and selected
 * tiles and, on a click, to store the type and call done.
 */
namespace Infragistics.UltraChart.Design
{             

	using System;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Data;
	using Infragistics.Win.UltraWinChart;
	using Infragistics.UltraChart.Shared.Styles;
	using Infragistics.UltraChart.Resources;
	using Infragistics.UltraChart.Resources.Editor;
	using Win;
	using Shared;
	using Infragistics.Win.UltraWinToolbars;
	using Infragistics.Win.UltraWinTabControl;
	using Infragistics.Win.UltraWinToolTip;

	/// <summary>
	/// Hosts the tab control and, through ChartEditorControlBase, exposes the chosen ChartType
	/// through SetValue and GetValue.
	/// </summary>
	public class ChartTypeCtrl : ChartEditorControlBase
	{
		#region Fields

		/// <summary>
		/// Starts at 210 and is widened in the static constructor by the system vertical scroll bar
		/// width; the instance constructor copies it into Width, which the wrap test in ResetTabs
		/// compares against.
		/// </summary>
		internal static readonly int CONTROL_WIDTH;
		/// <summary>
		/// Upper bound that ResetTabs applies to Height after growing it for the All tab's rows.
		/// </summary>
		internal const int CONTROL_MAXHEIGHT = 290;
		internal const int ICON_HEIGHT = 48;
		private const int ICON_WIDTH = 48;
		private const int INTERICON_SPACING = 4;
		private const int PADDING_TOPLEFT = 2;
		private const int PICTUREBOX_WIDTH = ICON_WIDTH;
		private const int PICTUREBOX_HEIGHT = ICON_HEIGHT;
		private const int HEIGHT_OF_TAB_AREA = 28;
		/// <summary>
		/// The sheet is a 12 by 14 grid, or 168 tiles, which splits into three bands of 56: plain
		/// tiles at indices 0 to 55, hover versions 56 later and selected versions 112 later.
		/// </summary>
		private const int SKINIMAGE_COLS = 12;
		private const int SKINIMAGE_ROWS = 14;
		/// <summary>
		/// Added to a SkinIndex to reach the hover band; skin index 3 maps to element 59.
		/// </summary>
		internal const int HOVER_IMAGE_OFFSET = 56;
		/// <summary>
		/// Added to a SkinIndex to reach the selected band; skin index 3 maps to element 115.
		/// </summary>
		internal const int SELECTED_IMAGE_OFFSET = 112;
		private const string CHART_IMAGES_RESOURCE_NAME = "Infragistics.UltraChart.Design.chartComposite.png";

		private const string TAB_KEY_ALL = "All";
		private const string TAB_KEY_COMPOSITE = "Composite";

		/// <summary>
		/// Created by InitTabControl; stays null if the constructor swallows a LicenseException,
		/// which is why ResetTabs and SetComposite check it.
		/// </summary>
		private UltraTabControl _MainTabControl;

		private UltraToolTipManager _TooltipManager;

		/// <summary>
		/// Current chart type: set by SetValue or a click, returned by GetValue, and compared
		/// against each tile to choose its selected image.
		/// </summary>
		private ChartType ctype;	

		/// <summary>
		/// A fixed display order exposed through OrderedChartTypes; it holds the same 53 values, 0
		/// through 52, that the icon table is keyed by.
		/// </summary>
		private static readonly ChartType[] _OrderedChartTypes = new ChartType[]{
			(ChartType)0, 
			(ChartType)16,
			(ChartType)9,
			(ChartType)17,
			(ChartType)3,
			(ChartType)11,
			(ChartType)2,
			(ChartType)10,
			(ChartType)1,
			(ChartType)15,
			(ChartType)8,
			(ChartType)18,
			(ChartType)21,
			(ChartType)5,
			(ChartType)6,
			(ChartType)19,
			(ChartType)13,
			(ChartType)4,
			(ChartType)20,
			(ChartType)35,
			(ChartType)12,
			(ChartType)23,
			(ChartType)22,
			(ChartType)14,
			(ChartType)7,
			(ChartType)24,
			(ChartType)25,
			(ChartType)26,
			(ChartType)27,
			(ChartType)28,
			(ChartType)29,
			(ChartType)30,
			(ChartType)33,
			(ChartType)31,
			(ChartType)32,
			(ChartType)40,
			(ChartType)38,
			(ChartType)36,
			(ChartType)39,
			(ChartType)37,
			(ChartType)41,
			(ChartType)42,
			(ChartType)43,
			(ChartType)44,
			(ChartType)45,
			(ChartType)46,
			(ChartType)47,
			(ChartType)48,
			(ChartType)49,
			(ChartType)50,
			(ChartType)51,
			(ChartType)52,
			(ChartType)34
		};

		private static readonly string CATEGORY_ALL;
		private static readonly string CATEGORY_COMPOSITE;
		private static readonly string CATEGORY_BAR;
		private static readonly string CATEGORY_LINE;
		private static readonly string CATEGORY_XY;
		private static readonly string CATEGORY_OTHER;
		/// <summary>
		/// Category tabs that ResetTabs creates after All and Composite, in this order; the same
		/// string instances serve as tab keys and as ChartIconInfo category entries, so lookups by
		/// category match.
		/// </summary>
		private static readonly string[] _Categories;
		/// <summary>
		/// Sprite sheet built once in the static constructor and shared by every instance.
		/// </summary>
		private static readonly TileSkin _ChartImagesSkin;
		/// <summary>
		/// Maps a boxed ChartType to a boxed ChartIconInfo; a type with no entry gets no tile.
		/// </summary>
		private static readonly Hashtable _ChartIconInfoTable;

		/// <summary>
		/// Order matters here: the category strings must exist before InitializeChartIconInfoTable
		/// stores them, and the Hashtable must be created before it is filled.
		/// </summary>
		static ChartTypeCtrl( )
		{
			CONTROL_WIDTH = 210;

			CATEGORY_ALL = SR.GetString("SR_Category_All");
			CATEGORY_COMPOSITE = SR.GetString("SR_Category_Composite");
			CATEGORY_BAR = SR.GetString("SR_Category_Bar");
			CATEGORY_LINE = SR.GetString("SR_Category_Line");
			CATEGORY_XY = SR.GetString("SR_Category_XY");
			CATEGORY_OTHER = SR.GetString("SR_Category_Other");
			_Categories = new string[]{CATEGORY_BAR, CATEGORY_LINE, CATEGORY_XY, CATEGORY_OTHER};

			// Passes a tile size of 48x48, a 12 by 14 grid, 4-pixel spacing and a 2-pixel top-left
			// margin; the named resource must be present in this assembly.
			_ChartImagesSkin = new TileSkin(
				((Bitmap)System.Drawing.Image.FromStream( typeof(ChartTypeCtrl).Assembly.GetManifestResourceStream(CHART_IMAGES_RESOURCE_NAME ) )),
				new Size(ICON_WIDTH, ICON_HEIGHT), 
				new Size(SKINIMAGE_COLS, SKINIMAGE_ROWS), 
				new Size(INTERICON_SPACING, INTERICON_SPACING),
				new Size(PADDING_TOPLEFT, PADDING_TOPLEFT) );

			_ChartIconInfoTable = new Hashtable() ;
			InitializeChartIconInfoTable( );

			// A static readonly field may be assigned more than once inside the static
			// constructor, so the width is finished here.
			CONTROL_WIDTH += SystemInformation.VerticalScrollBarWidth;
		}
		
		#endregion //Fields
								
		#region InitializeChartIconInfoTable

		/// <summary>
		/// Skin indices come from a counter in call order, so a tile's position depends on its
		/// place in this list, not on its ChartType value; moving one line shifts every entry after
		/// it.
		/// </summary>
		private static void InitializeChartIconInfoTable( )
		{			
			int skinIndex = 0;
			ChartIconInfoTable.Add( (ChartType)0, new ChartIconInfo(skinIndex++, true, new String[]{ChartTypeCtrl.CATEGORY_BAR}) );
			ChartIconInfoTable.Add( (ChartType)3, new ChartIconInfo(skinIndex++, true, new String[]{ChartTypeCtrl.CATEGORY_LINE}) );
			ChartIconInfoTable.Add( (ChartType)1, new ChartIconInfo(skinIndex++, true, new String[]{ChartTypeCtrl.CATEGORY_BAR}) );
			ChartIconInfoTable.Add( (ChartType)21, new ChartIconInfo(skinIndex++, true, new String[]{ChartTypeCtrl.CATEGORY_LINE}) );
			ChartIconInfoTable.Add( (ChartType)13, new ChartIconInfo(skinIndex++, true, new String[]{ChartTypeCtrl.CATEGORY_OTHER}) );
			ChartIconInfoTable.Add( (ChartType)23, new ChartIconInfo(skinIndex++, true, new String[]{ChartTypeCtrl.CATEGORY_OTHER}) );
			ChartIconInfoTable.Add( (ChartType)24, new ChartIconInfo(skinIndex++, true, new String[]{ChartTypeCtrl.CATEGORY_OTHER}) );
			ChartIconInfoTable.Add( (ChartType)28, new ChartIconInfo(skinIndex++, true, new String[]{ChartTypeCtrl.CATEGORY_XY}) );
			ChartIconInfoTable.Add( (ChartType)29, new ChartIconInfo(skinIndex++, true, new String[]{ChartTypeCtrl.CATEGORY_BAR}) );
			ChartIconInfoTable.Add( (ChartType)37, new ChartIconInfo(skinIndex++, true, new String[]{ChartTypeCtrl.CATEGORY_BAR}) );
			ChartIconInfoTable.Add( (ChartType)32, new ChartIconInfo(skinIndex++, true, new String[]{ChartTypeCtrl.CATEGORY_LINE}) );
			ChartIconInfoTable.Add( (ChartType)46, new ChartIconInfo(skinIndex++, true, new String[]{ChartTypeCtrl.CATEGORY_OTHER}) );
			ChartIconInfoTable.Add( (ChartType)42, new ChartIconInfo(skinIndex++, true, new String[]{ChartTypeCtrl.CATEGORY_XY}) );
			ChartIconInfoTable.Add( (ChartType)51, new ChartIconInfo(skinIndex++, true, new String[]{ChartTypeCtrl.CATEGORY_BAR}) );
			ChartIconInfoTable.Add( (ChartType)16, new ChartIconInfo(skinIndex++, true, new String[]{ChartTypeCtrl.CATEGORY_BAR}) );
			ChartIconInfoTable.Add( (ChartType)11, new ChartIconInfo(skinIndex++, true, new String[]{ChartTypeCtrl.CATEGORY_LINE}) );
			ChartIconInfoTable.Add( (ChartType)15, new ChartIconInfo(skinIndex++, true, new String[]{ChartTypeCtrl.CATEGORY_BAR}) );
			ChartIconInfoTable.Add( (ChartType)5, new ChartIconInfo(skinIndex++, true, new String[]{ChartTypeCtrl.CATEGORY_XY}) );
			ChartIconInfoTable.Add( (ChartType)4, new ChartIconInfo(skinIndex++, true, new String[]{ChartTypeCtrl.CATEGORY_OTHER}) );
			ChartIconInfoTable.Add( (ChartType)22, new ChartIconInfo(skinIndex++, true, new String[]{ChartTypeCtrl.CATEGORY_LINE}) );
			ChartIconInfoTable.Add( (ChartType)25, new ChartIconInfo(skinIndex++, true, new String[]{ChartTypeCtrl.CATEGORY_LINE}) );
			ChartIconInfoTable.Add( (ChartType)30, new ChartIconInfo(skinIndex++, true, new String[]{ChartTypeCtrl.CATEGORY_LINE}) );
			ChartIconInfoTable.Add( (ChartType)38, new ChartIconInfo(skinIndex++, true, new String[]{ChartTypeCtrl.CATEGORY_BAR}) );
			ChartIconInfoTable.Add( (ChartType)40, new ChartIconInfo(skinIndex++, true, new String[]{ChartTypeCtrl.CATEGORY_OTHER}) );
			ChartIconInfoTable.Add( (ChartType)41, new ChartIconInfo(skinIndex++, true, new String[]{ChartTypeCtrl.CATEGORY_XY}) );
			ChartIconInfoTable.Add( (ChartType)47, new ChartIconInfo(skinIndex++, true, new String[]{ChartTypeCtrl.CATEGORY_OTHER}) );
			ChartIconInfoTable.Add( (ChartType)50, new ChartIconInfo(skinIndex++, true, new String[]{ChartTypeCtrl.CATEGORY_LINE}) );
			// This extra increment and the one before the last run leave tiles 27 and 41
			// unassigned, so the three runs use indices 0 to 26, 28 to 40 and 42 to 54, all below
			// the hover offset of 56.
			skinIndex++;
			ChartIconInfoTable.Add( (ChartType)9, new ChartIconInfo(skinIndex++, true, new String[]{ChartTypeCtrl.CATEGORY_BAR}) );
			ChartIconInfoTable.Add( (ChartType)2, new ChartIconInfo(skinIndex++, true, new String[]{ChartTypeCtrl.CATEGORY_LINE}) );
			ChartIconInfoTable.Add( (ChartType)8, new ChartIconInfo(skinIndex++, true, new String[]{ChartTypeCtrl.CATEGORY_BAR}) );
			ChartIconInfoTable.Add( (ChartType)6, new ChartIconInfo(skinIndex++, true, new String[]{ChartTypeCtrl.CATEGORY_XY}) );
			ChartIconInfoTable.Add( (ChartType)20, new ChartIconInfo(skinIndex++, true, new String[]{ChartTypeCtrl.CATEGORY_OTHER}) );
			ChartIconInfoTable.Add( (ChartType)14, new ChartIconInfo(skinIndex++, true, new String[]{ChartTypeCtrl.CATEGORY_OTHER}) );
			ChartIconInfoTable.Add( (ChartType)26, new ChartIconInfo(skinIndex++, true, new String[]{ChartTypeCtrl.CATEGORY_LINE}) );
			ChartIconInfoTable.Add( (ChartType)33, new ChartIconInfo(skinIndex++, true, new String[]{ChartTypeCtrl.CATEGORY_LINE}) );
			ChartIconInfoTable.Add( (ChartType)36, new ChartIconInfo(skinIndex++, true, new String[]{ChartTypeCtrl.CATEGORY_BAR}) );
			ChartIconInfoTable.Add( (ChartType)34, new ChartIconInfo(skinIndex++, true, new String[]{ChartTypeCtrl.CATEGORY_OTHER}) );
			ChartIconInfoTable.Add( (ChartType)44, new ChartIconInfo(skinIndex++, true, new String[]{ChartTypeCtrl.CATEGORY_OTHER}) );
			ChartIconInfoTable.Add( (ChartType)48, new ChartIconInfo(skinIndex++, true, new String[]{ChartTypeCtrl.CATEGORY_OTHER}) );
			ChartIconInfoTable.Add( (ChartType)49, new ChartIconInfo(skinIndex++, true, new String[]{ChartTypeCtrl.CATEGORY_LINE}) );
			skinIndex++;
			ChartIconInfoTable.Add( (ChartType)17, new ChartIconInfo(skinIndex++, true, new String[]{ChartTypeCtrl.CATEGORY_BAR}) );
			ChartIconInfoTable.Add( (ChartType)10, new ChartIconInfo(skinIndex++, true, new String[]{ChartTypeCtrl.CATEGORY_LINE}) );
			ChartIconInfoTable.Add( (ChartType)18, new ChartIconInfo(skinIndex++, true, new String[]{ChartTypeCtrl.CATEGORY_BAR}) );
			ChartIconInfoTable.Add( (ChartType)19, new ChartIconInfo(skinIndex++, true, new String[]{ChartTypeCtrl.CATEGORY_OTHER}) );
			ChartIconInfoTable.Add( (ChartType)12, new ChartIconInfo(skinIndex++, true, new String[]{ChartTypeCtrl.CATEGORY_OTHER}) );
			ChartIconInfoTable.Add( (ChartType)7, new ChartIconInfo(skinIndex++, true, new String[]{ChartTypeCtrl.CATEGORY_OTHER}) );
			ChartIconInfoTable.Add( (ChartType)27, new ChartIconInfo(skinIndex++, true, new String[]{ChartTypeCtrl.CATEGORY_BAR}) );
			ChartIconInfoTable.Add( (ChartType)31, new ChartIconInfo(skinIndex++, true, new String[]{ChartTypeCtrl.CATEGORY_LINE}) );
			ChartIconInfoTable.Add( (ChartType)39, new ChartIconInfo(skinIndex++, true, new String[]{ChartTypeCtrl.CATEGORY_BAR}) );
			ChartIconInfoTable.Add( (ChartType)35, new ChartIconInfo(skinIndex++, true, new String[]{ChartTypeCtrl.CATEGORY_OTHER}) );
			ChartIconInfoTable.Add( (ChartType)45, new ChartIconInfo(skinIndex++, true, new String[]{ChartTypeCtrl.CATEGORY_OTHER}) );
			ChartIconInfoTable.Add( (ChartType)43, new ChartIconInfo(skinIndex++, true, new String[]{ChartTypeCtrl.CATEGORY_XY}) );
			ChartIconInfoTable.Add( (ChartType)52, new ChartIconInfo(skinIndex++, true, new String[]{ChartTypeCtrl.CATEGORY_OTHER}) );
		}
		
		#endregion //InitializeChartIconInfoTable

		#region InitTabControl

		/// <summary>
		/// Fills the whole control with a new tab control; the tabs themselves are added later by
		/// ResetTabs.
		/// </summary>
		private void InitTabControl( )
		{
			_MainTabControl = new UltraTabControl();	
			
			this.Controls.Add(_MainTabControl);

			_MainTabControl.Dock = DockStyle.Fill;
		}
		
		#endregion //InitTabControl		

		#region TooltipManager

		private UltraToolTipManager TooltipManager
		{
			get
			{
				return _TooltipManager;
			}
		}
		#endregion //TooltipManager

		#region Constructor

		public ChartTypeCtrl( ChartUIEditorBase ed) : base(ed)
		{
			// A LicenseException raised while building the tab control is swallowed here;
			// ResetTabs calls InitTabControl again, with no catch, while the field is still null.
			try
			{
				InitTabControl();
			}
			catch (LicenseException)
			{}			

			// The tooltip manager is created even when the tab control is not, because
			// AddPictureBoxToTab registers every tile with it.
			_TooltipManager = new UltraToolTipManager();
			TooltipManager.DisplayStyle = (ToolTipDisplayStyle)3;
			TooltipManager.InitialDelay = 10;

			this.Width = CONTROL_WIDTH;

		}

		#endregion Constructor

		#region Event Handlers

		/// <summary>
		/// Reads the chart type from the box name that AddPictureBoxToTab built, records it, and
		/// finishes the edit through done.
		/// </summary>
		private void pictureBoxes_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			PictureBox p = sender as PictureBox;
			ctype = GetChartType(p.Name);
			done();
		}

		/// <summary>
		/// Swaps the tile to the hover band; the table lookup finds an entry because only types in
		/// the icon table get boxes.
		/// </summary>
		private void pictureBoxes_MouseEnter(object sender, System.EventArgs e)
		{
			PictureBox p = sender as PictureBox;
			ChartType chartType = GetChartType(p.Name);
			int chartIndex = ((ChartIconInfo)ChartIconInfoTable[chartType]).SkinIndex;

			p.Image = ((TileSkin)ChartImagesSkin).Elements[chartIndex + HOVER_IMAGE_OFFSET].Image;
		}

		private void pictureBoxes_MouseLeave(object sender, System.EventArgs e)
		{
			PictureBox p = sender as PictureBox;
			ChartType chartType = GetChartType(p.Name);
			int chartIndex = ((ChartIconInfo)ChartIconInfoTable[chartType]).SkinIndex;
			
			// On leave, the tile goes back to the selected image if it holds the current value,
			// and to the plain image otherwise.
			if (this.ctype == chartType)
			{
				p.Image = ((TileSkin)ChartImagesSkin).Elements[chartIndex + SELECTED_IMAGE_OFFSET].Image;
			}
			else
			{
				p.Image = ((TileSkin)ChartImagesSkin).Elements[chartIndex].Image;
			}
		}
		#endregion //Event Handlers
		
		#region GetChartTypeString

		/// <summary>
		/// Takes the enum name after the underscore; for the box name all_ColumnChart the split
		/// gives two parts and returns ColumnChart.
		/// </summary>
		private string GetChartTypeString(string controlName)
		{
			if (controlName != null)
			{
				string[] split = controlName.Split('_');

				// Any other part count falls through to the default name, for example when a
				// lower-cased localized category key itself contains an underscore.
				if ( split != null
					&& split.Length == 2)
				{
					return split[1];
				}
			}
			// default string value
			return "ColumnChart";
		}
		
		#endregion //GetChartTypeString

		#region GetChartType

		private ChartType GetChartType(string controlName)
		{
			// This Enum.Parse overload is case-sensitive and throws ArgumentException if the text
			// is not a ChartType member name.
			return (ChartType)Enum.Parse(typeof(ChartType), GetChartTypeString(controlName));
		}
		
		#endregion //GetChartType

		#region AddPictureBoxToTab

		/// <summary>
		/// Creates one tile for a chart type on one tab and returns it; the caller sets its
		/// location.
		/// </summary>
		private PictureBox AddPictureBoxToTab(ChartIconInfo iconInfo, UltraTab tab, ChartType currentChartType)
		{

			PictureBox pb = new PictureBox();

			// The name joins the lower-cased tab key and the enum name, such as all_ plus the
			// name, and it is the only link from a box back to its chart type in the mouse
			// handlers.
			pb.Name = tab.Key.ToLower() + "_" + currentChartType.ToString();
			pb.Size = new System.Drawing.Size(PICTUREBOX_WIDTH, PICTUREBOX_HEIGHT);			
			pb.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;   

			// The selected look is decided only here, from ctype at build time, so SetValue must
			// come before ResetTabs for the current type to appear highlighted.
			if (currentChartType == ctype)
			{
				pb.Image = ((TileSkin)ChartImagesSkin).Elements[iconInfo.SkinIndex + SELECTED_IMAGE_OFFSET].Image;
			}
			else
			{
				pb.Image = ((TileSkin)ChartImagesSkin).Elements[iconInfo.SkinIndex].Image;
			}



			pb.MouseDown+=new System.Windows.Forms.MouseEventHandler(this.pictureBoxes_MouseDown);
			pb.MouseEnter+=new System.EventHandler(this.pictureBoxes_MouseEnter);
			pb.MouseLeave+=new System.EventHandler(this.pictureBoxes_MouseLeave);
			// Tooltip text comes from the resource key formed by SR_ plus the enum name.
			UltraToolTipInfo info = new UltraToolTipInfo(SR.GetString("SR_" + currentChartType.ToString()), (ToolTipImage)2, null, DefaultableBoolean.True);
			TooltipManager.SetUltraToolTip(pb, info);
			tab.TabPage.Controls.Add(pb);	


			return pb;
		}	
		
		#endregion //AddPictureBoxToTab

		#region Done

		/// <summary>
		/// Calls the base Ok and then raises Click so that listeners see the new selection.
		/// </summary>
		private void done()
		{
			this.Ok();
			this.OnClick(new EventArgs());
		}
		
		#endregion //Done

		#region ResetTabs

		/// <summary>
		/// Rebuilds every tab and tile from scratch and clears the old tabs first, so it can follow
		/// SetValue or a SetComposite call that removed tabs.
		/// </summary>
		public void ResetTabs()
		{
			if ( _MainTabControl == null )
				this.InitTabControl();

			// reset the collection of tabCtrl pages
			this._MainTabControl.Tabs.Clear( );

			// add the "All" tab
			UltraTab allTab = this._MainTabControl.Tabs.Add(TAB_KEY_ALL, CATEGORY_ALL);
			allTab.TabPage.AutoScroll = true;

			// add the "Composite" tab
			UltraTab compositeTab = this._MainTabControl.Tabs.Add(TAB_KEY_COMPOSITE, CATEGORY_COMPOSITE);
			compositeTab.TabPage.AutoScroll = true;

			// Holds the next free tile position for each tab, keyed by UltraTab; every tab's grid
			// starts at the top-left.
			Hashtable pointTable = new Hashtable();
			
			//add a table entry for simply tracking the tiling position for this tab
			pointTable.Add( this._MainTabControl.Tabs[TAB_KEY_ALL], new Point(0,0) );
			pointTable.Add( this._MainTabControl.Tabs[TAB_KEY_COMPOSITE], new Point(0,0) );

			foreach(string category in Categories)
			{
				UltraTab cat = this._MainTabControl.Tabs.Add(category, category);
				pointTable.Add( cat, new Point(0,0) );
			}

			// Iterate through the chart types
			ChartType[] chartTypes = ((ChartType[])Enum.GetValues(typeof(ChartType)));
			// Enum.GetValues returns values in ascending numeric order, so tiles appear in that
			// order and not in the OrderedChartTypes order.
			foreach(ChartType currChartType in chartTypes)
			{
				// The Hashtable indexer returns null for a missing key, so the is test skips chart
				// types that have no icon entry.
				if (ChartIconInfoTable[currChartType] is ChartIconInfo)
				{
					ChartIconInfo iconInfo = (ChartIconInfo)ChartIconInfoTable[currChartType];

					// process only those that are visible
					if (iconInfo.Visible)
					{
						//this will always be added to the "all" category...
						UltraTab addToTab = this._MainTabControl.Tabs[TAB_KEY_ALL];
					
						//..but we are also going to save this pb
						PictureBox fromTabAll = AddPictureBoxToTab(iconInfo, addToTab, currChartType);

						// p receives a copy of the stored Point; it is advanced below and must be
						// written back before the next tile can move.
						Point p = fromTabAll.Location = (Point)pointTable[addToTab];

						//check if we have to clip this tile to the next column...
						if ( p.X + (PICTUREBOX_WIDTH*2) >= this.Width )
						{
							// The test looks at the tile just placed to choose the next slot: with
							// Width 227, from a 17-pixel scroll bar, X runs 0, 48, 96, 144, and at
							// 144 the sum 240 reaches 227, so the fifth tile starts a new row at Y
							// 48.
							p.X = 0;
							p.Y += PICTUREBOX_HEIGHT;
						}
						else
						{
							p.X += PICTUREBOX_WIDTH;
						}
						// The height check below uses this advanced point: after the fourth All
						// tile p.Y is 48, so Height becomes at least 124 and never more than 290,
						// and only tiles on the All tab change it.
						pointTable[addToTab] = p;

						//the control's height is the maximum point of this tile added for this type 
						//(we have to add the pagecontrol height so it isn't cut off)
						this.Height = Math.Max( this.Height, p.Y + PICTUREBOX_HEIGHT + HEIGHT_OF_TAB_AREA );
						
						//cap this max height
						this.Height = Math.Min( ChartTypeCtrl.CONTROL_MAXHEIGHT, this.Height );

						// Adds one more tile for each listed category, using that category tab's
						// own position in pointTable and the same wrap rule.
						foreach (String category in iconInfo.Categories)
						{
							//for each category this chart occurs in, add a tile to equivalent tab's tilecontrol
							addToTab = this._MainTabControl.Tabs[category];
							
							fromTabAll = AddPictureBoxToTab(iconInfo, addToTab, currChartType);

							p = fromTabAll.Location = (Point)pointTable[addToTab];

							//check if we have to clip this tile to the next column...
							if ( p.X + (PICTUREBOX_WIDTH*2) >= this.Width )
							{
								p.X = 0;
								p.Y += PICTUREBOX_HEIGHT;
							}
							else
							{
								p.X += PICTUREBOX_WIDTH;
							}
							pointTable[addToTab] = p;
						}

						// check if the chart type has been added to composite chart (not designer browsable) or not
						object[] attrs = typeof(ChartType).GetField(currChartType.ToString()).GetCustomAttributes(typeof(CompositeChartBrowsableAttribute), true);
						// A type with no CompositeChartBrowsable attribute is included; a type
						// that has the attribute appears only when its Browsable is true.
						if (attrs.Length == 0 || (attrs[0] is CompositeChartBrowsableAttribute && ((CompositeChartBrowsableAttribute)attrs[0]).Browsable))
						{
							//if it does - add a tile to the composite tab's pagecontrol like we did with the cats
							addToTab = this._MainTabControl.Tabs[TAB_KEY_COMPOSITE];

							fromTabAll = AddPictureBoxToTab(iconInfo, addToTab, currChartType);

							p = fromTabAll.Location = (Point)pointTable[addToTab];

							//check if we have to clip this tile to the next column...
							if ( p.X + (PICTUREBOX_WIDTH*2) >= this.Width )
							{
								p.X = 0;
								p.Y += PICTUREBOX_HEIGHT;
							}
							else
							{
								p.X += PICTUREBOX_WIDTH;
							}
							pointTable[addToTab] = p;
						}
					}
				}
			}
								
		}
		
		#endregion //ResetTabs

		#region SetComposite

		/// <summary>
		/// Filters the tabs already built: true keeps only the Composite tab, and false keeps every
		/// tab except it. Removed tabs do not come back, so switching mode again needs ResetTabs
		/// first.
		/// </summary>
		public void SetComposite(bool composite)
		{
			if (this._MainTabControl == null)
				return;

			for (int i=0; i < this._MainTabControl.Tabs.Count; i++)
			{
				UltraTab t = (UltraTab)this._MainTabControl.Tabs[i];
				// A tab is removed when whether it is the Composite tab disagrees with the flag.
				if (composite != (t.Key == TAB_KEY_COMPOSITE))
				{
					this._MainTabControl.Tabs.RemoveAt(i);
					// RemoveAt shifts later tabs down, so the index steps back to check the same
					// slot again.
					i--;
				}				
			}

			// Needs at least one tab to remain, which holds once ResetTabs has run.
			this._MainTabControl.SelectedTab = this._MainTabControl.Tabs[0];
		}
								
		#endregion //SetComposite

		#region OrderedChartTypes

		internal static ChartType[] OrderedChartTypes
		{
			get
			{
				return _OrderedChartTypes;
			}
		}
		
		#endregion //OrderedChartTypes

		#region SetValue

		/// <summary>
		/// Unboxes the value as a ChartType, so a null or differently typed value throws; tiles
		/// already built keep their images until ResetTabs runs.
		/// </summary>
		public override void SetValue( object val )
		{
			ctype = (ChartType)val;
		}
		
		#endregion //SetValue

		#region GetValue

		/// <summary>
		/// Returns the boxed current type, whether it came from SetValue or from a click.
		/// </summary>
		public override object GetValue( )
		{
			return ctype;
		}
		
		#endregion //GetValue

		#region Categories

		private static string[] Categories
		{
			get
			{
				return _Categories;
			}
		}		
		#endregion //Categories

		#region ChartImagesSkin

		/// <summary>
		/// Indexed by a plain SkinIndex, or by that index plus the hover or selected offset.
		/// </summary>
		internal static TileSkin ChartImagesSkin
		{
			get
			{
				return _ChartImagesSkin;
			}			
		}
		#endregion //ChartImagesSkin

		#region ChartIconInfoTable

		internal static Hashtable ChartIconInfoTable
		{
			get
			{
				return _ChartIconInfoTable;
			}			
		}
		#endregion //ChartIconInfoTable

		#region ChartIconInfo

		/// <summary>
		/// Stored boxed in ChartIconInfoTable, so each read unboxes a copy, and changing that copy
		/// leaves the table unchanged.
		/// </summary>
		internal struct ChartIconInfo
		{
			#region Fields

			/// <summary>
			/// Position of the plain tile in ChartImagesSkin.Elements; the hover and selected tiles
			/// sit at fixed offsets from it.
			/// </summary>
			public int SkinIndex;
			/// <summary>
			/// ResetTabs creates tiles only for entries where this is true.
			/// </summary>
			public bool Visible;
			/// <summary>
			/// Keys of the category tabs that get an extra tile, in addition to All and, unless the
			/// type is excluded, Composite.
			/// </summary>
			public string[] Categories;

			#endregion Fields

			#region Constructor

			public ChartIconInfo(int skinIndex, bool visible, string[] categories)
			{
				this.SkinIndex = skinIndex;
				this.Visible = visible;
				this.Categories = categories;
			}

			#endregion Constructor

		}
		
		#endregion //ChartIconInfo
	}

	
}
