using Infragistics.Portable.Runtime;
using Infragistics.Portable.Runtime;
using Infragistics.Controls.Charts;
using Controls = Infragistics.Controls;
using Infragistics.Graphics;

namespace Infragistics.Win.DataVisualization
{
	/// <summary>
	/// Base class for geographic series that appear as 2D symbols on the map.
	/// </summary>
	public abstract class GeographicProportionalSymbolSeriesBase : GeographicMapSeriesHost
	{
		#region Constructor

		/// <summary>
		/// Wraps the given implementation object, which the Implementation properties of this class
		/// and its subclasses cast back from the stored field.
		/// </summary>
		internal GeographicProportionalSymbolSeriesBase(Infragistics.Controls.Maps.GeographicProportionalSymbolSeriesBase impl)
			: base(impl)
		{
		}

		#endregion // Constructor
		
		#region Internal Properties

		/// <summary>
		/// Typed view of the wrapped implementation. The cast only succeeds because the constructor
		/// accepts only this implementation type.
		/// </summary>
		internal Infragistics.Controls.Maps.GeographicProportionalSymbolSeriesBase Implementation
		{
			get { return (Infragistics.Controls.Maps.GeographicProportionalSymbolSeriesBase)this._implementation; }
		}

		#endregion Internal Properties

		#region Reset Method

		/// <summary>
		/// Resets all properties of the <see cref="GeographicProportionalSymbolSeriesBase"/> to their default value.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// Sometimes it is necessary to restore an object to its default settings. To do this, call the <b>Reset</b> 
		/// method of the object, which will restore all of the properties of that object to their default values.
		/// </p>
		/// </remarks>
		public override void Reset()
		{
			// Adds no properties of its own to reset, so it defers entirely to the base class.
			base.Reset();
		}

		#endregion // Reset Method
	}
}
