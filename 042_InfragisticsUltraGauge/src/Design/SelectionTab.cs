/*
 * Drives a design-time property panel for gauge elements. UpdateTabs shows only the tabs that fit
 * the runtime type of Element and then loads that kind's editors. The loaders (UpdateGauge,
 * UpdateDigitalGauge and UpdateDialLayout, for example) copy the element's properties into the
 * editors. They hold SuspendUpdates true while doing so, so that change events raised by those
 * assignments are ignored. Each *_ValueChanged handler does the reverse: it writes every editor of
 * its group back into Element and then invalidates FactoryClass.Gauge so the preview repaints.
 * Element and SuspendUpdates are shared by all of these methods, so Element has to be set before
 * UpdateTabs runs.
 */
namespace Infragistics.UltraGauge.Design
{
    /// <summary>
    /// A user control to serve as a tab for the design form
    /// </summary>
    public partial class SelectionTab : System.Windows.Forms.UserControl
    {
        #region UpdateTabs

        /// <summary>
        /// Matches on the simple type name of Element, so the namespace is ignored. A type whose
        /// exact name is not listed, such as a subclass, falls to the default branch and every tab
        /// is hidden. A null Element also leaves every tab hidden. Tabs are looked up by key
        /// string, so each key used below must exist in ultraTabControl1.Tabs.
        /// </summary>
        private void UpdateTabs()
        {
            // Everythings not visible before updating
            foreach (Infragistics.Win.UltraWinTabControl.UltraTab tab in this.ultraTabControl1.Tabs)
                tab.Visible = false;

            // This is set visible on every call, even when Element is null and every tab stays
            // hidden.
            this.effectsShadowStroke.Visible = true;

            if (this.Element != null)
            {
                // Each case shows a layout tab plus shared tabs and then calls the method named
                // for that kind. For example, a RadialGaugeNeedle shows needleMarkerLayout,
                // appearance and effects, then runs UpdateNeedleLayout.
                switch (this.Element.GetType().Name)
                {
                    // The digital gauge gets its own layout tab and an extra
                    // digitalGaugeAppearance tab for its font and unlit brushes.
                    case "SegmentedDigitalGauge":
                        this.ultraTabControl1.Tabs["digitalGaugeLayout"].Visible = true;
                        this.ultraTabControl1.Tabs["appearance"].Visible = true;
                        this.ultraTabControl1.Tabs["digitalGaugeAppearance"].Visible = true;
                        this.UpdateDigitalGauge();
                        break;

                    // Linear and radial gauges share one layout tab. UpdateGauge shows the
                    // orientation group only for the linear kind.
                    case "LinearGauge":
                    case "RadialGauge":
                        this.ultraTabControl1.Tabs["gaugeLayout"].Visible = true;
                        this.ultraTabControl1.Tabs["appearance"].Visible = true;
                        this.UpdateGauge();
                        break;

                    case "LinearGaugeScale":
                        this.ultraTabControl1.Tabs["linearScaleLayout"].Visible = true;
                        this.ultraTabControl1.Tabs["appearance"].Visible = true;
                        this.UpdateScaleLayout();
                        break;

                    case "RadialGaugeScale":
                        this.ultraTabControl1.Tabs["radialScaleLayout"].Visible = true;
                        this.ultraTabControl1.Tabs["appearance"].Visible = true;
                        this.ultraTabControl1.Tabs["effects"].Visible = true;
                        this.UpdateScaleLayout();
                        break;

                    case "LinearGaugeBarMarker":
                    case "RadialGaugeBarMarker":
                        this.ultraTabControl1.Tabs["barMarkerLayout"].Visible = true;
                        this.ultraTabControl1.Tabs["appearance"].Visible = true;
                        this.UpdateBarLayout();
                        break;

                    case "LinearGaugeNeedle":
                    case "RadialGaugeNeedle":
                        this.ultraTabControl1.Tabs["needleMarkerLayout"].Visible = true;
                        this.ultraTabControl1.Tabs["appearance"].Visible = true;
                        this.ultraTabControl1.Tabs["effects"].Visible = true;
                        this.UpdateNeedleLayout();
                        break;

                    case "RadialGaugeNeedleAnchor":
                        this.ultraTabControl1.Tabs["anchorLayout"].Visible = true;
                        this.ultraTabControl1.Tabs["appearance"].Visible = true;
                        this.UpdateAnchorLayout();
                        break;

                    case "LinearGaugeRange":
                    case "RadialGaugeRange":
                        this.ultraTabControl1.Tabs["rangeLayout"].Visible = true;
                        this.ultraTabControl1.Tabs["appearance"].Visible = true;
                        this.ultraTabControl1.Tabs["effects"].Visible = true;
                        this.UpdateRangeLayout();
                        break;

                    case "DialAppearance":
                        this.ultraTabControl1.Tabs["dialLayout"].Visible = true;
                        this.ultraTabControl1.Tabs["appearance"].Visible = true;
                        this.ultraTabControl1.Tabs["effects"].Visible = true;
                        this.UpdateDialLayout();
                        break;

                    case "RadialGaugeScaleLabelsAppearance":
                    case "LinearGaugeScaleLabelsAppearance":
                        // Label appearances use the labelsAppearance tab in place of the general
                        // appearance tab.
                        this.ultraTabControl1.Tabs["labelsLayout"].Visible = true;
                        this.ultraTabControl1.Tabs["labelsAppearance"].Visible = true;
                        this.ultraTabControl1.Tabs["effects"].Visible = true;
                        this.UpdateLabelLayout();
                        break;

                    case "LinearGaugeScaleTickmarkAppearance":
                    case "RadialGaugeScaleTickmarkAppearance":
                        this.ultraTabControl1.Tabs["tickmarkLayout"].Visible = true;
                        this.ultraTabControl1.Tabs["appearance"].Visible = true;
                        this.ultraTabControl1.Tabs["effects"].Visible = true;
                        this.UpdateTickmarkLayout();
                        break;

                    case "BoxAnnotation":
                    case "EllipseAnnotation":
                        // Annotations show both the general appearance tab and the
                        // labelsAppearance tab, because they carry a label of their own.
                        this.ultraTabControl1.Tabs["annotations"].Visible = true;
                        this.ultraTabControl1.Tabs["appearance"].Visible = true;
                        this.ultraTabControl1.Tabs["labelsAppearance"].Visible = true;
                        this.UpdateAnnotation();
                        break;

                    case "ShadowGaugeEffect":
                        // A shadow effect on its own gets only the effects tab.
                        this.ultraTabControl1.Tabs["effects"].Visible = true;
                        this.UpdateEffects();
                        break;

                    default:
                        // Any type name not listed above ends with all tabs hidden.
                        foreach (Infragistics.Win.UltraWinTabControl.UltraTab tab in this.ultraTabControl1.Tabs)
                            tab.Visible = false;
                        break;
                }
            }
        }

