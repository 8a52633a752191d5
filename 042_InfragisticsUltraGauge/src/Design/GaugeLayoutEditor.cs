namespace Infragistics.UltraGauge.Design
{
	using System;
	using System.ComponentModel;
	using System.Windows.Forms;
	using Infragistics.UltraGauge.Resources;

	/// <summary>
	/// Summary description for GaugeLayoutEditor.
	/// </summary>
	[ToolboxItem(false)]
	internal class GaugeLayoutEditor : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// This is the gauge whose bounds are being edited. It is fixed at construction and exposed
		/// only through the read-only Gauge property.
		/// </summary>
		private Gauge _Gauge;
		private RectangleEditor rectangleEditor;

		/// <summary>
		/// Default constructor.
		/// </summary>
		public GaugeLayoutEditor() : this(null)
		{
		}

		/// <summary>
		/// Constructor with Gauge parameter.
		/// </summary>
		/// <param name="gauge"> Gauge instance.</param>
		public GaugeLayoutEditor(Gauge gauge)
		{
			this._Gauge = gauge;
			// Required for GUI support
			InitializeComponent();

			// The rectangle editor starts from the gauge's current bounds and their measure. This
			// is skipped when no gauge was supplied, as with the default constructor.
			if (gauge != null)
				this.rectangleEditor.Set(gauge.Bounds, gauge.BoundsMeasure);
		}


		private Gauge Gauge
		{
			get { return this._Gauge; }
		}	
	
		/// <summary>
		/// This handler and the two below have empty bodies, so raising those events has no effect.
		/// </summary>
		private void GaugeLayoutEditor_Load(object sender, System.EventArgs e)
		{
		}

		private void ultraExpandableGroupBox1_ExpandedStateChanging(object sender, System.ComponentModel.CancelEventArgs e)
		{
		
		}

		private void ultraExpandableGroupBoxPanel1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
		
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.rectangleEditor = new RectangleEditor();
            this.SuspendLayout();
            // 
            // rectangleEditor
            // 
            this.rectangleEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rectangleEditor.Name = "rectangleEditor";
            // 
            // GaugeLayoutEditor
            // 
            this.Controls.Add(this.rectangleEditor);
            this.Name = "GaugeLayoutEditor";
            this.ResumeLayout(false);

		}
		#endregion	// Component Designer generated code
	}
}
