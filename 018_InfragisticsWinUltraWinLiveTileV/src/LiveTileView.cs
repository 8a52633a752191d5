using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.Serialization;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.UltraWinLiveTileView.Designer;

namespace Infragistics.Win.UltraWinLiveTileView
{
	#region FramesCollectionBase<T>

	/// <summary>
	/// The frames of one tile size of a <see cref="LiveTileView"/>, in the order they are shown.
	/// </summary>
	[Serializable]
	public class FramesCollectionBase<T> : IFramesCollection, IEnumerable<LiveTileFrame<T>>, IPropChangeNotify, ISerializable
		where T : LiveTileContentBase
	{
		#region Member Variables

		private readonly List<LiveTileFrame<T>> list = new List<LiveTileFrame<T>>();
		private LiveTileView view;
		private TileSize tileSize;

		#endregion // Member Variables

		#region Constructor

		internal FramesCollectionBase( LiveTileView view, TileSize tileSize )
		{
			this.view = view;
			this.tileSize = tileSize;
		}

		/// <summary>Restores the frames written by <see cref="ISerializable.GetObjectData"/>.</summary>
		protected FramesCollectionBase( SerializationInfo info, StreamingContext context )
		{
			foreach ( SerializationEntry entry in info )
			{
				if ( entry.Name == "TileSize" )
				{
					this.tileSize = (TileSize)Utils.DeserializeProperty( entry, typeof( TileSize ), TileSize.Medium );
					continue;
				}

				LiveTileFrame<T> frame = Utils.DeserializeProperty( entry, typeof( LiveTileFrame<T> ), null ) as LiveTileFrame<T>;

				if ( frame != null )
					this.AddHelper( frame, false );
			}
		}

		internal void Initialize( LiveTileView view )
		{
			this.view = view;
		}

		#endregion // Constructor

		#region Properties

		/// <summary>The frame at the index.</summary>
		public LiveTileFrame<T> this[int index]
		{
			get { return this.list[index]; }
		}

		/// <summary>The number of frames.</summary>
		public int Count
		{
			get { return this.list.Count; }
		}

		/// <summary>The view holding the frames.</summary>
		internal LiveTileView View
		{
			get { return this.view; }
		}

		#endregion // Properties

		#region Methods

		/// <summary>Adds a new frame of the collection's tile size and returns it.</summary>
		public LiveTileFrame<T> Add()
		{
			LiveTileFrame<T> frame = LiveTileFrame<T>.Create( this.tileSize );
			this.Add( frame );
			return frame;
		}

		/// <summary>Adds the frame.</summary>
		public void Add( LiveTileFrame<T> frame )
		{
			if ( frame == null )
				throw new ArgumentNullException( "frame" );

			this.AddHelper( frame, true );
		}

		private void AddHelper( LiveTileFrame<T> frame, bool notify )
		{
			this.list.Add( frame );
			frame.Collection = this;

			if ( notify )
				this.RaisePropChange( new PropChangeInfo( this, PropertyIds.CollectionChanged, null ) );
		}

		/// <summary>Removes the frame.</summary>
		public void Remove( LiveTileFrame<T> frame )
		{
			if ( this.list.Remove( frame ) )
			{
				frame.Collection = null;
				this.RaisePropChange( new PropChangeInfo( this, PropertyIds.CollectionChanged, null ) );
			}
		}

		/// <summary>Removes every frame.</summary>
		public void Clear()
		{
			if ( this.list.Count == 0 )
				return;

			foreach ( LiveTileFrame<T> frame in this.list )
				frame.Collection = null;

			this.list.Clear();
			this.RaisePropChange( new PropChangeInfo( this, PropertyIds.CollectionChanged, null ) );
		}

		/// <summary>The index of the frame, or -1.</summary>
		public int IndexOf( LiveTileFrame<T> frame )
		{
			return this.list.IndexOf( frame );
		}

		/// <summary>The content of the frame at the index, or null.</summary>
		internal T GetContent( int index )
		{
			return index >= 0 && index < this.list.Count ? this.list[index]._Content : null;
		}

		internal bool ShouldSerialize()
		{
			return this.list.Count > 0;
		}

		private void RaisePropChange( PropChangeInfo pci )
		{
			( (IPropChangeNotify)this ).RaisePropChange( pci );
		}

		#endregion // Methods

		#region IFramesCollection Members

		LiveTileView IFramesCollection.View
		{
			get { return this.view; }
		}

		ITileFrame IFramesCollection.GetFrame( int index )
		{
			return index >= 0 && index < this.list.Count ? this.list[index] : null;
		}

		void IKeyedCollection.ChangeKey( string oldKey, string newKey )
		{
			// Frames are found by position only; they have no keys.
		}

		int IKeyedCollection.GetIndexHelper( object item, ref int? cachedIndex )
		{
			int index = cachedIndex ?? -1;

			if ( index < 0 || index >= this.list.Count || !object.ReferenceEquals( this.list[index], item ) )
			{
				index = this.list.IndexOf( item as LiveTileFrame<T> );
				cachedIndex = index;
			}

			return index;
		}

		void IKeyedCollection.RaisePropChange( PropChangeInfo pci )
		{
			this.RaisePropChange( pci );
		}

		void IPropChangeNotify.RaisePropChange( PropChangeInfo pci )
		{
			IPropChangeNotify owner = this.view;

			if ( owner == null )
				return;

			if ( pci == null || pci.Source != this )
				pci = new PropChangeInfo( this, PropertyIds.Item, pci );

			owner.RaisePropChange( pci );
		}

		#endregion // IFramesCollection Members

		#region IEnumerable Members

		/// <summary>Enumerates the frames.</summary>
		public IEnumerator<LiveTileFrame<T>> GetEnumerator()
		{
			return this.list.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return this.list.GetEnumerator();
		}

		#endregion // IEnumerable Members

		#region ISerializable Members

		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			Utils.SerializeProperty( info, "TileSize", this.tileSize );

			for ( int i = 0; i < this.list.Count; i++ )
				Utils.SerializeProperty( info, string.Format( "frame{0}", i ), this.list[i] );
		}

