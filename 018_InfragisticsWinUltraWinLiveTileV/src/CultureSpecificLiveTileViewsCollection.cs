using System;
using System.Runtime.Serialization;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinLiveTileView
{
    /// <summary>
    /// Represents a collection of culture-specific live tile views.
    /// </summary> 
    [Serializable]
    [System.ComponentModel.Editor("Infragistics.Win.Design.LiveTileView.CultureSpecificLiveTileViewsCollectionEditor, Fensarix.Win.v21.1.Design, Version=21.1.20211.62, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
    public class CultureSpecificLiveTileViewsCollection : KeyedCollectionBase<CultureSpecificLiveTileView>, ITileViewOwner, IPropChangeNotify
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
        internal CultureSpecificLiveTileViewsCollection(ITileViewOwner owner)
            : base(owner)
        {
            this.Initialize(owner);
        }

        #endregion //Constructor

        #region Protected/Internal Methods

        /// <summary>
        /// Deserialization constructor for loading. Loading calls this one : 
        /// </summary>
        protected CultureSpecificLiveTileViewsCollection(SerializationInfo info, StreamingContext context)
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
        /// Adds the item to the collection.
        /// </summary>
        public void Add(CultureSpecificLiveTileView item)
        {
            // Keyed by the item's culture name; adding a second item with the same name goes
            // through AddHelper's duplicate-key handling.
            this.AddHelper(item.CultureName, item, true);
        }

        /// <summary>
        /// Adds a <see cref="CultureSpecificLiveTileView"/> for the specified culture to the collection.
        /// </summary>
        /// <param name="cultureName">The name of the culture for which to create a view.</param>
        public CultureSpecificLiveTileView Add(string cultureName)
        {
            CultureSpecificLiveTileView view = new CultureSpecificLiveTileView(cultureName);

            this.AddHelper(cultureName, view, true);

            return view;
        }

        #endregion Add

        #region Contains

        /// <summary>
        /// Determines if the collection contains a view for the specified culture.
        /// </summary>
        /// <param name="cultureName">The name of the culture to determine if we alreay have a view for.</param>
        /// <param name="partial">A flag to determine if we should match partial names or not.</param>
        /// <returns>True if a match is found, otherwise false.</returns>
        public bool Contains(string cultureName, bool partial = false)
        {
            CultureSpecificLiveTileView view = null;

            return this.TryGetValue(cultureName, partial, out view);
        }

        internal bool TryGetValue(string cultureName, bool partial, out CultureSpecificLiveTileView view)
        {
            System.Globalization.CultureInfo ci = null;
            // VerifyCultureName supplies ci, which the fallback below relies on.
            TileViewUtilities.VerifyCultureName(cultureName, out ci);

            // An exact culture-name match wins over a neutral-language match, for example a full
            // culture name before its two-letter language.
            if (this.TryGetValue(cultureName, out view))
                return true;

            // This fallback runs only when partial matching is requested.
            if (partial && this.TryGetValue(ci.TwoLetterISOLanguageName, out view))
                return true;

            return false;
        }

        #endregion //Contains

        #endregion Public Methods

        #region Protected/Internal Methods

        /// <summary>
        /// Serializes the specified item.
        /// </summary>
        protected override void SerializeItem(SerializationInfo info, CultureSpecificLiveTileView item, int index)
        {
            // Regardless of the index, always use the item's culture name as the property name.
            Infragistics.Shared.Serialization.Utils.SerializeProperty(info, item.CultureName, item);
        }

        /// <summary>
        /// Deserializes the specified entry.
        /// </summary>
        protected override void DeserializeItem(SerializationEntry entry)
        {
            // Entries are keyed by culture name on write, but the internal key on read comes from
            // GenerateKey.
            CultureSpecificLiveTileView value = Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(CultureSpecificLiveTileView), null) as CultureSpecificLiveTileView;

            // GenerateKey returns the stored key if the item has one, otherwise it creates and
            // keeps a new GUID key.
            string internalKey = value.GenerateKey();

            // The last argument is false here while the public Add passes true.
            this.AddHelper(internalKey, value, false);
        }

        /// <summary>
        /// Called when an item is added, after the item is actually added
        /// </summary>
        protected override void OnItemAdded(CultureSpecificLiveTileView item)
        {
            // Children are wired to this collection so property changes and Tile lookups route
            // through the owner.
            item.Initialize(this);
            item.Collection = this;
        }

        /// <summary>
        /// Called when an item is removed, after the item is actually removed
        /// </summary>
        protected override void OnItemRemoved(CultureSpecificLiveTileView item)
        {
            // Detaching clears both links so a removed view no longer forwards changes to this
            // owner.
            item.Initialize(null);
            item.Collection = null;
        }

        #endregion //Protected/Internal Methods

        #region ITileViewOwner Members

        /// <summary>
        /// Returns null when no owner is set, for example before Initialize runs after
        /// deserialization.
        /// </summary>
        TileBase ITileViewOwner.Tile { get { return null != this.owner ? this.owner.Tile : null; } }

        #endregion

        #region IPropChangeNotify Members

        void IPropChangeNotify.RaisePropChange(PropChangeInfo pci)
        {
            // Notifications are dropped silently while there is no owner.
            if (null != this.owner)
                this.owner.RaisePropChange(pci);
        }

        #endregion //IPropChangeNotify Members
        #endregion //Methods
    }
}
