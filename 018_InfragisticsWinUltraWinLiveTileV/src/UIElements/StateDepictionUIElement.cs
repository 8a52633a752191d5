using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinLiveTileView.Internal;
using System.Drawing.Imaging;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UIActionNotification;

using Infragistics.Win.AppStyling;
using System.Diagnostics.CodeAnalysis;

namespace Infragistics.Win.UltraWinLiveTileView.UIElements
{
    #region StateDepictionUIElement    

    /// <summary>
    /// Represents an element that depicts the active, hot tracking, selected or active states of a tile or group and is owned by <see cref="ITileManagedFrameworkElement"/>
    /// </summary>
    public class StateDepictionUIElement : UIElementBase
    {
        /// <summary>
        /// Width in pixels of the selected frame, which is also the fallback thickness for 100
        /// percent and any scale not listed in GetThickness.
        /// </summary>
        private const int SelectedThickness = 4;
        /// <summary>
        /// Width in pixels of the active frame, fixed at every resolution scale.
        /// </summary>
        private const int ActiveThickness = 2;
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="StateDepictionUIElement"/> class.
        /// </summary>
        /// <param name="parent">The parent UIElement.</param>
        /// <param name="stateProvider">The state provider, typically a tile or tile group.</param>
        public StateDepictionUIElement(UIElement parent, IStateProvider stateProvider)
            : base(parent)
        {
            this.Initialize(stateProvider);
        }

        /// <summary>
        /// The constructor and recycling both come here, so a reused element is pointed at its new
        /// tile or group without being rebuilt.
        /// </summary>
        internal void Initialize(IStateProvider stateProvider)
        {
            this.PrimaryContext = stateProvider;
        }

        #endregion //Constructor

        /// <summary>
        /// Maps the control's resolution scale to the hot-tracking frame width: 80% gives 3, 140%
        /// gives 5, 180% gives 7, and anything else gives 4. A null control counts as 100 percent.
        /// </summary>
        internal static int GetThickness(UltraLiveTileView control)
        {
            var scale = control != null ? control.ResolutionScale : ResolutionScale.Scale100Percent;
            switch (scale)
            {
                case ResolutionScale.Scale80Percent:
                    return 3;
                case ResolutionScale.Scale140Percent:
                    return 5;
                case ResolutionScale.Scale180Percent:
                    return 7;
                default:
                    return SelectedThickness;
            }
        }

        /// <summary>
        /// Hit testing and drawing both use this value, so the edge band that takes the mouse is as
        /// wide as the hot-tracking frame.
        /// </summary>
        internal int Thickness
        {
            get
            {
                return GetThickness(TileView);
            }
        }

        #region State

        /// <summary>
        /// Gets the state that is depicted.
        /// </summary>
        /// <value>Returns a value from the <see cref="TileStates"/> enumeration that determines how the element is rendered. </value>
        /// <remarks>
        /// <p class="body">
        /// The state is taken from the tile or group that the element represents.
        /// </p>
        /// </remarks>
        /// <seealso cref="TileStates"/>
        public TileStates State
        {
            get
            {
                // With no state provider the element depicts Normal, and DrawForeground then draws
                // nothing.
                IStateProvider provider = this.PrimaryContext as IStateProvider;
                return provider == null ? TileStates.Normal : provider.State;
            }
        }

        #endregion //State

        #region BorderStyle

        /// <summary>
        /// Gets the border style of the StateDepictionUIElement
        /// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            get
            {
                return UIElementBorderStyle.None;
            }
        }

        #endregion //BorderStyle

        internal override void PositionChildElements(UltraLiveTileView control, UIElementsCollection recycled, Rectangle rectInsideBorders, bool isScrolling)
        {
            // children not required.
        }

        internal override void InitAppearance(UltraLiveTileView control, AppearanceManager appearanceManager, ComponentRole componentRole, ref AppearanceData appearance, ref AppearancePropFlags flags)
        {
            // This element always uses the appearance from the state provider, that is the element it is representing.
        }

        protected override void DrawForeground(ref UIElementDrawParams drawParams)
        {
            base.DrawForeground(ref   drawParams);

            IStateProvider provider = this.PrimaryContext as IStateProvider;
            DrawForeground(TileView, drawParams.Graphics, provider, this.Thickness, this.Rect);
        }

