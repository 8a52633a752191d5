using Infragistics.Win.Description;
using System;
using System.Collections.Generic;
using System.Linq;


namespace Infragistics.Controls.Grids
{
    /// <summary>
    /// Read Only container of type <see cref="AxisInfos"/> containing <see cref="Infragistics.Controls.Grids.AxisInfo"/> instances converted from some number of <see cref="Infragistics.Documents.Excel.Charts.Axis"/> objects.
    /// </summary>
    internal class AxisInfos
    {
        /// <summary>
        /// A list of <see cref="AxisInfo"/> instances.
        /// </summary>
        private List<AxisInfo> _axisInfos;

        /// <summary>
        /// A list of <see cref="AxisInfo"/> instances that represent axes that should
        /// get their minimum and maximum values set to reflect the data values.
        /// </summary>
        private List<AxisInfo> _autoScaleNumericXAxisList;
        /// <summary>
        /// Filled only by Add, in the same way as the X list, for numeric Y axes with automatic
        /// bounds.
        /// </summary>
        private List<AxisInfo> _autoScaleNumericYAxisList;

        /// <summary>
        /// The constructor for AxisInfos.
        /// </summary>
        internal AxisInfos()
        {
            this._axisInfos = new List<AxisInfo>();
            this._autoScaleNumericXAxisList = new List<AxisInfo>();
            this._autoScaleNumericYAxisList = new List<AxisInfo>();
        }

        /// <summary>
        /// A list of <see cref="AxisInfo"/> instances that represent axes that should
        /// get their minimum and maximum values set to reflect the data values.
        /// </summary>
        internal List<AxisInfo> AutoscaleNumericXAxisList
        {
            get { return this._autoScaleNumericXAxisList; }
        }

        /// <summary>
        /// A list of <see cref="AxisInfo"/> instances that represent axes that should
        /// get their minimum and maximum values set to reflect the data values.
        /// </summary>
        internal List<AxisInfo> AutoscaleNumericYAxisList
        {
            get { return this._autoScaleNumericYAxisList; }
        }

        /// <summary>
        /// An enumerable list of <see cref="AxisInfo"/> objects that is a readonly container of type <see cref="AxisInfos"/> sourced from some number of <see cref="Infragistics.Documents.Excel.Charts.Axis"/> objects.
        /// </summary>
        internal IEnumerable<AxisInfo> List { get { return this._axisInfos; } }

        /// <summary>
        /// An int containing the number of primary axis value axes.
        /// </summary>
        internal int PrimaryValueAxisCount { get; private set; }

        /// <summary>
        /// An int containing the number of primary axis category axes.
        /// </summary>
        internal int PrimaryCategoryAxisCount { get; private set; }

        /// <summary>
        /// An int containing the number of secondary value axes.
        /// </summary>
        internal int SecondaryValueAxisCount { get; private set; }

        /// <summary>
        /// An int containing the number of secondary category axes.
        /// </summary>
        internal int SecondaryCategoryAxisCount { get; private set; }

        /// <summary>
        /// Used to add axisInfo values to the AxisInfo list.
        /// </summary>
        /// <param name="axisInfo">The axisInfo value that will be added.</param>
        internal void Add(AxisInfo axisInfo)
        {
            this._axisInfos.Add(axisInfo);

            // Any axis not flagged primary is counted as secondary, whatever IsSecondaryAxis
            // holds.
            if (axisInfo.IsPrimaryAxis)
            {
                // Any axis not flagged as category is counted as a value axis, so an axis with
                // neither flag still raises a value count.
                if (axisInfo.IsCategoryAxis)
                    this.PrimaryCategoryAxisCount++;
                else
                    this.PrimaryValueAxisCount++;
            }
            else // secondaryAxis                
            {
                if (axisInfo.IsCategoryAxis)
                    this.SecondaryCategoryAxisCount++;
                else
                    this.SecondaryValueAxisCount++;
            }

            // Only numeric axes whose minimum and maximum are both automatic are queued; if either
            // bound is explicit the axis keeps its Excel range.
            if (axisInfo.AxisDescription is StraightNumericAxisBaseDescription //we want only numeric axes to get auto-ranges.
                //auto-ranges actually make sense only when the value is not explicitly specified.
                && axisInfo.ExcelAxis.MinimumScaleIsAuto && axisInfo.ExcelAxis.MaximumScaleIsAuto)
            {
                // An axis flagged as both X and Y goes only to the X list; one flagged as neither
                // is never queued.
                if (axisInfo.IsXAxis)
                    this.AutoscaleNumericXAxisList.Add(axisInfo);
                else if (axisInfo.IsYAxis)
                    this.AutoscaleNumericYAxisList.Add(axisInfo);
            }
        }

