/*
 * Copies the properties of the gauge element held in this.Element into the designer tab's editor
 * controls, and handles the two axis-type combo boxes that send edits back through
 * scaleEditors_ValueChanged. There is one Update method per kind of element: scale, label, range,
 * tickmark, needle, anchor, bar marker, annotation and shadow effect. Each one sets SuspendUpdates
 * to true before it writes controls and back to false afterwards. Inside, `as` casts pick the
 * radial or the linear variant, and each check runs on its own. Some editors are shared, such as
 * the shadow angle and depth controls, the brush editors and barStartAngle, and their meaning or
 * visibility changes with the element type. The needle and bar methods also write back to the
 * element when its Value cannot be parsed for the axis type.
 */
using System;
using System.ComponentModel.Design;
using Infragistics.UltraGauge.Resources;

namespace Infragistics.UltraGauge.Design {
	public partial class SelectionTab : System.Windows.Forms.UserControl {
		#region Layout updates (from objects to controls)

		/// <summary>
		/// Fills the shared brush editors first, then the radial or linear scale groups. Radial
		/// values are assigned as they are, while the linear dimensions and numeric axis values are
		/// cast to int, which drops any fraction, so an extent of 12.7 shows as 12.
		/// </summary>
		private void UpdateScaleLayout() {
            this.SuspendUpdates = true;

            // These two editors are set before any type check, so they receive the element even
            // when it is neither a radial nor a linear scale.
            this.appearanceBrushEditor.SetBrush(this.Element);
            this.appearanceStrokeEditor.SetBrush(this.Element, BrushType.StrokeBrush);

            // The radial and linear checks are separate if blocks rather than if/else, so
            // whichever cast succeeds fills its own controls and the other block is skipped.
            RadialGaugeScale radialGaugeScale = this.Element as RadialGaugeScale;
		    if (radialGaugeScale != null)
		    {
                this.scaleStartAngle.Value = radialGaugeScale.StartAngle;
                this.scaleEndAngle.Value = radialGaugeScale.EndAngle;
                this.scaleInnerExtentStart.Value = radialGaugeScale.InnerExtentStart;
                this.scaleInnerExtentEnd.Value = radialGaugeScale.InnerExtentEnd;
                this.scaleOuterExtentRadial.Value = radialGaugeScale.OuterExtent;
                this.effectsAngle.Value = radialGaugeScale.Shadow.Angle;
                this.effectsDepth.Value = radialGaugeScale.Shadow.Depth;
                this.effectsBrush.SetBrush(this.Element, BrushType.ShadowBrush);
                this.effectsStrokeEditor.SetBrush(this.Element, BrushType.ShadowStrokeBrush);

                // Axis
                if (radialGaugeScale.Axis is NumericAxis)
                {
                    // The combo index encodes the axis kind: 0 is none, 1 is numeric and 2 is
                    // time. radialAxisTypeCombo_ValueChanged turns index 1 into tab 0 and index 2
                    // into tab 1, so this order must stay in step with that handler and with the
                    // tab order.
                    this.radialAxisTypeCombo.SelectedIndex = 1;
                    NumericAxis numericAxis = (radialGaugeScale.Axis as NumericAxis);
                    this.radialNumericStart.Value = numericAxis.StartValue;
                    this.radialNumericEnd.Value = numericAxis.EndValue;
                    this.radialNumericInterval.Value = numericAxis.TickmarkInterval;
                }
                else if (radialGaugeScale.Axis is TimeAxis)
                {
                    this.radialAxisTypeCombo.SelectedIndex = 2;
                    TimeAxis timeAxis = (radialGaugeScale.Axis as TimeAxis);
                    this.radialTimeStart.Value = timeAxis.StartValue;
                    this.radialTimeEnd.Value = timeAxis.EndValue;
                    // Built as days:hours:minutes:seconds with no zero padding and no
                    // milliseconds. For example, an interval of 1 day, 2 hours, 5 minutes and 0
                    // seconds is shown as "1:2:5:0".
                    this.radialTimeInterval.Text = timeAxis.TickmarkInterval.Days + ":" +
                                                   timeAxis.TickmarkInterval.Hours + ":" +
                                                   timeAxis.TickmarkInterval.Minutes + ":" +
                                                   timeAxis.TickmarkInterval.Seconds;
                }
                else
                {
                    // Also reached when Axis is null, because `is` is false for null, so any axis
                    // that is neither numeric nor time hides the axis tab.
                    this.radialAxisTypeCombo.SelectedIndex = 0;
                    this.radialAxisTypeTab.Visible = false;
                }
		    }

            LinearGaugeScale linearGaugeScale = this.Element as LinearGaugeScale;
		    if (linearGaugeScale != null)
		    {
                // Dimensions
                this.scaleStartExtent.Value = (int)linearGaugeScale.StartExtent;
                // Each extent goes through an (int) cast, which truncates toward zero, for example
                // 99.9 becomes 99.
                this.scaleEndExtent.Value = (int)linearGaugeScale.EndExtent;
                this.scaleInnerExtent.Value = (int)linearGaugeScale.InnerExtent;
                this.scaleOuterExtent.Value = (int)linearGaugeScale.OuterExtent;

                // Axis
                if (linearGaugeScale.Axis is NumericAxis)
                {
                    this.linearAxisTypeCombo.SelectedIndex = 1;
                    NumericAxis numericAxis = (linearGaugeScale.Axis as NumericAxis);
                    // Unlike the radial branch, the start, end and interval are cast to int here,
                    // so a fractional interval such as 0.5 shows as 0.
                    this.linearNumericStart.Value = (int)numericAxis.StartValue;
                    this.linearNumericEnd.Value = (int)numericAxis.EndValue;
                    this.linearNumericInterval.Value = (int)numericAxis.TickmarkInterval;
                }
                else if (linearGaugeScale.Axis is TimeAxis)
                {
                    this.linearAxisTypeCombo.SelectedIndex = 2;
                    TimeAxis timeAxis = (linearGaugeScale.Axis as TimeAxis);
                    // The time start and end are passed as object to the linear date editors,
                    // while the radial branch assigns them without a cast.
                    this.linearTimeStart.Value = (object)timeAxis.StartValue;
                    this.linearTimeEnd.Value = (object)timeAxis.EndValue;
                    this.linearTimeInterval.Text = timeAxis.TickmarkInterval.Days + ":" +
                                                   timeAxis.TickmarkInterval.Hours + ":" +
                                                   timeAxis.TickmarkInterval.Minutes + ":" +
                                                   timeAxis.TickmarkInterval.Seconds;
                }
                else
                {
                    // Same index code as the radial combo: 0 means no numeric or time axis, and
                    // the axis tab is hidden.
                    this.linearAxisTypeCombo.SelectedIndex = 0;
                    this.linearAxisTypeTab.Visible = false;
                }
            }
		    this.SuspendUpdates = false;
		}

