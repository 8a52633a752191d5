/*
 * Builds an on-screen keyboard as command button children of this element, laid out in five rows
 * inside RectInsideBorders. PositionChildElements describes each row with parallel arrays indexed
 * by button position (spacing after the button, Ex-button flag, toggle flag, size, key, unshifted
 * text, shifted text, image and display style), then calls AddButtonElement once per index.
 * AddButtonElement creates the button, places it at the running currentX/currentY and moves
 * currentX past it. After a row, currentY drops by one inner button height plus the spacing and
 * currentX returns to the left edge. Appearance and accessibility come from the owning
 * UltraPenInputPanelBase.
 */
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using Infragistics.Win;

namespace Infragistics.Win.Ink
{
    /// <summary>
    /// The UI element for the area in which an editor's editable text is displayed.
    /// </summary>
    public class KeyboardAreaUIElement : UIElement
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
        /// Creates a new instance of the <see cref="UIElement"/> class.
        /// </summary>
        /// <param name="parent">Parent element.</param>
        public KeyboardAreaUIElement(UIElement parent) : base(parent) { }
        #endregion //CTORs

        #region Base class overrides

            #region DrawBackColor

        /// <summary>
        /// There's never a backcolor to be drawn.  We should never get called.
        /// </summary>
        protected override void DrawBackColor(ref UIElementDrawParams drawParams) { }
            #endregion //DrawBackColor	
    
            #region DrawImageBackground

        /// <summary>
        /// Do not draw an image. This kills the possibility of where the derived element
        /// attempted to draw an image before we could intervene and paint a rectangle beneath
        /// it (paint color). The fact that this is done in the *derived* DrawImageBackground
        /// means the derived elements wouldn't be able to draw a translucent image
        /// in the cell.
        /// </summary>
        protected override void DrawImageBackground(ref UIElementDrawParams drawParams) { }
            #endregion //DrawImageBackground	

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

