/*
 * Root element of the pen input panel, a rounded rectangle whose appearance comes from the panel.
 * Each PositionChildElements pass sets the current children aside and builds a new set: a text
 * area (TextAreaUIElement in Large editing mode, MaskAreaUIElement otherwise) and an input area
 * (KeyboardAreaUIElement for keyboard input or Boxed editing, InkAreaUIElement otherwise).
 * Children of the right types are reused from the old set and told to lay out again; anything left
 * in the old set is disposed. Choosing the input area also clears collected strokes and sets the
 * ink collectors' enabled state through the panel's InkCollectorManager.
 */
using System.Windows.Forms;
using System.Drawing;

using Infragistics.Win;
using Infragistics.Win.Ink;

namespace Infragistics.Win.Ink
{
    /// <summary>
    /// The UI element for the UltraPenInputPanel.
    /// </summary>
    public class MainAreaUIElement : RoundedRectUIElement
    {
        #region Private Members

        /// <summary>
        /// Created on the first read of AccessibilityInstance and returned unchanged on every later
        /// read.
        /// </summary>
        private AccessibleObject accessibleObject;

        #endregion //Private Members

        #region CTORs

        /// <summary>
        /// Creates a new instance of the <see cref="RoundedRectUIElement"/> class.
        /// </summary>
        /// <param name="parent">Parent element.</param>
        public MainAreaUIElement(UIElement parent) : base(parent) { } 
        #endregion //CTORs

        #region Base class overrides

            #region CornerRadius
		/// <summary>
		/// Corner radius.
		/// </summary>
		protected override int CornerRadius
		{
			get 
			{
				// A fixed radius for the rounded corners of the panel body.
				return 3; 
			}
		}
            #endregion //CornerRadius	
            
            #region InitAppearance

        /// <summary>
        /// Initializes the appearance structure with the element's color settings.
        /// </summary>
        /// <param name="appearance">AppearanceData</param>
		/// <param name="requestedProps">Properties being queried.</param>
        protected override void InitAppearance(
            ref Infragistics.Win.AppearanceData appearance,
			ref AppearancePropFlags requestedProps)
        {
            // get the owner's appearance settings for this type of element
            if (null == this.UltraPenInputPanel)
				return;

            // Nothing is set when the owning control is not an UltraPenInputPanelBase.
            this.UltraPenInputPanel.ResolveMainAreaAppearance(ref appearance, ref requestedProps);
        }

        #endregion //InitAppearance

		#region IsAccessibleElement

        /// <summary>
        /// Indicates whether this element represents an accessible item.
        /// </summary>
        public override bool IsAccessibleElement
        {
            // Always reported as accessible.
            get { return true; }
        }
		#endregion //IsAccessibleElement	

		#endregion //Base class overrides

        #region Base Class Overrides

		#region AccessibilityInstance

        /// <summary>
        /// Returns an AccessibleObject associated with the UIElement.
        /// </summary>
        public override AccessibleObject AccessibilityInstance
        {
            get
            {
                // Built lazily by the panel with this element as its argument.
                if (this.accessibleObject == null)
                    this.accessibleObject = this.UltraPenInputPanel.CreateAccessibilityInstance(this);

                return this.accessibleObject;
            }
        }

		#endregion //AccessibilityInstance
	
