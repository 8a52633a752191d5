namespace Infragistics.UltraGauge.Design
{
	using System;
	using System.ComponentModel;
	using System.Windows.Forms;

	using Infragistics.Win;
	using Infragistics.Win.AppStyling;
	using Infragistics.Shared;
	using Infragistics.UltraGauge.Resources;
	using Infragistics.Win.UltraWinGauge;
	using Infragistics.Win.UltraWinEditors;
	using Infragistics.Win.Misc;
	using Infragistics.Win.UltraWinTree;
	using Infragistics.Win.UltraWinTabControl;

	[ToolboxItem(false)]
	public partial class SelectionTab : System.Windows.Forms.UserControl
    {
		internal event System.EventHandler ValueChanged;
		protected virtual void onValueChanged( System.EventArgs e )
		{
			if (ValueChanged != null)
			{
				ValueChanged( this, e );
			}
		}

		private object _element = null;

		internal object Element
		{
			get
			{
				return this._element;
			}
			set
			{
				this._element = value;
				this.UpdateTabs();
			}
		}

		private bool _suspendUpdates = false;

		internal bool SuspendUpdates
		{
			get
			{
				return this._suspendUpdates;
			}
			set
			{
				this._suspendUpdates = value;
			}
		}

		public SelectionTab()
		{
			// This call is required by the Windows.Forms designer.
			InitializeComponent();
		}

        #region InitializeComponent

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private Infragistics.Win.UltraWinTabControl.UltraTabControl ultraTabControl1;
		private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl3;
		private Infragistics.Win.Misc.UltraLabel ultraLabel36;
		private Infragistics.Win.Misc.UltraLabel ultraLabel37;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl4;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl5;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl6;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl7;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl8;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl9;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl10;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl11;
		private Infragistics.UltraGauge.Design.ComboScroll effectsDepth;
		private Infragistics.UltraGauge.Design.ComboScroll effectsAngle;


		private Infragistics.UltraGauge.Design.ComboScroll gaugeCornerExtent;
		private Infragistics.Win.Misc.UltraLabel gaugeSquareLabel;
		private Infragistics.Win.Misc.UltraLabel ultraLabel9;
		private Infragistics.UltraGauge.Design.ComboScroll dialCornerSplineTension;
		private Infragistics.UltraGauge.Design.ComboScroll dialCornerExtent;
		private Infragistics.Win.Misc.UltraLabel ultraLabel20;
		private Infragistics.Win.Misc.UltraLabel ultraLabel17;
		private Infragistics.Win.Misc.UltraLabel ultraLabel19;
		private Infragistics.Win.Misc.UltraLabel ultraLabel18;
		private Infragistics.UltraGauge.Design.ComboScroll dialExpansion;
		private Infragistics.Win.Misc.UltraLabel ultraLabel16;
		private Infragistics.Win.Misc.UltraLabel ultraLabel15;
		private Infragistics.Win.Misc.UltraLabel ultraLabel14;
		private Infragistics.UltraGauge.Design.ComboScroll dialEndAngle;
		private Infragistics.UltraGauge.Design.ComboScroll dialStartAngle;
		private Infragistics.UltraGauge.Design.ComboScroll labelSpanMax;
		private Infragistics.Win.Misc.UltraLabel labelSpanMaxLabel;
		private Infragistics.UltraGauge.Design.ComboScroll labelFrequency;
		private Infragistics.Win.Misc.UltraLabel ultraLabel30;
		private Infragistics.Win.Misc.UltraLabel ultraLabel31;
		private Infragistics.UltraGauge.Design.ComboScroll labelExtent;
		private Infragistics.Win.Misc.UltraLabel ultraLabel29;
		private Infragistics.UltraGauge.Design.ComboScroll labelRotationAngle;
		private Infragistics.UltraGauge.Design.ComboScroll labelPostInitial;
		private Infragistics.Win.Misc.UltraLabel ultraLabel38;
		private Infragistics.UltraGauge.Design.ComboScroll labelPreTerminal;
		private Infragistics.Win.Misc.UltraLabel ultraLabel39;
		private Infragistics.Win.Misc.UltraLabel ultraLabel40;
		private Infragistics.Win.Misc.UltraLabel ultraLabel34;
		private Infragistics.Win.Misc.UltraLabel ultraLabel35;
		private Infragistics.UltraGauge.Design.ComboScroll scaleEndExtent;
		private Infragistics.UltraGauge.Design.ComboScroll scaleStartExtent;
		private Infragistics.UltraGauge.Design.ComboScroll tickmarkEndWidth;
		private Infragistics.Win.Misc.UltraLabel ultraLabel72;
		private Infragistics.UltraGauge.Design.ComboScroll tickmarkStartWidth;
		private Infragistics.Win.Misc.UltraLabel ultraLabel73;
		private Infragistics.UltraGauge.Design.ComboScroll tickmarkPostInitial;
		private Infragistics.Win.Misc.UltraLabel ultraLabel57;
		private Infragistics.UltraGauge.Design.ComboScroll tickmarkFrequency;
		private Infragistics.Win.Misc.UltraLabel ultraLabel58;
		private Infragistics.UltraGauge.Design.ComboScroll tickmarkPreTerminal;
		private Infragistics.Win.Misc.UltraLabel ultraLabel59;
		private Infragistics.UltraGauge.Design.ComboScroll tickmarkEndExtent;
		private Infragistics.UltraGauge.Design.ComboScroll tickmarkStartExtent;
		private Infragistics.Win.Misc.UltraLabel ultraLabel74;
		private Infragistics.Win.Misc.UltraLabel ultraLabel75;
		private Infragistics.UltraGauge.Design.ComboScroll needleMidExtent;
		private Infragistics.UltraGauge.Design.ComboScroll needleEndExtent;
		private Infragistics.UltraGauge.Design.ComboScroll needleStartExtent;
		private Infragistics.UltraGauge.Design.ComboScroll needlePrecision;
		private Infragistics.Win.Misc.UltraLabel ultraLabel61;
		private Infragistics.UltraGauge.Design.ComboScroll needleValue;
		private Infragistics.Win.Misc.UltraLabel ultraLabel62;
		private Infragistics.UltraGauge.Design.ComboScroll needleStartWidth;
		private Infragistics.Win.Misc.UltraLabel ultraLabel71;
		private Infragistics.UltraGauge.Design.ComboScroll needleEndWidth;
		private Infragistics.Win.Misc.UltraLabel ultraLabel63;
		private Infragistics.UltraGauge.Design.ComboScroll needleMidWidth;
		private Infragistics.Win.Misc.UltraLabel ultraLabel64;
		private Infragistics.UltraGauge.Design.ComboScroll barSegmentSpan;
		private Infragistics.Win.Misc.UltraLabel ultraLabel86;
		private Infragistics.UltraGauge.Design.ComboScroll barStartAngle;
		private Infragistics.Win.Misc.UltraLabel barMarkerMiscProp1;
		private Infragistics.UltraGauge.Design.ComboScroll barPrecision;
		private Infragistics.Win.Misc.UltraLabel ultraLabel65;
		private Infragistics.UltraGauge.Design.ComboScroll barValue;
		private Infragistics.Win.Misc.UltraLabel ultraLabel91;
		private Infragistics.UltraGauge.Design.ComboScroll barOuterExtent;
		private Infragistics.Win.Misc.UltraLabel ultraLabel66;
		private Infragistics.UltraGauge.Design.ComboScroll barInnerExtent;
		private Infragistics.Win.Misc.UltraLabel ultraLabel76;
		private RectangleEditor gaugeBoundsEditor;
		private MarginEditor gaugeMarginEditor;
		private RectangleEditor dialBoundsEditor;
		private RectangleEditor rectangleEditor2;
		private Infragistics.Win.UltraWinEditors.UltraComboEditor dialShapeCombo;
		private Infragistics.UltraGauge.Design.ComboScroll dialInnerExtent;
		private Infragistics.Win.UltraWinEditors.UltraComboEditor labelOrientation;
		private Infragistics.Win.UltraWinEditors.UltraComboEditor linearAxisTypeCombo;
		private Infragistics.Win.UltraWinEditors.UltraComboEditor ultraComboEditor4;
		private Infragistics.UltraGauge.Design.ComboScroll ultraNumericEditor2;
		private Infragistics.Win.Misc.UltraLabel ultraLabel1;
		private Infragistics.UltraGauge.Design.ComboScroll ultraNumericEditor3;
		private Infragistics.Win.Misc.UltraLabel ultraLabel2;
		private Infragistics.Win.Misc.UltraLabel ultraLabel3;
		private Infragistics.Win.UltraWinEditors.UltraComboEditor ultraComboEditor5;
		private Infragistics.UltraGauge.Design.ComboScroll ultraNumericEditor4;
		private Infragistics.Win.Misc.UltraLabel ultraLabel4;
		private Infragistics.UltraGauge.Design.ComboScroll ultraNumericEditor5;
		private Infragistics.UltraGauge.Design.ComboScroll ultraNumericEditor6;
		private Infragistics.Win.Misc.UltraLabel ultraLabel5;
		private Infragistics.UltraGauge.Design.ComboScroll ultraNumericEditor7;
		private Infragistics.Win.Misc.UltraLabel ultraLabel6;
		private Infragistics.Win.Misc.UltraLabel ultraLabel7;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl12;
		private Infragistics.Win.Misc.UltraLabel ultraLabel41;
		private Infragistics.Win.UltraWinTabControl.UltraTabControl linearAxisTypeTab;
		private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage3;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl15;
		private Infragistics.UltraGauge.Design.ComboScroll linearNumericStart;
		private Infragistics.UltraGauge.Design.ComboScroll linearNumericEnd;
		private Infragistics.Win.Misc.UltraLabel ultraLabel24;
		private Infragistics.Win.Misc.UltraLabel ultraLabel25;
		private Infragistics.Win.Misc.UltraLabel ultraLabel26;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl16;
	private Infragistics.Win.Misc.UltraLabel ultraLabel48;
	private Infragistics.Win.Misc.UltraLabel ultraLabel49;
	private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor linearTimeStart;
	private Infragistics.Win.Misc.UltraLabel ultraLabel50;
		private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor linearTimeEnd;
		private Infragistics.Win.Misc.UltraLabel ultraLabel42;
		private Infragistics.UltraGauge.Design.ComboScroll scaleOuterExtentRadial;
		private Infragistics.Win.Misc.UltraLabel ultraLabel43;
		private Infragistics.UltraGauge.Design.ComboScroll scaleInnerExtentEnd;


		private Infragistics.UltraGauge.Design.ComboScroll scaleInnerExtentStart;
		private Infragistics.Win.Misc.UltraLabel ultraLabel44;
		private Infragistics.Win.UltraWinTabControl.UltraTabControl radialAxisTypeTab;
		private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage2;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl13;
		private Infragistics.UltraGauge.Design.ComboScroll radialNumericStart;
		private Infragistics.UltraGauge.Design.ComboScroll radialNumericEnd;
		private Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit radialNumericInterval;
		private Infragistics.Win.Misc.UltraLabel ultraLabel45;
		private Infragistics.Win.Misc.UltraLabel ultraLabel46;
		private Infragistics.Win.Misc.UltraLabel ultraLabel47;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl14;
		private Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit radialTimeInterval;
		private Infragistics.Win.Misc.UltraLabel ultraLabel51;
		private Infragistics.Win.Misc.UltraLabel ultraLabel52;
		private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor radialTimeStart;

		private Infragistics.Win.Misc.UltraLabel ultraLabel53;
		private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor radialTimeEnd;
		private Infragistics.Win.Misc.UltraLabel ultraLabel54;
		private Infragistics.Win.UltraWinEditors.UltraComboEditor radialAxisTypeCombo;
		private Infragistics.Win.Misc.UltraLabel ultraLabel55;
		private Infragistics.Win.Misc.UltraLabel ultraLabel56;
		private Infragistics.UltraGauge.Design.ComboScroll scaleEndAngle;
		private Infragistics.UltraGauge.Design.ComboScroll scaleStartAngle;
		private Infragistics.Win.Misc.UltraLabel ultraLabel28;
		private Infragistics.UltraGauge.Design.ComboScroll scaleOuterExtent;
		private Infragistics.UltraGauge.Design.ComboScroll scaleInnerExtent;
		private Infragistics.Win.Misc.UltraLabel ultraLabel67;
		private Infragistics.UltraGauge.Design.ComboScroll linearNumericInterval;
		private Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit linearTimeInterval;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor labelFormatString;
		private Infragistics.Win.Misc.UltraLabel labelOrientationLabel;
		private Infragistics.Win.Misc.UltraLabel ultraLabel8;
		private Infragistics.UltraGauge.Design.ComboScroll rangeOuter;
		private Infragistics.Win.Misc.UltraLabel ultraLabel10;
		private Infragistics.UltraGauge.Design.ComboScroll rangeInnerEnd;
		private Infragistics.UltraGauge.Design.ComboScroll rangeInnerStart;
		private Infragistics.Win.Misc.UltraLabel ultraLabel11;
		private Infragistics.Win.Misc.UltraLabel ultraLabel12;
		private Infragistics.Win.Misc.UltraLabel ultraLabel13;
		private Infragistics.UltraGauge.Design.ComboScroll rangeEnd;
		private Infragistics.UltraGauge.Design.ComboScroll rangeStart;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl17;
		private Infragistics.Win.Misc.UltraLabel ultraLabel22;
		private Infragistics.Win.UltraWinEditors.UltraComboEditor digitalMode;
		private Infragistics.UltraGauge.Design.ComboScroll digitalDigitSpacing;
		private Infragistics.Win.Misc.UltraLabel ultraLabel23;
		private Infragistics.UltraGauge.Design.ComboScroll digitalExtent;
		private Infragistics.UltraGauge.Design.ComboScroll digitalDigits;
		private Infragistics.Win.Misc.UltraLabel ultraLabel33;
		private Infragistics.Win.Misc.UltraLabel ultraLabel68;
		private Infragistics.Win.Misc.UltraLabel ultraLabel69;
		private MarginEditor digitalMargin;
		private RectangleEditor digitalBounds;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor digitalText;
		private BrushEditorRepeater appearanceBrushEditor;
		private BrushEditor effectsBrush;
		private BrushEditor labelBrushEditor;
		private Infragistics.Win.UltraWinEditors.UltraComboEditor gaugeOrientation;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl18;
		private RectangleEditor annotationBounds;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor annotationFormatString;
		private Infragistics.UltraGauge.Design.ComboScroll annotationRotationAngle;
		private Infragistics.Win.Misc.UltraLabel ultraLabel77;
		private Infragistics.Win.Misc.UltraLabel ultraLabel78;
		private Infragistics.UltraGauge.Design.ComboScroll annotationCornerExtent;
		private Infragistics.Win.Misc.UltraLabel ultraLabel70;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl19;
		private BrushEditor digitalUnlitBrush;
		private BrushEditor digitalFontBrush;
		private FontEditor labelFontEditor;
		private Infragistics.UltraGauge.Design.ComboScroll linearRangeOuterExtent;
		private Infragistics.Win.Misc.UltraLabel ultraLabel80;
		private Infragistics.UltraGauge.Design.ComboScroll linearRangeInnerExtent;
		private Infragistics.Win.Misc.UltraLabel ultraLabel81;
		private Infragistics.Win.UltraWinTabControl.UltraTabControl rangeSelectionTab;
		private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage4;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl20;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl21;
		private StrokeEditor appearanceStrokeEditor;
		private StrokeEditor effectsStrokeEditor;
		private Infragistics.Win.Misc.UltraExpandableGroupBox ultraExpandableGroupBox1;
		private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel1;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl22;
		private Infragistics.UltraGauge.Design.ComboScroll anchorSpokeSweep;
		private Infragistics.Win.Misc.UltraLabel ultraLabel79;
		private Infragistics.UltraGauge.Design.ComboScroll anchorSpokeDepth;
		private Infragistics.Win.Misc.UltraLabel ultraLabel82;
		private Infragistics.Win.Misc.UltraLabel ultraLabel83;
		private Infragistics.UltraGauge.Design.ComboScroll anchorRadius;
		private Infragistics.Win.Misc.UltraLabel ultraLabel84;
		private Infragistics.UltraGauge.Design.ComboScroll anchorExtent;
		private Infragistics.Win.Misc.UltraLabel ultraLabel87;
		private Infragistics.Win.UltraWinEditors.UltraComboEditor anchorRadiusMeasure;
		private Infragistics.Win.Misc.UltraExpandableGroupBox ultraExpandableGroupBox2;
		private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel2;
		private Infragistics.Win.Misc.UltraExpandableGroupBox gaugeOrientationGroupBox;
		private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel4;
		private Infragistics.Win.Misc.UltraExpandableGroupBox ultraExpandableGroupBox3;
		private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel3;
		private Infragistics.Win.Misc.UltraExpandableGroupBox gaugeLayoutMiscGroupBox;
		private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel gaugeLayoutMiscGroupBoxPanel;
		private Infragistics.Win.Misc.UltraExpandableGroupBox ultraExpandableGroupBox4;
		private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel5;
		private Infragistics.Win.Misc.UltraExpandableGroupBox ultraExpandableGroupBox6;
		private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel7;
		private Infragistics.Win.Misc.UltraExpandableGroupBox ultraExpandableGroupBox5;
		private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel6;
		private Infragistics.Win.Misc.UltraExpandableGroupBox ultraExpandableGroupBox7;
		private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel8;
		private Infragistics.Win.Misc.UltraExpandableGroupBox ultraExpandableGroupBox10;
		private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel11;
		private Infragistics.Win.Misc.UltraExpandableGroupBox ultraExpandableGroupBox9;
		private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel10;
		private Infragistics.Win.Misc.UltraExpandableGroupBox ultraExpandableGroupBox8;
		private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel9;
		private Infragistics.Win.Misc.UltraExpandableGroupBox ultraExpandableGroupBox11;
		private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel12;
		private Infragistics.Win.Misc.UltraExpandableGroupBox ultraExpandableGroupBox12;
		private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel13;
		private Infragistics.Win.Misc.UltraExpandableGroupBox ultraExpandableGroupBox15;
		private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel16;
		private Infragistics.Win.Misc.UltraExpandableGroupBox ultraExpandableGroupBox14;
		private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel15;
		private Infragistics.Win.Misc.UltraExpandableGroupBox ultraExpandableGroupBox13;
		private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel14;
		private Infragistics.Win.Misc.UltraExpandableGroupBox ultraExpandableGroupBox17;
		private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel18;
		private Infragistics.Win.Misc.UltraExpandableGroupBox ultraExpandableGroupBox16;
		private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel17;
		private Infragistics.Win.Misc.UltraExpandableGroupBox ultraExpandableGroupBox18;
		private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel19;
		private Infragistics.Win.Misc.UltraExpandableGroupBox radialRangeGroupBox;
		private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel20;
		private Infragistics.Win.Misc.UltraExpandableGroupBox linearRangeGroupBox;
		private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel21;
		private Infragistics.Win.Misc.UltraExpandableGroupBox ultraExpandableGroupBox21;
		private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel24;
		private Infragistics.Win.Misc.UltraExpandableGroupBox ultraExpandableGroupBox20;
		private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel23;
		private Infragistics.Win.Misc.UltraExpandableGroupBox ultraExpandableGroupBox19;
		private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel22;
		private Infragistics.Win.Misc.UltraExpandableGroupBox ultraExpandableGroupBox23;
		private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel26;
		private Infragistics.Win.Misc.UltraExpandableGroupBox ultraExpandableGroupBox22;
		private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel25;
		private Infragistics.Win.Misc.UltraExpandableGroupBox ultraExpandableGroupBox27;
		private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel30;
		private Infragistics.Win.Misc.UltraExpandableGroupBox ultraExpandableGroupBox26;
		private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel29;
		private Infragistics.Win.Misc.UltraExpandableGroupBox ultraExpandableGroupBox25;
		private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel28;
		private Infragistics.Win.Misc.UltraExpandableGroupBox ultraExpandableGroupBox28;
		private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel31;
		private Infragistics.Win.Misc.UltraExpandableGroupBox ultraExpandableGroupBox30;
		private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel33;
		private Infragistics.Win.Misc.UltraExpandableGroupBox ultraExpandableGroupBox29;
		private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel32;
		private Infragistics.Win.Misc.UltraExpandableGroupBox annotationCornerExtentGroup;
		private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel36;
		private Infragistics.Win.Misc.UltraExpandableGroupBox ultraExpandableGroupBox32;
		private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel35;
		private Infragistics.Win.Misc.UltraExpandableGroupBox ultraExpandableGroupBox31;
		private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel34;
		private Infragistics.Win.Misc.UltraExpandableGroupBox ultraExpandableGroupBox34;
		private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel38;
		private Infragistics.Win.Misc.UltraExpandableGroupBox ultraExpandableGroupBox33;
		private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel37;
		private Infragistics.Win.Misc.UltraExpandableGroupBox ultraExpandableGroupBox36;
		private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel40;
		private Infragistics.Win.Misc.UltraExpandableGroupBox ultraExpandableGroupBox35;
		private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel39;
		private Infragistics.Win.Misc.UltraExpandableGroupBox ultraExpandableGroupBox38;
		private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel42;
		private Infragistics.Win.Misc.UltraExpandableGroupBox ultraExpandableGroupBox37;
		private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel41;
		private Infragistics.Win.Misc.UltraExpandableGroupBox effectsShadowStroke;
		private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel45;
		private Infragistics.Win.Misc.UltraExpandableGroupBox ultraExpandableGroupBox40;
		private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel44;
		private Infragistics.Win.Misc.UltraExpandableGroupBox ultraExpandableGroupBox39;
		private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel43;
		private Infragistics.Win.Misc.UltraGroupBox gbWidths;
		private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox1;
		private Infragistics.Win.Misc.UltraLabel ultraLabel88;
		private Infragistics.Win.Misc.UltraLabel ultraLabel85;
		private Infragistics.Win.Misc.UltraLabel ultraLabel89;
		private Infragistics.Win.Misc.UltraLabel ultraLabel90;
		private Infragistics.Win.Misc.UltraLabel ultraLabel92;
		private Infragistics.Win.UltraWinEditors.UltraComboEditor needleMeasure;
		private Infragistics.Win.Misc.UltraLabel needleMeasureLabel;
		private Infragistics.Win.UltraWinTabControl.UltraTabControl rangeAxisTypeTab;
		private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage5;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl23;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl24;
		private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor rangeEndDate;
		private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor rangeStartDate;
		private Infragistics.Win.Misc.UltraLabel ultraLabel93;
		private Infragistics.Win.Misc.UltraLabel ultraLabel94;
		private Infragistics.Win.UltraWinTabControl.UltraTabControl needleTimeAxisTab;
		private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage6;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl25;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl26;
		private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor needleValueDateTime;
		private Infragistics.Win.Misc.UltraLabel ultraLabel95;
		private Infragistics.Win.Misc.UltraLabel ultraLabel96;
		private Infragistics.Win.UltraWinTabControl.UltraTabControl barMarkerTimeAxisTab;
		private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage7;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl27;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl28;
		private Infragistics.Win.Misc.UltraLabel ultraLabel102;
		private Infragistics.Win.Misc.UltraLabel ultraLabel103;
		private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor barValueDateTime;
	private Infragistics.Win.Misc.UltraExpandableGroupBox ultraExpandableGroupBox24;
	private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel27;
	private Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit needlePrecisionSpan;
		private Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit barPrecisionSpan;
		private Infragistics.Win.Misc.UltraExpandableGroupBox ultraExpandableGroupBox42;
		private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel46;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor gaugeSquareCheckBox;
		private Infragistics.UltraGauge.Design.ComboScroll barStartExtent;
		private Infragistics.Win.Misc.UltraLabel barStartExtentLabel;


		#endregion
		
    }
}
