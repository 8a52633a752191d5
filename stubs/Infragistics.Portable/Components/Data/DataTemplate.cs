// Stand-in for the suite's portable platform (Infragistics.Portable.Components.Data): a data
// template is a pair of callbacks, one measuring and one drawing an item (e.g. a legend badge)
// on a rendering context, with the information each is given.
namespace Infragistics.Portable.Components.Data
{
	public delegate void DataTemplateMeasureHandler(DataTemplateMeasureInfo info);
	public delegate void DataTemplateRenderHandler(DataTemplateRenderInfo info);

	public class DataTemplate
	{
		public DataTemplateMeasureHandler Measure { get; set; }
		public DataTemplateRenderHandler Render { get; set; }

		/// <summary>
		/// Called before and after a pass over several items.
		/// </summary>
		public System.Action<DataTemplatePassInfo> PassStarting { get; set; }
		public System.Action<DataTemplatePassInfo> PassCompleted { get; set; }
	}

	/// <summary>
	/// What a whole measuring or drawing pass over several items shares.
	/// </summary>
	public class DataTemplatePassInfo
	{
		public bool IsHitTestRender { get; set; }
		public object Context { get; set; }
		public double ViewportTop { get; set; }
		public double ViewportLeft { get; set; }
		public double ViewportWidth { get; set; }
		public double ViewportHeight { get; set; }
		public string PassID { get; set; }
	}

	/// <summary>
	/// The item to measure and the room it has; Measure sets Width and Height to what it needs.
	/// </summary>
	public class DataTemplateMeasureInfo
	{
		public DataTemplateMeasureInfo()
		{
			this.Width = double.NaN;
			this.Height = double.NaN;
		}

		public DataTemplatePassInfo PassInfo { get; set; }
		public object Context { get; set; }
		public object RenderContext { get; set; }
		public object Data { get; set; }
		public double Width { get; set; }
		public double Height { get; set; }
		public double RenderOffsetX { get; set; }
		public double RenderOffsetY { get; set; }

		/// <summary>
		/// Set by Measure when every item has the same size, so the rest need no measuring.
		/// </summary>
		public bool IsConstant { get; set; }
	}

	/// <summary>
	/// The item to draw, where (XPosition, YPosition) and in how much room.
	/// </summary>
	public class DataTemplateRenderInfo
	{
		public DataTemplatePassInfo PassInfo { get; set; }
		public object Context { get; set; }
		public object RenderContext { get; set; }
		public object Data { get; set; }
		public double XPosition { get; set; }
		public double YPosition { get; set; }
		public double AvailableWidth { get; set; }
		public double AvailableHeight { get; set; }
		public double RenderOffsetX { get; set; }
		public double RenderOffsetY { get; set; }
		public bool IsHitTestRender { get; set; }
	}
}
