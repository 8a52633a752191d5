/*
 * Two design-time controls that edit a rectangle-valued property of a gauge element through
 * reflection. RectangleEditor reads a Rectangle and its measure from the element, using the
 * property pair picked by SpecificProperty. It shows them in four numeric scroll editors and a
 * pixels/percent combo, then writes every edit back and invalidates FactoryClass.Gauge. A
 * SuspendUpdates flag stops that write-back while the controls are being filled from the element.
 * RelativeBounds hosts two RectangleEditors in expandable group boxes, bound to RelativeBounds and
 * RelativeClipBounds of the same element. SpecificProperty has to be set before Element, because
 * assigning Element reads the properties at once.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using Infragistics.Win.UltraWinEditors;
using Infragistics.UltraGauge.Resources;

namespace Infragistics.UltraGauge.Design
{
    /// <summary>
    /// Summary description for RectangleEditor.
    /// </summary>
	[ToolboxItem(false)]
	internal class RectangleEditor : System.Windows.Forms.UserControl
	{
		#region Private Members
			/// <summary>
			/// The object being edited; it is read and written through reflection, except in Set.
			/// </summary>
			private object _Element = null;
			/// <summary>
			/// True while UpdateEditors copies element values into the controls, so their
			/// ValueChanged events do not push half-filled values back into the element.
			/// </summary>
			private bool _SuspendUpdates = false;
			/// <summary>
			/// "RelativeBounds" and "RelativeClipBounds" pick those property pairs; null or any
			/// other text falls back to Bounds and BoundsMeasure.
			/// </summary>
			private string _SpecificProperty = null;
			private System.ComponentModel.IContainer components;
		#endregion // Private Members

		#region Constructor
		public RectangleEditor()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Turn on styles to invoke painting.
			this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
		}
		#endregion // Constructor

		#region Internal Properties
			/// <summary>
			/// Property Object Exposed to Internal Users
			/// </summary>
			internal object Element
			{
				get
				{
					return this._Element;
				}
				set
				{
					this._Element = value;

					// The refresh happens here, so SpecificProperty must already hold the wanted
					// name when Element is assigned.
					this.UpdateEditors();
				}
			}

			private bool SuspendUpdates
			{
				get
				{
					return this._SuspendUpdates;
				}
				set
				{
					this._SuspendUpdates = value;
				}
			}

			/// <summary>
			/// Property Object Exposed to Internal Users
			/// </summary>
			internal string SpecificProperty
			{
				get
				{
					return this._SpecificProperty;
				}
				set
				{
					this._SpecificProperty = value;
				}
			}
		#endregion // Internal Properties

		#region Private Methods

			#region UpdateEditors
			/// <summary>
			/// Copies the chosen rectangle and measure from Element into the controls, with
			/// write-back suspended for the whole copy.
			/// </summary>
			private void UpdateEditors()
			{
				this.SuspendUpdates = true;

				// With no element the controls keep whatever values they last showed.
				if (this.Element != null)
				{
					PropertyInfo rectProperty;
                    PropertyInfo measureProperty;

                    switch (this.SpecificProperty)
					{
                        case "RelativeBounds":
                            rectProperty = this.Element.GetType().GetProperty("RelativeBounds");
                            measureProperty = this.Element.GetType().GetProperty("RelativeBoundsMeasure");
                            break;
                        case "RelativeClipBounds":
                            rectProperty = this.Element.GetType().GetProperty("RelativeClipBounds");
                            measureProperty = this.Element.GetType().GetProperty("RelativeClipBoundsMeasure");

                            break;
                        default:
                            rectProperty = this.Element.GetType().GetProperty("Bounds");
                            measureProperty = this.Element.GetType().GetProperty("BoundsMeasure");
                            break;
					} 
					
					// Both the rectangle property and its measure property must exist; if either
					// is missing, nothing is shown.
					if (rectProperty != null && measureProperty != null)
					{
						// The unboxing cast throws InvalidCastException if the property value is
						// not a Rectangle.
						Rectangle rect = (Rectangle)rectProperty.GetValue(this.Element, null);
						
						this.xEditor.Value		= rect.X;
						this.yEditor.Value		= rect.Y;
						this.widthEditor.Value  = rect.Width;
						this.heightEditor.Value = rect.Height;
                        // The enum value is used as the combo index, so Measure values must line
                        // up with the item order in InitializeComponent: 0 is "pixels", 1 is
                        // "percent".
                        this.measureEditor.SelectedIndex = (int)measureProperty.GetValue(this.Element, null);
					}
				}

				this.SuspendUpdates = false;
			}
			#endregion UpdateEditors

			#region RectangleEditor_Load
			private void RectangleEditor_Load(object sender, System.EventArgs e)
		{
				//add the ValueChange event to the Measure Unit combo after load to preserve the value of the combo
            this.measureEditor.ValueChanged += new EventHandler(measureEditor_ValueChanged);

			// Applies the scroll ranges for the measure selected when the control loads; if
			// nothing is selected yet, the ranges set in InitializeComponent stay.
			this.UpdateMinAndMaxValues();
			
				this.ultraLabel2.Text = SR.GetString("SR_PropertyTab_X");
				this.ultraLabel3.Text = SR.GetString("SR_PropertyTab_Y");
				this.ultraLabel4.Text = SR.GetString("SR_PropertyTab_Width");
				this.ultraLabel5.Text = SR.GetString("SR_PropertyTab_Height");
				this.ultraLabel1.Text = SR.GetString("SR_PropertyTab_Units");
		}
			#endregion RectangleEditor_Load
			/// <summary>
			/// Updates the min and max scroll bar values for each of the values using the
			/// measureEditor.SelectedItem to determine the bounds
			/// </summary>
			private void UpdateMinAndMaxValues()
			{
				// No selection, for example before any Element has been assigned, leaves the
				// current ranges untouched.
				if (this.measureEditor.SelectedItem == null)
					return;
                
					// The DataValue strings come from the combo items in InitializeComponent; any
					// other value matches no case and changes nothing.
					string dataValue = this.measureEditor.SelectedItem.DataValue as string;

					switch(dataValue)
					{
					case "pixels":
						{
						this.xEditor.ScrollBarMin = this.yEditor.ScrollBarMin = this.widthEditor.ScrollBarMin = this.heightEditor.ScrollBarMin = 0;
						// Pixel ranges follow the gauge size. For a 250x150 gauge, x and width
						// scroll over 0..250 and y and height over 0..150.
						this.xEditor.ScrollBarMax = FactoryClass.GaugeSize.Width;
						this.yEditor.ScrollBarMax = FactoryClass.GaugeSize.Height;
						this.widthEditor.ScrollBarMax  = FactoryClass.GaugeSize.Width;
						this.heightEditor.ScrollBarMax = FactoryClass.GaugeSize.Height;
						}
						break;
					case "percent":
						{
						// Percentage bounds values are always 
						// between 0 and 100. If percent was previously selected
						// it'll be one of those values (unless the user manually typed
						// theirs in)
						//
						double existingX = this.xEditor.Value;
						double existingY = this.yEditor.Value;
						double existingWidth = this.widthEditor.Value;
						double existingHeight = this.heightEditor.Value;
						

						this.xEditor.ScrollBarMin = this.yEditor.ScrollBarMin = this.widthEditor.ScrollBarMin = this.heightEditor.ScrollBarMin = 0;
						this.xEditor.ScrollBarMax = this.yEditor.ScrollBarMax = this.widthEditor.ScrollBarMax = this.heightEditor.ScrollBarMax = 100;
						

						// Values above 100 cannot be percentages, so they reset to 0: switching
						// with x=180 gives 0, while x=40 stays 40. SuspendUpdates is false here,
						// so each change is also written to the element.
						this.xEditor.Value = existingX > 100 ? 0 : existingX;
						this.yEditor.Value = existingY > 100 ? 0 : existingY;
						this.widthEditor.Value = existingWidth > 100 ? 0 : existingWidth;
						this.heightEditor.Value = existingHeight > 100 ? 0 : existingHeight;
						}
						break;
				}
			}

			/// <summary>
			/// Updates the min and max values using the measure editor to
			/// determine whether to increment by a percentage of the gauge being designed
			/// or by one pixel at a time
			/// </summary>
			/// <param name="sender"></param>
			/// <param name="e"></param>
			private void measureEditor_ValueChanged(object sender, EventArgs e)
			{
			// This is attached in the Load handler, after editors_ValueChanged was attached in
			// InitializeComponent. On a measure change the bounds are therefore written with the
			// new measure first, and the ranges are updated afterwards.
			this.UpdateMinAndMaxValues();
			}

			#region UpdateElementBounds
			/// <summary>
			/// The reverse of UpdateEditors: it builds a Rectangle from the four controls and
			/// writes it and the measure into the same property pair chosen by SpecificProperty.
			/// </summary>
			private void UpdateElementBounds()
			{
				if (this.Element != null)
				{
					PropertyInfo rectProperty, measureProperty;

                    switch (this.SpecificProperty)
					{
                        case "RelativeBounds":
                            rectProperty = this.Element.GetType().GetProperty("RelativeBounds");
                            measureProperty = this.Element.GetType().GetProperty("RelativeBoundsMeasure");
                            break;
                        case "RelativeClipBounds":
                            rectProperty = this.Element.GetType().GetProperty("RelativeClipBounds");
                            measureProperty = this.Element.GetType().GetProperty("RelativeClipBoundsMeasure");
                            break;
                        default:
                            rectProperty = this.Element.GetType().GetProperty("Bounds");
                            measureProperty = this.Element.GetType().GetProperty("BoundsMeasure");
                            break;
					}

					if (rectProperty != null && measureProperty != null)
					{
						Rectangle rect = new Rectangle();

						// The double values are truncated by the int cast, so 12.7 becomes 12.
						rect.X			= (int)this.xEditor.Value;
						rect.Y			= (int)this.yEditor.Value;
						rect.Width		= (int)this.widthEditor.Value;
						rect.Height		= (int)this.heightEditor.Value;
                        
						rectProperty.SetValue(this.Element, rect, null);
                        // Converts the combo index back into the Measure enum, the reverse of the
                        // mapping used in UpdateEditors.
                        measureProperty.SetValue(this.Element, (Infragistics.UltraGauge.Resources.Measure)this.measureEditor.SelectedIndex, null);

						// Without this the gauge would keep drawing with its old bounds until
						// something else repaints it.
						FactoryClass.Gauge.Invalidate();
					}
				}
			}
			#endregion UpdateElementBounds

			#region editors_ValueChanged
			/// <summary>
			/// Shared by the four scroll editors and the measure combo, so any single change
			/// rewrites the whole rectangle and the measure.
			/// </summary>
			private void editors_ValueChanged(object sender, System.EventArgs e)
			{
				if (!this.SuspendUpdates)
					this.UpdateElementBounds();
			}
			#endregion editors_ValueChanged

		#endregion // Private Methods

		#region Public Methods
		/// <summary>
		/// Writes directly, with typed property access, only when Element is a Gauge or a
		/// DialAppearance; any other type is ignored. It does not consult SpecificProperty, refresh
		/// the controls or invalidate the gauge.
		/// </summary>
		public void Set(Rectangle bounds, Infragistics.UltraGauge.Resources.Measure measure)
		{
            if (this._Element is Gauge)
            {
                Gauge pGauge = this._Element as Gauge;

                pGauge.Bounds = bounds;
                pGauge.BoundsMeasure = measure;
            }
            else if (this._Element is DialAppearance)
            {
                DialAppearance pDialAppearance = this._Element as DialAppearance;

                pDialAppearance.Bounds = bounds;
                pDialAppearance.BoundsMeasure = measure;
            }
		}
		#endregion

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			Infragistics.Win.ValueListItem valueListItem1 = new Infragistics.Win.ValueListItem();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RectangleEditor));
            Infragistics.Win.ValueListItem valueListItem2 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            this.measureEditor = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel3 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel4 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel5 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
            this.heightEditor = new Infragistics.UltraGauge.Design.ComboScroll();
            this.yEditor = new Infragistics.UltraGauge.Design.ComboScroll();
            this.widthEditor = new Infragistics.UltraGauge.Design.ComboScroll();
            this.xEditor = new Infragistics.UltraGauge.Design.ComboScroll();
            ((System.ComponentModel.ISupportInitialize)(this.measureEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.heightEditor.NumericEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.yEditor.NumericEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.widthEditor.NumericEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xEditor.NumericEditor)).BeginInit();
            this.SuspendLayout();
            // 
            // measureEditor
            // 
            this.measureEditor.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            valueListItem1.DataValue = "pixels";
            resources.ApplyResources(valueListItem1, "valueListItem1");
            valueListItem1.ForceApplyResources = "";
            valueListItem2.DataValue = "percent";
            resources.ApplyResources(valueListItem2, "valueListItem2");
            valueListItem2.ForceApplyResources = "";
            this.measureEditor.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem1,
            valueListItem2});
            resources.ApplyResources(this.measureEditor, "measureEditor");
            this.measureEditor.Name = "measureEditor";
            this.measureEditor.ValueChanged += new System.EventHandler(this.editors_ValueChanged);
            // 
            // ultraLabel2
            // 
            resources.ApplyResources(appearance1, "appearance1");
            resources.ApplyResources(appearance1.FontData, "appearance1.FontData");
            appearance1.ForceApplyResources = "|FontData";
            this.ultraLabel2.Appearance = appearance1;
            resources.ApplyResources(this.ultraLabel2, "ultraLabel2");
            this.ultraLabel2.Name = "ultraLabel2";
            this.ultraLabel2.StyleSetName = "lblEditor";
            // 
            // ultraLabel3
            // 
            resources.ApplyResources(appearance2, "appearance2");
            resources.ApplyResources(appearance2.FontData, "appearance2.FontData");
            appearance2.ForceApplyResources = "|FontData";
            this.ultraLabel3.Appearance = appearance2;
            resources.ApplyResources(this.ultraLabel3, "ultraLabel3");
            this.ultraLabel3.Name = "ultraLabel3";
            this.ultraLabel3.StyleSetName = "lblEditor";
            // 
            // ultraLabel4
            // 
            resources.ApplyResources(appearance3, "appearance3");
            resources.ApplyResources(appearance3.FontData, "appearance3.FontData");
            appearance3.ForceApplyResources = "|FontData";
            this.ultraLabel4.Appearance = appearance3;
            resources.ApplyResources(this.ultraLabel4, "ultraLabel4");
            this.ultraLabel4.Name = "ultraLabel4";
            this.ultraLabel4.StyleSetName = "lblEditor";
            // 
            // ultraLabel5
            // 
            resources.ApplyResources(appearance4, "appearance4");
            resources.ApplyResources(appearance4.FontData, "appearance4.FontData");
            appearance4.ForceApplyResources = "|FontData";
            this.ultraLabel5.Appearance = appearance4;
            resources.ApplyResources(this.ultraLabel5, "ultraLabel5");
            this.ultraLabel5.Name = "ultraLabel5";
            this.ultraLabel5.StyleSetName = "lblEditor";
            // 
            // ultraLabel1
            // 
            resources.ApplyResources(appearance5, "appearance5");
            resources.ApplyResources(appearance5.FontData, "appearance5.FontData");
            appearance5.ForceApplyResources = "|FontData";
            this.ultraLabel1.Appearance = appearance5;
            resources.ApplyResources(this.ultraLabel1, "ultraLabel1");
            this.ultraLabel1.Name = "ultraLabel1";
            this.ultraLabel1.StyleSetName = "lblEditor";
            // 
            // heightEditor
            // 
            this.heightEditor.ButtonScrollBarStyleSetName = "btnComboScroll";
            this.heightEditor.ButtonScrollBarVisible = true;
            resources.ApplyResources(this.heightEditor, "heightEditor");
            this.heightEditor.Name = "heightEditor";
            this.heightEditor.NumericEditor.AlwaysInEditMode = true;
            this.heightEditor.NumericEditor.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("resource.Dock")));
            this.heightEditor.NumericEditor.FormatString = "###";
            this.heightEditor.NumericEditor.Location = ((System.Drawing.Point)(resources.GetObject("resource.Location")));
            this.heightEditor.NumericEditor.MaskInput = "nnn";
            this.heightEditor.NumericEditor.MaxValue = 999;
            this.heightEditor.NumericEditor.MinValue = 0;
            this.heightEditor.NumericEditor.Name = "ultraNumericEditor1";
            this.heightEditor.NumericEditor.PromptChar = ' ';
            this.heightEditor.NumericEditor.Size = ((System.Drawing.Size)(resources.GetObject("resource.Size")));
            this.heightEditor.NumericEditor.TabIndex = ((int)(resources.GetObject("resource.TabIndex")));
            this.heightEditor.NumericEditor.Value = 100;
            this.heightEditor.NumericEditorScrollBarStyleSetName = "";
            this.heightEditor.ScrollBarIncrement = 1;
            this.heightEditor.ScrollBarMax = 100;
            this.heightEditor.ScrollBarMin = 0;
            this.heightEditor.ScrollBarStyleSetName = "";
            this.heightEditor.Value = 100;
            this.heightEditor.ValueChanged += new System.EventHandler(this.editors_ValueChanged);
            // 
            // yEditor
            // 
            this.yEditor.ButtonScrollBarStyleSetName = "btnComboScroll";
            this.yEditor.ButtonScrollBarVisible = true;
            resources.ApplyResources(this.yEditor, "yEditor");
            this.yEditor.Name = "yEditor";
            this.yEditor.NumericEditor.AlwaysInEditMode = true;
            this.yEditor.NumericEditor.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("resource.Dock1")));
            this.yEditor.NumericEditor.FormatString = "###";
            this.yEditor.NumericEditor.Location = ((System.Drawing.Point)(resources.GetObject("resource.Location1")));
            this.yEditor.NumericEditor.MaskInput = "-nnn";
            this.yEditor.NumericEditor.MaxValue = 999;
            this.yEditor.NumericEditor.MinValue = -999;
            this.yEditor.NumericEditor.Name = "ultraNumericEditor1";
            this.yEditor.NumericEditor.PromptChar = ' ';
            this.yEditor.NumericEditor.Size = ((System.Drawing.Size)(resources.GetObject("resource.Size1")));
            this.yEditor.NumericEditor.TabIndex = ((int)(resources.GetObject("resource.TabIndex1")));
            this.yEditor.NumericEditor.Value = 100;
            this.yEditor.NumericEditorScrollBarStyleSetName = "";
            this.yEditor.ScrollBarIncrement = 1;
            this.yEditor.ScrollBarMax = 100;
            this.yEditor.ScrollBarMin = 0;
            this.yEditor.ScrollBarStyleSetName = "";
            this.yEditor.Value = 100;
            this.yEditor.ValueChanged += new System.EventHandler(this.editors_ValueChanged);
            // 
            // widthEditor
            // 
            this.widthEditor.ButtonScrollBarStyleSetName = "btnComboScroll";
            this.widthEditor.ButtonScrollBarVisible = true;
            resources.ApplyResources(this.widthEditor, "widthEditor");
            this.widthEditor.Name = "widthEditor";
            this.widthEditor.NumericEditor.AlwaysInEditMode = true;
            this.widthEditor.NumericEditor.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("resource.Dock2")));
            this.widthEditor.NumericEditor.FormatString = "###";
            this.widthEditor.NumericEditor.Location = ((System.Drawing.Point)(resources.GetObject("resource.Location2")));
            this.widthEditor.NumericEditor.MaskInput = "nnn";
            this.widthEditor.NumericEditor.MaxValue = 999;
            this.widthEditor.NumericEditor.MinValue = 0;
            this.widthEditor.NumericEditor.Name = "ultraNumericEditor1";
            this.widthEditor.NumericEditor.PromptChar = ' ';
            this.widthEditor.NumericEditor.Size = ((System.Drawing.Size)(resources.GetObject("resource.Size2")));
            this.widthEditor.NumericEditor.TabIndex = ((int)(resources.GetObject("resource.TabIndex2")));
            this.widthEditor.NumericEditor.Value = 100;
            this.widthEditor.NumericEditorScrollBarStyleSetName = "";
            this.widthEditor.ScrollBarIncrement = 1;
            this.widthEditor.ScrollBarMax = 100;
            this.widthEditor.ScrollBarMin = 0;
            this.widthEditor.ScrollBarStyleSetName = "";
            this.widthEditor.Value = 100;
            this.widthEditor.ValueChanged += new System.EventHandler(this.editors_ValueChanged);
            // 
            // xEditor
            // 
            this.xEditor.ButtonScrollBarStyleSetName = "btnComboScroll";
            this.xEditor.ButtonScrollBarVisible = true;
            resources.ApplyResources(this.xEditor, "xEditor");
            this.xEditor.Name = "xEditor";
            this.xEditor.NumericEditor.AlwaysInEditMode = true;
            this.xEditor.NumericEditor.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("resource.Dock3")));
            this.xEditor.NumericEditor.FormatString = "###";
            this.xEditor.NumericEditor.Location = ((System.Drawing.Point)(resources.GetObject("resource.Location3")));
            this.xEditor.NumericEditor.MaskInput = "-nnn";
            this.xEditor.NumericEditor.MaxValue = 999;
            this.xEditor.NumericEditor.MinValue = -999;
            this.xEditor.NumericEditor.Name = "ultraNumericEditor1";
            this.xEditor.NumericEditor.PromptChar = ' ';
            this.xEditor.NumericEditor.Size = ((System.Drawing.Size)(resources.GetObject("resource.Size3")));
            this.xEditor.NumericEditor.TabIndex = ((int)(resources.GetObject("resource.TabIndex3")));
            this.xEditor.NumericEditor.Value = 100;
            this.xEditor.NumericEditorScrollBarStyleSetName = "";
            this.xEditor.ScrollBarIncrement = 1;
            this.xEditor.ScrollBarMax = 100;
            this.xEditor.ScrollBarMin = 0;
            this.xEditor.ScrollBarStyleSetName = "";
            this.xEditor.Value = 100;
            this.xEditor.ValueChanged += new System.EventHandler(this.editors_ValueChanged);
            // 
            // RectangleEditor
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.ultraLabel1);
            this.Controls.Add(this.heightEditor);
            this.Controls.Add(this.yEditor);
            this.Controls.Add(this.widthEditor);
            this.Controls.Add(this.xEditor);
            this.Controls.Add(this.measureEditor);
            this.Controls.Add(this.ultraLabel3);
            this.Controls.Add(this.ultraLabel2);
            this.Controls.Add(this.ultraLabel5);
            this.Controls.Add(this.ultraLabel4);
            this.Name = "RectangleEditor";
            this.Load += new System.EventHandler(this.RectangleEditor_Load);
            ((System.ComponentModel.ISupportInitialize)(this.measureEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.heightEditor.NumericEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.yEditor.NumericEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.widthEditor.NumericEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xEditor.NumericEditor)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		#region Private Members

		// Private Component Members
		private Infragistics.Win.UltraWinEditors.UltraComboEditor measureEditor;
		private Infragistics.Win.Misc.UltraLabel ultraLabel2;
		private Infragistics.Win.Misc.UltraLabel ultraLabel3;
		private Infragistics.Win.Misc.UltraLabel ultraLabel4;
		private Infragistics.Win.Misc.UltraLabel ultraLabel5;
		/// <summary>
		/// In InitializeComponent the numeric editors for x and y accept -999..999, while width and
		/// height accept 0..999; the scroll ranges are set separately.
		/// </summary>
		private ComboScroll xEditor;
		private ComboScroll yEditor;
		private ComboScroll widthEditor;
		private ComboScroll heightEditor;
		private Infragistics.Win.Misc.UltraLabel ultraLabel1;

		#endregion Private Members
	}

	/// <summary>
	/// Summary description for RelativeBounds.
	/// </summary>
	[ToolboxItem(false)]
	public class RelativeBounds : System.Windows.Forms.UserControl
	{
		#region Private Members
			/// <summary>
			/// The element shared by both child editors; it is passed on whenever it is assigned.
			/// </summary>
			private object _Element = null;
			private System.ComponentModel.IContainer components;
		#endregion // Private Members

		#region Constructor
		public RelativeBounds()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Turn on styles to invoke painting.
			this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
		}
		#endregion // Constructor

		#region Internal Properties
			/// <summary>
			/// Property Object Exposed to Internal Users
			/// </summary>
			internal object Element
			{
				get
				{
					return this._Element;
				}
				set
				{
					this._Element = value;

					// Pushes the new element into both child editors, which read their values at
					// once.
					this.UpdateEditors();
				}
			}
		#endregion // Internal Properties

		#region RelativeBounds_Load
		/// <summary>
		/// Localized captions are set at load time and replace the resource text applied in
		/// InitializeComponent.
		/// </summary>
		private void RelativeBounds_Load(object sender, System.EventArgs e)
		{
				this.relativeBoundsGroupbox.Text = SR.GetString("SR_PropertyTab_RelativeBounds");
				this.relativeClipBoundsGroupbox.Text = SR.GetString("SR_PropertyTab_RelativeClipBounds");
		}
		#endregion RelativeBounds_Load
		#region Private Methods

			#region UpdateEditors
			/// <summary>
			/// On each child, SpecificProperty is assigned before Element because the Element
			/// setter immediately reads through the chosen property pair.
			/// </summary>
			private void UpdateEditors()
			{
				this.relativeBoundsEditor.SpecificProperty = "RelativeBounds";
				this.relativeBoundsEditor.Element = this.Element;

				this.relativeClipBoundsEditor.SpecificProperty = "RelativeClipBounds";
				this.relativeClipBoundsEditor.Element = this.Element;
			}
			#endregion UpdateEditors

		#endregion // Private Methods

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RelativeBounds));
            this.relativeClipBoundsEditor = new Infragistics.UltraGauge.Design.RectangleEditor();
            this.relativeBoundsEditor = new Infragistics.UltraGauge.Design.RectangleEditor();
            this.relativeBoundsGroupbox = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel1 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.relativeClipBoundsGroupbox = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel2 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            ((System.ComponentModel.ISupportInitialize)(this.relativeBoundsGroupbox)).BeginInit();
            this.relativeBoundsGroupbox.SuspendLayout();
            this.ultraExpandableGroupBoxPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.relativeClipBoundsGroupbox)).BeginInit();
            this.relativeClipBoundsGroupbox.SuspendLayout();
            this.ultraExpandableGroupBoxPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // relativeClipBoundsEditor
            // 
            this.relativeClipBoundsEditor.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.relativeClipBoundsEditor, "relativeClipBoundsEditor");
            this.relativeClipBoundsEditor.Name = "relativeClipBoundsEditor";
            // 
            // relativeBoundsEditor
            // 
            this.relativeBoundsEditor.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.relativeBoundsEditor, "relativeBoundsEditor");
            this.relativeBoundsEditor.Name = "relativeBoundsEditor";
            // 
            // relativeBoundsGroupbox
            // 
            this.relativeBoundsGroupbox.Controls.Add(this.ultraExpandableGroupBoxPanel1);
            this.relativeBoundsGroupbox.ExpandedSize = new System.Drawing.Size(181, 104);
            this.relativeBoundsGroupbox.HeaderClickAction = Infragistics.Win.Misc.GroupBoxHeaderClickAction.ToggleExpansion;
            resources.ApplyResources(this.relativeBoundsGroupbox, "relativeBoundsGroupbox");
            this.relativeBoundsGroupbox.Name = "relativeBoundsGroupbox";
            this.relativeBoundsGroupbox.StyleSetName = "gbPropertyGroup";
            // 
            // ultraExpandableGroupBoxPanel1
            // 
            this.ultraExpandableGroupBoxPanel1.Controls.Add(this.relativeBoundsEditor);
            resources.ApplyResources(this.ultraExpandableGroupBoxPanel1, "ultraExpandableGroupBoxPanel1");
            this.ultraExpandableGroupBoxPanel1.Name = "ultraExpandableGroupBoxPanel1";
            // 
            // relativeClipBoundsGroupbox
            // 
            this.relativeClipBoundsGroupbox.Controls.Add(this.ultraExpandableGroupBoxPanel2);
            this.relativeClipBoundsGroupbox.ExpandedSize = new System.Drawing.Size(181, 104);
            this.relativeClipBoundsGroupbox.HeaderClickAction = Infragistics.Win.Misc.GroupBoxHeaderClickAction.ToggleExpansion;
            resources.ApplyResources(this.relativeClipBoundsGroupbox, "relativeClipBoundsGroupbox");
            this.relativeClipBoundsGroupbox.Name = "relativeClipBoundsGroupbox";
            this.relativeClipBoundsGroupbox.StyleSetName = "gbPropertyGroup";
            // 
            // ultraExpandableGroupBoxPanel2
            // 
            this.ultraExpandableGroupBoxPanel2.Controls.Add(this.relativeClipBoundsEditor);
            resources.ApplyResources(this.ultraExpandableGroupBoxPanel2, "ultraExpandableGroupBoxPanel2");
            this.ultraExpandableGroupBoxPanel2.Name = "ultraExpandableGroupBoxPanel2";
            // 
            // RelativeBounds
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.relativeClipBoundsGroupbox);
            this.Controls.Add(this.relativeBoundsGroupbox);
            this.Name = "RelativeBounds";
            this.Load += new System.EventHandler(this.RelativeBounds_Load);
            ((System.ComponentModel.ISupportInitialize)(this.relativeBoundsGroupbox)).EndInit();
            this.relativeBoundsGroupbox.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.relativeClipBoundsGroupbox)).EndInit();
            this.relativeClipBoundsGroupbox.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
		#endregion

		#region Private Members

		// Private Component Members
		private RectangleEditor relativeBoundsEditor;
		/// <summary>
		/// Edits RelativeClipBounds and RelativeClipBoundsMeasure, while relativeBoundsEditor edits
		/// RelativeBounds and RelativeBoundsMeasure on the same element.
		/// </summary>
		private RectangleEditor relativeClipBoundsEditor;
		private Infragistics.Win.Misc.UltraExpandableGroupBox relativeBoundsGroupbox;
		private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel1;
		private Infragistics.Win.Misc.UltraExpandableGroupBox relativeClipBoundsGroupbox;
		private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel2;
		#endregion Private Members			
	}
}
