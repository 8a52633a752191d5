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
	/// Summary description for AnnotationCollectionEditor.
	/// </summary>	
	public sealed class AnnotationCollectionEditor : ChartCollectionEditorBase
	{
		/// <summary>
		/// Gets the type of the form editor.
		/// </summary>
		/// <value>The type of the form editor.</value>
		protected override Type CollectionEditorFormType
		{
			get
			{
				// The type returned here must have a public constructor taking (IChartCollection,
				// PropertyDescriptor), because the base editor finds it by that exact signature.
				return typeof(AnnotationCollectionEditorForm);
			}
		}

		/// <summary>
		/// Gets the name of the collection property.
		/// </summary>
		/// <value>The name of the collection property.</value>
		protected override string CollectionPropertyName
		{
			get
			{
				// Looked up by reflection on the edited instance. If it does not match a public
				// property holding an IChartCollection, the dialog never opens.
				return "Annotations";
			}
		}
	}
}
