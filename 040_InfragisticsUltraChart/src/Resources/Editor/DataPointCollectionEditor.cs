using System;

using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Core.Primitives;

using Infragistics.UltraChart.Resources.Appearance;


namespace Infragistics.UltraChart.Resources.Editor
{
	/// <summary>
	/// Editor class for DataPoint
	/// </summary>
	/// <buildTag>ULTRA_NETSRC</buildTag>
	internal sealed class DataPointCollectionEditor : ChartCollectionEditorBase
	{
		// Set the DialogType to the required collection editor form type.
		/// <summary>
		///  it's used by base class for creating the appropriate type of dialog to edit the collection.
		/// </summary>
		/// <value>The type of the form to edit the collection.</value>
		protected override Type CollectionEditorFormType
		{
			get
			{
				// The returned form type declares a constructor taking the collection and its
				// property descriptor.
				return typeof (DataPointCollectionEditorForm);
			}
		}

		/// <summary>
		///  Specifies the name of the property that is intended for collection editing.
		/// </summary>
		/// <value>The name of the property.</value>
		protected override string CollectionPropertyName
		{
			get
			{
				// The compiler does not check this string against the chart, so renaming the
				// Points property means changing it here too.
				return "Points";
			}
		}
		

		public DataPointCollectionEditor() : base()
		{}
	}
}