		/// <summary>
		/// Writes controls only when Element is a GaugeScaleLabelsAppearance. The radial subtype
		/// shows the span-maximum and orientation controls and the linear subtype hides them. For
		/// any other element nothing is written, but SuspendUpdates is still toggled.
		/// </summary>
		private void UpdateLabelLayout()
		{
            this.SuspendUpdates = true;

            GaugeScaleLabelsAppearance labelAppearance = this.Element as GaugeScaleLabelsAppearance;
            if (labelAppearance != null)
            {
                // The shadow brush is set here, but the shadow stroke editor is hidden rather than
                // filled for labels.
                this.effectsBrush.SetBrush(this.Element, BrushType.ShadowBrush);
                this.effectsShadowStroke.Visible = false;
                this.labelBrushEditor.SetBrush(this.Element);
                // The font editor takes the element itself rather than a brush, so it reads the
                // font from the element on its own.
                this.labelFontEditor.Element = this.Element;
                // All the numeric label properties are cast to int before they reach the editors,
                // so fractional values are truncated.
                this.labelPreTerminal.Value = (int)labelAppearance.PreTerminal;
                this.labelPostInitial.Value = (int)labelAppearance.PostInitial;
                this.labelRotationAngle.Value = (int)labelAppearance.RotationAngle;
                this.labelExtent.Value = (int)labelAppearance.Extent;
                this.labelFormatString.Text = labelAppearance.FormatString;
                // FormatString is copied as text, and a null FormatString simply clears the text
                // box.
                this.labelFrequency.Value = (int)labelAppearance.Frequency;

                // Radial
                RadialGaugeScaleLabelsAppearance radialAppearance = this.Element as RadialGaugeScaleLabelsAppearance;
                // Only radial label appearances have Orientation and SpanMaximum, so these four
                // controls are made visible here and hidden again in the linear branch below.
                if (radialAppearance != null)
                {
                    this.labelSpanMaxLabel.Visible = true;
                    this.labelSpanMax.Visible = true;
                    this.labelOrientationLabel.Visible = true;
                    this.labelOrientation.Visible = true;
                    // Orientation is shown through its ToString text rather than as a selected
                    // item.
                    this.labelOrientation.Text = radialAppearance.Orientation.ToString();
                    this.labelSpanMax.Value = (int)radialAppearance.SpanMaximum;
                    // The shadow angle is cast to int here, while the depth is assigned as it is.
                    this.effectsAngle.Value = (int)radialAppearance.Shadow.Angle;
                    this.effectsDepth.Value = radialAppearance.Shadow.Depth;
                }

                // Linear
                 LinearGaugeScaleLabelsAppearance linearAppearance = this.Element as LinearGaugeScaleLabelsAppearance;
                // For a label type that matches neither subtype, the span and orientation controls
                // keep whatever visibility the last element left them with.
                if (linearAppearance != null)
                {
                    this.labelSpanMaxLabel.Visible = false;
                    this.labelSpanMax.Visible = false;
                    this.labelOrientationLabel.Visible = false;
                    this.labelOrientation.Visible = false;
                    this.effectsAngle.Value = (int)linearAppearance.Shadow.Angle;
                    this.effectsDepth.Value = linearAppearance.Shadow.Depth;
                }

            }
            this.SuspendUpdates = false;
		}

