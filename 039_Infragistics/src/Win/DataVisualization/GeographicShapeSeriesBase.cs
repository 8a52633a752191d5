using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Controls.Charts;
using Infragistics.Portable.Runtime;
using Infragistics.Shared;
using _Ref = Infragistics.Controls.Charts;

namespace Infragistics.Win.DataVisualization
{
	/// <summary>
	/// A base class from which geographic shape series for visualizing polygons, lines, and arbitrary geographic shapes.
	/// </summary>
	[TSWidgetIncludeDependsAttribute("Infragistics.Controls.Charts.ScatterPolygonSeries")]
	public abstract class GeographicShapeSeriesBase : GeographicShapeSeriesBaseBase
	{
	
		#region Constructor

		internal GeographicShapeSeriesBase (Infragistics.Controls.Maps.GeographicShapeSeriesBase impl)
			: base(impl)
		{
		}
		#endregion //Constructor

		#region Implementation

		internal new Infragistics.Controls.Maps.GeographicShapeSeriesBase Implementation
		{
			get
			{
				return (Infragistics.Controls.Maps.GeographicShapeSeriesBase)this._implementation;
			}
		}

		#endregion

		#region Properties

		#region IsCustomShapeMarkerStyleAllowed

		/// <summary>
		/// Gets or sets a value indicating whether allowing applying custom style on the markers for the shape points as currently configured on the underlying marker series. This property defines whether or not assigning "AssigningShapeMarkerStyle" event would be triggered for the marker series.
		/// </summary>
		[LocalizedCategory("LC_Misc")]
		[LocalizedDescription("LD_GeographicShapeSeriesBase_P_IsCustomShapeMarkerStyleAllowed")]
		public bool IsCustomShapeMarkerStyleAllowed
		{
			get
			{
				return this.Implementation.IsCustomShapeMarkerStyleAllowed;
			}
			set
			{
				this.Implementation.IsCustomShapeMarkerStyleAllowed = value;
			}
		}
		/// <summary>
		/// Returns whether the IsCustomShapeMarkerStyleAllowed property should be serialized.
		/// </summary>
		protected bool ShouldSerializeIsCustomShapeMarkerStyleAllowed()
		{
			// Default is false, so only a true value is written out.
			return  true == this.IsCustomShapeMarkerStyleAllowed ;
		}
		/// <summary>
		/// Resets the IsCustomShapeMarkerStyleAllowed property to its default value.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		public void ResetIsCustomShapeMarkerStyleAllowed()
		{
			this.IsCustomShapeMarkerStyleAllowed = false;
		}
		#endregion //IsCustomShapeMarkerStyleAllowed
	
		#region IsCustomShapeStyleAllowed

		/// <summary>
		/// Gets or sets a value indicating whether allowing applying custom style on this series as currently configured on the underlying polygon series. This property defines whether or not assigning "AssigningShapeStyle" event would be triggered for the polygon series that represents the "GeographicShapeSeriesBase" series.
		/// </summary>
		[LocalizedCategory("LC_Misc")]
		[LocalizedDescription("LD_GeographicShapeSeriesBase_P_IsCustomShapeStyleAllowed")]
		public bool IsCustomShapeStyleAllowed
		{
			get
			{
				return this.Implementation.IsCustomShapeStyleAllowed;
			}
			set
			{
				this.Implementation.IsCustomShapeStyleAllowed = value;
			}
		}
		/// <summary>
		/// Returns whether the IsCustomShapeStyleAllowed property should be serialized.
		/// </summary>
		protected bool ShouldSerializeIsCustomShapeStyleAllowed()
		{
			return  true == this.IsCustomShapeStyleAllowed ;
		}
		/// <summary>
		/// Resets the IsCustomShapeStyleAllowed property to its default value.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		public void ResetIsCustomShapeStyleAllowed()
		{
			this.IsCustomShapeStyleAllowed = false;
		}
		#endregion //IsCustomShapeStyleAllowed
	
		#region ItemSearchMode

		/// <summary>
		/// This value is passed in to the underlying polygon series's item search mode as currently configured on this series, unless overridden by the ItemSearchMode property set on this individual polygon series object.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_GeographicShapeSeriesBase_P_ItemSearchMode")]
		public ShapeItemSearchMode ItemSearchMode
		{
			get
			{
				return (Infragistics.Win.DataVisualization.ShapeItemSearchMode)this.Implementation.ItemSearchMode;
			}
			set
			{
				this.Implementation.ItemSearchMode = (Infragistics.Controls.Charts.ShapeItemSearchMode)value;
			}
		}
		/// <summary>
		/// Returns whether the ItemSearchMode property should be serialized.
		/// </summary>






		protected bool ShouldSerializeItemSearchMode()
		{
			return ShapeItemSearchMode.Auto != this.ItemSearchMode;
		}
		/// <summary>
		/// Resets the ItemSearchMode property to its default value.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		public void ResetItemSearchMode()
		{
			this.ItemSearchMode = ShapeItemSearchMode.Auto;
		}
		#endregion //ItemSearchMode
	
