using System.Windows.Forms;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;

using System.Windows.Forms.Design;

using Infragistics.UltraChart.Core.Primitives;

using Infragistics.UltraChart.Data;

using Infragistics.Shared;

using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Editor;
using Infragistics.Win.UltraWinChart;
using Infragistics.Win.UltraWinChart.WinChartHelper.Shared;

namespace Infragistics.UltraChart.Design
{
	/// <summary>
	/// Designer for the chart control that hides component-listed properties and adds the about,
	/// wizard and preset commands.
	/// </summary>
	public class UltraWinChartDesigner : System.Windows.Forms.Design.ControlDesigner
	{
        private DesignerActionListCollection _ActionLists = null;	    


		public UltraWinChartDesigner()
		{
		}



        /// <summary>
        /// Removes every property whose name appears in the list from GetComponentInfo. The
        /// Contains check skips names the grid does not have, and a null list leaves every property
        /// in place.
        /// </summary>
        protected override void PostFilterProperties(IDictionary properties)
		{
			ArrayList list = ((IChartComponent)this.Component).GetComponentInfo();
			if (null != list)
			{
				foreach(object o in list)
				{
					if (properties.Contains(o.ToString()))
					{
						properties.Remove(o.ToString());
					}
				}
			}
			
			base.PostFilterProperties (properties);
		}


		// Provide a way to show license dialog.
		//
		public override System.ComponentModel.Design.DesignerVerbCollection Verbs
		{
			get
			{
				// A new collection is built on each read, with the base verbs first and this
				// designer's three verbs after them.
				System.ComponentModel.Design.DesignerVerbCollection coll = new System.ComponentModel.Design.DesignerVerbCollection( );
				coll.AddRange( base.Verbs );

				coll.Add( new DesignerVerb( SR.GetString( "UltraComponentDesignerVerbAbout" ), new EventHandler( this.ShowAboutBox ) ) );

				coll.Add(new DesignerVerb(SR.GetString("Verb_ChartWizard"), new EventHandler(this.VerbChartWiz)));
				coll.Add(new DesignerVerb(SR.GetString("Verb_Presets"), new EventHandler(this.VerbPresets)));

				return coll;
			}
		}

		/// <summary>
		/// Helper proc to show the license dialog.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void ShowAboutBox( object sender, System.EventArgs e )
		{
			// The dialog is shown only when the control implements IUltraLicensedComponent;
			// otherwise the command does nothing.
			IUltraLicensedComponent licComponent = this.Control as IUltraLicensedComponent;

			if ( null != licComponent )
			{
				AboutDialog licDialog = new AboutDialog( licComponent );

				licDialog.ShowDialog( );

				licDialog.Dispose( );
			}
		}


		/// <summary>
		/// Shows the chart wizard.
		/// </summary>
		/// <param name="o">Sender</param>
		/// <param name="e">Event arguments</param>
		public void VerbChartWiz(object o, System.EventArgs e)
		{
			this.ShowChartWizard(false);
		}

		
		/// <summary>
		/// outOfBox is true only when the control has just been placed, so the wizard opens through
		/// ShowDialogOutOfBox with the component passed in.
		/// </summary>
		internal void ShowChartWizard(bool outOfBox)
		{
			ChartWizard dlg = new ChartWizard( );
			if(!outOfBox)
				dlg.Component = this.Component;

			// If the wizard is being shown when the control is first placed on the
			// design surface we won't want to assign that as it would be applied on
			// cancel.
			//
			if(outOfBox)
				dlg.ShowDialogOutOfBox(this.Component);
			else
				dlg.ShowDialog( );
            if (dlg != null)
            {
                dlg.Dispose();
                dlg = null;
            }
        }

		/// <summary>
		/// Helper proc to show the preset dialog.
		/// </summary>
		public void LoadPresets( )
		{
			// The selector is given the component both through its property and as the ShowDialog
			// argument.
			Infragistics.Win.UltraWinChart.WinChartPresetsSelector selector = new Infragistics.Win.UltraWinChart.WinChartPresetsSelector( );
			if(selector != null)
			{
				selector.Component = this.Component;
				selector.ShowDialog(this.Component);
			}            
            if (selector != null)
            {
                selector.Dispose();
                selector = null;
            }
		}

		private void VerbPresets(object sender, System.EventArgs e)
		{
			this.LoadPresets();
		}

		/// <summary>
		/// Retrieves the collection of ActionList objects of the current designer.
		/// </summary>
		public override DesignerActionListCollection ActionLists
		{
			get
			{
				// The list is created on first read and the same collection is returned after
				// that.
				if( this._ActionLists == null) 
				{
					this._ActionLists = new DesignerActionListCollection( new DesignerActionList[] { new Infragistics.UltraChart.Resources.Editor.UltraChartDesignerActionList( this.Component ) } );
				}
				return this._ActionLists;
			}
		}

		/// <summary>
		/// Initializes a newly created component. Notifies service of change.
		/// </summary>
		/// <param name="defaultValues">Property values to use to initialize the new control.</param>
		public override void InitializeNewComponent(System.Collections.IDictionary defaultValues)
		{
			// Base initialization runs first, then the preset is applied, then the wizard opens,
			// so the wizard starts from the preset values.
			base.InitializeNewComponent (defaultValues);

			// Load the default preset
			LoadDefaultPreset();


			// Immediately prompt with the chart wizard so they can select a chart type.
			//
			this.ShowChartWizard(true);
		}		

		/// <summary>
		/// loads the default preset
		/// </summary>
		private void LoadDefaultPreset()
		{
			// The as cast gives null when the component is not an UltraChart.
			Infragistics.UltraChart.Resources.PropertyPack.DefaultPreset.LoadDefaultPreset( this.Component as Infragistics.Win.UltraWinChart.UltraChart );
		}
	}
}
