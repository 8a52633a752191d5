using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using Infragistics;
using Infragistics.Controls.Charts;
using System.Runtime.InteropServices;
using System;

namespace Infragistics.Win.DataVisualization
{
	/// <summary>
	/// Represents an abstract base class for polar series.
	/// </summary>
	public abstract class PolarBase : MarkerSeries
	{
		#region Members

		/// <summary>
		/// Cached wrapper for the engine's angle axis. It is filled lazily by the getter and
		/// replaced by the setter, and it stays null until one of them finds an axis.
		/// </summary>
		NumericAngleAxis _angleAxis;
		NumericRadiusAxis _radiusAxis;
		/// <summary>
		/// This holds the angle axis id read back from designer serialization before any axis
		/// object exists. It is cleared only when the angle axis is set to null.
		/// </summary>
		System.Guid _angleAxisId = System.Guid.Empty;
		System.Guid _radiusAxisId = System.Guid.Empty;
		Brush _trendLineBrush;
		private AssigningPolarMarkerStyleEventHandler _assigningPolarMarkerStyle;
		private AssigningPolarStyleEventHandler _assigningPolarStyle;

		#endregion // Members

		#region Constructor

		/// <summary>
		/// The engine object is stored by the base class. The Implementation property below casts
		/// it back to the polar engine type, so impl must be a Controls.Charts.PolarBase.
		/// </summary>
		internal PolarBase(Controls.Charts.PolarBase impl) : base(impl)
		{
		}

		#endregion Constructor

		#region Properties
		#region Public

		/// <summary>
		/// Gets the actual <see cref="ScatterItemSearchMode"/> determiniung the mechanism used in retrieving the item in scatter style.
		/// </summary>
		public ScatterItemSearchMode ActualItemSearchMode
		{
			get
			{
				return (ScatterItemSearchMode)this.Implementation.ActualItemSearchMode;
			}
		}

		/// <summary>
		/// Gets the actual <see cref="Brush"/> used to draw the trend line.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public Brush ActualTrendLineBrush
		{
			get
			{
				return Infragistics.Win.DataVisualization.Brush.FromBrush(this.Implementation.ActualTrendLineBrush);
			}
		}

