/*
 * Edits the text orientation and alignment of a chart component that implements ITextOrientation
 * and ITextAlignment. SetValue takes a snapshot of the component's angle, flip and alignments. The
 * preview panel draws a sample label rotated about its center. Dragging the rotation handle,
 * toggling flip or using the alignment editor writes straight into the component and repaints.
 * Cancel restores the snapshot, while OK raises OnComponentChanged, closes the drop-down and
 * writes the working angle back. The paint and mouse handlers share the handle points and pick
 * paths, so a paint must run before a drag can hit the handle.
 */
#region Using directives
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;

using Infragistics.UltraChart;
using Infragistics.UltraChart.Design;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;
#endregion Using directives

namespace Infragistics.UltraChart.Resources.Editor
{
	public class ShadowEditorCtrl : ChartEditorControlBase
	{
		#region Constructor

		public ShadowEditorCtrl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		public ShadowEditorCtrl( ChartUIEditorBase ed  ) : base( ed )
		{ 
			// This call is required by the Windows.Forms Designer.
			InitializeComponent(); 
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
				components.Dispose();
			base.Dispose( disposing );
		}
		#endregion Constructor

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ShadowEditorCtrl));
			this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
			this.checkBoxFlip = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.buttonOK = new Infragistics.Win.Misc.UltraButton();
			this.panel1 = new System.Windows.Forms.Panel();
			this.buttonCancel = new Infragistics.Win.Misc.UltraButton();
			this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.panel2 = new System.Windows.Forms.Panel();
			this.panel3 = new System.Windows.Forms.Panel();
			this.panel4 = new System.Windows.Forms.Panel();
			this.editAlignment = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.panel3.SuspendLayout();
			this.panel4.SuspendLayout();
			this.SuspendLayout();
			// 
			// ultraTabPageControl1
			// 
			resources.ApplyResources( this.ultraTabPageControl1 , "ultraTabPageControl1" );
			this.ultraTabPageControl1.Name = "ultraTabPageControl1";
			// 
			// ultraTabSharedControlsPage1
			// 
			resources.ApplyResources( this.ultraTabSharedControlsPage1 , "ultraTabSharedControlsPage1" );
			this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
			// 
			// checkBoxFlip
			// 
			resources.ApplyResources( this.checkBoxFlip , "checkBoxFlip" );
			this.checkBoxFlip.Name = "checkBoxFlip";
			this.checkBoxFlip.CheckedChanged += new System.EventHandler( this.checkBox1_CheckedChanged );
			// 
			// buttonOK
			// 
			resources.ApplyResources( this.buttonOK , "buttonOK" );
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Click += new System.EventHandler( this.button1_Click );
			// 
			// panel1
			// 
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources( this.panel1 , "panel1" );
			this.panel1.Name = "panel1";
			this.panel1.Paint += new System.Windows.Forms.PaintEventHandler( this.panel1_Paint );
			this.panel1.MouseMove += new System.Windows.Forms.MouseEventHandler( this.panel1_MouseMove );
			this.panel1.MouseDown += new System.Windows.Forms.MouseEventHandler( this.panel1_MouseDown );
			this.panel1.MouseUp += new System.Windows.Forms.MouseEventHandler( this.panel1_MouseUp );
			// 
			// buttonCancel
			// 
			resources.ApplyResources( this.buttonCancel , "buttonCancel" );
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Click += new System.EventHandler( this.buttonCancel_Click );
			// 
			// ultraTabPageControl2
			// 
			resources.ApplyResources( this.ultraTabPageControl2 , "ultraTabPageControl2" );
			this.ultraTabPageControl2.Name = "ultraTabPageControl2";
			// 
			// panel2
			// 
			resources.ApplyResources( this.panel2 , "panel2" );
			this.panel2.Name = "panel2";
			// 
			// panel3
			// 
			this.panel3.Controls.Add( this.panel1 );
			this.panel3.Controls.Add( this.checkBoxFlip );
			this.panel3.Controls.Add( this.panel4 );
			this.panel3.Controls.Add( this.editAlignment );
			resources.ApplyResources( this.panel3 , "panel3" );
			this.panel3.Name = "panel3";
			// 
			// panel4
			// 
			this.panel4.Controls.Add( this.buttonOK );
			this.panel4.Controls.Add( this.buttonCancel );
			resources.ApplyResources( this.panel4 , "panel4" );
			this.panel4.Name = "panel4";
			// 
			// editAlignment
			// 
			resources.ApplyResources( this.editAlignment , "editAlignment" );
			this.editAlignment.Name = "editAlignment";
			this.editAlignment.CheckedChanged += new System.EventHandler( this.editAlignment_CheckedChanged );
			// 
			// ShadowEditorCtrl
			// 
			this.Controls.Add( this.panel3 );
			this.Controls.Add( this.panel2 );
			this.Name = "ShadowEditorCtrl";
			resources.ApplyResources( this , "$this" );
			this.Load += new System.EventHandler( this.ShadowEditorCtrl_Load );
			this.panel3.ResumeLayout( false );
			this.panel4.ResumeLayout( false );
			this.ResumeLayout( false );
		}
		#endregion Component Designer generated code

		#region Private Private Members

		private void update()
		{
			if ( Context != null ) Context.OnComponentChanged();
			if ( Editor != null )
			{
				this.Editor.edSvc.CloseDropDown();
				if ( Component != null && Component is IChartComponent )
				{
					( Component as IChartComponent ).Invalidate( CacheLevel.DataCache );
				}
			}
		}
	
		private void panel1_Paint( object sender , System.Windows.Forms.PaintEventArgs e )
		{
			e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
			
			//draw gui
			System.Drawing.Font fnt = FONT_DEFAULT;
			System.Drawing.Pen pen = new Pen( Color.Blue , 1.0f );
			System.Drawing.Brush brush = Brushes.Blue;
			int radius = 3;
			System.Drawing.Point center = new System.Drawing.Point( panel1.Width / 2 , panel1.Height / 2 );
			System.Drawing.SizeF strSz = e.Graphics.MeasureString( text , fnt );

			// Components without orientation get no preview beyond this point.
			if ( !( this.Component is ITextOrientation ) ) return;

			// Each table is indexed by the alignment enum: Near 0, Center 1, Far 2. With a
			// 40-pixel-wide label, Near gives offsetX 20 and locationX center.X, so the box starts
			// at the center. Far gives -20 and center.X - 40, so the box ends at the center.
			// Center centers the box on it.
			int offsetX = (int)( strSz.Width * new int[] { 1 , 0 , -1 }[ (int)( ( Component as ITextAlignment ).HorizontalAlign ) ] / 2.0f );
			int offsetY = (int)( strSz.Height * new int[] { 1 , 0 , -1 }[ (int)( ( Component as ITextAlignment ).VerticalAlign ) ] / 2.0f );
			// ptTag marks the end of the box away from the anchor: for width 40, Near puts
			// locationX2 at center.X + 40 and Far at center.X - 40. The Y terms cancel for every
			// vertical alignment, so ptTag stays on the center row. For example, height 14 with
			// Far gives locationY center.Y - 14 and locationY2 center.Y.
			int offsetX2 = (int)( strSz.Width * new int[] { -1 , -1 , 1 }[ (int)( ( Component as ITextAlignment ).HorizontalAlign ) ] / 2.0f );
			int offsetY2 = (int)( strSz.Height * new int[] { 1 , 0 , -1 }[ (int)( ( Component as ITextAlignment ).VerticalAlign ) ] / 2.0f );
			int locationX = (int)( center.X + offsetX - strSz.Width * 0.5f );
			int locationY = (int)( center.Y + offsetY - strSz.Height * 0.5f );
			int locationX2 = (int)( locationX - offsetX2 + strSz.Width * 0.5f );
			int locationY2 = (int)( locationY - offsetY2 + strSz.Height * 0.5f );
			Point ptTag = new Point( locationX2 , locationY2 );
			
			// Get the rotated text
			Matrix tranRotate = new Matrix();
			// Rotates by minus OrientationAngle about the panel center.
			tranRotate.Translate( -center.X , -center.Y );
			tranRotate.Rotate( -( Component as ITextOrientation ).OrientationAngle , MatrixOrder.Append );
			tranRotate.Translate( center.X , center.Y , MatrixOrder.Append );
			GraphicsPath pathStr = new GraphicsPath();
			pathStr.AddRectangle( new Rectangle( locationX , locationY , (int)strSz.Width , (int)strSz.Height ) );
			Point pt1 = new Point();
			{
				pt1.X = (int)( locationX + strSz.Width / 2.0f );
				pt1.Y = (int)( locationY + strSz.Height / 2.0f ); 
			}

			// pts[0] is the box center, pts[1] is the panel center (the rotation leaves it in
			// place) and pts[2] is the rotation handle. They are mapped into panel coordinates so
			// the handles can be drawn untransformed.
			pts = new Point[]{ pt1 , center ,ptTag };
			tranRotate.TransformPoints( pts );
			e.Graphics.Transform = tranRotate.Clone();
			e.Graphics.ResetTransform();

			// Flip adds a half turn about the rotated box center, turning the label upside down
			// without moving it.
			if ( ( Component as ITextOrientation ).Flip )
			{
				Matrix tranFlip = new Matrix();
				int locationX_ = pts[ 0 ].X;
				int locationY_ = pts[ 0 ].Y;
				tranFlip.Translate( -locationX_ , -locationY_ , MatrixOrder.Append );
				tranFlip.Rotate( 180f , MatrixOrder.Append );
				tranFlip.Translate( locationX_ , locationY_ , MatrixOrder.Append);
				tranRotate.Multiply( tranFlip , MatrixOrder.Append );		
			}
			
			e.Graphics.Transform = tranRotate;
			e.Graphics.DrawPath( pen , pathStr );
			e.Graphics.DrawString( text , fnt , brush , locationX , locationY );
			// Reset so the handles are drawn at the already mapped points.
			e.Graphics.ResetTransform();

			// Draw the control points
			e.Graphics.DrawLine( pen , center.X , center.Y , pts[ 1 ].X , pts[ 1 ].Y );
			// While the button is held, a 200-pixel horizontal reference line and a line to the
			// cursor show the drag.
			if ( down )
			{
				e.Graphics.DrawLine( pen , pts[ 1 ].X , pts[ 1 ].Y , pts[ 1 ].X + 200 , pts[ 1 ].Y );
				e.Graphics.DrawLine( pen , cur_x , cur_y , pts[ 1 ].X , pts[ 1 ].Y );
			}
			e.Graphics.FillEllipse( brush , center.X - radius , center.Y - radius , radius * 2 , radius * 2 ); //center handle	
			e.Graphics.FillEllipse( pickPath1_br , pts[ 1 ].X - radius , pts[ 1 ].Y - radius , radius * 2 , radius * 2 );   //this is used to rotate the item
			e.Graphics.FillEllipse( pickPath2_br , pts[ 2 ].X - radius , pts[ 2 ].Y - radius , radius * 2 , radius * 2 );   //this is used to rotate the item

			//Make new path for mouse detection
			pickPath1.Dispose();
			pickPath1 = new GraphicsPath(); 
			pickPath1.AddEllipse( pts[ 1 ].X - radius , pts[ 1 ].Y - radius , radius * 2 , radius * 2 );
			pickPath2.Dispose();
			pickPath2 = new GraphicsPath(); 
			pickPath2.AddEllipse( pts[ 2 ].X - radius , pts[ 2 ].Y - radius , radius * 2 , radius * 2 );
		}

		/// <summary>
		/// MouseMove rotates only while this flag is set.
		/// </summary>
		private void panel1_MouseDown( object sender , System.Windows.Forms.MouseEventArgs e )
		{
			down = true;
			down_x = e.X;
			down_y = e.Y;
		}

		private void panel1_MouseMove( object sender , System.Windows.Forms.MouseEventArgs e )
		{
			cur_x = e.X;
			cur_y = e.Y;
			// The handle turns red on hover and stays highlighted while the button is held, so a
			// drag continues after the cursor slips off it.
			if ( pickPath2.IsVisible( e.X , e.Y ) )
			{
				if ( !pickPath2_hi )
				{
					pickPath2_hi = true;
					pickPath2_br = Brushes.Red;
					panel1.Invalidate();
				}
			}
			else
			{
				if ( pickPath2_hi && !down )
				{
					pickPath2_hi = false;
					pickPath2_br = Brushes.Blue;
					panel1.Invalidate();
				}
			}

			if ( !down ) return;

			if ( pts != null && pickPath2_hi )
			{
				double a = System.Math.Atan2( pts[ 1 ].X - pts[ 2 ].X , pts[ 1 ].Y - pts[ 2 ].Y );
				// Atan2 takes the x difference first, so b is measured from the vertical. With the
				// cursor straight right of the center, Atan2(-d, 0) is -90 degrees, and adding 90
				// gives angle 0. With the cursor straight above, Atan2(0, d) is 0, giving 90. Far
				// subtracts 180 because its handle sits at the left end: a cursor to the left
				// gives 90 + 90 - 180 = 0.
				double b = System.Math.Atan2( pts[ 1 ].X - cur_x , pts[ 1 ].Y - cur_y );
				
				ITextOrientation orientation = Component as ITextOrientation;
				if ( orientation != null )
				{
					if ( ( orientation as ITextAlignment ).HorizontalAlign == StringAlignment.Far )
					orientation.OrientationAngle = (int)( ( b * 180.0 / Math.PI ) + 90 - 180 );
					else
					orientation.OrientationAngle = (int)( ( b * 180.0 / Math.PI ) + 90 );
				}
				// angle mirrors the live value so that OK can write it back.
				angle = orientation.OrientationAngle;
				panel1.Invalidate();
			}
		}

		private void panel1_MouseUp( object sender , System.Windows.Forms.MouseEventArgs e )
		{
			down = false;
			if ( pickPath1_hi )
			{
				pickPath1_hi = false;
				pickPath1_br = Brushes.Red;
				panel1.Invalidate();
			}
		}

		/// <summary>
		/// The component already holds the edited values. This notifies the designer, closes the
		/// drop-down and stores angle again through UpdateSkin.
		/// </summary>
		private void button1_Click( object sender , System.EventArgs e )
		{
			if ( Context != null ) Context.OnComponentChanged();
			if ( this.Editor != null )
			{
				this.Editor.edSvc.CloseDropDown();

				UpdateSkin();
			}
		}

		/// <summary>
		/// SetValue re-reads the component, so the cancel snapshot and angle are refreshed before
		/// the angle is stored back.
		/// </summary>
		private void UpdateSkin()
		{
			ITextOrientation orientation = Component as ITextOrientation;
			if ( orientation != null )
			{
				this.SetValue( angle );

				orientation.OrientationAngle = angle;
			}
		}

		/// <summary>
		/// Flip is applied to the component at once; Cancel undoes it from the snapshot.
		/// </summary>
		private void checkBox1_CheckedChanged( object sender , System.EventArgs e )
		{
			if ( Component != null && Component is ITextOrientation )
			{
				( Component as ITextOrientation ).Flip = this.checkBoxFlip.Checked;
				panel1.Invalidate();
			}
		}
		
		/// <summary>
		/// Records the component's current angle, flip and both alignments as the state Cancel
		/// restores, and syncs angle and the flip box to them.
		/// </summary>
		public override void SetValue( object val )
		{
			base.SetValue( val );
			if ( Component != null && Component is ITextOrientation )
			{
				old_Value_Angle = angle = ( Component as ITextOrientation ).OrientationAngle;
				old_Value_Flip = this.checkBoxFlip.Checked = ( Component as ITextOrientation ).Flip;
				old_Value_HorizontalAlign = ( Component as ITextAlignment ).HorizontalAlign;
				old_Value_VerticalAlign = ( Component as ITextAlignment ).VerticalAlign;
			}
		}

		/// <summary>
		/// Writes the snapshot back to the component and the controls, then notifies the designer
		/// and closes like OK.
		/// </summary>
		private void buttonCancel_Click( object sender , System.EventArgs e )
		{
			if ( Component != null && Component is ITextOrientation )
			{
				( Component as ITextOrientation ).OrientationAngle = angle = old_Value_Angle;
				( Component as ITextOrientation ).Flip = this.checkBoxFlip.Checked = old_Value_Flip;
				( Component as ITextAlignment ).HorizontalAlign = old_Value_HorizontalAlign;
				( Component as ITextAlignment ).VerticalAlign = old_Value_VerticalAlign;

			}

			if ( Context != null ) Context.OnComponentChanged();
			if ( this.Editor != null )
			{
				this.Editor.edSvc.CloseDropDown();
			}
		}

		/// <summary>
		/// Localized captions replace the placeholder label. The alignment editor is built here,
		/// given the component and placed in panel2.
		/// </summary>
		private void ShadowEditorCtrl_Load( object sender , System.EventArgs e )
		{
			this.checkBoxFlip.Text = SR.GetString( "SR_FLIP" );
			text = SR.GetString( "SR_LABEL" );
			this.buttonCancel.Text = SR.GetString( "SR_Cancel" );
			this.buttonOK.Text = SR.GetString( "SR_OK" );

			this.stringAlignmentEditor = new StringAlignmentEditorControl();
			this.stringAlignmentEditor.Dock = DockStyle.Fill;
			this.stringAlignmentEditor.SetValue( Component as ITextAlignment );
			this.stringAlignmentEditor.ValueChanged += new EventHandler( this.stringAlignmentEditor_ValueChanged );
			this.panel2.Controls.Add( this.stringAlignmentEditor );
			this.editAlignment.Checked = false;
		}

		/// <summary>
		/// Alignment changes go straight to the component. The repaint moves the box relative to
		/// the center through the offset tables in the paint handler.
		/// </summary>
		private void stringAlignmentEditor_ValueChanged( object sender , EventArgs e )
		{
			if ( Component != null && Component is ITextAlignment )
			{
				( Component as ITextAlignment).HorizontalAlign = stringAlignmentEditor.HorizontalAlign;
				( Component as ITextAlignment).VerticalAlign = stringAlignmentEditor.VerticalAlign;
				panel1.Invalidate();
			}
		}

		/// <summary>
		/// panel2, which holds the alignment editor, is visible only while this box is checked.
		/// </summary>
		private void editAlignment_CheckedChanged( object sender , System.EventArgs e )
		{
			panel2.Visible = this.editAlignment.Checked;
			panel1.Invalidate();
		}
		#endregion Private Private Members

		#region Private Members

		/// <summary>
		/// Handle brushes change with hover state; pickPath2 is the rotation handle that MouseMove
		/// hit-tests.
		/// </summary>
		Brush pickPath1_br = SystemBrushes.InactiveCaption;
		private GraphicsPath pickPath1 = new GraphicsPath( );
		Brush pickPath2_br = SystemBrushes.Highlight;
		private GraphicsPath pickPath2 = new GraphicsPath( );
		/// <summary>
		/// Working angle in degrees, synced from the component by SetValue and during drags.
		/// </summary>
		int angle;
		/// <summary>
		/// Sample text measured and drawn in the preview; Load replaces it with a localized string.
		/// </summary>
		string text = "*****";
		bool down;
		bool pickPath1_hi;
		bool pickPath2_hi;
		int down_x;
		int down_y;
		/// <summary>
		/// Last cursor position, used for the drag line and the angle.
		/// </summary>
		int cur_x;
		int cur_y;
		/// <summary>
		/// Handle points from the last paint; they stay null until the first paint, and MouseMove
		/// checks for that.
		/// </summary>
		private Point[] pts;
		/// <summary>
		/// Snapshot taken by SetValue and restored by Cancel.
		/// </summary>
		private bool old_Value_Flip;
		private int old_Value_Angle;
		private StringAlignment old_Value_HorizontalAlign;
		private StringAlignment old_Value_VerticalAlign;
		
		private static readonly System.Drawing.Font FONT_DEFAULT = new Font( "Arial" , 9f );
		private StringAlignmentEditorControl stringAlignmentEditor;
		private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
		private System.ComponentModel.Container components;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor checkBoxFlip;
		private Infragistics.Win.Misc.UltraButton buttonOK;
		private System.Windows.Forms.Panel panel1;
		private Infragistics.Win.Misc.UltraButton buttonCancel;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel panel3;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor editAlignment;
		private System.Windows.Forms.Panel panel4;

		#endregion //Private Members
	}
}
