using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Controls.Charts;
using Infragistics.Portable.Runtime;
using Infragistics.Shared;
using _Ref = Infragistics.Controls.Charts;

namespace Infragistics.Win.DataVisualization
{
	/// <summary>
	/// Geographic shape series for visualizing polygons, lines, and arbitrary geographic shapes on the map.
	/// </summary>
	[TSWidgetIncludeDependsAttribute("Infragistics.Controls.Charts.ScatterPolygonSeries")]
	public class GeographicShapeSeries : GeographicShapeSeriesBase
	{
	
		#region Members

		/// <summary>
		/// Kept on the wrapper because the implementation holds a converted brush, so the getter
		/// returns the exact object the caller assigned.
		/// </summary>
		Brush _markerBrush;
		Brush _markerOutline;
        Style _shapeStyle;

		#endregion //Members


		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="GeographicShapeSeries"/>
		/// </summary>
		public GeographicShapeSeries()
			: this(new Infragistics.Controls.Maps.GeographicShapeSeries())
		{
		}

		/// <summary>
		/// Every wrapper in this hierarchy passes the same implementation object up the base
		/// constructors, so each level's Implementation property casts the one shared instance.
		/// </summary>
		internal GeographicShapeSeries (Infragistics.Controls.Maps.GeographicShapeSeries impl)
			: base(impl)
		{
			// Runs after the base constructors so Implementation is already set when the default
			// style and selector are pushed down.
			OnCreateImplementation();
		}

		#endregion //Constructor

		#region Implementation

		/// <summary>
		/// Hides the base property with a narrower type; the cast can fail only if _implementation
		/// was set to something other than the object passed to the constructor.
		/// </summary>
		internal new Infragistics.Controls.Maps.GeographicShapeSeries Implementation
		{
			get
			{
				return (Infragistics.Controls.Maps.GeographicShapeSeries)this._implementation;
			}
		}

		#endregion

		#region Properties

		#region MarkerBrush

		/// <summary>
		/// Gets or sets the Brush object that is used to fill the shape markers. This dependency property indicates how marker fill color is calculated for the given shape on the map.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_GeographicShapeSeries_P_MarkerBrush")]
		public Brush MarkerBrush
		{
			get
			{
				return this._markerBrush;
			}
			set
			{
				// Reference comparison skips the conversion and the push to the implementation
				// when the same brush is assigned again; a brush mutated in place is not re-sent
				// this way.
				if(this._markerBrush != value)
				{
					this._markerBrush = value;
					// Null is stored as well, so ResetMarkerBrush clears the implementation's
					// brush through this same path.
					this.Implementation.MarkerBrush = Brush.ToBrush( value );
				}
			}
		}
		/// <summary>
		/// Returns whether the MarkerBrush property should be serialized.
		/// </summary>




		protected bool ShouldSerializeMarkerBrush()
		{
			return null != this.MarkerBrush;
		}
		/// <summary>
		/// Resets the MarkerBrush property to its default value.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		public void ResetMarkerBrush()
		{
			this.MarkerBrush = null;
		}
		#endregion //MarkerBrush
	
		#region MarkerCollisionAvoidance

		/// <summary>
		/// Gets or sets the CollisionAvoidanceType value, informing the control how to handle overlapping markers. This dependency property is passed on to the series used to display the markers for the shape points as currently configured on the shape series.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_GeographicShapeSeries_P_MarkerCollisionAvoidance")]
		public CollisionAvoidanceType MarkerCollisionAvoidance
		{
			get
			{
				return (Infragistics.Win.DataVisualization.CollisionAvoidanceType)this.Implementation.MarkerCollisionAvoidance;
			}
			set
			{
				this.Implementation.MarkerCollisionAvoidance = (Infragistics.Controls.Charts.CollisionAvoidanceType)value;
			}
		}
		/// <summary>
		/// Returns whether the MarkerCollisionAvoidance property should be serialized.
		/// </summary>