        /// <summary>
        /// Verifies that the proper axis types are generated for Radial charts.
        /// </summary>
        /// <param name="seriesUsesPrimaryAxisGroup">A bool indicating whether the series group is primary, or not.</param>
        /// <param name="staticClassHelper">A <see cref="SpreadsheetChartAdapterState"/> instance containing information about the conversion state.</param>
        internal void EnsureCorrectAxesForRadialSeries(bool seriesUsesPrimaryAxisGroup, SpreadsheetChartAdapterState staticClassHelper)
        {
            // Entries are replaced in place by index, so the list keeps its order and length; the
            // counts and autoscale lists are not updated to match the replacements.
            for (int i = 0; i < this._axisInfos.Count; i++)
            {
                AxisInfo axisInfo = this._axisInfos[i];

                // Only axes in the group the series uses are converted; the other group is left as
                // it is.
                if ((seriesUsesPrimaryAxisGroup && axisInfo.IsPrimaryAxis) ||
                    (!seriesUsesPrimaryAxisGroup && axisInfo.IsSecondaryAxis))
                {
                    if (axisInfo.IsCategoryAxis)
                    {
                        // A category axis that is already a category angle axis is kept, so a
                        // second call changes nothing.
                        if (!axisInfo.IsCategoryAngleAxis)
                        {
                            //we found a Category/Value axis that should be a CategoryAngle axis.
                            //fix it, and replace it in the Array.
                            this._axisInfos[i] =
                                SpreadsheetChartAdapterHelpers.GetDVCategoryAngleAxisInfo(
                                axisInfo.ExcelAxis, staticClassHelper);
                            //turn on the category angle axis. this helps 
                            //the user see where the category values are located on the radial grid.
                            this._axisInfos[i].AxisDescription.IsDisabled = false;
                        }
                    }
                    else // not a category axis
                    {
                        if (axisInfo.IsValueAxis && !axisInfo.IsNumericRadiusAxis)
                        {
                            //we found a Category/Value axis that should be a Magnitude axis.
                            //fix it, and replace it in the Array.
                            this._axisInfos[i] = SpreadsheetChartAdapterHelpers.GetDVNumericRadiusAxisInfo(axisInfo.ExcelAxis, staticClassHelper);
                            // Enabled so the radius scale shows on the radial grid.
                            this._axisInfos[i].AxisDescription.IsDisabled = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Verifies that the the exists a value axis for the series.
        /// </summary>
        /// <param name="seriesUsesPrimaryAxis">A bool that indicates whether the series' primary axis is used, or the secondary axis.</param>
        /// <param name="staticClassHelper">A <see cref="SpreadsheetChartAdapterState"/> instance containing information about the conversion state.</param>
        internal void EnsureTwoNumericAxesForSeries(bool seriesUsesPrimaryAxis, SpreadsheetChartAdapterState staticClassHelper)
        {
            // The early return happens only when the group already has more than one value axis;
            // with zero or one, the first category axis of that group is turned into a value axis.
            if (seriesUsesPrimaryAxis)
            {
                if (this.PrimaryValueAxisCount > 1) return;

                // the series uses a primary axis, but the user is lacking primary axis GRIDS
                // we should look for the primaryCategoryAxis, that will be the same axis as the numeric primary axis.
                for (int i = 0; i < this._axisInfos.Count; i++)
                {
                    AxisInfo axisInfo = this._axisInfos[i];

                    if ((axisInfo.IsPrimaryAxis) && axisInfo.IsCategoryAxis)
                    {
                        // Only the first matching category axis is replaced, then the method
                        // returns; if the group has no category axis nothing changes.
                        this._axisInfos[i] = SpreadsheetChartAdapterHelpers.GetDVValueAxisInfo(axisInfo.ExcelAxis, staticClassHelper);
                        // Labels go on the top outside edge, keeping them apart from the other
                        // numeric axis's labels.
                        this._axisInfos[i].AxisDescription.LabelLocation = Infragistics.Win.DataVisualization.AxisLabelsLocation.OutsideTop.ToString();
                        this._axisInfos[i].AxisDescription.IsDisabled = false;
                        return;
                    }
                }
            }
            else // !seriesUsesPrimaryAxis
            {
                // Same rule as the primary branch, applied to the secondary group.
                if (this.SecondaryValueAxisCount > 1) return;

                // the series uses a secondary axis, but the user is lacking secondary axis GRIDS
                // we should look for the secondaryCategoryAxis, that will be the same axis as the numeric secondary axis.
                for (int i = 0; i < this._axisInfos.Count; i++)
                {
                    AxisInfo axisInfo = this._axisInfos[i];

                    if ((axisInfo.IsSecondaryAxis) && axisInfo.IsCategoryAxis)
                    {
                        // As in the primary branch, the value counts are not changed after this
                        // conversion.
                        this._axisInfos[i] = SpreadsheetChartAdapterHelpers.GetDVValueAxisInfo(axisInfo.ExcelAxis, staticClassHelper);
                        this._axisInfos[i].AxisDescription.LabelLocation = Infragistics.Win.DataVisualization.AxisLabelsLocation.OutsideTop.ToString();
                        this._axisInfos[i].AxisDescription.IsDisabled = false;
                        return;
                    }
                } 
            }
        }

        /// <summary>
        /// Gets an array AxisDescription objects from the AxisInfos list.
        /// </summary>
        internal AxisDescription[] GetAxisDescriptionArray()
        {
            // The array follows list order, including any entries replaced by the Ensure methods.
            List<AxisDescription> axisDescriptionList = new List<AxisDescription>();
            foreach (AxisInfo item in this._axisInfos)
            {
                axisDescriptionList.Add(item.AxisDescription);
            }
            return axisDescriptionList.ToArray();
        }
    }

} //  Infragistics.Controls.Grids
