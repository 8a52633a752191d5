using System;
using System.Globalization;
using Infragistics.Documents.Excel;

namespace Infragistics.Controls.Grids.Core
{
    /// <summary>
    /// Formatting the spreadsheet shows values with.
    /// </summary>
    internal static class SpreadsheetUtilities
    {
        /// <summary>
        /// A date as the worksheet shows short dates (the current culture's short date pattern).
        /// </summary>
        internal static string ToShortDateString(DateTime dateTime, Worksheet worksheet)
        {
            return dateTime.ToString(CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern, CultureInfo.CurrentCulture);
        }
    }
}
