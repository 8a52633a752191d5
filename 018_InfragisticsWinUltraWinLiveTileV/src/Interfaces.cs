// The live tile view's own interfaces and delegates (members as their implementers and callers in this part use them).
using System;
using System.Collections.Generic;
using System.Drawing;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UltraWinLiveTileView.Internal;

namespace Infragistics.Win.UltraWinLiveTileView
{
	/// <summary>A collection of keyed objects that the objects call back into.</summary>
	internal interface IKeyedCollection
	{
		/// <summary>The number of items.</summary>
		int Count { get; }

		/// <summary>Re-keys an item before its key changes.</summary>
		void ChangeKey( string oldKey, string newKey );

		/// <summary>Returns the index of the item, using and updating the item's cached index.</summary>
		int GetIndexHelper( object item, ref int? cachedIndex );

		/// <summary>Passes an item's property change on to the collection's owner.</summary>
		void RaisePropChange( PropChangeInfo pci );
	}

	/// <summary>A keyed collection of a given item type.</summary>
	internal interface IKeyedCollection<T> : IKeyedCollection, IEnumerable<T> where T : KeyedObjectBase
	{
		/// <summary>The item at the index.</summary>
		T this[int index] { get; }

		/// <summary>Whether the item is in the collection.</summary>
		bool Contains( T item );

		/// <summary>The index of the item, or -1.</summary>
		int IndexOf( T item );
	}

	/// <summary>The frames of a live tile view.</summary>
	internal interface IFramesCollection : IKeyedCollection
	{
		/// <summary>The view holding the frames.</summary>
		LiveTileView View { get; }

		/// <summary>The frame at the index.</summary>
		ITileFrame GetFrame( int index );
	}

	/// <summary>A frame of a live tile.</summary>
	public interface ITileFrame : IAppearanceSetOwner
	{
		/// <summary>The custom content shown by the frame.</summary>
		ICustomTileContent CustomContent { get; set; }

		/// <summary>How long the frame is shown.</summary>
		TimeSpan Interval { get; }

		/// <summary>The view holding the frame.</summary>
		LiveTileView View { get; }
	}

	/// <summary>Content that is laid out by the user rather than by a template.</summary>
	public interface ICustomTileContent
	{
		/// <summary>The metrics the content was designed for.</summary>
		ContentDesignerMetrics DesignMetrics { get; }

		/// <summary>The content this one was cloned from, if any.</summary>
		LiveTileContentBase ClonedFrom { get; }

		/// <summary>Returns a copy of the content.</summary>
		LiveTileContentBase Clone();

		/// <summary>Copies the settings of another content.</summary>
		void InitializeFrom( LiveTileContentBase content );
	}

	/// <summary>The content of a tile: its elements, logo and appearance.</summary>
	public interface ITileContent
	{
		/// <summary>The tile showing the content.</summary>
		TileBase Tile { get; }

		/// <summary>The elements drawn on the tile.</summary>
		IEnumerable<LiveTileContentElementBase> Elements { get; }

		/// <summary>What kind of logo the content shows.</summary>
		LogoType LogoType { get; }

		/// <summary>What kind of badge the content shows.</summary>
		LogoType BadgeType { get; }

		/// <summary>Returns the content's appearances, creating them when asked.</summary>
		TileAppearanceSet GetAppearanceSet( bool forceCreate );

		/// <summary>Resolves the content's appearance in a state.</summary>
		void ResolveAppearance( ref AppearanceData appearance, ref AppearancePropFlags flags, UIStates state );
	}

	/// <summary>An object that belongs to a tile.</summary>
	public interface ITileViewOwner : IPropChangeNotify
	{
		/// <summary>The tile.</summary>
		TileBase Tile { get; }
	}

	/// <summary>The owner of an appearance set.</summary>
	public interface IAppearanceSetOwner : IPropChangeNotify
	{
		/// <summary>The control the appearances belong to.</summary>
		UltraLiveTileView Control { get; }

		/// <summary>The appearances collection the set's appearances come from.</summary>
		AppearancesCollection Appearances { get; }
	}

	/// <summary>The owner of named image sets.</summary>
	public interface IMultiResolutionTileImageSetOwner
	{
		/// <summary>The control the images belong to.</summary>
		UltraLiveTileView Control { get; }

