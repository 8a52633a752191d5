using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Infragistics.UltraChart.Design;

using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;

using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinChart;
using Infragistics.Win.UltraWinGrid;
using System.Drawing.Design;

namespace Infragistics.UltraChart.Resources.Editor
{
    /// <summary>
    /// A custom UI editor that allows the user to pick a chart area out of a dropdown.
    /// </summary>
    public class ChartAreaPickerEditor : UITypeEditor
    {
        private ListBox _ChartAreasListBox;
        private IWindowsFormsEditorService _EditorService;

        /// <summary>
        /// The chart area list object that will appear in the dropdown.
        /// </summary>
        public ListBox ChartAreasListBox
        {
            get { return _ChartAreasListBox; }
            set { _ChartAreasListBox = value; }
        }

        private IWindowsFormsEditorService EditorService
        {
            get { return _EditorService; }
            set { _EditorService = value; }
        }

        /// <summary>
        /// The editor function that creates the custom UI dropdown window that allows the user to pick a chart area.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="provider"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            if ((context != null) && (context.Instance != null))
            {
                if (provider != null)
                {

                    this.EditorService = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
                    // Only instances that provide a chart component get the dropdown. Any other
                    // instance falls through to the base editor.
                    IProvideChartComponent chartProv = context.Instance as IProvideChartComponent;

                    if ((this.EditorService != null) && (chartProv != null) && (chartProv.ChartComponent != null))
                    {
                        //the chart area picker (dropdown) control
                        CompositeChartAppearance apperance = (CompositeChartAppearance)chartProv.ChartComponent.GetChartAppearance(ChartAppearanceTypes.Composite);
                        ChartAreaCollection chartAreaColl = apperance.ChartAreas;

                        // A new list is built on every edit, so it reflects the chart areas
                        // present at that moment.
                        this.ChartAreasListBox = new ListBox();
                        
                        //populate the picker with the chart area items found in the chartApp Object
                        foreach (ChartArea ca in chartAreaColl)
                        {
                            this.ChartAreasListBox.Items.Add(ca);
                        }
                        // Closing on the first selection change lets a single click choose the
                        // area.
                        this.ChartAreasListBox.SelectedIndexChanged += new EventHandler(ChartAreaChanged);

                        //open up the drop down box
                        this.EditorService.DropDownControl(this.ChartAreasListBox);
                        
                        //return a value if a chart area was selected.
                        if (this.ChartAreasListBox.SelectedItem != null)
                            return this.ChartAreasListBox.SelectedItem;                      
                    }
                }
            }

            // This is reached when no area was selected, or when the dropdown could not be shown.
            // The base editor returns the value passed in.
            return base.EditValue(context, provider, value);
        }

        private void ChartAreaChanged(object sender, EventArgs e)
        {
            //close up the drop-down box
            this.EditorService.CloseDropDown();
        }


        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.DropDown;
        }
    }
}