        #endregion

        #region editor change events

        #region gauge layout

        /// <summary>
        /// Handles every gauge layout editor at once. It ignores sender and writes all of the
        /// group's values each time, not just the one that changed.
        /// </summary>
        private void gauge_ValueChanged(object sender, System.EventArgs e)
        {
            // While a loader is filling the editors, SuspendUpdates is true. Returning here stops
            // those programmatic value changes from being written back into the element
            // half-loaded.
            if (this.SuspendUpdates)
                return;

            Infragistics.UltraGauge.Resources.Gauge gauge = this.Element as Infragistics.UltraGauge.Resources.Gauge;
            if (gauge != null)
            {
                // The editor was filled with a truncated int, so a corner extent of 12.7 becomes
                // 12 after any gauge edit.
                gauge.CornerExtent = (double)this.gaugeCornerExtent.Value;
                if (this.Element is Infragistics.UltraGauge.Resources.LinearGauge)
                {
                    ((Infragistics.UltraGauge.Resources.LinearGauge)this.Element).Orientation = (Infragistics.UltraGauge.Resources.LinearOrientation)
                        System.Enum.Parse(typeof(Infragistics.UltraGauge.Resources.LinearOrientation), this.gaugeOrientation.SelectedItem.DisplayText);
                }

                gauge.Square = this.gaugeSquareCheckBox.Checked;
            }
            // Runs even when Element is not a Gauge, so the preview is redrawn after every change
            // that is not suppressed.
            FactoryClass.Gauge.Invalidate();
        }

        /// <summary>
        /// Writes the digital gauge's editors back in one pass; Mode, Text, CornerExtent, Digits
        /// and DigitSpacing are all reassigned each time.
        /// </summary>
        private void digitalGauge_ValueChanged(object sender, System.EventArgs e)
        {
            if (this.SuspendUpdates)
                return;

            Infragistics.UltraGauge.Resources.SegmentedDigitalGauge digitalGauge = this.Element as Infragistics.UltraGauge.Resources.SegmentedDigitalGauge;
            if (digitalGauge != null)
            {
                // The combo's item order must match the numeric values of SegmentMode, because
                // index 1 becomes the enum value 1.
                digitalGauge.Mode = (Infragistics.UltraGauge.Resources.SegmentMode)this.digitalMode.SelectedIndex;
                digitalGauge.Text = this.digitalText.Text;
                digitalGauge.CornerExtent = (double)this.digitalExtent.Value;
                digitalGauge.Digits = (int)this.digitalDigits.Value;
                digitalGauge.DigitSpacing = (double)this.digitalDigitSpacing.Value;
            }
            FactoryClass.Gauge.Invalidate();
        }

