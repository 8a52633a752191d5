using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.UltraChart.Design;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;


namespace Infragistics.UltraChart.Resources.Editor
{
	/// <summary>
	/// Editor form for the <see cref="LineAppearance"/>
	/// </summary>
	/// <buildTag>ULTRA_NETSRC</buildTag>
	public sealed class LineAppearanceCollectionEditorForm : ChartCollectionEditorBaseForm
	{
		private System.ComponentModel.Container components;

		/// <summary>
		/// The base constructor runs before InitializeComponent, which then sets properties on the
		/// inherited listBox and propertyGrid and adds them to the form.
		/// </summary>
		public LineAppearanceCollectionEditorForm(IChartCollection collection, PropertyDescriptor property):base(collection, property)
		{
			InitializeComponent ();			
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer Support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.listBox.Visible = true;
			this.propertyGrid.Visible = true;
			this.propertyGrid.ToolbarVisible = true;
			this.propertyGrid.HelpVisible = true;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(624, 405);

			this.Controls.AddRange(new Control[]{this.propertyGrid,this.listBox});			

			this.Name = "LineAppearanceCollectionEditorForm";
			this.Text =	SR.GetString("SR_LineAppearance_Collection_Editor");							

			this.ResumeLayout(false);
		}
		#endregion
	
		/// <summary>
		/// Gets names of types, which are stored in the collection.           
		/// </summary>
		/// <value>The names of types.</value>
		/// <remarks>
		/// The returned names may be diplayed in the dialog.
		/// </remarks>		
		protected override string[] TypeNames
		{
			get
			{
				// One display name per item type, in the same order as ItemTypes.
				return new string[] { 
					"Chart Area"
				};
			}
		}

		/// <summary>
		/// ItemTypes.		
		/// </summary>
		/// <value>The item types.</value>
		/// <remarks>
		/// The returned array contains the types in the same order as the type names array.
		/// </remarks>
		protected override Type[] ItemTypes
		{
			get
			{
				// Keep in step with TypeNames: index 0 here pairs with index 0 there.
				return new Type[] { 
					typeof(LineAppearance)
				};
			}
		}
		
	}
}
