namespace BackgroundMusicSystem {
	using Microsoft.VisualBasic.CompilerServices;
	using System;
	using System.ComponentModel;
	using System.Diagnostics;
	using System.Drawing;
	using System.Windows.Forms;
	
	[DesignerGenerated]
	public partial class frmZonePlayers : Form {
		[DebuggerNonUserCode]
		protected override void Dispose(bool disposing) {
			try {
				if (disposing && (components != null)) {
					components.Dispose();
				}
			} finally {
				base.Dispose(disposing);
			}
		}

		private Container components;
		
		[DebuggerStepThrough]
		private void InitializeComponent() {
			var resources = new ComponentResourceManager(typeof(frmZonePlayers));
			this.FlowPanel1 = new FlowLayoutPanel();
			this.SuspendLayout();
			this.FlowPanel1.AutoScroll = true;
			this.FlowPanel1.BackColor = Color.DarkGray;
			this.FlowPanel1.Dock = DockStyle.Fill;
			this.FlowPanel1.Location = new Point(0, 0);
			this.FlowPanel1.Margin = new Padding(0);
			this.FlowPanel1.Name = "FlowPanel1";
			this.FlowPanel1.Size = new Size(957, 742);
			this.FlowPanel1.TabIndex = 0;
			this.FlowPanel1.Paint += new PaintEventHandler(this.FlowPanel1_Paint);
			this.FlowPanel1.Layout += new LayoutEventHandler(this.FlowPanel1_Layout);
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = Color.Black;
			this.ClientSize = new Size(957, 742);
			this.Controls.Add(this.FlowPanel1);
			this.DoubleBuffered = true;
			this.Icon = ((Icon)resources.GetObject("$this.Icon"));
			this.Name = "frmZonePlayers";
			this.Text = "Zone Players";
			this.FormClosed += new FormClosedEventHandler(this.frmChannels_FormClosed);
			this.Load += new EventHandler(this.frmChannels_Load);
			this.ResumeLayout(false);
		}
		internal FlowLayoutPanel FlowPanel1;
	}
}
