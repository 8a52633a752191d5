using System;
using System.Runtime.Serialization;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinLiveTileView
{
    /// <summary>
    /// A collection of culture-sepcific static tile views.
    /// </summary>
    [Serializable]
    [System.ComponentModel.Editor("Infragistics.Win.Design.LiveTileView.CultureSpecificStaticTileViewsCollectionEditor, Fensarix.Win.v21.1.Design, Version=21.1.20211.62, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
    public class CultureSpecificStaticTileViewsCollection : KeyedCollectionBase<CultureSpecificStaticTileView>, ITileViewOwner, IPropChangeNotify
    {
        #region Member Variables

        /// <summary>
        /// Parent that receives forwarded property changes and supplies the Tile; it may be null.
        /// </summary>
        private ITileViewOwner owner;

        #endregion //Member Variables

        #region Constructor


        /// <summary>
        /// The base and Initialize both receive the owner, so the owner and the change notifier are
        /// the same object.
        /// </summary>
        internal CultureSpecificStaticTileViewsCollection(ITileViewOwner owner)
            : base(owner)
        {
            this.Initialize(owner);
        }

        #endregion //Constructor

        #region Protected/Internal Methods

        /// <summary>
        /// Deserialization constructor for loading. Loading calls this one : 
        /// </summary>
        protected CultureSpecificStaticTileViewsCollection(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Also called after deserialization, because the serialization constructor leaves owner
        /// unset.
        /// </summary>
        internal void Initialize(ITileViewOwner owner)
        {
            this.Owner = owner;

            base.Initialize(owner);
        }

        #endregion //Protected/Internal Methods

        #region Properties

        #region Public Properties

        #region PropertyId

        /// <summary>
        /// Gets a value that uniquely identifies this collection so that serialization can determine how to handle this collection during deserialization.
        /// </summary>
        protected override PropertyIds PropertyId { get { return PropertyIds.CultureSpecificViews; } }

        #endregion //PropertyId

        #endregion //Public Properties

        #region Internal Properties

        internal ITileViewOwner Owner
        {
            get { return this.owner; }
            set
            {
                this.owner = value;
            }
        }

        #endregion //Internal Properties

        #endregion //Properties

        #region Methods

        #region Public Methods

        #region Add

        /// <summary>
        /// Add the item to the collection.
        /// </summary>
        public void Add(CultureSpecificStaticTileView item)
        {
            // Keyed by the item's culture name, the same key that SerializeItem writes.
            this.AddHelper(item.CultureName, item, true);
        }

        /// <summary>
        /// Adds a <see cref="CultureSpecificStaticTileView"/> for the specified name to the collection.
        /// </summary>
        public CultureSpecificStaticTileView Add(string cultureName)
        {
            CultureSpecificStaticTileView view = new CultureSpecificStaticTileView(cultureName);

            // The returned view is already added and initialized through OnItemAdded.
            this.AddHelper(cultureName, view, true);

            return view;
        }

        #endregion Add

        #endregion Public Methods

        #region Protected/Internal Methods

        #region OnItemAdded

        /// <summary>
        /// Called when an item is added, after the item is actually added
        /// </summary>
        protected override void OnItemAdded(CultureSpecificStaticTileView item)
        {
            // Children are wired to this collection so that Tile lookups route through the owner.
            item.Initialize(this);
            item.Collection = this;
        }

        #endregion //OnItemAdded

        #region OnItemRemoved

        /// <summary>
        /// Called when an item is removed, after the item is actually removed
        /// </summary>
        protected override void OnItemRemoved(CultureSpecificStaticTileView item)
        {
            // Detaching clears both links so a removed view no longer refers to this owner.
            item.Initialize(null);
            item.Collection = null;
        }

        #endregion //OnItemRemoved

        #region SerializeItem

        /// <summary>
        /// Serializes the specified item.
        /// </summary>
        protected override void SerializeItem(SerializationInfo info, CultureSpecificStaticTileView item, int index)
        {
            // Regardless of the index, always use the item's culture name as the property name.
            Infragistics.Shared.Serialization.Utils.SerializeProperty(info, item.CultureName, item);
        }

        #endregion //SerializeItem

        #region DeserializeItem

        /// <summary>
        /// Deserializes the specified entry.
        /// </summary>
        protected override void DeserializeItem(SerializationEntry entry)
        {
            CultureSpecificStaticTileView value = Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(CultureSpecificStaticTileView), null) as CultureSpecificStaticTileView;

            // GenerateKey returns the stored key if the item has one, otherwise it creates and
            // keeps a new GUID key.
            string internalKey = value.GenerateKey();

            this.AddHelper(internalKey, value, false);
        }

        #endregion //DeserializeItem

        #endregion //Protected/Internal Methods

        #region Contains

        /// <summary>
        /// Determines if the collection contains a view for the specified culture.
        /// </summary>
        /// <param name="cultureName">The name of the culture to determine if we already have a view for.</param>
        /// <param name="partial">A flag to determine if we should match partial names or not.</param>
        /// <returns>True if a match is found, otherwise false.</returns>
        public bool Contains(string cultureName, bool partial = false)
        {
            CultureSpecificStaticTileView view = null;
            return this.TryGetValue(cultureName, partial, out view);
        }

        internal bool TryGetValue(string cultureName, bool partial, out CultureSpecificStaticTileView view)
        {
            System.Globalization.CultureInfo ci = null;
            // VerifyCultureName supplies ci, which the fallback below relies on.
            TileViewUtilities.VerifyCultureName(cultureName, out ci);

            // An exact culture-name match wins over a match on the two-letter language name.
            if (this.TryGetValue(cultureName, out view))
                return true;

            // This fallback runs only when partial matching is requested.
            if (partial && this.TryGetValue(ci.TwoLetterISOLanguageName, out view))
                return true;

            return false;
        }

        #endregion //Contains

        #region ITileViewOwner Members

        /// <summary>
        /// Returns null when no owner is set.
        /// </summary>
        TileBase ITileViewOwner.Tile { get { ITileViewOwner owner = this.Owner; return null != owner ? owner.Tile : null; } }

        #endregion

        #endregion //Methods
    }
}