		/// <summary>
		/// Fills the brush and shadow editors for any element, then the value editors according to
		/// the owning scale's axis type, and then the radial or linear extent tab.
		/// </summary>
		private void UpdateRangeLayout()
		{
		    this.SuspendUpdates = true;
            this.appearanceBrushEditor.SetBrush(this.Element);
            this.appearanceStrokeEditor.SetBrush(this.Element, BrushType.StrokeBrush);

            this.effectsBrush.SetBrush(this.Element, BrushType.ShadowBrush);
            this.effectsStrokeEditor.SetBrush(this.Element, BrushType.ShadowStrokeBrush);

		    GaugeRange gaugeRange = this.Element as GaugeRange;
		    if (gaugeRange != null)
		    {
                // The scale's axis decides the editor: a time axis uses the date pickers, and
                // every other axis, including a null one, falls through to the numeric editors.
                if (gaugeRange.Scale.Axis is TimeAxis)
                {
                    this.rangeAxisTypeTab.Tabs["timeAxis"].Selected = true;
                    DateTime startDateTime;
                    DateTime endDateTime;
                    // Both ends must be non-null and parse as dates through their ToString text,
                    // which DateTime.TryParse reads with the current culture. If either end fails,
                    // both pickers are cleared. For example, a start of "abc" with a valid end
                    // leaves both pickers null, and the range itself is left unchanged.
                    if (gaugeRange.StartValue != null && gaugeRange.EndValue != null && DateTime.TryParse(gaugeRange.StartValue.ToString(), out startDateTime) && DateTime.TryParse(gaugeRange.EndValue.ToString(), out endDateTime))
                    {
                        this.rangeStartDate.Value = startDateTime;
                        this.rangeEndDate.Value = endDateTime;
                    }
                    else
                    {
                        this.rangeStartDate.Value = null;
                        this.rangeEndDate.Value = null;
                    }
                }
                else
                {
                    this.rangeAxisTypeTab.Tabs["numericAxis"].Selected = true;
                    double startValue;
                    double endValue;
                    // Same all-or-nothing rule for numbers: if either end is null or not numeric,
                    // both editors show 0d. The range's own values are not rewritten.
                    if (gaugeRange.StartValue != null && gaugeRange.EndValue != null && double.TryParse(gaugeRange.StartValue.ToString(), out startValue) && double.TryParse(gaugeRange.EndValue.ToString(), out endValue))
                    {
                        this.rangeStart.Value = startValue;
                        this.rangeEnd.Value = endValue;
                    }
                    else
                    {
                        this.rangeStart.Value = 0d;
                        this.rangeEnd.Value = 0d;
                    }

                    NumericAxis axis = gaugeRange.Scale.Axis as NumericAxis;
                    if (axis != null)
                    {
                        // The current SuspendScrolling value is saved and restored instead of
                        // being set back to false, so a suspension already in force stays on. The
                        // bounds are truncated to int, so an axis from 0.5 to 99.9 gives a scroll
                        // range of 0 to 99.
                        bool suspend = this.rangeStart.SuspendScrolling;
                        this.rangeStart.SuspendScrolling = true;
                        this.rangeStart.ScrollBarMin = (int)axis.StartValue;
                        this.rangeStart.ScrollBarMax = (int)axis.EndValue;
                        this.rangeStart.SuspendScrolling = suspend;

                        suspend = this.rangeEnd.SuspendScrolling;
                        this.rangeEnd.SuspendScrolling = true;
                        this.rangeEnd.ScrollBarMin = (int)axis.StartValue;
                        this.rangeEnd.ScrollBarMax = (int)axis.EndValue;
                        this.rangeEnd.SuspendScrolling = suspend;
                    }
                }
		    }

		    RadialGaugeRange radialGaugeRange = this.Element as RadialGaugeRange;
		    if (radialGaugeRange != null)
		    {
                // Selects the radial tab by key. A RadialGaugeRange and a LinearGaugeRange never
                // share a tab, because only one of the two casts can succeed.
                this.rangeSelectionTab.Tabs["radialRange"].Selected = true;
                this.rangeInnerStart.Value = radialGaugeRange.InnerExtentStart;
                this.rangeInnerEnd.Value = radialGaugeRange.InnerExtentEnd;
                this.rangeOuter.Value = radialGaugeRange.OuterExtent;
                this.effectsAngle.Value = radialGaugeRange.Shadow.Angle;
                this.effectsDepth.Value = radialGaugeRange.Shadow.Depth;
            }
		    // The linear extents use their own controls, but both branches write to the same
		    // effectsAngle and effectsDepth editors.
		    LinearGaugeRange linearGaugeRange = this.Element as LinearGaugeRange;
		    if (linearGaugeRange != null)
		    {
                this.rangeSelectionTab.Tabs["linearRange"].Selected = true;
                this.linearRangeInnerExtent.Value = linearGaugeRange.InnerExtent;
                this.linearRangeOuterExtent.Value = linearGaugeRange.OuterExtent;
                this.effectsAngle.Value = linearGaugeRange.Shadow.Angle;
                this.effectsDepth.Value = linearGaugeRange.Shadow.Depth;
            
            }

            this.SuspendUpdates = false;
		}

