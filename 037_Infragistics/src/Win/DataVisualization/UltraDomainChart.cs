using Infragistics.Controls.Charts;
using Infragistics.Portable.Runtime;
using System;
using System.ComponentModel;
using Infragistics.Shared;
using System.Diagnostics.CodeAnalysis;
using Rectangle = System.Drawing.Rectangle;

namespace Infragistics.Win.DataVisualization
{
	/// <summary>
	/// Represents a Domain Chart component.
	/// </summary>
	[LicenseProvider(typeof(UltraLicenseProvider))]
	[UltraLicense("UltraDomainChart")]
	[SuppressMessage("Microsoft.Naming", "CA1710:IdentifiersShouldHaveCorrectSuffix", Justification = "Reviewed, naming is appropriate.")]
	public abstract class UltraDomainChart : DVBaseControl, IWidgetExternalObject, IUltraLicensedComponent
	{
		/// <summary>
		/// The field is readonly and set once in the constructor. Every property and event forwards
		/// to this instance.
		/// </summary>
		internal readonly Infragistics.Controls.Charts.DomainChart _implementation;
		private UltraLicense license;
		/// <summary>
		/// This caches the last subtitle Brush so the getter returns the caller's own instance and
		/// the setter can skip reassignment when the reference is unchanged.
		/// </summary>
		private Brush _subtitleTextColor;
		/// <summary>
		/// This caches the last title Brush for the same reference-equality check as the subtitle
		/// colour.
		/// </summary>
		private Brush _titleTextColor;
		/// <summary>
		/// Each of these delegate fields backs a public event. The inner chart is subscribed only
		/// while its field is non-null.
		/// </summary>
		private CalloutStyleUpdatingEventHandler	_calloutStyleUpdating;
		private System.ComponentModel.PropertyChangedEventHandler	_propertyChanged;
		private ChartSeriesEventHandler	_seriesAdded;
		private DomainChartSeriesPointerEventHandler	_seriesPointerDown;
		private DomainChartSeriesPointerEventHandler	_seriesPointerEnter;
		private DomainChartSeriesPointerEventHandler	_seriesPointerLeave;
		private DomainChartSeriesPointerEventHandler	_seriesPointerMove;
		private DomainChartSeriesPointerEventHandler	_seriesPointerUp;
		private ChartSeriesEventHandler	_seriesRemoved;

		internal UltraDomainChart(Infragistics.Controls.Charts.DomainChart impl)
		{
			try {
				// LicenseManager.Validate is given this type and instance. The result is cast with
				// "as", so the license field is null if the provider returns some other license
				// type.
				this.license = (LicenseManager.Validate(typeof(UltraDomainChart), this) as UltraLicense);
			}
			catch (System.IO.FileNotFoundException) { }
			// The implementation is stored before ExternalObject is set. ToExternalObject calls
			// elsewhere rely on this back-link to map inner objects to this wrapper.
			this._implementation = impl;
			// This links the inner chart back to this wrapper. DataChart, Legend and the event
			// arguments are resolved through ToExternalObject, so this must be set before any of
			// them are used.
			this._implementation.ExternalObject = this;
		}

		/// <summary>
		/// The actual source for the data chart.
		/// </summary>
		[TSWidgetMemberName("ActualDataSource")]
		public System.Collections.IEnumerable ActualDataSource
		{
			get
			{
				// This reads the items source the inner chart is actually using, which can differ
				// from DataSource.
				return this.Implementation.ActualItemsSource;
			}
		}

