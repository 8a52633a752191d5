using System.ComponentModel;
using System.ComponentModel.Design;
using Infragistics.UltraChart.Design;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Resources.Editor
{
	/// <summary>
	/// The chart's smart tag: its chart type, settable in place.
	/// </summary>
	public class UltraChartDesignerActionList : DesignerActionList
	{
		public UltraChartDesignerActionList( IComponent component ) : base( component )
		{
		}

		/// <summary>The chart's ChartType, set through its property descriptor so the designer records the change.</summary>
		public ChartType ChartType
		{
			get { return (ChartType)TypeDescriptor.GetProperties( this.Component )[ "ChartType" ].GetValue( this.Component ); }
			set { TypeDescriptor.GetProperties( this.Component )[ "ChartType" ].SetValue( this.Component, value ); }
		}

		public override DesignerActionItemCollection GetSortedActionItems()
		{
			DesignerActionItemCollection items = new DesignerActionItemCollection();
			items.Add( new DesignerActionPropertyItem( "ChartType", SR.GetString( "SR_ChartType" ) ?? "Chart Type" ) );
			return items;
		}
	}
}