		#region PositionChildElements
        /// <summary>
        /// Positions the child elements of this element.
        /// </summary>
		protected override void PositionChildElements()
        {
            // The current children are held aside and the field cleared, so the Add calls below
            // fill a fresh collection; only elements taken back from this old set are kept.
            UIElementsCollection oldChildElementsCollection = this.childElementsCollection;
            this.childElementsCollection = null;

            // First, we create the appropriate text editing area.
            if (this.UltraPenInputPanel.EditingMode == EditingMode.Large)
            {
                // An existing text area is reused instead of being rebuilt, keeping its state
                // across layout passes.
                TextAreaUIElement textAreaUIElement = UIElement.ExtractExistingElement(oldChildElementsCollection, typeof(TextAreaUIElement), true) as TextAreaUIElement;

                if (textAreaUIElement == null)
                {
                    textAreaUIElement = new TextAreaUIElement(this);
                    // New text areas are placed at the panel's fixed text area position and size;
                    // reused ones keep the rectangle they already had.
                    textAreaUIElement.Rect = new Rectangle(UltraPenInputPanelBase.TEXTAREA_LOCATION, UltraPenInputPanelBase.TEXTAREA_SIZE);
                }
                else
                    textAreaUIElement.DirtyChildElements();

                // The text area is added first, ahead of the input area.
                this.ChildElements.Add(textAreaUIElement);
            }
            else
            {
                // Any editing mode other than Large uses the mask area, which takes the same
                // position and size as the large text area.
                MaskAreaUIElement maskAreaUIElement = UIElement.ExtractExistingElement(oldChildElementsCollection, typeof(MaskAreaUIElement), true) as MaskAreaUIElement;

                if (maskAreaUIElement == null)
                {
                    maskAreaUIElement = new MaskAreaUIElement(this);
                    maskAreaUIElement.Rect = new Rectangle(UltraPenInputPanelBase.TEXTAREA_LOCATION, UltraPenInputPanelBase.TEXTAREA_SIZE);
                }
                else
                    maskAreaUIElement.DirtyChildElements();

                this.ChildElements.Add(maskAreaUIElement);
            }

            // Then, we create the appropriate input area.
            if (this.UltraPenInputPanel.InputMode_Protected == InputMode.Keyboard || this.UltraPenInputPanel.EditingMode == EditingMode.Boxed)
            {
                // The keyboard appears for keyboard input and also for Boxed editing whatever the
                // input mode, the same test KeyboardAreaUIElement uses for IsElementDrawn.
                KeyboardAreaUIElement keyboardAreaUIElement = UIElement.ExtractExistingElement(oldChildElementsCollection, typeof(KeyboardAreaUIElement), true) as KeyboardAreaUIElement;

                if (keyboardAreaUIElement == null)
                {
                    keyboardAreaUIElement = new KeyboardAreaUIElement(this);
                    keyboardAreaUIElement.Rect = new Rectangle(UltraPenInputPanelBase.KEYBOARDAREA_LOCATION, UltraPenInputPanelBase.KEYBOARDAREA_SIZE);
                }
                else
                    keyboardAreaUIElement.DirtyChildElements();

                this.ChildElements.Add(keyboardAreaUIElement);

                // Strokes are cleared and both collectors disabled while the keyboard is shown.
                // The manager queues these changes rather than applying them at once, and the
                // gesture panel is hidden.
                this.UltraPenInputPanel.InkCollector.Ink.Strokes.Clear();
                this.UltraPenInputPanel.InkCollectorManager.SetEnabled(this.UltraPenInputPanel.InkCollector, false);
                this.UltraPenInputPanel.InkCollectorManager.SetEnabled(this.UltraPenInputPanel.GestureInkCollector, false);
                this.UltraPenInputPanel.GesturePanelControl.Visible = false;
            }
            else
            {
                // Otherwise the ink area is shown in the input slot.
                InkAreaUIElement inkAreaUIElement = UIElement.ExtractExistingElement(oldChildElementsCollection, typeof(InkAreaUIElement), true) as InkAreaUIElement;

                if (inkAreaUIElement == null)
                {
                    inkAreaUIElement = new InkAreaUIElement(this);
                    inkAreaUIElement.Rect = new Rectangle(UltraPenInputPanelBase.INKAREA_LOCATION, UltraPenInputPanelBase.INKAREA_SIZE);
                }
                else
                    inkAreaUIElement.DirtyChildElements();

                this.ChildElements.Add(inkAreaUIElement);

                this.UltraPenInputPanel.InkCollector.Ink.Strokes.Clear();
                // The main collector is only enabled when ink recognition is available; otherwise
                // it is disabled, with strokes cleared in either case.
                this.UltraPenInputPanel.InkCollectorManager.SetEnabled(this.UltraPenInputPanel.InkCollector, this.UltraPenInputPanel.IsInkRecognitionAvailable);
            }

            // Dispose any leftover previous children.
            if (oldChildElementsCollection != null)
            {
                // Everything still in the old set was not reused and is disposed; null entries are
                // skipped.
                for (int i = 0; i < oldChildElementsCollection.Count; i++)
                {
                    UIElement oldChildElement = oldChildElementsCollection[i];
                    if (oldChildElement != null)
                        oldChildElement.Dispose();
                }
            }
        }
            #endregion //PositionChildElements	

        #endregion //Base Class Overrides

        #region Private/Internal Properties

        /// <summary>
        /// Null when the owning control is not an UltraPenInputPanelBase.
        /// </summary>
        internal UltraPenInputPanelBase UltraPenInputPanel { get { return this.Control as UltraPenInputPanelBase; } }
        
        #endregion //Private/Internal Properties
    }
}
