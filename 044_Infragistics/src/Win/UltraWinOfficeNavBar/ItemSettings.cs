using System;
using Infragistics.Shared;
using System.Security.Permissions;
using System.Runtime.Serialization;
using Infragistics.Shared.Serialization;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.Peek;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinOfficeNavBar
{
    #region ItemSettings Class

    /// <summary>
    /// Provides access to group and item level Appearances, as well as additional properties used to create and design an item.
    /// </summary>
    /// <seealso cref="ItemAppearances"/>
    [Serializable()]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [LocalizedDescription("LD_ItemSettings_Description")]
    public class ItemSettings : SubObjectBase, ISerializable, IDeserializationCallback
    {
        #region Private Variables

        /// <summary>
        /// The owner is held weakly so that this settings object, which may outlive its item, does
        /// not keep the owner alive. Owner returns null once the owner has been collected.
        /// </summary>
        private WeakReference owner;

        private UIElementBorderStyle borderStyle;
        private ItemAppearances itemAppearances;
        private ItemAppearances selectedItemAppearances;
        private ItemAppearances overflowMenuItemAppearances;
        private ItemAppearances menuAppearances;
        private AppearanceHolder peekAppearanceHolder;
        private AppearanceHolder peekCaptionAppearanceHolder;
        private DefaultableBoolean displayPeekOnHover;
        private DefaultableBoolean usePressAnimation;
        private PeekLocation peekPreferredLocation;
        private ItemDisplayStyle displayStyle;
        private int? peekOffset;
        private Padding? peekContentMargin;
        private Padding? peekCaptionMargin;
        private UIElementButtonStyle peekButtonStyle;
        private PeekCaptionButtonsCollection peekCaptionButtonsLeft;
        private PeekCaptionButtonsCollection peekCaptionButtonsRight;

        #endregion //Private Variables

        #region Constructor

        internal ItemSettings(IItemSettingsOwner owner)
        {
            this.owner = new WeakReference(owner);
        }

        #endregion //Constructor

        #region Base Overrides
        
            #region OnSubObjectPropChanged

        /// <summary>
		/// Called when changes are made to a sub-object that is contained by this object. Raises the PropertyChanged event.
		/// </summary>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
		    // Stays None when the source is not one of this object's own sub-objects. The change
		    // is still forwarded with None so listeners higher up still see it.
		    PropertyIds propID = PropertyIds.None;

			// Caption button collections are checked first because they are compared by reference
			// and need no type test. Each field is null-checked so that a null Source cannot match
			// a collection that was never created.
			if (this.peekCaptionButtonsLeft != null && propChange.Source == this.peekCaptionButtonsLeft)
			{
				propID = PropertyIds.PeekCaptionButtonsLeft;
			}
			else if (this.peekCaptionButtonsRight != null && propChange.Source == this.peekCaptionButtonsRight)
			{
				propID = PropertyIds.PeekCaptionButtonsRight;
			}
			else if (propChange.Source is AppearanceBase &&
				this.HasPeekAppearance &&
				propChange.Source == this.peekAppearanceHolder.RootAppearance)
			{
				propID = PropertyIds.PeekAppearance;
			}
			else if (propChange.Source is AppearanceBase &&
				this.HasPeekCaptionAppearance &&
				propChange.Source == this.peekCaptionAppearanceHolder.RootAppearance)
			{
				propID = PropertyIds.PeekCaptionAppearance;
			}
			else if (propChange.Source is ItemAppearances)
			{
				// All four ItemAppearances fields share one type, so the exact instance is
				// compared to tell them apart. A source that matches none of them leaves propID as
				// None.
				ItemAppearances itemAppearances = (ItemAppearances)propChange.Source;

				if (this.HasItemAppearances &&
					itemAppearances == this.itemAppearances)
				{
					propID = PropertyIds.ItemAppearances;
				}
				else if (this.HasOverflowMenuItemAppearances && itemAppearances == this.overflowMenuItemAppearances)
				{
					propID = PropertyIds.OverflowMenuItemAppearances;
				}
				else if (this.HasSelectedItemAppearances && itemAppearances == this.selectedItemAppearances)
				{
					propID = PropertyIds.SelectedItemAppearances;
				}
				else if (this.HasMenuAppearances && itemAppearances == this.menuAppearances)
				{
					propID = PropertyIds.MenuAppearances;
				}
			}

			// The mapped id is sent with the original change info attached, so listeners can
			// follow the chain back to the sub-property that actually changed.
			this.NotifyPropChange(propID, propChange);
			
			base.OnSubObjectPropChanged(propChange);			
		}

    	#endregion //OnSubObjectPropChanged
        
        #endregion //Base Overrides

        #region Properties

            #region Public Properties

                #region ItemAppearances

        /// <summary>
        /// Gets an object containing the appearance properties for items shown in a group's item area, the overflow area, and the pop-up menu. Does not apply when the group is in 'FlyOut' display mode.
        /// </summary>
        /// <seealso cref="OverflowMenuItemAppearances"/>
        /// <seealso cref="MenuAppearances"/>
		/// <seealso cref="UltraOfficeNavBar.ItemAppearances"/>
		[LocalizedDescription("LD_ItemSettings_P_ItemAppearances")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ItemAppearances ItemAppearances
		{
			get
			{
				if (this.itemAppearances == null)
				{
					// Created on first access with the current owner, which may be null. InitOwner
					// passes a later owner on to instances that already exist.
					this.itemAppearances = new ItemAppearances(this.Owner);
					
					// Hooked so that edits inside the appearances are reported under the
					// ItemAppearances id through OnSubObjectPropChanged.
					this.itemAppearances.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.OnSubObjectPropChanged);
				}

				return this.itemAppearances;
			}
		}

		/// <summary>
		/// Lets callers test for the object without the getter's side effect of creating it.
		/// </summary>
		internal bool HasItemAppearances
		{
			get { return null != this.itemAppearances; }
		}

        internal bool ShouldSerializeItemAppearances()
        {
			// Checks Has first so that asking whether to serialize never creates an empty
			// ItemAppearances.
			return this.HasItemAppearances && this.ItemAppearances.ShouldSerialize();
        }

		/// <summary>
		/// Resets the ItemAppearances property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetItemAppearances()
        {
			// Nothing to reset when it was never created, and calling the getter here would create
			// it only to clear it.
			if (this.HasItemAppearances)
				this.ItemAppearances.Reset();
        }

				#endregion //ItemAppearances

                    #region OverflowMenuItemAppearances

		/// <summary>
		/// Gets an object containing the appearance properties for items shown in a group's overflow area.
		/// </summary>
		[LocalizedDescription("LD_ItemSettings_P_OverflowMenuItemAppearances")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ItemAppearances OverflowMenuItemAppearances
		{
			get
			{
				if (this.overflowMenuItemAppearances == null)
				{
					this.overflowMenuItemAppearances = new ItemAppearances(this.Owner);

					this.overflowMenuItemAppearances.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.OnSubObjectPropChanged);
				}

				return this.overflowMenuItemAppearances;
			}
		}

		internal bool HasOverflowMenuItemAppearances
		{
			get { return null != this.overflowMenuItemAppearances; }
		}

        internal bool ShouldSerializeOverflowMenuItemAppearances()
        {
			return this.HasOverflowMenuItemAppearances && this.OverflowMenuItemAppearances.ShouldSerialize();
        }

		/// <summary>
		/// Resets the OverflowMenuItemAppearances property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetOverflowMenuItemAppearances()
        {
			if (this.HasOverflowMenuItemAppearances)
				this.OverflowMenuItemAppearances.Reset();
        }

                    #endregion //OverflowMenuItemAppearances

                    #region MenuAppearances

		/// <summary>
		/// Gets an object containing the appearance properties for items shown in a group's pop-up menu. 
		/// </summary>
		/// <remarks>
		/// <p class="body">When null, items displayed in the pop-up menu inherit the appearance properties defined in the specific item's <see cref="ItemAppearances"/> object. This applies to all items (including those displayed within the standard item area and overflow area) when a group is in a reduced layout.</p>
		/// </remarks>
		[LocalizedDescription("LD_ItemSettings_P_MenuAppearances")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ItemAppearances MenuAppearances
		{
			get
			{
				if (this.menuAppearances == null)
				{
					this.menuAppearances = new ItemAppearances(this.Owner);

					this.menuAppearances.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.OnSubObjectPropChanged);
				}

				return this.menuAppearances;
			}
		}

		internal bool HasMenuAppearances
		{
			get { return null != this.menuAppearances; }
		}

        internal bool ShouldSerializeMenuAppearances()
        {
			return this.HasMenuAppearances && this.MenuAppearances.ShouldSerialize();
        }

		/// <summary>
		/// Resets the MenuAppearances property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetMenuAppearances()
        {
			if (this.HasMenuAppearances)
				this.MenuAppearances.Reset();
        }

                    #endregion //MenuAppearances

                    #region SelectedItemAppearances

		/// <summary>
		/// Gets an object containing the appearance properties for a selected item shown in an item area, overflow area or the pop-up menu.
		/// </summary>
		/// <seealso cref="OverflowMenuItemAppearances"/>
		/// <seealso cref="MenuAppearances"/>
		[LocalizedDescription("LD_ItemSettings_P_SelectedItemAppearances")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ItemAppearances SelectedItemAppearances
		{
			get
			{
				if (this.selectedItemAppearances == null)
				{
					this.selectedItemAppearances = new ItemAppearances(this.Owner);

					this.selectedItemAppearances.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.OnSubObjectPropChanged);
				}

				return this.selectedItemAppearances;
			}
		}

		internal bool HasSelectedItemAppearances
		{
			get { return null != this.selectedItemAppearances; }
		}

        internal bool ShouldSerializeSelectedItemAppearances()
        {
			return this.HasSelectedItemAppearances && this.SelectedItemAppearances.ShouldSerialize();
        }

		/// <summary>
		/// Resets the SelectedItemAppearances property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetSelectedItemAppearances()
        {
			if (this.HasSelectedItemAppearances)
				this.SelectedItemAppearances.Reset();
        }

                    #endregion //SelectedItemAppearances

				#region BorderStyle

		/// <summary>
		/// Gets or sets the border style used to draw the outer border of the item.
		/// </summary>
		[LocalizedDescription("LD_ItemSettings_P_BorderStyle")]
		[LocalizedCategory("LC_Appearance")]
		public UIElementBorderStyle BorderStyle
		{
			get
			{
				return this.borderStyle;
			}
			set
			{
				// The value is validated only when it differs, so re-assigning the current value
				// never throws and never notifies.
				if (value != this.borderStyle)
				{
					// validate the enum
					NavBarUtilities.ValidateEnum("BorderStyle", typeof(UIElementBorderStyle), value);

					// set the new value.
					this.borderStyle = value;

					// notify of the change
					this.NotifyPropChange(PropertyIds.BorderStyle);
				}
			}
		}

		/// <summary>
		/// Returns true if the BorderStyle property should be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeBorderStyle()
		{
			// Only a non-default style is saved, which matches what ResetBorderStyle restores.
			return UIElementBorderStyle.Default != this.borderStyle;
		}

		/// <summary>
		/// Resets the BorderStyle property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetBorderStyle()
		{
			this.BorderStyle = UIElementBorderStyle.Default;
		}

				#endregion // BorderStyle

				#region Control

		internal UltraOfficeNavBar Control
		{
			get
			{
				IItemSettingsOwner owner = this.Owner;

				// Null when the owner is gone. The peek appearance getters then leave the holder
				// without an appearance collection, so it can be bound on a later access.
				return owner != null ? owner.Control : null;
			}
		}

				#endregion // Control

				#region DisplayPeekOnHover

		/// <summary>
		/// Gets or sets whether to display the item's peek content when the mouse hovers over the item
		/// </summary>
		[LocalizedDescription("LD_ItemSettings_P_DisplayPeekOnHover")]
		[LocalizedCategory("LC_Behavior")]
		public DefaultableBoolean DisplayPeekOnHover
		{
			get
			{
				return this.displayPeekOnHover;
			}
			set
			{
				// The value is validated only when it differs from the current one. An undefined
				// enum value is rejected before it is stored.
				if (value != this.displayPeekOnHover)
				{
					// validate the enum
					NavBarUtilities.ValidateEnum("DisplayPeekOnHover", typeof(DefaultableBoolean), value);

					// set the new value.
					this.displayPeekOnHover = value;

					// notify of the change
					this.NotifyPropChange(PropertyIds.DisplayPeekOnHover);
				}
			}
		}

		/// <summary>
		/// Returns true if the DisplayPeekOnHover property should be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeDisplayPeekOnHover()
		{
			return DefaultableBoolean.Default != this.displayPeekOnHover;
		}

		/// <summary>
		/// Resets the DisplayPeekOnHover property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDisplayPeekOnHover()
		{
			this.DisplayPeekOnHover = DefaultableBoolean.Default;
		}

				#endregion // DisplayPeekOnHover

				#region DisplayStyle

		/// <summary>
		/// Gets or sets a value that specifies how the item should be displayed.
		/// </summary>
		[LocalizedDescription("LD_ItemSettings_P_DisplayStyle")]
		[LocalizedCategory("LC_Appearance")]
		public ItemDisplayStyle DisplayStyle
		{
			get
			{
				return this.displayStyle;
			}
			set
			{
				if (value != this.displayStyle)
				{
					// validate the enum
					NavBarUtilities.ValidateEnum("DisplayStyle", typeof(ItemDisplayStyle), value);

					// set the new value.
					this.displayStyle = value;

					// notify of the change
					this.NotifyPropChange(PropertyIds.DisplayStyle);
				}
			}
		}

		/// <summary>
		/// Returns true if the DisplayStyle property should be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeDisplayStyle()
		{
			return ItemDisplayStyle.Default != this.displayStyle;
		}

		/// <summary>
		/// Resets the DisplayStyle property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDisplayStyle()
		{
			this.DisplayStyle = ItemDisplayStyle.Default;
		}

				#endregion // DisplayStyle

				#region Owner

		internal IItemSettingsOwner Owner
		{
			// Returns null when no owner was given or the owner has been collected. Callers such
			// as Control and the appearance getters must handle null.
			get { return null != owner && owner.IsAlive ? (IItemSettingsOwner)owner.Target : null; }
		}

				#endregion // Owner

				#region PeekAppearance

		/// <summary>
		/// Gets or sets the appearance properties that define the display properties of the item peek.
		/// </summary>
		/// <seealso cref="PeekCaptionAppearance"/>
		/// 
		/// <remarks>
		/// <p class="body">The values assigned to this property can be overridden using the <b>PeekWindowNotifyingEventArgs.ContainerAppearance</b> property.</p>
		/// </remarks>
		[LocalizedDescription("LD_ItemSettings_P_PeekAppearance")]
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase PeekAppearance
		{
			get
			{   
				// The holder is created lazily on any get or set. Merely reading PeekAppearance
				// therefore allocates a holder, but ShouldSerializePeekAppearance still returns
				// false until the holder holds an appearance.
				if (null == this.peekAppearanceHolder)
				{
					this.peekAppearanceHolder = new AppearanceHolder();
					this.peekAppearanceHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}

				// Check for a null collection and if it is null initialize it
				// with the controls appearance collection
				if (null == this.peekAppearanceHolder.Collection)
				{
					UltraOfficeNavBar ctl = this.Control;

					if (null != ctl)
						this.peekAppearanceHolder.Collection = ctl.Appearances;
				}
				return this.peekAppearanceHolder.Appearance;
			}
			set
			{   
				if (null == this.peekAppearanceHolder)
				{
					this.peekAppearanceHolder = new AppearanceHolder();
					this.peekAppearanceHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}

				// Check for a null collection and if it is null initialize it
				// with the controls appearance collection
				if (null == this.peekAppearanceHolder.Collection)
				{
					UltraOfficeNavBar ctl = this.Control;

					if (null != ctl)
						this.peekAppearanceHolder.Collection = ctl.Appearances;
				}

				//We should always have an Appearance object
				//
				if (value == this.peekAppearanceHolder.Appearance)
					return;

				this.peekAppearanceHolder.Appearance = value;

				this.NotifyPropChange(PropertyIds.PeekAppearance);

			}
		}

		/// <summary>
		/// Returns true if the PeekAppearance should be serialized
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializePeekAppearance()
		{
			// All three tests are needed: the holder may not exist, may exist without an
			// appearance, or may hold an appearance with nothing worth saving.
			return null != this.peekAppearanceHolder
				&& this.peekAppearanceHolder.HasAppearance
				&& this.peekAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets PeekAppearance to Default
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetPeekAppearance()
		{
			// Resets and notifies only when there is something to clear, so Reset on a default
			// object raises no PeekAppearance notification.
			if (this.ShouldSerializePeekAppearance())
			{
				this.peekAppearanceHolder.Reset();
				this.NotifyPropChange(PropertyIds.PeekAppearance);
			}
		}

		/// <summary>
		/// This is true when the holder holds an appearance, whether or not it would be
		/// serialized. OnSubObjectPropChanged uses it to map a change to PeekAppearance.
		/// </summary>
		internal bool HasPeekAppearance
		{
			get { return null != this.peekAppearanceHolder && this.peekAppearanceHolder.HasAppearance; }
		}

				#endregion // PeekAppearance

				#region PeekButtonStyle

		/// <summary>
		/// Gets / sets the button style of the peek.
		/// </summary>
        [LocalizedDescription("LD_ItemSettings_P_PeekButtonStyle")]
        [LocalizedCategory("LC_Appearance")]
        public UIElementButtonStyle PeekButtonStyle
        {
            get
            {
                return this.peekButtonStyle;
            }
            set
            {
                if (value != this.peekButtonStyle)
                {
                    // validate the enum
                    NavBarUtilities.ValidateEnum("PeekButtonStyle", typeof(UIElementButtonStyle), value);

                    // set the new value.
                    this.peekButtonStyle = value;

                    // notify of the change
                    this.NotifyPropChange(PropertyIds.PeekButtonStyle);
                }
            }
        }

        /// <summary>
        /// Returns true if the PeekButtonStyle property should be serialized.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializePeekButtonStyle()
        {
            return UIElementButtonStyle.Default != this.peekButtonStyle;
        }

        /// <summary>
        /// Resets the PeekButtonStyle property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetPeekButtonStyle()
        {
            this.PeekButtonStyle = UIElementButtonStyle.Default;
        }

				#endregion // PeekButtonStyle

				#region PeekCaptionAppearance

		/// <summary>
		/// Gets or sets the appearance properties that define the display properties of the item peek caption area.
		/// </summary>
		/// <seealso cref="PeekAppearance"/>
		[LocalizedDescription("LD_ItemSettings_P_PeekCaptionAppearance")]
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase PeekCaptionAppearance
		{
			get
			{   
				// Follows the same lazy creation and collection binding as PeekAppearance, using
				// its own holder.
				if (null == this.peekCaptionAppearanceHolder)
				{
					this.peekCaptionAppearanceHolder = new AppearanceHolder();
					this.peekCaptionAppearanceHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}

				// Check for a null collection and if it is null initialize it
				// with the controls appearance collection
				if (null == this.peekCaptionAppearanceHolder.Collection)
				{
					UltraOfficeNavBar ctl = this.Control;

					if (null != ctl)
						this.peekCaptionAppearanceHolder.Collection = ctl.Appearances;
				}
				return this.peekCaptionAppearanceHolder.Appearance;
			}
			set
			{   
				if (null == this.peekCaptionAppearanceHolder)
				{
					this.peekCaptionAppearanceHolder = new AppearanceHolder();
					this.peekCaptionAppearanceHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}

				// Check for a null collection and if it is null initialize it
				// with the controls appearance collection
				if (null == this.peekCaptionAppearanceHolder.Collection)
				{
					UltraOfficeNavBar ctl = this.Control;

					if (null != ctl)
						this.peekCaptionAppearanceHolder.Collection = ctl.Appearances;
				}

				//We should always have an Appearance object
				//
				if (value == this.peekCaptionAppearanceHolder.Appearance)
					return;

				this.peekCaptionAppearanceHolder.Appearance = value;

				this.NotifyPropChange(PropertyIds.PeekCaptionAppearance);

			}
		}

		/// <summary>
		/// Returns true if the PeekCaptionAppearance should be serialized
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializePeekCaptionAppearance()
		{
			// All three tests are needed: the holder may not exist, may exist without an
			// appearance, or may hold an appearance with nothing worth saving.
			return null != this.peekCaptionAppearanceHolder
				&& this.peekCaptionAppearanceHolder.HasAppearance
				&& this.peekCaptionAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets PeekCaptionAppearance to Default
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetPeekCaptionAppearance()
		{
			if (this.ShouldSerializePeekCaptionAppearance())
			{
				this.peekCaptionAppearanceHolder.Reset();
				this.NotifyPropChange(PropertyIds.PeekCaptionAppearance);
			}
		}

		internal bool HasPeekCaptionAppearance
		{
			get { return null != this.peekCaptionAppearanceHolder && this.peekCaptionAppearanceHolder.HasAppearance; }
		}

				#endregion // PeekCaptionAppearance

				#region PeekCaptionButtonsLeft

		/// <summary>
		/// Gets the collection of buttons that will be shown in the left side of the peek container's caption.
		/// </summary>
		[LocalizedDescription("LD_ItemSettings_P_PeekCaptionButtonsLeft")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public PeekCaptionButtonsCollection PeekCaptionButtonsLeft
		{
			get
			{
				if (this.peekCaptionButtonsLeft == null)
				{
					// Created empty on first read. An empty collection is treated as default and
					// is not serialized.
					this.peekCaptionButtonsLeft = new PeekCaptionButtonsCollection();
					this.peekCaptionButtonsLeft.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}

				return this.peekCaptionButtonsLeft;
			}
			// The setter is hidden from the editor. It exists so a whole collection can be swapped
			// in while moving the change handler from the old instance to the new one.
			[EditorBrowsable(EditorBrowsableState.Never)]
			set
			{
				// Compared before the field is overwritten. Assigning the same instance only
				// re-hooks the handler and raises no notification.
				bool dirty = this.peekCaptionButtonsLeft != value;

				if (this.peekCaptionButtonsLeft != null)
				{
					// The old collection is unhooked first so that it can no longer raise changes
					// on this object after it has been replaced.
					this.peekCaptionButtonsLeft.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				}

				this.peekCaptionButtonsLeft = value;

				// Null is accepted. The next read of the getter then creates a fresh empty
				// collection.
				if (this.peekCaptionButtonsLeft != null)
				{
					this.peekCaptionButtonsLeft.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if (dirty)
					this.NotifyPropChange(PropertyIds.PeekCaptionButtonsLeft);
			}
		}

		/// <summary>
		/// Returns true if the PeekCaptionButtonsLeft property should be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializePeekCaptionButtonsLeft()
		{
			// A collection that exists but is empty counts as default, so HasButtonsLeft is false
			// for it too.
			return this.peekCaptionButtonsLeft != null && this.peekCaptionButtonsLeft.Count > 0;
		}

		/// <summary>
		/// Resets the PeekCaptionButtonsLeft property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetPeekCaptionButtonsLeft()
		{
			// Clears in place rather than dropping the instance, so anyone holding the collection
			// keeps a valid reference.
			if (this.peekCaptionButtonsLeft != null)
				this.peekCaptionButtonsLeft.Clear();
		}

		/// <summary>
		/// Gets a value indicating whether there are any buttons in the 
		/// <b>PeekCaptionButtonsLeft</b> collection.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasButtonsLeft
		{
			get { return this.ShouldSerializePeekCaptionButtonsLeft(); }
		}

				#endregion // PeekCaptionButtonsLeft

				#region PeekCaptionButtonsRight

		/// <summary>
		/// Gets the collection of buttons that will be shown in the right side of the peek container's caption.
		/// </summary>
		[LocalizedDescription("LD_ItemSettings_P_PeekCaptionButtonsRight")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public PeekCaptionButtonsCollection PeekCaptionButtonsRight
		{
			get
			{
				if (this.peekCaptionButtonsRight == null)
				{
					this.peekCaptionButtonsRight = new PeekCaptionButtonsCollection();
					this.peekCaptionButtonsRight.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}

				return this.peekCaptionButtonsRight;
			}
			[EditorBrowsable(EditorBrowsableState.Never)]
			set
			{
				// Compared before the field is overwritten. Assigning the same instance only
				// re-hooks the handler and raises no notification.
				bool dirty = this.peekCaptionButtonsRight != value;

				if (this.peekCaptionButtonsRight != null)
				{
					this.peekCaptionButtonsRight.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				}

				this.peekCaptionButtonsRight = value;

				if (this.peekCaptionButtonsRight != null)
				{
					this.peekCaptionButtonsRight.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if (dirty)
					this.NotifyPropChange(PropertyIds.PeekCaptionButtonsRight);
			}
		}

		/// <summary>
		/// Returns true if the PeekCaptionButtonsRight property should be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializePeekCaptionButtonsRight()
		{
			// A collection that exists but is empty counts as default, so HasButtonsRight is false
			// for it too.
			return this.peekCaptionButtonsRight != null && this.peekCaptionButtonsRight.Count > 0;
		}

		/// <summary>
		/// Resets the PeekCaptionButtonsRight property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetPeekCaptionButtonsRight()
		{
			// Clears in place rather than dropping the instance, so anyone holding the collection
			// keeps a valid reference.
			if (this.peekCaptionButtonsRight != null)
				this.peekCaptionButtonsRight.Clear();
		}

		/// <summary>
		/// Gets a value indicating whether there are any buttons in the 
		/// <b>PeekCaptionButtonsRight</b> collection.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasButtonsRight
		{
			get { return this.ShouldSerializePeekCaptionButtonsRight(); }
		}

				#endregion // PeekCaptionButtonsRight

                #region PeekCaptionMargin

        /// <summary>
        /// Gets or sets the margin between the peek caption and the edge of the peek container.
        /// </summary>
        /// <remarks>
        /// <p class="body">If this value is set to the <b> NullReference</b>, the <b>PeekCaptionMargin</b> of <b>UltraOfficeNavBar.Settings</b> will be used.</p>
        /// </remarks>
        /// <seealso cref="PeekCaptionAppearance"/>
        /// 
        /// <remarks>
        /// <p class="body">The values assigned to this property can be overridden using the <b>PeekWindowNotifyingEventArgs.CaptionMargin</b> property.</p>
        /// </remarks>
        [LocalizedDescription("LD_ItemSettings_P_PeekCaptionMargin")]
        [LocalizedCategory("LC_Appearance")]
        public Padding? PeekCaptionMargin
        {
            get
            {
                return this.peekCaptionMargin;
            }
            set
            {
                // Nullable equality: null equals null, and two paddings are equal when all four
                // sides match. Setting the same value raises nothing.
                if (value != this.peekCaptionMargin)
                {
                    this.peekCaptionMargin = value;

                    // notify of the change
                    this.NotifyPropChange(PropertyIds.PeekCaptionMargin);
                }
            }
        }

        /// <summary>
        /// Returns true if the PeekCaptionMargin property should be serialized.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializePeekCaptionMargin()
        {
            // Null means the control-level value applies. Any explicit value is saved, even
            // Padding.Empty.
            return null != this.peekCaptionMargin;
        }

        /// <summary>
        /// Resets the PeekCaptionMargin property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetPeekCaptionMargin()
        {
            this.PeekCaptionMargin = null;
        }

                #endregion // PeekCaptionMargin

				#region PeekContentMargin

		/// <summary>
		/// Gets or sets the margin between the peek content and the edge of the peek window.
		/// </summary>
		/// <remarks>
		/// <p class="body">If this value is set to the <b> NullReference</b>, the <b>PeekContentMargin</b> of <b>UltraOfficeNavBar.Settings</b> will be used.</p>
		/// </remarks>
		[LocalizedDescription("LD_ItemSettings_P_PeekContentMargin")]
		[LocalizedCategory("LC_Appearance")]
		public Padding? PeekContentMargin
		{
			get
			{
				return this.peekContentMargin;
			}
			set
			{
				if (value != this.peekContentMargin)
				{
					this.peekContentMargin = value;

					// notify of the change
					this.NotifyPropChange(PropertyIds.PeekContentMargin);
				}
			}
		}

		/// <summary>
		/// Returns true if the PeekContentMargin property should be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializePeekContentMargin()
		{
			// Null means the control-level value applies. Any explicit value is saved, even
			// Padding.Empty.
			return null != this.peekContentMargin;
		}

		/// <summary>
		/// Resets the PeekContentMargin property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetPeekContentMargin()
		{
			this.PeekContentMargin = null;
		}

				#endregion // PeekContentMargin

                #region PeekOffset

        /// <summary>
        /// Gets or sets the number of pixels to offset the peek window from where it would normally appear.
        /// </summary>
        [LocalizedDescription("LD_ItemSettings_P_PeekOffset")]
        [LocalizedCategory("LC_Appearance")]
        public int? PeekOffset
        {
            get
            {
                return this.peekOffset;
            }
            set
            {

                // Null means no explicit offset. An explicit 0 differs from null and is saved.
                if (value != this.peekOffset)
                {
                    this.peekOffset = value;

                    // notify of the change
                    this.NotifyPropChange(PropertyIds.PeekOffset);
                }
            }
        }

        /// <summary>
        /// Returns true if the PeekOffset property should be serialized.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializePeekOffset()
        {

            // Null means no explicit offset. An explicit 0 differs from null and is saved.
            return null != this.peekOffset;
        }

        /// <summary>
        /// Resets the PeekOffset property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetPeekOffset()
        {
            this.PeekOffset = null;
        }

                #endregion // PeekOffset

		        #region PeekPreferredLocation

        /// <summary>
        /// Gets or sets the preferred location of the item's peek window relative to the item.
        /// </summary>
        [LocalizedDescription("LD_ItemSettings_P_PeekPreferredLocation")]
        [LocalizedCategory("LC_Behavior")]
        public PeekLocation PeekPreferredLocation
        {
            get
            {
                return this.peekPreferredLocation;
            }
            set
            {
                // The value is validated only when it differs from the current one. An undefined
                // enum value is rejected before it is stored.
                if (value != this.peekPreferredLocation)
                {
                    // validate the enum
                    NavBarUtilities.ValidateEnum("PeekPreferredLocation", typeof(PeekLocation), value);

                    // set the new value.
                    this.peekPreferredLocation = value;

                    // notify of the change
                    this.NotifyPropChange(PropertyIds.PeekPreferredLocation);
                }
            }
        }

        /// <summary>
        /// Returns true if the PeekPreferredLocation property should be serialized.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializePeekPreferredLocation()
        {
            return PeekLocation.Default != this.peekPreferredLocation;
        }

        /// <summary>
        /// Resets the PeekPreferredLocation property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetPeekPreferredLocation()
        {
            this.PeekPreferredLocation = PeekLocation.Default;
        }

				#endregion // PeekPreferredLocation

				#region UsePressAnimation

		/// <summary>
		/// Gets or sets whether to display a press animation when an item is clicked.
		/// </summary>
		[LocalizedDescription("LD_ItemSettings_P_UsePressAnimation")]
		[LocalizedCategory("LC_Appearance")]
		public DefaultableBoolean UsePressAnimation
		{
			get
			{
				return this.usePressAnimation;
			}
			set
			{
				if (value != this.usePressAnimation)
				{
					// validate the enum
					NavBarUtilities.ValidateEnum("UsePressAnimation", typeof(DefaultableBoolean), value);

					// set the new value.
					this.usePressAnimation = value;

					// notify of the change
					this.NotifyPropChange(PropertyIds.UsePressAnimation);
				}
			}
		}

		/// <summary>
		/// Returns true if the UsePressAnimation property should be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeUsePressAnimation()
		{
			return DefaultableBoolean.Default != this.usePressAnimation;
		}

		/// <summary>
		/// Resets the UsePressAnimation property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetUsePressAnimation()
		{
			this.UsePressAnimation = DefaultableBoolean.Default;
		}

				#endregion // UsePressAnimation

            #endregion //Public Properties

        #endregion //Properties

        #region Methods

            #region Public Methods

				#region InitOwner

		/// <summary>
		/// Replaces the weak owner reference and passes the new owner to the appearance objects
		/// that already exist. Objects created later take the owner from the Owner property when
		/// their getters run.
		/// </summary>
		internal void InitOwner(IItemSettingsOwner owner)
		{
			this.owner = new WeakReference(owner);

			if (null != this.itemAppearances)
				this.itemAppearances.InitOwner(owner);

			if (null != this.overflowMenuItemAppearances)
				this.overflowMenuItemAppearances.InitOwner(owner);

			if (null != this.menuAppearances)
				this.menuAppearances.InitOwner(owner);

			if (null != this.selectedItemAppearances)
				this.selectedItemAppearances.InitOwner(owner);
		}

				#endregion //InitOwner

				#region Reset

		/// <summary>
		/// Resets the ItemSettings and its sub-objects to their default values.
		/// </summary>
		public void Reset()
		{
			// Each Reset call below is a no-op for a value that is already at its default. Lazily
			// created sub-objects are never instantiated by a reset.
			this.ResetPeekAppearance();
			this.ResetPeekCaptionAppearance();
			this.ResetItemAppearances();
			this.ResetOverflowMenuItemAppearances();
			this.ResetMenuAppearances();
			this.ResetSelectedItemAppearances();
			this.ResetBorderStyle();
			this.ResetDisplayPeekOnHover();
			this.ResetUsePressAnimation();
			this.ResetPeekPreferredLocation();
			this.ResetDisplayStyle();
			this.ResetPeekOffset();
            this.ResetPeekCaptionMargin();
			this.ResetPeekContentMargin();
            this.ResetPeekButtonStyle();
			this.ResetPeekCaptionButtonsLeft();
			this.ResetPeekCaptionButtonsRight();
            // Tag belongs to the base class and is reset along with this class's own properties.
            this.ResetTag();
		}

				#endregion // Reset	

				#region ShouldSerialize
	
		/// <summary>
		/// Determines whether one or more ItemSettings sub-properties should be persisted.
		/// </summary>
		public bool ShouldSerialize()
		{
			// The short-circuit evaluation stops at the first property that needs saving. None of
			// the checks creates a sub-object.
			return this.ShouldSerializePeekAppearance() ||
				   this.ShouldSerializePeekCaptionAppearance() ||
				   this.ShouldSerializeItemAppearances() ||
				   this.ShouldSerializeOverflowMenuItemAppearances() ||
				   this.ShouldSerializeMenuAppearances() ||
				   this.ShouldSerializeSelectedItemAppearances() ||
				   this.ShouldSerializeBorderStyle() ||
				   this.ShouldSerializeDisplayPeekOnHover() ||
				   this.ShouldSerializeUsePressAnimation() ||
				   this.ShouldSerializePeekPreferredLocation() ||
				   this.ShouldSerializeDisplayStyle() ||
				   this.ShouldSerializePeekOffset() ||	 
				   this.ShouldSerializePeekCaptionMargin() ||
				   this.ShouldSerializePeekContentMargin() ||
				   this.ShouldSerializePeekButtonStyle() ||
				   this.ShouldSerializePeekCaptionButtonsLeft() ||
				   this.ShouldSerializePeekCaptionButtonsRight() ||
                   this.ShouldSerializeTag();
		}

				#endregion // ShouldSerialize

            #endregion //Public Methods	
	
		#endregion //Methods
        
        #region ISerializable Members

        /// <summary>
        /// Writes only non-default properties, under the same names the deserialization constructor
        /// switches on. Renaming a key here breaks reading of streams saved earlier.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (this.ShouldSerializePeekAppearance())
            {
                // The holder is written, not just the appearance, so the constructor can restore
                // the holder object directly.
                Utils.SerializeProperty(info, "PeekAppearance", this.peekAppearanceHolder);
            }

            if (this.ShouldSerializePeekCaptionAppearance())
            {
                Utils.SerializeProperty(info, "PeekCaptionAppearance", this.peekCaptionAppearanceHolder);
            }

            // The getter is safe to call here because ShouldSerializeItemAppearances has already
            // confirmed the object exists, so nothing new is created.
            if (this.ShouldSerializeItemAppearances())
				Utils.SerializeProperty(info, "ItemAppearances", this.ItemAppearances);

			if (this.ShouldSerializeSelectedItemAppearances())
				Utils.SerializeProperty(info, "SelectedItemAppearances", this.SelectedItemAppearances);

			if (this.ShouldSerializeOverflowMenuItemAppearances())
				Utils.SerializeProperty(info, "OverflowMenuItemAppearances", this.OverflowMenuItemAppearances);

			if (this.ShouldSerializeMenuAppearances())
				Utils.SerializeProperty(info, "MenuAppearances", this.MenuAppearances);

			if (this.ShouldSerializeBorderStyle())
				Utils.SerializeProperty(info, "BorderStyle", this.borderStyle);

			if (this.ShouldSerializeDisplayPeekOnHover())
				Utils.SerializeProperty(info, "DisplayPeekOnHover", this.displayPeekOnHover);

			if (this.ShouldSerializeUsePressAnimation())
				Utils.SerializeProperty(info, "UsePressAnimation", this.usePressAnimation);

			if (this.ShouldSerializePeekPreferredLocation())
				Utils.SerializeProperty(info, "PeekPreferredLocation", this.peekPreferredLocation);

			if (this.ShouldSerializeDisplayStyle())
				Utils.SerializeProperty(info, "DisplayStyle", this.displayStyle);

			if (this.ShouldSerializePeekOffset())
				Utils.SerializeProperty(info, "PeekOffset", this.peekOffset);

			if (this.ShouldSerializePeekCaptionMargin())
				Utils.SerializeProperty(info, "PeekCaptionMargin", this.peekCaptionMargin);

			if (this.ShouldSerializePeekContentMargin())
				Utils.SerializeProperty(info, "PeekContentMargin", this.peekContentMargin);

			if (this.ShouldSerializePeekButtonStyle())
				Utils.SerializeProperty(info, "PeekButtonStyle", this.peekButtonStyle);

			if (this.ShouldSerializePeekCaptionButtonsLeft())
				Utils.SerializeProperty(info, "PeekCaptionButtonsLeft", this.peekCaptionButtonsLeft);

			if (this.ShouldSerializePeekCaptionButtonsRight())
				Utils.SerializeProperty(info, "PeekCaptionButtonsRight", this.peekCaptionButtonsRight);

            // Tag is written as an arbitrary object and read back through
            // DeserializeObjectProperty.
            if (this.ShouldSerializeTag())
                Utils.SerializeProperty(info, "Tag", this.Tag);
		}

		/// <summary>
		/// The deserialization constructor calls Reset first so every property starts at its
		/// default, and only the entries actually present in the stream override it. GetObjectData
		/// writes nothing for a property at its default, so a missing entry means "default".
		/// </summary>
		protected ItemSettings(SerializationInfo info, StreamingContext context)
		{
            // Call Reset method which resets all properties explicitly
            this.Reset();

            // Entries are matched by name rather than read with GetValue for each key, so a stream
            // that leaves out a property, or carries one this type does not know, does not throw.
            SerializationInfoEnumerator sie = info.GetEnumerator();

            while (sie.MoveNext())
            {
                SerializationEntry se = sie.Current;

                switch (se.Name)
                {
                    case "PeekAppearance":
                        // Sub-objects are assigned straight to their fields, so no change
                        // notification is raised and no handler is attached here. Handlers are
                        // attached afterwards in OnDeserialization, once the whole object graph is
                        // complete.
                        this.peekAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty(se,typeof(AppearanceHolder), null );
                        break;
                    case "PeekCaptionAppearance":
                        this.peekCaptionAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty(se, typeof(AppearanceHolder), null);
                        break;
                    case "ItemAppearances":
                        this.itemAppearances = (ItemAppearances)Utils.DeserializeProperty(se, typeof(ItemAppearances), null);
                        break;
                    case "SelectedItemAppearances":
                        this.selectedItemAppearances = (ItemAppearances)Utils.DeserializeProperty(se, typeof(ItemAppearances), null);
                        break;
                    case "OverflowMenuItemAppearances":
                        this.overflowMenuItemAppearances = (ItemAppearances)Utils.DeserializeProperty(se, typeof(ItemAppearances), null);
                        break;
                    case "MenuAppearances":
                        this.menuAppearances = (ItemAppearances)Utils.DeserializeProperty(se, typeof(ItemAppearances), null);
                        break;
                    case "BorderStyle":
                        // Simple values go through their property setters, so they are validated
                        // and raise notifications as if set in code. The current field value is
                        // passed in as the fallback.
                        this.BorderStyle = Utils.DeserializeProperty<UIElementBorderStyle>(se, this.borderStyle);
                        break;
                    case "DisplayPeekOnHover":
                        this.DisplayPeekOnHover = Utils.DeserializeProperty<DefaultableBoolean>(se, this.displayPeekOnHover);
                        break;
                    case "UsePressAnimation":
                        this.UsePressAnimation = Utils.DeserializeProperty<DefaultableBoolean>(se, this.usePressAnimation);
                        break;
                    case "PeekPreferredLocation":
                        this.PeekPreferredLocation = Utils.DeserializeProperty<PeekLocation>(se, this.peekPreferredLocation);
                        break;
                    case "DisplayStyle":
                        this.DisplayStyle = Utils.DeserializeProperty<ItemDisplayStyle>(se, this.displayStyle);
                        break;
                    case "PeekOffset":
                        this.PeekOffset = Utils.DeserializeProperty<int?>(se, this.peekOffset);
                        break;
                    case "PeekCaptionMargin":
                        this.PeekCaptionMargin = Utils.DeserializeProperty<Padding?>(se, this.peekCaptionMargin);
                        break;
                    case "PeekContentMargin":
                        this.PeekContentMargin = Utils.DeserializeProperty<Padding?>(se, this.peekContentMargin);
                        break;
                    case "PeekButtonStyle":
                        this.PeekButtonStyle = Utils.DeserializeProperty<UIElementButtonStyle>(se, this.peekButtonStyle);
                        break;
                    case "PeekCaptionButtonsLeft":
                        this.peekCaptionButtonsLeft = (PeekCaptionButtonsCollection)Utils.DeserializeProperty(se, typeof(PeekCaptionButtonsCollection), null);
                        break;
                    case "PeekCaptionButtonsRight":
                        this.peekCaptionButtonsRight = (PeekCaptionButtonsCollection)Utils.DeserializeProperty(se, typeof(PeekCaptionButtonsCollection), null);
                        break;
                    case "Tag":
                        this.Tag = Utils.DeserializeObjectProperty(se);
                        break;
                }
            }
		}
        #endregion //ISerializable Members

		#region IDeserializationCallback Members
				
		/// <summary>
		/// Runs after the whole graph has been deserialized. It hooks change notifications onto
		/// every sub-object the constructor restored, so later edits to them reach this object and
		/// its owner. Sub-objects left null are created on first access by their getters, and those
		/// getters attach their own handlers.
		/// </summary>
		void IDeserializationCallback.OnDeserialization(object sender)
		{
            if (this.peekAppearanceHolder != null)
                this.peekAppearanceHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(this.OnSubObjectPropChanged);

            if (this.peekCaptionAppearanceHolder != null)
                this.peekCaptionAppearanceHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(this.OnSubObjectPropChanged);

			if (this.itemAppearances != null)
				this.itemAppearances.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.OnSubObjectPropChanged);

			if (this.overflowMenuItemAppearances != null)
				this.overflowMenuItemAppearances.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.OnSubObjectPropChanged);

			if (this.menuAppearances != null)
				this.menuAppearances.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.OnSubObjectPropChanged);

			if (this.selectedItemAppearances != null)
				this.selectedItemAppearances.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.OnSubObjectPropChanged);

			if (this.peekCaptionButtonsLeft != null)
				this.peekCaptionButtonsLeft.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.OnSubObjectPropChanged);

			if (this.peekCaptionButtonsRight != null)
				this.peekCaptionButtonsRight.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.OnSubObjectPropChanged);

			// Derived classes get their own post-deserialization hook, and it runs only after the
			// handlers above are in place.
			this.OnDeserialization(sender);
		}

		/// <summary>
		/// Called after deserialization
		/// </summary>
		protected virtual void OnDeserialization(Object sender) 
		{
		}

		#endregion // IDeserializationCallback Members

		#region Cleanup

		/// <summary>
		/// Called when the object is about to be disposed. Raises the BeforeDispose event.
		/// </summary>
		protected override void OnDispose()
		{
            // Every handler attached in a getter, setter or OnDeserialization is detached before
            // the field is cleared, so disposed sub-objects cannot call back into this object.
            if (this.peekAppearanceHolder != null)
            {
                this.peekAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                this.peekAppearanceHolder = null;
            }

            if (this.peekCaptionAppearanceHolder != null)
            {
                this.peekCaptionAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                this.peekCaptionAppearanceHolder = null;
            }

			if ( this.HasItemAppearances  )
			{
				this.itemAppearances.SubObjectPropChanged -= new SubObjectPropChangeEventHandler(this.OnSubObjectPropChanged);
				// The handler is detached before Dispose, so any notification raised while the
				// sub-object is being disposed is not forwarded.
				this.itemAppearances.Dispose();
				this.itemAppearances = null;
			}

			if ( this.HasOverflowMenuItemAppearances  )
			{
				this.overflowMenuItemAppearances.SubObjectPropChanged -= new SubObjectPropChangeEventHandler(this.OnSubObjectPropChanged);
				this.overflowMenuItemAppearances.Dispose();
				this.overflowMenuItemAppearances = null;
			}

			if ( this.HasMenuAppearances  )
			{
				this.menuAppearances.SubObjectPropChanged -= new SubObjectPropChangeEventHandler(this.OnSubObjectPropChanged);
				this.menuAppearances.Dispose();
				this.menuAppearances = null;
			}

			if ( this.HasSelectedItemAppearances  )
			{
				this.selectedItemAppearances.SubObjectPropChanged -= new SubObjectPropChangeEventHandler(this.OnSubObjectPropChanged);
				this.selectedItemAppearances.Dispose();
				this.selectedItemAppearances = null;
			}

			if (this.peekCaptionButtonsLeft != null)
			{
				this.peekCaptionButtonsLeft.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.peekCaptionButtonsLeft.Dispose();
				this.peekCaptionButtonsLeft = null;
			}

			if (this.peekCaptionButtonsRight != null)
			{
				this.peekCaptionButtonsRight.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.peekCaptionButtonsRight.Dispose();
				this.peekCaptionButtonsRight = null;
			}

			// The base class runs last, after all sub-objects have been released.
			base.OnDispose();
		}

		#endregion // Cleanup
	}

	#endregion // ItemSettings Class
}
