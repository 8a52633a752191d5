/*
 * Builds the chart wizard pane. The constructor fills a lookup of six-value sample arrays keyed by
 * type name, then sets up the controls and loads settings. It also creates three rounded boxes
 * whose paint elements hold the theme colours, sets control texts from SR resources, builds the
 * per-chart-type axis table mAxesName and binds a preview chart to demo data.
 * CreateSurrogateDataSource uses the sample lookup to build a five-row table with the same column
 * names and types as a DataTable or DataSet source. For a source whose type name contains
 * "UltraDataSource" it instead copies that source's first child list into a table.
 */
namespace Infragistics.UltraChart.Design
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Data;
	using System.Drawing;
	using System.Text;
	using System.Windows.Forms;

	using Infragistics.Win.Misc;
	using Infragistics.Win.UltraWinChart;
	using Infragistics.UltraChart.Data;
	using Infragistics.UltraChart.Render;

	using Infragistics.UltraChart.Resources.Appearance;
	using Infragistics.UltraChart.Shared.Styles;
	using Infragistics.UltraChart.Core.Primitives;
	using Infragistics.UltraChart.Resources.Editor;
	using Infragistics.Win.UltraWinTabControl;
	

	public partial class ChartWizardPane : System.Windows.Forms.UserControl
	{
	
		/// <summary>
		/// Preview chart: the constructor binds it to DemoTable.AllPositive() and gives it a corner
		/// radius of 5 and default tooltips.
		/// </summary>
		internal UltraChart ultraChart1 = new UltraChart();

		/// <summary>
		/// Used only to add an offset of 0 to 29 (Next(30)) to int samples in
		/// CreateSurrogateDataSource, so preview rows differ between calls.
		/// </summary>
		Random rng = new Random();
		#region 'Theme'
		/// <summary>
		/// Forwards to b1's paint element, so setting it replaces the gradient element the
		/// constructor configured on b1.
		/// </summary>
		public Infragistics.UltraChart.Resources.Appearance.PaintElement ListBoxPE
		{
			get { return b1.PE; }
			set { b1.PE = value; }
		}
		/// <summary>
		/// Forwards to b2's paint element in the same way as ListBoxPE does to b1.
		/// </summary>
		public Infragistics.UltraChart.Resources.Appearance.PaintElement TabNormalPE
		{
			get { return b2.PE; }
			set { b2.PE = value; }
		}
		/// <summary>
		/// Forwards to b3's paint element. The constructor also hands b3.PE to the four title
		/// controls, but a later set here does not reach them.
		/// </summary>
		public Infragistics.UltraChart.Resources.Appearance.PaintElement TabOverPE
		{
			get { return b3.PE; }
			set { b3.PE = value; }
		}
		/// <summary>
		/// The setter also pushes the value to the grid and the four title controls. The getter
		/// returns only the stored field, so it does not report the b3.PE the constructor gave the
		/// titles.
		/// </summary>
		public Infragistics.UltraChart.Resources.Appearance.PaintElement TextPropBarPE
		{
			get { return _TextPropBarPE; }
			set 
			{
				_TextPropBarPE = value;
				this.gridControl1.PE = titleWithFont1.PE = titleWithFont2.PE = titleWithFont3.PE = titleWithFont4.PE = value;
			}
		}
		
		#endregion

		IFGGraphics2D render = new IFGGraphics2D();
		Brush br1 = System.Drawing.Brushes.Black,br2 = System.Drawing.Brushes.White, br3 = System.Drawing.Brushes.Gray;
		string[] formatString = new string[7];
		Infragistics.UltraChart.Resources.Appearance.ChartTextAppearance DatApp = new Infragistics.UltraChart.Resources.Appearance.ChartTextAppearance();
		string FormatString = "";
		public ChartWizardPane()
		{
			// The lookup is filled only while surrogateTableData is null, so later instances reuse
			// it. Each sample set has six values under a short key, then is aliased under CLR,
			// SqlTypes and OracleClient full type names. The aliases share the same array objects.
			if (surrogateTableData == null)
			{
				surrogateTableData = new Hashtable();
				// Read once so the six sample dates are consecutive days starting at construction
				// time.
				DateTime dt = DateTime.Now;
				surrogateTableData["bool"] = new object[] { true, false, true, false, true, false };
				surrogateTableData["numeric"] = new object[] { 10, 20, 30, 40, 50, 60 };
				surrogateTableData["string"] = new object[] { "abc", "efg", "hij", "klm", "nmo", "pqr" };
				surrogateTableData["char"] = new object[] { 'a', 'b', 'c', 'd', 'e', 'f' };
				surrogateTableData["datetime"] = new object[] { dt, dt.AddDays(1), dt.AddDays(2), dt.AddDays(3), dt.AddDays(4), dt.AddDays(5) };

				// These keys match DataColumn.DataType.FullName. For a column type not listed
				// here, CreateSurrogateDataSource finds no samples and leaves that cell null.
				surrogateTableData[typeof(bool).FullName] = surrogateTableData["bool"];
				// Byte and sbyte reuse the int samples: only indexes 0 to 4 are read, so the
				// largest value is 50 + 29 = 79, which fits both types.
				surrogateTableData[typeof(byte).FullName] = surrogateTableData["numeric"];
				surrogateTableData[typeof(char).FullName] = surrogateTableData["char"];
				surrogateTableData["System.Data.OracleClient.OracleBoolean"] = surrogateTableData["bool"];
				surrogateTableData["System.Data.OracleClient.OracleDateTime"] = surrogateTableData["datetime"];
				surrogateTableData["System.Data.OracleClient.OracleNumber"] = surrogateTableData["numeric"];
				surrogateTableData["System.Data.OracleClient.OracleString"] = surrogateTableData["string"];
				surrogateTableData["System.Data.SqlTypes.SqlBoolean"] = surrogateTableData["bool"];
				surrogateTableData["System.Data.SqlTypes.SqlByte"] = surrogateTableData["numeric"];
				surrogateTableData["System.Data.SqlTypes.SqlDateTime"] = surrogateTableData["datetime"];
				surrogateTableData["System.Data.SqlTypes.SqlDecimal"] = surrogateTableData["numeric"];
				surrogateTableData["System.Data.SqlTypes.SqlDouble"] = surrogateTableData["numeric"];
				surrogateTableData["System.Data.SqlTypes.SqlInt16"] = surrogateTableData["numeric"];
				surrogateTableData["System.Data.SqlTypes.SqlInt32"] = surrogateTableData["numeric"];
				surrogateTableData["System.Data.SqlTypes.SqlInt64"] = surrogateTableData["numeric"];
				surrogateTableData["System.Data.SqlTypes.SqlSingle"] = surrogateTableData["numeric"];
				surrogateTableData["System.Data.SqlTypes.SqlString"] = surrogateTableData["string"];
				surrogateTableData[typeof(DateTime).FullName] = surrogateTableData["datetime"];
				surrogateTableData[typeof(decimal).FullName] = surrogateTableData["numeric"];
				surrogateTableData[typeof(double).FullName] = surrogateTableData["numeric"];
				surrogateTableData[typeof(Int16).FullName] = surrogateTableData["numeric"];
				surrogateTableData[typeof(Int32).FullName] = surrogateTableData["numeric"];
				surrogateTableData[typeof(Int64).FullName] = surrogateTableData["numeric"];
				surrogateTableData[typeof(sbyte).FullName] = surrogateTableData["numeric"];
				surrogateTableData[typeof(float).FullName] = surrogateTableData["numeric"];
				surrogateTableData[typeof(UInt16).FullName] = surrogateTableData["numeric"];
				surrogateTableData[typeof(UInt32).FullName] = surrogateTableData["numeric"];
				surrogateTableData[typeof(UInt64).FullName] = surrogateTableData["numeric"];
			}


			// Every control text below is assigned after this call and after LoadSettings, so
			// these assignments are the ones that take effect.
			this.InitializeComponent();
			// load the settings
			this.LoadSettings();		

			// init theme
			b1 = new Infragistics.UltraChart.Core.Primitives.Box(new Rectangle(0,0,0,0));
			// Each theme box uses a roundness of 5, matching the preview chart's corner radius of
			// 5 set further down.
			b1.Roundness = 5;
			b2 = new Infragistics.UltraChart.Core.Primitives.Box(new Rectangle(0,0,0,0));
			b2.Roundness = 5;
			b3 = new Infragistics.UltraChart.Core.Primitives.Box(new Rectangle(0,0,0,0));
			b3.Roundness = 5;

			// b1 gets a fully opaque (255) diagonal gradient from Fill to FillStopColor with a
			// white stroke.
			b1.PE.Fill = Color.FromArgb(10,62,152);
			b1.PE.FillStopColor = Color.FromArgb(88,134,213);
			b1.PE.FillOpacity = 255;
			b1.PE.FillStopOpacity = 255;
			b1.PE.FillGradientStyle = GradientStyle.DiagonalLeft;
			b1.PE.ElementType = PaintElementType.Gradient;

			b1.PE.Stroke = Color.White;

			// b2 and b3 share the same Fill and Stroke colour and zero stroke width. They differ
			// only in FillStopColor.
			b2.PE.StrokeWidth = 0;
			b2.PE.FillStopColor = Color.White;
			b2.PE.Stroke = b2.PE.Fill = Color.FromArgb(12,64,153);
			b2.PE.FillOpacity = 255;
			b2.PE.FillStopOpacity = 255;
			b2.PE.FillGradientStyle = GradientStyle.DiagonalLeft;
			b2.PE.ElementType = PaintElementType.Gradient;

			b3.PE.StrokeWidth = 0;
			b3.PE.FillStopColor = Color.FromArgb(4,101,241);
			b3.PE.Stroke = b3.PE.Fill = Color.FromArgb(12,64,153);
			b3.PE.FillOpacity = 255;
			b3.PE.FillStopOpacity = 255;
			b3.PE.FillGradientStyle = GradientStyle.DiagonalLeft;
			b3.PE.ElementType = PaintElementType.Gradient;

		
			//apply theme
			this.titleWithFont1.PE = this.titleWithFont2.PE = this.titleWithFont3.PE = this.titleWithFont4.PE = b3.PE;

			#region Translation
		
			// label5 is assigned again below with DS_CorrectFormatString, and that later text is
			// the one it keeps.
			this.cmdUnbindFromDataSource2.Text = SR.GetString( "LD_Bind" );
			this.label5.Text = SR.GetString( "DS_Task_Axes" );
			foreach (TabPage tp in this.tabControl1.TabPages)
			{
				// The resource key is built from the tab page's Name, so renaming a page in the
				// designer changes which string it gets.
				tp.Text = SR.GetString( "TabTitle_" + tp.Name);
			}

			// Items follow ChartTypeCtrl.OrderedChartTypes with FinancialChart skipped. Each item
			// after that point therefore sits one position earlier than its chart type does in
			// OrderedChartTypes.
			this.listBox1.L.Items.Clear();
			foreach (ChartType t in ChartTypeCtrl.OrderedChartTypes)
			{
				if (t == ChartType.FinancialChart)
					continue; // pull from list

				object text = SR.GetString("SR_" + t.ToString());
				// Falls back to the enum name when no resource text exists, so every listed type
				// still gets a caption.
				if (text == null || text.ToString().Length == 0)
					text = t.ToString();

				this.listBox1.L.Items.Add(text);
			}

			this.label5.Text = SR.GetString("DS_CorrectFormatString");
			this.label4.Text = SR.GetString("DS_DataLabels_Text");
			this.label3.Text = SR.GetString("DS_Legend_Text1");
			this.label6.Text = SR.GetString("DS_Title_Text1");

			this.label1.Text = SR.GetString("DS_DataSource_Text1");
			this.checkBox2.Text = SR.GetString("DS_DataSource_Text2");
			this.checkBox1.Text = SR.GetString("DS_DataSource_Text3");
			this.checkBox4.Text = SR.GetString("DS_DataSource_Text4");
			this.label2.Text = SR.GetString("DS_DataSource_Text5");

			this.checkBox9.Text = SR.GetString("DS_Checkbox_DataLabels");

			this.newLabelControl12.Text2 = SR.GetString("DS_AxisSettings");

			this.newLabelControl6.Text1 = SR.GetString("DS_ColorModel_Text1");
			this.newLabelControl6.Text2 = SR.GetString("DS_ColorModel_Text2");

			// Both picture boxes load the same "pictureBox1.Image" entry from this type's
			// resources.
			System.Resources.ResourceManager res = new System.Resources.ResourceManager(typeof(ChartWizardPane));			
			this.pictureBox2.Image = (Bitmap)res.GetObject("pictureBox1.Image");
			this.pictureBox4.Image = (Bitmap)res.GetObject("pictureBox1.Image");

			this.checkBox5.Text = SR.GetString("CHK_Visible");
			this.checkBox6.Text = SR.GetString("CHK_CategoryVisible");
			this.checkBox7.Text = SR.GetString("CHK_MinorGridLines");
			this.checkBox8.Text = SR.GetString("CHK_MajorGridLines");

			this.newLabelControl8.Text1 = SR.GetString("DS_ColorModel_Text4");
			this.newLabelControl8.Text2 = SR.GetString("DS_ColorModel_Text4_1");
			this.newLabelControl9.Text1 = SR.GetString("DS_ColorModel_Text5");
			this.newLabelControl9.Text2 = SR.GetString("DS_ColorModel_Text5_1");

			this.showLegend.Text = SR.GetString("DS_ShowLegend");
			this.newLabelControl14.Text1 = SR.GetString("DS_ShowLegend_1");
			this.newLabelControl14.Text2 = SR.GetString("DS_ShowLegend_2");
			this.radioButton2.Text = SR.GetString("DS_LegendLocationRight");
			this.radioButton4.Text = SR.GetString("DS_LegendLocationBottom");
			this.radioButton1.Text = SR.GetString("DS_LegendLocationLeft");
			this.radioButton3.Text = SR.GetString("DS_LegendLocationTop");



			// Only the first tab of the axis tab control gets translated text here.
			this.axisWizardTabControl.Tabs[0].Text = SR.GetString("DS_Axes_Primary");
		
			this.newLabelControl13.Text1 = SR.GetString("DS_Axes_Gridlines");

			// title
		
			this.newLabelControl3.Text1 = SR.GetString("DS_Title_Bottom");
			this.newLabelControl2.Text1 = SR.GetString("DS_Title_Top");
			this.newLabelControl4.Text1 = SR.GetString("DS_Title_Left");
			this.newLabelControl5.Text1 = SR.GetString("DS_Title_Right");

			// define some resusable axes 
			AxisSettings[] XYAxes = new AxisSettings[] {
		
														   new AxisSettings(SR.GetString("X_Text"),
														   "Axis.X"),
												   
														   new AxisSettings(SR.GetString("Y_Text"),
														   "Axis.Y")};
	
			// Each AxisSettings pairs a localized caption with a string naming a chart element,
			// such as "Axis.X" or "PieChart3D.Labels". These groups are shared by reference across
			// many chart types in mAxesName.
			AxisSettings[] XYZAxes = new AxisSettings[] {
														new AxisSettings(SR.GetString("X_Text"),
														"Axis.X"),
												   
														new AxisSettings(SR.GetString("Y_Text"),
														"Axis.Y"),
												   
														new AxisSettings(SR.GetString("Z_Text"),
														"Axis.Z"),
		};

			AxisSettings[] XXYYAxes = new AxisSettings[] {
														 new AxisSettings(SR.GetString("X_Text"),
														 "Axis.X"),
												   
														 new AxisSettings(SR.GetString("Y_Text"),
														 "Axis.Y"),
												   
														 new AxisSettings(SR.GetString("X2_Text"),
														 "Axis.X2"),
         
                                                         new AxisSettings(SR.GetString("Y2_Text"), 
                                                         "Axis.Y2")};
       
         
			// Holds Y, Z, Y2 and Z2 entries, with no X axis.
			AxisSettings[] YYZZAxes = new AxisSettings[] {
														 
														 
														 new AxisSettings(SR.GetString("Y_Text"),
														 "Axis.Y"),
												   
														 new AxisSettings(SR.GetString("Z_Text"),
														 "Axis.Z"),
												   
														 new AxisSettings(SR.GetString("Y2_Text"),
														 "Axis.Y2"),
         
                                                         new AxisSettings(SR.GetString("Z2_Text"),
                                                         "Axis.Z2") };
         

			// Holds X, Z, X2 and Z2 entries, with no Y axis.
			AxisSettings[] XYXYZZAxes = new AxisSettings[] {
														   new AxisSettings(SR.GetString("X_Text"),
														   "Axis.X"),
												   
														   new AxisSettings(SR.GetString("Z_Text"),
														   "Axis.Z"),
												   
														   new AxisSettings(SR.GetString("X2_Text"),
														   "Axis.X2"),
         
                                                           new AxisSettings(SR.GetString("Z2_Text"),
                                                           "Axis.Z2") 

			};
			
			// Same element paths as the XY group, but the X entry carries the Radial caption.
			AxisSettings[] RadialAxes = new AxisSettings[] {
														   new AxisSettings(SR.GetString("Radial_Text"),
														   "Axis.X"),
												   
														   new AxisSettings(SR.GetString("Y_Text"),
														   "Axis.Y") 

			};

			AxisSettings[] PieAxes = new AxisSettings[] {
														new AxisSettings(SR.GetString("Pie_Text"),
														"PieChart3D.Labels")												   
		};

			AxisSettings[] DoughnutAxes = new AxisSettings[] {
															 new AxisSettings(SR.GetString("Pie_Text"),
															 "DoughnutChart.Labels")												   
		};

			// Has 53 entries, one axis group per position. The 35th entry (index 34) is null,
			// marked financial, so any reader must handle a null group. Entry 0 seeds listBox4
			// below.
			this.mAxesName = new AxisSettings[][]{
													 XYAxes,
													 XYAxes,
													 XYAxes,
													 XYAxes,
													 PieAxes,
													 XYAxes,
													 XYAxes,
													 XYAxes,
													 XYZAxes,
													 XYZAxes,
													 XYZAxes,
													 XYZAxes,
													 XYZAxes,
													 PieAxes,
													 XYAxes,
													 XYAxes,
													 XYAxes,

													 YYZZAxes,
													 XYXYZZAxes,				
													 new AxisSettings[] {
																		new AxisSettings(SR.GetString("Y_Text"),
																		"Axis.Y") 

																	},
													DoughnutAxes,

													XYAxes,
													XYAxes,
                                                    XXYYAxes,
													XXYYAxes,
	                                                XYAxes,
												    XYAxes,
												    XYAxes,
													RadialAxes,
                                                    XXYYAxes,
													XXYYAxes,
													XXYYAxes,
													XXYYAxes,
													XXYYAxes,
													null,	// financial
													DoughnutAxes,
													YYZZAxes,
													XYXYZZAxes,
													XYZAxes,
													XYZAxes,
													XYAxes,
													XYAxes,
                                                    XYZAxes,
                                                    XYZAxes,
													new AxisSettings[] {
																		   new AxisSettings(SR.GetString("Pie_Text"),
																		   "FunnelChart.Labels")												   
																	   },
													new AxisSettings[] {
																		   new AxisSettings(SR.GetString("Pie_Text"),
																		   "FunnelChart3D.Labels")												   
																	   },
													new AxisSettings[] {
																		   new AxisSettings(SR.GetString("Pie_Text"),
																		   "PyramidChart.Labels")												   
																	   },
													new AxisSettings[] {
																		   new AxisSettings(SR.GetString("Pie_Text"),
																		   "PyramidChart3D.Labels")												   
																	   },
													new AxisSettings[] {
																		   new AxisSettings(SR.GetString("Pie_Text"),
																		   "ConeChart3D.Labels")												   
																	   },
													XYZAxes,
													XYZAxes,
													XYAxes,
													XYAxes
												};

	

			#endregion
			// subscribe to textchanged events from the formattext control

			this.roundRectTextBox1.TextBox.TextChanged += new EventHandler(roundRectTextBox1_TextChanged);

			// make a chart to preview our results
			this.ultraChart1.Data.DataSource = DemoTable.AllPositive();
			// Binding after setting DataSource makes the preview draw the demo rows as soon as the
			// pane shows.
			this.ultraChart1.Data.DataBind();
			this.ultraChart1.Border.CornerRadius = 5;
			this.ultraChart1.Tooltips.Display = TooltipDisplay.Default;

			// color models
			string[] list = Enum.GetNames(typeof(ColorModels));
			// Colour model names are listed in the enum's declaration order.
			this.listBox2.L.Items.Clear(); 
			for (int i = 0; i < list.Length; i ++)
			{
				this.listBox2.L.Items.Add(list[i]);
			}

			// listBox3 gets ColorScaling names. listBox4 gets the X and Y AxisSettings objects
			// themselves, not strings.
			this.listBox3.L.Items.Clear();
			this.listBox4.L.Items.Clear();
			string[] scaling = Enum.GetNames(typeof(ColorScaling));
			this.listBox3.L.Items.AddRange( scaling );
			this.listBox4.L.Items.AddRange( this.mAxesName[0] );

			// These three calls run last, after the lists and mAxesName they may read are filled.
			this.InitLabelsSection();
			this.InitWizardEvents();
			this.UpdateCheckboxes();
		
		}
		
		/// <summary>
		/// Returns a sample table mirroring the source's columns, or null. For example, a DataTable
		/// with Int32 "Sales" and String "Region" gives five rows: Sales 10..50 in steps of 10,
		/// each plus 0 to 29, and Region "abc" to "nmo". A null datasource passes both type tests
		/// and throws at the GetType call below.
		/// </summary>
		object CreateSurrogateDataSource(object datasource, string dataMember, CurrencyManager cm, string relationName)
		{
			DataTable template = null;
			DataTable dt = null;
			if (datasource is DataTable)
			{
				template = new DataTable(((DataTable)datasource).TableName);
				dt = (DataTable)datasource;
			}
			else if (datasource is DataSet)
			{
				// The template takes dataMember as its name even when the DataSet has no such
				// table. A DataSet with no tables makes Tables[0] throw.
				if (dataMember != null)
					template = new DataTable(dataMember);
				else
					template = new DataTable(((DataSet)datasource).Tables[0].TableName);

				// The sample structure comes from the table named by dataMember when the data set
				// holds one, and otherwise from the first table.
				if (dataMember != null && ((DataSet)datasource).Tables.Contains(dataMember))
					dt = ((DataSet)datasource).Tables[dataMember];
				else
					dt = ((DataSet)datasource).Tables[0];
			}

			if (template != null && dt != null)
			{
				int columns = dt.Columns.Count;
				// A zero-column table yields null here and falls through to the UltraDataSource
				// test, which a DataTable does not match.
				if ( columns > 0 )
				{
					foreach(DataColumn dc in dt.Columns)
					{
						template.Columns.Add(dc.ColumnName, dc.DataType);
					}

					// Five rows use indexes 0 to 4 of the six-value sample arrays, so the sixth
					// value is never read.
					for (int i = 0; i < 5; i ++)
					{
						object[] data = new object[columns];
						for (int n = 0; n < data.Length; n ++)
						{
							DataColumn dc = template.Columns[n];
							object[] dataSet = null;
							// The sample set is picked by the column's full type name. Columns
							// with no entry are left null in the row array.
							if ((dataSet = (object[])surrogateTableData[dc.DataType.FullName])!= null)
							{
								// Only boxed int samples get the random offset, e.g. row 2 gives
								// 30 + 0..29 = 30..59. Dates, strings, chars and bools are copied
								// unchanged.
								if (dataSet[i] is int)
								{
									data[n] = (int)dataSet[i] + rng.Next(30);
								}
								else
								{
									data[n] = dataSet[i];
								}
							}
						}
						template.Rows.Add(data);
					}
				}
				else
					template = null;
			}

			if (template != null)
				return template;

            // UltraDataSource is recognized by a substring of the runtime type name, not by type
            // reference. Any other source returns null.
            if ( datasource.GetType().Name.IndexOf( "UltraDataSource" ) > -1 )
            {        
                template = CreateDataTableFromUltraDataSouce( datasource );
            }

			return template;
		}

        /// <summary>
        /// Copies real rows, not samples. The source is cast to IListSource, and its list to
        /// IBindingList and ITypedList, so a source lacking these throws on the cast. The child
        /// list is read from the first top-level row through the first top-level property, so an
        /// empty list or empty property set throws on indexing.
        /// </summary>
        private static DataTable CreateDataTableFromUltraDataSouce( object data )
        {
            System.ComponentModel.IBindingList l0 = ( System.ComponentModel.IBindingList )( ( System.ComponentModel.IListSource )data ).GetList( );

            System.ComponentModel.ITypedList tl0 = ( System.ComponentModel.ITypedList )l0;

            System.ComponentModel.PropertyDescriptorCollection l1 = tl0.GetItemProperties( null );

            // Retrieve the property descriptor of the first table in the bands collection.
            System.ComponentModel.PropertyDescriptor pd = l1[ 0 ];

            // Now get all properties of the bands. 
            System.ComponentModel.PropertyDescriptor[ ] l2 =
                ( System.ComponentModel.PropertyDescriptor[ ] )Array.CreateInstance( typeof( System.ComponentModel.PropertyDescriptor ), l1.Count );

            // The whole top-level descriptor array is passed as list accessors to get the child
            // table's column descriptors.
            l1.CopyTo( l2, 0 );
            // Get the columns of the child table.
            l1 = tl0.GetItemProperties( l2 );

            // The table has no name. Its invariant Locale keeps string comparison and sorting
            // independent of the machine's culture.
            DataTable l3 = new DataTable( );
            l3.Locale = System.Globalization.CultureInfo.InvariantCulture;

            foreach ( System.ComponentModel.PropertyDescriptor prop in l1 )
            {
                // Each column takes the descriptor's name and property type, so a type DataColumn
                // cannot hold makes Add throw.
                l3.Columns.Add( prop.Name, prop.PropertyType );

            }

            // Enumerate the child table rows.
            System.ComponentModel.IBindingList bl_childTable = ( System.ComponentModel.IBindingList )pd.GetValue( l0[ 0 ] );

            foreach ( object item in bl_childTable )
            {
                DataRow row_child = l3.NewRow( );
                foreach ( System.ComponentModel.PropertyDescriptor prop in l1 )
                {
                    object val = prop.GetValue( item );
                    // A null property value is stored as DBNull.Value, the DataTable marker for a
                    // missing value.
                    if ( val == null )
                    {
                        row_child[ prop.Name ] = DBNull.Value;
                    }
                    else
                        row_child[ prop.Name ] = val;
                }
                l3.Rows.Add( row_child );
            }
        
            return l3;
        }
	}
}
