/*
 * Holds the values for formatting one linear graph label: the actual minimum and maximum, which
 * only this assembly can set, plus a value and a label string that any holder may change. It can
 * also produce an external counterpart built from itself.
 */
using System;
using Infragistics.Portable.Runtime;
using IWidgetInternalObject = Infragistics.Portable.Runtime.IWidgetInternalObject;

namespace Infragistics.Controls.Gauges
{
    [XamWidget]
    [UwpWidget]
    [SwiftWidget]
    [JAVAWidget]
    [WFWidget]
    [TSWidget]
    internal class FormatLinearGraphLabelEventArgs : EventArgs, IWidgetInternalObject
	{
		internal Infragistics.Win.DataVisualization.FormatLinearGraphLabelEventArgs ExternalObject;

		[ClientName("actualMinimumValue"), DontObfuscate]
		public double ActualMinimumValue { get; internal set; }

		[ClientName("actualMaximumValue"), DontObfuscate]
		public double ActualMaximumValue { get; internal set; }
 
        /// <summary> Value property </summary>
        [DontObfuscate]
        [ClientName("value")]
        public double Value { get; set; }

        /// <summary>Label property</summary>
        [DontObfuscate]
        [ClientName("label")]
        public string Label { get; set; }

		internal virtual Infragistics.Win.DataVisualization.FormatLinearGraphLabelEventArgs CreateExternalObject()
		{
			return new Infragistics.Win.DataVisualization.FormatLinearGraphLabelEventArgs(this);
		}

		object IWidgetInternalObject.ExternalObject
		{
			// When the field is null, a new wrapper is built on every read and is not stored.
			// AlignLinearGraphLabelEventArgs overrides the factory so that its own wrapper type is
			// produced.
			get { return this.ExternalObject ?? CreateExternalObject(); }
		}
	}
}
