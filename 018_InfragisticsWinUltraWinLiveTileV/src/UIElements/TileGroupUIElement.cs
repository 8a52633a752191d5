using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics.CodeAnalysis;
using Infragistics.Win;
using Infragistics.Win.UltraWinLiveTileView.Internal;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UIActionNotification;

namespace Infragistics.Win.UltraWinLiveTileView.UIElements
{
    #region TileGroupUIElement    

    /// <summary>
    /// Extends <see cref="UIElement"/> for rendering a <see cref="TileGroup"/>
    /// </summary>
    public class TileGroupUIElement : UIElementBase
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="TileGroupUIElement"/> class.
        /// </summary>
        /// <param name="parent">The parent UIElement.</param>
        /// <param name="group">The <see cref="TileGroup"/> associated with this element.</param>
        public TileGroupUIElement(UIElement parent, TileGroup group)
            : base(parent)
        {
            // The group is required because PositionChildElements, UIRole and the appearance code
            // read it without checking for null.
            if (group == null)
                throw new ArgumentNullException("group");

            this.Initialize(group);
        }

        internal void Initialize(TileGroup group)
        {
            this.PrimaryContext = group;
        }
        #endregion Constructor	
        #region Base Class Overrides

        #region Group

        /// <summary>
        /// Returns the associated tile group.
        /// </summary>
        public TileGroup Group
        {
            get
            {
                return this.PrimaryContext as TileGroup;
            }
        }

        #endregion //Group

        #region HandlesMouseDown

        /// <summary>
        /// Gets a boolean value determining if this element handles a mouse down notification when it is the top element of the UIElement tree
        /// </summary>
        /// <remarks>
        /// If this property is false and this element is the top element in the UIElement tree then the Framework will query other elements until a suitable element is found.
        /// </remarks>
        protected override bool HandlesMouseDown
        {
            get
            {
                var control = this.TileView;
                // Only a collapsed view treats the group as a click target. In that state
                // OnMouseClick raises the expand action.
                return control != null && control.Collapsed;
            }
        }
        #endregion //HandlesMouseDown	

        #region BorderStyle

        /// <summary>
        /// Identifies the border stroke style for the element.
        /// </summary>
        /// <seealso cref="UIElementBorderStyle"/>
        public override UIElementBorderStyle BorderStyle
        {
            get { return UIElementBorderStyle.WindowsVista; }
        }
        #endregion BorderStyle	
        #region PositionChildElements

        /// <summary>
        ///  Internal method exposed to position child elements. Called when the parent element is positioned.
        /// </summary>
        internal override void PositionChildElements(
            UltraLiveTileView control,
            UIElementsCollection recycled,
            Rectangle rectInsideBorders,
            bool isScrolling)
        {
            var group = this.Group;

            // While the group is being dragged its elements are not positioned.
            var dragManager = control.DragManager;

            // While this group is being dragged it gets no children. DrawForeground paints the
            // drag image instead.
            if (dragManager.IsDragging(group))
                return;

            bool isCollapsed = control.Collapsed;
            bool isCustomizing = control.IsCustomizing;

            var metrics = control.Metrics;
            var tiles = group.Tiles;

            var spacing = metrics.Current.TileSpacing;

            var scrollManager = control.ScrollManager;
            TileMap tileMetrics = control.InternalMetrics.Bounds;
            var scrollPos = scrollManager.ScrollPos.X;

            // The right margin is in scrolled coordinates and is widened by one wide tile.
            var rightMargin = scrollPos + rectInsideBorders.Right;

            // give the last item enough room to allow the next item to snap at least one few pixels into view
            rightMargin += metrics.Current.TileSizeWide.Width;


            #region Create TileGroupTextAreaUIElement

            // The height of the group text area is taken from the metrics, together with its padding.
            Padding padding = Padding.Empty;
            // The header height comes from the metrics together with its padding. The tile area
            // begins right below this height.
            var groupTextAreaHeight = metrics.Internal.GetGroupTextAreaHeight(out padding);

            // The header is inset by the tile spacing on both sides, trimmed so it doesn't pass
            // the right edge, and capped at MaxGroupTextAreaWidth.
            var rectGroup = rectInsideBorders;
            rectGroup.Height = groupTextAreaHeight;
            rectGroup.X += spacing;
            rectGroup.Width -= spacing * 2;

            TileGroupTextAreaUIElement groupTextAreaElement = UIElementBase.Recycle(recycled, typeof(TileGroupTextAreaUIElement), null) as TileGroupTextAreaUIElement;

            if (groupTextAreaElement == null)
                groupTextAreaElement = new TileGroupTextAreaUIElement(this);

            // Trim the group text area to the available area.
            int groupTextAreaWidthOffset = rectGroup.Right - rectInsideBorders.Right;

            if (groupTextAreaWidthOffset > 0)
                rectGroup.Width -= groupTextAreaWidthOffset;

            rectGroup.Width = Math.Min(rectGroup.Width, control.InternalMetrics.MaxGroupTextAreaWidth);


            groupTextAreaElement.Rect = rectGroup;
            base.ChildElements.Add(groupTextAreaElement);

            #endregion //Create TileGroupTextAreaUIEleemnt

            #region Create TileAreaUIElement

            // create the UIElement that will act as the viewport and parents the tiles only

            TileAreaUIElement tileAreaElement = UIElementBase.Recycle(recycled, typeof(TileAreaUIElement), null) as TileAreaUIElement;

            if (tileAreaElement == null)
                tileAreaElement = new TileAreaUIElement(this);

            // The tile area takes the full inside width, below the header.
            var rectTiles = rectInsideBorders;
            rectTiles.Y += groupTextAreaHeight;
            rectTiles.Height -= groupTextAreaHeight;

            tileAreaElement.Rect = rectTiles;
            base.ChildElements.Add(tileAreaElement);

            #endregion //Create TileAreaUIElement

            #region Create StateDepictionElement

            // A collapsed group shows its state over the tile area without inflation, so the frame
            // stays inside the group.
            if (isCollapsed && group.State != GroupStates.None)
            {
                StateDepictionUIElement.AddStateDepictionElement(this, group, rectTiles, control, recycled, false);
            }

            #endregion //Create StateDepictionUIElement
        }
        #endregion PositionChildElements
        #region InitAppearance

