using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace Infragistics.Win.UltraWinCarousel.Internal
{
	#region Constants

	internal static class Constants
	{
		/// <summary>
		/// Zero means "not set". Metrics.AnimationFramesResolved turns it into a frame count based
		/// on the slot count.
		/// </summary>
		internal const int Default_AnimationFrames = 0;
		internal const bool Default_AutoScrollItem = false;
		internal static readonly Color Default_ImageTransparentColor = Color.Transparent;
		internal static Size Default_ImageSize = Size.Empty;
		internal static bool Default_InvertScrolling = false;
		internal static Size Default_ItemSize = new Size(64, 64);
		internal const int Default_ItemSlots = 5;
		internal const ItemWrappingMode Default_ItemWrapping = ItemWrappingMode.Standard;
		/// <summary>
		/// -1 on a side means "derive from item size". See Metrics.PathMarginResolved.
		/// </summary>
		internal static readonly Padding Default_PathMargin = new Padding(-1);
		internal const DefaultableBoolean Default_SnapToPosition = DefaultableBoolean.True;
		internal static ContentAlignment Default_ScrollButtonsAlignment = ContentAlignment.BottomRight;
		internal static Orientation Default_ScrollingOrientation = Orientation.Horizontal;
		internal static CarouselScrollButtonTypes Default_ScrollButtons = CarouselScrollButtonTypes.NextOrPreviousItem | CarouselScrollButtonTypes.NextOrPreviousPage | CarouselScrollButtonTypes.FirstOrLast;
		internal static Size Default_ScrollButtonSize = new Size(24, 24);
		internal const bool Default_SynchronizeCurrencyManager = false;

		internal static object DummyListObject = new object();

		internal static SelectionType Default_SelectionType = SelectionType.None;
		internal static Color DEFAULT_ImageTransparentColor = Color.Empty;
		internal static bool Default_ShowPath = true;
		internal static Color Default_PathColor = Color.FromArgb( 76, 170, 255 );
		internal static int Default_PathThickness = 1;
	}

	#endregion // Constants

	#region Metrics

	/// <summary>
	/// Works out the carousel's layout numbers on a virtual scroll path and caches them. Three
	/// dirty flags guard the cache, so work is only redone after a relevant change.
	/// </summary>
	internal class Metrics : Shared.DisposableObject
	{
		#region Constructor

		internal Metrics( UltraCarousel control )
		{
			this.Initialize( control );
		}

		internal void Initialize( UltraCarousel control )
		{
			this.control = control;
		}

		protected override void OnDispose()
		{
			this.control = null;
		}

		#endregion // Constructor

		#region Properties Exposed

		internal UltraCarousel Control
		{
			get
			{
				return this.control;
			}
		}

		/// <summary>
		/// Number of scroll steps between two neighbouring item slots. Example: 3 frames with 5
		/// slots gives 4, because both counts are odd. A set value of 1 becomes 2. When no frames
		/// are set, the result is 6 for 20 or more slots and 10 otherwise.
		/// </summary>
		internal int AnimationFramesResolved
		{
			get
			{
				Debug.Assert( this.control.IsDisposed == false, "The control is disposed!" );

				int retValue = 0;

				CarouselPath path = this.Path;
				if ( null != path )
				{
					retValue = path.AnimationFrames;

					// With both counts odd, the middle of the visible range would land between two
					// frames. Making the frame count even keeps the center on a frame.
					if ( CarouselUtilities.IsOdd( retValue ) && CarouselUtilities.IsOdd( path.ItemSlots ) )
						retValue++;
				}

				if ( 0 != retValue )
					return Math.Max( retValue, 2 );

				// This line is only reached when the path is null or its frame count is 0. A null
				// path throws here.
				if ( this.Path.ItemSlots >= 20 )
					return 6;

				return 10;
			}
		}

		internal List<VisibleItemInfo> ItemsInVisibleRange
		{
			get
			{
				this.VerifyItemsInVisibleRange();

				return this.itemsInVisibleRange;
			}
		}

		private CarouselPath Path
		{
			get
			{
				UltraCarousel carousel = this.Control;
				if ( null == carousel )
					return null;

				Debug.Assert( carousel.IsDisposed == false, "Shouldn't be accessing a disposed control." ); 

				return carousel.Path;
			}
		}

		internal Padding PathMarginResolved
		{
			get
			{
				Debug.Assert( this.control.IsDisposed == false, "The control is disposed!" ); 

				Size itemSize = this.Control.ItemSize;
				// Half the item size plus 3 keeps a whole item inside the margin. Example: a
				// 64-wide item gives 32 + 3 = 35.
				int hMargin = (int)Math.Ceiling( itemSize.Width / 2d ) + 3;
				int vMargin = (int)Math.Ceiling( itemSize.Height / 2d ) + 3;

				Padding margin = this.Path.PathMargin;
				return new Padding( 
					margin.Left == -1 ? hMargin : margin.Left,
					margin.Top == -1 ? vMargin : margin.Top,
					margin.Right == -1 ? hMargin : margin.Right,
					margin.Bottom == -1 ? vMargin : margin.Bottom );
			}
		}

		internal int Version
		{
			get
			{
				return this.version;
			}
		}

		/// <summary>
		/// Compares the caller's stored version with the current one. When they differ, it updates
		/// the caller's copy and returns false, so each change is reported once.
		/// </summary>
		internal bool VersionEquals( ref int value )
		{
			int currentValue = this.version;

			if ( value == currentValue )
				return true;

			value = currentValue;
			return false;
		}

		internal void BumpVersion()
		{
			this.version++;
		}

		internal int VirtualPathLength
		{
			get
			{
				this.VerifyVisibleRange();
				return this.virtualPathLength;
			}
		}

		internal int VisibleRangeStart
		{
			get
			{
				this.VerifyVisibleRange();
				return this.visibleRangeStart;
			}
		}

		internal int VisibleRangeEnd
		{
			get
			{
				this.VerifyVisibleRange();
				return this.visibleRangeEnd;
			}
		}

		internal int VisibleRangeLength
		{
			get
			{
				// Example: 10 frames times 5 slots gives a visible range 50 positions long.
				return this.AnimationFramesResolved * this.Control.Path.ItemSlots;
			}
		}
		#endregion // Properties Exposed

		#region Methods Internal

		internal void SuspendProcessing()
		{
			this.suspended = true;
		}

		// don't resume the dirty since some callers may be about to dirty the metrics
		//
		internal void ResumeProcessing( bool dirty = true )
		{
			this.suspended = false;

			if ( dirty )
				this.Dirty();
		}

		internal void ProcessPropChange( Shared.PropChangeInfo pci )
		{
			// While suspended, changes are dropped entirely, without bumping the version or
			// dirtying child elements. ResumeProcessing dirties everything by default to make up
			// for this.
			if ( this.suspended )
				return;

			// Only changes that affect the path or its visibility raise the version. A null
			// change, sent through Dirty, counts as a general change and raises it too.
			bool bump = true;

			if ( null != pci && pci.PropId is PropertyIds )
			{
				switch ( (PropertyIds)pci.PropId )
				{
					case PropertyIds.Items:
					case PropertyIds.AnimationFrames:
					case PropertyIds.ItemSlots:
						this.DirtyVirtualPath();
						break;

					case PropertyIds.Visible:
						this.DirtyVisibleRange();
						break;

					default:
						bump = false;
						break;
				}
			}

			if ( bump )
				this.control.Metrics.BumpVersion();

			this.control.SafeDirtyChildElements( true );
		}

		internal void Dirty()
		{
			this.ProcessPropChange( null );
		}

		internal void DirtyItemsInVisibleRange()
		{
			this.itemsInVisibleRangeDirty = true;
		}

		internal void DirtyScrollbarValue()
		{
			this.resetScrollBarValue = true;
		}

		internal void DirtyVisibleRange()
		{
			this.visibleRangeDirty = true;
		}

		internal void DirtyVirtualPath()
		{
			this.virtualPathDirty = true;
		}

		/// <summary>
		/// Lays the items out on a virtual path padded by a full visible range at both ends, then
		/// sets the scroll range.
		/// </summary>
		private void CalculateVisibleRange()
		{
			int visibleRangeLength = this.VisibleRangeLength;
			int halfVisibleRangeLength = visibleRangeLength / 2;
			Win.UltraWinScrollBar.ScrollBarInfo scrollInfo = this.Control.ScrollBarInfo;

			if ( this.virtualPathDirty )
			{
				int animationFrames = this.AnimationFramesResolved;

				// Example: 8 items, 10 frames and a range of 50 give 8*10 + 50*2 = 180.
				this.virtualPathLength = control.VisibleItems.Count * animationFrames + visibleRangeLength * 2;

				// The offset is 1 when range plus frames is odd, so the maximum is one lower and
				// the positions stay symmetric.
				int animationFramesOffset = ( visibleRangeLength + animationFrames ) % 2 == 0 ? 0 : 1;
				// Example: (50 + 10) / 2 gives a minimum of 30, and 180 - 30 - 0 gives a maximum
				// of 150.
				int anchor = ( visibleRangeLength + animationFrames ) / 2;
				int adjustedAnchor = virtualPathLength - anchor - animationFramesOffset;

				int positionMinimum = anchor;
				int positionMaximum = adjustedAnchor;

				int positionValue = scrollInfo.Value;
				// The design surface always re-centers. Example: with a range of 50, the start
				// value is 75.
				if ( this.resetScrollBarValue || this.Control.IsDesignMode )
				{
					// Since the values are being reset based on the min/max range, the position
					// is also re-centered so the carousel doesn't jump around while the new
					// min/max are established.
					//
					positionValue = (int)(visibleRangeLength * 1.5);

					// set the range to the fullest range possible (i.e. there will be no restrictions on
					// the values that can be used). Then we can adjust it in a subsequent step to the min 
					// and max we are permitting.
					//
					scrollInfo.Minimum = int.MinValue;
					// Widening to the full int range first means the narrower min and max below
					// are never rejected against the old range, whatever order they are set in.
					scrollInfo.Maximum = int.MaxValue;
					this.resetScrollBarValue = false;
				}

				// Set the new minimum and maximum.
				scrollInfo.Minimum = positionMinimum;
				scrollInfo.Maximum = positionMaximum;

				// position the scroll info value to be between the new min/max
				// ensuring that it is not less/greater than what we consider to be
				// our bounds.
				scrollInfo.Value = Math.Min( Math.Max( positionValue, positionMinimum ), positionMaximum );

				// The first item sits half a slot past the leading padding. Example: 50 + 5 = 55,
				// then 65, 75 and so on, up to 125 for 8 items.
				int currentPathPosition = visibleRangeLength + animationFrames / 2;

				foreach ( CarouselItem item in this.control.VisibleItems )
				{
					// save off the virtual position for the item
					item.VirtualPosition = currentPathPosition;
					currentPathPosition += animationFrames;
				}

				this.virtualPathDirty = false;
			}

			int scrollValue = scrollInfo.Value;

			// The window is centered on the scroll value and clamped to [0, path length]. Example:
			// a value of 75 gives 50 to 100.
			this.visibleRangeStart = Math.Max( 0, scrollValue - halfVisibleRangeLength );
			this.visibleRangeEnd = Math.Min( this.virtualPathLength, scrollValue + halfVisibleRangeLength );
			this.visibleRangeDirty = false;
			// Any change to the range means the item list must be rebuilt.
			this.itemsInVisibleRangeDirty = true;
		}

		internal void VerifyVisibleRange()
		{
			// Also runs when only the item list is dirty, so VerifyItemsInVisibleRange always sees
			// a fresh range.
			if ( this.virtualPathDirty || this.visibleRangeDirty || this.itemsInVisibleRangeDirty )
				this.CalculateVisibleRange();
		}

		private void VerifyItemsInVisibleRange()
		{
			this.VerifyVisibleRange();

			if ( this.itemsInVisibleRangeDirty )
			{
				CarouselPath path = this.Path;

				if ( null == this.itemsInVisibleRange )
					this.itemsInVisibleRange = new List<VisibleItemInfo>( path.ItemSlots + 1 );
				else
					itemsInVisibleRange.Clear();

				// A path with no points cannot place items, so the list stays empty.
				if ( path.PointCount == 0 )
				{
					this.itemsInVisibleRangeDirty = false;
					return;
				}

				VisibleItemsCollection visibleItems = this.control.VisibleItems;

				foreach ( CarouselItem item in visibleItems )
				{
					int virtualPosition = item.VirtualPosition;

					if ( virtualPosition >= this.visibleRangeStart && virtualPosition <= this.visibleRangeEnd )
					{
						VisibleItemInfo visibleItemInfo = new VisibleItemInfo( item );
						this.itemsInVisibleRange.Add( visibleItemInfo );
					}
				}

				ItemWrappingMode wrappingMode = path.ItemWrapping;
				// Wrapping fills the gaps at both ends of the window with items copied from the
				// other end of the list. This only happens when at least one real item is already
				// in range.
				if ((wrappingMode != ItemWrappingMode.None) && (this.itemsInVisibleRange.Count > 0))
				{
					int visibleItemCount = this.control.VisibleItems.Count;
					int animationFrames = this.AnimationFramesResolved;
					int visibleRangeStart = this.visibleRangeStart;
					int visibleRangeEnd = this.visibleRangeEnd;

					VisibleItemInfo visibleItemInfo = this.itemsInVisibleRange[ 0 ];
					int visibleIndex = visibleItemInfo.VisibleItemIndex;
					int actualPosition = visibleItemInfo.ActualPosition;

					// add items to the front as needed
					//
					while (actualPosition - animationFrames > visibleRangeStart)
					{
						visibleIndex--;
						actualPosition -= animationFrames;

						// Stepping before the first item wraps around to the last one.
						if (visibleIndex < 0)
						{
							visibleIndex = visibleItemCount - 1;

							// We need to make sure we adjust the offset when we skip the
							// one that is before the list. This is when the visible 
							// count is less than the item slots count. Otherwise
							// we end up positioning one before the beginning after
							// the path has been shifted due to fewer items than item slots.
							//
							int itemSlots = path.ItemSlots;

							// In standard mode with fewer items than slots, the empty slots are
							// skipped over, so the wrapped item sits a whole slot cycle away.
							if (wrappingMode == ItemWrappingMode.Standard &&
								visibleItemCount < itemSlots)
							{
								// get to the point at which the item should have been visible
								actualPosition -= animationFrames * (itemSlots - visibleItemCount);
								
								// and if we didn't make it, then discard this item and all 
								// before since we won't find any that will work.
								if (actualPosition < visibleRangeStart)
									break;
							}
						}

						// RepeatItems allows the same item to appear more than once. The other
						// modes add an item only if it is not already in the list.
						if (wrappingMode == ItemWrappingMode.RepeatItems ||
							this.itemsInVisibleRange.Find(delegate(VisibleItemInfo x)
							{
								return x.VisibleItemIndex == visibleIndex;
							}) == null)
							this.itemsInVisibleRange.Insert(0, new VisibleItemInfo(visibleIndex, actualPosition));
					}

					// add items to the back as needed
					//
					visibleItemInfo = this.itemsInVisibleRange[ this.itemsInVisibleRange.Count - 1 ];
					visibleIndex = visibleItemInfo.VisibleItemIndex;
					actualPosition = visibleItemInfo.ActualPosition;

					// Mirror of the front loop. Here the positions grow toward the end of the
					// window.
					while ( actualPosition + animationFrames < visibleRangeEnd )
					{
						visibleIndex++;
						actualPosition += animationFrames;

						if ( visibleIndex >= visibleItemCount )
						{
							visibleIndex = 0;

							// Same as in the previous loop, let's adjust the actual position for
							// skipped when there are fewer positions than slots.
							//
							int itemSlots = path.ItemSlots;

							if (wrappingMode == ItemWrappingMode.Standard &&
								visibleItemCount < itemSlots)
							{
								actualPosition += animationFrames * (itemSlots - visibleItemCount);

								if (actualPosition > visibleRangeEnd)
									break;
							}
						}

						if (wrappingMode == ItemWrappingMode.RepeatItems ||
							this.itemsInVisibleRange.Find(delegate(VisibleItemInfo x)
							{
								return x.VisibleItemIndex == visibleIndex;
							}) == null)
							this.itemsInVisibleRange.Add(new VisibleItemInfo(visibleIndex, actualPosition));
					}
				}

				this.itemsInVisibleRangeDirty = false;
			}
		}

		#endregion // Methods Internal

		#region Fields Private

		// Fields
		//
		private UltraCarousel control;
		/// <summary>
		/// Starts true so that the first layout centers the scroll value.
		/// </summary>
		private bool resetScrollBarValue = true;
		private bool suspended;
		private int version;
		private bool virtualPathDirty = true;
		private bool visibleRangeDirty = true;
		private bool itemsInVisibleRangeDirty = true;
		/// <summary>
		/// -1 means "not yet calculated". The dirty flags, which start true, force a calculation
		/// before these are read.
		/// </summary>
		private int virtualPathLength = -1;
		private int visibleRangeStart = -1;
		private int visibleRangeEnd = -1;

		// track the items that are in the visible range as an optimization
		// so we don't need to constantly verify if an item is in the range.
		//
		private List<VisibleItemInfo> itemsInVisibleRange;

		#endregion // Fields Private
	}

	#endregion // Metrics
}
