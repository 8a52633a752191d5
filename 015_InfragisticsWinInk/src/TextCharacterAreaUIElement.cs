using System.Drawing;
using System.Windows.Forms;

using Infragistics.Shared;

namespace Infragistics.Win.Ink
{
	/// <summary>
	/// Lays out one fixed-width character cell per character of the editor text, plus one extra
	/// cell after the last character.
	/// </summary>
	public class TextCharacterAreaUIElement : UIElement
	{
		#region Private Variables
		private AccessibleObject accessibleObject;
		#endregion //Private Variables

		public TextCharacterAreaUIElement(UIElement parent)
			: base(parent)
		{
		}

		#region Overrides
		/// <summary>
		/// Left empty so that no back color is painted behind the cells.
		/// </summary>
		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
		}

		/// <summary>
		/// Left empty so that no background image is painted either.
		/// </summary>
		protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
		{
		}

		public override bool IsAccessibleElement
		{
			get
			{
				return true;
			}
		}

		public override AccessibleObject AccessibilityInstance
		{
			get
			{
				// Created on first request and reused after that, so every caller gets the same
				// accessible object.
				if (this.accessibleObject == null)
					this.accessibleObject = this.UltraPenInputPanel.CreateAccessibilityInstance(this);

				return this.accessibleObject;
			}
		}

		protected override void PositionChildElements()
		{
			Rectangle rect = this.RectInsideBorders;
			Rectangle childRect = new Rectangle(0,0,0,0);

			UIElementsCollection childElements = this.ChildElements;

            // We need to dirty this collection here because someone could have subscribed to the
            // ChildElementsCollectionDirted event of this item and then used a transition to animate
            // and repositioning of its child elements. At the next draw, the child element
            // positionChildElements code would be called again and we would get a different
            // number of items than we were setting unless we clear the collection.
            //
            this.childElementsCollection = null;

			int cellLeft = rect.Left;
			// Cells start 8 pixels below the top of the area inside the borders.
			int cellTop = rect.Top + 8;

			// Now add child elements to represent each character.
			for ( int i = 0; i <= this.TextEditor.Text.Length; i++ )
			{
				// Get an existing element to use, or create a new one the first time thru
				CharacterCellUIElement element = (CharacterCellUIElement)UIElement.ExtractExistingElement(childElements, typeof(CharacterCellUIElement), true);

				if ( element == null )
					element = new CharacterCellUIElement( this, i );
				else
					element.Initialize(i);

				childRect.X = cellLeft;
				childRect.Y = cellTop;
				// One pixel taller than the measured character, which matches
				// TextEditor.CharacterCellSize.
				childRect.Height = this.TextEditor.CharacterSize.Height + 1;
				childRect.Width = this.TextEditor.CharacterSize.Width;

				// Set its rect.
				element.Rect = childRect;

				// Add this element to our childElements collection.
				this.ChildElements.Add( element );

				// Cells sit edge to edge. The fourth cell with a width of 13 starts 39 pixels
				// right of the left edge.
				cellLeft += childRect.Width;
			}
		}
		#endregion

		#region Internal Properties
		internal TextEditor TextEditor
		{
			// Throws if the control is not an UltraPenInputPanelBase, because UltraPenInputPanel
			// is then null.
			get { return this.UltraPenInputPanel.TextEditor; }
		}

		internal UltraPenInputPanelBase UltraPenInputPanel
		{
			get { return this.Control as UltraPenInputPanelBase; }
		}
		#endregion
	}
}
