// Part of the plain chart stand-in: reads and writes a chart setting by its dotted path
// ("Legend.Visible"), as IChartComponent.GetProperty/SetProperty promise.
using System;
using System.Reflection;

namespace Infragistics.Win.UltraWinChart
{
	internal static class ChartProperties
	{
		private static PropertyInfo Resolve( object root, string path, out object owner )
		{
			owner = root;
			string[] names = path.Split( '.' );
			for ( int i = 0; owner != null && i < names.Length; i++ )
			{
				PropertyInfo property = owner.GetType().GetProperty( names[ i ], BindingFlags.Public | BindingFlags.Instance );
				if ( property == null )
					return null;
				if ( i == names.Length - 1 )
					return property;
				owner = property.GetValue( owner, null );
			}
			return null;
		}

		/// <summary>The value at the path, or null when the path names no property.</summary>
		public static object Get( object root, string path )
		{
			return Infragistics.UltraChart.Resources.DVS.DigAndGetProperty( path, root );
		}

		public static void Set( object root, string path, object value )
		{
			object owner;
			PropertyInfo property = Resolve( root, path, out owner );
			if ( property == null || !property.CanWrite )
				throw new ArgumentException( "No settable chart property " + path, "path" );
			property.SetValue( owner, value, null );
		}
	}
}
