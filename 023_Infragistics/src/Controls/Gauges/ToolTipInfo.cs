using System;


using Infragistics.Portable;
namespace Infragistics.Controls.Gauges
{
/// <summary>
/// Plain holder for where and what a tooltip shows. Nothing raises notifications here, so a change
/// to a property is not seen by bound listeners until the DataContext is replaced or updated.
/// </summary>
internal class ToolTipInfo
{
    public string Type
	{
        get;
        set;
    }
        /// <summary>
        /// Gets an <see cref="Index"/> identifying which point or column on which 
        /// the tooltip is to be displayed.
        /// </summary>
        public int Index
        {
			get;
			set;
        }

        /// <summary>
        /// Position at which the tooltip is placed.
        /// </summary>
        public Point Point
        {
			get;
			set;
        }

        public LinearGraphTooltipDataContext DataContext
        {
			get;
			set;
        }
}
}
