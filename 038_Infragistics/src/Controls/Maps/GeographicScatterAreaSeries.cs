using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;
using Infragistics.Portable.Components;
using Infragistics.Portable.Components.UI;
using Infragistics.Portable.Graphics.Media;
using Infragistics.Portable.Runtime;
#if SILVERLIGHT && !WINDOWS_PHONE
#elif !SILVERLIGHT
using Infragistics.Portable;
#endif
using Infragistics.Controls.Charts;

namespace Infragistics.Controls.Maps
{
	/// <summary>
	/// Represents a scatter area series used to draw a map series using latitude and longitude points on the geographic map.
	/// </summary>
	[WidgetModule("GeographicMap")]
	[TSWidgetIncludeDepends("Infragistics.Controls.Charts.ScatterAreaSeries")]
	[TSEmitModuleDefinitions("IgxScatterAreaSeriesDynamicModule:igniteui-charts/igx-scatter-area-series-dynamic-module")]
	internal class GeographicScatterAreaSeries : GeographicXYTriangulatingSeries
	{
		internal override Infragistics.Win.DataVisualization.Series CreateExternalObject()
		{
			return new Infragistics.Win.DataVisualization.GeographicScatterAreaSeries(this);
		}

		/// <summary>
		/// Identifies the <see cref="ColorMemberPath"/> property.
		/// </summary>
		public static readonly DependencyProperty ColorMemberPathProperty = DependencyProperty.Register(ColorMemberPathPropertyName, typeof(string), typeof(GeographicScatterAreaSeries), 
			new PropertyMetadata("Value", (sender, e) => ((GeographicScatterAreaSeries)sender).RaisePropertyChanged(ColorMemberPathPropertyName, e.OldValue, e.NewValue)));
		internal const string ColorMemberPathPropertyName = "ColorMemberPath";
		private const string ColorScalePropertyName = "ColorScale";

		/// <summary>
		/// Initializes a new instance of the <see cref="GeographicScatterAreaSeries"/> class.
		/// </summary>
		public GeographicScatterAreaSeries()
		{
			base.DefaultStyleKey = typeof(GeographicScatterAreaSeries);
		}

		/// <summary>
		/// Gets or Sets the member path to use for to have as the color value for the series.
		/// </summary>
		[WFWidgetCategory("Data")]               
		public string ColorMemberPath
		{
			get { return (string)this.GetValue(ColorMemberPathProperty); }
			set { this.SetValue(ColorMemberPathProperty, value); }
		}

		#region ColorScale

		private ColorScale _ColorScale;
		/// <summary>
		/// Sets or gets the ColorScale of where the data from the ColorMemberPath should be charted on.
		/// </summary>
		[WFWidgetCategory("Behavior")]
				public ColorScale ColorScale
		{
			get { return _ColorScale; }
			set
			{
				if (_ColorScale != value)
				{
					var prop = _ColorScale;
	                    _ColorScale = value;
					RaisePropertyChanged(ColorScalePropertyName, prop, _ColorScale);
					if (this.HostedScatterAreaSeries != null)
					{
						this.HostedScatterAreaSeries.ColorScale = value;
					}
                }
			}
		}

		#endregion

		// Hosted Series
		[TSSuppressSynthesizedInitializer]
		internal ScatterAreaSeries HostedScatterAreaSeries
		{
			get;
			set;
		}

        protected override Series CreateSeries()
		{
			this.HostedScatterAreaSeries = new ScatterAreaSeries();
			((ScatterTriangulationSeries)this.HostedScatterAreaSeries).TriangulationStatusChanged += new TriangulationStatusEventHandler(this.HostedScatterAreaSeries_TriangulationStatusChanged);
			return this.HostedScatterAreaSeries;
		}

		private void HostedScatterAreaSeries_TriangulationStatusChanged(object sender, TriangulationStatusEventArgs args)
		{
			if (this.TriangulationStatusChanged != null)
			{
				this.TriangulationStatusChanged((object) this, args);
			}
		}

		#region View

		#region Overrides

		protected override SeriesView CreateView()
		{
			return new GeographicScatterAreaSeriesView(this);
		}

        protected internal override void OnViewCreated(SeriesView view)
        {
            base.OnViewCreated(view);
            this.GeographicScatterAreaView = (GeographicScatterAreaSeriesView)view;
        }

		[TSSuppressSynthesizedInitializer]
        internal GeographicScatterAreaSeriesView GeographicScatterAreaView { get; set; }

		protected override void PropertyUpdatedOverride(object sender, string propertyName, object oldValue, object newValue)
		{
			base.PropertyUpdatedOverride(sender, propertyName, oldValue, newValue);

			if (propertyName == ColorMemberPathPropertyName)
			{
				this.GeographicScatterAreaView.ColorMemberPathUpdated();
			}
			else if (propertyName == ColorScalePropertyName)
			{
				this.GeographicScatterAreaView.ColorScaleUpdated();
			}
		}

		#endregion // Overrides

		#endregion // View

		#region Events

		public event TriangulationStatusEventHandler TriangulationStatusChanged;

        #endregion // Events

        protected override bool UseDeferredMouseEnterAndLeave
        {
            get { return true; }
        }
    }
}
