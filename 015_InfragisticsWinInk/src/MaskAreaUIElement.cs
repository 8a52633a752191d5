/*
 * Text area variant that holds a single MaskEditorUIElement for the panel's MaskEditor, created on
 * the first layout pass and only re-laid out on later passes.
 */
using System.Windows.Forms;
using System.Drawing;

using Infragistics.Win;
using Infragistics.Win.Ink;

namespace Infragistics.Win.Ink
{
    /// <summary>
    /// The UI element for the MaskEditor.
    /// </summary>
    public class MaskAreaUIElement : TextAreaUIElement
    {
        #region CTORs

        /// <summary>
        /// Creates a new instance of the <see cref="TextAreaUIElement"/> class.
        /// </summary>
        /// <param name="parent">Parent element.</param>
        public MaskAreaUIElement(UIElement parent) : base(parent) { } 
        #endregion //CTORs
        
        #region Base Class Overrides

			#region PositionChildElements
        /// <summary>
        /// Positions the child elements of this element.
        /// </summary>
		protected override void PositionChildElements()
        {
            // Only a lookup: the existing editor element stays in the collection.
            MaskEditorUIElement maskEditorUIElement = UIElement.ExtractExistingElement(this.ChildElements, typeof(MaskEditorUIElement), false) as MaskEditorUIElement;

            if (maskEditorUIElement == null)
            {
				maskEditorUIElement = new MaskEditorUIElement(this);

				// Width fits exactly the visible character cells: 20 cells of 12 pixels give 240
				// pixels; height is fixed.
				Size size = new Size(
					this.MaskEditor.MaxVisibleCharacterCells * this.MaskEditor.CharacterCellSize.Width, 
					UltraPenInputPanelBase.MASKTEXTEDITOR_SIZE.Height);
				maskEditorUIElement.Rect = new Rectangle(UltraPenInputPanelBase.MASKTEXTEDITOR_LOCATION, size);

				this.ChildElements.Add(maskEditorUIElement);
			}
			else
                maskEditorUIElement.DirtyChildElements();
		}
			#endregion //PositionChildElements	
        #endregion //Base Class Overrides

        #region Private/Internal Properties

        /// <summary>
        /// Forwards to the panel's MaskEditor on every read.
        /// </summary>
        internal MaskEditor MaskEditor { get { return this.UltraPenInputPanel.MaskEditor; } }
        
        #endregion //Private/Internal Properties
    }
}
