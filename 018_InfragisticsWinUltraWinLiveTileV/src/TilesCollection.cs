using System;
using System.Runtime.Serialization;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinLiveTileView
{
    /// <summary>
    /// The tiles of a <see cref="TileGroup"/>.
    /// </summary>
    [Serializable]
    public class TilesCollection : KeyedCollectionBase<TileBase>
    {
        internal TilesCollection(TileGroup group)
            : base(group)
        {
        }

        /// <summary>
        /// Restores the tiles.
        /// </summary>
        protected TilesCollection(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// The group holding the tiles.
        /// </summary>
        public TileGroup Group
        {
            get { return this.Owner as TileGroup; }
        }

        /// <summary>
        /// Adds a new <see cref="LiveTile"/> and returns it.
        /// </summary>
        public LiveTile Add()
        {
            LiveTile tile = new LiveTile();
            this.AddItem(tile);
            return tile;
        }

        /// <summary>
        /// Adds a tile.
        /// </summary>
        public int Add(TileBase tile)
        {
            return this.AddItem(tile);
        }

        /// <summary>
        /// Inserts a tile at the index.
        /// </summary>
        public void Insert(int index, TileBase tile)
        {
            this.InsertItem(index, tile);
        }

        /// <summary>
        /// Removes a tile.
        /// </summary>
        public void Remove(TileBase tile)
        {
            int index = this.IndexOf(tile);

            if (index >= 0)
                this.RemoveItemAt(index);
        }

        protected override void OnItemAdded(TileBase item)
        {
            item.OnAddedToCollection();
        }

        protected override void OnItemRemoved(TileBase item)
        {
            item.OnRemovedFromCollection();
        }

        /// <summary>
        /// Moves a tile into <paramref name="destination"/> at <paramref name="index"/> (its own collection
        /// when it is a reorder), keeping its key, and tells the control once.
        /// </summary>
        internal static void Reparent(UltraLiveTileView control, TileBase tile, TilesCollection destination, int index, bool isReorder)
        {
            TilesCollection source = tile.Collection as TilesCollection;
            string key = tile.GetInternalKey();

            if (source != null && source.Contains(tile))
                source.RemoveHelper(tile, false);
            else
                tile.Collection = null;

            index = Math.Max(0, Math.Min(index, destination.Count));
            destination.InsertHelper(key, tile, index, false);

            if (source != null && source != destination)
                source.NotifyPropChange(new PropChangeInfo(source, PropertyIds.CollectionChanged, null));

            destination.NotifyPropChange(new PropChangeInfo(destination, PropertyIds.CollectionChanged, null));
        }

        protected override void SerializeItem(SerializationInfo info, TileBase item, int index)
        {
            Utils.SerializeProperty(info, string.Format("tile{0}", index), item);
        }

        protected override void DeserializeItem(SerializationEntry entry)
        {
            TileBase value = Utils.DeserializeProperty(entry, typeof(TileBase), null) as TileBase;

            if (value != null)
                this.AddHelper(value.GenerateKey(), value, false);
        }
    }

    /// <summary>
    /// The groups of an <see cref="UltraLiveTileView"/>.
    /// </summary>
    [Serializable]
    public class TileGroupsCollection : KeyedCollectionBase<TileGroup>
    {
        internal TileGroupsCollection(UltraLiveTileView control)
            : base(control)
        {
        }

        /// <summary>
        /// Restores the groups.
        /// </summary>
        protected TileGroupsCollection(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// The control holding the groups.
        /// </summary>
        public UltraLiveTileView Control
        {
            get { return this.Owner as UltraLiveTileView; }
        }

        /// <summary>
        /// Adds a new group and returns it.
        /// </summary>
        public TileGroup Add()
        {
            TileGroup group = new TileGroup();
            this.AddItem(group);
            return group;
        }

        /// <summary>
        /// Adds a new group with a key and a text and returns it.
        /// </summary>
        public TileGroup Add(string key, string text)
        {
            TileGroup group = new TileGroup(key, text);
            this.AddItem(group);
            return group;
        }

        /// <summary>
        /// Adds a group.
        /// </summary>
        public int Add(TileGroup group)
        {
            return this.AddItem(group);
        }

        /// <summary>
        /// Inserts a group at the index.
        /// </summary>
        public void Insert(int index, TileGroup group)
        {
            this.InsertItem(index, group);
        }

        /// <summary>
        /// Removes a group.
        /// </summary>
        public void Remove(TileGroup group)
        {
            int index = this.IndexOf(group);

            if (index >= 0)
                this.RemoveItemAt(index);
        }

        /// <summary>
        /// Moves a group to <paramref name="index"/>, keeping its key, and tells the control once.
        /// </summary>
        internal static void Reposition(UltraLiveTileView control, TileGroup group, int index)
        {
            TileGroupsCollection groups = control.Groups;
            string key = group.GetInternalKey();

            if (groups.Contains(group))
                groups.RemoveHelper(group, false);

            index = Math.Max(0, Math.Min(index, groups.Count));
            groups.InsertHelper(key, group, index, false);
            groups.NotifyPropChange(new PropChangeInfo(groups, PropertyIds.CollectionChanged, null));
        }

        protected override void SerializeItem(SerializationInfo info, TileGroup item, int index)
        {
            Utils.SerializeProperty(info, string.Format("group{0}", index), item);
        }

        protected override void DeserializeItem(SerializationEntry entry)
        {
            TileGroup value = Utils.DeserializeProperty(entry, typeof(TileGroup), null) as TileGroup;

            if (value != null)
                this.AddHelper(value.GenerateKey(), value, false);
        }
    }
}