		/// <summary>
		/// Gets or sets a <see cref="NumericAngleAxis"/> for the series.
		/// </summary>
		[Editor("Infragistics.Win.DataVisualization.Design.AxisEditor, Fensarix.Win.v21.1.Design, Version=21.1.20211.62, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[TypeConverter(typeof(Infragistics.Win.DataVisualization.UltraWinDataChart.Design.AxisConverter))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[LocalizedDescription("LD_PolarBase_P_AngleAxis")]
		[LocalizedCategory("LC_Behavior")]
		public NumericAngleAxis AngleAxis
		{
			get
			{
				// If an axis was assigned directly on the engine, this lookup recovers its wrapper
				// through ExternalObject. The result is cached only when that wrapper is a
				// NumericAngleAxis, so otherwise the lookup repeats on every read.
				if (this._angleAxis == null)
				{
					__IAxis o = this.Implementation.AngleAxis as __IAxis;
					if (o != null)
					{
						this._angleAxis = o.ExternalObject as NumericAngleAxis;
					}
				}

				return this._angleAxis;
			}
			set
			{
				// The wrapper is cached before the engine is updated, so the getter sees the new
				// value even though the engine assignment comes after.
				this._angleAxis = value;

				if (this._angleAxis == null)
				{
					this.Implementation.AngleAxis = null;
					// The pending id is cleared together with the axis. Without this, AngleAxisId
					// would fall back to a stale id and the next fixup would reattach the removed
					// axis.
					this._angleAxisId = System.Guid.Empty;
				}
				else
				{
					this.Implementation.AngleAxis = this._angleAxis.Implementation;
				}
			}
		}
		/// <summary>
		/// Returns true or false indicating whether the AngleAxis property requires serialization.
		/// </summary>
		protected bool ShouldSerializeAngleAxis()
		{
			return this.AngleAxis != null;
		}

		/// <summary>
		/// Resets AngleAxis to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAngleAxis()
		{
			this.AngleAxis = null;
		}

		/// <summary>
		/// Gets or sets a <see cref="NumericRadiusAxis"/> for the series.
		/// </summary>
		[Editor("Infragistics.Win.DataVisualization.Design.AxisEditor, Fensarix.Win.v21.1.Design, Version=21.1.20211.62, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[TypeConverter(typeof(Infragistics.Win.DataVisualization.UltraWinDataChart.Design.AxisConverter))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[LocalizedDescription("LD_PolarBase_P_RadiusAxis")]
		[LocalizedCategory("LC_Behavior")]
		public NumericRadiusAxis RadiusAxis
		{
			get
			{
				if (this._radiusAxis == null)
				{
					__IAxis o = this.Implementation.RadiusAxis as __IAxis;
					if (o != null)
					{
						this._radiusAxis = o.ExternalObject as NumericRadiusAxis;
					}
				}

				return this._radiusAxis;
			}
			set
			{
				this._radiusAxis = value;

				if (this._radiusAxis == null)
				{
					this.Implementation.RadiusAxis = null;
					this._radiusAxisId = System.Guid.Empty;
				}
				else
				{
					this.Implementation.RadiusAxis = this._radiusAxis.Implementation;
				}
			}
		}
		/// <summary>
		/// Returns true or false indicating whether the RadiusAxis property requires serialization.
		/// </summary>
		protected bool ShouldSerializeRadiusAxis()
		{
			return this.RadiusAxis != null;
		}

		/// <summary>
		/// Resets RadiusAxis to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetRadiusAxis()
		{
			this.RadiusAxis = null;
		}

		/// <summary>
		/// Stores axis identifier to be used later on in the fixup operation.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public System.Guid AngleAxisId
		{
			get
			{
				// A live axis takes precedence over the stored id. As a result, the id written out
				// by the designer always matches the axis in use, and the stored id matters only
				// before fixup.
				if (this.AngleAxis != null)
				{
					return this.AngleAxis.Id;
				}
				else
				{
					return this._angleAxisId;
				}
			}
			set
			{
				// This only records the id. The axis itself is resolved later by
				// FixupAxisReferences against the chart's axes collection.
				_angleAxisId = value;
			}
		}

		/// <summary>
		/// Returns true or false indicating whether the AngleAxisId property requires serialization.
		/// </summary>
		protected internal bool ShouldSerializeAngleAxisId()
		{
			// Guid.Empty means "no axis". Fixup skips it, and it is not written by the serializer.
			return !object.Equals(this.AngleAxisId, Guid.Empty);
		}

		/// <summary>
		/// Stores axis identifier to be used later on in the fixup operation.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public System.Guid RadiusAxisId
		{
			get
			{
				if (this.RadiusAxis != null)
				{
					return this.RadiusAxis.Id;
				}
				else
				{
					return this._radiusAxisId;
				}
			}
			set
			{
				_radiusAxisId = value;
			}
		}

		/// <summary>
		/// Returns true or false indicating whether the RadiusAxisId property requires serialization.
		/// </summary>
		protected internal bool ShouldSerializeRadiusAxisId()
		{
			return !object.Equals(this.RadiusAxisId, Guid.Empty);
		}

		/// <summary>
		/// This runs after deserialization to turn stored axis ids into axis objects. An axis is
		/// touched only when its id is non-empty. If the resolved axis is not of the expected
		/// numeric type, the as-cast yields null, which clears the axis and its id.
		/// </summary>
		internal override void FixupAxisReferences(AxesCollection axes)
		{
			Axis axis = null;

			if (this.ShouldSerializeAngleAxisId())
			{
				axis = Series.AxisFromId(axes, this.AngleAxisId, this.AngleAxis);
				this.AngleAxis = axis as NumericAngleAxis;
			}
			if (this.ShouldSerializeRadiusAxisId())
			{
				axis = Series.AxisFromId(axes, this.RadiusAxisId, this.RadiusAxis);
				this.RadiusAxis = axis as NumericRadiusAxis;
			}
		}

		internal override void SetAxisProperty(string propName, Axis result, bool setId = true)
		{
			// propName must match the property name exactly. Any other name is silently ignored.
			if (propName == "AngleAxis")
			{
				this.AngleAxis = result as NumericAngleAxis;
				// When setId is true, result must not be null, because result.Id is read after the
				// assignment.
				if (setId)
					this.AngleAxisId = result.Id;
			}
			else if (propName == "RadiusAxis")
			{
				this.RadiusAxis = result as NumericRadiusAxis;
				if (setId)
					this.RadiusAxisId = result.Id;
			}
		}

		#endregion Public
		#endregion Properties

		#region Properties
		#region Internal

		internal Infragistics.Controls.Charts.PolarBase Implementation
		{
			get { return (Infragistics.Controls.Charts.PolarBase)this._implementation; }
		}

		#endregion Internal
		#region Public

		/// <summary>
		/// Gets or sets a path on the data object to retrieve the angle.
		/// </summary>
		[LocalizedCategory("LC_Data")]
		[LocalizedDescription("LD_PolarBase_P_AngleMemberPath")]
		public string AngleMemberPath
		{
			get
			{
				return this.Implementation.AngleMemberPath;
			}
			set
			{
				this.Implementation.AngleMemberPath = value;
			}
		}

		/// <summary>
		/// Returns true or false indicating whether the AngleMemberPath property requires serialization.
		/// </summary>
		protected bool ShouldSerializeAngleMemberPath()
		{
			return this.AngleMemberPath != null;
		}

		/// <summary>
		/// Resets AngleMemberPath to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAngleMemberPath()
		{
			this.AngleMemberPath = null;
		}

		/// <summary>
		/// Gets or sets a value indicating whether to clip series if value is over axis' minimum or maximum.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_PolarBase_P_ClipSeriesToBounds")]
		public bool ClipSeriesToBounds
		{
			get
			{
				return this.Implementation.ClipSeriesToBounds;
			}
			set
			{
				this.Implementation.ClipSeriesToBounds = value;
			}
		}

		/// <summary>
		/// Returns true or false indicating whether the ClipSeriesToBounds property requires serialization.
		/// </summary>
		protected bool ShouldSerializeClipSeriesToBounds()
		{
			// Only true is written out, because false is the default restored by
			// ResetClipSeriesToBounds.
			return this.ClipSeriesToBounds;
		}

		/// <summary>
		/// Resets ClipSeriesToBounds to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetClipSeriesToBounds()
		{
			this.ClipSeriesToBounds = false;
		}

		/// <summary>
		/// Gets or sets whether the custom market style is allowed.
		/// </summary>
		[LocalizedCategory("LC_Misc")]
		[LocalizedDescription("LD_PolarBase_P_IsCustomPolarMarkerStyleAllowed")]
		public bool IsCustomPolarMarkerStyleAllowed
		{
			get
			{
				return this.Implementation.IsCustomPolarMarkerStyleAllowed;
			}
			set
			{
				this.Implementation.IsCustomPolarMarkerStyleAllowed = value;
			}
		}

		/// <summary>
		/// Returns true or false indicating whether the IsCustomPolarMarkerStyleAllowed property requires serialization.
		/// </summary>
		protected bool ShouldSerializeIsCustomPolarMarkerStyleAllowed()
		{
			return this.IsCustomPolarMarkerStyleAllowed;
		}

		/// <summary>
		/// Resets IsCustomPolarMarkerStyleAllowed to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetIsCustomPolarMarkerStyleAllowed()
		{
			this.IsCustomPolarMarkerStyleAllowed = false;
		}

		/// <summary>
		/// Gets or sets whether the custom series style is allowed.
		/// </summary>
		[LocalizedCategory("LC_Misc")]
		[LocalizedDescription("LD_PolarBase_P_IsCustomPolarStyleAllowed")]
		public bool IsCustomPolarStyleAllowed
		{
			get
			{
				return this.Implementation.IsCustomPolarStyleAllowed;
			}
			set
			{
				this.Implementation.IsCustomPolarStyleAllowed = value;
			}
		}

		/// <summary>
		/// Returns true or false indicating whether the IsCustomPolarStyleAllowed property requires serialization.
		/// </summary>
		protected bool ShouldSerializeIsCustomPolarStyleAllowed()
		{
			return this.IsCustomPolarStyleAllowed;
		}

		/// <summary>
		/// Resets IsCustomPolarStyleAllowed to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetIsCustomPolarStyleAllowed()
		{
			this.IsCustomPolarStyleAllowed = false;
		}

		/// <summary>
		/// Gets or sets the <see cref="ScatterItemSearchMode"/> determiniung the mechanism used in retrieving the item in scatter style.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_PolarBase_P_ItemSearchMode")]
		public ScatterItemSearchMode ItemSearchMode
		{
			get
			{
				return (ScatterItemSearchMode)this.Implementation.ItemSearchMode;
			}
			set
			{
				this.Implementation.ItemSearchMode = (Controls.Charts.ScatterItemSearchMode)value;
			}
		}

		/// <summary>
		/// Returns true or false indicating whether the ItemSearchMode property requires serialization.
		/// </summary>
		protected bool ShouldSerializeItemSearchMode()
		{
			return this.ItemSearchMode != ScatterItemSearchMode.Auto;
		}

		/// <summary>
		/// Resets ItemSearchMode to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetItemSearchMode()
		{
			this.ItemSearchMode = ScatterItemSearchMode.Auto;
		}

		/// <summary>
		/// Gets or sets the <see cref="ItemSearchThreshold"/> if data count exceeds which spiral search is used instead of direct search.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_PolarBase_P_ItemSearchThreshold")]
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
		/// Returns true or false indicating whether the ItemSearchThreshold property requires serialization.
		/// </summary>
		protected bool ShouldSerializeItemSearchThreshold()
		{
			// The value 10000 is the default that ResetItemSearchThreshold restores. This check
			// and the reset must use the same number, otherwise the designer writes out the
			// default or drops a real value.
			return (this.ItemSearchThreshold != 10000);
		}

		/// <summary>
		/// Resets ItemSearchThreshold to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetItemSearchThreshold()
		{
			this.ItemSearchThreshold = 10000;
		}

		/// <summary>
		/// Gets or sets the maximum number of markers to show.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_PolarBase_P_MaximumMarkers")]
		public int MaximumMarkers
		{
			get
			{
				return this.Implementation.MaximumMarkers;
			}
			set
			{
				this.Implementation.MaximumMarkers = value;
			}
		}

		/// <summary>
		/// Returns true or false indicating whether the MaximumMarkers property requires serialization.
		/// </summary>
		protected bool ShouldSerializeMaximumMarkers()
		{
			// The value 400 is the default that ResetMaximumMarkers restores. This check and the
			// reset must stay in step.
			return (this.MaximumMarkers != 400);
		}

		/// <summary>
		/// Resets MaximumMarkers to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMaximumMarkers()
		{
			this.MaximumMarkers = 400;
		}

		/// <summary>
		/// Gets or sets a path on the data object to retrieve the radius.
		/// </summary>
		[LocalizedCategory("LC_Data")]
		[LocalizedDescription("LD_PolarBase_P_RadiusMemberPath")]
		public string RadiusMemberPath
		{
			get
			{
				return this.Implementation.RadiusMemberPath;
			}
			set
			{
				this.Implementation.RadiusMemberPath = value;
			}
		}

		/// <summary>
		/// Returns true or false indicating whether the RadiusMemberPath property requires serialization.
		/// </summary>
		protected bool ShouldSerializeRadiusMemberPath()
		{
			return this.RadiusMemberPath != null;
		}

		/// <summary>
		/// Resets RadiusMemberPath to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetRadiusMemberPath()
		{
			this.RadiusMemberPath = null;
		}

		/// <summary>
		/// Gets or sets the <see cref="Brush"/> to draw the trend line. 
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_PolarBase_P_TrendLineBrush")]
		public Brush TrendLineBrush
		{
			get
			{
				return this._trendLineBrush;
			}
			set
			{
				// The wrapper brush is kept alongside the engine brush so that the getter returns
				// the same instance that was set. The reference comparison skips reconverting when
				// the same brush is assigned again.
				if (this._trendLineBrush != value)
				{
					this._trendLineBrush = value;
					// This converts the wrapper brush to the engine's brush type. Assigning null
					// clears the engine's trend line brush.
					this.Implementation.TrendLineBrush = Infragistics.Win.DataVisualization.Brush.ToBrush(value);
				}
			}
		}

		/// <summary>
		/// Returns true or false indicating whether the TrendLineBrush property requires serialization.
		/// </summary>
		protected bool ShouldSerializeTrendLineBrush()
		{
			return this.TrendLineBrush != null;
		}

		/// <summary>
		/// Resets TrendLineBrush to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetTrendLineBrush()
		{
			this.TrendLineBrush = null;
		}

		/// <summary>
		/// Gets or sets the <see cref="TrendLinePeriod"/> to use for evaluating the trend line value.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_PolarBase_P_TrendLinePeriod")]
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
		/// Returns true or false indicating whether the TrendLinePeriod property requires serialization.
		/// </summary>
		protected bool ShouldSerializeTrendLinePeriod()
		{
			// The value 7 is the default that ResetTrendLinePeriod restores. This check and the
			// reset must stay in step.
			return (this.TrendLinePeriod != 7);
		}

		/// <summary>
		/// Resets TrendLinePeriod to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetTrendLinePeriod()
		{
			this.TrendLinePeriod = 7;
		}

		/// <summary>
		/// Gets or sets the <see cref="TrendLineThickness"/> to draw the trend line.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_PolarBase_P_TrendLineThickness")]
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
		/// Returns true or false indicating whether the TrendLineThickness property requires serialization.
		/// </summary>
		protected bool ShouldSerializeTrendLineThickness()
		{
			// Equals is an exact floating-point comparison with the 1.5 default. Any other value,
			// however close, is written out.
			return !this.TrendLineThickness.Equals(1.5);
		}

		/// <summary>
		/// Resets TrendLineThickness to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetTrendLineThickness()
		{
			this.TrendLineThickness = 1.5;
		}

		/// <summary>
		/// Gets or sets the <see cref="TrendLineType"/> to use for evaluating the trend line value.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_PolarBase_P_TrendLineType")]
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
		/// Returns true or false indicating whether the TrendLineType property requires serialization.
		/// </summary>
		protected bool ShouldSerializeTrendLineType()
		{
			return this.TrendLineType != TrendLineType.None;
		}

		/// <summary>
		/// Resets TrendLineType to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetTrendLineType()
		{
			this.TrendLineType = TrendLineType.None;
		}

		/// <summary>
		/// Gets or sets the <see cref="TrendLineZIndex"/> to draw the trend line.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_PolarBase_P_TrendLineZIndex")]
		public int TrendLineZIndex
		{
			get
			{
				return this.Implementation.TrendLineZIndex;
			}
			set
			{
				this.Implementation.TrendLineZIndex = value;
			}
		}

		/// <summary>
		/// Returns true or false indicating whether the TrendLineZIndex property requires serialization.
		/// </summary>
		protected bool ShouldSerializeTrendLineZIndex()
		{
			// The value 1 is the default z-index that ResetTrendLineZIndex restores. This check
			// and the reset must stay in step.
			return this.TrendLineZIndex != 1;
		}

		/// <summary>
		/// Resets TrendLineZIndex to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetTrendLineZIndex()
		{
			this.TrendLineZIndex = 1;
		}

		/// <summary>
		/// Gets or sets whether to use Cartesian interpolation to draw series
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_PolarBase_P_UseCartesianInterpolation")]
		public bool UseCartesianInterpolation
		{
			get
			{
				return this.Implementation.UseCartesianInterpolation;
			}
			set
			{
				this.Implementation.UseCartesianInterpolation = value;
			}
		}

		/// <summary>
		/// Returns true or false indicating whether the UseCartesianInterpolation property requires serialization.
		/// </summary>
		protected bool ShouldSerializeUseCartesianInterpolation()
		{
			// The default here is true, unlike the other flags, so only false is written out.
			return !this.UseCartesianInterpolation;
		}

		/// <summary>
		/// Resets UseCartesianInterpolation to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetUseCartesianInterpolation()
		{
			this.UseCartesianInterpolation = true;
		}

		#endregion Public
		#endregion Properties

		#region Methods
		#region Public

		/// <summary>
		/// Returns whether an axis can be assigned to the AngleAxis.
		/// </summary>
		/// <param name="axis"></param>
		public bool CanUseAsAngleAxis(object axis)
		{
			return this.Implementation.CanUseAsAngleAxis(axis);
		}

		/// <summary>
		/// Returns whether an axis can be assigned to the RadiusAxis.
		/// </summary>
		/// <param name="axis"></param>
		public bool CanUseAsRadiusAxis(object axis)
		{
			return this.Implementation.CanUseAsRadiusAxis(axis);
		}

		/// <summary>
		/// Returns ploar items in the range.
		/// </summary>
		/// <param name="startIndex">The start index.</param>
		/// <param name="endIndex">The end index.</param>
		/// <returns>The array of polar items</returns>
		public object[] GetPolarItems(int startIndex, int endIndex)
		{
			return this.Implementation.GetPolarItems(startIndex, endIndex);
		}

		/// <summary>
		/// <see cref="Series.Reset"/>
		/// </summary>
		public override void Reset()
		{
			// Data paths and styling are reset first. The axes are cleared afterwards in
			// ResetInternal, and the base class resets last.
			this.ResetAngleMemberPath();
			this.ResetClipSeriesToBounds();
			this.ResetIsCustomPolarMarkerStyleAllowed();
			this.ResetIsCustomPolarStyleAllowed();
			this.ResetItemSearchMode();
			this.ResetItemSearchThreshold();
			this.ResetMaximumMarkers();
			this.ResetRadiusMemberPath();
			this.ResetTrendLineBrush();
			this.ResetTrendLinePeriod();
			this.ResetTrendLineThickness();
			this.ResetTrendLineType();
			this.ResetTrendLineZIndex();
			this.ResetUseCartesianInterpolation();

			this.ResetInternal();

			base.Reset();
		}

		private void ResetInternal()
		{
			this.ResetAngleAxis();
			this.ResetRadiusAxis();
		}

		#endregion Public
		#endregion Methods
		#region Events
		#region Private
		private void OnAssigningPolarMarkerStyle(object sender, Controls.Charts.AssigningPolarMarkerStyleEventArgs args)
		{
			// This converts the engine's event args into the wrapper args before raising the
			// public event.
			this.OnAssigningPolarMarkerStyle((AssigningPolarMarkerStyleEventArgs)Infragistics.Portable.Runtime.WidgetUtilities.ToExternalObject(args));
		}
		#endregion Private

		#region Protected
		/// <summary>
		/// Called before a <see cref="MarkerStyle"/> for a marker is changed, allowing style overrides set on the event args.
		/// </summary>
		protected virtual void OnAssigningPolarMarkerStyle(AssigningPolarMarkerStyleEventArgs e)
		{
			// Copying the delegate into a local means a handler removed concurrently cannot cause
			// a null invocation between the check and the call.
			AssigningPolarMarkerStyleEventHandler handler = _assigningPolarMarkerStyle;

			if (handler != null)
			{
				handler(this, e);
			}
		}
		#endregion Protected
		#region Public
		/// <summary>
		/// Called before a <see cref="MarkerStyle"/> for a marker is changed, providing a means to specify a different style. The constant property 'StyleOverrideUIName' and instance property 'CurrentStyle' can be used to alter the item content. Setting 'OverrideStyle' to true will set the return value of the event.
		/// </summary>
		[LocalizedDescription("LD_PolarBase_E_AssigningPolarMarkerStyle")]
		public event AssigningPolarMarkerStyleEventHandler AssigningPolarMarkerStyle
		{
			add
			{
				// The handler is attached to the engine only when the first subscriber arrives.
				// This keeps exactly one engine subscription for any number of wrapper
				// subscribers.
				AssigningPolarMarkerStyleEventHandler oldEvent = _assigningPolarMarkerStyle;
				this._assigningPolarMarkerStyle += value;
				if (this._assigningPolarMarkerStyle != null && oldEvent == null)
				{
					this.Implementation.AssigningPolarMarkerStyle += new Controls.Charts.AssigningPolarMarkerStyleEventHandler(this.OnAssigningPolarMarkerStyle);
				}
			}
			remove
			{
				AssigningPolarMarkerStyleEventHandler oldEvent = _assigningPolarMarkerStyle;
				this._assigningPolarMarkerStyle -= value;
				// The engine is detached only when the last subscriber leaves. The -= succeeds
				// because delegates for the same instance method and target compare equal.
				if (this._assigningPolarMarkerStyle == null && oldEvent != null)
				{
					this.Implementation.AssigningPolarMarkerStyle -= new Controls.Charts.AssigningPolarMarkerStyleEventHandler(this.OnAssigningPolarMarkerStyle);
				}
			}
		}
		private void OnAssigningPolarStyle(object sender, Controls.Charts.AssigningPolarStyleEventArgs args)
		{
			this.OnAssigningPolarStyle((AssigningPolarStyleEventArgs)Infragistics.Portable.Runtime.WidgetUtilities.ToExternalObject(args));
		}
		/// <summary>
		/// Called before a <see cref="Brush"/> and <see cref="Outline"/> for a series item is changed, allowing style overrides set on the event args.
		/// </summary>
		protected virtual void OnAssigningPolarStyle(AssigningPolarStyleEventArgs e)
		{
			AssigningPolarStyleEventHandler handler = _assigningPolarStyle;

			if (handler != null)
			{
				handler(this, e);
			}
		}
		/// <summary>
		/// Called before a <see cref="Brush"/> and <see cref="Outline"/> for a series item is changed, providing a means to specify a different style. The constant property 'StyleOverrideUIName' and instance property 'CurrentStyle' can be used to alter the item content. Setting 'OverrideStyle' to true will set the return value of the event.
		/// </summary>
		[LocalizedDescription("LD_PolarBase_E_AssigningPolarStyle")]
		public event AssigningPolarStyleEventHandler AssigningPolarStyle
		{
			add
			{
				AssigningPolarStyleEventHandler oldEvent = _assigningPolarStyle;
				this._assigningPolarStyle += value;
				// The handler is attached to the engine only on the first subscription, so the
				// engine holds a single forwarding handler.
				if (this._assigningPolarStyle != null && oldEvent == null)
				{
					this.Implementation.AssigningPolarStyle += new Controls.Charts.AssigningPolarStyleEventHandler(this.OnAssigningPolarStyle);
				}
			}
			remove
			{
				AssigningPolarStyleEventHandler oldEvent = _assigningPolarStyle;
				this._assigningPolarStyle -= value;
				// The engine is detached only when the last subscriber is removed. Delegates for
				// the same method and target compare equal, so the -= matches the earlier +=.
				if (this._assigningPolarStyle == null && oldEvent != null)
				{
					this.Implementation.AssigningPolarStyle -= new Controls.Charts.AssigningPolarStyleEventHandler(this.OnAssigningPolarStyle);
				}
			}
		}
		#endregion Public
		#endregion Events
	}
}
