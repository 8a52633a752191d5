namespace Infragistics.UltraGauge.Design
{
    using System;
    using System.Data;
    using SysIO = System.IO;
    using Infragistics.Win.UltraWinGauge;
    using Infragistics.UltraGauge.Resources;
    using Infragistics.Shared;

	public partial class SelectionTab : System.Windows.Forms.UserControl
	{
		#region Methods
		private void SelectionTab_Load(object sender, EventArgs e)
		{
			dialCornerSplineTension.ButtonScrollBarVisible = false;

			this.scaleStartExtent.ValueChanged += new EventHandler(ValueEditors_ValueChanged);
			this.scaleEndExtent.ValueChanged += new EventHandler(ValueEditors_ValueChanged);
			this.scaleStartAngle.ValueChanged += new EventHandler(ValueEditors_ValueChanged);
			this.scaleEndAngle.ValueChanged += new EventHandler(ValueEditors_ValueChanged);
			this.rangeStart.ValueChanged += new EventHandler(ValueEditors_ValueChanged);
			this.rangeEnd.ValueChanged += new EventHandler(ValueEditors_ValueChanged);
			this.needleValue.ValueChanged += new EventHandler(ValueEditors_ValueChanged);
			this.barValue.ValueChanged += new EventHandler(ValueEditors_ValueChanged);
			this.rangeStartDate.ValueChanged += new EventHandler(ValueEditors_ValueChanged);
			this.rangeEndDate.ValueChanged += new EventHandler(ValueEditors_ValueChanged);
			this.needleValueDateTime.ValueChanged += new EventHandler(ValueEditors_ValueChanged);
			this.barValueDateTime.ValueChanged += new EventHandler(ValueEditors_ValueChanged);

			// Localize...
			//
			this.ultraTabControl1.Tabs[0].Text = SR.GetString("SR_PropertyTab_GaugeLayout");
			this.ultraTabControl1.Tabs[1].Text = SR.GetString("SR_PropertyTab_GaugeLayout");
			this.ultraTabControl1.Tabs[2].Text = SR.GetString("SR_PropertyTab_DialLayout");
			this.ultraTabControl1.Tabs[3].Text = SR.GetString("SR_PropertyTab_ScaleLayout");
			this.ultraTabControl1.Tabs[4].Text = SR.GetString("SR_PropertyTab_ScaleLayout");
			this.ultraTabControl1.Tabs[5].Text = SR.GetString("SR_PropertyTab_LabelsLayout");
			this.ultraTabControl1.Tabs[6].Text = SR.GetString("SR_PropertyTab_RangeLayout");
			this.ultraTabControl1.Tabs[7].Text = SR.GetString("SR_PropertyTab_TickmarkLayout");
			this.ultraTabControl1.Tabs[8].Text = SR.GetString("SR_PropertyTab_NeedleLayout");
			this.ultraTabControl1.Tabs[9].Text = SR.GetString("SR_PropertyTab_BarLayout");
			this.ultraTabControl1.Tabs[10].Text = SR.GetString("SR_PropertyTab_AnchorLayout");
			this.ultraTabControl1.Tabs[11].Text = SR.GetString("SR_PropertyTab_Annotations");
			this.ultraTabControl1.Tabs[12].Text = SR.GetString("SR_PropertyTab_Appearance");
			this.ultraTabControl1.Tabs[13].Text = SR.GetString("SR_PropertyTab_DigitAppearance");
			this.ultraTabControl1.Tabs[14].Text = SR.GetString("SR_PropertyTab_LabelsAppearance");
			this.ultraTabControl1.Tabs[15].Text = SR.GetString("SR_PropertyTab_Effects");

			this.ultraExpandableGroupBox2.Text = SR.GetString("SR_PropertyTab_Bounds");
			this.ultraExpandableGroupBox1.Text = SR.GetString("SR_PropertyTab_Margin");
			this.ultraExpandableGroupBox3.Text = SR.GetString("SR_PropertyTab_Corners");
			this.gaugeLayoutMiscGroupBox.Text = SR.GetString("SR_PropertyTab_Misc");
			this.gaugeOrientationGroupBox.Text = SR.GetString("SR_PropertyTab_Orientation");
			
			this.ultraExpandableGroupBox4.Text = SR.GetString("SR_PropertyTab_Bounds");
			this.ultraExpandableGroupBox5.Text = SR.GetString("SR_PropertyTab_Margin");
			this.ultraExpandableGroupBox6.Text = SR.GetString("SR_PropertyTab_Misc");
			
			this.ultraExpandableGroupBox7.Text = SR.GetString("SR_PropertyTab_Bounds");
			this.ultraExpandableGroupBox8.Text = SR.GetString("SR_PropertyTab_AngleAndExtent");
			this.ultraExpandableGroupBox9.Text = SR.GetString("SR_PropertyTab_Corners");
			this.ultraExpandableGroupBox10.Text = SR.GetString("SR_PropertyTab_Shape");

			this.ultraExpandableGroupBox11.Text = SR.GetString("SR_PropertyTab_Extent");
			this.ultraExpandableGroupBox12.Text = SR.GetString("SR_PropertyTab_Axis");
			this.ultraExpandableGroupBox13.Text = SR.GetString("SR_PropertyTab_SweepAngle");

			this.ultraExpandableGroupBox14.Text = SR.GetString("SR_PropertyTab_Extent");
			this.ultraExpandableGroupBox15.Text = SR.GetString("SR_PropertyTab_Axis");
			this.ultraExpandableGroupBox16.Text = SR.GetString("SR_PropertyTab_Orientation");
			this.ultraExpandableGroupBox17.Text = SR.GetString("SR_PropertyTab_Formatting");

			this.ultraExpandableGroupBox18.Text = SR.GetString("SR_PropertyTab_Value");
			this.ultraExpandableGroupBox24.Text = SR.GetString("SR_PropertyTab_Value");
			this.radialRangeGroupBox.Text = SR.GetString("SR_PropertyTab_Extent");
			this.linearRangeGroupBox.Text = SR.GetString("SR_PropertyTab_Extent");
			this.ultraExpandableGroupBox19.Text = SR.GetString("SR_PropertyTab_Extent");
			this.ultraExpandableGroupBox20.Text = SR.GetString("SR_PropertyTab_Width");
			this.ultraExpandableGroupBox21.Text = SR.GetString("SR_PropertyTab_Orientation");
			this.ultraExpandableGroupBox22.Text = SR.GetString("SR_PropertyTab_WidthAndExtent");
			this.ultraExpandableGroupBox23.Text = SR.GetString("SR_PropertyTab_ValueAndUnits");

			this.ultraExpandableGroupBox25.Text = SR.GetString("SR_PropertyTab_Extent");
			this.ultraExpandableGroupBox26.Text = SR.GetString("SR_PropertyTab_Value");
			this.ultraExpandableGroupBox27.Text = SR.GetString("SR_PropertyTab_Misc");

			this.ultraExpandableGroupBox42.Text = SR.GetString("SR_PropertyTab_Value");
			this.ultraExpandableGroupBox28.Text = SR.GetString("SR_PropertyTab_Extent");
			this.ultraExpandableGroupBox29.Text = SR.GetString("SR_PropertyTab_Radius");
			this.ultraExpandableGroupBox30.Text = SR.GetString("SR_PropertyTab_Spoke");

			this.ultraExpandableGroupBox31.Text = SR.GetString("SR_PropertyTab_Bounds");
			this.ultraExpandableGroupBox32.Text = SR.GetString("SR_PropertyTab_Labels");
			this.annotationCornerExtentGroup.Text = SR.GetString("SR_PropertyTab_Corners");
			this.ultraExpandableGroupBox33.Text = SR.GetString("SR_PropertyTab_Brush");
			this.ultraExpandableGroupBox34.Text = SR.GetString("SR_PropertyTab_Stroke");

			this.ultraExpandableGroupBox35.Text = SR.GetString("SR_PropertyTab_FontBrush");
			this.ultraExpandableGroupBox36.Text = SR.GetString("SR_PropertyTab_UnlitBrush");

			this.ultraExpandableGroupBox37.Text = SR.GetString("SR_PropertyTab_Brush");
			this.ultraExpandableGroupBox38.Text = SR.GetString("SR_PropertyTab_Font");

			this.ultraExpandableGroupBox39.Text = SR.GetString("SR_PropertyTab_Shadow");
			this.ultraExpandableGroupBox40.Text = SR.GetString("SR_PropertyTab_ShadowBrush");
			this.effectsShadowStroke.Text = SR.GetString("SR_PropertyTab_ShadowStroke");

			this.ultraLabel45.Text = this.ultraLabel51.Text = this.ultraLabel24.Text = this.ultraLabel48.Text = SR.GetString("SR_PropertyTab_TickmarkInterval");
			this.ultraLabel46.Text = this.ultraLabel52.Text = this.ultraLabel25.Text = this.ultraLabel49.Text = this.ultraLabel52.Text = SR.GetString("SR_PropertyTab_EndValue");
			this.ultraLabel47.Text = this.ultraLabel53.Text = this.ultraLabel26.Text = this.ultraLabel50.Text = SR.GetString("SR_PropertyTab_StartValue");

			this.ultraLabel42.Text = this.ultraLabel8.Text = SR.GetString("SR_PropertyTab_InnerEnd");
			this.ultraLabel44.Text = this.ultraLabel11.Text = SR.GetString("SR_PropertyTab_InnerStart");
			this.ultraLabel28.Text = this.ultraLabel43.Text = this.ultraLabel66.Text = this.ultraLabel10.Text = this.ultraLabel80.Text = SR.GetString("SR_PropertyTab_Outer");
			this.ultraLabel76.Text = this.ultraLabel67.Text = this.ultraLabel81.Text = SR.GetString("SR_PropertyTab_Inner");
			this.ultraLabel12.Text = this.ultraLabel93.Text = this.ultraLabel34.Text = this.ultraLabel55.Text = this.ultraLabel72.Text = this.ultraLabel63.Text = this.ultraLabel90.Text = this.ultraLabel74.Text = SR.GetString("SR_PropertyTab_End");
			this.ultraLabel13.Text = this.ultraLabel94.Text = this.ultraLabel35.Text = this.ultraLabel56.Text = this.ultraLabel73.Text = this.ultraLabel64.Text = this.ultraLabel89.Text = this.ultraLabel75.Text = this.barStartExtentLabel.Text = SR.GetString("SR_PropertyTab_Start");
			this.ultraLabel61.Text = this.ultraLabel96.Text = this.ultraLabel65.Text = this.ultraLabel103.Text = SR.GetString("SR_PropertyTab_Precision");
			this.ultraLabel62.Text = this.ultraLabel95.Text = this.ultraLabel91.Text = this.ultraLabel102.Text = this.ultraLabel84.Text = SR.GetString("SR_PropertyTab_Value");
			this.needleMeasureLabel.Text = SR.GetString("SR_PropertyTab_Units");
			this.ultraLabel9.Text = this.ultraLabel17.Text = this.ultraLabel29.Text = this.ultraLabel87.Text = this.ultraLabel70.Text = this.ultraLabel4.Text = this.ultraLabel69.Text = SR.GetString("SR_PropertyTab_Extent");
			this.gaugeSquareLabel.Text = SR.GetString("SR_PropertyTab_Square");
			this.ultraLabel22.Text = SR.GetString("SR_PropertyTab_Mode");
			this.ultraLabel68.Text = SR.GetString("SR_PropertyTab_Text");
			this.ultraLabel33.Text = SR.GetString("SR_PropertyTab_Digits");
			this.ultraLabel23.Text = SR.GetString("SR_PropertyTab_DigitSpacing");
			this.ultraLabel18.Text = SR.GetString("SR_PropertyTab_Shape");
			this.ultraLabel19.Text = SR.GetString("SR_PropertyTab_Expansion");
			this.ultraLabel20.Text = SR.GetString("SR_PropertyTab_SplineTension");
			this.ultraLabel14.Text = SR.GetString("SR_PropertyTab_StartAngle");
			this.ultraLabel16.Text = SR.GetString("SR_PropertyTab_InnerExtent");
			this.ultraLabel15.Text = SR.GetString("SR_PropertyTab_EndAngle");
			this.ultraLabel41.Text = this.ultraLabel54.Text = SR.GetString("SR_PropertyTab_Type");
			this.ultraLabel31.Text = this.ultraLabel3.Text = this.ultraLabel57.Text = SR.GetString("SR_PropertyTab_Frequency");
			this.labelSpanMaxLabel.Text = SR.GetString("SR_PropertyTab_SpanMax");
			this.ultraLabel30.Text = this.ultraLabel2.Text = this.ultraLabel77.Text = SR.GetString("SR_PropertyTab_FormatString");
			this.labelOrientationLabel.Text = SR.GetString("SR_PropertyTab_Orientation");
			this.ultraLabel40.Text = this.ultraLabel7.Text = SR.GetString("SR_PropertyTab_RotationAngle");
			this.ultraLabel39.Text = this.ultraLabel6.Text = this.ultraLabel59.Text = SR.GetString("SR_PropertyTab_PreTerminal");
			this.ultraLabel38.Text = this.ultraLabel58.Text = this.ultraLabel5.Text = SR.GetString("SR_PropertyTab_PostInitial");
			this.ultraLabel88.Text = SR.GetString("SR_PropertyTab_Extents");
			this.ultraLabel71.Text = this.ultraLabel92.Text = SR.GetString("SR_PropertyTab_Mid");
			this.ultraLabel85.Text = SR.GetString("SR_PropertyTab_Widths");
			this.ultraLabel86.Text = SR.GetString("SR_PropertyTab_SegmentSpan");
			this.ultraLabel82.Text = this.ultraLabel37.Text = SR.GetString("SR_PropertyTab_Depth");
			this.ultraLabel79.Text = SR.GetString("SR_PropertyTab_Sweep");
			this.ultraLabel83.Text = SR.GetString("SR_PropertyTab_Measure");
			this.ultraLabel78.Text = SR.GetString("SR_PropertyTab_RotationAngle");
			this.ultraLabel36.Text = SR.GetString("SR_PropertyTab_Angle");
			this.ultraLabel1.Text = SR.GetString("SR_PropertyTab_SpanMax");
		}

		private void ValueEditors_ValueChanged(object sender, EventArgs e)
		{
            onValueChanged(e);
		}

        private string CalculateInputMask(Axis axis)
        {
            string inputMask = "nnn";
            NumericAxis naxis = axis as NumericAxis;
            if (naxis != null)
            {
                double minimum = naxis.StartValue;
                double maximum = naxis.EndValue;
            }
            return inputMask;
        }
		#endregion Methods

		#region Dispose

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		#endregion
	}
}