        /// <summary>
        /// Draws the selected frame first, then the hot-tracking frame, then the active frame, so
        /// the later ones paint over the earlier ones. The check corner goes on last. Nothing is
        /// drawn without a control, without a provider, or in the Normal state.
        /// </summary>
        internal static void DrawForeground(UltraLiveTileView control, Graphics g, IStateProvider provider, int thickness, Rectangle rect)
        {
            if (control == null)
                return;

            var collapsed = control.Collapsed;
            if (provider == null || provider.State == TileStates.Normal)
                return;

            var activeThickness = ActiveThickness;
            var selectedThickness = SelectedThickness;
            var hotTrackingThickness = thickness;

            // rect2 is the outer frame and rect3 is the frame inset by the hot-tracking thickness.
            // Each loses one pixel of width and height because DrawRectangle strokes one pixel
            // beyond Width and Height. For example, with a 100x100 rect and thickness 4, rect3 is
            // 91x91 at (4,4).
            Rectangle rect2 = rect;
            Rectangle rect3 = rect2;
            rect2.Width -= 1; rect2.Height -= 1;
            rect3.Inflate(hotTrackingThickness * -1, hotTrackingThickness * -1);
            rect3.Width -= 1; rect3.Height -= 1;

            var provState = (TileStates)provider.State;
            var isActive = (provState & TileStates.Active) == TileStates.Active;
            var isHotTracking = (provState & TileStates.HotTracking) == TileStates.HotTracking;
            var isSelected = (provState & TileStates.Selected) == TileStates.Selected;

            // Slots hold the active, hot-tracking, selected and check colors in that order. A slot
            // stays Transparent when its appearance resolves no color.
            var colors = new Color[4] { Color.Transparent, Color.Transparent, Color.Transparent, Color.Transparent};
            AppearanceData appData;
            AppearancePropFlags props;

            if (isActive)
            {
                appData = new AppearanceData();
                props = AppearancePropFlags.BorderColor;
                provider.ResolveAppearance(TileStates.Active, ref appData, ref props);

                if (!appData.BorderColor.IsEmpty)
                    colors[0] = appData.BorderColor;
            }

            if (isHotTracking)
            {
                appData = new AppearanceData();
                props = AppearancePropFlags.BorderColor;
                provider.ResolveAppearance(TileStates.HotTracking, ref appData, ref props);

                if (!appData.BorderColor.IsEmpty)
                    colors[1] = appData.BorderColor;
            }

            if (isSelected)
            {
                appData = new AppearanceData();
                props = AppearancePropFlags.BorderColor;
                provider.ResolveAppearance(TileStates.Selected, ref appData, ref props);

                // The check color is derived from the selected border color before that color is
                // checked for being empty, so the provider also receives an empty color.
                var checkColor = provider.ResolveSelectionCheckmarkForeColor(appData.BorderColor);

                if (!appData.BorderColor.IsEmpty)
                    colors[2] = appData.BorderColor;

                if (!checkColor.IsEmpty)
                    colors[3] = checkColor;
            }

            if (isSelected)
                DrawRectangle(g, rect3, colors[2], selectedThickness);

            if (isHotTracking)
                DrawRectangle(g, rect2, colors[1], hotTrackingThickness);

            if (isActive)
                DrawRectangle(g, rect2, colors[0], activeThickness);

            if (isSelected)
            {
                // A square of TileCheckAreaSize width sits in the top-right corner of the inner
                // frame, just below the selected frame. The triangle's vertices fill its
                // upper-right half.
                var metrics = control.Metrics.GetCurrent(true);
                var maxWidth = metrics.TileCheckAreaSize.Width;
                var sz = new Rectangle(rect3.Right - maxWidth, rect3.Top + selectedThickness, maxWidth, maxWidth);
                var vertices = new Point[] { 
                    new Point(sz.Left, sz.Top), // TL Corner
                    new Point(sz.Right, sz.Bottom), // BR Corner
                    new Point(sz.Right, sz.Top), // TR Corner
                    new Point(sz.Left, sz.Top)}; // TL Corner
                using (Brush b = new SolidBrush(colors[2]))
                    g.FillPolygon(b, vertices);

                // The check mark occupies the top right half of the check area.
                int checkSz = maxWidth / 2;
                var checkRect = sz;
                checkRect.X += checkSz;
                checkRect.Width = checkSz;
                checkRect.Height = checkSz;
                // Move it up a little and left a little for polish;
                checkRect.X -= 2;
                checkRect.Y -= 2;

                TileViewUtilities.DrawCheck(g, checkRect, Color.Transparent, colors[3], checkSz);
            }
        }

        /// <summary>
        /// Draws penWidth nested one-pixel rectangles, each inset by one more pixel. A thick frame
        /// therefore grows inward and stays inside rect. A penWidth of 0 or less draws nothing.
        /// </summary>
        internal static void DrawRectangle(Graphics g, Rectangle rect, Color color, int penWidth)
        {
            using (var pen = new Pen(color))
            {
                for (int i = 0; i < penWidth; i++)
                {
                    g.DrawRectangle(pen, rect);
                    rect.Inflate(-1, -1);
                }
            }
        }

        #region DrawBackColor

        /// <summary>
        /// Implements logic required to draw the backcolor of the element.
        /// </summary>
        /// <param name="drawParams">Parameter block containing information about what to draw.</param>
        /// <remarks>
        /// <p class="body">This may also be called to draw using the <u>MainImageBackColor</u> and <u>MainImageBackgradientStyle</u> settings. Called from the <B>DrawParams.DrawBackColor</B> method.</p>
        /// </remarks>
        protected override void DrawBackColor(ref UIElementDrawParams drawParams)
        {
            // do nothing... we don't fill the background of the element
        }
        #endregion