        #endregion

        #region gauge appearance

        /// <summary>
        /// Writes all dial editors back into a DialAppearance element. Angles, extents, tension and
        /// expansion are copied as doubles.
        /// </summary>
        private void dialEditors_ValueChanged(object sender, System.EventArgs e)
        {
            if (this.SuspendUpdates)
                return;

            Infragistics.UltraGauge.Resources.DialAppearance dial = this.Element as Infragistics.UltraGauge.Resources.DialAppearance;
            if (dial != null)
            {
                dial.StartAngle = (double)this.dialStartAngle.Value;
                dial.EndAngle = (double)this.dialEndAngle.Value;
                dial.InnerExtent = (double)this.dialInnerExtent.Value;
                dial.CornerExtent = (double)this.dialCornerExtent.Value;
                dial.CornerSplineTension = (double)this.dialCornerSplineTension.Value;
                dial.Expansion = (double)this.dialExpansion.Value;

                // Shape is chosen by comparing the selected item's DataValue text with the
                // lowercase strings "elliptical" and "rectangular". Any other value leaves Shape
                // unchanged.
                if (this.dialShapeCombo.SelectedItem.DataValue.ToString() == "elliptical")
                {
                    dial.Shape = Infragistics.UltraGauge.Resources.DialShape.Elliptical;
                }
                else if (this.dialShapeCombo.SelectedItem.DataValue.ToString() == "rectangular")
                {
                    dial.Shape = Infragistics.UltraGauge.Resources.DialShape.Rectangular;
                }
            }
        }

