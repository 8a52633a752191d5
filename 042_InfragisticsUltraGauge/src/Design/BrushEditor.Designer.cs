namespace Infragistics.UltraGauge.Design
{
    using Infragistics.Win;
    using Infragistics.Win.Misc;
    using Infragistics.Win.UltraWinEditors;
    using Infragistics.Win.UltraWinToolTip;
    using Infragistics.UltraGauge.Design.Editor;
    using Infragistics.UltraGauge.Resources.Editor;
    using Infragistics.UltraGauge.Resources;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Design;
    using System.Reflection;
    using System.Windows.Forms;

    [ToolboxItem(false)]
    public class BrushEditor : UserControl
    {
        public event EventHandler ElementUpdate;

        private object _element;

        private bool _suspendUpdates = false;

        private BrushElement _brushElement = null;
        private BrushType _brushType;

        private TabbedColorSelector _solidColorSelector;

        private ValueListItem _ImageFillBrushElementValueListItem;

        private System.ComponentModel.IContainer components = null;
        private TabbedColorSelectorDropDown linearGradientStartColor;
        private TabbedColorSelectorDropDown linearGradientEndColor;
        private TabbedColorSelectorDropDown radialGradientSurroundColor;
        private TabbedColorSelectorDropDown radialGradientCenterColor;
        private TabbedColorSelectorDropDown hatchForeColor;
        private TabbedColorSelectorDropDown hatchBackColor;
        private TabbedColorSelectorDropDown textureEndColor;
        private TabbedColorSelectorDropDown textureStartColor;
        private UltraComboEditor brushSelector;
        private UltraPopupControlContainer ultraPopupControlContainer1;
        private UltraPopupControlContainer ultraPopupControlContainer2;
        private UltraDropDownButton brushSelectorPopup;
        private UltraGroupBox linearGradientBrushGroupBox;
        private UltraLabel labelGradientStyle;
        private UltraLabel labelGradientEndColor;
        private UltraLabel labelGradientStartColor;
        private UltraComboEditor linearGradientStyle;
        private UltraGroupBox radialGradientBrushGroupBox;
        private UltraButton radialGradientFocusScalesButton;
        private UltraLabel labelRadialGradientFocusScales;
        private UltraLabel labelRadialGradientSurroundColor;
        private UltraLabel labelRadialGradientCenterColor;
        private UltraGroupBox hatchBrushGroupBox;
        private UltraLabel labelHatchStyle;
        private UltraLabel labelHatchForeColor;
        private UltraLabel labelHatchBackColor;
        private UltraComboEditor hatchStyle;
        private UltraGroupBox textureBrushGroupBox;
        private UltraLabel labelTextureStyle;
        private UltraLabel labelTextureEndColor;
        private UltraLabel labelTextureStartColor;
        private UltraComboEditor textureStyle;
        private UltraGroupBox multiStopLinearGradientBrushGroupBox;
        private UltraLabel labelMultiStopLinearGradientAngle;
        private ComboScroll multiStopLinearGradientAngle;
        private GradientControl multiStopLinearGradient;
        private GradientControl multiStopRadialGradient;
        private UltraGroupBox multiStopRadialGradientBrushGroupBox;
        private UltraButton multiStopRadialGradientFocusScalesButton;
        private UltraLabel labelMultiStopRadialGradientFocusScales;
        private System.Windows.Forms.Panel multiStopLinearGradienBrushGroupBoxAnglePanel;
        private System.Windows.Forms.Panel multiStopRadialGradienBrushGroupBoxFocusScalesPanel;
        private UltraDropDownButton relativeBoundsPopupButton;
        private RelativeBounds relativeBounds1;
        private UltraPopupControlContainer relativeBoundsPopupControlContainer;

        internal BrushElement BrushElement
        {
            get { return this._brushElement; }
            set { this._brushElement = value; }
        }

        private object Element
        {
            get { return this._element; }
            set
            {
                this._element = value;
                this.UpdateBrushElement();
            }
        }

        private bool SuspendUpdates
        {
            get { return this._suspendUpdates; }
            set { this._suspendUpdates = value; }
        }

        private BrushType BrushType
        {
            get { return this._brushType; }
            set { this._brushType = value; }
        }

        public BrushEditor()
        {
            InitializeComponent();

            this._solidColorSelector = new TabbedColorSelector();
            this._solidColorSelector.ColorSelectionCommitted += new Infragistics.UltraGauge.Resources.Editor.ColorSelectionCommittedEventHandler(this.colorSelector_ColorSelectionCommitted);

            // Double buffering prevents flickering which may occur in scenarios 
            // when the mouse moves fast over the Brush Editor.
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
        }

        private void BrushEditor_Load(object sender, EventArgs e)
        {
            this.SuspendUpdates = true;

            Utils.FillComboFromEnum(this.linearGradientStyle, Gradient.BackwardDiagonal);
            Utils.FillComboFromEnum(this.hatchStyle, HatchStyle.BackwardDiagonal);
            Utils.FillComboFromEnum(this.textureStyle, Texture.Canvas);

            this.SuspendUpdates = false;

            // set the image of the button to the appropriate icon
            this.brushSelectorPopup.Appearance.Image = Utils.GetImage(EnumImage.IconPaintBucket);


            // Add a draw filter on the popup button to check for brush elements and fill accordingly
            this.brushSelectorPopup.DrawFilter = new BrushSelectorPopupDrawFilter(this);

            // Cannot use designer setting since it will get reset when we initialize the editor for
            // gradients
            this.multiStopRadialGradientBrushGroupBox.Text = this.multiStopLinearGradientBrushGroupBox.Text = SR.GetString("SR_Gradient_Editor");

            // set the tooltips for controls
            UltraToolTipManager tooltipManager = new UltraToolTipManager(this.components);
            tooltipManager.SetUltraToolTip(this.brushSelector, new UltraToolTipInfo(SR.GetString("SR_BrushElement_Type_TooltipText"), ToolTipImage.Default, SR.GetString("SR_BrushElement_Type_TooltipTitle"), DefaultableBoolean.True));
            tooltipManager.SetUltraToolTip(this.brushSelectorPopup, new UltraToolTipInfo(SR.GetString("SR_BrushElement_Details_TooltipText"), ToolTipImage.Default, SR.GetString("SR_BrushElement_Details_TooltipTitle"), DefaultableBoolean.True));

            tooltipManager.SetUltraToolTip(this.relativeBoundsPopupButton, new UltraToolTipInfo(SR.GetString("SR_BrushElement_RelativeBounds_TooltipText"), ToolTipImage.Default, SR.GetString("SR_BrushElement_RelativeBounds_TooltipTitle"), DefaultableBoolean.True));

            this._ImageFillBrushElementValueListItem = this.brushSelector.Items[this.brushSelector.FindString("ImageFill")];

            this.brushSelector.BeforeDropDown += new CancelEventHandler(brushSelector_BeforeDropDown);
            this.brushSelector.AfterCloseUp += new EventHandler(brushSelector_AfterCloseUp);

            this.linearGradientStartColor.ClosedUp += new EventHandler(this.DropDownButtons_ClosedUp);
            this.linearGradientEndColor.ClosedUp += new EventHandler(this.DropDownButtons_ClosedUp);
            this.radialGradientSurroundColor.ClosedUp += new EventHandler(this.DropDownButtons_ClosedUp);
            this.radialGradientCenterColor.ClosedUp += new EventHandler(this.DropDownButtons_ClosedUp);
            this.hatchForeColor.ClosedUp += new EventHandler(this.DropDownButtons_ClosedUp);
            this.hatchBackColor.ClosedUp += new EventHandler(this.DropDownButtons_ClosedUp);
            this.textureEndColor.ClosedUp += new EventHandler(this.DropDownButtons_ClosedUp);
            this.textureStartColor.ClosedUp += new EventHandler(this.DropDownButtons_ClosedUp);
        }

        private void DropDownButtons_ClosedUp(object sender, EventArgs e)
        {
            FactoryClass.Gauge.Invalidate();
        }

        private ValueListItem ImageFillBrushElementValueListItem
        {
            get
            {
                return this._ImageFillBrushElementValueListItem;
            }
        }

        private void brushSelector_AfterCloseUp(object sender, EventArgs e)
        {
            // re-add the value list item
            if (!this.brushSelector.Items.Contains(this.ImageFillBrushElementValueListItem))
                this.brushSelector.Items.Add(this.ImageFillBrushElementValueListItem);
        }

        private void brushSelector_BeforeDropDown(object sender, CancelEventArgs e)
        {
            // if this is not the current item, remove it from the list so it cannot be selected
            if (this.brushSelector.SelectedItem != this.ImageFillBrushElementValueListItem &&
                this.brushSelector.Items.Contains(this.ImageFillBrushElementValueListItem))
            {
                this.brushSelector.Items.Remove(this.ImageFillBrushElementValueListItem);
            }
        }

        private void brushSelector_SelectionChanged(object sender, EventArgs e)
        {
            if (this.SuspendUpdates || this.brushSelector.SelectedItem == null)
                return;

            string value = this.brushSelector.Value.ToString();

            if (value == "noBrush" || value == "imageFillBrush")
            {
                this.brushSelectorPopup.Visible = false;
                this.relativeBoundsPopupButton.Visible = false;
                this.BrushElement = null;
                this.UpdateElement();
            }
            else 
            {
                this.brushSelectorPopup.Visible = true;
                this.relativeBoundsPopupButton.Visible = true;
            }
        }

        private void colorSelector_ColorSelectionCommitted(object sender, Infragistics.UltraGauge.Resources.Editor.ColorSelectionCommittedEventArgs e)
        {
            TabbedColorSelector colorEditor = sender as TabbedColorSelector;

            if (colorEditor != null)
            {
                SolidFillBrushElement solidFill = this.BrushElement as SolidFillBrushElement;
                if (solidFill != null)
                    solidFill.Color = colorEditor.Color;
                else
                    this.BrushElement = new SolidFillBrushElement(colorEditor.Color);
                this.UpdateElement();
            }
        }

        private void colorEditors_SelectionChanged(object sender, EventArgs e)
        {
            if (this.SuspendUpdates || this.brushSelector.SelectedItem == null)
                return;

            string value = this.brushSelector.SelectedItem.DataValue.ToString();

            switch (value)
            {
                case "simpleGradientBrush":
                    SimpleGradientBrushElement simpleGradient = this.BrushElement as SimpleGradientBrushElement;
                    if (simpleGradient == null)
                        simpleGradient = new SimpleGradientBrushElement();
                    simpleGradient.StartColor = this.linearGradientStartColor.Color;
                    simpleGradient.EndColor = this.linearGradientEndColor.Color;
                    simpleGradient.GradientStyle = (Gradient)this.linearGradientStyle.SelectedIndex;
                    this.BrushElement = simpleGradient;
                    break;

                case "radialGradientBrush":
                    RadialGradientBrushElement radialGradient = this.BrushElement as RadialGradientBrushElement;
                    if (radialGradient == null)
                        radialGradient = new RadialGradientBrushElement();
                    radialGradient.CenterColor = this.radialGradientCenterColor.Color;
                    radialGradient.SurroundColor = this.radialGradientSurroundColor.Color;
                    this.BrushElement = radialGradient;
                    break;

                case "multiStopLinearGradientBrush":
                    MultiStopLinearGradientBrushElement multiStopLinearGradient = this.BrushElement as MultiStopLinearGradientBrushElement;
                    if (multiStopLinearGradient == null) multiStopLinearGradient = new MultiStopLinearGradientBrushElement();
                    multiStopLinearGradient.Angle = (float)Convert.ToDouble(this.multiStopLinearGradientAngle.Value);

                    // Only if the source is a different instancee (this can be the 
                    // instance already maintained by the brush element).
                    //
                    if (multiStopLinearGradient.ColorStops != this.multiStopLinearGradient.ColorStops)
                    {
                        multiStopLinearGradient.ColorStops.Clear();
                        foreach (ColorStop colorStop in this.multiStopLinearGradient.ColorStops)
                        {
                            multiStopLinearGradient.ColorStops.Add(colorStop);
                        }
                    }

                    this.BrushElement = multiStopLinearGradient;
                    break;

                case "multiStopRadialGradientBrush":
                    MultiStopRadialGradientBrushElement multiStopRadialGradient = this.BrushElement as MultiStopRadialGradientBrushElement;
                    if (multiStopRadialGradient == null) multiStopRadialGradient = new MultiStopRadialGradientBrushElement();

                    // Only if the source is a different instancee (this can be the 
                    // instance already maintained by the brush element).
                    //
                    if (multiStopRadialGradient.ColorStops != this.multiStopRadialGradient.ColorStops)
                    {
                        multiStopRadialGradient.ColorStops.Clear();
                        foreach (ColorStop colorStop in this.multiStopRadialGradient.ColorStops)
                        {
                            multiStopRadialGradient.ColorStops.Add(colorStop);
                        }
                    }

                    this.BrushElement = multiStopRadialGradient;
                    break;

                case "hatchBrush":
                    HatchBrushElement hatchBrush = this.BrushElement as HatchBrushElement;
                    if (hatchBrush == null)
                        hatchBrush = new HatchBrushElement();
                    hatchBrush.BackColor = this.hatchBackColor.Color;
                    hatchBrush.ForeColor = this.hatchForeColor.Color;
                    hatchBrush.HatchStyle = (HatchStyle)Enum.Parse(typeof(HatchStyle), this.hatchStyle.SelectedItem.DisplayText);
                    this.BrushElement = hatchBrush;
                    break;

                case "textureBrush":
                    TextureBrushElement texture = this.BrushElement as TextureBrushElement;
                    if (texture == null)
                        texture = new TextureBrushElement();
                    texture.StartColor = this.textureStartColor.Color;
                    texture.EndColor = this.textureEndColor.Color;
                    texture.Texture = (Texture)this.textureStyle.SelectedIndex;
                    this.BrushElement = texture;
                    break;

                case "imageFillBrush":
                    ImageBrushElement imageFill = this.BrushElement as ImageBrushElement;
                    if (imageFill == null)
                        imageFill = new ImageBrushElement();
                    this.BrushElement = imageFill;
                    break;
            }

            this.UpdateElement();
        }

        private void brushSelectorPopup_Click(object sender, EventArgs e)
        {
            this.SuspendUpdates = true;

            switch ( this.brushSelector.SelectedItem.DataValue.ToString() )
            {
                case "noBrush":
                    this.BrushElement = null;

                    this.brushSelectorPopup.Visible = false;

                    this.relativeBoundsPopupButton.Visible = false;

                    this.UpdateElement();
                    break;

                case "solidBrush":
                    SolidFillBrushElement solidFill = this.BrushElement as SolidFillBrushElement;
                    if (solidFill != null)
                    {
                        this._solidColorSelector.Color = solidFill.Color;
                        this._solidColorSelector.SelectColorsOnTabs( solidFill.Color );
                    }
                    else
                    {
                        this._solidColorSelector.Color = Color.Transparent;
                    }
                        
                    this.ultraPopupControlContainer1.PopupControl = this._solidColorSelector;
                    break;

                case "simpleGradientBrush":
                    SimpleGradientBrushElement simpleGradient = this.BrushElement as SimpleGradientBrushElement;
                    if (simpleGradient != null)
                    {
                        this.linearGradientStartColor.Color = simpleGradient.StartColor;
                        this.linearGradientEndColor.Color = simpleGradient.EndColor;
                        this.linearGradientStyle.SelectedIndex = this.linearGradientStyle.FindString(simpleGradient.GradientStyle.ToString());
                    }
                    else
                    {
                        this.linearGradientStartColor.Color = Color.Transparent;
                        this.linearGradientEndColor.Color = Color.Transparent;
                    }
                    this.ultraPopupControlContainer1.PopupControl = this.linearGradientBrushGroupBox;
                    break;

                case "radialGradientBrush":
                    RadialGradientBrushElement radialGradient = this.BrushElement as RadialGradientBrushElement;
                    if (radialGradient != null)
                    {
                        this.radialGradientCenterColor.Color = radialGradient.CenterColor;
                        this.radialGradientSurroundColor.Color = radialGradient.SurroundColor;
                    }
                    else
                    {
                        this.radialGradientCenterColor.Color = Color.Transparent;
                        this.radialGradientSurroundColor.Color = Color.Transparent;
                    }
                        
                    this.ultraPopupControlContainer1.PopupControl = this.radialGradientBrushGroupBox;
                    break;

                case "multiStopLinearGradientBrush":
                    MultiStopLinearGradientBrushElement multiStopLinearGradient = this.BrushElement as MultiStopLinearGradientBrushElement;
                    if (multiStopLinearGradient != null)
                    {
                        this.multiStopLinearGradient.SetCollection(multiStopLinearGradient.ColorStops);
                        this.multiStopLinearGradientAngle.Value = (int)multiStopLinearGradient.Angle;
                    }
                    this.ultraPopupControlContainer1.PopupControl = this.multiStopLinearGradientBrushGroupBox;
                    break;

                case "multiStopRadialGradientBrush":
                    MultiStopRadialGradientBrushElement multiStopRadialGradient = this.BrushElement as MultiStopRadialGradientBrushElement;
                    if (multiStopRadialGradient != null)
                    {
                        this.multiStopRadialGradient.SetCollection(multiStopRadialGradient.ColorStops);
                    }
                    this.ultraPopupControlContainer1.PopupControl = this.multiStopRadialGradientBrushGroupBox;
                    break;

                case "hatchBrush":
                    HatchBrushElement hatchBrush = this.BrushElement as HatchBrushElement;
                    if (hatchBrush != null)
                    {
                        this.hatchBackColor.Color = hatchBrush.BackColor;
                        this.hatchForeColor.Color = hatchBrush.ForeColor;
                    }
                    else
                    {
                        this.hatchBackColor.Color = Color.Transparent;
                        this.hatchForeColor.Color = Color.Transparent;
                    }

                    this.ultraPopupControlContainer1.PopupControl = this.hatchBrushGroupBox;
                    break;

                case "textureBrush":
                    TextureBrushElement textureBrush = this.BrushElement as TextureBrushElement;
                    if (textureBrush != null)
                    {
                        this.textureStartColor.Color = textureBrush.StartColor;
                        this.textureEndColor.Color = textureBrush.EndColor;
                    }
                    else
                    {
                        this.textureStartColor.Color = Color.Transparent;
                        this.textureEndColor.Color = Color.Transparent;
                    }

                    this.ultraPopupControlContainer1.PopupControl = this.textureBrushGroupBox;
                    break;

                case "imageFillBrush":
                    break;

                default:
                    this.ultraPopupControlContainer1.PopupControl = null;
                    break;
            }

            this.SuspendUpdates = false;
            if (this.ultraPopupControlContainer1.PopupControl != null)
                this.ultraPopupControlContainer1.Show();
        }

        private void focusScales_ButtonClick(object sender, EventArgs e)
        {
            FocusScalesEditor feditor = new FocusScalesEditor(this);
            feditor.BrushType = this.BrushType;
            feditor.Element = this.Element;
            this.ultraPopupControlContainer2.PopupControl = feditor;
            this.ultraPopupControlContainer2.Show(this.ultraPopupControlContainer1.PopupControl);
        }

        private void brushSelectorPopup_Paint(object sender, PaintEventArgs e)
        {
            // we always paint the item if selected b/c we assume that we should never 
            // get a painting request if the drawfilter does not let us paint it.
            if (this.BrushElement == null)
                return;

            Rectangle bounds = new Rectangle(0, 0, this.brushSelectorPopup.Width, this.brushSelectorPopup.Height);

            Brush brush = this.BrushElement.GetBrush(bounds);
            if ( null != brush)
                e.Graphics.FillRectangle(brush, bounds);

        }

        private void brushSelectorPopup_DropDown(object sender, CancelEventArgs e)
        {
            this.brushSelectorPopup_Click( sender, e );
        }

        private void relativeBoundsPopupButton_Click(object sender, EventArgs e)
        {
            this.relativeBounds1.Element = this.BrushElement;
            this.relativeBoundsPopupControlContainer.Show();
        }

        private void relativeBoundsPopupButton_DroppingDown(object sender, CancelEventArgs e)
        {
            this.relativeBounds1.Element = this.BrushElement;
        }

        internal static void SetBrushElement(object element, BrushElement brushEl, BrushType brushType)
        {
            if (element != null)
            {
                PropertyInfo propInfo;
                switch (brushType)
                {
                    case BrushType.Brush:
                        propInfo = element.GetType().GetProperty("BrushElement");
                        if (propInfo != null)
                        {
                            propInfo.SetValue(element, brushEl, null);
                        }
                        break;
                    case BrushType.DigitalFontBrush:
                        propInfo = element.GetType().GetProperty("FontBrushElement");
                        if (propInfo != null)
                        {
                            propInfo.SetValue(element, brushEl, null);
                        }
                        break;
                    case BrushType.DigitalUnlitBrush:
                        propInfo = element.GetType().GetProperty("UnlitBrushElement");
                        if (propInfo != null)
                        {
                            propInfo.SetValue(element, brushEl, null);
                        }
                        break;
                    case BrushType.ShadowBrush:
                        propInfo = element.GetType().GetProperty("Shadow");
                        if (propInfo != null)
                        {
                            ( (Shadow)propInfo.GetValue(element, null) ).BrushElement = brushEl;
                        }
                        break;
                    case BrushType.ShadowStrokeBrush:
                        propInfo = element.GetType().GetProperty("Shadow");
                        if (propInfo != null)
                        {
                            ((Shadow)propInfo.GetValue(element, null)).StrokeElement.BrushElement = brushEl;
                        }
                        break;
                    case Design.BrushType.StrokeBrush:
                        propInfo = element.GetType().GetProperty("StrokeElement");
                        if (propInfo != null)
                        {
                            ((StrokeElement)propInfo.GetValue(element, null)).BrushElement = brushEl;
                        }
                        break;
                    case Design.BrushType.AnnotationLabelBrush:
                        propInfo = element.GetType().GetProperty("Label");
                        if (propInfo != null)
                        {
                            ((LabelAppearance)propInfo.GetValue(element, null)).BrushElement = brushEl;
                        }
                        break;
                }
                FactoryClass.Gauge.Invalidate();
            }
        }

        private void UpdateElement()
        {
            if (!(Element is BrushEditorRepeater))
                SetBrushElement(Element, BrushElement, this.BrushType);
            this.OnElementUpdate();
            FactoryClass.Gauge.Invalidate();
        }

        protected virtual void OnElementUpdate()
        {
            this.brushSelectorPopup.Invalidate();
            if (this.ElementUpdate != null)
                this.ElementUpdate(this, EventArgs.Empty);
        }

        internal static BrushElement GetBrushElement(object element, BrushType brushType)
        {
            if (element != null)
            {
                PropertyInfo propInfo;
                switch (brushType)
                {
                    case BrushType.Brush:
                        propInfo = element.GetType().GetProperty("BrushElement");
                        if (propInfo != null)
                        {
                            return (BrushElement)propInfo.GetValue(element, null);
                        }
                        break;
                    case BrushType.DigitalFontBrush:
                        propInfo = element.GetType().GetProperty("FontBrushElement");
                        if (propInfo != null)
                        {
                            return (BrushElement)propInfo.GetValue(element, null);
                        }
                        break;
                    case BrushType.DigitalUnlitBrush:
                        propInfo = element.GetType().GetProperty("UnlitBrushElement");
                        if (propInfo != null)
                        {
                            return (BrushElement)propInfo.GetValue(element, null);
                        }
                        break;
                    case BrushType.ShadowBrush:
                        propInfo = element.GetType().GetProperty("Shadow");
                        if (propInfo != null)
                        {
                            return ((Shadow)propInfo.GetValue(element, null)).BrushElement;
                        }
                        break;
                    case BrushType.ShadowStrokeBrush:
                        propInfo = element.GetType().GetProperty("Shadow");
                        if (propInfo != null)
                        {
                            return ((Shadow)propInfo.GetValue(element, null)).StrokeElement.BrushElement;
                        }
                        break;
                    case Design.BrushType.StrokeBrush:
                        propInfo = element.GetType().GetProperty("StrokeElement");
                        if (propInfo != null)
                        {
                            return ((StrokeElement)propInfo.GetValue(element, null)).BrushElement;
                        }
                        break;
                    case Design.BrushType.AnnotationLabelBrush:
                        propInfo = element.GetType().GetProperty("Label");
                        if (propInfo != null)
                        {
                            return ((LabelAppearance)propInfo.GetValue(element, null)).BrushElement;
                        }
                        break;
                }
            }
            return null;
        }

        private void UpdateBrushElement()
        {
            BrushElement element = BrushEditor.GetBrushElement(Element, this.BrushType);

            if (element is BrushElementGroup && this.Tag is int)
            {
                int index = (int)this.Tag;
                BrushElementGroup brushElements = (BrushElementGroup)element;
                if (brushElements.BrushElements.Count > index)
                    this.BrushElement = brushElements.BrushElements[index];
                else
                    this.BrushElement = null;
            }
            else
            {
                this.BrushElement = element;
            }

            this.UpdateColorEditors();
            this.OnElementUpdate();
        }

        private void UpdateColorEditors()
        {
            if (this.BrushElement == null)
            {
                this.brushSelector.Value = "noBrush";
                this.brushSelectorPopup.Visible = false;
                this.relativeBoundsPopupButton.Visible = false;
            }
            else // select the type
            {
                this.SuspendUpdates = true;

                this.brushSelectorPopup.Visible = true;
                this.relativeBoundsPopupButton.Visible = true;

                switch (this.BrushElement.GetType().Name)
                {
                    case "SolidFillBrushElement":
                        this.brushSelector.Text = "solidBrush";
                        break;
                    case "SimpleGradientBrushElement":
                        this.brushSelector.Text = "simpleGradientBrush";
                        break;
                    case "RadialGradientBrushElement":
                        this.brushSelector.Text = "radialGradientBrush";
                        break;
                    case "MultiStopLinearGradientBrushElement":
                        this.brushSelector.Text = "multiStopLinearGradientBrush";
                        break;
                    case "MultiStopRadialGradientBrushElement":
                        this.brushSelector.Text = "multiStopRadialGradientBrush";
                        break;
                    case "HatchBrushElement":
                        this.brushSelector.Text = "hatchBrush";
                        break;
                    case "TextureBrushElement":
                        this.brushSelector.Text = "textureBrush";
                        break;
                    case "ImageBrushElement":
                        this.brushSelector.Text = "imageFillBrush";
                        break;
                    default:
                        this.brushSelector.Text = "noBrush";
                        break;
                }

                this.SuspendUpdates = false;
            }
        }

        internal void SetBrush(object element)
        {
            this.BrushType = BrushType.Brush;
            this.Element = element;
        }

        internal void SetBrush(object element, BrushType type)
        {
            this.BrushType = type;
            this.Element = element;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.ValueListItem valueListItem10 = new Infragistics.Win.ValueListItem();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BrushEditor));
            Infragistics.Win.ValueListItem valueListItem11 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem12 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem13 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem14 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem15 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem16 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem17 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem18 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance31 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance32 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance33 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance34 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance35 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance36 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance37 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance38 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance39 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance40 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance41 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance42 = new Infragistics.Win.Appearance();
            this.brushSelector = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.ultraPopupControlContainer1 = new Infragistics.Win.Misc.UltraPopupControlContainer(this.components);
            this.brushSelectorPopup = new Infragistics.Win.Misc.UltraDropDownButton();
            this.ultraPopupControlContainer2 = new Infragistics.Win.Misc.UltraPopupControlContainer(this.components);
            this.linearGradientBrushGroupBox = new Infragistics.Win.Misc.UltraGroupBox();
            this.linearGradientEndColor = new Infragistics.UltraGauge.Design.Editor.TabbedColorSelectorDropDown();
            this.linearGradientStartColor = new Infragistics.UltraGauge.Design.Editor.TabbedColorSelectorDropDown();
            this.labelGradientStyle = new Infragistics.Win.Misc.UltraLabel();
            this.labelGradientEndColor = new Infragistics.Win.Misc.UltraLabel();
            this.labelGradientStartColor = new Infragistics.Win.Misc.UltraLabel();
            this.linearGradientStyle = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.radialGradientBrushGroupBox = new Infragistics.Win.Misc.UltraGroupBox();
            this.radialGradientFocusScalesButton = new Infragistics.Win.Misc.UltraButton();
            this.radialGradientSurroundColor = new Infragistics.UltraGauge.Design.Editor.TabbedColorSelectorDropDown();
            this.radialGradientCenterColor = new Infragistics.UltraGauge.Design.Editor.TabbedColorSelectorDropDown();
            this.labelRadialGradientFocusScales = new Infragistics.Win.Misc.UltraLabel();
            this.labelRadialGradientSurroundColor = new Infragistics.Win.Misc.UltraLabel();
            this.labelRadialGradientCenterColor = new Infragistics.Win.Misc.UltraLabel();
            this.hatchBrushGroupBox = new Infragistics.Win.Misc.UltraGroupBox();
            this.hatchForeColor = new Infragistics.UltraGauge.Design.Editor.TabbedColorSelectorDropDown();
            this.hatchBackColor = new Infragistics.UltraGauge.Design.Editor.TabbedColorSelectorDropDown();
            this.labelHatchStyle = new Infragistics.Win.Misc.UltraLabel();
            this.labelHatchForeColor = new Infragistics.Win.Misc.UltraLabel();
            this.labelHatchBackColor = new Infragistics.Win.Misc.UltraLabel();
            this.hatchStyle = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.textureBrushGroupBox = new Infragistics.Win.Misc.UltraGroupBox();
            this.textureEndColor = new Infragistics.UltraGauge.Design.Editor.TabbedColorSelectorDropDown();
            this.textureStartColor = new Infragistics.UltraGauge.Design.Editor.TabbedColorSelectorDropDown();
            this.labelTextureStyle = new Infragistics.Win.Misc.UltraLabel();
            this.labelTextureEndColor = new Infragistics.Win.Misc.UltraLabel();
            this.labelTextureStartColor = new Infragistics.Win.Misc.UltraLabel();
            this.textureStyle = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.multiStopLinearGradientBrushGroupBox = new Infragistics.Win.Misc.UltraGroupBox();
            this.multiStopLinearGradient = new Infragistics.UltraGauge.Resources.Editor.GradientControl();
            this.multiStopRadialGradient = new Infragistics.UltraGauge.Resources.Editor.GradientControl();
            this.multiStopLinearGradienBrushGroupBoxAnglePanel = new System.Windows.Forms.Panel();
            this.multiStopLinearGradientAngle = new ComboScroll();
            this.labelMultiStopLinearGradientAngle = new Infragistics.Win.Misc.UltraLabel();
            this.multiStopRadialGradientBrushGroupBox = new Infragistics.Win.Misc.UltraGroupBox();
            this.multiStopRadialGradienBrushGroupBoxFocusScalesPanel = new System.Windows.Forms.Panel();
            this.multiStopRadialGradientFocusScalesButton = new Infragistics.Win.Misc.UltraButton();
            this.labelMultiStopRadialGradientFocusScales = new Infragistics.Win.Misc.UltraLabel();
            this.relativeBoundsPopupButton = new Infragistics.Win.Misc.UltraDropDownButton();
            this.relativeBoundsPopupControlContainer = new Infragistics.Win.Misc.UltraPopupControlContainer(this.components);
            this.relativeBounds1 = new RelativeBounds();
            ((System.ComponentModel.ISupportInitialize)(this.brushSelector)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.linearGradientBrushGroupBox)).BeginInit();
            this.linearGradientBrushGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.linearGradientStyle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radialGradientBrushGroupBox)).BeginInit();
            this.radialGradientBrushGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.hatchBrushGroupBox)).BeginInit();
            this.hatchBrushGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.hatchStyle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textureBrushGroupBox)).BeginInit();
            this.textureBrushGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textureStyle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.multiStopLinearGradientBrushGroupBox)).BeginInit();
            this.multiStopLinearGradientBrushGroupBox.SuspendLayout();
            this.multiStopLinearGradienBrushGroupBoxAnglePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.multiStopLinearGradientAngle.NumericEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.multiStopRadialGradientBrushGroupBox)).BeginInit();
            this.multiStopRadialGradientBrushGroupBox.SuspendLayout();
            this.multiStopRadialGradienBrushGroupBoxFocusScalesPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // brushSelector
            // 
            this.brushSelector.DropDownListWidth = 130;
            this.brushSelector.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            valueListItem10.DataValue = "noBrush";
            resources.ApplyResources(valueListItem10, "valueListItem10");
            valueListItem11.DataValue = "solidBrush";
            resources.ApplyResources(valueListItem11, "valueListItem11");
            valueListItem12.DataValue = "simpleGradientBrush";
            resources.ApplyResources(valueListItem12, "valueListItem12");
            valueListItem13.DataValue = "radialGradientBrush";
            resources.ApplyResources(valueListItem13, "valueListItem13");
            valueListItem14.DataValue = "multiStopLinearGradientBrush";
            resources.ApplyResources(valueListItem14, "valueListItem14");
            valueListItem15.DataValue = "multiStopRadialGradientBrush";
            resources.ApplyResources(valueListItem15, "valueListItem15");
            valueListItem16.DataValue = "hatchBrush";
            resources.ApplyResources(valueListItem16, "valueListItem16");
            valueListItem17.DataValue = "textureBrush";
            resources.ApplyResources(valueListItem17, "valueListItem17");
            valueListItem18.DataValue = "imageFillBrush";
            resources.ApplyResources(valueListItem18, "valueListItem18");
            this.brushSelector.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem10,
            valueListItem11,
            valueListItem12,
            valueListItem13,
            valueListItem14,
            valueListItem15,
            valueListItem16,
            valueListItem17,
            valueListItem18});
            this.brushSelector.LimitToList = true;
            resources.ApplyResources(this.brushSelector, "brushSelector");
            this.brushSelector.Name = "brushSelector";
            this.brushSelector.Nullable = false;
            this.brushSelector.SyncWithCurrencyManager = false;
            this.brushSelector.SelectionChanged += new System.EventHandler(this.brushSelector_SelectionChanged);
            // 
            // brushSelectorPopup
            // 
            resources.ApplyResources(this.brushSelectorPopup, "brushSelectorPopup");
            this.brushSelectorPopup.Name = "brushSelectorPopup";
            this.brushSelectorPopup.Click += new System.EventHandler(this.brushSelectorPopup_Click);
            this.brushSelectorPopup.DroppingDown += new System.ComponentModel.CancelEventHandler(this.brushSelectorPopup_DropDown);
            // 
            // linearGradientBrushGroupBox
            // 
            this.linearGradientBrushGroupBox.Controls.Add(this.linearGradientEndColor);
            this.linearGradientBrushGroupBox.Controls.Add(this.linearGradientStartColor);
            this.linearGradientBrushGroupBox.Controls.Add(this.labelGradientStyle);
            this.linearGradientBrushGroupBox.Controls.Add(this.labelGradientEndColor);
            this.linearGradientBrushGroupBox.Controls.Add(this.labelGradientStartColor);
            this.linearGradientBrushGroupBox.Controls.Add(this.linearGradientStyle);
            resources.ApplyResources(this.linearGradientBrushGroupBox, "linearGradientBrushGroupBox");
            this.linearGradientBrushGroupBox.Name = "linearGradientBrushGroupBox";
            this.linearGradientBrushGroupBox.StyleSetName = "popupEditor";
            // 
            // linearGradientEndColor
            // 
            this.linearGradientEndColor.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.linearGradientEndColor, "linearGradientEndColor");
            this.linearGradientEndColor.Name = "linearGradientEndColor";
            this.linearGradientEndColor.TabStop = false;
            this.linearGradientEndColor.ValueChanged += new System.EventHandler(this.colorEditors_SelectionChanged);
            // 
            // linearGradientStartColor
            // 
            this.linearGradientStartColor.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.linearGradientStartColor, "linearGradientStartColor");
            this.linearGradientStartColor.Name = "linearGradientStartColor";
            this.linearGradientStartColor.TabStop = false;
            this.linearGradientStartColor.ValueChanged += new System.EventHandler(this.colorEditors_SelectionChanged);
            // 
            // labelGradientStyle
            // 
            resources.ApplyResources(appearance29, "appearance29");
            this.labelGradientStyle.Appearance = appearance29;
            resources.ApplyResources(this.labelGradientStyle, "labelGradientStyle");
            this.labelGradientStyle.Name = "labelGradientStyle";
            this.labelGradientStyle.StyleSetName = "lblEditor";
            // 
            // labelGradientEndColor
            // 
            resources.ApplyResources(appearance30, "appearance30");
            this.labelGradientEndColor.Appearance = appearance30;
            resources.ApplyResources(this.labelGradientEndColor, "labelGradientEndColor");
            this.labelGradientEndColor.Name = "labelGradientEndColor";
            this.labelGradientEndColor.StyleSetName = "lblEditor";
            // 
            // labelGradientStartColor
            // 
            resources.ApplyResources(appearance31, "appearance31");
            this.labelGradientStartColor.Appearance = appearance31;
            resources.ApplyResources(this.labelGradientStartColor, "labelGradientStartColor");
            this.labelGradientStartColor.Name = "labelGradientStartColor";
            this.labelGradientStartColor.StyleSetName = "lblEditor";
            // 
            // linearGradientStyle
            // 
            this.linearGradientStyle.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            this.linearGradientStyle.LimitToList = true;
            resources.ApplyResources(this.linearGradientStyle, "linearGradientStyle");
            this.linearGradientStyle.Name = "linearGradientStyle";
            this.linearGradientStyle.Nullable = false;
            this.linearGradientStyle.SyncWithCurrencyManager = false;
            this.linearGradientStyle.TabStop = false;
            this.linearGradientStyle.ValueChanged += new System.EventHandler(this.colorEditors_SelectionChanged);
            // 
            // radialGradientBrushGroupBox
            // 
            this.radialGradientBrushGroupBox.Controls.Add(this.radialGradientFocusScalesButton);
            this.radialGradientBrushGroupBox.Controls.Add(this.radialGradientSurroundColor);
            this.radialGradientBrushGroupBox.Controls.Add(this.radialGradientCenterColor);
            this.radialGradientBrushGroupBox.Controls.Add(this.labelRadialGradientFocusScales);
            this.radialGradientBrushGroupBox.Controls.Add(this.labelRadialGradientSurroundColor);
            this.radialGradientBrushGroupBox.Controls.Add(this.labelRadialGradientCenterColor);
            resources.ApplyResources(this.radialGradientBrushGroupBox, "radialGradientBrushGroupBox");
            this.radialGradientBrushGroupBox.Name = "radialGradientBrushGroupBox";
            this.radialGradientBrushGroupBox.StyleSetName = "popupEditor";
            // 
            // radialGradientFocusScalesButton
            // 
            resources.ApplyResources(this.radialGradientFocusScalesButton, "radialGradientFocusScalesButton");
            this.radialGradientFocusScalesButton.Name = "radialGradientFocusScalesButton";
            this.radialGradientFocusScalesButton.StyleSetName = "btnFocusScales";
            this.radialGradientFocusScalesButton.TabStop = false;
            this.radialGradientFocusScalesButton.Click += new System.EventHandler(this.focusScales_ButtonClick);
            // 
            // radialGradientSurroundColor
            // 
            this.radialGradientSurroundColor.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.radialGradientSurroundColor, "radialGradientSurroundColor");
            this.radialGradientSurroundColor.Name = "radialGradientSurroundColor";
            this.radialGradientSurroundColor.TabStop = false;
            this.radialGradientSurroundColor.ValueChanged += new System.EventHandler(this.colorEditors_SelectionChanged);
            // 
            // radialGradientCenterColor
            // 
            this.radialGradientCenterColor.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.radialGradientCenterColor, "radialGradientCenterColor");
            this.radialGradientCenterColor.Name = "radialGradientCenterColor";
            this.radialGradientCenterColor.TabStop = false;
            this.radialGradientCenterColor.ValueChanged += new System.EventHandler(this.colorEditors_SelectionChanged);
            // 
            // labelRadialGradientFocusScales
            // 
            resources.ApplyResources(appearance32, "appearance32");
            this.labelRadialGradientFocusScales.Appearance = appearance32;
            resources.ApplyResources(this.labelRadialGradientFocusScales, "labelRadialGradientFocusScales");
            this.labelRadialGradientFocusScales.Name = "labelRadialGradientFocusScales";
            this.labelRadialGradientFocusScales.StyleSetName = "lblEditor";
            // 
            // labelRadialGradientSurroundColor
            // 
            resources.ApplyResources(appearance33, "appearance33");
            this.labelRadialGradientSurroundColor.Appearance = appearance33;
            resources.ApplyResources(this.labelRadialGradientSurroundColor, "labelRadialGradientSurroundColor");
            this.labelRadialGradientSurroundColor.Name = "labelRadialGradientSurroundColor";
            this.labelRadialGradientSurroundColor.StyleSetName = "lblEditor";
            // 
            // labelRadialGradientCenterColor
            // 
            resources.ApplyResources(appearance34, "appearance34");
            this.labelRadialGradientCenterColor.Appearance = appearance34;
            resources.ApplyResources(this.labelRadialGradientCenterColor, "labelRadialGradientCenterColor");
            this.labelRadialGradientCenterColor.Name = "labelRadialGradientCenterColor";
            this.labelRadialGradientCenterColor.StyleSetName = "lblEditor";
            // 
            // hatchBrushGroupBox
            // 
            this.hatchBrushGroupBox.Controls.Add(this.hatchForeColor);
            this.hatchBrushGroupBox.Controls.Add(this.hatchBackColor);
            this.hatchBrushGroupBox.Controls.Add(this.labelHatchStyle);
            this.hatchBrushGroupBox.Controls.Add(this.labelHatchForeColor);
            this.hatchBrushGroupBox.Controls.Add(this.labelHatchBackColor);
            this.hatchBrushGroupBox.Controls.Add(this.hatchStyle);
            resources.ApplyResources(this.hatchBrushGroupBox, "hatchBrushGroupBox");
            this.hatchBrushGroupBox.Name = "hatchBrushGroupBox";
            this.hatchBrushGroupBox.StyleSetName = "popupEditor";
            // 
            // hatchForeColor
            // 
            this.hatchForeColor.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.hatchForeColor, "hatchForeColor");
            this.hatchForeColor.Name = "hatchForeColor";
            this.hatchForeColor.TabStop = false;
            this.hatchForeColor.ValueChanged += new System.EventHandler(this.colorEditors_SelectionChanged);
            // 
            // hatchBackColor
            // 
            this.hatchBackColor.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.hatchBackColor, "hatchBackColor");
            this.hatchBackColor.Name = "hatchBackColor";
            this.hatchBackColor.TabStop = false;
            this.hatchBackColor.ValueChanged += new System.EventHandler(this.colorEditors_SelectionChanged);
            // 
            // labelHatchStyle
            // 
            resources.ApplyResources(appearance35, "appearance35");
            this.labelHatchStyle.Appearance = appearance35;
            resources.ApplyResources(this.labelHatchStyle, "labelHatchStyle");
            this.labelHatchStyle.Name = "labelHatchStyle";
            this.labelHatchStyle.StyleSetName = "lblEditor";
            // 
            // labelHatchForeColor
            // 
            resources.ApplyResources(appearance36, "appearance36");
            this.labelHatchForeColor.Appearance = appearance36;
            resources.ApplyResources(this.labelHatchForeColor, "labelHatchForeColor");
            this.labelHatchForeColor.Name = "labelHatchForeColor";
            this.labelHatchForeColor.StyleSetName = "lblEditor";
            // 
            // labelHatchBackColor
            // 
            resources.ApplyResources(appearance37, "appearance37");
            this.labelHatchBackColor.Appearance = appearance37;
            resources.ApplyResources(this.labelHatchBackColor, "labelHatchBackColor");
            this.labelHatchBackColor.Name = "labelHatchBackColor";
            this.labelHatchBackColor.StyleSetName = "lblEditor";
            // 
            // hatchStyle
            // 
            this.hatchStyle.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            this.hatchStyle.LimitToList = true;
            resources.ApplyResources(this.hatchStyle, "hatchStyle");
            this.hatchStyle.Name = "hatchStyle";
            this.hatchStyle.Nullable = false;
            this.hatchStyle.SyncWithCurrencyManager = false;
            this.hatchStyle.TabStop = false;
            this.hatchStyle.ValueChanged += new System.EventHandler(this.colorEditors_SelectionChanged);
            // 
            // textureBrushGroupBox
            // 
            this.textureBrushGroupBox.Controls.Add(this.textureEndColor);
            this.textureBrushGroupBox.Controls.Add(this.textureStartColor);
            this.textureBrushGroupBox.Controls.Add(this.labelTextureStyle);
            this.textureBrushGroupBox.Controls.Add(this.labelTextureEndColor);
            this.textureBrushGroupBox.Controls.Add(this.labelTextureStartColor);
            this.textureBrushGroupBox.Controls.Add(this.textureStyle);
            resources.ApplyResources(this.textureBrushGroupBox, "textureBrushGroupBox");
            this.textureBrushGroupBox.Name = "textureBrushGroupBox";
            this.textureBrushGroupBox.StyleSetName = "popupEditor";
            // 
            // textureEndColor
            // 
            this.textureEndColor.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.textureEndColor, "textureEndColor");
            this.textureEndColor.Name = "textureEndColor";
            this.textureEndColor.TabStop = false;
            this.textureEndColor.ValueChanged += new System.EventHandler(this.colorEditors_SelectionChanged);
            // 
            // textureStartColor
            // 
            this.textureStartColor.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.textureStartColor, "textureStartColor");
            this.textureStartColor.Name = "textureStartColor";
            this.textureStartColor.TabStop = false;
            this.textureStartColor.ValueChanged += new System.EventHandler(this.colorEditors_SelectionChanged);
            // 
            // labelTextureStyle
            // 
            resources.ApplyResources(appearance38, "appearance38");
            this.labelTextureStyle.Appearance = appearance38;
            resources.ApplyResources(this.labelTextureStyle, "labelTextureStyle");
            this.labelTextureStyle.Name = "labelTextureStyle";
            this.labelTextureStyle.StyleSetName = "lblEditor";
            // 
            // labelTextureEndColor
            // 
            resources.ApplyResources(appearance39, "appearance39");
            this.labelTextureEndColor.Appearance = appearance39;
            resources.ApplyResources(this.labelTextureEndColor, "labelTextureEndColor");
            this.labelTextureEndColor.Name = "labelTextureEndColor";
            this.labelTextureEndColor.StyleSetName = "lblEditor";
            // 
            // labelTextureStartColor
            // 
            resources.ApplyResources(appearance40, "appearance40");
            this.labelTextureStartColor.Appearance = appearance40;
            resources.ApplyResources(this.labelTextureStartColor, "labelTextureStartColor");
            this.labelTextureStartColor.Name = "labelTextureStartColor";
            this.labelTextureStartColor.StyleSetName = "lblEditor";
            // 
            // textureStyle
            // 
            this.textureStyle.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            this.textureStyle.LimitToList = true;
            resources.ApplyResources(this.textureStyle, "textureStyle");
            this.textureStyle.Name = "textureStyle";
            this.textureStyle.Nullable = false;
            this.textureStyle.SyncWithCurrencyManager = false;
            this.textureStyle.TabStop = false;
            this.textureStyle.ValueChanged += new System.EventHandler(this.colorEditors_SelectionChanged);
            // 
            // multiStopLinearGradientBrushGroupBox
            // 
            this.multiStopLinearGradientBrushGroupBox.Controls.Add(this.multiStopLinearGradient);
            this.multiStopLinearGradientBrushGroupBox.Controls.Add(this.multiStopLinearGradienBrushGroupBoxAnglePanel);
            resources.ApplyResources(this.multiStopLinearGradientBrushGroupBox, "multiStopLinearGradientBrushGroupBox");
            this.multiStopLinearGradientBrushGroupBox.Name = "multiStopLinearGradientBrushGroupBox";
            this.multiStopLinearGradientBrushGroupBox.StyleSetName = "popupEditor";
            // 
            // multiStopLinearGradient
            // 
            this.multiStopLinearGradient.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.multiStopLinearGradient, "multiStopLinearGradient");
            this.multiStopLinearGradient.Name = "multiStopLinearGradient";
            this.multiStopLinearGradient.Property = null;
            this.multiStopLinearGradient.TabStop = false;
            this.multiStopLinearGradient.ValueChanged += new System.EventHandler(this.colorEditors_SelectionChanged);
            // 
            // multiStopLinearGradienBrushGroupBoxAnglePanel
            // 
            this.multiStopLinearGradienBrushGroupBoxAnglePanel.Controls.Add(this.multiStopLinearGradientAngle);
            this.multiStopLinearGradienBrushGroupBoxAnglePanel.Controls.Add(this.labelMultiStopLinearGradientAngle);
            resources.ApplyResources(this.multiStopLinearGradienBrushGroupBoxAnglePanel, "multiStopLinearGradienBrushGroupBoxAnglePanel");
            this.multiStopLinearGradienBrushGroupBoxAnglePanel.Name = "multiStopLinearGradienBrushGroupBoxAnglePanel";
            // 
            // multiStopLinearGradientAngle
            // 
            this.multiStopLinearGradientAngle.ButtonScrollBarStyleSetName = "btnComboScroll";
            this.multiStopLinearGradientAngle.ButtonScrollBarVisible = true;
            resources.ApplyResources(this.multiStopLinearGradientAngle, "multiStopLinearGradientAngle");
            this.multiStopLinearGradientAngle.Name = "multiStopLinearGradientAngle";
            // 
            // 
            // 
            this.multiStopLinearGradientAngle.NumericEditor.AlwaysInEditMode = true;
            this.multiStopLinearGradientAngle.NumericEditor.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("resource.Dock")));
            this.multiStopLinearGradientAngle.NumericEditor.FormatString = "###";
            this.multiStopLinearGradientAngle.NumericEditor.Location = ((System.Drawing.Point)(resources.GetObject("resource.Location")));
            this.multiStopLinearGradientAngle.NumericEditor.Name = "ultraNumericEditor1";
            this.multiStopLinearGradientAngle.NumericEditor.PromptChar = ' ';
            this.multiStopLinearGradientAngle.NumericEditor.Size = ((System.Drawing.Size)(resources.GetObject("resource.Size")));
            this.multiStopLinearGradientAngle.NumericEditor.TabIndex = ((int)(resources.GetObject("resource.TabIndex")));
            this.multiStopLinearGradientAngle.NumericEditor.Value = 360;
            this.multiStopLinearGradientAngle.NumericEditorScrollBarStyleSetName = "";
            this.multiStopLinearGradientAngle.ScrollBarIncrement = 1D;
            this.multiStopLinearGradientAngle.ScrollBarMax = 360D;
            this.multiStopLinearGradientAngle.ScrollBarMin = 0D;
            this.multiStopLinearGradientAngle.ScrollBarStyleSetName = "";
            this.multiStopLinearGradientAngle.TabStop = false;
            this.multiStopLinearGradientAngle.Value = 360D;
            this.multiStopLinearGradientAngle.ValueChanged += new System.EventHandler(this.colorEditors_SelectionChanged);
            // 
            // labelMultiStopLinearGradientAngle
            // 
            resources.ApplyResources(appearance41, "appearance41");
            this.labelMultiStopLinearGradientAngle.Appearance = appearance41;
            resources.ApplyResources(this.labelMultiStopLinearGradientAngle, "labelMultiStopLinearGradientAngle");
            this.labelMultiStopLinearGradientAngle.Name = "labelMultiStopLinearGradientAngle";
            this.labelMultiStopLinearGradientAngle.StyleSetName = "lblEditor";
            // 
            // multiStopRadialGradient
            // 
            this.multiStopRadialGradient.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.multiStopRadialGradient, "multiStopRadialGradient");
            this.multiStopRadialGradient.Name = "multiStopRadialGradient";
            this.multiStopRadialGradient.Property = null;
            this.multiStopRadialGradient.TabStop = false;
            this.multiStopRadialGradient.ValueChanged += new System.EventHandler(this.colorEditors_SelectionChanged);
            // 
            // multiStopRadialGradientBrushGroupBox
            // 
            this.multiStopRadialGradientBrushGroupBox.Controls.Add(this.multiStopRadialGradient);
            this.multiStopRadialGradientBrushGroupBox.Controls.Add(this.multiStopRadialGradienBrushGroupBoxFocusScalesPanel);
            resources.ApplyResources(this.multiStopRadialGradientBrushGroupBox, "multiStopRadialGradientBrushGroupBox");
            this.multiStopRadialGradientBrushGroupBox.Name = "multiStopRadialGradientBrushGroupBox";
            this.multiStopRadialGradientBrushGroupBox.StyleSetName = "popupEditor";
            // 
            // multiStopRadialGradienBrushGroupBoxFocusScalesPanel
            // 
            this.multiStopRadialGradienBrushGroupBoxFocusScalesPanel.Controls.Add(this.multiStopRadialGradientFocusScalesButton);
            this.multiStopRadialGradienBrushGroupBoxFocusScalesPanel.Controls.Add(this.labelMultiStopRadialGradientFocusScales);
            resources.ApplyResources(this.multiStopRadialGradienBrushGroupBoxFocusScalesPanel, "multiStopRadialGradienBrushGroupBoxFocusScalesPanel");
            this.multiStopRadialGradienBrushGroupBoxFocusScalesPanel.Name = "multiStopRadialGradienBrushGroupBoxFocusScalesPanel";
            // 
            // multiStopRadialGradientFocusScalesButton
            // 
            resources.ApplyResources(this.multiStopRadialGradientFocusScalesButton, "multiStopRadialGradientFocusScalesButton");
            this.multiStopRadialGradientFocusScalesButton.Name = "multiStopRadialGradientFocusScalesButton";
            this.multiStopRadialGradientFocusScalesButton.StyleSetName = "btnFocusScales";
            this.multiStopRadialGradientFocusScalesButton.TabStop = false;
            this.multiStopRadialGradientFocusScalesButton.Click += new System.EventHandler(this.focusScales_ButtonClick);
            // 
            // labelMultiStopRadialGradientFocusScales
            // 
            resources.ApplyResources(appearance42, "appearance42");
            this.labelMultiStopRadialGradientFocusScales.Appearance = appearance42;
            resources.ApplyResources(this.labelMultiStopRadialGradientFocusScales, "labelMultiStopRadialGradientFocusScales");
            this.labelMultiStopRadialGradientFocusScales.Name = "labelMultiStopRadialGradientFocusScales";
            this.labelMultiStopRadialGradientFocusScales.StyleSetName = "lblEditor";
            // 
            // relativeBoundsPopupButton
            // 
            resources.ApplyResources(this.relativeBoundsPopupButton, "relativeBoundsPopupButton");
            this.relativeBoundsPopupButton.Name = "relativeBoundsPopupButton";
            this.relativeBoundsPopupButton.PopupItemKey = "relativeBounds1";
            this.relativeBoundsPopupButton.PopupItemProvider = this.relativeBoundsPopupControlContainer;
            this.relativeBoundsPopupButton.Click += new System.EventHandler(this.relativeBoundsPopupButton_Click);
            this.relativeBoundsPopupButton.DroppingDown += new System.ComponentModel.CancelEventHandler(this.relativeBoundsPopupButton_DroppingDown);
            // 
            // relativeBoundsPopupControlContainer
            // 
            this.relativeBoundsPopupControlContainer.PopupControl = this.relativeBounds1;
            // 
            // relativeBounds1
            // 
            resources.ApplyResources(this.relativeBounds1, "relativeBounds1");
            this.relativeBounds1.Name = "relativeBounds1";
            // 
            // BrushEditor
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.relativeBounds1);
            this.Controls.Add(this.relativeBoundsPopupButton);
            this.Controls.Add(this.multiStopRadialGradientBrushGroupBox);
            this.Controls.Add(this.multiStopLinearGradientBrushGroupBox);
            this.Controls.Add(this.textureBrushGroupBox);
            this.Controls.Add(this.hatchBrushGroupBox);
            this.Controls.Add(this.radialGradientBrushGroupBox);
            this.Controls.Add(this.linearGradientBrushGroupBox);
            this.Controls.Add(this.brushSelectorPopup);
            this.Controls.Add(this.brushSelector);
            this.Name = "BrushEditor";
            this.Load += new System.EventHandler(this.BrushEditor_Load);
            ((System.ComponentModel.ISupportInitialize)(this.brushSelector)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.linearGradientBrushGroupBox)).EndInit();
            this.linearGradientBrushGroupBox.ResumeLayout(false);
            this.linearGradientBrushGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.linearGradientStyle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radialGradientBrushGroupBox)).EndInit();
            this.radialGradientBrushGroupBox.ResumeLayout(false);
            this.radialGradientBrushGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.hatchBrushGroupBox)).EndInit();
            this.hatchBrushGroupBox.ResumeLayout(false);
            this.hatchBrushGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.hatchStyle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textureBrushGroupBox)).EndInit();
            this.textureBrushGroupBox.ResumeLayout(false);
            this.textureBrushGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textureStyle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.multiStopLinearGradientBrushGroupBox)).EndInit();
            this.multiStopLinearGradientBrushGroupBox.ResumeLayout(false);
            this.multiStopLinearGradienBrushGroupBoxAnglePanel.ResumeLayout(false);
            this.multiStopLinearGradienBrushGroupBoxAnglePanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.multiStopLinearGradientAngle.NumericEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.multiStopRadialGradientBrushGroupBox)).EndInit();
            this.multiStopRadialGradientBrushGroupBox.ResumeLayout(false);
            this.multiStopRadialGradienBrushGroupBoxFocusScalesPanel.ResumeLayout(false);
            this.multiStopRadialGradienBrushGroupBoxFocusScalesPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        internal class BrushSelectorPopupDrawFilter : IUIElementDrawFilter
        {
            private BrushEditor _Editor;

            internal BrushSelectorPopupDrawFilter(BrushEditor editor)
            {
                this._Editor = editor;
            }

            private BrushEditor Editor
            {
                get { return this._Editor; }
            }

            bool IUIElementDrawFilter.DrawElement(DrawPhase drawPhase, ref UIElementDrawParams drawParams)
            {
                if (drawParams.Element == null || this.Editor == null || this.Editor.BrushElement == null)
                    return false;

                // get the brush to use for this control
                using (Brush brush = this.Editor.BrushElement.GetBrush(drawParams.Element.Rect))
                {
                    if (brush != null)
                    {
                        drawParams.Graphics.FillRectangle(brush, drawParams.Element.Rect);
                        return true;
                    }
                    return false;
                }
            }

            DrawPhase IUIElementDrawFilter.GetPhasesToFilter(ref UIElementDrawParams drawParams)
            {
                // Filter the drawing of the image element inside the split button so that 
                // the brush can be drawn in its place.
                if (drawParams.Element is ImageAndTextUIElementEx && drawParams.Element.Parent is SplitButtonUIElement )
                {
                    return DrawPhase.BeforeDrawElement;
                }

                return DrawPhase.None;
            }
        }
    }
}