        #region OnMouseMove

        /// <summary>
        /// Called when the mouse moves over or leaves the element
        /// </summary>
        /// <param name="isHotTracking"></param>
        internal override void OnHotTrackingStatusChanged(bool isHotTracking)
        {
            IStateProvider provider = this.PrimaryContext as IStateProvider;
            if (provider != null)
            {
                provider.SetHotTracking(isHotTracking);
            }
        }

        #endregion //OnMouseMove

        #region Contains
        /// <summary>
        /// Used to determine whether a point is within the bounds of this element.
        /// </summary>
        /// <remarks>
        /// <p class="body">Only the edges of the element, as wide as its thickness, are considered to be within the element.</p>
        /// </remarks>
        /// <param name="point">The point to check.</param>        
        /// <returns>True if the specified point is within the bounds of this element.</returns>
        public override bool Contains(Point point)
        {
            // Only the edges are hit tested so that the underlying element
            // (the tile) gets the mouse when it is not over the state
            // depiction element itself.
            var rect = this.Rect;

            // These are the four edge bands, left, top, right and bottom, each Thickness wide.
            // Points in the interior fall through to the tile underneath.
            var rectangles = new Rectangle[]
            {
                Rectangle.FromLTRB(rect.Left, rect.Top, 
                    rect.Left + this.Thickness, rect.Bottom),
                Rectangle.FromLTRB(rect.Left, rect.Top, 
                    rect.Right, rect.Top + this.Thickness),
                Rectangle.FromLTRB(rect.Right - this.Thickness, rect.Top, 
                    rect.Right, rect.Bottom),
                Rectangle.FromLTRB(rect.Left, rect.Bottom - this.Thickness, 
                    rect.Right, rect.Bottom),
            };

            foreach (var inner in rectangles)
            {
                if (inner.Contains(point))
                    return true;
            }

            return false;
        }
        #endregion //Contains

        #region WantsInputNotification

        /// <summary>
        /// Input is refused off the edge bands so that the tile below receives clicks and hovers in
        /// the interior.
        /// </summary>
        protected override bool WantsInputNotification(UIElementInputType inputType, Point point)
        {
            // make it more selective when the base determines if it wants input based on the
            // top level element
            if (!this.Contains(point))
                return false;

            return base.WantsInputNotification(inputType, point);
        }
        #endregion //WantsInputNotification	

        internal static Rectangle GetRect(UltraLiveTileView control, Rectangle tileBoundsRelative, bool inflate = true)
        {
            var thickness = 0;
            return GetRect(control, tileBoundsRelative, inflate, out thickness);
        }

        /// <summary>
        /// When inflate is true the bounds grow by the thickness on every side, so the frame
        /// surrounds the tile instead of covering it. For example, 100x100 at (10,10) with
        /// thickness 4 becomes 108x108 at (6,6).
        /// </summary>
        internal static Rectangle GetRect(UltraLiveTileView control, Rectangle tileBoundsRelative, bool inflate, out int thickness)
        {
            thickness = GetThickness(control);
            Rectangle bounds = tileBoundsRelative;

            if (inflate)
                bounds.Inflate(thickness, thickness);

            return bounds;
        }

        /// <summary>
        /// Adds a state element only for a non-Normal provider. Tiles are skipped while an
        /// interaction animation runs on them or while the control is collapsed, and groups are
        /// skipped while it is expanded. A recycled element is reused when one is available.
        /// </summary>
        internal static void AddStateDepictionElement(UIElement parentElement, IStateProvider stateProvider, Rectangle relativeBounds, 
            UltraLiveTileView control, UIElementsCollection recycled, bool inflate)
        {
            var tile = stateProvider as TileBase;
            var group = tile == null ? stateProvider as TileGroup : null;

            var animationManager = control.AnimationManager;

            if (tile != null && animationManager != null && animationManager.IsAnimatingUserInteraction(tile))
                return;

            // This evaluates as (tile and Collapsed) or (group and Expanded), because && binds
            // tighter than ||.
            if (tile != null && control.Collapsed || group != null && control.Expanded)
                return;

            if (stateProvider.State != TileStates.Normal)
            {
                var element = UIElementBase.Recycle(recycled, typeof(StateDepictionUIElement), null) as StateDepictionUIElement;
                if (element == null)
                    element = new StateDepictionUIElement(parentElement, stateProvider);
                else
                    element.Initialize(stateProvider);

                var bounds = GetRect(control, relativeBounds, inflate);

                element.Rect = bounds;
                parentElement.ChildElements.Add(element);
            }
        }
    }

    #endregion StateDepictionUIElement
}
