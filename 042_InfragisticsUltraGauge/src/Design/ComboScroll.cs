namespace Infragistics.UltraGauge.Design
{
	using System;
	using System.Windows.Forms;
	using Infragistics.Win.UltraWinEditors;

	/// <summary>
	/// A numeric editor with a scroll bar beside it: the editor takes typed values, the scroll bar
	/// moves the value between ScrollBarMin and ScrollBarMax in steps of ScrollBarIncrement.
	/// </summary>
	public class ComboScroll : UserControl
	{
		private readonly UltraNumericEditor numericEditor = new UltraNumericEditor();
		private readonly VScrollBar scrollBar = new VScrollBar();
		private double scrollBarMin;
		private double scrollBarMax = 100;
		private double scrollBarIncrement = 1;
		private bool syncing;

		/// <summary>Raised when the value changes, from the editor or the scroll bar.</summary>
		public event EventHandler ValueChanged;

		public ComboScroll()
		{
			this.scrollBar.Dock = DockStyle.Right;
			this.scrollBar.Width = 16;
			this.numericEditor.Dock = DockStyle.Fill;
			this.Controls.Add( this.numericEditor );
			this.Controls.Add( this.scrollBar );
			this.numericEditor.ValueChanged += new EventHandler( this.numericEditor_ValueChanged );
			this.scrollBar.Scroll += new ScrollEventHandler( this.scrollBar_Scroll );
			this.UpdateScrollBar();
		}

		/// <summary>The editor that shows and takes the value.</summary>
		public UltraNumericEditor NumericEditor
		{
			get { return this.numericEditor; }
		}

		public double Value
		{
			get { return Convert.ToDouble( this.numericEditor.Value ); }
			set
			{
				if ( value == this.Value )
					return;
				this.numericEditor.Value = value;
			}
		}

		public double ScrollBarMin
		{
			get { return this.scrollBarMin; }
			set { this.scrollBarMin = value; this.UpdateScrollBar(); }
		}

		public double ScrollBarMax
		{
			get { return this.scrollBarMax; }
			set { this.scrollBarMax = value; this.UpdateScrollBar(); }
		}

		public double ScrollBarIncrement
		{
			get { return this.scrollBarIncrement; }
			set { this.scrollBarIncrement = value > 0 ? value : 1; this.UpdateScrollBar(); }
		}

		/// <summary>While true, changing the scroll range leaves the scroll bar (and the value) as they are.</summary>
		public bool SuspendScrolling { get; set; }

		public bool ButtonScrollBarVisible
		{
			get { return this.scrollBar.Visible; }
			set { this.scrollBar.Visible = value; }
		}

		/// <summary>The style set names of the app style library the parts are drawn with.</summary>
		public string ScrollBarStyleSetName { get; set; }

		public string ButtonScrollBarStyleSetName { get; set; }

		public string NumericEditorScrollBarStyleSetName { get; set; }

		// The scroll bar counts increments from ScrollBarMin; its top is the maximum.
		private int Steps
		{
			get { return Math.Max( 0, (int)Math.Round( ( this.scrollBarMax - this.scrollBarMin ) / this.scrollBarIncrement ) ); }
		}

		private void UpdateScrollBar()
		{
			if ( this.SuspendScrolling )
				return;
			this.syncing = true;
			try
			{
				this.scrollBar.Minimum = 0;
				this.scrollBar.Maximum = this.Steps;
				this.scrollBar.LargeChange = 1;
				this.scrollBar.SmallChange = 1;
				int step = (int)Math.Round( ( this.scrollBarMax - this.Value ) / this.scrollBarIncrement );
				this.scrollBar.Value = Math.Max( 0, Math.Min( this.Steps, step ) );
			}
			finally
			{
				this.syncing = false;
			}
		}

		private void scrollBar_Scroll( object sender, ScrollEventArgs e )
		{
			if ( this.syncing )
				return;
			this.Value = this.scrollBarMax - e.NewValue * this.scrollBarIncrement;
		}

		private void numericEditor_ValueChanged( object sender, EventArgs e )
		{
			if ( !this.syncing )
				this.UpdateScrollBar();
			if ( this.ValueChanged != null )
				this.ValueChanged( this, EventArgs.Empty );
		}
	}
}