            // Nothing is set when the owning control is not an UltraPenInputPanelBase; otherwise
            // the panel fills in the requested appearance properties.
            this.UltraPenInputPanel.ResolveKeyboardAreaAppearance(ref appearance, ref requestedProps);
        }

        #endregion //InitAppearance

            #region IsElementDrawn
        /// <summary>
        /// Indicates whether this UI element is drawn as a part of its parent.
        /// </summary>
        public override bool IsElementDrawn
        {
            get
            {
                // The same test MainAreaUIElement uses to choose this element over the ink area:
                // keyboard input mode, or boxed editing in any input mode.
                return this.UltraPenInputPanel.InputMode_Protected == InputMode.Keyboard || this.UltraPenInputPanel.EditingMode == EditingMode.Boxed;
            }
        }
            #endregion //IsElementDrawn	

            #region IsAccessibleElement

        /// <summary>
        /// Indicates whether this element represents an accessible item.
        /// </summary>
        public override bool IsAccessibleElement
        {
            // Always reported as accessible, so it gets its own AccessibleObject from the panel.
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
                // Built lazily by the panel with this element as its argument, so the panel is
                // only consulted once per element.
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
            // Buttons are only ever added here and the child collection is not cleared first, so
            // finding an existing CommandButtonUIElement means the keyboard is already built and
            // running the rows again would stack a second set of buttons.
            CommandButtonUIElement commandButtonUIElement = UIElement.ExtractExistingElement(this.ChildElements, typeof (CommandButtonUIElement), false) as CommandButtonUIElement;

            if (commandButtonUIElement != null)
                return;

            // Layout starts at the top-left corner inside the borders; every later position is
            // derived by adding button widths, spacings and row heights to this point.
            Rectangle interiorArea = this.RectInsideBorders;
            int currentX = interiorArea.X;
            int currentY = interiorArea.Y;
            int btnSpacing = UltraPenInputPanelBase.KEYBOARDBUTTON_INTERBUTTON_SPACING;
            // size_Wide serves the keys at the far right of rows 1 to 4 and most of row 5;
            // size_Above is the standard character key.
            Size size_Wide = UltraPenInputPanelBase.KEYBOARDBUTTON_MISC_SIZE;
            Size size_Above = UltraPenInputPanelBase.KEYBOARDBUTTON_INNER_SIZE;
            Size size_Spacebar = UltraPenInputPanelBase.KEYBOARDBUTTON_SPACEBAR_SIZE;

            // Short aliases so each row's style array reads as a column of the same value.
            CommandButtonDisplayStyle textOnly = CommandButtonDisplayStyle.DisplayTextOnly;
            CommandButtonDisplayStyle imageOnly = CommandButtonDisplayStyle.DisplayImageOnly;

            // One index variable shared by all five row loops; each loop resets it to zero.
            int i;

            // ROW 1
            #region ROW1
            Size size_Row1Outer = UltraPenInputPanelBase.KEYBOARDBUTTON_ROW1_OUTER_SIZE;
            
            // Entry i is the gap placed after button i, not before it. The gap after the minus key
            // (index 12) is one pixel narrower, pulling the last three keys of the row one pixel
            // left.
            int[] row1_spacings = new int[16]{
										        btnSpacing,btnSpacing,btnSpacing,btnSpacing,btnSpacing,
										        btnSpacing,btnSpacing,btnSpacing,btnSpacing,btnSpacing,
										        btnSpacing,btnSpacing,btnSpacing - 1,btnSpacing,btnSpacing,
										        btnSpacing
										     };
            // True marks the keys built as CommandButtonExUIElement: here the tilde through the
            // plus key, while Escape, Backspace and Home use the plain button.
            bool[] row1_buttonExs = new bool[16]{ false, true, true, true, true, true, true, true, true, true, true, true, true, true, false, false };
            // Row 1 has no toggle buttons, so every key here is created as ButtonTool.
            bool[] row1_toggleButtons = new bool[16]{ false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false};
            // Escape and Backspace share the outer row size, Home takes the wide size, and the
            // thirteen keys between them use the standard size.
            Size[] row1_sizes = new Size[16]{ size_Row1Outer, size_Above, size_Above, size_Above, size_Above,
											  size_Above, size_Above, size_Above, size_Above, size_Above,
											  size_Above, size_Above, size_Above, size_Above, size_Row1Outer, size_Wide};
            // Every row array must list its entries in this key order; index i in each array
            // describes the same physical key.
            Keys[] row1_keys = new Keys[16]{
											    System.Windows.Forms.Keys.Escape,
											    System.Windows.Forms.Keys.Oemtilde,
											    System.Windows.Forms.Keys.D1,
											    System.Windows.Forms.Keys.D2,
											    System.Windows.Forms.Keys.D3,
											    System.Windows.Forms.Keys.D4,
											    System.Windows.Forms.Keys.D5,
											    System.Windows.Forms.Keys.D6,
											    System.Windows.Forms.Keys.D7,
											    System.Windows.Forms.Keys.D8,
											    System.Windows.Forms.Keys.D9,
											    System.Windows.Forms.Keys.D0,
											    System.Windows.Forms.Keys.OemMinus,
											    System.Windows.Forms.Keys.Oemplus,
											    System.Windows.Forms.Keys.Back,
											    System.Windows.Forms.Keys.Home
											};
            // Labels shown without shift; named keys use localized strings from the shared
            // resources.
            string[] row1_unshifted = new string[16]{ Shared.SR.GetString("Keyboard_Button_Escape"),
													  @"`",
													  @"1",
													  @"2",
													  @"3",
													  @"4",
													  @"5",
													  @"6",
													  @"7",
													  @"8",
													  @"9",
													  @"0",
													  @"-",
													  @"=",
													  Shared.SR.GetString("Keyboard_Button_Backspace"),
													  Shared.SR.GetString("Keyboard_Button_Home") 
												    };
											
            // Shifted labels, paired with the unshifted array by index; Escape, Backspace and Home
            // repeat the same localized text so their labels do not change with shift.
            string[] row1_shifted = new string[16]{ Shared.SR.GetString("Keyboard_Button_Escape"),
													  @"~",
													  @"!",
													  @"@",
													  @"#",
													  @"$",
													  @"%",
													  @"^",
													  @"&",
													  @"*",
													  @"(",
													  @")",
													  @"_",
													  @"+",
													  Shared.SR.GetString("Keyboard_Button_Backspace"),
													  Shared.SR.GetString("Keyboard_Button_Home") 
												    };
		    // No row 1 key has an image, so AddButtonElement takes the text-only constructor for
		    // every non-Ex button here.
		    System.Drawing.Image[] row1_images = new System.Drawing.Image[16]
			{
				null,
				null,
				null,
				null,
				null,
				null,
				null,
				null,
				null,
				null,
				null,
				null,
				null,
				null,
				null,
				null
			};
			// Every row 1 key is drawn as text.
			CommandButtonDisplayStyle[] row1_displayStyles = new CommandButtonDisplayStyle[16]
			{ 
				textOnly,
				textOnly,
				textOnly,
				textOnly,
				textOnly,
				textOnly,
				textOnly,
				textOnly,
				textOnly,
				textOnly,
				textOnly,
				textOnly,
				textOnly,
				textOnly,
				textOnly,
				textOnly};

			// The loop bound must match the length of every row 1 array; a larger bound throws
			// IndexOutOfRangeException and a smaller one silently drops keys from the right end.
			for (i = 0; i < 16; i++)
			{
				// currentX is passed by reference so each call leaves it at the start of the next
				// button: with X at 10, a 30-pixel key and a spacing of 2, the next key starts at
				// 42.
				AddButtonElement(ref currentX,currentY,
					row1_buttonExs[i],
					row1_toggleButtons[i],
					row1_keys[i],
					row1_unshifted[i],row1_shifted[i],
					row1_sizes[i],
					row1_images[i],
					row1_spacings[i],
					row1_displayStyles[i]);
			}

            #endregion //ROW1
		
			// move to next row and reset x
			currentY += UltraPenInputPanelBase.KEYBOARDBUTTON_INNER_SIZE.Height + UltraPenInputPanelBase.KEYBOARDBUTTON_INTERBUTTON_SPACING; 
			// Each row starts flush with the left inner edge again.
			currentX = interiorArea.X;

			// ROW 2
            #region ROW2
			Size size_Row2Outer = UltraPenInputPanelBase.KEYBOARDBUTTON_ROW2_OUTER_SIZE;

			// The gaps alternate between full and one pixel short; the running sum of these gaps
			// decides where the row's last keys line up against row 1.
			int[] row2_spacings = new int[15]{       btnSpacing - 1,
												        btnSpacing,
												        btnSpacing - 1,
												        btnSpacing,
												        btnSpacing - 1,
												        btnSpacing,
												        btnSpacing - 1,
												        btnSpacing - 1,
												        btnSpacing,
												        btnSpacing - 1,
												        btnSpacing,
												        btnSpacing - 1,
												        btnSpacing,
												        btnSpacing,
												        btnSpacing 
										            };

			// Row 2 has no toggle buttons.
			bool[] row2_toggleButtons = new bool[15]{ false, false, false, false, false, false, false, false, false, false, false, false, false, false, false };
			// Only the two bracket keys and the backslash key (indices 11 to 13) use the Ex
			// button.
			bool[] row2_buttonExs = new bool[15]{ false, false, false, false, false, false, false, false, false, false, false, true, true, true, false};
			// Tab and the backslash key take the row 2 outer size, End is wide, and the letters
			// between use the standard size.
			Size[] row2_sizes = new Size[15]{	size_Row2Outer, 
												size_Above, size_Above, size_Above, size_Above, size_Above,
												size_Above, size_Above, size_Above, size_Above, size_Above,
												size_Above, size_Above, size_Row2Outer, size_Wide};
			// Order runs Tab, the top letter row, the bracket and backslash keys, then End.
			Keys[] row2_keys = new Keys[15]{
											   System.Windows.Forms.Keys.Tab,
											   System.Windows.Forms.Keys.Q,
											   System.Windows.Forms.Keys.W,
											   System.Windows.Forms.Keys.E,
											   System.Windows.Forms.Keys.R,
											   System.Windows.Forms.Keys.T,
											   System.Windows.Forms.Keys.Y,
											   System.Windows.Forms.Keys.U,
											   System.Windows.Forms.Keys.I,
											   System.Windows.Forms.Keys.O,
											   System.Windows.Forms.Keys.P,
											   System.Windows.Forms.Keys.OemOpenBrackets,
											   System.Windows.Forms.Keys.OemCloseBrackets,
											   System.Windows.Forms.Keys.OemPipe,
											   System.Windows.Forms.Keys.End							
											};
			// The backslash label is written with an escape because this is a regular string
			// literal rather than a verbatim one.
			string[] row2_unshifted = new string[15]{   Shared.SR.GetString("Keyboard_Button_Tab"),
														"q",
														"w",
														 "e",
														 "r",
														 "t",
														 "y",
														 "u",
														 "i",
														 "o",
														 "p",
														 "[",
														 "]",
														 "\\",
														 Shared.SR.GetString("Keyboard_Button_End") 
												    };
											
			// Shifted labels are the capital letters and the brace and pipe characters; Tab and
			// End keep their localized text.
			string[] row2_shifted = new string[15]{      Shared.SR.GetString("Keyboard_Button_Tab"),
														"Q",
														"W",
														"E",
														"R",
														"T",
														"Y",
														"U",
														"I",
														"O",
														"P",
														"{",
														"}",
														"|",
														Shared.SR.GetString("Keyboard_Button_End") 
												    };
			// No images in row 2.
			System.Drawing.Image[] row2_images = new System.Drawing.Image[15]
			{
				null,
				null,
				null,
				null,
				null,
				null,
				null,
				null,
				null,
				null,
				null,
				null,
				null,
				null,
				null
			};
			// Every row 2 key is drawn as text.
			CommandButtonDisplayStyle[] row2_displayStyles = new CommandButtonDisplayStyle[15]
			{ 
				textOnly,
				textOnly,
				textOnly,
				textOnly,
				textOnly,
				textOnly,
				textOnly,
				textOnly,
				textOnly,
				textOnly,
				textOnly,
				textOnly,
				textOnly,
				textOnly,
				textOnly
			};

			// Fifteen keys, matching the length of every row 2 array.
			for (i = 0; i < 15; i++)
			{
				// Same call shape as row 1; only the arrays differ.
				AddButtonElement(ref currentX,currentY,
					row2_buttonExs[i],
					row2_toggleButtons[i],
					row2_keys[i],
					row2_unshifted[i],row2_shifted[i],
					row2_sizes[i],
					row2_images[i],
					row2_spacings[i],
					row2_displayStyles[i]);
			}

            #endregion //ROW2
			
			// move to next row and reset x
			currentY += UltraPenInputPanelBase.KEYBOARDBUTTON_INNER_SIZE.Height + UltraPenInputPanelBase.KEYBOARDBUTTON_INTERBUTTON_SPACING; 
			// Back to the left edge for row 3.
			currentX = interiorArea.X;

			// ROW 3
            #region ROW3
			Size size_Row3Outer = UltraPenInputPanelBase.KEYBOARDBUTTON_ROW3_OUTER_SIZE;

			// The gaps after the third and sixth keys are one pixel wider, nudging everything to
			// their right one pixel further along each time.
			int[] row3_spacings = new int[14]{btnSpacing,btnSpacing,btnSpacing + 1,
										         btnSpacing,btnSpacing,btnSpacing + 1,
										         btnSpacing,btnSpacing,btnSpacing,btnSpacing,
										         btnSpacing, btnSpacing,
										         btnSpacing,btnSpacing
										     };

			// Caps Lock (index 0) is the only toggle in this row, so it is created with the
			// ToggleButton type.
			bool[] row3_toggleButtons = new bool[14]{ true, false, false, false, false, false, false, false, false, false, false, false, false, false};

			// The semicolon and quote keys (indices 10 and 11) use the Ex button.
			bool[] row3_buttonExs = new bool[14]{ false, false, false, false, false, false, false, false, false, false, true, true, false, false};
			// Caps Lock and Return take the row 3 outer size, and Delete is wide.
			Size[] row3_sizes = new Size[14]{ size_Row3Outer, size_Above, size_Above, size_Above, size_Above,
											  size_Above, size_Above, size_Above, size_Above, size_Above,
											  size_Above, size_Above, size_Row3Outer, size_Wide};
			// Keys.Capital is the Caps Lock key.
			Keys[] row3_keys = new Keys[14]{
											    System.Windows.Forms.Keys.Capital,
											    System.Windows.Forms.Keys.A,
											    System.Windows.Forms.Keys.S,
											    System.Windows.Forms.Keys.D,
											    System.Windows.Forms.Keys.F,
											    System.Windows.Forms.Keys.G,
											    System.Windows.Forms.Keys.H,
											    System.Windows.Forms.Keys.J,
											    System.Windows.Forms.Keys.K,
											    System.Windows.Forms.Keys.L,
											    System.Windows.Forms.Keys.OemSemicolon,
											    System.Windows.Forms.Keys.OemQuotes,
											    System.Windows.Forms.Keys.Return,
											    System.Windows.Forms.Keys.Delete
											};
			// Return has an empty label because the button shows only the image supplied for it
			// below.
			string[] row3_unshifted = new string[14]
			{
				Shared.SR.GetString("Keyboard_Button_CapsLock"),
				@"a",
				@"s",
				@"d",
				@"f",
				@"g",
				@"h",
				@"j",
				@"k",
				@"l",
				@";",
				@"'",
				@"" /*don't need to specify because it's displayed via an image*/,
				Shared.SR.GetString("Keyboard_Button_Delete")
			};

			// The verbatim literal with four quote characters is a string holding one double-quote
			// character, the shifted form of the quote key.
			string[] row3_shifted = new string[14]
			{
                Shared.SR.GetString("Keyboard_Button_CapsLock"),
				@"A",
				@"S",
				@"D",
				@"F",
				@"G",
				@"H",
				@"J",
				@"K",
				@"L",
				@":",
				@"""",
				string.Empty,
				Shared.SR.GetString("Keyboard_Button_Delete")
			};
			// Return (index 12) is the only row 3 key with an image; a non-null image makes
			// AddButtonElement use the image constructor.
			System.Drawing.Image[] row3_images = new System.Drawing.Image[14]
			{
				null, //CAPSLOCK
				null,
				null,
				null,
				null,
				null,
				null,
				null,
				null,
				null,
				null,
				null,
				this.UltraPenInputPanel.GetEnterImage(), //RETURN
				null,
			};
			// Return is drawn image only, matching its empty label; every other key shows text.
			CommandButtonDisplayStyle[] row3_displayStyles = new CommandButtonDisplayStyle[14]
			{ 
				textOnly, //CAPSLOCK
				textOnly,
				textOnly,
				textOnly,
				textOnly,
				textOnly,
				textOnly,
				textOnly,
				textOnly,
				textOnly,
				textOnly,
				textOnly,
				imageOnly, //RETURN
				textOnly
			};

			// Fourteen keys, matching the length of every row 3 array.
			for (i = 0; i < 14; i++)
			{
				// Same call shape as the rows above.
				AddButtonElement(ref currentX,currentY,
					row3_buttonExs[i],
					row3_toggleButtons[i],
					row3_keys[i],
					row3_unshifted[i],row3_shifted[i],
					row3_sizes[i],
					row3_images[i],
					row3_spacings[i],
					row3_displayStyles[i]);
			}

            #endregion //ROW3
				
			// move to next row and reset x
			currentY += UltraPenInputPanelBase.KEYBOARDBUTTON_INNER_SIZE.Height + UltraPenInputPanelBase.KEYBOARDBUTTON_INTERBUTTON_SPACING; 
			// Back to the left edge for row 4.
			currentX = interiorArea.X;

			// ROW 4
            #region ROW4
			Size size_Row4Outer = UltraPenInputPanelBase.KEYBOARDBUTTON_ROW4_OUTER_SIZE;

			// Only the gap after the sixth key is widened by one pixel.
			int[] row4_spacings = new int[13]{btnSpacing,btnSpacing,btnSpacing,
										         btnSpacing,btnSpacing,btnSpacing + 1,
										         btnSpacing,btnSpacing,btnSpacing,
										         btnSpacing,btnSpacing,btnSpacing,
										         btnSpacing
										     };
			// Both Shift keys (indices 0 and 11) are toggles; the arrow and character keys are
			// not.
			bool[] row4_toggleButtons = new bool[13]{ true, false, false, false, false, false, false, false, false, false, false, true, false};
			// The comma, period and slash keys (indices 8 to 10) use the Ex button.
			bool[] row4_buttonExs = new bool[13]{ false, false, false, false, false, false, false, false, true, true, true, false, false};
			// Both Shift keys take the row 4 outer size and the left arrow is wide.
			Size[] row4_sizes = new Size[13]{ size_Row4Outer, size_Above, size_Above, size_Above, size_Above,
											  size_Above, size_Above, size_Above, size_Above, size_Above,
											  size_Above, size_Row4Outer, size_Wide};
			// The key after Oemcomma and OemPeriod is OemQuestion, labelled "/" and "?".
			Keys[] row4_keys = new Keys[13]{
											    System.Windows.Forms.Keys.Shift,
											    System.Windows.Forms.Keys.Z,
											    System.Windows.Forms.Keys.X,
											    System.Windows.Forms.Keys.C,
											    System.Windows.Forms.Keys.V,
											    System.Windows.Forms.Keys.B,
											    System.Windows.Forms.Keys.N,
											    System.Windows.Forms.Keys.M,
											    System.Windows.Forms.Keys.Oemcomma,
											    System.Windows.Forms.Keys.OemPeriod,
											    System.Windows.Forms.Keys.OemQuestion,
											    System.Windows.Forms.Keys.Shift,
											    System.Windows.Forms.Keys.Left
											};
			// Both Shift keys carry the same Keys.Shift value and the same localized label, so the
			// two buttons differ only by position.
			string[] row4_unshifted = new string[13]{
														Shared.SR.GetString("Keyboard_Button_Shift"),
														"z",
														"x",
														"c",
														"v",
														"b",
														"n",
														"m",
														",",
														".",
														"/",
														Shared.SR.GetString("Keyboard_Button_Shift"),
														"" /*don't need to specify because it's displayed via an image*/
													};
			// Shifted labels for the punctuation keys are the angle brackets and the question
			// mark.
			string[] row4_shifted = new string[13]{
                                                        Shared.SR.GetString("Keyboard_Button_Shift"),
														"Z",
														"X",
														"C",
														"V",
														"B",
														"N",
														"M",
														"<",
														">",
														"?",
														Shared.SR.GetString("Keyboard_Button_Shift"),
														string.Empty
													};
			// The left arrow at the end of the row is the only image in row 4, supplied by the
			// panel.
			System.Drawing.Image[] row4_images = new System.Drawing.Image[13]
			{
				null, //LSHIFT
				null,
				null,
				null,
				null,
				null,
				null,
				null,
				null,
				null,
				null,
				null, //RSHIFT
				this.UltraPenInputPanel.GetLeftArrowImage() //LEFT
			};
			// The left arrow is drawn image only; its text is empty in both label arrays.
			CommandButtonDisplayStyle[] row4_displayStyles = new CommandButtonDisplayStyle[13]
			{ 
				textOnly, //LSHIFT
				textOnly,
				textOnly,
				textOnly,
				textOnly,
				textOnly,
				textOnly,
				textOnly,
				textOnly,
				textOnly,
				textOnly,
				textOnly, //RSHIFT
				imageOnly //LEFT
			};

			// Thirteen keys, matching the length of every row 4 array.
			for (i = 0; i < 13; i++)
			{
				// Same call shape as the rows above.
				AddButtonElement(ref currentX,currentY,
					row4_buttonExs[i],
					row4_toggleButtons[i],
					row4_keys[i],
					row4_unshifted[i],row4_shifted[i],
					row4_sizes[i],
					row4_images[i],
					row4_spacings[i],
					row4_displayStyles[i]);
			}

            #endregion //ROW4
														   
			// move to next row and reset x
			currentY += UltraPenInputPanelBase.KEYBOARDBUTTON_INNER_SIZE.Height + UltraPenInputPanelBase.KEYBOARDBUTTON_INTERBUTTON_SPACING; 
			// Back to the left edge for row 5.
			currentX = interiorArea.X;

			// ROW 5
            #region ROW5

			int[] row5_spacings = new int[6]{btnSpacing,
										        btnSpacing,
												 btnSpacing,
										        btnSpacing,
										        btnSpacing,
										        btnSpacing
										    };

			// Both Ctrl and both Alt keys are toggles; the space bar and the right arrow are plain
			// buttons.
			bool[] row5_toggleButtons = new bool[6]{ true, true, false, true, true, false};

			// No Ex buttons here, so the right arrow's image reaches the image constructor in
			// AddButtonElement.
			bool[] row5_buttonExs = new bool[6]{ false, false, false, false, false, false};
			// The space bar gets its own size; all other row 5 keys use the wide size.
			Size[] row5_sizes = new Size[6]{ size_Wide, size_Wide, size_Spacebar, size_Wide, size_Wide, size_Wide};
			// Keys.Control and Keys.Alt are used for both the left and the right key of each pair.
			Keys[] row5_keys = new Keys[6]{
											    System.Windows.Forms.Keys.Control,
											    System.Windows.Forms.Keys.Alt,
												System.Windows.Forms.Keys.Space,
											    System.Windows.Forms.Keys.Alt,
											    System.Windows.Forms.Keys.Control,
											    System.Windows.Forms.Keys.Right
											};
			// The space bar has an empty label and no image; the right arrow's label is empty
			// because it shows an image.
			string[] row5_unshifted = new string[6]
			{
				Shared.SR.GetString("Keyboard_Button_Ctrl"),
				Shared.SR.GetString("Keyboard_Button_Alt"),
				@"",
				Shared.SR.GetString("Keyboard_Button_Alt"),
				Shared.SR.GetString("Keyboard_Button_Ctrl"),
				@"" /*don't need to specify because it's displayed via an image*/
			};

			// Shifted labels match the unshifted ones, so row 5 never changes with shift.
			string[] row5_shifted = new string[6]
			{
                Shared.SR.GetString("Keyboard_Button_Ctrl"),
				Shared.SR.GetString("Keyboard_Button_Alt"),
				string.Empty,
                Shared.SR.GetString("Keyboard_Button_Alt"),
				Shared.SR.GetString("Keyboard_Button_Ctrl"),
				string.Empty
			};
			// Only the right arrow (index 5) has an image.
			System.Drawing.Image[] row5_images = new System.Drawing.Image[6]
			{
				null,
				null,
				null,
				null,
				null,
				this.UltraPenInputPanel.GetRightArrowImage()
			};
			// Only the right arrow is drawn image only.
			CommandButtonDisplayStyle[] row5_displayStyles = new CommandButtonDisplayStyle[6]
			{ 
				textOnly,
				textOnly,
				textOnly,
				textOnly,
				textOnly,
				imageOnly
			};

			// Six keys, matching the length of every row 5 array.
			for (i = 0; i < 6; i++)
			{
				// Same call shape as the rows above; this is the last row, so the final currentX
				// is not used.
				AddButtonElement(ref currentX,currentY,
					row5_buttonExs[i],
					row5_toggleButtons[i],
					row5_keys[i],
					row5_unshifted[i],row5_shifted[i],
					row5_sizes[i],
					row5_images[i],
					row5_spacings[i],
					row5_displayStyles[i]);
			}

            #endregion //ROW5
		}
            #endregion //PositionChildElements	
        #endregion //Base Class Overrides

        #region Private Methods
		/// <summary>
		/// Creates one key button, adds it to ChildElements and moves currentX to where the next
		/// key starts. currentY is taken by value because rows only change it between loops.
		/// </summary>
		private void AddButtonElement(ref int currentX,int currentY,
			bool buttonEx,
			bool toggleButton,
			System.Windows.Forms.Keys key,
			string unshiftedText,
			string shiftedText,
			Size size,
			Image image,
			int btnSpacingAfter,
			CommandButtonDisplayStyle displayStyle)
		{
			UIElement element = null;
			// The toggle flag selects the button type: ToggleButton for the Caps Lock, Shift, Ctrl
			// and Alt keys, ButtonTool for the rest.
			UIElementButtonType type = toggleButton ? UIElementButtonType.ToggleButton : UIElementButtonType.ButtonTool;

			// The Ex branch builds its descriptor from the key, both labels and the display style;
			// the image argument is not passed on this path.
			if (buttonEx)
				element = new CommandButtonExUIElement(this,type,
					new CommandButtonDescriptor(key,unshiftedText,shiftedText,displayStyle));
			else
			{
				// A non-null image selects the constructor that takes it; otherwise the button is
				// text only.
				if (null != image)
					element = new CommandButtonUIElement(this,image,type,
						new CommandButtonDescriptor(key,unshiftedText,shiftedText,displayStyle));
				else
					element = new CommandButtonUIElement(this,type,
						new CommandButtonDescriptor(key,unshiftedText,shiftedText,displayStyle));
			}

			// The button is placed with its top-left at the running position and given the row's
			// size for this key.
			element.Rect = new Rectangle(new Point(currentX,currentY),size);

			this.ChildElements.Add(element);

			// Advances by the created element's width plus the gap after it, so a wider key pushes
			// every later key in the row further right.
			currentX+= element.Rect.Width + btnSpacingAfter;
		}
        #endregion //Private Methods

        #region Private/Internal Properties

        /// <summary>
        /// Null when the owning control is not an UltraPenInputPanelBase.
        /// </summary>
        internal UltraPenInputPanelBase UltraPenInputPanel { get { return this.Control as UltraPenInputPanelBase; } }
        
        #endregion //Private/Internal Properties
    }
}
