/*
 * Runs the tile and app-bar animations of the live tile view control: it captures tiles as
 * bitmaps, moves each animation forward one frame per timer tick, and paints the frames in
 * between. Frame transitions are kept per tile in a dictionary that is created on first use. A
 * single mouse down/up animation is held on its own, and AllTileAnimations walks both so
 * OnTimerTick can advance them and drop the finished ones. While Add renders the capture images, a
 * guard field names the tile being captured. Static helpers turn bitmaps into pixel grids and back
 * for the tilt and color replacement effects.
 */
using Infragistics.Shared;
using Infragistics.Win.UltraWinLiveTileView.UIElements;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinLiveTileView.Internal
{
	//-	---------------------------------------------------------------------------------
	//-		Class: AnimationManager
	//-	---------------------------------------------------------------------------------
	internal class AnimationManager : IDisposable
	{
		//-	===============================================================================
		//-		NON STATIC IMPLEMENTATION
		//-	===============================================================================

		// Constants
		//
		private const int TIMER_INTERVAL = 50;
		/// <summary>
		/// 128 out of a full alpha of 255, about half opacity.
		/// </summary>
		internal const short DragItemAlpha = 128;

		// Member variables
		//
		private UltraLiveTileView control;

		// The animations currently in progress
		private Dictionary<TileBase, AnimationInfo> tileAnimations;

		// The current tile that, when set, causes the image to be generated as a user interaction
		// and this overriden member variable is not taken into account.
		// This exists to prevent images from being generated during animation image 
		// generation.
		private TileBase tileGeneratingTransitionImages;

		// The current tile that, when set, prevents user interaction animation images from being
		// generated. This exists to prevent images from being generated during animation 
		// image generation.
		private TileBase tileGeneratingUserInteractionImage;

		// Is there an animation for when a tile is mouse down? The AnimationInfo is then 
		// used to determine the type of animation to apply to the tile.
		//
		private Tuple<TileBase, AnimationInfo> tileAnimatingUserInteraction;

		// Information about an appbar animation
		private AppBarAnimationInfo appBarInfo;

		// Constructors
		//
		internal AnimationManager( UltraLiveTileView control )
		{
			// The control supplies the metrics, root UI element, scroll position, app bar and
			// invalidation that all later work depends on.
			this.control = control;
		}

		// Properties and Indexers
		//
		private Dictionary<TileBase, AnimationInfo> TileAnimations
		{
			get
			{
				// Read paths test the raw field before using this getter, so a manager that never
				// runs a frame transition never creates the dictionary.
				if ( this.tileAnimations == null )
				{
					this.tileAnimations = new Dictionary<TileBase, AnimationInfo>();
				}

				return this.tileAnimations;
			}
		}

		/// <summary>
		/// Yields the user interaction animation first, then a new tuple for each frame transition;
		/// being an iterator, it reads the live dictionary lazily.
		/// </summary>
		private IEnumerable<Tuple<TileBase, AnimationInfo>> AllTileAnimations
		{
			get
			{
				if ( this.tileAnimatingUserInteraction != null )
				{
					yield return this.tileAnimatingUserInteraction;
				}

				if ( this.tileAnimations != null && this.tileAnimations.Count > 0 )
				{
					foreach ( KeyValuePair<TileBase, AnimationInfo> kvp in this.tileAnimations )
					{
						TileBase tile = kvp.Key;
						AnimationInfo info = kvp.Value;
						Tuple<TileBase, AnimationInfo> tuple = new Tuple<TileBase, AnimationInfo>( tile, info );
						yield return tuple;
					}
				}
			}
		}

		/// <summary>
		/// Returns null when the tile is not animating; a frame transition is found before a user
		/// interaction animation.
		/// </summary>
		public AnimationInfo this[ TileBase tile ]
		{
			get
			{
				AnimationInfo animationInfo = null;
				this.IsAnimating( tile, out animationInfo );

				return animationInfo;
			}
		}

		// Methods
		//
		public static void AdjustInterval( TileFrameAnimation animation, ref TimeSpan interval )
		{
			// None leaves the caller's interval as it was.
			if ( animation == TileFrameAnimation.None )
			{
				return;
			}

			// Adds the transition's own play time to the interval, e.g. a 10 frame animation adds
			// 10 × 50 = 500 ms.
			int frameCount = AnimationInfo.FrameCountFromAnimation( TileAnimation.FrameTransition, animation );
			int actualInterval = frameCount * TIMER_INTERVAL;

			interval = interval.Add( TimeSpan.FromMilliseconds( actualInterval ) );
		}

		public void Draw( ref UIElementDrawParams drawParams, TileBase tile, Rectangle tileBounds, AnimationInfo info )
		{
			Graphics graphics = drawParams.Graphics;

			int frame = info.Frame;
			int frameCount = info.FrameCount;

			TileAnimation animation = info.Animation;
			switch ( animation )
			{
				case TileAnimation.FrameTransition:
					{
						// The cast to double keeps integer division from giving 0; frame 3 of 10
						// gives progress 0.3.
						double progress = (double)frame / frameCount;
						this.DrawFrameTransition( drawParams.Graphics, tile, tileBounds, info, progress );
					}
					break;

				case TileAnimation.MouseDown:
				case TileAnimation.MouseUp:
					this.DrawUserInteraction( drawParams.Graphics, tile, tileBounds, info );
					break;
			}
		}

		private void DrawUserInteraction( Graphics g, TileBase tile, Rectangle tileBounds, AnimationInfo info )
		{
			// The rectangle is grown to include the state border, matching the captured bitmap,
			// which CreateBitmap sizes with the state element included.
			tileBounds = StateDepictionUIElement.GetRect( this.control, tileBounds, true );

			// The scale depends only on the animation kind and the current frame, so each tick
			// yields a new size.
			double scale = AnimationInfo.ScaleFromFrameNumber( info.Animation, info.Frame );

			Size original = tileBounds.Size;
			Size scaled = new Size( (int)(original.Width * scale), (int)(original.Height * scale) );

			// Make sure that the scaled tile is centered... initially, it should be on top of the 
			// original.
			int width = original.Width - scaled.Width;
			// The size lost to scaling is split evenly on both sides to keep the image centered:
			// 120×120 at scale 0.9 becomes 108×108, offset by 12 / 2 = 6 on each side.
			int height = original.Height - scaled.Height;

			TileAnimation animation = info.Animation;
			if ( animation == TileAnimation.MouseDown || animation == TileAnimation.MouseUp )
			{
				// Special case: for mouse down animations, there may be a tilt animation. Check for
				// this first.
				if ( info.Tilt != null )
				{
					// Note: The scale value, determined by the current frame, will come into play here.
					this.DrawTilt( g, tile, tileBounds, info, scale );
				}
				// Standard animation (just scaling the tile image)
				else
				{
					// The resulting rectangle
					Rectangle rect = new Rectangle( tileBounds.X + (width / 2), tileBounds.Y + (height / 2), scaled.Width, scaled.Height );

					// Draw it!
					g.DrawImage( info.Start, rect );
				}
			}
		}

		private void DrawTilt( Graphics g, TileBase tile, Rectangle tileBounds, AnimationInfo info, double scale )
		{
			// Only reached when Tilt has a value, so Value does not throw here.
			Tilt tilt = info.Tilt.Value;

            // A new tilted bitmap is built every frame and disposed as soon as it has been drawn.
            using ( Bitmap bmp = AnimationManager.Tilt(info.Start, tilt, scale ) )
                g.DrawImage( bmp, tileBounds );
		}

		private void DrawFrameTransition( Graphics g, TileBase tile, Rectangle tileBounds, AnimationInfo info, double progress )
		{
			// Both capture images come from the same tile size, so the start image's size stands
			// for both.
			Size size = info.Start.Size;

			// Prepare our coordinate rects and image drawing sources based on the 
			// frame animation
			short[] alpha = new short[] { 255, 255 };				
			Rectangle[] src = null;
			Rectangle[] dest = null;

			// Each Prepare method fills index 0 for the outgoing image and index 1 for the
			// incoming one; only Fade changes the alphas from fully opaque.
			switch ( info.FrameAnimation )
			{
				case TileFrameAnimation.SlideFromBottom:
					{
						AnimationManager.PrepareSlideFromBottom( tileBounds, size, progress, out src, out dest );
					}
					break;

				case TileFrameAnimation.SlideFromTop:
					{
						AnimationManager.PrepareSlideFromTop( tileBounds, size, progress, out src, out dest );
					}
					break;

				case TileFrameAnimation.SlideFromLeft:
					{
						AnimationManager.PrepareSlideFromLeft( tileBounds, size, progress, out src, out dest );
					}

					break;
				case TileFrameAnimation.SlideFromRight:
					{
						AnimationManager.PrepareSlideFromRight( tileBounds, size, progress, out src, out dest );
					}

					break;

				case TileFrameAnimation.Fade:
					{
						AnimationManager.PrepareFade( tileBounds, size, progress, out src, out dest, out alpha );
					}
					break;
			}

			// The start image is drawn first; in slides the two destinations lie side by side, in
			// fades they overlap with alphas adding up to 255.
			DrawUtility.DrawImage( g, info.Start, alpha[0], dest[0], src[0], dest[0] );
			DrawUtility.DrawImage( g, info.End, alpha[1], dest[1], src[1], dest[1] );
		}

		private static void PrepareSlideFromBottom( Rectangle tileBounds, Size size, double progress, 
			out Rectangle[] src, out Rectangle[] dest )
		{
			src = new Rectangle[2];
			dest = new Rectangle[2];

			// Height 100 at progress 0.3 gives 30: the start image's rows 30–99 fill the tile's
			// top 70 rows and the end image's rows 0–29 fill the bottom 30, so content moves
			// upward.
			int slideAmount = (int)(size.Height * progress);
			Rectangle rect;

			// The start image will be shifted down while the end stays stationary
			rect = new Rectangle( Point.Empty, size );
			rect.Y += slideAmount;
			rect.Height -= slideAmount;
			src[0] = rect;

			rect = tileBounds;
			rect.Height -= slideAmount;
			dest[0] = rect;

			// The end image will be slide in from the bottom
			rect = new Rectangle( Point.Empty, size );
			rect.Height = slideAmount;
			src[1] = rect;

			rect = tileBounds;
			// Offsets use the image height; the two destinations meet exactly only when tileBounds
			// has that same height.
			rect.Y += size.Height - slideAmount;
			rect.Height -= size.Height - slideAmount;
			dest[1] = rect;
		}

		private static void PrepareSlideFromTop( Rectangle tileBounds, Size size, double progress, 
			out Rectangle[] src, out Rectangle[] dest )
		{
			src = new Rectangle[2];
			dest = new Rectangle[2];

			int slideAmount = (int)(size.Height * progress);
			// Height 100 at progress 0.3 gives 30 and 70: the start image's top 70 rows are drawn
			// 30 px lower, and the end image's bottom 30 rows fill the tile's top 30 rows.
			int slideAmountInverted = size.Height - slideAmount;
			Rectangle rect;

			// The start image will be shifted down while the end stays stationary
			rect = new Rectangle( Point.Empty, size );
			rect.Height -= slideAmount;
			src[0] = rect;

			rect = tileBounds;
			rect.Y += slideAmount;
			rect.Height -= slideAmount;
			dest[0] = rect;

			// The end image will be slide in from the bottom
			rect = new Rectangle( Point.Empty, size );
			rect.Y += slideAmountInverted;
			rect.Height -= slideAmountInverted;
			src[1] = rect;

			rect = tileBounds;
			rect.Height = slideAmount;
			dest[1] = rect;
		}

		private static void PrepareSlideFromLeft( Rectangle tileBounds, Size size, double progress, 
			out Rectangle[] src, out Rectangle[] dest )
		{
			src = new Rectangle[2];
			dest = new Rectangle[2];

			int slideAmount = (int)(size.Width * progress);
			// Width 200 at progress 0.25 gives 50 and 150: the start image's left 150 columns move
			// 50 px right, and the end image's right 50 columns fill the tile's left 50 px.
			int slideAmountInverted = size.Width - slideAmount;
			Rectangle rect;

			// The start image will be shifted right while the end stays stationary
			rect = new Rectangle( Point.Empty, size );
			rect.Width -= slideAmount;
			src[0] = rect;

			rect = tileBounds;
			rect.X += slideAmount;
			rect.Width -= slideAmount;
			dest[0] = rect;

			// The end image will be slide in from the left
			rect = new Rectangle( Point.Empty, size );
			rect.X += slideAmountInverted;
			rect.Width -= slideAmountInverted;
			src[1] = rect;

			rect = tileBounds;
			rect.Width = slideAmount;
			dest[1] = rect;
		}

		private static void PrepareSlideFromRight( Rectangle tileBounds, Size size, double progress,
			out Rectangle[] src, out Rectangle[] dest )
		{
			src = new Rectangle[2];
			dest = new Rectangle[2];

			// Width 200 at progress 0.25 gives 50: the start image's columns 50–199 are drawn at
			// the tile's left, and the end image's left 50 columns are drawn from x + 150.
			int slideAmount = (int)(size.Width * progress);
			int slideAmountInverted = size.Width - slideAmount;
			Rectangle rect;

			// The start image will be shifted right while the end stays stationary
			rect = new Rectangle( Point.Empty, size );
			rect.X += slideAmount;
			rect.Width -= slideAmount;
			src[0] = rect;

			rect = tileBounds;
			rect.Width -= slideAmount;
			dest[0] = rect;

			// The end image will be slide in from the right
			rect = new Rectangle( Point.Empty, size );
			rect.Width = slideAmount;
			src[1] = rect;

			rect = tileBounds;
			rect.X += slideAmountInverted;
			rect.Width -= slideAmountInverted;
			dest[1] = rect;
		}

		private static void PrepareFade( Rectangle tileBounds, Size size, double progress,
			out Rectangle[] src, out Rectangle[] dest, out short[] alpha )
		{
			alpha = new short[2];
			src = new Rectangle[2];
			dest = new Rectangle[2];

			src[0] = new Rectangle( Point.Empty, size );
			src[1] = new Rectangle( Point.Empty, size );
			dest[0] = tileBounds;
			dest[1] = tileBounds;

			short a = 255;
			// Progress 0.4 gives alpha1 = 102 and alpha0 = 153; because alpha0 is taken as 255
			// minus alpha1, the two always add up to 255.
			short alpha1 = (short)(a * progress);
			short alpha0 = (short)(a - alpha1);

			alpha[0] = alpha0;
			alpha[1] = alpha1;
		}

		/// <summary>
		/// Convenience form for callers that only need the yes/no answer.
		/// </summary>
		public bool IsAnimatingMouseDown()
		{
			TileBase tile = null;
			Tilt? tilt = null;
			return this.IsAnimatingMouseDown( out tile, out tilt );
		}

		public bool IsAnimatingMouseDown( out TileBase tile, out Tilt? tilt )
		{
			// The tile and tilt are reported whenever an interaction animation exists, even a
			// MouseUp one, for which the method returns false.
			tile = this.tileAnimatingUserInteraction != null ? this.tileAnimatingUserInteraction.Item1 : null;
			tilt = this.tileAnimatingUserInteraction == null ? null : this.tileAnimatingUserInteraction.Item2.Tilt;
			return this.tileAnimatingUserInteraction != null && this.tileAnimatingUserInteraction.Item2.Animation == TileAnimation.MouseDown;
		}

		public bool IsAnimatingUserInteraction( TileBase tile )
		{
			// A null tile asks whether any interaction animation exists at all.
			if ( tile == null )
			{
				return this.tileAnimatingUserInteraction != null;
			}

			AnimationInfo info = null;
			// Goes through IsAnimating so the lookup order matches the rest of the class.
			TileAnimation animation = this.IsAnimating( tile, out info );
			if ( animation == TileAnimation.MouseDown || animation == TileAnimation.MouseUp )
			{
				return true;
			}

			return false;
		}

		public TileAnimation IsAnimating( TileBase tile )
		{
			AnimationInfo info = null;
			return this.IsAnimating( tile, out info );
		}

		public TileAnimation IsAnimating( TileBase tile, out AnimationInfo info )
		{
			info = null;

			if ( tile == null )
			{
				return TileAnimation.None;
			}

			// The dictionary is checked first, and a hit always reports FrameTransition.
			if ( this.tileAnimations != null && this.tileAnimations.Count > 0 && this.TileAnimations.TryGetValue( tile, out info ) )
			{
				return TileAnimation.FrameTransition;
			}

			if ( this.tileAnimatingUserInteraction != null && this.tileAnimatingUserInteraction.Item1 == tile )
			{
				info = this.tileAnimatingUserInteraction.Item2;
				return info.Animation;
			}

			return TileAnimation.None;
		}

		public void Add( TileBase tile, TileAnimation animation, Tilt? tilt = null )
		{
			// Clears any animation on this tile and the current interaction animation on any tile,
			// disposing their images, so only one interaction animation ever exists.
			this.Remove( tile );
			this.RemoveTileAnimatingUserInteraction();

			AnimationInfo info = new AnimationInfo( animation );
			info.Tilt = tilt;

			try
			{
				// The guard is set only while the snapshot renders, and the finally block clears
				// it even if rendering throws.
				this.tileGeneratingUserInteractionImage = tile;
				info.Start = this.GenerateTileUserInteractionImage( tile );
				// Interaction animations draw only the start image, scaled or tilted, so no end
				// image is captured.
				info.End = null;
			}
			finally
			{
				this.tileGeneratingUserInteractionImage = null;
			}
			
			this.tileAnimatingUserInteraction = new Tuple<TileBase, AnimationInfo>( tile, info );
		}

		public void Add( LiveTile tile, int start, int end, TileFrameAnimation animation )
		{
			// A tile that is already animating in any way is left alone, so a running transition
			// or press is not replaced.
			if ( this.IsAnimating( tile ) != TileAnimation.None )
			{
				return;
			}

			// The new animation info
			AnimationInfo info = new AnimationInfo( TileAnimation.FrameTransition );
			info.FrameAnimation = animation;

			LiveTileView view = tile.CurrentView;
			IFramesCollection frames = view.CurrentFrames;
			try
			{
				// While this is set, IsInitializingForFrameTransition returns true for this tile,
				// which lets rendering code tell a capture render from a normal one.
				this.tileGeneratingTransitionImages = tile;

				// Generate two images
				info.Start = this.GenerateTileFrameTransitionImage( tile, view, start );
				info.End = this.GenerateTileFrameTransitionImage( tile, view, end );
			}
			finally
			{
				this.tileGeneratingTransitionImages = null;
			}

			// Keep track of this animation
			this.TileAnimations.Add( tile, info );
		}

		public void Remove( TileBase tile )
		{
			AnimationInfo info = null;
			// A tile found in neither place is ignored; a found animation is disposed once it has
			// been removed.
			if ( this.tileAnimations != null && this.tileAnimations.TryGetValue( tile, out info ) )
			{
				this.tileAnimations.Remove( tile );
				info.Dispose();
			}
			else if ( this.tileAnimatingUserInteraction != null && this.tileAnimatingUserInteraction.Item1 == tile )
			{
				this.RemoveTileAnimatingUserInteraction();
			}
		}

		public void RemoveTileAnimatingUserInteraction()
		{
			if ( this.tileAnimatingUserInteraction != null )
			{
				// Disposing the info releases the images it holds before the reference is dropped.
				this.tileAnimatingUserInteraction.Item2.Dispose();
				this.tileAnimatingUserInteraction = null;
			}
		}

		public void Purge()
		{
			var animations = this.AllTileAnimations;
			// Every animation is disposed before the collection is cleared; unlike Dispose, the
			// dictionary instance is kept and the app bar animation is left running.
			foreach ( var animationInfo in animations )
            {
                animationInfo.Item2.Dispose();
            }

            if (this.tileAnimations != null)
			    this.tileAnimations.Clear();

			// Clear the user interaction animation
			this.tileAnimatingUserInteraction = null;
		}

		public bool IsInitializingForFrameTransition( TileBase tile )
		{
			// True only for the tile whose transition images Add is rendering at this moment.
			return tile != null && this.tileGeneratingTransitionImages != null && tile == this.tileGeneratingTransitionImages;
		}

		public void OnTimerTick()
		{
			// No frame advances while the control is updating, so animations pause rather than
			// skip frames.
			if ( this.control.IsUpdating )
			{
				return;
			}

			// Flag telling us if we need to redraw any part of the control
			bool invalidate = false;

			// After the iteration completes, remove any animations that signaled that they
			// were complete
			List<TileBase> tilesToRemove = null;

			// Go through all of the animations
			IEnumerable<Tuple<TileBase, AnimationInfo>> animations = this.AllTileAnimations;
			// Advance returns false once an animation has played its last frame.
			foreach ( Tuple<TileBase, AnimationInfo> kvp in animations )
			{
				TileBase tile = kvp.Item1;
				AnimationInfo info = kvp.Item2;

				// Advance the animation
				if ( info.Advance() == false )
				{
					// Lazily load the list
					if ( tilesToRemove == null )
					{
						tilesToRemove = new List<TileBase>();
					}

					// Must remove
					tilesToRemove.Add( tile );
				}

				// If the item is visible, we must invalidate the entire control
				if ( tile.IsInView )
				{
					// One visible animated tile is enough to repaint the whole control once after
					// the loop.
					invalidate = true;
				}
			}

			// Need to remove animations that are completed?
			if ( tilesToRemove != null )
			{
				// Removal happens after the loop because AllTileAnimations reads the live
				// dictionary, and changing a Dictionary during enumeration throws.
				foreach ( TileBase tile in tilesToRemove )
				{
					this.Remove( tile );
				}

				// We need to recalculate the scroll rects since the tiles 
				// may be wider/taller
				this.control.DirtyView( true, true );
			}

			// Animating out the app bar?
			if ( this.appBarInfo != null )
			{
				// The app bar animation gets this tick's redraw and is cleared once it finishes;
				// the view is marked dirty every tick because the bar's position changes the
				// layout.
				if ( !this.appBarInfo.Advance() )
				{
					this.appBarInfo = null;
                }

                this.control.DirtyView(true, true);
				invalidate = true;
			}

			// Need to redraw?
			if ( invalidate == true )
			{
				// Update right after Invalidate paints at once, within the tick.
				this.control.Invalidate();
				this.control.Update();
			}
		}

		private Bitmap GenerateTileUserInteractionImage( TileBase tile )
		{
			// Passing true includes the state border, giving the size DrawUserInteraction expects.
			return AnimationManager.CreateBitmap(this.control, tile, true);
		}

		private Bitmap GenerateTileFrameTransitionImage( LiveTile tile, LiveTileView view, int frameIndex )
		{
			UIElement root = this.control.UIElement;
			TileUIElement tileElem = null;
			try
			{
				// We have to be careful here. There are LOTS of places that might wind up calling
				// the Tile's CurrentFrames property, which would then destroy the animations (since
				// the tile would have a new set of frames and we are using a frame index), so we
				// set the frames override on the view which the Tile will honor by using the
				// override frames and skipping the frame rotation .
				view.SetCurrentFrameIndexOverride( frameIndex );
				tileElem = new TileUIElement( root, tile );
				// The element is laid out at the origin at the tile's real size, so ToBitmap
				// produces an image exactly one tile large.
				Size actualTileSize = this.control.InternalMetrics.GetActualTileSize( tile );
				tileElem.Rect = new Rectangle( Point.Empty, actualTileSize );
				return ToBitmap( tileElem );
			}
			finally
			{
				// The override is removed in finally so the view goes back to its normal frame
				// rotation even when rendering fails.
				view.ClearCurrentFrameIndexOverride();
				tileElem.Dispose();
			}
		}

		public static Bitmap ToBitmap( UIElement element )
		{
			// A null element yields a null bitmap rather than an exception.
			if ( element == null )
			{
				return null;
			}

			Rectangle rect = element.Rect;
			
			var bmp = new Bitmap(rect.Width, rect.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);

			using ( Graphics g = Graphics.FromImage( bmp ) )
			{
				// Shifting by the element's negative position puts its top-left at pixel (0,0); an
				// element at (40,10) draws at the bitmap origin.
				using ( Matrix matrix = new Matrix( 1, 0, 0, 1, rect.X * -1, rect.Y * -1 ) )
				{
					g.Transform = matrix;
					element.Draw( g, rect, true, AlphaBlendMode.NonPremultipled );
				}
			}

			return bmp;
		}

		public static Bitmap CreateBitmap( UltraLiveTileView control, TileBase tile, bool includeStateElement )
		{
			UIElement root = control.UIElement;
			StateDepictionUIElement stateElem = null;
			
			// Tile
			var tileElem = new TileUIElement( root, tile );

			// Determine sizes
			Size tileSize = control.InternalMetrics.GetActualTileSize( tile );

			// The state border is included only when requested and the tile actually has a state.
			includeStateElement = includeStateElement && tile.State != TileStates.None;

			Rectangle tileRect = new Rectangle( 0, 0, tileSize.Width, tileSize.Height );
			Rectangle stateRect = tileRect;

			int thickness = 0;
			if ( includeStateElement )
			{
				// The tile is moved in by the border thickness and GetRect builds the enclosing
				// border rectangle; with thickness 3 the tile starts at (3,3) and the bitmap takes
				// the size of the border rectangle.
				thickness = StateDepictionUIElement.GetThickness( control );
				tileRect.X += thickness;
				tileRect.Y += thickness;

				// Hot tracking
				stateElem = new StateDepictionUIElement( root, tile );
				stateRect = StateDepictionUIElement.GetRect( control, tileRect, true );
				stateElem.Rect = stateRect;
			}

			tileElem.Rect = tileRect;

			// The resulting image
            //better results with alpha added.
            var bmp = new Bitmap(stateRect.Width, stateRect.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);

			using ( Graphics g = Graphics.FromImage( bmp ) )
			{
				tileElem.Draw( g, tileElem.Rect, true, AlphaBlendMode.NonPremultipled );

				if ( includeStateElement )
				{
					// The border is drawn over the tile after it, so it stays on top.
					StateDepictionUIElement.DrawForeground( control, g, tile, thickness, stateRect );
				}
			}

			return bmp;
		}

		public static Bitmap CreateBitmap( UltraLiveTileView control, TileGroup group, bool includeStateElement )
		{
			UIElement root = control.UIElement;
			StateDepictionUIElement stateElem = null;

			// Tile
			var groupElem = new TileGroupUIElement( root, group );

			// As with tiles, the state border is drawn only when the group has a state.
			includeStateElement = includeStateElement && group.State != GroupStates.None;

			// Determine sizes
			Rectangle groupRect = control.InternalMetrics.Bounds[group];

			// Offset Scrolling
			Size size = groupRect.Size;
			Rectangle stateRect = groupRect;
			// Converts the group's bounds to on-screen coordinates by removing the horizontal
			// scroll offset; only X is adjusted.
			stateRect.X = stateRect.X - control.ScrollManager.ScrollPos.X;

			Rectangle position = stateRect;
			int thickness = 0;
			if ( includeStateElement )
			{
				thickness = StateDepictionUIElement.GetThickness( control );
				stateRect.X += thickness;
				stateRect.Y += thickness;

				// Hot tracking
				stateElem = new StateDepictionUIElement( root, group );
				position = StateDepictionUIElement.GetRect( control, stateRect, true );
				stateElem.Rect = position;
			}

			groupElem.Rect = stateRect;
			// The child elements are rebuilt for the new rectangle so the tile area found below
			// has matching positions.
			groupElem.DirtyChildElements();
			groupElem.VerifyChildElements();

			// The resulting image
			var bmp = new Bitmap(position.Width, position.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);

			using ( Graphics g = Graphics.FromImage( bmp ) )
			{
				// Translating by the border rectangle's negative position maps it onto the
				// bitmap's top-left corner.
				using ( Matrix matrix = new Matrix( 1, 0, 0, 1, position.X * -1, position.Y * -1 ) )
				{
					g.Transform = matrix;

					TextUIElement nameElem = groupElem.GetDescendant( typeof(TextUIElement) ) as TextUIElement;
					if ( nameElem != null )
					{
						// The group's name text is taken out so only the tile area and border
						// appear in the image.
						nameElem.Parent.ChildElements.Remove( nameElem );
					}

					bool hot = (group.State & GroupStates.HotTracking) == GroupStates.HotTracking;
					TileAreaUIElement tileAreaElem = groupElem.GetDescendant( typeof(TileAreaUIElement) ) as TileAreaUIElement;
					try
					{
						// HotTracking is forced on while drawing and removed afterward only if it
						// was off before, so the group's earlier state survives.
						group.State |= GroupStates.HotTracking;
						tileAreaElem.Draw( g, tileAreaElem.Rect, true, AlphaBlendMode.NonPremultipled );
					}
					finally
					{
						if ( !hot )
						{
							group.State &= ~GroupStates.HotTracking;
						}
					}
					
                    if (includeStateElement)
                    {
                        // The border is drawn over the tile area after it, using the same
                        // thickness it was laid out with.
                        StateDepictionUIElement.DrawForeground(control, g, group, thickness, position);
                    }
				}
			}

			return bmp;
		}

		public static Bitmap Tilt( Bitmap bmp, Tilt direction, double scale )
		{
			// A zero scale returns the input bitmap itself, not a copy.
			if ( scale == 0 )
			{
				return bmp;
			}

			Rectangle rect = new Rectangle( 0, 0, bmp.Width, bmp.Height );
			var bmpData = bmp.LockBits( rect, System.Drawing.Imaging.ImageLockMode.ReadWrite, bmp.PixelFormat );

			int height = bmp.Height;
			int width = bmp.Width;
			int stride = bmpData.Stride;

			int bytes = Math.Abs( stride ) * height;
			byte[] rgbValues = new byte[bytes];

			// The pixels are copied into managed memory and the source is unlocked before any
			// processing.
			Marshal.Copy( bmpData.Scan0, rgbValues, 0, bytes );
			bmp.UnlockBits( bmpData );

			Size size = new Size( bmp.Width, bmp.Height );
			Rectangle newRect = new Rectangle( Point.Empty, size );
            
            //better results with alpha added.
            Bitmap newBmp = new Bitmap(bmp.Width, bmp.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
			
            var newBmpData = newBmp.LockBits( newRect, System.Drawing.Imaging.ImageLockMode.ReadWrite, newBmp.PixelFormat );

			bytes = size.Width * size.Height * 4;
			int remainder;
			Math.DivRem( bytes, 4, out remainder );
			bytes += remainder;

			// Builds a width × height grid of ARGB ints, transforms it, and packs it back to BGRA
			// bytes.
			int[,] input = Redimension( rgbValues, new Size( bmp.Width, bmp.Height ), stride, 4 );
			int[,] output = Tilt( input, direction, scale );
			byte[] packed = PackBytes( output );

			// The packed buffer holds width × 4 bytes per row with no padding, which matches the
			// stride of a 32bpp bitmap.
			Marshal.Copy( packed, 0, newBmpData.Scan0, packed.Length );
			newBmp.UnlockBits( newBmpData );

			return newBmp;
		}

		private static int[,] Tilt( int[,] data, Tilt direction, double factor )
		{
			int width = data.GetLength( 0 );
			int height = data.GetLength( 1 );

			// Pixels no column or row lands on keep the array default 0, which is transparent.
			Point center = new Point( width / 2, height / 2 );
			int[,] retval = new int[width, height];
			switch ( direction )
			{
				case Internal.Tilt.Left:
				case Internal.Tilt.Right:
					{
						bool left = direction == Internal.Tilt.Left;
						// Each column is shrunk around its vertical center by its own scale: at
						// factor 0.9 and width 100, Left goes from 0.901 up to 1.0 and Right from
						// 0.999 down to 0.9, in steps of 0.001.
						double interval = (1 - factor) / width;
						double scale = left ? factor : 1;

						for ( int x = 0; x <= width - 1; x++ )
						{
							int[] column = new int[height];
							int[] columnCopy = new int[height];
							for ( int y = 0; y < height; y++ )
							{
								column[y] = data[x, y];
								columnCopy[y] = Color.Transparent.ToArgb();
							}

							if ( left )
							{
								scale += interval;
							}
							else
							{
								scale -= interval;
							}
							
							Copy( column, columnCopy, scale );

							for ( int y = 0; y < height; y++ )
							{
								int xLocation = x;
								// Left - start at the right
								if ( left )
								{
									// Left moves every column right by width − width × factor − 1,
									// which is 9 for width 100 at factor 0.9; Right instead
									// squeezes columns toward x = 0 via x × factor, and where two
									// map to the same x the later one wins.
									int offset = width - (int)(width * factor) - 1;
									xLocation = x + offset;
								}
								// Right - start at the left
								else
								{
									xLocation = (int)(x * factor);
								}

								// Issue: Sometimes when the image is pretty small, 
								// some columns will be stretched to far off the left/right.
								// In this case, the desired column is between 0 and width-1 inclusive
								xLocation = Math.Max( xLocation, 0 );
								xLocation = Math.Min( xLocation, width - 1 );

								retval[xLocation, y] = columnCopy[y];
							}
						}

					}
					break;
				case Internal.Tilt.Top:
				case Internal.Tilt.Bottom:
					{
						bool up = direction == Internal.Tilt.Top;
						// Same scheme turned sideways: each row is shrunk around its horizontal
						// center, with the scale rising from factor for Top and falling toward
						// factor for Bottom.
						double interval = (1 - factor) / height;
						double scale = up ? factor : 1;

						for ( int y = 0; y <= height - 1; y++ )
						{
							int[] row = new int[width];
							int[] rowCopy = new int[width];

							for ( int x = 0; x < width; x++ )
							{
								row[x] = data[x, y];
								rowCopy[x] = Color.Transparent.ToArgb();
							}

							if ( up )
							{
								scale += interval;
							}
							else
							{
								scale -= interval;
							}
							Copy( row, rowCopy, scale );

							for ( int x = 0; x < width; x++ )
							{
								int yLocation = y;
								// Left - start at the right
								if ( up )
								{
									// For Top the rows move down by height − height × factor − 1;
									// for Bottom they are squeezed toward y = 0 via y × factor.
									int offset = height - (int)(height * factor) - 1;
									yLocation = y + offset;
								}
								// Right - start at the left
								else
								{
									yLocation = (int)(y * factor);
								}
								
								// Issue: Sometimes when the image is pretty small, 
								// some columns will be stretched to far off the left/right.
								// In this case, the desired column is between 0 and height-1 inclusive
								yLocation = Math.Max( yLocation, 0 );
								yLocation = Math.Min( yLocation, height - 1 );
								
								retval[x, yLocation] = rowCopy[x];
							}
						}

					}
					break;
			}

			return retval;
		}

		private static void Copy( int[] source, int[] destination, double scale )
		{
			// An exact, fast copy?
			if ( scale == 1)
			{
				source.CopyTo( destination, 0 );
				return;
			}

			// Store the size
			int size = source.Length;
			int newSize = (int)( size * scale );

			// A scale that shrinks the line to under one pixel leaves the destination as the
			// caller filled it.
			if ( newSize < 1 )
			{
				return;
			}

			// For size 10 at scale 0.5, indices 5..0 land on 5,5,4,4,3,3 and indices 6..9 on
			// 6,6,7,7; earlier writes to a shared spot are overwritten, and spots 0–2 and 8–9 keep
			// the caller's fill.
			int midpoint = size / 2;
			for ( int i = midpoint; i >= 0; i-- )
			{
				int j = midpoint - i;
				int toLocation = midpoint - (int)( j * scale );

				// Prevent OOB's
				toLocation = Math.Max( toLocation, 0 );
				toLocation = Math.Min( toLocation, midpoint );
				destination[toLocation] = source[i];
			}

			midpoint++;
			for ( int i = midpoint; i < size; i++ )
			{
				int j = i - midpoint;
				int toLocation = midpoint + (int)( j * scale );

				// Prevent OOB's
				toLocation = Math.Max( toLocation, midpoint );
				toLocation = Math.Min( toLocation, size - 1 );
				destination[toLocation] = source[i];
			}

		}

		private static int[,] Redimension( byte[] bytes, Size size, int stride, int bytesPerPixel )
		{
			int width = size.Width;
			int height = size.Height;

			int[,] data = new int[width, height];
			for ( int y = 0; y < height; y++ )
			{
				for ( int x = 0; x < width; x++ )
				{
					byte[] rgb = GetPixel( bytes, x, y, stride, height, bytesPerPixel );
					int byteIndex = y * height + x;

					int b = rgb[0];
					int g = rgb[1];
					int r = rgb[2];
					int a = 255;

					// Bytes are read in GDI+ 32bpp memory order, blue, green, red, and every pixel
					// is rebuilt with alpha 255, so the grid is fully opaque.
					data[x, y] = Color.FromArgb( a, r, g, b ).ToArgb();
				}
			}

			return data;
		}

		private static byte[] GetPixel( byte[] data, int x, int y, int stride, int height, int bpp )
		{
			int offset = 0;
			return GetPixel( data, x, y, stride, height, bpp, out offset );
		}

		private static byte[] GetPixel( byte[] data, int x, int y, int stride, int height, int bpp, out int byteIndex )
		{
			// Row-major offset that uses the stride: with stride 400, pixel (3,2) at 4 bytes
			// starts at 2 × 400 + 3 × 4 = 812.
			int index = y * stride + x * bpp;
			byteIndex = index;
			byte[] values = new byte[bpp];
			for ( int i = 0; i < bpp; i++ )
			{
				values[i] = data[index + i];
			}

			return values;
		}

		private static byte[] PackBytes( int[,] data )
		{
			int width = data.GetLength( 0 );
			int height = data.GetLength( 1 );

			int length = width * 4 * height;
			byte[] bytes = new byte[length];
			for ( int col = 0; col < height; col++ )
			{
				for ( int row = 0; row < width; row++ )
				{
					uint unsigned = (uint)data[row, col];

					int b = ( (int)unsigned & 0xff );
					int g = ( ( (int)unsigned & 0xff00 ) >> 8 );
					int r = ( ( (int)unsigned & 0xff0000 ) >> 16 );
					// Shifting right by 24 sign-extends a signed int, but the later byte cast
					// keeps only the low 8 bits, so alpha 255 still comes out as 255.
					int a = ( ( (int)unsigned & unchecked( (int)0xff000000 ) ) >> 24 );

					// Writes blue, green, red, alpha with exactly width × 4 bytes per row and no
					// row padding.
					int index = ( col * width * 4 ) + row * 4;

					bytes[index] = (byte)b;
					bytes[index + 1] = (byte)g;
					bytes[index + 2] = (byte)r;
					bytes[index + 3] = (byte)a;

				}
			}

			return bytes;
		}

		internal static Tilt? TiltFromPoint( UltraLiveTileView control, TileBase tile, Rectangle bounds, Point point )
		{
			// No tilt for a null tile or one whose resolved size is not a defined TileSize value.
			if ( tile == null || !Enum.IsDefined( typeof( TileSize ), tile.CurrentSizeResolved ) )
			{
				return null;
			}

			// Calculate the buffer amount
			int tileSize = control.Metrics.Current.TileSizeMedium.Width;
			// The edge band is a quarter of the medium tile width: 120 gives 30 px.
			int buffer = tileSize / 4;

			// Determine if the mouse down actually occurred on a side, else, just animate the click
			// animation
			Rectangle middle = bounds;
			middle.Inflate( buffer * -1, buffer * -1 );
			// A press inside the inner area plays the plain scaling animation rather than a tilt.
			if ( middle.Contains( point ) )
			{
				return null;
			}

			// Check left
			Rectangle rect = bounds;
			rect = bounds;
			rect.Width = buffer;
			// The left and right strips span the full height and are checked first, so corners
			// tilt sideways.
			if ( rect.Contains( point ) )
			{
				return Internal.Tilt.Left;
			}

			// Check right
			rect = bounds;
			rect.X = bounds.Right - buffer;
			rect.Width = buffer;
			if ( rect.Contains( point ) )
			{
				return Internal.Tilt.Right;
			}

			// Check top
			rect = bounds;
			rect.X += buffer;
			// The top and bottom strips leave out the corner columns the side checks already
			// cover.
			rect.Width -= ( buffer * 2 );
			rect.Height = buffer;
			if ( rect.Contains( point ) )
			{
				return Internal.Tilt.Top;
			}

			// Check bottom
			rect = bounds;
			rect.Y = bounds.Bottom - buffer;
			rect.Height = buffer;
			rect.X += buffer;
			rect.Width -= ( buffer * 2 );
			if ( rect.Contains( point ) )
			{
				return Internal.Tilt.Bottom;
			}
           
            // A point outside the bounds matches no strip and gives no tilt.
            return null;
		}

		internal static Bitmap ReplaceColor( Bitmap image, Color oldColor, Color newColor )
		{
			Rectangle rect = new Rectangle( 0, 0, image.Width, image.Height );
			var bmpData = image.LockBits( rect, System.Drawing.Imaging.ImageLockMode.ReadWrite, image.PixelFormat );

			int bytes = Math.Abs( bmpData.Stride ) * image.Height;
			byte[] rgbValues = new byte[bytes];

			Marshal.Copy( bmpData.Scan0, rgbValues, 0, bytes );
			// The pixels are copied out and the source is unlocked, so the source bitmap is never
			// changed.
			image.UnlockBits( bmpData );

			return ReplaceColor( rgbValues, oldColor, newColor, image.Size, bmpData.Stride, 4 );
		}

		
		private static Bitmap ReplaceColor( byte[] bytes, Color oldColor, Color newColor, Size size, int stride, int bytesPerPixel = 4 )
		{
			int width = size.Width;
			int height = size.Height;

			Bitmap newBmp = new Bitmap( width, height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
			byte[] copy = new byte[bytes.Length];
			for ( int y = 0; y < height; y++ )
			{
				for ( int x = 0; x < width; x++ )
				{
					int byteIndex = 0;
					byte[] pixel = GetPixel( bytes, x, y, stride, height, bytesPerPixel, out byteIndex );

					int byteOffset = y * height + x;

					var b = pixel[0];
					var g = pixel[1];
					var r = pixel[2];
					var a = pixel[3];

					// Only red, green and blue are compared; the original alpha is kept whether or
					// not the color is replaced.
					if ( r == oldColor.R && g == oldColor.G && b == oldColor.B )
					{
						r = newColor.R;
						g = newColor.G;
						b = newColor.B;
					}

					copy[byteIndex] = b;
					copy[byteIndex + 1] = g;
					copy[byteIndex + 2] = r;
					copy[byteIndex + 3] = a;
				}
			}

			Rectangle newRect = new Rectangle( 0, 0, width, height );
			var newBmpData = newBmp.LockBits( newRect, System.Drawing.Imaging.ImageLockMode.ReadWrite, newBmp.PixelFormat );

			int bytesCount = width * height * 4;
			int remainder;
			Math.DivRem( bytesCount, 4, out remainder );
			bytesCount += remainder;
			// The whole buffer, laid out with the source stride, is written into the new 32bpp
			// bitmap.
			Marshal.Copy( copy, 0, newBmpData.Scan0, copy.Length );
			newBmp.UnlockBits( newBmpData );

			return newBmp;
		}

		public void ShowAppBar()
		{
			// Replaces any app bar animation in progress, so it starts over from the beginning.
			this.appBarInfo = new AppBarAnimationInfo( AppBarAnimation.Show );
		}

		public void HideAppBar()
		{
			this.appBarInfo = new AppBarAnimationInfo( AppBarAnimation.Hide );
		}

		public bool IsAnimatingAppBar( Rectangle controlBounds, out Rectangle appBarBounds )
		{
			appBarBounds = Rectangle.Empty;

			if ( this.appBarInfo == null || this.appBarInfo.Animation == AppBarAnimation.None )
			{
				return false;
			}

			// The progress of the animation
			double progress = this.appBarInfo.Progress;

			// The height/location of the app bar
			int bottom = controlBounds.Bottom;
			// The bar's height is limited to the control's height.
			int height = Math.Min( this.control.ApplicationBar.Height, controlBounds.Height );

			// The current position, height
			int currentHeight = (int)( height * progress );
			int top = bottom - height;

			// Determine the top location
			switch ( this.appBarInfo.Animation )
			{
				case AppBarAnimation.Show:
					{
						top = bottom - currentHeight;
					}
					break;

				case AppBarAnimation.Hide:
					{
						top = bottom - ( height - currentHeight );
					}
					break;
			}			

			// The bounds always use the full bar height; whatever falls below the bottom edge is
			// outside the control.
			appBarBounds = new Rectangle( controlBounds.X, top, controlBounds.Width, height );
			return true;
		}

		internal void Dispose()
		{
			// Clears the guard fields, then disposes the interaction animation and every
			// transition; the app bar animation is not touched.
			this.tileGeneratingTransitionImages = null;
			this.tileGeneratingUserInteractionImage = null;
			this.RemoveTileAnimatingUserInteraction();

			if ( this.tileAnimations != null )
			{
				foreach ( KeyValuePair<TileBase, AnimationInfo> kvp in this.tileAnimations )
				{
					AnimationInfo info = kvp.Value;
					info.Dispose();
				}
				this.tileAnimations = null;
			}
		}

		void IDisposable.Dispose()
		{
			// The interface call runs the same cleanup as the internal Dispose.
			this.Dispose();
		}
	}
}
