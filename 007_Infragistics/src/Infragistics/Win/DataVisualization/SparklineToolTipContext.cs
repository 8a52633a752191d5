using Infragistics.Portable.Runtime;

namespace Infragistics.Win.DataVisualization
{
	/// <summary>
	/// The values a sparkline's tooltip shows: the first, last, highest and lowest value. A
	/// tooltip handler may change them; Modified then tells the tooltip to show them again.
	/// </summary>
	public class SparklineToolTipContext : IWidgetExternalObject
	{
		private readonly Infragistics.Controls.Charts.SparklineToolTipContext _implementation;

		internal SparklineToolTipContext(Infragistics.Controls.Charts.SparklineToolTipContext implementation)
		{
			_implementation = implementation ?? new Infragistics.Controls.Charts.SparklineToolTipContext();
		}

		object IWidgetExternalObject.InternalObject
		{
			get { return _implementation; }
		}

		public double First
		{
			get { return _implementation.First; }
			set { _implementation.First = value; this.Modified = true; }
		}

		public double Last
		{
			get { return _implementation.Last; }
			set { _implementation.Last = value; this.Modified = true; }
		}

		public double High
		{
			get { return _implementation.High; }
			set { _implementation.High = value; this.Modified = true; }
		}

		public double Low
		{
			get { return _implementation.Low; }
			set { _implementation.Low = value; this.Modified = true; }
		}

		/// <summary>
		/// Set when a value was changed after the tooltip was built.
		/// </summary>
		internal bool Modified { get; set; }
	}
}
