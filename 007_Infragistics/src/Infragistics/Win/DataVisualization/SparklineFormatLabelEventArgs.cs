using System;
using Infragistics.Portable.Runtime;

namespace Infragistics.Win.DataVisualization
{
	/// <summary>
	/// The data of the FormatLabel event: the value or item an axis label is for, and the label
	/// to show for it (the handler sets it).
	/// </summary>
	public class SparklineFormatLabelEventArgs : EventArgs, IWidgetExternalObject
	{
		private readonly Infragistics.Controls.Charts.SparklineFormatLabelEventArgs _implementation;

		internal SparklineFormatLabelEventArgs(Infragistics.Controls.Charts.SparklineFormatLabelEventArgs implementation)
		{
			_implementation = implementation;
		}

		object IWidgetExternalObject.InternalObject
		{
			get { return _implementation; }
		}

		public object Value
		{
			get { return _implementation.Value; }
		}

		public string Label
		{
			get { return _implementation.Label; }
			set { _implementation.Label = value; }
		}
	}
}