        /// <summary>
        /// Handles both scale kinds in one handler. Each block runs only when Element casts to that
        /// scale type, and both end with a single invalidate.
        /// </summary>
        private void scaleEditors_ValueChanged(object sender, System.EventArgs e)
        {
            if (this.SuspendUpdates)
                return;

            Infragistics.UltraGauge.Resources.RadialGaugeScale radialScale = this.Element as Infragistics.UltraGauge.Resources.RadialGaugeScale;
            if (radialScale != null)
            {
                radialScale.StartAngle = (double)this.scaleStartAngle.Value;
                radialScale.EndAngle = (double)this.scaleEndAngle.Value;
                radialScale.InnerExtentStart = (double)this.scaleInnerExtentStart.Value;
                radialScale.InnerExtentEnd = (double)this.scaleInnerExtentEnd.Value;
                radialScale.OuterExtent = (double)this.scaleOuterExtentRadial.Value;

                // Axis combo index 1 builds a numeric axis and index 2 a time axis. Any other
                // index, including 0 or none selected, removes the axis by setting it to null. A
                // fresh axis object replaces the old one on every edit.
                if (this.radialAxisTypeCombo.SelectedIndex == 1)
                {
                    Infragistics.UltraGauge.Resources.NumericAxis numericAxis = new Infragistics.UltraGauge.Resources.NumericAxis();
                    // If any of the three assignments throws, the catch overwrites all three with
                    // a 0 to 10 range and an interval of 1, even those already set. The finally
                    // block attaches the axis in both cases.
                    try
                    {
                        numericAxis.StartValue = (double)this.radialNumericStart.Value;
                        numericAxis.EndValue = (double)this.radialNumericEnd.Value;
                        numericAxis.TickmarkInterval = (double)this.radialNumericInterval.Value;
                    }
                    catch
                    {
                        numericAxis.StartValue = 0;
                        numericAxis.EndValue = 10;
                        numericAxis.TickmarkInterval = 1;
                    }
                    finally
                    {
                        radialScale.Axis = numericAxis;
                    }
                }
                else if (this.radialAxisTypeCombo.SelectedIndex == 2)
                {
                    Infragistics.UltraGauge.Resources.TimeAxis timeAxis = new Infragistics.UltraGauge.Resources.TimeAxis();
                    // The start and end values are unboxed straight to DateTime, so these editors
                    // must hold DateTime values.
                    timeAxis.StartValue = (System.DateTime)this.radialTimeStart.Value;
                    timeAxis.EndValue = (System.DateTime)this.radialTimeEnd.Value;

                    int interHour;
                    int interMinutes;
                    int interSeconds;
                    int interMillisecond;

                    // The four interval parts come from sections 0, 2, 4 and 6 of the mask editor.
                    // If any one section's text does not parse as an integer, all four become
                    // zero, not just the bad one.
                    try
                    {
                        interHour = System.Int32.Parse(this.radialTimeInterval.Sections[0].GetText());
                        interMinutes = System.Int32.Parse(this.radialTimeInterval.Sections[2].GetText());
                        interSeconds = System.Int32.Parse(this.radialTimeInterval.Sections[4].GetText());
                        interMillisecond = System.Int32.Parse(this.radialTimeInterval.Sections[6].GetText());
                    }
                    catch
                    {
                        interHour = 0;
                        interMinutes = 0;
                        interSeconds = 0;
                        interMillisecond = 0;
                    }

                    // When the parse fell back, all four arguments are 0 and the tickmark interval
                    // is a zero TimeSpan.
                    System.TimeSpan timeSpan = new System.TimeSpan(interHour, interMinutes, interSeconds, interMillisecond);
                    timeAxis.TickmarkInterval = timeSpan;

                    radialScale.Axis = timeAxis;
                }
                else
                {
                    radialScale.Axis = null;
                }

            }

            // Mirrors the radial block using the linear editors. Here the layout is given by
            // start, end, inner and outer extents rather than angles.
            Infragistics.UltraGauge.Resources.LinearGaugeScale linearScale = this.Element as Infragistics.UltraGauge.Resources.LinearGaugeScale;
            if (linearScale != null)
            {
                linearScale.StartExtent = (double)this.scaleStartExtent.Value;
                linearScale.EndExtent = (double)this.scaleEndExtent.Value;
                linearScale.InnerExtent = (double)this.scaleInnerExtent.Value;
                linearScale.OuterExtent = (double)this.scaleOuterExtent.Value;

                if (this.linearAxisTypeCombo.SelectedIndex == 1)
                {
                    Infragistics.UltraGauge.Resources.NumericAxis numericAxis = new Infragistics.UltraGauge.Resources.NumericAxis();
                    // As in the radial block, a throw in any assignment resets the axis to 0 to 10
                    // with an interval of 1, and the axis is still attached.
                    try
                    {
                        numericAxis.StartValue = (double)this.linearNumericStart.Value;
                        numericAxis.EndValue = (double)this.linearNumericEnd.Value;
                        numericAxis.TickmarkInterval = (double)this.linearNumericInterval.Value;
                    }
                    catch
                    {
                        numericAxis.StartValue = 0;
                        numericAxis.EndValue = 10;
                        numericAxis.TickmarkInterval = 1;
                    }
                    finally
                    {
                        linearScale.Axis = numericAxis;
                    }
                }
                else if (this.linearAxisTypeCombo.SelectedIndex == 2)
                {
                    Infragistics.UltraGauge.Resources.TimeAxis timeAxis = new Infragistics.UltraGauge.Resources.TimeAxis();
                    timeAxis.StartValue = (System.DateTime)this.linearTimeStart.Value;
                    timeAxis.EndValue = (System.DateTime)this.linearTimeEnd.Value;

                    int interHour;
                    int interMinutes;
                    int interSeconds;
                    int interMillisecond;

                    // Same rule as the radial case: any unparseable section makes the whole
                    // interval zero.
                    try
                    {
                        interHour = System.Int32.Parse(this.linearTimeInterval.Sections[0].GetText());
                        interMinutes = System.Int32.Parse(this.linearTimeInterval.Sections[2].GetText());
                        interSeconds = System.Int32.Parse(this.linearTimeInterval.Sections[4].GetText());
                        interMillisecond = System.Int32.Parse(this.linearTimeInterval.Sections[6].GetText());
                    }
                    catch
                    {
                        interHour = 0;
                        interMinutes = 0;
                        interSeconds = 0;
                        interMillisecond = 0;
                    }

                    System.TimeSpan timeSpan = new System.TimeSpan(interHour, interMinutes, interSeconds, interMillisecond);
                    timeAxis.TickmarkInterval = timeSpan;

                    linearScale.Axis = timeAxis;
                }
                else
                {
                    linearScale.Axis = null;
                }
            }

            FactoryClass.Gauge.Invalidate();
        }

        /// <summary>
        /// Writes the base label properties for both scale kinds. It then adds the radial-only
        /// orientation and span maximum when the cast succeeds.
        /// </summary>
        private void labelEditors_ValueChanged(object sender, System.EventArgs e)
        {
            if (this.SuspendUpdates)
                return;

            Infragistics.UltraGauge.Resources.GaugeScaleLabelsAppearance labels = this.Element as Infragistics.UltraGauge.Resources.GaugeScaleLabelsAppearance;
            if (labels != null)
            {
                labels.PreTerminal = (double)this.labelPreTerminal.Value;
                labels.PostInitial = (double)this.labelPostInitial.Value;
                labels.RotationAngle = (double)this.labelRotationAngle.Value;
                labels.Extent = (double)this.labelExtent.Value;
                labels.FormatString = this.labelFormatString.Text;
                labels.Frequency = (double)this.labelFrequency.Value;

                Infragistics.UltraGauge.Resources.RadialGaugeScaleLabelsAppearance radialLabels = this.Element as Infragistics.UltraGauge.Resources.RadialGaugeScaleLabelsAppearance;
                if (radialLabels != null)
                {
                    // Index-to-enum cast, so the labelOrientation items must be ordered like
                    // RadialLabelOrientation's values.
                    radialLabels.Orientation = (Infragistics.UltraGauge.Resources.RadialLabelOrientation)this.labelOrientation.SelectedIndex;
                    radialLabels.SpanMaximum = (double)this.labelSpanMax.Value;
                }
            }
            FactoryClass.Gauge.Invalidate();
        }

