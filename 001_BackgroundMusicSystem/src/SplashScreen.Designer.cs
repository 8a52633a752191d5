namespace BackgroundMusicSystem
{
	[global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
	public sealed partial class SplashScreen : global::System.Windows.Forms.Form
	{

		//Form overrides dispose to clean up the component list.
		[global::System.Diagnostics.DebuggerNonUserCode()]
		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing && components != null)
				{
					components.Dispose();
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}

		private global::System.ComponentModel.Container components;

		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.
		[global::System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
			Version = new global::System.Windows.Forms.Label();
			base.Load += new global::System.EventHandler(SplashScreen_Load);
			Copyright = new global::System.Windows.Forms.Label();
			PictureBox1 = new global::System.Windows.Forms.PictureBox();
			((global::System.ComponentModel.ISupportInitialize)PictureBox1).BeginInit();
			base.SuspendLayout();
			//
			//Version
			//
			Version.Anchor = global::System.Windows.Forms.AnchorStyles.None;
			Version.BackColor = global::System.Drawing.Color.Transparent;
			Version.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 9.0f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
			Version.Location = new global::System.Drawing.Point(22, 263);
			Version.Name = "Version";
			Version.Size = new global::System.Drawing.Size(358, 42);
			Version.TabIndex = 4;
			Version.Text = "Loading...";
			Version.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
			//
			//Copyright
			//
			Copyright.Anchor = global::System.Windows.Forms.AnchorStyles.None;
			Copyright.BackColor = global::System.Drawing.Color.Transparent;
			Copyright.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 9.0f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
			Copyright.Location = new global::System.Drawing.Point(376, 263);
			Copyright.Name = "Copyright";
			Copyright.Size = new global::System.Drawing.Size(94, 42);
			Copyright.TabIndex = 5;
			Copyright.Text = "Copyright";
			Copyright.TextAlign = global::System.Drawing.ContentAlignment.MiddleRight;
			//
			//PictureBox1
			//
			PictureBox1.Image = global::BackgroundMusicSystem.My.Resources.Resources.GalmedexLogo;
			PictureBox1.Location = new global::System.Drawing.Point(22, -10);
			PictureBox1.Name = "PictureBox1";
			PictureBox1.Size = new global::System.Drawing.Size(448, 270);
			PictureBox1.TabIndex = 6;
			PictureBox1.TabStop = false;
			//
			//SplashScreen
			//
			AutoScaleDimensions = new global::System.Drawing.SizeF(6.0f, 13.0f);
			AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
			BackColor = global::System.Drawing.Color.White;
			BackgroundImageLayout = global::System.Windows.Forms.ImageLayout.Stretch;
			ClientSize = new global::System.Drawing.Size(496, 314);
			ControlBox = false;
			Controls.Add(PictureBox1);
			Controls.Add(Version);
			Controls.Add(Copyright);
			FormBorderStyle = global::System.Windows.Forms.FormBorderStyle.FixedSingle;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "SplashScreen";
			ShowInTaskbar = false;
			StartPosition = global::System.Windows.Forms.FormStartPosition.CenterScreen;
			TopMost = true;
			((global::System.ComponentModel.ISupportInitialize)PictureBox1).EndInit();
			base.ResumeLayout(false);
		}

		internal global::System.Windows.Forms.Label Version;
		internal global::System.Windows.Forms.Label Copyright;
		internal global::System.Windows.Forms.PictureBox PictureBox1;
	}
}