		/// <summary>Returns the image set of the name.</summary>
		MultiResolutionTileImageSet GetImageSet( string name );

		/// <summary>Sets the image set of the name.</summary>
		void SetImageSet( string name, MultiResolutionTileImageSet value );
	}

	/// <summary>Gives the pixel size of a template image at a display scale.</summary>
	public interface IImageSizeProvider : IAppearanceSetOwner
	{
		/// <summary>The size of the image at the scale.</summary>
		Size GetImageSize( ResolutionScale resolutionScale, TileImageSize imageSize );
	}

	/// <summary>Resolves the bitmap, transparency and scaling of a tile image.</summary>
	public interface IImageResolver
	{
		/// <summary>The control the image belongs to.</summary>
		UltraLiveTileView Control { get; }

		/// <summary>The bitmap shown for the image.</summary>
		Image ResolveImage( TileImage image, bool highContrast );

		/// <summary>The colour drawn transparent.</summary>
		Color GetTransparentColor( TileImage image, bool highContrast );

		/// <summary>How the image is fitted.</summary>
		ImageScaling GetImageScaling( TileImage image );

		/// <summary>The size of the image at the scale.</summary>
		Size GetImageSize( ResolutionScale resolutionScale, TileImageSize imageSize );
	}

	/// <summary>An item (tile or group) being dragged.</summary>
	internal interface IDragItem
	{
		/// <summary>The tile or group.</summary>
		KeyedObjectBase Item { get; }

		/// <summary>Whether the item may be dragged.</summary>
		bool CanDrag { get; }

		/// <summary>The item's bounds in control coordinates.</summary>
		Rectangle AbsoluteBounds { get; }

		/// <summary>The item's size.</summary>
		Size Size { get; }

		/// <summary>The group the item was in when the drag began.</summary>
		TileGroup OriginalGroup { get; }

		/// <summary>The index of that group.</summary>
		int OriginalGroupIndex { get; }

		/// <summary>The item's index when the drag began.</summary>
		int OriginalIndex { get; }
	}

	/// <summary>An element that has a visual state and resolves its appearance by it.</summary>
	public interface IStateProvider
	{
		/// <summary>The current state flags.</summary>
		TileStates State { get; }

		/// <summary>The app styling role.</summary>
		UIRole Role { get; }

		/// <summary>Resolves the appearance for the state.</summary>
		void ResolveAppearance( TileStates state, ref AppearanceData appearance, ref AppearancePropFlags flags );

		/// <summary>Turns hot tracking on or off.</summary>
		void SetHotTracking( bool value );

		/// <summary>The colour of the selection check mark over the background.</summary>
		Color ResolveSelectionCheckmarkForeColor( Color backgroundColor );
	}

	/// <summary>An object that carries the resolution independent metrics its sizes scale from.</summary>
	internal interface IResolutionIndependentMetricsProvider
	{
		/// <summary>The metrics, or null.</summary>
		Internal.ResolutionIndependentMetrics ResolutionIndependentMetrics { get; }
	}

	/// <summary>Supplies the defaults an appearance resolution ends with.</summary>
	internal delegate void AppearanceResolutionCallback( ref AppearanceData appearance, ref AppearancePropFlags flags, State state, object context );
}

namespace Infragistics.Win.UltraWinLiveTileView.Internal
{
	internal delegate void PanScrollHandler( GestureManager sender, PanScrollEventArgs e );
	internal delegate void PanDragHandler( GestureManager sender, PanDragEventArgs e );
	internal delegate void PanGestureCompletedHandler( GestureManager sender, PanGestureCompletedEventArgs e );
	internal delegate void PressAndHoldReleasedHandler( GestureManager sender, PressAndHoldReleasedEventArgs e );
}

namespace Infragistics.Win.UltraWinLiveTileView.Designer
{
	/// <summary>An object whose ShouldSerialize depends on whether a type converter asks.</summary>
	public interface ISupportShouldSerializeHelper
	{
		/// <summary>Whether the object has something to serialize.</summary>
		bool ShouldSerializeHelper( bool typeConverter );
	}
}