        /// <summary>
        /// Writes a range's start and end values plus the extents for its radial or linear kind.
        /// </summary>
        private void rangeEditors_ValueChanged(object sender, System.EventArgs e)
        {
            if (this.SuspendUpdates)
                return;

            Infragistics.UltraGauge.Resources.GaugeRange range = this.Element as Infragistics.UltraGauge.Resources.GaugeRange;
            if (range != null)
            {
                // The scale's axis decides which pair of editors supplies the values. A time axis
                // uses the date editors; any other axis, or none (null is not a TimeAxis), uses
                // the numeric editors.
                if (range.Scale.Axis is Infragistics.UltraGauge.Resources.TimeAxis)
                {
                    range.StartValue = this.rangeStartDate.Value;
                    range.EndValue = this.rangeEndDate.Value;
                }
                else
                {
                    range.StartValue = this.rangeStart.Value;
                    range.EndValue = this.rangeEnd.Value;
                }

                // Radial ranges take a start and end inner extent. Linear ranges below take a
                // single inner extent.
                Infragistics.UltraGauge.Resources.RadialGaugeRange radialRange = this.Element as Infragistics.UltraGauge.Resources.RadialGaugeRange;
                if (radialRange != null)
                {
                    radialRange.InnerExtentStart = (double)this.rangeInnerStart.Value;
                    radialRange.InnerExtentEnd = (double)this.rangeInnerEnd.Value;
                    radialRange.OuterExtent = (double)this.rangeOuter.Value;
                }

                Infragistics.UltraGauge.Resources.LinearGaugeRange linearRange = this.Element as Infragistics.UltraGauge.Resources.LinearGaugeRange;
                if (linearRange != null)
                {
                    linearRange.InnerExtent = (double)this.linearRangeInnerExtent.Value;
                    linearRange.OuterExtent = (double)this.linearRangeOuterExtent.Value;
                }
            }
            FactoryClass.Gauge.Invalidate();
        }

        /// <summary>
        /// Writes tickmark extents, pre-terminal, post-initial and frequency for either scale kind.
        /// </summary>
        private void tickmarkEditors_ValueChanged(object sender, System.EventArgs e)
        {
            if (this.SuspendUpdates)
                return;

            Infragistics.UltraGauge.Resources.GaugeScaleTickmarkAppearance tickmark = this.Element as Infragistics.UltraGauge.Resources.GaugeScaleTickmarkAppearance;
            if (tickmark != null)
            {
                tickmark.StartExtent = (double)this.tickmarkStartExtent.Value;
                tickmark.EndExtent = (double)this.tickmarkEndExtent.Value;
                tickmark.PreTerminal = (double)this.tickmarkPreTerminal.Value;
                tickmark.PostInitial = (double)this.tickmarkPostInitial.Value;
                tickmark.Frequency = (double)this.tickmarkFrequency.Value;

                Infragistics.UltraGauge.Resources.RadialGaugeScaleTickmarkAppearance radialTickmark = this.Element as Infragistics.UltraGauge.Resources.RadialGaugeScaleTickmarkAppearance;
                // Radial and linear tickmarks read their widths from the same two editors.
                if (radialTickmark != null)
                {
                    radialTickmark.StartWidth = (int)this.tickmarkStartWidth.Value;
                    radialTickmark.EndWidth = (int)this.tickmarkEndWidth.Value;
                }

                Infragistics.UltraGauge.Resources.LinearGaugeScaleTickmarkAppearance linearTickmark = this.Element as Infragistics.UltraGauge.Resources.LinearGaugeScaleTickmarkAppearance;
                if (linearTickmark != null)
                {
                    linearTickmark.StartWidth = (int)this.tickmarkStartWidth.Value;
                    linearTickmark.EndWidth = (int)this.tickmarkEndWidth.Value;
                }
            }

            FactoryClass.Gauge.Invalidate();
        }

        #endregion

        #region marker layout