		#endregion // ISerializable Members

		public override string ToString()
		{
			return SR.GetString( "CountEquals", this.Count );
		}
	}

	#endregion // FramesCollectionBase<T>

	#region LiveTileView

	/// <summary>
	/// The view of a <see cref="LiveTile"/>: the frames it rotates through for each of its sizes.
	/// </summary>
	/// <seealso cref="LiveTile.DefaultView"/>
	/// <seealso cref="CultureSpecificLiveTileView"/>
	[TypeConverter( typeof( ExpandableObjectConverter ) )]
	[Serializable]
	public class LiveTileView : KeyedObjectBase, ISerializable, IPropChangeNotify, ISupportShouldSerializeHelper
	{
		#region Member Variables

		private ITileViewOwner owner;
		private FramesCollectionBase<LiveTileMediumContentBase> mediumFrames;
		private FramesCollectionBase<LiveTileWideContentBase> wideFrames;
		private FramesCollectionBase<LiveTileLargeContentBase> largeFrames;
		private int currentFrameIndex;
		private int? currentFrameIndexOverride;

		// The frame change the last IncrementFrame made, until GetAnimationInfo hands it on.
		private int pendingStartIndex = -1;
		private int pendingEndIndex = -1;
		private TileFrameAnimation pendingAnimation;

		#endregion // Member Variables

		#region Constructors

		/// <summary>Creates a view that belongs to no tile yet.</summary>
		public LiveTileView()
		{
		}

		internal LiveTileView( ITileViewOwner owner )
		{
			this.owner = owner;
		}

		internal void Initialize( ITileViewOwner owner )
		{
			this.owner = owner;
		}

		#endregion // Constructors

		#region Properties

		/// <summary>The object (tile or culture collection) holding the view.</summary>
		internal ITileViewOwner Owner
		{
			get { return this.owner; }
		}

		/// <summary>The frames shown while the tile is medium (or small).</summary>
		[LocalizedDescription( "LD_LiveTileView_MediumFrames" )]
		[LocalizedCategory( "LC_Misc" )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public FramesCollectionBase<LiveTileMediumContentBase> MediumFrames
		{
			get
			{
				if ( this.mediumFrames == null )
					this.mediumFrames = new FramesCollectionBase<LiveTileMediumContentBase>( this, TileSize.Medium );

				return this.mediumFrames;
			}
		}

		/// <summary>The frames shown while the tile is wide.</summary>
		[LocalizedDescription( "LD_LiveTileView_WideFrames" )]
		[LocalizedCategory( "LC_Misc" )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public FramesCollectionBase<LiveTileWideContentBase> WideFrames
		{
			get
			{
				if ( this.wideFrames == null )
					this.wideFrames = new FramesCollectionBase<LiveTileWideContentBase>( this, TileSize.Wide );

				return this.wideFrames;
			}
		}

		/// <summary>The frames shown while the tile is large.</summary>
		[LocalizedDescription( "LD_LiveTileView_LargeFrames" )]
		[LocalizedCategory( "LC_Misc" )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public FramesCollectionBase<LiveTileLargeContentBase> LargeFrames
		{
			get
			{
				if ( this.largeFrames == null )
					this.largeFrames = new FramesCollectionBase<LiveTileLargeContentBase>( this, TileSize.Large );

				return this.largeFrames;
			}
		}

		/// <summary>True when the view has a frame for the wide size.</summary>
		public bool HasWideFrames
		{
			get { return this.wideFrames != null && this.wideFrames.Count > 0; }
		}

		/// <summary>True when the view has a frame for the large size.</summary>
		public bool HasLargeFrames
		{
			get { return this.largeFrames != null && this.largeFrames.Count > 0; }
		}

		private LiveTile Tile
		{
			get { return this.owner != null ? this.owner.Tile as LiveTile : null; }
		}

		/// <summary>
		/// The frames of the tile's current size: medium frames for a small or medium tile. Null
		/// when the view is in no tile.
		/// </summary>
		internal IFramesCollection CurrentFrames
		{
			get
			{
				LiveTile tile = this.Tile;

				if ( tile == null )
					return null;

				switch ( tile.CurrentSizeResolved )
				{
					case TileSize.Wide:
						return this.WideFrames;
					case TileSize.Large:
						return this.LargeFrames;
					default:
						return this.MediumFrames;
				}
			}
		}

		/// <summary>
		/// The index of the frame shown, within the current frames; an index set for rendering a
		/// transition takes precedence.
		/// </summary>
		internal int CurrentFrameIndex
		{
			get
			{
				IFramesCollection frames = this.CurrentFrames;
				int count = frames != null ? frames.Count : 0;

				if ( count == 0 )
					return 0;

				int index = this.currentFrameIndexOverride ?? this.currentFrameIndex;
				return Math.Max( 0, index ) % count;
			}
		}

		/// <summary>The frame shown, or null when the current size has no frames.</summary>
		internal ITileFrame CurrentFrame
		{
			get
			{
				IFramesCollection frames = this.CurrentFrames;
				return frames != null ? frames.GetFrame( this.CurrentFrameIndex ) : null;
			}
		}

		/// <summary>The content of the frame shown, or null.</summary>
		internal ITileContent CurrentContent
		{
			get
			{
				LiveTile tile = this.Tile;

				if ( tile == null )
					return null;

				int index = this.CurrentFrameIndex;

				switch ( tile.CurrentSizeResolved )
				{
					case TileSize.Wide:
						return this.wideFrames != null ? this.wideFrames.GetContent( index ) : null;
					case TileSize.Large:
						return this.largeFrames != null ? this.largeFrames.GetContent( index ) : null;
					default:
						return this.mediumFrames != null ? this.mediumFrames.GetContent( index ) : null;
				}
			}
		}

		#endregion // Properties

		#region Methods

		/// <summary>
		/// Moves to the next frame, wrapping after the last. Returns how long the new frame is shown
		/// and, in <paramref name="frameTransition"/>, the animation to it.
		/// </summary>
		internal TimeSpan IncrementFrame( out TileFrameAnimation frameTransition )
		{
			frameTransition = TileFrameAnimation.None;

			IFramesCollection frames = this.CurrentFrames;
			int count = frames != null ? frames.Count : 0;

			if ( count < 2 )
				return TimeSpan.Zero;

			int start = this.CurrentFrameIndex;
			int end = ( start + 1 ) % count;

			this.currentFrameIndex = end;

			ITileFrame frame = frames.GetFrame( end );
			LiveTile tile = this.Tile;
			frameTransition = tile != null ? tile.FrameAnimation : LiveTile.DefaultFrameAnimation;

			// A frame's own animation is the one it is entered with.
			if ( frame is LiveTileFrame<LiveTileMediumContentBase> medium )
				frameTransition = medium.Animation;
			else if ( frame is LiveTileFrame<LiveTileWideContentBase> wide )
				frameTransition = wide.Animation;
			else if ( frame is LiveTileFrame<LiveTileLargeContentBase> large )
				frameTransition = large.Animation;

			this.pendingStartIndex = start;
			this.pendingEndIndex = end;
			this.pendingAnimation = frameTransition;

			return frame != null ? frame.Interval : TimeSpan.Zero;
		}

		/// <summary>
		/// Hands on the frame change the last <see cref="IncrementFrame"/> made, once: true with
		/// the old and new index and the animation when that change is to be animated.
		/// </summary>
		internal bool GetAnimationInfo( out int startIndex, out int endIndex, out TileFrameAnimation frameTransition )
		{
			startIndex = this.pendingStartIndex;
			endIndex = this.pendingEndIndex;
			frameTransition = this.pendingAnimation;

			this.pendingStartIndex = this.pendingEndIndex = -1;
			this.pendingAnimation = TileFrameAnimation.None;

			return startIndex >= 0 && endIndex >= 0 && startIndex != endIndex && frameTransition != TileFrameAnimation.None;
		}

		internal void SetCurrentFrameIndexOverride( int index )
		{
			this.currentFrameIndexOverride = index;
		}

		internal void ClearCurrentFrameIndexOverride()
		{
			this.currentFrameIndexOverride = null;
		}

		internal virtual bool ShouldSerialize()
		{
			return this.ShouldSerializeHelper();
		}

		internal bool ShouldSerializeHelper( bool typeConverter = false )
		{
			return this.ShouldSerializeTag() ||
				( this.mediumFrames != null && this.mediumFrames.ShouldSerialize() ) ||
				( this.wideFrames != null && this.wideFrames.ShouldSerialize() ) ||
				( this.largeFrames != null && this.largeFrames.ShouldSerialize() );
		}

		internal void Reset()
		{
			this.ResetTag();

			if ( this.mediumFrames != null )
				this.mediumFrames.Clear();
			if ( this.wideFrames != null )
				this.wideFrames.Clear();
			if ( this.largeFrames != null )
				this.largeFrames.Clear();

			this.currentFrameIndex = 0;
		}

		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			( (IPropChangeNotify)this ).RaisePropChange( propChange );
		}

		#endregion // Methods

		#region Serialization

		/// <summary>Restores the frames and Tag written by <see cref="GetObjectData"/>.</summary>
		protected LiveTileView( SerializationInfo info, StreamingContext context )
		{
			foreach ( SerializationEntry entry in info )
			{
				switch ( entry.Name )
				{
					case "MediumFrames":
						this.mediumFrames = Utils.DeserializeProperty( entry, typeof( FramesCollectionBase<LiveTileMediumContentBase> ), null ) as FramesCollectionBase<LiveTileMediumContentBase>;
						if ( this.mediumFrames != null )
							this.mediumFrames.Initialize( this );
						break;
					case "WideFrames":
						this.wideFrames = Utils.DeserializeProperty( entry, typeof( FramesCollectionBase<LiveTileWideContentBase> ), null ) as FramesCollectionBase<LiveTileWideContentBase>;
						if ( this.wideFrames != null )
							this.wideFrames.Initialize( this );
						break;
					case "LargeFrames":
						this.largeFrames = Utils.DeserializeProperty( entry, typeof( FramesCollectionBase<LiveTileLargeContentBase> ), null ) as FramesCollectionBase<LiveTileLargeContentBase>;
						if ( this.largeFrames != null )
							this.largeFrames.Initialize( this );
						break;
					case "Tag":
						this.DeserializeTag( entry );
						break;
				}
			}
		}

		/// <summary>Writes the frames and Tag that are set.</summary>
		protected virtual void GetObjectData( SerializationInfo info, StreamingContext context )
		{
			if ( this.mediumFrames != null && this.mediumFrames.ShouldSerialize() )
				Utils.SerializeProperty( info, "MediumFrames", this.mediumFrames );
			if ( this.wideFrames != null && this.wideFrames.ShouldSerialize() )
				Utils.SerializeProperty( info, "WideFrames", this.wideFrames );
			if ( this.largeFrames != null && this.largeFrames.ShouldSerialize() )
				Utils.SerializeProperty( info, "LargeFrames", this.largeFrames );
			if ( this.ShouldSerializeTag() )
				this.SerializeTag( info );
		}

		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			this.GetObjectData( info, context );
		}

		#endregion // Serialization

		#region IPropChangeNotify Members

		void IPropChangeNotify.RaisePropChange( PropChangeInfo pci )
		{
			if ( this.owner == null )
				return;

			object source = pci != null ? pci.Source : null;

			// A change of the frames of the size shown moves back to the first frame, so the
			// index always points into the collection.
			if ( source == this.mediumFrames || source == this.wideFrames || source == this.largeFrames )
				this.currentFrameIndex = 0;

			if ( source != this )
				pci = new PropChangeInfo( this, PropertyIds.Item, pci );

			this.owner.RaisePropChange( pci );
		}

		#endregion // IPropChangeNotify Members

		#region ISupportShouldSerializeHelper

		bool ISupportShouldSerializeHelper.ShouldSerializeHelper( bool typeConverter )
		{
			return this.ShouldSerializeHelper( typeConverter );
		}

		#endregion // ISupportShouldSerializeHelper
	}

	#endregion // LiveTileView

	#region CultureSpecificLiveTileView

	/// <summary>
	/// A <see cref="LiveTileView"/> used when the control's <see cref="UltraLiveTileView.Culture"/>
	/// matches its <see cref="CultureName"/>.
	/// </summary>
	[TypeConverter( typeof( ExpandableObjectConverter ) )]
	[Serializable]
	public class CultureSpecificLiveTileView : LiveTileView
	{
		/// <summary>Creates the view of a culture, e.g. "de-DE" or "de".</summary>
		public CultureSpecificLiveTileView( string cultureName )
		{
			TileViewUtilities.VerifyCultureName( cultureName );

			// The culture name is the key, as for a culture-specific static view.
			this.SetInternalKey( cultureName, true );
		}

		/// <summary>The name of the culture the view is for.</summary>
		[LocalizedDescription( "LD_CultureSpecificLiveTileView_CultureName" )]
		[LocalizedCategory( "LC_Misc" )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public string CultureName
		{
			get { return this.GetInternalKey(); }
		}

		internal override bool ShouldSerialize()
		{
			// The culture is specified so it will always be serialized
			return true;
		}

		public override string ToString()
		{
			string cultureName = this.CultureName;
			return !string.IsNullOrEmpty( cultureName ) ? CultureInfo.GetCultureInfo( cultureName ).DisplayName : base.ToString();
		}

		/// <summary>Restores the view and its culture name.</summary>
		protected CultureSpecificLiveTileView( SerializationInfo info, StreamingContext context )
			: base( info, context )
		{
			foreach ( SerializationEntry entry in info )
			{
				if ( entry.Name == "CultureName" )
					this.SetInternalKey( Utils.DeserializeProperty( entry, typeof( string ), null ) as string, true );
			}
		}

		protected override void GetObjectData( SerializationInfo info, StreamingContext context )
		{
			base.GetObjectData( info, context );
			Utils.SerializeProperty( info, "CultureName", this.CultureName );
		}
	}

	#endregion // CultureSpecificLiveTileView
}