		protected bool ShouldSerializeMarkerCollisionAvoidance()
		{
			return CollisionAvoidanceType.None != this.MarkerCollisionAvoidance;
		}
		/// <summary>
		/// Resets the MarkerCollisionAvoidance property to its default value.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		public void ResetMarkerCollisionAvoidance()
		{
			this.MarkerCollisionAvoidance = CollisionAvoidanceType.None;
		}
		#endregion //MarkerCollisionAvoidance
	
		#region MarkerFillMode

		/// <summary>
		/// Gets or sets the MarkerFillMode value. This value is passed ot the marker series on the underlying shape series.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_GeographicShapeSeries_P_MarkerFillMode")]
		public MarkerFillMode MarkerFillMode
		{
			get
			{
				return (Infragistics.Win.DataVisualization.MarkerFillMode)this.Implementation.MarkerFillMode;
			}
			set
			{
				this.Implementation.MarkerFillMode = (Infragistics.Controls.Charts.MarkerFillMode)value;
			}
		}
		/// <summary>
		/// Returns whether the MarkerFillMode property should be serialized.
		/// </summary>






		protected bool ShouldSerializeMarkerFillMode()
		{
			return MarkerFillMode.Auto != this.MarkerFillMode;
		}
		/// <summary>
		/// Resets the MarkerFillMode property to its default value.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		public void ResetMarkerFillMode()
		{
			this.MarkerFillMode = MarkerFillMode.Auto;
		}
		#endregion //MarkerFillMode
	
		#region MarkerOutline

		/// <summary>
		/// Gets or sets the Brush object that represents the outline of the shape marker. This dependency property is passed on to the series used to display the markers for the shape points as currently configured on the shape series.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_GeographicShapeSeries_P_MarkerOutline")]
		public Brush MarkerOutline
		{
			get
			{
				return this._markerOutline;
			}
			set
			{
				// Same rule as MarkerBrush: a reassigned identical reference is not converted or
				// pushed again.
				if(this._markerOutline != value)
				{
					this._markerOutline = value;
					this.Implementation.MarkerOutline = Brush.ToBrush( value );
				}
			}
		}
		/// <summary>
		/// Returns whether the MarkerOutline property should be serialized.
		/// </summary>





		protected bool ShouldSerializeMarkerOutline()
		{
			return null != this.MarkerOutline;
		}
		/// <summary>
		/// Resets the MarkerOutline property to its default value.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		public void ResetMarkerOutline()
		{
			this.MarkerOutline = null;
		}
		#endregion //MarkerOutline
	
		#region MarkerOutlineMode

		/// <summary>
		/// Gets or sets the MarkerOutlineMode value. This value is passed ot the marker series on the underlying shape series.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_GeographicShapeSeries_P_MarkerOutlineMode")]
		public MarkerOutlineMode MarkerOutlineMode
		{
			get
			{
				return (Infragistics.Win.DataVisualization.MarkerOutlineMode)this.Implementation.MarkerOutlineMode;
			}
			set
			{
				this.Implementation.MarkerOutlineMode = (Infragistics.Controls.Charts.MarkerOutlineMode)value;
			}
		}
		/// <summary>
		/// Returns whether the MarkerOutlineMode property should be serialized.
		/// </summary>




		protected bool ShouldSerializeMarkerOutlineMode()
		{
			return MarkerOutlineMode.Auto != this.MarkerOutlineMode;
		}
		/// <summary>
		/// Resets the MarkerOutlineMode property to its default value.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		public void ResetMarkerOutlineMode()
		{
			this.MarkerOutlineMode = MarkerOutlineMode.Auto;
		}
		#endregion //MarkerOutlineMode
	
		#region MarkerTemplate