        /// <summary>
        /// Writes a needle's value, precision, widths and extents. The radial and linear blocks
        /// each run only when their cast succeeds.
        /// </summary>
        private void needleEditors_ValueChanged(object sender, System.EventArgs e)
        {
            if (this.SuspendUpdates)
                return;

            Infragistics.UltraGauge.Resources.RadialGaugeNeedle radialNeedle = this.Element as Infragistics.UltraGauge.Resources.RadialGaugeNeedle;
            if (radialNeedle != null)
            {
                // On a time axis, the value and precision come from the date and span editors;
                // otherwise they come from the numeric editors. Null is not a TimeAxis, so a
                // missing axis takes the numeric branch.
                if (radialNeedle.Scale.Axis is Infragistics.UltraGauge.Resources.TimeAxis)
                {
                    radialNeedle.Value = this.needleValueDateTime.Value;
                    radialNeedle.Precision = this.needlePrecisionSpan.Value;
                }
                else
                {
                    radialNeedle.Value = this.needleValue.Value;
                    radialNeedle.Precision = this.needlePrecision.Value;
                }

                // Only the radial needle takes a width measure, cast from the combo index, so the
                // needleMeasure item order must follow Measure's values.
                radialNeedle.WidthMeasure = (Infragistics.UltraGauge.Resources.Measure)this.needleMeasure.SelectedIndex;
                radialNeedle.StartWidth = (double)this.needleStartWidth.Value;
                radialNeedle.MidWidth = (double)this.needleMidWidth.Value;
                radialNeedle.EndWidth = (double)this.needleEndWidth.Value;
                radialNeedle.StartExtent = (double)this.needleStartExtent.Value;
                radialNeedle.MidExtent = (double)this.needleMidExtent.Value;
                radialNeedle.EndExtent = (double)this.needleEndExtent.Value;
            }

            // The linear needle reuses every width and extent editor of the radial one but has no
            // measure setting.
            Infragistics.UltraGauge.Resources.LinearGaugeNeedle linearNeedle = this.Element as Infragistics.UltraGauge.Resources.LinearGaugeNeedle;
            if (linearNeedle != null)
            {
                if (linearNeedle.Scale.Axis is Infragistics.UltraGauge.Resources.TimeAxis)
                {
                    linearNeedle.Value = this.needleValueDateTime.Value;
                    linearNeedle.Precision = this.needlePrecisionSpan.Value;
                }
                else
                {
                    linearNeedle.Value = this.needleValue.Value;
                    linearNeedle.Precision = this.needlePrecision.Value;
                }

                linearNeedle.StartWidth = (double)this.needleStartWidth.Value;
                linearNeedle.MidWidth = (double)this.needleMidWidth.Value;
                linearNeedle.EndWidth = (double)this.needleEndWidth.Value;
                linearNeedle.StartExtent = (double)this.needleStartExtent.Value;
                linearNeedle.MidExtent = (double)this.needleMidExtent.Value;
                linearNeedle.EndExtent = (double)this.needleEndExtent.Value;
            }

            FactoryClass.Gauge.Invalidate();
        }

        /// <summary>
        /// Writes the needle anchor's extent, radius, radius measure and spoke shape. RadiusMeasure
        /// is an index-to-enum cast like the needle's measure.
        /// </summary>
        private void anchor_ValueChanged(object sender, System.EventArgs e)
        {
            if (this.SuspendUpdates)
                return;

            Infragistics.UltraGauge.Resources.RadialGaugeNeedleAnchor anchor = this.Element as Infragistics.UltraGauge.Resources.RadialGaugeNeedleAnchor;
            if (anchor != null)
            {
                anchor.Extent = (double)this.anchorExtent.Value;
                anchor.Radius = (double)this.anchorRadius.Value;
                anchor.RadiusMeasure = (Infragistics.UltraGauge.Resources.Measure)this.anchorRadiusMeasure.SelectedIndex;
                anchor.SpokeDepth = (double)this.anchorSpokeDepth.Value;
                anchor.SpokeSweep = (double)this.anchorSpokeSweep.Value;
            }
            FactoryClass.Gauge.Invalidate();
        }

