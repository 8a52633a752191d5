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
    /// A custom UI editor that allows the user to pick an axis out of a dropdown.
    /// </summary>
    public class AxisPickerEditor : UITypeEditor
    {
        private ListBox _AxesListBox;
        private IWindowsFormsEditorService _EditorService;


        /// <summary>
        /// The axes list object that will appear in the dropdown.
        /// </summary>
        public ListBox AxesListBox
        {
            get { return _AxesListBox; }
            set { _AxesListBox = value; }
        }

        private IWindowsFormsEditorService EditorService
        {
            get { return _EditorService; }
            set { _EditorService = value; }
        }

        /// <summary>
        /// The editor function that creates the custom UI dropdown window that allows the user to pick an axis.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="provider"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // Without a context instance or a service provider, no dropdown is shown and
            // base.EditValue handles the call.
            if ((context != null) && (context.Instance != null))
            {
                if (provider != null)
                {
                    object selectedValue = null;
                    if (context.PropertyDescriptor != null)
                    {
                        // The property's current value is read first so it can be returned when
                        // the dropdown closes with nothing selected.
                        selectedValue = context.PropertyDescriptor.GetValue(context.Instance);
                    }

                    this.EditorService = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
                    // The dropdown is offered only when the instance is a ChartLayerAppearance
                    // whose ChartArea and Axes are both set. Anything else falls through to the
                    // base editor.
                    ChartLayerAppearance chartLayerApp = context.Instance as ChartLayerAppearance;

                    if ((this.EditorService != null) && 
                        (chartLayerApp != null) && 
                        (chartLayerApp.ChartArea != null) && 
                        (chartLayerApp.ChartArea.Axes != null))
                    {
                        //the axis picker (dropdown) control
                        this.AxesListBox = new ListBox();
                        
                        //populate the picker with the axis items found in the chartLayerAppearance Object
                        foreach (AxisItem ai in chartLayerApp.ChartArea.Axes)
                        {
                            this.AxesListBox.Items.Add(ai);
                        }
                        // Closing on the first selection change makes a single click both pick an
                        // axis and dismiss the dropdown.
                        this.AxesListBox.SelectedIndexChanged += new EventHandler(AxisChanged);

                        //open up the drop down box
                        this.EditorService.DropDownControl(this.AxesListBox);
                        
                        //return a value if an axis was selected.  Otherwise, return the original value.
                        if (this.AxesListBox.SelectedItem != null)
                            return this.AxesListBox.SelectedItem;
                        else
                            return selectedValue;
                    }
                }
            }

            // The base UITypeEditor returns the incoming value unchanged.
            return base.EditValue(context, provider, value);
        }

        /// <summary>
        /// This uses the editor service stored by the EditValue call that opened the dropdown.
        /// </summary>
        private void AxisChanged(object sender, EventArgs e)
        {
            //close up the drop-down box
            this.EditorService.CloseDropDown();
        }


        /// <summary>
        /// A drop-down style makes the property grid show an arrow button that calls EditValue.
        /// </summary>
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.DropDown;
        }
    }
}
