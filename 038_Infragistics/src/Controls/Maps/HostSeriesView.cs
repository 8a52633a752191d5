/*
 * Copies the settings that every geographic map series host shares onto the chart series it hosts.
 * OnHostedSeriesUpdated pushes the whole set when the hosted series changes. Subclasses override
 * it, call this version first and then add their own properties. The remaining methods forward one
 * property at a time, and none of them checks HostedSeries for null.
 */
using Infragistics.Controls.Charts;
using Infragistics.Portable;
using System.ComponentModel;

namespace Infragistics.Controls.Maps
{
	/// <summary>
	/// Implements the view logic of GeographicMapSeriesHost
	/// </summary>
	/// <remarks>
	/// <para class="body">
	/// This view implementation offers a wide API for observing bindings between SeriesViewer properties and Series properties
	/// </para>
	/// </remarks>
	[EditorBrowsable(EditorBrowsableState.Never)]
	internal class HostSeriesView : SeriesView
	{
		#region Constructors

		public HostSeriesView(GeographicMapSeriesHost model)
			: base(model)
		{
			// Typed reference to the host model, read by every method below.
			this.HostModel = model;
		}

		#endregion

		#region Private Properties

		private GeographicMapSeriesHost HostModel { get; set; }

		#endregion

		#region Protected Methods

		/// <summary>
		/// Adds nothing to the base behaviour; it only forwards both rendering contexts.
		/// </summary>
		protected internal override void OnContextProvided(RenderingContext context, RenderingContext hitContext)
		{
			base.OnContextProvided(context, hitContext);
		}

		#endregion

		#region Internal Observe Methods

		/// <summary>
		/// Index, Brush and Outline are copied only here; this class has no separate update method
		/// for them.
		/// </summary>
		internal virtual void OnHostedSeriesUpdated()
		{
		    this.HostModel.HostedSeries.ItemsSource = this.HostModel.ItemsSource;
		    this.HostModel.HostedSeries.Index = this.HostModel.Index;
		    this.HostModel.HostedSeries.Brush = this.HostModel.Brush;
		    this.HostModel.HostedSeries.Outline = this.HostModel.Outline;
		    this.HostModel.HostedSeries.Resolution = this.HostModel.Resolution;
		    this.HostModel.HostedSeries.TransitionDuration = this.HostModel.TransitionDuration;
		    this.HostModel.HostedSeries.Opacity = this.HostModel.Opacity;
		}

		internal void OnItemsSourceUpdated()
		{
		    this.HostModel.HostedSeries.ItemsSource = this.HostModel.ItemsSource;
		}

		internal void OnResolutionUpdated()
		{
		    this.HostModel.HostedSeries.Resolution = this.HostModel.Resolution;
		}

		internal void OnTransitionDurationUpdated()
		{
		    this.HostModel.HostedSeries.TransitionDuration = this.HostModel.TransitionDuration;
		}

		internal void OnOpacityUpdated()
		{
		    this.HostModel.HostedSeries.Opacity = this.HostModel.Opacity;
		}

		#endregion
	}
}
