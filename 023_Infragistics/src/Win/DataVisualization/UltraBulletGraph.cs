using Infragistics.Controls.Gauges;
using Infragistics.Controls.Gauges.VisualData;
using Infragistics.Portable.Runtime;
using Infragistics.Shared;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using UP = Infragistics.Portable.Runtime;

namespace Infragistics.Win.DataVisualization
{
	/// <summary>
	///	A control for measuring the progress between a value and a target value.
	/// </summary>
	/// <remarks>
	///	<p class="body">
	///	The bullet graph control is a measurement of progress between a value and a target value. 
	///	Locating a value point along the linear scale provides a visual mapping to any relative 
	///	performance as a percent of the maximum value or scale length. Relative performance 
	///	measurements are easily compared to like measures using 2 or more bullet graph controls.
	///	</p>
	///	<p class="body">
	///	The ultra bullet graph is comprised of several subcomponents including a customizable 
	///	scale, background, value element and target element. The control is further customized 
	///	by providing a relative color banding along the scale proportional to specified range 
	///	intervals. For example, above 100 the value may appears green, to indicate great performance, 
	///	and 50-100 red to indicate poor performance.
	///	</p>
	/// </remarks>
	[LicenseProvider(typeof(UltraLicenseProvider))]
	
	[UltraLicense("UltraBulletGraph")]
	[ToolboxBitmapAttribute(typeof(UltraBulletGraph), "ToolboxBitmaps.CLR4.UltraBulletGraph.png")]
	[Designer("Infragistics.Win.DataVisualization.Design.DVBaseControlDesigner, Fensarix.Win.v20.2.Design, Version=20.2.20202.30, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(IDesigner))]
	[ToolboxItem(true)]
	[DefaultProperty("Ranges")]
	public class UltraBulletGraph : DVBaseControl, UP.IWidgetExternalObject, IUltraLicensedComponent, ISupportInitialize
	{
		/// <summary>
		/// Set once in the constructor. Every forwarding property reads and writes through this
		/// instance.
		/// </summary>
		internal readonly XamBulletGraph _implementation;

		private UltraLicense license;

		#region Private Members

		/// <summary>
		/// These fields hold the wrapper brushes exactly as assigned. The implementation only ever
		/// holds the converted forms, so the getters return these fields.
		/// </summary>
		private Brush _backingBrush;
		private Brush _backingOutline;
		private Brush _fontBrush;
		private Brush _minorTickBrush;
		private Brush _scaleBackgroundBrush;
		private Brush _scaleBackgroundOutline;
		private Brush _targetValueBrush;
		private Brush _targetValueOutline;
		private Brush _tickBrush;
		private Brush _valueBrush;
		private Brush _valueOutline;

		/// <summary>
		/// The user handlers for AlignLabel. The implementation's event is subscribed only while
		/// this is non-null.
		/// </summary>
		private AlignLinearGraphLabelHandler _alignLabel;

		/// <summary>
		/// The user handlers for FormatLabel. The implementation is subscribed only while this is
		/// non-null.
		/// </summary>
		private FormatLinearGraphLabelHandler _formatLabel;
		/// <summary>
		/// True only between BeginInit and EndInit.
		/// </summary>
		private bool isInitializing;

		private LinearGraphRangeCollection ranges;
		private BrushCollection rangeBrushes;
		private BrushCollection rangeOutlines;
		private BrushCollection defaultRangeBrushes;
		private BrushCollection defaultRangeOutlines;

		// List of brushes that need to be synced with their underlying brushes following property initialization
		private List<BrushCollection> brushesToSync;

		#endregion // Private Members

		#region Constructor

		/// <summary>
		///	Initializes a new instance of the <see cref="UltraBulletGraph"/> class.
		/// </summary>
		public UltraBulletGraph()
			:this(new XamBulletGraph())
		{ }

		internal UltraBulletGraph(XamBulletGraph impl)
		{
			// If license validation throws FileNotFoundException, construction continues and
			// license stays null, so IUltraLicensedComponent.License then returns null.
			try
			{
				// Pass in "this" for the ObjectBeingValidated parameter so that the 
				// call to LicenseManager.Validate behaves correctly when the same
				// license manager is being used at design-time in a form and at 
				// run-time in a different form.
				license = LicenseManager.Validate(typeof(UltraBulletGraph), this) as UltraLicense;
			}
			catch (System.IO.FileNotFoundException)
			{
			}

			// The field must be set before OnCreateImplementation runs, because that method
			// reaches the implementation through the Implementation property.
			_implementation = impl;

			// Set external object pointer so that XamBulletGraph can access current instance
			_implementation.ExternalObject = this;
			// This runs last in the constructor, after ExternalObject points back to this control,
			// so the container handed over in OnCreateImplementation belongs to a fully linked
			// pair.
			OnCreateImplementation();
		}

		#endregion // Constructor

		#region Interface Members

		#region IUltraLicensedComponent implementation

        UltraLicense IUltraLicensedComponent.License
        {
            get { return this.license; }
        }

		#endregion // IUltraLicensedComponent implementation

		#endregion // Interface Members

		#region Public Methods

		#region ContainerResized
		/// <summary>
		/// Notifies the component that its container has been resized.
		/// </summary>
		public void ContainerResized()
		{
			this.Implementation.ContainerResized();
		}

		#endregion ContainerResized

		#region Destroy

		/// <summary>
		/// Destroys the component.
		/// </summary>
		public void Destroy()
		{
			this.Implementation.Destroy();
		}

		#endregion Destroy

		#region ExportVisualData
		/// <summary>
		/// Exports object containing properties that need to be updated in order to update the bullet graph visual.
		/// </summary>
		/// <returns>Object containing properties that need to be updated in order to update the bullet graph visual.</returns>
		public BulletGraphVisualData ExportVisualData()
		{
			return this.Implementation.ExportVisualData();
		}

		#endregion ExportVisualData

		#region Flush

		/// <summary>
		/// Finishes any in progress animations and queued template render requests.
		/// </summary>
		public void Flush()
		{
			this.Implementation.Flush();
		}

		#endregion Flush

		#region GetValueForPoint
		/// <summary>
		/// Gets the conceptual value of the scale given a Cartesian point.
		/// </summary>
		/// <param name="point">The coordinate point.</param>
		/// <returns>A value corresponding to the conceptual value of the scale mapped to the Cartesian point.</returns>
		public double GetValueForPoint(Point point)
		{
			// The System.Drawing point is converted to the implementation's point type before the
			// lookup.
			return this.Implementation.GetValueForPoint(DVAPIConverters.ConvertPoint(point));
		}

		#endregion GetValueForPoint

		#region OnCreateImplementation
		/// <summary>
		/// This runs once from the constructor. It sets the white background, creates the GDI
		/// proxy, gives the proxy to the implementation as its container, and prepares the list of
		/// collections awaiting sync.
		/// </summary>
		private void OnCreateImplementation()
		{
			// Set default backcolor
			this.BackColor = System.Drawing.Color.White;

			// Create component proxy
			this.Proxy = new GDIComponentProxy(this);
			// The proxy receives the control's current size before it is handed to the
			// implementation, so the container starts with real dimensions. OnHandleCreated sends
			// the size again once the handle exists.
			this.Proxy.OnResize(this.Width, this.Height);
			this.Implementation.ProvideContainer(this.Proxy);

			// Initialize list of brush collections to be synced with underlying brushes following 
			// property initialization
			brushesToSync = new List<BrushCollection>();
		}
		#endregion OnCreateImplementation

		#region ProvideContainer

		/// <summary>
		/// Sets internal bindings
		/// </summary>
		/// <param name="container">The container object.</param>
		public void ProvideContainer(object container)
		{
			this.Implementation.ProvideContainer(container);
		}

		#endregion ProvideContainer

		#region Reset

		/// <summary>
		/// Resets persistable properties to their default value.
		/// </summary>
		public virtual void Reset()
		{
			// Each reset goes through the public setter, so the implementation receives the
			// default value. Each default matches the value its ShouldSerialize method treats as
			// unchanged.
			this.ResetBackingBrush();
			this.ResetBackingInnerExtent();
			this.ResetBackingOuterExtent();
			this.ResetBackingOutline();
			this.ResetBackingStrokeThickness();
			this.ResetFontBrush();
			this.ResetFontFamily();
			this.ResetFontSize();
			this.ResetFontStyle();
			this.ResetInterval();
			this.ResetIsScaleInverted();
			this.ResetLabelExtent();
			this.ResetLabelFormat();
			this.ResetLabelFormatSpecifiers();
			this.ResetLabelInterval();
			this.ResetLabelsPostInitial();
			this.ResetLabelsPreTerminal();
			this.ResetMaximumValue();
			this.ResetMinimumValue();
			this.ResetMinorTickBrush();
			this.ResetMinorTickCount();
			this.ResetMinorTickEndExtent();
			this.ResetMinorTickStartExtent();
			this.ResetMinorTickStrokeThickness();
			this.ResetOrientation();
			this.ResetRangeInnerExtent();
			this.ResetRangeOuterExtent();
			this.ResetScaleBackgroundBrush();
			this.ResetScaleBackgroundOutline();
			this.ResetScaleBackgroundThickness();
			this.ResetScaleEndExtent();
			this.ResetScaleStartExtent();
			this.ResetTargetValue();
			this.ResetTargetValueBreadth();
			this.ResetTargetValueBrush();
			this.ResetTargetValueInnerExtent();
			this.ResetTargetValueName();
			this.ResetTargetValueOuterExtent();
			this.ResetTargetValueOutline();
			this.ResetTargetValueStrokeThickness();
			this.ResetTickBrush();
			this.ResetTickEndExtent();
			this.ResetTicksPostInitial();
			this.ResetTicksPreTerminal();
			this.ResetTickStartExtent();
			this.ResetTickStrokeThickness();
			this.ResetTransitionDuration();
			this.ResetValue();
			this.ResetValueBrush();
			this.ResetValueInnerExtent();
			this.ResetValueName();
			this.ResetValueOuterExtent();
			this.ResetValueOutline();
			this.ResetValueStrokeThickness();

			// The collection-backed properties are reset after all scalar and brush properties.
			ResetInternal();
		}

		private void ResetInternal()
		{
			// Ranges are cleared first, then both brush collections are replaced with clones of
			// the defaults.
			this.ResetRanges();
			this.ResetRangeBrushes();
			this.ResetRangeOutlines();
		}

		#endregion Reset

		#region StyleUpdated

		/// <summary>
		/// Called when a container within XamBulletGraph changes size or a property that affects
		/// layout is changed.  When calling TemplateUpateStrategy.Defer updating the template
		/// in StyleUpdated should be delayed until after all properties are set.
		/// </summary>
		public void StyleUpdated()
		{
			this.Implementation.StyleUpdated();
		}

		#endregion StyleUpdated

		#region AlignLabel

		private void OnAlignLabel(object sender, Infragistics.Controls.Gauges.AlignLinearGraphLabelEventArgs args)
		{
			// The internal event args are mapped to their external wrapper before user handlers
			// see them. The cast throws InvalidCastException if the mapping yields a different
			// type.
			this.OnAlignLabel((AlignLinearGraphLabelEventArgs)WidgetUtilities.ToExternalObject(args));
		}

		/// <summary>
		/// Raises the <see cref="AlignLabel"/> event
		/// </summary>
		/// <param name="e">Event args for this editor</param>
		protected virtual void OnAlignLabel(AlignLinearGraphLabelEventArgs e)
		{
			// The delegate is copied to a local before the null check, so a handler removed
			// between the check and the call cannot cause a null invocation.
			AlignLinearGraphLabelHandler handler = this._alignLabel;

			if (handler != null)
				handler(this, e);
		}

		/// <summary>
		/// Occurs when a graph label needs to be realigned.
		/// </summary>
		[LocalizedDescription("LD_UltraBulletGraph_E_AlignLabel")]
		public event AlignLinearGraphLabelHandler AlignLabel
		{
			add
			{
				// The previous list is captured before combining, so the empty-to-non-empty
				// transition can be detected.
				AlignLinearGraphLabelHandler prevEvent = this._alignLabel;

				this._alignLabel += value;

				// The internal event is subscribed only when the handler list goes from empty to
				// non-empty. Subscribing on every add would attach OnAlignLabel several times, so
				// each handler would run once per attachment for each label.
				if (this._alignLabel != null && prevEvent == null)
				{
					this.Implementation.AlignLabel += this.OnAlignLabel;
				}
			}
			remove
			{
				AlignLinearGraphLabelHandler prevEvent = this._alignLabel;

				this._alignLabel -= value;

				// The internal event is unsubscribed only when the last handler is removed. While
				// any handler remains, the implementation must keep calling back. Removing a
				// handler that was never added leaves both lists unchanged.
				if (this._alignLabel == null && prevEvent != null)
				{
					this.Implementation.AlignLabel -= this.OnAlignLabel;
				}
			}
		}

		#endregion AlignLabel

		#region FormatLabel

		private void OnFormatLabel(object sender, Infragistics.Controls.Gauges.FormatLinearGraphLabelEventArgs args)
		{
			// The internal args are converted to the external FormatLinearGraphLabelEventArgs
			// before handlers run. A mismatch in the mapped type surfaces here as a cast
			// exception.
			this.OnFormatLabel((FormatLinearGraphLabelEventArgs)WidgetUtilities.ToExternalObject(args));
		}

		/// <summary>
		/// Raises the <see cref="FormatLabel"/> event
		/// </summary>
		/// <param name="e">Event args for this editor</param>
		protected virtual void OnFormatLabel(FormatLinearGraphLabelEventArgs e)
		{
			// The delegate is copied to a local first, so the null check and the call see the same
			// delegate.
			FormatLinearGraphLabelHandler handler = this._formatLabel;

			if (handler != null)
				handler(this, e);
		}

		/// <summary>
		/// Occurs when a graph label needs to be formatted.
		/// </summary>
		[LocalizedDescription("LD_UltraBulletGraph_E_FormatLabel")]
		public event FormatLinearGraphLabelHandler FormatLabel
		{
			add
			{
				FormatLinearGraphLabelHandler prevEvent = this._formatLabel;

				this._formatLabel += value;

				// This has the same first-subscriber rule as AlignLabel: only one OnFormatLabel
				// attachment to the implementation exists while _formatLabel is non-null.
				if (this._formatLabel != null && prevEvent == null)
				{
					this.Implementation.FormatLabel += this.OnFormatLabel;
				}
			}
			remove
			{
				FormatLinearGraphLabelHandler prevEvent = this._formatLabel;

				this._formatLabel -= value;

				// Detaching happens only on the transition to no handlers, which mirrors the add
				// accessor.
				if (this._formatLabel == null && prevEvent != null)
				{
					this.Implementation.FormatLabel -= this.OnFormatLabel;
				}
			}
		}

		#endregion FormatLabel
		#endregion Public Methods

		#region Properties

		#region Public Properties

		#region About

		/// <summary>
		///	Gets a value indicating whether the element should be visible.
		/// </summary>
		[DesignOnly(true)]
		[LocalizedDescription("LD_UltraBulletGraph_P_About")]
		[LocalizedCategory("LC_Design")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ParenthesizePropertyName(true)]
		[Editor(typeof(AboutDialogEditor), typeof(UITypeEditor))]
		public object About
		{
			get
			{
				// The value is always null. The Editor attribute makes the property grid show the
				// about dialog.
				return null;
			}
		}

		#endregion About

		#region BackgroundImage

		/// <summary>
		///	Gets or sets the background image of a control.
		/// </summary>
		public override Image BackgroundImage
		{
			get
			{
				return base.BackgroundImage;
			}
			set
			{
				base.BackgroundImage = value;
			}
		}

		#endregion BackgroundImage

		#region BackColor

		/// <summary>
		/// Not used.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override Color BackColor
		{
			get
			{
				return base.BackColor;
			}
			set
			{
				base.BackColor = value;
			}
		}

		#endregion BackColor

		#region ActualMaximumValue

		/// <summary>
		/// Gets the actual maximum value along the scale.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public double ActualMaximumValue
		{
			get
			{
				return this.Implementation.ActualMaximumValue;
			}
		}

		#endregion ActualMaximumValue

		#region ActualMinimumValue

		/// <summary>
		/// Gets the actual value is when the value needle is at the beginning of its course.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public double ActualMinimumValue
		{
			get
			{
				return this.Implementation.ActualMinimumValue;
			}
		}

		#endregion ActualMinimumValue

		#region Animating

		/// <summary>
		/// Gets a value indicating if the element is animating.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool Animating
		{
			get
			{
				return this.Implementation.Animating;
			}
		}

		#endregion Animating

		#region BackingBrush

		/// <summary>
		/// Gets or sets the brush drawn behind the linear scale.
		/// </summary>
		/// <value>The <see cref="Brush"/> to use for the rectangle backing.</value>
		/// <remarks>
		/// <p class="body">
		///	Set null to use a hollow rectangle.
		///	</p>
		/// </remarks>
		/// <seealso cref="UltraBulletGraph.BackingOutline"/>
		/// <seealso cref="UltraBulletGraph.BackingInnerExtent"/>
		/// <seealso cref="UltraBulletGraph.BackingOuterExtent"/>
		/// <seealso cref="UltraBulletGraph.BackingStrokeThickness"/>
		[LocalizedDescription("LD_UltraBulletGraph_P_BackingBrush")]
		public Brush BackingBrush
		{
			get
			{
				return _backingBrush;
			}
			set
			{
				// The wrapper brush is kept locally and only its converted form goes to the
				// implementation, so the getter returns the caller's instance. The reference check
				// skips the conversion when the same brush is set again.
				if (_backingBrush != value)
				{
					_backingBrush = value;
					// Brush.ToBrush converts the wrapper into the implementation's brush type.
					// Null is passed through to express "no brush".
					Implementation.BackingBrush = Brush.ToBrush(value);
				}
			}
		}
		/// <summary>
		/// Determines whether persistence content should be generated for the BackingBrush property.
		/// </summary>
		/// <returns> <b>true</b> if the BackingBrush property should be persisted, otherwise <b>false</b>.</returns>
		protected bool ShouldSerializeBackingBrush()
		{
			return BackingBrush != null;
		}

		/// <summary>
		/// Resets the BackingBrush property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetBackingBrush()
		{
			this.BackingBrush = null;
		}

		#endregion BackingBrush

		#region BackingInnerExtent

		/// <summary>
		/// Gets or sets the inner extent of the linear scale backing.
		/// </summary>
		/// <value>A value between 0 and 1.</value>
		/// <remarks>
		/// <p class="body">
		///	The inner extent refers to the closer of the two lateral lines used to define the linear scale backing as a proportion of the control dimensions.
		///	</p>
		/// </remarks>
		/// <seealso cref="UltraBulletGraph.BackingBrush"/>
		/// <seealso cref="UltraBulletGraph.BackingOutline"/>
		/// <seealso cref="UltraBulletGraph.BackingOuterExtent"/>
		/// <seealso cref="UltraBulletGraph.BackingStrokeThickness"/>
		[LocalizedDescription("LD_UltraBulletGraph_P_BackingInnerExtent")]
		public double BackingInnerExtent
		{
			get
			{
				return this.Implementation.BackingInnerExtent;
			}
			set
			{
				this.Implementation.BackingInnerExtent = value;
			}
		}
		/// <summary>
		/// Determines whether persistence content should be generated for the BackingInnerExtent property.
		/// </summary>
		/// <returns> <b>true</b> if the BackingInnerExtent property should be persisted, otherwise <b>false</b>.</returns>
		protected bool ShouldSerializeBackingInnerExtent()
		{
			// Equals on double compares exactly, so any value other than 0.0 is persisted.
			return !this.BackingInnerExtent.Equals(0.0d);
		}

		/// <summary>
		/// Resets the BackingInnerExtent property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetBackingInnerExtent()
		{
			this.BackingInnerExtent = 0.0d;
		}

		#endregion BackingInnerExtent

		#region BackingOuterExtent

		/// <summary>
		/// Gets or sets the outer extent of the linear scale backing.
		/// </summary>
		/// <value>A value between 0 and 1.</value>
		/// <remarks>
		/// <p class="body">
		///	The outer extent refers to the further of the two lateral lines used to define the linear scale backing as a proportion of the control dimensions.
		///	</p>
		/// </remarks>
		/// <seealso cref="UltraBulletGraph.BackingBrush"/>
		/// <seealso cref="UltraBulletGraph.BackingInnerExtent"/>
		/// <seealso cref="UltraBulletGraph.BackingOutline"/>
		/// <seealso cref="UltraBulletGraph.BackingStrokeThickness"/>
		[LocalizedDescription("LD_UltraBulletGraph_P_BackingOuterExtent")]
		public double BackingOuterExtent
		{
			get
			{
				return this.Implementation.BackingOuterExtent;
			}
			set
			{
				this.Implementation.BackingOuterExtent = value;
			}
		}
		/// <summary>
		/// Determines whether persistence content should be generated for the BackingOuterExtent property.
		/// </summary>
		/// <returns> <b>true</b> if the BackingOuterExtent property should be persisted, otherwise <b>false</b>.</returns>
		protected bool ShouldSerializeBackingOuterExtent()
		{
			return !this.BackingOuterExtent.Equals(1.0d);
		}

		/// <summary>
		/// Resets the BackingOuterExtent property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetBackingOuterExtent()
		{
			this.BackingOuterExtent = 1.0d;
		}

		#endregion BackingOuterExtent

		#region BackingOutline

		/// <summary>
		/// Gets or sets the brush used to outline the linear scale backing.
		/// </summary>
		/// <value>The <see cref="Brush"/> to use for the rectangle outline.</value>
		/// <seealso cref="UltraBulletGraph.BackingBrush"/>
		/// <seealso cref="UltraBulletGraph.BackingInnerExtent"/>
		/// <seealso cref="UltraBulletGraph.BackingOuterExtent"/>
		/// <seealso cref="UltraBulletGraph.BackingStrokeThickness"/>
		[LocalizedDescription("LD_UltraBulletGraph_P_BackingOutline")]
		public Brush BackingOutline
		{
			get
			{
				return _backingOutline;
			}
			set
			{
				if (_backingOutline != value)
				{
					_backingOutline = value;
					// The wrapper is stored and the converted brush is pushed only when the
					// reference changes.
					Implementation.BackingOutline = Brush.ToBrush(value);
				}
			}
		}
		/// <summary>
		/// Determines whether persistence content should be generated for the BackingOutline property.
		/// </summary>
		/// <returns> <b>true</b> if the BackingOutline property should be persisted, otherwise <b>false</b>.</returns>
		protected bool ShouldSerializeBackingOutline()
		{
			return BackingOutline != null;
		}

		/// <summary>
		/// Resets the BackingOutline property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetBackingOutline()
		{
			this.BackingOutline = null;
		}

		#endregion BackingOutline

		#region BackingStrokeThickness

		/// <summary>
		/// Gets or sets the width of the linear scale backing outline.
		/// </summary>
		/// <value>A value greater than zero.</value>
		/// <seealso cref="UltraBulletGraph.BackingBrush"/>
		/// <seealso cref="UltraBulletGraph.BackingInnerExtent"/>
		/// <seealso cref="UltraBulletGraph.BackingOuterExtent"/>
		/// <seealso cref="UltraBulletGraph.BackingOutline"/>
		[LocalizedDescription("LD_UltraBulletGraph_P_BackingStrokeThickness")]
		public double BackingStrokeThickness
		{
			get
			{
				return this.Implementation.BackingStrokeThickness;
			}
			set
			{
				this.Implementation.BackingStrokeThickness = value;
			}
		}
		/// <summary>
		/// Determines whether persistence content should be generated for the BackingStrokeThickness property.
		/// </summary>
		/// <returns> <b>true</b> if the BackingStrokeThickness property should be persisted, otherwise <b>false</b>.</returns>
		protected bool ShouldSerializeBackingStrokeThickness()
		{
			return !this.BackingStrokeThickness.Equals(2.0d);
		}

		/// <summary>
		/// Resets the BackingStrokeThickness property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetBackingStrokeThickness()
		{
			this.BackingStrokeThickness = 2.0d;
		}

		#endregion BackingStrokeThickness

		#region FontBrush

		/// <summary>
		/// Gets or sets the <see cref="Brush"/> of the font for the scale labels.
		/// </summary>
		/// <seealso cref="UltraBulletGraph.FontFamily"/>
		/// <seealso cref="UltraBulletGraph.FontSize"/>
		/// <seealso cref="UltraBulletGraph.FontStyle"/>
		[LocalizedDescription("LD_UltraBulletGraph_P_FontBrush")]
		public Brush FontBrush
		{
			get
			{
				return _fontBrush;
			}
			set
			{
				if (_fontBrush != value)
				{
					_fontBrush = value;
					Implementation.FontBrush = Brush.ToBrush(value);
				}
			}
		}
		/// <summary>
		/// Determines whether persistence content should be generated for the FontBrush property.
		/// </summary>
		/// <returns> <b>true</b> if the FontBrush property should be persisted, otherwise <b>false</b>.</returns>
		protected bool ShouldSerializeFontBrush()
		{
			return this.FontBrush != null;
		}

		/// <summary>
		/// Resets the FontBrush property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetFontBrush()
		{
			this.FontBrush = null;
		}

		#endregion FontBrush

		#region FontFamily
		/// <summary>
		/// Gets or sets the font family of the label text.
		/// </summary>
		/// <seealso cref="UltraBulletGraph.FontBrush"/>
		[LocalizedDescription("LD_UltraBulletGraph_P_FontFamily")]
		[Editor("System.Drawing.Design.FontNameEditor, System.Drawing.Design, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(System.Drawing.Design.UITypeEditor))]        
		[TypeConverter(typeof(System.Drawing.FontConverter.FontNameConverter))]
		public string FontFamily
		{

			get
			{
				// The fallback "Verdana" must equal the value tested in ShouldSerializeFontFamily
				// and set in ResetFontFamily.
				return APIConverters.GetFontFamily(this.Implementation.Font, "Verdana");
			}
			set
			{
				// Each font setter rebuilds the whole implementation font, passing the defaults
				// for the parts it does not set. The defaults "Verdana", 11.0 and Regular also
				// appear in the getters, ShouldSerialize and Reset methods, and all of these must
				// change together.
				this.Implementation.Font = APIConverters.SetFontFamily(this.Implementation.Font, value, 11.0, System.Drawing.FontStyle.Regular);
			}
		}
		/// <summary>
		/// Determines whether persistence content should be generated for the FontFamily property.
		/// </summary>
		/// <returns> <b>true</b> if the FontFamily property should be persisted, otherwise <b>false</b>.</returns>
		protected bool ShouldSerializeFontFamily()
		{
			return this.FontFamily != "Verdana";
		}

		/// <summary>
		/// Resets the FontFamily property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetFontFamily()
		{
			this.FontFamily = "Verdana";
		}

		#endregion FontFamily

		#region FontSize
		/// <summary>
		/// Gets or sets the font size of the label text.
		/// </summary>
		/// <seealso cref="UltraBulletGraph.FontBrush"/>
		[LocalizedDescription("LD_UltraBulletGraph_P_FontSize")]
		public double FontSize
		{
			get
			{
				// The fallback 11.0 must stay equal to the value in ShouldSerializeFontSize and
				// ResetFontSize.
				return APIConverters.GetFontSize(this.Implementation.Font, 11.0);
			}
			set
			{
				// Only the size changes here. "Verdana" and Regular are passed as the family and
				// style defaults, matching the FontFamily and FontStyle defaults.
				this.Implementation.Font = APIConverters.SetFontSize(this.Implementation.Font, value, "Verdana", System.Drawing.FontStyle.Regular);
			}
		}
		/// <summary>
		/// Determines whether persistence content should be generated for the FontSize property.
		/// </summary>
		/// <returns> <b>true</b> if the FontSize property should be persisted, otherwise <b>false</b>.</returns>
		protected bool ShouldSerializeFontSize()
		{
			return this.FontSize != 11.0;
		}

		/// <summary>
		/// Resets the FontSize property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetFontSize()
		{
			this.FontSize = 11.0;
		}

		#endregion FontSize
		#region FontStyle
		/// <summary>
		/// Gets or sets the font style of the labels.
		/// </summary>
		/// <seealso cref="UltraBulletGraph.FontBrush"/>
		[LocalizedDescription("LD_UltraBulletGraph_P_FontStyle")]
		public System.Drawing.FontStyle FontStyle
		{
			get
			{
				return APIConverters.GetFontStyle(this.Implementation.Font, System.Drawing.FontStyle.Regular);
			}
			set
			{
				// Only the style changes here. "Verdana" and 11.0 match the FontFamily and
				// FontSize defaults.
				this.Implementation.Font = APIConverters.SetFontStyle(this.Implementation.Font, value, "Verdana", 11.0);
			}
		}
		/// <summary>
		/// Determines whether persistence content should be generated for the FontStyle property.
		/// </summary>
		/// <returns> <b>true</b> if the FontStyle property should be persisted, otherwise <b>false</b>.</returns>
		protected bool ShouldSerializeFontStyle()
		{
			return this.FontStyle != System.Drawing.FontStyle.Regular;
		}

		/// <summary>
		/// Resets the FontStyle property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetFontStyle()
		{
			this.FontStyle = System.Drawing.FontStyle.Regular;
		}

		#endregion FontStyle

		#region Implementation

		internal XamBulletGraph Implementation
		{
			get
			{
				return _implementation;
			}
		}

		#endregion Implementation

		#region Interval

		/// <summary>
		/// Gets or sets the unit spacing between ticks along the linear scale.
		/// </summary>
		/// <value>A value conceptual to the linear scale or NaN.</value>
		/// <remarks>
		/// <p class="body">
		///	If not set, the scale will calculate an appropriate value.
		///	</p>
		/// </remarks>
		/// <seealso cref="UltraBulletGraph.LabelInterval"/>
		/// <seealso cref="UltraBulletGraph.TickStartExtent"/>
		/// <seealso cref="UltraBulletGraph.TickEndExtent"/>
		[LocalizedDescription("LD_UltraBulletGraph_P_Interval")]
		public double Interval
		{
			get
			{
				return this.Implementation.Interval;
			}
			set
			{
				this.Implementation.Interval = value;
			}
		}
		/// <summary>
		/// Determines whether persistence content should be generated for the Interval property.
		/// </summary>
		/// <returns> <b>true</b> if the Interval property should be persisted, otherwise <b>false</b>.</returns>
		protected bool ShouldSerializeInterval()
		{
			// double.Equals treats NaN as equal to NaN, while == does not. Writing this as
			// Interval != double.NaN would always be true and would persist the default.
			return !this.Interval.Equals(double.NaN);
		}

		/// <summary>
		/// Resets the Interval property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetInterval()
		{
			this.Interval = double.NaN;
		}

		#endregion Interval
		#region IsScaleInverted
		/// <summary>
		/// Gets or sets whether the scale values are displayed in reverse order.
		/// </summary>
		[LocalizedDescription("LD_UltraBulletGraph_P_IsScaleInverted")]
		public bool IsScaleInverted
		{
			get
			{
				return this.Implementation.IsScaleInverted;
			}
			set
			{
				this.Implementation.IsScaleInverted = value;
			}
		}
		/// <summary>
		/// Determines whether persistence content should be generated for the IsScaleInverted property.
		/// </summary>
		/// <returns> <b>true</b> if the IsScaleInverted property should be persisted, otherwise <b>false</b>.</returns>
		protected bool ShouldSerializeIsScaleInverted()
		{
			// Only true is persisted, because false is the default.
			return this.IsScaleInverted;
		}

		/// <summary>
		/// Resets the IsScaleInverted property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetIsScaleInverted()
		{
			this.IsScaleInverted = false;
		}

		#endregion IsScaleInverted

		#region InternalObject

		object UP.IWidgetExternalObject.InternalObject
		{
			// This is the counterpart of ExternalObject = this in the constructor: each side can
			// reach the other.
			get { return this.Implementation; }
		}

		#endregion InternalObject

		#region LabelExtent

		/// <summary>
		/// Gets or sets the proportion along the scale to place each label.
		/// </summary>
		/// <value>A value between -1 and 1 conceptual to the scale.</value>
		/// <remarks>
		/// <p class="body">
		///	The scale label extent property allows the developer to define how far along the scale each numeric label will be set relative to its value.
		///	The label extent value may be set with negative or positive values, causing the label to float either above or below depending on the linear scale orientation.
		///	For example, on a horizontal scale, the position of a label may be set above zero using a positive value e.g. +0.75, or below zero using a negative value e.g. -0.75.
		///	The value extent of a label pertains to the distance along the linear scale from the location point.
		///	</p>
		///	<p class="body">
		///	By default the property is set to a value of 0.0, which indicates that each numeric label will be set on the scale according to its value.
		///	</p>
		/// </remarks>
		/// <seealso cref="UltraBulletGraph.LabelFormat"/>
		/// <seealso cref="UltraBulletGraph.LabelFormatSpecifiers"/>
		/// <seealso cref="UltraBulletGraph.LabelInterval"/>
		/// <seealso cref="UltraBulletGraph.LabelsPostInitial"/>
		/// <seealso cref="UltraBulletGraph.LabelsPreTerminal"/>
		[LocalizedDescription("LD_UltraBulletGraph_P_LabelExtent")]
		public double LabelExtent
		{
			get
			{
				return this.Implementation.LabelExtent;
			}
			set
			{
				this.Implementation.LabelExtent = value;
			}
		}
		/// <summary>
		/// Determines whether persistence content should be generated for the LabelExtent property.
		/// </summary>
		/// <returns> <b>true</b> if the LabelExtent property should be persisted, otherwise <b>false</b>.</returns>
		protected bool ShouldSerializeLabelExtent()
		{
			return !this.LabelExtent.Equals(0.0d);
		}

		/// <summary>
		/// Resets the LabelExtent property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetLabelExtent()
		{
			this.LabelExtent = 0.0d;
		}

		#endregion LabelExtent

		#region LabelFormat
		/// <summary>
		/// Gets or sets the numeric format string used to format labels along the linear scale.
		/// </summary>
		/// <seealso cref="UltraBulletGraph.LabelExtent"/>
		/// <seealso cref="UltraBulletGraph.LabelInterval"/>
		/// <seealso cref="UltraBulletGraph.LabelsPostInitial"/>
		/// <seealso cref="UltraBulletGraph.LabelsPreTerminal"/>
		[LocalizedDescription("LD_UltraBulletGraph_P_LabelFormat")]
		public string LabelFormat
		{
			get
			{
				return this.Implementation.LabelFormat;
			}
			set
			{
				this.Implementation.LabelFormat = value;
			}
		}
		/// <summary>
		/// Determines whether persistence content should be generated for the LabelFormat property.
		/// </summary>
		/// <returns> <b>true</b> if the LabelFormat property should be persisted, otherwise <b>false</b>.</returns>
		protected bool ShouldSerializeLabelFormat()
		{
			// A null format is the default, and any non-null format string is persisted.
			return this.LabelFormat != null;
		}

		/// <summary>
		/// Resets the LabelFormat property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetLabelFormat()
		{
			this.LabelFormat = null;
		}

		#endregion LabelFormat
		#region LabelFormatSpecifiers

		/// <summary>
		/// Gets or sets the positional format strings to use when formatting label text.
		/// </summary>
		/// <seealso cref="UltraBulletGraph.LabelExtent"/>
		/// <seealso cref="UltraBulletGraph.LabelInterval"/>
		/// <seealso cref="UltraBulletGraph.LabelsPostInitial"/>
		/// <seealso cref="UltraBulletGraph.LabelsPreTerminal"/>
		[JsonAPITreatAsCollection("FormatSpecifier")]
		[LocalizedDescription("LD_UltraBulletGraph_P_LabelFormatSpecifiers")]
		public object[] LabelFormatSpecifiers
		{
			get
			{
				return this.Implementation.LabelFormatSpecifiers;
			}
			set
			{
				this.Implementation.LabelFormatSpecifiers = value;
			}
		}
		/// <summary>
		/// Determines whether persistence content should be generated for the LabelFormatSpecifiers property.
		/// </summary>
		/// <returns> <b>true</b> if the LabelFormatSpecifiers property should be persisted, otherwise <b>false</b>.</returns>
		protected bool ShouldSerializeLabelFormatSpecifiers()
		{
			// Any non-null array is persisted, including an empty one.
			return this.LabelFormatSpecifiers != null;
		}

		/// <summary>
		/// Resets the LabelFormatSpecifiers property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetLabelFormatSpecifiers()
		{
			this.LabelFormatSpecifiers = null;
		}

		#endregion LabelFormatSpecifiers
		#region LabelInterval

		/// <summary>
		/// Gets or sets the unit spacing between labels along the linear scale.
		/// </summary>
		/// <value>A double that must be divisible by the ticks interval into an evenly distributed whole number.</value>
		/// <remarks>
		/// <p class="body">
		///	The scale labels interval property allow the developer to define the number of labels to be placed along the linear scale and their respective unit spacing.
		///	Each unit of spacing pertains to the conceptual value measured along the scale. 
		///	By default the property is set to NaN, which indicates that each numeric label will be set relative in proportion to its value.
		///	</p>
		/// </remarks>
		/// <seealso cref="UltraBulletGraph.Interval"/>
		/// <seealso cref="UltraBulletGraph.LabelExtent"/>
		/// <seealso cref="UltraBulletGraph.LabelFormat"/>
		/// <seealso cref="UltraBulletGraph.LabelFormatSpecifiers"/>
		/// <seealso cref="UltraBulletGraph.LabelsPostInitial"/>
		/// <seealso cref="UltraBulletGraph.LabelsPreTerminal"/>
		[LocalizedDescription("LD_UltraBulletGraph_P_LabelInterval")]
		public double LabelInterval
		{
			get
			{
				return this.Implementation.LabelInterval;
			}
			set
			{
				this.Implementation.LabelInterval = value;
			}
		}
		/// <summary>
		/// Determines whether persistence content should be generated for the LabelInterval property.
		/// </summary>
		/// <returns> <b>true</b> if the LabelInterval property should be persisted, otherwise <b>false</b>.</returns>
		protected bool ShouldSerializeLabelInterval()
		{
			// Equals is used instead of != so that a NaN value, which is the default, compares
			// equal to double.NaN and is not persisted.
			return !this.LabelInterval.Equals(double.NaN);
		}

		/// <summary>
		/// Resets the LabelInterval property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetLabelInterval()
		{
			this.LabelInterval = double.NaN;
		}

		#endregion LabelInterval

		#region LabelsPostInitial
		/// <summary>
		/// Gets or sets the number of initial ticks to not draw labels for.
		/// </summary>
		/// <value>An integar valid for the linear scale.</value>
		/// <remarks>
		/// <p class="body">
		///	The scale label post initial property allows the developer to define the number of labels to skip from the start of the linear scale.
		///	It is applied in conjunction with the labels pre terminal property, which defines the ticks to be skipped from the end of the scale.
		///	By default the property is set to zero, which indicates that no labels are skipped.
		///	</p>
		/// </remarks>
		/// <seealso cref="UltraBulletGraph.LabelExtent"/>
		/// <seealso cref="UltraBulletGraph.LabelFormat"/>
		/// <seealso cref="UltraBulletGraph.LabelFormatSpecifiers"/>
		/// <seealso cref="UltraBulletGraph.LabelInterval"/>
		/// <seealso cref="UltraBulletGraph.LabelsPreTerminal"/>
		[LocalizedDescription("LD_UltraBulletGraph_P_LabelsPostInitial")]
		public double LabelsPostInitial
		{
			get
			{
				return this.Implementation.LabelsPostInitial;
			}
			set
			{
				this.Implementation.LabelsPostInitial = value;
			}
		}
		/// <summary>
		/// Determines whether persistence content should be generated for the LabelsPostInitial property.
		/// </summary>
		/// <returns> <b>true</b> if the LabelsPostInitial property should be persisted, otherwise <b>false</b>.</returns>
		protected bool ShouldSerializeLabelsPostInitial()
		{
			// Zero means no labels are skipped and is the default.
			return this.LabelsPostInitial != 0.0d;
		}

		/// <summary>
		/// Resets the LabelsPostInitial property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetLabelsPostInitial()
		{
			this.LabelsPostInitial = 0.0d;
		}

		#endregion LabelsPostInitial

		#region LabelsPreTerminal
		/// <summary>
		/// Gets or sets the number of terminal ticks to not draw labels for.
		/// </summary>
		/// <value>An integar valid for the linear scale.</value>
		/// <remarks>
		/// <p class="body">
		///	The scale label pre terminal property allows the developer to define the number of labels to skip from the end of the linear scale.
		///	It is applied in conjunction with the labels post initial property, which defines the ticks to be skipped from the start of the scale.
		///	By default the property is set to zero, which indicates that no labels are skipped.
		///	</p>
		/// </remarks>
		/// <seealso cref="UltraBulletGraph.LabelExtent"/>
		/// <seealso cref="UltraBulletGraph.LabelFormat"/>
		/// <seealso cref="UltraBulletGraph.LabelFormatSpecifiers"/>
		/// <seealso cref="UltraBulletGraph.LabelInterval"/>
		/// <seealso cref="UltraBulletGraph.LabelsPostInitial"/>
		[LocalizedDescription("LD_UltraBulletGraph_P_LabelsPreTerminal")]
		public double LabelsPreTerminal
		{
			get
			{
				return this.Implementation.LabelsPreTerminal;
			}
			set
			{
				this.Implementation.LabelsPreTerminal = value;
			}
		}
		/// <summary>
		/// Determines whether persistence content should be generated for the LabelsPreTerminal property.
		/// </summary>
		/// <returns> <b>true</b> if the LabelsPreTerminal property should be persisted, otherwise <b>false</b>.</returns>
		protected bool ShouldSerializeLabelsPreTerminal()
		{
			return !this.LabelsPreTerminal.Equals(0.0d);
		}

		/// <summary>
		/// Resets the LabelsPreTerminal property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetLabelsPreTerminal()
		{
			this.LabelsPreTerminal = 0.0d;
		}

		#endregion LabelsPreTerminal

		#region MaximumValue

		/// <summary>
		/// Gets or sets the maximum value of the linear scale.
		/// </summary>
		/// <value>A double greater than the minimum value and its interval.</value>
		/// <remarks>
		/// <p class="body">
		///	The linear scale maximum value property defines the terminal measure of the linear scale.
		///	It is the corresponding value in which the pointer reaches the end of the linear scale.
		///	By default the property is set to a value of 100.0, i.e., the linear scale spans a 0 to 100 range.
		///	</p>
		/// </remarks>
		/// <seealso cref="UltraBulletGraph.MinimumValue"/>
		[LocalizedDescription("LD_UltraBulletGraph_P_MaximumValue")]
		public double MaximumValue
		{
			get
			{
				return this.Implementation.MaximumValue;
			}
			set
			{
				this.Implementation.MaximumValue = value;
			}
		}
		/// <summary>
		/// Determines whether persistence content should be generated for the MaximumValue property.
		/// </summary>
		/// <returns> <b>true</b> if the MaximumValue property should be persisted, otherwise <b>false</b>.</returns>
		protected bool ShouldSerializeMaximumValue()
		{
			// The default scale runs from 0 to 100. A maximum of exactly 100.0 is not persisted.
			return !this.MaximumValue.Equals(100.0d);
		}

		/// <summary>
		/// Resets the MaximumValue property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMaximumValue()
		{
			this.MaximumValue = 100.0d;
		}

		#endregion MaximumValue

		#region MinimumValue

		/// <summary>
		/// Gets or sets the minimum value of the linear scale.
		/// </summary>
		/// <value>A double less than the maximum value and its interval.</value>
		/// <remarks>
		/// <p class="body">
		///	The linear scale minimum value property defines the initial measure of the linear scale.
		///	It is the corresponding value at the start of the linear scale.
		///	By default the property is set to a value of 0.0, i.e., the linear scale spans a 0 to 100 range.
		///	</p>
		/// </remarks>
		/// <seealso cref="UltraBulletGraph.MaximumValue"/>
		[LocalizedDescription("LD_UltraBulletGraph_P_MinimumValue")]
		public double MinimumValue
		{
			get
			{
				return this.Implementation.MinimumValue;
			}
			set
			{
				this.Implementation.MinimumValue = value;
			}
		}
		/// <summary>
		/// Determines whether persistence content should be generated for the MinimumValue property.
		/// </summary>
		/// <returns> <b>true</b> if the MinimumValue property should be persisted, otherwise <b>false</b>.</returns>
		protected bool ShouldSerializeMinimumValue()
		{
			// Zero is the default minimum of the scale and is not persisted.
			return !this.MinimumValue.Equals(0.0d);
		}

		/// <summary>
		/// Resets the MinimumValue property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMinimumValue()
		{
			this.MinimumValue = 0.0d;
		}

		#endregion MinimumValue

		#region MinorTickBrush

		/// <summary>
		/// Gets or sets the <see cref="Brush"/> object used to draw the minor ticks of the linear scale.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// Set null to use the tick brush.
		/// </p>
		/// </remarks>
		/// <value>The <see cref="Brush"/> to use for the scale tick marks.</value>
		/// <seealso cref="UltraBulletGraph.TickBrush"/>
		/// <seealso cref="UltraBulletGraph.MinorTickCount"/>
		/// <seealso cref="UltraBulletGraph.MinorTickEndExtent"/>
		/// <seealso cref="UltraBulletGraph.MinorTickStartExtent"/>
		/// <seealso cref="UltraBulletGraph.MinorTickStrokeThickness"/>
		[LocalizedDescription("LD_UltraBulletGraph_P_MinorTickBrush")]
		public Brush MinorTickBrush
		{
			get
			{
				return _minorTickBrush;
			}
			set
			{
				if (_minorTickBrush != value)
				{
					_minorTickBrush = value;
					// Null is the default. By this property's own remarks, the tick brush is then
					// used for the minor ticks.
					Implementation.MinorTickBrush = Brush.ToBrush(value);
				}
			}
		}
		/// <summary>
		/// Determines whether persistence content should be generated for the MinorTickBrush property.
		/// </summary>
		/// <returns> <b>true</b> if the MinorTickBrush property should be persisted, otherwise <b>false</b>.</returns>
		protected bool ShouldSerializeMinorTickBrush()
		{
			return MinorTickBrush != null;
		}

		/// <summary>
		/// Resets the MinorTickBrush property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMinorTickBrush()
		{
			this.MinorTickBrush = null;
		}

		#endregion MinorTickBrush

		#region MinorTickCount

		/// <summary>
		/// Gets or sets the number of minor ticks drawn between each major tick.
		/// </summary>
		/// <value>An integer greater than or equal to 0.</value>
		/// <seealso cref="UltraBulletGraph.MinorTickBrush"/>
		/// <seealso cref="UltraBulletGraph.MinorTickEndExtent"/>
		/// <seealso cref="UltraBulletGraph.MinorTickStartExtent"/>
		/// <seealso cref="UltraBulletGraph.MinorTickStrokeThickness"/>
		[LocalizedDescription("LD_UltraBulletGraph_P_MinorTickCount")]
		public double MinorTickCount
		{
			get
			{
				return this.Implementation.MinorTickCount;
			}
			set
			{
				this.Implementation.MinorTickCount = value;
			}
		}
		/// <summary>
		/// Determines whether persistence content should be generated for the MinorTickCount property.
		/// </summary>
		/// <returns> <b>true</b> if the MinorTickCount property should be persisted, otherwise <b>false</b>.</returns>
		protected bool ShouldSerializeMinorTickCount()
		{
			// Three minor ticks between major ticks is the default.
			return !this.MinorTickCount.Equals(3.0d);
		}

		/// <summary>
		/// Resets the MinorTickCount property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMinorTickCount()
		{
			this.MinorTickCount = 3.0d;
		}

		#endregion MinorTickCount

		#region MinorTickEndExtent

		/// <summary>
		/// Gets or sets the minor tick's end extent location from the linear scale baseline.
		/// </summary>
		/// <value>A value conceptual to the linear scale (double).</value>
		/// <seealso cref="UltraBulletGraph.Orientation"/>
		/// <seealso cref="UltraBulletGraph.MinorTickBrush"/>
		/// <seealso cref="UltraBulletGraph.MinorTickCount"/>
		/// <seealso cref="UltraBulletGraph.MinorTickStartExtent"/>
		/// <seealso cref="UltraBulletGraph.MinorTickStrokeThickness"/>
		[LocalizedDescription("LD_UltraBulletGraph_P_MinorTickEndExtent")]
		public double MinorTickEndExtent
		{
			get
			{
				return this.Implementation.MinorTickEndExtent;
			}
			set
			{
				this.Implementation.MinorTickEndExtent = value;
			}
		}
		/// <summary>
		/// Determines whether persistence content should be generated for the MinorTickEndExtent property.
		/// </summary>
		/// <returns> <b>true</b> if the MinorTickEndExtent property should be persisted, otherwise <b>false</b>.</returns>
		protected bool ShouldSerializeMinorTickEndExtent()
		{
			return !this.MinorTickEndExtent.Equals(0.2d);
		}

		/// <summary>
		/// Resets the MinorTickEndExtent property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMinorTickEndExtent()
		{
			this.MinorTickEndExtent = 0.2d;
		}

		#endregion MinorTickEndExtent

		#region MinorTickStartExtent

		/// <summary>
		/// Gets or sets the minor tick's start extent location from the linear scale baseline.
		/// </summary>
		/// <value>A value conceptual to the linear scale (double).</value>
		/// <seealso cref="UltraBulletGraph.MinorTickBrush"/>
		/// <seealso cref="UltraBulletGraph.MinorTickCount"/>
		/// <seealso cref="UltraBulletGraph.MinorTickEndExtent"/>
		/// <seealso cref="UltraBulletGraph.MinorTickStrokeThickness"/>
		[LocalizedDescription("LD_UltraBulletGraph_P_MinorTickStartExtent")]
		public double MinorTickStartExtent
		{
			get
			{
				return this.Implementation.MinorTickStartExtent;
			}
			set
			{
				this.Implementation.MinorTickStartExtent = value;
			}
		}
		/// <summary>
		/// Determines whether persistence content should be generated for the MinorTickStartExtent property.
		/// </summary>
		/// <returns> <b>true</b> if the MinorTickStartExtent property should be persisted, otherwise <b>false</b>.</returns>
		protected bool ShouldSerializeMinorTickStartExtent()
		{
			return !this.MinorTickStartExtent.Equals(0.1d);
		}

		/// <summary>
		/// Resets the MinorTickStartExtent property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMinorTickStartExtent()
		{
			this.MinorTickStartExtent = 0.1d;
		}

		#endregion MinorTickStartExtent

		#region MinorTickStrokeThickness

		/// <summary>
		/// Gets or sets the width of the minor ticks along the linear scale.
		/// </summary>
		/// <value>A value greater than zero.</value>
		/// <seealso cref="UltraBulletGraph.MinorTickBrush"/>
		/// <seealso cref="UltraBulletGraph.MinorTickCount"/>
		/// <seealso cref="UltraBulletGraph.MinorTickEndExtent"/>
		/// <seealso cref="UltraBulletGraph.MinorTickStartExtent"/>
		[LocalizedDescription("LD_UltraBulletGraph_P_MinorTickStrokeThickness")]
		public double MinorTickStrokeThickness
		{
			get
			{
				return this.Implementation.MinorTickStrokeThickness;
			}
			set
			{
				this.Implementation.MinorTickStrokeThickness = value;
			}
		}
		/// <summary>
		/// Determines whether persistence content should be generated for the MinorTickStrokeThickness property.
		/// </summary>
		/// <returns> <b>true</b> if the MinorTickStrokeThickness property should be persisted, otherwise <b>false</b>.</returns>
		protected bool ShouldSerializeMinorTickStrokeThickness()
		{
			return !this.MinorTickStrokeThickness.Equals(1.0d);
		}

		/// <summary>
		/// Resets the MinorTickStrokeThickness property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMinorTickStrokeThickness()
		{
			this.MinorTickStrokeThickness = 1.0d;
		}

		#endregion MinorTickStrokeThickness

		#region Orientation

		/// <summary>
		/// Gets or sets the layout of the horizontal or vertically orientated linear scale.
		/// </summary>
		/// <seealso cref="UltraBulletGraph.IsScaleInverted"/>
		[LocalizedDescription("LD_UltraBulletGraph_P_Orientation")]
		public LinearScaleOrientation Orientation
		{
			get
			{
				// The value is cast between two LinearScaleOrientation enums in different
				// namespaces. This relies on both enums having the same numeric value for each
				// member.
				return (LinearScaleOrientation)this.Implementation.Orientation;
			}
			set
			{
				// The cast depends on matching underlying values between the public enum and the
				// internal one. Adding or reordering members in one enum would break the mapping.
				this.Implementation.Orientation = (Infragistics.Controls.Gauges.LinearScaleOrientation)value;
			}
		}

		/// <summary>
		/// Determines whether persistence content should be generated for the Orientation property.
		/// </summary>
		/// <returns> <b>true</b> if the Orientation property should be persisted, otherwise <b>false</b>.</returns>
		protected bool ShouldSerializeOrientation()
		{
			// Horizontal is the default and is not persisted.
			return this.Orientation != LinearScaleOrientation.Horizontal;
		}

		/// <summary>
		/// Resets the Orientation property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetOrientation()
		{
			this.Orientation = LinearScaleOrientation.Horizontal;
		}

		#endregion Orientation

		#region RangeInnerExtent
		/// <summary>
		/// Gets or sets the inner extent of each range on the linear scale.
		/// </summary>
		/// <value>A value between 0 and 1.</value>
		/// <remarks>
		/// <p class="body">
		///	The range inner extent defines the inner most portion of each range along the linear scale.
		///	It is defined as a proportion of the gauge dimension. The property is applied to all the ranges and can only be set from the container.
		///	By default the property is set to a value of 0.2.
		///	</p>
		/// </remarks>
		/// <seealso cref="LinearGraphRange.InnerExtent"/>
		/// <seealso cref="UltraBulletGraph.RangeBrushes"/>
		/// <seealso cref="UltraBulletGraph.RangeOutlines"/>
		/// <seealso cref="UltraBulletGraph.RangeOuterExtent"/>
		/// <seealso cref="UltraBulletGraph.ScaleBackgroundBrush"/>
		/// <seealso cref="UltraBulletGraph.ScaleBackgroundOutline"/>
		/// <seealso cref="UltraBulletGraph.ScaleBackgroundThickness"/>
		/// <seealso cref="UltraBulletGraph.ScaleStartExtent"/>
		/// <seealso cref="UltraBulletGraph.ScaleEndExtent"/>
		[LocalizedDescription("LD_UltraBulletGraph_P_RangeInnerExtent")]
		public double RangeInnerExtent
		{
			get
			{
				return this.Implementation.RangeInnerExtent;
			}
			set
			{
				this.Implementation.RangeInnerExtent = value;
			}
		}
		/// <summary>
		/// Determines whether persistence content should be generated for the RangeInnerExtent property.
		/// </summary>
		/// <returns> <b>true</b> if the RangeInnerExtent property should be persisted, otherwise <b>false</b>.</returns>
		protected bool ShouldSerializeRangeInnerExtent()
		{
			// The comparison is exact. A value that differs from 0.2 only by rounding is still
			// persisted.
			return this.RangeInnerExtent != 0.2;
		}

		/// <summary>
		/// Resets the RangeInnerExtent property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetRangeInnerExtent()
		{
			this.RangeInnerExtent = 0.2;
		}

		#endregion RangeInnerExtent

		#region Ranges

		/// <summary>
		/// Gets a collection of ranges, used to define unique segments along the linear scale.
		/// </summary>
		/// <value>A <see cref="LinearGraphRangeCollection"/>.</value>
		/// <seealso cref="UltraBulletGraph.RangeBrushes"/>
		/// <seealso cref="UltraBulletGraph.RangeOutlines"/>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[LocalizedDescription("LD_UltraBulletGraph_P_Ranges")]
		[LocalizedCategory("LC_Collection")]
		public LinearGraphRangeCollection Ranges
		{
			get
			{
				if (this.ranges == null)
				{
					// The wrapper is created lazily around the implementation's own range
					// collection and then reused, so edits through it reach the implementation.
					this.ranges = new LinearGraphRangeCollection(this.Implementation.Ranges);
				}
				return this.ranges;
			}
		}

		/// <summary>
		/// Determines whether persistence content should be generated for the Ranges property.
		/// </summary>
		/// <returns> <b>true</b> if the Ranges property should be persisted, otherwise <b>false</b>.</returns>
		protected bool ShouldSerializeRanges()
		{
			// This checks the field rather than the property, so asking whether to serialize never
			// creates the wrapper collection. A wrapper that was never created counts as empty.
			return this.ranges != null && this.ranges.Count > 0;
		}

		/// <summary>
		/// Resets the Ranges property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetRanges()
		{
			// Clearing happens only when the wrapper exists and holds items. If the wrapper was
			// never created, nothing is cleared.
			if (this.ShouldSerializeRanges())
				this.ranges.Clear();
		}
		#endregion Ranges

		#region RangeBrushes
		/// <summary>
		/// Gets or sets the collection of <see cref="Brush"/> objects used to fill each range along the linear scale.
		/// </summary>
		/// <value> A <see cref="BrushCollection"/>.</value>
		/// <remarks>
		/// <p class="body">
		///	The fill brushes property allows the developer to define the collection of brushes used to display each range along the linear scale.
		///	By default the property is set to the datavisualization styles color individually adjusted for normal, warning, and critical linear graph range configurations.
		///	</p>
		/// </remarks>
		/// <seealso cref="UltraBulletGraph.Ranges"/>
		/// <seealso cref="UltraBulletGraph.RangeOutlines"/>
		[LocalizedCategory("LC_Collection")]
		[LocalizedDescription("LD_UltraBulletGraph_P_RangeBrushes")]
		public BrushCollection RangeBrushes
		{
			get
			{
				if (this.rangeBrushes == null)
				{
					// The wrapper is created once, over the implementation's current RangeBrushes,
					// and the same instance is returned afterwards.
					this.rangeBrushes = new BrushCollection(this.Implementation.RangeBrushes, this.SyncImmediately);

					// If the BrushCollection is not going to sync immediately, track it so
					// that it can be synced when initialization is complete
					if (!this.SyncImmediately)
					{
						this.brushesToSync.Add(this.rangeBrushes);
					}
				}
				return this.rangeBrushes;
			}
			set
			{
				// The check is by reference: assigning the same collection again does nothing.
				// Null clears the implementation's brushes instead of restoring the defaults;
				// ResetRangeBrushes does the restoring.
				if (this.rangeBrushes != value)
				{
					this.rangeBrushes = value;

					if (this.rangeBrushes != null)
					{
						this.Implementation.RangeBrushes = this.rangeBrushes.Target;
					}
					else
					{
						this.Implementation.RangeBrushes = null;
					}
				}
			}
		}
		/// <summary>
		/// Determines whether persistence content should be generated for the RangeBrushes property.
		/// </summary>
		/// <returns> <b>true</b> if the RangeBrushes property should be persisted, otherwise <b>false</b>.</returns>
		protected bool ShouldSerializeRangeBrushes()
		{
			// Reading RangeBrushes here creates the wrapper collection if none exists yet, so this
			// check can itself add an entry to brushesToSync during initialization.
			return !BrushCollection.IsSameAs(this.RangeBrushes, this.DefaultRangeBrushes);
		}
		/// <summary>
		/// Resets the RangeBrushes property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetRangeBrushes()
		{
			// A clone is assigned instead of DefaultRangeBrushes itself, because that cached
			// collection is the baseline ShouldSerializeRangeBrushes compares against. Sharing it
			// would let edits to the live collection change the baseline.
			this.RangeBrushes = this.DefaultRangeBrushes.CloneInternal();
		}

		#endregion RangeBrushes

		#region RangeOutlines
		/// <summary>
		/// Gets or sets the collection of <see cref="Brush"/> objects used to outline each segment of the linear scale.
		/// </summary>
		/// <value> A <see cref="BrushCollection"/>.</value>
		/// <remarks>
		/// <p class="body">
		///	The outline brushes property represents a collection of Brushes used to display the outline of each linear scale range.
		///	By default the property is set to the datavisualization styles color individually adjusted for normal, warning, and critical linear graph range configurations.
		///	</p>
		/// </remarks>
		/// <seealso cref="UltraBulletGraph.Ranges"/>
		/// <seealso cref="UltraBulletGraph.RangeBrushes"/>
		[LocalizedCategory("LC_Collection")]
		[LocalizedDescription("LD_UltraBulletGraph_P_RangeOutlines")]
		public BrushCollection RangeOutlines
		{
			get
			{
				if (this.rangeOutlines == null)
				{
					this.rangeOutlines = new BrushCollection(this.Implementation.RangeOutlines, this.SyncImmediately);

					// If the BrushCollection is not going to sync immediately, track it so
					// that it can be synced when initialization is complete
					if (!this.SyncImmediately)
					{
						this.brushesToSync.Add(this.rangeOutlines);
					}
				}
				return this.rangeOutlines;
			}
			set
			{
				// The check is by reference. Null clears the implementation's outlines, and a
				// non-null collection hands its Target to the implementation.
				if (this.rangeOutlines != value)
				{
					this.rangeOutlines = value;

					if (this.rangeOutlines != null)
					{
						this.Implementation.RangeOutlines = this.rangeOutlines.Target;
					}
					else
					{
						this.Implementation.RangeOutlines = null;
					}
				}
			}
		}
		/// <summary>
		/// Determines whether persistence content should be generated for the RangeOutlines property.
		/// </summary>
		/// <returns> <b>true</b> if the RangeOutlines property should be persisted, otherwise <b>false</b>.</returns>
		protected bool ShouldSerializeRangeOutlines()
		{
			// Reading RangeOutlines creates the wrapper on first use. Persisting happens only when
			// its contents differ from the implementation's default outlines.
			return !BrushCollection.IsSameAs(this.RangeOutlines, this.DefaultRangeOutlines);
		}
		/// <summary>
		/// Resets the RangeOutlines property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetRangeOutlines()
		{
			// The clone keeps DefaultRangeOutlines apart from the live collection that users edit.
			// DefaultRangeOutlines is the baseline for ShouldSerializeRangeOutlines.
			this.RangeOutlines = this.DefaultRangeOutlines.CloneInternal();
		}

		#endregion RangeOutlines
		#region RangeOuterExtent
		/// <summary>
		/// Gets or sets the outer extent of each segment on the linear scale.
		/// </summary>
		/// <value>A value between 0 and 1.</value>
		/// <remarks>
		/// <p class="body">
		///	The range outer extent defines the outer most portion of each range along the linear scale.
		///	It is a proportion of the gauge dimension and may only be set from the container.
		///	By default the property is set to a value of 0.95, which indicates that span of each range will be less than the linear scale.
		///	</p>
		/// </remarks>
		/// <seealso cref="UltraBulletGraph.Ranges"/>
		/// <seealso cref="UltraBulletGraph.RangeBrushes"/>
		/// <seealso cref="UltraBulletGraph.RangeOutlines"/>
		/// <seealso cref="UltraBulletGraph.RangeInnerExtent"/>
		/// <seealso cref="UltraBulletGraph.ScaleBackgroundBrush"/>
		/// <seealso cref="UltraBulletGraph.ScaleBackgroundOutline"/>
		/// <seealso cref="UltraBulletGraph.ScaleBackgroundThickness"/>
		/// <seealso cref="UltraBulletGraph.ScaleStartExtent"/>
		/// <seealso cref="UltraBulletGraph.ScaleEndExtent"/>
		[LocalizedDescription("LD_UltraBulletGraph_P_RangeOuterExtent")]
		public double RangeOuterExtent
		{
			get
			{
				return this.Implementation.RangeOuterExtent;
			}
			set
			{
				this.Implementation.RangeOuterExtent = value;
			}
		}
		/// <summary>
		/// Determines whether persistence content should be generated for the RangeOuterExtent property.
		/// </summary>
		/// <returns> <b>true</b> if the RangeOuterExtent property should be persisted, otherwise <b>false</b>.</returns>
		protected bool ShouldSerializeRangeOuterExtent()
		{
			return !this.RangeOuterExtent.Equals(0.95d);
		}

		/// <summary>
		/// Resets the RangeOuterExtent property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetRangeOuterExtent()
		{
			this.RangeOuterExtent = 0.95d;
		}

		#endregion RangeOuterExtent
		#region ScaleBackgroundBrush

		/// <summary>
		/// Gets or sets the <see cref="Brush"/> to draw the background of the linear scale.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		///	Set null to use a hollow brush.
		///	</p>
		/// </remarks>
		/// <value>The <see cref="Brush"/> to use for the scale background.</value>
		/// <seealso cref="UltraBulletGraph.ScaleBackgroundOutline"/>
		/// <seealso cref="UltraBulletGraph.ScaleBackgroundThickness"/>
		/// <seealso cref="UltraBulletGraph.ScaleStartExtent"/>
		/// <seealso cref="UltraBulletGraph.ScaleEndExtent"/>
		[LocalizedDescription("LD_UltraBulletGraph_P_ScaleBackgroundBrush")]
		public Brush ScaleBackgroundBrush
		{
			get
			{
				return _scaleBackgroundBrush;
			}
			set
			{
				if (_scaleBackgroundBrush != value)
				{
					_scaleBackgroundBrush = value;
					// The wrapper is stored for the getter, while the implementation receives the
					// converted brush.
					Implementation.ScaleBackgroundBrush = Brush.ToBrush(value);
				}
			}
		}
		/// <summary>
		/// Determines whether persistence content should be generated for the ScaleBackgroundBrush property.
		/// </summary>
		/// <returns> <b>true</b> if the ScaleBackgroundBrush property should be persisted, otherwise <b>false</b>.</returns>
		protected bool ShouldSerializeScaleBackgroundBrush()
		{
			return this.ScaleBackgroundBrush != null;
		}

		/// <summary>
		/// Resets the ScaleBackgroundBrush property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetScaleBackgroundBrush()
		{
			this.ScaleBackgroundBrush = null;
		}

		#endregion ScaleBackgroundBrush

		#region ScaleBackgroundOutline

		/// <summary>
		/// Gets or sets the brush <see cref="Brush"/> to draw the border around the background of the linear scale.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		///	Set null for no outline.
		///	</p>
		/// </remarks>
		/// <value>The <see cref="Brush"/> to use for the scale background outline.</value>
		/// <seealso cref="UltraBulletGraph.ScaleBackgroundBrush"/>
		/// <seealso cref="UltraBulletGraph.ScaleBackgroundThickness"/>
		/// <seealso cref="UltraBulletGraph.ScaleStartExtent"/>
		/// <seealso cref="UltraBulletGraph.ScaleEndExtent"/>
		[LocalizedDescription("LD_UltraBulletGraph_P_ScaleBackgroundOutline")]
		public Brush ScaleBackgroundOutline
		{
			get
			{
				return _scaleBackgroundOutline;
			}
			set
			{
				if (_scaleBackgroundOutline != value)
				{
					_scaleBackgroundOutline = value;
					Implementation.ScaleBackgroundOutline = Brush.ToBrush(value);
				}
			}
		}
		/// <summary>
		/// Determines whether persistence content should be generated for the ScaleBackgroundOutline property.
		/// </summary>
		/// <returns> <b>true</b> if the ScaleBackgroundOutline property should be persisted, otherwise <b>false</b>.</returns>
		protected bool ShouldSerializeScaleBackgroundOutline()
		{
			return this.ScaleBackgroundOutline != null;
		}

		/// <summary>
		/// Resets the ScaleBackgroundOutline property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetScaleBackgroundOutline()
		{
			this.ScaleBackgroundOutline = null;
		}

		#endregion ScaleBackgroundOutline

		#region ScaleBackgroundThickness

		/// <summary>
		/// Gets or sets the thickness of the border around the background of the linear scale.
		/// </summary>
		/// <value>A pixel thickness greater than or equal to zero.</value>
		/// <seealso cref="UltraBulletGraph.ScaleBackgroundBrush"/>
		/// <seealso cref="UltraBulletGraph.ScaleBackgroundOutline"/>
		/// <seealso cref="UltraBulletGraph.ScaleStartExtent"/>
		/// <seealso cref="UltraBulletGraph.ScaleEndExtent"/>
		[LocalizedDescription("LD_UltraBulletGraph_P_ScaleBackgroundThickness")]
		public double ScaleBackgroundThickness
		{
			get
			{
				return this.Implementation.ScaleBackgroundThickness;
			}
			set
			{
				this.Implementation.ScaleBackgroundThickness = value;
			}
		}
		/// <summary>
		/// Determines whether persistence content should be generated for the ScaleBackgroundThickness property.
		/// </summary>
		/// <returns> <b>true</b> if the ScaleBackgroundThickness property should be persisted, otherwise <b>false</b>.</returns>
		protected bool ShouldSerializeScaleBackgroundThickness()
		{
			return !this.ScaleBackgroundThickness.Equals(1.0d);
		}

		/// <summary>
		/// Resets the ScaleBackgroundThickness property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetScaleBackgroundThickness()
		{
			this.ScaleBackgroundThickness = 1.0d;
		}

		#endregion ScaleBackgroundThickness

		#region ScaleEndExtent
		/// <summary>
		/// Gets or sets the end extent of the scale's background area.
		/// </summary>
		/// <value>A value between 0 and 1.</value>
		/// <seealso cref="UltraBulletGraph.RangeBrushes"/>
		/// <seealso cref="UltraBulletGraph.RangeOutlines"/>
		/// <seealso cref="UltraBulletGraph.RangeInnerExtent"/>
		/// <seealso cref="UltraBulletGraph.RangeOuterExtent"/>
		/// <seealso cref="UltraBulletGraph.ScaleBackgroundBrush"/>
		/// <seealso cref="UltraBulletGraph.ScaleBackgroundOutline"/>
		/// <seealso cref="UltraBulletGraph.ScaleBackgroundThickness"/>
		/// <seealso cref="UltraBulletGraph.ScaleStartExtent"/>
		[LocalizedDescription("LD_UltraBulletGraph_P_ScaleEndExtent")]
		public double ScaleEndExtent
		{
			get
			{
				return this.Implementation.ScaleEndExtent;
			}
			set
			{
				this.Implementation.ScaleEndExtent = value;
			}
		}
		/// <summary>
		/// Determines whether persistence content should be generated for the ScaleEndExtent property.
		/// </summary>
		/// <returns> <b>true</b> if the ScaleEndExtent property should be persisted, otherwise <b>false</b>.</returns>
		protected bool ShouldSerializeScaleEndExtent()
		{
			return !this.ScaleEndExtent.Equals(0.95);
		}

		/// <summary>
		/// Resets the ScaleEndExtent property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetScaleEndExtent()
		{
			this.ScaleEndExtent = 0.95;
		}

		#endregion ScaleEndExtent

		#region ScaleStartExtent
		/// <summary>
		/// Gets or sets the start extent of the scale's background area.
		/// </summary>
		/// <value>A value between 0 and 1.</value>
		/// <seealso cref="UltraBulletGraph.RangeBrushes"/>
		/// <seealso cref="UltraBulletGraph.RangeOutlines"/>
		/// <seealso cref="UltraBulletGraph.RangeInnerExtent"/>
		/// <seealso cref="UltraBulletGraph.RangeOuterExtent"/>
		/// <seealso cref="UltraBulletGraph.ScaleBackgroundBrush"/>
		/// <seealso cref="UltraBulletGraph.ScaleBackgroundOutline"/>
		/// <seealso cref="UltraBulletGraph.ScaleBackgroundThickness"/>
		/// <seealso cref="UltraBulletGraph.ScaleEndExtent"/>
		[LocalizedDescription("LD_UltraBulletGraph_P_ScaleStartExtent")]
		public double ScaleStartExtent
		{
			get
			{
				return this.Implementation.ScaleStartExtent;
			}
			set
			{
				this.Implementation.ScaleStartExtent = value;
			}
		}
		/// <summary>
		/// Determines whether persistence content should be generated for the ScaleStartExtent property.
		/// </summary>
		/// <returns> <b>true</b> if the ScaleStartExtent property should be persisted, otherwise <b>false</b>.</returns>
		protected bool ShouldSerializeScaleStartExtent()
		{
			return !this.ScaleStartExtent.Equals(0.05);
		}

		/// <summary>
		/// Resets the ScaleStartExtent property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetScaleStartExtent()
		{
			this.ScaleStartExtent = 0.05;
		}

		#endregion ScaleStartExtent

		#region TargetValue

		/// <summary>
		/// Gets or set a value the target element is to measure progress to.
		/// </summary>
		/// <value>A double or NaN.</value>
		/// <remarks>
		/// <p class="body">
		///	The target value property allows the developer to define where the target element should be located along the linear scale.
		///	Locating a target value helps to further define reference benchmarks ie: 75% of maximum SLA's. 
		///	As with all of the linear scale elements, the target value is measured a conceptual value along the scale. 
		///	By default the property is set to NaN, which indicates the absence of a target value.
		///	</p>
		/// </remarks>
		/// <seealso cref="UltraBulletGraph.Value"/>
		/// <seealso cref="UltraBulletGraph.TargetValueBreadth"/>
		/// <seealso cref="UltraBulletGraph.TargetValueBrush"/>
		/// <seealso cref="UltraBulletGraph.TargetValueInnerExtent"/>
		/// <seealso cref="UltraBulletGraph.TargetValueName"/>
		/// <seealso cref="UltraBulletGraph.TargetValueOuterExtent"/>
		/// <seealso cref="UltraBulletGraph.TargetValueOutline"/>
		/// <seealso cref="UltraBulletGraph.TargetValueStrokeThickness"/>
		[LocalizedDescription("LD_UltraBulletGraph_P_TargetValue")]
		public double TargetValue
		{
			get
			{
				return this.Implementation.TargetValue;
			}
			set
			{
				this.Implementation.TargetValue = value;
			}
		}
		/// <summary>
		/// Determines whether persistence content should be generated for the TargetValue property.
		/// </summary>
		/// <returns> <b>true</b> if the TargetValue property should be persisted, otherwise <b>false</b>.</returns>
		protected bool ShouldSerializeTargetValue()
		{
			// The NaN default, meaning no target, is detected with Equals. The != operator is
			// always true for NaN and would persist it.
			return !this.TargetValue.Equals(double.NaN);
		}

		/// <summary>
		/// Resets the TargetValue property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetTargetValue()
		{
			this.TargetValue = double.NaN;
		}

		#endregion TargetValue

		#region TargetValueBreadth

		/// <summary>
		/// Gets or sets the width of the target element (type Line) along the linear scale.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		///	<b>This property is used exclusively by line target elements.</b>
		///	</p>
		/// <p class="body">
		///	The target value breadth property allows the developer to define the thickness of the target element when it is drawn as a line.
		///	The linear targeting element is useful for indicated progress to a period goal, SLA level, or threshold setting.
		///	It is defined in pixels, By default, the property is set to a value of 3, which indicates the a thickness of three pixels.
		///	</p>
		/// </remarks>
		/// <seealso cref="UltraBulletGraph.TargetValue"/>
		/// <seealso cref="UltraBulletGraph.TargetValueBrush"/>
		/// <seealso cref="UltraBulletGraph.TargetValueInnerExtent"/>
		/// <seealso cref="UltraBulletGraph.TargetValueName"/>
		/// <seealso cref="UltraBulletGraph.TargetValueOuterExtent"/>
		/// <seealso cref="UltraBulletGraph.TargetValueOutline"/>
		/// <seealso cref="UltraBulletGraph.TargetValueStrokeThickness"/>
		[LocalizedDescription("LD_UltraBulletGraph_P_TargetValueBreadth")]
		public double TargetValueBreadth
		{
			get
			{
				return this.Implementation.TargetValueBreadth;
			}
			set
			{
				this.Implementation.TargetValueBreadth = value;
			}
		}
		/// <summary>
		/// Determines whether persistence content should be generated for the TargetValueBreadth property.
		/// </summary>
		/// <returns> <b>true</b> if the TargetValueBreadth property should be persisted, otherwise <b>false</b>.</returns>
		protected bool ShouldSerializeTargetValueBreadth()
		{
			return !this.TargetValueBreadth.Equals(3.0d);
		}

		/// <summary>
		/// Resets the TargetValueBreadth property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetTargetValueBreadth()
		{
			this.TargetValueBreadth = 3.0d;
		}

		#endregion TargetValueBreadth

		#region TargetValueBrush

		/// <summary>
		/// Gets or sets the <see cref="Brush"/> used to fill the target element.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		///	The target value brush property allows the developer to define the <see cref="Brush"/> used to fill the target element.
		///	By default this property is set to a theme-based linear gradient brush.
		///	<p>
		///	<p class="note"> <b>Note:</b> Property currently does not support gradient brushes.</p>
		/// </remarks>
		/// <seealso cref="UltraBulletGraph.TargetValue"/>
		/// <seealso cref="UltraBulletGraph.TargetValueBreadth"/>
		/// <seealso cref="UltraBulletGraph.TargetValueInnerExtent"/>
		/// <seealso cref="UltraBulletGraph.TargetValueName"/>
		/// <seealso cref="UltraBulletGraph.TargetValueOuterExtent"/>
		/// <seealso cref="UltraBulletGraph.TargetValueOutline"/>
		/// <seealso cref="UltraBulletGraph.TargetValueStrokeThickness"/>
		[LocalizedDescription("LD_UltraBulletGraph_P_TargetValueBrush")]
		public Brush TargetValueBrush
		{
			get
			{
				return _targetValueBrush;
			}
			set
			{
				if (_targetValueBrush != value)
				{
					_targetValueBrush = value;
					// The implementation receives only the converted brush. Reading this property
					// returns the stored wrapper, not a value from the implementation.
					Implementation.TargetValueBrush = Brush.ToBrush(value);
				}
			}
		}
		/// <summary>
		/// Determines whether persistence content should be generated for the TargetValueBrush property.
		/// </summary>
		/// <returns> <b>true</b> if the TargetValueBrush property should be persisted, otherwise <b>false</b>.</returns>
		protected bool ShouldSerializeTargetValueBrush()
		{
			return this.TargetValueBrush != null;
		}

		/// <summary>
		/// Resets the TargetValueBrush property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetTargetValueBrush()
		{
			this.TargetValueBrush = null;
		}

		#endregion TargetValueBrush

		#region TargetValueInnerExtent

		/// <summary>
		/// Gets or sets the proportion along the linear scale to draw the inner extent of the target element.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		///	<b>This property is used exclusively by rectangle target elements.</b>
		///	</p>
		/// <p class="body">
		///	The target value inner extent property allows the developer to define how far inward from the single outline the target element will be drawn.
		///	A rectangular targeting element is useful for indicated performance over a duration.
		///	It is defined as extent proportion along the scale. By default, the property is set to a value of 0.3.
		///	</p>
		/// </remarks>
		/// <seealso cref="UltraBulletGraph.TargetValue"/>
		/// <seealso cref="UltraBulletGraph.TargetValueBreadth"/>
		/// <seealso cref="UltraBulletGraph.TargetValueBrush"/>
		/// <seealso cref="UltraBulletGraph.TargetValueName"/>
		/// <seealso cref="UltraBulletGraph.TargetValueOuterExtent"/>
		/// <seealso cref="UltraBulletGraph.TargetValueOutline"/>
		/// <seealso cref="UltraBulletGraph.TargetValueStrokeThickness"/>
		[LocalizedDescription("LD_UltraBulletGraph_P_TargetValueInnerExtent")]
		public double TargetValueInnerExtent
		{
			get
			{
				return this.Implementation.TargetValueInnerExtent;
			}
			set
			{
				this.Implementation.TargetValueInnerExtent = value;
			}
		}
		/// <summary>
		/// Determines whether persistence content should be generated for the TargetValueInnerExtent property.
		/// </summary>
		/// <returns> <b>true</b> if the TargetValueInnerExtent property should be persisted, otherwise <b>false</b>.</returns>
		protected bool ShouldSerializeTargetValueInnerExtent()
		{
			return !this.TargetValueInnerExtent.Equals(0.3);
		}

		/// <summary>
		/// Resets the TargetValueInnerExtent property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetTargetValueInnerExtent()
		{
			this.TargetValueInnerExtent = 0.3;
		}

		#endregion TargetValueInnerExtent

		#region TargetValueName

		/// <summary>
		/// Gets or sets a value indicating the name of the target element.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		///	The target value name property allow the developer to define the accessibility name for the target element.
		///	The value name is announced by screen readers and can further help to identify the properties of elements within the widget.
		///	For example, the target represents a service level agreement, "90% of Maximum", the value name may therefore be set as "Target".
		///	By default, the property is not set.
		///	</p>
		/// </remarks>
		/// <seealso cref="UltraBulletGraph.TargetValue"/>
		/// <seealso cref="UltraBulletGraph.TargetValueBreadth"/>
		/// <seealso cref="UltraBulletGraph.TargetValueBrush"/>
		/// <seealso cref="UltraBulletGraph.TargetValueInnerExtent"/>
		/// <seealso cref="UltraBulletGraph.TargetValueOuterExtent"/>
		/// <seealso cref="UltraBulletGraph.TargetValueOutline"/>
		/// <seealso cref="UltraBulletGraph.TargetValueStrokeThickness"/>
		[LocalizedDescription("LD_UltraBulletGraph_P_TargetValueName")]
		public string TargetValueName
		{
			get
			{
				return this.Implementation.TargetValueName;
			}
			set
			{
				this.Implementation.TargetValueName = value;
			}
		}
		/// <summary>
		/// Determines whether persistence content should be generated for the TargetValueName property.
		/// </summary>
		/// <returns> <b>true</b> if the TargetValueName property should be persisted, otherwise <b>false</b>.</returns>
		protected bool ShouldSerializeTargetValueName()
		{
			// Only null counts as the default. Any other string, including an empty one, is
			// written out.
			return this.TargetValueName != null;
		}

		/// <summary>
		/// Resets the TargetValueName property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetTargetValueName()
		{
			this.TargetValueName = null;
		}

		#endregion TargetValueName

		#region TargetValueOuterExtent

		/// <summary>
		/// Gets or sets the proportion along the linear scale to draw the outer extent of the target element.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		///	<b>This property is used exclusively by rectangle target elements.</b>
		///	</p>
		/// <p class="body">
		///	The target value outer extent property allows the developer to define how far outward from the single outline the target element will be drawn.
		///	A rectangular targeting element is useful for indicated performance over a duration.
		///	It is defined as extent proportion along the scale. By default, the property is set to a value of 0.85.
		///	</p>
		/// </remarks>
		/// <seealso cref="UltraBulletGraph.TargetValue"/>
		/// <seealso cref="UltraBulletGraph.TargetValueBreadth"/>
		/// <seealso cref="UltraBulletGraph.TargetValueBrush"/>
		/// <seealso cref="UltraBulletGraph.TargetValueInnerExtent"/>
		/// <seealso cref="UltraBulletGraph.TargetValueName"/>
		/// <seealso cref="UltraBulletGraph.TargetValueOutline"/>
		/// <seealso cref="UltraBulletGraph.TargetValueStrokeThickness"/>
		[LocalizedDescription("LD_UltraBulletGraph_P_TargetValueOuterExtent")]
		public double TargetValueOuterExtent
		{
			get
			{
				return this.Implementation.TargetValueOuterExtent;
			}
			set
			{
				this.Implementation.TargetValueOuterExtent = value;
			}
		}
		/// <summary>
		/// Determines whether persistence content should be generated for the TargetValueOuterExtent property.
		/// </summary>
		/// <returns> <b>true</b> if the TargetValueOuterExtent property should be persisted, otherwise <b>false</b>.</returns>
		protected bool ShouldSerializeTargetValueOuterExtent()
		{
			return !this.TargetValueOuterExtent.Equals(0.85);
		}

		/// <summary>
		/// Resets the TargetValueOuterExtent property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetTargetValueOuterExtent()
		{
			this.TargetValueOuterExtent = 0.85;
		}

		#endregion TargetValueOuterExtent
		#region TargetValueOutline
		/// <summary>
		/// Gets or sets the <see cref="Brush"/> used to outline the target element.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// The target value outline property allows the developer to define the <see cref="Brush"/> used to outline the target element. By default this property is set to a theme-based linear gradient brush.
		/// </p>
		/// </remarks>
		/// <seealso cref="UltraBulletGraph.TargetValue"/>
		/// <seealso cref="UltraBulletGraph.TargetValueBreadth"/>
		/// <seealso cref="UltraBulletGraph.TargetValueBrush"/>
		/// <seealso cref="UltraBulletGraph.TargetValueInnerExtent"/>
		/// <seealso cref="UltraBulletGraph.TargetValueName"/>
		/// <seealso cref="UltraBulletGraph.TargetValueOuterExtent"/>
		/// <seealso cref="UltraBulletGraph.TargetValueStrokeThickness"/>
		[LocalizedDescription("LD_UltraBulletGraph_P_TargetValueOutline")]
		public Brush TargetValueOutline
		{
			get
			{
				return _targetValueOutline;
			}
			set
			{
				if (_targetValueOutline != value)
				{
					_targetValueOutline = value;
					Implementation.TargetValueOutline = Brush.ToBrush(value);
				}
			}
		}
		/// <summary>
		/// Determines whether persistence content should be generated for the TargetValueOutline property.
		/// </summary>
		/// <returns> <b>true</b> if the TargetValueOutline property should be persisted, otherwise <b>false</b>.</returns>
		protected bool ShouldSerializeTargetValueOutline()
		{
			return this.TargetValueOutline != null;
		}

		/// <summary>
		/// Resets the TargetValueOutline property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetTargetValueOutline()
		{
			this.TargetValueOutline = null;
		}

		#endregion TargetValueOutline

		#region TargetValueStrokeThickness

		/// <summary>
		/// Gets or sets the width of the target element outline.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		///	The target value stroke thickness property allow the developer to defines the thickness of the target element stroke.
		///	It is defined in pixels, By default, the property is set to a value of 1.
		///	</p>
		/// </remarks>
		/// <seealso cref="UltraBulletGraph.TargetValue"/>
		/// <seealso cref="UltraBulletGraph.TargetValueBreadth"/>
		/// <seealso cref="UltraBulletGraph.TargetValueBrush"/>
		/// <seealso cref="UltraBulletGraph.TargetValueInnerExtent"/>
		/// <seealso cref="UltraBulletGraph.TargetValueName"/>
		/// <seealso cref="UltraBulletGraph.TargetValueOuterExtent"/>
		/// <seealso cref="UltraBulletGraph.TargetValueBrush"/>
		[LocalizedDescription("LD_UltraBulletGraph_P_TargetValueStrokeThickness")]
		public double TargetValueStrokeThickness
		{
			get
			{
				return this.Implementation.TargetValueStrokeThickness;
			}
			set
			{
				this.Implementation.TargetValueStrokeThickness = value;
			}
		}
		/// <summary>
		/// Determines whether persistence content should be generated for the TargetValueStrokeThickness property.
		/// </summary>
		/// <returns> <b>true</b> if the TargetValueStrokeThickness property should be persisted, otherwise <b>false</b>.</returns>
		protected bool ShouldSerializeTargetValueStrokeThickness()
		{
			return !this.TargetValueStrokeThickness.Equals(1.0d);
		}

		/// <summary>
		/// Resets the TargetValueStrokeThickness property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetTargetValueStrokeThickness()
		{
			this.TargetValueStrokeThickness = 1.0d;
		}

		#endregion TargetValueStrokeThickness

		#region TickBrush

		/// <summary>
		/// Gets or sets the <see cref="Brush"/> to draw the linear scale tick marks.
		/// </summary>
		/// <value>The <see cref="Brush"/> to use for the scale tick marks.</value>
		/// <seealso cref="UltraBulletGraph.MinorTickBrush"/>
		/// <seealso cref="UltraBulletGraph.TickEndExtent"/>
		/// <seealso cref="UltraBulletGraph.TickStartExtent"/>
		[LocalizedDescription("LD_UltraBulletGraph_P_TickBrush")]
		public Brush TickBrush
		{
			get
			{
				return _tickBrush;
			}
			set
			{
				if (_tickBrush != value)
				{
					_tickBrush = value;
					Implementation.TickBrush = Brush.ToBrush(value);
				}
			}
		}
		/// <summary>
		/// Determines whether persistence content should be generated for the TickBrush property.
		/// </summary>
		/// <returns> <b>true</b> if the TickBrush property should be persisted, otherwise <b>false</b>.</returns>
		protected bool ShouldSerializeTickBrush()
		{
			return TickBrush != null;
		}

		/// <summary>
		/// Resets the TickBrush property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetTickBrush()
		{
			this.TickBrush = null;
		}

		#endregion TickBrush

		#region TickEndExtent
		/// <summary>
		/// Gets or sets the tick's end extent location from the linear scale baseline.
		/// </summary>
		/// <value>A value between 0 and 1.</value>
		/// <remarks>
		/// <p class="body">
		///	The linear scale 'tick end extent' property allows the developer to define the inner size of ticks. 
		///	The 'tick end extent' property is coupled with the 'tick start extent' property to indicate the inner bounds to the ticks. 
		///	Set the tick end extent to a lesser value than the start extent to draw the tick from outside the scale. 
		///	The value extent represents a proportion about the linear scale. 
		///	By default, the tick end extent is set to 0.2.
		///	</p>
		/// </remarks>
		/// <seealso cref="UltraBulletGraph.MinorTickBrush"/>
		/// <seealso cref="UltraBulletGraph.TickBrush"/>
		/// <seealso cref="UltraBulletGraph.TickStartExtent"/>
		[LocalizedDescription("LD_UltraBulletGraph_P_TickEndExtent")]
		public double TickEndExtent
		{
			get
			{
				return this.Implementation.TickEndExtent;
			}
			set
			{
				this.Implementation.TickEndExtent = value;
			}
		}
		/// <summary>
		/// Determines whether persistence content should be generated for the TickEndExtent property.
		/// </summary>
		/// <returns> <b>true</b> if the TickEndExtent property should be persisted, otherwise <b>false</b>.</returns>
		protected bool ShouldSerializeTickEndExtent()
		{
			return !this.TickEndExtent.Equals(0.2d);
		}

		/// <summary>
		/// Resets the TickEndExtent property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetTickEndExtent()
		{
			this.TickEndExtent = 0.2d;
		}

		#endregion TickEndExtent
		#region TicksPostInitial
		/// <summary>
		/// Gets or sets the number of initial ticks to not draw.
		/// </summary>
		/// <value>An integer less than the interval count minus 1 (meaning at least the ends will be drawn).</value>
		/// <remarks>
		/// <p class="body">
		///	The scale ticks post initial property allows the developer to define the number of ticks to skip from the start of the linear scale.
		///	It is applied in conjunction with ticks pre terminal property, which defines the ticks to be skipped from the end of the linear scale.
		///	By default the property is set to zero, which indicates that all ticks are drawn.
		///	</p>
		/// </remarks>
		/// <seealso cref="UltraBulletGraph.TicksPreTerminal"/>
		[LocalizedDescription("LD_UltraBulletGraph_P_TicksPostInitial")]
		public double TicksPostInitial
		{
			get
			{
				return this.Implementation.TicksPostInitial;
			}
			set
			{
				this.Implementation.TicksPostInitial = value;
			}
		}
		/// <summary>
		/// Determines whether persistence content should be generated for the TicksPostInitial property.
		/// </summary>
		/// <returns> <b>true</b> if the TicksPostInitial property should be persisted, otherwise <b>false</b>.</returns>
		protected bool ShouldSerializeTicksPostInitial()
		{
			// Zero means no ticks are skipped and is the default.
			return this.TicksPostInitial != 0.0d;
		}

		/// <summary>
		/// Resets the TicksPostInitial property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetTicksPostInitial()
		{
			this.TicksPostInitial = 0.0d;
		}

		#endregion TicksPostInitial
		#region TicksPreTerminal
		/// <summary>
		/// Gets or sets the number of terminal ticks to not draw.
		/// </summary>
		/// <value>An integer less than the interval count minus 1 (meaning at least the ends will be drawn).</value>
		/// <remarks>
		/// <p class="body">
		///	The scale ticks pre terminal property allows the developer to define the number of ticks to skip from the end of the linear scale.
		///	It is applied in conjunction with ticks post initial property, which defines the ticks to be skipped from the start of the linear scale.
		///	By default the property is set to zero, which indicates that all ticks are drawn.
		///	</p>
		/// </remarks>
		/// <seealso cref="UltraBulletGraph.TicksPostInitial"/>
		[LocalizedDescription("LD_UltraBulletGraph_P_TicksPreTerminal")]
		public double TicksPreTerminal
		{
			get
			{
				return this.Implementation.TicksPreTerminal;
			}
			set
			{
				this.Implementation.TicksPreTerminal = value;
			}
		}
		/// <summary>
		/// Determines whether persistence content should be generated for the TicksPreTerminal property.
		/// </summary>
		/// <returns> <b>true</b> if the TicksPreTerminal property should be persisted, otherwise <b>false</b>.</returns>
		protected bool ShouldSerializeTicksPreTerminal()
		{
			return this.TicksPreTerminal != 0.0d;
		}

		/// <summary>
		/// Resets the TicksPreTerminal property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetTicksPreTerminal()
		{
			this.TicksPreTerminal = 0.0d;
		}

		#endregion TicksPreTerminal
		#region TickStartExtent
		/// <summary>
		/// Gets or sets the tick's start extent location from the linear scale baseline.
		/// </summary>
		/// <value>A value between -1 and 1.</value>
		/// <remarks>
		/// <p class="body">
		///	The linear scale tick start extent property allows the developer to define the inner size of ticks. 
		///	The tick start extent property is coupled with the tick end extent property to indicate the inner bounds to the ticks. 
		///	Set the tick start extent to a lesser value than the end extent to draw the tick from outside the scale. 
		///	The extent represents a proportion about the linear scale. 
		///	By default, the tick start extent is set to 0.06.
		///	</p>
		/// </remarks>
		/// <seealso cref="UltraBulletGraph.MinorTickBrush"/>
		/// <seealso cref="UltraBulletGraph.TickBrush"/>
		/// <seealso cref="UltraBulletGraph.TickEndExtent"/>
		[LocalizedDescription("LD_UltraBulletGraph_P_TickStartExtent")]
		public double TickStartExtent
		{
			get
			{
				return this.Implementation.TickStartExtent;
			}
			set
			{
				this.Implementation.TickStartExtent = value;
			}
		}
		/// <summary>
		/// Determines whether persistence content should be generated for the TickStartExtent property.
		/// </summary>
		/// <returns> <b>true</b> if the TickStartExtent property should be persisted, otherwise <b>false</b>.</returns>
		protected bool ShouldSerializeTickStartExtent()
		{
			return !this.TickStartExtent.Equals(0.06d);
		}

		/// <summary>
		/// Resets the TickStartExtent property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetTickStartExtent()
		{
			this.TickStartExtent = 0.06d;
		}

		#endregion TickStartExtent
		#region TickStrokeThickness

		/// <summary>
		/// Gets or sets the width of the ticks along the linear scale.
		/// </summary>
		/// <value>A value greater than zero.</value>
		/// <seealso cref="UltraBulletGraph.MinorTickBrush"/>
		/// <seealso cref="UltraBulletGraph.TickBrush"/>
		[LocalizedDescription("LD_UltraBulletGraph_P_TickStrokeThickness")]
		public double TickStrokeThickness
		{
			get
			{
				return this.Implementation.TickStrokeThickness;
			}
			set
			{
				this.Implementation.TickStrokeThickness = value;
			}
		}
		/// <summary>
		/// Determines whether persistence content should be generated for the TickStrokeThickness property.
		/// </summary>
		/// <returns> <b>true</b> if the TickStrokeThickness property should be persisted, otherwise <b>false</b>.</returns>
		protected bool ShouldSerializeTickStrokeThickness()
		{
			return !this.TickStrokeThickness.Equals(2.0d);
		}

		/// <summary>
		/// Resets the TickStrokeThickness property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetTickStrokeThickness()
		{
			this.TickStrokeThickness = 2.0d;
		}

		#endregion TickStrokeThickness

		#region TransitionDuration
		/// <summary>
		/// Gets or sets the time duration (in milliseconds) during which the value of the pointer is animated. 
		/// </summary>
		[LocalizedDescription("LD_UltraBulletGraph_P_TransitionDuration")]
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
		/// Determines whether persistence content should be generated for the TransitionDuration property.
		/// </summary>
		/// <returns> <b>true</b> if the TransitionDuration property should be persisted, otherwise <b>false</b>.</returns>
		protected bool ShouldSerializeTransitionDuration()
		{
			// Zero is the default duration, in milliseconds.
			return this.TransitionDuration != 0;
		}

		/// <summary>
		/// Resets the TransitionDuration property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetTransitionDuration()
		{
			this.TransitionDuration = 0;
		}

		#endregion TransitionDuration

		#region TransitionProgress
		/// <summary>
		/// Gets the progress of the current value transition animation.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public double TransitionProgress
		{
			get
			{
				return this.Implementation.TransitionProgress;
			}
		}
		#endregion TransitionProgress

		#region Value
		/// <summary>
		/// Gets or sets a value indicating the current primary value and position of the bullet on the linear scale.
		/// </summary>
		/// <value>A double within the range of MinimumValue and MaximumValue or NaN.</value>
		/// <remarks>
		/// <p class="body">
		///	The value property allows the developer to define the position of the value element relative to the linear scale.
		///	The property is measured in conceptual value measures of the linear scale.
		///	</p>
		/// </remarks>
		/// <seealso cref="UltraBulletGraph.TargetValue"/>
		/// <seealso cref="UltraBulletGraph.ValueBrush"/>
		/// <seealso cref="UltraBulletGraph.ValueInnerExtent"/>
		/// <seealso cref="UltraBulletGraph.ValueName"/>
		/// <seealso cref="UltraBulletGraph.ValueOuterExtent"/>
		/// <seealso cref="UltraBulletGraph.ValueOutline"/>
		/// <seealso cref="UltraBulletGraph.ValueStrokeThickness"/>
		[LocalizedDescription("LD_UltraBulletGraph_P_Value")]
		public double Value
		{
			get
			{
				return this.Implementation.Value;
			}
			set
			{
				this.Implementation.Value = value;
			}
		}
		/// <summary>
		/// Determines whether persistence content should be generated for the Value property.
		/// </summary>
		/// <returns> <b>true</b> if the Value property should be persisted, otherwise <b>false</b>.</returns>
		protected bool ShouldSerializeValue()
		{
			// The NaN default is detected with Equals. The != operator is always true for NaN and
			// would write the default into the designer code.
			return !this.Value.Equals(double.NaN);
		}

		/// <summary>
		/// Resets the Value property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetValue()
		{
			this.Value = double.NaN;
		}
		#endregion Value

		#region ValueBrush
		/// <summary>
		/// Gets or sets the <see cref="Brush"/> used to fill the value element.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		///	The value brush property allows the developer to define the <see cref="Brush"/> used to fill the value element.
		///	By default this property is near-black.
		///	</p>
		///	<p class="note"> <b>Note:</b> Currently does not support gradient brushes.</p>
		/// </remarks>
		/// <seealso cref="UltraBulletGraph.Value"/>
		/// <seealso cref="UltraBulletGraph.ValueInnerExtent"/>
		/// <seealso cref="UltraBulletGraph.ValueName"/>
		/// <seealso cref="UltraBulletGraph.ValueOuterExtent"/>
		/// <seealso cref="UltraBulletGraph.ValueOutline"/>
		/// <seealso cref="UltraBulletGraph.ValueStrokeThickness"/>
		[LocalizedDescription("LD_UltraBulletGraph_P_ValueBrush")]
		public Brush ValueBrush
		{
			get
			{
				return _valueBrush;
			}
			set
			{
				if (_valueBrush != value)
				{
					_valueBrush = value;
					// The conversion runs only when a different instance is assigned.
					Implementation.ValueBrush = Brush.ToBrush(value);
				}
			}
		}
		/// <summary>
		/// Determines whether persistence content should be generated for the ValueBrush property.
		/// </summary>
		/// <returns> <b>true</b> if the ValueBrush property should be persisted, otherwise <b>false</b>.</returns>
		protected bool ShouldSerializeValueBrush()
		{
			// Null is the default for every brush property here, so any assigned brush is
			// persisted.
			return this.ValueBrush != null;
		}

		/// <summary>
		/// Resets the ValueBrush property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetValueBrush()
		{
			this.ValueBrush = null;
		}

		#endregion ValueBrush

		#region ValueInnerExtent
		/// <summary>
		/// Gets or sets the extent of the inside edge of the value element along the linear scale.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		///	The value inner extent property allows the developer to define the inner portion within the value element.
		///	By default this property is set to a value of 0.5.
		///	The value inner extent defines the inner most extent of the value element.
		///	</p>
		/// </remarks>
		/// <seealso cref="UltraBulletGraph.Value"/>
		/// <seealso cref="UltraBulletGraph.ValueBrush"/>
		/// <seealso cref="UltraBulletGraph.ValueName"/>
		/// <seealso cref="UltraBulletGraph.ValueOuterExtent"/>
		/// <seealso cref="UltraBulletGraph.ValueOutline"/>
		/// <seealso cref="UltraBulletGraph.ValueStrokeThickness"/>
		[LocalizedDescription("LD_UltraBulletGraph_P_ValueInnerExtent")]
		public double ValueInnerExtent
		{
			get
			{
				return this.Implementation.ValueInnerExtent;
			}
			set
			{
				this.Implementation.ValueInnerExtent = value;
			}
		}
		/// <summary>
		/// Determines whether persistence content should be generated for the ValueInnerExtent property.
		/// </summary>
		/// <returns> <b>true</b> if the ValueInnerExtent property should be persisted, otherwise <b>false</b>.</returns>
		protected bool ShouldSerializeValueInnerExtent()
		{
			return !this.ValueInnerExtent.Equals(0.5d);
		}

		/// <summary>
		/// Resets the ValueInnerExtent property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetValueInnerExtent()
		{
			this.ValueInnerExtent = 0.5d;
		}

		#endregion ValueInnerExtent

		#region ValueName
		/// <summary>
		/// Gets or sets a value indicating the name of the value element.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		///	The value name property allows the developer to define the accessibility name for the value element.
		///	The value name is announced by screen readers and can further help to identify the properties of elements within the widget.
		///	For example, the value represents an actual count that indicates sales growth, the value name may therefore be set as "Sales Growth".
		///	By default, the property is not set.
		///	</p>
		/// </remarks>
		/// <seealso cref="UltraBulletGraph.Value"/>
		/// <seealso cref="UltraBulletGraph.ValueBrush"/>
		/// <seealso cref="UltraBulletGraph.ValueInnerExtent"/>
		/// <seealso cref="UltraBulletGraph.ValueOuterExtent"/>
		/// <seealso cref="UltraBulletGraph.ValueOutline"/>
		/// <seealso cref="UltraBulletGraph.ValueStrokeThickness"/>
		[LocalizedDescription("LD_UltraBulletGraph_P_ValueName")]
		public string ValueName
		{
			get
			{
				return this.Implementation.ValueName;
			}
			set
			{
				this.Implementation.ValueName = value;
			}
		}
		/// <summary>
		/// Determines whether persistence content should be generated for the ValueName property.
		/// </summary>
		/// <returns> <b>true</b> if the ValueName property should be persisted, otherwise <b>false</b>.</returns>
		protected bool ShouldSerializeValueName()
		{
			// A null name is the default. An empty string is not null, so it is persisted.
			return this.ValueName != null;
		}

		/// <summary>
		/// Resets the ValueName property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetValueName()
		{
			this.ValueName = null;
		}

		#endregion ValueName

		#region ValueOuterExtent
		/// <summary>
		/// Gets or sets the extent of the outside edge of the value element along the linear scale.
		/// </summary>
		/// <value>A double between 0 and 1.</value>
		/// <remarks>
		/// <p class="body">
		///	The value outer extent property allows the developer to define the outer portion within the value element.		
		///	By default this property is set to a value of 0.65.
		///	The value outer extent defines the outer most extent of the value element.
		///	</p>
		/// </remarks>
		/// <seealso cref="UltraBulletGraph.Value"/>
		/// <seealso cref="UltraBulletGraph.ValueBrush"/>
		/// <seealso cref="UltraBulletGraph.ValueInnerExtent"/>
		/// <seealso cref="UltraBulletGraph.ValueName"/>
		/// <seealso cref="UltraBulletGraph.ValueOutline"/>
		/// <seealso cref="UltraBulletGraph.ValueStrokeThickness"/>
		[LocalizedDescription("LD_UltraBulletGraph_P_ValueOuterExtent")]
		public double ValueOuterExtent
		{
			get
			{
				return this.Implementation.ValueOuterExtent;
			}
			set
			{
				this.Implementation.ValueOuterExtent = value;
			}
		}
		/// <summary>
		/// Determines whether persistence content should be generated for the ValueOuterExtent property.
		/// </summary>
		/// <returns> <b>true</b> if the ValueOuterExtent property should be persisted, otherwise <b>false</b>.</returns>
		protected bool ShouldSerializeValueOuterExtent()
		{
			return !this.ValueOuterExtent.Equals(0.65d);
		}

		/// <summary>
		/// Resets the ValueOuterExtent property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetValueOuterExtent()
		{
			this.ValueOuterExtent = 0.65d;
		}

		#endregion ValueOuterExtent
		#region ValueOutline
		/// <summary>
		/// Gets or sets the <see cref="Brush"/> used to outline the value element.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// The value outline property allows the developer to define the <see cref="Brush"/> used to outline the value element. 
		/// By default this property is transparent.
		/// <p>
		/// <p class="note"> <b>Note:</b> In this release, gradient brushes are not supported.</p>
		/// </p>
		/// </remarks>
		/// <seealso cref="UltraBulletGraph.Value"/>
		/// <seealso cref="UltraBulletGraph.ValueBrush"/>
		/// <seealso cref="UltraBulletGraph.ValueInnerExtent"/>
		/// <seealso cref="UltraBulletGraph.ValueName"/>
		/// <seealso cref="UltraBulletGraph.ValueOuterExtent"/>
		/// <seealso cref="UltraBulletGraph.ValueStrokeThickness"/>
		[LocalizedDescription("LD_UltraBulletGraph_P_ValueOutline")]
		public Brush ValueOutline
		{
			get
			{
				return _valueOutline;
			}
			set
			{
				if (_valueOutline != value)
				{
					_valueOutline = value;
					Implementation.ValueOutline = Brush.ToBrush(value);
				}
			}
		}
		/// <summary>
		/// Determines whether persistence content should be generated for the ValueOutline property.
		/// </summary>
		/// <returns> <b>true</b> if the ValueOutline property should be persisted, otherwise <b>false</b>.</returns>
		protected bool ShouldSerializeValueOutline()
		{
			return this.ValueOutline != null;
		}

		/// <summary>
		/// Resets the ValueOutline property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetValueOutline()
		{
			this.ValueOutline = null;
		}

		#endregion ValueOutline

		#region ValueStrokeThickness

		/// <summary>
		/// Gets or sets the thickness of the value element stroke.
		/// </summary>
		/// <value>A value greater than zero.</value>
		/// <remarks>
		/// <p class="body">
		/// The value stroke thickness property allows the developer to define the thickness of the value element border. 
		/// By default, this property is set to a value of 1.
		/// </p>
		/// </remarks>
		/// <seealso cref="UltraBulletGraph.Value"/>
		/// <seealso cref="UltraBulletGraph.ValueBrush"/>
		/// <seealso cref="UltraBulletGraph.ValueInnerExtent"/>
		/// <seealso cref="UltraBulletGraph.ValueName"/>
		/// <seealso cref="UltraBulletGraph.ValueOuterExtent"/>
		/// <seealso cref="UltraBulletGraph.ValueOutline"/>
		[LocalizedDescription("LD_UltraBulletGraph_P_ValueStrokeThickness")]
		public double ValueStrokeThickness
		{
			get
			{
				return this.Implementation.ValueStrokeThickness;
			}
			set
			{
				this.Implementation.ValueStrokeThickness = value;
			}
		}
		/// <summary>
		/// Determines whether persistence content should be generated for the ValueStrokeThickness property.
		/// </summary>
		/// <returns> <b>true</b> if the ValueStrokeThickness property should be persisted, otherwise <b>false</b>.</returns>
		protected bool ShouldSerializeValueStrokeThickness()
		{
			return !this.ValueStrokeThickness.Equals(1.0d);
		}

		/// <summary>
		/// Resets the ValueStrokeThickness property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetValueStrokeThickness()
		{
			this.ValueStrokeThickness = 1.0d;
		}

		#endregion ValueStrokeThickness

		#endregion Public Properties

		#region Internal Properties
		internal bool IsInitializing
		{
			get
			{
				return this.isInitializing;
			}
		}

		internal bool IsDesignMode
		{
			get
			{
				// This exposes the protected DesignMode to internal code. EndInit uses it to
				// decide whether to sync tracked collections.
				return DesignMode;
			}
		}

		internal XamRadialGauge Gauge { get; set; }

		private BrushCollection DefaultRangeBrushes
		{
			get
			{
				if (this.defaultRangeBrushes == null)
				{
					// The defaults are built once from the implementation and cached. They serve
					// as the baseline for ShouldSerializeRangeBrushes and as the source for
					// ResetRangeBrushes.
					this.defaultRangeBrushes = new BrushCollection(this.Implementation.GetDefaultRangeBrushes());
				}

				return this.defaultRangeBrushes;
			}
		}

		private BrushCollection DefaultRangeOutlines
		{
			get
			{
				if (this.defaultRangeOutlines == null)
				{
					// The defaults are cached on first use. They are the baseline for
					// ShouldSerializeRangeOutlines and the source for ResetRangeOutlines.
					this.defaultRangeOutlines = new BrushCollection(this.Implementation.GetDefaultRangeOutlines());
				}

				return this.defaultRangeOutlines;
			}
		}

		private bool SyncImmediately
		{
			// Collections created while this is false are not synced on creation and must be
			// synced in EndInit. Only design-time initialization defers.
			get { return !this.isInitializing || !this.IsDesignMode; }
		}
		#endregion Internal Properties
		#endregion Properties

		#region Base class overrides

		#region GetDefaultSize
		/// <summary>
		/// Gets the default size of the control.
		/// </summary>
		/// <returns></returns>
		protected override Size GetDefaultSize()
		{
			// The default size is the same as the linear gauge's.
			return UltraLinearGauge.DEFAULT_GAUGE_SIZE;
		}

		#endregion // GetDefaultSize

		#region OnHandleCreated

		/// <summary>
		/// Overridden. Raises the HandleCreated event.
		/// </summary>
		/// <param name="e">An EventArgs that contains the event data.</param>
		protected override void OnHandleCreated(EventArgs e)
		{
			// The base handler runs first, then the current size is sent to the proxy again. Width
			// and Height may have changed since the constructor passed them.
			base.OnHandleCreated(e);

			// Force provisioning of initial container data for usage in rendering
			this.Proxy.OnResize(this.Width, this.Height);
		}

		#endregion // OnHandleCreated

		#endregion //Base class overrides

		#region ISupportInitialize Members

		/// <summary>
		/// While this flag is set in design mode, SyncImmediately is false. RangeBrushes and
		/// RangeOutlines created in this window are queued in brushesToSync rather than synced as
		/// they are created.
		/// </summary>
		void ISupportInitialize.BeginInit()
		{
			this.isInitializing = true;
		}

		/// <summary>
		/// The flag is cleared before syncing, so any collection created from here on is built with
		/// SyncImmediately true. Tracked collections are synced only in design mode; at run time
		/// none are tracked, as they sync as they are built.
		/// </summary>
		void ISupportInitialize.EndInit()
		{
			this.isInitializing = false;

			if (this.IsDesignMode)
			{
				// The loop works through every collection recorded while the flag was set, in the
				// order they were created.
				for (int i = 0; i < this.brushesToSync.Count; ++i)
					this.brushesToSync[i].SyncCachedBrushes();
			}
		}

		#endregion ISupportInitialize Members

		#region Hidden Properties
		#region ForeColor
		/// <summary>
		/// Not used.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override Color ForeColor
		{
			get
			{
				return base.ForeColor;
			}
			set
			{
				base.ForeColor = value;
			}
		}
		#endregion ForeColor
		#region Font
		/// <summary>
		/// Not used.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override System.Drawing.Font Font
		{
			get
			{
				return base.Font;
			}
			set
			{
				base.Font = value;
			}
		}
		#endregion Font

		#endregion Hidden Properties
	}
}