        /// <summary>
        /// Writes a bar marker's value, precision and geometry. The editor values are assigned
        /// without casts here.
        /// </summary>
        private void barEditors_ValueChanged(object sender, System.EventArgs e)
        {
            if (this.SuspendUpdates)
                return;

            Infragistics.UltraGauge.Resources.RadialGaugeBarMarker radialBar = this.Element as Infragistics.UltraGauge.Resources.RadialGaugeBarMarker;
            if (radialBar != null)
            {
                // The scale's axis type picks the date and span editors or the numeric editors, as
                // for needles.
                if (radialBar.Scale.Axis is Infragistics.UltraGauge.Resources.TimeAxis)
                {
                    radialBar.Value = this.barValueDateTime.Value;
                    radialBar.Precision = this.barPrecisionSpan.Value;
                }
                else
                {
                    radialBar.Value = this.barValue.Value;
                    radialBar.Precision = this.barPrecision.Value;
                }

                radialBar.InnerExtent = this.barInnerExtent.Value;
                radialBar.OuterExtent = this.barOuterExtent.Value;
                radialBar.StartAngle = this.barStartAngle.Value;
                radialBar.SegmentSpan = this.barSegmentSpan.Value;
            }

            // Linear bars take a start extent and a bulb span in place of the radial start angle.
            Infragistics.UltraGauge.Resources.LinearGaugeBarMarker linearBar = this.Element as Infragistics.UltraGauge.Resources.LinearGaugeBarMarker;
            if (linearBar != null)
            {
                if (linearBar.Scale.Axis is Infragistics.UltraGauge.Resources.TimeAxis)
                {
                    linearBar.Value = this.barValueDateTime.Value;
                    linearBar.Precision = this.barPrecisionSpan.Value;
                }
                else
                {
                    linearBar.Value = this.barValue.Value;
                    linearBar.Precision = this.barPrecision.Value;
                }

                linearBar.InnerExtent = this.barInnerExtent.Value;
                linearBar.OuterExtent = this.barOuterExtent.Value;
                linearBar.StartExtent = this.barStartExtent.Value;
                linearBar.BulbSpan = this.barStartAngle.Value;
                linearBar.SegmentSpan = this.barSegmentSpan.Value;
            }
            FactoryClass.Gauge.Invalidate();
        }

        #endregion

        #region annotation layout

        /// <summary>
        /// Both annotation kinds take the label's format string and rotation angle from the same
        /// editors. Only the box also takes a corner extent.
        /// </summary>
        private void annotationEditors_ValueChanged(object sender, System.EventArgs e)
        {
            if (this.SuspendUpdates)
                return;

            Infragistics.UltraGauge.Resources.BoxAnnotation boxAnnotation = this.Element as Infragistics.UltraGauge.Resources.BoxAnnotation;
            if (boxAnnotation != null)
            {
                boxAnnotation.Label.FormatString = this.annotationFormatString.Text;
                boxAnnotation.Label.RotationAngle = (double)this.annotationRotationAngle.Value;
                boxAnnotation.CornerExtent = (double)this.annotationCornerExtent.Value;
            }
            Infragistics.UltraGauge.Resources.EllipseAnnotation ellipseAnnotation = this.Element as Infragistics.UltraGauge.Resources.EllipseAnnotation;
            if (ellipseAnnotation != null)
            {
                ellipseAnnotation.Label.FormatString = this.annotationFormatString.Text;
                ellipseAnnotation.Label.RotationAngle = (double)this.annotationRotationAngle.Value;
            }
            FactoryClass.Gauge.Invalidate();
        }

        #endregion

        #region effects

        /// <summary>
        /// Writes the shadow angle and depth for whichever element is selected.
        /// </summary>
        private void effects_ValueChanged(object sender, System.EventArgs e)
        {
            if (this.SuspendUpdates)
                return;

            if (this.Element != null)
            {
                // Looks up a property named Shadow on the runtime type by reflection, so any
                // element kind that exposes one is handled without a cast per type. If none
                // exists, only the redraw happens.
                System.Reflection.PropertyInfo propertyshdw = this.Element.GetType().GetProperty("Shadow");
                if (propertyshdw != null)
                {
                    // The property value is cast to Shadow and changed in place. The element is
                    // not reassigned, so the change reaches the element through the object it
                    // returned.
                    Infragistics.UltraGauge.Resources.Shadow shdw = (Infragistics.UltraGauge.Resources.Shadow)propertyshdw.GetValue(this.Element, null);
                    shdw.Angle = (double)this.effectsAngle.Value;
                    shdw.Depth = (int)this.effectsDepth.Value;
                }
            }
            FactoryClass.Gauge.Invalidate();
        }

        #endregion

        #endregion

        #region initializing

