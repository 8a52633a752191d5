/*
 * Base UI type editor for chart collection properties. EditValue reads the property named by
 * CollectionPropertyName from the edited instance through reflection and takes it as an
 * IChartCollection. It builds the form type given by CollectionEditorFormType through that type's
 * (IChartCollection, PropertyDescriptor) constructor, supplies a chart component if the collection
 * has none, and shows the form modally. The original value is returned on every path, so any
 * change is made on the collection object itself. ForceSerialization uses reflection on property
 * grid internals to commit a boolean value twice, first flipped and then restored.
 */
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
using System.Reflection;
using System.Runtime.InteropServices;

namespace Infragistics.UltraChart.Resources.Editor
{
	/// <summary>
	/// Summary description for ChartCollectionEditorBase.
	/// </summary>
	public abstract class ChartCollectionEditorBase : UITypeEditor
	{
		/// <summary>
		/// Looked up by name on the edited instance's runtime type; if no such public property
		/// exists, no form opens.
		/// </summary>
		protected abstract string CollectionPropertyName { get; }
		/// <summary>
		/// The type needs a public constructor taking (IChartCollection, PropertyDescriptor) and
		/// must derive from ChartCollectionEditorBaseForm, otherwise nothing is shown.
		/// </summary>
		protected abstract Type CollectionEditorFormType { get; }

        [ComVisibleAttribute(false)]
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			if( context != null )
			{
				if( context.Instance != null )
				{
					if( provider != null )
					{
						PropertyInfo collInfo = context.Instance.GetType().GetProperty( CollectionPropertyName );
						
						if( collInfo != null )
						{
							// A value that is not an IChartCollection becomes null and ends the
							// edit silently.
							IChartCollection chartColl = collInfo.GetValue( context.Instance, null ) as IChartCollection;
							
							if( chartColl != null )
							{
								ConstructorInfo editorFormConstructor = CollectionEditorFormType.GetConstructor( new Type[] { typeof( IChartCollection ), typeof( PropertyDescriptor ) } );
						
								if( editorFormConstructor != null )
								{
									// Only a collection with no chart component gets one, taken
									// from the edited instance; an existing component is kept.
									if( chartColl.ChartComponent == null && context.Instance is IProvideChartComponent )
									{
										IChartComponent component = (context.Instance as IProvideChartComponent).ChartComponent;
										
										if( component != null )
										{
											chartColl.ChartComponent = component;
										}
									}
									// context.PropertyDescriptor is passed as given and may be
									// null.
									ChartCollectionEditorBaseForm form = editorFormConstructor.Invoke(new object[] { chartColl, context.PropertyDescriptor } ) as ChartCollectionEditorBaseForm;

									if( form != null )
									{
										form.ShowDialog();
									}
								}							
							}
						}
					}					
				}
			}
			// The same object comes back in every case, so the grid never sees a replaced value.
			return value;
		}

        [ComVisibleAttribute(false)]
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			if( context != null )
			{
				if( context.Instance != null )
				{
					// Modal style requires an edited instance; without one the base UITypeEditor
					// style applies.
					return UITypeEditorEditStyle.Modal;
				}
			}
			return base.GetEditStyle (context);
		}


        [ComVisibleAttribute(false)]
		public override bool GetPaintValueSupported(ITypeDescriptorContext context)
		{
			// No small value preview is painted in the grid.
			return false;
		}


		/// <summary>
		/// The grid item's Value must be a bool. For true it commits false and then true, so the
		/// value ends as it started but passes through two commits; if either reflected member is
		/// missing, nothing happens.
		/// </summary>
		internal static void ForceSerialization(GridItem gridItemForVisibleProperty)
		{
			Type tGridItem = gridItemForVisibleProperty.GetType();
			PropertyInfo gridEntryHostProperty = tGridItem.GetProperty("GridEntryHost", BindingFlags.NonPublic | BindingFlags.GetProperty | BindingFlags.Instance);

			GridItem refresh = gridItemForVisibleProperty;

			if (gridEntryHostProperty != null && refresh != null)
			{
				object gridEntryHost = gridEntryHostProperty.GetValue(gridItemForVisibleProperty, new object[0]);
				if (gridEntryHost != null)
				{
					Type tGridEntryHost = gridEntryHost.GetType();

					// The match requires parameter types of exactly the grid item's runtime type
					// and object.
					MethodInfo commitValueMethod = tGridEntryHost.GetMethod("CommitValue", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.InvokeMethod, null,
						new Type[] { tGridItem, typeof(object) }, null);

					if (commitValueMethod != null)
					{
						bool visible = (bool)gridItemForVisibleProperty.Value;

						commitValueMethod.Invoke(gridEntryHost, new object[] { gridItemForVisibleProperty, !visible });
						commitValueMethod.Invoke(gridEntryHost, new object[] { gridItemForVisibleProperty,  visible});

						
					}
				}
			}
		}
    }
}
