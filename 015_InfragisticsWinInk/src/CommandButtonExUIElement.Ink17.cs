#region Using directives
using System.Drawing;

using Infragistics.Shared;
using System.Windows.Forms;

#endregion//using directives

namespace Infragistics.Win.Ink
{
	#region CommandButtonExUIElement class

	/// <summary>
	/// CommandExUIElement class is used to encapuslate the functionality of the buttons on the left
	/// border of the pen input panel.
	/// </summary>
	internal class CommandButtonExUIElement : ButtonUIElementBase
	{
		#region Private Variables

		// Added member variables for the accessible object.
		//
		/// <summary>
		/// Button accessible object.
		/// </summary>
		private AccessibleObject accessibleObject;


		// Font size of the button.
		// 
		private static readonly CommandButtonFontSize DEFAULT_FONTSIZE = CommandButtonFontSize.Small;

		/// <summary>
		/// Chooses between 8pt and 10pt text in InitAppearance.
		/// </summary>
		private CommandButtonFontSize fontSize = CommandButtonExUIElement.DEFAULT_FONTSIZE;
		#endregion // Private Variables

		#region Constructor (internal)
		internal CommandButtonExUIElement( UIElement parentElement,
			UIElementButtonType buttonType, CommandButtonDescriptor commandButtonDescriptor ) : base( parentElement )
		{
			this.ButtonType = buttonType;			
			// The descriptor is stored as the primary context, and CommandButtonDescriptor reads
			// it back from there; replacing PrimaryContext breaks the text drawing and click
			// handling.
			this.PrimaryContext = commandButtonDescriptor;
		}
		#endregion // Constructor (internal)

		#region Base class overriden methods

		/// <summary>
		/// Processes button click. Overrides base class implementation.
		/// </summary>
		/// <returns>Always true.</returns>
		protected override bool ButtonClick()
		{
			// Notify the PenInputPanel
			//
			this.UltraPenInputPanel.ProcessButtonClick( this.CommandButtonDescriptor );
			// Always reports the click as handled, after the panel has processed it.
			return true;
		}

		/// <summary>
		/// Provides the appearance object that is associated with this element
		/// </summary>
		/// <param name="appearance">A reference to the AppearanceData structure to be filled-in based on current state.</param>
		/// <param name="requestedProps">
		/// A AppearancePropFlags value indicating which of the properties on the AppearanceData object the caller is interested in obtaining.
		/// A value of  AppearancePropFlags.Default (0) indicates that the caller may be interested in any property.
		/// </param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
            
			// Defaults apply only when the caller wants a property that no one has set yet. The
			// flag is then cleared so the base does not override the default.
			if ( 0 != ( requestedProps & AppearancePropFlags.FontData ) && 
				! appearance.HasPropertyBeenSet( AppearancePropFlags.FontData ) )
			{
				// The size is written as SizeInPoints while FontSizeDelta is the flag tested and
				// cleared.
				appearance.FontData.Name = "Microsoft Sans Serif";
				requestedProps &= ~AppearancePropFlags.FontData;
			}

			if ( 0 != ( requestedProps & AppearancePropFlags.FontSizeDelta ) && 
				! appearance.HasPropertyBeenSet( AppearancePropFlags.FontSizeDelta ) )
			{
				if ( this.fontSize == CommandButtonFontSize.Small )
					appearance.FontData.SizeInPoints = 8.0f;
				else
					appearance.FontData.SizeInPoints = 10.0f;

				requestedProps &= ~AppearancePropFlags.FontSizeDelta;
			}


			base.InitAppearance( ref appearance, ref requestedProps );
		}

		/// <summary>
		/// This is called when the button is drawn in normal style
		/// </summary>
		/// <param name="drawParams">The draw parameters.</param>
		protected override void DrawForeground(ref	UIElementDrawParams drawParams)
		{
			base.DrawForeground( ref drawParams );

			this.DrawButtonText( drawParams );
		}

