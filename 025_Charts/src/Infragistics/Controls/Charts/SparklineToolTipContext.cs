/*
 * Holds four numbers, high, low, first and last, as event data, and exposes through
 * IWidgetInternalObject an external wrapper built around this instance.
 */
using System;
using Infragistics.Portable.Runtime;
using XY = Infragistics.Controls.Charts;


namespace Infragistics.Controls.Charts
{
	[WFWidget]
	internal class SparklineToolTipContext : EventArgs, IWidgetInternalObject
	{
		internal Infragistics.Win.DataVisualization.SparklineToolTipContext ExternalObject;

		internal virtual Infragistics.Win.DataVisualization.SparklineToolTipContext CreateExternalObject()
		{
			return new Infragistics.Win.DataVisualization.SparklineToolTipContext(this);
		}


		#region IWidgetInternalObject Members

		object IWidgetInternalObject.ExternalObject
		{
			// Falls back to a newly built wrapper when the field is null; that wrapper is not
			// kept, so each such access returns a fresh object.
			get { return this.ExternalObject ?? this.CreateExternalObject(); }
		}

		#endregion // IWidgetInternalObject Members
		
		[WFSuppressWidgetMember]
		public  double High { get; set; }
		[WFSuppressWidgetMember]
		public  double Low { get; set; }
		[WFSuppressWidgetMember]
		public  double First { get; set; }
		[WFSuppressWidgetMember]
		public  double Last { get; set; }
	}
}
