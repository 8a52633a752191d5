using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.Serialization;
using System.Security.Permissions;

using Infragistics.Win.UltraWinLiveTileView.Internal;
using Infragistics.Win;
using Infragistics.Shared;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing.Design;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinLiveTileView
{
    /// <summary>
    /// Contains appearances used to draw normal and highlighted text on a tile
    /// </summary>
    /// <seealso cref="TileAppearanceSet"/>
    [Serializable]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class AppearanceSetBase : SubObjectBase, ISerializable
    {
        #region Private Variables

        /// <summary>
        /// Indexed by the integer value of State; allocated lazily, so it stays null until a state
        /// is first read or written.
        /// </summary>
        private AppearanceHolder[] appearanceHolders;
        /// <summary>
        /// Supplies the shared appearances collection and receives every property change raised by
        /// this set; may be null, in which case changes are not forwarded.
        /// </summary>
        private IAppearanceSetOwner owner;
        /// <summary>
        /// Cached so the same delegate instance is both added and removed; a fresh delegate each
        /// time would leave the unsubscribe with nothing to match.
        /// </summary>
        private SubObjectPropChangeEventHandler appearanceChangedHandler;

        #endregion //Private Variables

        #region Constructor

        /// <summary>
        /// Only owners inside the assembly can create a set; deserialized sets are built without an
        /// owner until Initialize is called.
        /// </summary>
        internal AppearanceSetBase(IAppearanceSetOwner owner)
        {
            this.Initialize(owner);
        }

        /// <summary>
        /// Lets a set created by deserialization be attached to its owner afterwards, since that
        /// constructor never receives one.
        /// </summary>
        internal void Initialize(IAppearanceSetOwner owner)
        {
            this.owner = owner;
        }

        #endregion //Constructor

        #region Properties

        #region Owner

        internal IAppearanceSetOwner Owner
        {
            get { return this.owner; }
        }

        #endregion Owner

        #region Normal
        /// <summary>
        /// The appearance used to draw the tile and text when the mouse isn't hovering on the tile. Also this appearance is used for the tile text in the tile document.
        /// </summary>
        [LocalizedDescription("LD_AppearanceSetBase_Normal")]
        [LocalizedCategory("LC_Appearance")]
        public AppearanceBase Normal
        {
            get { return this[State.Normal]; }
            set { this[State.Normal] = value; }
        }

        /// <summary>
        /// Indicates whether <see cref="Normal"/> should be persisted
        /// </summary>
        /// <returns>True if <b>Normal</b> should be serialized</returns>
        /// <remarks>
        /// <p class="body">This member supports the Infragistics infrastructure and is not intended to be used from your code.</p>
        /// </remarks>
        protected bool ShouldSerializeNormal()
        {
            return this.ShouldSerialize(State.Normal);
        }

        /// <summary>
        /// Resets <see cref="Normal"/> to its default value.
        /// </summary>
        /// <remarks>
        /// <p class="body">This member supports the Infragistics infrastructure and is not intended to be used from your code.</p>
        /// </remarks>
        protected void ResetNormal()
        {
            this.Reset(State.Normal);
        }
        #endregion //Normal

        #region HotTracking
        /// <summary>
        /// The appearance used to draw the tile and text when the mouse hovers on the tile.
        /// </summary>
        [LocalizedDescription("LD_AppearanceSetBase_HotTracking")]
        [LocalizedCategory("LC_Appearance")]
        public AppearanceBase HotTracking
        {
            get { return this[State.HotTracking]; }
            set { this[State.HotTracking] = value; }
        }

        /// <summary>
        /// Indicates whether <see cref="HotTracking"/> should be persisted
        /// </summary>
        /// <returns>True if <b>HotTracking</b> should be serialized</returns>
        /// <remarks>
        /// <p class="body">This member supports the Infragistics infrastructure and is not intended to be used from your code.</p>
        /// </remarks>
        protected bool ShouldSerializeHotTracking()
        {
            return this.ShouldSerialize(State.HotTracking);
        }

        /// <summary>
        /// Resets <see cref="HotTracking"/> to its default value.
        /// </summary>
        /// <remarks>
        /// <p class="body">This member supports the Infragistics infrastructure and is not intended to be used from your code.</p>
        /// </remarks>
        protected void ResetHotTracking()
        {
            this.Reset(State.HotTracking);
        }
        #endregion //HotTracking

        internal SubObjectPropChangeEventHandler AppearanceChangedHandler
        {
            get
            {
                if (this.appearanceChangedHandler == null)
                {
                    // Created once on first use; later reads return the same instance so that
                    // unsubscribing works.
                    this.appearanceChangedHandler = new SubObjectPropChangeEventHandler(this.OnAppearanceChanged);
                }

                return this.appearanceChangedHandler;
            }
        }

        #endregion //Properties

        #region Methods

        #region Internal

        #region AppearanceSetBase[State]

        /// <summary>
        /// The getter never returns null for a valid state: it creates the holder on demand, so
        /// merely reading a state allocates storage for it.
        /// </summary>
        internal AppearanceBase this[State state]
        {
            get
            {
                // Must run first because every State value is used as an array index.
                this.CreateAppearanceHolderArray();

                int index = (int)state;

                if (this.appearanceHolders[index] == null)
                {
                    this.appearanceHolders[index] = new AppearanceHolder();
                    // Hooked at creation so edits made through the returned appearance are
                    // reported as a change to this state.
                    this.appearanceHolders[index].SubObjectPropChanged += this.AppearanceChangedHandler;
                }

                // Add support for shared appearances
                if (this.owner != null &&
                    this.appearanceHolders[index].Collection == null)
                {
                    // Linked only once, and only when an owner exists; a set without an owner
                    // keeps holders with no shared collection.
                    this.appearanceHolders[index].Collection= this.owner.Appearances;
                }

                return this.appearanceHolders[index].Appearance;
            }

            set
            {
                this.CreateAppearanceHolderArray();

                int index = (int)state;

                if (this.appearanceHolders[index] != null)
                {
                    // Assigning the appearance the holder already has does nothing and raises no
                    // change notification.
                    if (this.appearanceHolders[index].HasAppearance && 
                        this.appearanceHolders[index].RootAppearance == value)
                        return;

                    // The holder is detached here and hooked again once the new appearance is
                    // assigned, so it is attached exactly once.
                    this.appearanceHolders[index].SubObjectPropChanged -= this.AppearanceChangedHandler;
                }
                else
                    this.appearanceHolders[index] = new AppearanceHolder();

                this.appearanceHolders[index].Appearance = value;
                this.appearanceHolders[index].SubObjectPropChanged += this.AppearanceChangedHandler;
                PropertyIds prop = AppearanceSetBase.FromState(state);
                this.NotifyPropChange(prop);
            }
        }

        #endregion AppearanceSetBase[State]

        #region CreateAppearanceHolderArray

        private void CreateAppearanceHolderArray()
        {
            if (this.appearanceHolders == null)
            {
                // Sized from the number of State values, so State values must stay 0-based and
                // contiguous to index this array.
                int count = System.Enum.GetValues(typeof(State)).Length;
                this.appearanceHolders = new AppearanceHolder[count];
            }
        }

        #endregion // CreateAppearanceHolderArray

        #region ShouldSerialize

        internal bool ShouldSerialize()
        {
            // True if any one of the six states carries a value worth persisting.
            return this.ShouldSerialize(State.Normal) ||
                this.ShouldSerialize(State.HotTracking) ||
                this.ShouldSerialize(State.Active) ||
                this.ShouldSerialize(State.Pressed) ||
                this.ShouldSerialize(State.Editing) ||
                this.ShouldSerialize(State.Selected);
        }

        internal bool ShouldSerialize(State state)
        {
            AppearanceHolder holder = null;
            // The out holder is discarded; only the answer is needed.
            return ShouldSerialize(state, out holder);
        }

        /// <summary>
        /// Read-only check: it never allocates the array or a holder, so testing a state that was
        /// never touched returns false without side effects.
        /// </summary>
        private bool ShouldSerialize(State state, out AppearanceHolder holder)
        {
            int index = (int)state;

            holder = this.appearanceHolders != null ?
                        this.appearanceHolders[index] :
                        null;

            // A holder alone is not enough; it must hold an appearance whose own ShouldSerialize
            // reports a non-default value.
            return holder != null &&
                    holder.HasAppearance &&
                    holder.RootAppearance.ShouldSerialize();
        }

        #endregion //ShouldSerialize

        #region Reset

        /// <summary>
        /// Resets each of the six states in turn; states that hold nothing are left alone.
        /// </summary>
        internal void Reset()
        {
            this.Reset(State.Normal);
            this.Reset(State.HotTracking);
            this.Reset(State.Active);
            this.Reset(State.Pressed);
            this.Reset(State.Editing);
            this.Reset(State.Selected);
        }

        /// <summary>
        /// Only an appearance that currently differs from its default is reset; the holder and the
        /// appearance object both stay in place.
        /// </summary>
        internal virtual void Reset(State state)
        {
            AppearanceHolder holder = null;
            if (this.ShouldSerialize(state, out holder))
                holder.RootAppearance.Reset();
        }
        #endregion // Reset

        #endregion //Internal

        #region Private

        #region AppearanceChanged
        
        /// <summary>
        /// Maps the changed appearance back to its state and re-raises the change under that
        /// state's property id.
        /// </summary>
        private void OnAppearanceChanged(PropChangeInfo propChange)
        {
            // With no array there are no holders, so the change cannot belong to this set.
            if (this.appearanceHolders == null)
                return;

            object source = propChange.Source;
            PropertyIds propId = PropertyIds.None;
            
            int appearanceCount = System.Enum.GetValues(typeof(State)).Length;
            for (int i = 0; i < appearanceCount; i++)
            {
                // Uses the indexer, so this loop creates a holder for every state it passes before
                // finding the match.
                AppearanceBase appearance = this[(State)i];
                if (appearance == source)
                {
                    propId = FromState((State)i);
                    break;
                }
            }

            // Changes from an appearance not held by this set are dropped.
            if (propId != PropertyIds.None)
                this.NotifyPropChange(propId, propChange);
        }
        #endregion //AppearanceChanged

        #region PropChange

        /// <summary>
        /// Overridden. Notifies the appearance change handlers.
        /// </summary>
        /// <param name="propChange"></param>
        protected override void OnObjectPropChanged(PropChangeInfo propChange)
        {

            // Every change on this object goes straight to the owner; with no owner it is lost.
            this.RaisePropChange(propChange);
        }

        /// <summary>
        /// Overridden. Notifies the appearance change handlers.
        /// </summary>
        /// <param name="propChange"></param>
        protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
        {
            // Sub-object changes take the same route to the owner as this object's own changes.
            this.RaisePropChange(propChange);
        }

        private void RaisePropChange(PropChangeInfo pci)
        {
            if (null != this.owner)
                this.owner.RaisePropChange(pci);

        }
        #endregion // PropChange

        #region ToString

        /// <summary>
        /// Creates a string representation of this object that can be used for debgging purposes.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Returns an empty string when no state has a non-default appearance.
            if (false == this.ShouldSerialize())
                return string.Empty;

            // Lists only the states that would be persisted, for example "[Active, Normal]" when
            // just those two differ from their defaults; Editing is not listed.
            List<string> childAppearances = new List<string>();
            if (true == this.ShouldSerialize(State.Active))
                childAppearances.Add(State.Active.ToString());
            if (true == this.ShouldSerialize(State.HotTracking))
                childAppearances.Add(State.HotTracking.ToString());
            if (true == this.ShouldSerialize(State.Normal))
                childAppearances.Add(State.Normal.ToString());
            if (true == this.ShouldSerialize(State.Selected))
                childAppearances.Add(State.Selected.ToString());
            if (true == this.ShouldSerialize(State.Pressed))
                childAppearances.Add(State.Pressed.ToString());

            System.Text.StringBuilder text = new System.Text.StringBuilder();
            text.Append("[");

            int lastIndex = childAppearances.Count - 1;
            for (int i = 0; i <= lastIndex; i++)
            {
                text.Append(childAppearances[i]);
                if (i < lastIndex)
                {
                    // Uses the list separator from the culture helper, followed by a space,
                    // between names.
                    text.Append(TileViewUtilities.GetListSeparator(null));
                    text.Append(' ');
                }
            }

            text.Append("]");

            return text.ToString();
        }

        #endregion // ToString

        #endregion //Private

        #region Static

        #region InitializeFrom(TileAppearanceSet source, TileAppearanceSet destination)

        /// <summary>
        /// Copies every state of the source set into the destination, one state at a time.
        /// </summary>
        internal static void InitializeFrom(
            TileAppearanceSet source,
            TileAppearanceSet destination)
        {
            Array states = System.Enum.GetValues(typeof(State));
            foreach (State state in states)
            {
                InitializeFrom(source, destination, state);
            }
        }
        #endregion // InitializeFrom(TileAppearanceSet source, TileAppearanceSet destination)

        #region InitializeFrom(TileAppearanceSet source, TileAppearanceSet destination, State state) 
        internal static void InitializeFrom(
            TileAppearanceSet source,
            TileAppearanceSet destination,
            State state)
        {
            // States the source would not persist are skipped, so the destination keeps its own
            // value for them.
            if (source.ShouldSerialize(state))
            {
                destination.CreateAppearanceHolderArray();
                // Clears the destination's existing appearance first so that its change
                // notification fires before the holder is replaced.
                if (destination.ShouldSerialize(state))
                    destination[state] = null;

                int index = (int)state;

                // The destination gets a cloned holder, so later edits in one set do not alter the
                // other's holder.
                destination.appearanceHolders[index] = source.appearanceHolders[index].Clone();
                // The clone is hooked to the destination's handler so its changes are reported by
                // the destination.
                destination.appearanceHolders[index].SubObjectPropChanged += destination.AppearanceChangedHandler;
            }
        }
        #endregion // InitializeFrom(TileAppearanceSet source, TileAppearanceSet destination, State state)

        #region FromState

        /// <summary>
        /// Translates a state into the property id used in change notifications; an unknown value
        /// yields PropertyIds.None after a debug failure.
        /// </summary>
        private static PropertyIds FromState(State state)
        {
            switch(state)
            {
                case State.Active: return PropertyIds.Active;
                case State.Pressed: return PropertyIds.Pressed;
                case State.Editing: return PropertyIds.Editing;
                case State.HotTracking: return PropertyIds.HotTracking;
                case State.Selected: return PropertyIds.Selected;
                case State.Normal: return PropertyIds.Normal;
                // this should never happen because every enum value
                // is checked
                default: 
                    TileViewUtilities.DebugFail_UnrecognizedConstant(typeof(State), state.ToString());
                    return PropertyIds.None;
            }
        }
        #endregion // FromState

        #endregion // Static

        #endregion //Methods

        #region ISerializable Members

        /// <summary>
        /// Initializes a new instance of the <see cref="AppearanceSetBase"/> class
        /// </summary>
        /// <param name="info">Serialization Information</param>
        /// <param name="context">Streaming Context</param>
        protected AppearanceSetBase(SerializationInfo info, StreamingContext context)
        {
            // Entries are matched to states by name, so renaming a State value stops older data
            // for it from loading.
            SerializationInfoEnumerator e = info.GetEnumerator();

            while (e.MoveNext())
            {
                SerializationEntry entry = e.Current;
                State state = State.Normal;
                // Entries whose names are not State values are ignored.
                if (System.Enum.TryParse<State>(entry.Name, out state))
                {
                    AppearanceBase appearance = (AppearanceBase)Utils.DeserializeProperty(entry, typeof(AppearanceBase), null);

                    // Goes through the setter, which raises a change notification while the object
                    // has no owner yet.
                    this[state] = appearance;
                    // Removing before adding keeps the handler attached exactly once even if it
                    // was already hooked.
                    appearance.SubObjectPropChanged -= this.AppearanceChangedHandler;
                    appearance.SubObjectPropChanged += this.AppearanceChangedHandler;
                }
            }
        }

        /// <summary>
        /// Sets the SerializationInfo object with the data required to recreate this instance
        /// </summary>
        /// <param name="info">Serialization Information</param>
        /// <param name="context">Streaming Context</param>
        protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Each state is written under its own name, matching how the deserializing constructor
            // reads them back.
            int count = System.Enum.GetValues(typeof(State)).Length;
            for(int i = 0; i < count; i++)
            {
                State state = (State)i;
                // Only states with non-default appearances are written, so an all-default set
                // produces no entries.
                if(this.ShouldSerialize(state))
                    Utils.SerializeProperty(info, state.ToString(), this[state]);
            }
        }

        // Implemented explicitly since it is an interface member and
        // should not be called accidentally.
        //
        /// <summary>
        /// ISerializable Implementation
        /// </summary>
        /// <param name="info">Serialization Information</param>
        /// <param name="context">Streaming Context</param>
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Routes the interface call to the protected virtual method so derived sets can extend
            // what is written.
            this.GetObjectData(info, context);
        }
        #endregion
    }
}