		/// <summary>
		/// Gets or sets a value specifying whether to align grid lines to rendering surface pixels.
		/// </summary>
		/// <remarks>
		/// <p class="body">Default value is <b>true</b>.</p>
		/// <p class="body">The <b>AlignsGridLinesToPixels</b> property specifies whether to align grid lines to rendering surface pixels.
		/// If we wish to prevent grid line anti-aliasing.</p>
		/// <p class="body">To reset this property back to the default value, use the <see cref="ResetAlignsGridLinesToPixels"/> method. This is useful for the designer, scenarios involving serialization and deserialization and scenarios where ShouldSerialize is used.</p>
		/// <para class="body">
		/// Read / Write
		/// </para>
		/// </remarks>
		/// <seealso cref="ResetAlignsGridLinesToPixels"/>
		public bool AlignsGridLinesToPixels
		{
			get
			{
				return this.Implementation.AlignsGridLinesToPixels;
			}
			set
			{
				this.Implementation.AlignsGridLinesToPixels = value;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="AlignsGridLinesToPixels"/> property should be serialized.
		/// </summary>
		/// <seealso cref="AlignsGridLinesToPixels"/>
		/// <seealso cref="ResetAlignsGridLinesToPixels"/>
		protected bool ShouldSerializeAlignsGridLinesToPixels()
		{
			// The default is true, so a value is written only when it is switched off.
			return !this.AlignsGridLinesToPixels;
		}

		/// <summary>
		/// Resets the <see cref="AlignsGridLinesToPixels"/> property to its default value. The default value is true.
		/// </summary>
		/// <seealso cref="AlignsGridLinesToPixels"/>
		/// <seealso cref="ShouldSerializeAlignsGridLinesToPixels"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAlignsGridLinesToPixels()
		{
			this.AlignsGridLinesToPixels = true;
		}

		/// <summary>
		/// Gets or sets a value specifying whether to animate the series when the axis range is programmatically updated.
		/// </summary>
		/// <remarks>
		/// <p class="body">Default value is <b>false</b>.</p>
		/// <p class="body">The <b>AnimateSeriesWhenAxisRangeChanges</b> property specifies whether to animate the series when the axis range is programmatically updated.
		/// If we have multiple series we may wish to do this to emphasize the relationship between the axis and the series when you are adjusting.</p>
		/// <p class="body">To reset this property back to the default value, use the <see cref="ResetAnimateSeriesWhenAxisRangeChanges"/> method. This is useful for the designer, scenarios involving serialization and deserialization and scenarios where ShouldSerialize is used.</p>
		/// <para class="body">
		/// Read / Write
		/// </para>
		/// </remarks>
		/// <seealso cref="ResetAnimateSeriesWhenAxisRangeChanges"/>
		public bool AnimateSeriesWhenAxisRangeChanges
		{
			get
			{
				return this.Implementation.AnimateSeriesWhenAxisRangeChanges;
			}
			set
			{
				this.Implementation.AnimateSeriesWhenAxisRangeChanges = value;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="AnimateSeriesWhenAxisRangeChanges"/> property should be serialized.
		/// </summary>
		/// <seealso cref="AnimateSeriesWhenAxisRangeChanges"/>
		/// <seealso cref="ResetAnimateSeriesWhenAxisRangeChanges"/>
		protected bool ShouldSerializeAnimateSeriesWhenAxisRangeChanges()
		{
			return this.AnimateSeriesWhenAxisRangeChanges;
		}

		/// <summary>
		/// Resets the <see cref="AnimateSeriesWhenAxisRangeChanges"/> property to its default value. The default value is false.
		/// </summary>
		/// <seealso cref="AnimateSeriesWhenAxisRangeChanges"/>
		/// <seealso cref="ShouldSerializeAnimateSeriesWhenAxisRangeChanges"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAnimateSeriesWhenAxisRangeChanges()
		{
			this.AnimateSeriesWhenAxisRangeChanges = false;
		}

		/// <summary>
		/// Gets or sets a value that is the amount of extra pixels applied to total margin calculations after the auto expand margin.
		/// </summary>
		/// <remarks>
		/// <p class="body">Default value is <b>2</b>.</p>
		/// <p class="body">The <b>AutoExpandMarginExtraPadding</b> property is the amount of extra pixels applied to total margin calculations after the auto expand margin.
		/// To reset this property back to the default value, use the <see cref="ResetAutoExpandMarginExtraPadding"/> method. This is useful for the designer, scenarios involving serialization and deserialization and scenarios where ShouldSerialize is used.</p>
		/// <para class="body">
		/// Read / Write
		/// </para>
		/// </remarks>
		/// <seealso cref="ResetAutoExpandMarginExtraPadding"/>
		public double AutoExpandMarginExtraPadding
		{
			get
			{
				return this.Implementation.AutoExpandMarginExtraPadding;
			}
			set
			{
				this.Implementation.AutoExpandMarginExtraPadding = value;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="AutoExpandMarginExtraPadding"/> property should be serialized.
		/// </summary>
		/// <seealso cref="AutoExpandMarginExtraPadding"/>
		/// <seealso cref="ResetAutoExpandMarginExtraPadding"/>
		protected bool ShouldSerializeAutoExpandMarginExtraPadding()
		{
			// Padding is serialized only when it differs from 2. For example, 2.5 is written and 2
			// is not.
			return !this.AutoExpandMarginExtraPadding.Equals(2.0d);
		}

		/// <summary>
		/// Resets the <see cref="AutoExpandMarginExtraPadding"/> property to its default value. The default value is 2.
		/// </summary>
		/// <seealso cref="AutoExpandMarginExtraPadding"/>
		/// <seealso cref="ShouldSerializeAutoExpandMarginExtraPadding"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAutoExpandMarginExtraPadding()
		{
			this.AutoExpandMarginExtraPadding = 2.0d;
		}

		/// <summary>
		/// Gets or sets a value indicating the upper limit at which the chart will automatically allow its margin to expand for auto expand margin.
		/// </summary>
		/// <remarks>
		/// <p class="body">Default value is <b>60</b>.</p>
		/// <p class="body">The <b>AutoExpandMarginMaximumValue</b> property indicates the upper limit at which the chart will automatically allow its margin to expand for auto expand margin.
		/// To reset this property back to the default value, use the <see cref="ResetAutoExpandMarginMaximumValue"/> method. This is useful for the designer, scenarios involving serialization and deserialization and scenarios where ShouldSerialize is used.</p>
		/// <para class="body">
		/// Read / Write
		/// </para>
		/// </remarks>
		/// <seealso cref="ResetAutoExpandMarginMaximumValue"/>
		public double AutoExpandMarginMaximumValue
		{
			get
			{
				return this.Implementation.AutoExpandMarginMaximumValue;
			}
			set
			{
				this.Implementation.AutoExpandMarginMaximumValue = value;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="AutoExpandMarginMaximumValue"/> property should be serialized.
		/// </summary>
		/// <seealso cref="AutoExpandMarginMaximumValue"/>
		/// <seealso cref="ResetAutoExpandMarginMaximumValue"/>
		protected bool ShouldSerializeAutoExpandMarginMaximumValue()
		{
			// The expansion limit is serialized only when it differs from 60.
			return !this.AutoExpandMarginMaximumValue.Equals(60.0d);
		}

		/// <summary>
		/// Resets the <see cref="AutoExpandMarginMaximumValue"/> property to its default value. The default value is 60.
		/// </summary>
		/// <seealso cref="AutoExpandMarginMaximumValue"/>
		/// <seealso cref="ShouldSerializeAutoExpandMarginMaximumValue"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAutoExpandMarginMaximumValue()
		{
			this.AutoExpandMarginMaximumValue = 60.0d;
		}

		/// <summary>
		/// Gets or sets the bottom margin for the plot area.
		/// </summary>
		/// <remarks>
		/// <p class="body">Default value is <b>Double.NaN</b>.</p>
		/// <p class="body">The <b>BottomMargin</b> property sets the bottom margin for the plot area.
		/// To reset this property back to the default value, use the <see cref="ResetBottomMargin"/> method. This is useful for the designer, scenarios involving serialization and deserialization and scenarios where ShouldSerialize is used.</p>
		/// <para class="body">
		/// Read / Write
		/// </para>
		/// </remarks>
		/// <seealso cref="ResetBottomMargin"/>
		/// <seealso cref="LeftMargin"/>
		/// <seealso cref="RightMargin"/>
		/// <seealso cref="TopMargin"/>
		public double BottomMargin
		{
			get
			{
				return this.Implementation.BottomMargin;
			}
			set
			{
				this.Implementation.BottomMargin = value;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="BottomMargin"/> property should be serialized.
		/// </summary>
		/// <seealso cref="BottomMargin"/>
		/// <seealso cref="ResetBottomMargin"/>
		/// <seealso cref="LeftMargin"/>
		/// <seealso cref="RightMargin"/>
		/// <seealso cref="TopMargin"/>
		protected bool ShouldSerializeBottomMargin()
		{
			// double.Equals treats NaN as equal to NaN, unlike ==, which is always false for NaN.
			// So an unset margin correctly reports that nothing needs serializing.
			return !this.BottomMargin.Equals(double.NaN);
		}

		/// <summary>
		/// Resets the <see cref="BottomMargin"/> property to its default value. The default value is Double.NaN.
		/// </summary>
		/// <seealso cref="BottomMargin"/>
		/// <seealso cref="ShouldSerializeBottomMargin"/>
		/// <seealso cref="ResetLeftMargin"/>
		/// <seealso cref="ResetRightMargin"/>
		/// <seealso cref="ResetTopMargin"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetBottomMargin()
		{
			this.BottomMargin = Double.NaN;
		}

		/// <summary>
		/// Gets or sets a string path to the property of the items in the <see cref="UltraDomainChart"/> that should be used for the Callout Content value.
		/// </summary>
		/// <remarks>
		/// <p class="body">Default value is <b>"CalloutContent"</b>.</p>
		/// <p class="body">The <b>CalloutsContentMemberPath</b> property is a string path to the property of the items in the <see cref="UltraDomainChart"/> that should be used for the Callout Content value.</p>
		/// <p class="body">To reset this property back to the default value, use the <see cref="ResetCalloutsContentMemberPath"/> method. This is useful for the designer, scenarios involving serialization and deserialization and scenarios where ShouldSerialize is used.</p>
		/// <para class="body">
		/// Read / Write
		/// </para>
		/// </remarks>
		/// <seealso cref="ResetCalloutsContentMemberPath"/>
		public string CalloutsContentMemberPath
		{
			get
			{
				return this.Implementation.CalloutsContentMemberPath;
			}
			set
			{
				this.Implementation.CalloutsContentMemberPath = value;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="CalloutsContentMemberPath"/> property should be serialized.
		/// </summary>
		/// <seealso cref="CalloutsContentMemberPath"/>
		/// <seealso cref="ResetCalloutsContentMemberPath"/>
		protected bool ShouldSerializeCalloutsContentMemberPath()
		{
			// This is an ordinal string comparison, so a null path also counts as non-default and
			// gets serialized.
			return this.CalloutsContentMemberPath != "CalloutContent";
		}

		/// <summary>
		/// Resets the <see cref="CalloutsContentMemberPath"/> property to its default value. The default value is &quot;CalloutContent&quot;.
		/// </summary>
		/// <seealso cref="CalloutsContentMemberPath"/>
		/// <seealso cref="ShouldSerializeCalloutsContentMemberPath"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetCalloutsContentMemberPath()
		{
			this.CalloutsContentMemberPath = "CalloutContent";
		}

		/// <summary>
		/// Gets or sets the callout data source.
		/// </summary>
		/// <remarks>
		/// <p class="body">Default value is <b>null (Nothing in Visual Basic)</b>.</p>
		/// <p class="body">The <b>CalloutsDataSource</b> property gets sets the callout data source.
		/// To reset this property back to the default *null (Nothing in Visual Basic)* value use the <see cref="ResetCalloutsDataSource"/> method. This is useful for the designer, scenarios involving serialization and deserialization and scenarios where ShouldSerialize is used.</p>
		/// <para class="body">
		/// Read / Write
		/// </para>
		/// </remarks>
		/// <seealso cref="ResetCalloutsDataSource"/>
		[JsonAPIIncludeMember]
		[JsonAPITreatAsRef]
		[TSWidgetMemberName("calloutsDataSource")  ]
		public System.Collections.IEnumerable CalloutsDataSource
		{
			get
			{
				return this.Implementation.CalloutsItemsSource;
			}
			set
			{
				this.Implementation.CalloutsItemsSource = value;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="CalloutsDataSource"/> property should be serialized.
		/// </summary>
		/// <seealso cref="CalloutsDataSource"/>
		/// <seealso cref="ResetCalloutsDataSource"/>
		protected bool ShouldSerializeCalloutsDataSource()
		{
			return this.CalloutsDataSource != null;
		}

		/// <summary>
		/// Resets the <see cref="CalloutsDataSource"/> property to its default value, which is *null (Nothing in Visual Basic)*.
		/// </summary>
		/// <seealso cref="CalloutsDataSource"/>
		/// <seealso cref="ShouldSerializeCalloutsDataSource"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetCalloutsDataSource()
		{
			this.CalloutsDataSource = null;
		}

		/// <summary>
		/// Gets or sets a string path to the property of the items in the <see cref="UltraDomainChart"/> that should be used for the Callout label value.
		/// </summary>
		/// <remarks>
		/// <p class="body">Default value is <b>"CalloutLabel"</b>.</p>
		/// <p class="body">The <b>CalloutsLabelMemberPath</b> property is a string path to the property of the items in the <see cref="UltraDomainChart"/> that should be used for the Callout label value.</p>
		/// <p class="body">To reset this property back to the default value, use the <see cref="ResetCalloutsLabelMemberPath"/> method. This is useful for the designer, scenarios involving serialization and deserialization and scenarios where ShouldSerialize is used.</p>
		/// <para class="body">
		/// Read / Write
		/// </para>
		/// </remarks>
		/// <seealso cref="ResetCalloutsLabelMemberPath"/>
		public string CalloutsLabelMemberPath
		{
			get
			{
				return this.Implementation.CalloutsLabelMemberPath;
			}
			set
			{
				this.Implementation.CalloutsLabelMemberPath = value;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="CalloutsLabelMemberPath"/> property should be serialized.
		/// </summary>
		/// <seealso cref="CalloutsLabelMemberPath"/>
		/// <seealso cref="ResetCalloutsLabelMemberPath"/>
		protected bool ShouldSerializeCalloutsLabelMemberPath()
		{
			// Null also differs from "CalloutLabel", so a cleared path is serialized.
			return this.CalloutsLabelMemberPath != "CalloutLabel";
		}

		/// <summary>
		/// Resets the <see cref="CalloutsLabelMemberPath"/> property to its default value. The default value is &quot;CalloutLabel&quot;.
		/// </summary>
		/// <seealso cref="CalloutsLabelMemberPath"/>
		/// <seealso cref="ShouldSerializeCalloutsLabelMemberPath"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetCalloutsLabelMemberPath()
		{
			this.CalloutsLabelMemberPath = "CalloutLabel";
		}

		/// <summary>
		/// Gets or sets a value indicating whether the <see cref="CalloutStyleUpdating"/> event will be raised.
		/// </summary>
		/// <remarks>
		/// <p class="body">Default value is <b>false</b>.</p>
		/// <p class="body">The <b>CalloutStyleUpdatingEventEnabled</b> property is to determine if the chart will raise the CalloutStyleUpdating event; disabling this setting 
		/// will increase performance of the chart. This setting will only enable or disable the event and not the callout style updating.
		/// To reset this property back to the default value, use the <see cref="ResetCalloutStyleUpdatingEventEnabled"/> method. This is useful for the designer, scenarios involving serialization and deserialization and scenarios where ShouldSerialize is used.</p>
		/// <para class="body">
		/// Read / Write
		/// </para>
		/// </remarks>
		/// <seealso cref="ResetCalloutStyleUpdatingEventEnabled"/>
		public bool CalloutStyleUpdatingEventEnabled
		{
			get
			{
				return this.Implementation.CalloutStyleUpdatingEventEnabled;
			}
			set
			{
				this.Implementation.CalloutStyleUpdatingEventEnabled = value;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="CalloutStyleUpdatingEventEnabled"/> property should be serialized.
		/// </summary>
		/// <seealso cref="CalloutStyleUpdatingEventEnabled"/>
		/// <seealso cref="ResetCalloutStyleUpdatingEventEnabled"/>
		protected bool ShouldSerializeCalloutStyleUpdatingEventEnabled()
		{
			return this.CalloutStyleUpdatingEventEnabled;
		}

		/// <summary>
		/// Resets the <see cref="CalloutStyleUpdatingEventEnabled"/> property to its default value. The default value is false.
		/// </summary>
		/// <seealso cref="CalloutStyleUpdatingEventEnabled"/>
		/// <seealso cref="ShouldSerializeCalloutStyleUpdatingEventEnabled"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetCalloutStyleUpdatingEventEnabled()
		{
			this.CalloutStyleUpdatingEventEnabled = false;
		}

		/// <summary>
		/// Gets or sets a value indicating whether to display callouts.
		/// </summary>
		/// <remarks>
		/// <p class="body">Default value is <b>false</b>.</p>
		/// <p class="body">The <b>CalloutsVisible</b> property indicates whether to render callouts.
		/// To reset this property back to the default value, use the <see cref="ResetCalloutsVisible"/> method. This is useful for the designer, scenarios involving serialization and deserialization and scenarios where ShouldSerialize is used.</p>
		/// <para class="body">
		/// Read / Write
		/// </para>
		/// </remarks>
		/// <seealso cref="ResetCalloutsVisible"/>
		public bool CalloutsVisible
		{
			get
			{
				return this.Implementation.CalloutsVisible;
			}
			set
			{
				this.Implementation.CalloutsVisible = value;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="CalloutsVisible"/> property should be serialized.
		/// </summary>
		/// <seealso cref="CalloutsVisible"/>
		/// <seealso cref="ResetCalloutsVisible"/>
		protected bool ShouldSerializeCalloutsVisible()
		{
			return this.CalloutsVisible;
		}

		/// <summary>
		/// Resets the <see cref="CalloutsVisible"/> property to its default value. The default value is false.
		/// </summary>
		/// <seealso cref="CalloutsVisible"/>
		/// <seealso cref="ShouldSerializeCalloutsVisible"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetCalloutsVisible()
		{
			this.CalloutsVisible = false;
		}

		/// <summary>
		/// Gets or sets a string path to the property of the items in the <see cref="UltraDomainChart"/> that should be used for the Callout X value.
		/// </summary>
		/// <remarks>
		/// <p class="body">Default value is <b>null (Nothing in Visual Basic)</b>.</p>
		/// <p class="body">The <b>CalloutsXMemberPath</b> property is a string path to the property of the items in the <see cref="UltraDomainChart"/> that should be used for the Callout X value.
		/// To reset this property back to the default *null (Nothing in Visual Basic)* value use the <see cref="ResetCalloutsXMemberPath"/> method. This is useful for the designer, scenarios involving serialization and deserialization and scenarios where ShouldSerialize is used.</p>
		/// <para class="body">
		/// Read / Write
		/// </para>
		/// </remarks>
		/// <seealso cref="ResetCalloutsXMemberPath"/>
		public string CalloutsXMemberPath
		{
			get
			{
				return this.Implementation.CalloutsXMemberPath;
			}
			set
			{
				this.Implementation.CalloutsXMemberPath = value;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="CalloutsXMemberPath"/> property should be serialized.
		/// </summary>
		/// <seealso cref="CalloutsXMemberPath"/>
		/// <seealso cref="ResetCalloutsXMemberPath"/>
		protected bool ShouldSerializeCalloutsXMemberPath()
		{
			return this.CalloutsXMemberPath != null;
		}

		/// <summary>
		/// Resets the <see cref="CalloutsXMemberPath"/> property to its default value, which is *null (Nothing in Visual Basic)*.
		/// </summary>
		/// <seealso cref="CalloutsXMemberPath"/>
		/// <seealso cref="ShouldSerializeCalloutsXMemberPath"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetCalloutsXMemberPath()
		{
			this.CalloutsXMemberPath = null;
		}

		/// <summary>
		/// Gets or sets a string path to the property of the items in the <see cref="UltraDomainChart"/> that should be used for the Callout Y value.
		/// </summary>
		/// <remarks>
		/// <p class="body">Default value is <b>null (Nothing in Visual Basic)</b>.</p>
		/// <p class="body">The <b>CalloutsYMemberPath</b> property is a string path to the property of the items in the <see cref="UltraDomainChart"/> that should be used for the Callout Y value.
		/// To reset this property back to the default *null (Nothing in Visual Basic)* value use the <see cref="ResetCalloutsYMemberPath"/> method. This is useful for the designer, scenarios involving serialization and deserialization and scenarios where ShouldSerialize is used.</p>
		/// <para class="body">
		/// Read / Write
		/// </para>
		/// </remarks>
		/// <seealso cref="ResetCalloutsYMemberPath"/>
		public string CalloutsYMemberPath
		{
			get
			{
				return this.Implementation.CalloutsYMemberPath;
			}
			set
			{
				this.Implementation.CalloutsYMemberPath = value;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="CalloutsYMemberPath"/> property should be serialized.
		/// </summary>
		/// <seealso cref="CalloutsYMemberPath"/>
		/// <seealso cref="ResetCalloutsYMemberPath"/>
		protected bool ShouldSerializeCalloutsYMemberPath()
		{
			return this.CalloutsYMemberPath != null;
		}

		/// <summary>
		/// Resets the <see cref="CalloutsYMemberPath"/> property to its default value, which is *null (Nothing in Visual Basic)*.
		/// </summary>
		/// <seealso cref="CalloutsYMemberPath"/>
		/// <seealso cref="ShouldSerializeCalloutsYMemberPath"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetCalloutsYMemberPath()
		{
			this.CalloutsYMemberPath = null;
		}

		/// <summary>
		/// Gets or sets a value that determines whether the margins will resize themselves based on the labels.
		/// </summary>
		/// <remarks>
		/// <p class="body">Default value is <b>Auto</b>.</p>
		/// <p class="body">The <b>ComputedPlotAreaMarginMode</b> property determines whether the margins will resize themselves based on the labels.
		/// If you disable this resizing, then you will have to define your own margins via XamDataChart.Margin, and also undefine properties such as BottomMargin and LeftMargin.
		/// To reset this property back to the default value, use the <see cref="ResetComputedPlotAreaMarginMode"/> method. This is useful for the designer, scenarios involving serialization and deserialization and scenarios where ShouldSerialize is used.</p>
		/// <para class="body">
		/// Read / Write
		/// </para>
		/// </remarks>
		/// <seealso cref="ResetComputedPlotAreaMarginMode"/>
		[LocalizedCategory("LC_Behavior")]
		public ComputedPlotAreaMarginMode ComputedPlotAreaMarginMode
		{
			get
			{
				// The wrapper and inner enums are converted by a plain cast, so the two enums must
				// keep matching numeric values. An unmatched value passes through as an undefined
				// member.
				return (ComputedPlotAreaMarginMode)this.Implementation.ComputedPlotAreaMarginMode;
			}
			set
			{
				// The cast keeps the numeric value. Any member added to one enum must be added
				// with the same number to the other.
				this.Implementation.ComputedPlotAreaMarginMode = (Infragistics.Controls.Charts.ComputedPlotAreaMarginMode)value;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="ComputedPlotAreaMarginMode"/> property should be serialized.
		/// </summary>
		/// <seealso cref="ComputedPlotAreaMarginMode"/>
		/// <seealso cref="ResetComputedPlotAreaMarginMode"/>
		protected bool ShouldSerializeComputedPlotAreaMarginMode()
		{
			// The default is detected by comparing the underlying integer with 0, so Auto must
			// stay the zero member of this enum for reset and serialize to agree.
			return (int)this.ComputedPlotAreaMarginMode != 0;
		}

		/// <summary>
		/// Resets the <see cref="ComputedPlotAreaMarginMode"/> property to its default value. The default value is Auto.
		/// </summary>
		/// <seealso cref="ComputedPlotAreaMarginMode"/>
		/// <seealso cref="ShouldSerializeComputedPlotAreaMarginMode"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetComputedPlotAreaMarginMode()
		{
			this.ComputedPlotAreaMarginMode = ComputedPlotAreaMarginMode.Auto;
		}

		/// <summary>
		/// Gets or sets a value indicating whether to show tooltip of the axis value in a rectangle along the associated axis.
		/// </summary>
		/// <remarks>
		/// <p class="body">Default value is <b>false</b>.</p>
		/// <p class="body">The <b>CrosshairsAnnotationEnabled</b> property specifies whether to show tooltip of the axis value in a rectangle along the associated axis.
		/// To reset this property back to the default value, use the <see cref="ResetCrosshairsAnnotationEnabled"/> method. This is useful for the designer, scenarios involving serialization and deserialization and scenarios where ShouldSerialize is used.</p>
		/// <para class="body">
		/// Read / Write
		/// </para>
		/// </remarks>
		/// <seealso cref="ResetCrosshairsAnnotationEnabled"/>
		public bool CrosshairsAnnotationEnabled
		{
			get
			{
				return this.Implementation.CrosshairsAnnotationEnabled;
			}
			set
			{
				this.Implementation.CrosshairsAnnotationEnabled = value;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="CrosshairsAnnotationEnabled"/> property should be serialized.
		/// </summary>
		/// <seealso cref="CrosshairsAnnotationEnabled"/>
		/// <seealso cref="ResetCrosshairsAnnotationEnabled"/>
		protected bool ShouldSerializeCrosshairsAnnotationEnabled()
		{
			return this.CrosshairsAnnotationEnabled;
		}

		/// <summary>
		/// Resets the <see cref="CrosshairsAnnotationEnabled"/> property to its default value. The default value is false.
		/// </summary>
		/// <seealso cref="CrosshairsAnnotationEnabled"/>
		/// <seealso cref="ShouldSerializeCrosshairsAnnotationEnabled"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetCrosshairsAnnotationEnabled()
		{
			this.CrosshairsAnnotationEnabled = false;
		}

		/// <summary>
		/// Gets or sets how crosshairs are displayed.
		/// </summary>
		/// <remarks>
		/// <p class="body">Default value is <b>Default</b>.</p>
		/// <p class="body">The <b>CrosshairsDisplayMode</b> property determines if the chart will display crosshairs and how they are displayed.
		/// Some modes such as Callout, will use data properties to locate the position of the crosshairs, so be sure to use the appropriate mapping properties on the chart.
		/// To reset this property back to the default value, use the <see cref="ResetCrosshairsDisplayMode"/> method. This is useful for the designer, scenarios involving serialization and deserialization and scenarios where ShouldSerialize is used.</p>
		/// <para class="body">
		/// Read / Write
		/// </para>
		/// </remarks>
		/// <seealso cref="ResetCrosshairsDisplayMode"/>
		public CrosshairsDisplayMode CrosshairsDisplayMode
		{
			get
			{
				// The numeric cast between the two CrosshairsDisplayMode enums relies on them
				// having the same values.
				return (CrosshairsDisplayMode)this.Implementation.CrosshairsDisplayMode;
			}
			set
			{
				// The numeric cast relies on the two CrosshairsDisplayMode enums having the same
				// values.
				this.Implementation.CrosshairsDisplayMode = (Infragistics.Controls.Charts.CrosshairsDisplayMode)value;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="CrosshairsDisplayMode"/> property should be serialized.
		/// </summary>
		/// <seealso cref="CrosshairsDisplayMode"/>
		/// <seealso cref="ResetCrosshairsDisplayMode"/>
		protected bool ShouldSerializeCrosshairsDisplayMode()
		{
			// This assumes Default is the zero member of CrosshairsDisplayMode. If it is
			// renumbered, ResetCrosshairsDisplayMode would still be reported as serializable.
			return (int)this.CrosshairsDisplayMode != 0;
		}

		/// <summary>
		/// Resets the <see cref="CrosshairsDisplayMode"/> property to its default value. The default value is Default.
		/// </summary>
		/// <seealso cref="CrosshairsDisplayMode"/>
		/// <seealso cref="ShouldSerializeCrosshairsDisplayMode"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetCrosshairsDisplayMode()
		{
			this.CrosshairsDisplayMode = CrosshairsDisplayMode.Default;
		}

		/// <summary>
		/// Gets or sets a value that determines whether to refactor the item to the closest data item along the x-axis.
		/// </summary>
		/// <remarks>
		/// <p class="body">Default value is <b>true</b>.</p>
		/// <p class="body">The <b>CrosshairsSnapToData</b> property determines whether to refactor the item to the closest data item along the x-axis.
		/// To reset this property back to the default value, use the <see cref="ResetCrosshairsSnapToData"/> method. This is useful for the designer, scenarios involving serialization and deserialization and scenarios where ShouldSerialize is used.</p>
		/// <para class="body">
		/// Read / Write
		/// </para>
		/// </remarks>
		/// <seealso cref="ResetCrosshairsSnapToData"/>
		public bool CrosshairsSnapToData
		{
			get
			{
				return this.Implementation.CrosshairsSnapToData;
			}
			set
			{
				this.Implementation.CrosshairsSnapToData = value;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="CrosshairsSnapToData"/> property should be serialized.
		/// </summary>
		/// <seealso cref="CrosshairsSnapToData"/>
		/// <seealso cref="ResetCrosshairsSnapToData"/>
		protected bool ShouldSerializeCrosshairsSnapToData()
		{
			// The default is true, so only false is written.
			return !this.CrosshairsSnapToData;
		}

		/// <summary>
		/// Resets the <see cref="CrosshairsSnapToData"/> property to its default value. The default value is true.
		/// </summary>
		/// <seealso cref="CrosshairsSnapToData"/>
		/// <seealso cref="ShouldSerializeCrosshairsSnapToData"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetCrosshairsSnapToData()
		{
			this.CrosshairsSnapToData = true;
		}

		/// <summary>
		/// Gets the associated DataChart instance.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public UltraDataChart DataChart
		{
			get
			{
				// The inner data chart is returned as its wrapper through the external-object
				// link. The property is hidden from the designer and from IntelliSense.
				return (UltraDataChart)this.Implementation.DataChart.ToExternalObject();
			}
		}

		/// <summary>
		/// Gets or sets the collection of data to visualize in the chart.
		/// </summary>
		/// <remarks>
		/// <p class="body">Default value is <b>null (Nothing in Visual Basic)</b>.</p>
		/// <p class="body">The <b>DataSource</b> sets the collection of data to visualize in the chart.
		/// To reset this property back to the default *null (Nothing in Visual Basic)* value use the <see cref="ResetDataSource"/> method. This is useful for the designer, scenarios involving serialization and deserialization and scenarios where ShouldSerialize is used.</p>
		/// <para class="body">
		/// Read / Write
		/// </para>
		/// </remarks>
		/// <seealso cref="ResetDataSource"/>
		[JsonAPITreatAsRef]
		[TSWidgetMemberName("DataSource")]
		public System.Collections.IEnumerable DataSource
		{
			get
			{
				return this.Implementation.ItemsSource;
			}
			set
			{
				this.Implementation.ItemsSource = value;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="DataSource"/> property should be serialized.
		/// </summary>
		/// <seealso cref="DataSource"/>
		/// <seealso cref="ResetDataSource"/>
		protected bool ShouldSerializeDataSource()
		{
			return this.DataSource != null;
		}

		/// <summary>
		/// Resets the <see cref="DataSource"/> property to its default value, which is *null (Nothing in Visual Basic)*.
		/// </summary>
		/// <seealso cref="DataSource"/>
		/// <seealso cref="ShouldSerializeDataSource"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDataSource()
		{
			this.DataSource = null;
		}

		/// <summary>
		/// Gets or sets the excluded properties.
		/// </summary>
		/// <remarks>
		/// <p class="body">Default value is <b>null (Nothing in Visual Basic)</b>.</p>
		/// <p class="body">The <b>ExcludedProperties</b> property gets sets the excluded properties for the most derived item of this series type.
		/// To reset this property back to the default *null (Nothing in Visual Basic)* value use the <see cref="ResetExcludedProperties"/> method. This is useful for the designer, scenarios involving serialization and deserialization and scenarios where ShouldSerialize is used.</p>
		/// <para class="body">
		/// Read / Write
		/// </para>
		/// </remarks>
		/// <seealso cref="ResetExcludedProperties"/>
		public string[] ExcludedProperties
		{
			get
			{
				return this.Implementation.ExcludedProperties;
			}
			set
			{
				this.Implementation.ExcludedProperties = value;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="ExcludedProperties"/> property should be serialized.
		/// </summary>
		/// <seealso cref="ExcludedProperties"/>
		/// <seealso cref="ResetExcludedProperties"/>
		protected bool ShouldSerializeExcludedProperties()
		{
			return this.ExcludedProperties != null;
		}

		/// <summary>
		/// Resets the <see cref="ExcludedProperties"/> property to its default value, which is *null (Nothing in Visual Basic)*.
		/// </summary>
		/// <seealso cref="ExcludedProperties"/>
		/// <seealso cref="ShouldSerializeExcludedProperties"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetExcludedProperties()
		{
			this.ExcludedProperties = null;
		}

		/// <summary>
		/// Gets or sets whether to display a dynamic annotation for the last value of the series.
		/// </summary>
		/// <remarks>
		/// <p class="body">Default value is <b>false</b>.</p>
		/// <p class="body">The <b>FinalValueAnnotationsVisible</b> property gets or sets whether to display a dynamic annotation for the last value of the series.
		/// To reset this property back to the default value, use the <see cref="ResetFinalValueAnnotationsVisible"/> method. This is useful for the designer, scenarios involving serialization and deserialization and scenarios where ShouldSerialize is used.</p>
		/// <para class="body">
		/// Read / Write
		/// </para>
		/// </remarks>
		/// <seealso cref="ResetFinalValueAnnotationsVisible"/>
		public bool FinalValueAnnotationsVisible
		{
			get
			{
				return this.Implementation.FinalValueAnnotationsVisible;
			}
			set
			{
				this.Implementation.FinalValueAnnotationsVisible = value;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="FinalValueAnnotationsVisible"/> property should be serialized.
		/// </summary>
		/// <seealso cref="FinalValueAnnotationsVisible"/>
		/// <seealso cref="ResetFinalValueAnnotationsVisible"/>
		protected bool ShouldSerializeFinalValueAnnotationsVisible()
		{
			return this.FinalValueAnnotationsVisible;
		}

		/// <summary>
		/// Resets the <see cref="FinalValueAnnotationsVisible"/> property to its default value. The default value is false.
		/// </summary>
		/// <seealso cref="FinalValueAnnotationsVisible"/>
		/// <seealso cref="ShouldSerializeFinalValueAnnotationsVisible"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetFinalValueAnnotationsVisible()
		{
			this.FinalValueAnnotationsVisible = false;
		}

		/// <summary>
		/// Gets or sets how isolated a series gets when you mouse over it.
		/// </summary>
		/// <remarks>
		/// <p class="body">Default value is <b>Auto</b>.</p>
		/// <p class="body">The <b>HighlightingBehavior</b> property determines how the chart will react when you mouse over a series. The DataChart property CalloutsBehaviorDuringHighlighting
		/// as well as animations will still play in full when in this mode. To reset this property back to the default value, use the <see cref="ResetHighlightingBehavior"/> method. This is useful for the designer, scenarios involving serialization and deserialization and scenarios where ShouldSerialize is used.</p>
		/// <para class="body">
		/// Read / Write
		/// </para>
		/// </remarks>
		/// <seealso cref="ResetHighlightingBehavior"/>
		[LocalizedCategory("LC_Behavior")]
		public SeriesHighlightingBehavior HighlightingBehavior
		{
			get
			{
				// The numeric cast relies on the two SeriesHighlightingBehavior enums having the
				// same values.
				return (SeriesHighlightingBehavior)this.Implementation.HighlightingBehavior;
			}
			set
			{
				this.Implementation.HighlightingBehavior = (Infragistics.Controls.Charts.SeriesHighlightingBehavior)value;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="HighlightingBehavior"/> property should be serialized.
		/// </summary>
		/// <seealso cref="HighlightingBehavior"/>
		/// <seealso cref="ResetHighlightingBehavior"/>
		protected bool ShouldSerializeHighlightingBehavior()
		{
			// This assumes Auto is the zero member of SeriesHighlightingBehavior.
			return (int)this.HighlightingBehavior != 0;
		}

		/// <summary>
		/// Resets the <see cref="HighlightingBehavior"/> property to its default value. The default value is Auto.
		/// </summary>
		/// <seealso cref="HighlightingBehavior"/>
		/// <seealso cref="ShouldSerializeHighlightingBehavior"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetHighlightingBehavior()
		{
			this.HighlightingBehavior = SeriesHighlightingBehavior.Auto;
		}

		/// <summary>
		/// Gets or sets the mode determining the highlighting style that the chart should employ.
		/// </summary>
		/// <remarks>
		/// <p class="body">Default value is <b>Auto</b>.</p>
		/// <p class="body">The <b>HighlightingMode</b> property determines how the chart is highlighted.
		/// Ensure that the ScatterChart MarkerFillMode is set to highlight element.
		/// To reset this property back to the default value, use the <see cref="ResetHighlightingMode"/> method. This is useful for the designer, scenarios involving serialization and deserialization and scenarios where ShouldSerialize is used.</p>
		/// <para class="body">
		/// Read / Write
		/// </para>
		/// </remarks>
		/// <seealso cref="ResetHighlightingMode"/>
		[LocalizedCategory("LC_Behavior")]
		public SeriesHighlightingMode HighlightingMode
		{
			get
			{
				// The numeric cast relies on the two SeriesHighlightingMode enums having the same
				// values.
				return (SeriesHighlightingMode)this.Implementation.HighlightingMode;
			}
			set
			{
				this.Implementation.HighlightingMode = (Infragistics.Controls.Charts.SeriesHighlightingMode)value;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="HighlightingMode"/> property should be serialized.
		/// </summary>
		/// <seealso cref="HighlightingMode"/>
		/// <seealso cref="ResetHighlightingMode"/>
		protected bool ShouldSerializeHighlightingMode()
		{
			// This assumes Auto is the zero member of SeriesHighlightingMode.
			return (int)this.HighlightingMode != 0;
		}

		/// <summary>
		/// Resets the <see cref="HighlightingMode"/> property to its default value. The default value is Auto.
		/// </summary>
		/// <seealso cref="HighlightingMode"/>
		/// <seealso cref="ShouldSerializeHighlightingMode"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetHighlightingMode()
		{
			this.HighlightingMode = SeriesHighlightingMode.Auto;
		}

		/// <summary>
		/// Members use this accessor rather than the field directly. Both return the same readonly
		/// instance.
		/// </summary>
		internal Infragistics.Controls.Charts.DomainChart Implementation
		{
			get 
			{
				return this._implementation;
			}
		}

		/// <summary>
		/// Gets or sets the included properties.
		/// </summary>
		/// <remarks>
		/// <p class="body">Default value is <b>null (Nothing in Visual Basic)</b>.</p>
		/// <p class="body">The <b>IncludedProperties</b> property gets sets the included properties for the most derived item of this series type.
		/// To reset this property back to the default *null (Nothing in Visual Basic)* value use the <see cref="ResetIncludedProperties"/> method. This is useful for the designer, scenarios involving serialization and deserialization and scenarios where ShouldSerialize is used.</p>
		/// <para class="body">
		/// Read / Write
		/// </para>
		/// </remarks>
		/// <seealso cref="ResetIncludedProperties"/>
		public string[] IncludedProperties
		{
			get
			{
				return this.Implementation.IncludedProperties;
			}
			set
			{
				this.Implementation.IncludedProperties = value;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="IncludedProperties"/> property should be serialized.
		/// </summary>
		/// <seealso cref="IncludedProperties"/>
		/// <seealso cref="ResetIncludedProperties"/>
		protected bool ShouldSerializeIncludedProperties()
		{
			return this.IncludedProperties != null;
		}

		/// <summary>
		/// Resets the <see cref="IncludedProperties"/> property to its default value, which is *null (Nothing in Visual Basic)*.
		/// </summary>
		/// <seealso cref="IncludedProperties"/>
		/// <seealso cref="ShouldSerializeIncludedProperties"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetIncludedProperties()
		{
			this.IncludedProperties = null;
		}

		/// <summary>
		/// Gets or sets a value specifying whether the chart can be zoomed horizontally.
		/// </summary>
		/// <remarks>
		/// <p class="body">Default value is <b>true</b>.</p>
		/// <p class="body">The <b>IsHorizontalZoomEnabled</b> property allows to disable horizontal zooming if needed.
		/// To reset this property back to the default value, use the <see cref="ResetIsHorizontalZoomEnabled"/> method. This is useful for the designer, scenarios involving serialization and deserialization and scenarios where ShouldSerialize is used.</p>
		/// <para class="body">
		/// Read / Write
		/// </para>
		/// </remarks>
		/// <seealso cref="ResetIsHorizontalZoomEnabled"/>
		public bool IsHorizontalZoomEnabled
		{
			get
			{
				return this.Implementation.IsHorizontalZoomEnabled;
			}
			set
			{
				this.Implementation.IsHorizontalZoomEnabled = value;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="IsHorizontalZoomEnabled"/> property should be serialized.
		/// </summary>
		/// <seealso cref="IsHorizontalZoomEnabled"/>
		/// <seealso cref="ResetIsHorizontalZoomEnabled"/>
		protected bool ShouldSerializeIsHorizontalZoomEnabled()
		{
			// The default is true, so only false is written.
			return !this.IsHorizontalZoomEnabled;
		}

		/// <summary>
		/// Resets the <see cref="IsHorizontalZoomEnabled"/> property to its default value. The default value is true.
		/// </summary>
		/// <seealso cref="IsHorizontalZoomEnabled"/>
		/// <seealso cref="ShouldSerializeIsHorizontalZoomEnabled"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetIsHorizontalZoomEnabled()
		{
			this.IsHorizontalZoomEnabled = true;
		}

		/// <summary>
		/// Gets or sets if highlighting is enabled.
		/// </summary>
		/// <remarks>
		/// <p class="body">Default value is <b>false</b>.</p>
		/// <p class="body">The <b>IsSeriesHighlightingEnabled</b> property gets or sets if highlighting is enabled.
		/// To reset this property back to the default value, use the <see cref="ResetIsSeriesHighlightingEnabled"/> method. This is useful for the designer, scenarios involving serialization and deserialization and scenarios where ShouldSerialize is used.</p>
		/// <para class="body">
		/// Read / Write
		/// </para>
		/// </remarks>
		/// <seealso cref="ResetIsSeriesHighlightingEnabled"/>
		/// <seealso cref="UltraDataChart.SeriesHighlighting"/>
		public bool IsSeriesHighlightingEnabled
		{
			get
			{
				return this.Implementation.IsSeriesHighlightingEnabled;
			}
			set
			{
				this.Implementation.IsSeriesHighlightingEnabled = value;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="IsSeriesHighlightingEnabled"/> property should be serialized.
		/// </summary>
		/// <seealso cref="IsSeriesHighlightingEnabled"/>
		/// <seealso cref="ResetIsSeriesHighlightingEnabled"/>
		protected bool ShouldSerializeIsSeriesHighlightingEnabled()
		{
			return this.IsSeriesHighlightingEnabled;
		}

		/// <summary>
		/// Resets the <see cref="IsSeriesHighlightingEnabled"/> property to its default value. The default value is false.
		/// </summary>
		/// <seealso cref="IsSeriesHighlightingEnabled"/>
		/// <seealso cref="ShouldSerializeIsSeriesHighlightingEnabled"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetIsSeriesHighlightingEnabled()
		{
			this.IsSeriesHighlightingEnabled = false;
		}

		/// <summary>
		/// Gets or sets a value specifying whether the chart can be zoomed vertically.
		/// </summary>
		/// <remarks>
		/// <p class="body">Default value is <b>true</b>.</p>
		/// <p class="body">The <b>IsVerticalZoomEnabled</b> property allows to disable vertical zooming if needed.
		/// To reset this property back to the default value, use the <see cref="ResetIsVerticalZoomEnabled"/> method. This is useful for the designer, scenarios involving serialization and deserialization and scenarios where ShouldSerialize is used.</p>
		/// <para class="body">
		/// Read / Write
		/// </para>
		/// </remarks>
		/// <seealso cref="ResetIsVerticalZoomEnabled"/>
		public bool IsVerticalZoomEnabled
		{
			get
			{
				return this.Implementation.IsVerticalZoomEnabled;
			}
			set
			{
				this.Implementation.IsVerticalZoomEnabled = value;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="IsVerticalZoomEnabled"/> property should be serialized.
		/// </summary>
		/// <seealso cref="IsVerticalZoomEnabled"/>
		/// <seealso cref="ResetIsVerticalZoomEnabled"/>
		protected bool ShouldSerializeIsVerticalZoomEnabled()
		{
			// The default is true, so only false is written.
			return !this.IsVerticalZoomEnabled;
		}

		/// <summary>
		/// Resets the <see cref="IsVerticalZoomEnabled"/> property to its default value. The default value is true.
		/// </summary>
		/// <seealso cref="IsVerticalZoomEnabled"/>
		/// <seealso cref="ShouldSerializeIsVerticalZoomEnabled"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetIsVerticalZoomEnabled()
		{
			this.IsVerticalZoomEnabled = true;
		}

		object IWidgetExternalObject.InternalObject
		{
			get
			{
				// This exposes the inner chart to code that works with the external-object
				// interface.
				return this.Implementation;
			}
		}

		/// <summary>
		/// Gets or sets the left margin for the plot area.
		/// </summary>
		/// <remarks>
		/// <p class="body">Default value is <b>Double.NaN</b>.</p>
		/// <p class="body">The <b>LeftMargin</b> property sets the left margin for the plot area.
		/// To reset this property back to the default value, use the <see cref="ResetLeftMargin"/> method. This is useful for the designer, scenarios involving serialization and deserialization and scenarios where ShouldSerialize is used.</p>
		/// <para class="body">
		/// Read / Write
		/// </para>
		/// </remarks>
		/// <seealso cref="ResetLeftMargin"/>
		/// <seealso cref="BottomMargin"/>
		/// <seealso cref="RightMargin"/>
		/// <seealso cref="TopMargin"/>
		public double LeftMargin
		{
			get
			{
				return this.Implementation.LeftMargin;
			}
			set
			{
				this.Implementation.LeftMargin = value;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="LeftMargin"/> property should be serialized.
		/// </summary>
		/// <seealso cref="LeftMargin"/>
		/// <seealso cref="ResetLeftMargin"/>
		/// <seealso cref="BottomMargin"/>
		/// <seealso cref="RightMargin"/>
		/// <seealso cref="TopMargin"/>
		protected bool ShouldSerializeLeftMargin()
		{
			// Equals is used because NaN == NaN is false. With == every value, including the NaN
			// default, would be serialized.
			return !this.LeftMargin.Equals(double.NaN);
		}

		/// <summary>
		/// Resets the <see cref="LeftMargin"/> property to its default value. The default value is Double.NaN.
		/// </summary>
		/// <seealso cref="LeftMargin"/>
		/// <seealso cref="ShouldSerializeLeftMargin"/>
		/// <seealso cref="ResetBottomMargin"/>
		/// <seealso cref="ResetRightMargin"/>
		/// <seealso cref="ResetTopMargin"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetLeftMargin()
		{
			this.LeftMargin = Double.NaN;
		}

		/// <summary>
		/// Gets or sets this series' legend. 
		/// The default is *null (Nothing in Visual Basic)*.
		/// </summary>
		/// <remarks>
		/// <p class="body">Default value is <b>null (Nothing in Visual Basic)</b>.</p>
		/// <p class="body">To reset this property back to the default *null (Nothing in Visual Basic)* value use the <see cref="ResetLegend"/> method. This is useful for the designer, scenarios involving serialization and deserialization and scenarios where ShouldSerialize is used.</p>
		/// <para class="body">
		/// Read / Write
		/// </para>
		/// </remarks>
		/// <seealso cref="ResetLegend"/>
		[JsonAPITreatAsRef]
		public LegendBase Legend 
		{ 
			get
			{
				// The inner legend is mapped back to its wrapper through the external-object link
				// and cast to LegendBase.
				return (LegendBase)this.Implementation.Legend.ToExternalObject();
			}
			set
			{
				// The wrapper legend is unwrapped to the inner legend type before it is assigned.
				this.Implementation.Legend = (Infragistics.Controls.Charts.LegendBase)value.FromExternalObject();
			}
		}

		/// <summary>
		/// Returns true if the <see cref="Legend"/> property should be serialized.
		/// </summary>
		/// <seealso cref="Legend"/>
		/// <seealso cref="ResetLegend"/>
		protected bool ShouldSerializeLegend()
		{
			return this.Legend != null;
		}

		/// <summary>
		/// Resets the <see cref="Legend"/> property to its default value, which is *null (Nothing in Visual Basic)*.
		/// </summary>
		/// <seealso cref="Legend"/>
		/// <seealso cref="ShouldSerializeLegend"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetLegend()
		{
			this.Legend = null;
		}

		/// <summary>
		/// Gets or sets how the series will highlight in a legend.
		/// </summary>
		/// <remarks>
		/// <p class="body">Default value is <b>Auto</b>.</p>
		/// <p class="body">The <b>LegendHighlightingMode</b> property determines if the legend will highlight when you mouse over it. To reset this property back to the default value, use the <see cref="ResetLegendHighlightingMode"/> method. This is useful for the designer, scenarios involving serialization and deserialization and scenarios where ShouldSerialize is used.</p>
		/// <para class="body">
		/// Read / Write
		/// </para>
		/// </remarks>
		/// <seealso cref="ResetLegendHighlightingMode"/>
		[LocalizedCategory("LC_Behavior")]
		public LegendHighlightingMode LegendHighlightingMode
		{
			get
			{
				// The numeric cast relies on the two LegendHighlightingMode enums having the same
				// values.
				return (LegendHighlightingMode)this.Implementation.LegendHighlightingMode;
			}
			set
			{
				this.Implementation.LegendHighlightingMode = (Infragistics.Controls.Charts.LegendHighlightingMode)value;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="LegendHighlightingMode"/> property should be serialized.
		/// </summary>
		/// <seealso cref="LegendHighlightingMode"/>
		/// <seealso cref="ResetLegendHighlightingMode"/>
		protected bool ShouldSerializeLegendHighlightingMode()
		{
			// This assumes Auto is the zero member of LegendHighlightingMode.
			return (int)this.LegendHighlightingMode != 0;
		}

		/// <summary>
		/// Resets the <see cref="LegendHighlightingMode"/> property to its default value. The default value is Auto.
		/// </summary>
		/// <seealso cref="LegendHighlightingMode"/>
		/// <seealso cref="ShouldSerializeLegendHighlightingMode"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetLegendHighlightingMode()
		{
			this.LegendHighlightingMode = LegendHighlightingMode.Auto;
		}

		/// <summary>
		/// Gets or sets how the markers will fill.
		/// </summary>
		/// <remarks>
		/// <p class="body">Default value is <b>Auto</b>.</p>
		/// <p class="body">The <b>MarkerFillMode</b> property determines how the markers will fill.
		/// To reset this property back to the default value, use the <see cref="ResetMarkerFillMode"/> method. This is useful for the designer, scenarios involving serialization and deserialization and scenarios where ShouldSerialize is used.</p>
		/// <para class="body">
		/// Read / Write
		/// </para>
		/// </remarks>
		/// <seealso cref="ResetMarkerFillMode"/>
		public MarkerFillMode MarkerFillMode
		{
			get
			{
				// The numeric cast relies on the two MarkerFillMode enums having the same values.
				return (MarkerFillMode)this.Implementation.MarkerFillMode;
			}
			set
			{
				this.Implementation.MarkerFillMode = (Infragistics.Controls.Charts.MarkerFillMode)value;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="MarkerFillMode"/> property should be serialized.
		/// </summary>
		/// <seealso cref="MarkerFillMode"/>
		/// <seealso cref="ResetMarkerFillMode"/>
		protected bool ShouldSerializeMarkerFillMode()
		{
			// This assumes Auto is the zero member of MarkerFillMode.
			return (int)this.MarkerFillMode != 0;
		}

		/// <summary>
		/// Resets the <see cref="MarkerFillMode"/> property to its default value. The default value is Auto.
		/// </summary>
		/// <seealso cref="MarkerFillMode"/>
		/// <seealso cref="ShouldSerializeMarkerFillMode"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMarkerFillMode()
		{
			this.MarkerFillMode = Infragistics.Win.DataVisualization.MarkerFillMode.Auto;
		}

		/// <summary>
		/// Gets or sets opacity to apply to markers.
		/// </summary>
		/// <remarks>
		/// <p class="body">Default value is <b>Double.NaN</b>.</p>
		/// <p class="body">To reset this property back to the default value, use the <see cref="ResetMarkerFillOpacity"/> method. This is useful for the designer, scenarios involving serialization and deserialization and scenarios where ShouldSerialize is used.</p>
		/// <para class="body">
		/// Read / Write
		/// </para>
		/// </remarks>
		/// <seealso cref="ResetMarkerFillOpacity"/>
		public double MarkerFillOpacity
		{
			get
			{
				return this.Implementation.MarkerFillOpacity;
			}
			set
			{
				this.Implementation.MarkerFillOpacity = value;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="MarkerFillOpacity"/> property should be serialized.
		/// </summary>
		/// <seealso cref="MarkerFillOpacity"/>
		/// <seealso cref="ResetMarkerFillOpacity"/>
		protected bool ShouldSerializeMarkerFillOpacity()
		{
			// NaN is the default opacity. Equals matches it where == would not.
			return !this.MarkerFillOpacity.Equals(double.NaN);
		}

		/// <summary>
		/// Resets the <see cref="MarkerFillOpacity"/> property to its default value. The default value is Double.NaN.
		/// </summary>
		/// <seealso cref="MarkerFillOpacity"/>
		/// <seealso cref="ShouldSerializeMarkerFillOpacity"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMarkerFillOpacity()
		{
			this.MarkerFillOpacity = double.NaN;
		}

		/// <summary>
		/// Gets or sets the upper limit of markers to display on the chart.
		/// </summary>
		/// <remarks>
		/// <p class="body">Default value is <b>400</b>.</p>
		/// <p class="body">The <b>MarkerMaxCount</b> property is the upper limit of markers to display on the chart.  In large data sets if all markers were to display it will create a very noisey appearance, to help prevent this set this value to a whole number greater than 0. When the data points have to be aggregated this will cause the markers to disappear.
		/// To reset this property back to the default value, use the <see cref="ResetMarkerMaxCount"/> method. This is useful for the designer, scenarios involving serialization and deserialization and scenarios where ShouldSerialize is used.</p>
		/// <para class="body">
		/// Read / Write
		/// </para>
		/// </remarks>
		/// <seealso cref="ResetMarkerMaxCount"/>
		public int MarkerMaxCount
		{
			get
			{
				return this.Implementation.MarkerMaxCount;
			}
			set
			{
				this.Implementation.MarkerMaxCount = value;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="MarkerMaxCount"/> property should be serialized.
		/// </summary>
		/// <seealso cref="MarkerMaxCount"/>
		/// <seealso cref="ResetMarkerMaxCount"/>
		protected bool ShouldSerializeMarkerMaxCount()
		{
			// Only exactly 400 is treated as the default marker limit.
			return !(this.MarkerMaxCount == 400);
		}

		/// <summary>
		/// Resets the <see cref="MarkerMaxCount"/> property to its default value. The default value is 400.
		/// </summary>
		/// <seealso cref="MarkerMaxCount"/>
		/// <seealso cref="ShouldSerializeMarkerMaxCount"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMarkerMaxCount()
		{
			this.MarkerMaxCount = 400;
		}

		/// <summary>
		/// Gets or sets how marker outlines are handled.
		/// </summary>
		/// <remarks>
		/// <p class="body">Default value is <b>Auto</b>.</p>
		/// <p class="body">The <b>MarkerOutlineMode</b> property determines how marker outlines are handled.
		/// Although markers are individual by nature, you can set this property to give said markers a common outline to look like markers in fewer series and have outlines.
		/// Markers still require a color that is not transparent to rener, but if you do not wish to have an outline simply set this to HighlightSeries to get a flat marker fill appearance.
		/// To reset this property back to the default value, use the <see cref="ResetMarkerOutlineMode"/> method. This is useful for the designer, scenarios involving serialization and deserialization and scenarios where ShouldSerialize is used.</p>
		/// <para class="body">
		/// Read / Write
		/// </para>
		/// </remarks>
		/// <seealso cref="ResetMarkerOutlineMode"/>
		public MarkerOutlineMode MarkerOutlineMode
		{
			get
			{
				// The numeric cast relies on the two MarkerOutlineMode enums having the same
				// values.
				return (MarkerOutlineMode)this.Implementation.MarkerOutlineMode;
			}
			set
			{
				this.Implementation.MarkerOutlineMode = (Infragistics.Controls.Charts.MarkerOutlineMode)value;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="MarkerOutlineMode"/> property should be serialized.
		/// </summary>
		/// <seealso cref="MarkerOutlineMode"/>
		/// <seealso cref="ResetMarkerOutlineMode"/>
		protected bool ShouldSerializeMarkerOutlineMode()
		{
			// This assumes Auto is the zero member of MarkerOutlineMode.
			return (int)this.MarkerOutlineMode != 0;
		}

		/// <summary>
		/// Resets the <see cref="MarkerOutlineMode"/> property to its default value. The default value is Auto.
		/// </summary>
		/// <seealso cref="MarkerOutlineMode"/>
		/// <seealso cref="ShouldSerializeMarkerOutlineMode"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMarkerOutlineMode()
		{
			this.MarkerOutlineMode = Infragistics.Win.DataVisualization.MarkerOutlineMode.Auto;
		}

		/// <summary>
		/// Gets or sets a value that determines how outlines are handled.
		/// </summary>
		/// <remarks>
		/// <p class="body">Default value is <b>Auto</b>.</p>
		/// <p class="body">The <b>OutlineMode</b> property determines how outlines are handled.
		/// Although series will individually color themselves, you can set this property to give series a common outline to look like series in fewer colors and have outlines.
		/// Series still require a color that is not transparent to render, but if you do not wish to have an outline simply set this to HighlightSeries to get a flat fill appearance.
		/// To reset this property back to the default value, use the <see cref="ResetOutlineMode"/> method. This is useful for the designer, scenarios involving serialization and deserialization and scenarios where ShouldSerialize is used.</p>
		/// <para class="body">
		/// Read / Write
		/// </para>
		/// </remarks>
		/// <seealso cref="ResetOutlineMode"/>
		public SeriesOutlineMode OutlineMode
		{
			get
			{
				// The numeric cast relies on the two SeriesOutlineMode enums having the same
				// values.
				return (SeriesOutlineMode)this.Implementation.OutlineMode;
			}
			set
			{
				this.Implementation.OutlineMode = (Infragistics.Controls.Charts.SeriesOutlineMode)value;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="OutlineMode"/> property should be serialized.
		/// </summary>
		/// <seealso cref="OutlineMode"/>
		/// <seealso cref="ResetOutlineMode"/>
		protected bool ShouldSerializeOutlineMode()
		{
			// This assumes Auto is the zero member of SeriesOutlineMode.
			return (int)this.OutlineMode != 0;
		}

		/// <summary>
		/// Resets the <see cref="OutlineMode"/> property to its default value. The default value is Auto.
		/// </summary>
		/// <seealso cref="OutlineMode"/>
		/// <seealso cref="ShouldSerializeOutlineMode"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetOutlineMode()
		{
			this.OutlineMode = SeriesOutlineMode.Auto;
		}

		/// <summary>
		/// Gets or sets the computed margin for the bottom of the plot area.
		/// </summary>
		/// <remarks>
		/// <p class="body">Default value is <b>Double.NaN</b>.</p>
		/// <p class="body">The <b>PlotAreaMarginBottom</b> property is the computed margin for the bottom of the plot area.
		/// To reset this property back to the default value, use the <see cref="ResetPlotAreaMarginBottom"/> method. This is useful for the designer, scenarios involving serialization and deserialization and scenarios where ShouldSerialize is used.</p>
		/// <para class="body">
		/// Read / Write
		/// </para>
		/// </remarks>
		/// <seealso cref="ResetPlotAreaMarginBottom"/>
		[LocalizedCategory("LC_Behavior")]
		public double PlotAreaMarginBottom
		{
			get
			{
				return this.Implementation.PlotAreaMarginBottom;
			}
			set
			{
				this.Implementation.PlotAreaMarginBottom = value;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="PlotAreaMarginBottom"/> property should be serialized.
		/// </summary>
		/// <seealso cref="PlotAreaMarginBottom"/>
		/// <seealso cref="ResetPlotAreaMarginBottom"/>
		protected bool ShouldSerializePlotAreaMarginBottom()
		{
			// Equals matches NaN, so the computed margin is serialized only once a real value is
			// set.
			return !this.PlotAreaMarginBottom.Equals(double.NaN);
		}

		/// <summary>
		/// Resets the <see cref="PlotAreaMarginBottom"/> property to its default value. The default value is Double.NaN.
		/// </summary>
		/// <seealso cref="PlotAreaMarginBottom"/>
		/// <seealso cref="ShouldSerializePlotAreaMarginBottom"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetPlotAreaMarginBottom()
		{
			this.PlotAreaMarginBottom = double.NaN;
		}

		/// <summary>
		/// Gets or sets the computed margin for the left side of the plot area.
		/// </summary>
		/// <remarks>
		/// <p class="body">Default value is <b>Double.NaN</b>.</p>
		/// <p class="body">The <b>PlotAreaMarginLeft</b> property is the computed margin for the left side of the plot area.
		/// To reset this property back to the default value, use the <see cref="ResetPlotAreaMarginLeft"/> method. This is useful for the designer, scenarios involving serialization and deserialization and scenarios where ShouldSerialize is used.</p>
		/// <para class="body">
		/// Read / Write
		/// </para>
		/// </remarks>
		/// <seealso cref="ResetPlotAreaMarginLeft"/>
		[LocalizedCategory("LC_Behavior")]
		public double PlotAreaMarginLeft
		{
			get
			{
				return this.Implementation.PlotAreaMarginLeft;
			}
			set
			{
				this.Implementation.PlotAreaMarginLeft = value;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="PlotAreaMarginLeft"/> property should be serialized.
		/// </summary>
		/// <seealso cref="PlotAreaMarginLeft"/>
		/// <seealso cref="ResetPlotAreaMarginLeft"/>
		protected bool ShouldSerializePlotAreaMarginLeft()
		{
			// Equals is used for the same NaN comparison reason.
			return !this.PlotAreaMarginLeft.Equals(double.NaN);
		}

		/// <summary>
		/// Resets the <see cref="PlotAreaMarginLeft"/> property to its default value. The default value is Double.NaN.
		/// </summary>
		/// <seealso cref="PlotAreaMarginLeft"/>
		/// <seealso cref="ShouldSerializePlotAreaMarginLeft"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetPlotAreaMarginLeft()
		{
			this.PlotAreaMarginLeft = double.NaN;
		}

		/// <summary>
		/// Gets or sets the computed margin for the right side of the plot area.
		/// </summary>
		/// <remarks>
		/// <p class="body">Default value is <b>Double.NaN</b>.</p>
		/// <p class="body">The <b>PlotAreaMarginRight</b> property is the computed margin for the right side of the plot area.
		/// To reset this property back to the default value, use the <see cref="ResetPlotAreaMarginRight"/> method. This is useful for the designer, scenarios involving serialization and deserialization and scenarios where ShouldSerialize is used.</p>
		/// <para class="body">
		/// Read / Write
		/// </para>
		/// </remarks>
		/// <seealso cref="ResetPlotAreaMarginRight"/>
		[LocalizedCategory("LC_Behavior")]
		public double PlotAreaMarginRight
		{
			get
			{
				return this.Implementation.PlotAreaMarginRight;
			}
			set
			{
				this.Implementation.PlotAreaMarginRight = value;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="PlotAreaMarginRight"/> property should be serialized.
		/// </summary>
		/// <seealso cref="PlotAreaMarginRight"/>
		/// <seealso cref="ResetPlotAreaMarginRight"/>
		protected bool ShouldSerializePlotAreaMarginRight()
		{
			// Equals is used for the same NaN comparison reason.
			return !this.PlotAreaMarginRight.Equals(double.NaN);
		}

		/// <summary>
		/// Resets the <see cref="PlotAreaMarginRight"/> property to its default value. The default value is Double.NaN.
		/// </summary>
		/// <seealso cref="PlotAreaMarginRight"/>
		/// <seealso cref="ShouldSerializePlotAreaMarginRight"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetPlotAreaMarginRight()
		{
			this.PlotAreaMarginRight = double.NaN;
		}

		/// <summary>
		/// Gets or sets the computed margin for the top of the plot area.
		/// </summary>
		/// <remarks>
		/// <p class="body">Default value is <b>Double.NaN</b>.</p>
		/// <p class="body">The <b>PlotAreaMarginTop</b> property is the computed margin for the top of the plot area.
		/// To reset this property back to the default value, use the <see cref="ResetPlotAreaMarginTop"/> method. This is useful for the designer, scenarios involving serialization and deserialization and scenarios where ShouldSerialize is used.</p>
		/// <para class="body">
		/// Read / Write
		/// </para>
		/// </remarks>
		/// <seealso cref="ResetPlotAreaMarginTop"/>
		[LocalizedCategory("LC_Behavior")]
		public double PlotAreaMarginTop
		{
			get
			{
				return this.Implementation.PlotAreaMarginTop;
			}
			set
			{
				this.Implementation.PlotAreaMarginTop = value;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="PlotAreaMarginTop"/> property should be serialized.
		/// </summary>
		/// <seealso cref="PlotAreaMarginTop"/>
		/// <seealso cref="ResetPlotAreaMarginTop"/>
		protected bool ShouldSerializePlotAreaMarginTop()
		{
			// Equals is used for the same NaN comparison reason.
			return !this.PlotAreaMarginTop.Equals(double.NaN);
		}

		/// <summary>
		/// Resets the <see cref="PlotAreaMarginTop"/> property to its default value. The default value is Double.NaN.
		/// </summary>
		/// <seealso cref="PlotAreaMarginTop"/>
		/// <seealso cref="ShouldSerializePlotAreaMarginTop"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetPlotAreaMarginTop()
		{
			this.PlotAreaMarginTop = double.NaN;
		}

		/// <summary>
		/// Gets or sets a value how much number to conflate (combine) using a countDistinct function when number range is big.
		/// </summary>
		/// <remarks>
		/// <p class="body">Default value is <b>1</b>.</p>
		/// <p class="body">The <b>Resolution</b> property is how many traces of number should be there.
		/// To reset this property back to the default value, use the <see cref="ResetResolution"/> method. This is useful for the designer, scenarios involving serialization and deserialization and scenarios where ShouldSerialize is used.</p>
		/// <para class="body">
		/// Read / Write
		/// </para>
		/// </remarks>
		/// <seealso cref="ResetResolution"/>
		public double Resolution
		{
			get
			{
				return this.Implementation.Resolution;
			}
			set
			{
				this.Implementation.Resolution = value;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="Resolution"/> property should be serialized.
		/// </summary>
		/// <seealso cref="Resolution"/>
		/// <seealso cref="ResetResolution"/>
		protected bool ShouldSerializeResolution()
		{
			// Only exactly 1 is treated as the default resolution.
			return !this.Resolution.Equals(1.0d);
		}

		/// <summary>
		/// Resets the <see cref="Resolution"/> property to its default value. The default value is 1.
		/// </summary>
		/// <seealso cref="Resolution"/>
		/// <seealso cref="ShouldSerializeResolution"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetResolution()
		{
			this.Resolution = 1.0d;
		}

		/// <summary>
		/// Gets or sets the right margin for the plot area.
		/// </summary>
		/// <remarks>
		/// <p class="body">Default value is <b>Double.NaN</b>.</p>
		/// <p class="body">The <b>RightMargin</b> property sets the right margin for the plot area.
		/// To reset this property back to the default value, use the <see cref="ResetRightMargin"/> method. This is useful for the designer, scenarios involving serialization and deserialization and scenarios where ShouldSerialize is used.</p>
		/// <para class="body">
		/// Read / Write
		/// </para>
		/// </remarks>
		/// <seealso cref="ResetRightMargin"/>
		/// <seealso cref="LeftMargin"/>
		/// <seealso cref="BottomMargin"/>
		/// <seealso cref="TopMargin"/>
		public double RightMargin
		{
			get
			{
				return this.Implementation.RightMargin;
			}
			set
			{
				this.Implementation.RightMargin = value;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="RightMargin"/> property should be serialized.
		/// </summary>
		/// <seealso cref="RightMargin"/>
		/// <seealso cref="ResetRightMargin"/>
		/// <seealso cref="LeftMargin"/>
		/// <seealso cref="BottomMargin"/>
		/// <seealso cref="TopMargin"/>
		protected bool ShouldSerializeRightMargin()
		{
			// Equals(NaN) is true only for the NaN default, so only explicit margins are
			// serialized.
			return !this.RightMargin.Equals(double.NaN);
		}

		/// <summary>
		/// Resets the <see cref="RightMargin"/> property to its default value. The default value is Double.NaN.
		/// </summary>
		/// <seealso cref="RightMargin"/>
		/// <seealso cref="ShouldSerializeRightMargin"/>
		/// <seealso cref="ResetLeftMargin"/>
		/// <seealso cref="ResetBottomMargin"/>
		/// <seealso cref="ResetTopMargin"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetRightMargin()
		{
			this.RightMargin = Double.NaN;
		}

		/// <summary>
		/// Gets or sets whether to allow the margins to auto expand so initial labels do not get clipped.
		/// </summary>
		/// <remarks>
		/// <p class="body">Default value is <b>false</b>.</p>
		/// <p class="body">The <b>ShouldAutoExpandMarginForInitialLabels</b> property indicates whether to allow the margins to auto expand so initial labels do not get clipped.
		/// To reset this property back to the default value, use the <see cref="ResetShouldAutoExpandMarginForInitialLabels"/> method. This is useful for the designer, scenarios involving serialization and deserialization and scenarios where ShouldSerialize is used.</p>
		/// <para class="body">
		/// Read / Write
		/// </para>
		/// </remarks>
		/// <seealso cref="ResetShouldAutoExpandMarginForInitialLabels"/>
		[LocalizedCategory("LC_Behavior")]
		public bool ShouldAutoExpandMarginForInitialLabels
		{
			get
			{
				return this.Implementation.ShouldAutoExpandMarginForInitialLabels;
			}
			set
			{
				this.Implementation.ShouldAutoExpandMarginForInitialLabels = value;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="ShouldAutoExpandMarginForInitialLabels"/> property should be serialized.
		/// </summary>
		/// <seealso cref="ShouldAutoExpandMarginForInitialLabels"/>
		/// <seealso cref="ResetShouldAutoExpandMarginForInitialLabels"/>
		protected bool ShouldSerializeShouldAutoExpandMarginForInitialLabels()
		{
			return this.ShouldAutoExpandMarginForInitialLabels;
		}

		/// <summary>
		/// Resets the <see cref="ShouldAutoExpandMarginForInitialLabels"/> property to its default value. The default value is false.
		/// </summary>
		/// <seealso cref="ShouldAutoExpandMarginForInitialLabels"/>
		/// <seealso cref="ShouldSerializeShouldAutoExpandMarginForInitialLabels"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetShouldAutoExpandMarginForInitialLabels()
		{
			this.ShouldAutoExpandMarginForInitialLabels = false;
		}

		/// <summary>
		/// Gets or sets a value indicating whether to display mock data when there is no other data to show
		/// </summary>
		/// <remarks>
		/// <p class="body">Default value is <b>false</b>.</p>
		/// <p class="body">The <b>ShouldDisplayMockData</b> property is whether the chart should display mock data when there is no valid data to show otherwise.
		/// The mock data is defined by the user of the Items source, each item should have an X and Y and value populated.
		/// To reset this property back to the default value, use the <see cref="ResetShouldDisplayMockData"/> method. This is useful for the designer, scenarios involving serialization and deserialization and scenarios where ShouldSerialize is used.</p>
		/// <para class="body">
		/// Read / Write
		/// </para>
		/// </remarks>
		/// <seealso cref="ResetShouldDisplayMockData"/>
		public bool ShouldDisplayMockData
		{
			get
			{
				return this.Implementation.ShouldDisplayMockData;
			}
			set
			{
				this.Implementation.ShouldDisplayMockData = value;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="ShouldDisplayMockData"/> property should be serialized.
		/// </summary>
		/// <seealso cref="ShouldDisplayMockData"/>
		/// <seealso cref="ResetShouldDisplayMockData"/>
		protected bool ShouldSerializeShouldDisplayMockData()
		{
			return this.ShouldDisplayMockData;
		}

		/// <summary>
		/// Resets the <see cref="ShouldDisplayMockData"/> property to its default value. The default value is false.
		/// </summary>
		/// <seealso cref="ShouldDisplayMockData"/>
		/// <seealso cref="ShouldSerializeShouldDisplayMockData"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetShouldDisplayMockData()
		{
			this.ShouldDisplayMockData = false;
		}

		/// <summary>
		/// Gets or sets a value indicating whether to use a reduced appearance for the chart and its legends if MockData is being displayed.
		/// </summary>
		/// <remarks>
		/// <p class="body">Default value is <b>false</b>.</p>
		/// <p class="body">The <b>ShouldUseSkeletonStyleForMockData</b> property is whether the elements of the chart should be rendered in a Skeleton style when the mock data is shown.  This style will remove a lot of the decorative elements on the chart so the mock data is easier to interpret by a customer.
		/// To reset this property back to the default value, use the <see cref="ResetShouldUseSkeletonStyleForMockData"/> method. This is useful for the designer, scenarios involving serialization and deserialization and scenarios where ShouldSerialize is used.</p>
		/// <para class="body">
		/// Read / Write
		/// </para>
		/// </remarks>
		/// <seealso cref="ResetShouldUseSkeletonStyleForMockData"/>
		public bool ShouldUseSkeletonStyleForMockData
		{
			get
			{
				return this.Implementation.ShouldUseSkeletonStyleForMockData;
			}
			set
			{
				this.Implementation.ShouldUseSkeletonStyleForMockData = value;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="ShouldUseSkeletonStyleForMockData"/> property should be serialized.
		/// </summary>
		/// <seealso cref="ShouldUseSkeletonStyleForMockData"/>
		/// <seealso cref="ResetShouldUseSkeletonStyleForMockData"/>
		protected bool ShouldSerializeShouldUseSkeletonStyleForMockData()
		{
			return this.ShouldUseSkeletonStyleForMockData;
		}

		/// <summary>
		/// Resets the <see cref="ShouldUseSkeletonStyleForMockData"/> property to its default value. The default value is false.
		/// </summary>
		/// <seealso cref="ShouldUseSkeletonStyleForMockData"/>
		/// <seealso cref="ShouldSerializeShouldUseSkeletonStyleForMockData"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetShouldUseSkeletonStyleForMockData()
		{
			this.ShouldUseSkeletonStyleForMockData = false;
		}

		/// <summary>
		/// Gets or sets the chart subtitle.
		/// </summary>
		/// <remarks>
		/// <p class="body">Default value is <b>null (Nothing in Visual Basic)</b>.</p>
		/// <p class="body">The <b>Subtitle</b> sets the chart subtitle.
		/// To reset this property back to the default *null (Nothing in Visual Basic)* value use the <see cref="ResetSubtitle"/> method. This is useful for the designer, scenarios involving serialization and deserialization and scenarios where ShouldSerialize is used.</p>
		/// <para class="body">
		/// Read / Write
		/// </para>
		/// </remarks>
		/// <seealso cref="ResetSubtitle"/>
		public string Subtitle
		{
			get
			{
				return this.Implementation.Subtitle;
			}
			set
			{
				this.Implementation.Subtitle = value;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="Subtitle"/> property should be serialized.
		/// </summary>
		/// <seealso cref="Subtitle"/>
		/// <seealso cref="ResetSubtitle"/>
		protected bool ShouldSerializeSubtitle()
		{
			return this.Subtitle != null;
		}

		/// <summary>
		/// Resets the <see cref="Subtitle"/> property to its default value, which is *null (Nothing in Visual Basic)*.
		/// </summary>
		/// <seealso cref="Subtitle"/>
		/// <seealso cref="ShouldSerializeSubtitle"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetSubtitle()
		{
			this.Subtitle = null;
		}

		/// <summary>
		/// Gets or sets the subtitle horizontal alignment.
		/// </summary>
		/// <remarks>
		/// <p class="body">Default value is <b>Left</b>.</p>
		/// <p class="body">The <b>SubtitleAlignment</b> property sets the subtitle horizontal alignment. To reset this property back to the default value, use the <see cref="ResetSubtitleAlignment"/> method. This is useful for the designer, scenarios involving serialization and deserialization and scenarios where ShouldSerialize is used.</p>
		/// <para class="body">
		/// Read / Write
		/// </para>
		/// </remarks>
		/// <seealso cref="ResetSubtitleAlignment"/>
		public Infragistics.Portable.Components.UI.HorizontalAlignment SubtitleAlignment
		{
			get
			{
				return this.Implementation.SubtitleAlignment;
			}
			set
			{
				this.Implementation.SubtitleAlignment = value;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="SubtitleAlignment"/> property should be serialized.
		/// </summary>
		/// <seealso cref="SubtitleAlignment"/>
		/// <seealso cref="ResetSubtitleAlignment"/>
		protected bool ShouldSerializeSubtitleAlignment()
		{
			return !(this.SubtitleAlignment == Infragistics.Portable.Components.UI.HorizontalAlignment.Left);
		}

		/// <summary>
		/// Resets the <see cref="SubtitleAlignment"/> property to its default value. The default value is Left.
		/// </summary>
		/// <seealso cref="SubtitleAlignment"/>
		/// <seealso cref="ShouldSerializeSubtitleAlignment"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetSubtitleAlignment()
		{
			this.SubtitleAlignment = Infragistics.Portable.Components.UI.HorizontalAlignment.Left;
		}

		/// <summary>
		/// Gets or sets the subtitle bottom margin.
		/// </summary>
		/// <remarks>
		/// <p class="body">Default value is <b>0</b>.</p>
		/// <p class="body">The <b>SubtitleBottomMargin</b> property sets the subtitle bottom margin.To reset this property back to the default value, use the <see cref="ResetSubtitleBottomMargin"/> method. This is useful for the designer, scenarios involving serialization and deserialization and scenarios where ShouldSerialize is used.</p>
		/// <para class="body">
		/// Read / Write
		/// </para>
		/// </remarks>
		/// <seealso cref="ResetSubtitleBottomMargin"/>
		/// <seealso cref="TitleRightMargin"/>
		public double SubtitleBottomMargin
		{
			get
			{
				return this.Implementation.SubtitleBottomMargin;
			}
			set
			{
				this.Implementation.SubtitleBottomMargin = value;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="SubtitleBottomMargin"/> property should be serialized.
		/// </summary>
		/// <seealso cref="SubtitleBottomMargin"/>
		/// <seealso cref="ResetSubtitleBottomMargin"/>
		protected bool ShouldSerializeSubtitleBottomMargin()
		{
			return !this.SubtitleBottomMargin.Equals(0.0d);
		}

		/// <summary>
		/// Resets the <see cref="SubtitleBottomMargin"/> property to its default value. The default value is 0.
		/// </summary>
		/// <seealso cref="SubtitleBottomMargin"/>
		/// <seealso cref="ShouldSerializeSubtitleBottomMargin"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetSubtitleBottomMargin()
		{
			this.SubtitleBottomMargin = 0.0d;
		}

		/// <summary>
		/// Gets or sets the font family of the sub-title.
		/// </summary>
		/// <remarks>
		/// <p class="body">Default value is <b>"Verdana"</b>.</p>
		/// <p class="body">To reset this property back to the default value, use the <see cref="ResetSubtitleFontFamily"/> method. This is useful for the designer, scenarios involving serialization and deserialization and scenarios where ShouldSerialize is used.</p>
		/// <para class="body">
		/// Read / Write
		/// </para>
		/// </remarks>
		/// <seealso cref="ResetSubtitleFontFamily"/>
		[System.ComponentModel.Editor("System.Drawing.Design.FontNameEditor, System.Drawing.Design, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(System.Drawing.Design.UITypeEditor))]
		[System.ComponentModel.TypeConverter(typeof(System.Drawing.FontConverter.FontNameConverter))]
		public string SubtitleFontFamily
		{
			get
			{
				// Family, size and style all live in one SubtitleTextStyle value. "Verdana" is
				// returned when no family can be read from it.
				return DVAPIConverters.GetFontFamily(this.Implementation.SubtitleTextStyle, "Verdana");
			}
			set
			{
				// Setting the family rebuilds the style. 11 and Regular are the fallbacks used for
				// size and style, matching the subtitle defaults, so a fresh style gets
				// Verdana-sized defaults rather than another value.
				this.Implementation.SubtitleTextStyle = DVAPIConverters.SetFontFamily(this.Implementation.SubtitleTextStyle, value, 11.0d, System.Drawing.FontStyle.Regular);
			}
		}

		/// <summary>
		/// Returns true if the <see cref="SubtitleFontFamily"/> property should be serialized.
		/// </summary>
		/// <seealso cref="SubtitleFontFamily"/>
		/// <seealso cref="ResetSubtitleFontFamily"/>
		protected bool ShouldSerializeSubtitleFontFamily()
		{
			// A null or differently cased family name is treated as non-default.
			return this.SubtitleFontFamily != "Verdana";
		}

		/// <summary>
		/// Resets the <see cref="SubtitleFontFamily"/> property to its default value. The default value is &quot;Verdana&quot;.
		/// </summary>
		/// <seealso cref="SubtitleFontFamily"/>
		/// <seealso cref="ShouldSerializeSubtitleFontFamily"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetSubtitleFontFamily()
		{
			this.SubtitleFontFamily = "Verdana";
		}

		/// <summary>
		/// Gets or sets the size of the font for the subtitle.
		/// </summary>
		/// <remarks>
		/// <p class="body">Default value is <b>11</b>.</p>
		/// <p class="body">The <b>SubtitleFontSize</b> property determines the size of the font for the subtitle.To reset this property back to the default value, use the <see cref="ResetSubtitleFontSize"/> method. This is useful for the designer, scenarios involving serialization and deserialization and scenarios where ShouldSerialize is used.</p>
		/// <para class="body">
		/// Read / Write
		/// </para>
		/// </remarks>
		/// <seealso cref="ResetSubtitleFontSize"/>
		public double SubtitleFontSize
		{
			get
			{
				// 11 is returned when the style carries no size. This keeps the getter consistent
				// with ShouldSerializeSubtitleFontSize and ResetSubtitleFontSize.
				return DVAPIConverters.GetFontSize(this.Implementation.SubtitleTextStyle, 11.0d);
			}
			set
			{
				// "Verdana" and Regular fill in the family and style when the style has none yet.
				// They must match the getters' defaults or a size change would appear to alter the
				// family.
				this.Implementation.SubtitleTextStyle = DVAPIConverters.SetFontSize(this.Implementation.SubtitleTextStyle, value, "Verdana", System.Drawing.FontStyle.Regular);
			}
		}

		/// <summary>
		/// Returns true if the <see cref="SubtitleFontSize"/> property should be serialized.
		/// </summary>
		/// <seealso cref="SubtitleFontSize"/>
		/// <seealso cref="ResetSubtitleFontSize"/>
		protected bool ShouldSerializeSubtitleFontSize()
		{
			// Plain == is enough here because the size default is a finite number, not NaN.
			return !(this.SubtitleFontSize == 11.0d);
		}

		/// <summary>
		/// Resets the <see cref="SubtitleFontSize"/> property to its default value. The default value is 11.
		/// </summary>
		/// <seealso cref="SubtitleFontSize"/>
		/// <seealso cref="ShouldSerializeSubtitleFontSize"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetSubtitleFontSize()
		{
			this.SubtitleFontSize = 11.0d;
		}

		/// <summary>
		/// Gets or sets the subtitle left margin.
		/// </summary>
		/// <remarks>
		/// <p class="body">Default value is <b>0</b>.</p>
		/// <p class="body">The <b>SubtitleLeftMargin</b> property sets the subtitle left margin. To reset this property back to the default value, use the <see cref="ResetSubtitleLeftMargin"/> method. This is useful for the designer, scenarios involving serialization and deserialization and scenarios where ShouldSerialize is used.</p>
		/// <para class="body">
		/// Read / Write
		/// </para>
		/// </remarks>
		/// <seealso cref="ResetSubtitleLeftMargin"/>
		/// <seealso cref="TitleRightMargin"/>
		public double SubtitleLeftMargin
		{
			get
			{
				return this.Implementation.SubtitleLeftMargin;
			}
			set
			{
				this.Implementation.SubtitleLeftMargin = value;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="SubtitleLeftMargin"/> property should be serialized.
		/// </summary>
		/// <seealso cref="SubtitleLeftMargin"/>
		/// <seealso cref="ResetSubtitleLeftMargin"/>
		protected bool ShouldSerializeSubtitleLeftMargin()
		{
			return !this.SubtitleLeftMargin.Equals(0.0d);
		}

		/// <summary>
		/// Resets the <see cref="SubtitleLeftMargin"/> property to its default value. The default value is 0.
		/// </summary>
		/// <seealso cref="SubtitleLeftMargin"/>
		/// <seealso cref="ShouldSerializeSubtitleLeftMargin"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetSubtitleLeftMargin()
		{
			this.SubtitleLeftMargin = 0.0d;
		}

		/// <summary>
		/// Gets or sets the subtitle right margin.
		/// </summary>
		/// <remarks>
		/// <p class="body">Default value is <b>0</b>.</p>
		/// <p class="body">The <b>SubtitleRightMargin</b> property sets the subtitle right Margin. To reset this property back to the default value, use the <see cref="ResetSubtitleRightMargin"/> method. This is useful for the designer, scenarios involving serialization and deserialization and scenarios where ShouldSerialize is used.</p>
		/// <para class="body">
		/// Read / Write
		/// </para>
		/// </remarks>
		/// <seealso cref="ResetSubtitleRightMargin"/>
		/// <seealso cref="TitleRightMargin"/>
		public double SubtitleRightMargin
		{
			get
			{
				return this.Implementation.SubtitleRightMargin;
			}
			set
			{
				this.Implementation.SubtitleRightMargin = value;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="SubtitleRightMargin"/> property should be serialized.
		/// </summary>
		/// <seealso cref="SubtitleRightMargin"/>
		/// <seealso cref="ResetSubtitleRightMargin"/>
		protected bool ShouldSerializeSubtitleRightMargin()
		{
			return !this.SubtitleRightMargin.Equals(0.0d);
		}

		/// <summary>
		/// Resets the <see cref="SubtitleRightMargin"/> property to its default value. The default value is 0.
		/// </summary>
		/// <seealso cref="SubtitleRightMargin"/>
		/// <seealso cref="ShouldSerializeSubtitleRightMargin"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetSubtitleRightMargin()
		{
			this.SubtitleRightMargin = 0.0d;
		}

		/// <summary>
		/// Gets or sets the color applied to the text of the sub-title.
		/// </summary>
		/// <remarks>
		/// <p class="body">To reset this property back to the default *null (Nothing in Visual Basic)* value use the <see cref="ResetSubtitleTextColor"/> method. This is useful for the designer, scenarios involving serialization and deserialization and scenarios where ShouldSerialize is used.</p>
		/// <para class="body">
		/// Read / Write
		/// </para>
		/// </remarks>
		/// <seealso cref="ResetSubtitleTextColor"/>
		public Brush SubtitleTextColor
		{
			get
			{
				// This returns the last Brush assigned through this wrapper. A colour set directly
				// on the inner chart is not reflected here.
				return this._subtitleTextColor;
			}
			set
			{
				// The Brush is cached on the wrapper because the getter returns the cached
				// instance, not a conversion from the inner chart. The comparison is on
				// references, so reassigning the same Brush after changing its colours does not
				// push anything. Call NotifyVisualPropertiesChanged in that case.
				if (this._subtitleTextColor != value) 
				{
					this._subtitleTextColor = value;
					// Brush.ToBrush converts the wrapper brush to the inner chart's brush type.
					// Null is passed through as well when the subtitle colour is reset.
					this.Implementation.SubtitleTextColor = Brush.ToBrush (value);
				}
			}
		}

		/// <summary>
		/// Returns true if the <see cref="SubtitleTextColor"/> property should be serialized.
		/// </summary>
		/// <seealso cref="SubtitleTextColor"/>
		/// <seealso cref="ResetSubtitleTextColor"/>
		protected bool ShouldSerializeSubtitleTextColor()
		{
			return this.SubtitleTextColor != null;
		}

		/// <summary>
		/// Resets the <see cref="SubtitleTextColor"/> property to its default value, which is *null (Nothing in Visual Basic)*.
		/// </summary>
		/// <seealso cref="SubtitleTextColor"/>
		/// <seealso cref="ShouldSerializeSubtitleTextColor"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetSubtitleTextColor()
		{
			this.SubtitleTextColor = null;
		}

		/// <summary>
		/// Gets or sets the text style applied to the sub-title.
		/// </summary>
		/// <remarks>
		/// <p class="body">Default value is <b>Regular</b>.</p>
		/// <p class="body">To reset this property back to the default value, use the <see cref="ResetSubtitleTextStyle"/> method. This is useful for the designer, scenarios involving serialization and deserialization and scenarios where ShouldSerialize is used.</p>
		/// <para class="body">
		/// Read / Write
		/// </para>
		/// </remarks>
		/// <seealso cref="ResetSubtitleTextStyle"/>
		public System.Drawing.FontStyle SubtitleTextStyle
		{
			get
			{
				return DVAPIConverters.GetFontStyle(this.Implementation.SubtitleTextStyle, System.Drawing.FontStyle.Regular);
			}
			set
			{
				// "Verdana" and 11 are the fallbacks for family and size when only the style is
				// being set.
				this.Implementation.SubtitleTextStyle = DVAPIConverters.SetFontStyle(this.Implementation.SubtitleTextStyle, value, "Verdana", 11.0d);
			}
		}

		/// <summary>
		/// Returns true if the <see cref="SubtitleTextStyle"/> property should be serialized.
		/// </summary>
		/// <seealso cref="SubtitleTextStyle"/>
		/// <seealso cref="ResetSubtitleTextStyle"/>
		protected bool ShouldSerializeSubtitleTextStyle()
		{
			// FontStyle.Regular is 0, so any bold, italic, underline or strikeout flag makes this
			// serializable.
			return (int)this.SubtitleTextStyle != 0;
		}

		/// <summary>
		/// Resets the <see cref="SubtitleTextStyle"/> property to its default value. The default value is Regular.
		/// </summary>
		/// <seealso cref="SubtitleTextStyle"/>
		/// <seealso cref="ShouldSerializeSubtitleTextStyle"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetSubtitleTextStyle()
		{
			this.SubtitleTextStyle = System.Drawing.FontStyle.Regular;
		}

		/// <summary>
		/// Gets or sets the subtitle top margin.
		/// </summary>
		/// <remarks>
		/// <p class="body">Default value is <b>0</b>.</p>
		/// <p class="body">The <b>SubtitleTopMargin</b> property sets the subtitle top margin.To reset this property back to the default value, use the <see cref="ResetSubtitleTopMargin"/> method. This is useful for the designer, scenarios involving serialization and deserialization and scenarios where ShouldSerialize is used.</p>
		/// <para class="body">
		/// Read / Write
		/// </para>
		/// </remarks>
		/// <seealso cref="ResetSubtitleTopMargin"/>
		/// <seealso cref="TitleRightMargin"/>
		public double SubtitleTopMargin
		{
			get
			{
				return this.Implementation.SubtitleTopMargin;
			}
			set
			{
				this.Implementation.SubtitleTopMargin = value;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="SubtitleTopMargin"/> property should be serialized.
		/// </summary>
		/// <seealso cref="SubtitleTopMargin"/>
		/// <seealso cref="ResetSubtitleTopMargin"/>
		protected bool ShouldSerializeSubtitleTopMargin()
		{
			return !this.SubtitleTopMargin.Equals(0.0d);
		}

		/// <summary>
		/// Resets the <see cref="SubtitleTopMargin"/> property to its default value. The default value is 0.
		/// </summary>
		/// <seealso cref="SubtitleTopMargin"/>
		/// <seealso cref="ShouldSerializeSubtitleTopMargin"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetSubtitleTopMargin()
		{
			this.SubtitleTopMargin = 0.0d;
		}

		/// <summary>
		/// Gets or sets the thickness of the series.
		/// </summary>
		/// <remarks>
		/// <p class="body">Default value is <b>NaN</b>.</p>
		/// <p class="body">The <b>Thickness</b> setting determines the thickness of the line or outline.  This setting can be used to increase or decrease the size of the entire series template depending on the type of series, the properties of the template change.
		/// To reset this property back to the default value, use the <see cref="ResetThickness"/> method. This is useful for the designer, scenarios involving serialization and deserialization and scenarios where ShouldSerialize is used.</p>
		/// <para class="body">
		/// Read / Write
		/// </para>
		/// </remarks>
		/// <seealso cref="ResetThickness"/>
		public double Thickness
		{
			get
			{
				return this.Implementation.Thickness;
			}
			set
			{
				this.Implementation.Thickness = value;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="Thickness"/> property should be serialized.
		/// </summary>
		/// <seealso cref="Thickness"/>
		/// <seealso cref="ResetThickness"/>
		protected bool ShouldSerializeThickness()
		{
			// Equals is used so that the NaN default thickness is not serialized.
			return !this.Thickness.Equals(double.NaN);
		}

		/// <summary>
		/// Resets the <see cref="Thickness"/> property to its default value. The default value is NaN.
		/// </summary>
		/// <seealso cref="Thickness"/>
		/// <seealso cref="ShouldSerializeThickness"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetThickness()
		{
			this.Thickness = Double.NaN;
		}

		/// <summary>
		/// Gets or sets the chart title.
		/// </summary>
		/// <remarks>
		/// <p class="body">Default value is <b>null (Nothing in Visual Basic)</b>.</p>
		/// <p class="body">The <b>Title</b> sets the chart title.
		/// To reset this property back to the default *null (Nothing in Visual Basic)* value use the <see cref="ResetTitle"/> method. This is useful for the designer, scenarios involving serialization and deserialization and scenarios where ShouldSerialize is used.</p>
		/// <para class="body">
		/// Read / Write
		/// </para>
		/// </remarks>
		/// <seealso cref="ResetTitle"/>
		[TSWidgetMemberName("chartTitle")  ]
		public string Title
		{
			get
			{
				return this.Implementation.Title;
			}
			set
			{
				this.Implementation.Title = value;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="Title"/> property should be serialized.
		/// </summary>
		/// <seealso cref="Title"/>
		/// <seealso cref="ResetTitle"/>
		protected bool ShouldSerializeTitle()
		{
			return this.Title != null;
		}

		/// <summary>
		/// Resets the <see cref="Title"/> property to its default value, which is *null (Nothing in Visual Basic)*.
		/// </summary>
		/// <seealso cref="Title"/>
		/// <seealso cref="ShouldSerializeTitle"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetTitle()
		{
			this.Title = null;
		}

		/// <summary>
		/// Gets or sets the title horizontal alignment.
		/// </summary>
		/// <remarks>
		/// <p class="body">Default value is <b>Left</b>.</p>
		/// <p class="body">The <b>TitleAlignment</b> property sets the title horizontal alignment. To reset this property back to the default value, use the <see cref="ResetTitleAlignment"/> method. This is useful for the designer, scenarios involving serialization and deserialization and scenarios where ShouldSerialize is used.</p>
		/// <para class="body">
		/// Read / Write
		/// </para>
		/// </remarks>
		/// <seealso cref="ResetTitleAlignment"/>
		public Infragistics.Portable.Components.UI.HorizontalAlignment TitleAlignment
		{
			get
			{
				return this.Implementation.TitleAlignment;
			}
			set
			{
				this.Implementation.TitleAlignment = value;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="TitleAlignment"/> property should be serialized.
		/// </summary>
		/// <seealso cref="TitleAlignment"/>
		/// <seealso cref="ResetTitleAlignment"/>
		protected bool ShouldSerializeTitleAlignment()
		{
			return !(this.TitleAlignment == Infragistics.Portable.Components.UI.HorizontalAlignment.Left);
		}

		/// <summary>
		/// Resets the <see cref="TitleAlignment"/> property to its default value. The default value is Left.
		/// </summary>
		/// <seealso cref="TitleAlignment"/>
		/// <seealso cref="ShouldSerializeTitleAlignment"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetTitleAlignment()
		{
			this.TitleAlignment = Infragistics.Portable.Components.UI.HorizontalAlignment.Left;
		}

		/// <summary>
		/// Gets or sets the title bottom margin.
		/// </summary>
		/// <remarks>
		/// <p class="body">Default value is <b>0</b>.</p>
		/// <p class="body">The <b>TitleBottomMargin</b> property sets the title bottom margin.To reset this property back to the default value, use the <see cref="ResetTitleBottomMargin"/> method. This is useful for the designer, scenarios involving serialization and deserialization and scenarios where ShouldSerialize is used.</p>
		/// <para class="body">
		/// Read / Write
		/// </para>
		/// </remarks>
		/// <seealso cref="ResetTitleBottomMargin"/>
		/// <seealso cref="TitleRightMargin"/>
		public double TitleBottomMargin
		{
			get
			{
				return this.Implementation.TitleBottomMargin;
			}
			set
			{
				this.Implementation.TitleBottomMargin = value;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="TitleBottomMargin"/> property should be serialized.
		/// </summary>
		/// <seealso cref="TitleBottomMargin"/>
		/// <seealso cref="ResetTitleBottomMargin"/>
		protected bool ShouldSerializeTitleBottomMargin()
		{
			return !this.TitleBottomMargin.Equals(0.0d);
		}

		/// <summary>
		/// Resets the <see cref="TitleBottomMargin"/> property to its default value. The default value is 0.
		/// </summary>
		/// <seealso cref="TitleBottomMargin"/>
		/// <seealso cref="ShouldSerializeTitleBottomMargin"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetTitleBottomMargin()
		{
			this.TitleBottomMargin = 0.0d;
		}

		/// <summary>
		/// Gets or sets the font family of the title.
		/// </summary>
		/// <remarks>
		/// <p class="body">Default value is <b>"Verdana"</b>.</p>
		/// <p class="body">To reset this property back to the default value, use the <see cref="ResetTitleFontFamily"/> method. This is useful for the designer, scenarios involving serialization and deserialization and scenarios where ShouldSerialize is used.</p>
		/// <para class="body">
		/// Read / Write
		/// </para>
		/// </remarks>
		/// <seealso cref="ResetTitleFontFamily"/>
		[System.ComponentModel.Editor("System.Drawing.Design.FontNameEditor, System.Drawing.Design, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(System.Drawing.Design.UITypeEditor))]
		[System.ComponentModel.TypeConverter(typeof(System.Drawing.FontConverter.FontNameConverter))]
		public string TitleFontFamily
		{
			get
			{
				// The title shares one style value for family, size and style, with "Verdana" as
				// the fallback family.
				return DVAPIConverters.GetFontFamily(this.Implementation.TitleTextStyle, "Verdana");
			}
			set
			{
				// 16 is the title's default size, not the subtitle's 11. Copying one setter to the
				// other without changing this number would mis-size the text.
				this.Implementation.TitleTextStyle = DVAPIConverters.SetFontFamily(this.Implementation.TitleTextStyle, value, 16.0d, System.Drawing.FontStyle.Regular);
			}
		}

		/// <summary>
		/// Returns true if the <see cref="TitleFontFamily"/> property should be serialized.
		/// </summary>
		/// <seealso cref="TitleFontFamily"/>
		/// <seealso cref="ResetTitleFontFamily"/>
		protected bool ShouldSerializeTitleFontFamily()
		{
			// The same rule as the subtitle applies: anything but the exact "Verdana" string is
			// serialized.
			return this.TitleFontFamily != "Verdana";
		}

		/// <summary>
		/// Resets the <see cref="TitleFontFamily"/> property to its default value. The default value is &quot;Verdana&quot;.
		/// </summary>
		/// <seealso cref="TitleFontFamily"/>
		/// <seealso cref="ShouldSerializeTitleFontFamily"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetTitleFontFamily()
		{
			this.TitleFontFamily = "Verdana";
		}

		/// <summary>
		/// Gets or sets the size of the font for the title.
		/// </summary>
		/// <remarks>
		/// <p class="body">Default value is <b>16</b>.</p>
		/// <p class="body">The <b>TitleFontSize</b> property determines the size of the font for the title.To reset this property back to the default value, use the <see cref="ResetTitleFontSize"/> method. This is useful for the designer, scenarios involving serialization and deserialization and scenarios where ShouldSerialize is used.</p>
		/// <para class="body">
		/// Read / Write
		/// </para>
		/// </remarks>
		/// <seealso cref="ResetTitleFontSize"/>
		public double TitleFontSize
		{
			get
			{
				// 16 is returned when the title style has no size set.
				return DVAPIConverters.GetFontSize(this.Implementation.TitleTextStyle, 16.0d);
			}
			set
			{
				// The fallbacks here are "Verdana" and Regular, matching the title getters.
				this.Implementation.TitleTextStyle = DVAPIConverters.SetFontSize(this.Implementation.TitleTextStyle, value, "Verdana", System.Drawing.FontStyle.Regular);
			}
		}

		/// <summary>
		/// Returns true if the <see cref="TitleFontSize"/> property should be serialized.
		/// </summary>
		/// <seealso cref="TitleFontSize"/>
		/// <seealso cref="ResetTitleFontSize"/>
		protected bool ShouldSerializeTitleFontSize()
		{
			// The title default size is 16. A title set back to 16 is not serialized.
			return !(this.TitleFontSize == 16.0d);
		}

		/// <summary>
		/// Resets the <see cref="TitleFontSize"/> property to its default value. The default value is 16.
		/// </summary>
		/// <seealso cref="TitleFontSize"/>
		/// <seealso cref="ShouldSerializeTitleFontSize"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetTitleFontSize()
		{
			this.TitleFontSize = 16.0d;
		}

		/// <summary>
		/// Gets or sets the title left margin.
		/// </summary>
		/// <remarks>
		/// <p class="body">Default value is <b>0</b>.</p>
		/// <p class="body">The <b>TitleLeftMargin</b> property sets the title left margin. To reset this property back to the default value, use the <see cref="ResetTitleLeftMargin"/> method. This is useful for the designer, scenarios involving serialization and deserialization and scenarios where ShouldSerialize is used.</p>
		/// <para class="body">
		/// Read / Write
		/// </para>
		/// </remarks>
		/// <seealso cref="ResetTitleLeftMargin"/>
		/// <seealso cref="TitleRightMargin"/>
		public double TitleLeftMargin
		{
			get
			{
				return this.Implementation.TitleLeftMargin;
			}
			set
			{
				this.Implementation.TitleLeftMargin = value;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="TitleLeftMargin"/> property should be serialized.
		/// </summary>
		/// <seealso cref="TitleLeftMargin"/>
		/// <seealso cref="ResetTitleLeftMargin"/>
		protected bool ShouldSerializeTitleLeftMargin()
		{
			return !this.TitleLeftMargin.Equals(0.0d);
		}

		/// <summary>
		/// Resets the <see cref="TitleLeftMargin"/> property to its default value. The default value is 0.
		/// </summary>
		/// <seealso cref="TitleLeftMargin"/>
		/// <seealso cref="ShouldSerializeTitleLeftMargin"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetTitleLeftMargin()
		{
			this.TitleLeftMargin = 0.0d;
		}

		/// <summary>
		/// Gets or sets the title right margin.
		/// </summary>
		/// <remarks>
		/// <p class="body">Default value is <b>0</b>.</p>
		/// <p class="body">The <b>TitleRightMargin</b> property sets the title right Margin. To reset this property back to the default value, use the <see cref="ResetTitleRightMargin"/> method. This is useful for the designer, scenarios involving serialization and deserialization and scenarios where ShouldSerialize is used.</p>
		/// <para class="body">
		/// Read / Write
		/// </para>
		/// </remarks>
		/// <seealso cref="ResetTitleRightMargin"/>
		/// <seealso cref="TitleRightMargin"/>
		public double TitleRightMargin
		{
			get
			{
				return this.Implementation.TitleRightMargin;
			}
			set
			{
				this.Implementation.TitleRightMargin = value;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="TitleRightMargin"/> property should be serialized.
		/// </summary>
		/// <seealso cref="TitleRightMargin"/>
		/// <seealso cref="ResetTitleRightMargin"/>
		protected bool ShouldSerializeTitleRightMargin()
		{
			return !this.TitleRightMargin.Equals(0.0d);
		}

		/// <summary>
		/// Resets the <see cref="TitleRightMargin"/> property to its default value. The default value is 0.
		/// </summary>
		/// <seealso cref="TitleRightMargin"/>
		/// <seealso cref="ShouldSerializeTitleRightMargin"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetTitleRightMargin()
		{
			this.TitleRightMargin = 0.0d;
		}

		/// <summary>
		/// Gets or sets the color applied to the text of the title.
		/// </summary>
		/// <remarks>
		/// <p class="body">To reset this property back to the default *null (Nothing in Visual Basic)* value use the <see cref="ResetTitleTextColor"/> method. This is useful for the designer, scenarios involving serialization and deserialization and scenarios where ShouldSerialize is used.</p>
		/// <para class="body">
		/// Read / Write
		/// </para>
		/// </remarks>
		/// <seealso cref="ResetTitleTextColor"/>
		public Brush TitleTextColor
		{
			get
			{
				// This returns the cached wrapper Brush, not the inner chart's current title
				// colour.
				return this._titleTextColor;
			}
			set
			{
				// The same reference check as SubtitleTextColor applies. Re-setting the same
				// mutated Brush instance does not reach the inner chart.
				if (this._titleTextColor != value) 
				{
					this._titleTextColor = value;
					// The title brush is converted for the inner chart only when the reference
					// changes.
					this.Implementation.TitleTextColor = Brush.ToBrush (value);
				}
			}
		}

		/// <summary>
		/// Returns true if the <see cref="TitleTextColor"/> property should be serialized.
		/// </summary>
		/// <seealso cref="TitleTextColor"/>
		/// <seealso cref="ResetTitleTextColor"/>
		protected bool ShouldSerializeTitleTextColor()
		{
			return this.TitleTextColor != null;
		}

		/// <summary>
		/// Resets the <see cref="TitleTextColor"/> property to its default value, which is *null (Nothing in Visual Basic)*.
		/// </summary>
		/// <seealso cref="TitleTextColor"/>
		/// <seealso cref="ShouldSerializeTitleTextColor"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetTitleTextColor()
		{
			this.TitleTextColor = null;
		}

		/// <summary>
		/// Gets or sets the text style applied to the title.
		/// </summary>
		/// <remarks>
		/// <p class="body">Default value is <b>Regular</b>.</p>
		/// <p class="body">To reset this property back to the default value, use the <see cref="ResetTitleTextStyle"/> method. This is useful for the designer, scenarios involving serialization and deserialization and scenarios where ShouldSerialize is used.</p>
		/// <para class="body">
		/// Read / Write
		/// </para>
		/// </remarks>
		/// <seealso cref="ResetTitleTextStyle"/>
		public System.Drawing.FontStyle TitleTextStyle
		{
			get
			{
				return DVAPIConverters.GetFontStyle(this.Implementation.TitleTextStyle, System.Drawing.FontStyle.Regular);
			}
			set
			{
				// The fallbacks here are "Verdana" and 16, the title defaults, not the subtitle's
				// 11.
				this.Implementation.TitleTextStyle = DVAPIConverters.SetFontStyle(this.Implementation.TitleTextStyle, value, "Verdana", 16.0d);
			}
		}

		/// <summary>
		/// Returns true if the <see cref="TitleTextStyle"/> property should be serialized.
		/// </summary>
		/// <seealso cref="TitleTextStyle"/>
		/// <seealso cref="ResetTitleTextStyle"/>
		protected bool ShouldSerializeTitleTextStyle()
		{
			// FontStyle.Regular is 0, so any flag combination other than plain text is serialized.
			return (int)this.TitleTextStyle != 0;
		}

		/// <summary>
		/// Resets the <see cref="TitleTextStyle"/> property to its default value. The default value is Regular.
		/// </summary>
		/// <seealso cref="TitleTextStyle"/>
		/// <seealso cref="ShouldSerializeTitleTextStyle"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetTitleTextStyle()
		{
			this.TitleTextStyle = System.Drawing.FontStyle.Regular;
		}

		/// <summary>
		/// Gets or sets the title top margin.
		/// </summary>
		/// <remarks>
		/// <p class="body">Default value is <b>0</b>.</p>
		/// <p class="body">The <b>TitleTopMargin</b> property sets the title top Margin. To reset this property back to the default value, use the <see cref="ResetTitleTopMargin"/> method. This is useful for the designer, scenarios involving serialization and deserialization and scenarios where ShouldSerialize is used.</p>
		/// <para class="body">
		/// Read / Write
		/// </para>
		/// </remarks>
		/// <seealso cref="ResetTitleTopMargin"/>
		/// <seealso cref="TitleTopMargin"/>
		public double TitleTopMargin
		{
			get
			{
				return this.Implementation.TitleTopMargin;
			}
			set
			{
				this.Implementation.TitleTopMargin = value;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="TitleTopMargin"/> property should be serialized.
		/// </summary>
		/// <seealso cref="TitleTopMargin"/>
		/// <seealso cref="ResetTitleTopMargin"/>
		protected bool ShouldSerializeTitleTopMargin()
		{
			return !this.TitleTopMargin.Equals(0.0d);
		}

		/// <summary>
		/// Resets the <see cref="TitleTopMargin"/> property to its default value. The default value is 0.
		/// </summary>
		/// <seealso cref="TitleTopMargin"/>
		/// <seealso cref="ShouldSerializeTitleTopMargin"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetTitleTopMargin()
		{
			this.TitleTopMargin = 0.0d;
		}

		/// <summary>
		/// Gets or sets the object, which will be used as tooltip template.
		/// </summary>
		/// <remarks>
		/// <p class="note"><b>Note:</b> This member should be used only in Infragistics Silverlight Grid or Editors and is not designed to be used by itself. If used elsewhere, it may produce unexpected results.</p>
		/// <p class="body">Default value is <b>null (Nothing in Visual Basic)</b>.</p>
		/// <p class="body">To reset this property back to the default *null (Nothing in Visual Basic)* value use the <see cref="ResetTooltipTemplate"/> method. This is useful for the designer, scenarios involving serialization and deserialization and scenarios where ShouldSerialize is used.</p>
		/// <para class="body">
		/// Read / Write
		/// </para>
		/// </remarks>
		/// <seealso cref="ResetTooltipTemplate"/>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public object TooltipTemplate
		{
			get
			{
				return this.Implementation.TooltipTemplate;
			}
			set
			{
				this.Implementation.TooltipTemplate = value;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="TooltipTemplate"/> property should be serialized.
		/// </summary>
		/// <seealso cref="TooltipTemplate"/>
		/// <seealso cref="ResetTooltipTemplate"/>
		protected bool ShouldSerializeTooltipTemplate()
		{
			return this.TooltipTemplate != null;
		}

		/// <summary>
		/// Resets the <see cref="TooltipTemplate"/> property to its default value, which is *null (Nothing in Visual Basic)*.
		/// </summary>
		/// <seealso cref="TooltipTemplate"/>
		/// <seealso cref="ShouldSerializeTooltipTemplate"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetTooltipTemplate()
		{
			this.TooltipTemplate = null;
		}

		/// <summary>
		/// Gets or sets array of objects, which are used as tooltip templates for each Series.
		/// </summary>
		/// <remarks>
		/// <p class="note"><b>Note:</b> This member should be used only in Infragistics Silverlight Grid or Editors and is not designed to be used by itself. If used elsewhere, it may produce unexpected results.</p>
		/// <p class="body">Default value is <b>null (Nothing in Visual Basic)</b>.</p>
		/// <p class="body">To reset this property back to the default *null (Nothing in Visual Basic)* value use the <see cref="ResetTooltipTemplates"/> method. This is useful for the designer, scenarios involving serialization and deserialization and scenarios where ShouldSerialize is used.</p>
		/// <para class="body">
		/// Read / Write
		/// </para>
		/// </remarks>
		/// <seealso cref="ResetTooltipTemplates"/>
		public System.Collections.Generic.List<object> TooltipTemplates
		{
			get
			{
				return this.Implementation.TooltipTemplates;
			}
			set
			{
				this.Implementation.TooltipTemplates = value;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="TooltipTemplates"/> property should be serialized.
		/// </summary>
		/// <seealso cref="TooltipTemplates"/>
		/// <seealso cref="ResetTooltipTemplates"/>
		protected bool ShouldSerializeTooltipTemplates()
		{
			return this.TooltipTemplates != null;
		}

		/// <summary>
		/// Resets the <see cref="TooltipTemplates"/> property to its default value, which is *null (Nothing in Visual Basic)*.
		/// </summary>
		/// <seealso cref="TooltipTemplates"/>
		/// <seealso cref="ShouldSerializeTooltipTemplates"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetTooltipTemplates()
		{
			this.TooltipTemplates = null;
		}

		/// <summary>
		/// Gets or sets whether the chart will display tooltips for your data, and how they will be grouped if there are multiple series.
		/// </summary>
		/// <remarks>
		/// <p class="body">Default value is <b>Default</b>.</p>
		/// <p class="body">The <b>ToolTipType</b> determines whether the chart will display tooltips for your data, and how they will be grouped if there are multiple series.
		/// You may wish to turn off this setting to stop tooltips from blocking values behind a tooltip and instead only show tooltips when you click on data.
		/// To reset this property back to the default value, use the <see cref="ResetToolTipType"/> method. This is useful for the designer, scenarios involving serialization and deserialization and scenarios where ShouldSerialize is used.</p>
		/// <para class="body">
		/// Read / Write
		/// </para>
		/// </remarks>
		/// <seealso cref="ResetToolTipType"/>
		public ToolTipType ToolTipType
		{
			get
			{
				// The numeric cast relies on the two ToolTipType enums having the same values.
				return (ToolTipType)this.Implementation.ToolTipType;
			}
			set
			{
				this.Implementation.ToolTipType = (Infragistics.Controls.Charts.ToolTipType)value;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="ToolTipType"/> property should be serialized.
		/// </summary>
		/// <seealso cref="ToolTipType"/>
		/// <seealso cref="ResetToolTipType"/>
		protected bool ShouldSerializeToolTipType()
		{
			// This assumes Default is the zero member of ToolTipType.
			return (int)this.ToolTipType != 0;
		}

		/// <summary>
		/// Resets the <see cref="ToolTipType"/> property to its default value. The default value is Default.
		/// </summary>
		/// <seealso cref="ToolTipType"/>
		/// <seealso cref="ShouldSerializeToolTipType"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetToolTipType()
		{
			this.ToolTipType = ToolTipType.Default;
		}

		/// <summary>
		/// Gets or sets the top margin for the plot area.
		/// </summary>
		/// <remarks>
		/// <p class="body">Default value is <b>Double.NaN</b>.</p>
		/// <p class="body">The <b>TopMargin</b> property sets the top margin for the plot area.
		/// To reset this property back to the default value, use the <see cref="ResetTopMargin"/> method. This is useful for the designer, scenarios involving serialization and deserialization and scenarios where ShouldSerialize is used.</p>
		/// <para class="body">
		/// Read / Write
		/// </para>
		/// </remarks>
		/// <seealso cref="ResetTopMargin"/>
		/// <seealso cref="LeftMargin"/>
		/// <seealso cref="RightMargin"/>
		/// <seealso cref="BottomMargin"/>
		public double TopMargin
		{
			get
			{
				return this.Implementation.TopMargin;
			}
			set
			{
				this.Implementation.TopMargin = value;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="TopMargin"/> property should be serialized.
		/// </summary>
		/// <seealso cref="TopMargin"/>
		/// <seealso cref="ResetTopMargin"/>
		/// <seealso cref="LeftMargin"/>
		/// <seealso cref="RightMargin"/>
		/// <seealso cref="BottomMargin"/>
		protected bool ShouldSerializeTopMargin()
		{
			// NaN means the margin is not set. Equals is required to detect it.
			return !this.TopMargin.Equals(double.NaN);
		}

		/// <summary>
		/// Resets the <see cref="TopMargin"/> property to its default value. The default value is Double.NaN.
		/// </summary>
		/// <seealso cref="TopMargin"/>
		/// <seealso cref="ShouldSerializeTopMargin"/>
		/// <seealso cref="ResetLeftMargin"/>
		/// <seealso cref="ResetRightMargin"/>
		/// <seealso cref="ResetBottomMargin"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetTopMargin()
		{
			this.TopMargin = Double.NaN;
		}

		/// <summary>
		/// Gets or sets the duration of any animation taking place in the data chart when animating properties such as a new series being added or axis ranges changing.
		/// </summary>
		/// <remarks>
		/// <p class="body">Default value is <b>0</b>.</p>
		/// <p class="body">To reset this property back to the default value, use the <see cref="ResetTransitionDuration"/> method. This is useful for the designer, scenarios involving serialization and deserialization and scenarios where ShouldSerialize is used.</p>
		/// <para class="body">
		/// Read / Write
		/// </para>
		/// </remarks>
		/// <seealso cref="ResetTransitionDuration"/>
		public int TransitionDuration
		{
			get
			{
				return this.Implementation.TransitionDuration;
			}
			set
			{
				this.Implementation.TransitionDuration = value;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="TransitionDuration"/> property should be serialized.
		/// </summary>
		/// <seealso cref="TransitionDuration"/>
		/// <seealso cref="ResetTransitionDuration"/>
		protected bool ShouldSerializeTransitionDuration()
		{
			return this.TransitionDuration != 0;
		}

		/// <summary>
		/// Resets the <see cref="TransitionDuration"/> property to its default value. The default value is 0.
		/// </summary>
		/// <seealso cref="TransitionDuration"/>
		/// <seealso cref="ShouldSerializeTransitionDuration"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetTransitionDuration()
		{
			this.TransitionDuration = 0;
		}

		/// <summary>
		/// Gets or sets the easing method for any animation taking place in the data chart when animating properties such as a new series being added or axis ranges changing.
		/// </summary>
		/// <remarks>
		/// <p class="note"><b>Note:</b> This member should be used only in Infragistics Silverlight Grid or Editors and is not designed to be used by itself. If used elsewhere, it may produce unexpected results.</p>
		/// <p class="body">Default value is <b>null (Nothing in Visual Basic)</b>.</p>
		/// <p class="body">To reset this property back to the default *null (Nothing in Visual Basic)* value use the <see cref="ResetTransitionEasingFunction"/> method. This is useful for the designer, scenarios involving serialization and deserialization and scenarios where ShouldSerialize is used.</p>
		/// <para class="body">
		/// Read / Write
		/// </para>
		/// </remarks>
		/// <seealso cref="ResetTransitionEasingFunction"/>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Infragistics.Portable.EasingFunctionHandler TransitionEasingFunction
		{
			get
			{
				return this.Implementation.TransitionEasingFunction;
			}
			set
			{
				this.Implementation.TransitionEasingFunction = value;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="TransitionEasingFunction"/> property should be serialized.
		/// </summary>
		/// <seealso cref="TransitionEasingFunction"/>
		/// <seealso cref="ResetTransitionEasingFunction"/>
		protected bool ShouldSerializeTransitionEasingFunction()
		{
			return this.TransitionEasingFunction != null;
		}

		/// <summary>
		/// Resets the <see cref="TransitionEasingFunction"/> property to its default value, which is *null (Nothing in Visual Basic)*.
		/// </summary>
		/// <seealso cref="TransitionEasingFunction"/>
		/// <seealso cref="ShouldSerializeTransitionEasingFunction"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetTransitionEasingFunction()
		{
			this.TransitionEasingFunction = null;
		}

		/// <summary>
		/// Gets or sets the number of periods that are used for the trend line.
		/// </summary>
		/// <remarks>
		/// <p class="body">Default value is <b>7</b>.</p>
		/// <p class="body">To reset this property back to the default value, use the <see cref="ResetTrendLinePeriod"/> method. This is useful for the designer, scenarios involving serialization and deserialization and scenarios where ShouldSerialize is used.</p>
		/// <para class="body">
		/// Read / Write
		/// </para>
		/// </remarks>
		/// <seealso cref="ResetTrendLinePeriod"/>
		public int TrendLinePeriod
		{
			get
			{
				return this.Implementation.TrendLinePeriod;
			}
			set
			{
				this.Implementation.TrendLinePeriod = value;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="TrendLinePeriod"/> property should be serialized.
		/// </summary>
		/// <seealso cref="TrendLinePeriod"/>
		/// <seealso cref="ResetTrendLinePeriod"/>
		protected bool ShouldSerializeTrendLinePeriod()
		{
			// Only exactly 7 periods is treated as the default.
			return !(this.TrendLinePeriod == 7);
		}

		/// <summary>
		/// Resets the <see cref="TrendLinePeriod"/> property to its default value. The default value is 7.
		/// </summary>
		/// <seealso cref="TrendLinePeriod"/>
		/// <seealso cref="ShouldSerializeTrendLinePeriod"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetTrendLinePeriod()
		{
			this.TrendLinePeriod = 7;
		}

		/// <summary>
		/// Gets or sets the thickness of the trend line.
		/// </summary>
		/// <remarks>
		/// <p class="body">Default value is <b>1.5</b>.</p>
		/// <p class="body">To reset this property back to the default value, use the <see cref="ResetTrendLineThickness"/> method. This is useful for the designer, scenarios involving serialization and deserialization and scenarios where ShouldSerialize is used.</p>
		/// <para class="body">
		/// Read / Write
		/// </para>
		/// </remarks>
		/// <seealso cref="ResetTrendLineThickness"/>
		public double TrendLineThickness
		{
			get
			{
				return this.Implementation.TrendLineThickness;
			}
			set
			{
				this.Implementation.TrendLineThickness = value;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="TrendLineThickness"/> property should be serialized.
		/// </summary>
		/// <seealso cref="TrendLineThickness"/>
		/// <seealso cref="ResetTrendLineThickness"/>
		protected bool ShouldSerializeTrendLineThickness()
		{
			// Only exactly 1.5 is treated as the default thickness.
			return !this.TrendLineThickness.Equals(1.5d);
		}

		/// <summary>
		/// Resets the <see cref="TrendLineThickness"/> property to its default value. The default value is 1.5.
		/// </summary>
		/// <seealso cref="TrendLineThickness"/>
		/// <seealso cref="ShouldSerializeTrendLineThickness"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetTrendLineThickness()
		{
			this.TrendLineThickness = 1.5d;
		}

		/// <summary>
		/// Gets or sets how to display the trend lines for the series.
		/// </summary>
		/// <remarks>
		/// <p class="body">Default value is <b>None</b>.</p>
		/// <p class="body">To reset this property back to the default value, use the <see cref="ResetTrendLineType"/> method. This is useful for the designer, scenarios involving serialization and deserialization and scenarios where ShouldSerialize is used.</p>
		/// <para class="body">
		/// Read / Write
		/// </para>
		/// </remarks>
		/// <seealso cref="ResetTrendLineType"/>
		public TrendLineType TrendLineType
		{
			get
			{
				return this.Implementation.TrendLineType;
			}
			set
			{
				this.Implementation.TrendLineType = value;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="TrendLineType"/> property should be serialized.
		/// </summary>
		/// <seealso cref="TrendLineType"/>
		/// <seealso cref="ResetTrendLineType"/>
		protected bool ShouldSerializeTrendLineType()
		{
			// This assumes None is the zero member of TrendLineType.
			return (int)this.TrendLineType != 0;
		}

		/// <summary>
		/// Resets the <see cref="TrendLineType"/> property to its default value. The default value is None.
		/// </summary>
		/// <seealso cref="TrendLineType"/>
		/// <seealso cref="ShouldSerializeTrendLineType"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetTrendLineType()
		{
			this.TrendLineType = TrendLineType.None;
		}

		/// <summary>
		/// Gets or sets how to plot unknown values.
		/// </summary>
		/// <remarks>
		/// <p class="body">Default value is <b>Auto</b>.</p>
		/// <p class="body">To reset this property back to the default value, use the <see cref="ResetUnknownValuePlotting"/> method. This is useful for the designer, scenarios involving serialization and deserialization and scenarios where ShouldSerialize is used.</p>
		/// <para class="body">
		/// Read / Write
		/// </para>
		/// </remarks>
		/// <seealso cref="ResetUnknownValuePlotting"/>
		public UnknownValuePlotting UnknownValuePlotting
		{
			get
			{
				return this.Implementation.UnknownValuePlotting;
			}
			set
			{
				this.Implementation.UnknownValuePlotting = value;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="UnknownValuePlotting"/> property should be serialized.
		/// </summary>
		/// <seealso cref="UnknownValuePlotting"/>
		/// <seealso cref="ResetUnknownValuePlotting"/>
		protected bool ShouldSerializeUnknownValuePlotting()
		{
			// This assumes Auto is the zero member of UnknownValuePlotting.
			return (int)this.UnknownValuePlotting != 0;
		}

		/// <summary>
		/// Resets the <see cref="UnknownValuePlotting"/> property to its default value. The default value is Auto.
		/// </summary>
		/// <seealso cref="UnknownValuePlotting"/>
		/// <seealso cref="ShouldSerializeUnknownValuePlotting"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetUnknownValuePlotting()
		{
			this.UnknownValuePlotting = UnknownValuePlotting.Auto;
		}

		/// <summary>
		/// Gets a rectangle that represents a view subset of current data items.
		/// </summary>
		[JsonAPIIgnore]
		public Rectangle Viewport
		{
			get
			{
				// The viewport is read-only and converted on every call. No reset or serialize
				// helper exists because nothing can be stored.
				return DVAPIConverters.ConvertRect(this.Implementation.Viewport);
			}
		}

		/// <summary>
		/// Gets or sets a normalized rectangle representing the zoomed in part of the data. (0,0,1,1) is default.
		/// </summary>
		/// <remarks>
		/// <p class="body">Default value is <b>{0, 0, 1, 1}</b>.</p>
		/// <p class="body">To reset this property back to the default value, use the <see cref="ResetWindowRect"/> method. This is useful for the designer, scenarios involving serialization and deserialization and scenarios where ShouldSerialize is used.</p>
		/// <para class="body">
		/// Read / Write
		/// </para>
		/// </remarks>
		/// <seealso cref="ResetWindowRect"/>
		public Rectangle WindowRect
		{
			get
			{
				// The inner chart's rect type is converted to the wrapper Rectangle on each read,
				// so the value returned is a fresh conversion.
				return DVAPIConverters.ConvertRect(this.Implementation.WindowRect);
			}
			set
			{
				this.Implementation.WindowRect = DVAPIConverters.ConvertRect(value);
			}
		}

		/// <summary>
		/// Returns true if the <see cref="WindowRect"/> property should be serialized.
		/// </summary>
		/// <seealso cref="WindowRect"/>
		/// <seealso cref="ResetWindowRect"/>
		protected bool ShouldSerializeWindowRect()
		{
			// The comparison is against the full normalized view, x 0, y 0, width 1, height 1. Any
			// zoom or pan, such as 0.25, 0, 0.5, 1, makes this serializable.
			return this.WindowRect != new Rectangle(0, 0, 1, 1);
		}

		/// <summary>
		/// Resets the <see cref="WindowRect"/> property to its default value. The default value is {0, 0, 1, 1}.
		/// </summary>
		/// <seealso cref="WindowRect"/>
		/// <seealso cref="ShouldSerializeWindowRect"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetWindowRect()
		{
			// Resetting to the unit rectangle shows the whole data range with no zoom.
			this.WindowRect = new Rectangle(0, 0, 1, 1);
		}

		/// <summary>
		/// Destroys all neccessary objects.
		/// </summary>
		public void Destroy()
		{
			// This tears down the inner chart. The wrapper keeps its reference, so further calls
			// go to a destroyed implementation.
			this.Implementation.Destroy();
		}

		/// <summary>
		/// Exports the current state of secondary visual display objects, collection of <see cref="ChartSeries"/> and the <see cref="ChartAxis"/> to a <see cref="ChartVisualData"/> object.
		/// </summary>
		/// <returns>
		/// A <see cref="ChartVisualData"/> object containg collection of <see cref="ChartSeries"/>, the collection of <see cref="ChartAxis"/>, crosshair value collection, tooltip value collection and scroll rect.
		/// </returns>
		/// <exception cref="InvalidOperationException">
		/// Chart is in an invalid state and the visual data cannot be exported.
		/// </exception>
		public Infragistics.Portable.Charts.VisualData.ChartVisualData ExportVisualData()
		{
			return this.Implementation.ExportVisualData();
		}

		/// <summary>
		/// Forces an immediate reapplication of the entire template (template, style, palette, and settings) to the chart.
		/// </summary>
		/// <exception cref="InvalidOperationException">
		/// Thrown if the call happens while the chart itself is executing a called to Flush, 
		/// one of its void methods or one of its view updating handlers.
		/// </exception>
		public void Flush()
		{
			// Flush is forwarded as is. Per the documented contract, calling it while the chart is
			// flushing or updating its view throws InvalidOperationException.
			this.Implementation.Flush();
		}

		/// <summary>
		/// Hide currently displayed tooltip.
		/// </summary>
		public void HideToolTip()
		{
			this.Implementation.HideToolTip();
		}

		/// <summary>
		/// Call this when the chart's rendering surface has been resized externally.
		/// </summary>
		public void NotifyResized()
		{
			// This forwards an external resize so that the inner chart re-measures its rendering
			// surface.
			this.Implementation.NotifyResized();
		}

		/// <summary>
		/// Call this method when you make changes to visual properties such as the colors on a brush, you can avoid a full reset of the template and just call this void method to refresh.
		/// </summary>
		public void NotifyVisualPropertiesChanged()
		{
			// This refreshes visuals without a full template reset. It is the way to push in-place
			// changes to a cached Brush that the colour setters would skip.
			this.Implementation.NotifyVisualPropertiesChanged();
		}

		public void ProvideContainer(object container)
		{
			// The container is passed straight to the inner chart, which renders into it.
			this.Implementation.ProvideContainer(container);
		}

		/// <summary>
		/// Resets the state to its default values.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public virtual void Reset()
		{
			// Reset calls each property's Reset helper in alphabetical order. Every assignment
			// goes through the public setter, so the inner chart receives each default one by one.
			// Because the method is virtual, derived charts can add their own resets.
			this.ResetAlignsGridLinesToPixels();
			this.ResetAnimateSeriesWhenAxisRangeChanges();
			this.ResetAutoExpandMarginExtraPadding();
			this.ResetAutoExpandMarginMaximumValue();
			this.ResetBottomMargin();
			this.ResetCalloutsContentMemberPath();
			this.ResetCalloutsDataSource();
			this.ResetCalloutsLabelMemberPath();
			this.ResetCalloutStyleUpdatingEventEnabled();
			this.ResetCalloutsVisible();
			this.ResetCalloutsXMemberPath();
			this.ResetCalloutsYMemberPath();
			this.ResetComputedPlotAreaMarginMode();
			this.ResetCrosshairsAnnotationEnabled();
			this.ResetCrosshairsDisplayMode();
			this.ResetCrosshairsSnapToData();
			// Resetting clears DataSource to null, so the chart is left with no data, not just
			// default styling.
			this.ResetDataSource();
			this.ResetExcludedProperties();
			this.ResetFinalValueAnnotationsVisible();
			this.ResetHighlightingBehavior();
			this.ResetHighlightingMode();
			this.ResetIncludedProperties();
			this.ResetIsHorizontalZoomEnabled();
			this.ResetIsSeriesHighlightingEnabled();
			this.ResetIsVerticalZoomEnabled();
			this.ResetLeftMargin();
			// Legend is detached here, which goes through the Legend setter with null.
			this.ResetLegend();
			this.ResetLegendHighlightingMode();
			this.ResetMarkerFillMode();
			this.ResetMarkerFillOpacity();
			this.ResetMarkerMaxCount();
			this.ResetMarkerOutlineMode();
			this.ResetOutlineMode();
			this.ResetPlotAreaMarginBottom();
			this.ResetPlotAreaMarginLeft();
			this.ResetPlotAreaMarginRight();
			this.ResetPlotAreaMarginTop();
			this.ResetResolution();
			this.ResetRightMargin();
			this.ResetShouldAutoExpandMarginForInitialLabels();
			this.ResetShouldDisplayMockData();
			this.ResetShouldUseSkeletonStyleForMockData();
			this.ResetSubtitle();
			this.ResetSubtitleAlignment();
			this.ResetSubtitleBottomMargin();
			// Family is reset before size and style. Each setter rebuilds the shared subtitle
			// style using fallbacks for the other parts.
			this.ResetSubtitleFontFamily();
			this.ResetSubtitleFontSize();
			this.ResetSubtitleLeftMargin();
			this.ResetSubtitleRightMargin();
			// This reset goes through the setter's reference check, so the inner colour is updated
			// only if a Brush was set.
			this.ResetSubtitleTextColor();
			this.ResetSubtitleTextStyle();
			this.ResetSubtitleTopMargin();
			this.ResetThickness();
			this.ResetTitle();
			this.ResetTitleAlignment();
			this.ResetTitleBottomMargin();
			// Title family, size and style are reset in sequence on the shared title style.
			this.ResetTitleFontFamily();
			this.ResetTitleFontSize();
			this.ResetTitleLeftMargin();
			this.ResetTitleRightMargin();
			// The title colour is cleared through the setter. When no brush was set, the
			// null-to-null comparison skips the update.
			this.ResetTitleTextColor();
			this.ResetTitleTextStyle();
			this.ResetTitleTopMargin();
			this.ResetTooltipTemplate();
			this.ResetTooltipTemplates();
			this.ResetToolTipType();
			this.ResetTopMargin();
			this.ResetTransitionDuration();
			this.ResetTransitionEasingFunction();
			this.ResetTrendLinePeriod();
			this.ResetTrendLineThickness();
			this.ResetTrendLineType();
			this.ResetUnknownValuePlotting();
			// The zoom window is reset last, returning the view to the unit rectangle.
			this.ResetWindowRect();
		}

		private void OnCalloutStyleUpdating(object sender, Infragistics.Controls.Charts.CalloutStyleUpdatingEventArgs args) 
		{
			// The inner arguments are converted to their wrapper type so that public handlers
			// never see inner-chart types.
			this.OnCalloutStyleUpdating((CalloutStyleUpdatingEventArgs)args.ToExternalObject());
		}

		/// <summary>
		/// Raises the <see cref="CalloutStyleUpdating"/> event.
		/// </summary>
		/// <param name="e">Event arguments</param>
		protected virtual void OnCalloutStyleUpdating(CalloutStyleUpdatingEventArgs e)
		{
			// The delegate is copied to a local first, so a handler removed on another thread
			// between the null check and the call cannot cause a null invocation.
			CalloutStyleUpdatingEventHandler ev = this._calloutStyleUpdating;
			if (ev != null)
			{
				ev(this, e);
			}
		}

		/// <summary>
		/// Allows some of the properties of the <see cref="UltraDomainChart"/>'s Callout to be modified during the processing of a View Updating.
		/// </summary>
		public event CalloutStyleUpdatingEventHandler CalloutStyleUpdating
		{
			add
			{
				CalloutStyleUpdatingEventHandler prevHandler = this._calloutStyleUpdating;
				// Handlers are kept in a local delegate, and the inner chart is subscribed only
				// when the first handler arrives. Checking the previous value against the new one
				// means the forwarding method is attached once, no matter how many handlers are
				// added.
				this._calloutStyleUpdating += value;
				if (this._calloutStyleUpdating != null && prevHandler == null)
				{
					// Once subscribed, the inner chart calls OnCalloutStyleUpdating, which
					// converts the arguments to the external type before raising the public event.
					this.Implementation.CalloutStyleUpdating += this.OnCalloutStyleUpdating;
				}
			}
			remove
			{
				CalloutStyleUpdatingEventHandler prevHandler = this._calloutStyleUpdating;
				// When the last handler is removed, the forwarding method is detached so the inner
				// chart stops raising into this wrapper. Removing a handler that was never added
				// leaves the list unchanged, so nothing is detached.
				this._calloutStyleUpdating -= value;
				if (this._calloutStyleUpdating == null && prevHandler != null)
				{
					this.Implementation.CalloutStyleUpdating -= this.OnCalloutStyleUpdating;
				}
			}
		}

		private void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs args) 
		{
			// The inner chart names the property; the event is raised again from this wrapper.
			this.OnPropertyChanged(args.PropertyName);
		}

		/// <summary>
		/// Raises the PropertyChanged event for this instance.
		/// </summary>
		/// <param name="propertyName"></param>
		protected virtual void OnPropertyChanged(string propertyName)
		{
			// The delegate is copied to a local before the null check for the same reason as the
			// other raisers.
			System.ComponentModel.PropertyChangedEventHandler ev = this._propertyChanged;
			if (ev != null)
			{
				ev.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// Occurs when a property value changes.
		/// </summary>
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged
		{
			add
			{
				System.ComponentModel.PropertyChangedEventHandler prevHandler = this._propertyChanged;
				// Like the other events, the inner chart's PropertyChanged is attached only when
				// the first handler arrives.
				this._propertyChanged += value;
				if (this._propertyChanged != null && prevHandler == null)
				{
					this.Implementation.PropertyChanged += this.OnPropertyChanged;
				}
			}
			remove
			{
				System.ComponentModel.PropertyChangedEventHandler prevHandler = this._propertyChanged;
				this._propertyChanged -= value;
				if (this._propertyChanged == null && prevHandler != null)
				{
					this.Implementation.PropertyChanged -= this.OnPropertyChanged;
				}
			}
		}

		private void OnSeriesAdded(object sender, Infragistics.Controls.Charts.ChartSeriesEventArgs args) 
		{
			// The inner series arguments are converted to the wrapper type before raising.
			this.OnSeriesAdded((ChartSeriesEventArgs)args.ToExternalObject());
		}

		/// <summary>
		/// Raises the <see cref="SeriesAdded"/> event.
		/// </summary>
		/// <param name="e">Event arguments</param>
		protected virtual void OnSeriesAdded(ChartSeriesEventArgs e)
		{
			ChartSeriesEventHandler ev = this._seriesAdded;
			if (ev != null)
			{
				ev(this, e);
			}
		}

		/// <summary>
		/// Raised when a series is added to the series collection.
		/// </summary>
		public event ChartSeriesEventHandler SeriesAdded
		{
			add
			{
				ChartSeriesEventHandler prevHandler = this._seriesAdded;
				// SeriesAdded follows the same pattern. The inner SeriesAdded is attached only
				// when the handler list goes from empty to non-empty.
				this._seriesAdded += value;
				if (this._seriesAdded != null && prevHandler == null)
				{
					this.Implementation.SeriesAdded += this.OnSeriesAdded;
				}
			}
			remove
			{
				ChartSeriesEventHandler prevHandler = this._seriesAdded;
				// The inner SeriesAdded is detached only when the handler list goes from non-empty
				// to empty.
				this._seriesAdded -= value;
				if (this._seriesAdded == null && prevHandler != null)
				{
					this.Implementation.SeriesAdded -= this.OnSeriesAdded;
				}
			}
		}

		private void OnSeriesPointerDown(object sender, Infragistics.Controls.Charts.DomainChartSeriesPointerEventArgs args) 
		{
			// The inner pointer arguments are converted to the wrapper type before raising.
			this.OnSeriesPointerDown((DomainChartSeriesPointerEventArgs)args.ToExternalObject());
		}

		/// <summary>
		/// Raises the <see cref="SeriesPointerDown"/> event.
		/// </summary>
		/// <param name="e">Event arguments</param>
		protected virtual void OnSeriesPointerDown(DomainChartSeriesPointerEventArgs e)
		{
			DomainChartSeriesPointerEventHandler ev = this._seriesPointerDown;
			if (ev != null)
			{
				ev(this, e);
			}
		}

		/// <summary>
		/// Raised when a pointer device is pressed while the pointer is positioned over a series.
		/// </summary>
		public event DomainChartSeriesPointerEventHandler SeriesPointerDown
		{
			add
			{
				DomainChartSeriesPointerEventHandler prevHandler = this._seriesPointerDown;
				// The inner SeriesPointerDown is attached only on the first handler, so pointer
				// traffic is not converted when nobody listens.
				this._seriesPointerDown += value;
				if (this._seriesPointerDown != null && prevHandler == null)
				{
					this.Implementation.SeriesPointerDown += this.OnSeriesPointerDown;
				}
			}
			remove
			{
				DomainChartSeriesPointerEventHandler prevHandler = this._seriesPointerDown;
				// The inner SeriesPointerDown is detached when the last handler is removed.
				this._seriesPointerDown -= value;
				if (this._seriesPointerDown == null && prevHandler != null)
				{
					this.Implementation.SeriesPointerDown -= this.OnSeriesPointerDown;
				}
			}
		}

		private void OnSeriesPointerEnter(object sender, Infragistics.Controls.Charts.DomainChartSeriesPointerEventArgs args) 
		{
			// The arguments are converted to the wrapper type before raising.
			this.OnSeriesPointerEnter((DomainChartSeriesPointerEventArgs)args.ToExternalObject());
		}

		/// <summary>
		/// Raises the <see cref="SeriesPointerEnter"/> event.
		/// </summary>
		/// <param name="e">Event arguments</param>
		protected virtual void OnSeriesPointerEnter(DomainChartSeriesPointerEventArgs e)
		{
			DomainChartSeriesPointerEventHandler ev = this._seriesPointerEnter;
			if (ev != null)
			{
				ev(this, e);
			}
		}

		/// <summary>
		/// Raised when a pointer device moves into the series' area.
		/// </summary>
		public event DomainChartSeriesPointerEventHandler SeriesPointerEnter
		{
			add
			{
				DomainChartSeriesPointerEventHandler prevHandler = this._seriesPointerEnter;
				// The inner SeriesPointerEnter is attached only on the first handler.
				this._seriesPointerEnter += value;
				if (this._seriesPointerEnter != null && prevHandler == null)
				{
					this.Implementation.SeriesPointerEnter += this.OnSeriesPointerEnter;
				}
			}
			remove
			{
				DomainChartSeriesPointerEventHandler prevHandler = this._seriesPointerEnter;
				// The inner SeriesPointerEnter is detached when the last handler is removed.
				this._seriesPointerEnter -= value;
				if (this._seriesPointerEnter == null && prevHandler != null)
				{
					this.Implementation.SeriesPointerEnter -= this.OnSeriesPointerEnter;
				}
			}
		}

		private void OnSeriesPointerLeave(object sender, Infragistics.Controls.Charts.DomainChartSeriesPointerEventArgs args) 
		{
			// The arguments are converted to the wrapper type before raising.
			this.OnSeriesPointerLeave((DomainChartSeriesPointerEventArgs)args.ToExternalObject());
		}

		/// <summary>
		/// Raises the <see cref="SeriesPointerLeave"/> event.
		/// </summary>
		/// <param name="e">Event arguments</param>
		protected virtual void OnSeriesPointerLeave(DomainChartSeriesPointerEventArgs e)
		{
			DomainChartSeriesPointerEventHandler ev = this._seriesPointerLeave;
			if (ev != null)
			{
				ev(this, e);
			}
		}

		/// <summary>
		/// Raised when a pointer device moves out of a series' area.
		/// </summary>
		public event DomainChartSeriesPointerEventHandler SeriesPointerLeave
		{
			add
			{
				DomainChartSeriesPointerEventHandler prevHandler = this._seriesPointerLeave;
				// The inner SeriesPointerLeave is attached only on the first handler.
				this._seriesPointerLeave += value;
				if (this._seriesPointerLeave != null && prevHandler == null)
				{
					this.Implementation.SeriesPointerLeave += this.OnSeriesPointerLeave;
				}
			}
			remove
			{
				DomainChartSeriesPointerEventHandler prevHandler = this._seriesPointerLeave;
				// The inner SeriesPointerLeave is detached when the last handler is removed.
				this._seriesPointerLeave -= value;
				if (this._seriesPointerLeave == null && prevHandler != null)
				{
					this.Implementation.SeriesPointerLeave -= this.OnSeriesPointerLeave;
				}
			}
		}

		private void OnSeriesPointerMove(object sender, Infragistics.Controls.Charts.DomainChartSeriesPointerEventArgs args) 
		{
			// The arguments are converted on every move while a handler is subscribed.
			this.OnSeriesPointerMove((DomainChartSeriesPointerEventArgs)args.ToExternalObject());
		}

		/// <summary>
		/// Raises the <see cref="SeriesPointerMove"/> event.
		/// </summary>
		/// <param name="e">Event arguments</param>
		protected virtual void OnSeriesPointerMove(DomainChartSeriesPointerEventArgs e)
		{
			DomainChartSeriesPointerEventHandler ev = this._seriesPointerMove;
			if (ev != null)
			{
				ev(this, e);
			}
		}

		/// <summary>
		/// Raised when the pointer device changes position while over the series.
		/// </summary>
		public event DomainChartSeriesPointerEventHandler SeriesPointerMove
		{
			add
			{
				DomainChartSeriesPointerEventHandler prevHandler = this._seriesPointerMove;
				// The inner SeriesPointerMove is attached only on the first handler. Move fires
				// often, so this keeps the per-move argument conversion off when there are no
				// listeners.
				this._seriesPointerMove += value;
				if (this._seriesPointerMove != null && prevHandler == null)
				{
					this.Implementation.SeriesPointerMove += this.OnSeriesPointerMove;
				}
			}
			remove
			{
				DomainChartSeriesPointerEventHandler prevHandler = this._seriesPointerMove;
				// The inner SeriesPointerMove is detached when the last handler is removed.
				this._seriesPointerMove -= value;
				if (this._seriesPointerMove == null && prevHandler != null)
				{
					this.Implementation.SeriesPointerMove -= this.OnSeriesPointerMove;
				}
			}
		}

		private void OnSeriesPointerUp(object sender, Infragistics.Controls.Charts.DomainChartSeriesPointerEventArgs args) 
		{
			// The arguments are converted to the wrapper type before raising.
			this.OnSeriesPointerUp((DomainChartSeriesPointerEventArgs)args.ToExternalObject());
		}

		/// <summary>
		/// Raises the <see cref="SeriesPointerUp"/> event.
		/// </summary>
		/// <param name="e">Event arguments</param>
		protected virtual void OnSeriesPointerUp(DomainChartSeriesPointerEventArgs e)
		{
			DomainChartSeriesPointerEventHandler ev = this._seriesPointerUp;
			if (ev != null)
			{
				ev(this, e);
			}
		}

		/// <summary>
		/// Raised when a pointer device is released while the pointer is positioned over a series.
		/// </summary>
		public event DomainChartSeriesPointerEventHandler SeriesPointerUp
		{
			add
			{
				DomainChartSeriesPointerEventHandler prevHandler = this._seriesPointerUp;
				// The inner SeriesPointerUp is attached only on the first handler.
				this._seriesPointerUp += value;
				if (this._seriesPointerUp != null && prevHandler == null)
				{
					this.Implementation.SeriesPointerUp += this.OnSeriesPointerUp;
				}
			}
			remove
			{
				DomainChartSeriesPointerEventHandler prevHandler = this._seriesPointerUp;
				// The inner SeriesPointerUp is detached when the last handler is removed.
				this._seriesPointerUp -= value;
				if (this._seriesPointerUp == null && prevHandler != null)
				{
					this.Implementation.SeriesPointerUp -= this.OnSeriesPointerUp;
				}
			}
		}

		private void OnSeriesRemoved(object sender, Infragistics.Controls.Charts.ChartSeriesEventArgs args) 
		{
			// The arguments are converted to the wrapper type before raising.
			this.OnSeriesRemoved((ChartSeriesEventArgs)args.ToExternalObject());
		}

		/// <summary>
		/// Raises the <see cref="SeriesRemoved"/> event.
		/// </summary>
		/// <param name="e">Event arguments</param>
		protected virtual void OnSeriesRemoved(ChartSeriesEventArgs e)
		{
			ChartSeriesEventHandler ev = this._seriesRemoved;
			if (ev != null)
			{
				ev(this, e);
			}
		}

		/// <summary>
		/// Raised when a series is removed from the series collection.
		/// </summary>
		public event ChartSeriesEventHandler SeriesRemoved
		{
			add
			{
				ChartSeriesEventHandler prevHandler = this._seriesRemoved;
				// The inner SeriesRemoved is attached only on the first handler.
				this._seriesRemoved += value;
				if (this._seriesRemoved != null && prevHandler == null)
				{
					this.Implementation.SeriesRemoved += this.OnSeriesRemoved;
				}
			}
			remove
			{
				ChartSeriesEventHandler prevHandler = this._seriesRemoved;
				// The inner SeriesRemoved is detached when the last handler is removed.
				this._seriesRemoved -= value;
				if (this._seriesRemoved == null && prevHandler != null)
				{
					this.Implementation.SeriesRemoved -= this.OnSeriesRemoved;
				}
			}
		}

		/// <summary>
		/// Gets a string that includes information about the Infragistics version.
		/// </summary>
		[DesignOnly(true)]
		[LocalizedDescription("LD_UltraDomainChart_P_About")]
		[LocalizedCategory("LC_Design")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ParenthesizePropertyName(true)]
		[System.ComponentModel.Editor(typeof(AboutDialogEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public Object About
		{
			get
			{
				// The value is always null. The property exists only so the designer can show an
				// editor for it. It is design-time only and hidden from serialization.
				return null;
			}
		}

		#region IUltraLicensedComponent Members

		UltraLicense IUltraLicensedComponent.License
		{
			// This returns the license captured in the constructor. It is null if validation hit a
			// missing file or returned some other license type.
			get { return this.license; }
		}

		#endregion
	}

}
