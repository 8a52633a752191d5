namespace Infragistics.UltraGauge.Design
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using Infragistics.Win;
	using Infragistics.Win.Misc;
	using Infragistics.Win.UltraWinEditors;
	using Infragistics.Win.UltraWinMaskedEdit;
	using Infragistics.Win.UltraWinTabControl;
	using Infragistics.UltraGauge.Resources;

	public partial class SelectionTab : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Captioned rows are 26 px apart, and the editors in them are at most 22 px high.
		/// </summary>
		private const int RowHeight = 26;
		/// <summary>
		/// This is the caption column width, so editors start at 92 px.
		/// </summary>
		private const int LabelWidth = 86;

		/// <summary>
		/// Creates the property tabs: one tab per kind of gauge part (its key is the one UpdateTabs
		/// shows), each a column of expandable group boxes holding rows of a caption and its editor.
		/// The captions are set by SelectionTab_Load. The radial and linear scales' axis editors,
		/// the ranges' extents and the markers' values sit on inner tabs that the code selects.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.SuspendLayout();

			#region Editors

			this.effectsDepth = NewComboScroll(NumericType.Integer, 0, 100);
			this.effectsAngle = NewComboScroll(NumericType.Double, 0, 360);
			this.gaugeCornerExtent = NewComboScroll(NumericType.Double, 0, 100);
			this.dialCornerSplineTension = NewComboScroll(NumericType.Double, 0, 1);
			this.dialCornerSplineTension.ScrollBarIncrement = 0.05;
			this.dialCornerExtent = NewComboScroll(NumericType.Double, 0, 100);
			this.dialExpansion = NewComboScroll(NumericType.Double, 0, 100);
			this.dialEndAngle = NewComboScroll(NumericType.Double, 0, 360);
			this.dialStartAngle = NewComboScroll(NumericType.Double, 0, 360);
			this.dialInnerExtent = NewComboScroll(NumericType.Double, 0, 100);
			this.labelSpanMax = NewComboScroll(NumericType.Double, 0, 360);
			this.labelFrequency = NewComboScroll(NumericType.Double, 0, 100);
			this.labelExtent = NewComboScroll(NumericType.Double, 0, 100);
			this.labelRotationAngle = NewComboScroll(NumericType.Double, 0, 360);
			this.labelPostInitial = NewComboScroll(NumericType.Double, 0, 100);
			this.labelPreTerminal = NewComboScroll(NumericType.Double, 0, 100);
			this.scaleEndExtent = NewComboScroll(NumericType.Double, 0, 100);
			this.scaleStartExtent = NewComboScroll(NumericType.Double, 0, 100);
			this.scaleInnerExtent = NewComboScroll(NumericType.Double, 0, 100);
			this.scaleOuterExtent = NewComboScroll(NumericType.Double, 0, 100);
			this.scaleEndAngle = NewComboScroll(NumericType.Double, 0, 360);
			this.scaleStartAngle = NewComboScroll(NumericType.Double, 0, 360);
			this.scaleOuterExtentRadial = NewComboScroll(NumericType.Double, 0, 100);
			this.scaleInnerExtentEnd = NewComboScroll(NumericType.Double, 0, 100);
			this.scaleInnerExtentStart = NewComboScroll(NumericType.Double, 0, 100);
			this.tickmarkEndWidth = NewComboScroll(NumericType.Double, 0, 100);
			this.tickmarkStartWidth = NewComboScroll(NumericType.Double, 0, 100);
			this.tickmarkPostInitial = NewComboScroll(NumericType.Double, 0, 100);
			this.tickmarkFrequency = NewComboScroll(NumericType.Double, 0, 100);
			this.tickmarkPreTerminal = NewComboScroll(NumericType.Double, 0, 100);
			this.tickmarkEndExtent = NewComboScroll(NumericType.Double, 0, 100);
			this.tickmarkStartExtent = NewComboScroll(NumericType.Double, 0, 100);
			this.needleMidExtent = NewComboScroll(NumericType.Double, 0, 100);
			this.needleEndExtent = NewComboScroll(NumericType.Double, 0, 100);
			this.needleStartExtent = NewComboScroll(NumericType.Double, 0, 100);
			this.needlePrecision = NewComboScroll(NumericType.Double, 0, 100);
			this.needleValue = NewComboScroll(NumericType.Double, 0, 100);
			this.needleStartWidth = NewComboScroll(NumericType.Double, 0, 100);
			this.needleEndWidth = NewComboScroll(NumericType.Double, 0, 100);
			this.needleMidWidth = NewComboScroll(NumericType.Double, 0, 100);
			this.barSegmentSpan = NewComboScroll(NumericType.Double, 0, 100);
			this.barStartAngle = NewComboScroll(NumericType.Double, 0, 360);
			this.barPrecision = NewComboScroll(NumericType.Double, 0, 100);
			this.barValue = NewComboScroll(NumericType.Double, 0, 100);
			this.barOuterExtent = NewComboScroll(NumericType.Double, 0, 100);
			this.barInnerExtent = NewComboScroll(NumericType.Double, 0, 100);
			this.barStartExtent = NewComboScroll(NumericType.Double, 0, 100);
			this.linearNumericStart = NewComboScroll(NumericType.Double, 0, 100);
			this.linearNumericEnd = NewComboScroll(NumericType.Double, 0, 100);
			this.linearNumericInterval = NewComboScroll(NumericType.Double, 0, 100);
			this.radialNumericStart = NewComboScroll(NumericType.Double, 0, 100);
			this.radialNumericEnd = NewComboScroll(NumericType.Double, 0, 100);
			this.rangeOuter = NewComboScroll(NumericType.Double, 0, 100);
			this.rangeInnerEnd = NewComboScroll(NumericType.Double, 0, 100);
			this.rangeInnerStart = NewComboScroll(NumericType.Double, 0, 100);
			this.rangeEnd = NewComboScroll(NumericType.Double, 0, 100);
			this.rangeStart = NewComboScroll(NumericType.Double, 0, 100);
			this.digitalDigitSpacing = NewComboScroll(NumericType.Double, 0, 100);
			this.digitalExtent = NewComboScroll(NumericType.Double, 0, 100);
			this.digitalDigits = NewComboScroll(NumericType.Integer, 1, 100);
			this.annotationRotationAngle = NewComboScroll(NumericType.Double, 0, 360);
			this.annotationCornerExtent = NewComboScroll(NumericType.Double, 0, 100);
			this.linearRangeOuterExtent = NewComboScroll(NumericType.Double, 0, 100);
			this.linearRangeInnerExtent = NewComboScroll(NumericType.Double, 0, 100);
			this.anchorSpokeSweep = NewComboScroll(NumericType.Double, 0, 360);
			this.anchorSpokeDepth = NewComboScroll(NumericType.Double, 0, 100);
			this.anchorRadius = NewComboScroll(NumericType.Double, 0, 100);
			this.anchorExtent = NewComboScroll(NumericType.Double, 0, 100);

			// The axis intervals are typed numbers; the time intervals are typed as days:hours:minutes:seconds.
			this.radialNumericInterval = new UltraMaskedEdit();
			this.radialNumericInterval.InputMask = "nnnnnn.nn";
			this.radialTimeInterval = new UltraMaskedEdit();
			this.linearTimeInterval = new UltraMaskedEdit();
			this.needlePrecisionSpan = new UltraMaskedEdit();
			this.barPrecisionSpan = new UltraMaskedEdit();

			this.linearTimeStart = new UltraDateTimeEditor();
			this.linearTimeEnd = new UltraDateTimeEditor();
			this.radialTimeStart = new UltraDateTimeEditor();
			this.radialTimeEnd = new UltraDateTimeEditor();
			this.rangeEndDate = new UltraDateTimeEditor();
			this.rangeStartDate = new UltraDateTimeEditor();
			this.needleValueDateTime = new UltraDateTimeEditor();
			this.barValueDateTime = new UltraDateTimeEditor();

			this.labelFormatString = new UltraTextEditor();
			this.digitalText = new UltraTextEditor();
			this.annotationFormatString = new UltraTextEditor();
			this.gaugeSquareCheckBox = new UltraCheckEditor();

			// Combos whose item order is the enumeration's (the code casts the selected index) and
			// whose item text is the member's name (the code sets Text to the value's name).
			this.gaugeOrientation = NewCombo(typeof(LinearOrientation));
			this.digitalMode = NewCombo(typeof(SegmentMode));
			this.labelOrientation = NewCombo(typeof(RadialLabelOrientation));
			this.needleMeasure = NewCombo(typeof(Measure));
			this.anchorRadiusMeasure = NewCombo(typeof(Measure));
			this.dialShapeCombo = NewCombo(null);
			this.dialShapeCombo.Items.Add("circular", DialShape.Circular.ToString());
			this.dialShapeCombo.Items.Add("elliptical", DialShape.Elliptical.ToString());
			this.dialShapeCombo.Items.Add("rectangular", DialShape.Rectangular.ToString());
			// Index 0: no axis, 1: numeric axis, 2: time axis.
			this.linearAxisTypeCombo = NewCombo(null);
			this.radialAxisTypeCombo = NewCombo(null);
			foreach (UltraComboEditor axisCombo in new UltraComboEditor[] { this.linearAxisTypeCombo, this.radialAxisTypeCombo })
			{
				axisCombo.Items.Add("none", "None");
				axisCombo.Items.Add("numeric", "Numeric");
				axisCombo.Items.Add("time", "Time");
			}

			this.gaugeBoundsEditor = new RectangleEditor();
			this.dialBoundsEditor = new RectangleEditor();
			this.digitalBounds = new RectangleEditor();
			this.annotationBounds = new RectangleEditor();
			this.gaugeMarginEditor = new MarginEditor();
			this.digitalMargin = new MarginEditor();
			this.appearanceBrushEditor = new BrushEditorRepeater();
			this.effectsBrush = new BrushEditor();
			this.labelBrushEditor = new BrushEditor();
			this.digitalUnlitBrush = new BrushEditor();
			this.digitalFontBrush = new BrushEditor();
			this.appearanceStrokeEditor = new StrokeEditor();
			this.effectsStrokeEditor = new StrokeEditor();
			this.labelFontEditor = new FontEditor();

			#endregion

			#region Captions

			UltraLabel[] labels = new UltraLabel[104];
			for (int i = 1; i < labels.Length; i++)
				labels[i] = new UltraLabel();
			this.ultraLabel1 = labels[1]; this.ultraLabel2 = labels[2]; this.ultraLabel3 = labels[3];
			this.ultraLabel4 = labels[4]; this.ultraLabel5 = labels[5]; this.ultraLabel6 = labels[6];
			this.ultraLabel7 = labels[7]; this.ultraLabel8 = labels[8]; this.ultraLabel9 = labels[9];
			this.ultraLabel10 = labels[10]; this.ultraLabel11 = labels[11]; this.ultraLabel12 = labels[12];
			this.ultraLabel13 = labels[13]; this.ultraLabel14 = labels[14]; this.ultraLabel15 = labels[15];
			this.ultraLabel16 = labels[16]; this.ultraLabel17 = labels[17]; this.ultraLabel18 = labels[18];
			this.ultraLabel19 = labels[19]; this.ultraLabel20 = labels[20]; this.ultraLabel22 = labels[22];
			this.ultraLabel23 = labels[23]; this.ultraLabel24 = labels[24]; this.ultraLabel25 = labels[25];
			this.ultraLabel26 = labels[26]; this.ultraLabel28 = labels[28]; this.ultraLabel29 = labels[29];
			this.ultraLabel30 = labels[30]; this.ultraLabel31 = labels[31]; this.ultraLabel33 = labels[33];
			this.ultraLabel34 = labels[34]; this.ultraLabel35 = labels[35]; this.ultraLabel36 = labels[36];
			this.ultraLabel37 = labels[37]; this.ultraLabel38 = labels[38]; this.ultraLabel39 = labels[39];
			this.ultraLabel40 = labels[40]; this.ultraLabel41 = labels[41]; this.ultraLabel42 = labels[42];
			this.ultraLabel43 = labels[43]; this.ultraLabel44 = labels[44]; this.ultraLabel45 = labels[45];
			this.ultraLabel46 = labels[46]; this.ultraLabel47 = labels[47]; this.ultraLabel48 = labels[48];
			this.ultraLabel49 = labels[49]; this.ultraLabel50 = labels[50]; this.ultraLabel51 = labels[51];
			this.ultraLabel52 = labels[52]; this.ultraLabel53 = labels[53]; this.ultraLabel54 = labels[54];
			this.ultraLabel55 = labels[55]; this.ultraLabel56 = labels[56]; this.ultraLabel57 = labels[57];
			this.ultraLabel58 = labels[58]; this.ultraLabel59 = labels[59]; this.ultraLabel61 = labels[61];
			this.ultraLabel62 = labels[62]; this.ultraLabel63 = labels[63]; this.ultraLabel64 = labels[64];
			this.ultraLabel65 = labels[65]; this.ultraLabel66 = labels[66]; this.ultraLabel67 = labels[67];
			this.ultraLabel68 = labels[68]; this.ultraLabel69 = labels[69]; this.ultraLabel70 = labels[70];
			this.ultraLabel71 = labels[71]; this.ultraLabel72 = labels[72]; this.ultraLabel73 = labels[73];
			this.ultraLabel74 = labels[74]; this.ultraLabel75 = labels[75]; this.ultraLabel76 = labels[76];
			this.ultraLabel77 = labels[77]; this.ultraLabel78 = labels[78]; this.ultraLabel79 = labels[79];
			this.ultraLabel80 = labels[80]; this.ultraLabel81 = labels[81]; this.ultraLabel82 = labels[82];
			this.ultraLabel83 = labels[83]; this.ultraLabel84 = labels[84]; this.ultraLabel85 = labels[85];
			this.ultraLabel86 = labels[86]; this.ultraLabel87 = labels[87]; this.ultraLabel88 = labels[88];
			this.ultraLabel89 = labels[89]; this.ultraLabel90 = labels[90]; this.ultraLabel91 = labels[91];
			this.ultraLabel92 = labels[92]; this.ultraLabel93 = labels[93]; this.ultraLabel94 = labels[94];
			this.ultraLabel95 = labels[95]; this.ultraLabel96 = labels[96]; this.ultraLabel102 = labels[102];
			this.ultraLabel103 = labels[103];
			this.gaugeSquareLabel = new UltraLabel();
			this.labelSpanMaxLabel = new UltraLabel();
			this.labelOrientationLabel = new UltraLabel();
			this.barMarkerMiscProp1 = new UltraLabel();
			this.barStartExtentLabel = new UltraLabel();
			this.needleMeasureLabel = new UltraLabel();

			#endregion

			#region Tabs

			this.ultraTabControl1 = new UltraTabControl();
			this.ultraTabControl1.Dock = DockStyle.Fill;
			this.ultraTabControl1.Name = "ultraTabControl1";
			this.ultraTabSharedControlsPage1 = NewSharedPage(this.ultraTabControl1);
			// The order is that of the captions SelectionTab_Load sets by index.
			this.ultraTabPageControl1 = AddTab(this.ultraTabControl1, "gaugeLayout");
			this.ultraTabPageControl2 = AddTab(this.ultraTabControl1, "digitalGaugeLayout");
			this.ultraTabPageControl3 = AddTab(this.ultraTabControl1, "dialLayout");
			this.ultraTabPageControl4 = AddTab(this.ultraTabControl1, "linearScaleLayout");
			this.ultraTabPageControl5 = AddTab(this.ultraTabControl1, "radialScaleLayout");
			this.ultraTabPageControl6 = AddTab(this.ultraTabControl1, "labelsLayout");
			this.ultraTabPageControl7 = AddTab(this.ultraTabControl1, "rangeLayout");
			this.ultraTabPageControl8 = AddTab(this.ultraTabControl1, "tickmarkLayout");
			this.ultraTabPageControl9 = AddTab(this.ultraTabControl1, "needleMarkerLayout");
			this.ultraTabPageControl10 = AddTab(this.ultraTabControl1, "barMarkerLayout");
			this.ultraTabPageControl22 = AddTab(this.ultraTabControl1, "anchorLayout");
			this.ultraTabPageControl18 = AddTab(this.ultraTabControl1, "annotations");
			this.ultraTabPageControl11 = AddTab(this.ultraTabControl1, "appearance");
			this.ultraTabPageControl17 = AddTab(this.ultraTabControl1, "digitalGaugeAppearance");
			this.ultraTabPageControl19 = AddTab(this.ultraTabControl1, "labelsAppearance");
			this.ultraTabPageControl12 = AddTab(this.ultraTabControl1, "effects");
			this.ultraTabControl1.SelectedTabChanged += new SelectedTabChangedEventHandler(this.ultraTabControl1_SelectedTabChanged);

			this.linearAxisTypeTab = NewInnerTabs("linearAxisTypeTab", out this.ultraTabSharedControlsPage3);
			this.ultraTabPageControl15 = AddTab(this.linearAxisTypeTab, "numericAxis");
			this.ultraTabPageControl16 = AddTab(this.linearAxisTypeTab, "timeAxis");
			this.radialAxisTypeTab = NewInnerTabs("radialAxisTypeTab", out this.ultraTabSharedControlsPage2);
			this.ultraTabPageControl13 = AddTab(this.radialAxisTypeTab, "numericAxis");
			this.ultraTabPageControl14 = AddTab(this.radialAxisTypeTab, "timeAxis");
			this.rangeSelectionTab = NewInnerTabs("rangeSelectionTab", out this.ultraTabSharedControlsPage4);
			this.ultraTabPageControl20 = AddTab(this.rangeSelectionTab, "radialRange");
			this.ultraTabPageControl21 = AddTab(this.rangeSelectionTab, "linearRange");
			this.rangeAxisTypeTab = NewInnerTabs("rangeAxisTypeTab", out this.ultraTabSharedControlsPage5);
			this.ultraTabPageControl23 = AddTab(this.rangeAxisTypeTab, "numericAxis");
			this.ultraTabPageControl24 = AddTab(this.rangeAxisTypeTab, "timeAxis");
			this.needleTimeAxisTab = NewInnerTabs("needleTimeAxisTab", out this.ultraTabSharedControlsPage6);
			this.ultraTabPageControl25 = AddTab(this.needleTimeAxisTab, "numericAxis");
			this.ultraTabPageControl26 = AddTab(this.needleTimeAxisTab, "timeAxis");
			this.barMarkerTimeAxisTab = NewInnerTabs("barMarkerTimeAxisTab", out this.ultraTabSharedControlsPage7);
			this.ultraTabPageControl27 = AddTab(this.barMarkerTimeAxisTab, "numericAxis");
			this.ultraTabPageControl28 = AddTab(this.barMarkerTimeAxisTab, "timeAxis");

			#endregion

			#region Layout

			// Gauge layout
			Control page = this.ultraTabPageControl1;
			AddGroup(page, out this.ultraExpandableGroupBox2, out this.ultraExpandableGroupBoxPanel2, null, this.gaugeBoundsEditor);
			AddGroup(page, out this.ultraExpandableGroupBox1, out this.ultraExpandableGroupBoxPanel1, null, this.gaugeMarginEditor);
			AddGroup(page, out this.ultraExpandableGroupBox3, out this.ultraExpandableGroupBoxPanel3, this.ultraLabel9, this.gaugeCornerExtent);
			AddGroup(page, out this.gaugeLayoutMiscGroupBox, out this.gaugeLayoutMiscGroupBoxPanel, this.gaugeSquareLabel, this.gaugeSquareCheckBox);
			AddGroup(page, out this.gaugeOrientationGroupBox, out this.ultraExpandableGroupBoxPanel4, null, this.gaugeOrientation);

			// Digital gauge layout
			page = this.ultraTabPageControl2;
			AddGroup(page, out this.ultraExpandableGroupBox4, out this.ultraExpandableGroupBoxPanel5, null, this.digitalBounds);
			AddGroup(page, out this.ultraExpandableGroupBox5, out this.ultraExpandableGroupBoxPanel6, null, this.digitalMargin);
			AddGroup(page, out this.ultraExpandableGroupBox6, out this.ultraExpandableGroupBoxPanel7,
				this.ultraLabel22, this.digitalMode, this.ultraLabel68, this.digitalText, this.ultraLabel69, this.digitalExtent,
				this.ultraLabel33, this.digitalDigits, this.ultraLabel23, this.digitalDigitSpacing);

			// Dial layout
			page = this.ultraTabPageControl3;
			AddGroup(page, out this.ultraExpandableGroupBox7, out this.ultraExpandableGroupBoxPanel8, null, this.dialBoundsEditor);
			AddGroup(page, out this.ultraExpandableGroupBox8, out this.ultraExpandableGroupBoxPanel9,
				this.ultraLabel14, this.dialStartAngle, this.ultraLabel15, this.dialEndAngle, this.ultraLabel16, this.dialInnerExtent);
			AddGroup(page, out this.ultraExpandableGroupBox9, out this.ultraExpandableGroupBoxPanel10,
				this.ultraLabel17, this.dialCornerExtent, this.ultraLabel20, this.dialCornerSplineTension);
			AddGroup(page, out this.ultraExpandableGroupBox10, out this.ultraExpandableGroupBoxPanel11,
				this.ultraLabel18, this.dialShapeCombo, this.ultraLabel19, this.dialExpansion);

			// Linear scale layout
			page = this.ultraTabPageControl4;
			AddGroup(page, out this.ultraExpandableGroupBox14, out this.ultraExpandableGroupBoxPanel15,
				this.ultraLabel35, this.scaleStartExtent, this.ultraLabel34, this.scaleEndExtent,
				this.ultraLabel67, this.scaleInnerExtent, this.ultraLabel28, this.scaleOuterExtent);
			LayOutRows(this.ultraTabPageControl15, this.ultraLabel26, this.linearNumericStart, this.ultraLabel25, this.linearNumericEnd, this.ultraLabel24, this.linearNumericInterval);
			LayOutRows(this.ultraTabPageControl16, this.ultraLabel50, this.linearTimeStart, this.ultraLabel49, this.linearTimeEnd, this.ultraLabel48, this.linearTimeInterval);
			AddGroup(page, out this.ultraExpandableGroupBox15, out this.ultraExpandableGroupBoxPanel16,
				this.ultraLabel41, this.linearAxisTypeCombo, null, this.linearAxisTypeTab);

			// Radial scale layout
			page = this.ultraTabPageControl5;
			AddGroup(page, out this.ultraExpandableGroupBox11, out this.ultraExpandableGroupBoxPanel12,
				this.ultraLabel44, this.scaleInnerExtentStart, this.ultraLabel42, this.scaleInnerExtentEnd, this.ultraLabel43, this.scaleOuterExtentRadial);
			LayOutRows(this.ultraTabPageControl13, this.ultraLabel47, this.radialNumericStart, this.ultraLabel46, this.radialNumericEnd, this.ultraLabel45, this.radialNumericInterval);
			LayOutRows(this.ultraTabPageControl14, this.ultraLabel53, this.radialTimeStart, this.ultraLabel52, this.radialTimeEnd, this.ultraLabel51, this.radialTimeInterval);
			AddGroup(page, out this.ultraExpandableGroupBox12, out this.ultraExpandableGroupBoxPanel13,
				this.ultraLabel54, this.radialAxisTypeCombo, null, this.radialAxisTypeTab);
			AddGroup(page, out this.ultraExpandableGroupBox13, out this.ultraExpandableGroupBoxPanel14,
				this.ultraLabel56, this.scaleStartAngle, this.ultraLabel55, this.scaleEndAngle);

			// Labels layout
			page = this.ultraTabPageControl6;
			AddGroup(page, out this.ultraExpandableGroupBox16, out this.ultraExpandableGroupBoxPanel17,
				this.labelOrientationLabel, this.labelOrientation, this.labelSpanMaxLabel, this.labelSpanMax,
				this.ultraLabel40, this.labelRotationAngle, this.ultraLabel29, this.labelExtent);
			AddGroup(page, out this.ultraExpandableGroupBox17, out this.ultraExpandableGroupBoxPanel18,
				this.ultraLabel30, this.labelFormatString, this.ultraLabel31, this.labelFrequency,
				this.ultraLabel38, this.labelPostInitial, this.ultraLabel39, this.labelPreTerminal);

			// Range layout
			page = this.ultraTabPageControl7;
			LayOutRows(this.ultraTabPageControl23, this.ultraLabel13, this.rangeStart, this.ultraLabel12, this.rangeEnd);
			LayOutRows(this.ultraTabPageControl24, this.ultraLabel94, this.rangeStartDate, this.ultraLabel93, this.rangeEndDate);
			AddGroup(page, out this.ultraExpandableGroupBox18, out this.ultraExpandableGroupBoxPanel19, null, this.rangeAxisTypeTab);
			this.radialRangeGroupBox = NewGroup(out this.ultraExpandableGroupBoxPanel20,
				this.ultraLabel11, this.rangeInnerStart, this.ultraLabel8, this.rangeInnerEnd, this.ultraLabel10, this.rangeOuter);
			this.radialRangeGroupBox.Dock = DockStyle.Fill;
			this.ultraTabPageControl20.Controls.Add(this.radialRangeGroupBox);
			this.linearRangeGroupBox = NewGroup(out this.ultraExpandableGroupBoxPanel21,
				this.ultraLabel81, this.linearRangeInnerExtent, this.ultraLabel80, this.linearRangeOuterExtent);
			this.linearRangeGroupBox.Dock = DockStyle.Fill;
			this.ultraTabPageControl21.Controls.Add(this.linearRangeGroupBox);
			this.rangeSelectionTab.Height = this.radialRangeGroupBox.ExpandedSize.Height + 30;
			this.rangeSelectionTab.Dock = DockStyle.Top;
			page.Controls.Add(this.rangeSelectionTab);
			this.rangeSelectionTab.BringToFront();

			// Tickmark layout
			page = this.ultraTabPageControl8;
			AddGroup(page, out this.ultraExpandableGroupBox19, out this.ultraExpandableGroupBoxPanel22,
				this.ultraLabel75, this.tickmarkStartExtent, this.ultraLabel74, this.tickmarkEndExtent);
			AddGroup(page, out this.ultraExpandableGroupBox20, out this.ultraExpandableGroupBoxPanel23,
				this.ultraLabel73, this.tickmarkStartWidth, this.ultraLabel72, this.tickmarkEndWidth);
			AddGroup(page, out this.ultraExpandableGroupBox21, out this.ultraExpandableGroupBoxPanel24,
				this.ultraLabel59, this.tickmarkPreTerminal, this.ultraLabel58, this.tickmarkPostInitial, this.ultraLabel57, this.tickmarkFrequency);
			this.tickmarkEndExtent.Load += new EventHandler(this.tickmarkEndExtent_Load);

			// Needle layout
			page = this.ultraTabPageControl9;
			LayOutRows(this.ultraTabPageControl25, this.ultraLabel62, this.needleValue, this.ultraLabel61, this.needlePrecision);
			LayOutRows(this.ultraTabPageControl26, this.ultraLabel95, this.needleValueDateTime, this.ultraLabel96, this.needlePrecisionSpan);
			AddGroup(page, out this.ultraExpandableGroupBox23, out this.ultraExpandableGroupBoxPanel26,
				null, this.needleTimeAxisTab, this.needleMeasureLabel, this.needleMeasure);
			this.gbWidths = NewGroupBox(this.ultraLabel85,
				this.ultraLabel64, this.needleStartWidth, this.ultraLabel71, this.needleMidWidth, this.ultraLabel63, this.needleEndWidth);
			this.ultraGroupBox1 = NewGroupBox(this.ultraLabel88,
				this.ultraLabel89, this.needleStartExtent, this.ultraLabel92, this.needleMidExtent, this.ultraLabel90, this.needleEndExtent);
			AddGroup(page, out this.ultraExpandableGroupBox22, out this.ultraExpandableGroupBoxPanel25, null, this.gbWidths, null, this.ultraGroupBox1);

			// Bar marker layout
			page = this.ultraTabPageControl10;
			AddGroup(page, out this.ultraExpandableGroupBox25, out this.ultraExpandableGroupBoxPanel28,
				this.ultraLabel76, this.barInnerExtent, this.ultraLabel66, this.barOuterExtent, this.barStartExtentLabel, this.barStartExtent);
			LayOutRows(this.ultraTabPageControl27, this.ultraLabel91, this.barValue, this.ultraLabel65, this.barPrecision);
			LayOutRows(this.ultraTabPageControl28, this.ultraLabel102, this.barValueDateTime, this.ultraLabel103, this.barPrecisionSpan);
			AddGroup(page, out this.ultraExpandableGroupBox26, out this.ultraExpandableGroupBoxPanel29, null, this.barMarkerTimeAxisTab);
			AddGroup(page, out this.ultraExpandableGroupBox27, out this.ultraExpandableGroupBoxPanel30,
				this.barMarkerMiscProp1, this.barStartAngle, this.ultraLabel86, this.barSegmentSpan);

			// Anchor layout
			page = this.ultraTabPageControl22;
			AddGroup(page, out this.ultraExpandableGroupBox28, out this.ultraExpandableGroupBoxPanel31, this.ultraLabel87, this.anchorExtent);
			AddGroup(page, out this.ultraExpandableGroupBox29, out this.ultraExpandableGroupBoxPanel32,
				this.ultraLabel84, this.anchorRadius, this.ultraLabel83, this.anchorRadiusMeasure);
			AddGroup(page, out this.ultraExpandableGroupBox30, out this.ultraExpandableGroupBoxPanel33,
				this.ultraLabel82, this.anchorSpokeDepth, this.ultraLabel79, this.anchorSpokeSweep);
			this.ultraLabel83.Click += new EventHandler(this.ultraLabel83_Click);

			// Annotations
			page = this.ultraTabPageControl18;
			AddGroup(page, out this.ultraExpandableGroupBox31, out this.ultraExpandableGroupBoxPanel34, null, this.annotationBounds);
			AddGroup(page, out this.ultraExpandableGroupBox32, out this.ultraExpandableGroupBoxPanel35,
				this.ultraLabel77, this.annotationFormatString, this.ultraLabel78, this.annotationRotationAngle);
			AddGroup(page, out this.annotationCornerExtentGroup, out this.ultraExpandableGroupBoxPanel36, this.ultraLabel70, this.annotationCornerExtent);

			// Appearance
			page = this.ultraTabPageControl11;
			AddGroup(page, out this.ultraExpandableGroupBox33, out this.ultraExpandableGroupBoxPanel37, null, this.appearanceBrushEditor);
			AddGroup(page, out this.ultraExpandableGroupBox34, out this.ultraExpandableGroupBoxPanel38, null, this.appearanceStrokeEditor);

			// Digital gauge appearance
			page = this.ultraTabPageControl17;
			AddGroup(page, out this.ultraExpandableGroupBox35, out this.ultraExpandableGroupBoxPanel39, null, this.digitalFontBrush);
			AddGroup(page, out this.ultraExpandableGroupBox36, out this.ultraExpandableGroupBoxPanel40, null, this.digitalUnlitBrush);

			// Labels appearance
			page = this.ultraTabPageControl19;
			AddGroup(page, out this.ultraExpandableGroupBox37, out this.ultraExpandableGroupBoxPanel41, null, this.labelBrushEditor);
			AddGroup(page, out this.ultraExpandableGroupBox38, out this.ultraExpandableGroupBoxPanel42, null, this.labelFontEditor);

			// Effects
			page = this.ultraTabPageControl12;
			AddGroup(page, out this.ultraExpandableGroupBox39, out this.ultraExpandableGroupBoxPanel43,
				this.ultraLabel36, this.effectsAngle, this.ultraLabel37, this.effectsDepth);
			AddGroup(page, out this.ultraExpandableGroupBox40, out this.ultraExpandableGroupBoxPanel44, null, this.effectsBrush);
			AddGroup(page, out this.effectsShadowStroke, out this.ultraExpandableGroupBoxPanel45, null, this.effectsStrokeEditor);

			// Named by fields, read by no code, shown on no tab: a second labels layout (captions 1 to 7,
			// which SelectionTab_Load still sets) and two value groups.
			this.rectangleEditor2 = new RectangleEditor();
			this.ultraComboEditor4 = NewCombo(null);
			this.ultraComboEditor5 = NewCombo(null);
			this.ultraNumericEditor2 = NewComboScroll(NumericType.Double, 0, 100);
			this.ultraNumericEditor3 = NewComboScroll(NumericType.Double, 0, 100);
			this.ultraNumericEditor4 = NewComboScroll(NumericType.Double, 0, 100);
			this.ultraNumericEditor5 = NewComboScroll(NumericType.Double, 0, 100);
			this.ultraNumericEditor6 = NewComboScroll(NumericType.Double, 0, 100);
			this.ultraNumericEditor7 = NewComboScroll(NumericType.Double, 0, 100);
			this.ultraExpandableGroupBox24 = NewGroup(out this.ultraExpandableGroupBoxPanel27);
			this.ultraExpandableGroupBox42 = NewGroup(out this.ultraExpandableGroupBoxPanel46);

			#endregion

			#region Events

			EventHandler gauge = new EventHandler(this.gauge_ValueChanged);
			this.gaugeCornerExtent.ValueChanged += gauge;
			this.gaugeOrientation.ValueChanged += gauge;
			this.gaugeSquareCheckBox.CheckedChanged += gauge;

			EventHandler digitalGauge = new EventHandler(this.digitalGauge_ValueChanged);
			this.digitalMode.ValueChanged += digitalGauge;
			this.digitalText.TextChanged += digitalGauge;
			this.digitalExtent.ValueChanged += digitalGauge;
			this.digitalDigits.ValueChanged += digitalGauge;
			this.digitalDigitSpacing.ValueChanged += digitalGauge;

			EventHandler dial = new EventHandler(this.dialEditors_ValueChanged);
			this.dialStartAngle.ValueChanged += dial;
			this.dialEndAngle.ValueChanged += dial;
			this.dialInnerExtent.ValueChanged += dial;
			this.dialCornerExtent.ValueChanged += dial;
			this.dialCornerSplineTension.ValueChanged += dial;
			this.dialExpansion.ValueChanged += dial;
			this.dialShapeCombo.ValueChanged += dial;

			EventHandler scale = new EventHandler(this.scaleEditors_ValueChanged);
			this.scaleStartAngle.ValueChanged += scale;
			this.scaleEndAngle.ValueChanged += scale;
			this.scaleInnerExtentStart.ValueChanged += scale;
			this.scaleInnerExtentEnd.ValueChanged += scale;
			this.scaleOuterExtentRadial.ValueChanged += scale;
			this.radialNumericStart.ValueChanged += scale;
			this.radialNumericEnd.ValueChanged += scale;
			this.radialNumericInterval.TextChanged += scale;
			this.radialTimeStart.ValueChanged += scale;
			this.radialTimeEnd.ValueChanged += scale;
			this.radialTimeInterval.TextChanged += scale;
			this.scaleStartExtent.ValueChanged += scale;
			this.scaleEndExtent.ValueChanged += scale;
			this.scaleInnerExtent.ValueChanged += scale;
			this.scaleOuterExtent.ValueChanged += scale;
			this.linearNumericStart.ValueChanged += scale;
			this.linearNumericEnd.ValueChanged += scale;
			this.linearNumericInterval.ValueChanged += scale;
			this.linearTimeStart.ValueChanged += scale;
			this.linearTimeEnd.ValueChanged += scale;
			this.linearTimeInterval.TextChanged += scale;
			this.linearAxisTypeCombo.ValueChanged += new EventHandler(this.linearAxisTypeCombo_ValueChanged);
			this.radialAxisTypeCombo.ValueChanged += new EventHandler(this.radialAxisTypeCombo_ValueChanged);

			EventHandler labelEditors = new EventHandler(this.labelEditors_ValueChanged);
			this.labelPreTerminal.ValueChanged += labelEditors;
			this.labelPostInitial.ValueChanged += labelEditors;
			this.labelRotationAngle.ValueChanged += labelEditors;
			this.labelExtent.ValueChanged += labelEditors;
			this.labelFormatString.TextChanged += labelEditors;
			this.labelFrequency.ValueChanged += labelEditors;
			this.labelOrientation.ValueChanged += labelEditors;
			this.labelSpanMax.ValueChanged += labelEditors;

			EventHandler range = new EventHandler(this.rangeEditors_ValueChanged);
			this.rangeStart.ValueChanged += range;
			this.rangeEnd.ValueChanged += range;
			this.rangeStartDate.ValueChanged += range;
			this.rangeEndDate.ValueChanged += range;
			this.rangeInnerStart.ValueChanged += range;
			this.rangeInnerEnd.ValueChanged += range;
			this.rangeOuter.ValueChanged += range;
			this.linearRangeInnerExtent.ValueChanged += range;
			this.linearRangeOuterExtent.ValueChanged += range;

			EventHandler tickmark = new EventHandler(this.tickmarkEditors_ValueChanged);
			this.tickmarkStartExtent.ValueChanged += tickmark;
			this.tickmarkEndExtent.ValueChanged += tickmark;
			this.tickmarkPreTerminal.ValueChanged += tickmark;
			this.tickmarkPostInitial.ValueChanged += tickmark;
			this.tickmarkFrequency.ValueChanged += tickmark;
			this.tickmarkStartWidth.ValueChanged += tickmark;
			this.tickmarkEndWidth.ValueChanged += tickmark;

			EventHandler needle = new EventHandler(this.needleEditors_ValueChanged);
			this.needleValue.ValueChanged += needle;
			this.needlePrecision.ValueChanged += needle;
			this.needleValueDateTime.ValueChanged += needle;
			this.needlePrecisionSpan.TextChanged += needle;
			this.needleMeasure.ValueChanged += needle;
			this.needleStartWidth.ValueChanged += needle;
			this.needleMidWidth.ValueChanged += needle;
			this.needleEndWidth.ValueChanged += needle;
			this.needleStartExtent.ValueChanged += needle;
			this.needleMidExtent.ValueChanged += needle;
			this.needleEndExtent.ValueChanged += needle;

			EventHandler anchor = new EventHandler(this.anchor_ValueChanged);
			this.anchorExtent.ValueChanged += anchor;
			this.anchorRadius.ValueChanged += anchor;
			this.anchorRadiusMeasure.ValueChanged += anchor;
			this.anchorSpokeDepth.ValueChanged += anchor;
			this.anchorSpokeSweep.ValueChanged += anchor;

			EventHandler bar = new EventHandler(this.barEditors_ValueChanged);
			this.barValue.ValueChanged += bar;
			this.barPrecision.ValueChanged += bar;
			this.barValueDateTime.ValueChanged += bar;
			this.barPrecisionSpan.TextChanged += bar;
			this.barInnerExtent.ValueChanged += bar;
			this.barOuterExtent.ValueChanged += bar;
			this.barStartAngle.ValueChanged += bar;
			this.barSegmentSpan.ValueChanged += bar;
			this.barStartExtent.ValueChanged += bar;

			EventHandler annotation = new EventHandler(this.annotationEditors_ValueChanged);
			this.annotationFormatString.TextChanged += annotation;
			this.annotationRotationAngle.ValueChanged += annotation;
			this.annotationCornerExtent.ValueChanged += annotation;

			EventHandler effects = new EventHandler(this.effects_ValueChanged);
			this.effectsAngle.ValueChanged += effects;
			this.effectsDepth.ValueChanged += effects;

			#endregion

			// 
			// SelectionTab
			// 
			this.Controls.Add(this.ultraTabControl1);
			this.Name = "SelectionTab";
			this.Size = new Size(250, 560);
			this.Load += new EventHandler(this.SelectionTab_Load);
			this.ResumeLayout(false);
		}

		#region Layout helpers

		private static ComboScroll NewComboScroll(NumericType numericType, double min, double max)
		{
			ComboScroll editor = new ComboScroll();
			editor.NumericEditor.NumericType = numericType;
			editor.ScrollBarMin = min;
			editor.ScrollBarMax = max;
			// 22 px is RowHeight - 4, the most a captioned row gives its editor.
			editor.Height = 22;
			return editor;
		}

		/// <summary>A drop-down list; given an enumeration, its items are the members in declaration order, shown by name.</summary>
		private static UltraComboEditor NewCombo(Type enumType)
		{
			UltraComboEditor combo = new UltraComboEditor();
			combo.DropDownStyle = DropDownStyle.DropDownList;
			// The value is always one of the items; the user can neither type text nor clear it.
			combo.LimitToList = true;
			combo.Nullable = false;
			if (enumType != null)
				foreach (object value in Enum.GetValues(enumType))
					combo.Items.Add(value, value.ToString());
			return combo;
		}

		/// <summary>A tab of the tab control with the key; its page is returned.</summary>
		private static UltraTabPageControl AddTab(UltraTabControl tabs, string key)
		{
			UltraTab tab = new UltraTab(key, key);
			tabs.Tabs.Add(tab);
			tab.TabPage.Name = key + "Page";
			// Pages scroll when their groups grow past the visible height.
			tab.TabPage.AutoScroll = true;
			return tab.TabPage;
		}

		/// <summary>The tab control's shared page (it holds no controls, so it takes no room on the tabs).</summary>
		private static UltraTabSharedControlsPage NewSharedPage(UltraTabControl tabs)
		{
			UltraTabSharedControlsPage shared = new UltraTabSharedControlsPage();
			// The empty size keeps the unused shared page from taking room.
			shared.Size = Size.Empty;
			tabs.SharedControlsPage = shared;
			return shared;
		}

		/// <summary>An inner tab control whose tab the code selects to match the element.</summary>
		private static UltraTabControl NewInnerTabs(string name, out UltraTabSharedControlsPage shared)
		{
			UltraTabControl tabs = new UltraTabControl();
			tabs.Name = name;
			shared = NewSharedPage(tabs);
			return tabs;
		}

		/// <summary>
		/// Places the pairs of caption and editor in rows from the container's top: the caption on
		/// the left, the editor across the rest. A null caption gives the editor the whole row at its
		/// own height (an inner tab control gets the height of its rows). Returns the bottom.
		/// </summary>
		private static int LayOutRows(Control container, params Control[] captionsAndEditors)
		{
			// Rows are laid out for 230 px. A captioned editor spans 92 to 226, and a full-row one
			// spans 4 to 226.
			int width = 230;
			int y = 4;
			// A trailing control with no partner is left out.
			for (int i = 0; i + 1 < captionsAndEditors.Length; i += 2)
			{
				Control caption = captionsAndEditors[i];
				Control editor = captionsAndEditors[i + 1];
				if (caption == null)
				{
					UltraTabControl tabs = editor as UltraTabControl;
					if (tabs != null)
						tabs.Height = InnerTabsHeight(tabs);
					editor.SetBounds(4, y, width - 8, editor.Height);
					y += editor.Height + 4;
				}
				else
				{
					// Placing the caption 3 px down at 18 px high centres it on a 22 px editor.
					caption.SetBounds(4, y + 3, LabelWidth, 18);
					editor.SetBounds(LabelWidth + 6, y, width - LabelWidth - 10, Math.Min(editor.Height, RowHeight - 4));
					// A null caption is never added, and the editor takes the whole row.
					container.Controls.Add(caption);
					y += RowHeight;
				}
				// Right anchoring widens editors along with the container.
				editor.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
				container.Controls.Add(editor);
			}
			return y;
		}

		private static int InnerTabsHeight(UltraTabControl tabs)
		{
			int rows = 0;
			foreach (UltraTab tab in tabs.Tabs)
			{
				int bottom = 0;
				foreach (Control control in tab.TabPage.Controls)
					bottom = Math.Max(bottom, control.Bottom);
				rows = Math.Max(rows, bottom);
			}
			// The height is 34 px over the tallest page's content. Three 22 px rows end at 78,
			// giving 112.
			return rows + 34;
		}

		private static UltraExpandableGroupBox NewGroup(out UltraExpandableGroupBoxPanel panel, params Control[] captionsAndEditors)
		{
			UltraExpandableGroupBox box = new UltraExpandableGroupBox();
			panel = new UltraExpandableGroupBoxPanel();
			panel.Dock = DockStyle.Fill;
			box.Controls.Add(panel);
			box.HeaderClickAction = GroupBoxHeaderClickAction.ToggleExpansion;
			int bottom = LayOutRows(panel, captionsAndEditors);
			// The 24 px over the rows leave room for the group's header.
			box.ExpandedSize = new Size(230, bottom + 24);
			return box;
		}

		/// <summary>A group box on the page, under the ones added before it.</summary>
		private static void AddGroup(Control page, out UltraExpandableGroupBox box, out UltraExpandableGroupBoxPanel panel, params Control[] captionsAndEditors)
		{
			box = NewGroup(out panel, captionsAndEditors);
			box.Dock = DockStyle.Top;
			page.Controls.Add(box);
			// Docked-top controls stack in reverse z-order, so bringing each to the front places
			// it under the groups added before it.
			box.BringToFront();
		}

		/// <summary>A plain group box with a caption label at its top and rows under it.</summary>
		private static UltraGroupBox NewGroupBox(UltraLabel caption, params Control[] captionsAndEditors)
		{
			UltraGroupBox box = new UltraGroupBox();
			Panel rows = new Panel();
			int bottom = LayOutRows(rows, captionsAndEditors);
			// The caption takes the top 20 px and the rows start under it. The box is 24 px taller
			// than the rows.
			caption.SetBounds(4, 2, 200, 18);
			rows.SetBounds(0, 20, 230, bottom);
			rows.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			box.Controls.Add(caption);
			box.Controls.Add(rows);
			box.BorderStyle = GroupBoxBorderStyle.None;
			box.Height = bottom + 24;
			return box;
		}

		#endregion
	}
}