		/// <summary>
		/// Unlike the scale and range methods, the brush editors are filled only inside the base
		/// tickmark check, so an element that is not a tickmark leaves every control untouched.
		/// </summary>
		private void UpdateTickmarkLayout()
		{
		    this.SuspendUpdates = true;

		    GaugeScaleTickmarkAppearance gaugeScaleTickmarkAppearance = this.Element as GaugeScaleTickmarkAppearance;

		    if (gaugeScaleTickmarkAppearance != null)
		    {
                this.appearanceBrushEditor.SetBrush(this.Element);
                this.appearanceStrokeEditor.SetBrush(this.Element, BrushType.StrokeBrush);

                this.effectsBrush.SetBrush(this.Element, BrushType.ShadowBrush);
                this.effectsStrokeEditor.SetBrush(this.Element, BrushType.ShadowStrokeBrush);

                // The start, end, pre-terminal, post-initial and frequency values come from the
                // base tickmark type and are assigned without int casts.
                this.tickmarkStartExtent.Value = gaugeScaleTickmarkAppearance.StartExtent;
                this.tickmarkEndExtent.Value = gaugeScaleTickmarkAppearance.EndExtent;
                this.tickmarkPreTerminal.Value = gaugeScaleTickmarkAppearance.PreTerminal;
                this.tickmarkPostInitial.Value = gaugeScaleTickmarkAppearance.PostInitial;
                this.tickmarkFrequency.Value = gaugeScaleTickmarkAppearance.Frequency;
                
                // The radial and linear tickmark subtypes both have StartWidth and EndWidth and
                // feed the same width and shadow editors.
                RadialGaugeScaleTickmarkAppearance radialTickmarkAppearance = this.Element as RadialGaugeScaleTickmarkAppearance;

		        if (radialTickmarkAppearance != null)
		        {
                    this.tickmarkStartWidth.Value = radialTickmarkAppearance.StartWidth;
                    this.tickmarkEndWidth.Value = radialTickmarkAppearance.EndWidth;
                    this.effectsAngle.Value = radialTickmarkAppearance.Shadow.Angle;
                    this.effectsDepth.Value = radialTickmarkAppearance.Shadow.Depth;
                }
                LinearGaugeScaleTickmarkAppearance linearTickMarkAppearance = this.Element as LinearGaugeScaleTickmarkAppearance;
		        if (linearTickMarkAppearance != null)
		        {
                    this.tickmarkStartWidth.Value = linearTickMarkAppearance.StartWidth;
                    this.tickmarkEndWidth.Value = linearTickMarkAppearance.EndWidth;
                    this.effectsAngle.Value = linearTickMarkAppearance.Shadow.Angle;
                    this.effectsDepth.Value = linearTickMarkAppearance.Shadow.Depth;
                    
                }
            }

            this.SuspendUpdates = false;
		}

