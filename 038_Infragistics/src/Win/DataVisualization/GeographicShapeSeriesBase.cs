using System;
using System.ComponentModel;
using Infragistics.Controls.Maps;

namespace Infragistics.Win.DataVisualization
{
	#region GeographicShapeSeriesBase
	/// <summary>
	/// Represents a base class for a data series of shapes on a <see cref="GeographicMap"/>.
	/// </summary>
    [Infragistics.Portable.Runtime.TSWidgetIncludeDependsAttribute( "Infragistics.Controls.Charts.ScatterPolygonSeries" )]
	public abstract class GeographicShapeSeriesBase : GeographicShapeSeriesBaseBase
	{
		#region Implementation
		/// <summary>
		/// Narrows the shared engine field to the shape base type for the properties defined here.
		/// </summary>
		internal new Infragistics.Controls.Maps.GeographicShapeSeriesBase Implementation
		{
			get
			{
				return (Infragistics.Controls.Maps.GeographicShapeSeriesBase)this._implementation;
			}
		}
		#endregion // Implementation

		#region Constructor
		internal GeographicShapeSeriesBase(Infragistics.Controls.Maps.GeographicShapeSeriesBase impl) 
            : base( impl )
		{
		}
		#endregion Constructor

		#region Indirect Properties

		/// <summary>
		/// Gets or sets a value used to determine whether a particular shape is considered to be small enough to be excluded.
		/// </summary>
		[LocalizedCategoryAttribute("LC_Behavior")]
		[LocalizedDescriptionAttribute("LD_GeographicShapeSeriesBase_P_ShapeFilterResolution")]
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
		/// Returns whether the ShapeFilterResolution should be serialized.
		/// </summary>
		protected bool ShouldSerializeShapeFilterResolution()
		{
			// Zero is the reset value and must match ResetShapeFilterResolution for designer
			// serialization.
			return (!this.ShapeFilterResolution.Equals(0.0d));
		}
		/// <summary>
		/// Resets the ShapeFilterResolution by clearing the associated value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetShapeFilterResolution()
		{
			this.ShapeFilterResolution = 0;
		}

		/// <summary>
		/// Gets or sets the name of the data member where the shapes will be obtained.
		/// </summary>
		[LocalizedCategoryAttribute("LC_Data")]
		[LocalizedDescriptionAttribute("LD_GeographicShapeSeriesBase_P_ShapeMemberPath")]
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
		/// Returns whether the ShapeMemberPath should be serialized.
		/// </summary>
		protected bool ShouldSerializeShapeMemberPath()
		{
			// A null path is the cleared state and is not written out.
			return (this.ShapeMemberPath != null);
		}
		/// <summary>
		/// Resets the ShapeMemberPath by clearing the associated value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetShapeMemberPath()
		{
			this.ShapeMemberPath = null;
		}

		#endregion // Indirect Properties

        #region Reset
        /// <summary>
        /// Resets all of the appearance related properties.
        /// </summary>
        public override void Reset()
        {
            this.ResetShapeFilterResolution();

            this.ResetShapeMemberPath();

            // Clears the filter resolution and shape path before the host's reset runs.
            base.Reset();
        }
        #endregion // Reset
	}
	#endregion // GeographicShapeSeriesBase

	#region GeographicShapeSeriesBaseBase
	/// <summary>
	/// Represents a base class for a data series of shapes on a <see cref="GeographicMap"/>.
	/// </summary>
	public abstract class GeographicShapeSeriesBaseBase : GeographicMapSeriesHost
	{
		#region Implementation
		internal new Infragistics.Controls.Maps.GeographicShapeSeriesBaseBase Implementation
		{
			get
			{
				// The cast relies on every derived constructor passing an engine object of this
				// type or a subtype.
				return (Infragistics.Controls.Maps.GeographicShapeSeriesBaseBase)this._implementation;
			}
		}
		#endregion // Implementation

		#region Constructor
		internal GeographicShapeSeriesBaseBase(Infragistics.Controls.Maps.GeographicShapeSeriesBaseBase impl) 
            : base( impl )
		{
		}
		#endregion Constructor


        #region Reset
        /// <summary>
        /// Resets all of the appearance related properties.
        /// </summary>
        public override void Reset()
        {
            // Nothing to reset at this level; the call only keeps the chain up to the host intact.
            base.Reset();
        }
        #endregion // Reset
	}
	#endregion // GeographicShapeSeriesBaseBase
}
