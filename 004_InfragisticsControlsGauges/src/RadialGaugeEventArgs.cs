using System;

using Infragistics.Win.DataVisualization;



namespace Infragistics.Controls.Gauges
{

using Infragistics.Portable.Runtime;

	/// <summary>
	/// Adds the label's measured size and its offset to the format details, for handlers that place
	/// a label.
	/// </summary>
	[XamWidget]
	[SwiftWidget]
	[JAVAWidget]
	[UwpWidget]
	[WFWidget]
	internal class AlignRadialGaugeLabelEventArgs : FormatRadialGaugeLabelEventArgs
	{
		/// <summary>
		/// The public wrapper is built as the align variant, so handlers see the width, height and
		/// offsets.
		/// </summary>
		internal override Win.DataVisualization.FormatRadialGaugeLabelEventArgs CreateExternalObject()
		{
			return new Win.DataVisualization.AlignRadialGaugeLabelEventArgs(this);
		}
		/// <summary>
		/// Gets the width of the label, in pixels.
		/// </summary>
		[ClientName("width")]
		[DontObfuscate]
		public double Width { get; set; }

		/// <summary>
		/// Gets the height of the label, in pixels.
		/// </summary>
		[ClientName("height")]
		[DontObfuscate]
		public double Height { get; set; }
		/// <summary>
		/// Gets the x position of the label, which is relative to the center of the label.
		/// </summary>
		[ClientName("offsetX")]
		[DontObfuscate]
		public double OffsetX { get; set; }

		/// <summary>
		/// Gets the y position of the label, which is relative to the center of the label.
		/// </summary>
		[ClientName("offsetY")]
		[DontObfuscate]
		public double OffsetY { get; set; }
	}




 

	/// <summary>
	/// Values a radial gauge reports when it formats a tick label. Value and Label can be set by
	/// the handler, while the range and angle values are set only inside the assembly.
	/// </summary>
	[XamWidget]
	[SwiftWidget]
	[JAVAWidget]
	[UwpWidget]
	[WFWidget]
	internal class FormatRadialGaugeLabelEventArgs : EventArgs, IWidgetInternalObject
	{
		internal Win.DataVisualization.FormatRadialGaugeLabelEventArgs ExternalObject;
		internal virtual Win.DataVisualization.FormatRadialGaugeLabelEventArgs CreateExternalObject()
		{
			return new Win.DataVisualization.FormatRadialGaugeLabelEventArgs(this);
		}

		/// <summary>
		/// A new wrapper is created on every access while ExternalObject is null, because the
		/// created one is not stored.
		/// </summary>
		object IWidgetInternalObject.ExternalObject { get { return this.ExternalObject ?? this.CreateExternalObject(); } }
		/// <summary>
		/// Gets the value of the actual minimum value.
		/// </summary>
		[ClientName("actualMinimumValue")]
		[DontObfuscate]
		public double ActualMinimumValue { get; internal set; }

		/// <summary>
		/// Gets the value of the actual maximum value.
		/// </summary>
		[ClientName("actualMaximumValue")]
		[DontObfuscate]
		public double ActualMaximumValue { get; internal set; }


		/// <summary>
		/// Gets the value of the start angle.
		/// </summary>
		[ClientName("startAngle")]
		[DontObfuscate]
		public double StartAngle { get; internal set; }

		/// <summary>
		/// Gets the value of the end angle.
		/// </summary>
		[ClientName("endAngle")]
		[DontObfuscate]
		public double EndAngle { get; internal set; }

		/// <summary>
		/// Gets the value of the angle.
		/// </summary>
		[ClientName("angle")]
		[DontObfuscate]
		public double Angle { get; internal set; }

		/// <summary>
		/// Gets the value.
		/// </summary>
		[ClientName("value")]
		[DontObfuscate]
		public double Value { get; set; }

		/// <summary>
		/// Gets or sets the text of the label that will be drawn on the tick.
		/// </summary>
		[ClientName("label")]
		[DontObfuscate]
		public string Label { get; set; }





	}


}