		/// <summary>
		/// This is called right after the background is drawn with a theme
		/// </summary>
		/// <param name="drawParams">The draw parameters.</param>
		/// <returns>True to stop from drawing using the theme</returns>
		protected override bool DrawTheme( ref UIElementDrawParams drawParams )
		{
			bool b = base.DrawTheme( ref drawParams );
			// Text is drawn in both the themed and the normal paths, since a themed draw may
			// bypass DrawForeground.
			this.DrawButtonText( drawParams );

			return b;
		}


		#endregion // Base class overriden methods

		#region Properties Added

		#region CommandButtonDescriptor
		/// <summary>
		/// Returns the instance of <see cref="CommandButtonDescriptor"/> associated with this element 
		/// </summary>
		internal CommandButtonDescriptor CommandButtonDescriptor
		{
			get
			{
				return this.PrimaryContext as CommandButtonDescriptor;
			}
		}
		#endregion // CommandButtonDescriptor

		#region UltraPenInputPanel
		internal UltraPenInputPanelBase UltraPenInputPanel
		{
			get
			{
				return this.Control as UltraPenInputPanelBase;
			}
		}
		#endregion // UltraPenInputPanel

		#region IsAccessibleElement

		/// <summary>
		/// Returns true for command buttons
		/// </summary>
		public override bool IsAccessibleElement
		{
			get
			{
				return true;
			}
		}
		#endregion // IsAccessibleElement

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

		#endregion // Properties Added	

		#region Private

		private void DrawButtonText( UIElementDrawParams drawParams )
		{
			Size shiftedSize = drawParams.Graphics.MeasureString( this.CommandButtonDescriptor.TextShifted, drawParams.Font ).ToSize();
			Size unshiftedSize = drawParams.Graphics.MeasureString( this.CommandButtonDescriptor.TextUnshifted, drawParams.Font ).ToSize();

			Rectangle rect = this.RectInsideBorders;

			// When shifted, only the shifted label is drawn, centred. Otherwise both labels are
			// drawn: shifted at top left, unshifted at bottom right.
			if ( this.UltraPenInputPanel.IsKeyShifted( this.CommandButtonDescriptor.Key ) )
			{
				RectangleF textRect = new Rectangle( rect.Location, shiftedSize );
				textRect.Offset( ( rect.Width - shiftedSize.Width ) / 2,
					( rect.Height - shiftedSize.Height ) / 2 );

				drawParams.Graphics.DrawString( this.CommandButtonDescriptor.TextShifted, drawParams.Font, drawParams.TextBrush, textRect );
			}
			else
			{
				RectangleF textRect = new Rectangle( new Point( 0, 0 ), shiftedSize );
				// Places the shifted label so it ends at the centre, clamped to at least 1 pixel
				// inside the left edge and 2 below the top. E.g. a 40-wide rect with 12-wide text
				// gives X = rect.X+8.
				textRect.X = rect.X + ( rect.Width / 2 - shiftedSize.Width );
				if ( textRect.X < rect.X + 1 )
					textRect.X = rect.X + 1;
				textRect.Y = rect.Y + ( rect.Height / 2 - shiftedSize.Height );
				if ( textRect.Y < rect.Y + 2 )
					textRect.Y = rect.Y + 2;

				drawParams.Graphics.DrawString( this.CommandButtonDescriptor.TextShifted, drawParams.Font, drawParams.TextBrush, textRect );

				textRect = new Rectangle( new Point( 0, 0 ), unshiftedSize );
				// The unshifted label starts at the centre and is pulled back inside the right
				// edge. If it overflows the bottom, it is lifted to 3 pixels above it.
				textRect.X = rect.X + rect.Width / 2;
				if ( textRect.Right > rect.Right )
					textRect.X = rect.Right - unshiftedSize.Width;
				textRect.Y = rect.Y + rect.Height / 2;
				if ( textRect.Bottom > rect.Bottom )
					textRect.Y = rect.Bottom - unshiftedSize.Height - 3;

				drawParams.Graphics.DrawString( this.CommandButtonDescriptor.TextUnshifted, drawParams.Font, drawParams.TextBrush, textRect );
			}
		}

		#endregion // Private
	}
	#endregion // CommandButtonExUIElement
}