        /// <summary>
        /// Called to initialize the appearance of the element.
        /// </summary>
        /// <param name="control">The associated control.</param>
        /// <param name="appearanceManager">The <see cref="AppearanceManager"/></param>
        /// <param name="componentRole">The current <see cref="ComponentRole"/> that uses the resolved appearance.</param>
        /// <param name="appearance">Resolved appearance data.</param>
        /// <param name="flags">Flags indicating properties that need to be resolved.</param>
        internal override void InitAppearance(UltraLiveTileView control,
            AppearanceManager appearanceManager,
			ComponentRole componentRole,
			ref AppearanceData appearance, ref AppearancePropFlags flags)
        {
            // Back color and gradient style are resolved from the group's Normal state first, and
            // those flags are cleared. The state-specific pass then can't change them, so hover
            // and selection don't alter the group background.
            TileGroup group = this.Group;

            if (group == null)
                return;

            // set the backcolor flags to false so the appearance won't be resolved using the control-level appearance.
            AppearancePropFlags dontGetColor = (AppearancePropFlags)0;
            if (AppearanceManager.IsFlagSet(AppearancePropFlags.BackColor, ref flags))
                dontGetColor |= AppearancePropFlags.BackColor;
            if (AppearanceManager.IsFlagSet(AppearancePropFlags.BackGradientStyle, ref flags))
                dontGetColor |= AppearancePropFlags.BackGradientStyle;

            if (dontGetColor != 0)
            {
                flags &= ~dontGetColor;
                appearanceManager.ResolveGroupAppearance(ref appearance, ref dontGetColor, group, UIStates.Normal);
            }

            // resolve any appearance from the group
            appearanceManager.ResolveGroupAppearance(ref appearance, ref flags, group, (UIStates)group.State);
        }
        #endregion InitAppearance	
        #region SelectableItem

        /// <summary>
        /// Returns the TileGroup associated with this element    
        /// </summary>
        public override Infragistics.Shared.ISelectableItem SelectableItem
        {
            get
            {
                // Groups can be selected only while the view is not expanded.
                return !this.TileView.Expanded ? this.Group : null;
            }
        }

        #endregion //SelectableItem	

        #region DrawsBackground

        /// <summary>
        /// Gets a boolean value indicating whether the element draws its interior
        /// </summary>
        /// <remarks>
        /// <p class="body">If this property returns false then the Framework will query other elements until a suitable element is found.</p>
        /// </remarks>
        protected override bool DrawsBackground
        {
            get
            {
                return false;
            }
        }
        #endregion DrawsBackground

        #region DrawForeground

        /// <summary>
        /// Draws the content of the element. Called after drawing any backgound.
        /// </summary>
        /// <param name="drawParams"></param>
        protected override void DrawForeground(ref UIElementDrawParams drawParams)
        {
            TileGroup tileGroup = this.Group;
            UltraLiveTileView control = tileGroup != null ? (UltraLiveTileView)tileGroup.Control : null;
            if (control == null)
                return;

            var dragManager = control.DragManager;
            if (dragManager.IsDragging(tileGroup))
            {
                // An alpha of 128 draws the drag snapshot at about half opacity in place of the
                // normal content.
                short alpha = 128;
                var dragImageRect = this.Rect;
                var dragImage = dragManager.GetDragImage();
                var srcRect = new Rectangle(Point.Empty, dragImageRect.Size);

                DrawUtility.DrawImage(
                    drawParams.Graphics,
                    dragImage,
                    alpha,
                    dragImageRect,
                    srcRect,
                    dragImageRect,
                    null
                    , false);
                return;
            }

            base.DrawForeground(ref drawParams);
        }
        #endregion DrawForeground
        #region ClipChildren

        /// <summary>
        /// Gets a boolean value indicating whether child elements are clipped to the bounding rectangle of this parent element.
        /// </summary>
        protected override bool ClipChildren
        {
            get
            {
                return true;
            }
        }
        #endregion ClipChildren

        #region OnMouseClick

        /// <summary>
        /// Called when this element is the target of a MouseClick and the element
        /// is the same instance as for the mouse down target.
        /// </summary>
        /// <param name="button">The button associated with the event.</param>        
        internal override bool OnMouseClick(MouseButtons button)
        {
            if (button == System.Windows.Forms.MouseButtons.Left)
            {
                var control = this.TileView;

                if(control != null && control.Collapsed)
                {
                    control.RaiseGroupClick(this.Group, UIAction.Expand, false);
                    return true;
                }
            }

            return false;
        }

        #endregion //OnMouseClick	

        #region UIRole

        /// <summary>
        /// Returns the <see cref="Infragistics.Win.AppStyling.UIRole"/> associated with this element.
        /// Exposed as an extensibility point to allow <see cref="Infragistics.Win.UltraWinLiveTileView.TileView"/>
        /// derivatives to specify the <see cref="Infragistics.Win.AppStyling.UIRole"/> used to customize the appearance of this UI element.
        /// </summary>
        public override UIRole UIRole
        {
            get
            {
                // This assumes Group is set, which the public constructor ensures.
                return this.Group.UIRole;
            }
        }
        #endregion //UIRole	
        #endregion //Base Class Overrides
    }

    #endregion TileGroupUIElement
}
