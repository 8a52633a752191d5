// Plain stand-in for Microsoft.Ink (the Tablet PC ink API): an InkCollector attached to a window that
// keeps its enabled state and input rectangle but collects no pen input (there are no tablet services
// here), and Ink objects whose stroke collection stays empty unless strokes are added.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Microsoft.Ink
{
	/// <summary>One pen stroke: its points in ink space.</summary>
	public class Stroke
	{
		private readonly Point[] points;

		public Stroke(Point[] points)
		{
			this.points = points ?? new Point[0];
		}

		public Point[] GetPoints()
		{
			return (Point[])this.points.Clone();
		}
	}

	/// <summary>The strokes of an <see cref="Ink"/>.</summary>
	public class Strokes : List<Stroke>
	{
	}

	/// <summary>A set of strokes.</summary>
	public class Ink : IDisposable
	{
		private readonly Strokes strokes = new Strokes();
		private bool disposed;

		public Strokes Strokes
		{
			get { return this.strokes; }
		}

		public bool Disposed
		{
			get { return this.disposed; }
		}

		public void Dispose()
		{
			this.disposed = true;
			this.strokes.Clear();
		}
	}

	/// <summary>Collects pen input over a window into its <see cref="Ink"/> (none arrives here).</summary>
	public class InkCollector : IDisposable
	{
		private IntPtr handle;
		private Ink ink = new Ink();
		private bool enabled;
		private Rectangle windowInputRectangle;

		public InkCollector()
		{
		}

		public InkCollector(IntPtr handle)
		{
			this.handle = handle;
		}

		public IntPtr Handle
		{
			get { return this.handle; }
			set { this.handle = value; }
		}

		public bool Enabled
		{
			get { return this.enabled; }
			set
			{
				if (this.ink == null)
					throw new ObjectDisposedException("InkCollector");
				this.enabled = value;
			}
		}

		public Ink Ink
		{
			get { return this.ink; }
			set
			{
				if (this.enabled)
					throw new InvalidOperationException("The ink can only be replaced while the collector is disabled.");
				this.ink = value;
			}
		}

		/// <summary>The part of the window where pen input is collected.</summary>
		public void GetWindowInputRectangle(out Rectangle windowInputRectangle)
		{
			windowInputRectangle = this.windowInputRectangle;
		}

		public void SetWindowInputRectangle(Rectangle windowInputRectangle)
		{
			this.windowInputRectangle = windowInputRectangle;
		}

		public void Dispose()
		{
			this.enabled = false;
			if (this.ink != null)
				this.ink.Dispose();
			this.ink = null;
		}
	}
}
