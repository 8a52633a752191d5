// Plain stand-in for the UltraChart object model's component interfaces and attributes
// (Infragistics.UltraChart.Resources): what the data series (027) and the chart designers (040/041)
// call. No chart engine behind them.
using System;
using System.Collections;
using System.ComponentModel;
using System.Globalization;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Resources
{
	/// <summary>The chart as its parts see it: redraws and named property access.</summary>
	public interface IChartComponent
	{
		void Invalidate( CacheLevel level );
		object GetProperty( string path );
		void SetProperty( string path, object value );
		ArrayList GetComponentInfo();
		ISite Site { get; }
		Infragistics.UltraChart.Data.Series.SeriesCollection Series { get; }
		object GetChartAppearance( ChartAppearanceTypes type );
		void OnUpdated();
	}

	/// <summary>An object that belongs to a chart component.</summary>
	public interface IProvideChartComponent
	{
		IChartComponent ChartComponent { get; set; }
	}

	/// <summary>The appearance objects a chart hands out by kind.</summary>
	public enum ChartAppearanceTypes { Preset, Composite, Axis, Legend }

	/// <summary>A collection of chart items that the collection editors edit.</summary>
	public interface IChartCollection : IList
	{
		IChartComponent ChartComponent { get; set; }
	}

	/// <summary>How a property persists in markup.</summary>
	public enum PersistenceMode
	{
		Attribute, InnerProperty, InnerDefaultProperty, EncodedInnerDefaultProperty
	}

	[AttributeUsage( AttributeTargets.All )]
	public sealed class PersistenceModeAttribute : Attribute
	{
		public PersistenceModeAttribute( PersistenceMode mode )
		{
			this.Mode = mode;
		}

		public PersistenceMode Mode { get; }
	}

	/// <summary>A description looked up by resource name; the name stands when no text is found.</summary>
	[AttributeUsage( AttributeTargets.All )]
	public sealed class LocalizedDescriptionAttribute : DescriptionAttribute
	{
		public LocalizedDescriptionAttribute( string resourceName ) : base( resourceName )
		{
		}
	}

	/// <summary>Shows a chart collection in a property grid as its item count.</summary>
	public class ChartCollectionObjectConverter : TypeConverter
	{
		public override object ConvertTo( ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType )
		{
			if ( destinationType == typeof( string ) && value is ICollection collection )
				return "(Collection: " + collection.Count + ")";
			return base.ConvertTo( context, culture, value, destinationType );
		}
	}
}

namespace Infragistics.UltraChart.Resources
{
	/// <summary>Reads chart settings by their dotted property path.</summary>
	public static class DVS
	{
		/// <summary>The value at the path ("Axis.X"), or null when a step names no property.</summary>
		public static object DigAndGetProperty( string path, object root )
		{
			object current = root;
			foreach ( string name in path.Split( '.' ) )
			{
				if ( current == null )
					return null;
				System.Reflection.PropertyInfo property = current.GetType().GetProperty( name );
				if ( property == null )
					return null;
				current = property.GetValue( current, null );
			}
			return current;
		}
	}
}