		#region ItemSearchPointsThreshold

		/// <summary>
		/// Gets or sets the number of points to introspect on axis ranged series from display to the search art before deciding whether to switch the search mode into points introspection mode.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_GeographicShapeSeriesBase_P_ItemSearchPointsThreshold")]
		public int ItemSearchPointsThreshold
		{
			get
			{
				return this.Implementation.ItemSearchPointsThreshold;
			}
			set
			{
				this.Implementation.ItemSearchPointsThreshold = value;
			}
		}
		/// <summary>
		/// Returns whether the ItemSearchPointsThreshold property should be serialized.
		/// </summary>





		protected bool ShouldSerializeItemSearchPointsThreshold()
		{
			// 10000 is the default; it must match ResetItemSearchPointsThreshold or a reset value
			// would still be serialized.
			return (int)10000 != this.ItemSearchPointsThreshold;
		}
		/// <summary>
		/// Resets the ItemSearchPointsThreshold property to its default value.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		public void ResetItemSearchPointsThreshold()
		{
			this.ItemSearchPointsThreshold = 10000;
		}
		#endregion //ItemSearchPointsThreshold
	
		#region ItemSearchThreshold

		/// <summary>
		/// Gets or sets the threshold of items on the series to force the item search into dynamic use only of bounding boxes during item searching based on axis ranged series performance.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_GeographicShapeSeriesBase_P_ItemSearchThreshold")]
		public int ItemSearchThreshold
		{
			get
			{
				return this.Implementation.ItemSearchThreshold;
			}
			set
			{
				this.Implementation.ItemSearchThreshold = value;
			}
		}
		/// <summary>
		/// Returns whether the ItemSearchThreshold property should be serialized.
		/// </summary>





		protected bool ShouldSerializeItemSearchThreshold()
		{
			// Must stay equal to the value set in ResetItemSearchThreshold for the same reason.
			return (int)10000 != this.ItemSearchThreshold;
		}
		/// <summary>
		/// Resets the ItemSearchThreshold property to its default value.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		public void ResetItemSearchThreshold()
		{
			this.ItemSearchThreshold = 10000;
		}
		#endregion //ItemSearchThreshold
	
		#region ShapeFilterResolution

		/// <summary>
		/// Gets or sets the resolution for which to detail the shape on the map, in pixels, allowing the series to collapse polygons into a simpler representation to achieve the preferred resolution. A value of 0.0 means no filtering is used(default).
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_GeographicShapeSeriesBase_P_ShapeFilterResolution")]
		public double ShapeFilterResolution
		{
			get
			{
				return this.Implementation.ShapeFilterResolution;
			}
			set
			{
				this.Implementation.ShapeFilterResolution = value;
			}
		}
		/// <summary>
		/// Returns whether the ShapeFilterResolution property should be serialized.
		/// </summary>





		protected bool ShouldSerializeShapeFilterResolution()
		{
			// 0 means no shape filtering, which is the default and is not serialized.
			return !this.ShapeFilterResolution.Equals( 0 );
		}
		/// <summary>
		/// Resets the ShapeFilterResolution property to its default value.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		public void ResetShapeFilterResolution()
		{
			this.ShapeFilterResolution = (double)0;
		}
		#endregion //ShapeFilterResolution
	
		#region ShapeMemberPath

		/// <summary>
		/// Gets or sets the path or sets the path to retrieve a member in the shape source for the shape name. The value of this member is used to determine the name or key to the shape. If left null, the series will use the shape name on the underlying shape source.
		/// </summary>
		[LocalizedCategory("LC_Data")]
		[LocalizedDescription("LD_GeographicShapeSeriesBase_P_ShapeMemberPath")]
		public string ShapeMemberPath
		{
			get
			{
				return this.Implementation.ShapeMemberPath;
			}
			set
			{
				this.Implementation.ShapeMemberPath = value;
			}
		}
		/// <summary>
		/// Returns whether the ShapeMemberPath property should be serialized.
		/// </summary>
		protected bool ShouldSerializeShapeMemberPath()
		{
			// Null means the shape name from the shape source is used; an empty string still
			// counts as set and is serialized.
			return null != this.ShapeMemberPath ;
		}
		/// <summary>
		/// Resets the ShapeMemberPath property to its default value.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		public void ResetShapeMemberPath()
		{
			this.ShapeMemberPath = null;
		}


		#endregion //ShapeMemberPath
	

		#endregion //Properties

		/// <summary>
		/// Returns the objects' properties to their default values.
		/// </summary>
		public override void Reset()
		{
			// Resets this level's properties, then lets the base class reset its own.
			ResetIsCustomShapeMarkerStyleAllowed( );
			ResetIsCustomShapeStyleAllowed( );
			ResetItemSearchMode( );
			ResetItemSearchPointsThreshold( );
			ResetItemSearchThreshold( );
			ResetShapeFilterResolution( );
			ResetShapeMemberPath( );
			base.Reset();
		}

