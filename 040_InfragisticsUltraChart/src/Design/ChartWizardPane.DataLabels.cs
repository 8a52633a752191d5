/*
 * Drives the wizard's data-label section, in which the data-label entry is the item in the current
 * chart type's chart-text collection that matches row -2 and column -2. TColl finds that
 * collection by reflection on ultraChart1, and DataLabels searches it for the entry.
 * UpdateCheckboxes copies the entry's state into checkBox9, FormatString and label4.
 * UpdateChartText writes the checkbox state back, adding or removing the entry, and then redraws
 * the chart. InitLabelsSection builds the format-token patterns and then calls UpdateCheckboxes.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.Win.UltraWinChart;

namespace Infragistics.UltraChart.Design
{

	public partial class ChartWizardPane : UserControl
	{
		/// <summary>
		/// Pairs display text with a property string; ToString returns the text, so a list control
		/// holding instances shows Text.
		/// </summary>
		public class AxisSettings
		{
			string _Text;
			string _Property;

			public AxisSettings(string text, string prop)
			{
				_Property = prop;
				_Text = text;
			}

			public String Text
			{
				get
				{
					return this._Text;
				}
				set
				{
					this._Text = value;
				}
			}

			public String Property
			{
				get
				{
					return this._Property;
				}
				set
				{
					this._Property = value;
				}
			}

			public override string ToString()
			{
				return _Text;
			}
		}

		/// <summary>
		/// Both fonts come from resource strings; float.Parse reads the sizes with the current
		/// culture and throws FormatException if a size resource is not a number.
		/// </summary>
		private void LoadSettings()
		{
			System.Drawing.Font ListBoxFont = new System.Drawing.Font(SR.GetString("SR_ListBoxFontName"), float.Parse(SR.GetString("SR_ListBoxFontSize")));
			System.Drawing.Font DescriptionTextFont = new System.Drawing.Font(SR.GetString("SR_TextFontName"), float.Parse(SR.GetString("SR_TextFontSize")));

			newLabelControl13.Font = newLabelControl14.Font = newLabelControl12.Font = newLabelControl9.Font = newLabelControl8.Font = newLabelControl7.Font = newLabelControl6.Font = newLabelControl5.Font =
				newLabelControl4.Font = newLabelControl3.Font = newLabelControl2.Font = newLabelControl1.Font = label4.Font = label3.Font = label1.Font = DescriptionTextFont;

			listBox4.Font = listBox3.Font = listBox2.Font = listBox1.Font = ListBoxFont;

			this.tabControl1.BackColor = System.Drawing.Color.White;
		}

		private void checkBox9_CheckedChanged(object sender, EventArgs e)
		{
			// Each of these checkbox handlers reruns UpdateChartText, which reads only checkBox9.
			UpdateChartText();
		}

		private void checkBox10_CheckedChanged(object sender, EventArgs e)
		{
			UpdateChartText();
		}

		private void checkBox11_CheckedChanged(object sender, EventArgs e)
		{
			UpdateChartText();
		}

		private void checkBox12_CheckedChanged(object sender, EventArgs e)
		{
			UpdateChartText();
		}

		private void InitLabelsSection()
		{
			// Each pattern matches a token in angle brackets with optional whitespace and an
			// optional ":format" tail, e.g. "<DATA_VALUE:00.00>" gives group 1 ":00.00"; the
			// percent pattern also needs a trailing '%'.
			datValFormat = new Regex(@"<\s*DATA_VALUE\s*(:.+)?\s*>");
			rowLabelFormat = new Regex(@"<\s*ROW_LABEL\s*(:.+)?\s*>");
			colLabelFormat = new Regex(@"<\s*COLUMN_LABEL\s*(:.+)?\s*>");
			percentFormat = new Regex(@"<\s*PERCENT_VALUE\s*(:.+)?\s*>%");
	
			UpdateCheckboxes();
		}

		private void UpdateCheckboxes()
		{
			// Carries the existing entry's format into FormatString, so UpdateChartText reapplies
			// it rather than the default.
			if (DataLabels != null)
				FormatString = DataLabels.ItemFormatString;
			checkBox9.Checked = DataLabels != null;
			if (checkBox9.Checked )
			{
				// Both controls stay enabled only while the chart type exposes a chart-text
				// collection.
				label4.Enabled = checkBox9.Enabled = TColl != null;
			}

			if (label4.Enabled)
				label4.Text = SR.GetString("DS_DataLabels_Text");
			else
				label4.Text = SR.GetString("DS_DataLabels_Text_NotApplicable");
		}

		private void UpdateChartText()
		{
			ChartTextCollection TColl = this.TColl;
			ChartTextAppearance Text = DataLabels;
			
			// When checked, reuse the existing entry or create one keyed to row -2 and column -2,
			// the pair DataLabels searches for.
			if (checkBox9.Checked)
			{
				if (Text == null)
				{
					Text = new ChartTextAppearance();
					Text.SetComponent(ultraChart1);

					Text.Row = -2;
					Text.Column = -2;
				}
			}
			else
			{
				// When unchecked, the entry is removed and the method returns without invalidating
				// the chart.
				if (Text != null)
				{
					TColl.Remove(Text);
				}
				return;
			}

			// An empty or null FormatString falls back to "<DATA_VALUE:00.00>".
			Text.ItemFormatString = string.IsNullOrEmpty(FormatString) ? "<DATA_VALUE:00.00>" : FormatString;
			Text.Visible = true;

			#region Add Data values

			// With no collection, Text is configured but never attached; the chart is still
			// invalidated.
			if (TColl != null)
			{
				// Matches are gathered first and removed afterwards, so the collection is not
				// changed while it is being enumerated. The loop clears every entry that Match
				// accepts for row -2, column -2, and then Text is added back.
				ArrayList textToRemove = new ArrayList();
				foreach (ChartTextAppearance text in TColl)
				{
					if (text.Match(Text.Row, Text.Column))
						textToRemove.Add(text);
				}

				foreach (ChartTextAppearance text in textToRemove)
				{
					TColl.Remove(text);
				}

				if (checkBox9.Checked)
				{
					TColl.Add(Text);
				}
			}
			#endregion Add Data values

			ultraChart1.Invalidate(Shared.Styles.CacheLevel.ChartElementCache);
		}

		/// <summary>
		/// Returns the first entry in TColl that matches row -2, column -2, bound to ultraChart1 by
		/// SetComponent. It is null when there is no collection or no match.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ChartTextAppearance DataLabels
		{
			get
			{
				ChartTextAppearance cta = null;

				ChartTextCollection coll = this.TColl;
				if (coll != null)
				{
					foreach (ChartTextAppearance text in coll)
					{
						if (text.Match(-2, -2))
						{
							cta = text;
							break;
						}
					}

					if (cta != null)
					{
						cta.SetComponent(ultraChart1);
					}
				}

				return cta;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ChartTextCollection TColl
		{
			get
			{
				ChartTextCollection tc = null;
				// Any exception from reflection or from the cast is swallowed, and the property
				// then returns null.
				try
				{
					// Stacked bar and column types read the plain BarChart or ColumnChart
					// appearance; heat-map, 3D heat-map and composite charts have no collection
					// here.
					ChartType chartType;
                    switch (this.ChartType)
                    {
                        case Infragistics.UltraChart.Shared.Styles.ChartType.StackBarChart:
                            chartType = Infragistics.UltraChart.Shared.Styles.ChartType.BarChart;
                            break;
                        case Infragistics.UltraChart.Shared.Styles.ChartType.StackColumnChart:
                            chartType = Infragistics.UltraChart.Shared.Styles.ChartType.ColumnChart;
                            break;
                        case Infragistics.UltraChart.Shared.Styles.ChartType.HeatMapChart:
                        case Infragistics.UltraChart.Shared.Styles.ChartType.HeatMapChart3D:
                        case Infragistics.UltraChart.Shared.Styles.ChartType.Composite:
                            return null;
                        default:
                            chartType = this.ChartType;
                            break;
                    }

					string chartTypeProp;
					// Stacked and step lines share the LineChart property. For example,
					// StackColumnChart resolves to ultraChart1.ColumnChart.ChartText.
					if (chartType == ChartType.StackLineChart || chartType == ChartType.StepLineChart)
					{
						chartTypeProp = "LineChart";
					}
					else
					{
						chartTypeProp = chartType.ToString();
					}

					System.Reflection.PropertyInfo pi = this.ultraChart1.GetType().GetProperty(chartTypeProp);
					if (pi != null)
					{
						// The null index arguments read the property as a non-indexed value.
						object obj = pi.GetValue(this.ultraChart1, System.Reflection.BindingFlags.GetProperty, null, null, null);
						if (obj != null)
						{
							pi = obj.GetType().GetProperty("ChartText");
							if (pi != null)
							{
								object objColl = pi.GetValue(obj, System.Reflection.BindingFlags.GetProperty, null, null, null);
								if (objColl != null)
								{
									tc = (ChartTextCollection)objColl;
								}
							}
						}
					}
				}
				catch { }

				return tc;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ChartType ChartType
		{
			get
			{
				return this.ultraChart1.ChartType;
			}
		}

		/// <summary>
		/// Swaps the hint in label5 for the first two tabs; any other tab leaves the previous text
		/// in place.
		/// </summary>
		private void axisWizardTabControl_SelectedTabChanged(object sender, Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventArgs e)
		{
			if (axisWizardTabControl.SelectedTab == axisWizardTabControl.Tabs[0])
			{
				label5.Text = SR.GetString("DS_CorrectFormatString");
			}
			else if (axisWizardTabControl.SelectedTab == axisWizardTabControl.Tabs[1])
			{
				label5.Text = SR.GetString("DS_AdjustGrid");
			}
		}

	}
}
