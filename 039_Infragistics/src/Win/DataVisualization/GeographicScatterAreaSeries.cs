using Infragistics.Portable.Runtime;
using System.ComponentModel;
using Infragistics.Portable.Runtime;
using Controls = Infragistics.Controls;
using Infragistics.Controls.Charts;
using Infragistics.Graphics;

namespace Infragistics.Win.DataVisualization
{
	/// <summary>
	/// <p class="body">Provides a way to represent geographic data (specified with a <see cref="P:Infragistics.Win.DataVisualization.GeographicScatterAreaSeries.LongitudeMemberPath">longitude member path</see> and a <see cref="P:Infragistics.Win.DataVisualization.GeographicScatterAreaSeries.LatitudeMemberPath">latitude member path</see>) where the data is used to form an irregular area or surface by triangulating the geographic data, and <see cref="P:Infragistics.Win.DataVisualization.GeographicScatterAreaSeries.FillMemberPath">values can be supplied to apply with a brush scale</see> on the map.</p>
	/// <p class="note"><b>Note:</b> This series can be used in a DynamicGeographicMap to animate its data.</p>
	/// </summary>
	[Infragistics.Portable.Runtime.TSWidgetIncludeDepends("Infragistics.Controls.Charts.ScatterAreaSeries")]
	public class GeographicScatterAreaSeries : GeographicXYTriangulatingSeries
	{
		#region Member Variables

		/// <summary>
		/// Uses the chart library's handler type directly, so subscribers receive the
		/// implementation's args without conversion.
		/// </summary>
		private Infragistics.Controls.Charts.TriangulationStatusEventHandler _triangulationStatusChanged;

		#endregion // Member Variables

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="GeographicScatterAreaSeries"/> class.
		/// </summary>
        public GeographicScatterAreaSeries()
			: this(new Infragistics.Controls.Maps.GeographicScatterAreaSeries())
		{
		}

		/// <summary>
		/// Unlike the proportional symbol series, no default scales are installed, so ColorScale
		/// starts as whatever the implementation provides.
		/// </summary>
		internal GeographicScatterAreaSeries(Infragistics.Controls.Maps.GeographicScatterAreaSeries impl)
			: base(impl)
		{
		}

		#endregion // Constructor

		#region Public Properties

		#region ColorMemberPath

		/// <summary>
		/// Gets or sets the name of the member in the item source used to return the value that determines each point's color when <see cref="P:Infragistics.Win.DataVisualization.GeographicScatterAreaSeries.ColorScale">ColorScale</see> and/or <see cref="P:Infragistics.Win.DataVisualization.GeographicScatterAreaSeries.FillMemberPath">FillMemberPath</see> are not set.
		/// </summary>
		[LocalizedCategory("LC_Data")]
        [LocalizedDescription("LD_GeographicScatterAreaSeries_P_ColorMemberPath")]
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
		/// Returns whether the ColorMemberPath property should be serialized.
		/// </summary> 
		protected bool ShouldSerializeColorMemberPath() 
		{ 
			// Null is the default. An empty path still counts as set.
			return ColorMemberPath != null; 
		} 

		/// <summary>
		/// Resets the ColorMemberPath to null.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetColorMemberPath() 
		{ 
			ColorMemberPath = null;
		} 

		#endregion // ColorMemberPath

		#region ColorScale

		/// <summary>
		/// Gets or sets the <see cref="T:Infragistics.Win.DataVisualization.GeographicScatterAreaSeries.ColorScale"/> that maps data values from the <see cref="P:Infragistics.Win.DataVisualization.GeographicScatterAreaSeries.ColorMemberPath">ColorMemberPath</see> column to a <b>Brush</b>.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_GeographicScatterAreaSeries_P_ColorScale")]
		public Infragistics.Win.DataVisualization.ColorScale ColorScale
		{
			get
			{
                // Maps the implementation's chart ColorScale to the wrapper type on each read.
                return (ColorScale)Infragistics.Portable.Runtime.WidgetUtilities.ToExternalObject(
					this.Implementation.ColorScale);
			}
			set
			{
				this.Implementation.ColorScale = (Infragistics.Controls.Charts.ColorScale)Infragistics.Portable.Runtime.WidgetUtilities.FromExternalObject(value);
			}
		} 

