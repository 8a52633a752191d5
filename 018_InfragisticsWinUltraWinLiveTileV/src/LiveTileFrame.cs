using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Design;

using System.Runtime.Serialization;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.UltraWinLiveTileView.Designer;

namespace Infragistics.Win.UltraWinLiveTileView
{
    /// <summary>
    /// Represents a <see cref="LiveTile" /> animation frame with its own content and appearance.
    /// </summary>
    /// <remarks>
    /// <para class="note"><b>Note:</b> This member is not used directly in code. It serves as a base class for the derived <b>LiveTileFrameMedium</b>, <b>LiveTileFrameWide</b> and <b>LiveTileFrameLarge</b> classes.</para>
    /// </remarks>
    /// <seealso cref="ILiveTileContent{T}" />
    /// <seealso cref="LiveTile" />
    [Serializable]
    public abstract class LiveTileFrame<T> : SubObjectBase, ISerializable, ITileFrame, IAppearanceSetOwner, IPropChangeNotify, ISupportShouldSerializeHelper
        where T : LiveTileContentBase
    {
        #region Private/Internal Members

        #region Fields

        private int? index;
        private TimeSpan? interval;
        private TileFrameAnimation? animation;
        private IFramesCollection collection;

        #endregion  // Fields
        
        #region Properties

        #region Public

        /// <summary>
        /// Gets the frame's tile size
        /// </summary>
        /// <seealso cref="TileSize" />
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public abstract TileSize TileSize { get; }

        /// <summary>
        /// Gets or sets the element animation type.
        /// </summary>
        /// <seealso cref="TileFrameAnimation" />
        /// <seealso cref="ShouldSerializeAnimation()" />
        /// <seealso cref="ResetAnimation()" />
        [LocalizedCategory("LC_Misc")]
        [LocalizedDescription("LD_LiveTileFrame_Animation")]
        public TileFrameAnimation Animation
        {
            get
            {
                // An explicitly set value wins; otherwise the frame follows the owning tile's
                // FrameAnimation, so changing the tile default moves every frame that was never
                // set.
                if (this.animation.HasValue) return this.animation.Value;

                LiveTile tile = this.Tile;
                // With no reachable LiveTile, for example before the frame is placed in a
                // collection, SlideFromBottom is the fallback.
                return tile != null ? tile.FrameAnimation : TileFrameAnimation.SlideFromBottom;
            }
            set
            {
                // Any first assignment stores the value and notifies, even when it matches the
                // inherited default, so it then counts as explicitly set and is serialized.
                if (!this.animation.HasValue || value != this.animation.Value)
                {
                    this.animation = value;
                    this.NotifyPropChange(PropertyIds.Animation);
                }
            }
        }

        /// <summary>
        /// Determines if the application of <see cref="Animation" /> property should be serialized
        /// </summary>
        /// <returns>True if <see cref="Animation" /> has been set explicitly; otherwise, false.</returns>
        /// <seealso cref="ResetAnimation()" />
        /// <seealso cref="Animation" />
        protected bool ShouldSerializeAnimation()
        {
            // Only an explicit value is persisted, so frames that inherit keep following the tile
            // after a save and restore.
            return this.animation.HasValue;
        }

        /// <summary>
        /// Resets the modified state of the <see cref="Animation" /> property
        /// </summary>
        /// <seealso cref="ShouldSerializeAnimation()" />
        /// <seealso cref="Animation" />
        protected void ResetAnimation()
        {
            // Clearing the field makes the getter fall back to the tile default again; the
            // notification is raised even if nothing was set before.
            this.animation = null;
            this.NotifyPropChange(PropertyIds.Animation);
        }

        /// <summary>
        /// Returns the zero-based index of the frame in the <see cref="LiveTile" /> frames' collection
        /// </summary>
        /// <seealso cref="LiveTile" />
        /// <seealso cref="LiveTile.Frames" />
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int Index
        {
            get
            {
                // The collection works out the position and may use the cached index passed by
                // ref; a frame that is in no collection reports -1.
                return this.collection != null
                    ? this.collection.GetIndexHelper(this, ref this.index) : -1;
            }
        }

        /// <summary>
        /// Gets or sets the duration between animation transitions.
        /// </summary>
        /// <seealso cref="ShouldSerializeInterval()" />
        /// <seealso cref="ResetInterval()" />
        [LocalizedCategory("LC_Misc")]
        [LocalizedDescription("LD_LiveTileFrame_Interval")]
        public TimeSpan Interval
        {
            get
            {
                // Same layering as Animation: explicit value, then the tile's FrameInterval, then
                // LiveTile.DefaultFrameInterval when no tile can be reached.
                if (this.interval.HasValue) return this.interval.Value;

                LiveTile tile = this.Tile;
                return tile != null ? tile.FrameInterval : LiveTile.DefaultFrameInterval;
            }
            set
            {
                // A first assignment always counts as explicit, even when it equals the inherited
                // interval; after that only a different value stores and notifies.
                if (!this.interval.HasValue || value != this.interval)
                {
                    this.interval = value;
                    this.NotifyPropChange(PropertyIds.Interval);
                }
            }
        }

        /// <summary>
        /// Determines if the application of <see cref="Interval" /> property should be serialized
        /// </summary>
        /// <returns>True if <see cref="Interval" /> has been set explicitly; otherwise, false.</returns>
        /// <seealso cref="ResetInterval()" />
        /// <seealso cref="Interval" />
        protected bool ShouldSerializeInterval()
        {
            return this.interval.HasValue;
        }

        /// <summary>
        /// Resets the modified state of the <see cref="Interval" /> property
        /// </summary>
        /// <seealso cref="ShouldSerializeInterval()" />
        /// <seealso cref="Interval" />
        protected void ResetInterval()
        {
            // After this the getter inherits from the tile again, and ShouldSerializeInterval
            // turns false.
            this.interval = null;
            this.NotifyPropChange(PropertyIds.Interval);
        }

        #endregion  // Public

        #region Internal

        internal LiveTile Tile
        {
            get
            {
                // The path runs frame, collection, view, view owner, owner tile; any missing link
                // gives null, and the tile is returned only when it is a LiveTile.
                var view = ((ITileFrame)this).View;
                var owner = view != null ? view.Owner : null;
                return owner != null ? owner.Tile as LiveTile : null;
            }
        }

        /// <summary>
        /// Gets or sets (internal) owner collection
        /// </summary>
        internal IFramesCollection Collection
        {
            get { return this.collection; }
            set { this.collection = value; }
        }

        /// <summary>
        /// Gets the <see cref="ILiveTileContent{T}"/> implementation of the frame
        /// </summary>
        /// <seealso cref="ILiveTileContent{T}"/>
        internal abstract T _Content { get; }

        #endregion  // Internal

        #endregion  // Properties

        #region Methods

        #region Internal

        /// <summary>
        /// Returns null for TileSize.Small, because a small tile has no frames. Callers must handle
        /// that null.
        /// </summary>
        internal static LiveTileFrame<T> Create(TileSize tileSize)
        {
            switch (tileSize)
            {
                case TileSize.Wide: return new LiveTileFrameWide() as LiveTileFrame<T>;
                case TileSize.Medium: return new LiveTileFrameMedium() as LiveTileFrame<T>;
                case TileSize.Small: return null;    // No frames for the small tile
                // Any value other than Wide, Medium or Small produces a large frame.
                default: return new LiveTileFrameLarge() as LiveTileFrame<T>;
            }
        }

        #endregion  // Internal

        #region Protected/Overriden

        /// <summary>
        /// Determines if the application of <see cref="Content" /> property should be serialized
        /// </summary>
        /// <returns>True if <see cref="Content" /> has differs from the default <see cref="LiveTile" />'s content; otherwise, false.</returns>
        protected virtual bool ShouldSerializeContent()
        {
            // The base class stores no content, so it reports nothing to persist; each sized frame
            // overrides this to report whether it holds content.
            return false;
        }

        /// <summary>
        /// Serializes the <see cref="Content" /> property
        /// </summary>
        /// <param name="info">A <see cref="SerializationInfo" /> to be serialized</param>
        protected abstract void SerializeContent(SerializationInfo info);

        /// <summary>
        /// Deserializes previously serialized <see cref="Content" /> property
        /// </summary>
        /// <param name="entry">A <see cref="SerializationEntry" /> previously passed to the object on deserialization</param>
        protected abstract void DeserializeContent(SerializationEntry entry);

        /// <summary>
        /// Sets new content
        /// </summary>
        /// <param name="content">A content</param>
        protected abstract void SetContent(T content);

        #endregion  // Protected/Overriden

        #endregion  // Methods

        #endregion  // Private/Internal Members

        #region Base class overrides

        #region INotifyPropChange Members

        /// <summary>
        /// Lets collaborators push a change through this frame as though one of its sub-objects had
        /// changed, so it takes the same route up to the collection.
        /// </summary>
        internal void RaisePropertyChanged(PropChangeInfo propChange)
        {
            this.OnSubObjectPropChanged(propChange);
        }

        #endregion  // INotifyPropChange Members

        #region SubObjectBase Members

        /// <summary>
        /// Invoked when a property of the object has changed
        /// </summary>
        /// <param name="propChange">Details about the property change.</param>
        protected override void OnObjectPropChanged(PropChangeInfo propChange)
        {
            // The frame's own property changes take the same route as sub-object changes, so every
            // change ends up in RaisePropChange.
            this.OnSubObjectPropChanged(propChange);
        }

        /// <summary>
        /// Invoked when a property of a sub-object has changed
        /// </summary>
        /// <param name="propChange">Details about the property change.</param>
        protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
        {
            ((IPropChangeNotify)this).RaisePropChange(propChange);
        }

        #endregion  // SubObjectBase Members

        #region DisposableObject

        /// <summary>
        /// Method that derived classes implement to cleanup unmanaged resources
        /// </summary>
        protected override void OnDispose()
        {
            base.OnDispose();
        }

        #endregion  // DisposableObject

        #region ISupportShouldSerialize

        /// <summary>
        /// Returns true if any properties on the object should be serialized, else false.
        /// </summary>
        /// <seealso cref="ShouldSerializeHelper(bool)" />
        public virtual bool ShouldSerialize()
        {
            // Nothing here depends on the type-converter flag; the helper ignores it, so both
            // entry points give the same answer.
            return this.ShouldSerializeHelper(false);
        }

        bool ISupportShouldSerializeHelper.ShouldSerializeHelper(bool typeConverter)
        {
            return this.ShouldSerializeHelper(typeConverter);
        }

        internal virtual bool ShouldSerializeHelper(bool typeConverter = false)
        {
            // The frame is persisted if any one of tag, animation, content or interval was set; a
            // frame left entirely at its defaults is skipped.
            return this.ShouldSerializeTag()
                || this.ShouldSerializeAnimation()
                || this.ShouldSerializeContent()
                || this.ShouldSerializeInterval();
        }

        #endregion  // ISupportShouldSerialize

        #region Object overrides

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object</returns>
        /// <remarks>
        /// <para class="body">
        /// This method is implemented for design-time support only.
        /// </para>
        /// </remarks>
        public override string ToString()
        {
            // Shows only the runtime type name, such as LiveTileFrameWide, in the designer's
            // collection editor.
            return string.Format("{0}", this.GetType().Name);
        }

        #endregion  // Object overrides

        #endregion  // Base class overrides

        #region Constructors/Initialization

        #region Constructor/Dispose

        internal LiveTileFrame()
        {
        }

        #endregion  // Constructor/Dispose

        #region Serialization/Deserialization

        [SuppressMessage("Microsoft.Globalization", "CA1303:DoNotPassLiteralsAsLocalizedParameters", MessageId = "System.Runtime.Serialization.SerializationInfo.AddValue(System.String,System.Object)", Justification = "This is a key-value pair.")]
        [SuppressMessage("Microsoft.Globalization", "CA1303:DoNotPassLiteralsAsLocalizedParameters", MessageId = "System.Runtime.Serialization.SerializationInfo.GetInt32(System.String)", Justification = "This is a key-value pair.")]
        /// <summary>
        /// Constructor that initializes a new instance of <see cref="LiveTileFrame{T}" />
        /// </summary>
        /// <param name="info">A <see cref="SerializationInfo" /> to be serialized</param>
        /// <param name="context">A <see cref="StreamingContext" /> holding a serialization context</param>
        protected LiveTileFrame(SerializationInfo info, StreamingContext context)
        {
            // Entries are read by name in whatever order they come, and unknown names are ignored;
            // a missing entry leaves its field null, so that property inherits from the tile.
            SerializationInfoEnumerator enumerator = info.GetEnumerator();

            while (enumerator.MoveNext())
            {
                var entry = enumerator.Current;

                switch (entry.Name)
                {
                    case "Animation":
                        // A null result leaves the animation unset, so the frame inherits the
                        // tile's animation again.
                        this.animation = Utils.DeserializeProperty<TileFrameAnimation?>(entry, null);
                        break;

                    case "Interval":
                        // Content is handed to the derived class, which knows the concrete content
                        // type for its size.
                        this.interval = (TimeSpan)Utils.DeserializeProperty(entry, typeof(TimeSpan), TimeSpan.Zero);
                        break;

                    case "Content":
                        this.DeserializeContent(entry);
                        break;
                }
            }
        }

        /// <summary>
        /// Serializes the object
        /// </summary>
        /// <param name="info">A <see cref="SerializationInfo" /> to be serialized</param>
        /// <param name="context">A <see cref="StreamingContext" /> holding a serialization context</param>
        [SuppressMessage("Microsoft.Globalization", "CA1303:DoNotPassLiteralsAsLocalizedParameters", MessageId = "System.Runtime.Serialization.SerializationInfo.AddValue(System.String,System.Object)", Justification = "This is a key-value pair.")]
        protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Each value is written only when it was set explicitly, which matches the
            // ShouldSerialize checks and keeps inherited values out of the stream.
            if (this.ShouldSerializeAnimation())
                Utils.SerializeProperty(info, "Animation", this.animation.Value);

            if (this.ShouldSerializeInterval())
                Utils.SerializeProperty(info, "Interval", this.interval);

            if (this.ShouldSerializeContent())
                this.SerializeContent(info);
        }