		/// <summary>
		/// Gets or sets the CustomRenderTemplate object that is used to render the markers associated with the shape points as currently configured on the underlying marker series.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_GeographicShapeSeries_P_MarkerTemplate")]
		public Infragistics.Graphics.CustomRenderTemplate MarkerTemplate
		{
			get
			{
				// Converted on every read, so two reads may not return the same object;
				// serialization tests only for null.
				return Infragistics.APIConverters.ConvertDataTemplate( this.Implementation.MarkerTemplate );
			}
			set
			{
				this.Implementation.MarkerTemplate = Infragistics.APIConverters.ConvertDataTemplate( value );
			}
		}
		/// <summary>
		/// Returns whether the MarkerTemplate property should be serialized.
		/// </summary>




		protected bool ShouldSerializeMarkerTemplate()
		{
			return null != this.MarkerTemplate;
		}
		/// <summary>
		/// Resets the MarkerTemplate property to its default value.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		public void ResetMarkerTemplate()
		{
			this.MarkerTemplate = null;
		}
		#endregion //MarkerTemplate
	
		#region MarkerThickness

		/// <summary>
		/// Gets or sets the MarkerThickness value. This value is passed ot the marker series on the underlying shape series.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_GeographicShapeSeries_P_MarkerThickness")]
		public double MarkerThickness
		{
			get
			{
				return this.Implementation.MarkerThickness;
			}
			set
			{
				this.Implementation.MarkerThickness = value;
			}
		}
		/// <summary>
		/// Returns whether the MarkerThickness property should be serialized.
		/// </summary>






		protected bool ShouldSerializeMarkerThickness()
		{
			// The default is 0; Equals on a boxed int against a double is false even for 0.0, so
			// this compares the double with the double 0 via Equals(double) overload resolution.
			return !this.MarkerThickness.Equals( 0 );
		}
		/// <summary>
		/// Resets the MarkerThickness property to its default value.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		public void ResetMarkerThickness()
		{
			this.MarkerThickness = (double)0;
		}
		#endregion //MarkerThickness
	
		#region MarkerType

		/// <summary>
		/// Gets or sets the MarkerType value. This value is passed ot the marker series on the underlying shape series.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_GeographicShapeSeries_P_MarkerType")]
		public MarkerType MarkerType
		{
			get
			{
				return (Infragistics.Win.DataVisualization.MarkerType)this.Implementation.MarkerType;
			}
			set
			{
				this.Implementation.MarkerType = (Infragistics.Controls.Charts.MarkerType)value;
			}
		}
		/// <summary>
		/// Returns whether the MarkerType property should be serialized.
		/// </summary>




		protected bool ShouldSerializeMarkerType()
		{
			return MarkerType.None != this.MarkerType;
		}
		/// <summary>
		/// Resets the MarkerType property to its default value.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		public void ResetMarkerType()
		{
			this.MarkerType = MarkerType.None;
		}


		#endregion //MarkerType
	
		#region ShapeStyle

		/// <summary>
		/// The style is mutable, so any property change on it re-converts the whole style and
		/// reassigns it to the implementation.
		/// </summary>
		private void ShapeStyle_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{

			Style style = this._shapeStyle;
			this.Implementation.ShapeStyle = Style.ToStyle(style);


		}

