using System.Linq;
using System.Text;
using Infragistics.Portable;
using Infragistics.Controls.Charts;
using System.Windows.Forms;

namespace Infragistics.Win.DataVisualization
{
    /// <summary>
    /// Builds the sparkline tooltip and lets the GetSparklineContent handler replace or restyle it
    /// before it is shown.
    /// </summary>
    internal class SparklineTooltipContent : TooltipContentBase
    {
        public SparklineTooltipContentHandler GetSparklineContent { get; set; }

        /// <summary>
        /// Update this control content based on the current data
        /// </summary>
        /// <param name="currenData">The data for this control.</param>
        /// <param name="currentContent">The current state of the control it might be created or reused.</param>
        /// <param name="updateInfo">Provides information about the conditions where we are updating this tooltip. Reason explains it.</param>
        /// <returns>The tooltip content control.</returns>
        protected override object UpdateContentCore(object currenData, object currentContent, CustomContentUpdateInfo updateInfo)
        {
            // The cast yields null for any other message type, and toolTip.Context is then read
            // without a check, so only tooltip messages may reach here.
            Infragistics.Controls.Charts.Messaging.ToolTipMessage toolTip = 
                              currenData as Infragistics.Controls.Charts.Messaging.ToolTipMessage;
            SparklineToolTipContext ctx = new SparklineToolTipContext(toolTip.Context as Infragistics.Controls.Charts.SparklineToolTipContext);
            SparklineTooltipContentEventArgs args = new SparklineTooltipContentEventArgs(ctx);
            
            // The cast throws if the reused content is not a Control, so any content passed back
            // in must be a Windows Forms control.
            args.CurrentContent = (Control)currentContent;
            args.UpdateInfo = updateInfo;

            // create default tooltip control if it was not provided. 
            if (args.CurrentContent == null)
            {
                args.CurrentContent = new DefaultTooltipControl();
            }


            // We need to reset all the styling properties since instances of DefaultTooltipSeriesSpecificStyles 
            // are new created for each SparklineToolTipContext.
            this.SetupDefaultTooltipControl(args.CurrentContent as DefaultTooltipControl, ctx, false);

            // The handler receives the args as both sender and event data, and may swap
            // CurrentContent or edit DataContext.
            if (GetSparklineContent != null)
            {
                GetSparklineContent(args, args);
            }


            // recreate tooltip behavior could have changed the dataContext, lets pass this new data context to the default tooltip control
            if (args.DataContext.Modified)
            {
                // clear the flag
                args.DataContext.Modified = false;
                // Forces a refresh because the handler's edits follow a setup that already ran
                // without one.
                this.SetupDefaultTooltipControl(args.CurrentContent as DefaultTooltipControl, args.DataContext, true);
            }


            // return content
            return args.CurrentContent;
        }

        /// <summary>
        /// Does nothing when the content is not a DefaultTooltipControl, so custom content set by a
        /// handler keeps its own layout.
        /// </summary>
        private void SetupDefaultTooltipControl(DefaultTooltipControl control, SparklineToolTipContext dataContext, bool forceRefresh)
        {
            if (control == null)
            {
                return;
            }

            DefaultTooltipInfo tooltipControlData = new DefaultTooltipInfo();
            // Dictionary.Add throws on a duplicate key, so the four localized labels must differ
            // from each other.
            tooltipControlData.DataDictionary.Add(SR.GetString("First"), dataContext.First);
            tooltipControlData.DataDictionary.Add(SR.GetString("Last"), dataContext.Last);
            tooltipControlData.DataDictionary.Add(SR.GetString("High"), dataContext.High);
            tooltipControlData.DataDictionary.Add(SR.GetString("Low"), dataContext.Low);


            tooltipControlData.SeriesColor = System.Drawing.Color.DarkGray;
            tooltipControlData.ContentStyling = DefaultTooltipSeriesSpecificStyles.None;
            // Only font, controls and border colors are set at this layer level, and series
            // styling is switched off.
            control.SetTooltipStyling(
                                        DefaultTooltipLayerSpecificStyles.FontColor |
                                        DefaultTooltipLayerSpecificStyles.ControlsColor |
                                        DefaultTooltipLayerSpecificStyles.BorderColor 
                                        );

            control.UpdateTooltip(tooltipControlData, forceRefresh);
        }
    }

    /// <summary>
    /// Contains the properties associated with the SparklineTooltipContent event.
    /// </summary>
    public class SparklineTooltipContentEventArgs : TooltipContentEventArgsBase
    {
        internal SparklineTooltipContentEventArgs(SparklineToolTipContext dataContext)
        {
            this.DataContext = dataContext;
        }

        /// <summary>
        /// Gets the context of the tooltip in the current operation. It provides interactivity information as well as context objects such as the data item, value dictionary, etc.
        /// </summary>
        public SparklineToolTipContext DataContext { get; internal set; }
    }

}
