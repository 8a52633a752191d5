using System;
using System.ComponentModel;
using System.Reflection;
using Infragistics.UltraChart.Design;

namespace Infragistics.UltraChart.Resources.Editor
{
	/// <summary>
	/// Edits the points of a series: Add creates a point of the type the collection's indexer
	/// returns.
	/// </summary>
	internal sealed class DataPointCollectionEditorForm : ChartCollectionEditorBaseForm
	{
		public DataPointCollectionEditorForm( IChartCollection collection, PropertyDescriptor property )
			: base( collection, property )
		{
			this.Text = SR.GetString( "SR_DataPoint_Collection_Editor" ) ?? "Data Points";
			this.ClientSize = new System.Drawing.Size( 624, 405 );
		}

		protected override Type[] ItemTypes
		{
			get
			{
				PropertyInfo indexer = this.Collection == null ? null : this.Collection.GetType().GetProperty( "Item", new Type[] { typeof( int ) } );
				return indexer == null || indexer.PropertyType == typeof( object ) ? new Type[ 0 ] : new Type[] { indexer.PropertyType };
			}
		}
	}
}
