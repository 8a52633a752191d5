/*
 * Provides an editor control for a collection of color stops, each holding a color and a 0-to-1
 * stop position. The preview panel paints a horizontal gradient built from the sorted stops. It
 * also keeps a bitmap copy of that gradient and raises ValueChanged. The stops bar under the
 * preview draws one marker per stop and handles the mouse. A click on empty space adds a stop
 * whose color is sampled from the bitmap. Dragging a marker moves it, and dragging it off the bar
 * removes it. A click without moving opens a popup color selector for that stop. A popup grid
 * lists the stops, and edits or deletions made there are written back to the collection. Every
 * change goes through UpdateAll, which can run Fix, repaints both panels and rebinds the grid.
 */
namespace Infragistics.UltraGauge.Resources.Editor
{
	using Infragistics.Win.UltraWinGrid;
	using Infragistics.Win;
	using Infragistics.Win.Misc;

	using System.Windows.Forms;
	using System.Drawing;
	using System.Drawing.Design;
	using System;
	using System.Drawing.Drawing2D;
	using Infragistics.UltraGauge.Design;


	/// <summary>
	/// Summary description for GradientControl.
	/// </summary>
	[System.ComponentModel.ToolboxItem(false)]
	public class GradientControl : System.Windows.Forms.UserControl
	{		
		private System.ComponentModel.Container components = null;
		private Infragistics.UltraGauge.Design.Editor.TabbedColorSelector colorSelector;
		private System.Windows.Forms.Panel panel1;
		private Infragistics.Win.Misc.UltraGroupBox previewPanel;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel stopsPanel;
		private Infragistics.Win.Misc.UltraGroupBox panelGridDropDown;
		private Infragistics.Win.Misc.UltraPopupControlContainer colorSelectorPanel;
		private Infragistics.Win.Misc.UltraPopupControlContainer gridContainer;
		private Infragistics.Win.UltraWinGrid.UltraGrid grid;
		private Infragistics.Win.Misc.UltraButton btnExpander;
		private Infragistics.Win.Misc.UltraGroupBox controlWrapper;
		/// <summary>
		/// Pointer position at the last press on the stops bar; MouseUp compares it with the
		/// release point to tell a click from a drag.
		/// </summary>
		private System.Drawing.Point	mouseDownLoc;
		/// <summary>
		/// Set only when a press lands on an existing marker; MouseMove starts a drag only while it
		/// is true.
		/// </summary>
		private bool					mouseDown = false;
		/// <summary>
		/// Stop under the current press or drag, or null when the press hit no marker.
		/// </summary>
		private ColorStop               _DraggingColorStop;
		ColorStopCollection				_ColorStops;
		/// <summary>
		/// Marker width in pixels; DrawColorStop also uses it to centre the marker over the stop's
		/// pixel position.
		/// </summary>
		private const int				COLORSTOP_WIDTH		= 11;
		private System.ComponentModel.PropertyDescriptor _Property	= null;
		/// <summary>
		/// Stop whose color the popup selector changes when a selection is committed.
		/// </summary>
		private ColorStop				rightClickedColorStop;
		/// <summary>
		/// Full-size copy of the gradient, rebuilt on every preview paint; MouseDown samples it for
		/// the color of a new stop.
		/// </summary>
		private System.Drawing.Bitmap	previewPanelBmp;
		private System.Drawing.Bitmap	_markerImage;