		/// <summary>
		/// Returns whether the ColorScale property should be serialized.
		/// </summary> 
		protected bool ShouldSerializeColorScale() 
		{ 
			return this.ColorScale != null; 
		} 

		/// <summary>
		/// Resets the ColorScale to null.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetColorScale() 
		{ 
			// Clears the scale entirely, because null is treated as the default.
			this.ColorScale = null;
		} 

		#endregion // ColorScale
		/// <summary>
		/// Hides the base Implementation with this series' concrete type, and is valid because of
		/// the constructor's parameter type.
		/// </summary>
		internal new Infragistics.Controls.Maps.GeographicScatterAreaSeries Implementation
		{
			get { return (Infragistics.Controls.Maps.GeographicScatterAreaSeries)this._implementation; }
		}

		#endregion // Public Properties

		#region Public Methods
		#region Reset Method

		/// <summary>
		/// Resets all properties of the <see cref="GeographicScatterAreaSeries"/> to their default value.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// Sometimes it is necessary to restore an object to its default settings. To do this, call the <b>Reset</b> 
		/// method of the object, which will restore all of the properties of that object to their default values.
		/// </p>
		/// </remarks>
		public override void Reset()
		{
			// Resets only the two properties declared here. The base class resets the inherited
			// triangulation and geographic settings.
			this.ResetColorMemberPath();
			this.ResetColorScale();

			base.Reset();
		}

		#endregion // Reset Method
		#endregion // Public Methods

		#region Events

		#region TriangulationStatusChanged Event

		private void OnTriangulationStatusChanged(object sender, Infragistics.Controls.Charts.TriangulationStatusEventArgs args)
		{
			// Args pass through unchanged because the public event exposes the implementation's
			// args type.
			this.OnTriangulationStatusChanged(args);
		}

		/// <summary>
		/// Raises the <see cref="E:Infragistics.Win.DataVisualization.GeographicScatterAreaSeries.TriangulationStatusChanged"/> event.
		/// </summary>
		protected virtual void OnTriangulationStatusChanged(Infragistics.Controls.Charts.TriangulationStatusEventArgs e)
		{
			// Copies the delegate first, so a concurrent removal cannot null it between the check
			// and the call.
			var evt = this._triangulationStatusChanged;
			if (evt != null)
			{
				evt(this, e);
			}
		}

		/// <summary>
		/// Occurs when the triangulation status of the map series changes.
		/// </summary>
		/// <remarks>
        /// <p class="body">The <see cref="P:Infragistics.Win.DataVisualization.GeographicTriangulatingSeries.MapSeriesIsTriangulatingLongRunningOperation">MapSeriesIsTriangulatingLongRunningOperation</see> property can be bound to show a progress indicator to represent that the series is completing a long running operation.</p>
		/// </remarks>
		[LocalizedDescription("LD_GeographicScatterAreaSeries_E_TriangulationStatusChanged")]
		public event Infragistics.Controls.Charts.TriangulationStatusEventHandler TriangulationStatusChanged
		{
			add
			{
				var oldEvent = this._triangulationStatusChanged;
				this._triangulationStatusChanged += value;

				// Subscribes to the implementation only when the first handler arrives, so an
				// unobserved series carries no forwarding handler.
				if (this._triangulationStatusChanged != null && oldEvent == null)
				{
					this.Implementation.TriangulationStatusChanged += this.OnTriangulationStatusChanged;
				}
			}
			remove
			{
				var oldEvent = this._triangulationStatusChanged;
				this._triangulationStatusChanged -= value;

				// Unsubscribes when the last handler leaves, which keeps adds and removes on the
				// implementation balanced.
				if (this._triangulationStatusChanged == null && oldEvent != null)
				{
					this.Implementation.TriangulationStatusChanged -= this.OnTriangulationStatusChanged;
				}
			}
		}

		#endregion // TriangulationStatusChanged Event
		#endregion // Events
	}
}
