using System;
using System.ComponentModel.Design;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms.Design;
using Infragistics.Win.UltraWinChart.WinChartHelper.Shared;
using Infragistics.UltraChart.Resources;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.UltraChart.Design
{

	#region UltraWinChartDesigner
	/// <summary>
	/// Designer for the UltraWinChart.  It extends System.Windows.Forms.Design.ControlDesigner
	/// </summary>
	public class UltraWinChartDesigner : System.Windows.Forms.Design.ControlDesigner
	{
		#region Base Class Overrides

		#region PostFilterProperties

		/// <summary>
		/// Hides from the property grid each property whose name equals ToString() of an entry in
		/// the component's info list. A null list hides nothing. The component must implement
		/// IChartComponent or the cast throws.
		/// </summary>
		protected override void PostFilterProperties (IDictionary properties)
		{
			ArrayList  al = ( (IChartComponent)this.Component ).GetComponentInfo();

			if ( al != null )
			{
				foreach ( object o in al )
				{
					if ( properties.Contains ( o.ToString () ) )
						properties.Remove  ( o.ToString () );
				}
			}
			// Runs after the removals, so the base class only sees the reduced set.
			base.PostFilterProperties (properties);
		}

		#endregion PostFilterProperties


		#region Verbs
		/// <summary>
		/// Adds the About, Chart Wizard and Presets verbs to the designer's verbs.
		/// </summary>
		public override DesignerVerbCollection Verbs
		{
			get
			{
				DesignerVerbCollection verbs = new DesignerVerbCollection();

				// Base verbs come first, so About, Chart Wizard and Presets appear after them.
				verbs.AddRange ( base.Verbs );

				verbs.Add ( new DesignerVerb ( SR.GetString("UltraComponentDesignerVerbAbout"),  new EventHandler ( this.ShowAboutBox ) ) );
				verbs.Add  ( new DesignerVerb  ( SR.GetString("Verb_ChartWizard"), new EventHandler ( this.VerbChartWiz ) ) );
				verbs.Add  ( new DesignerVerb  ( SR.GetString("Verb_Presets"),new EventHandler ( this.VerbPresets ) ) );
				return verbs;
			}
		}

		/// <summary>
		/// Shows the standard about box. This method is automatically called when the user
		/// selects the 'About' verb.
		/// </summary>
		/// <param name="sender">The object raising the event</param>
		/// <param name="e">EventArgs</param>
		public void ShowAboutBox ( object sender, EventArgs   e )
		{
			// The About box is shown only for controls that implement IUltraLicensedComponent; for
			// any other control the verb does nothing.
			IUltraLicensedComponent uLicensedComponet = this.Control as IUltraLicensedComponent;
			if ( uLicensedComponet != null )
			{
				AboutDialog dialog = new AboutDialog ( uLicensedComponet );
				dialog.ShowDialog ();
				dialog.Dispose ();
			}
		}

		#endregion Verbs

		#endregion Base Class Overrides


		#region Custom Implementation

		#region Chart Wizard

		/// <summary>
		/// Launch the The Chart Wizard
		/// </summary>
		public void VerbChartWiz ( object o, EventArgs e )
		{
			ShowChartWizard(false);
		}


		/// <summary>
		/// Shows the Chart Wizard
		/// </summary>
	    internal  void ShowChartWizard(bool outOfBox)
		{
			// The wizard edits the designed component directly. It is disposed once the modal
			// dialog returns.
			ChartWizard cw = new ChartWizard ();
			cw.Component = this.Component;

			// outOfBox is true only when called from InitializeNewComponent, after a new chart is
			// dropped onto the form.
			if ( outOfBox )
				cw.ShowDialogOutOfBox ( this.Component );
			else
				cw.ShowDialog ();
			
			if ( cw != null )
			{			 
				cw.Dispose ();  
				cw = null;
			}
		}
		#endregion Chart Wizard

		#region Presets

		/// <summary>
		/// Launch the Presets Selector
		/// </summary>
		public void LoadPresets () 
		{
			WinChartPresetsSelector dlg = new WinChartPresetsSelector();
			if ( dlg != null )
			{
				dlg.Component = this.Component;
				// The overload taking the component captures the chart and fills the preset list;
				// the plain ShowDialog() does neither.
				dlg.ShowDialog ( this.Component );
			}
                        if ( dlg != null )
                        {
                                dlg.Dispose();
                                dlg = null;
                        }
		}


		private void VerbPresets(object sender, EventArgs e)
		{
			LoadPresets();
		}
		#endregion Presets
		#endregion Custom Implementation


		#region Designer Actions
		private DesignerActionListCollection _ActionLists;

		public override DesignerActionListCollection ActionLists
		{
			get
			{
				// Built once and reused for the lifetime of this designer.
				if ( _ActionLists == null )
				{
					_ActionLists = new DesignerActionListCollection ();
					_ActionLists.Add ( new Infragistics.UltraChart.Resources.Editor.UltraChartDesignerActionList ( this.Component ) );
				}
		
				return _ActionLists;
			}
		}
		#endregion  Designer Actions
		
		/// <summary>
		/// Override from System.Windows.Forms.Design.ControlDesigner.
		/// This launches the Chart Wizard when the control is dragged from the toolbar.
		/// </summary>
		public override void InitializeNewComponent ( IDictionary defaultValues )
		{
			base.InitializeNewComponent (defaultValues);

			// The default preset is applied before the wizard opens, so the wizard starts from
			// those settings.
			LoadDefaultPreset();
			ShowChartWizard(true);
		}

		#region LoadDefaultPreset
		/// <summary>
		/// Loads the default preset into the chart.
		/// </summary>
		private void LoadDefaultPreset()
		{
			DefaultPreset.LoadDefaultPreset(this.Component as Win.UltraWinChart.UltraChart);
		}
		#endregion
	}
	#endregion


}