		/// <summary>
		/// Gets or sets the Style object that represents the style (brush, outline) that is passed down to the underlying polygon series's series style as currently configured in this series, or the style that is assigned to the marker series used to display the shape points, depending on whether the series is in polyline or point mode.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[LocalizedDescription("LD_GeographicShapeSeries_P_ShapeStyle")]
		public Style ShapeStyle
		{
			get
			{
				// Lazily adopts the implementation's style, or a new empty one, and hooks it, so
				// the getter never returns null.
				if (this._shapeStyle == null)
				{

					this._shapeStyle = Style.FromStyle(this.Implementation.ShapeStyle);

					// if a style wan't assigned to the implementation, create a default one
					if (null == this._shapeStyle)
						this._shapeStyle = new Style();

					// hook style for changes
					this._shapeStyle.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(ShapeStyle_PropertyChanged);
				}

				return this._shapeStyle;
			}
			set
			{
				if (this._shapeStyle != value)
				{
					// Unhook the old style first so edits to a replaced style no longer reach the
					// implementation.
					if (null != this._shapeStyle)
						this._shapeStyle.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(ShapeStyle_PropertyChanged);

					this._shapeStyle = value;
					// Pushed before hooking so a change raised while hooking cannot act on a
					// half-set state.
					this.Implementation.ShapeStyle = Style.ToStyle(value);


					if (null != this._shapeStyle)
						this._shapeStyle.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(ShapeStyle_PropertyChanged);
				}
			}
		}
		/// <summary>
		/// Returns whether the ShapeStyle property should be serialized.
		/// </summary>
		protected bool ShouldSerializeShapeStyle()
		{
			// The getter recreates a style after a null assignment, so this is always true and the
			// style is always serialized.
			return null != this.ShapeStyle;
		}
		/// <summary>
		/// Resets the ShapeStyle property to its default value.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		public void ResetShapeStyle()
		{
			// Sets null, but the next read of ShapeStyle creates and hooks a fresh default style.
			this.ShapeStyle = null;
		}
		#endregion //ShapeStyle
	
		#region ShapeStyleSelector

		/// <summary>
		/// Gets or sets the StyleSelector object that represents the custom style selector allows the user to define dynamic behavior around the styling of the underlying the underlying polygon series's series style, or as an alternative, the style that is assigned to the marker series used to display the shape points, depending on whether the series is in polyline or point mode. The CustomShapeStyleSelector dependency property needs to return a Style object to apply to the given item based on the value of the CustomShapeMarkerStyleSelectorProperty style selector,
		/// </summary>
		[Infragistics.Portable.Runtime.JsonAPITreatAsRefAttribute]
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_GeographicShapeSeries_P_ShapeStyleSelector")]
		public StyleSelector ShapeStyleSelector
		{
			get
			{
				return (StyleSelector)WidgetUtilities.ToExternalObject( this.Implementation.ShapeStyleSelector );
			}
			set
			{
				this.Implementation.ShapeStyleSelector = (Infragistics.Controls.Charts.StyleSelector)WidgetUtilities.FromExternalObject( value );
			}
		}
		/// <summary>
		/// Returns whether the ShapeStyleSelector property should be serialized.
		/// </summary>



		protected bool ShouldSerializeShapeStyleSelector()
		{
			return null != this.ShapeStyleSelector;
		}
		/// <summary>
		/// Resets the ShapeStyleSelector property to its default value.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		public void ResetShapeStyleSelector()
		{
			this.ShapeStyleSelector = null;
		}
		#endregion //ShapeStyleSelector
	

		#endregion //Properties
		/// <summary>
		/// Detaches the style handler so the style does not keep this series alive through its
		/// event.
		/// </summary>
		void DisposeStyles()
		{

			if ( null != this._shapeStyle )
				this._shapeStyle.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(ShapeStyle_PropertyChanged);
		}

		private void OnCreateImplementation()
		{

			// Goes through the setter so the new style is both pushed to the implementation and
			// hooked for changes.
			this.ShapeStyle = new Style();
			this.ShapeStyleSelector = new StyleSelector();
		}

		/// <summary>
		/// Returns the objects' properties to their default values.
		/// </summary>
		public override void Reset()
		{
			// Each Reset method assigns through its property, so every default also reaches the
			// implementation; base.Reset runs last for inherited properties.
			ResetMarkerBrush( );
			ResetMarkerCollisionAvoidance( );
			ResetMarkerFillMode( );
			ResetMarkerOutline( );
			ResetMarkerOutlineMode( );
			ResetMarkerTemplate( );
			ResetMarkerThickness( );
			ResetMarkerType( );
			// After this, ShapeStyle reads back as a new empty style rather than null, unlike the
			// constructor's default.
			ResetShapeStyle( );
			ResetShapeStyleSelector( );
			base.Reset();
		}
	}
}
