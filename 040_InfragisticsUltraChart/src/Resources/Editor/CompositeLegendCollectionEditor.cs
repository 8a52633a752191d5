using System;
using System.ComponentModel;
using System.Windows.Forms;

using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Core.Primitives;

using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared;



namespace Infragistics.UltraChart.Resources.Editor 
{
	/// <summary>
	/// Editor class for <see cref="CompositeLegend"/>
	/// </summary>
	/// <buildTag>ULTRA_NETSRC</buildTag>
	/// <remarks>
	/// This class DOESN'T get an instance at design-time.
	/// Additional CollectionEditorFormType, CollectionPropertyName parameters are passed to the constructor.
	/// </remarks>
	internal sealed class CompositeLegendCollectionEditor : ChartCollectionEditorBase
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
				return typeof (CompositeLegendCollectionEditorForm);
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
				// Legends property means changing it here too.
				return "Legends";
			}
		}
		

		public CompositeLegendCollectionEditor() : base()
		{}
	}
}
