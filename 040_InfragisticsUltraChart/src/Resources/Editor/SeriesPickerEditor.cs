/*
 * Lets a property grid edit which series a chart uses. It reads the instance's "Series" property
 * to reach the chart component's full series list. It shows every series in a multi-select list,
 * with the ones already in the edited SeriesCollection preselected by key. On OK it replaces the
 * contents of the edited collection with the chosen series. The collection is changed in place and
 * the same object is returned.
 */
#region Using directives
using System;
using System.Windows.Forms;
using System.Drawing.Design;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Reflection;

using Infragistics.UltraChart;
using Infragistics.UltraChart.Design;
using Infragistics.UltraChart.Shared.Styles;

using Infragistics.UltraChart.Resources;
#endregion Using directives

namespace Infragistics.UltraChart.Resources.Editor
{
	public class SeriesPickerEditor : System.Drawing.Design.UITypeEditor 
	{
		/// <summary>
		/// Built anew on each EditValue call; OkButtonClick reads it to end the modal loop.
		/// </summary>
		private Form _designForm;
		[System.Runtime.InteropServices.ComVisible( false )]
		public override object EditValue( System.ComponentModel.ITypeDescriptorContext context ,
			IServiceProvider provider , object value )
		{
			UltraChart.Data.Series.SeriesCollection originalseries = value as UltraChart.Data.Series.SeriesCollection;

			// If any of these is missing, no dialog is shown and value is returned unchanged.
			if ( ( context != null ) 
				&& ( context.Instance != null )
				&& ( provider != null )
				&& ( originalseries != null ) )
			{
				System.Reflection.PropertyInfo prop = context.Instance.GetType().GetProperty( "Series" );
				if ( prop != null )
				{
					IChartCollection coll = prop.GetValue( context.Instance , null ) as IChartCollection;
					if ( coll != null )
					{
						// The choices come from the owning chart component's full series list, not
						// from the collection being edited.
						UltraChart.Data.Series.SeriesCollection seriescoll = ( coll as IProvideChartComponent ).ChartComponent.Series;


						_designForm = new Form();


						ListBox listbox = new ListBox();
						listbox.SelectionMode = SelectionMode.MultiExtended;

						Infragistics.Win.Misc.UltraLabel directions = new Infragistics.Win.Misc.UltraLabel();
						directions.Text = SR.GetString( "SR_20052_1" );
						directions.Dock = DockStyle.Bottom;
						directions.Height = 25;

						Infragistics.Win.Misc.UltraButton okbutton = new Infragistics.Win.Misc.UltraButton();
						okbutton.Text = SR.GetString( "SR_OK" );
						_designForm.AcceptButton = okbutton;
						okbutton.Dock = DockStyle.Bottom;

						_designForm.Text = SR.GetString( "SR_20052_2" );
						// At zero opacity the shown form stays unseen while its list is filled and
						// preselected.
						_designForm.Show();
						_designForm.Opacity = 0;
						_designForm.Controls.Add( directions );
						_designForm.Controls.Add( okbutton );
						_designForm.Controls.Add( listbox );
						listbox.Dock = DockStyle.Fill;
						okbutton.Click += new EventHandler( this.OkButtonClick );

						// Add all of the available series to the list box.
						listbox.Items.AddRange( seriescoll.ToArray() );
						for ( int index = 0; index < listbox.Items.Count; index++ )
						{
							UltraChart.Data.Series.ISeries curseries = listbox.Items[ index ] as UltraChart.Data.Series.ISeries;
							// A series is preselected when the edited collection already holds an
							// entry with the same Key.
							if ( ( curseries != null )
								&& ( originalseries.FromKey( curseries.Key ) != null ) )
							{
								listbox.SetSelected( index , true );
							}
						}

						// ShowDialog refuses a form that is already visible, so it is hidden
						// first.
						_designForm.Visible = false;
						_designForm.Opacity = 100;
						if ( _designForm.ShowDialog() == DialogResult.OK )
						{
							// Only OK rewrites the collection, adding items in list box order,
							// which is the chart's series order. Closing the dialog any other way
							// leaves the collection untouched.
							originalseries.Clear();
							foreach ( UltraChart.Data.Series.ISeries curseries in listbox.SelectedItems )
							{
								originalseries.Add( curseries );
							}
						}
					}
				}
			}

			return value;
		}

	
		private void OkButtonClick( object sender , EventArgs e )
		{
			_designForm.DialogResult = DialogResult.OK;
			_designForm.Close();
		}

		/// <summary>
		/// Modal when an instance is present, so the grid offers a button that calls EditValue.
		/// </summary>
		[System.Runtime.InteropServices.ComVisible( false )]
		public override UITypeEditorEditStyle GetEditStyle( System.ComponentModel.ITypeDescriptorContext context )
		{
			if ( ( context != null ) && ( context.Instance != null ) )
				return UITypeEditorEditStyle.Modal;
			return base.GetEditStyle( context );	
		}


		/// <summary>
		/// No value thumbnail is painted next to the property in the grid.
		/// </summary>
		[System.Runtime.InteropServices.ComVisible( false )]
		public override bool GetPaintValueSupported( System.ComponentModel.ITypeDescriptorContext context )
		{
			return false;
		}

	}
}
