/*
 * Pairs an Excel chart axis with the axis description converted from it, plus flags for the axis's
 * role; nothing here keeps the flags consistent.
 */
using Infragistics.Documents.Excel.Charts;
using Infragistics.Win.Description;


namespace Infragistics.Controls.Grids
{
    /// <summary>
    /// Stores information about an Excel axis being converted to an UltraChart axisDescription.
    /// </summary>
    internal class AxisInfo
    {
        public Axis ExcelAxis { get; set; }
        public AxisDescription AxisDescription { get; set; }
        public bool IsCategoryAxis { get; set; }
        public bool IsValueAxis { get; set; }
        public bool IsXAxis { get; set; }
        public bool IsYAxis { get; set; }
        /// <summary>
        /// AxisInfos.Add counts any axis without this flag as secondary, so IsSecondaryAxis is not
        /// consulted there.
        /// </summary>
        public bool IsPrimaryAxis { get; set; }
        public bool IsSecondaryAxis { get; set; }
        public bool IsCategoryAngleAxis { get; set; }
        public bool IsNumericRadiusAxis { get; set; }
        public bool IsNumericAngleAxis { get; set; }
    }

} //  Infragistics.Controls.Grids
