using System;
using System.Windows.Forms;
using Infragistics.UltraChart.Resources;


namespace Infragistics.UltraChart.Resources.Editor 
{
	/// <summary>
	/// Editor class for ChartText
	/// </summary>
	/// <buildTag>ULTRA_NETSRC</buildTag>
	/// <remarks>
	/// This class doesn't get an instance at design-time.
	/// Additional CollectionEditorFormType, CollectionPropertyName parameters are passed to the constructor.
	/// </remarks>
	internal sealed class ChartTextCollectionEditor : ChartCollectionEditorBase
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
				return typeof (ChartTextCollectionEditorForm);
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
				// ChartText property means changing it here too.
				return "ChartText";
			}
		}

		public ChartTextCollectionEditor() : base()
		{}
	}
}
