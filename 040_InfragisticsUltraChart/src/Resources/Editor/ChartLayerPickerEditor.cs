/*
 * Modal picker that edits a ChartLayerCollection property by choosing layers from the chart's
 * composite appearance. It reads the instance's ChartLayers property by reflection and lists every
 * layer of the composite appearance. It preselects those already in the edited collection. On OK
 * it refills the edited collection in place with the selection. The dialog form is kept in a field
 * so the OK button handler can close it.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Reflection;

using Infragistics.UltraChart.Design;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;

using Infragistics.Win.Misc;

namespace Infragistics.UltraChart.Resources.Editor
{
    // this is a useful editor to help working with Chart Layers collection
    public class ChartLayerPickerEditor: UITypeEditor
    {
        /// <summary>
        /// Shared by EditValue and OkButtonClick; replaced by a new form on each edit.
        /// </summary>
        Form _designForm = null;

        [System.Runtime.InteropServices.ComVisible(false)]
          public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, IServiceProvider provider, object value)
        {		    
            // If any argument is null or value is not a ChartLayerCollection, value is returned
            // untouched.
            ChartLayerCollection existingValue = value as ChartLayerCollection;
            if (context != null && context.Instance != null && provider != null && existingValue != null)
            {
                // Obtain all layers
                PropertyInfo getLayersInfo = context.Instance.GetType().GetProperty("ChartLayers");                
                if (getLayersInfo != null)
                {                  
                    IChartCollection controlCollection =  getLayersInfo.GetValue(context.Instance, null) as IChartCollection;
                    if (controlCollection != null)
                    {
                        // Candidates come from the composite appearance's ChartLayers, not from
                        // the collection read above.
                        ChartLayerCollection composite = (((IProvideChartComponent)controlCollection).ChartComponent.GetChartAppearance(ChartAppearanceTypes.Composite) as CompositeChartAppearance).ChartLayers;

                        // now let the designer create the picker with the passed value for reference
                        _designForm = new Form();

                        ListBox picker = new ListBox();
                        // Lets the user pick several layers with Shift or Ctrl.
                        picker.SelectionMode = SelectionMode.MultiExtended;

                        UltraLabel hintLabel = new UltraLabel();
                        hintLabel.Text = SR.GetString("SR_20053_3");
                        hintLabel.Dock = DockStyle.Bottom;
                        hintLabel.Height = 25;

                        UltraButton okButton = new UltraButton();
                        okButton.Text = SR.GetString("SR_OK");
                        _designForm.AcceptButton = okButton;
                        okButton.Dock = DockStyle.Bottom;

                        _designForm.Text = SR.GetString("SR_20053_2");
                        // The form is shown fully transparent while the list is filled and
                        // preselected, then hidden again. ShowDialog throws on an already visible
                        // form.
                        _designForm.Show();                        
                        _designForm.Opacity = 0;
             
                        _designForm.Controls.Add(hintLabel);
                        _designForm.Controls.Add(okButton);                        
                        _designForm.Controls.Add(picker);
                        
                        picker.Dock = DockStyle.Fill;

                        okButton.Click += OkButtonClick;

                        // Preselection matches by key. With layers A, B, C and an edited
                        // collection holding only B, index 1 is selected.
                        picker.Items.AddRange(composite.ToArray());
                        for (int i = 0; i < picker.Items.Count; i++)
                        {
                            ChartLayerAppearance layer = picker.Items[i] as ChartLayerAppearance;
                            if (layer != null)
                            {
                                if (existingValue.FromKey(layer.Key) != null)
                                {
                                    picker.SetSelected(i, true);
                                }
                            }
                        }
                        
                        // hide back the design form
            			_designForm.Visible=false;
                        // Opacity is restored so the modal showing below is visible.
                        _designForm.Opacity = 100;
                        // OK comes only from OkButtonClick, reached by the button or Enter through
                        // AcceptButton. Closing the window any other way leaves the collection
                        // unchanged.
                        if (_designForm.ShowDialog() == DialogResult.OK)
                        {
                            // Cleared and refilled in list order, so confirming with nothing
                            // selected empties the collection.
                            existingValue.Clear();
                            foreach (ChartLayerAppearance picked in picker.SelectedItems)
                            {
                                existingValue.Add(picked);
                            }
                        }		                
                    }
                }
            }
            // The same instance is returned; all changes were made to it in place.
            return value;
        }

        [System.Runtime.InteropServices.ComVisible(false)]
        public override UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
        {
            // Modal only when there is an instance to read ChartLayers from; otherwise the base
            // style applies.
            if (context != null && context.Instance != null)
            {
                return UITypeEditorEditStyle.Modal;
            }
            return base.GetEditStyle(context);
        }

        [System.Runtime.InteropServices.ComVisible(false)]
          public override bool GetPaintValueSupported(System.ComponentModel.ITypeDescriptorContext context)
        {
            return false;
        }

        void OkButtonClick(object sender, EventArgs e)
        {
            // DialogResult is set before Close so ShowDialog returns OK.
            _designForm.DialogResult = System.Windows.Forms.DialogResult.OK;
            _designForm.Close();
        }
    }
}