		private void UpdateNeedleLayout()
		{
            // Fills the brush editors for any element, then the radial or linear needle controls.
            // For radial and linear needles, a Value that cannot be parsed for the scale's axis is
            // reset on the needle itself, to null on a time axis and to 0 otherwise.
            this.SuspendUpdates = true;

            this.appearanceBrushEditor.SetBrush(this.Element);
            this.appearanceStrokeEditor.SetBrush(this.Element, BrushType.StrokeBrush);

            this.effectsBrush.SetBrush(this.Element, BrushType.ShadowBrush);
            this.effectsStrokeEditor.SetBrush(this.Element, BrushType.ShadowStrokeBrush);

            // Radial
		    RadialGaugeNeedle radialGaugeNeedle = this.Element as RadialGaugeNeedle;
		    if (radialGaugeNeedle != null)
		    {

		        // The width-measure control exists only for radial needles. It is shown here and
		        // hidden again in the linear branch.
		        this.needleMeasure.Visible = true;
		        this.needleMeasureLabel.Visible = true;

                // Dimension
                // WidthMeasure (needle measure)
		        this.needleMeasure.Text = radialGaugeNeedle.WidthMeasure.ToString();
                //Start Width
		        this.needleStartWidth.Value = radialGaugeNeedle.StartWidth;
                // Mid Width
		        this.needleMidWidth.Value = radialGaugeNeedle.MidWidth;
                // End Width
		        this.needleEndWidth.Value = radialGaugeNeedle.EndWidth;

                // Axis
                // Value
		        if (radialGaugeNeedle.Value != null)
		        {
		            // Runs only when Value is non-null. A radial needle with a null Value leaves
		            // both value editors showing whatever they held before, and its tab is not
		            // switched.
		            if (radialGaugeNeedle.Scale.Axis is TimeAxis)
		            {
                        this.needleTimeAxisTab.Tabs["timeAxis"].Selected = true;
		                DateTime dateTime;
		                if (DateTime.TryParse(radialGaugeNeedle.Value.ToString(), out dateTime))
		                {
                            this.needleValueDateTime.Value = dateTime;
                        }
		                else
		                {
		                    // A value that does not parse as a date is cleared on the needle
		                    // itself, so showing the element in the designer changes the element.
		                    radialGaugeNeedle.Value = null;
		                    this.needleValueDateTime.Value = null;
		                }
		            }
		            else
		            {
                        // Any axis other than a time axis is handled as numeric. A Value whose
                        // text does not parse as a double, such as "abc", is replaced by 0 on the
                        // needle.
                        this.needleTimeAxisTab.Tabs["numericAxis"].Selected = true;
                        double d;
		                if (double.TryParse(radialGaugeNeedle.Value.ToString(), out d))
		                {
                            this.needleValue.Value = d;
                        }
		                else
		                {
		                    radialGaugeNeedle.Value = 0;
		                    this.needleValue.Value = 0;
		                }
		            }
		        }

		        // Precision
		        if (radialGaugeNeedle.Precision != null && radialGaugeNeedle.Precision.ToString() == "")
		        {
		            this.needlePrecision.Value = 0;
		        }
                else if (radialGaugeNeedle.Precision != null && !(radialGaugeNeedle.Precision is DateTime))
		        {
		            this.needlePrecision.Value = Convert.ToDouble(radialGaugeNeedle.Precision);
		        }
		        else if (radialGaugeNeedle.Precision is DateTime)
		        {
                    // The span editor is given the DateTime through an explicit unboxing cast,
                    // which the is-check above guarantees will succeed.
                    this.needlePrecisionSpan.Value = (DateTime)radialGaugeNeedle.Precision;
                }

                // Extents
                this.needleStartExtent.Value = radialGaugeNeedle.StartExtent;			// Start
                this.needleMidExtent.Value = radialGaugeNeedle.MidExtent;			// Mid
		        this.needleEndExtent.Value = radialGaugeNeedle.EndExtent;			// End

		        // The shadow angle and depth are assigned without casts here, unlike the label and
		        // effect methods.
		        this.effectsAngle.Value = radialGaugeNeedle.Shadow.Angle;
		        this.effectsDepth.Value = radialGaugeNeedle.Shadow.Depth;

                // Set min/max for the scrollbar based on the axis values.
                NumericAxis axis = radialGaugeNeedle.Scale.Axis as NumericAxis;
                // Only a numeric axis sets the range. Unlike UpdateRangeLayout, SuspendScrolling
                // is not switched while the bounds change, and the values are truncated to int.
                if (axis != null)
                {
                    this.needleValue.ScrollBarMin = (int)axis.StartValue;
                    this.needleValue.ScrollBarMax = (int)axis.EndValue;
                }
            }

            // The else branch of this check runs for every element that is not a linear needle,
            // including radial needles. So the value group box is titled with the ValueAndUnits
            // resource except when a linear needle is shown.
            LinearGaugeNeedle linearGaugeNeedle = this.Element as LinearGaugeNeedle;
            if (linearGaugeNeedle != null)
            {
                // A linear needle has no width measure, so the measure control and its label are
                // hidden and the group box uses the plain Value title.
                this.ultraExpandableGroupBox23.Text = UltraGauge.Design.SR.GetString("SR_PropertyTab_Value");
                this.needleMeasure.Visible = false;
                this.needleMeasureLabel.Visible = false;

                // Dimension
                // Start Width
                this.needleStartWidth.Value = linearGaugeNeedle.StartWidth;
                // Mid Width
                this.needleMidWidth.Value = linearGaugeNeedle.MidWidth;
                // End Width
                this.needleEndWidth.Value = linearGaugeNeedle.EndWidth;

                // Axis
                // Value
                if (linearGaugeNeedle.Scale.Axis is TimeAxis)
                {
                    this.needleTimeAxisTab.Tabs["timeAxis"].Selected = true;
                    DateTime dateTime;
                    // Here the null check is part of the condition, so a null Value takes the
                    // failure path and is written back as null.
                    if (linearGaugeNeedle.Value != null && DateTime.TryParse(linearGaugeNeedle.Value.ToString(), out dateTime))
                    {
                        // The date picker is given the original Value object, not the parsed
                        // dateTime as in the radial branch.
                        this.needleValueDateTime.Value = linearGaugeNeedle.Value;
                    }
                    else
                    {
                        linearGaugeNeedle.Value = null;
                        this.needleValueDateTime.Value = null;
                    }

                    // On a time axis, Precision is passed to the span editor whatever its runtime
                    // type, without the DateTime check the radial branch makes.
                    this.needlePrecisionSpan.Value = linearGaugeNeedle.Precision;
                }
                else
                {
                    this.needleTimeAxisTab.Tabs["numericAxis"].Selected = true;
                    double d;
                    if (linearGaugeNeedle.Value != null && double.TryParse(linearGaugeNeedle.Value.ToString(), out d))
                    {
                        this.needleValue.Value = d;
                    }
                    else
                    {
                        // A null or non-numeric Value resets the needle's Value to 0.
                        linearGaugeNeedle.Value = 0;
                        this.needleValue.Value = 0;
                    }

                    if (linearGaugeNeedle.Precision != null && linearGaugeNeedle.Precision.ToString() == "")
                    {
                        this.needlePrecision.Value = 0;
                    }
                    else
                    {
                        this.needlePrecision.Value = Convert.ToDouble(linearGaugeNeedle.Precision);
                    }
                }

                // Extents
                this.needleStartExtent.Value = linearGaugeNeedle.StartExtent;			// Start
                this.needleMidExtent.Value = linearGaugeNeedle.MidExtent;			// Mid
                this.needleEndExtent.Value = linearGaugeNeedle.EndExtent;			// End

                this.effectsAngle.Value = linearGaugeNeedle.Shadow.Angle;
                this.effectsDepth.Value = linearGaugeNeedle.Shadow.Depth;

                // Set min/max for the scrollbar based on the axis values.
                NumericAxis axis = linearGaugeNeedle.Scale.Axis as NumericAxis;
                // Like the radial branch, the range is set only for a numeric axis, and on a time
                // axis the old scrollbar bounds stay in place.
                if (axis != null)
                {
                    this.needleValue.ScrollBarMin = (int)axis.StartValue;
                    this.needleValue.ScrollBarMax = (int)axis.EndValue;
                }
            }
            else
            {
                this.ultraExpandableGroupBox23.Text = UltraGauge.Design.SR.GetString("SR_PropertyTab_ValueAndUnits");
            }

		    this.SuspendUpdates = false;
		}