		/// <summary>
		/// Sets the collection which needs to be edited using this control.
		/// </summary>
		/// <param name="collection"></param>
		internal void SetCollection(ColorStopCollection collection)
		{
			_ColorStops			= collection;
			// SetupGrid builds a new grid each call, but the grid gets no rows until UpdateGrid
			// sets its data source.
			SetupGrid();
			// A null argument leaves the field null, so the ColorStops getter creates an empty
			// collection here. An empty collection is seeded with black at 0 and white at 1, which
			// gives the preview two stops to blend.
			if(this.ColorStops.Count == 0)
			{
				ColorStop c;			
				c			= new ColorStop();
				c.Color		= Color.Black;
				c.Stop		= 0.0f;
				this.ColorStops.Add(c);
		
				c			= new ColorStop();
				c.Color		= Color.White;
				c.Stop		= 1.0f;
				this.ColorStops.Add(c);
			}			
		}
		
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="collection"></param>
		internal GradientControl(ColorStopCollection collection)
		{
			// Child controls must exist before SetCollection and UpdateAll, because UpdateAll
			// invalidates stopsPanel and previewPanel.
			InitializeComponent();
			SetCollection(collection);
			UpdateAll(true);

			// Each resource name is this prefix followed by a file name.
			string stopImageUrl			= "Infragistics.UltraGauge.Design.Editor.Gradient_Editor";
			System.IO.Stream stream		= this.GetType().Assembly.GetManifestResourceStream(stopImageUrl + ".GradientStop_transCenter.png"); 
			this._markerImage			= new Bitmap(stream);

			stream						= this.GetType().Assembly.GetManifestResourceStream(stopImageUrl + ".Arrow_Add.cur");
			this.addNewCursor			= new Cursor(stream);

			stream						= this.GetType().Assembly.GetManifestResourceStream(stopImageUrl + ".Hand_Grab.cur");
			this.handDownCursor			= new Cursor(stream);

			// WinForms accepts a Transparent BackColor only when the SupportsTransparentBackColor
			// style is on, so the style is set first. This overrides the White set in
			// InitializeComponent.
			this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			this.UpdateStyles();
			this.BackColor = Color.Transparent;
		}		

        /// <summary>
        /// Default constructor
        /// </summary>
        public GradientControl() : this(null)
        {
        }
	
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		
		#region Component Designer generated code
		
