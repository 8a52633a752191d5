using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Controls.Gauges;
using Infragistics.Portable.Runtime;
using Infragistics.Shared;

namespace Infragistics.Win.DataVisualization
{
	/// <summary>
	/// A Windows Forms control that represents a phone dial or a stock speedometer.
	/// </summary>
	[ToolboxBitmap(typeof(UltraRadialGauge), "ToolboxBitmaps.CLR4.UltraRadialGauge.png")]
	[Designer("Infragistics.Win.DataVisualization.Design.DVBaseControlDesigner, Fensarix.Win.v20.2.Design, Version=20.2.20202.30, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(IDesigner))]
	[DefaultProperty("Ranges")]
	[ToolboxItem(true)]
	[LicenseProvider(typeof(UltraLicenseProvider))]
	[UltraLicense("UltraRadialGauge")]
	public partial class UltraRadialGauge : DVBaseControl, ISupportInitialize, IWidgetExternalObject, IUltraLicensedComponent
	{
		#region Static Fields

		/// <summary>
		/// Label font defaults live here because the gauge takes its font as one string; the Font
		/// getters and setters fall back to these values when that string lacks a part.
		/// </summary>
		private const double DEFAULT_FONT_SIZE = 11.0;
		private const string DEFAULT_FONT_FAMILY = "Verdana";
		private const System.Drawing.FontStyle DEFAULT_FONT_STYLE = System.Drawing.FontStyle.Regular;
		/// <summary>
		/// Built from the family and size constants so the initial font string matches what
		/// ShouldSerializeFontFamily and ShouldSerializeFontSize treat as default; changing one
		/// without the other makes a fresh control serialize its font.
		/// </summary>
		private const string DEFAULT_FONT = "FontFamily;" + DEFAULT_FONT_FAMILY + ";FontSize;11";

		#endregion // Static Fields

		/// <summary>
		/// Set by BeginInit and cleared by EndInit; while true in design mode, brush collections are
		/// created without immediate sync and queued in brushesToSync.
		/// </summary>
		private bool isInitializing;
		private RadialGaugeRangeCollection ranges;
		private EasingFunctionType transitionEasingFunctionType;
		private Func<double, double> customEasingFunction;

		private BrushCollection rangeBrushes;
		private BrushCollection rangeOutlines;
		private BrushCollection defaultRangeBrushes;
		private BrushCollection defaultRangeOutlines;

		/// <summary>
		/// Created in OnCreateImplementation from the constructor, so the lazy brush getters can
		/// add to it even when they run during designer initialization.
		/// </summary>
		private List<BrushCollection> brushesToSync;

		#region Ranges

		/// <summary>
		/// Returns the collection of radial gauge ranges.
		/// </summary>
		[LocalizedDescription("LD_UltraRadialGauge_P_Ranges")]
		[LocalizedCategory("LC_Collection")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public RadialGaugeRangeCollection Ranges
		{ 
			// Created on first access and bound to the gauge, so designer code that only reads
			// Ranges to add items gets a live collection.
			get
			{
				if (this.ranges == null)
				{
					this.ranges = new RadialGaugeRangeCollection(this.Implementation);
				}

				return this.ranges; 
			} 
		}

		/// <summary>
		/// Determines if Ranges should be serialized.
		/// </summary>
		/// <returns>True if serialization of ranges is needed; false otherwise.</returns>
		protected bool ShouldSerializeRanges()
		{
			// An untouched or empty collection writes nothing, so a designer file never clears
			// ranges the gauge may already have.
			return this.ranges != null && this.ranges.Count > 0;
		}

		/// <summary>
		/// Resets Ranges.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetRanges()
		{
			// Clearing only when there is something to clear keeps a Reset from creating the
			// collection just to empty it.
			if (this.ShouldSerializeRanges())
			{
				this.ranges.Clear();
			}
		}

		#endregion // Ranges

		#region RangeBrushes

		/// <summary>
		/// Gets or sets the ordered list of <see cref="Brush"/> used when rendering the range displayed by the <see cref="RadialGaugeRange.StartValue"/> and <see cref="RadialGaugeRange.EndValue"/> properties.
		/// </summary>
		[LocalizedDescription("LD_UltraRadialGauge_P_RangeBrushes")]
		[LocalizedCategory("LC_Collection")]
		public BrushCollection RangeBrushes
		{
			// The wrapper shares the gauge's own brush list, so edits through it reach the gauge
			// without a setter call.
			get
			{
				if (this.rangeBrushes == null)
				{
					this.rangeBrushes = new BrushCollection(this.Implementation.RangeBrushes, this.SyncImmediately);

					// During BeginInit/EndInit the wrapper is built without syncing and queued so
					// EndInit can push its cached brushes once loading is done.
					if (!this.SyncImmediately)
					{
						// Sync Target back to Gauge once initializing is finished
						this.brushesToSync.Add(this.rangeBrushes);
					}
				}

				return this.rangeBrushes;
			}
			set
			{
				// Reference comparison only; assigning an equal but distinct collection still
				// replaces the gauge's list.
				if (this.rangeBrushes != value)
				{
					this.rangeBrushes = value;

					// Null is passed through so the gauge falls back to its own default brushes
					// instead of an empty list.
					if (rangeBrushes != null)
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
		/// Determines if RangeBrushes should be serialized.
		/// </summary>
		/// <returns>True if serialization of rangebrushes is needed; false otherwise.</returns>
		protected bool ShouldSerializeRangeBrushes()
		{
			// Compares against the gauge's defaults rather than null, because the getter always
			// creates a collection and a null check would always serialize.
			return !BrushCollection.IsSameAs(this.RangeBrushes, this.DefaultRangeBrushes);
		}

		/// <summary>
		/// Resets RangeBrushes.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetRangeBrushes()
		{
			// A clone is assigned so later edits to RangeBrushes never change the cached defaults
			// that serialization compares against.
			this.RangeBrushes = this.DefaultRangeBrushes.CloneInternal();
		}

		#endregion // RangeBrushes

		#region RangeOutlines

		/// <summary>
		/// Gets or sets the ordered list of <see cref="Brush"/> used when rendering the outline of the range displayed by the <see cref="RadialGaugeRange.StartValue"/> and <see cref="RadialGaugeRange.EndValue"/> properties.
		/// </summary>
		[LocalizedDescription("LD_UltraRadialGauge_P_RangeOutlines")]
		[LocalizedCategory("LC_Collection")]
		public BrushCollection RangeOutlines
		{
			// Mirrors RangeBrushes: shares the gauge's outline list and queues itself for sync
			// while initializing.
			get
			{
				if (this.rangeOutlines == null)
				{
					// Deferred sync while initializing; see the note on SyncImmediately.
					this.rangeOutlines = new BrushCollection(this.Implementation.RangeOutlines, this.SyncImmediately);

					if (!this.SyncImmediately)
					{
						// Sync Target back to Gauge once initializing is finished
						this.brushesToSync.Add(this.rangeOutlines);
					}
				}

				return this.rangeOutlines;
			}
			set
			{
				// Reference comparison only, as in RangeBrushes.
				if (this.rangeOutlines != value)
				{
					this.rangeOutlines = value;

					// Null clears the gauge's outlines so it reverts to its own defaults.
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
		/// Determines if RangeOutlines should be serialized.
		/// </summary>
		/// <returns>True if serialization of range outlines is needed; false otherwise.</returns>
		protected bool ShouldSerializeRangeOutlines()
		{
			// Compares against the gauge defaults because the getter never returns null.
			return !BrushCollection.IsSameAs(this.RangeOutlines, this.DefaultRangeOutlines);
		}
		
		/// <summary>
		/// Resets RangeOutlines.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetRangeOutlines()
		{
			// Cloned so editing the outlines after a reset cannot alter the cached defaults.
			this.RangeOutlines = this.DefaultRangeOutlines.CloneInternal();
		}

		#endregion // RangeOutlines

		#region TransitionEasingFunction

		/// <summary>
		/// Gets or sets a value that specifies the easing function to apply.
		/// </summary>
		[LocalizedDescription("LD_UltraRadialGauge_P_TransitionEasingFunctionType")]
		[LocalizedCategory("LC_Behavior")]
		public EasingFunctionType TransitionEasingFunctionType
		{
			get { return this.transitionEasingFunctionType; }
			// The gauge holds a function, not the enum, so each change maps the type to a function
			// here; None clears it and CustomEase defers to CustomEasingFunction.
			set
			{
				if (this.transitionEasingFunctionType != value)
				{
					this.transitionEasingFunctionType = value;
					if (this.transitionEasingFunctionType == EasingFunctionType.None)
					{
						this.Implementation.TransitionEasingFunction = null;
					}
					else if (this.transitionEasingFunctionType == EasingFunctionType.CustomEase)
					{
						// If no custom function is set yet, this leaves the gauge with no easing
						// until one is assigned.
						this.SetCustomEasingFuction();
					}
					else
					{
						this.Implementation.TransitionEasingFunction = EasingFunctionManager.ProvideEasingFunction(this.transitionEasingFunctionType);
					}
				}
			}
		}

		/// <summary>
		/// Determines if TransitionEasingFunctionType should be serialized.
		/// </summary>
		protected bool ShouldSerializeTransitionEasingFunctionType()
		{
			// None is the default, matching the value a new control starts with.
			return this.transitionEasingFunctionType != EasingFunctionType.None;
		}

		/// <summary>
		/// Resets TransitionEasingFunctionType.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetTransitionEasingFunctionType()
		{
			this.TransitionEasingFunctionType = EasingFunctionType.None;
		}

		#endregion // TransitionEasingFunction

		#region CustomEasingFunction

		/// <summary>
		/// Gets or sets the custom easing function used by the widget.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// Custom easing function needs to be set when the <see cref="TransitionEasingFunctionType"/> is <b>EasingFunctionType.CustomEase</b> for the widget's transition animations.
		/// </para>
		/// <para class="body">
		/// The function only has one argument - a double representing the <see cref="TransitionProgress"/> parameter and
		/// must return a double - the actual progress to use when animating.
		/// </para>
		/// <para class="body">
		/// The pure <see cref="TransitionProgress"/> value is linear (constantly changes with the same speed). After applying the function to it
		/// we can achieve different nonlinear behavior that mimics physics laws for example.
		/// </para>
		/// <para class="body">
		/// If the function returns double.NaN for some reason or a value that is not in the [0, 1] range it will automatically be clamped back
		/// to the correct range.
		/// </para>
		/// <para class="body">
		/// The function should be a contraction - it should take two close parameter values from [0, 1] and return two close results (i.e. it should not have
		/// rapid or significant changes in the return value based on small changes of the argument value).
		/// </para>
		/// <para class="body">
		/// No specific mathematical functions are required - only that it should be well defined in the [0, 1] range - i.e. for all these values it should return a value that is also in that range.
		/// </para>
		/// <para class="body">
		/// For example, to emulate a cubic spiral function of the form <i>y = -0.8 * (x - 1)^3 + 0.8</i> : 
		/// <code>
		/// CustomEasingFunction = delegate(double progress) {
		///		return -0.8 * Math.Pow(progress - 1, 3) + 0.8;
		/// }
		/// </code>
		/// </para>
		/// </remarks>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[LocalizedDescription("LD_UltraRadialGauge_P_CustomEasingFunction")]
		[LocalizedCategory("LC_Behavior")]
		public Func<double, double> CustomEasingFunction
		{
			get
			{
				return this.customEasingFunction;
			}
			// Assigning the function alone has no effect unless the type is CustomEase; the type
			// setter picks it up later.
			set
			{
				// Delegate equality compares target and method, so reassigning the same method
				// does not rewrap it.
				if (this.customEasingFunction != value)
				{
					this.customEasingFunction = value;

					if (this.transitionEasingFunctionType == EasingFunctionType.CustomEase)
					{
						this.SetCustomEasingFuction();
					}
				}
			}
		}

		/// <summary>
		/// Determines if CustomEasingFunction should be serialized.
		/// </summary>
		protected bool ShouldSerializeCustomEasingFunction()
		{
			// The property is hidden from designer serialization, so this only matters to code
			// that calls it directly.
			return this.customEasingFunction != null;
		}

		/// <summary>
		/// Resets CustomEasingFunction.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetCustomEasingFunction()
		{
			this.CustomEasingFunction = null;
		}

		#endregion // CustomEasingFunction

		#region IsInitializing

		/// <summary>
		/// Exposed so collaborating types can tell whether BeginInit/EndInit is in progress.
		/// </summary>
		internal bool IsInitializing
		{
			get { return this.isInitializing; }
		}

		#endregion // IsInitializing

		#region IsDesignMode

		/// <summary>
		/// Wraps the protected DesignMode so types in this assembly can check it.
		/// </summary>
		internal bool IsDesignMode
		{
			get { return this.DesignMode; }
		}

		#endregion // IsDesignMode

		#region DefaultRangeBrushes

		/// <summary>
		/// Built lazily from the gauge's own defaults and cached; only compared against and cloned,
		/// never handed out for editing.
		/// </summary>
		private BrushCollection DefaultRangeBrushes
		{
			get
			{
				if (this.defaultRangeBrushes == null)
				{
					this.defaultRangeBrushes = new BrushCollection(this.Implementation.GetDefaultRangeBrushes());
				}

				return this.defaultRangeBrushes;
			}
		}

		#endregion // DefaultRangeBrushes

		#region DefaultRangeOutlines

		/// <summary>
		/// Same caching pattern as DefaultRangeBrushes, for outlines.
		/// </summary>
		private BrushCollection DefaultRangeOutlines
		{
			get
			{
				if (this.defaultRangeOutlines == null)
				{
					this.defaultRangeOutlines = new BrushCollection(this.Implementation.GetDefaultRangeOutlines());
				}

				return this.defaultRangeOutlines;
			}
		}

		#endregion // DefaultRangeOutlines

		#region SyncImmediately

		// While initializing in design mode, brush collections are queued in brushesToSync; once
		// EndInit runs, the queued collections are converted to actual brushes.

		private bool SyncImmediately
		{
			// False only between BeginInit and EndInit in design mode.
			get { return !this.isInitializing || !this.IsDesignMode; }
		}

		#endregion // SyncImmediately

		#region External Object (Internal)

		internal XamRadialGauge Gauge { get; set; }

		#endregion // External Object (Internal)

		#region Methods
		#region Private Methods

		/// <summary>
		/// Called from both the type setter and the function setter, so the gauge always reflects
		/// the latest pair of the two.
		/// </summary>
		private void SetCustomEasingFuction()
		{
			if (this.CustomEasingFunction != null)
			{
				// Wrap the user's delegate in the handler type expected by the gauge.
				Infragistics.Portable.EasingFunctionHandler function = new Infragistics.Portable.EasingFunctionHandler(this.CustomEasingFunction.Invoke);
				this.Implementation.TransitionEasingFunction = function;
			}
			else
			{
				this.Implementation.TransitionEasingFunction = null;
			}
		}

		#endregion // Private Methods
		#region Protected Methods

		/// <summary>
		/// <see cref="Control.OnHandleCreated"/>
		/// </summary>
		protected override void OnHandleCreated(EventArgs e)
		{
			// The proxy was sized in the constructor before a handle existed; resizing again here
			// gives the gauge the real size once the window is created.
			base.OnHandleCreated(e);

			this.Proxy.OnResize(this.Width, this.Height);
		}

		#endregion // Protected Methods
		#endregion // Methods

		#region Properties (Public)

		/// <summary>
		/// Not supported.
		/// </summary>
		/// <seealso cref="Control.BackColor"/>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override Color BackColor
		{
			get { return base.BackColor; }
			set { base.BackColor = value; }
		}

		/// <summary>
		/// Not supported.
		/// </summary>
		/// <seealso cref="Control.Font"/>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override System.Drawing.Font Font
		{
			get { return base.Font; }
			set { base.Font = value; }
		}

		/// <summary>
		/// Not supported.
		/// </summary>
		/// <seealso cref="Control.ForeColor"/>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override Color ForeColor
		{
			get { return base.ForeColor; }
			set { base.ForeColor = value; }
		}

		#endregion // Properties (Public)

		#region ISupportInitialize Members

		void ISupportInitialize.BeginInit()
		{
			this.isInitializing = true;
		}

		/// <summary>
		/// Signals the <see cref="UltraRadialGauge"/> that initialization is completed.
		/// </summary>
		void ISupportInitialize.EndInit()
		{
			// Cleared first so any brush collection created from here on syncs immediately rather
			// than being queued.
			this.isInitializing = false;

			// Queued collections are synced here only in design mode; at run time none are queued,
			// as they sync through their own public members.
			if (this.IsDesignMode)
			{
				// Convert list of brushes to sync to actual brushes for design time only. At run
				// time, we should be sure to convert through the pubilc interface for BrushCollection
				// to prevent people from accessing brushes later and modifying the style of the gauge without calling
				// SyncCachedBrushes()
				foreach (BrushCollection brushCollection in this.brushesToSync)
				{
					brushCollection.SyncCachedBrushes();
				}
			}
		}

		#endregion // ISupportInitialize Members
	}
}