		/// <summary>
		/// Handles only radial needle anchors. SuspendUpdates is toggled inside the check, so for
		/// any other element this method leaves the flag and all the controls untouched.
		/// </summary>
		private void UpdateAnchorLayout()
		{
		    RadialGaugeNeedleAnchor gaugeNeedleAnchor = this.Element as RadialGaugeNeedleAnchor;
		    if (gaugeNeedleAnchor != null)
		    {
                this.SuspendUpdates = true;

                this.appearanceBrushEditor.SetBrush(this.Element);
                this.appearanceStrokeEditor.SetBrush(this.Element, BrushType.StrokeBrush);

                // Each numeric anchor property is cast to int, so fractions are dropped, for
                // example a SpokeSweep of 30.6 shows as 30.
                this.anchorExtent.Value = (int)gaugeNeedleAnchor.Extent;
                this.anchorRadius.Value = (int)gaugeNeedleAnchor.Radius;
                // RadiusMeasure is shown through its ToString text.
                this.anchorRadiusMeasure.Text = gaugeNeedleAnchor.RadiusMeasure.ToString();
                this.anchorSpokeDepth.Value = (int)gaugeNeedleAnchor.SpokeDepth;
                this.anchorSpokeSweep.Value = (int)gaugeNeedleAnchor.SpokeSweep;

                this.SuspendUpdates = false;
            }
		}

