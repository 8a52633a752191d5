/*
 * Holds a value and its label text, and exposes through IWidgetInternalObject an external
 * event-args wrapper built around this instance.
 */
using Infragistics.Portable.Runtime;
using XY = Infragistics.Controls.Charts;


namespace Infragistics.Controls.Charts
{
	[WFWidget]
	[XamWidget]
	internal class SparklineFormatLabelEventArgs : IWidgetInternalObject
	{
		internal Infragistics.Win.DataVisualization.SparklineFormatLabelEventArgs ExternalObject;

		internal virtual Infragistics.Win.DataVisualization.SparklineFormatLabelEventArgs CreateExternalObject()
		{
			return new Infragistics.Win.DataVisualization.SparklineFormatLabelEventArgs(this);
		}


		#region IWidgetInternalObject Members

		object IWidgetInternalObject.ExternalObject
		{
			// Returns the stored wrapper if one is set; otherwise it builds a new one on every
			// call and does not store it.
			get { return this.ExternalObject ?? this.CreateExternalObject(); }
		}

		#endregion // IWidgetInternalObject Members
		public  object Value { get; internal set; }
		public  string Label { get; set; }
	}
}
