using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.Serialization;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UltraWinLiveTileView.Internal;

namespace Infragistics.Win.UltraWinLiveTileView
{
    /// <summary>
    /// A group of tiles in an <see cref="UltraLiveTileView"/>, shown under its text. A group has its
    /// own appearance, the appearance of its text area and an appearance its tiles start from.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class TileGroup : KeyedObjectBase, ISerializable, IAppearanceSetOwner, IStateProvider, ISelectableItem
    {
        #region Member Variables

        private string text;
        private ContentAlignment textAlignment = ContentAlignment.MiddleLeft;
        private TilesCollection tiles;
        private GroupStates state;
        private AppearanceSetActive appearance;
        private TileGroupTextAreaAppearanceSet textAreaAppearance;
        private TileAppearanceSet tileAppearance;

        #endregion // Member Variables

        #region Constructors

        /// <summary>
        /// Initializes a new group.
        /// </summary>
        public TileGroup()
        {
        }

        /// <summary>
        /// Initializes a new group with a key and a text.
        /// </summary>
        public TileGroup(string key, string text)
        {
            this.SetInternalKey(key, true);
            this.text = text;
        }

        /// <summary>
        /// Restores the group, its tiles and appearances.
        /// </summary>
        protected TileGroup(SerializationInfo info, StreamingContext context)
        {
            // Entries are matched by the names that GetObjectData writes, and unknown names are
            // ignored. Each restored sub-object gets Initialize(this) so that it reports to this
            // group again.
            foreach (SerializationEntry entry in info)
            {
                switch (entry.Name)
                {
                    case "Key":
                        this.SetInternalKey((string)Utils.DeserializeProperty(entry, typeof(string), null), true);
                        break;
                    case "Text":
                        this.text = (string)Utils.DeserializeProperty(entry, typeof(string), null);
                        break;
                    case "TextAlignment":
                        this.textAlignment = (ContentAlignment)Utils.DeserializeProperty(entry, typeof(ContentAlignment), ContentAlignment.MiddleLeft);
                        break;
                    case "Tiles":
                        this.tiles = Utils.DeserializeProperty(entry, typeof(TilesCollection), null) as TilesCollection;
                        if (this.tiles != null)
                            this.tiles.Initialize(this);
                        break;
                    case "Appearance":
                        this.appearance = Utils.DeserializeProperty(entry, typeof(AppearanceSetActive), null) as AppearanceSetActive;
                        if (this.appearance != null)
                            this.appearance.Initialize(this);
                        break;
                    case "TextAreaAppearance":
                        this.textAreaAppearance = Utils.DeserializeProperty(entry, typeof(TileGroupTextAreaAppearanceSet), null) as TileGroupTextAreaAppearanceSet;
                        if (this.textAreaAppearance != null)
                            this.textAreaAppearance.Initialize(this);
                        break;
                    case "TileAppearance":
                        this.tileAppearance = Utils.DeserializeProperty(entry, typeof(TileAppearanceSet), null) as TileAppearanceSet;
                        if (this.tileAppearance != null)
                            this.tileAppearance.Initialize(this);
                        break;
                    case "Tag":
                        this.tagValue = Utils.DeserializeProperty(entry, typeof(object), null);
                        break;
                }
            }
        }

        #endregion // Constructors

        #region Properties

        /// <summary>
        /// The key that finds the group in <see cref="UltraLiveTileView.Groups"/>.
        /// </summary>
        [LocalizedDescription("LD_TileGroup_Key")]
        [LocalizedCategory("LC_Misc")]
        public string Key
        {
            get { return this.GetInternalKey(); }
            set
            {
                // A notification is raised only when SetInternalKey reports that the key actually
                // changed.
                if (this.SetInternalKey(value, true))
                    this.NotifyPropChange(PropertyIds.Key);
            }
        }

        /// <summary>
        /// The text shown above the group's tiles.
        /// </summary>
        [LocalizedDescription("LD_TileGroup_Text")]
        [LocalizedCategory("LC_Appearance")]
        [DefaultValue(null)]
        public string Text
        {
            get { return this.text; }
            set
            {
                // Setting the same text returns early, so no notification is raised.
                if (this.text == value)
                    return;

                this.text = value;
                this.NotifyPropChange(PropertyIds.Text);
            }
        }

        /// <summary>
        /// Where the text sits in the group's text area.
        /// </summary>
        [LocalizedDescription("LD_TileGroup_TextAlignment")]
        [LocalizedCategory("LC_Appearance")]
        [DefaultValue(ContentAlignment.MiddleLeft)]
        public ContentAlignment TextAlignment
        {
            get { return this.textAlignment; }
            set
            {
                if (this.textAlignment == value)
                    return;

                this.textAlignment = value;
                this.NotifyPropChange(PropertyIds.Text);
            }
        }

        /// <summary>
        /// The tiles of the group.
        /// </summary>
        [LocalizedDescription("LD_TileGroup_Tiles")]
        [LocalizedCategory("LC_Misc")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public TilesCollection Tiles
        {
            get
            {
                // Created on first access. ShouldSerialize and GetObjectData read the field, so
                // serializing never creates an empty collection.
                if (this.tiles == null)
                    this.tiles = new TilesCollection(this);

                return this.tiles;
            }
        }

        /// <summary>
        /// The position of the group in its collection, or -1.
        /// </summary>
        [Browsable(false)]
        public int Index
        {
            get
            {
                // -1 when the group is not in a TileGroupsCollection.
                TileGroupsCollection collection = this.Collection as TileGroupsCollection;
                return collection == null ? -1 : collection.IndexOf(this);
            }
        }

        /// <summary>
        /// The control holding the group.
        /// </summary>
        [Browsable(false)]
        public UltraLiveTileView Control
        {
            get
            {
                TileGroupsCollection collection = this.Collection as TileGroupsCollection;
                // null while the group is not in a TileGroupsCollection; most members here then do
                // nothing or return defaults.
                return collection == null ? null : collection.Control;
            }
        }

        /// <summary>
        /// The group's hot tracking state.
        /// </summary>
        internal GroupStates State
        {
            get { return this.state; }
            set
            {
                // An unchanged state causes no repaint, and a group without a control repaints
                // nothing.
                if (this.state == value)
                    return;

                this.state = value;

                UltraLiveTileView control = this.Control;
                if (control != null)
                    control.Invalidate();
            }
        }

        /// <summary>
        /// True while the group's text is being edited.
        /// </summary>
        [Browsable(false)]
        public bool IsInEditMode
        {
            get
            {
                UltraLiveTileView control = this.Control;
                // false when the group belongs to no control.
                return control != null && control.EditManager.IsInEditMode(this);
            }
        }

        /// <summary>
        /// The appearance of the group.
        /// </summary>
        [LocalizedDescription("LD_TileGroup_Appearance")]
        [LocalizedCategory("LC_Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public AppearanceSetActive Appearance
        {
            get
            {
                if (this.appearance == null)
                    this.appearance = new AppearanceSetActive(this);

                return this.appearance;
            }
        }

        /// <summary>
        /// Reads the field, so checking never creates the appearance set. The same holds for the
        /// other Has properties.
        /// </summary>
        internal bool HasAppearance
        {
            get { return this.appearance != null && this.appearance.ShouldSerialize(); }
        }

        /// <summary>
        /// The appearance of the group's text area.
        /// </summary>
        [LocalizedDescription("LD_TileGroup_TextAreaAppearance")]
        [LocalizedCategory("LC_Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public TileGroupTextAreaAppearanceSet TextAreaAppearance
        {
            get
            {
                if (this.textAreaAppearance == null)
                    this.textAreaAppearance = new TileGroupTextAreaAppearanceSet(this);

                return this.textAreaAppearance;
            }
        }

        internal bool HasTextAreaAppearance
        {
            get { return this.textAreaAppearance != null && this.textAreaAppearance.ShouldSerialize(); }
        }

        /// <summary>
        /// The appearance the group's tiles start from.
        /// </summary>
        [LocalizedDescription("LD_TileGroup_TileAppearance")]
        [LocalizedCategory("LC_Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public TileAppearanceSet TileAppearance
        {
            get
            {
                if (this.tileAppearance == null)
                    this.tileAppearance = new TileAppearanceSet(this);

                return this.tileAppearance;
            }
        }

        internal bool HasTileAppearance
        {
            get { return this.tileAppearance != null && this.tileAppearance.ShouldSerialize(); }
        }

        /// <summary>
        /// The app styling role of the group.
        /// </summary>
        internal UIRole UIRole
        {
            get { return StyleUtils.GetRole(this.Control, StyleUtils.Role.LiveTileViewGroup); }
        }

        /// <summary>
        /// The app styling role of the group's text area.
        /// </summary>
        internal UIRole TextAreaUIRole
        {
            get { return StyleUtils.GetRole(this.Control, StyleUtils.Role.LiveTileViewGroupTextArea); }
        }

        #endregion // Properties

        #region Methods

        /// <summary>
        /// Scrolls the control so the group is in view.
        /// </summary>
        public void BringIntoView(bool alignLeft = false)
        {
            this.BringIntoViewHelper(alignLeft, true);
        }

        internal void BringIntoViewHelper(bool alignLeft, bool animate)
        {
            UltraLiveTileView control = this.Control;

            if (control == null)
                return;

            // The flags combine: BringIntoView always, plus animated scrolling and left alignment
            // on request.
            BringIntoViewFlags flags = BringIntoViewFlags.BringIntoView;

            if (animate)
                flags |= BringIntoViewFlags.AnimateScroll;
            if (alignLeft)
                flags |= BringIntoViewFlags.LeftAlign;

            // The group's bounds come from the control's current metrics.
            Rectangle groupRect = control.InternalMetrics.Bounds[this];
            TileViewUtilities.IsInViewHelper(control, groupRect, flags);
        }

        /// <summary>
        /// True when something of the group is to be serialized.
        /// </summary>
        public override bool ShouldSerialize()
        {
            // Each condition mirrors a property that GetObjectData writes. If one is added there
            // without being added here, a group holding only that value is not serialized.
            return this.HasExplicitKey ||
                this.text != null ||
                this.textAlignment != ContentAlignment.MiddleLeft ||
                (this.tiles != null && this.tiles.Count > 0) ||
                this.HasAppearance || this.HasTextAreaAppearance || this.HasTileAppearance ||
                base.ShouldSerialize();
        }

        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (this.HasExplicitKey)
                Utils.SerializeProperty(info, "Key", this.GetInternalKey());
            if (this.text != null)
                Utils.SerializeProperty(info, "Text", this.text);
            if (this.textAlignment != ContentAlignment.MiddleLeft)
                Utils.SerializeProperty(info, "TextAlignment", this.textAlignment);
            if (this.tiles != null && this.tiles.Count > 0)
                Utils.SerializeProperty(info, "Tiles", this.tiles);
            if (this.HasAppearance)
                Utils.SerializeProperty(info, "Appearance", this.appearance);
            if (this.HasTextAreaAppearance)
                Utils.SerializeProperty(info, "TextAreaAppearance", this.textAreaAppearance);
            if (this.HasTileAppearance)
                Utils.SerializeProperty(info, "TileAppearance", this.tileAppearance);
            // The tag is written only when its runtime type is serializable; any other tag is left
            // out without an error.
            if (this.tagValue != null && this.tagValue.GetType().IsSerializable)
                Utils.SerializeProperty(info, "Tag", this.tagValue);
        }

        public override string ToString()
        {
            // Falls back to base.ToString when the text is null or empty.
            return string.IsNullOrEmpty(this.text) ? base.ToString() : this.text;
        }

        #endregion // Methods

        #region Interfaces

        UltraLiveTileView IAppearanceSetOwner.Control
        {
            get { return this.Control; }
        }

        AppearancesCollection IAppearanceSetOwner.Appearances
        {
            get
            {
                UltraLiveTileView control = this.Control;
                return control == null ? null : control.Appearances;
            }
        }

        /// <summary>
        /// Passes a change of the group's tiles or appearances on to the control.
        /// </summary>
        void IPropChangeNotify.RaisePropChange(PropChangeInfo pci)
        {
            // Changes from the tiles collection and the appearance sets arrive here, because each
            // one was initialized with this group as owner.
            this.OnSubObjectPropChanged(pci);
        }

        /// <summary>
        /// Tells the listeners, and the groups collection (so the control), that a property changed.
        /// </summary>
        protected override void NotifyPropChange(object propId, PropChangeInfo trigger)
        {
            // Listeners on the group are told first. Then the collection gets a new change with
            // this group as source and the original trigger kept, which carries it up to the
            // control.
            base.NotifyPropChange(propId, trigger);

            IKeyedCollection collection = this.Collection;

            if (collection != null)
                collection.RaisePropChange(new PropChangeInfo(this, propId, trigger));
        }

        TileStates IStateProvider.State
        {
            // The hot tracking flag has the same value in both enums.
            get { return (TileStates)(int)this.State; }
        }

        UIRole IStateProvider.Role
        {
            get { return this.UIRole; }
        }

        void IStateProvider.ResolveAppearance(TileStates state, ref AppearanceData appearance, ref AppearancePropFlags flags)
        {
            UltraLiveTileView control = this.Control;
            // Without a control there is no appearance manager, and the appearance and flags are
            // left as passed in.
            AppearanceManager appMgr = control != null ? control.AppearanceManager : null;

            if (appMgr != null)
                appMgr.ResolveGroupAppearance(ref appearance, ref flags, this, (UIStates)state);
        }

        Color IStateProvider.ResolveSelectionCheckmarkForeColor(Color backgroundColor)
        {
            UltraLiveTileView control = this.Control;
            AppearanceManager appMgr = control != null ? control.AppearanceManager : null;

            // White when there is no appearance manager to resolve a color.
            return appMgr == null ? Color.White : appMgr.ResolveSelectionCheckmarkColor(backgroundColor);
        }

        void IStateProvider.SetHotTracking(bool value)
        {
            // Only the hot tracking bit is set or cleared, and other state bits are kept. The
            // State setter repaints only on a real change.
            if (value)
                this.State |= GroupStates.HotTracking;
            else
                this.State &= ~GroupStates.HotTracking;
        }

        bool ISelectableItem.IsDraggable
        {
            // Groups can never be dragged or reached with Tab.
            get { return false; }
        }

        bool ISelectableItem.IsSelectable
        {
            get
            {
                // Groups are picked only while the control is collapsed.
                UltraLiveTileView control = this.Control;
                return control != null && control.Collapsed;
            }
        }

        bool ISelectableItem.IsSelected
        {
            // A group has no selected state of its own.
            get { return false; }
        }

        bool ISelectableItem.IsTabStop
        {
            get { return false; }
        }

        #endregion // Interfaces
    }
}
