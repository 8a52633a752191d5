using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Collections.Specialized;
using Infragistics;
using Infragistics.Controls.Charts;
namespace Infragistics.Win.DataVisualization
{
	/// <summary>
	/// Represents a base class for stacked series.
	/// </summary>
	public abstract class StackedSeriesBase : CategorySeries
	{
		#region Members
		private StackedSeriesCreatedEventHandler _seriesCreated;

		#endregion // Members

		#region Constructor

		internal StackedSeriesBase(Controls.Charts.StackedSeriesBase impl) : base(impl)
		{
			// This builds the Series collection and links the engine back to this wrapper. It must
			// run in the constructor so that Series is never null for the designer or for callers.
			this.OnCreateImplementation();
		}

		#endregion Constructor

		#region Properties

		/// <summary>
		/// Gets the percentage based mode is on or off.
		/// </summary>
		public bool IsPercentBased
		{
			get
			{
				return this.Implementation.IsPercentBased;
			}
		}

		/// <summary>
		/// Gets or sets the member <see cref="AutoGenerateSeries"/> used to set auto generate series property.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_StackedSeriesBase_P_AutoGenerateSeries")]
		public bool AutoGenerateSeries
		{
			get
			{
				return this.Implementation.AutoGenerateSeries;
			}
			set
			{
				this.Implementation.AutoGenerateSeries = value;
			}
		}

		/// <summary>
		/// Returns true or false indicating whether the AutoGenerateSeries property requires serialization.
		/// </summary>
		protected bool ShouldSerializeAutoGenerateSeries()
		{
			return this.AutoGenerateSeries;
		}

		/// <summary>
		/// Resets AutoGenerateSeries to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAutoGenerateSeries()
		{
			this.AutoGenerateSeries = false;
		}

		/// <summary>
		/// Gets or sets the member <see cref="ReverseLegendOrder"/> used to set setting the order of the legend item content view.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_StackedSeriesBase_P_ReverseLegendOrder")]
		public bool ReverseLegendOrder
		{
			get
			{
				return this.Implementation.ReverseLegendOrder;
			}
			set
			{
				this.Implementation.ReverseLegendOrder = value;
			}
		}

		/// <summary>
		/// Returns true or false indicating whether the ReverseLegendOrder property requires serialization.
		/// </summary>
		protected bool ShouldSerializeReverseLegendOrder()
		{
			return this.ReverseLegendOrder;
		}

		/// <summary>
		/// Resets ReverseLegendOrder to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetReverseLegendOrder()
		{
			this.ReverseLegendOrder = false;
		}

		#endregion

		#region Internal

		internal Controls.Charts.StackedSeriesBase Implementation
		{
			get { return (Controls.Charts.StackedSeriesBase)this._implementation; }
		}

		#endregion

		#region Public

		/// <summary>
		/// Gets or sets a series collection if it is in the stacked channel series.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[LocalizedCategory("LC_Collection")]
		[LocalizedDescription("LD_StackedSeriesBase_P_Series")]
		public StackedSeriesCollection Series { get; internal set; }

		/// <summary>
		/// Returns true or false indicating whether the Series property requires serialization.
		/// </summary>
		protected bool ShouldSerializeSeries()
		{
			// An empty collection counts as default, so only a non-empty Series is written out.
			return this.Series != null && this.Series.Count > 0;
		}

		/// <summary>
		/// Resets Series to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetSeries()
		{
			// The collection is cleared rather than replaced, which keeps the CollectionChanged
			// subscription made in OnCreateImplementation.
			if (this.Series != null)
			{
				this.Series.Clear();
			}
		}

		void Series_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			// Each added fragment takes over this series' legend content factory. The cast assumes
			// that every item added is a StackedFragmentSeries. Removed items keep the factory
			// they were given.
			if (e.NewItems != null)
			{
				foreach (object o in e.NewItems)
				{
					((StackedFragmentSeries)o).Implementation.CreateLegendItemContent = this.Implementation.CreateLegendItemContent;
				}
			}
		}

		#endregion // Public

		#region Private Methods

		private void OnCreateImplementation()
		{
			this.Series = new StackedSeriesCollection(this.Implementation);
			this.Series.CollectionChanged += new NotifyCollectionChangedEventHandler(this.Series_CollectionChanged);
			// ExternalObject lets engine-side code and event conversion find this wrapper from the
			// engine object.
			this.Implementation.ExternalObject = this;
		}

		#endregion // Private Methods

		#region Public Methods

		/// <summary>
		/// <see cref="Series.Reset"/>
		/// </summary>
		public override void Reset()
		{
			// Settings are reset before the fragment collection is cleared, and the base class
			// resets last.
			ResetAutoGenerateSeries();
			ResetReverseLegendOrder();

			this.ResetInternal();

			base.Reset();
		}

		private void ResetInternal()
		{
			ResetSeries();
		}

		#endregion Public Methods

		#region Events
		#region Private
		private void OnSeriesCreated(object sender, Controls.Charts.StackedSeriesCreatedEventArgs e)
		{
			this.OnSeriesCreated((StackedSeriesCreatedEventArgs)Infragistics.Portable.Runtime.WidgetUtilities.ToExternalObject(e));
		}
		#endregion Private

		#region Protected
		/// <summary>
		/// Occurs when the series are created within the stacked series.
		/// </summary>
		protected virtual void OnSeriesCreated(StackedSeriesCreatedEventArgs e)
		{
			StackedSeriesCreatedEventHandler handler = _seriesCreated;

			if (handler != null)
			{
				handler(this, e);
			}
		}
		#endregion Protected
		#region Public
		/// <summary>
		/// Occurs when the series are created within the stacked series.
		/// </summary>
		[LocalizedDescription("LD_StackedSeriesBase_E_SeriesCreated")]
		public event StackedSeriesCreatedEventHandler SeriesCreated
		{
			add
			{
				StackedSeriesCreatedEventHandler oldEvent = _seriesCreated;
				this._seriesCreated += value;
				// The handler is attached to the engine only when the first subscriber arrives, so
				// there is one forwarding handler regardless of how many subscribers there are.
				if (this._seriesCreated != null && oldEvent == null)
				{
					this.Implementation.SeriesCreated += new Controls.Charts.StackedSeriesCreatedEventHandler(this.OnSeriesCreated);
				}
			}
			remove
			{
				StackedSeriesCreatedEventHandler oldEvent = _seriesCreated;
				this._seriesCreated -= value;
				// The engine is detached only after the last subscriber is removed.
				if (this._seriesCreated == null && oldEvent != null)
				{
					this.Implementation.SeriesCreated -= new Controls.Charts.StackedSeriesCreatedEventHandler(this.OnSeriesCreated);
				}
			}
		}
		#endregion Public
		#endregion Events
	}
}
