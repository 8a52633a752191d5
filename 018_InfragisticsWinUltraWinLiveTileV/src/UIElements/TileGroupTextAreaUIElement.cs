using System;
using System.Windows.Forms;
using Infragistics.Win.AppStyling;
using System.Drawing;
using Infragistics.Win.UltraWinLiveTileView.Internal;

namespace Infragistics.Win.UltraWinLiveTileView.UIElements
{
	/// <summary>
	/// UIElement for the TileGroup's text area.
	/// </summary>
	public class TileGroupTextAreaUIElement : UIElementBase
	{
		#region Constructor
		/// <summary>
		/// Initializes a new <see cref="TileGroupTextAreaUIElement"/>
		/// </summary>
		/// <param name="parent"></param>
		public TileGroupTextAreaUIElement( UIElement parent )
			: base( parent )
		{
		}
		#endregion //Constructor

		#region Properties

		#region Group
		/// <summary>
		/// Returns the <see cref="TileGroup"/> associated with this element.
		/// </summary>
		public TileGroup Group
		{
			get { return this.GetContext(typeof(TileGroup)) as TileGroup; }
		}
		#endregion //Group

		#region BorderStyle
		/// <summary>
		/// Returns the border style for the element
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get 
			{
				return UIElementBorderStyle.TwoColor;
			}
		}
		#endregion //BorderStyle

		#region UIRole
		/// <summary>
		/// Resolves the <see cref="Infragistics.Win.AppStyling.UIRole"/> applicable to the element based on the existing<see cref="Infragistics.Win.AppStyling.StyleResolutionContext"/> instance
		/// </summary>
		public override UIRole UIRole
		{
			get
			{
				return StyleUtils.GetRole(this.Group.Control, StyleUtils.Role.LiveTileViewGroupTextArea);
			}
		}
		#endregion //UIRole

		#endregion //Properties

		#region Methods

		#region PositionChildElements
		internal override void PositionChildElements(UltraLiveTileView control, UIElementsCollection recycled, System.Drawing.Rectangle rectInsideBorders, bool isScrolling)
		{
			TileGroup group = this.Group;

			if ( group == null )
				return;

			EmbeddableEditorManager editManager = control.EditManager;
			string groupText = group.Text;

			bool collapsed = control.Collapsed;
			bool isCustomizing = control.IsCustomizing; 

			UltraLiveTileViewMetrics metrics = control.Metrics;
			TilesCollection tiles = group.Tiles;

			Padding margins = Padding.Empty;
			metrics.Internal.GetGroupTextAreaHeight( out margins );

			// While customizing, an unnamed group shows placeholder text so it still has a caption
			// that can be clicked and edited.
			if ( string.IsNullOrEmpty( groupText ) && isCustomizing )
				groupText = editManager.UnnamedGroupText; 

			if ( !string.IsNullOrEmpty( groupText ) )
			{
				Rectangle rect = rectInsideBorders;

                EmbeddableUIElementBase embeddableElement = null;
                // When an editor is active for the group, it fills the whole inner area and the
                // plain text element is not added.
                if (editManager.AddEmbeddableElement(group, out embeddableElement))
                {
                    embeddableElement.Rect = this.RectInsideBorders;
                    this.ChildElements.Add(embeddableElement);
                    return; 
                }

				TextUIElement textElement = UIElementBase.Recycle( recycled, typeof( TextUIElement ) ) as TextUIElement;

				if ( textElement == null)
					textElement = new TextUIElement( this, groupText );
				else
					textElement.Text = groupText;

				TileViewUtilities.DeflateRect( ref rect, margins ); 

				Rectangle textRect = rect;
				// The text rect takes the measured caption height and is clipped to the available
				// width before alignment.
				Size textSize = metrics.Internal.GroupTextSize[ group ];
				textRect.Height = textSize.Height;
				textRect.Width = Math.Min( textSize.Width, rect.Width );



				TileViewUtilities.AlignRect( rect, ref textRect, group.TextAlignment );
				textElement.Rect = textRect;

				this.ChildElements.Add( textElement );
			}


		}
		#endregion //PositionChildElements

		#region InitAppearance
		internal override void InitAppearance(UltraLiveTileView control, AppearanceManager appearanceManager, ComponentRole componentRole, ref AppearanceData appearance, ref AppearancePropFlags flags)
		{
			TileGroup group = this.Group;
			control.AppearanceManager.ResolveGroupTextAreaAppearance(ref appearance, ref flags, group, this.State);
		}
		#endregion //InitAppearance

		#region ClipChildren
		/// <summary>
		/// Returns true indicating that child elements should be clipped to this elements bounds.
		/// </summary>
		protected override bool ClipChildren
		{
			// Clipping keeps long captions and the editor inside the caption area.
			get { return true; }
		}
		#endregion //ClipChildren

		#region Private methods

		#region State
		private UIStates State
		{
			get
			{
				UIStates states = UIStates.Normal;

				if (this.IsHotTracking)
					states = states | UIStates.HotTracking;

				TileGroup tileGroup = this.Group;

				if (tileGroup != null && tileGroup.IsInEditMode)
					states = states | UIStates.Editing;

				return states;
			}
		}
		#endregion //State

        #region OnMouseDown
        /// <summary>
        /// Called by UIElementBase when it receives a Mouse Down notification.
        /// </summary>
        /// <param name="e">The Mouse Event Arguments</param>
        /// <param name="adjustableArea"></param>
        /// <param name="captureMouseForElement">Indicates if this element consider the mouse down event part of it's own processing.</param>
        /// <returns>Return true if you don't want the base class to start a drag operation.</returns>
        protected override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
        {
            UltraLiveTileView tileView = this.TileView;

            //  Check to see if we're in customization mode and enter edit mode.
            if (null != tileView &&
                    true == tileView.Expanded &&
                    true == tileView.IsCustomizing)
            {
                bool enteredEditMode = tileView.EditManager.EnterEditMode(this.Group,
                    Infragistics.Win.UIActionNotification.UIAction.MouseDown);

                if (true == enteredEditMode)
                    return true;
            }

            return base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);
        }
        #endregion //OnMouseDown

		#endregion //Private methods

		#endregion //Methods
	}
}
