using System.Linq;
using Win = Infragistics.Win.DataVisualization;
using Infragistics.Portable.Components;
using Infragistics.Portable.Runtime;

namespace Infragistics.Controls.Maps
{
	/// <summary> Represents a background imagery source that is derived from a single source url </summary>
	[WidgetModule("GeographicMap")]
	[TSWidget]
	internal class OpenStreetMapImagery : GeographicMapImagery
	{
		#region Constructors

		/// <summary> Constructs a new instance of the OpenStreetMapImagery, using the default tilepath </summary>
		public OpenStreetMapImagery()
			: base(new OpenStreetMapTileSource())
		{
		}
		#endregion // Constructors

		#region XAML-Settable Props

		#region TilePath
		/// <summary>
		/// The default of null leaves the tile source with whatever path it was built with.
		/// </summary>
		internal const string TilePathPropertyName = "TilePath";
		public static readonly DependencyProperty TilePathProperty = DependencyProperty.Register(TilePathPropertyName, typeof(string), typeof(OpenStreetMapImagery), 
			new PropertyMetadata(null, new PropertyChangedCallback(OnTilePathChanged)));

		/// <summary> Gets/Sets the TilePath portion of the openstreetmap tilepath, e.g https://tile.openstreetmap.org/{zoomLevel}/{longitude}/{latitude}.png </summary>
		[WFWidgetCategory("Data")]
		public string TilePath
		{
			get { return (string)GetValue(TilePathProperty); }
			set { SetValue(TilePathProperty, value); }
		}
		private static void OnTilePathChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			((OpenStreetMapImagery)d).OnPropertyChanged(OpenStreetMapImagery.TilePathPropertyName, e.OldValue, e.NewValue);
		}
		#endregion // TilePath

		#endregion // XAML-Settable Props

		#region Base class overrides

		internal override Win.DataVisualization.GeographicMapImagery CreateExternalObject()
		{
			// The Windows Forms wrapper is built around this imagery instance.
			return new Win.DataVisualization.OpenStreetMapImagery(this);
		}

		private void OnPropertyChanged(string propertyName, object oldValue, object newValue)
		{
			// Only a TilePath change updates the tile source and forces a refresh; every change,
			// including TilePath, is still reported on below.
			if (propertyName == OpenStreetMapImagery.TilePathPropertyName)
			{
				((OpenStreetMapTileSource)this.TileSource).SetTilePathUrl(newValue == null ? null : (string)newValue);
				// The refresh must follow the new path, so that tiles are requested from the
				// updated address.
				this.View.NeedsRefresh();
			}

			this.OnPropertyUpdated(propertyName, oldValue, newValue);
		}
		#endregion // Base class overrides

	}

}
