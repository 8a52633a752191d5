namespace Infragistics.Controls.Charts
{
	using System;
	using System.Collections.Generic;
	using System.Collections.Specialized;
	using System.Collections;
	using System.Collections.ObjectModel;
	using System.ComponentModel;

	using System.Diagnostics;
	using Infragistics.Win.DataVisualization;
	using Infragistics.Portable.Runtime;
	using Infragistics.Portable;
	using Infragistics.Portable.Components.UI;
	using Infragistics.Portable.Graphics.Media;
	using Infragistics.Portable.Charts;
	using Infragistics.Portable.Charts.VisualData;
	using Rect = Infragistics.Portable.Rect;
	using Color = Infragistics.Portable.Graphics.Color;
	using Brush = Infragistics.Portable.Graphics.Media.Brush;
	using BrushCollection = Infragistics.BrushCollection;

	/// <summary>
	/// Abstract class which represents a chart supporting domain data.
	/// </summary>
	[WpfWidget("XamDomainChart")]
	[WidgetElement]
	[XamWidget("DomainChartView")]
	[XamWrapperWidget("XamDomainChart")]
	[XamWrapper]
	[WidgetDependencyProperty]
	[WFWidget("UltraDomainChart", IsLicensed = true)]
	[Widget]
	[TSImportModule("igniteui-core/type", "TypeRegistrar")]
	[TSImportModule("igniteui-core/ObservableColorCollection", "ObservableColorCollection")]
	[JsonAPIMainWidget]
	abstract partial class DomainChart : IWidgetInternalObject, INotifyPropertyChanged
	{
		private const string TitleTextStylePropertyName = "TitleTextStyle";
		FontInfo _TitleTextStyle = null;
		/// <summary>
		/// Gets or sets the font information used when displaying the title text.
		/// </summary>
		[WidgetFontProperty("Title", "title", "Verdana", 16.0, false, false)]
		public FontInfo TitleTextStyle
		{
			get
			{
				return this._TitleTextStyle;
			}
			set
			{
				var oldValue = this.TitleTextStyle;

				if (value != oldValue)
				{
					this._TitleTextStyle = value;
					this.OnPropertyUpdated(DomainChart.TitleTextStylePropertyName, oldValue, this.TitleTextStyle);
				}
			}
		}

		private const string SubtitleTextStylePropertyName = "SubtitleTextStyle";
		FontInfo _SubtitleTextStyle = null;
		/// <summary>
		/// Gets or sets the font information used when displaying the subtitle text.
		/// </summary>
		[WidgetFontProperty("Subtitle", "subtitle", "Verdana", 11.0, false, false)]
		public FontInfo SubtitleTextStyle
		{
			get
			{
				return this._SubtitleTextStyle;
			}
			set
			{
				var oldValue = this.SubtitleTextStyle;

				if (value != oldValue)
				{
					this._SubtitleTextStyle = value;
					this.OnPropertyUpdated(DomainChart.SubtitleTextStylePropertyName, oldValue, this.SubtitleTextStyle);
				}
			}
		}

		protected object Container { get; set; }

		#region Obsolete


		private const string TooltipTemplatePropertyName = "TooltipTemplate";
		private object _TooltipTemplate = null;
		/// <summary>
		/// Gets or sets the template used for the single tooltip for all series.
		/// </summary>
		[MvcSuppressWidgetMember]
		[TSSuppressWidgetMember]
		[DontObfuscate]
		[WFWidgetDesignTimeHidden]
		public object TooltipTemplate
		{
			get
			{
				return ArrayUtil.GetModulus(this.TooltipTemplates, 0);
			}
			set
			{
				this.TooltipTemplates = value == null ? null : new System.Collections.Generic.List<object>(new object[] { value });
			}
		}

		private const string TooltipTemplatesPropertyName = "TooltipTemplates";
		private System.Collections.Generic.List<object> _TooltipTemplates = null;
		/// <summary>
		/// Gets or sets a collection of templates to use for the tooltips of each series.
		/// </summary>
		[TSSuppressWidgetMember]
		[DontObfuscate]
		public System.Collections.Generic.List<object> TooltipTemplates
		{
			get
			{
				return this._TooltipTemplates;
			}
			set
			{
				var oldValue = this.TooltipTemplates;

				if (value != oldValue)
				{
					this._TooltipTemplates = value;
					this.OnPropertyUpdated(DomainChart.TooltipTemplatesPropertyName, oldValue, this.TooltipTemplates);
				}
			}
		}

		/// <summary>
		/// Gets or sets the familiar pixelscalingratio property found in the DataContainer functionality. This is used internally, and is not a part of the front-end widget currently.
		/// </summary>
		[WidgetDefaultNumber(Double.NaN)]
		[WFSuppressWidgetMember]
		public double PixelScalingRatio
		{
			get
			{
				return this._pixelScalingRatio;
			}
			set
			{
				double oldValue = this._pixelScalingRatio;

				if (value != oldValue)
				{
					this._pixelScalingRatio = value;
					this.OnPropertyUpdated(DomainChart.PixelScalingRatioPropertyName, oldValue, this.PixelScalingRatio);
				}
			}
		}
		   
		private const string PixelScalingRatioPropertyName = "PixelScalingRatio";

		private double _pixelScalingRatio = Double.NaN;

		#endregion

		#region ToolTip property

		[DontObfuscate]
		private object ToolTip
		{
			get
			{
				return this._ToolTip;
			}
			set
			{
				object prop = this.ToolTip;

				if (prop != value)
				{
					this._ToolTip = value;
					this.OnPropertyUpdated(DomainChart.ToolTipPropertyName, prop, this.ToolTip);
				}
			}
		}

		private object _ToolTip = null;
		private const string ToolTipPropertyName = "ToolTip";

		#endregion

		#region TitleLeftMargin property

		/// <summary>
		/// Gets or sets how far the chart is indented on its left side when displaying the chart title.
		/// </summary>
		[TreatAsDP]
		public double TitleLeftMargin
		{
			get
			{
				return this._TitleLeftMargin;
			}
			set
			{
				double prop = this.TitleLeftMargin;

				if (value != prop)
				{
					this._TitleLeftMargin = value;
					this.OnPropertyUpdated(DomainChart.TitleLeftMarginPropertyName, prop, this.TitleLeftMargin);
				}
			}
		}

		private double _TitleLeftMargin;
		private const string TitleLeftMarginPropertyName = "TitleLeftMargin";

		#endregion

		#region TitleRightMargin property

		/// <summary>
		/// Gets or sets how far the chart is indented on its right side when displaying the chart title.
		/// </summary>
		[TreatAsDP]
		public double TitleRightMargin
		{
			get
			{
				return this._TitleRightMargin;
			}
			set
			{
				double prop = this.TitleRightMargin;

				if (value != prop)
				{
					this._TitleRightMargin = value;
					this.OnPropertyUpdated(DomainChart.TitleRightMarginPropertyName, prop, this.TitleRightMargin);
				}
			}
		}

		private double _TitleRightMargin;
		private const string TitleRightMarginPropertyName = "TitleRightMargin";

		#endregion

		#region TitleTopMargin property

		/// <summary>
		/// Gets or sets how far the top edge of the chart's title text is indented from its default position.
		/// </summary>
		[TreatAsDP]
		public double TitleTopMargin
		{
			get
			{
				return this._TitleTopMargin;
			}
			set
			{
				double prop = this.TitleTopMargin;

				if (value != prop)
				{
					this._TitleTopMargin = value;
					this.OnPropertyUpdated(DomainChart.TitleTopMarginPropertyName, prop, this.TitleTopMargin);
				}
			}
		}

		private double _TitleTopMargin;
		private const string TitleTopMarginPropertyName = "TitleTopMargin";

		#endregion

		#region TitleBottomMargin property

		/// <summary>
		/// Gets or sets how far the bottom edge of the chart's title text is indented from the top of the chart's plot area.
		/// </summary>
		[TreatAsDP]
		public double TitleBottomMargin
		{
			get
			{
				return this._TitleBottomMargin;
			}
			set
			{
				double prop = this.TitleBottomMargin;

				if (value != prop)
				{
					this._TitleBottomMargin = value;
					this.OnPropertyUpdated(DomainChart.TitleBottomMarginPropertyName, prop, this.TitleBottomMargin);
				}
			}
		}

		private double _TitleBottomMargin;
		private const string TitleBottomMarginPropertyName = "TitleBottomMargin";

		#endregion

		#region SubtitleLeftMargin property

		/// <summary>
		/// Gets or sets how far the chart is indented on its left side when displaying the chart subtitle.
		/// </summary>
		[TreatAsDP]
		public double SubtitleLeftMargin
		{
			get
			{
				return this._SubtitleLeftMargin;
			}
			set
			{
				double prop = this.SubtitleLeftMargin;

				if (value != prop)
				{
					this._SubtitleLeftMargin = value;
					this.OnPropertyUpdated(DomainChart.SubtitleLeftMarginPropertyName, prop, this.SubtitleLeftMargin);
				}
			}
		}

		private double _SubtitleLeftMargin;
		private const string SubtitleLeftMarginPropertyName = "SubtitleLeftMargin";

		#endregion

		#region SubtitleTopMargin property

		/// <summary>
		/// Gets or sets how far the top edge of the chart's subtitle text is indented from its default position.
		/// </summary>
		[TreatAsDP]
		public double SubtitleTopMargin
		{
			get
			{
				return this._SubtitleTopMargin;
			}
			set
			{
				double prop = this.SubtitleTopMargin;

				if (value != prop)
				{
					this._SubtitleTopMargin = value;
					this.OnPropertyUpdated(DomainChart.SubtitleTopMarginPropertyName, prop, this.SubtitleTopMargin);
				}
			}
		}

		private double _SubtitleTopMargin;
		private const string SubtitleTopMarginPropertyName = "SubtitleTopMargin";

		#endregion

		#region SubtitleRightMargin property

		/// <summary>
		/// Gets or sets how far the chart is indented on its right side when displaying the chart subtitle.
		/// </summary>
		[TreatAsDP]
		public double SubtitleRightMargin
		{
			get
			{
				return this._SubtitleRightMargin;
			}
			set
			{
				double prop = this.SubtitleRightMargin;

				if (value != prop)
				{
					this._SubtitleRightMargin = value;
					this.OnPropertyUpdated(DomainChart.SubtitleRightMarginPropertyName, prop, this.SubtitleRightMargin);
				}
			}
		}

		private double _SubtitleRightMargin;
		private const string SubtitleRightMarginPropertyName = "SubtitleRightMargin";

		#endregion

		#region SubtitleBottomMargin property

		/// <summary>
		/// Gets or sets how far the bottom edge of the chart's subtitle text is indented from the top of the chart's plot area.
		/// </summary>
		[TreatAsDP]
		public double SubtitleBottomMargin
		{
			get
			{
				return this._SubtitleBottomMargin;
			}
			set
			{
				double prop = this.SubtitleBottomMargin;

				if (value != prop)
				{
					this._SubtitleBottomMargin = value;
					this.OnPropertyUpdated(DomainChart.SubtitleBottomMarginPropertyName, prop, this.SubtitleBottomMargin);
				}
			}
		}

		private double _SubtitleBottomMargin;
		private const string SubtitleBottomMarginPropertyName = "SubtitleBottomMargin";

		#endregion

		#region SubtitleTextColor property

		private const string SubtitleTextColorPropertyName = "SubtitleTextColor";
		Infragistics.Portable.Graphics.Media.Brush _SubtitleTextColor = null;
		/// <summary>
		/// Gets or sets the brush that is used to determine the color of the chart's subtitle text.
		/// </summary>
		public Infragistics.Portable.Graphics.Media.Brush SubtitleTextColor
		{
			get
			{
				return this._SubtitleTextColor;
			}
			set
			{
				var oldValue = this.SubtitleTextColor;

				if (value != oldValue)
				{
					this._SubtitleTextColor = value;
					this.OnPropertyUpdated(DomainChart.SubtitleTextColorPropertyName, oldValue, this.SubtitleTextColor);
				}
			}
		}

		#endregion

		#region TitleTextColor property

		private const string TitleTextColorPropertyName = "TitleTextColor";
		Infragistics.Portable.Graphics.Media.Brush _TitleTextColor = null;
		/// <summary>
		/// Gets or sets the brush that is used to determine the color of the chart's title text.
		/// </summary>
		public Infragistics.Portable.Graphics.Media.Brush TitleTextColor
		{
			get
			{
				return this._TitleTextColor;
			}
			set
			{
				var oldValue = this.TitleTextColor;

				if (value != oldValue)
				{
					this._TitleTextColor = value;
					this.OnPropertyUpdated(DomainChart.TitleTextColorPropertyName, oldValue, this.TitleTextColor);
				}
			}
		}

		#endregion

		#region LeftMargin property

		double _LeftMargin = Double.NaN;
		[TreatAsDP]
		[WidgetDefaultNumber(Double.NaN)]
		public virtual double LeftMargin
		{
			get 
			{
				return this._LeftMargin;
			}
			set
			{
				var oldValue = this.LeftMargin;

				if (value != oldValue)
				{
					this._LeftMargin = value;
					this.OnPropertyUpdated(DomainChart.LeftMarginPropertyName, oldValue, this.LeftMargin);
				}
			}
		}
		private const string LeftMarginPropertyName = "LeftMargin";

		#endregion // LeftMargin

		#region TopMargin property

		double _TopMargin = Double.NaN;
		[TreatAsDP]
		[WidgetDefaultNumber(Double.NaN)]
		public double TopMargin
		{
			get 
			{
				return this._TopMargin;
			}
			set
			{
				var oldValue = this.TopMargin;

				if (value != oldValue)
				{
					this._TopMargin = value;
					this.OnPropertyUpdated(DomainChart.TopMarginPropertyName, oldValue, this.TopMargin);
				}
			}
		}
		private const string TopMarginPropertyName = "TopMargin";

		#endregion // TopMargin

		#region RightMargin property

		double _RightMargin = Double.NaN;
		[TreatAsDP]
		[WidgetDefaultNumber(Double.NaN)]
		public double RightMargin
		{
			get 
			{
				return this._RightMargin;
			}
			set
			{
				var oldValue = this.RightMargin;

				if (value != oldValue)
				{
					this._RightMargin = value;
					this.OnPropertyUpdated(DomainChart.RightMarginPropertyName, oldValue, this.RightMargin);
				}
			}
		}
		private const string RightMarginPropertyName = "RightMargin";

		#endregion // RightMargin

		#region BottomMargin property

		double _BottomMargin = Double.NaN;
		[TreatAsDP]
		[WidgetDefaultNumber(Double.NaN)]
		public double BottomMargin
		{
			get 
			{
				return this._BottomMargin;
			}
			set
			{
				var oldValue = this.BottomMargin;

				if (value != oldValue)
				{
					this._BottomMargin = value;
					this.OnPropertyUpdated(DomainChart.BottomMarginPropertyName, oldValue, this.BottomMargin);
				}
			}
		}
		private const string BottomMarginPropertyName = "BottomMargin";


		#endregion // BottomMargin

		#region TransitionDuration property

		private const string TransitionDurationPropertyName = "TransitionDuration";
		int _TransitionDuration;
		public int TransitionDuration
		{
			get { return this._TransitionDuration; }
			set
			{
				var oldValue = this.TransitionDuration;

				if (value != oldValue)
				{
					this._TransitionDuration = value;
					this.OnPropertyUpdated(DomainChart.TransitionDurationPropertyName, oldValue, this.TransitionDuration);
				}
			}
		}
		#endregion

		#region TransitionEasingFunction property

		private const string TransitionEasingFunctionPropertyName = "TransitionEasingFunction";
		EasingFunctionHandler _TransitionEasingFunction = null;
		[WFWidgetDesignTimeHidden]
		public EasingFunctionHandler TransitionEasingFunction
		{
			get { return this._TransitionEasingFunction; }
			set
			{
				var oldValue = this.TransitionEasingFunction;

				if (value != oldValue)
				{
					this._TransitionEasingFunction = value;
					this.OnPropertyUpdated(DomainChart.TransitionEasingFunctionPropertyName, oldValue, this.TransitionEasingFunction);
				}
			}
		}
		#endregion

		#region IWidgetInternalObject Members

		internal Infragistics.Win.DataVisualization.UltraDomainChart ExternalObject;

		object IWidgetInternalObject.ExternalObject
		{
			get { return this.ExternalObject ?? this.CreateExternalObject(); }
		}

		internal abstract Infragistics.Win.DataVisualization.UltraDomainChart CreateExternalObject();

		#endregion

		#region Abstract members

		/// <summary>
		/// Gets the data series types supported by this chart.
		/// </summary>
		protected abstract List<DataSeriesType> SupportedDataSeries { get; }

		/// <summary>
		/// Gets the data adapter rules supported by this chart.
		/// </summary>
		protected abstract List<IDataSeriesAdapterRule> SupportedDataRules { get; }

		/// <summary>
		/// Gets the series type to use for a data series.
		/// </summary>
		/// <param name="ds">The data series.</param>
		/// <returns>The series type.</returns>
		protected abstract DataSeriesType GetSeriesType(DataSeries ds);

		/// <summary>
		/// Creates a series for a data series.
		/// </summary>
		/// <param name="ds">The data series.</param>
		/// <param name="resolvedSeries">The resolved series type.</param>
		/// <returns>The new series.</returns>
		protected abstract Series CreateSeries(DataSeries ds, DataSeriesType resolvedSeries);

		/// <summary>
		/// Creates the series for a data series.
		/// </summary>
		/// <param name="ds">The data series.</param>
		protected abstract void RepopulateSeriesBasedOn(DataSeries ds);

		/// <summary>
		/// Updates the axes for a data series.
		/// </summary>
		/// <param name="ds">The data series.</param>
		protected abstract void RepopulateAxisBasedOn(DataSeries ds);

		/// <summary>
		/// Resets the axes.
		/// </summary>
		protected abstract void ResetAxes();

		/// <summary>
		/// Creates the axes.
		/// </summary>
		protected abstract void CreateAxes();

		/// <summary>
		/// Applies the marker settings to a series.
		/// </summary>
		/// <param name="series">The series.</param>
		/// <param name="index">The index of the series.</param>
		protected abstract void ApplyMarkers(Series series, int index);

		#endregion

		#region DataChart property

		/// <summary>
		/// The name for the <see cref="DataChart"/> property.
		/// </summary>
		protected const string DataChartPropertyName = "DataChart";

		private XamDataChart _DataChart;
		/// <summary>
		/// Gets or sets the <see cref="Infragistics.Controls.Charts.XamDataChart" /> used to render the <see cref="Infragistics.Controls.Charts.DomainChart" />.
		/// </summary>
		/// <value>An instance of <see cref="Infragistics.Controls.Charts.XamDataChart" /> that will be used to render the <see cref="Infragistics.Controls.Charts.DomainChart" />.</value>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[WpfSuppressWidgetMember]
		[TSSuppressWidgetMember]
		[DontObfuscate]
		public XamDataChart DataChart
		{
			get
			{
				return this._DataChart;
			}
			internal set
			{
				object oldValue = this.DataChart;

				if (oldValue != value)
				{
					this._DataChart = value;

					this.OnPropertyUpdated(DomainChart.DataChartPropertyName, oldValue, this.DataChart);
				}
			}
		}

		#endregion

		/// <summary>
		/// Gets or sets the adapter that turns the data source into data series.
		/// </summary>
		[TSSuppressSynthesizedInitializer]
		internal DataSeriesAdapter DataAdapter { get; set; }

		/// <summary>
		/// Called when the chart is detached from the UI.
		/// </summary>
		[DontObfuscate]
		internal virtual void OnDetachedFromUI()
		{
			this.OnDataChart((chart) =>
			{
				chart.OnDetachedFromUI();
			});
		}

		/// <summary>
		/// Called when the chart is attached to the UI.
		/// </summary>
		[DontObfuscate]
		internal virtual void OnAttachedToUI()
		{
			this.OnDataChart((chart) =>
			{
				chart.OnAttachedToUI();
			});
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="DomainChart"/> class.
		/// </summary>
		public DomainChart()
		{
			// QueuedActions is created before the adapter and axes so that any work queued while
			// they initialize has a list to go into.
			this.QueuedActions = new List<Action>();
			// The adapter is built before CreateAxes, so a derived CreateAxes can rely on
			// DataAdapter being set. Both calls are virtual, so overrides run before the derived
			// constructor body.
			this.InitializeDataAdapter();
			this.CreateAxes();
		}

		/// <summary>
		/// Creates and configures the data adapter.
		/// </summary>
		protected virtual void InitializeDataAdapter()
		{
			this.SuggestedMarkerTypes = new List<MarkerType>();
			this.DataAdapter = new DataSeriesAdapter();

			if (this.IncludedProperties != null)
				this.DataAdapter.IncludedProperties = this.IncludedProperties;

			if (this.ExcludedProperties != null)
				this.DataAdapter.ExcludedProperties = this.ExcludedProperties;

			// SupportedDataSeries and SupportedDataRules are abstract and read during base
			// construction, so derived overrides must not depend on fields that the derived
			// constructor sets.
			this.DataAdapter.SupportedSeriesTypes = this.SupportedDataSeries.ToArray();

			this.DataAdapter.Rules.Clear();
			foreach (IDataSeriesAdapterRule rule in this.SupportedDataRules)
			{
				this.DataAdapter.Rules.Add(rule);
			}

			// Every change to the adapter's series list ends in a queued repopulation through
			// OnDataSeriesChanged. The handler is never removed, so the adapter lives as long as
			// the chart.
			this.DataAdapter.DataSeries.CollectionChanged += this.OnDataSeriesChanged;
		}

		/// <summary>
		/// Gets or sets the marker types suggested by the data series.
		/// </summary>
		protected List<MarkerType> SuggestedMarkerTypes { get; set; }

		/// <summary>
		/// Determines whether the specified series type is supported by this chart.
		/// </summary>
		/// <param name="seriesType">The series type.</param>
		/// <returns><c>true</c> if supported; otherwise, <c>false</c>.</returns>
		protected virtual bool IsSupported(DataSeriesType seriesType)
		{
			return seriesType != DataSeriesType.Unknown && this.SupportedDataSeries.Contains(seriesType);
		}

		/// <summary>
		/// Provides the container to the Domain chart.
		/// </summary>
		/// <param name="container">The outer container to which the chart should be attached.</param>
		[XamSuppressWidgetMember]
		[UwpSuppressWidgetMember]
		[DontObfuscate]
		public virtual void ProvideContainer(object container)
		{
			// A null container tears down the inner chart only. Container and DataChart keep their
			// old references, and no defaults are reset.
			if (container == null)
			{
				// Let the XamDataChart handle its own de-initialization

				this.OnDataChart(
					(XamDataChart chart) =>
					{
						chart.ProvideContainer(null);
					}
				);
				return;
			}

			var oldContainer = this.Container;

			this.Container = container;

			// Each non-null container gets a brand new inner chart. Assigning DataChart then goes
			// through OnPropertyUpdated, which releases the old chart and initializes the new one,
			// including a series repopulation.
			var dc = new XamDataChart()
			{
				IsHosted = true
			};

			dc.ProvideContainer(container);

			this.DataChart = dc;

			var externalChart = ((IWidgetInternalObject)dc).ExternalObject;

			// Palette defaults are applied after DataChart is set. Each assignment then raises its
			// own update, which pushes ActualBrushes, ActualOutlines, marker brushes and marker
			// types onto the chart that was just created.
			this.InitializeDefaults();
		}

		[XamSuppressWidgetMember]
		[UwpSuppressWidgetMember]
		[DontObfuscate]
		public void Destroy()
		{
			this.ProvideContainer(null);
		}

		private void InitializeDefaults()
		{
			if (this.DataChart == null)
				return;

			DefaultPaletteInfo paletteInfo = SeriesViewerViewManager.GetDefaultPalette();
			this.Brushes = paletteInfo.Brushes;
			this.Outlines = paletteInfo.Outlines;
			this.MarkerBrushes = paletteInfo.MarkerBrushes;
			this.MarkerOutlines = paletteInfo.MarkerOutlines;
			this.TrendLineBrushes = paletteInfo.TrendLineBrushes;

			// A fresh MarkerTypeCollection goes through the MarkerTypes setter. When that
			// collection is observable, the setter subscribes to its changes so edits reapply
			// markers.
			this.MarkerTypes = new MarkerTypeCollection();

			this.InitializeDefaultsOverride();
		}

		/// <summary>
		/// Allows implementors to intialize defaults.
		/// </summary>
		protected virtual void InitializeDefaultsOverride() { }

		#region Initialization methods

		/// <summary>
		/// Called when the chart needs to be initialized for first time use.
		/// </summary>
		/// <param name="dataChart">The chart. This might be secondary chart.</param>
		protected virtual void InitializeChartOverride(XamDataChart dataChart)
		{
			// Chart

			if (dataChart == null)
				return;

            dataChart.TitleTopMargin = this.TitleTopMargin;
            dataChart.TitleLeftMargin = this.TitleLeftMargin;
            dataChart.TitleRightMargin = this.TitleRightMargin;
            dataChart.TitleBottomMargin = this.TitleBottomMargin;
            dataChart.TitleTextColor = this.TitleTextColor;
            dataChart.SubtitleLeftMargin = this.SubtitleLeftMargin;
            dataChart.SubtitleTopMargin = this.SubtitleTopMargin;
            dataChart.SubtitleRightMargin = this.SubtitleRightMargin;
            dataChart.SubtitleBottomMargin = this.SubtitleBottomMargin;
            dataChart.SubtitleTextColor = this.SubtitleTextColor;

			// NaN means unset. The inner chart keeps its own ratio until a real value is supplied.
			if (!double.IsNaN(this.PixelScalingRatio))
				dataChart.PixelScalingRatio = this.PixelScalingRatio;
		}

		/// <summary>
		/// Called when the chart's axes have been initialized.
		/// </summary>
		protected virtual void InitializeAxesOverride()
		{

		}

		/// <summary>
		/// Applies series settings for initial series creation. This method in 2D explorer are very specific in generating new series within the chart.		
		/// </summary>
		/// <param name="series">The series.</param>
		/// <param name="index">The index.</param>
		protected virtual void InitializeSeriesOverride(Series series, int index)
		{
			series.TransitionDuration = this.TransitionDuration;
			series.TransitionEasingFunction = this.TransitionEasingFunction;
		}

		#endregion

		/// <summary>
		/// Called when any of the Chart's properties have been changed.
		/// </summary>
		/// <param name="propertyName">Name of the property.</param>
		/// <param name="oldValue">The old value.</param>
		/// <param name="newValue">The new value.</param>
		protected virtual void PropertyUpdatedOverride(string propertyName, object oldValue, object newValue)
		{
			switch (propertyName)
			{
				// CHART PROPERTIES
				#region Chart property changes
                
                case DomainChart.TitleTopMarginPropertyName:
                    if (this.DataChart != null)
						this.DataChart.TitleTopMargin = this.TitleTopMargin;
                    break;

                case DomainChart.TitleLeftMarginPropertyName:
                    if (this.DataChart != null)
                        this.DataChart.TitleLeftMargin = this.TitleLeftMargin;
                    break;

				case DomainChart.PixelScalingRatioPropertyName:
                    // The outer DataChart check is redundant with OnDataChart, which returns early
                    // on a null chart.
                    if (this.DataChart != null)
                        this.OnDataChart(
                           (datachart) =>
						   {
							   datachart.PixelScalingRatio = this.PixelScalingRatio;
						   });
					break;

                case DomainChart.TitleRightMarginPropertyName:
                    if (this.DataChart != null)
                        this.DataChart.TitleRightMargin = this.TitleRightMargin;
                    break;

                case DomainChart.TitleBottomMarginPropertyName:
                    if (this.DataChart != null)
                        this.DataChart.TitleBottomMargin = this.TitleBottomMargin;
                    break;

                case DomainChart.TitleTextColorPropertyName:
                    if (this.DataChart != null)
                        this.DataChart.TitleTextColor = this.TitleTextColor;
                    break;

                case DomainChart.SubtitleLeftMarginPropertyName:
                    if (this.DataChart != null)
                        this.DataChart.SubtitleLeftMargin = this.SubtitleLeftMargin;
                    break;

                case DomainChart.SubtitleTopMarginPropertyName:
                    if (this.DataChart != null)
                        this.DataChart.SubtitleTopMargin = this.SubtitleTopMargin;
                    break;

                case DomainChart.SubtitleRightMarginPropertyName:
                    if (this.DataChart != null)
                        this.DataChart.SubtitleRightMargin = this.SubtitleRightMargin;
                    break;

                case DomainChart.SubtitleBottomMarginPropertyName:
                    if (this.DataChart != null)
                        this.DataChart.SubtitleBottomMargin = this.SubtitleBottomMargin;
                    break;

                case DomainChart.SubtitleTextColorPropertyName:
                    if (this.DataChart != null)
                        this.DataChart.SubtitleTextColor = this.SubtitleTextColor;
                    break;

				case DomainChart.LeftMarginPropertyName:
					if (this.DataChart != null)
						this.DataChart.LeftMargin = this.LeftMargin;
					break;
				case DomainChart.TopMarginPropertyName:
					if (this.DataChart != null)
						this.DataChart.TopMargin = this.TopMargin;
					break;
				case DomainChart.RightMarginPropertyName:
					if (this.DataChart != null)
						this.DataChart.RightMargin = this.RightMargin;
					break;
				case DomainChart.BottomMarginPropertyName:
					if (this.DataChart != null)
						this.DataChart.BottomMargin = this.BottomMargin;
					break;
				case DomainChart.TransitionDurationPropertyName:
					// Transition settings are pushed to the series that already exist. New series
					// get them from InitializeSeriesOverride.
					this.ForEachSeries(
						(series) =>
						{
							series.TransitionDuration = this.TransitionDuration;
						});
					break;

				case DomainChart.TransitionEasingFunctionPropertyName:
					this.ForEachSeries(
						(series) =>
						{
							series.TransitionEasingFunction = this.TransitionEasingFunction;
						});
					break;

				#endregion
			}
		}

		#region ItemsSource property

		/// <summary>
		/// The name of the <see cref="ItemsSource"/> property.
		/// </summary>
		protected const string ItemsSourcePropertyName = "ItemsSource";

		private IEnumerable _ItemsSource;
		/// <summary>
		/// Gets or sets the collection representing the data source that contains the items used to visualize the graph.
		/// </summary>
		/// <value>An IEnumerable that is used as the source of the chart.</value>
		[DontObfuscate]
		[TSSuppressWidgetMember]
		[WFWidgetMemberName("DataSource")]
		[JsonAPITreatAsRef()]
		[TSWidgetMemberName("DataSource")]
		public IEnumerable ItemsSource
		{
			get
			{
				return this._ItemsSource;
			}
			set
			{
				var oldValue = this.ItemsSource;

				if (oldValue != value)
				{
					this._ItemsSource = value;
					this.OnPropertyUpdated(DomainChart.ItemsSourcePropertyName, oldValue, this.ItemsSource);
				}
			}
		}
		#endregion // ItemsSource

		#region ActualItemsSource property

		/// <summary>
		/// The name of the <see cref="ActualItemsSource"/> property.
		/// </summary>
		protected const string ActualItemsSourcePropertyName = "ActualItemsSource";
		private IEnumerable _ActualItemsSource;
		/// <summary>
		/// Gets the items being used as the <see cref="DomainChart"/> data source.
		/// </summary>
		[DontObfuscate]
		[TSSuppressWidgetMember]
		[WFWidgetMemberName("ActualDataSource")]
		[JsonAPISuppressWidgetMember()]
		[TSWidgetMemberName("ActualDataSource")]
		public IEnumerable ActualItemsSource
		{
			get
			{
				return this._ActualItemsSource;
			}
			internal set
			{
				var oldValue = this.ActualItemsSource;

				if (oldValue != value)
				{
					this._ActualItemsSource = value;
					this.OnPropertyUpdated(DomainChart.ActualItemsSourcePropertyName, oldValue, this.ActualItemsSource);
				}
			}
		}
		#endregion

		#region IncludedProperties

		/// <summary>
		/// The name of the <see cref="IncludedProperties"/> property.
		/// </summary>
		private string[] _includedProperties;
		protected const string IncludedPropertiesPropertyName = "IncludedProperties";
		/// <summary>
		/// Gets or sets the properties on the data to include. This overrides <see cref="ExcludedProperties"/>.
		/// </summary>
		/// <value>The included properties.</value>
		/// <remarks>If a property is in ExcludedProperties and IncludedProperties, it will be included.</remarks>
		public string[] IncludedProperties
		{
			get
			{
				return this._includedProperties;
			}
			set
			{
				string[] oldValue = this._includedProperties;
				this._includedProperties = value;

				// These two setters store the value before comparing, unlike the others. The
				// comparison is by reference, so changing an element of the same array raises no
				// update.
				if (oldValue != this._includedProperties)
					this.OnPropertyUpdated(DomainChart.IncludedPropertiesPropertyName, oldValue, this._includedProperties);
			}
		}

		#endregion

		#region ExcludedProperties

		private string[] _excludedProperties;
		/// <summary>
		/// The name of the <see cref="ExcludedProperties"/> property.
		/// </summary>
		protected const string ExcludedPropertiesPropertyName = "ExcludedProperties";
		/// <summary>
		/// Gets or sets the properties on the data to exclude.
		/// </summary>
		public string[] ExcludedProperties
		{
			get
			{
				return this._excludedProperties;
			}
			set
			{
				string[] oldValue = this._excludedProperties;
				this._excludedProperties = value;

				if (oldValue != this._excludedProperties)
					this.OnPropertyUpdated(DomainChart.ExcludedPropertiesPropertyName, oldValue, this._excludedProperties);
			}
		}

		#endregion

		#region Brushes property

		/// <summary>
		/// The name of the <see cref="Brushes"/> property.
		/// </summary>
		protected const string BrushesPropertyName = "Brushes";
		BrushCollection _Brushes;
		/// <summary>
		/// Gets or sets the collection of brushes used by the series.
		/// </summary>
		[WFSuppressWidgetMember]
		[XamWrapperCreateDefaultValue()]
		public BrushCollection Brushes
		{
			get
			{
				return this._Brushes;
			}
			set
			{
				var oldValue = this._Brushes;

				if (value != oldValue)
				{
					this._Brushes = value;
					this.OnPropertyUpdated(DomainChart.BrushesPropertyName, oldValue, this.Brushes);
				}
			}
		}
		#endregion // Brushes

		#region Outlines property

		/// <summary>
		/// The name of the <see cref="Outlines"/> property.
		/// </summary>
		protected const string OutlinesPropertyName = "Outlines";
		BrushCollection _Outlines;
		/// <summary>
		/// Gets or sets the collection of outlines used by the series.
		/// </summary>
		[WFSuppressWidgetMember]
		[XamWrapperCreateDefaultValue()]
		public BrushCollection Outlines
		{
			get
			{
				return this._Outlines;
			}
			set
			{
				var oldValue = this._Outlines;

				if (value != oldValue)
				{
					this._Outlines = value;
					this.OnPropertyUpdated(DomainChart.OutlinesPropertyName, oldValue, this.Outlines);
				}
			}
		}
		#endregion // Outlines

		#region ActualBrushes property

		/// <summary>
		/// The name of the <see cref="ActualBrushes"/> property.
		/// </summary>
		protected const string ActualBrushesPropertyName = "ActualBrushes";
		private BrushCollection _ActualBrushes;
		
		/// <summary>
		/// Gets the items being used as the <see cref="DomainChart"/> brushes.
		/// </summary>
		[WFSuppressWidgetMember]
		[XamWrapperCreateDefaultValue()]
		public BrushCollection ActualBrushes
		{
			get { return this._ActualBrushes; }
			internal set
			{
				BrushCollection oldValue = this._ActualBrushes;

				if (value != oldValue)
				{
					this._ActualBrushes = value;
					this.OnPropertyUpdated(DomainChart.ActualBrushesPropertyName, oldValue, this.ActualBrushes);
				}
			}
		}
		#endregion

		#region ActualOutlines property

		private BrushCollection _ActualOutlines;
		/// <summary>
		/// The name of the <see cref="ActualOutlines"/> property.
		/// </summary>
		protected const string ActualOutlinesPropertyName = "ActualOutlines";
		/// <summary>
		/// Gets the items being used as the <see cref="DomainChart"/> outlines.
		/// </summary>
		[WFSuppressWidgetMember]
		[XamWrapperCreateDefaultValue()]
		public BrushCollection ActualOutlines
		{
			get { return this._ActualOutlines; }
			set
			{
				var oldValue = this._ActualOutlines;

				if (value != oldValue)
				{
					this._ActualOutlines = value;
					this.OnPropertyUpdated(DomainChart.ActualOutlinesPropertyName, oldValue, this.ActualOutlines);
				}
			}
		}
		#endregion

		#region Legend property

		private LegendBase _Legend = null;
		/// <summary>
		/// The name of the <see cref="Legend"/> property.
		/// </summary>
		protected const string LegendPropertyName = "Legend";
		/// <summary>
		/// Gets or sets the <see cref="Legend"/> for the chart.
		/// </summary>
		/// <value>The legend.</value>
		[TSSuppressWidgetMember]
		[DontObfuscate]
		[JsonAPITreatAsRef()]
		public LegendBase Legend
		{
			get
			{
				return this._Legend;
			}
			set
			{
				var oldValue = this.Legend;
				if (value != oldValue)
				{
					this._Legend = value;
					this.OnPropertyUpdated(DomainChart.LegendPropertyName, oldValue, this.Legend);
				}
			}
		}
		#endregion

		#region IsHorizontalZoomEnabled property

		/// <summary>
		/// The name of the <see cref="IsHorizontalZoomEnabled"/> property.
		/// </summary>
		protected const string IsHorizontalZoomEnabledPropertyName = "IsHorizontalZoomEnabled";
		private bool _IsHorizontalZoomEnabled = true;
		/// <summary>
		/// Gets or sets a value indicating whether horizontal zooming is allowed.
		/// </summary>
		[WidgetDefaultBoolean(true)]
		public virtual bool IsHorizontalZoomEnabled
		{
			get
			{
				return _IsHorizontalZoomEnabled;
			}
			set
			{
				bool oldValue = IsHorizontalZoomEnabled;

				if (value != oldValue)
				{
					_IsHorizontalZoomEnabled = value;
					OnPropertyUpdated(IsHorizontalZoomEnabledPropertyName, oldValue, IsHorizontalZoomEnabled);
				}
			}
		}
		#endregion

		#region IsVerticalZoomEnabled property

		/// <summary>
		/// The name of the <see cref="IsVerticalZoomEnabled"/> property.
		/// </summary>
		protected const string IsVerticalZoomEnabledPropertyName = "IsVerticalZoomEnabled";
		private bool _IsVerticalZoomEnabled = true;

		/// <summary>
		/// Gets or sets a value indicating whether vertical zooming is allowed.
		/// </summary>
		[WidgetDefaultBoolean(true)]
		public virtual bool IsVerticalZoomEnabled
		{
			get
			{
				return _IsVerticalZoomEnabled;
			}
			set
			{
				bool oldValue = IsVerticalZoomEnabled;

				if (value != oldValue)
				{
					_IsVerticalZoomEnabled = value;
					OnPropertyUpdated(IsVerticalZoomEnabledPropertyName, oldValue, IsVerticalZoomEnabled);
				}
			}
		}
		#endregion

		#region ShouldDisplayMockData property

		/// <summary>
		/// The name of the <see cref="ShouldDisplayMockData"/> property.
		/// </summary>
		protected const string ShouldDisplayMockDataPropertyName = "ShouldDisplayMockData";
		private bool _ShouldDisplayMockData = false;

		/// <summary>
		/// Gets or sets a value indicating whether mock data is visible when no item source exists.
		/// </summary>
		/// <remarks>If no <see cref="DomainChart.ItemsSource"/> is set, and this property is also set to True, the control will continue as if it had an item source, and simulate the mock data instead.</remarks>
		[WidgetDefaultBoolean(false)]
		public virtual bool ShouldDisplayMockData
		{
			get
			{
				return _ShouldDisplayMockData;
			}
			set
			{
				bool oldValue = ShouldDisplayMockData;

				if (value != oldValue)
				{
					_ShouldDisplayMockData = value;
					OnPropertyUpdated(ShouldDisplayMockDataPropertyName, oldValue, ShouldDisplayMockData);
				}
			}
		}
		#endregion

		#region ShouldUseSkeletonStyleForMockData property

		/// <summary>
		/// The name of the <see cref="ShouldUseSkeletonStyleForMockData"/> property.
		/// </summary>
		protected const string ShouldUseSkeletonStyleForMockDataPropertyName = "ShouldUseSkeletonStyleForMockData";
		private bool _ShouldUseSkeletonStyleForMockData = false;

		/// <summary>
		/// Gets or sets a value indicating whether mock data is displayed using a greyscale skeleton style.
		/// </summary>
		/// <remarks>If no data source is set, and <see cref="DomainChart.ShouldDisplayMockData"/> is also set to True, the control will continue as if it had an item source, and simulate the mock data instead. In addition, if this property is also set to True, the control will render made up data colored in grayscale skeleton-style blocks.</remarks>
		[WidgetDefaultBoolean(false)]
		public virtual bool ShouldUseSkeletonStyleForMockData
		{
			get
			{
				return _ShouldUseSkeletonStyleForMockData;
			}
			set
			{
				bool oldValue = ShouldUseSkeletonStyleForMockData;

				if (value != oldValue)
				{
					_ShouldUseSkeletonStyleForMockData = value;
					OnPropertyUpdated(ShouldUseSkeletonStyleForMockDataPropertyName, oldValue, ShouldUseSkeletonStyleForMockData);
				}
			}
		}
		#endregion

		#region IsSeriesHighlightingEnabled property

		/// <summary>
		/// The name of the <see cref="IsSeriesHighlightingEnabled"/> property.
		/// </summary>
		protected const string IsSeriesHighlightingEnabledPropertyName = "IsSeriesHighlightingEnabled";
		private bool _IsSeriesHighlightingEnabled = false;

		/// <summary>
		/// Gets or sets a value indicating whether series highlighting is enabled.
		/// </summary>
		/// <remarks>Series highlighting is when a series responds to cursor (mouse-over) and is painted in a different color.</remarks>
		[WidgetDefaultBoolean(false)]
		public virtual bool IsSeriesHighlightingEnabled 
		{
			get
			{
				return _IsSeriesHighlightingEnabled;
			}
			set
			{
				bool oldValue = IsSeriesHighlightingEnabled;

				if (value != oldValue)
				{
					_IsSeriesHighlightingEnabled = value;
					OnPropertyUpdated(IsSeriesHighlightingEnabledPropertyName, oldValue, IsSeriesHighlightingEnabled);
				}
			}
		}
		#endregion

		#region WindowRect property

		/// <summary>
		/// The name of the <see cref="WindowRect"/> property.
		/// </summary>
		protected const string WindowRectPropertyName = "WindowRect";
		private Rect _WindowRect = new Rect(0d, 0d, 1d, 1d);
		/// <summary>
		/// Gets or sets the initial window rectangle of the chart.
		/// </summary>
		public Rect WindowRect
		{
			get
			{
				return this._WindowRect;
			}
			set
			{
				Rect oldValue = this.WindowRect;

				if (value != oldValue)
				{
					this._WindowRect = value;
					this.OnPropertyUpdated(DomainChart.WindowRectPropertyName, oldValue, this.WindowRect);
				}
			}
		}

		/// <summary>
		/// Gets the rect corresponding to the range of values covered on the chart's horizontal and vertical axes.
		/// </summary>
		public Rect Viewport
		{
			get
			{
				return DataChart == null ? Rect.Empty : DataChart.ViewportRect;
			}
		}
		#endregion

		#region Title property

		/// <summary>
		/// The name of the <see cref="Title"/> property.
		/// </summary>
		protected const string TitlePropertyName = "Title";
		private string _Title = null;
		/// <summary>
		/// Gets or sets the title of the chart.
		/// </summary>
		[TSWidgetMemberName("chartTitle")]
		public string Title
		{
			get
			{
				return this._Title;
			}
			set
			{
				string oldValue = this.Title;

				if (value != oldValue)
				{
					this._Title = value;
					this.OnPropertyUpdated(DomainChart.TitlePropertyName, oldValue, this.Title);
				}
			}
		}
		#endregion

		#region Subtitle property

		private string _Subtitle = null;
		/// <summary>
		/// The name of the <see cref="Subtitle"/> property.
		/// </summary>
		protected const string SubtitlePropertyName = "Subtitle";
		/// <summary>
		/// Gets or sets the subtitle of the chart.
		/// </summary>
		public string Subtitle
		{
			get
			{
				return this._Subtitle;
			}
			set
			{
				var oldValue = this.Subtitle;

				if (value != oldValue)
				{
					this._Subtitle = value;
					this.OnPropertyUpdated(DomainChart.SubtitlePropertyName, oldValue, this.Subtitle);
				}
			}
		}
		#endregion

		#region TitleAlignment property

		private HorizontalAlignment _TitleAlignment = HorizontalAlignment.Center;
		/// <summary>
		/// The name of the <see cref="TitleAlignment"/> property.
		/// </summary>
		protected const string TitleAlignmentPropertyName = "TitleAlignment";
		/// <summary>
		/// Gets or sets the alignment of the chart title inside its container.
		/// </summary>
		[WidgetDefaultString("center")]
		public HorizontalAlignment TitleAlignment
		{
			get
			{
				return this._TitleAlignment;
			}
			set
			{
				HorizontalAlignment oldValue = this.TitleAlignment;

				if (oldValue != value)
				{
					this._TitleAlignment = value;
					this.OnPropertyUpdated(DomainChart.TitleAlignmentPropertyName, oldValue, this.TitleAlignment);
				}
			}
		}
		#endregion

		#region SubtitleAlignment property

		private HorizontalAlignment _SubtitleAlignment = HorizontalAlignment.Center;
		/// <summary>
		/// The name of the <see cref="SubtitleAlignment"/> property.
		/// </summary>
		protected const string SubtitleAlignmentPropertyName = "SubtitleAlignment";
		/// <summary>
		/// Gets or sets the alignment of the chart subtitle inside its container.
		/// </summary>
		[WidgetDefaultString("center")]
		public HorizontalAlignment SubtitleAlignment
		{
			get
			{
				return this._SubtitleAlignment;
			}
			set
			{
				HorizontalAlignment oldValue = this.SubtitleAlignment;

				if (oldValue != value)
				{
					this._SubtitleAlignment = value;
					this.OnPropertyUpdated(DomainChart.SubtitleAlignmentPropertyName, oldValue, this.SubtitleAlignment);
				}
			}
		}

		#endregion

		#region UnknownValuePlotting

		/// <summary>
		/// The name of the <see cref="UnknownValuePlotting"/> property.
		/// </summary>
		protected const string UnknownValuePlottingPropertyName = "UnknownValuePlotting";
		
		private UnknownValuePlotting _UnknownValuePlotting = default(UnknownValuePlotting);
		/// <summary>
		/// Gets or sets a value indicating whether unknown (i.e. null or <see cref="double.NaN"/>) values will continue the drawing of series' series past the gap.
		/// </summary>
		/// <value>One of the <see cref="UnknownValuePlotting"/> enumeration values.</value>
		public UnknownValuePlotting UnknownValuePlotting
		{
			get
			{
				return this._UnknownValuePlotting;
			}
			set
			{
				UnknownValuePlotting oldValue = this.UnknownValuePlotting;

				if (value != oldValue)
				{
					this._UnknownValuePlotting = value;
					this.OnPropertyUpdated(DomainChart.UnknownValuePlottingPropertyName, oldValue, this.UnknownValuePlotting);
				}
			}
		}

		#endregion

		#region Resolution property

		/// <summary>
		/// The name of the <see cref="Resolution"/> property.
		/// </summary>
		protected const string ResolutionPropertyName = "Resolution";
		/// <summary>
		/// Gets or sets the resolution setting of the chart.
		/// </summary>
		/// <value>A lower value makes the series less detailed but more efficient.</value>
		[TreatAsDP]
		[WidgetDefaultNumber(1)]
		public virtual double Resolution
		{
			get
			{
				return _Resolution;
			}
			set
			{
				double oldValue = Resolution;

				if (value != oldValue)
				{
					_Resolution = value;
					OnPropertyUpdated(ResolutionPropertyName, oldValue, Resolution);
				}
			}
		}
		private double _Resolution = 1d;

		#endregion

		#region Thickness property

		/// <summary>
		/// The name of the <see cref="Thickness"/> property.
		/// </summary>
		protected const string ThicknessPropertyName = "Thickness";
		/// <summary>
		/// Gets or sets the thickness setting of the chart.
		/// </summary>
		[TreatAsDP]
		[WidgetDefaultNumber(Double.NaN)]
		public double Thickness
		{
			get
			{
				return this._Thickness;
			}
			set
			{
				double oldValue = this.Thickness;

				if (value != oldValue)
				{
					this._Thickness = value;
					this.OnPropertyUpdated(DomainChart.ThicknessPropertyName, oldValue, this.Thickness);
				}
			}
		}
		private double _Thickness = Double.NaN;
		#endregion

		#region OutlineMode property

		/// <summary>
		/// The name of the <see cref="OutlineMode"/> property.
		/// </summary>
		protected const string OutlineModePropertyName = "OutlineMode";
		private SeriesOutlineMode _OutlineMode = SeriesOutlineMode.Auto;
		/// <summary>
		/// Determines how the outline of the series are used to draw the series.
		/// </summary>
		/// <seealso cref="Infragistics.Controls.Charts.SeriesOutlineMode"/>
		[WidgetDefaultString("auto")]
		public SeriesOutlineMode OutlineMode
		{
			get
			{
				return this._OutlineMode;
			}
			set
			{
				SeriesOutlineMode oldValue = this.OutlineMode;

				if (value != oldValue)
				{
					this._OutlineMode = value;
					this.OnPropertyUpdated(DomainChart.OutlineModePropertyName, oldValue, this.OutlineMode);
				}
			}
		}
		#endregion // OutlineMode

		#region MarkerOutlineMode property

		/// <summary>
		/// The name of the <see cref="MarkerOutlineMode"/> property.
		/// </summary>
		protected const string MarkerOutlineModePropertyName = "MarkerOutlineMode";
		private MarkerOutlineMode _MarkerOutlineMode = MarkerOutlineMode.Auto;
		/// <summary>
		/// Determines how the outline of the series markers are used to draw the marker.
		/// </summary>
		/// <value>One of the <see cref="Infragistics.Controls.Charts.MarkerOutlineMode"/> values.</value>
		/// <remarks>Setting this property to <see cref="Infragistics.Controls.Charts.MarkerOutlineMode.UseOuterSeriesBrush"/> may cause markers 
		/// to be transparently filled when a marker's fill brush is transparent.
		/// </remarks>
		[WidgetDefaultString("auto")]
		public MarkerOutlineMode MarkerOutlineMode
		{
			get
			{
				return this._MarkerOutlineMode;
			}
			set
			{
				var oldValue = this.MarkerOutlineMode;

				if (value != oldValue)
				{
					this._MarkerOutlineMode = value;
					this.OnPropertyUpdated(DomainChart.MarkerOutlineModePropertyName, oldValue, this.MarkerOutlineMode);
				}
			}
		}
		#endregion // MarkerOutlineMode

		#region MarkerFillMode property

		/// <summary>
		/// The name of the <see cref="MarkerFillMode"/> property.
		/// </summary>
		protected const string MarkerFillModePropertyName = "MarkerFillMode";
		private MarkerFillMode _MarkerFillMode = MarkerFillMode.Auto;
		/// <summary>
		/// Determines how the fill of the series markers are used to draw the marker.
		/// </summary>
		/// <value>One of the <see cref="Infragistics.Controls.Charts.MarkerFillMode"/> values.</value>
		[WidgetDefaultString("auto")]
		public MarkerFillMode MarkerFillMode
		{
			get
			{
				return this._MarkerFillMode;
			}
			set
			{
				var oldValue = this.MarkerFillMode;

				if (value != oldValue)
				{
					this._MarkerFillMode = value;
					this.OnPropertyUpdated(DomainChart.MarkerFillModePropertyName, oldValue, this.MarkerFillMode);
				}
			}
		}
		#endregion // MarkerFillMode

		#region MarkerFillOpacity property

		/// <summary>
		/// The name of the <see cref="MarkerFillOpacity"/> property.
		/// </summary>
		protected const string MarkerFillOpacityPropertyName = "MarkerFillOpacity";
		private double _MarkerFillOpacity = Double.NaN;
		/// <summary>
		/// Determines the default marker fill opacity used for displaying markers, for those that support this. Currently, spline and line series only.
		/// </summary>
		[WidgetDefaultNumber(Double.NaN)]
		public double MarkerFillOpacity
		{
			get
			{
				return this._MarkerFillOpacity;
			}
			set
			{
				var oldValue = this.MarkerFillOpacity;

				if (value != oldValue)
				{
					this._MarkerFillOpacity = value;
					this.OnPropertyUpdated(DomainChart.MarkerFillOpacityPropertyName, oldValue, this.MarkerFillOpacity);
				}
			}
		}

		#endregion // MarkerFillOpacity

		#region MarkerTypes property

		/// <summary>
		/// The name of the <see cref="MarkerTypes"/> property.
		/// </summary>
		protected const string MarkerTypesPropertyName = "MarkerTypes";
		private MarkerTypeCollection _MarkerTypes = null;
		/// <summary>
		/// Gets or sets the collection of marker types to use for the series markers.
		/// </summary>
		[WFSuppressWidgetMember]
		[JsonAPITreatAsCollection()]
		public MarkerTypeCollection MarkerTypes
		{
			get
			{
				return this._MarkerTypes;
			}
			set
			{
				var oldValue = this._MarkerTypes;

				if (value != oldValue)
				{
					this._MarkerTypes = value;
					this.OnPropertyUpdated(DomainChart.MarkerTypesPropertyName, oldValue, this.MarkerTypes);
				}
			}
		}
		#endregion

		#region MarkerBrushes property

		/// <summary>
		/// The name of the <see cref="MarkerBrushes"/> property.
		/// </summary>
		protected const string MarkerBrushesPropertyName = "MarkerBrushes";
		private BrushCollection _MarkerBrushes = null;
		/// <summary>
		/// Gets or sets the collection of brushes used by the series' markers.
		/// </summary>
		[WFSuppressWidgetMember]
		[XamWrapperCreateDefaultValue()]
		public BrushCollection MarkerBrushes
		{
			get
			{
				return this._MarkerBrushes;
			}
			set
			{
				var oldValue = this._MarkerBrushes;

				if (value != oldValue)
				{
					this._MarkerBrushes = value;
					this.OnPropertyUpdated(DomainChart.MarkerBrushesPropertyName, oldValue, this.MarkerBrushes);
				}
			}
		}
		#endregion // MarkerBrushes

		#region MarkerOutlines property

		/// <summary>
		/// The name of the <see cref="MarkerOutlines"/> property.
		/// </summary>
		protected const string MarkerOutlinesPropertyName = "MarkerOutlines";
		private BrushCollection _MarkerOutlines = null;
		/// <summary>
		/// Gets or sets the collection of outlines used by the series' markers.
		/// </summary>
		[WFSuppressWidgetMember]
		[XamWrapperCreateDefaultValue()]
		public BrushCollection MarkerOutlines
		{
			get
			{
				return this._MarkerOutlines;
			}
			set
			{
				var oldValue = this._MarkerOutlines;

				// object.Equals is used here instead of !=. For reference types without overrides
				// the result is the same, but a collection type that overrides Equals could
				// suppress updates.
				if (!object.Equals(value, oldValue))
				{
					this._MarkerOutlines = value;
					this.OnPropertyUpdated(DomainChart.MarkerOutlinesPropertyName, oldValue, this.MarkerOutlines);
				}
			}
		}
		#endregion // MarkerOutlines

		#region MarkerMaxCount property

		/// <summary>
		/// The name of the <see cref="MarkerMaxCount"/> property.
		/// </summary>
		protected const string MarkerMaxCountPropertyName = "MarkerMaxCount";
		private int _MarkerMaxCount = 400;
		/// <summary>
		/// Gets or sets the maximum number of markers to display in the series.
		/// </summary>
		/// <value>400d (default)</value>
		/// <remarks>Displaying markers can be computationally expensive.</remarks>
		[WidgetDefaultNumber(400)]
		public int MarkerMaxCount
		{
			get
			{
				return this._MarkerMaxCount;
			}
			set
			{
				var oldValue = this._MarkerMaxCount;

				if (value != oldValue)
				{
					this._MarkerMaxCount = value;
					this.OnPropertyUpdated(DomainChart.MarkerMaxCountPropertyName, oldValue, this._MarkerMaxCount);
				}
			}
		}
		#endregion

		#region AnimateSeriesWhenAxisRangeChanges property

		/// <summary>
		/// The name of the <see cref="AnimateSeriesWhenAxisRangeChanges"/> property.
		/// </summary>
		protected const string AnimateSeriesWhenAxisRangeChangesPropertyName = "AnimateSeriesWhenAxisRangeChanges";
		private bool _AnimateSeriesWhenAxisRangeChanges = false;
		/// <summary>
		/// Gets or sets a value indicating whether the series presentation will be transitioned to new positions when an axis range changes.
		/// </summary>
		/// <value>False (default)</value>
		/// <remarks>This may be more visually pleasing and considered more friendly than abruptly transitioning the next frame of rendered data.</remarks>
		[WidgetDefaultBoolean(false)]
		public bool AnimateSeriesWhenAxisRangeChanges
		{
			get
			{
				return _AnimateSeriesWhenAxisRangeChanges;
			}
			set
			{
				bool oldVal = _AnimateSeriesWhenAxisRangeChanges;

				if (value != oldVal)
				{
					_AnimateSeriesWhenAxisRangeChanges = value;
					OnPropertyUpdated(AnimateSeriesWhenAxisRangeChangesPropertyName, oldVal, _AnimateSeriesWhenAxisRangeChanges);
				}
			}
		}
		#endregion

		#region TrendLineBrushes

		/// <summary>
		/// The name of the <see cref="TrendLineBrushes"/> property.
		/// </summary>
		protected const string TrendLineBrushesPropertyName = "TrendLineBrushes";
		private BrushCollection _TrendLineBrushes = null;
		/// <summary>
		/// Gets or sets the collection of brushes used by the series' trend lines.
		/// </summary>
		[WFSuppressWidgetMember]
		[XamWrapperCreateDefaultValue()]
		public BrushCollection TrendLineBrushes
		{
			get
			{
				return this._TrendLineBrushes;
			}
			set
			{
				var oldValue = this._TrendLineBrushes;

				if (value != oldValue)
				{
					this._TrendLineBrushes = value;
					this.OnPropertyUpdated(DomainChart.TrendLineBrushesPropertyName, oldValue, this.TrendLineBrushes);
				}
			}
		}
		#endregion

		#region TrendLineType property

		/// <summary>
		/// The name of the <see cref="TrendLineType"/> property.
		/// </summary>
		protected const string TrendLineTypePropertyName = "TrendLineType";
		private TrendLineType _TrendLineType = default(TrendLineType);
		/// <summary>
		/// Gets or sets the type of trend lines (if any) to draw for the chart series.
		/// </summary>
		public TrendLineType TrendLineType
		{
			get
			{
				return this._TrendLineType;
			}
			set
			{
				var oldValue = this.TrendLineType;

				if (value != oldValue)
				{
					this._TrendLineType = value;

					this.OnPropertyUpdated(DomainChart.TrendLineTypePropertyName, oldValue, this.TrendLineType);
				}
			}
		}
		#endregion

		#region TrendLineThickness property

		/// <summary>
		/// The name of the <see cref="TrendLineThickness"/> property.
		/// </summary>
		protected const string TrendLineThicknessPropertyName = "TrendLineThickness";
		/// <summary>
		/// The default is converted to device pixel units, while the widget default attribute
		/// states 1.5 in logical units.
		/// </summary>
		private double _TrendLineThickness = DeviceUtils.ToPixelUnits(1.5);
		/// <summary>
		/// Gets or sets the thickness of a trend line. The minimum value for this property is one (1).
		/// </summary>
		[TreatAsDP]
		[WidgetDefaultNumber(1.5)]
		public double TrendLineThickness
		{
			get
			{
				return this._TrendLineThickness;
			}
			set
			{
				var oldValue = this.TrendLineThickness;

				if (value != oldValue)
				{
					this._TrendLineThickness = value;
					this.OnPropertyUpdated(DomainChart.TrendLineThicknessPropertyName, oldValue, this.TrendLineThickness);
				}
			}
		}
		#endregion

		#region AlignsGridLinesToPixels

		/// <summary>
		/// The name of the <see cref="AlignsGridLinesToPixels"/> property.
		/// </summary>
		protected const string AlignsGridLinesToPixelsPropertyName = "AlignsGridLinesToPixels";
		private bool _AlignsGridLinesToPixels = true;
		/// <summary>
		/// Gets or sets a value indicating whether to align grid lines to a pixel boundaries.  This increases crispness of the lines, otherwise known as anti-aliasing.
		/// </summary>
		[WidgetDefaultBoolean(true)]
		public bool AlignsGridLinesToPixels
		{
			get
			{
				return this._AlignsGridLinesToPixels;
			}
			set
			{
				var oldValue = this._AlignsGridLinesToPixels;
				if (value != oldValue)
				{
					this._AlignsGridLinesToPixels = value;
					OnPropertyUpdated(DomainChart.AlignsGridLinesToPixelsPropertyName, oldValue, this._AlignsGridLinesToPixels);
				}
			}
		}
		#endregion

		#region Plot Area Margins (PlotAreaMarginLeft/Top/Right/Bottom)

		/// <summary>
		/// The name of the <see cref="PlotAreaMarginLeft"/> property.
		/// </summary>
		internal const string PlotAreaMarginLeftPropertyName = "PlotAreaMarginLeft";
		double _plotAreaMarginLeft = double.NaN;
		/// <summary>
		/// Gets or sets an explicit value for the left margin of the plot area.
		/// </summary>
		/// <remarks>
		/// <para>Setting this property overrides the automatic plot area margin, i.e. setting ComputeMarginMode for both the left and right margins to Manual.</para>
		/// <para>The margins on the Chart include the corresponding Y-Axis label areas</para>
		/// </remarks>
		[WidgetDefaultNumber(double.NaN)]
		[WFWidgetCategory("Behavior")]
		public double PlotAreaMarginLeft
		{
			get
			{
				return _plotAreaMarginLeft;
			}
			set
			{
				var oldValue = _plotAreaMarginLeft;
				// The field is written even when the value is unchanged. Note that NaN != NaN is
				// true, so assigning NaN again when it is already NaN still raises an update.
				_plotAreaMarginLeft = value;
				if (value != oldValue)
				{
					OnPropertyUpdated(PlotAreaMarginLeftPropertyName, oldValue, value);
				}
			}
		}

		/// <summary>
		/// The name of the <see cref="PlotAreaMarginTop"/> property.
		/// </summary>
		internal const string PlotAreaMarginTopPropertyName = "PlotAreaMarginTop";
		double _plotAreaMarginTop = double.NaN;
		/// <summary>
		/// Gets or sets an explicit value for the top margin of the plot area.
		/// </summary>
		/// <remarks>
		/// <para>Setting this property overrides the automatic plot area margin, i.e. sets ComputeMarginMode for both the top and bottom margins to Manual.</para>
		/// <para>The margins on the Chart include the corresponding X-Axis label areas</para>
		/// </remarks>
		[WidgetDefaultNumber(double.NaN)]
		[WFWidgetCategory("Behavior")]
		public double PlotAreaMarginTop
		{
			get
			{
				return _plotAreaMarginTop;
			}
			set
			{
				var oldValue = _plotAreaMarginTop;

				_plotAreaMarginTop = value;

				if (value != oldValue)
				{
					OnPropertyUpdated(PlotAreaMarginTopPropertyName, oldValue, value);
				}
			}

		}

		/// <summary>
		/// The name of the <see cref="PlotAreaMarginRight"/> property.
		/// </summary>
		internal const string PlotAreaMarginRightPropertyName = "PlotAreaMarginRight";
		double _plotAreaMarginRight = double.NaN;
		/// <summary>
		/// Gets or sets an explicit value for the right margin of the plot area.
		/// </summary>
		/// <remarks>
		/// <para>Setting this property overrides the automatic plot area margin, i.e. setting ComputeMarginMode for both the left and right margins to Manual.</para>
		/// <para>The margins on the Chart include the corresponding Y-Axis label areas.</para>
		/// </remarks>
		[WidgetDefaultNumber(double.NaN)]
		[WFWidgetCategory("Behavior")]
		public double PlotAreaMarginRight
		{
			get
			{
				return _plotAreaMarginRight;
			}
			set
			{
				var oldValue = _plotAreaMarginRight;

				_plotAreaMarginRight = value;

				if (value != oldValue)
				{
					OnPropertyUpdated(PlotAreaMarginRightPropertyName, oldValue, value);
				}
			}

		}

		/// <summary>
		/// The name of the <see cref="PlotAreaMarginBottom"/> property.
		/// </summary>
		internal const string PlotAreaMarginBottomPropertyName = "PlotAreaMarginBottom";
		double _plotAreaMarginBottom = double.NaN;
		/// <summary>
		/// Gets or sets an explicit value for the bottom margin of the plot area.
		/// </summary>
		/// <remarks>
		/// <para>Setting this property overrides the automatic plot area margin, i.e. sets ComputeMarginMode for both the top and bottom margins to Manual</para>
		/// <para>The margins on the Chart include the corresponding X-Axis label areas</para>
		/// </remarks>
		[WidgetDefaultNumber(double.NaN)]
		[WFWidgetCategory("Behavior")]
		public double PlotAreaMarginBottom
		{
			get
			{
				return _plotAreaMarginBottom;
			}
			set
			{
				var oldValue = _plotAreaMarginBottom;

				_plotAreaMarginBottom = value;

				if (value != oldValue)
				{
					OnPropertyUpdated(PlotAreaMarginBottomPropertyName, oldValue, value);
				}
			}
		}


		/// <summary>
		/// Handles refreshing any margin setting update.
		/// </summary>
		protected void OnPlotAreaMarginsChanged()
		{

		}
		#endregion

		#region ComputedPlotAreaMarginMode
		/// <summary>
		/// The name of the <see cref="ComputedPlotAreaMarginMode"/> property.
		/// </summary>
		protected const string ComputedPlotAreaMarginModePropertyName = "ComputedPlotAreaMarginMode";

		/// <summary>
		/// Backing store for <see cref="ComputedPlotAreaMarginMode"/>.
		/// </summary>
		ComputedPlotAreaMarginMode _ComputedPlotAreaMarginMode = ComputedPlotAreaMarginMode.Auto;

		/// <summary>
		/// Gets or sets a value indicating how the bounds around the PlotArea are computed.
		/// </summary>
		/// <remarks>The default is 'Auto'.</remarks>
		[WidgetDefaultString("auto")]
		[WFWidgetCategory("Behavior")]
		public ComputedPlotAreaMarginMode ComputedPlotAreaMarginMode
		{
			get { return _ComputedPlotAreaMarginMode; }
			set 
			{
				var oldValue = _ComputedPlotAreaMarginMode;

				if (value != oldValue)
				{
					_ComputedPlotAreaMarginMode = value;
					OnPropertyUpdated(ComputedPlotAreaMarginModePropertyName, oldValue, _ComputedPlotAreaMarginMode);
				}
			}
		}
		#endregion // ComputedPlotAreaMarginMode

		#region HighlightingMode property

		/// <summary>
		/// The name of the <see cref="HighlightingMode"/> property.
		/// </summary>
		protected const string HighlightingModePropertyName = "HighlightingMode";
		private SeriesHighlightingMode _HighlightingMode = SeriesHighlightingMode.Auto;
		/// <summary>
		/// Gets or sets a value that determines the diminishment semantics between highlighted and non-highlighted series or axes.
		/// </summary>
		/// <value>A <see cref="Infragistics.Controls.Interactions.SeriesHighlightingMode" /> that represents series and axis diminishment simantics.</value>
		/// <remarks>The default value is <see cref="Infragistics.Controls.Interactions.SeriesHighlightingMode.Auto" /> which means that the highlighting will be applied to the series or to the axes depending on the value of the <see cref="DataChart.PlotAreaMarginMode"/> property.</remarks>
		[WidgetDefaultString("auto")]
		[WFWidgetCategory("Behavior")]
		public SeriesHighlightingMode HighlightingMode
		{
			get
			{
				return this._HighlightingMode;
			}

			set
			{
				SeriesHighlightingMode oldValue = this.HighlightingMode;

				if (value != oldValue)
				{
					this._HighlightingMode = value;
					this.OnPropertyUpdated(DomainChart.HighlightingModePropertyName, oldValue, this.HighlightingMode);
				}
			}
		}
		#endregion // HighlightingMode

		#region HighlightingBehavior property
		/// <summary>
		/// The name of the <see cref="HighlightingBehavior"/> property.
		/// </summary>
		protected const string HighlightingBehaviorPropertyName = "HighlightingBehavior";
		private SeriesHighlightingBehavior _HighlightingBehavior = SeriesHighlightingBehavior.Auto;
		/// <summary>
		/// Gets or sets a value that determines the highlight behavior of the highlighted series or axes of the chart.
		/// </summary>
		/// <value>A <see cref="Infragistics.Controls.Interactions.SeriesHighlightingBehavior"/> which determines series or axes highlight behavior.</value>
		/// <remarks>See the <see cref="DataChart.HighlightingMode"/> property.</remarks>
		[WidgetDefaultString("auto")]
		[WFWidgetCategory("Behavior")]
		public SeriesHighlightingBehavior HighlightingBehavior
		{
			get
			{
				return this._HighlightingBehavior;
			}
			set
			{
				var oldValue = this.HighlightingBehavior;

				if (value != oldValue)
				{
					this._HighlightingBehavior = value;
					this.OnPropertyUpdated(DomainChart.HighlightingBehaviorPropertyName, oldValue, this.HighlightingBehavior);
				}
			}
		}
		#endregion // HighlightingBehavior

		#region LegendHighlightingMode property

		/// <summary>
		/// The name of the <see cref="LegendHighlightingMode"/> property.
		/// </summary>
		protected const string LegendHighlightingModePropertyName = "LegendHighlightingMode";
		private LegendHighlightingMode _LegendHighlightingMode = LegendHighlightingMode.Automatic;
		/// <summary>
		/// Gets or sets a value that determines the highlight behavior for the chart's legends.
		/// </summary>
		/// <value>One of the <see cref="Infragistics.Controls.Interactions.LegendHighlightingMode"/> values which determines the chart's legend highlight behavior.</value>
		[WidgetDefaultString("auto")]
		[WFWidgetCategory("Behavior")]
		public LegendHighlightingMode LegendHighlightingMode
		{
			get
			{
				return this._LegendHighlightingMode;
			}
			set
			{
				LegendHighlightingMode oldValue = this.LegendHighlightingMode;

				if (value != oldValue)
				{
					this._LegendHighlightingMode = value;
					this.OnPropertyUpdated(DomainChart.LegendHighlightingModePropertyName, oldValue, this.LegendHighlightingMode);
				}
			}
		}
		#endregion //LegendHighlightingMode property

		#region ShouldAutoExpandMarginForInitialLabels property

		/// <summary>
		/// The name of the <see cref="ShouldAutoExpandMarginForInitialLabels"/> property.
		/// </summary>
		protected const string ShouldAutoExpandMarginForInitialLabelsPropertyName = "ShouldAutoExpandMarginForInitialLabels";
		private bool _ShouldAutoExpandMarginForInitialLabels = false;
		/// <summary>
		/// Gets or sets a value that determines whether automatic (initial) margin expansion will occur.
		/// </summary>
		/// <value>A value indicating if margins will be automatically expanded.</value>
		/// <remarks>
		///  If true, then margins will be expanded to fit 
		///  the initial labels.  If false, then PlotAreaMargin are ignored.
		/// </remarks>
		[WidgetDefaultBoolean(false)]
		[WFWidgetCategory("Behavior")]
		public bool ShouldAutoExpandMarginForInitialLabels
		{
			get
			{
				return this._ShouldAutoExpandMarginForInitialLabels;
			}
			set
			{
				var oldValue = this.ShouldAutoExpandMarginForInitialLabels;
				if (value != oldValue)
				{
					this._ShouldAutoExpandMarginForInitialLabels = value;
					this.OnPropertyUpdated(DomainChart.ShouldAutoExpandMarginForInitialLabelsPropertyName, oldValue, this.ShouldAutoExpandMarginForInitialLabels);
				}
			}
		}
		#endregion // ShouldAutoExpandMarginForInitialLabels

		#region AutoExpandMarginExtraPadding property

		/// <summary>
		/// The name of the <see cref="AutoExpandMarginExtraPadding"/> property.
		/// </summary>
		protected const string AutoExpandMarginExtraPaddingPropertyName = "AutoExpandMarginExtraPadding";
		private double _AutoExpandMarginExtraPadding = DeviceUtils.ToPixelUnits(2d);
		/// <summary>
		/// Gets or sets a value representing the padding (in pixels) on the ends of the labels to use when automatically expanding the PlotArea.
		/// </summary>
		[TreatAsDP]
		[WidgetDefaultNumber(2)]
		public double AutoExpandMarginExtraPadding
		{
			get
			{
				return this._AutoExpandMarginExtraPadding;
			}
			set
			{
				var oldValue = this.AutoExpandMarginExtraPadding;
				if (value != oldValue)
				{
					this._AutoExpandMarginExtraPadding = value;
					this.OnPropertyUpdated(DomainChart.AutoExpandMarginExtraPaddingPropertyName, oldValue, this.AutoExpandMarginExtraPadding);
				}
			}
		}
		#endregion // AutoExpandMarginExtraPadding property

		#region AutoExpandMarginMaximumValue property

		/// <summary>
		/// The name of the <see cref="AutoExpandMarginMaximumValue"/> property.
		/// </summary>
		protected const string AutoExpandMarginMaximumValuePropertyName = "AutoExpandMarginMaximumValue";
		private double _AutoExpandMarginMaximumValue = DeviceUtils.ToPixelUnits(60d);
		/// <summary>
		/// Gets or sets a value representing the maximum value the 
		/// PlotArea can be automatically expanded to.
		/// </summary>
		[TreatAsDP]
		[WidgetDefaultNumber(60)]
		public double AutoExpandMarginMaximumValue
		{
			get
			{
				return this._AutoExpandMarginMaximumValue;
			}
			set
			{
				var oldValue = this.AutoExpandMarginMaximumValue;
				if (value != oldValue)
				{
					this._AutoExpandMarginMaximumValue = value;
					this.OnPropertyUpdated(DomainChart.AutoExpandMarginMaximumValuePropertyName, oldValue, this.AutoExpandMarginMaximumValue);
				}
			}
		}
		#endregion  // AutoExpandMarginMaximumValue

		#region TrendLinePeriod property

		/// <summary>
		/// The name of the <see cref="TrendLinePeriod"/> property.
		/// </summary>
		private const string TrendLinePeriodPropertyName = "TrendLinePeriod";
		private int _TrendLinePeriod = 7;
		/// <summary>
		/// Gets or sets the integral value that represents the period in a sequence of data points over which to calculate the series’ trend line.
		/// </summary>
		/// <remarks>
		/// If a <seealso cref="TrendLinePeriod"/> is greater than 1, the series’
		/// trend line will be calculated using a moving average. In other words,
		/// the trend line data points will be calculated using consecutive
		/// averages of each set of data values determined by the trend line
		/// period.
		/// </remarks>
		/// <seealso cref="ITrendLineSeries.TrendLineType"/>
		/// <seealso cref="ITrendLineSeries.TrendLineBrush"/>
		/// <seealso cref="ITrendLineSeries.TrendLineThickness"/>
		[WidgetDefaultNumber(7)]
		public int TrendLinePeriod
		{
			get
			{
				return this._TrendLinePeriod;
			}
			set
			{
				int oldVal = this.TrendLinePeriod;

				if (value != oldVal)
				{
					this._TrendLinePeriod = value;
					this.OnPropertyUpdated(DomainChart.TrendLinePeriodPropertyName, oldVal, this.TrendLinePeriod);
				}
			}
		}
		#endregion

		#region ToolTipType property

		/// <summary>
		/// The name of the <see cref="ToolTipType"/> property.
		/// </summary>
		protected const string ToolTipTypePropertyName = "ToolTipType";
		private ToolTipType _ToolTipType = default(ToolTipType);
		/// <summary>
		/// Gets or sets how tooltips are displayed
		/// </summary>
		public ToolTipType ToolTipType
		{
			get
			{
				return this._ToolTipType;
			}
			set
			{
				var oldValue = this.ToolTipType;
				if (value != oldValue)
				{
					this._ToolTipType = value;
					this.OnPropertyUpdated(DomainChart.ToolTipTypePropertyName, oldValue, this.ToolTipType);
				}
			}
		}
		#endregion

		#region CrosshairsDisplayMode property

		/// <summary>
		/// The name of the <see cref="CrosshairsDisplayMode"/> property.
		/// </summary>
		protected const string CrosshairsDisplayModePropertyName = "CrosshairsDisplayMode";
		private CrosshairsDisplayMode _CrosshairsDisplayMode = default(CrosshairsDisplayMode);
		/// <summary>
		/// Gets or sets a value indicating whether crosshairs are displayed as well as what type to display
		/// </summary>
		public CrosshairsDisplayMode CrosshairsDisplayMode
		{
			get
			{
				return this._CrosshairsDisplayMode;
			}
			set
			{
				var oldValue = this.CrosshairsDisplayMode;
				if (value != oldValue)
				{
					this._CrosshairsDisplayMode = value;
					this.OnPropertyUpdated(DomainChart.CrosshairsDisplayModePropertyName, oldValue, this.CrosshairsDisplayMode);
				}
			}
		}
		#endregion

		#region CrosshairsSnapToData property

		/// <summary>
		/// The name of the <see cref="CrosshairsSnapToData"/> property.
		/// </summary>
		protected const string CrosshairsSnapToDataPropertyName = "CrosshairsSnapToData";
		private bool _CrosshairsSnapToData = true;
		/// <summary>
		/// Gets or sets a value indicating whether the crosshairs snap to the nearest series data point or intersect between data points
		/// </summary>
		/// <value>true if <see cref="CrosshairsSnapToData"/> otherwise false</value>
		public bool CrosshairsSnapToData
		{
			get
			{
				return this._CrosshairsSnapToData;
			}
			set
			{
				var oldValue = this.CrosshairsSnapToData;
				if (value != oldValue)
				{
					this._CrosshairsSnapToData = value;
					this.OnPropertyUpdated(DomainChart.CrosshairsSnapToDataPropertyName, oldValue, this.CrosshairsSnapToData);
				}
			}
		}
		#endregion

		#region CrosshairsAnnotationEnabled property

		/// <summary>
		/// The name of the <see cref="CrosshairsAnnotationEnabled"/> property.
		/// </summary>
		protected const string CrosshairsAnnotationEnabledPropertyName = "CrosshairsAnnotationEnabled";
		private bool _CrosshairsAnnotationEnabled = false;
		/// <summary>
		/// Gets or sets a value indicating whether crosshairs will be annotated on the X or Y axis
		/// </summary>
		/// <value>true if <see cref="CrosshairsAnnotationEnabled"/> otherwise false</value>
		/// <seealso cref="DataChart.CrosshairsDisplayMode"/>
		public bool CrosshairsAnnotationEnabled
		{
			get
			{
				return this._CrosshairsAnnotationEnabled;
			}
			set
			{
				var oldValue = this.CrosshairsAnnotationEnabled;
				if (value != oldValue)
				{
					this._CrosshairsAnnotationEnabled = value;
					this.OnPropertyUpdated(DomainChart.CrosshairsAnnotationEnabledPropertyName, oldValue, this.CrosshairsAnnotationEnabled);
				}
			}
		}
		#endregion

		#region FinalValueAnnotationsVisible property

		/// <summary>
		/// The name of the <see cref="FinalValueAnnotationsVisible"/> property.
		/// </summary>
		protected const string FinalValueAnnotationsVisiblePropertyName = "FinalValueAnnotationsVisible";
		private bool _FinalValueAnnotationsVisible = false;
		/// <summary>
		/// Gets or sets a value indicating whether the final value of the series is displayed as an annotation
		/// </summary>
		public bool FinalValueAnnotationsVisible
		{
			get
			{
				return this._FinalValueAnnotationsVisible;
			}
			set
			{
				var oldValue = this.FinalValueAnnotationsVisible;
				if (value != oldValue)
				{
					this._FinalValueAnnotationsVisible = value;
					this.OnPropertyUpdated(DomainChart.FinalValueAnnotationsVisiblePropertyName, oldValue, this.FinalValueAnnotationsVisible);
				}
			}
		}
		#endregion

		#region CalloutsVisible property

		/// <summary>
		/// The name of the <see cref="CalloutsVisible"/> property.
		/// </summary>
		protected const string CalloutsVisiblePropertyName = "CalloutsVisible";
		private bool _CalloutsVisible = false;
		/// <summary>
		/// Gets or sets a value indicating whether callouts are visible or not
		/// </summary>
		public bool CalloutsVisible
		{
			get
			{
				return this._CalloutsVisible;
			}
			set
			{
				var oldValue = this.CalloutsVisible;
				if (value != oldValue)
				{
					this._CalloutsVisible = value;
					this.OnPropertyUpdated(DomainChart.CalloutsVisiblePropertyName, oldValue, this.CalloutsVisible);
				}
			}
		}
		#endregion

		#region CalloutStyleUpdatingEventEnabled

		/// <summary>
		/// The name of the <see cref="CalloutStyleUpdatingEventEnabled"/> property.
		/// </summary>
		protected const string CalloutStyleUpdatingEventEnabledPropertyName = "CalloutStyleUpdatingEventEnabled";
		private bool _CalloutStyleUpdatingEventEnabled;
		/// <summary>
		/// Gets or sets a value determining whether the callout style updating event is raised when a style needs to be applied to a callout
		/// </summary>
		public bool CalloutStyleUpdatingEventEnabled
		{
			get
			{
				return this._CalloutStyleUpdatingEventEnabled;
			}
			set
			{
				var oldValue = this._CalloutStyleUpdatingEventEnabled;
				if (value != oldValue)
				{
					this._CalloutStyleUpdatingEventEnabled = value;
					this.OnPropertyUpdated(DomainChart.CalloutStyleUpdatingEventEnabledPropertyName, oldValue, this._CalloutStyleUpdatingEventEnabled);
				}
			}
		}
		#endregion

		#region CalloutsItemsSource property

		/// <summary>
		/// The name of the <see cref="CalloutsItemsSource"/> property.
		/// </summary>
		protected const string CalloutsItemsSourcePropertyName = "CalloutsItemsSource";
		private IEnumerable _CalloutsItemsSource;
		/// <summary>
		/// Gets or sets the callout data source
		/// </summary>
		[TSSuppressWidgetMember]
		[DontObfuscate]
		[JsonAPIIncludeMember()]
		[JsonAPITreatAsRef()]
		[TSWidgetMemberName("calloutsDataSource")]
		[WFWidgetMemberName("CalloutsDataSource")]
		public IEnumerable CalloutsItemsSource
		{
			get
			{
				return this._CalloutsItemsSource;
			}
			set
			{
				var oldValue = this.CalloutsItemsSource;
				if (value != oldValue)
				{
					this._CalloutsItemsSource = value;
					this.OnPropertyUpdated(DomainChart.CalloutsItemsSourcePropertyName, oldValue, this.CalloutsItemsSource);
				}
			}
		}
		#endregion

		#region CalloutsXMemberPath property

		/// <summary>
		/// The name of the <see cref="CalloutsXMemberPath"/> property.
		/// </summary>
		protected const string CalloutsXMemberPathPropertyName = "CalloutsXMemberPath";
		private string _CalloutsXMemberPath;
		/// <summary>
		/// Gets or sets the X member path of the callout data source
		/// </summary>
		public string CalloutsXMemberPath
		{
			get
			{
				return this._CalloutsXMemberPath;
			}
			set
			{
				var oldValue = this.CalloutsXMemberPath;
				if (value != oldValue)
				{
					this._CalloutsXMemberPath = value;
					this.OnPropertyUpdated(DomainChart.CalloutsXMemberPathPropertyName, oldValue, this.CalloutsXMemberPath);
				}
			}
		}
		#endregion

		#region CalloutsYMemberPath property

		/// <summary>
		/// The name of the <see cref="CalloutsYMemberPath"/> property.
		/// </summary>
		protected const string CalloutsYMemberPathPropertyName = "CalloutsYMemberPath";
		private string _CalloutsYMemberPath;
		/// <summary>
		/// Gets or sets the Y member path of the callout data source
		/// </summary>
		public string CalloutsYMemberPath
		{
			get
			{
				return this._CalloutsYMemberPath;
			}
			set
			{
				var oldValue = this.CalloutsYMemberPath;
				if (value != oldValue)
				{
					this._CalloutsYMemberPath = value;
					this.OnPropertyUpdated(DomainChart.CalloutsYMemberPathPropertyName, oldValue, this.CalloutsYMemberPath);
				}
			}
		}
		#endregion

		#region CalloutsLabelMemberPath property

		/// <summary>
		/// The name of the <see cref="CalloutsLabelMemberPath"/> property.
		/// </summary>
		protected const string CalloutsLabelMemberPathPropertyName = "CalloutsLabelMemberPath";
		private string _CalloutsLabelMemberPath = "CalloutLabel";
		/// <summary>
		/// Gets or sets the callout label member path of the callout data source
		/// </summary>
		public string CalloutsLabelMemberPath
		{
			get
			{
				return this._CalloutsLabelMemberPath;
			}
			set
			{
				var oldValue = this.CalloutsLabelMemberPath;
				if (value != oldValue)
				{
					this._CalloutsLabelMemberPath = value;
					this.OnPropertyUpdated(DomainChart.CalloutsLabelMemberPathPropertyName, oldValue, this.CalloutsLabelMemberPath);
				}
			}
		}
		#endregion

		#region CalloutsContentMemberPath property

		/// <summary>
		/// The name of the <see cref="CalloutsContentMemberPath"/> property.
		/// </summary>
		protected const string CalloutsContentMemberPathPropertyName = "CalloutsContentMemberPath";
		private string _CalloutsContentMemberPath = "CalloutContent";
		/// <summary>
		/// Gets or sets the callout content member path of the callout data source
		/// </summary>
		public string CalloutsContentMemberPath
		{
			get
			{
				return this._CalloutsContentMemberPath;
			}
			set
			{
				var oldValue = this.CalloutsContentMemberPath;
				if (value != oldValue)
				{
					this._CalloutsContentMemberPath = value;
					this.OnPropertyUpdated(DomainChart.CalloutsContentMemberPathPropertyName, oldValue, this.CalloutsContentMemberPath);
				}
			}
		}
		#endregion

		/// <summary>
		/// Automatically forces a redraw of the chart based on its present configuration.
		/// </summary>
		[XamSuppressWidgetMember]
		[UwpSuppressWidgetMember]
		[DontObfuscate]
		public virtual void NotifyResized()
		{
			this.OnDataChart((d) =>
			{
				d.NotifyContainerResized();
				
			});			

		}

		/// <summary>
		/// Notifies all series that their visual properties have changed so they can update themselves accordingly.
		/// </summary>
		public void NotifyVisualPropertiesChanged()
		{
			this.OnDataChart((d) =>
			{
				for (int i = 0; i < d.Series.Count; i++)
				{
					d.Series[i].NotifyVisualPropertiesChanged();
				}
			});
		}

		/// <summary>
		/// Redraws the chart by immediately repopulating all children.
		/// </summary>
		public void Flush()
		{
			if (this.DataChart == null)
				return;

			// if any data series changed, make sure the changes are reflected.
			if (this.IsRepopulatingSeries)
			{
				this.RepopulateSeriesFromDataAdapter();
			}

			// Flush the chart
			this.DataChart.Flush();
		}

		/// <summary>
		/// Hides any currently visible tooltip rendered by this chart.
		/// </summary>
		public void HideToolTip()
		{
			if (this.DataChart == null)
				return;

			this.DataChart.HideToolTip();
		}

		/// <summary>
		/// Occurs when a property is updated.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Raises the <see cref="PropertyChanged"/> event.
		/// </summary>
		/// <param name="propertyName">Name of the property.</param>
		protected void RaisePropertyChanged(string propertyName)
		{
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
		}

		#region Methods

		/// <summary>
		/// For all series, met Chart.Series.ForEach.
		/// </summary>
		/// <param name="action">The action.</param>
		protected virtual void ForEachSeries(Action<Series> action)
		{
			// This adapts the single-argument action to the indexed overload, so derived overrides
			// of the indexed form also apply here.
			this.ForEachSeries((series, index) =>
			{
				action(series);
			});
		}

		/// <summary>
		/// For all series in the primary chart, and optionally callouts, call the specified action.
		/// </summary>
		/// <param name="action">The action.</param>
		protected virtual void ForEachSeries(Action<Series, int> action)
		{
			if (this.DataChart == null)
				return;

			// Count is re-read on every pass. An action that adds or removes series would shift
			// the indices under the loop.
			for (int i = 0; i < this.DataChart.Series.Count; i++)
			{
				action(this.DataChart.Series[i], i);
			}
		}

		/// <summary>
		/// Calls the action with the DataChart.
		/// </summary>
		/// <param name="action">The action.</param>
		protected virtual void OnDataChart(Action<XamDataChart> action)
		{
			this.OnDataChart(action, true);
		}

		/// <summary>
		/// Calls the action with the primary or optionally the secondary chart.
		/// </summary>
		/// <param name="action">The action.</param>
		/// <param name="subCharts">if set to <c>true</c> [push to sub charts].</param>
		protected virtual void OnDataChart(Action<XamDataChart> action, bool subCharts)
		{
			this.OnDataChart(action, subCharts, null);
		}

		/// <summary>
		/// Calls the action with the primary or optionally the secondary chart.
		/// </summary>
		/// <param name="action">The action.</param>
		/// <param name="subCharts">if set to <c>true</c> [push to sub charts].</param>
		/// <param name="propertyName">The name of the property being updated.</param>
		protected virtual void OnDataChart(Action<XamDataChart> action, bool subCharts, 
			string propertyName)
		{
			// Here subCharts and propertyName have no effect. Every overload calls the action on
			// the primary chart only, and does nothing when it is null.
			if (this.DataChart == null)
				return;

			action(this.DataChart);
		}

		/// <summary>
		/// Determines whether the specified <see cref="Infragistics.Win.DataVisualization.DataAdapters.DataSeries"/> is valid for this domain chart.
		/// </summary>
		/// <param name="ds">The ds.</param>
		/// <returns>
		/// 	<c>true</c> if the specified ds is valid; otherwise, <c>false</c>.
		/// </returns>
		protected virtual bool IsValid(DataSeries ds)
		{
			if (!this.IsSupported(ds.SuggestedSeries))
				return false;

            if (ds.Data == null)
                return false;

			return true;
		}

		/// <summary>
		/// Determines whether this instance is chart ready.
		/// </summary>
		/// <returns></returns>
		protected virtual bool IsChartReady()
		{
			if (this.DataChart == null)
				return false;

			return true;
		}

		/// <summary>
		/// Gets the name of the series with a specified index and data series.
		/// </summary>
		/// <param name="ds">The ds.</param>
		/// <returns></returns>
		protected virtual string GetSeriesName(DataSeries ds)
		{
			// The name comes from the current series count plus one. It is only unique while
			// series are added one at a time and none are removed in between.
			return "series_" + (this.DataChart.Series.Count + 1) + "_" + ds.SuggestedSeries.ToString();
		}

		private static System.Random _rand = new System.Random();

		/// <summary>
		/// Gets the title of the series based on a data series.
		/// </summary>
		/// <param name="ds">The ds.</param>
		/// <param name="resolvedSeries">The resolved series.</param>
		/// <returns></returns>
		protected virtual string GetSeriesTitle(DataSeries ds, DataSeriesType resolvedSeries)
		{
			// Skeleton-mode titles are 5 to 9 block characters. For example, NextDouble 0.6 times
			// 4 gives 2.4, which rounds to 2, giving 7 blocks. The Random instance is static and
			// shared by all charts, and it is not thread-safe.
			if (this.IsDisplayingMockData && this.ShouldUseSkeletonStyleForMockData)
			{
				string title = "";

				double count 
					= 5.0 + Math.Round(_rand.NextDouble() * 4.0);

				for (int i = 0; i < count; i++)
				{
					title += "█";
				}

				return title;
			}

			// A blank title falls back to the type name plus a one-based position, for example
			// "Line3" when two series already exist.
			if (string.IsNullOrEmpty(ds.Title))
				return resolvedSeries.ToString() + (this.DataChart.Series.Count+1);

			return ds.Title;
		}

		/// <summary>
		/// Gets the name of the chart type that replaces $(chartType) in the DataTemplate TooltipHint paths
		/// </summary>
		/// <returns>The tooltip hint name</returns>
		protected internal virtual string GetChartTypeName()
		{
			return string.Empty;
		}

		/// <summary>
		/// Repopulates all series using the current <see cref="DataSeriesAdapter"/>.
		/// </summary>
		protected virtual void RepopulateSeriesFromDataAdapter()
		{
			if (this.DataChart == null)
				return;

			// note that repopulation is no longer in progress (if it was)
			this.IsRepopulatingSeries = false;

			// remove all old series.
			this.ResetChart();

			// if we have no items source, then we are done.
			if (this.ActualItemsSource == null)
				return;

			// Suggested markers are gathered for every data series, even ones IsValid rejects
			// later. The position in this list follows the adapter order, not the index of the
			// created series.
			var suggestedMarkerTypes = new List<MarkerType>();
			foreach (var ds in this.DataAdapter.DataSeries)
			{
				suggestedMarkerTypes.Add(this.GetMarkerType(ds.SuggestedMarker));
			}
			this.SuggestedMarkerTypes = suggestedMarkerTypes;

			// for each item, create a new series.
			int index = 0;
			foreach (var ds in this.DataAdapter.DataSeries)
			{
				// make sure we support this type
				if (this.IsValid(ds))
				{
					// A negative Index marks a data series with no position yet. It gets the count
					// of valid series processed so far, so rejected series do not leave gaps.
					if (ds.Index < 0)
						ds.Index = index;

					this.RepopulateAxisBasedOn(ds);

					this.RepopulateSeriesBasedOn(ds);

					index++;
				}
			}

			// Annotation layers are added after all data series. Callout layers are built one per
			// series that is in the chart at that moment.
			this.UpdateAnnotationLayers();

			// apply more overall series initialization.
			this.ForEachSeries((series, index_) =>
			{
				this.InitializeSeries(series, index_);
			});
		}

		/// <summary>
		/// Gets a <see cref="Series"/> instance from the current DataChart, if present, vs. creating a new one.
		/// </summary>
		/// <param name="seriesType_">Type of the series.</param>
		/// <returns>A series of the same type as specified.</returns>
		protected Series GetSeriesFromExternalChart(
			DataSeriesType seriesType_)
		{
			return null;
		}

		#region Annotation Layers

		private Series CreateCalloutLayer()
		{
			return new CalloutLayer();
		}

		private Series CreateCrosshairLayer()
		{
			return new CrosshairLayer();
		}

		private Series CreateFinalValueLayer()
		{
			return new FinalValueLayer();
		}

		private Series CreateItemToolTipLayer()
		{
			return new ItemToolTipLayer();
		}

		private Series CreateCategoryToolTipLayer()
		{
			return new CategoryToolTipLayer();
		}


		protected IAnnotationLayerProxy AnnotationLayerProxy
		{
			get
			{
				if (_annotationLayerProxy == null)
					_annotationLayerProxy = new AnnotationLayerProxy();
				return _annotationLayerProxy;
			}
		}
		private bool HasAnnotationLayerProxy
		{
			// This is always true, so the null checks that depend on it never trigger.
			get { return true; }
		}
		private bool IsAnnotationLayer(Series series)
		{
			if (HasAnnotationLayerProxy == false)
				return false;

			return AnnotationLayerProxy.MatchesType(series);
		}

		private void UpdateAnnotationLayers()
		{
			List<Series> annotationLayers = GetAnnotationLayers("", true);
			if (annotationLayers != null)
			{
				for (int k = 0; k < annotationLayers.Count; k++)
				{
					DataChart.Series.Add(annotationLayers[k]);
				}
			}
		}

		protected virtual List<Series> GetAnnotationLayers(string namePrefix, bool includeSecondaryLayers)
		{
			if (HasAnnotationLayerProxy == false)
			{
				return null;
			}
			List<Series> list = new List<Series>();
			if (includeSecondaryLayers)
			{
				if (this._CalloutsVisible)
				{
					// Series are matched to data series by position. When the chart holds more
					// series than DataAdapter.DataSeries, DataSeries[num - 1] goes out of range.
					int num = 1;
					if (this._CalloutsItemsSource == null)
					{
						// Only the data series are in the chart at this point, because
						// UpdateAnnotationLayers calls this before any layers are added.
						foreach (Series current in this.DataChart.Series)
						{
							Series series = this.CreateCalloutLayer();
							AnnotationLayerProxy.SetTargetSeries(series, current);
							AnnotationLayerProxy.SetCollisionChannel(series, "MainChartCollisionChannel");
							this.SetCalloutMemberPaths(series, current, this.DataAdapter.DataSeries[num - 1]);
							series.Name = namePrefix + series.GetType().Name + num.ToString();
							list.Add(series);
							num++;
						}
					}
					else
					{
						Series series2 = this.CreateCalloutLayer();
						// With a separate callout source, a single layer is built. It passes
						// DataSeries[0] when there is one, and null otherwise.
						this.SetCalloutMemberPaths(series2, null, this.DataAdapter.DataSeries.Count > 0 ? this.DataAdapter.DataSeries[num - 1] : null);
						series2.Name = namePrefix + series2.GetType().Name + num.ToString();
						list.Add(series2);
					}
				}
			}
			CrosshairsDisplayMode crosshairsDisplayMode = this._CrosshairsDisplayMode;
			// Both None and Default add no crosshair layer here.
			if (crosshairsDisplayMode != CrosshairsDisplayMode.None)
			{
				if (crosshairsDisplayMode != CrosshairsDisplayMode.Default)
				{
					Series series3 = this.CreateCrosshairLayer();

					AnnotationLayerProxy.SetUseInterpolation(series3, !this._CrosshairsSnapToData);
					AnnotationLayerProxy.SetHorizontalLineVisibility(series3, this._CrosshairsDisplayMode == CrosshairsDisplayMode.Horizontal || this._CrosshairsDisplayMode == CrosshairsDisplayMode.Both ? Visibility.Visible : Visibility.Collapsed);
					AnnotationLayerProxy.SetVerticalLineVisibility(series3, this._CrosshairsDisplayMode == CrosshairsDisplayMode.Vertical || this._CrosshairsDisplayMode == CrosshairsDisplayMode.Both ? Visibility.Visible : Visibility.Collapsed);
					AnnotationLayerProxy.SetIsAxisAnnotationEnabled(series3, this._CrosshairsAnnotationEnabled);
					list.Add(series3);
				}
			}
			if (this._FinalValueAnnotationsVisible)
			{
				Series item = this.CreateFinalValueLayer();
				list.Add(item);
			}
			if (includeSecondaryLayers)
			{
				ToolTipType toolTipType = this._ToolTipType;


				// Only Item and Category produce a tooltip layer. Any other ToolTipType adds none.
				if (toolTipType != ToolTipType.Item)
				{
					if (toolTipType == ToolTipType.Category)
					{
						Series series5 = this.CreateCategoryToolTipLayer();
						list.Add(series5);
					}
				}
				else
				{
					Series series4 = this.CreateItemToolTipLayer();
					list.Add(series4);
				}

			}
			foreach (Series current2 in list)
			{
				// Layers that were not named above get the prefix plus the type name. Two layers
				// of the same type would then share a name.
				if (string.IsNullOrEmpty(current2.Name))
				{
					current2.Name = namePrefix + current2.GetType().Name;
				}
			}
			return list;
		}
		protected virtual void SetCalloutMemberPaths(Series callout, Series targetSeries, DataSeries dataSeries)
		{
			// When targetSeries is null, CalloutsItemsSource must be non-null, because otherwise
			// targetSeries.ItemsSource dereferences null.
			callout.ItemsSource = (this._CalloutsItemsSource != null) ? this._CalloutsItemsSource : targetSeries.ItemsSource;
			AnnotationLayerProxy.SetXMemberPath(callout, this._CalloutsXMemberPath);
			AnnotationLayerProxy.SetYMemberPath(callout, this._CalloutsYMemberPath);
			AnnotationLayerProxy.SetLabelMemberPath(callout, this._CalloutsLabelMemberPath);
			AnnotationLayerProxy.SetContentMemberPath(callout, this._CalloutsContentMemberPath);
		}

		IAnnotationLayerProxy _annotationLayerProxy;
		#endregion // Annotation Layers

		/// <summary>
		/// Resets the chart by removing all data.
		/// </summary>
		protected virtual void ResetChart()
		{
			this.ResetChart(this.DataChart);
		}

		private void ResetChart(XamDataChart chart)
		{
			// The axes are reset only for the primary chart, and this happens even when it has no
			// series.
			if (chart != null && chart == this.DataChart)
			{
				this.ResetAxes();
			}

			if (chart == null || chart.Series.Count == 0)
				return;

			// ForEachSeries walks this.DataChart, not the chart argument. For a released chart
			// that is no longer primary, the removal events and callout unsubscription go to the
			// wrong chart or are skipped.
			this.ForEachSeries((series) =>
			{
				if (IsAnnotationLayer(series))
				{
					if (AnnotationLayerProxy.IsCalloutLayer(series))
					{
						// The handler is unsubscribed before the series is dropped, to match the
						// subscription made in InitializeSeries. A new delegate for the same
						// method removes the earlier one.
						AnnotationLayerProxy.RemoveCalloutStyleUpdating(series, new CalloutStyleUpdatingEventHandler(RaiseCalloutStyleUpdating));
					}
				}

				// Raise series removed events
				this.RaiseSeriesRemoved(series);
			});

			// reset all our series.
			foreach (Series series in chart.Series)
			{
				this.ResetSeries(series);
			}

			// Series are reset before Clear so that they let go of their items source, legend and
			// axes.
			chart.Series.Clear();
		}

		/// <summary>
		/// Resets a series to a clean state.
		/// </summary>
		/// <param name="series">The series.</param>
		protected virtual void ResetSeries(Series series)
		{
			series.ItemsSource = null;

			series.Legend = null;

			series.ClearAxes();
		}

		#endregion

		private bool IsRepopulatingSeries;

		private void OnDataSeriesChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			// if we don't have a data chart, we're not even ready to accept updates
			if (this.DataChart == null)
				return;

			// if we're already repopulating, we don't need to respond to this event (because repopulation
			// will include the changes being made).
			if (this.IsRepopulatingSeries)
				return;

			// OK, there's notification work for us to do, we need to repopulate again.
			// but, we need to make sure that it's chill and only done once (as we can 
			// have multiple notifications get called very quickly in succession)
			this.QueueWork(this.DoRepopulateSeriesFromDataAdapter, ref this.IsRepopulatingSeries);
		}

		/// <summary>
		/// Repopulates all series using the current data adapter.
		/// </summary>
		protected void DoRepopulateSeriesFromDataAdapter()
		{
			this.RepopulateSeriesFromDataAdapter();
		}

		#region Property histories

		#region Index tracking

		/// <summary>
		/// Gets the brush by index.
		/// </summary>
		/// <param name="index">The index.</param>
		/// <returns></returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected Brush GetBrushByIndex(int index)
		{
			// GetModulus wraps the index around the collection, so palettes repeat. For example,
			// with 10 brushes, index 12 gets brush 2.
			return ArrayUtil.GetModulus(this.ActualBrushes, index);
		}

		/// <summary>
		/// Gets the outline by index.
		/// </summary>
		/// <param name="index">The index.</param>
		/// <returns></returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected Brush GetOutlineByIndex(int index)
		{
			return ArrayUtil.GetModulus(this.ActualOutlines, index);
		}

		/// <summary>
		/// Gets the marker brush by index.
		/// </summary>
		/// <param name="index">The index.</param>
		/// <returns></returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected Brush GetMarkerBrushByIndex(int index)
		{
			return ArrayUtil.GetModulus(this.MarkerBrushes, index);
		}

		/// <summary>
		/// Gets the outline by index.
		/// </summary>
		/// <param name="index">The index.</param>
		/// <returns></returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected Brush GetMarkerOutlineByIndex(int index)
		{
			return ArrayUtil.GetModulus(this.MarkerOutlines, index);
		}

		/// <summary>
		/// Gets the paletteColor by index.
		/// </summary>
		/// <param name="index">The index.</param>
		/// <returns></returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected Color GetPaletteColor(int index)
		{
			Color paletteColor;

			// The default list of 10 colors is used when ActualBrushes is empty, or when the
			// wrapped entry is null.
			if (this.ActualBrushes == null || this.ActualBrushes.Count == 0)
				paletteColor = ArrayUtil.GetModulus(this.DefaultPaletteColors, index);
			else
			{
				Brush b_ = ArrayUtil.GetModulus(this.ActualBrushes, index);

				if (b_ == null)
					paletteColor = ArrayUtil.GetModulus(this.DefaultPaletteColors, index);
				else
					paletteColor = ColorUtil.FromBrush(b_);
			}

			return paletteColor;
		}

		/// <summary>
		/// Converts Infragistics color to observable Color
		/// </summary>
		/// <param name="lastColor">Base color to be lighten.</param>
		/// <returns>Observable collection of Infragistics Colors.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected ObservableCollection<Color> GetPaletteColors(
			Color lastColor)
		{
			// The list holds two entries, lightened first and the given color second. The color is
			// lightened by a factor of 0.5.
			return new ObservableCollection<Color>()
			{		
				ColorUtil.GetLightened(lastColor, .5),
				lastColor
			};
		}

		/// <summary>
		/// Gets the paletteColors.
		/// </summary>
		/// <param name="lastColor">The first color.</param>
		/// <returns></returns>
		[EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		protected BrushCollection GetPaletteBrushes(
			Color lastColor)
		{
			return BrushCollectionUtil.From(this.GetPaletteColors(lastColor));
		}

		/// <summary>
		/// Gets the default paletteColors.
		/// </summary>
		/// <value>The default paletteColors.</value>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected List<Color> DefaultPaletteColors
		{
			get
			{
				if (this._defaultPaletteColors != null)
					return this._defaultPaletteColors;

				// Built once, on first access, and cached. The field is protected, so subclasses
				// can replace it before that access.
				this._defaultPaletteColors = new List<Color>();
				this._defaultPaletteColors.Add(ColorUtil.FromString("#8bdc5c"));
				this._defaultPaletteColors.Add(ColorUtil.FromString("#8b5bb1"));
				this._defaultPaletteColors.Add(ColorUtil.FromString("#6db1ff"));
				this._defaultPaletteColors.Add(ColorUtil.FromString("#f8a15f"));
				this._defaultPaletteColors.Add(ColorUtil.FromString("#ee5879"));
				this._defaultPaletteColors.Add(ColorUtil.FromString("#735656"));
				this._defaultPaletteColors.Add(ColorUtil.FromString("#f7d262"));
				this._defaultPaletteColors.Add(ColorUtil.FromString("#8ce7d9"));
				this._defaultPaletteColors.Add(ColorUtil.FromString("#e051a9"));
				this._defaultPaletteColors.Add(ColorUtil.FromString("#a8a8b7"));

				return this._defaultPaletteColors;
			}
		}
		protected List<Color> _defaultPaletteColors;
		#endregion

		#endregion

		/// <summary>
		/// Exports the visual data of a chart. E.g. you can get the RenderedPoint of each data point.
		/// The <see cref="Charts.VisualData.ChartVisualData" /> can be obtained only after the chart is rendered.
		/// </summary>
		/// <returns>A <see cref="Charts.VisualData.ChartVisualData" /> with its properties and RenderedPoint's for each data point.</returns>
		[TSSuppressWidgetMember]
		public virtual ChartVisualData ExportVisualData()
		{
			if (this.DataChart == null)
				return null;

			return this.DataChart.ExportVisualData();
		}

		[System.Diagnostics.Conditional("DEBUG")]
		internal virtual void Log(string source, string messsage)
		{
		}

		[System.Diagnostics.Conditional("DEBUG")]
		internal virtual void Log(string source, string messsage, Series series)
		{
		}

		/// <summary>
		/// Gets the type of the marker.
		/// </summary>
		/// <param name="markerType">Type of the marker.</param>
		/// <returns></returns>
		protected internal MarkerType GetMarkerType(DataSeriesMarker markerType)
		{
			if (markerType == DataSeriesMarker.Circle)
				return MarkerType.Circle;

			if (markerType == DataSeriesMarker.Hidden)
				return MarkerType.Hidden;

			if (markerType == DataSeriesMarker.Diamond)
				return MarkerType.Diamond;

			if (markerType == DataSeriesMarker.Hexagon)
				return MarkerType.Hexagon;

			if (markerType == DataSeriesMarker.Hexagram)
				return MarkerType.Hexagram;

			if (markerType == DataSeriesMarker.None)
				return MarkerType.None;

			if (markerType == DataSeriesMarker.Pentagon)
				return MarkerType.Pentagon;

			if (markerType == DataSeriesMarker.Pentagram)
				return MarkerType.Pentagram;

			if (markerType == DataSeriesMarker.Pyramid)
				return MarkerType.Pyramid;

			if (markerType == DataSeriesMarker.Square)
				return MarkerType.Square;

			if (markerType == DataSeriesMarker.Tetragram)
				return MarkerType.Tetragram;

			if (markerType == DataSeriesMarker.Triangle)
				return MarkerType.Triangle;

			// Any DataSeriesMarker value without a match maps to Automatic.
			return MarkerType.Automatic;
		}

		#region IDataSourceListener Members


		/// <summary>
		/// Notifies the data source that an IDataSourceItemIndexer.SetItem operation occured.
		/// </summary>
		/// <param name="index">The index of the item.</param>
		/// <param name="oldItem">The item previously at the specific index.</param>
		/// <param name="newItem">The item at the specific index.</param>
		[JAVASuppressWidgetMember]
		[WFSuppressWidgetMember]	
		public virtual void NotifySetItem(object source_, int index, object oldItem, object newItem)
		{
			if (this.DataAdapter != null)
				this.DataAdapter.NotifySetItem(source_, index, oldItem, newItem);

			// this isn't really necessary
			if (this.DataChart != null)
				this.DataChart.NotifySetItem(source_, index, oldItem, newItem);
		}

		/// <summary>
		/// Notifies the data source that an IDataSourceItemIndexer.ClearItems operation occured.
		/// </summary>
		[JAVASuppressWidgetMember]
		[WFSuppressWidgetMember]	
		public virtual void NotifyClearItems(object source_)
		{
			if (this.DataAdapter != null)
				this.DataAdapter.NotifyClearItems(source_);

			// this isn't really necessary
			if (this.DataChart != null)
				this.DataChart.NotifyClearItems(source_);
		}

		/// <summary>
		/// Notifies the data source that an IDataSourceItemIndexer.InsertItem operation occured.
		/// </summary>
		/// <param name="index">The index of the item.</param>
		/// <param name="newItem">The item to insert.</param>
		[JAVASuppressWidgetMember]
		[WFSuppressWidgetMember]	
		public virtual void NotifyInsertItem(object source_, int index, object newItem)
		{
			if (this.DataAdapter != null)
				this.DataAdapter.NotifyInsertItem(source_, index, newItem);

			// this isn't really necessary
			if (this.DataChart != null)
				this.DataChart.NotifyInsertItem(source_, index, newItem);
		}

		/// <summary>
		/// Notifies the data source that an IDataSourceItemIndexer.RemoveItem operation occured.
		/// </summary>
		/// <param name="index">The index of the item.</param>
		/// <param name="oldItem">The item to remove.</param>
		[JAVASuppressWidgetMember]
		[WFSuppressWidgetMember]	
		public virtual void NotifyRemoveItem(object source_, int index, object oldItem)
		{
			if (this.DataAdapter != null)
				this.DataAdapter.NotifyRemoveItem(source_, index, oldItem);

			// this isn't really necessary
			if (this.DataChart != null)
				this.DataChart.NotifyRemoveItem(source_, index, oldItem);
		}

		#endregion

		/// <summary>
		/// Occurs when a series has been added.
		/// </summary>
		public event ChartSeriesEventHandler SeriesAdded;

		/// <summary>
		/// Raises the SeriesAdded event.
		/// </summary>
		/// <param name="series">The series.</param>
		protected internal void RaiseSeriesAdded(Series series)
		{
			if (this.SeriesAdded != null && series != null)
				this.SeriesAdded(this, new ChartSeriesEventArgs(series));
		}

		/// <summary>
		/// Occurs when a series has been removed.
		/// </summary>
		public event ChartSeriesEventHandler SeriesRemoved;

		/// <summary>
		/// Raises the SeriesRemoved event.
		/// </summary>
		/// <param name="series">The series.</param>
		protected internal void RaiseSeriesRemoved(Series series)
		{
			if (this.SeriesRemoved != null && series != null)
				this.SeriesRemoved(this, new ChartSeriesEventArgs(series));
		}

		#region Mouse Events

		#region SeriesPointerEnter

		/// <summary>
		/// Occurs when the mouse cursor enters a series.
		/// </summary>
		public event DomainChartSeriesPointerEventHandler SeriesPointerEnter;

		/// <summary>
		/// Raises the SeriesPointerEnter event.
		/// </summary>
		/// <param name="series">The series.</param>
		/// <param name="item">The item.</param>
		protected internal void RaiseSeriesPointerEnter(Series series, object item)
		{
			if (this.SeriesPointerEnter != null && series != null)
				this.SeriesPointerEnter(this, new DomainChartSeriesPointerEventArgs(series, item));
		}
		#endregion // SeriesPointerEnter

		#region SeriesPointerLeave

		/// <summary>
		/// Occurs when the mouse cursor leaves a series.
		/// </summary>
		public event DomainChartSeriesPointerEventHandler SeriesPointerLeave;

		/// <summary>
		/// Raises the SeriesPointerLeave event.
		/// </summary>
		/// <param name="series">The series.</param>
		/// <param name="item">The item.</param>
		protected internal void RaiseSeriesPointerLeave(Series series, object item)
		{
			if (this.SeriesPointerLeave != null && series != null)
				this.SeriesPointerLeave(this, new DomainChartSeriesPointerEventArgs(series, item));
		}
		#endregion // SeriesPointerLeave

		#region SeriesPointerMove

		/// <summary>
		/// Occurs when the mouse cursor moves over a series.
		/// </summary>
		[WidgetHighFrequencyEvent()]
		public event DomainChartSeriesPointerEventHandler SeriesPointerMove;

		/// <summary>
		/// Raises the SeriesPointerMove event.
		/// </summary>
		/// <param name="series">The series.</param>
		/// <param name="item">The item.</param>
		protected internal void RaiseSeriesPointerMove(Series series, object item)
		{
			if (this.SeriesPointerMove != null && series != null)
				this.SeriesPointerMove(this, new DomainChartSeriesPointerEventArgs(series, item));
		}
		#endregion // SeriesPointerMove

		#region SeriesPointerDown

		/// <summary>
		/// Occurs when the left mouse button is pressed down while the mouse cursor is over a series
		/// </summary>
		public event DomainChartSeriesPointerEventHandler SeriesPointerDown;

		/// <summary>
		/// Raises the SeriesPointerDown event.
		/// </summary>
		/// <param name="series">The series.</param>
		/// <param name="item">The item.</param>
		protected internal void RaiseSeriesPointerDown(Series series, object item)
		{
			if (this.SeriesPointerDown != null && series != null)
				this.SeriesPointerDown(this, new DomainChartSeriesPointerEventArgs(series, item));
		}
		#endregion // SeriesPointerDown

		#region SeriesPointerUp

		/// <summary>
		/// Occurs when the left mouse button is released while the mouse cursor is over a series
		/// </summary>
		public event DomainChartSeriesPointerEventHandler SeriesPointerUp;

		/// <summary>
		/// Raises the SeriesPointerUp event.
		/// </summary>
		/// <param name="series">The series.</param>
		/// <param name="item">The item.</param>
		protected internal void RaiseSeriesPointerUp(Series series, object item)
		{
			if (this.SeriesPointerUp != null && series != null)
				this.SeriesPointerUp(this, new DomainChartSeriesPointerEventArgs(series, item));
		}
		#endregion // SeriesPointerUp

		#region CalloutStyleUpdating

		/// <summary>
		/// Occurs when a style should be applied to all callout.
		/// </summary>
		[WidgetHighFrequencyEvent()]
		public event CalloutStyleUpdatingEventHandler CalloutStyleUpdating;

		/// <summary>
		/// Raises the <see cref="CalloutStyleUpdating"/> event.
		/// </summary>
		/// <param name="series">The series.</param>
		/// <param name="args">The <see cref="Infragistics.Controls.Charts.CalloutStyleUpdatingEventArgs"/> instance containing the event data.</param>
		protected internal void RaiseCalloutStyleUpdating(object series, CalloutStyleUpdatingEventArgs args)
		{
			if (this.CalloutStyleUpdating != null && series != null)
				this.CalloutStyleUpdating(this, args);
		}
		#endregion // CalloutStyleUpdating

		#endregion // Mouse Events

		#region Queueing Actions

		private List<Action> QueuedActions { get; set; }

		/// <summary>
		/// Prevents the same action from getting called twice when being queued.
		/// </summary>
		/// <param name="action">The action.</param>
		protected internal void QueueSingleInvoke(Action action)
		{
            // Deduplication is by delegate equality. Two separate lambdas that wrap the same work
            // are still both queued.
            if (!this.QueuedActions.Contains(action))
            {

                this.QueuedActions.Add(action);

                // A local flag is used, so each distinct action is queued without depending on
                // other pending work. When there is no container, the action is not run and is
                // taken back out of QueuedActions, so later calls with the same action can queue it.
                Boolean pending = false;
                this.QueueWork(
                    () =>
                    {
                        action();
                        this.QueuedActions.Remove(action);
                    },
                    ref pending);

                if (!pending)
                    this.QueuedActions.Remove(action);
            }
		}

		/// <summary>
		/// Queues an action on the Framework element if pending is false.
		/// </summary>
		/// <param name="action">The action to queue.</param>
		/// <param name="pending">Whether or not the action is pending</param>
		protected internal void QueueWork(Action action, ref bool pending)
		{
			if (!pending)
			{
				// Work is only deferred through a ComponentContainer. Otherwise the flag is reset
				// and the action is dropped, not run.
				pending = true;
				var fe = this.Container as ComponentContainer;
				if (fe != null)
				{
					fe.MakePending(action, null);
				}
				else
					pending = false;

			}
		}

		#endregion

		/// <summary>
		/// Determines whether vertical zoom is allowed.
		/// </summary>
		/// <value><c>true</c> if is vertical zoom allowed; otherwise, <c>false</c>.</value>
		protected virtual bool IsVerticalZoomAllowed
		{
			get { return true; }
		}

		/// <summary>
		/// Performing all initialization for a secondary, or primary chart. 
		/// If it is primary, the <paramref name="dataChart"/> parameter
		/// will equal this.DataChart, which is an indication that it is the primary chart.
		/// </summary>
		/// <param name="dataChart">The data chart.</param>
		protected virtual void InitializeChart(XamDataChart dataChart)
		{
			// Secondary charts skip brushes, outlines, window, title and subtitle, and they are
			// not repopulated.
			bool isPrimaryChart = dataChart == this.DataChart;

			if (isPrimaryChart)
			{
				// Set series look and feel properties

				dataChart.Brushes = this.ActualBrushes;
			}

			if (isPrimaryChart)
			{
				dataChart.Outlines = this.ActualOutlines;
			}

			dataChart.MarkerBrushes = this.MarkerBrushes;
			dataChart.MarkerOutlines = this.MarkerOutlines;

			// Chart interaction settings

			dataChart.Legend = this.Legend;

			dataChart.IsHorizontalZoomEnabled = this.IsHorizontalZoomEnabled;
			// The chart's own setting is ANDed with IsVerticalZoomAllowed. The property-change
			// path sets IsVerticalZoomEnabled without this check.
			dataChart.IsVerticalZoomEnabled = this.IsVerticalZoomEnabled && this.IsVerticalZoomAllowed;

			// The container is propagated to the view before the highlighting mode is changed, and
			// only when the mode actually differs.
			if (dataChart.HighlightingMode != this.HighlightingMode ||
				dataChart.HighlightingBehavior != this.HighlightingBehavior)
			{
				dataChart.View.EnsureContainerPropagated(this.Container);

				dataChart.HighlightingMode = this.HighlightingMode;
				dataChart.HighlightingBehavior = this.HighlightingBehavior;
			}

			dataChart.ComputedPlotAreaMarginMode = this.ComputedPlotAreaMarginMode;

			// NaN margins are skipped, so the inner chart keeps its automatic margins.
			if (!double.IsNaN(this.PlotAreaMarginLeft))
				dataChart.PlotAreaMarginLeft = this.PlotAreaMarginLeft;
			if (!double.IsNaN(this.PlotAreaMarginTop))
				dataChart.PlotAreaMarginTop = this.PlotAreaMarginTop;
			if (!double.IsNaN(this.PlotAreaMarginRight))
				dataChart.PlotAreaMarginRight = this.PlotAreaMarginRight;
			if (!double.IsNaN(this.PlotAreaMarginBottom))
				dataChart.PlotAreaMarginBottom = this.PlotAreaMarginBottom;

			dataChart.LegendHighlightingMode = this.LegendHighlightingMode;
			dataChart.ShouldAutoExpandMarginForInitialLabels = this.ShouldAutoExpandMarginForInitialLabels;

			dataChart.AutoExpandMarginExtraPadding = this.AutoExpandMarginExtraPadding;
			dataChart.AutoExpandMarginMaximumValue = this.AutoExpandMarginMaximumValue;

			// Forward events
			dataChart.SeriesMouseEnter += (o, e) => { this.RaiseSeriesPointerEnter(e.Series, e.Item); };
			dataChart.SeriesMouseLeave += (o, e) => { this.RaiseSeriesPointerLeave(e.Series, e.Item); };
			dataChart.SeriesMouseMove += (o, e) => { this.RaiseSeriesPointerMove(e.Series, e.Item); };
			dataChart.SeriesMouseLeftButtonDown += (o, e) => { this.RaiseSeriesPointerDown(e.Series, e.Item); };
			dataChart.SeriesMouseLeftButtonUp += (o, e) => { this.RaiseSeriesPointerUp(e.Series, e.Item); };

			if(isPrimaryChart)
			{
				dataChart.WindowRect = this.WindowRect;
			}

			// chart title details.
			if(isPrimaryChart)
			{
				dataChart.Title = this.Title;				
			}

			dataChart.TitleHorizontalAlignment = this.TitleAlignment;

			if (isPrimaryChart)
			{
				dataChart.Subtitle = this.Subtitle;
			}

			dataChart.SubtitleHorizontalAlignment = this.SubtitleAlignment;

            dataChart.AlignsGridLinesToPixels = this.AlignsGridLinesToPixels;

			dataChart.AnimateSeriesWhenAxisRangeChanges = this.AnimateSeriesWhenAxisRangeChanges;

			// populate series
			if (dataChart == this.DataChart)
				this.RepopulateSeriesFromDataAdapter();

			this.InitializeChartOverride(dataChart);

			this.InitializeChartOverridePlatform(dataChart);
		}

        /// <summary>
        /// Converts brushes to grayscale, if needed.
        /// </summary>
        /// <param name="brushes">The brushes to adjust.</param>
        /// <returns>Adjusted brushes.</returns>
        protected BrushCollection ResolveBrushCollection(BrushCollection brushes)
        {
            // A real ItemsSource always returns brushes unchanged. Grayscale only applies while
            // mock data is shown in skeleton style.
            if (!(this.ShouldDisplayMockData && this.ShouldUseSkeletonStyleForMockData) || this.ItemsSource != null)
                return brushes;

            if (brushes == null)
                return null;

            var r = new BrushCollection();
            foreach (var b in brushes)
            {
                var b2 = BrushUtil.ToGrayscale(b);
                r.Add(b2);
            }

            return r;            
        }

        /// <summary>
        /// Converts brush to grayscale, if needed.
        /// </summary>
        /// <param name="brush">The brushes to adjust.</param>
        /// <returns>Adjusted brushes.</returns>
        protected Brush ResolvePossiblyTransparentBrush(Brush brush)
        {
            if (!(this.ShouldDisplayMockData && this.ShouldUseSkeletonStyleForMockData) || this.ItemsSource != null)
                return brush;
            
            // In skeleton mock mode, every brush becomes fully transparent black.
            return BrushUtil.FromArgb(0, 0, 0, 0);
        }
		/// <summary>
		/// Applies series settings for initial series creation. This method in 2D explorer are very specific in generating new series within the chart.		
		/// </summary>
		/// <param name="series">The series.</param>
		/// <param name="index">The index.</param>
		protected virtual void InitializeSeries(Series series, int index)
		{
			// series overall settings
			if (!double.IsNaN(this.Resolution))
				series.Resolution = this.Resolution;

			if (!double.IsNaN(this.Thickness))
				series.Thickness = this.Thickness;

			series.OutlineMode = this.OutlineMode;

			// Null collections come back as null.
			series.UpdateMarkerOutlineMode(this.MarkerOutlineMode);
			series.UpdateMarkerFillMode(this.MarkerFillMode);
			series.MarkerFillOpacity = this.MarkerFillOpacity;

			if (series.IsUsableInLegend)
			{
				series.Legend = this.Legend;
			}

			#region Unknown Value Plotting

			if (series is IUnknownValuePlotting)
				((IUnknownValuePlotting)series).UnknownValuePlotting = this.UnknownValuePlotting;

			#endregion

			#region IsHighlightingEnabled

			series.IsHighlightingEnabled = this.IsSeriesHighlightingEnabled;

			#endregion

			if (IsAnnotationLayer(series))
			{
				if (AnnotationLayerProxy.IsCalloutLayer(series))
				{
					AnnotationLayerProxy.SetCalloutStyleUpdatingEventEnabled(series, this.CalloutStyleUpdatingEventEnabled);
					// This pairs with the unsubscription in ResetChart. A callout layer
					// initialized twice without a reset would raise the event twice.
					AnnotationLayerProxy.AddCalloutStyleUpdating(series, new CalloutStyleUpdatingEventHandler(RaiseCalloutStyleUpdating));
				}
			}

			// Setting the markers for the series (if supported)
			this.ApplyMarkers(series, index);

			// if it's a trend line series 
			this.ApplyTrendLines(series, index);

			this.InitializeSeriesOverride(series, index);

			this.InitializeSeriesOverridePlatform(series, index);

			// for users on the API
			this.RaiseSeriesAdded(series);
		}

        private bool _areAxesInitialized = false;

		/// <summary>
		/// Gets a value indicating whether the axes are initialized.
		/// </summary>
		/// <value><c>true</c> if [are axes initialized]; otherwise, <c>false</c>.</value>
		protected bool AreAxesInitialized
		{
			get { return this._areAxesInitialized; }
		}

        /// <summary>
		/// Ensures the axes are initialized.
		/// </summary>
		protected void EnsureAxesInitialized()
		{
			if(!this._areAxesInitialized)
			{
				// The flag is set before InitializeAxes runs, so a reentrant call does not
				// initialize twice. If initialization throws, it is never retried.
				this._areAxesInitialized = true;

				this.InitializeAxes();
			}
		}

		/// <summary>
		/// Initializes the axes.
		/// </summary>
		protected virtual void InitializeAxes()
		{
			this.InitializeAxesOverride();

			this.InitializeAxesOverridePlatform();
		}

		/// <summary>
		/// Releases a chart when removed from this Domain Chart.
		/// </summary>
		/// <param name="dataChart">The data chart.</param>
		protected virtual void ReleaseChart(XamDataChart dataChart)
		{
			// remove any existing series we are holding.
			this.ResetChart(dataChart);
		}

		private void ApplyTrendLines(Series series, int index)
		{
			ITrendLineSeries trendLineSeries = series as ITrendLineSeries;
			if (trendLineSeries != null)
			{
				// series overall settings
				trendLineSeries.TrendLineBrush = ArrayUtil.GetModulus(this.TrendLineBrushes, index);
				trendLineSeries.TrendLineThickness = this.TrendLineThickness;
				trendLineSeries.TrendLineType = this.TrendLineType;
				trendLineSeries.TrendLinePeriod = this.TrendLinePeriod;
			}
		}

		/// <summary>
		/// Determines the most appropriate style of marker to use for data.
		/// </summary>
		/// <param name="series">The series for which a marker style is expected to be applied.</param>
		/// <param name="index">The index of the series.</param>
		/// <returns>A MarkerType for the series.</returns>
		protected virtual MarkerType ResolveMarkerType(Series series, int index)
		{
			// An explicit MarkerTypes list wins. Otherwise the suggestions from the data are used.
			// With neither, Automatic is returned unless the series prefers no markers.
			if (this.MarkerTypes == null ||
				this.MarkerTypes.Count == 0)
			{
				if (this.SuggestedMarkerTypes == null ||
					this.SuggestedMarkerTypes.Count == 0)
				{
					return (series == null || !series.IsMarkerlessDisplayPreferred)
						? MarkerType.Automatic
						: MarkerType.None;
				}
				else
				{
					// Suggestions are indexed by adapter position, and they wrap when there are
					// more series than suggestions.
					MarkerType returnValue = ArrayUtil.GetModulus(this.SuggestedMarkerTypes, index);

					if (returnValue == MarkerType.Automatic &&
						series != null &&
						series.IsMarkerlessDisplayPreferred)
					{
						returnValue = MarkerType.None;
					}

					return returnValue;
				}
			}
			else
			{
				return ArrayUtil.GetModulus(this.MarkerTypes, index);
			}
		}
	}
}
