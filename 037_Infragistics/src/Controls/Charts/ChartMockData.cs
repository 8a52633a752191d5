using System.Collections.Generic;
using System.ComponentModel;
using Infragistics.Portable.Runtime;

namespace Infragistics.Controls.Charts
{
    /// <summary>
    /// A Data Generator that produces data similar to Category Chart data with only three series.
    /// </summary>
    internal class CategoryChartMockDataGenerator
    {
        /// <summary>
        /// Returns six fixed rows as an array. Every row has values in all three series, so
        /// previews always show data.
        /// </summary>
        public static System.Collections.IEnumerable Generate()
        {
            return new List<CategoryChartMockDataItem>()
            { 
                new CategoryChartMockDataItem{Label = "Item A", Series1 = 3, Series2 = 4, Series3 = 7},
                new CategoryChartMockDataItem{Label = "Item B", Series1 = 4, Series2 = 3, Series3 = 6},
                new CategoryChartMockDataItem{Label = "Item C", Series1 = 7, Series2 = 2, Series3 = 5},
                new CategoryChartMockDataItem{Label = "Item D", Series1 = 6, Series2 = 4, Series3 = 7},
                new CategoryChartMockDataItem{Label = "Item E", Series1 = 5, Series2 = 5, Series3 = 8},
                new CategoryChartMockDataItem{Label = "Item F", Series1 = 4, Series2 = 8, Series3 = 9}            
            }.ToArray();
        }
    }

    /// <summary>
    /// Row with 4 columns representing data in a Category Chart with 3 columns.
    /// </summary>
    [DontObfuscate]
    public class CategoryChartMockDataItem
    {
        public string Label { get; set; }
        public double Series1 { get; set; }
        public double Series2 { get; set; }
        public double Series3 { get; set; }
    }
}
