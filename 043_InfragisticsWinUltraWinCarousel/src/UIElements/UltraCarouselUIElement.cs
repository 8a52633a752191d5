using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using Infragistics.Win;
using Infragistics.Win.FormattedLinkLabel;
using Infragistics.Win.UltraWinCarousel.Internal;
using Infragistics.Win.UltraWinCarousel.Pathing;
using Infragistics.Win.AppStyling;
using Infragistics.Shared;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinCarousel.UIElements
{
	/// <summary>
	/// A<see cref="UIElement"/> that represents all or part of an <see cref="UltraCarousel"/> control.
	/// </summary> 	
	public class UltraCarouselUIElement : ControlUIElementBase
	{
        internal UltraCarouselUIElement(UltraCarousel control)
			: base(control, control)
		{
		}

		/// <summary>
		/// Gets the resolved <see cref="UIElementBorderStyle"/> for this <see cref="UIElement"/>.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				return this.Carousel.BorderStyle;
			}
		}

		/// <summary>
		/// Draws any child and border elements.
		/// </summary>
		protected override void DrawChildElements(ref UIElementDrawParams drawParams)
		{
			// Without opacity stops every item is drawn fully opaque, so the base drawing is
			// enough and no per-item bitmaps are needed.
			if (!this.Carousel.HasOpacityStops)
			{
				base.DrawChildElements(ref drawParams);
				return;
			}

			// The matrix and attributes are created lazily on the first translucent item and then
			// reused for the rest of the loop; only Matrix33, the alpha scale, changes per item.
			ColorMatrix colorMatrix = null;
			ImageAttributes imgAttrs = null;

			for (int i = 0; i < this.childElementsCollection.Count; i++)
			{
				UIElement element = childElementsCollection[i];
				CarouselItemUIElement citem = element as CarouselItemUIElement;

				// Items below full alpha are drawn off-screen and then blended onto the surface;
				// every other child element is drawn directly.
				if (citem != null
					&& citem.AlphaLevel != 255)
				{
					Rectangle elementRect = citem.Rect;
					Rectangle bitmapRect;

					// Only if the element size isn't empty do the following code creating a bitmap.
					// 
					if ( elementRect.Width > 0 && elementRect.Height > 0 )
					{
						// We will draw our element on this image
						bitmapRect = new Rectangle(Point.Empty, elementRect.Size);

						// A zero width or height would make the Bitmap constructor throw, which is
						// why empty rects are skipped above.
						using (Bitmap bitmap = new Bitmap(elementRect.Width, elementRect.Height))
						{
							using (Graphics grfx = Graphics.FromImage(bitmap))
							{
								// Translate the graphics so the graphics is lined up with the TopLeft of the element
								TranslateGraphics(grfx, -elementRect.X, -elementRect.Y);

								// No need to provide any clip paths as we have already worked them
								// out when computing the rect
								//
								citem.Draw(grfx, elementRect, false, AlphaBlendMode.Optimized);

								if (null == colorMatrix)
								{
									colorMatrix = new System.Drawing.Imaging.ColorMatrix();
									imgAttrs = new ImageAttributes();
								}

								// The alpha level runs from 0 to 255 and is mapped to the 0 to 1
								// alpha multiplier; for example, 128 gives about 0.50.
								colorMatrix.Matrix33 = (float)citem.AlphaLevel / 255f;
								imgAttrs.SetColorMatrix(colorMatrix, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);

								// Draw our bitmap
								drawParams.Graphics.DrawImage(bitmap,
									elementRect,
									0, 0, elementRect.Width, elementRect.Height,
									GraphicsUnit.Pixel,
									imgAttrs);
							}
						}
					}
				}
				else
				{
					element.DrawElement(ref drawParams);
				}
			}
		}

		/// <summary>
		/// Called by <see cref="UIElement.DrawBackColor"/>, <see cref="UIElement.DrawBorders"/> and
		/// <see cref="UIElement.DrawForeground"/> after they are done drawing to allow the element to draw
		/// on top of the passed in <paramref name="drawParams"/>.
		/// </summary>
		/// <param name="drawParams"><see cref="UIElementDrawParams"/> object that wraps passed in parameters of the DrawElement method.</param>
		protected override void DrawForeground(ref UIElementDrawParams drawParams)
		{
			base.DrawForeground(ref drawParams);

			// The path is drawn after the base foreground, so it lies on top of the background but
			// under the child elements, which are drawn later.
			this.DrawPath(ref drawParams);
		}

		/// <summary>
		/// Called on the pop element to initialize to specified appearance including the required flags.
		/// </summary>
		/// <param name="appearance">Appearance that need to be modified to represent resolved appearance</param>
		/// <param name="requestedProps">Flags indicating which property needs to be resolved</param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			UltraCarousel ctrl = this.Carousel;

			ctrl.ResolveAppearance(ref appearance, ref requestedProps, States.None);

			base.InitAppearance(ref appearance, ref requestedProps);
		}

		/// <summary>
		/// Returns the object that provides access LMA action mappings
		/// </summary>
        protected override KeyActionMappingsBase KeyActionMappings
		{
			get
			{
				return this.Carousel.KeyActionMappings;
			}
		}

        /// <summary>
		/// Method that is called just before the control element processes a mouse down notification.
		/// </summary>
		/// <param name="msgInfo">Mouse message information structure containing all the information about control, keys, etc</param>
		/// <returns>Flag indicating whether to not to pass the message to the underlying control.</returns>
        protected override bool OnPreMouseDown(ref MouseMessageInfo msgInfo)
		{
			UltraCarousel ctrl = this.Carousel;

			if (ctrl.Enabled)
			{
				// We are not going to change the focus to this control if it already has focus.
				// Otherwise, when the user clicks on the scroll button, we are going to 
				// display the focus rect and the end result will be that the 
				// user will see our scroll buttons flicker.
				//
				if (false == ctrl.ContainsFocus)
				{
					try
					{
						// Controls that share the library's public key are focused without
						// scrolling them into view; any other derived type uses plain Focus.
						if (DisposableObject.HasSamePublicKey(ctrl.GetType()))
						{
							Utilities.FocusControlWithoutScrollingIntoView(ctrl);
						}
						else
						{
							ctrl.Focus();
						}
					}
					catch
					{
					}
				}
			}


			// Returning false lets the mouse down continue to the underlying control.
			return false;
		}

		/// <summary>
		/// This method is called to perform a particular LMA key action.
		/// </summary>
		/// <param name="actionCode">Value from the enumerator DropDownKeyActions</param>
		/// <param name="shift">Indicates whether shift key was pressed for this key action</param>
		/// <param name="control">Indicates whether control key was pressed for this key action</param>
		/// <returns>The method should return <b>true</b> if the action should terminate further processing, otherwise the method should return <b>false</b></returns>
		protected override bool PerformKeyAction(Enum actionCode, bool shift, bool control)
		{
			// The action code is cast to UltraCarouselAction, so only that enum type may be
			// passed.
			return this.Carousel.PerformKeyAction((UltraCarouselAction)actionCode, shift, control);
		}


		/// <summary>
		/// This is where all the elements to be displayed are initialized. This is called by the default Position Child Elements 
		/// method. It is also the responsiblity of this funciton to make sure all old child elements are recycled.
		/// </summary>
		protected override void PositionChildElements()
		{
			UltraCarousel ctrl = this.Carousel;

			PathManager path = ctrl.PathManager;

			if (path == null)
				return;

			// Bound items and the visible range must be current before positions are computed,
			// because the range and the item list drive everything below.
			ctrl.Items.VerifyBoundItems();

			Metrics metrics = ctrl.Metrics;
			metrics.VerifyVisibleRange();

			// old element
			UIElementsCollection oldElements = this.ChildElements;
			// Clearing the collection makes ChildElements start empty, while the old elements stay
			// available for reuse through ExtractExistingElement.
			childElementsCollection = null;

			// This is the span that positions are normalised against; an item at the range end
			// maps to 1.0 along the path.
			int visibleRange = metrics.VisibleRangeEnd - metrics.VisibleRangeStart;
			int cappedRangeStart = metrics.VisibleRangeStart;

			Size itemSize = ctrl.ItemSize;

			List<VisibleItemInfo> visibleItems = new List<VisibleItemInfo>(metrics.ItemsInVisibleRange);
			if (visibleItems.Count > 0)
			{
				foreach (VisibleItemInfo itemInfo in visibleItems)
				{
					// The position is converted to a 0 to 1 fraction of the visible range; with a
					// range of 10 and an offset of 3, the item sits at 0.3 along the path.
					float percentage = itemInfo.Percentage = CarouselUtilities.Round((float)(itemInfo.ActualPosition - cappedRangeStart) / (float)visibleRange);

					itemInfo.PointOnPath = path.GetPointAtPercentageAlongPath(percentage);
					itemInfo.Scale = path.GetScaleAtPercentageAlongPath(percentage);
					// The item size is scaled and truncated, so a 100x80 item at scale 0.55
					// becomes 55x44.
					itemInfo.Size = new Size((int)(itemSize.Width * itemInfo.Scale),
						(int)(itemSize.Height * itemInfo.Scale));
					itemInfo.Alpha = path.GetAlphaAtPercentageAlongPath(percentage);
				}

				ItemRenderingOrder renderingOrder = ctrl.Path.ItemRenderingOrderResolved;

				// The sort fixes the order in which children are added, and so the paint order:
				// later items draw over earlier ones. Any other rendering order keeps the list
				// order.
				switch (renderingOrder)
				{
					case ItemRenderingOrder.Opacity:
						visibleItems.Sort(VisibleItemInfo.AlphaSortComparer.Instance);
						break;

					case ItemRenderingOrder.Scale:
						visibleItems.Sort(VisibleItemInfo.ScaleSortComparer.Instance);
						break;

					case ItemRenderingOrder.Linear:
						visibleItems.Sort(VisibleItemInfo.ActualPositionComparer.Instance);
						break;
				}


				foreach (VisibleItemInfo itemInfo in visibleItems)
				{
					CarouselItem item = ctrl.VisibleItems[itemInfo.VisibleItemIndex];

					Point pointOnPath = itemInfo.PointOnPath;
					Size itemSizeForThisIndex = itemInfo.Size;

					// Halves are rounded up, so odd sizes shift one pixel up and left; a width of
					// 55 gives an offset of 28.
					int halfSizeWidth = (int)Math.Ceiling(itemSizeForThisIndex.Width / 2.0d);
					int halfSizeHeight = (int)Math.Ceiling(itemSizeForThisIndex.Height / 2.0d);

					Rectangle rect = new Rectangle(Point.Ceiling(pointOnPath), itemSizeForThisIndex);
					rect.Offset(-halfSizeWidth, -halfSizeHeight);

					// Elements are matched by type and item, so an existing element keeps its
					// state across layouts instead of being recreated.
					CarouselItemUIElement element = UIElement.ExtractExistingElement(oldElements, typeof(CarouselItemUIElement), true, item) as CarouselItemUIElement;

					if (element == null)
						element = new CarouselItemUIElement(this, item);
					else
						element.Initialize(item);

					element.AlphaLevel = itemInfo.Alpha;

					element.ScaleFactor = itemInfo.Scale;
					element.Value = new ParsedFormattedTextValue(item.Text);
					element.ItemInfo = itemInfo;
					element.UseTextPlacement = false;
					element.ScaleImage = ScaleImage.OnlyWhenNeeded;

					element.Rect = rect;
					this.ChildElements.Add(element);
				}
			}

			// Buttons and designer markers are added after the items so they draw above them.
			this.AddButtons(oldElements, this.RectInsideBorders);

			this.AddDesignerElements(oldElements);

		}
		
		/// <summary>
		/// Gets the resolved <see cref="UIRole"/> for this element.
		/// </summary>
		public override UIRole UIRole
		{
			get
			{
				UltraCarousel carousel = this.Control as UltraCarousel;
				UltraCarouselRole role = carousel != null ? carousel.ComponentRole as UltraCarouselRole : null;

				return role == null ? null : role.GetRole("Carousel");
			}
		}
		
		internal UltraCarousel Carousel
		{
			get
			{
				return this.Control as UltraCarousel;
			}
		}

		private void AddButtons(UIElementsCollection oldElements, Rectangle workRect)
		{
			UltraCarousel ctrl = this.Carousel;

			// No buttons should be used if ScrollButton == None
			//
			if (ctrl == null
				|| ctrl.ScrollButtons == 0)
				return;


			SpinButtonTypes spinButtonTypes = ctrl.SpinButtonTypesResolved;
			int visibleSpinButtonsCount = 0;

			// Each enum flag that is fully set in the resolved value contributes a pair of
			// buttons; a zero-valued member would always match and also count.
			foreach (SpinButtonTypes spinButtonType in System.Enum.GetValues(typeof(SpinButtonTypes)))
			{
				if ((spinButtonTypes & spinButtonType) == spinButtonType)
					visibleSpinButtonsCount += 2;
			}

			// get the old buttons element
			//
			CarouselButtonsUIElement buttons = 
                UIElement.ExtractExistingElement(oldElements, typeof(CarouselButtonsUIElement), true, null) as CarouselButtonsUIElement;

			// create a new element if one does not exist
			//
			if (buttons == null)
				buttons = new CarouselButtonsUIElement(this);

			// initialize the element with the correct properties
			//
			Size scrollButtonSize = ctrl.ScrollButtonSize;

			Orientation orientation = ctrl.ScrollingOrientation;

			ContentAlignment scrollButtonsAlignment = ctrl.ScrollButtonsAlignment;

			// Add 1 to the length along the orientation for filling in the 
			// corner between the buttons
			Size spinButtonsSize = orientation == Orientation.Horizontal
				? new Size(scrollButtonSize.Width * visibleSpinButtonsCount + 1, scrollButtonSize.Height)
				: new Size(scrollButtonSize.Width, scrollButtonSize.Height * visibleSpinButtonsCount + 1);

			// Set the spin button properties
			buttons.SpinButtonTypes = spinButtonTypes;

			buttons.Orientation = orientation;

			// This fixed 3-pixel gap from the border applies only to edge-aligned buttons; centred
			// buttons get no gap on that axis.
			int padding = 3;
			int actualX = 0;
			int actualY = 0;

			switch (scrollButtonsAlignment)
			{
				case ContentAlignment.TopLeft:
				case ContentAlignment.MiddleLeft:
				case ContentAlignment.BottomLeft:
					actualX = workRect.X + padding;
					break;

				case ContentAlignment.TopCenter:
				case ContentAlignment.MiddleCenter:
				case ContentAlignment.BottomCenter:
					actualX = workRect.X + ((workRect.Width - spinButtonsSize.Width) / 2);
					break;

				case ContentAlignment.TopRight:
				case ContentAlignment.MiddleRight:
				case ContentAlignment.BottomRight:
					actualX = workRect.Right - spinButtonsSize.Width - padding;
					break;
			}

			switch (scrollButtonsAlignment)
			{
				case ContentAlignment.TopLeft:
				case ContentAlignment.TopCenter:
				case ContentAlignment.TopRight:
					actualY = workRect.Y + padding;
					break;

				case ContentAlignment.MiddleLeft:
				case ContentAlignment.MiddleCenter:
				case ContentAlignment.MiddleRight:
					// No padding so the spin buttons are vertically
					// centered within the scroll area.
					//
					actualY = workRect.Y + ((workRect.Height - spinButtonsSize.Height) / 2);
					break;

				case ContentAlignment.BottomLeft:
				case ContentAlignment.BottomCenter:
				case ContentAlignment.BottomRight:
					actualY = workRect.Bottom - spinButtonsSize.Height - padding;
					break;
			}

			buttons.Rect = new Rectangle(actualX, actualY, spinButtonsSize.Width, spinButtonsSize.Height);

			this.ChildElements.Add(buttons);
		}

        private void AddDesignerElements(UIElementsCollection oldElements)
		{
			UltraCarousel ctrl = this.Carousel;
            this.AddPathPointElements(oldElements, ctrl);
            
		}

		private bool ShouldShowPathPoint( UltraCarousel carousel, PathPointType pathPointType )
		{
			// This is true only when every bit of pathPointType is set in ShowPathPoints.
			return pathPointType == ( carousel.ShowPathPoints & pathPointType );
		}

		private void AddPathPointElements( UIElementsCollection oldElements, UltraCarousel carousel )
		{
			if ( carousel.ShowPathPoints == 0 )
				return;

			GraphicsPath path = this.Carousel.PathManager.Path;

			if ( null != path )
			{
				bool showPathStart = this.ShouldShowPathPoint( carousel, PathPointType.PathStart );
				bool showPathEnd = this.ShouldShowPathPoint( carousel, PathPointType.PathEnd );
				bool showPathPoint = this.ShouldShowPathPoint( carousel, PathPointType.PathPoint );
				bool showScalingStops = this.ShouldShowPathPoint( carousel, PathPointType.ScalingStop );
				bool showOpacityStops = this.ShouldShowPathPoint( carousel, PathPointType.OpacityStop );
				bool showItemSlots = this.ShouldShowPathPoint( carousel, PathPointType.ItemSlot );

 
				// The first and last points of the flattened path are marked as start and end;
				// every point in between is an ordinary path point.
				for ( int i = 0; i < path.PointCount; i++ )
				{
					PointF pathPoint = path.PathPoints[i];
 					byte pathPointForImage = path.PathTypes[i];

					PathPointType pathPointType;

					if ( i == 0 )
					{
						if ( ! showPathStart )
							continue;

						pathPointType = PathPointType.PathStart;

					}
					else if ( i == path.PointCount - 1 )
					{
						if ( ! showPathEnd )
							continue;

						pathPointType = PathPointType.PathEnd;
					}
					else
					{
						if ( ! showPathPoint )
							continue;

						pathPointType = PathPointType.PathPoint;

					}

                    this.AddPathPointUIElement(oldElements, pathPoint, pathPointType);
				}

				if ( showScalingStops )
				{
					PathScalingStopsCollection scalingStops = carousel.Path.ScalingStops;
					List<PathScalingStop> scalingStopList = new List<PathScalingStop>(scalingStops);

					// Stops are sorted by descending value before their markers are added, so the
					// marker for a lower value is added later.
					scalingStopList.Sort((s1, s2) => { return s2.Scaling.CompareTo(s1.Scaling); });


					foreach ( PathScalingStop scalingStop in scalingStopList )
					{
                        PointF point = (PointF)carousel.PathManager.GetPointAtPercentageAlongPath( scalingStop.Percentage );                        
                        AddPathPointUIElement(oldElements, point, PathPointType.ScalingStop, scalingStop);
						
					}
				}

				if ( showOpacityStops )
				{
					PathOpacityStopsCollection opacityStops = carousel.Path.OpacityStops;
					List<PathOpacityStop> opacityStopList = new List<PathOpacityStop>(opacityStops);

					opacityStopList.Sort((s1, s2) => { return s2.Opacity.CompareTo(s1.Opacity); });

					foreach ( PathOpacityStop opacityStop in opacityStopList )
					{
                        PointF point = (PointF)carousel.PathManager.GetPointAtPercentageAlongPath(opacityStop.Percentage);
                        AddPathPointUIElement( oldElements, point, PathPointType.OpacityStop, opacityStop );

                    }
				}

				if ( showItemSlots)
				{
					int itemSlots = carousel.Path.ItemSlots;
					// Slot markers sit at slot centres; with 4 slots they fall at 0.125, 0.375,
					// 0.625 and 0.875. A slot count of zero would make the width infinite.
					float slotWidth = 1.0f / itemSlots;
					float halfSlotWidth = slotWidth/2.0f;

					for ( int i = 0; i < itemSlots; i++ )
					{
                        PointF point = (PointF)carousel.PathManager.GetPointAtPercentageAlongPath(slotWidth * i + halfSlotWidth);
                        AddPathPointUIElement( oldElements, point, PathPointType.ItemSlot, null );

                    }
				}

			
			}
		}
	
		private PathPointUIElement AddPathPointUIElement(UIElementsCollection oldElements, PointF pathPoint, PathPointType pathPointType, object context = null)
		{
			// Markers are matched to old elements by their point, so a marker at an unchanged
			// location is reused.
			PathPointUIElement e = 
                UIElement.ExtractExistingElement( oldElements, typeof( PathPointUIElement ), true, pathPoint ) as PathPointUIElement;
		
			if ( null == e )
				e = new PathPointUIElement( this, pathPoint, pathPointType, context );
			else
				e.Initialize( pathPointType, context );

            Image image = e.GetImage();
            float sizeWidth = image.Width;
            float sizeHeight = image.Height;

			// The marker image is centred on the point, rounding up; for a 9x9 image at (10,10)
			// the rect starts at (6,6).
			e.Rect = new Rectangle( new Point( (int)Math.Ceiling(pathPoint.X - sizeWidth / 2.0f), (int)Math.Ceiling(pathPoint.Y - sizeHeight / 2.0f) ), image.Size );

			this.ChildElements.Add( e );

			return e;
		}

        private UIElementDrawParams DrawPath(ref UIElementDrawParams drawParams)
        {
            UltraCarousel ctrl = this.Carousel;
			if ( ctrl.ShowPath )
            {
				GraphicsPath path = this.Carousel.PathManager.Path;

				if ( null != path )
				{
					Color pathColor = ctrl.PathColorResolved;
					int pathThickness = ctrl.PathThicknessResolved;

					// Nothing is drawn for an empty or fully transparent colour or a non-positive
					// thickness.
					if ( pathColor.IsEmpty == false 
						&& pathColor.A != 0 
						&& pathThickness > 0 )
					{
						// The caller's smoothing mode is restored in finally, so anti-aliasing
						// does not leak into later drawing.
						SmoothingMode origSmoothingMode = drawParams.Graphics.SmoothingMode;

						try
						{
							drawParams.Graphics.SmoothingMode = SmoothingMode.AntiAlias;

							using ( Pen pen = new Pen( pathColor, pathThickness ) )
							{
								drawParams.Graphics.DrawPath( pen, path );
							}
						}
						finally
						{
							drawParams.Graphics.SmoothingMode = origSmoothingMode;
						}
					}
				}
            }

            return drawParams;

        }

		internal static void TranslateGraphics( Graphics grfx, int xOffset, int yOffset )
		{
			Matrix matrix = grfx.Transform;
			// Prepend applies the offset before any transform already on the Graphics, so it works
			// in the element's own coordinate space.
			matrix.Translate( (float)xOffset, (float)yOffset, MatrixOrder.Prepend );

			// Important to set the transformed matrix back into the Graphics object
			//
			grfx.Transform = matrix;

			// Dispose our matrix since the Graphics objects makes a copy of it
			//
			matrix.Dispose();

			// Translate origin of the graphics object so hatch brushes that are used
			// to paint the background of the element will look correct.
			//
			Point origin = grfx.RenderingOrigin;
			origin.Offset( xOffset, yOffset );
			grfx.RenderingOrigin = origin;
		}
	}//end of UltraCarouselUIElement
}
