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

namespace Infragistics.UltraChart.Resources.Editor
{
	/// <summary>
	/// Summary description for AxisLabelLayoutBehaviorCollectionEditor.
	/// </summary>
	internal sealed class AxisLabelLayoutBehaviorCollectionEditor : ChartCollectionEditorBase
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
				// PropertyDescriptor) for the base editor to open it.
				return typeof(AxisLabelLayoutBehaviorCollectionEditorForm);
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
				// Must name a public property on the edited instance that returns an
				// IChartCollection. Otherwise the editor returns without showing a dialog.
				return "BehaviorCollection";
			}
		}
	}
}
