/*
 * Maps platform-neutral chart layout calls onto Windows Forms controls: containers are Panel
 * instances, grid layouts are TableLayoutPanel instances, and children are any Control. Each
 * method takes its elements as object and casts them, returning false or doing nothing when a cast
 * fails, so a wrong kind of element is passed over without an exception. Renderer reference values
 * are tied to a Panel container, which is why the ref methods and both axis-event hooks go through
 * ProvideRendererRefValue. Row and column lengths become TableLayoutPanel styles, with star
 * lengths turned into percentages. TitlePanel and its layout engine center a single title control
 * and report its height as the panel's preferred height.
 */
using Infragistics.Documents.Excel;
using Infragistics.Win.Description;
using Infragistics.Win.DataVisualization;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Controls.Grids.Core
{
    internal class ChartElementPlatformHelper
    {
        private Spreadsheet _spreadsheet;

        internal ChartElementPlatformHelper(
            Spreadsheet spreadsheet,
            Action onReady = null)
        {
            _spreadsheet = spreadsheet;
        }

        /// <summary>
        /// Returns false without touching either element when the child is not a Control or the
        /// container is not a Panel; otherwise sets AutoSize and Dock before adding the child.
        /// </summary>
        internal bool AddChildElementToContainerElement(
            object childElement,
            object containerElement,
            DockingStyle dockingStyle,
            bool autoSize = false,
            HAlign hAlign = HAlign.Stretch,
            VAlign vAlign = VAlign.Stretch)
        {
            Control child = childElement as Control;
            if (child == null)
            {
                return false;
            }
            Panel container = containerElement as Panel;
            if (container == null)
            {
                return false;
            }

            SetAutosizeProperty(child, autoSize);
            SetDockingStyle(child, dockingStyle);
            container.Controls.Add(child);
            return true;
        }

        /// <summary>
        /// Nothing happens when either cast fails or the child is already in the layout, so a
        /// repeat call does not move or re-span an existing child. TableLayoutPanel's Controls.Add
        /// takes the column before the row.
        /// </summary>
        internal void AddChildElementToLayoutElement(
            object layoutElement,
            object childElement,
            DockingStyle dockingStyle,
            bool autoSize = false,
            int row = 0, int col = 0,
            int rowSpan = 1, int colSpan = 1,
            HAlign hAlign = HAlign.Stretch,
            VAlign vAlign = VAlign.Stretch,
            AnchorStyle anchorStyle = AnchorStyle.Top | AnchorStyle.Left)
        {
            TableLayoutPanel layout = layoutElement as TableLayoutPanel;
            Control child = childElement as Control;
            if (layout != null &&
                child != null &&
                !layout.Controls.Contains(child))
            {
                // GrowAndShrink only reaches Panel children (see SetAutosizeModeProperty); other
                // controls get just AutoSize.
                if (autoSize)
                {
                    SetAutosizeModeProperty(child, AutoSizeMode.GrowAndShrink);
                }
                SetAutosizeProperty(child, autoSize);
                child.Anchor = AnchorStylesFromAnchorStyle(anchorStyle);
                SetDockingStyle(child, dockingStyle);
                layout.Controls.Add(child, col, row);
                // Spans default to 1, so a call with default arguments places the child in the
                // single cell at row 0, column 0.
                layout.SetRowSpan(child, rowSpan);
                layout.SetColumnSpan(child, colSpan);
            }
 
        }

        /// <summary>
        /// Copies each of the four edge flags across one at a time; None yields AnchorStyles.None.
        /// Example: Top | Left, the default in AddChildElementToLayoutElement, becomes
        /// AnchorStyles.Top | AnchorStyles.Left.
        /// </summary>
        private AnchorStyles AnchorStylesFromAnchorStyle(AnchorStyle anchorStyle)
        {
            AnchorStyles anchorStyles = AnchorStyles.None;
            if (anchorStyle.HasFlag(AnchorStyle.Bottom))
            {
                anchorStyles |= AnchorStyles.Bottom;
            }
            if (anchorStyle.HasFlag(AnchorStyle.Left))
            {
                anchorStyles |= AnchorStyles.Left;
            }
            if (anchorStyle.HasFlag(AnchorStyle.Right))
            {
                anchorStyles |= AnchorStyles.Right;
            }
            if (anchorStyle.HasFlag(AnchorStyle.Top))
            {
                anchorStyles |= AnchorStyles.Top;
            }
            return anchorStyles;
        }

        /// <summary>
        /// Returns false when the container is not a Panel, since the renderer's reference values
        /// are tied to the panel passed to it.
        /// </summary>
        internal bool ClearAllRefValues(
            ComponentRenderer renderer, 
            object container)
        {
            // Clear Refs
            Panel panel = container as Panel;
            if (panel == null)
            {
                return false;
            }
            renderer.ClearRefValues(panel);
            return true;
        }

        /// <summary>
        /// Removes the child controls and all row and column styles but leaves RowCount and
        /// ColumnCount as they were; SetLayoutElementRowsAndColumns sets those again.
        /// </summary>
        internal void ClearLayoutElementContents(object containerElement)
        {
            TableLayoutPanel layout = containerElement as TableLayoutPanel;
            if (layout != null)
            {
                layout.Controls.Clear();
                layout.RowStyles.Clear();
                layout.ColumnStyles.Clear();
            }
        }

        /// <summary>
        /// Touches the chart type for each of the three recognized names by reading its Type and
        /// name, and discards the values; any other name matches no case and does nothing.
        /// </summary>
        internal void EnsureTypeNameLoaded(string platformNeutralTypeName)
        {
            switch (platformNeutralTypeName)
            {
                case "datachart":
                    Type stype = typeof(Infragistics.Win.DataVisualization.UltraDataChart);
                    String sname = stype.Name;
                    break;
                case "piechart":
                    Type ptype = typeof(Infragistics.Win.DataVisualization.UltraPieChart);
                    String pname = ptype.Name;
                    break;
                case "doughnutchart":
                    Type dtype = typeof(Infragistics.Win.DataVisualization.UltraDoughnutChart);
                    String dname = dtype.Name;
                    break;
            }
        }

        /// <summary>
        /// The title container is a TitlePanel, whose layout engine centers one title control and
        /// sizes the panel's height to it.
        /// </summary>
        internal object GetChartTitleElementContainer()
        {
            return new TitlePanel();
        }

        /// <summary>
        /// Windows Forms containers here are ready as soon as they exist, matching the isReady
        /// value set in GetPlatformContainerElement.
        /// </summary>
        internal bool GetIsContainerReady(object container)
        {
            return true;
        }

        /// <summary>
        /// isReady is always true because a new Panel needs no load step; the panel fills its
        /// parent and auto-sizes to its children.
        /// </summary>
        internal object GetPlatformContainerElement(out bool isReady)
        {
            isReady = true;
            Panel panel = new Panel();
            panel.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            panel.Dock = DockStyle.Fill;
            panel.AutoSize = true;
            return panel;
        }

        internal object GetPlatformLayoutElement()
        {
            Control layout = new TableLayoutPanel();
            layout.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            layout.Dock = DockStyle.Fill;
            return layout;
        }

        /// <summary>
        /// Registers under refName a label-format handler that calls callback with a null first
        /// argument and the axis item when present, or else the raw axis value, and returns the
        /// callback's string to the axis.
        /// </summary>
        internal void HookAxisFormatLabelEvent(
            ComponentRenderer renderer,
            object container,
            string refName,
            Func<object, object, string> callback)
        {
            this.ProvideRendererRefValue(
                renderer,
                container,
                refName,
                new AxisFormatLabelHandler((AxisLabelInfo args) =>
                    {
                        return callback.Invoke(null, args.Item != null ? (object)args.Item : (object)args.Value);
                    }));
        }

        /// <summary>
        /// Registers a range-changed handler that rescales the secondary numeric axis so it has the
        /// same number of intervals as the primary, letting both axes share major grid lines. Axes
        /// are found by names containing Primary or Secondary; if either is missing, is not
        /// numeric, or has a zero actual interval, the handler leaves the axes alone.
        /// </summary>
        internal void ProcessAxisRangeChangedEventAndSyncMajorGridLines(
            ComponentRenderer renderer, 
            object container, 
            string refName, 
            Func<double, bool, double> niceNum)
        {
            this.ProvideRendererRefValue(
                renderer, 
                container, 
                refName, 
                new AxisRangeChangedEventHandler((v, item) =>
                {
                    // The sender is cast to Axis and its viewer to UltraDataChart; the handler
                    // returns early when the axis has no series viewer.
                    Infragistics.Win.DataVisualization.UltraDataChart sv = (Win.DataVisualization.UltraDataChart)((Win.DataVisualization.Axis)v).SeriesViewer;
                    if (sv == null)
                    {
                        return;
                    }
                    Infragistics.Win.DataVisualization.NumericAxisBase primaryAxis = sv.Axes.Where(ax => ax.Name.Contains("Primary")).OfType<Win.DataVisualization.NumericAxisBase>().FirstOrDefault();
                    Infragistics.Win.DataVisualization.NumericAxisBase secondaryAxis = sv.Axes.Where(ax => ax.Name.Contains("Secondary")).OfType<Win.DataVisualization.NumericAxisBase>().FirstOrDefault();
                    if (primaryAxis != null && secondaryAxis != null && primaryAxis.ActualInterval != 0 && secondaryAxis.ActualInterval != 0)
                    {
                        double minPrimaryScale = primaryAxis.ActualMinimumValue;
                        double maxPrimaryScale = primaryAxis.ActualMaximumValue;
                        double intervalPrimaryScale = primaryAxis.ActualInterval;
                        // ratio is the fraction of the primary range that one interval covers; for
                        // a primary range of 0 to 100 with interval 20 it is 0.2, that is five
                        // intervals.
                        double ratio = intervalPrimaryScale/(maxPrimaryScale-minPrimaryScale);

                        double minSecondaryScale = secondaryAxis.ActualMinimumValue;
                        double maxSecondaryScale = secondaryAxis.ActualMaximumValue;
                        double intervalSecondaryScale = secondaryAxis.ActualInterval;
                        // The secondary interval is replaced by the one covering the same fraction
                        // of its own range, e.g. 0.2 of a 0 to 37 range gives 7.4.
                        intervalSecondaryScale = ratio*(maxSecondaryScale-minSecondaryScale);

                        double niceSecondaryInterval = niceNum(intervalSecondaryScale, false);
                        // Stretching the range by the rounded-to-raw ratio keeps the interval
                        // count: if niceNum turns 7.4 into 10, adjustedMax is 37 * 10 / 7.4 = 50,
                        // so the secondary axis runs 0 to 50 in five steps of 10, like the
                        // primary.
                        double adjustedMax = (maxSecondaryScale - minSecondaryScale) * niceSecondaryInterval / intervalSecondaryScale;

                        maxSecondaryScale = minSecondaryScale + adjustedMax;

                        // The minimum is pinned to its current actual value so only the maximum
                        // and interval move.
                        secondaryAxis.MinimumValue = minSecondaryScale;
                        // The interval set here is the rounded niceSecondaryInterval.
                        secondaryAxis.Interval = niceSecondaryInterval;
                        secondaryAxis.MaximumValue = maxSecondaryScale;
                    }
                })
            );
        }

        /// <summary>
        /// Shared path for handing values to the renderer; returns false and provides nothing when
        /// the container is not a Panel.
        /// </summary>
        internal bool ProvideRendererRefValue(
            ComponentRenderer renderer,
            object container,
            String refName,
            object value)
        {
            Panel panel = container as Panel;
            if (panel == null)
            {
                return false;
            }
            renderer.ProvideRefValue(panel, refName, value);
            return true;
        }

        /// <summary>
        /// Returns true only when the child was in the panel and has been removed; a wrong element
        /// type or a child not in the panel returns false.
        /// </summary>
        internal bool RemoveChildElementFromContainerElement(
            object childElement,
            object containerElement)
        {
            Control child = childElement as Control;
            if (child == null)
            {
                return false;
            }
            Panel container = containerElement as Panel;
            if (container == null)
            {
                return false;
            }

            if (container.Controls.Contains(child))
            {
                container.Controls.Remove(child);
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Counterpart of ProvideRendererRefValue, removing the one reference named refName from
        /// the panel's renderer values.
        /// </summary>
        internal bool RemoveRendererRefValue(
            ComponentRenderer renderer,
            object container,
            String refName)
        {
            // Clear Refs
            Panel panel = container as Panel;
            if (panel == null)
            {
                return false;
            }
            renderer.RemoveRefValue(panel, refName);
            return true;
        }

        /// <summary>
        /// A container that is not a Control is passed on to the renderer as null.
        /// </summary>
        internal void Render(ComponentRenderer renderer, Description description, object container)
        {
            renderer.Render(description, container as Control);
        }

        /// <summary>
        /// The int casts truncate toward zero, so a left of 10.9 becomes 10; a child that is not a
        /// Control returns false and is left unchanged.
        /// </summary>
        internal bool SetChildElementPositionAndSize(
            object childElement,
            double left,
            double top,
            double width,
            double height)
        {
            Control child = childElement as Control;
            if (child == null)
            {
                return false;
            }

            child.Left = (int)left;
            child.Top = (int)top;
            child.Width = (int)width;
            child.Height = (int)height;
            return true;
        }

        /// <summary>
        /// Replaces all row and column styles; each star length is converted to a percentage of the
        /// total stars in its own array.
        /// </summary>
        internal bool SetLayoutElementRowsAndColumns(
            object containerElement, 
            RowColLength[] rows, 
            RowColLength[] columns)
        {
            TableLayoutPanel layout = containerElement as TableLayoutPanel;
            if (layout == null)
            {
                return false;
            }
            // clear existing rows and columns
            layout.RowStyles.Clear();
            layout.ColumnStyles.Clear();

            // Counts are set even when the style loops below are skipped, so a single row or
            // column gets no explicit style.
            layout.RowCount = rows.Length;
            layout.ColumnCount = columns.Length;

            if (rows != null && rows.Length > 1)
            {
                // Example: rows of 1* and 3* give totalStars 4, so the rows get 25% and 75%; auto
                // and pixel rows add nothing to the total.
                int totalStars = GetTotalStars(rows);
                for (int lc1 = 0; lc1 < rows.Length; lc1++)
                {
                    layout.RowStyles.Add(TableLayoutStyleFromRowColLength(rows[lc1], totalStars, true));
                }
            }
            if (columns != null && columns.Length > 1)
            {
                int totalStars = GetTotalStars(columns);
                for (int lc2 = 0; lc2 < columns.Length; lc2++)
                {
                    layout.ColumnStyles.Add(TableLayoutStyleFromRowColLength(columns[lc2], totalStars, false));
                }
            }

            return true;
        }

        /// <summary>
        /// Sums only star entries, truncating each value to int, so a length of 1.5* counts as 1.
        /// </summary>
        private int GetTotalStars(RowColLength[] rowColLengths)
        {
            int totalStars = 0;
            foreach (RowColLength rowColLength in rowColLengths)
            {
                if (rowColLength.IsStar)
                {
                    totalStars += (int)rowColLength.Value;
                }
            }
            return totalStars;
        }

        private void SetAutosizeProperty(Control control, bool autosize)
        {
            if (control != null)
            {
                control.AutoSize = autosize;
            }
        }

        /// <summary>
        /// Only Panel children receive the mode; other controls are left as they are.
        /// </summary>
        private void SetAutosizeModeProperty(Control control, AutoSizeMode autosizeMode)
        {
            Panel panel = control as Panel;
            if (panel != null)
            {
                panel.AutoSizeMode = autosizeMode;
            }
        }

        /// <summary>
        /// Each DockingStyle maps to the DockStyle of the same name; any other value leaves Dock
        /// unchanged.
        /// </summary>
        private void SetDockingStyle(
            Control control,
            DockingStyle dockingStyle)
        {
            switch (dockingStyle)
            {
                case DockingStyle.Bottom:
                    control.Dock = DockStyle.Bottom;
                    break;
                case DockingStyle.Fill:
                    control.Dock = DockStyle.Fill;
                    break;
                case DockingStyle.Left:
                    control.Dock = DockStyle.Left;
                    break;
                case DockingStyle.None:
                    control.Dock = DockStyle.None;
                    break;
                case DockingStyle.Right:
                    control.Dock = DockStyle.Right;
                    break;
                case DockingStyle.Top:
                    control.Dock = DockStyle.Top;
                    break;
            }
        }

        /// <summary>
        /// Auto becomes AutoSize, absolute becomes a fixed pixel size, and every other length is
        /// treated as star and turned into a percent of totalStars.
        /// </summary>
        private TableLayoutStyle TableLayoutStyleFromRowColLength(RowColLength rowColLength, int totalStars, bool isRowStyle)
        {
            if (rowColLength.IsAuto)
            {
                if(isRowStyle)
                {
                    return new RowStyle(SizeType.AutoSize);
                }
                else
                {
                    return new ColumnStyle(SizeType.AutoSize);
                }
            }
            else if (rowColLength.IsAbsolute)
            {
                if (isRowStyle)
                {
                    return new RowStyle(SizeType.Absolute, (float)rowColLength.Value);
                }
                else
                {
                    return new ColumnStyle(SizeType.Absolute, (float)rowColLength.Value);
                }
            }
            else
            {
                if (isRowStyle)
                {
                    return new RowStyle(SizeType.Percent, (float)(rowColLength.Value/totalStars) * 100);
                }
                else
                {
                    return new ColumnStyle(SizeType.Percent, (float)(rowColLength.Value/totalStars) * 100);
                }
            }
        }
    }

    /// <summary>
    /// Panel that lays out its content with TitlePanelLayoutEngine and reports as its preferred
    /// height the child height recorded in that engine's last pass.
    /// </summary>
    internal class TitlePanel : Panel
    {
        TitlePanelLayoutEngine layoutEngine;

        public TitlePanel()
            : base()
        {

        }

        public override System.Windows.Forms.Layout.LayoutEngine LayoutEngine
        {
            get
            {
                // The engine is created on first access and then reused, so preferredPanelHeight
                // carries over between layout passes.
                if (this.layoutEngine == null)
                {
                    this.layoutEngine = new TitlePanelLayoutEngine();
                }
                return this.layoutEngine;
            }
        }

        public override System.Drawing.Size GetPreferredSize(System.Drawing.Size proposedSize)
        {
            // Height comes from the last layout pass; the LayoutEngine getter creates the engine
            // if it does not exist yet.
            return new System.Drawing.Size(proposedSize.Width, ((TitlePanelLayoutEngine)this.LayoutEngine).preferredPanelHeight);
        }
    }

    /// <summary>
    /// Places the container's first child, centered when it fits or inset by fixed side padding
    /// when it is too wide, and records its height for TitlePanel.GetPreferredSize.
    /// </summary>
    internal class TitlePanelLayoutEngine : System.Windows.Forms.Layout.LayoutEngine
    {
        internal int preferredPanelHeight;

        public override bool Layout(object container, System.Windows.Forms.LayoutEventArgs layoutEventArgs)
        {
            System.Windows.Forms.Control parent = container as System.Windows.Forms.Control;
            // Layout is skipped, returning false, while the panel has no parent.
            if (parent.Parent == null)
            {
                return false;
            }
            System.Drawing.Rectangle displayRectangle = parent.DisplayRectangle;
            System.Drawing.Point parentLocation = displayRectangle.Location;

            // With no children, or a hidden first child, layout ends without changing
            // preferredPanelHeight.
            if (parent.Controls.Count < 1)
            {
                return true;
            }
            System.Windows.Forms.Control c = parent.Controls[0];

            if (!c.Visible)
            {
                return true;
            }

            // The first measure is unconstrained, giving the child's natural width.
            System.Drawing.Size pSize = c.GetPreferredSize(new System.Drawing.Size(int.MaxValue, int.MaxValue));
            // Side padding is a tenth of the width, capped at 75 pixels: a 400-pixel panel gets 40
            // on each side, leaving 320 for the child.
            int maxTrimmable = System.Math.Min(75, displayRectangle.Width / 10);
            int newLeftPadding = maxTrimmable;
            int newRightPadding = maxTrimmable;
            System.Drawing.Rectangle paddedClientRect = new System.Drawing.Rectangle(new System.Drawing.Point(0, 0), new System.Drawing.Size(displayRectangle.Width  - (newLeftPadding + newRightPadding),  displayRectangle.Height));
            // A child wider than the padded space is measured again at that width and placed at
            // the left padding; otherwise it is centered, e.g. a 200-pixel child in a 400-pixel
            // panel gets a left padding of 100.
            if (pSize.Width > paddedClientRect.Width)
            {
                pSize = c.GetPreferredSize(new System.Drawing.Size(paddedClientRect.Width, int.MaxValue));
            }
            else
            {
                newLeftPadding = (displayRectangle.Width - pSize.Width) / 2;
                newRightPadding = displayRectangle.Width - pSize.Width - newLeftPadding;
            }

            parentLocation += new System.Drawing.Size(newLeftPadding, 0);

            c.Location = parentLocation;
            c.Size = pSize;

            this.preferredPanelHeight = pSize.Height;

            return true;
        }
    }
}
