namespace Infragistics.UltraGauge.Design
{
	using System.Windows.Forms;

	/// <summary>
	/// Edits an element's stroke (or its shadow's stroke): the brush the outline is drawn with.
	/// </summary>
	[System.ComponentModel.ToolboxItem(false)]
	public class StrokeEditor : UserControl
	{
		private readonly BrushEditor brushEditor = new BrushEditor();

		public StrokeEditor()
		{
			this.brushEditor.Dock = DockStyle.Fill;
			this.Controls.Add(this.brushEditor);
		}

		/// <summary>Edits the stroke brush of the element that the brush type names.</summary>
		internal void SetBrush(object element, BrushType type)
		{
			this.brushEditor.SetBrush(element, type);
		}
	}

	/// <summary>
	/// Edits an element's fill brush; the brush editor is shown again for each element it is given.
	/// </summary>
	[System.ComponentModel.ToolboxItem(false)]
	public class BrushEditorRepeater : UserControl
	{
		private readonly BrushEditor brushEditor = new BrushEditor();

		public BrushEditorRepeater()
		{
			this.brushEditor.Dock = DockStyle.Fill;
			this.Controls.Add(this.brushEditor);
		}

		internal void SetBrush(object element)
		{
			this.brushEditor.SetBrush(element);
		}
	}
}
