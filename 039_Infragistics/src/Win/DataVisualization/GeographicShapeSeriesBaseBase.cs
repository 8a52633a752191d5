using System.Windows.Forms;
using Infragistics.Controls.Charts;
using Infragistics.Portable.Runtime;
using Infragistics.Shared;
using _Ref = Infragistics.Controls.Charts;

namespace Infragistics.Win.DataVisualization
{
	/// <summary>
	/// A base class for geographic shape series for visualizing polygons, lines, and arbitrary geographic shapes on the map.
	/// </summary>
	public abstract class GeographicShapeSeriesBaseBase : GeographicMapSeriesHost
	{
	
		#region Constructor

		/// <summary>
		/// Only passes the implementation to GeographicMapSeriesHost, which stores it as
		/// _implementation.
		/// </summary>
		internal GeographicShapeSeriesBaseBase (Infragistics.Controls.Maps.GeographicShapeSeriesBaseBase impl)
			: base(impl)
		{
		}
		#endregion //Constructor

		#region Implementation

		internal new Infragistics.Controls.Maps.GeographicShapeSeriesBaseBase Implementation
		{
			get
			{
				return (Infragistics.Controls.Maps.GeographicShapeSeriesBaseBase)this._implementation;
			}
		}

		#endregion

		/// <summary>
		/// Returns the objects' properties to their default values.
		/// </summary>
		public override void Reset()
		{
			// No properties of its own at this level; kept so the Reset chain passes through every
			// class.
			base.Reset();
		}
	}
}