		/// <summary>
		/// Fills the brush editors for any element, then either the radial or the linear bar marker
		/// controls. The value and precision rules match the needle ones, and an unparseable Value
		/// is written back to the marker.
		/// </summary>
		private void UpdateBarLayout()
		{
            this.SuspendUpdates = true;

            this.appearanceBrushEditor.SetBrush(this.Element);
            this.appearanceStrokeEditor.SetBrush(this.Element, BrushType.StrokeBrush);

            RadialGaugeBarMarker radialGaugeBarMarker = this.Element as RadialGaugeBarMarker;
		    if (radialGaugeBarMarker != null)
		    {
                #region Radial Value / Precision

                // On a time axis, the Value must be non-null and parse as a date. Otherwise both
                // the picker and the marker's Value are set to null.
                if (radialGaugeBarMarker.Scale.Axis is TimeAxis)
                {
                    this.barMarkerTimeAxisTab.Tabs["timeAxis"].Selected = true;
                    DateTime startTime;
                    if (radialGaugeBarMarker.Value != null && DateTime.TryParse(radialGaugeBarMarker.Value.ToString(), out startTime))
                    {
                        this.barValueDateTime.Value = startTime;
                    }
                    else
                    {
                        this.barValueDateTime.Value = null;
                        radialGaugeBarMarker.Value = null;
                    }

                    // Precision goes straight to the span editor, whatever its type.
                    this.barPrecisionSpan.Value = radialGaugeBarMarker.Precision;
                }
                else
                {
                    this.barMarkerTimeAxisTab.Tabs["numericAxis"].Selected = true;
                    double d;
                    if (radialGaugeBarMarker.Value != null && double.TryParse(radialGaugeBarMarker.Value.ToString(), out d))
                    {
                        this.barValue.Value = d;
                    }
                    else
                    {
                        this.barValue.Value = 0d;
                        // A null or non-numeric Value is replaced by 0 on the marker itself.
                        radialGaugeBarMarker.Value = 0;
                    }
                    
                    if (radialGaugeBarMarker.Precision != null && radialGaugeBarMarker.Precision.ToString() == "")
                    {
                        this.barPrecision.Value = 0d;
                    }
                    else
                    {
                        this.barPrecision.Value = Convert.ToDouble(radialGaugeBarMarker.Precision);
                    }
                }
                #endregion

                #region Radial Dimensisons

                // barStartAngle is shared. For radial markers it edits StartAngle with a maximum
                // of 360 under the StartAngle caption, and the linear branch points it at BulbSpan
                // with a maximum of 100. The caption and limits are set before Value so that an
                // angle up to 360 fits.
                this.barMarkerMiscProp1.Text = UltraGauge.Design.SR.GetString("SR_PropertyTab_StartAngle");
		        this.barStartAngle.ScrollBarMax = 360;
		        this.barStartAngle.NumericEditor.MaxValue = 360;
                this.barStartExtentLabel.Visible = false;
                // Radial markers have no start extent, so that control and its label are hidden,
                // and the linear branch shows them again.
                this.barStartExtent.Visible = false;
                this.barInnerExtent.Value = radialGaugeBarMarker.InnerExtent;
                this.barOuterExtent.Value = radialGaugeBarMarker.OuterExtent;
                this.barStartAngle.Value = radialGaugeBarMarker.StartAngle;
                this.barSegmentSpan.Value = radialGaugeBarMarker.SegmentSpan;
                #endregion

                // The scrollbar bounds come from a numeric axis only and are truncated to int.
                NumericAxis axis = radialGaugeBarMarker.Scale.Axis as NumericAxis;
                if (axis != null)
                {
                    this.barValue.ScrollBarMin = (int) axis.StartValue;
                    this.barValue.ScrollBarMax = (int) axis.EndValue;
                }
            }
		    LinearGaugeBarMarker linearGaugeBarMarker = this.Element as LinearGaugeBarMarker;
		    if (linearGaugeBarMarker != null)
		    {
                #region Linear Value / Precision

                if (linearGaugeBarMarker.Scale.Axis is TimeAxis)
                {
                    this.barMarkerTimeAxisTab.Tabs["timeAxis"].Selected = true;
                    DateTime startTime;
                    if (linearGaugeBarMarker.Value != null && DateTime.TryParse(linearGaugeBarMarker.Value.ToString(), out startTime))
                    {
                        this.barValueDateTime.Value = startTime;
                    }
                    else
                    {
                        this.barValueDateTime.Value = null;
                        linearGaugeBarMarker.Value = null;
                    }

                    this.barPrecisionSpan.Value = linearGaugeBarMarker.Precision;
                }

                else
                {
                    this.barMarkerTimeAxisTab.Tabs["numericAxis"].Selected = true;
                    double d;
                    if (linearGaugeBarMarker.Value != null && double.TryParse(linearGaugeBarMarker.Value.ToString(), out d))
                    {
                        this.barValue.Value = d;
                    }
                    else
                    {
                        this.barValue.Value = 0d;
                        linearGaugeBarMarker.Value = 0;
                    }

                    if (linearGaugeBarMarker.Precision != null && linearGaugeBarMarker.Precision.ToString() == "")
                    {
                        this.barPrecision.Value = 0d;
                    }
                    else
                    {
                        this.barPrecision.Value = Convert.ToDouble(linearGaugeBarMarker.Precision);
                    }
                }
                #endregion

                #region Linear Dimensisons

                // Switches the shared control to its BulbSpan meaning: the caption changes and the
                // maximum drops to 100 before the value is set.
                this.barMarkerMiscProp1.Text = UltraGauge.Design.SR.GetString("SR_PropertyTab_BulbSpan");
                this.barStartAngle.ScrollBarMax = 100;
                this.barStartAngle.NumericEditor.MaxValue = 100;
                this.barStartExtentLabel.Visible = true;
                this.barStartExtent.Visible = true;
                this.barInnerExtent.Value = linearGaugeBarMarker.InnerExtent;
                this.barOuterExtent.Value = linearGaugeBarMarker.OuterExtent;
                // BulbSpan is cast to double before it is assigned to the shared editor.
                this.barStartAngle.Value = (double)linearGaugeBarMarker.BulbSpan;
                this.barSegmentSpan.Value = linearGaugeBarMarker.SegmentSpan;
                this.barStartExtent.Value = linearGaugeBarMarker.StartExtent;
                #endregion

                // Same bounds rule as the radial marker: set only for a numeric axis, with the
                // axis ends truncated to int.
                NumericAxis axis = linearGaugeBarMarker.Scale.Axis as NumericAxis;
                if (axis != null)
                {
                    this.barValue.ScrollBarMin = (int)axis.StartValue;
                    this.barValue.ScrollBarMax = (int)axis.EndValue;
                }
            }

            this.SuspendUpdates = false;
		}

