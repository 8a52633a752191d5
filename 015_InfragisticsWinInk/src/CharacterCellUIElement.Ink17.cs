#region Using directives

using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using System.ComponentModel;

#endregion //Using directives

namespace Infragistics.Win.Ink
{
	/// <summary>
	/// Represents a single character column in the text area.  
	/// </summary>
	public class CharacterCellUIElement : UIElement, ISelectableItem
	{
		#region Member Variables

		/// <summary>
		/// -1 means the cell shows no character. Initialize can point the same element at another
		/// index, so the cell can be reused.
		/// </summary>
		private int characterIndex = -1;

		// Added member variables for the accessible object.
		//
		private AccessibleObject accessibleObject;

		#endregion //Member Variables

		#region Constructor

		/// <summary>
		/// Initializes a new instance of <see cref="CharacterCellUIElement"/>.
		/// </summary>
		/// <param name="parent">The parent UIElement</param>
		/// <param name="characterIndex">Index of the character this UIElement represents.</param>
		public CharacterCellUIElement( UIElement parent, int characterIndex ) : base(parent)
		{
			this.characterIndex = characterIndex;
		}
		#endregion //Constructor

		#region Properties

		#region public
        
		/// <summary>
		/// Index of the character this element represents. -1 if no character is displayed.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public int CharacterIndex
		{
			get
			{
				return this.characterIndex;
			}
		}
        

		/// <summary>
		/// Indicates whether the character this element represents is selected.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public virtual bool Selected
		{
			get
			{
				return this.TextEditor.GetIsCharacterInSelection( this.characterIndex );
			}
		}

		/// <summary>
		/// Returns the selectable item this element represents.
		/// </summary>
		public override ISelectableItem SelectableItem
		{
			get
			{
				return this;
			}
		}

		#region AccessibilityInstance

		/// <summary>
		/// Indicates whether the element is accessible.
		/// </summary>
		public override bool IsAccessibleElement
		{
			get
			{
				return true;
			}
		}
        
		/// <summary>
		/// Returns AccessibleObject instance corresponding to this UIElement
		/// </summary>
		public override AccessibleObject AccessibilityInstance
		{
			get
			{	
				if ( null == this.accessibleObject )
				{
					this.accessibleObject = this.UltraPenInputPanel.CreateAccessibilityInstance( this );
				}

				return this.accessibleObject;
			}
		}
		#endregion // AccessibilityInstance

		#region GetContext

		/// <summary>
		/// Returns context of the UIElement specified by the type parameter or null.
		/// </summary>
		/// <param name="type">Type of context</param>
		/// <param name="checkParentElementContexts">Indicates whether to use contexts associated with parent UIElements as well.</param>
		/// <returns>Context object corresponding to the type parameter or null if one couldn't be found.</returns>
		public override object GetContext( Type type, bool checkParentElementContexts )
		{
			// Both int and long requests return the character index, boxed as int.
			if ( typeof( int ) == type || typeof( long ) == type )
				return this.characterIndex;

			return base.GetContext( type, checkParentElementContexts );
		}

		#endregion // GetContext

		#endregion // public

		#region protected
        
