/*
 * Renders one tile of an UltraLiveTileView and routes its layout, drawing, appearance, mouse,
 * hot-tracking and tooltip behavior to the owning control. The tile is held as the element's
 * PrimaryContext and read back through Tile. Layout depends on the control and tile state:
 * collapsed view gets a centered image or padded text, small tiles get a single image, and other
 * tiles get their content elements plus logo and badge overlays. While the control's animation or
 * drag manager is working on the tile, background, borders and children are suppressed and the
 * foreground is drawn by those managers instead.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinLiveTileView.UIElements
{
   /// <summary>
   /// Borders are drawn by hand in OnAfterDraw rather than by DrawBorders. Selection targets the
   /// tile in expanded view and its group in collapsed view.
   /// </summary>
   public class TileUIElement : UIElementBase, IToolTipItem
   {
      
#region Infrastructure

      /// <summary>
      /// A null tile is rejected here because nearly every member reads the tile back from
      /// PrimaryContext. The binding lives in Initialize so it can also be called on an existing
      /// instance.
      /// </summary>
      public TileUIElement(UIElement parent, TileBase tile)
         : base(parent)
      {
         if (tile == null)
            throw new ArgumentNullException("tile");

         this.Initialize(tile);
      }

      internal void Initialize(TileBase tile)
      {
         this.PrimaryContext = tile;

         // The element acts as its own tooltip provider through its explicit IToolTipItem
         // implementation.
         this.ToolTipItem = this;
      }

      /// <summary>
      /// The base OnMouseDown ORs this value into its result. Mouse-down is therefore reported as
      /// handled in expanded view only, and never when the element is not hosted by a tile view.
      /// </summary>
      protected override bool HandlesMouseDown
      {
         get
         {
            var control = this.TileView;
            // In collapsed view, or with no tile view, the press is left unhandled.
            return control != null && control.Expanded;
         }
      }

#endregion //Infrastructure

#region Properties

#region Public

      public TileBase Tile
      {
         // An as-cast, so this is null whenever the context is not a TileBase; callers check for
         // that.
         get { return this.PrimaryContext as TileBase; }
      }


      public override UIElementBorderStyle BorderStyle
      {
         // None keeps the framework from drawing a border, since DrawBordersHelper draws the two
         // border rectangles itself.
         get { return UIElementBorderStyle.None; }
      }
      
      internal bool IsAnimating
      {
         get
         {
            var animationType = Internal.TileAnimation.None;
            // Only the yes/no answer is needed here, so the animation kind is discarded.
            return this.IsAnimatingTile(out animationType);
         }
      }

      /// <summary>
      /// Returns false with None in the out value when the tile, its control or the animation
      /// manager is missing. Otherwise it returns whatever kind the animation manager reports for
      /// this tile.
      /// </summary>
      internal bool IsAnimatingTile(out Internal.TileAnimation animation)
      {
         animation = Internal.TileAnimation.None;

         var tile = this.Tile;
         var control = tile != null ? tile.Control : null;
         var animationManager = control != null ? control.AnimationManager : null;

         animation = animationManager != null ? animationManager.IsAnimating(tile) : Internal.TileAnimation.None;

         return animation != Internal.TileAnimation.None;
      }

      /// <summary>
      /// True only while the control's drag manager reports this particular tile as being dragged.
      /// </summary>
      internal bool IsDragging
      {
         get
         {
            var tile = this.Tile;
            if (tile == null)
               return false;

            var control = tile.Control;
            var dragManager = control != null ? control.DragManager : null;

            return dragManager != null && dragManager.IsDragging(tile);
         }
      }

      protected override bool DrawsBackground
      {
         get 
         {
            // UIElementBase consults this in DrawBackColor and DrawImageBackground. Skipping them
            // here leaves the animation or drag manager in sole control of how the tile looks.
            if (this.IsAnimating || this.IsDragging)
               return false;


            return base.DrawsBackground;
         }
      }

      #endregion //Public
      
#region Base class overrides

      /// <summary>
      /// The checks run in a fixed order. A dragged tile gets no children at all. Collapsed view
      /// and small tiles are handled next by their own helpers. Only then is the animation state
      /// examined for regular-sized tiles.
      /// </summary>
      internal override void PositionChildElements(UltraLiveTileView control, UIElementsCollection recycled, Rectangle rectInsideBorders, bool isScrolling)
      {
         var tile = this.Tile;
         if (control == null ||
            tile == null)
            return;

         // Don't create child elements for the tile being dragged.
         if (control.DragManager.IsDragging(tile))
            return;

         if (control.Collapsed)
         {
            this.PositionChildElements_Collapsed(tile, control, recycled, rectInsideBorders, isScrolling);
            return;
         }
         else if (tile.CurrentSizeResolved == TileSize.Small)
         {
            this.PositionChildElements_Small(tile, control, recycled, rectInsideBorders, isScrolling);
            return;
         }

         var animationManager = control.AnimationManager;
         // While a frame transition is being initialized, the animation is treated as None. The
         // content is laid out normally, but the logo and badge are removed further down.
         var isInitializingForFrameTransition = animationManager != null && animationManager.IsInitializingForFrameTransition(tile);

         var animation = animationManager != null && !isInitializingForFrameTransition ? animationManager.IsAnimating(tile) : Internal.TileAnimation.None;

         // while the tile is animated other than by a frame transition, the animation manager draws its content
         if (animation != Internal.TileAnimation.FrameTransition &&
            animation != Internal.TileAnimation.None)
            return;

         bool forceTextElementCreation = false;
         switch (animation)
         {
            case Internal.TileAnimation.MouseDown:
            case Internal.TileAnimation.MouseUp:
               return;
            case Internal.TileAnimation.FrameTransition:
               // During a frame transition the loop that creates content element UIElements is
               // skipped. Falling through to default still adds the logo and badge overlays and
               // resets the tooltip item.
               forceTextElementCreation = true;
               goto default;
            case Internal.TileAnimation.None:
            default:

               ITileContent content = tile.CurrentContent;
               if (content == null)
                  return;

               var tileMetrics = control.Metrics.Current;

               int paddingLarge = tileMetrics.PaddingLarge;
               int paddingSmall = tileMetrics.PaddingSmall;

               // This value is the height of the strip at the bottom of the tile that holds the
               // logo.
               int logoHeight = tileMetrics != null ? tileMetrics.LogoAreaHeight : 0;

               if (!forceTextElementCreation)
               {
                  var childElements = content.Elements;
                  if (childElements == null)
                     return;

                  // create all of the live tile content element UIElements
                  foreach (var element in childElements)
                  {
                     // Each content element builds its own UIElement and may take a matching one
                     // out of the recycled collection.
                     var ui = element.GetUIElement(this, recycled);
                     this.ChildElements.Add(ui);
                  }
               }

               var logoType = content.LogoType;
               var badgeType = content.BadgeType;

               // if TileView is initializing a frame transition disable logo and badge overlay
               if (isInitializingForFrameTransition)
               {
                  logoType = Internal.LogoType.None;
                  badgeType = Internal.LogoType.None;
               }

               
               if (logoType != Internal.LogoType.None)
               {
                  // The logo comes from the tile viewed as a LiveTile.
                  LiveTile liveTile = tile as LiveTile;
                  LiveTileLogo logo = liveTile.Logo;
                  
                  if (tileMetrics != null)
                  {
                     // The logo strip sits at the bottom, inset vertically by the small padding
                     // and from the left by the large padding. Example: with a 150x150 rect,
                     // logoHeight 30, paddingSmall 4, paddingLarge 8 and a logo image area 20
                     // wide, Y becomes 120 and then 124, Height becomes 22, and X is 8. Width is
                     // 150-20-24=106 for a text logo, and 20 otherwise.
                     var rcLogo = rectInsideBorders;

                     rcLogo.Y = rectInsideBorders.Bottom - logoHeight;
                     rcLogo.Height = logoHeight;

                     rcLogo.Y += paddingSmall;
                     rcLogo.Height -= paddingSmall * 2;

                     rcLogo.X += paddingLarge;

                     rcLogo.Width = (logoType == Internal.LogoType.Text) ? (rectInsideBorders.Width - tileMetrics.LogoImageAreaSize.Width - (paddingLarge * 3)) : tileMetrics.LogoImageAreaSize.Width;
                     
                     // Reuses a TileLogoUIElement from the previous layout when one exists and
                     // rebinds it with Initialize. A new one is created only when none is left.
                     var logoElement = Recycle(recycled, typeof(TileLogoUIElement)) as TileLogoUIElement;

                     if (logoElement == null)
                        logoElement = new TileLogoUIElement(this, logo);
                     else
                        logoElement.Initialize(logo);

                     logoElement.Rect = rcLogo;
                     this.ChildElements.Add(logoElement);
                  }
               }

               // BadgeType
               if (badgeType != Internal.LogoType.None)
               {
                  var liveTile = tile as LiveTile;
                  var badge = liveTile.Badge;

                  if (tileMetrics != null)
                  {
                     var badgeRect = rectInsideBorders;
                     var badgeSize = tileMetrics.BadgeGlyphAreaSize;

                     // The badge is anchored to the bottom-right corner at its metric size.
                     // Example: with a 150x150 rect, a 24x24 badge, paddingLarge 8 and
                     // paddingSmall 4, the badge rect is (118,122,24,24).
                     badgeRect.X = rectInsideBorders.Right - badgeSize.Width - paddingLarge;
                     badgeRect.Y = rectInsideBorders.Bottom - badgeSize.Height - paddingSmall;

                     badgeRect.Size = badgeSize;

                     var badgeElement = Recycle(recycled, typeof(TileBadgeUIElement)) as TileBadgeUIElement;

                     if(badgeElement == null)
                        badgeElement = new TileBadgeUIElement(this, badge);
                     else
                        badgeElement.Initialize(badge);

                     badgeElement.Rect = badgeRect;
                     ChildElements.Add(badgeElement);
                  }                  
               }

               this.ToolTipItem = this;
               break;
         }
      }

      /// <summary>
      /// Small tiles get no children in collapsed view. Otherwise an image from GetCollapsedImage
      /// takes precedence, and text is used only when there is no image and the text is not empty.
      /// </summary>
      private void PositionChildElements_Collapsed(TileBase tile, UltraLiveTileView control, UIElementsCollection recycled, Rectangle rectInsideBorders, bool isScrolling)
      {
         if (tile == null)
            return;

         if (tile.CurrentSizeResolved == TileSize.Small)
            return;

         var rcAvailable = this.RectInsideBorders;

         int padding = 0;

         string collapsedText = null;
         ImageScaling scaling = ImageScaling.FillWhenLarger;
         Color keyColor = Color.Transparent;
         
         var image = tile.GetCollapsedImage(out scaling, out keyColor, out collapsedText);

         if (image != null)
         {
            var imageElement = Recycle(recycled, typeof(TileImageUIElement)) as TileImageUIElement;

            if (imageElement == null)
               imageElement = new TileImageUIElement(this, image, scaling, keyColor, (short)0);
            else
               imageElement.Initialize(image, scaling, keyColor, (short)255);

            #region Determine the position

            // The image size comes from the collapsed metrics. The padding they return is not used
            // in the image branch.
            var sz = control.Metrics.GetImageSizeCollapsed(out padding);

            rcAvailable.Size = sz;

            // The metric-sized rect is aligned to the middle center of the area inside the
            // borders.
            TileViewUtilities.AlignRect(rectInsideBorders, ref rcAvailable, ContentAlignment.MiddleCenter);

            #endregion

            imageElement.Rect = rcAvailable;
            this.ChildElements.Add(imageElement);
         }
         else if (!String.IsNullOrEmpty(collapsedText))
         {
            var txtElement = Recycle(recycled, typeof(TextUIElement)) as TextUIElement;

            if (txtElement != null)
               txtElement.Text = collapsedText;
            else
               txtElement = new TextUIElement(this, collapsedText);

            padding = control.InternalMetrics.PaddingCollapsed;

            // The text fills the area inside the borders shrunk on every side. Example: padding 6
            // turns a 100x100 area at (0,0) into 88x88 at (6,6).
            rcAvailable.Inflate(padding * -1, padding * -1);
            
            txtElement.Rect = rcAvailable;
            this.ChildElements.Add(txtElement);
         }
      }


      /// <summary>
      /// An image is shown only when SmallImage should be serialized. It is then picked from the
      /// image set by the control's current resolution scale. When there is no image, the tile gets
      /// no children.
      /// </summary>
      private void PositionChildElements_Small(TileBase tile, UltraLiveTileView control, UIElementsCollection recycled, Rectangle rectInsideBorders, bool isScrolling)
      {
         if (tile == null)
            return;

         var currentScale = control.ResolutionScale;
         var tileImageSet = tile.ShouldSerializeSmallImage() ? tile.SmallImage : null;
         var image = tileImageSet != null ? tileImageSet[currentScale] : null;
         if (image == null)
            return;

         var imageElement = Recycle(recycled, typeof(TileImageUIElement)) as TileImageUIElement;
         if (imageElement == null)
            imageElement = new TileImageUIElement(this, image, (short)0);
         else
            imageElement.Initialize(image, tileImageSet.Alpha);

         var padding = 0;

         var size = control.Metrics[currentScale].GetSmallTileImageSize(out padding);
         
         var rcAvailable = rectInsideBorders;
         // The offset is applied before the size is set, so padding moves the image without
         // shrinking it. Example: a rect at (0,0), padding 10 and a 50x50 size give (10,10,50,50).
         rcAvailable.Offset(padding, padding);
         rcAvailable.Size = size;
         imageElement.Rect = rcAvailable;
         this.ChildElements.Add(imageElement);
      }
      
      /// <summary>
      /// Returns the first element object which is type of one of the inputted types and belongs to this element.
      /// </summary>
      /// <param name="type">The type of the element.</param>
      /// <param name="checkParentElementContexts">Indicates whether or not the parent elements should be checked.</param>
      /// <returns>A matching element object.</returns>
      public override object GetContext(Type type, bool checkParentElementContexts)
      {
         if (type == null)
            return base.GetContext(type, checkParentElementContexts);

         var tile = this.Tile;
         if (tile != null)
         {

            // TileBase and any subclass resolve to this tile. ITileContent resolves to the tile's
            // current content. LiveTileContentBase types resolve only for a LiveTile and return
            // null otherwise, without asking the base class. Every other type, and any lookup
            // without a tile, goes to the base lookup.
            if (type == typeof(TileBase) ||
               type.IsSubclassOf(typeof(TileBase)))
               return tile;
            else if (type == typeof(ITileContent))
               return tile.CurrentContent;
            else if (type == typeof(LiveTileContentBase) ||
               type.IsSubclassOf(typeof(LiveTileContentBase)))
            {
               var liveTile = tile as LiveTile;
               if (liveTile != null)
                  return liveTile.CurrentContent as LiveTileContentBase;
               
               return null;
            }
         }


         return base.GetContext(type, checkParentElementContexts);
      }

      internal override void InitAppearance(UltraLiveTileView control, Internal.AppearanceManager appearanceManager, ComponentRole componentRole, ref AppearanceData appearance, ref AppearancePropFlags flags)
      {
         var tile = this.Tile;
         if (tile == null)
            return;

         // ForeColor and BackGroundAlpha are split off and resolved against the Normal state, so
         // the tile's current state never changes them.
         var foreColorFlags = (AppearancePropFlags)0;
         if (Internal.AppearanceManager.IsFlagSet(AppearancePropFlags.ForeColor, ref flags))
            foreColorFlags |= AppearancePropFlags.ForeColor;
         if (Internal.AppearanceManager.IsFlagSet(AppearancePropFlags.BackGroundAlpha, ref flags))
            foreColorFlags |= AppearancePropFlags.BackGroundAlpha;

         if (foreColorFlags != 0)
         {
            // Clearing these two flags first keeps the state-based call below from resolving them
            // a second time.
            flags = flags & ~foreColorFlags;

            appearanceManager.ResolveTileAppearance(ref appearance, ref foreColorFlags, 
               tile, null, Internal.UIStates.Normal, 
               componentRole, this.UIRoleResolved);
         }

         // The tile's TileStates value, which includes the HotTracking bit set in
         // OnHotTrackingStatusChanged, is cast to the appearance manager's UIStates.
         appearanceManager.ResolveTileAppearance(ref appearance, ref flags, tile, null, (Internal.UIStates)tile.State, componentRole, this.UIRoleResolved);
      }

      protected override void OnAfterDraw(ref UIElementDrawParams drawParams)
      {
         // Borders are drawn at this point, before the base OnAfterDraw, because DrawBorders is
         // left empty.
         this.DrawBordersHelper(ref drawParams, this.IsDragging, this.IsAnimating);

         base.OnAfterDraw(ref drawParams);
      }

      protected override void DrawBorders(ref UIElementDrawParams drawParams)
      {
         // Do nothing here. We'll handle the drawing of the TileUIElement's borders in our OnAfterDraw override.
      }

      private void DrawBordersHelper(ref UIElementDrawParams drawParams, bool isDragging, bool isAnimating)
      {
         AppearanceData appearanceData = drawParams.AppearanceData;

         this.DrawBordersHelper(appearanceData.BorderColor, appearanceData.BorderColor2, appearanceData.BorderAlpha, appearanceData.AlphaLevel, drawParams.Graphics, isDragging, isAnimating);
      }

      /// <summary>
      /// Nothing is drawn while the tile is being dragged, animated or prepared for a frame
      /// transition, or when the border alpha is Transparent.
      /// </summary>
      private void DrawBordersHelper(Color border1, Color border2, Alpha borderAlpha, short alphaLevel, Graphics g, bool isDragging, bool isAnimating)
      {
         if (isDragging || isAnimating)
            return;

         var tile = this.Tile;
         var ctrl = tile != null ? tile.Control : null;
         var animationManager = ctrl != null ? ctrl.AnimationManager : null;


         if (animationManager != null && animationManager.IsInitializingForFrameTransition(tile))
            return;

         if (borderAlpha == Alpha.Transparent)
            return;

         // With UseAlphaLevel and a positive alpha level, both colors take that level, capped at
         // 255.
         if (borderAlpha == Alpha.UseAlphaLevel && alphaLevel > 0)
         {
            var uiAlpha = Math.Min(alphaLevel, (short)255);
            
            border1 = Color.FromArgb(uiAlpha, border1);
            border2 = Color.FromArgb(uiAlpha, border2);
         }
         var rect = this.Rect;
         

         // DrawRectangle covers Width+1 by Height+1 pixels, so the size is reduced to keep the
         // outer border inside the element. Example: a rect at (0,0) sized 100x100 is drawn as
         // 99x99, covering pixels 0 through 99. The inner border is then drawn at (1,1) sized
         // 97x97.
         rect.Width -= 1;
         rect.Height -= 1;

         using (Pen p = new Pen(border1))
         {
            g.DrawRectangle(p, rect);
         }

         rect.Inflate(-1, -1);

         using (Pen p = new Pen(border2))
         {
            g.DrawRectangle(p, rect);
         }
      }
      #endregion //Base Class Overrides

      internal override void OnHotTrackingStatusChanged(bool isHotTracking)
      {
         var tile = this.Tile;
         if (tile == null)
            return;

         // Toggles only the HotTracking bit of the tile state. InitAppearance passes that state to
         // the appearance manager.
         if (isHotTracking)
            tile.State |= TileStates.HotTracking;
         else
            tile.State &= ~TileStates.HotTracking;
      }

      #endregion //Properties

      #region ISelectableItem Members

      public override Infragistics.Shared.ISelectableItem SelectableItem
      {
         get
         {
            var tile = this.Tile;
            var control = tile != null ? tile.Control : null;
            if (control == null)
               return base.SelectableItem;

            // only select the group if the tile view is in collapsed view
            return control.Expanded ? tile : (ISelectableItem)tile.Group;
         }
      }


		#endregion ISelectableItem Members

		#region OnDraw

      protected override bool ClipChildren
      {
         get { return true; }
      }

      #endregion //OnDraw

      #region Mouse Support

      /// <summary>
      /// UIElementBase calls this from OnClick only when the last left press was on this element's
      /// context. Only a left click in expanded view is processed. In customize mode with the Click
      /// behavior, the selection is cleared, a visible application bar is hidden and customize mode
      /// is exited before the click is evaluated.
      /// </summary>
      internal override bool OnMouseClick(MouseButtons button)
      {
         if (button != MouseButtons.Left)
            return false;

			var tile = this.Tile;
			var control = tile != null ? tile.Control : null;

			if (control == null || !control.Expanded)
				return false;

			if (control.LeftClickInCustomizeModeBehavior == LeftClickInCustomizeModeBehavior.Click && control.IsCustomizing)
			{
				control.SelectedTiles.Clear();

				var appBar = control.ApplicationBar;

				if (appBar.Visible)
					appBar.Hide(UIActionNotification.UIAction.Mouse, true, true);

				// exit on customize
				control.ExitCustomizeMode();
			}

			var ctrlDown = (Control.ModifierKeys & System.Windows.Forms.Keys.Control) == System.Windows.Forms.Keys.Control;
			// With Ctrl held, or while still customizing, the click toggles this tile's selection;
			// otherwise it raises the tile click. Every processed click returns true.
			if (ctrlDown || control.IsCustomizing)
         {
            // see if the tile has been selected
            bool isSelected = (tile.State & TileStates.Selected) == TileStates.Selected;

            control.SelectionManager.ApplySelectionChange(tile, !isSelected, UIActionNotification.UIAction.Mouse);
         }
         else
            control.RaiseTileClick(tile, UIActionNotification.UIAction.Mouse);

         return true;
      }

      protected override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
      {
         var tile = this.Tile;
         var ctrl = tile != null ? tile.Control : null;
         // The mouse-down animation starts at the press point before base processing records the
         // press.
         if (ctrl != null)
            ctrl.AnimateMouseDown(this, e.Location);

         return base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);
      }
      #endregion //Mouse Support

      #region DrawForeground

      /// <summary>
      /// An active animation draws the whole foreground from its AnimationInfo. A dragged tile with
      /// a drag indicator shows the drag image at alpha 128 over its bounds. Only in the remaining
      /// cases is the base foreground drawn.
      /// </summary>
      protected override void DrawForeground(ref UIElementDrawParams drawParams)
      {
         var tile = this.Tile;
         var control = tile != null ? tile.Control : null;
         if (control == null)
            return;

         var animationInfo = (Internal.AnimationInfo)null;
         var animationManager = control.AnimationManager;

         var dragManager = control.DragManager;

         if (animationManager != null && animationManager.IsAnimating(tile, out animationInfo) != Internal.TileAnimation.None)
         {
            animationManager.Draw(ref drawParams, tile, this.Rect, animationInfo);
            return;
         }

         if (dragManager.IsDragging(tile) && dragManager.ShowsDragIndicator)
         {
            const short alpha = 128;
            var rcBounds = this.Rect;

            var image = dragManager.GetDragImage();
            // The source rect starts at the origin and has the element's size, so the drag image
            // is drawn unscaled into the bounds.
            var rcImage = new Rectangle(Point.Empty, rcBounds.Size);
            DrawUtility.DrawImage(drawParams.Graphics, image, alpha, rcBounds, rcImage, rcBounds, null, false);
            return;
         }

         base.DrawForeground(ref drawParams);
      }

      #endregion //DrawForeground

      #region UIRole

		public override UIRole UIRole
		{
			get
			{
				var tile = this.Tile;
				if (tile == null)
					return null;

				return tile.UIRole;
			}
		}

      #endregion //UIRole

		#region IToolTipItem Members

		/// <summary>
		/// A new ToolTipInfo at the mouse position replaces the default, with its width capped at
		/// the current medium tile width.
		/// </summary>
		ToolTipInfo IToolTipItem.GetToolTipInfo(Point mousePosition, UIElement element, UIElement previousToolTipElement, ToolTipInfo toolTipInfoDefault)
		{
			var ttCtrl = this.TileView;
			if (ttCtrl == null)
				return toolTipInfoDefault;

			var tileSize = ttCtrl.Metrics.Current.TileSizeMedium;
			int nMaxWidth = tileSize.Width;

			toolTipInfoDefault = new ToolTipInfo(mousePosition);
			toolTipInfoDefault.MaxWidth = nMaxWidth;
			
			var tile = this.Tile;
			// Without a tile, the tooltip is returned with no text set.
			if (tile == null)
				return toolTipInfoDefault;

			string toolTipText = string.Empty;
			
			// Text is assigned when it was set explicitly on the tile, for small tiles, and for a
			// static tile whose text does not fit.
			if (tile.IsToolTipTextExplicitlySet(out toolTipText))
			{
				// The tiles have ToolTipText defined, so display it
				toolTipInfoDefault.ToolTipText = toolTipText;
			} 
			else if (tile.CurrentSizeResolved == TileSize.Small)
		   {
			   toolTipInfoDefault.ToolTipText = toolTipText;
		   }

			var staticTile = tile as StaticTile;
			if (staticTile != null)
			{
				var textEle = GetDescendant(typeof(Infragistics.Win.UltraWinLiveTileView.UIElements.TileTextUIElement)) as TileTextUIElement;
				if (textEle != null)
				{
					var textElementContext = textEle.GetContext(typeof(Infragistics.Win.UltraWinLiveTileView.LiveTileContentTextElement)) as LiveTileContentTextElement;
					if (textElementContext != null)
					{
						var textElementRectangle = textEle.Rect;

						// The text is measured at the element's width. A measured height larger
						// than the element's height means the text does not fit in the tile.
						if (textElementContext.GetActualTextSize(textElementRectangle.Width).Height > textElementRectangle.Height)
						{
							toolTipInfoDefault.ToolTipText = toolTipText;
						}
					}
				}
			}

			return toolTipInfoDefault;
		}

		#endregion
	}
}