		#region Events

		#region AssigningShapeMarkerStyle

		/// <summary>
		/// Holds only the wrapper's subscribers; the implementation sees at most one forwarding
		/// handler from this series.
		/// </summary>
		private AssigningShapeMarkerStyleEventHandler _assigningShapeMarkerStyle;

private void OnAssigningShapeMarkerStyle( object sender, Infragistics.Controls.Charts.AssigningShapeMarkerStyleEventArgs args )
		{
			// Converts the implementation's event arguments into the wrapper's type before raising
			// the public event.
			this.OnAssigningShapeMarkerStyle( (AssigningShapeMarkerStyleEventArgs)WidgetUtilities.ToExternalObject(args) );
		}

	/// <summary>
	/// Allows assigning marker styles of the shapes once series shapes are created.
	/// </summary>
		protected virtual void OnAssigningShapeMarkerStyle( AssigningShapeMarkerStyleEventArgs e )
		{
			// Copied to a local so a subscriber removed on another thread between the null check
			// and the call cannot cause a null invocation.
			AssigningShapeMarkerStyleEventHandler handler = this._assigningShapeMarkerStyle;

            if (handler != null)
                handler(this, e);

		}

		/// <summary>        
		 /// Allows customizing the style of geographic(map) symbol series right after shape data is available. ReadOnly can be changed so shape marker for this series is only generated once.       
		 /// </summary>        
		 [LocalizedDescription("LD_GeographicShapeSeriesBase_E_AssigningShapeMarkerStyle")]
		public event AssigningShapeMarkerStyleEventHandler AssigningShapeMarkerStyle
		{
			add
			{
				// Subscribe to the implementation only on the first handler, so it is forwarded
				// once however many handlers are added.
				AssigningShapeMarkerStyleEventHandler oldValue = this._assigningShapeMarkerStyle;
				this._assigningShapeMarkerStyle += value;

				if (_assigningShapeMarkerStyle != null && oldValue == null)
					this.Implementation.AssigningShapeMarkerStyle += new _Ref.AssigningShapeMarkerStyleEventHandler( this.OnAssigningShapeMarkerStyle );
			}
			remove
			{
				AssigningShapeMarkerStyleEventHandler oldValue = this._assigningShapeMarkerStyle;
				// Unsubscribe from the implementation only when the last handler goes; removing an
				// unknown handler leaves the list unchanged and does nothing.
				this._assigningShapeMarkerStyle -= value;

				if (_assigningShapeMarkerStyle == null && oldValue != null)
					this.Implementation.AssigningShapeMarkerStyle -= new _Ref.AssigningShapeMarkerStyleEventHandler( this.OnAssigningShapeMarkerStyle );
			}
		}
		#endregion //AssigningShapeMarkerStyle
	
		#region AssigningShapeStyle

		private AssigningShapeStyleEventHandler _assigningShapeStyle;

private void OnAssigningShapeStyle( object sender, Infragistics.Controls.Charts.AssigningShapeStyleEventArgs args )
		{
			// Same conversion as for marker styles, for the shape style event.
			this.OnAssigningShapeStyle( (AssigningShapeStyleEventArgs)WidgetUtilities.ToExternalObject(args) );
		}

	/// <summary>
	/// Allows assigning styles of the shapes once series shapes are created.
	/// </summary>
		protected virtual void OnAssigningShapeStyle( AssigningShapeStyleEventArgs e )
		{
			AssigningShapeStyleEventHandler handler = this._assigningShapeStyle;

            if (handler != null)
                handler(this, e);

		}

		/// <summary>        
		 /// Event Fired when style is applied to the shape data.         
		 /// </summary>        
		 [LocalizedDescription("LD_GeographicShapeSeriesBase_E_AssigningShapeStyle")]
		public event AssigningShapeStyleEventHandler AssigningShapeStyle
		{
			add
			{
				// Same first-subscriber rule as AssigningShapeMarkerStyle.
				AssigningShapeStyleEventHandler oldValue = this._assigningShapeStyle;
				this._assigningShapeStyle += value;

				if (_assigningShapeStyle != null && oldValue == null)
					this.Implementation.AssigningShapeStyle += new _Ref.AssigningShapeStyleEventHandler( this.OnAssigningShapeStyle );
			}
			remove
			{
				AssigningShapeStyleEventHandler oldValue = this._assigningShapeStyle;
				// Same last-subscriber rule; the forwarding handler is detached only when no
				// wrapper handler remains.
				this._assigningShapeStyle -= value;

				if (_assigningShapeStyle == null && oldValue != null)
					this.Implementation.AssigningShapeStyle -= new _Ref.AssigningShapeStyleEventHandler( this.OnAssigningShapeStyle );
			}
		}
		#endregion //AssigningShapeStyle
	
		#endregion //Events
	}
}