        /// <summary>
        /// The explicit interface member forwards to the protected virtual so derived frames can
        /// add their own data by overriding it.
        /// </summary>
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            this.GetObjectData(info, context);
        }

        #endregion  // Serialization/Deserialization

        #endregion  // Constructors/Initialization

        #region IPropChangeNotify Members

        void IPropChangeNotify.RaisePropChange(PropChangeInfo pci)
        {
            // Until the frame has been added to a collection, changes go nowhere, so edits made
            // before insertion raise no notification.
            if (this.collection != null)
            {
                // A change without info has no source, so it cannot be matched to this frame's
                // content.
                var source = pci != null ? pci.Source : null;
                PropertyIds propId = PropertyIds.None;
                var content = (LiveTileContentBase)_Content;

                // A change counts as a content change when it comes straight from this frame's own
                // content object; propId stays None for anything else unless the clone test below
                // matches.
                if ((object)source == (object)content)
                {
                    propId = PropertyIds.Content;
                }
                else
                if (propId == PropertyIds.None
                    && content != null
                    && source is LiveTileContentBase
                    && ((LiveTileContentBase)source).WasClonedFrom(content)
                    )
                {
                    // We need to treat source LTP or LTG member as the default member when
                    // comparing to the member in the content that the source was cloned from.
                    propId = PropertyIds.Content;
                }

                // propagate the app changes to the other cloned/default frames but only 
                // if this frame isn't the source.
                if ( source != this )
                    TileViewUtilities.VerifyPropChange(this, propId, pci);

                // The change is always forwarded to the owning collection once the frame has one,
                // whatever propId was worked out above; a frame with no collection swallows every
                // change.
                this.collection.RaisePropChange(pci);
            }
        }

        #endregion // IPropChangeNotify Members

        #region IAppearanceSetOwner Members

        UltraLiveTileView IAppearanceSetOwner.Control
        {
            get
            {
                // The control is found through the collection's view, its owner and the owner's
                // tile; any missing link gives null, and then so does Appearances.
                var frames = this.Collection as FramesCollectionBase<T>;
                var view = frames != null ? frames.View : null;
                var owner = view != null ? view.Owner : null;
                var tile = owner != null ? owner.Tile : null;

                return tile != null ? tile.Control : null;
            }
        }

        AppearancesCollection IAppearanceSetOwner.Appearances
        {
            get
            {
                // Appearances come from the owning control, so a frame that is not yet attached
                // has no appearance collection to resolve against.
                var owner = this as IAppearanceSetOwner;
                var control = owner != null ? owner.Control : null;
                return control != null ? control.Appearances : null;
            }
        }

        #endregion  // IAppearanceSetOwner Members

        #region ITileFrame Members

        LiveTileView ITileFrame.View
        {
            get
            {
                // The view is known only through the owner collection; a detached frame has none,
                // and Tile then resolves to null.
                var collection = this.Collection;
                return collection != null ? collection.View : null;
            }
        }

        TimeSpan ITileFrame.Interval
        {
            get 
            {
                var collection = this.Collection;
                // The timer-facing interval is zero unless the collection holds at least two
                // frames. With one frame there is nothing to rotate to, so a frame whose Interval
                // is five seconds still reports TimeSpan.Zero here while it stands alone.
                return collection != null && collection.Count >= 2 ? this.Interval : TimeSpan.Zero;
            }
        }

        ICustomTileContent ITileFrame.CustomContent
        {
            // Gives null when the content does not implement ICustomTileContent.
            get { return this._Content as ICustomTileContent; }
            // A value that is not of this frame's content type becomes null through the 'as' cast
            // and so clears the content.
            set { this.SetContent(value as T); }
        }

        #endregion  // ITileFrame Members
    }

    /// <summary>
    /// Represents a <see cref="LiveTile" /> medium animation frame with its own content and appearance.
    /// </summary>
    /// <seealso cref="LiveTileFrame{T}" />
    /// <seealso cref="ILiveTileContent{T}" />
    /// <seealso cref="LiveTile" />
    [Serializable]
    [TypeConverter(typeof(LiveTileFrameMedium.LiveTileFrameMediumTypeConverter))]
    public class LiveTileFrameMedium : LiveTileFrame<LiveTileMediumContentBase>
    {
        #region Member Variables

        private LiveTileMediumContentBase _content;

        #endregion  // Member Variables

        #region Constructors/Initialization

        /// <summary>
        /// Constructor that initializes a new instance of <see cref="LiveTileFrameMedium" />
        /// </summary>
        /// <seealso cref="LiveTileFrame{T}.Animation" />
        /// <seealso cref="LiveTileFrame{T}.Interval" />
        /// <seealso cref="Content" />
        public LiveTileFrameMedium()
        {
        }

        #region Serialization/Deserialization

        [SuppressMessage("Microsoft.Globalization", "CA1303:DoNotPassLiteralsAsLocalizedParameters", MessageId = "System.Runtime.Serialization.SerializationInfo.AddValue(System.String,System.Object)", Justification = "This is a key-value pair.")]
        [SuppressMessage("Microsoft.Globalization", "CA1303:DoNotPassLiteralsAsLocalizedParameters", MessageId = "System.Runtime.Serialization.SerializationInfo.GetInt32(System.String)", Justification = "This is a key-value pair.")]
        /// <summary>
        /// Constructor that initializes a new instance of <see cref="LiveTileFrameMedium" />
        /// </summary>
        /// <param name="info">A <see cref="SerializationInfo" /> to be serialized</param>
        /// <param name="context">A <see cref="StreamingContext" /> holding a serialization context</param>
        protected LiveTileFrameMedium(SerializationInfo info, StreamingContext context) 
            : base(info, context)
        {
        }

        #endregion  // Serialization/Deserialization

        #endregion  // Constructors/Initialization

        #region Properties

        #region Public

        /// <summary>
        /// Gets the frame's tile size.
        /// </summary>
        /// <seealso cref="TileSize" />
        public override TileSize TileSize
        {
            // Fixed per class; Create maps TileSize.Medium to this type.
            get { return TileSize.Medium; }
        }

        /// <summary>
        /// Gets or sets the frame's content.
        /// </summary>
        /// <seealso cref="LiveTileMediumContentBase" />
        /// <seealso cref="ShouldSerializeContent()" />
        /// <seealso cref="ResetContent()" />
        [Editor(
            "Infragistics.Win.Design.LiveTileView.LiveTileFrameMediumContentTypeUITypeEditor, Fensarix.Win.v21.1.Design, Version=21.1.20211.62, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",
            typeof(UITypeEditor))]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [LocalizedCategory("LC_Misc")]
        [LocalizedDescription("LD_LiveTileFrame_Content")]
        public LiveTileMediumContentBase Content
        {
            get
            {
                return this._content;
            }
            set
            {
                // Setting the same instance again does nothing and raises no notification.
                if (value != this._content)
                {
                    // The old content is detached before the new one is attached, so it no longer
                    // refers back to this frame.
                    if (this._content != null)
                        this._content.Initialize(null);

                    this._content = value;
                    // Attaching the new content to this frame lets its changes travel through this
                    // frame to the collection.
                    if (this._content != null)
                        this._content.Initialize(this);

                    // Raised after the new content is attached, so listeners already see the
                    // finished state.
                    this.NotifyPropChange(PropertyIds.Content);
                }
            }
        }

        /// <summary>
        /// Determines if the application of <see cref="Content" /> property should be serialized
        /// </summary>
        /// <returns>True if <see cref="Content" /> has been set; otherwise, false.</returns>
        /// <seealso cref="ResetContent()" />
        /// <seealso cref="Content" />
        protected override bool ShouldSerializeContent()
        {
            // Any assigned content is persisted, whether or not it differs from the tile's own
            // content.
            return this._content != null;
        }

        /// <summary>
        /// Resets the modified state of the <see cref="Content" /> property
        /// </summary>
        /// <seealso cref="ShouldSerializeContent()" />
        /// <seealso cref="Content" />
        protected void ResetContent()
        {
            // Resets the content object in place rather than removing it, so
            // ShouldSerializeContent stays true while content is present.
            if (this._content != null)
                this._content.Reset();
        }

        #endregion  // Public

        #region Internal

        /// <summary>
        /// Gets the frame's content implementation
        /// </summary>
        /// <seealso cref="Content" />
        internal override LiveTileMediumContentBase _Content
        {
            get { return this._content; }
        }

        #endregion  // Internal

        #endregion  // Properties

        #region Methods

        #region Protected/Overriden

        /// <summary>
        /// Serializes the <see cref="Content" /> property.
        /// </summary>
        /// <param name="info">A <see cref="SerializationInfo" /> to be serialized</param>
        [SuppressMessage("Microsoft.Globalization", "CA1303:DoNotPassLiteralsAsLocalizedParameters", MessageId = "System.Runtime.Serialization.SerializationInfo.AddValue(System.String,System.Object)", Justification = "This is a key-value pair.")]
        protected override void SerializeContent(SerializationInfo info)
        {
            Utils.SerializeProperty(info, "Content", this._content);
        }

        /// <summary>
        /// Deserializes previously serialized <see cref="Content" /> property
        /// </summary>
        /// <param name="entry">A <see cref="SerializationEntry" /> previously passed to the object on deserialization</param>
        [SuppressMessage("Microsoft.Globalization", "CA1303:DoNotPassLiteralsAsLocalizedParameters", MessageId = "System.Runtime.Serialization.SerializationInfo.GetInt32(System.String)", Justification = "This is a key-value pair.")]
        protected override void DeserializeContent(SerializationEntry entry)
        {
            this._content = Utils.DeserializeProperty(entry, typeof(LiveTileMediumContentBase), null) as LiveTileMediumContentBase;
            // The restored content is attached to this frame straight away, in the same way as the
            // Content setter attaches it.
            _content.Initialize(this);
        }

        /// <summary>
        /// Sets new content
        /// </summary>
        /// <param name="content">Could be <b>null</b> reference.</param>
        protected override void SetContent(LiveTileMediumContentBase content)
        {
            // Goes through the property, so the old content is detached, the new one attached, and
            // a change is raised.
            this.Content = content;
        }

        #endregion  // Protected/Overriden

        #endregion  // Methods

        #region Type Converter Classes

        /// <summary>
        /// Type Converter for <see cref="LiveTileFrameMedium" />
        /// </summary>
        public sealed class LiveTileFrameMediumTypeConverter : InstanceDescriptorExpandableTypeConverterBase<LiveTileFrameMedium>
        {
        }

        #endregion  // Type Converter Classes
    }

    /// <summary>
    /// Represents a <see cref="LiveTile" /> wide animation frame with its own content and appearance.
    /// </summary>
    /// <seealso cref="LiveTileFrame{T}" />
    /// <seealso cref="ILiveTileContent{T}" />
    /// <seealso cref="LiveTile" />
    [Serializable]
    [TypeConverter(typeof(LiveTileFrameWide.LiveTileFrameWideTypeConverter))]
    public class LiveTileFrameWide : LiveTileFrame<LiveTileWideContentBase>
    {
        #region Member Variables

        private LiveTileWideContentBase _content;

        #endregion  // Member Variables

        #region Constructors/Initialization

        /// <summary>
        /// Constructor that initializes a new instance of <see cref="LiveTileFrameWide" />
        /// </summary>
        /// <seealso cref="LiveTileFrame{T}.Animation" />
        /// <seealso cref="LiveTileFrame{T}.Interval" />
        /// <seealso cref="Content" />
        public LiveTileFrameWide()
        {
        }

        #region Serialization/Deserialization

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1303:DoNotPassLiteralsAsLocalizedParameters", MessageId = "System.Runtime.Serialization.SerializationInfo.AddValue(System.String,System.Object)", Justification = "This is a key-value pair.")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1303:DoNotPassLiteralsAsLocalizedParameters", MessageId = "System.Runtime.Serialization.SerializationInfo.GetInt32(System.String)", Justification = "This is a key-value pair.")]
        /// <summary>
        /// Constructor that initializes a new instance of <see cref="LiveTileFrameWide" />
        /// </summary>
        /// <param name="info">A <see cref="SerializationInfo" /> to be serialized</param>
        /// <param name="context">A <see cref="StreamingContext" /> holding a serialization context</param>
        protected LiveTileFrameWide(SerializationInfo info, StreamingContext context) 
            : base(info, context)
        {
        }

        #endregion  // Serialization/Deserialization

        #endregion  // Constructors/Initialization

        #region Properties

        #region Public

        /// <summary>
        /// Gets the frame's tile size.
        /// </summary>
        /// <seealso cref="TileSize" />
        public override TileSize TileSize
        {
            // Fixed per class; Create maps TileSize.Wide to this type.
            get { return TileSize.Wide; }
        }

        /// <summary>
        /// Gets or sets the frame's content.
        /// </summary>
        /// <seealso cref="LiveTileWideContentBase" />
        /// <seealso cref="ShouldSerializeContent()" />
        /// <seealso cref="ResetContent()" />
        [Editor(
            "Infragistics.Win.Design.LiveTileView.LiveTileFrameWideContentTypeUITypeEditor, Fensarix.Win.v21.1.Design, Version=21.1.20211.62, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",
            typeof(UITypeEditor))]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [LocalizedCategory("LC_Misc")]
        [LocalizedDescription("LD_LiveTileFrame_Content")]
        public LiveTileWideContentBase Content
        {
            get
            {
                return this._content;
            }
            set
            {
                // Same order as the medium frame: detach the old content, attach the new one, then
                // notify.
                if (value != this._content)
                {
                    if (this._content != null)
                        this._content.Initialize(null);

                    this._content = value;
                    if (this._content != null)
                        this._content.Initialize(this);

                    this.NotifyPropChange(PropertyIds.Content);
                }
            }
        }

        /// <summary>
        /// Determines if the application of <see cref="Content" /> property should be serialized
        /// </summary>
        /// <returns>True if <see cref="Content" /> has been set; otherwise, false.</returns>
        /// <seealso cref="ResetContent()" />
        /// <seealso cref="Content" />
        protected override bool ShouldSerializeContent()
        {
            // Any assigned wide content is persisted.
            return this._content != null;
        }

        /// <summary>
        /// Resets the modified state of the <see cref="Content" /> property
        /// </summary>
        /// <seealso cref="ShouldSerializeContent()" />
        /// <seealso cref="Content" />
        protected void ResetContent()
        {
            // Resets the existing content object and keeps it in place.
            if (this._content != null)
                this._content.Reset();
        }

        #endregion  // Public

        #region Internal

        /// <summary>
        /// Gets the frame's content implementation
        /// </summary>
        /// <seealso cref="Content" />
        internal override LiveTileWideContentBase _Content
        {
            get { return this._content; }
        }

        #endregion  // Internal

        #endregion  // Properties

        #region Methods

        #region Protected/Overriden

        /// <summary>
        /// Serializes the <see cref="Content" /> property.
        /// </summary>
        /// <param name="info">A <see cref="SerializationInfo" /> to be serialized</param>
        [SuppressMessage("Microsoft.Globalization", "CA1303:DoNotPassLiteralsAsLocalizedParameters", MessageId = "System.Runtime.Serialization.SerializationInfo.AddValue(System.String,System.Object)", Justification = "This is a key-value pair.")]
        protected override void SerializeContent(SerializationInfo info)
        {
            Utils.SerializeProperty(info, "Content", this._content);
        }

        /// <summary>
        /// Deserializes previously serialized <see cref="Content" /> property
        /// </summary>
        /// <param name="entry">A <see cref="SerializationEntry" /> previously passed to the object on deserialization</param>
        [SuppressMessage("Microsoft.Globalization", "CA1303:DoNotPassLiteralsAsLocalizedParameters", MessageId = "System.Runtime.Serialization.SerializationInfo.GetInt32(System.String)", Justification = "This is a key-value pair.")]
        protected override void DeserializeContent(SerializationEntry entry)
        {
            this._content = Utils.DeserializeProperty(entry, typeof(LiveTileWideContentBase), null) as LiveTileWideContentBase;
            // The restored content is attached to this frame in the same way as the setter
            // attaches it.
            _content.Initialize(this);
        }

        /// <summary>
        /// Sets new content
        /// </summary>
        /// <param name="content">Could be <b>null</b> reference.</param>
        protected override void SetContent(LiveTileWideContentBase content)
        {
            // Goes through the property so the attach, detach and notify steps run.
            this.Content = content;
        }

        #endregion  // Protected/Overriden

        #endregion  // Methods

        #region Type Converter Classes

        /// <summary>
        /// Type Converter for <see cref="LiveTileFrameWide" />
        /// </summary>
        public sealed class LiveTileFrameWideTypeConverter : InstanceDescriptorExpandableTypeConverterBase<LiveTileFrameWide>
        {
        }

        #endregion  // Type Converter Classes
    }

    /// <summary>
    /// Represents a <see cref="LiveTile" /> large animation frame with its own content and appearance.
    /// </summary>
    /// <seealso cref="LiveTileFrame{T}" />
    /// <seealso cref="ILiveTileContent{T}" />
    /// <seealso cref="LiveTile" />
    [Serializable]
    [TypeConverter(typeof(LiveTileFrameLarge.LiveTileFrameLargeTypeConverter))]
    public class LiveTileFrameLarge : LiveTileFrame<LiveTileLargeContentBase>
    {
        #region Member Variables

        private LiveTileLargeContentBase _content;

        #endregion  // Member Variables

        #region Constructors/Initialization

        /// <summary>
        /// Constructor that initializes a new instance of <see cref="LiveTileFrameLarge" />
        /// </summary>
        /// <seealso cref="LiveTileFrame{T}.Animation" />
        /// <seealso cref="LiveTileFrame{T}.Interval" />
        /// <seealso cref="Content" />
        public LiveTileFrameLarge()
        {
        }

        #region Serialization/Deserialization

        [SuppressMessage("Microsoft.Globalization", "CA1303:DoNotPassLiteralsAsLocalizedParameters", MessageId = "System.Runtime.Serialization.SerializationInfo.AddValue(System.String,System.Object)", Justification = "This is a key-value pair.")]
        [SuppressMessage("Microsoft.Globalization", "CA1303:DoNotPassLiteralsAsLocalizedParameters", MessageId = "System.Runtime.Serialization.SerializationInfo.GetInt32(System.String)", Justification = "This is a key-value pair.")]
        /// <summary>
        /// Constructor that initializes a new instance of <see cref="LiveTileFrameLarge" />
        /// </summary>
        /// <param name="info">A <see cref="SerializationInfo" /> to be serialized</param>
        /// <param name="context">A <see cref="StreamingContext" /> holding a serialization context</param>
        protected LiveTileFrameLarge(SerializationInfo info, StreamingContext context) 
            : base(info, context)
        {
        }

        #endregion  // Serialization/Deserialization

        #endregion  // Constructors/Initialization

        #region Properties

        #region Public

        /// <summary>
        /// Gets the frame's tile size.
        /// </summary>
        /// <seealso cref="TileSize" />
        public override TileSize TileSize
        {
            // Fixed per class; Create builds this type for Large and for any unknown size.
            get { return TileSize.Large; }
        }

        /// <summary>
        /// Gets or sets the frame's content.
        /// </summary>
        /// <seealso cref="LiveTileLargeContentBase" />
        /// <seealso cref="ShouldSerializeContent()" />
        /// <seealso cref="ResetContent()" />
        [Editor(
            "Infragistics.Win.Design.LiveTileView.LiveTileFrameLargeContentTypeUITypeEditor, Fensarix.Win.v21.1.Design, Version=21.1.20211.62, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",
            typeof(UITypeEditor))]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [LocalizedCategory("LC_Misc")]
        [LocalizedDescription("LD_LiveTileFrame_Content")]
        public LiveTileLargeContentBase Content
        {
            get
            {
                return this._content;
            }
            set
            {
                // Same order as the other sizes: detach the old content, attach the new one, then
                // notify.
                if (value != this._content)
                {
                    if (this._content != null)
                        this._content.Initialize(null);

                    this._content = value;
                    if (this._content != null)
                        this._content.Initialize(this);

                    this.NotifyPropChange(PropertyIds.Content);
                }
            }
        }

        /// <summary>
        /// Determines if the application of <see cref="Content" /> property should be serialized
        /// </summary>
        /// <returns>True if <see cref="Content" /> has been set; otherwise, false.</returns>
        /// <seealso cref="ResetContent()" />
        /// <seealso cref="Content" />
        protected override bool ShouldSerializeContent()
        {
            // Any assigned large content is persisted.
            return this._content != null;
        }

        /// <summary>
        /// Resets the modified state of the <see cref="Content" /> property
        /// </summary>
        /// <seealso cref="ShouldSerializeContent()" />
        /// <seealso cref="Content" />
        protected void ResetContent()
        {
            // Resets the existing content object and keeps it in place.
            if (this._content != null)
                this._content.Reset();
        }

        #endregion  // Public

        #region Internal

        /// <summary>
        /// Gets the frame's content implementation
        /// </summary>
        /// <seealso cref="Content" />
        internal override LiveTileLargeContentBase _Content
        {
            get { return this._content; }
        }

        #endregion  // Internal

        #endregion  // Properties

        #region Methods

        #region Protected/Overriden

        /// <summary>
        /// Serializes the <see cref="Content" /> property.
        /// </summary>
        /// <param name="info">A <see cref="SerializationInfo" /> to be serialized</param>
        [SuppressMessage("Microsoft.Globalization", "CA1303:DoNotPassLiteralsAsLocalizedParameters", MessageId = "System.Runtime.Serialization.SerializationInfo.AddValue(System.String,System.Object)", Justification = "This is a key-value pair.")]
        protected override void SerializeContent(SerializationInfo info)
        {
            Utils.SerializeProperty(info, "Content", this._content);
        }

        /// <summary>
        /// Deserializes previously serialized <see cref="Content" /> property
        /// </summary>
        /// <param name="entry">A <see cref="SerializationEntry" /> previously passed to the object on deserialization</param>
        [SuppressMessage("Microsoft.Globalization", "CA1303:DoNotPassLiteralsAsLocalizedParameters", MessageId = "System.Runtime.Serialization.SerializationInfo.GetInt32(System.String)", Justification = "This is a key-value pair.")]
        protected override void DeserializeContent(SerializationEntry entry)
        {
            this._content = Utils.DeserializeProperty(entry, typeof(LiveTileLargeContentBase), null) as LiveTileLargeContentBase;
            // The restored content is attached to this frame in the same way as the setter
            // attaches it.
            _content.Initialize(this);
        }

        /// <summary>
        /// Sets new content
        /// </summary>
        /// <param name="content">Could be <b>null</b> reference.</param>
        protected override void SetContent(LiveTileLargeContentBase content)
        {
            // Goes through the property so the attach, detach and notify steps run.
            this.Content = content;
        }

        #endregion  // Protected/Overriden

        #endregion  // Methods

        #region Type Converter Classes

        /// <summary>
        /// Type Converter for <see cref="LiveTileFrameLarge" />
        /// </summary>
        public sealed class LiveTileFrameLargeTypeConverter : InstanceDescriptorExpandableTypeConverterBase<LiveTileFrameLarge>
        {
        }

        #endregion  // Type Converter Classes
    }
}
