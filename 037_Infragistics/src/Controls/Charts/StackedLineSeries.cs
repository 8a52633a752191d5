/*
 * Horizontally stacked line series that creates its native series counterpart, renders once its
 * template is applied, and reports axis ranges: item positions on the X axis and the prepared
 * minimum and maximum on the Y axis.
 */
namespace Infragistics.Controls.Charts
{
	/// <summary>
	/// Represents a PM related type.
	/// </summary>
	[Infragistics.Portable.Runtime.WidgetCreatableNonLeafAttribute()]
	internal class StackedLineSeries : HorizontalStackedSeriesBase
	{
		#region NativeSeries

		internal override Infragistics.Win.DataVisualization.Series CreateExternalObject()
		{
			// The native series receives this instance.
			return new Infragistics.Win.DataVisualization.StackedLineSeries(this);
		}

		#endregion // NativeSeries

		#region Overrides

		public StackedLineSeries()
		{
			this.DefaultStyleKey = typeof(StackedLineSeries);
		}

		[Infragistics.Portable.Runtime.JAVASuppressWidgetMemberAttribute()]
		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();

			this.RenderSeries(false);
		}

		protected internal override AxisRange GetRange(Axis axis)
		{
			if (this.ItemsSource == null)
				return null;
			if (axis == this.XAxis)
			{
				// With five items the range is 0 to 4.
				return new AxisRange(0, this.FastItemsSource.Count - 1);
			}
			else if (axis == this.YAxis)
			{
				// Runs before Minimum and Maximum are read.
				this.PrepareData();
				return new AxisRange(this.Minimum, this.Maximum);
			}

			// Any axis other than these two has no range.
			return null;
		}

		internal override CategoryMode PreferredCategoryMode(CategoryAxisBase axis)
		{
			return Charts.CategoryMode.Mode0;
		}

		#endregion // Overrides
	}
}
