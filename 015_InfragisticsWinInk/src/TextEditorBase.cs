/*
 * Holds the editing state shared by the pen input editors: the text, the selection, a horizontal
 * scroll position counted in character cells, and undo/redo stacks whose contents are set by
 * subclasses. Selection setters clamp against the text length, and scroll setters clamp against
 * DisplayedTextLength and the visible cell count (edit width divided by cell width). Both kinds of
 * setter raise change events. Clipboard and delete operations go through the abstract SelText, so
 * a subclass decides how inserting or removing text updates its own structures. A horizontal
 * ScrollBarInfo is created lazily and feeds its scroll events back into ScrollPosition.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using Infragistics.Shared;

using InfragisticsWin = Infragistics.Win;
using UltraWinScrollBar = Infragistics.Win.UltraWinScrollBar;

namespace Infragistics.Win.Ink
{
	abstract internal class TextEditorBase
	{
		#region Fields

		private UltraPenInputPanelBase penInputPanel;
		private string text = string.Empty;
		private int editAreaWidth;
		private int selStart;
		private int selLength;
		/// <summary>
		/// Index of the first visible character cell.
		/// </summary>
		private int scrollPosition;
		private UltraWinScrollBar.ScrollBarInfo scrollBar;
		private ScrollEventHandler scrollHandler;
		/// <summary>
		/// Items are whatever objects the subclass's Undo and Redo push.
		/// </summary>
		private Stack undoStack = new Stack(10);
		private Stack redoStack = new Stack(10);
		private Font font;
		/// <summary>
		/// Empty until first measured by CharacterSize.
		/// </summary>
		private Size characterSize = Size.Empty;
		/// <summary>
		/// '\0' means no password masking.
		/// </summary>
		private char passwordChar;
		#endregion //Fields

		#region Constructor/Initializer
		internal TextEditorBase(UltraPenInputPanelBase penInputPanel, int editAreaWidth)
		{
			this.penInputPanel = penInputPanel;

			this.editAreaWidth = editAreaWidth;
		}
		#endregion

		#region Properties

		#region EditAreaWidth
		protected int EditAreaWidth
		{
			get { return this.editAreaWidth; }
		} 
		#endregion

		#region Font
		/// <summary>
		/// Built once and cached until Dispose. A fixed-pitch face gives every character the same
		/// width, which the one-cell-per-character layout relies on.
		/// </summary>
		protected internal Font Font
		{
			get 
			{ 
				if (this.font == null)
				{
					AppearanceData appearance = new AppearanceData();

					appearance.FontData.Name = "Courier New";
					appearance.FontData.SizeInPoints = 14f;
					appearance.FontData.Bold = DefaultableBoolean.False;
					appearance.FontData.Italic = DefaultableBoolean.False;
					appearance.FontData.Strikeout = DefaultableBoolean.False;
					appearance.FontData.Underline = DefaultableBoolean.False;

					this.font = appearance.CreateFont(this.penInputPanel.Font);
				}
				
				return this.font; 
			}
		} 
		#endregion Font	
	
		#region penInputPanel
		protected UltraPenInputPanelBase PenInputPanel
		{
			get { return this.penInputPanel; }
		} 
		#endregion //penInputPanel

		#region RedoStack
		protected Stack RedoStack
		{
			get { return this.redoStack; }
		} 
		#endregion

		#region UndoStack
		protected Stack UndoStack
		{
			get { return this.undoStack; }
		} 
		#endregion

		#endregion //Properties

		#region virtual Properties

		#region IsOkToCommitChanges
		/// <summary>
		/// Subclasses may override this; the base always allows committing.
		/// </summary>
		internal virtual bool IsOkToCommitChanges
		{
			get { return true; }
		} 
		#endregion

		#region SelLength
		internal virtual int SelLength
		{
			// Clamps lazily and writes the result back: with text length 5, SelStart 3 and a
			// stored length of 4, both the field and the result become 2.
			get { return this.selLength + this.SelStart > this.Text.Length ? this.selLength = this.Text.Length - this.SelStart : this.selLength; }

			set 
			{
				// Runs through the subclass hook, then clamps so the selection cannot pass the end
				// of the text. The event fires only when the stored length changes.
				int newSelLength = this.EditNewSelLength(value);

				if ( newSelLength != this.selLength )
				{
					this.selLength = newSelLength + this.SelStart > this.Text.Length ? this.Text.Length - this.SelStart : newSelLength;

					if ( this.OnSelectionChanged != null )
						this.OnSelectionChanged(this, EventArgs.Empty);
				}
			}
		} 
		#endregion

		#region Text
		/// <summary>
		/// A plain field here; setting it does not touch the selection or the stacks.
		/// </summary>
		internal virtual string Text
		{
			get { return this.text; }
			set { this.text = value; }
		} 
		#endregion

		#endregion virtual Properties

		#region abstract Properties

		#region CharacterCellSize
		/// <summary>
		/// This is the allocated area of each character, which may be larger than the character size if 
		/// the element also shows cursors and selection.
		/// </summary>
		internal abstract Size CharacterCellSize
		{
			get;
		}
		#endregion

		#region DisplayedTextLength
		/// <summary>
		/// Number of character cells the content takes up, which scroll limits and visibility
		/// checks use.
		/// </summary>
		internal abstract int DisplayedTextLength
		{
			get;
		}
		#endregion

		#region SelText
		/// <summary>
		/// The setter replaces the current selection with the value.
		/// </summary>
		internal abstract string SelText
		{
			get;
			set;
		}
		#endregion

		#endregion abstract Properties

		#region Public Properties

		#region CanCut
		internal bool CanCut
		{
			get 
			{ 
				// Masked text is never placed on the clipboard through cut.
				return this.SelLength > 0 && !this.HasPasswordChar; 
			}
		} 
		#endregion

		#region CanCopy
		internal bool CanCopy
		{
			get 
			{ 
				return this.SelLength > 0 && !this.HasPasswordChar; 
			}
		} 
		#endregion

		#region CanPaste
		internal bool CanPaste
		{
			get 
			{ 
				// Any clipboard failure counts as nothing to paste.
				try
				{
					IDataObject data = Clipboard.GetDataObject();
					return(data.GetDataPresent(typeof(string)));
				}
				catch
				{
				}

				return false;
			}
		} 
		#endregion

		#region CanUndo
		internal bool CanUndo
		{
			get { return this.undoStack.Count > 0; }
		} 
		#endregion

		#region CanRedo
		internal bool CanRedo
		{
			get { return this.redoStack.Count > 0; }
		} 
		#endregion

		#region CharacterSize
		/// <summary>
		/// Measured once from "W" with the cached font. A fixed fallback is used when no Graphics
		/// is available, and it is kept from then on.
		/// </summary>
		internal Size CharacterSize
		{
			get 
			{ 
				if ( this.characterSize == Size.Empty )
				{
					Graphics graphics = DrawUtility.GetCachedGraphics( this.penInputPanel );

					if ( graphics != null )
					{
						Size characterSize = graphics.MeasureString("W", this.Font).ToSize();

						DrawUtility.ReleaseCachedGraphics( graphics );

						this.characterSize = characterSize;
					}
					else
						this.characterSize = new Size(13, 13);
				}

				return this.characterSize;
			}
		} 
		#endregion

		#region HasPasswordChar
		internal bool HasPasswordChar
		{
			get { return this.passwordChar != '\0'; }
		} 
		#endregion

		#region LastVisibleCharacterPosition
		internal int LastVisibleCharacterPosition
		{
			get 
			{ 
				// One more than the last visible index, capped by the text.
				return Math.Min(this.ScrollPosition + this.MaxVisibleCharacterCells, this.DisplayedTextLength - 1); 
			}
		} 
		#endregion

		#region MaxVisibleCharacterCells
		/// <summary>
		/// Integer division drops a partial cell: a width of 200 with 11-pixel cells gives 18.
		/// </summary>
		internal int MaxVisibleCharacterCells
		{
			get { return this.EditAreaWidth / this.CharacterCellSize.Width; }
		} 
		#endregion

		#region PasswordChar
		internal char PasswordChar
		{
			get 
			{ 
				return this.passwordChar; 
			}
			set 
			{ 
				this.passwordChar = value; 
			}
		} 
		#endregion

		#region ScrollBar
		/// <summary>
		/// Created on first use.
		/// </summary>
		internal UltraWinScrollBar.ScrollBarInfo ScrollBar
		{
			get 
			{ 
				if ( this.scrollBar == null )
					this.CreateScrollBar();

				return this.scrollBar; 
			}
		} 
		#endregion

		#region ScrollPosition
		internal int ScrollPosition
		{
			get 
			{ 
				// The getter itself clamps down and stores the result when the text has shrunk.
				this.scrollPosition = Math.Min(this.scrollPosition, this.DisplayedTextLength);
				return this.scrollPosition;
			}
			set 
			{
				// Clamps to the range 0 to DisplayedTextLength, then VerifyScrollPosition pulls
				// back so the last page is full, and only then syncs the scroll bar and raises the
				// event.
				if ( value != this.scrollPosition )
				{
					this.scrollPosition = Math.Min(value, this.DisplayedTextLength);
					this.scrollPosition = Math.Max(0, this.scrollPosition);

					this.VerifyScrollPosition();

					this.ScrollBar.Value = this.scrollPosition;

					if ( this.OnScrollPositionChanged != null )
						this.OnScrollPositionChanged(this, EventArgs.Empty);
				}
			}
		} 
		#endregion ScrollPosition	
	
		#region SelStart
		internal int SelStart
		{
			get { return this.selStart; }
			set 
			{
				int oldSelStart = this.SelStart;

				int newSelStart = this.EditNewSelStart(oldSelStart, value);

				// Values outside 0 to Text.Length are ignored without error; SelLength is not
				// clamped here, but its getter clamps it later.
				if ( newSelStart != this.selStart && newSelStart <= this.Text.Length && newSelStart > -1 )
				{
					this.selStart = newSelStart;
	
					// Only this setter scrolls the caret into view; SetSelection does not.
					this.EnsureInsertionPointInView();

					if ( this.OnSelectionChanged != null )
						this.OnSelectionChanged(this, EventArgs.Empty);
				}
			}
		} 
		#endregion

		#endregion

		#region virtual Methods

		#region EditNewSelStart
		/// <summary>
		/// Allows us to perform any constraint checking we may want before applying an update to SelStart
		/// </summary>
		protected virtual int EditNewSelStart(int oldSelStart, int newSelStart)
		{
			return newSelStart;
		} 
		#endregion

		#region EditNewSelLength
		/// <summary>
		/// Allows us to perform any constraint checking we may want before applying an update to SelLength
		/// </summary>
		protected virtual int EditNewSelLength(int newSelLength)
		{
			return newSelLength;
		} 
		#endregion

		#region GetNextEditableCharacterIndex

		/// <summary>
		/// Gets the character index of the next location we can permit the insertion point to go to.
		/// </summary>
		/// <returns>Returns the next editable index or -1 if no more available.</returns>
		internal virtual int GetNextEditableCharacterIndex( int characterIndex )
		{
			// With length 5, index 3 gives 4 and index 4 gives -1, so the position after the text
			// is never returned.
			if ( characterIndex >= this.Text.Length - 1 )
				return -1;

			return characterIndex += 1;
		}
		#endregion

		#region GetPreviousEditableCharacterIndex

		/// <summary>
		/// Gets the character index of the prior location we can permit the insertion point to go to.
		/// </summary>
		/// <returns>Returns the prior editable index or -1 if no previous available.</returns>
		internal virtual int GetPreviousEditableCharacterIndex( int characterIndex )
		{
			if ( characterIndex < 1 )
				return -1;
			
			return characterIndex -= 1;		
		}
		#endregion

		#region Initialize
		internal virtual void Initialize(string text)
		{
			// Writes the field directly instead of going through the virtual Text setter, so a
			// subclass's undo logic does not run.
			this.text = text;
			this.SetSelection(this.text.Length, 0);
			this.ResetScrollBarMetrics();
			this.undoStack.Clear();
			this.redoStack.Clear();
		} 

		/// <summary>
		/// The extra arguments are not used here.
		/// </summary>
		internal virtual void Initialize(string text, EditorWithMask editorWithMask, EmbeddableUIElementBase embeddableElement)
		{ 
			this.Initialize(text);
		}
		#endregion			

		#region RemoveCharacterAt
		/// <summary>
		/// Removes a character (or if password characters are used, replaces with a password character) at a specified index.
		/// </summary>
		internal virtual string RemoveCharacterAt(int characterIndex)
		{
			if ( characterIndex < 0 || characterIndex > (this.Text.Length - 1) )
				return this.Text;

			// Writes the fields directly, skipping the edit hooks and selection events, so that
			// SelText removes exactly one character.
			this.selStart = characterIndex;
			this.selLength = 1;

			this.SelText = "";
		
			return this.Text;
		}
		#endregion			

		#endregion

		#region abstract Methods

		#region Redo
		internal abstract string Redo();
		#endregion

		#region Undo
		internal abstract string Undo();
		#endregion

		#endregion

		#region Methods

		#region ApplyNewText
		/// <summary>
		/// This method inserts an entire text string into the string currently being edited and return the updated string.
		/// </summary>
		/// <param name="newText"></param>
		internal string ApplyNewText(string newText)
		{
			this.SelText = newText;

			this.EnsureInsertionPointInView();
			
			return this.Text;
		}
		#endregion

		#region Copy
		internal bool Copy()
		{
			if (this.SelLength < 1)
				return false;

			try
			{
				// Passing false means the data does not stay on the clipboard after the
				// application exits.
				Clipboard.SetDataObject(this.SelText, false);

				return true;
			}
			catch
			{
			}

			return false;
		} 
		#endregion Copy

		#region Cut
		internal bool Cut()
		{
			// Text is deleted only after it has been copied successfully.
			if (this.Copy())
			{
				this.SelText = "";
				return true; 
			}
			return false;
		}
		#endregion

		#region Dispose
		internal void Dispose()
		{
			// The font is set to null so a later access builds it again.
			if (this.font != null)
			{
				this.font.Dispose();
				this.font = null;
			}

			if (this.scrollBar != null)
			{
				// Unhooks the cached handler before disposing the bar.
				this.scrollBar.Scroll -= this.ScrollHandler;
				this.scrollBar.Dispose();
			}
		} 
		#endregion

		#region EnsureInsertionPointInView
		internal void EnsureInsertionPointInView()
		{
			if ( !this.GetIsCharacterInView(this.SelStart) )
			{
				if (this.SelStart < this.ScrollPosition)
					this.ScrollPosition = this.SelStart;
				else
					this.ScrollPosition += this.SelStart - (this.ScrollPosition + this.MaxVisibleCharacterCells) + 1;
			}
		}		
		#endregion

		#region GetCharacterAt
		internal string GetCharacterAt(int characterIndex)
		{
			if (characterIndex < 0 || characterIndex > (this.Text.Length - 1))
				return string.Empty;

			// Every index shows the mask character when a password is in use.
			if (this.HasPasswordChar)
				return new String(this.PasswordChar, 1);

			return this.Text.Substring(characterIndex, 1);
		} 
		#endregion

		#region GetIsCharacterInSelection
		internal bool GetIsCharacterInSelection(int characterIndex)
		{
			return (characterIndex >= this.SelStart && characterIndex < (this.SelStart + this.SelLength));
		} 
		#endregion

		#region GetIsCharacterInView
		internal bool GetIsCharacterInView(int characterIndex)
		{
			return (characterIndex >= this.ScrollPosition && characterIndex < (this.ScrollPosition + this.MaxVisibleCharacterCells));
		} 
		#endregion

		#region Paste
		internal bool Paste()
		{
			if ( !this.CanPaste )
				return false;

			try
			{
				ApplyNewText(Clipboard.GetDataObject().GetData(typeof(string)) as string);

				return true;
			}
			catch
			{
			}

			return false;
		}
		#endregion

		#region SelectCharacter
		/// <summary>
		/// An index that is already selected returns true and leaves the selection as it is.
		/// </summary>
		internal bool SelectCharacter(int characterIndex)
		{
			if (characterIndex < 0 || characterIndex > (this.Text.Length - 1))
				return false;

			if (this.GetIsCharacterInSelection(characterIndex))
				return true;

			this.SelStart = characterIndex;
			this.SelLength = 1;

			return true;
		} 
		#endregion

		#region SelectCharacterRange
		/// <summary>
		/// Ends are inclusive and can come in either order: 7 and 4 give SelStart 4 and SelLength
		/// 4.
		/// </summary>
		internal bool SelectCharacterRange(int characterIndex1, int characterIndex2)
		{
			if (characterIndex1 < 0 || characterIndex1 > (this.Text.Length - 1))
				return false;

			if (characterIndex2 < 0 || characterIndex2 > (this.Text.Length - 1))
				return false;

			if (characterIndex1 <= characterIndex2)
			{
				// SelStart is set first because the SelLength setter clamps against the current
				// start.
				this.SelStart = characterIndex1;
				this.SelLength = characterIndex2 - characterIndex1 + 1;
			}
			else
			{
				this.SelStart = characterIndex2;
				this.SelLength = characterIndex1 - characterIndex2 + 1;
			}

			return true;
		} 
		#endregion

		#region SetSelection
		/// <summary>
		/// Applies start and length together and raises a single event. The start is applied first
		/// so the length clamps against it. If the start is rejected, the old start stays but the
		/// length is still applied.
		/// </summary>
		internal void SetSelection(int newSelStart, int newSelLength)
		{
			bool selectionChanged = false;

			int oldSelStart = this.SelStart;

			int editNewSelStart = this.EditNewSelStart(oldSelStart, newSelStart);
				
			if ( editNewSelStart != this.selStart && editNewSelStart <= this.Text.Length && editNewSelStart > -1 )
			{
				this.selStart = editNewSelStart;

				selectionChanged = true;
			}

			int editNewSelLength = this.EditNewSelLength(newSelLength);

			if ( editNewSelLength != this.selLength )
			{
				this.selLength = editNewSelLength + this.SelStart > this.Text.Length ? this.Text.Length - this.SelStart : editNewSelLength;

				selectionChanged = true;
			}

			if ( selectionChanged )
			{
				// Only keeps the last page full; the caret is not scrolled into view.
				this.VerifyScrollPosition();

				if ( this.OnSelectionChanged != null )
					this.OnSelectionChanged(this, EventArgs.Empty);
			}
		} 
		#endregion

		#region AddCharacterToSelection
		/// <summary>
		/// Grows the selection until it includes characterIndex. If nothing is selected, that
		/// character alone is selected.
		/// </summary>
		protected bool AddCharacterToSelection(int characterIndex)
		{
			if (characterIndex < 0 || characterIndex > (this.Text.Length - 1))
				return false;

			if (this.SelLength < 1)
			{
				this.SelectCharacter(characterIndex);
				return true;
			}

			if (this.GetIsCharacterInSelection(characterIndex))
				return true;

			if (characterIndex < this.SelStart)
			{
				// With selection 5 (length 3) and index 2, the offset is 3, so the selection
				// becomes 2 with length 6, covering 2 to 7.
				int offset = this.SelStart - characterIndex;
				int numChars = this.SelLength + offset;

				this.SelStart -= offset;
				this.SelLength = numChars;

				return true;
			}

			// The character at characterIndex itself is added, because offset counts it along with
			// the characters before it.
			if (characterIndex >= (this.SelStart + this.SelLength))
			{
				// With selection 5 (length 3) and index 10, the offset is 3 and the length becomes
				// 6, covering 5 to 10.
				int offset = characterIndex - (this.SelStart + this.SelLength) + 1;
				this.SelLength += offset;
				return true;
			}

			return false;
		} 
		#endregion

		#region CreateScrollBar
		protected void CreateScrollBar()
		{
			this.scrollBar = new UltraWinScrollBar.ScrollBarInfo(this.penInputPanel, Orientation.Horizontal, this.penInputPanel.Appearances_Protected);

			this.scrollBar.Scroll += this.ScrollHandler;
			// One arrow step scrolls one character cell.
			this.scrollBar.SmallChange = 1;
			this.SetScrollBarMetrics();
		} 
		#endregion CreateScrollBar

		#region FireOnTextChanged
		protected void FireOnTextChanged()
		{
			// notify subscribers of event
			if (this.OnTextChanged != null)
				this.OnTextChanged(this, EventArgs.Empty);
		}
		#endregion

		#region InsertTextIntoText
		/// <summary>
		/// Returns destText with the range [selStart, selStart + selLength) replaced by sourceText:
		/// "hello", "XY", 1 and 3 give "hXYo". The range must lie within destText, or Append
		/// throws.
		/// </summary>
		protected string InsertTextIntoText(string destText, string sourceText, int selStart, int selLength)
		{
			StringBuilder newString = new StringBuilder(destText.Length + sourceText.Length);

			newString.Append(destText, 0, selStart);
			newString.Append(sourceText);
			newString.Append(destText, selStart + selLength, destText.Length - (selStart + selLength));
			
			return newString.ToString();
		}
		#endregion
		
		#region ResetScrollBarMetrics
		protected void ResetScrollBarMetrics()
		{
			// Creating the bar also sets its metrics.
			if (this.scrollBar == null)
				this.CreateScrollBar();
			else
				this.SetScrollBarMetrics();
		} 
		#endregion

		#region SetScrollBarMetrics
		protected void SetScrollBarMetrics()
		{
			// Math.Max keeps the value at 0 when the text fits: 10 displayed cells and 18 visible
			// would otherwise give -8.
			this.scrollBar.Initialize(0, Math.Max(0, this.DisplayedTextLength - this.MaxVisibleCharacterCells), 1, this.MaxVisibleCharacterCells - 1);

			this.scrollBar.Value = this.ScrollPosition;

			// Scrolling is enabled only when the text is wider than the visible cells.
			this.scrollBar.Enabled = this.DisplayedTextLength > this.MaxVisibleCharacterCells;
		} 
		#endregion

		#region VerifyScrollPosition
		/// <summary>
		/// Writes the field directly, with no event and no update to the scroll bar. With 25
		/// displayed cells, 18 visible cells and scroll 10, only 15 cells would remain in view, so
		/// the scroll position becomes 7.
		/// </summary>
		protected void VerifyScrollPosition()
		{
			if (this.DisplayedTextLength <= this.MaxVisibleCharacterCells)
			{
				this.scrollPosition = 0;

				return;
			}

			if (this.DisplayedTextLength - this.scrollPosition < this.MaxVisibleCharacterCells)
				this.scrollPosition = this.DisplayedTextLength - this.MaxVisibleCharacterCells;
		} 
		#endregion

		#endregion

		#region Events

		protected internal event EventHandler OnSelectionChanged;
		protected internal event EventHandler OnScrollPositionChanged;
		protected internal event EventHandler OnTextChanged;
		
		#endregion

		#region Private/Internal Properties and Methods

		#region ScrollHandler
		/// <summary>
		/// One cached delegate instance is both attached in CreateScrollBar and detached in
		/// Dispose.
		/// </summary>
		protected ScrollEventHandler ScrollHandler
		{
			get 
			{
				if (this.scrollHandler == null)
					this.scrollHandler = new ScrollEventHandler(this.OnScroll);

				return this.scrollHandler;
			}
		} 
		#endregion ScrollHandler

		#region OnScroll
		protected void OnScroll(object sender, ScrollEventArgs args)
		{
			// Goes through the setter, so user scrolling is clamped and written back to the bar.
			this.ScrollPosition = args.NewValue;
		}
		#endregion //OnScroll
	
		#endregion
	}
}
