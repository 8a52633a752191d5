using System.ComponentModel;
using Infragistics.Controls.Charts;
using Infragistics.Controls.Maps;

namespace Infragistics.Win.DataVisualization
{
	/// <summary>
	/// Represents a <see cref="GeographicSeries"/> which will project a series of values onto a <see cref="GeographicMap"/>
	/// in the form of a colored area.
	/// </summary>
    [Infragistics.Portable.Runtime.TSWidgetIncludeDependsAttribute( "Infragistics.Controls.Charts.ScatterAreaSeries" )]
	public class GeographicScatterAreaSeries : GeographicXYTriangulatingSeries
	{
		#region Implementation
		internal new Infragistics.Controls.Maps.GeographicScatterAreaSeries Implementation
		{
			get
			{
				return (Infragistics.Controls.Maps.GeographicScatterAreaSeries)this._implementation;
			}
		}
		#endregion // Implementation

		#region Constructor
		/// <summary>
		/// Creates a GeographicScatterAreaSeries.
		/// </summary>
		public GeographicScatterAreaSeries() : this(new Infragistics.Controls.Maps.GeographicScatterAreaSeries())
		{
		}

		/// <summary>
		/// No defaults are assigned here, so ColorScale stays as the engine provides it until set.
		/// </summary>
		internal GeographicScatterAreaSeries(Infragistics.Controls.Maps.GeographicScatterAreaSeries impl) : base(impl)
		{
		}
		#endregion Constructor

		#region Indirect Properties

		/// <summary>
		/// Gets or sets the name of the data member where the color values will be obtained.
		/// </summary>
		[LocalizedCategoryAttribute("LC_Data")]
		[LocalizedDescriptionAttribute("LD_GeographicScatterAreaSeries_P_ColorMemberPath")]
		public string ColorMemberPath
		{
			get
			{
				return this.Implementation.ColorMemberPath;
			}
			set
			{
				this.Implementation.ColorMemberPath = value;
			}
		}
		/// <summary>
		/// Returns whether the ColorMemberPath should be serialized.
		/// </summary>
		protected bool ShouldSerializeColorMemberPath()
		{
			// A null path is the cleared state and is not serialized.
			return (this.ColorMemberPath != null);
		}
		/// <summary>
		/// Resets the ColorMemberPath by clearing the associated value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetColorMemberPath()
		{
			this.ColorMemberPath = null;
		}

		/// <summary>
		/// Gets or sets the scale used for coloring the area.
		/// </summary>
		[LocalizedCategoryAttribute("LC_Behavior")]
		[LocalizedDescriptionAttribute("LD_GeographicScatterAreaSeries_P_ColorScale")]
		public Infragistics.Win.DataVisualization.ColorScale ColorScale
		{
			get
			{
                return (Infragistics.Win.DataVisualization.ColorScale)(Infragistics.Portable.Runtime.WidgetUtilities.ToExternalObject(this.Implementation.ColorScale));
			}
			set
			{
                // The scale is converted into the engine type, and the getter converts it back to
                // the wrapper type.
                this.Implementation.ColorScale = (Infragistics.Controls.Charts.ColorScale)(Infragistics.Portable.Runtime.WidgetUtilities.FromExternalObject(value));
			}
		}
		/// <summary>
		/// Returns whether the ColorScale should be serialized.
		/// </summary>
		protected bool ShouldSerializeColorScale()
		{
			return (this.ColorScale != null);
		}
		/// <summary>
		/// Resets the ColorScale by clearing the associated value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetColorScale()
		{
			this.ColorScale = null;
		}

		#endregion // Indirect Properties

		#region Events

		/// <summary>
		/// Holds only the wrapper's subscribers; the engine event is hooked once, no matter how
		/// many handlers are added here.
		/// </summary>
		private Infragistics.Controls.Charts.TriangulationStatusEventHandler _triangulationStatusChanged;
		private void OnTriangulationStatusChanged(object sender, Infragistics.Controls.Charts.TriangulationStatusEventArgs args)
		{
			// Forwards the engine's event so handlers receive this wrapper as the sender, not the
			// engine series.
			this.OnTriangulationStatusChanged(args);
		}

		/// <summary>
		/// Called when TriangulationStatus changes.
		/// </summary>
		/// <param name="e"> The arguments associated with the event.</param>
		protected virtual void OnTriangulationStatusChanged(Infragistics.Controls.Charts.TriangulationStatusEventArgs e)
		{
			// Copying to a local first keeps a handler removed between the check and the call from
			// causing a null invocation.
			Infragistics.Controls.Charts.TriangulationStatusEventHandler h = this._triangulationStatusChanged;
			if (h != null)
			{
				h(this, e);
			}
		}

		/// <summary>
		/// Occurs when the TriangulationStatus has changed.
		/// </summary>
		[LocalizedDescriptionAttribute("LD_GeographicScatterAreaSeries_E_TriangulationStatusChanged")]
		public event Infragistics.Controls.Charts.TriangulationStatusEventHandler TriangulationStatusChanged
		{
			add
			{
				Infragistics.Controls.Charts.TriangulationStatusEventHandler before = this._triangulationStatusChanged;
				this._triangulationStatusChanged += value;

				// Hooks the engine only on the first subscriber, when the list goes from null to
				// non-null, so the engine never holds more than one forwarding handler.
				if (this._triangulationStatusChanged != null && before == null)
				{
					this.Implementation.TriangulationStatusChanged += new Infragistics.Controls.Charts.TriangulationStatusEventHandler(this.OnTriangulationStatusChanged);
				}
			}
			remove
			{
				Infragistics.Controls.Charts.TriangulationStatusEventHandler before = this._triangulationStatusChanged;
				this._triangulationStatusChanged -= value;

				// Unhooks the engine only when the last subscriber leaves. Removing a handler that
				// was never added leaves the list unchanged and does nothing.
				if (this._triangulationStatusChanged == null && before != null)
				{
					// A new delegate over the same instance method compares equal, so it removes
					// the one that was added.
					this.Implementation.TriangulationStatusChanged -= new Infragistics.Controls.Charts.TriangulationStatusEventHandler(this.OnTriangulationStatusChanged);
				}
			}
		}
		#endregion // Events

        #region Reset
        /// <summary>
        /// Resets all of the appearance related properties.
        /// </summary>
        public override void Reset()
        {
            this.ResetColorMemberPath();

            this.ResetColorScale();

            base.Reset();
        }
        #endregion // Reset
	}
}