		/// <summary>
		/// Required method for Designer support.
		/// </summary>
		private void InitializeComponent()
		{
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager("Infragistics.UltraGauge.Resources.Editor.GradientControl", typeof(GradientControl).Assembly);
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
			this.panel1 = new System.Windows.Forms.Panel();
			this.previewPanel = new Infragistics.Win.Misc.UltraGroupBox();
			this.controlWrapper = new Infragistics.Win.Misc.UltraGroupBox();
			this.stopsPanel = new System.Windows.Forms.Panel();
			this.panel2 = new System.Windows.Forms.Panel();
			this.panelGridDropDown = new Infragistics.Win.Misc.UltraGroupBox();
			this.btnExpander = new Infragistics.Win.Misc.UltraButton();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.previewPanel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.controlWrapper)).BeginInit();
			this.controlWrapper.SuspendLayout();
			this.panel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelGridDropDown)).BeginInit();
			this.panelGridDropDown.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.White;
			this.panel1.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.previewPanel});
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.DockPadding.Left = 5;
			this.panel1.DockPadding.Right = 5;
			this.panel1.Location = new System.Drawing.Point(1, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(378, 85);
			this.panel1.TabIndex = 4;
			// 
			// previewPanel
			// 
			this.previewPanel.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.RectangularInset;
			this.previewPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.previewPanel.Location = new System.Drawing.Point(5, 0);
			this.previewPanel.Name = "previewPanel";
			this.previewPanel.Size = new System.Drawing.Size(368, 85);
			this.previewPanel.TabIndex = 3;
			this.previewPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.previewPanel_Paint);
			// 
			// controlWrapper
			// 
			appearance1.BackColor = System.Drawing.Color.White;
			appearance1.BorderColor = System.Drawing.Color.White;
			this.controlWrapper.Appearance = appearance1;
			this.controlWrapper.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.None;
			this.controlWrapper.Controls.AddRange(new System.Windows.Forms.Control[] {
																						 this.stopsPanel,
																						 this.panel2,
																						 this.panel1});
			this.controlWrapper.Dock = System.Windows.Forms.DockStyle.Fill;
			this.controlWrapper.Location = new System.Drawing.Point(0, 10);
			this.controlWrapper.Name = "controlWrapper";
			this.controlWrapper.Size = new System.Drawing.Size(188, 85);
			this.controlWrapper.StyleSetName = "gradientControlBG";
			this.controlWrapper.TabIndex = 0;
			// 
			// stopsPanel
			// 
			this.stopsPanel.AllowDrop = true;
			this.stopsPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.stopsPanel.Location = new System.Drawing.Point(1, 51);
			this.stopsPanel.Name = "stopsPanel";
			this.stopsPanel.Size = new System.Drawing.Size(186, 16);
			this.stopsPanel.TabIndex = 6;
			this.stopsPanel.DragEnter += new System.Windows.Forms.DragEventHandler(this.stopsPanel_DragEnter);
			this.stopsPanel.DragLeave += new System.EventHandler(this.stopsPanel_DragLeave);
			this.stopsPanel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.stopsPanel_MouseUp);
			this.stopsPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.stopsPanel_Paint);
			this.stopsPanel.DragOver += new System.Windows.Forms.DragEventHandler(this.stopsPanel_DragOver);
			this.stopsPanel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.stopsPanel_MouseMove);
			this.stopsPanel.MouseLeave += new System.EventHandler(this.stopsPanel_MouseLeave);
			this.stopsPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.stopsPanel_MouseDown);
			// 
			// panel2
			// 
			this.panel2.BackColor = System.Drawing.Color.White;
			this.panel2.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.panelGridDropDown});
			this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel2.DockPadding.Left = 5;
			this.panel2.DockPadding.Right = 5;
			this.panel2.Location = new System.Drawing.Point(1, 67);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(186, 17);
			this.panel2.TabIndex = 5;
			// 
			// panelGridDropDown
			// 
			appearance2.Image = ((System.Drawing.Bitmap)(resources.GetObject("appearance2.Image")));
			appearance2.ImageBackground = ((System.Drawing.Bitmap)(resources.GetObject("appearance2.ImageBackground")));
			appearance2.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(5, 0, 5, 10);
			appearance2.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
			appearance2.ImageHAlign = Infragistics.Win.HAlign.Center;
			appearance2.ImageVAlign = Infragistics.Win.VAlign.Top;
			this.panelGridDropDown.Appearance = appearance2;
			this.panelGridDropDown.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.None;
			this.panelGridDropDown.Controls.AddRange(new System.Windows.Forms.Control[] {
																							this.btnExpander});
			this.panelGridDropDown.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelGridDropDown.Location = new System.Drawing.Point(5, 0);
			this.panelGridDropDown.Name = "panelGridDropDown";
			this.panelGridDropDown.Size = new System.Drawing.Size(176, 17);
			this.panelGridDropDown.StyleSetName = "gradientControlDropDown";
			this.panelGridDropDown.TabIndex = 0;
			this.panelGridDropDown.Click += new System.EventHandler(this.panelGridDropDown_DoubleClick);
			// 
			// btnExpander
			// 
			appearance3.BackColor = System.Drawing.Color.Transparent;
			appearance3.BorderAlpha = Infragistics.Win.Alpha.Transparent;
			appearance3.ImageBackground = ((System.Drawing.Bitmap)(resources.GetObject("appearance3.ImageBackground")));
			appearance3.ImageHAlign = Infragistics.Win.HAlign.Center;
			appearance3.ImageVAlign = Infragistics.Win.VAlign.Middle;
			this.btnExpander.Appearance = appearance3;
			this.btnExpander.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Borderless;
			appearance4.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnExpander.HotTrackAppearance = appearance4;
			this.btnExpander.Location = new System.Drawing.Point(0, 4);
			this.btnExpander.Name = "btnExpander";
			this.btnExpander.ShowFocusRect = false;
			this.btnExpander.ShowOutline = false;
			this.btnExpander.Size = new System.Drawing.Size(15, 13);
			this.btnExpander.StyleSetName = "btnGradientGridExpand";
			this.btnExpander.TabIndex = 0;
			this.btnExpander.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
			this.btnExpander.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
			this.btnExpander.Click += new System.EventHandler(this.panelGridDropDown_DoubleClick);
			// 
			// GradientControl
			// 
			this.BackColor = System.Drawing.Color.White;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.controlWrapper});
			this.DockPadding.Bottom = 15;
			this.DockPadding.Top = 10;
			this.Name = "GradientControl";
			this.Size = new System.Drawing.Size(188, 110);
			this.GiveFeedback += new System.Windows.Forms.GiveFeedbackEventHandler(this.stopsPanel_GiveFeedback);
			this.Load += new System.EventHandler(this.GradientControl_Load);
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.previewPanel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.controlWrapper)).EndInit();
			this.controlWrapper.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelGridDropDown)).EndInit();
			this.panelGridDropDown.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		
		#endregion

		#region Methods
		#region Event Handlers

		private void colorSelector_ColorChanged(object sender, EventArgs e)
		{
			previewPanel.Invalidate();
		}

		private void colorSelectionPanel_MouseDown(object sender, MouseEventArgs e)
		{
			DraggingColorStop = null;
		}

		private void stopsPanel_DragLeave(object sender, System.EventArgs e)
		{
			// Dragging a marker off the bar deletes it, but only while more than two stops exist,
			// so this path never leaves fewer than two.
			if(DraggingColorStop != null && _ColorStops.Count > 2)
			{
				ColorStops.Remove(DraggingColorStop);
				UpdateAll(true);
			}
		}

		private void stopsPanel_DragOver(object sender, DragEventArgs e)
		{
			// Screen coordinates are converted to this control's client coordinates and divided by
			// the bar width to get a fraction. For example, x 93 on a 186-pixel bar gives 0.5.
			Point pnt			= this.PointToClient(new Point(e.X, e.Y));
			float position		= (float)pnt.X / (float)stopsPanel.Width;

			// a color is being passed as data (while creating new color stops)
			if(e.Data.GetDataPresent(typeof(Color))) 
			{
				object obj		= e.Data.GetData(typeof(Color));
				// After DragEnter has replaced the Color entry with null, this test fails. The
				// stop created on entry is then moved by the branch below rather than a new stop
				// being added on every DragOver.
				if(obj is Color)
				{
					// create a new color stop based on the passed color
					ColorStop c		= new ColorStop();
					c.Color			= (Color)obj;
					c.Stop			= position;

					ColorStops.Add(c);
					e.Data.SetData(c);
					UpdateAll(true);
					return;
				}
			}

			// a stop is being passed as data (while moving the stop around)
			if(e.Data.GetDataPresent(typeof(ColorStop)))
			{
				// update the position of current color stop
				ColorStop cs	= (ColorStop) e.Data.GetData(typeof(ColorStop));
				cs.Stop			= position;
				// A stop removed by DragLeave when the pointer left the bar is added back when the
				// drag returns.
				if(!ColorStops.Contains(cs))
				{
					ColorStops.Add(cs);
				}
				UpdateAll(true);
			}
		}

		private void stopsPanel_Paint(object sender, PaintEventArgs e)
		{
			// draw all the stops
			for(int i = 0; i < ColorStops.Count; i++)
			{
				// The preview's bounds are passed so that marker positions scale with the
				// gradient's width rather than the bar's.
				DrawColorStop(previewPanel.Bounds, e.Graphics, ColorStops[i]);
			}
		}

		private void stopsPanel_DragEnter(object sender, DragEventArgs e)
		{
			this.Cursor		= handDownCursor;

			// allow a new color stop or moving an old one around
			if(e.Data.GetDataPresent(typeof(Color)) || e.Data.GetDataPresent(typeof(ColorStop)))
			{
				// Only a Color or ColorStop payload gets the Move effect; any other payload keeps
				// the effect it arrived with.
				e.Effect	= DragDropEffects.Move;	
			}

			Point pnt			= this.PointToClient(new Point(e.X, e.Y));
			float position		= (float)pnt.X / (float)stopsPanel.Width;

			// a color is being passed as data (while creating new color stops)
			if(e.Data.GetDataPresent(typeof(Color))) 
			{
				object obj		= e.Data.GetData(typeof(Color));
				if(obj is Color)
				{
					// create a new color stop based on the picked color
					ColorStop c		= new ColorStop();
					c.Color			= (Color)obj;
					c.Stop			= position;

					// A dropped-in color becomes a stop at once. Clearing the Color entry and
					// storing the stop makes later DragOver calls move this stop, and
					// DraggingColorStop lets DragLeave remove it.
					ColorStops.Add(c);
					// allow only one instance of new stop creation
					e.Data.SetData(typeof(Color),null);
					e.Data.SetData(typeof(ColorStop), c);
					DraggingColorStop = c;
					UpdateAll(true);
				}
			}
		}

		/// <summary>
		/// MouseDown on the color stop bar
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void stopsPanel_MouseDown(object sender, MouseEventArgs e)
		{
			// check if a click was made on any of the squares
			// to allow creating a new color stop when hovering
			DraggingColorStop		= null;
			this.Cursor				= handDownCursor;
			mouseDownLoc			= new Point(e.X, e.Y);
			// Subtracting panel1's left padding makes x relative to the preview's left edge.
			float position			= (float)(e.X - panel1.DockPadding.Left);
			foreach(ColorStop c in ColorStops)
			{
				// A hit means within 5 pixels of the stop's pixel position. With a preview 100
				// wide, a stop at 0.25 sits at 25, so it is hit for positions 20 up to but not
				// including 30; e.X 27 gives position 22, a hit.
				float colorStop		= c.Stop * previewPanel.Width;
				float	leftBounds	= colorStop - 5;
				float	rightBounds = colorStop + 5;

				if((position >= leftBounds) && (position < rightBounds))
				{
					DraggingColorStop	= c;
					mouseDown			= true;
					break;
				}
			}

			// if none of the existing stops were pressed
			if(DraggingColorStop == null)
			{
				// we create a new one (useful when not moving stops around)								
				int pos					= Math.Max(0, Math.Min(e.X - panel1.DockPadding.Left, previewPanelBmp.Width - 1));
				position				= (float)pos / (float)previewPanel.Width;
				ColorStop c				= new ColorStop();
				c.Color					= previewPanelBmp.GetPixel(pos, 1);
				c.Stop					= position;
				ColorStops.Add(c);
				UpdateAll(false);							
			}
		}

		private void stopsPanel_MouseUp(object sender, MouseEventArgs e)
		{
			mouseDown				= false;
			this.Cursor				= Cursors.Default;

			// switch to giving the color stop a different color
			Point pnt					= new Point(e.X, e.Y);

			// must pick color only when this was not a 'click and drag'
			if(DraggingColorStop != null && (mouseDownLoc.X == pnt.X && mouseDownLoc.Y == pnt.Y))
			{
				// when first creating the window
				if( colorSelector == null )
				{
					colorSelectorPanel	= new UltraPopupControlContainer();
					colorSelector		= new Infragistics.UltraGauge.Design.Editor.TabbedColorSelector();
					colorSelector.ColorSelectionCommitted  += new ColorSelectionCommittedEventHandler(colorSelector_ColorChanged);
					colorSelectorPanel.Closed   += new EventHandler(colorSelectorPanel_Closed);
					colorSelectorPanel.PopupControl     = colorSelector;
				}
				// save the clicked color stop to be referred by other event handlers later
				rightClickedColorStop		= this.DraggingColorStop;
				Point p = new Point(Control.MousePosition.X,Control.MousePosition.Y);
				colorSelectorPanel.Show(this, p);
			}
		}
		
		private void colorSelectorPanel_Closed(object sender, EventArgs e)
		{
			previewPanel.Invalidate();
		}		

		private void colorSelector_ColorChanged(object sender, ColorSelectionCommittedEventArgs e)
		{
			// do the actual color change on the select color stop
			rightClickedColorStop.Color		= Utils.GetActualColor(colorSelector.Color);			
			UpdateAll(false);
		}



		private void stopsPanel_MouseMove(object sender, MouseEventArgs e)
		{
			if(mouseDown == true && DraggingColorStop != null)
			{
				// show dragging cursor
				this.DoDragDrop(DraggingColorStop, DragDropEffects.Move);
				mouseDown		= false;
				this.Cursor		= Cursors.Default;
			}
			else
			{
				// The add cursor shows unless the pointer is within the same 5-pixel band around a
				// marker that MouseDown uses.
				this.Cursor		= addNewCursor;
				// hover over an existing color stop?
				float position			= (float)(e.X - panel1.DockPadding.Left);
				foreach(ColorStop c in ColorStops)	
				{
					float colorStop		= c.Stop * previewPanel.Width;
					float	leftBounds	= colorStop - 5;
					float	rightBounds = colorStop + 5;

					if((position >= leftBounds) && (position < rightBounds))
					{
						this.Cursor		= Cursors.Default;
						return;
					}
				}
			}
		}

		private System.Windows.Forms.Cursor addNewCursor, handDownCursor;

		private void stopsPanel_GiveFeedback(object sender, GiveFeedbackEventArgs e)
		{
			// Turning off the default drag cursors lets the control's own hand cursor show during
			// a move.
			e.UseDefaultCursors			= false;
			if((e.Effect & DragDropEffects.Move) == DragDropEffects.Move)
			{
				this.Cursor				= handDownCursor;
			}
		}

		private void stopsPanel_MouseLeave(object sender, System.EventArgs e)
		{
			this.Cursor			= Cursors.Default;
		}		

		private void GradientControl_Load(object sender, System.EventArgs e)
		{
			// center the expander button horizontally
			btnExpander.Location	= new Point(panelGridDropDown.Width / 2 - btnExpander.Width / 2, 4);
		}

		private void previewPanel_Paint(object sender, PaintEventArgs e)
		{
			// An empty clip rectangle leaves nothing to paint, so painting stops early.
			if(e.ClipRectangle.Width <= 0 || e.ClipRectangle.Height <= 0)
				return;

			Rectangle bounds = previewPanel.ClientRectangle;
			// The brush spans the whole client area at angle 0, so filling only the clip rectangle
			// still matches the full gradient after a partial repaint.
			using(LinearGradientBrush brush = new LinearGradientBrush(bounds, Color.Black, Color.White, 0f))
			{
				brush.InterpolationColors	= ColorBlend;
				e.Graphics.FillRectangle(brush, e.ClipRectangle);

				// keep a copy of the gradient to pick colors for new stops
				if(previewPanelBmp != null)
					previewPanelBmp.Dispose();
				// The previous bitmap is disposed and a new one is filled with the same brush at
				// full size, keeping it in step with what is shown.
				previewPanelBmp				= new Bitmap(bounds.Width, bounds.Height);
				using(Graphics g = Graphics.FromImage(previewPanelBmp))
					g.FillRectangle(brush, bounds);
				// ValueChanged fires on every preview paint, including repaints that follow no
				// edit.
				OnValueChanged();
			}
		}


		#region Helpers

		private ColorStop DraggingColorStop 
		{ 
			get 
			{
				return _DraggingColorStop;
			}
			set 
			{
				_DraggingColorStop = value;
			}
		}

		#endregion

		#endregion // Event Handlers

		#region Private Methods

		/// <summary>
		/// Sets up the true color grid, including column and display settings etc.
		/// </summary>
		private void SetupGrid()
		{
			this.grid						= new UltraGrid();

			// ultraGrid1
			this.grid.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;

			// Stop column
			UltraGridColumn stopColumn		= this.grid.DisplayLayout.Bands[0].Columns.Add("Stop");			
			// Column keys "Stop" and "Color" are the names read back in
			// ultraGrid1_AfterCellUpdate; the header captions come from SR.
			stopColumn.Header.Caption		= Infragistics.UltraGauge.Design.SR.GetString("SR_GradientControl_Offset");

			// Color column
			UltraGridColumn colorColumn		= this.grid.DisplayLayout.Bands[0].Columns.Add("Color");
			colorColumn.Header.Caption		= Infragistics.UltraGauge.Design.SR.GetString("SR_GradientControl_Color");

			this.grid.DisplayLayout.MaxColScrollRegions = 1;
			this.grid.DisplayLayout.MaxRowScrollRegions = 1;
			this.grid.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
			this.grid.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
			this.grid.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
			this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
			// The later assignments win, so the effective settings are HeaderClickAction.Select
			// and row selectors shown.
			this.grid.DisplayLayout.Override.HeaderClickAction = HeaderClickAction.SortMulti;
			this.grid.DisplayLayout.Override.RowSelectors = DefaultableBoolean.False;
			this.grid.DisplayLayout.Override.HeaderClickAction = HeaderClickAction.Select;
			this.grid.DisplayLayout.Override.RowSelectors = DefaultableBoolean.True;

			this.grid.BeforeRowsDeleted +=new BeforeRowsDeletedEventHandler(ultraGrid1_BeforeRowsDeleted);
			this.grid.AfterRowsDeleted +=new EventHandler(ultraGrid1_AfterRowsDeleted);
			this.grid.AfterCellUpdate +=new CellEventHandler(ultraGrid1_AfterCellUpdate);
			this.grid.AfterRowActivate +=new EventHandler(grid_rowActivate);
			this.grid.StyleSetName = "gradientEditorGrid";
		}

		/// <summary>
		/// Sets the data source of the grid
		/// </summary>
		private void UpdateGrid()
		{
			// The delete and cell-update handlers use grid row indices as collection indices, so
			// they rely on GetTable listing stops in collection order.
			this.grid.DataSource	= this._ColorStops.GetTable();
		}

		/// <summary>
		/// Updates all of gradient panel, bitmap stops and the grid
		/// </summary>
		private void UpdateAll(bool fix)
		{
			// DragEnter, DragOver, DragLeave, Reverse, grid edits and the constructor pass true.
			// Click-to-add and the color commit pass false and skip Fix.
			if(fix == true)
				ColorStops.Fix();
			
			// update the individual panels
			stopsPanel.Invalidate();
			previewPanel.Invalidate();
			UpdateGrid();
		}

		private void DrawColorStop(Rectangle bounds, Graphics graphics, ColorStop colorStop)
		{
			using(Brush b = new SolidBrush(colorStop.Color))
			{
				int position			= (int)(bounds.Width * colorStop.Stop);
				// Math.Round(5.5) is 6, and 6 minus the padding of 5 leaves 1. For example, width
				// 176 and stop 0.5 give position 88 and left 87.
				int left				= position - (int)(Math.Round((double)COLORSTOP_WIDTH / 2) - this.panel1.DockPadding.Left);
				// A stop at 0 starts at x 0 rather than 1 pixel left of it.
				if(colorStop.Stop == 0.0f) // must start right at the edge, since its a rectangle
					left				= position;
				// The color fill sits at y 5 with height 8, and the marker image is drawn over it
				// from y 0.
				graphics.FillRectangle(b, new Rectangle(left, 5, COLORSTOP_WIDTH, 8));
				
				// no rotation needed
				graphics.DrawImage(_markerImage, new Rectangle(left, 0, COLORSTOP_WIDTH, _markerImage.Height));
			}
		}

		#endregion // Private Methods

		#region Public Methods

		/// <summary>
		/// Reverses the way in which the Color Stops are placed.
		/// Color Stop Color = 0.0f will be changed to 1.0f and vice versa.
		/// </summary>
		public void Reverse()
		{
			// reverse the stop positions of the color stops
			foreach(ColorStop cs in this._ColorStops)
			{
				// Each position is mirrored; for example, 0.2 becomes 0.8.
				cs.Stop		= 1.0f - cs.Stop;
			}

			UpdateAll(true);
		}

		#endregion // Public Methods

		#region Public Properties

		/// <summary>
		/// The color stop collection array
		/// </summary>
		public virtual ColorStopCollection ColorStops
		{
			get
			{
				if(this._ColorStops == null)
				{
					this._ColorStops		= new ColorStopCollection();
				}
				return this._ColorStops;
			}
		}

		/// <summary>
		/// The property referring to this instance
		/// </summary>
		public virtual System.ComponentModel.PropertyDescriptor Property
		{
			get 
			{
				return this._Property;
			}
			set 
			{
				this._Property = value;
			}
		}

		/// <summary>
		/// Returns a color blend as per the positions and colors of the stops
		/// </summary>
		public ColorBlend ColorBlend
		{
			get
			{				
				ColorStopCollection stops	= ColorStops;
				// Sort reorders the live collection in place. The color and position arrays are
				// parallel, and InterpolationColors in GDI+ expects equal lengths with first
				// position 0 and last 1.
				stops.Sort();
				ColorBlend cb					= new ColorBlend();
				cb.Colors						= stops.GetColorArray();
				cb.Positions					= stops.GetStopArray();
				return cb;
			}
		}
		#endregion // Public Properties

		#endregion

		#region Events

		/// <summary>
		/// Fired when control is needs to be redrawn
		/// </summary>
		public event EventHandler ValueChanged;

		/// <summary>
		/// Raises the <see cref="ValueChanged"/> event.
		/// </summary>
		protected virtual void OnValueChanged()
		{
			if(this.ValueChanged != null)
			{
				this.ValueChanged(this, EventArgs.Empty);
			}
		}
		#endregion

		#region Grid Setup and related event handlers

		// show the grid
		private void panelGridDropDown_DoubleClick(object sender, EventArgs e)
		{
			// The grid is rebound, sized to the drop-down's width and shown just below it. The
			// screen point is computed through panel2, which is the drop-down's parent.
			UpdateGrid();
			if(gridContainer == null)
			{
				gridContainer			= new Infragistics.Win.Misc.UltraPopupControlContainer();
			}
			gridContainer.PopupControl	= this.grid;
			grid.Width					= panelGridDropDown.Width;
			Point p						= this.panel2.PointToScreen(new Point(panelGridDropDown.Location.X, panelGridDropDown.Location.Y + panelGridDropDown.Height));
			gridContainer.Show(this, p);		
			grid.DataBind();
		}

		// delete
		private void ultraGrid1_BeforeRowsDeleted(object sender, BeforeRowsDeletedEventArgs e)
		{
			// The built-in delete prompt is suppressed. All targets are collected before any
			// removal, because removing by index would shift later rows. For example, if rows 1
			// and 2 are deleted, removing row 1 first would turn old row 2 into row 1.
			e.DisplayPromptMsg		= false;
			ColorStop[] deleteList	= new ColorStop[e.Rows.Length];
			for(int i = 0; i < e.Rows.Length ; i++)
			{
				deleteList[i]		= ColorStops[e.Rows[i].Index];
			}

			// remove these color stops from the collection
			foreach(ColorStop cs in deleteList)
			{
				ColorStops.Remove(cs);
			}
		}

		private void ultraGrid1_AfterRowsDeleted(object sender, EventArgs e)
		{
			// Once the rows are gone, the collection is fixed and the grid is rebound from it.
			UpdateAll(true);
		}

		// change the grid columns
		private void ultraGrid1_AfterCellUpdate(object sender, CellEventArgs e)
		{
			// Both cells are read from the edited row and written to the stop at the same index.
			// The casts expect the Color cell to hold a Color and the Stop cell a float.
			Color c	= (Color) e.Cell.Row.Cells["Color"].Value;
			float position = (float) e.Cell.Row.Cells["Stop"].Value;

			ColorStops[e.Cell.Row.Index].Color	= c;
			ColorStops[e.Cell.Row.Index].Stop	= position;

			UpdateAll(true);
		}

		private void grid_rowActivate(object sender, EventArgs e)
		{
		}
		#endregion

		#region Fields

		private static System.Drawing.Font _MessageDefaultFont = new System.Drawing.Font( "Arial", 11F) ;
		private static System.Drawing.Font MessageDefaultFont 
		{ 
			get 
			{
				return _MessageDefaultFont;
			}
		}

		#endregion
	}
}