		/// <summary>
		/// Called by the framework after the element's <see cref="AppearanceData"/> has been initialized.
		/// </summary>
		/// <param name="appearance">The AppearanceData to initialize.</param>
		/// <param name="requestedProps">The AppearanceDataFlags indicating which properties are being resolved.</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// The cell is flagged as the caret cell when its index equals SelStart, whatever the
			// selection length.
			this.UltraPenInputPanel.ResolveCharacterCellAppearance( ref appearance, ref requestedProps,
				this.Selected,
				true,
				this.CharacterIndex == this.TextEditor.SelStart,
				false );
		}
        
        
		/// <summary>
		/// Processes MouseDown messages.
		/// </summary>
		/// <returns>
		/// True if the key was consumed by this element otherwise false.
		///</returns>
		protected override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, 
			ref UIElement captureMouseForElement )
		{
			bool retValue = base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );

			// If the user left clicks on this element then set the selection to this
			// character.
			//
			if ( ( e.Button & MouseButtons.Left ) == MouseButtons.Left )
			{
				this.TextEditor.SelStart = this.characterIndex;
				this.TextEditor.SelLength = 0;
			}

			return retValue;
		}
        
		/// <summary>
		/// Draws the element foreground.
		/// </summary>
		/// <param name="drawParams">Element being drawn</param>
		protected override void DrawForeground(ref UIElementDrawParams drawParams)
		{
			base.DrawForeground( ref drawParams );

			Rectangle rect = this.RectInsideBorders;


			// An empty string means nothing is drawn in the cell, though the caret triangle is
			// still drawn.
			string c = this.TextEditor.GetCharacterAt( this.characterIndex );

			if ( c != string.Empty )
			{
				char[] unicodeCharArray = c.ToCharArray( 0, 1 );
				// Characters below 0x20 are control characters. They are drawn as a narrow box 4
				// pixels wide, centred and two thirds of the cell height, e.g. a 20x30 cell gives
				// a box at x+8 that is 20 high.
				if ( unicodeCharArray[0] < 0x20 )
				{
					Pen pen = drawParams.GetPen( Infragistics.Win.DrawCache.PenType.ItemAreaBorder, drawParams.AppearanceData.ForeColor );
					Rectangle rect2 = rect;
					rect2.X += ( rect2.Width / 2 ) - 2;
					rect2.Width = 4;
					rect2.Height = rect2.Height * 2 / 3;

					drawParams.Graphics.DrawRectangle( pen, rect2 );
				}
				else
				{
					// Draw the character
					//
					drawParams.Graphics.DrawString( c, this.TextEditor.Font,
						drawParams.TextBrush, rect.X + 2, rect.Y );
				}
			}


			// Figure out the three points of the little triangle that would point
			// to the bottom of the column the caret is in. Just below the character
			// cell below the line it is on.
			//
			int left = rect.X;
			// The triangle sits 2 pixels above the cell bottom. It is 6 wide with its apex 3 up,
			// at left+3.
			int bottom = rect.Bottom - 2;

			System.Drawing.Point[] bottomTrianglePoints = new Point[] {
				new Point( left, bottom ),
				new Point( left + 6, bottom ),
				new Point( left + 3, bottom - 3 ) };

			CharacterCellUIElement.DrawCaretTriangle( bottomTrianglePoints, this.characterIndex, this.TextEditor, drawParams );
		}


		#endregion // protected

		#region internal
        
		/// <summary>
		/// With a selection, cells in the selection are filled red. With no selection, only the
		/// caret cell is filled light green. Filled triangles get a WindowText outline; unfilled
		/// ones get a GrayText outline.
		/// </summary>
		internal static void DrawCaretTriangle( System.Drawing.Point[] points,				
			int characterIndex, TextEditorBase textEditor, UIElementDrawParams drawParams )
		{
			System.Drawing.Brush brush = null;
			if ( textEditor.SelLength > 0 )
			{
				if ( textEditor.GetIsCharacterInSelection( characterIndex ) )
					brush = System.Drawing.Brushes.Red;
			}
			else
			{
				if ( characterIndex == textEditor.SelStart )
					brush = System.Drawing.Brushes.LightGreen;
			}

			if ( null != brush )
				drawParams.Graphics.FillPolygon( brush, points );					
													

			Pen borderPen = null;
			if ( null == brush )
				borderPen = drawParams.GetPen( Infragistics.Win.DrawCache.PenType.ItemAreaBorder, System.Drawing.SystemColors.GrayText );
			else
				borderPen = drawParams.GetPen( Infragistics.Win.DrawCache.PenType.ItemAreaBorder, System.Drawing.SystemColors.WindowText );

			drawParams.Graphics.DrawPolygon( borderPen, points );
		}

		#endregion // internal

		#region Private/Internal

		internal TextEditor TextEditor
		{
			get
			{
				return this.UltraPenInputPanel.TextEditor;
			}
		}

		internal UltraPenInputPanelBase UltraPenInputPanel
		{
			get
			{
				return this.Control as UltraPenInputPanelBase;
			}
		}

		internal void Initialize( int characterIndex )
		{
			this.characterIndex = characterIndex;
		}

		#endregion // Private/Internal

		#endregion //Properties

		#region ISelectableItem

		bool ISelectableItem.IsSelectable
		{
			get
			{
				return true;
			}
		}

		bool ISelectableItem.IsSelected
		{
			get
			{
				return this.Selected;
			}
		}

		bool ISelectableItem.IsDraggable
		{
			get
			{
				return false;
			}
		}

		bool ISelectableItem.IsTabStop
		{
			get
			{
				return false;
			}
		}

		#endregion // ISelectableItem

		#region Nested Class (CharacterCellAccessibleObject)

		// Character Cell accessible object.
		//
		/// <summary>
		/// Represents an <see cref="CharacterCellUIElement"/> class that supports accessibility.
		/// </summary>
		protected internal class CharacterCellAccessibleObject : UIElementAccessibleObject
		{
			#region Constructor

			/// <summary>
			/// Initializes a new instance of <see cref="CharacterCellAccessibleObject"/>.
			/// </summary>
			/// <param name="character"><see cref="CharacterCellUIElement"/> for which to provide accessibility support.</param>
			public CharacterCellAccessibleObject( CharacterCellUIElement character )
				: base( character, AccessibleRole.Text,
				SR.GetString( "AccessibleNameTextCharacter" ) )
			{
			}

			#endregion // Constructor

			#region Props

			/// <summary>
			/// Returns a string that represents the accessible object’s value. 
			/// </summary>
			/// <value>The Text is a string representation of this CharacterCellUIElement.</value>
			/// <remarks>
			/// <p class="body">The string is supplied dynamically, as opposed to Name or Description, which are statically assigned.</p>
			/// </remarks>
			public override string Value
			{
				get
				{
					CharacterCellUIElement character = base.UIElement as CharacterCellUIElement;

					// Returns whatever GetCharacterAt yields for this index, including for -1.
					return character.TextEditor.GetCharacterAt( character.characterIndex );
				}

				// To avoid run-time error, added stub r/o implementation.
				set
				{
				}
			}
			#endregion // Props

			#region Select

			/// <summary>
			/// Selects or deselects the UIElement using the specified flags. 
			/// </summary>
			/// <param name="flags">Indicates one of the <see cref="AccessibleSelection"/> values specifying how to change the selection.</param>
			public override void Select( AccessibleSelection flags )
			{
				CharacterCellUIElement character = base.UIElement as CharacterCellUIElement;

				// The flags are tested in a fixed order and only the first match acts.
				// TakeSelection and TakeFocus both select exactly this one character.
				if ( 0 != ( flags & AccessibleSelection.TakeSelection ) )
				{
					character.TextEditor.SelStart = character.characterIndex;
					character.TextEditor.SelLength = 1;
				}
				else if ( 0 != ( flags & AccessibleSelection.ExtendSelection ) )
				{
					int selStart = character.TextEditor.SelStart;
					int cellCharIndex = character.characterIndex;

					// Extends from SelStart toward this cell. Going left, the cell becomes the new
					// start, e.g. SelStart 5 with cell 2 gives start 2, length 3. Going right, the
					// length excludes the cell itself, e.g. SelStart 2 with cell 5 gives length 3.
					if ( cellCharIndex < selStart )
					{
						character.TextEditor.SelStart = cellCharIndex;
						character.TextEditor.SelLength = selStart - cellCharIndex;
					}
					else
					{
						character.TextEditor.SelLength = cellCharIndex - selStart;
					}
				}
				else if ( 0 != ( flags & AccessibleSelection.RemoveSelection ) )
				{
					character.TextEditor.SelLength = 0;
				}
				else if ( 0 != ( flags & AccessibleSelection.TakeFocus ) )
				{
					character.TextEditor.SelStart = character.characterIndex;
					character.TextEditor.SelLength = 1;
				}
			}

			#endregion // Select

			#region State

			/// <summary>
			/// Gets the current state of the UIElement. 
			/// </summary>
			/// <value>The <see cref="AccessibleStates"/> enum member that represents the state of the UIElement. </value>
			/// <remarks>
			/// <p class="body">Queries the UIElement's states as indicated by AccessibleStates.  CharacterCellUIElements can
			/// be selected, multiselectable, focusable or focused.</p>
			/// </remarks>
			public override AccessibleStates State
			{
				get
				{
					AccessibleStates retVal = base.State;

					// Text character cells are multiselectable.
					retVal |= AccessibleStates.MultiSelectable;

					CharacterCellUIElement character = base.UIElement as CharacterCellUIElement;

					if ( character.Selected )
						retVal |= AccessibleStates.Selected;

					// Text character cells are focusable, however, the textEditor maintains the focus.
					// The keystroke focus is controlled through the character cell selection.
					//
					retVal |= AccessibleStates.Focusable;
					// Focus follows the panel's notion of the focused character, not real keyboard
					// focus, which stays with the text editor.
					if ( character.characterIndex == character.UltraPenInputPanel.GetFocusedAccessibleCharacterIndex( ) )
						retVal |= AccessibleStates.Focused;

					return retVal;
				}
			}

			#endregion // State
		}

		#endregion // Nested Class (CharacterCellAccessibleObject)
		
	}
}
