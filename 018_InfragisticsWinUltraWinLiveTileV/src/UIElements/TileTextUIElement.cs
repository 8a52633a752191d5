using System;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics.CodeAnalysis;

using Infragistics.Win;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinLiveTileView.UIElements
{
    #region TileTextUIElement

    /// <summary>
    /// Represents the <see cref="UIElement"/> for text of an <see cref="ILiveTileContentElement"/>
    /// </summary>
    /// <seealso cref="UIElement"/>
    public class TileTextUIElement : TextUIElement
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="TileTextUIElement"/> class.
        /// </summary>
        /// <param name="parent">The parent UIElement.</param>
        /// <param name="contentElement">The content element containing the text settings.</param>
        public TileTextUIElement(UIElement parent, LiveTileContentTextElement contentElement)
            : base(parent, (string)null)
        {
            this.Initialize(contentElement);
        }


        /// <summary>
        /// This hides the base Initialize so recycled elements can be re-pointed at new content. A
        /// MaxLines of 1 means single-line text, and any other value turns on both MultiLine and
        /// wrapping.
        /// </summary>
        public new void Initialize(LiveTileContentTextElement contentElement)
        {
            this.PrimaryContext = contentElement;

            this.Text = contentElement.Text;
            this.MultiLine = contentElement.MaxLines != 1;
            this.WrapText = this.MultiLine;
            this.TextHAlign = contentElement.RightAlign ? HAlign.Right : HAlign.Default;
        }
        #endregion //Constructor

        #region Tile
        /// <summary>
        /// Gets the <see cref="TileBase"/> that contains the element.
        /// </summary>
        public TileBase Tile
        {
            get
            {
                // The tile is looked up through the element's context chain, so it may be null
                // outside a tile.
                return this.GetContext(typeof(TileBase)) as TileBase;
            }
        }
        #endregion //Tile     

        #region ContentElement

        internal LiveTileContentTextElement ContentElement
        {
            get { return this.PrimaryContext as LiveTileContentTextElement; }
        }

        #endregion //ContentElement

        #region InitAppearance

        /// <summary>
        /// Called to initialize the appearance of the element.
        /// </summary>
        /// <param name="appearance">Resolved appearance data for non-default text appearance.</param>
        /// <param name="requestedProps">Flags indicating properties that need to be resolved.</param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // The cursor is fixed before the content element resolves, and clearing its flag keeps
            // it from being overwritten. The content element then fills the remaining appearance
            // for this tile.
            base.InitAppearance(ref appearance, ref requestedProps);

            IDesignerElement designerElement = this.parentElement as IDesignerElement;
            if (designerElement != null)
            {
                // if this is the designer element then default various properties to allow it 
                // to be shifted around using the mouse
                appearance.Cursor = Cursors.SizeAll;
                requestedProps &= ~AppearancePropFlags.Cursor;
            }

            var tile = this.Tile;
            var contentElement = this.ContentElement;

            if (contentElement != null)
            {
                contentElement.ResolveAppearance(ref appearance, ref requestedProps, tile);
            }
        }

        #endregion //InitAppearance

        #region Protected/Internal Methods
        #region BaseStringFormat

        /// <summary>
        /// Gets a the base string fromat.
        /// </summary>
        /// <remarks>
        /// <p class="note"><span class="level">Note:</span> Returns a copy of the format. Do not dispose.</p>
        /// </remarks>
        protected override StringFormat BaseStringFormat
        {
            get
            {
                // GenericTypographic avoids the extra spacing that GDI+ adds by default, which
                // keeps text measurement tight alongside NoPadding.
                return StringFormat.GenericTypographic;
            }
        }
        #endregion //BaseStringFormat

        #region NoPadding

        /// <summary>
        /// Gets a boolean value indicating whether padding should be rendered.
        /// </summary>
        /// <remarks>Indicates whether the element should disregard any padding associated with the appearance when rendering the element.</remarks>
        protected override bool NoPadding
        {
            get
            {
                return true;
            }
        }
        #endregion //NoPadding

        #region NoClip

        /// <summary>
        /// Gets a boolean value indicating whether the text should be clipped to the element bounds.
        /// </summary>
        protected override bool NoClip
        {
            get
            {
                return true;
            }
        }
        #endregion //NoClip
        #endregion //Protected/Internal Methods
    }
    #endregion TileTextUIElement
}
