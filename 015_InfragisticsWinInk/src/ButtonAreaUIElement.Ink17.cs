/*
 * Lays out the pen input panel's button strip and paints no background of its own. Each layout
 * pass places a system button area at a fixed spot. When the panel lets the user pick an input
 * mode and its editing mode is not Boxed, it also adds an ink mode state button and a keyboard
 * mode state button. Those two buttons are held in fields, so later passes reuse them instead of
 * building new ones. Both join the panel's input mode state button group. The accessible object is
 * made by the panel on first request.
 */
#region Using directives
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

#endregion//using directives

namespace Infragistics.Win.Ink
{
	/// <summary>
	/// Represents the UIElement for the button area.
	/// </summary>
	public class ButtonAreaUIElement : UIElement
	{
		#region Member Variables

		// cache these so we can move them around in the array of child elements
		//
		private CommandButtonUIElement cachedInkModeElement;
		/// <summary>
		/// Paired with the ink mode field: both stay null while the mode buttons are hidden, and
		/// both are cleared together when the buttons are taken away.
		/// </summary>
		private CommandButtonUIElement cachedKeyboardModeElement;

		private AccessibleObject accessibleObject;

		#endregion // Member Variables


		#region Constructor

		/// <summary>
		/// Initializes a new instance of <see cref="ButtonAreaUIElement"/>.
		/// </summary>
		public ButtonAreaUIElement( UIElement parent ) : base(parent)
		{
		}
		#endregion //Constructor


		#region Base class overrides

		/// <summary>
		/// Causes the background to be painted.  Overridden to eliminate painting of the background.
		/// </summary>
		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
			// do nothing
		}

		/// <summary>
		/// Causes the background image to be painted.  Overridden to eliminate painting of the background image.
		/// </summary>
		protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
		{
			// do nothing
		}

		#endregion // Base class overrides



		#region Properties

		#region public

		public override bool IsAccessibleElement
		{
			get { return true; }
		}

		public override AccessibleObject AccessibilityInstance
		{
			get
			{
				// Built once by the panel on the first read, so every later read returns the same
				// object.
				if (this.accessibleObject == null)
					this.accessibleObject = this.UltraPenInputPanel.CreateAccessibilityInstance(this);

				return this.accessibleObject;
			}
		}

		#endregion // public

		#region protected

		/// <summary>
		/// Positions the child elements
		/// </summary>
		protected override void PositionChildElements()
		{
			// Always show the SystemButtonAreaUIElement.
			//
			SystemButtonAreaUIElement systemButtonAreaUIElement =
				(SystemButtonAreaUIElement)UIElement.ExtractExistingElement( (ArrayList)this.ChildElements, typeof( SystemButtonAreaUIElement ), false );

			// On the first pass the system button area is created at its fixed location and size.
			// On later passes the existing one only has its children marked dirty, so they are
			// positioned again.
			if ( null == systemButtonAreaUIElement )
			{
				systemButtonAreaUIElement = new SystemButtonAreaUIElement( this );
				systemButtonAreaUIElement.Rect = new Rectangle( UltraPenInputPanelBase.SYSTEMBUTTONAREA_LOCATION, UltraPenInputPanelBase.SYSTEMBUTTONAREA_SIZE );
				this.ChildElements.Add( systemButtonAreaUIElement );
			}
			else
			{
				systemButtonAreaUIElement.DirtyChildElements( );
			}

			// Mode buttons are hidden when input mode is not selectable or editing is Boxed. Any
			// cached button is removed from the child list and its group is cleared before the
			// field is nulled, so a later pass that allows the buttons again builds fresh ones.
			if ( ! this.UltraPenInputPanel.InputModeSelectable_Protected
				|| EditingMode.Boxed == this.UltraPenInputPanel.EditingMode )
			{
				if ( null != this.cachedInkModeElement )
				{
					this.ChildElements.Remove( this.cachedInkModeElement );
					this.cachedInkModeElement.StateButtonGroup = null;
					this.cachedInkModeElement = null;
				}

				if ( null != this.cachedKeyboardModeElement )
				{
					this.ChildElements.Remove( this.cachedKeyboardModeElement );
					this.cachedKeyboardModeElement.StateButtonGroup = null;
					this.cachedKeyboardModeElement = null;
				}

				return;
			}

			
			if ( null == this.cachedInkModeElement )
			{
				this.cachedInkModeElement = 
					new CommandButtonUIElement( this, this.UltraPenInputPanel.GetInkImage( ), UIElementButtonType.StateButton, 
					new CommandButtonDescriptor( CommandButtonAction.InkMode, string.Empty, string.Empty,CommandButtonDisplayStyle.DisplayImageOnly ) );
				this.cachedInkModeElement.Rect = 
					new Rectangle( UltraPenInputPanelBase.INKMODEBUTTON_LOCATION, UltraPenInputPanelBase.TOOLBAR_BUTTON_SIZE );

				this.ChildElements.Add( this.cachedInkModeElement );
	
				// Both mode buttons get the same group object from the panel. Only the button
				// matching the panel's current input mode starts checked, and if that mode is
				// neither Ink nor Keyboard, neither does. The check state is set only here, when
				// the button is created.
				this.cachedInkModeElement.StateButtonGroup = this.UltraPenInputPanel.InputModeStateButtonGroup;

				// Set the initial selection to Ink mode.
				//
				if ( InputMode.Ink == this.UltraPenInputPanel.InputMode_Protected )
					this.cachedInkModeElement.InitializeCheckState( CheckState.Checked );
			}
			else
			{
				// A reused button keeps its rectangle and check state; only its children are
				// marked dirty for repositioning.
				this.cachedInkModeElement.DirtyChildElements();
			}


			if ( null == this.cachedKeyboardModeElement )
			{
				this.cachedKeyboardModeElement = 
					new CommandButtonUIElement( this, this.UltraPenInputPanel.GetKeyboardImage( ), UIElementButtonType.StateButton, 
					new CommandButtonDescriptor( CommandButtonAction.KeyboardMode, string.Empty, string.Empty, CommandButtonDisplayStyle.DisplayImageOnly ) );
				this.cachedKeyboardModeElement.Rect = 
					new Rectangle( UltraPenInputPanelBase.KEYBOARDMODEBUTTON_LOCATION, UltraPenInputPanelBase.TOOLBAR_BUTTON_SIZE );

				this.ChildElements.Add( this.cachedKeyboardModeElement );

				this.cachedKeyboardModeElement.StateButtonGroup = this.UltraPenInputPanel.InputModeStateButtonGroup;
		
				// Set the initial selection to Keyboard mode.
				//
				if ( InputMode.Keyboard == this.UltraPenInputPanel.InputMode_Protected )
					this.cachedKeyboardModeElement.InitializeCheckState( CheckState.Checked );
			}
			else
			{
				this.cachedKeyboardModeElement.DirtyChildElements();
			}
		}

		#endregion // protected

		#region internal

		internal UltraPenInputPanelBase UltraPenInputPanel
		{
			// The members above rely on the owning control being an UltraPenInputPanelBase; with
			// any other control this returns null.
			get	{ return this.Control as UltraPenInputPanelBase; }
		}

		#endregion // internal

		#endregion // Properties


	}
}
