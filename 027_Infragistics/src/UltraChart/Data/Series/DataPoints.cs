using System;

namespace Infragistics.UltraChart.Data.Series
{
	/// <summary>
	/// The base of the data points of a series.
	/// </summary>
	public abstract class DataPointBase : ICloneable
	{
		/// <summary>
		/// True for a point that data binding created; binding again removes it.
		/// </summary>
		public bool DataBound { get; set; }

		object ICloneable.Clone()
		{
			return this.MemberwiseClone();
		}
	}

	/// <summary>
	/// A point with an X and a Y value.
	/// </summary>
	public class XYDataPoint : DataPointBase
	{
		public XYDataPoint()
		{
		}

		public XYDataPoint( double valueX, double valueY )
		{
			this.ValueX = valueX;
			this.ValueY = valueY;
		}

		public double ValueX { get; set; }

		public double ValueY { get; set; }

		public XYDataPoint Clone()
		{
			return (XYDataPoint)this.MemberwiseClone();
		}
	}

	/// <summary>
	/// A point with an X, a Y and a Z value.
	/// </summary>
	public class XYZDataPoint : XYDataPoint
	{
		public XYZDataPoint()
		{
		}

		public XYZDataPoint( double valueX, double valueY, double valueZ ) : base( valueX, valueY )
		{
			this.ValueZ = valueZ;
		}

		public double ValueZ { get; set; }
	}

	/// <summary>
	/// A point of a tree map: a labelled box whose area follows SizeValue.
	/// </summary>
	public class TreeMapDataPoint : DataPointBase
	{
		public TreeMapDataPoint()
		{
		}

		public TreeMapDataPoint( string label, double sizeValue )
		{
			this.Label = label;
			this.SizeValue = sizeValue;
		}

		public string Label { get; set; }

		public double SizeValue { get; set; }

		public TreeMapDataPoint Clone()
		{
			return (TreeMapDataPoint)this.MemberwiseClone();
		}
	}
}