		/// <summary>
		/// Fills the brush, label-font and bounds editors for any element, then the format string
		/// and rotation for box or ellipse annotations. Only box annotations show the corner-extent
		/// group.
		/// </summary>
		private void UpdateAnnotation()
		{
            this.SuspendUpdates = true;

            this.appearanceBrushEditor.SetBrush(this.Element);
            this.appearanceStrokeEditor.SetBrush(this.Element, BrushType.StrokeBrush);

            // The same labelBrushEditor used for scale labels is pointed at the annotation's label
            // brush by passing AnnotationLabelBrush.
            this.labelBrushEditor.SetBrush(this.Element, BrushType.AnnotationLabelBrush);
            this.labelFontEditor.Element = this.Element;



            // The bounds editor is given the element itself and reads the bounds from it.
            annotationBounds.Element = this.Element;

            BoxAnnotation boxAnnotation = this.Element as BoxAnnotation;
		    if (boxAnnotation != null)
		    {
                this.annotationCornerExtentGroup.Visible = true;
                this.annotationFormatString.Text = boxAnnotation.Label.FormatString;
                // The rotation angle and corner extent are cast to int, so fractions are dropped.
                this.annotationRotationAngle.Value = (int)boxAnnotation.Label.RotationAngle;
                this.annotationCornerExtent.Value = (int)boxAnnotation.CornerExtent;
            }
		    EllipseAnnotation ellipseAnnotation = this.Element as EllipseAnnotation;
		    if (ellipseAnnotation != null)
		    {
                // Ellipses have no corner extent, so the group is hidden here and shown again only
                // when a box annotation is loaded.
                this.annotationCornerExtentGroup.Visible = false;
                this.annotationFormatString.Text = ellipseAnnotation.Label.FormatString;
                this.annotationRotationAngle.Value = (int)ellipseAnnotation.Label.RotationAngle;
            }
            
            this.SuspendUpdates = false;
		}

		/// <summary>
		/// Fills the shadow editors only for a ShadowGaugeEffect, and for any other element it only
		/// toggles SuspendUpdates.
		/// </summary>
		private void UpdateEffects() {
            this.SuspendUpdates = true;
		    ShadowGaugeEffect shadowGaugeEffect = this.Element as ShadowGaugeEffect;
		    if (shadowGaugeEffect != null)
		    {
                this.effectsStrokeEditor.SetBrush(this.Element, BrushType.ShadowStrokeBrush);
                this.effectsBrush.SetBrush(this.Element, BrushType.ShadowBrush);

                // The shadow angle is cast to int while the depth is assigned as it is, the same
                // as in the label methods.
                this.effectsAngle.Value = (int)shadowGaugeEffect.Shadow.Angle;
                this.effectsDepth.Value = shadowGaugeEffect.Shadow.Depth;
            }
            
            
            this.SuspendUpdates = false;
		}

		#endregion

		#region Events (where the controls update the elements)

		/// <summary>
		/// An index of 0 or below, including -1 when nothing is selected, hides the axis tab.
		/// Otherwise the tab at index minus 1 is selected, so 1 (numeric) opens tab 0 and 2 (time)
		/// opens tab 1. The change is then passed on to scaleEditors_ValueChanged with the same
		/// sender and arguments.
		/// </summary>
		private void linearAxisTypeCombo_ValueChanged(object sender, EventArgs e)
		{
			if (this.linearAxisTypeCombo.SelectedIndex <= 0)
				this.linearAxisTypeTab.Visible = false;
			else
			{
				this.linearAxisTypeTab.Visible = true;
                // This depends on the tab order matching the combo order, numeric first and time
                // second, which is the order UpdateScaleLayout writes its index codes in.
                this.linearAxisTypeTab.Tabs[this.linearAxisTypeCombo.SelectedIndex - 1].Selected = true;
			}

		    this.scaleEditors_ValueChanged(sender, e);
		}

		/// <summary>
		/// The same mapping for the radial combo: 0 or below hides the tab, and 1 or 2 selects tab
		/// 0 or tab 1 before scaleEditors_ValueChanged is called.
		/// </summary>
		private void radialAxisTypeCombo_ValueChanged(object sender, EventArgs e)
		{
			if (this.radialAxisTypeCombo.SelectedIndex <= 0)
				this.radialAxisTypeTab.Visible = false;
			else
			{
				this.radialAxisTypeTab.Visible = true;
                this.radialAxisTypeTab.Tabs[this.radialAxisTypeCombo.SelectedIndex - 1].Selected = true;
			}

		    this.scaleEditors_ValueChanged(sender, e);
		}
		#endregion

        /// <summary>
        /// Has an empty body, so changing the selected tab runs no code here.
        /// </summary>
        private void ultraTabControl1_SelectedTabChanged(object sender, Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventArgs e)
        {

        }

        /// <summary>
        /// Has an empty body, so loading that control runs no code here.
        /// </summary>
        private void tickmarkEndExtent_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Has an empty body, so a click on the label runs no code here.
        /// </summary>
        private void ultraLabel83_Click(object sender, EventArgs e)
        {

        }




	}
}
