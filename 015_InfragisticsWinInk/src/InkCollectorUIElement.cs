using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win;

namespace Infragistics.Win.Ink
{
    /// <summary>
    /// The UI element for the ink collection header element
    /// </summary>
    public class InkCollectorUIElement : RoundedRectUIElement
    {
        #region CTors

        /// <summary>
        /// Creates a new instance of the <see cref="UIElement"/> class.
        /// </summary>
        /// <param name="parent">Parent element.</param>
        internal InkCollectorUIElement(UIElement parent)
            : base(parent)
        {
        }
        #endregion //CTors

        #region Base class overrides

            #region DrawForeground
        /// <summary>
        /// Draws the element.
        /// </summary>
        protected override void DrawForeground(ref UIElementDrawParams drawParams)
        {
            // call base first
            base.DrawForeground(ref drawParams);

            // The middle line uses the border colour so it matches the rounded border drawn by the
            // base class.
            Pen pen = drawParams.GetPen(DrawCache.PenType.Default, drawParams.AppearanceData.BorderColor);

            // draw the text middleline
            drawParams.Graphics.DrawLine(pen, UltraPenInputPanelBase.INKCOLLECTOR_TEXTMIDLINE_START, UltraPenInputPanelBase.INKCOLLECTOR_TEXTMIDLINE_END);
        }
            #endregion //DrawForeground	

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

            this.UltraPenInputPanel.ResolveInkCollectorAppearance(ref appearance, ref requestedProps);
        }


            #endregion //InitAppearance

            #region PositionChildElements
        /// <summary>
        /// Positions the child elements of this element.
        /// </summary>
		protected override void PositionChildElements()
        {
            // When recognition is unavailable a centred notice fills the area; once added it is
            // reused on later passes and not re-sized.
            if (!this.UltraPenInputPanel.IsInkRecognitionAvailable)
            {
                TextUIElement textUIElement = UIElement.ExtractExistingElement(this.ChildElements, typeof(TextUIElement), false) as TextUIElement;

                if (textUIElement == null)
                {
                    textUIElement = new TextUIElement(this, Shared.SR.GetString("InkCollector_RecognitionNotAvailable"));

                    textUIElement.Rect = this.RectInsideBorders;

                    textUIElement.TextHAlign = HAlign.Center;
                    textUIElement.TextVAlign = VAlign.Middle;

                    this.ChildElements.Add(textUIElement);
                }
            }

            // This lookup result is never used; the element's only children come from the branch
            // above.
            CommandButtonUIElement buttonUIElement = UIElement.ExtractExistingElement(this.ChildElements, typeof(CommandButtonUIElement), false) as CommandButtonUIElement;
        }
            #endregion //PositionChildElements	

        #endregion //Base class overrides

        #region Private Properties

        /// <summary>
        /// Null when the element is hosted by any other control type; InitAppearance checks for
        /// that, but PositionChildElements does not.
        /// </summary>
        internal UltraPenInputPanelBase UltraPenInputPanel { get { return this.Control as UltraPenInputPanelBase; } }
        #endregion //Private Properties
    }
}