        /// <summary>
        /// Loads the gauge editors from a Gauge element. SuspendUpdates is held true for the whole
        /// load so gauge_ValueChanged ignores the events these assignments raise, and it is cleared
        /// at the end.
        /// </summary>
        private void UpdateGauge()
        {
            Infragistics.UltraGauge.Resources.Gauge gaugeContainer = this.Element as Infragistics.UltraGauge.Resources.Gauge;
            if (gaugeContainer != null)
            {
                this.SuspendUpdates = true;

                // The orientation group is hidden first and shown again below only for a
                // LinearGauge, so a radial gauge never shows it.
                this.gaugeOrientationGroupBox.Visible = false;

                // The bounds and margin editors get the element itself rather than copied values.
                this.gaugeBoundsEditor.Element = this.Element;
                this.gaugeMarginEditor.Element = this.Element;
                // The cast to int truncates toward zero, for example 12.7 is shown as 12.
                this.gaugeCornerExtent.Value = (int)gaugeContainer.CornerExtent;
                if (gaugeContainer.Square)
                {
                    this.gaugeSquareCheckBox.Checked = true;
                }
                else
                {
                    this.gaugeSquareCheckBox.Checked = false;
                }

                // The shared appearance editors are pointed at this element's fill and stroke
                // brushes.
                this.appearanceBrushEditor.SetBrush(this.Element);
                this.appearanceStrokeEditor.SetBrush(this.Element, BrushType.StrokeBrush);

                Infragistics.UltraGauge.Resources.LinearGauge linearGauge = this.Element as Infragistics.UltraGauge.Resources.LinearGauge;
                if (linearGauge != null)
                {
                    this.gaugeOrientationGroupBox.Visible = true;
                    // Orientation is shown by its enum name, which gauge_ValueChanged later parses
                    // back from the selected item's display text.
                    this.gaugeOrientation.Text = linearGauge.Orientation.ToString();
                }

                this.SuspendUpdates = false;
            }
        }

        /// <summary>
        /// Loads the digital gauge editors under SuspendUpdates, including its font and unlit brush
        /// editors, which only this kind uses.
        /// </summary>
        private void UpdateDigitalGauge()
        {
            Infragistics.UltraGauge.Resources.SegmentedDigitalGauge digitalGauge = this.Element as Infragistics.UltraGauge.Resources.SegmentedDigitalGauge;
            if (digitalGauge != null)
            {
                this.SuspendUpdates = true;


                this.digitalBounds.Element = this.Element;
                this.digitalMargin.Element = this.Element;
                this.appearanceBrushEditor.SetBrush(this.Element);
                this.appearanceStrokeEditor.SetBrush(this.Element, BrushType.StrokeBrush);
                this.digitalFontBrush.SetBrush(this.Element, BrushType.DigitalFontBrush);
                this.digitalUnlitBrush.SetBrush(this.Element, BrushType.DigitalUnlitBrush);


                // Mode is shown by name, but digitalGauge_ValueChanged reads it back by index. The
                // combo's item text and item order must both line up with SegmentMode.
                this.digitalMode.Text = digitalGauge.Mode.ToString();
                this.digitalText.Text = digitalGauge.Text;
                this.digitalExtent.Value = digitalGauge.CornerExtent;
                this.digitalDigits.Value = digitalGauge.Digits;
                this.digitalDigitSpacing.Value = digitalGauge.DigitSpacing;

                this.SuspendUpdates = false;
            }
        }

        /// <summary>
        /// Loads the dial editors, the shared appearance editors and the effects editors from a
        /// DialAppearance element under SuspendUpdates.
        /// </summary>
        private void UpdateDialLayout()
        {
            Infragistics.UltraGauge.Resources.DialAppearance dial = this.Element as Infragistics.UltraGauge.Resources.DialAppearance;
            if (dial != null)
            {
                this.SuspendUpdates = true;

                this.appearanceBrushEditor.SetBrush(this.Element);
                this.appearanceStrokeEditor.SetBrush(this.Element, BrushType.StrokeBrush);

                this.dialBoundsEditor.Element = this.Element;

                this.dialStartAngle.Value = dial.StartAngle;
                this.dialEndAngle.Value = dial.EndAngle;
                this.dialInnerExtent.Value = dial.InnerExtent;
                this.dialCornerExtent.Value = dial.CornerExtent;
                // Tension above 1 is shown as 1, for example 1.5 appears as 1. Because
                // dialEditors_ValueChanged writes every dial editor back, the stored tension
                // becomes 1 after any dial edit.
                this.dialCornerSplineTension.Value = System.Math.Min(dial.CornerSplineTension, 1);
                this.dialExpansion.Value = dial.Expansion;
                // The shape is selected by its enum value, while the handler reads the item's
                // DataValue. The item at each index must carry the matching "elliptical" or
                // "rectangular" value.
                this.dialShapeCombo.SelectedIndex = (int)dial.Shape;

                // The effects editors are filled from the dial's shadow here because the
                // DialAppearance case in UpdateTabs also shows the effects tab.
                this.effectsAngle.Value = dial.Shadow.Angle;
                this.effectsDepth.Value = dial.Shadow.Depth;
                this.effectsBrush.SetBrush(this.Element, BrushType.ShadowBrush);
                this.effectsStrokeEditor.SetBrush(this.Element, BrushType.ShadowStrokeBrush);

                this.SuspendUpdates = false;
            }
        }

        #endregion
    }
}
