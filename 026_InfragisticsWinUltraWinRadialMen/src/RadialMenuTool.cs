using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Text;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.UltraWinRadialMenu.Internal;

namespace Infragistics.Win.UltraWinRadialMenu
{
    /// <summary>
    /// Represents a tool found in a <see cref="RadialMenuToolsCollection"/>.
    /// </summary>
    [TypeConverterAttribute(typeof(RadialMenuTool.RadialMenuToolTypeConverter))]
    [Serializable()]
    public class RadialMenuTool : KeyedSubObjectBase, ISerializable, IDeserializationCallback
    {
        #region Private Vars

        private UltraRadialMenu radialMenu;
        private RadialMenuToolsCollection tools;
        private ToolSettings toolSettings;

        #endregion Private Vars

        #region Static

        private static readonly string DEFAULT_Text = string.Empty;
        private static readonly string DEFAULT_ToolTipText = string.Empty;
        private static readonly Color DEFAULT_ColorWellColor = Color.Red;

        // The KeyTip can technically contain any character, including lowercase letters.
        // However, it seems more natural to me to expect that users of this control can expect
        // standard key presses to perform per tool activation. Hence leave this property unset
        // by default.
        private static readonly string DEFAULT_KeyTip = null;

        #endregion Static

        #region Constants

        private const int DEFAULT_VisiblePosition = -1;
        private const int DEFAULT_WedgeSpan = 1;
        private const bool DEFAULT_Visible = true;
        private const bool DEFAULT_Enabled = true;
        private const ChildToolDisplayStyle DEFAULT_ChildToolDisplayStyle = ChildToolDisplayStyle.DrillDown;
        private const ChildToolCheckBehavior DEFAULT_ChildToolCheckBehavior = ChildToolCheckBehavior.Any;
        private const ChildToolRelativeOrigin DEFAULT_ChildToolRelativeOrigin = ChildToolRelativeOrigin.None;
        private const DefaultableBoolean DEFAULT_DrillDownButtonEnabled = DefaultableBoolean.Default;
        private const bool DEFAULT_Checkable = false;
        private const bool DEFAULT_Checked = false;

        #endregion Constants

        #region Instance Vars

        internal bool isChecked;
        private bool checkable;
        private ChildToolRelativeOrigin childToolRelativeOrigin;
        private DefaultableBoolean drillDownButtonEnabled;
        private bool drawsFocusRect;
        private WeakReference lastToggledChildTool;
        private int toolsVersion = Int32.MinValue;
        private int visiblePosition = DEFAULT_VisiblePosition;
        private int wedgeSpan = DEFAULT_WedgeSpan;
        private string text = DEFAULT_Text;
        private string toolTipText = DEFAULT_ToolTipText;
        private bool visible = DEFAULT_Visible;
        private bool enabled = DEFAULT_Enabled;
        private Color colorWellColor = DEFAULT_ColorWellColor;
        private ChildToolDisplayStyle childToolDisplayStyle = DEFAULT_ChildToolDisplayStyle;
        private ChildToolCheckBehavior childToolCheckBehavior = DEFAULT_ChildToolCheckBehavior;
        private string keyTip = DEFAULT_KeyTip;
        private int deserializedIndexOfLastToggledChildTool = -1;
        private const bool DEFAULT_UseAppearanceOfLastToggledChildTool = false;
        private bool useAppearanceOfLastToggledChildTool = DEFAULT_UseAppearanceOfLastToggledChildTool;
        private const bool DEFAULT_UseToolTipTextOfLastToggledChildTool = false;
        private bool useToolTipTextOfLastToggledChildTool = DEFAULT_UseToolTipTextOfLastToggledChildTool;
        
        #endregion Instance Vars

        #region Constructor

        /// <summary>
        /// Constructor for the RadialMenuTool class.
        /// </summary>
        public RadialMenuTool()
            : this(null)
        {
        }
        
        /// <summary>
        /// Constructor for the RadialMenuTool class that accepts the initial
        /// <see cref="KeyedSubObjectBase.Key"/> as a parameter.
        /// </summary>
        /// <param name="key">The <see cref="KeyedSubObjectBase.Key"/> of the <see cref="RadialMenuTool"/>.</param>
        public RadialMenuTool(string key)
            : base(key)
        {
            this.InitializeDefaults();
        }

        #endregion Constructor

        #region Deserialization Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="RadialMenuTool"/> class.
        /// </summary>
        /// <param name="info">The object that holds the serialized object data.</param>
        /// <param name="context">The contextual information about the source or destination .</param>
        protected RadialMenuTool(SerializationInfo info, StreamingContext context)
        {
            // Default member vars
            this.toolsVersion = int.MinValue;
            this.visiblePosition = DEFAULT_VisiblePosition;
            this.wedgeSpan = DEFAULT_WedgeSpan;
            this.text = DEFAULT_Text;
            this.toolTipText = DEFAULT_ToolTipText;
            this.visible = DEFAULT_Visible;
            this.enabled = DEFAULT_Enabled;
            this.colorWellColor = DEFAULT_ColorWellColor;
            this.childToolDisplayStyle = DEFAULT_ChildToolDisplayStyle;
            this.childToolCheckBehavior = DEFAULT_ChildToolCheckBehavior;
            this.keyTip = DEFAULT_KeyTip;
            this.deserializedIndexOfLastToggledChildTool = -1;

            // InitializeDefaults uses virtual defaults, so subclass values for Checkable and
            // ChildToolCheckBehavior apply before the stored entries overwrite them. Entries that
            // are missing keep these defaults.
            this.InitializeDefaults();

            // Entries are matched by name and unknown names are ignored, so data from other shapes
            // of this class still loads. The order of entries in the stream does not matter.
            SerializationInfoEnumerator enumerator = info.GetEnumerator();
            while (enumerator.MoveNext())
            {
                SerializationEntry entry = enumerator.Current;
                string name = entry.Name;
                switch (name)
                {
                    case "Tag":
                        Utils.DeserializeProperty(entry, ref this.tagValue);
                        break;
                    case "Key":
                        this.Key = Utils.DeserializeProperty(entry, this.Key);
                        break;
                    case "Checkable":
                        Utils.DeserializeProperty(entry, ref this.checkable);
                        break;
                    case "Checked":
                        Utils.DeserializeProperty(entry, ref this.isChecked);
                        break;
                    case "ChildToolCheckBehavior":
                        Utils.DeserializeProperty(entry, ref this.childToolCheckBehavior);
                        break;
                    case "ChildToolDisplayStyle":
                        Utils.DeserializeProperty(entry, ref this.childToolDisplayStyle);
                        break;
                    case "ChildToolRelativeOrigin":
                        Utils.DeserializeProperty(entry, ref this.childToolRelativeOrigin);
                        break;
                    case "DrillDownButtonEnabled":
                        Utils.DeserializeProperty(entry, ref this.drillDownButtonEnabled);
                        break;
                    case "Enabled":
                        Utils.DeserializeProperty(entry, ref this.enabled);
                        break;
                    case "KeyTip":
                        Utils.DeserializeProperty(entry, ref this.keyTip);
                        break;
                    case "LastToggledChildTool":
                        {
                            // A stored last-toggled child is kept only if it comes back as a
                            // RadialMenuTool. Otherwise the field keeps its default.
                            RadialMenuTool deserializedTool = Utils.DeserializeProperty(entry, typeof(RadialMenuTool), null) as RadialMenuTool;
                            if (deserializedTool == null)
                                break;
                            this.SetLastToggledChildTool(deserializedTool);
                        }
                        break;
                    case "Text":
                        Utils.DeserializeProperty(entry, ref this.text);
                        break;
                    case "Tools":
                        // The child collection is taken as stored. Its owner link and change
                        // handler are restored later in
                        // IDeserializationCallback.OnDeserialization.
                        Utils.DeserializeProperty(entry, ref this.tools);
                        break;
                    case "ToolSettings":
                        Utils.DeserializeProperty(entry, ref this.toolSettings);
                        break;
                    case "ToolTipText":
                        Utils.DeserializeProperty(entry, ref this.toolTipText);
                        break;
                    case "UseAppearanceOfLastToggledChildTool":
                        Utils.DeserializeProperty(entry, ref this.useAppearanceOfLastToggledChildTool);
                        break;
                    case "UseToolTipTextOfLastToggledChildTool":
                        Utils.DeserializeProperty(entry, ref this.useToolTipTextOfLastToggledChildTool);
                        break;
                    case "Visible":
                        Utils.DeserializeProperty(entry, ref this.visible);
                        break;
                    case "VisiblePosition":
                        Utils.DeserializeProperty(entry, ref this.visiblePosition);
                        break;
                    case "WedgeSpan":
                        Utils.DeserializeProperty(entry, ref this.wedgeSpan);
                        break;
                }
            }
        }

        #endregion Deserialization Constructor

        #region Base Class Overrides

        #region OnAddedToCollection

        /// <summary>
        /// Raises the <see cref="SubObjectBase.AddedToCollection"/> event. 
        /// </summary>
        /// <param name="primaryCollection">The collection the sub object is being added to.</param>
        protected override void OnAddedToCollection(KeyedSubObjectsCollectionBase primaryCollection)
        {
            base.OnAddedToCollection(primaryCollection);

            RadialMenuToolsCollection toolsCollection = primaryCollection as RadialMenuToolsCollection;
            RadialMenuTool parentTool = toolsCollection.ParentTool;

            if (this.ParentTool != null)
            {
                this.InitializeRadialMenu(parentTool.RadialMenu);
            }
        }

        #endregion // OnAddedToCollection

        #region OnRemovedFromCollection

        /// <summary>
        /// Raises the <see cref="SubObjectBase.RemovedFromCollection"/> event. 
        /// </summary>
        /// <param name="primaryCollection">The collection the sub object is being added to.</param>
        protected override void OnRemovedFromCollection(KeyedSubObjectsCollectionBase primaryCollection)
        {
            RadialMenuTool parentTool = this.ParentTool;

            // If the tool is being removed from its parent tool, and it happened
            // to be the last toggled child tool, be sure to null out the reference
            // to it just so we don't keep it alive indefinitely.
            if (null != parentTool && parentTool.LastToggledChildTool == this)
                parentTool.SetLastToggledChildTool(null);

            base.OnRemovedFromCollection(primaryCollection);

            // Detaching clears the menu for this tool and its whole subtree, because
            // InitializeRadialMenu recurses into the children.
            this.InitializeRadialMenu(null);
        }

        #endregion // OnRemovedFromCollection

        #region OnSubObjectPropChanged

        /// <summary>
        /// Called when a property of a sub object has changed.
        /// </summary>
        /// <param name="propChange">A <see cref="PropChangeInfo"/> containing information about the property being modified.</param>
        protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
        {
            if (this.tools != null && propChange.Source == this.tools)
            {
                // Any change from the child collection bumps ToolsVersion before the notification
                // goes out, so listeners see the new version.
                this.BumpToolsVersion();

                // Re raise the event with the Tools property id
                this.NotifyPropChange(ToolPropertyIds.Tools, propChange);
            }

            if (this.HasToolSettings && propChange.Source == this.toolSettings)
            {
                this.NotifyPropChange(PropertyIds.ToolSettings, propChange);
            }

            base.OnSubObjectPropChanged(propChange);
        }

        #endregion // OnSubObjectPropChanged

        #region ToString

        /// <summary>
        /// Returns a string value that describes the tool instance.
        /// </summary>
        /// <returns>The key and description where available.</returns>
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();

            string key = this.Key;
            if (!string.IsNullOrEmpty(key))
            {
                builder.Append("[");
                builder.Append(key);
                builder.Append("] ");
            }

            builder.Append(this.Text);

            // If the description is empty (but not null), just output the tool's type.
            if ( string.IsNullOrEmpty(builder.ToString().Trim()) )
                builder.Append( this.GetType().ToString() );

            return builder.ToString();
        }

        #endregion // ToString

        #endregion // RadialMenuTool Base Class Overrides

        #region Properties

        #region Internal / Private Properties

        #region BorderStyleResolved

        internal UIElementBorderStyle BorderStyleResolved
        {
            get
            {
                // Each resolved border style uses the tool's setting first, then the menu's, then
                // a fixed fallback: None for the main border and Solid for the inner and outer
                // borders.
                if ( this.HasToolSettings &&
                    this.ToolSettings.BorderStyle != UIElementBorderStyle.Default )
                    return this.ToolSettings.BorderStyle;

                if ( this.RadialMenu != null )
                    return this.RadialMenu.BorderStyleToolResolved;

                return UIElementBorderStyle.None;
            }
        }

        #endregion // BorderStyleResolved

        #region BorderStyleInnerResolved

        internal UIElementBorderStyle BorderStyleInnerResolved
        {
            get
            {
                // If the BorderStyleInner has been explicitly set on the tool, 
                // use it.
                if ( this.HasToolSettings &&
                    this.ToolSettings.BorderStyleInner != UIElementBorderStyle.Default )
                    return this.ToolSettings.BorderStyleInner;

                if ( this.RadialMenu != null )
                {
                    UIElementBorderStyle borderStyle = this.RadialMenu.BorderStyleToolInnerResolved;
                    if ( borderStyle != UIElementBorderStyle.Default )
                        return borderStyle;
                }

                // By default, draw the borders around the "inner" elements 
                // of a tool like the image and text using BorderStyle.Solid.
                return UIElementBorderStyle.Solid;
            }
        }

        #endregion // BorderStyleInnerResolved

        #region BorderStyleOuterResolved

        internal UIElementBorderStyle BorderStyleOuterResolved
        {
            get
            {
                // If the BorderStyleOuter has been explicitly set on the 
                // tool, use it.
                if ( this.HasToolSettings &&
                    this.ToolSettings.BorderStyleOuter != UIElementBorderStyle.Default )
                    return this.ToolSettings.BorderStyleOuter;

                if ( this.RadialMenu != null )
                {
                    UIElementBorderStyle borderStyle = this.RadialMenu.BorderStyleToolOuterResolved;
                    if ( borderStyle != UIElementBorderStyle.Default )
                        return borderStyle;
                }

                // By default, draw the borders around the "outer" elements 
                // of a tool like the upper-right drill-down button using 
                // BorderStyle.Solid.
                return UIElementBorderStyle.Solid;
            }
        }

        #endregion // BorderStyleOuterResolved

        #region CheckableDefault

        protected virtual bool CheckableDefault
        {
            get { return DEFAULT_Checkable; }
        }

        #endregion // CheckableDefault

        #region CheckedResolved

        internal bool CheckedResolved
        {
            // Checked can hold true while Checkable is false. The resolved value hides that state
            // instead of clearing it.
            get
            {
                // If the tool is not Checkable, it cannot be checked.
                if (!this.CheckableResolved)
                    return false;

                return this.isChecked;
            }
        }

        #endregion // CheckedResolved 

        #region CheckableResolved

        internal protected virtual bool CheckableResolved
        {
            get { return this.Checkable; }
        }

        #endregion // CheckableResolved 

        #region ChildToolCheckBehaviorDefault

        protected virtual ChildToolCheckBehavior ChildToolCheckBehaviorDefault
        {
            get { return DEFAULT_ChildToolCheckBehavior; }
        }

        #endregion ChildToolCheckBehaviorDefault

        #region ChildToolDisplayStyleResolved

        /// <summary>
        /// If Designer mode, this method always returns ChildToolDisplayStyle.DrillDown.  This way, the designer
        /// can see all the tools all the time, regardless of their checked state.
        /// </summary>
        internal ChildToolDisplayStyle ChildToolDisplayStyleResolved
        {
            get
            {
                // In the designer every tool drills down, so all child tools stay reachable
                // whatever their checked state.
                if (this.IsInDesignerMode)
                    return ChildToolDisplayStyle.DrillDown;

                return this.ChildToolDisplayStyle;
            }
        }

        #endregion // ChildToolDisplayStyleResolved

        #region DrawsFocusRect

        /// <summary>
        /// True if the target of a focus rect.  Settable, and
        /// invalidates the tool's UIElement when changed.
        /// </summary>
        internal bool DrawsFocusRect
        {
            get { return this.drawsFocusRect; }
            set
            {
                // Only a real change redraws the child elements of the tool's element.
                if ( this.drawsFocusRect == value )
                    return;

                this.drawsFocusRect = value;

                // Invalidate the tool's element
                UIElement toolElement = this.GetUIElement();
                if ( toolElement != null )
                    toolElement.DirtyChildElements( true );
            }
        }

        #endregion // DrawsFocusRect

        #region DrillDownButtonEnabledResolved

        internal bool DrillDownButtonEnabledResolved
        {
            get
            {
                if (this.DrillDownButtonEnabled != DefaultableBoolean.Default)
                    return this.DrillDownButtonEnabled == DefaultableBoolean.True;

                // Without an explicit setting the drill-down button is enabled for every tool
                // except a color well, which follows the tool's enabled state.
                return !this.IsColorWell || this.EnabledResolved;
            }
        }

        #endregion // DrillDownButtonEnabledResolved

        #region EnabledResolved

        internal bool EnabledResolved
        {
            get
            {
                // In the designer, always consider tools enabled.
                if (this.IsInDesignerMode)
                    return true;

                return this.Enabled;
            }
        }

        #endregion // EnabledResolved

        #region HasKeyBoardFocus
        
        internal bool HasKeyBoardFocus
        {
            get
            {
                UltraRadialMenu menu = this.RadialMenu;
                if ( menu == null )
                    return false;

                return menu.KeyboardFocusedTool == this;
            }
        }

        #endregion // HasKeyBoardFocus

        #region HasKeyboardFocusedTool

        internal bool HasKeyboardFocusedTool
        {
            get
            {
                UltraRadialMenu menu = this.RadialMenu;
                if ( menu == null )
                    return false;

                return this == menu.KeyboardFocusedTool;
            }
        }

        #endregion // HasKeyboardFocusedTool

        #region IsColorWell

        internal bool IsColorWell
        {
            get { return this is RadialMenuColorWellTool; }
        }

        #endregion // IsColorWell

        #region IsInDesignerMode

        /// <summary>
        /// True if the context is the IDE designer, false otherwise.
        /// </summary>
        internal bool IsInDesignerMode
        {
            get
            {
                UltraRadialMenu radialMenu = this.RadialMenu;

                return radialMenu != null && radialMenu.IsInDesignerMode;
            }
        }

        #endregion // IsInDesignerMode

        #region OrderedTools

        internal virtual System.Collections.Generic.List<RadialMenuTool> OrderedTools
        {
            get { return this.Tools.OrderedTools; }
        }

        #endregion // OrderedTools

        #region RadialMenu

        /// <summary>
        /// Returns the <see cref="UltraRadialMenu"/> instance containing the tool.
        /// </summary>
        /// <returns>The <see cref="UltraRadialMenu"/> instance containing the tool.</returns>
        internal UltraRadialMenu RadialMenu
        {
            get { return this.radialMenu; }
        }

        #endregion // RadialMenu

        #region ShowToolTipsResolved

        internal bool ShowToolTipsResolved
        {
            get
            {
                // The tool's value is used only when it has been explicitly set. Without a menu,
                // tooltips default to shown.
                if ( this.HasToolSettings &&
                    this.ToolSettings.ShouldSerializeShowToolTips() )
                {
                    return this.ToolSettings.ShowToolTips == DefaultableBoolean.True;
                }

                return this.RadialMenu == null || 
                    this.RadialMenu.ShowToolTipsResolved;
            }
        }

        #endregion // ShowToolTipsResolved

        #region ToolsVersion

        internal int ToolsVersion
        {
            get { return this.toolsVersion; }
        }

        #endregion // ToolsVersion

        #region ToolTipTextResolved

        internal virtual string ToolTipTextResolved
        {
            get
            {
                // Delegation follows the chain of last toggled children recursively. Without
                // delegation the tooltip falls back to Text when ToolTipText is null or empty.
                if ( this.UseToolTipTextOfLastToggledChildTool &&
                    this.LastToggledChildTool != null )
                    return this.LastToggledChildTool.ToolTipTextResolved;

                return string.IsNullOrEmpty(this.ToolTipText) ? this.Text : this.ToolTipText;
            }
        }

        #endregion // ToolTipTextResolved

        #region VisiblePositionResolved

        /// <summary>
        /// Returns the resolved <see cref="VisiblePosition"/> of the tool.
        /// </summary>
        internal int VisiblePositionResolved
        {
            get
            {
                // An explicit VisiblePosition wins. Otherwise the position is the wedge index the
                // menu computes within the owning center tool. The result is -1 when there is no
                // menu, no owner, or the tool is not found, since the out value is the only thing
                // returned.
                if (this.ShouldSerializeVisiblePosition())
                    return this.VisiblePosition;

                UltraRadialMenu radialMenu = this.RadialMenu;
                if (radialMenu == null)
                    return DEFAULT_VisiblePosition;

                // Find the parent center tool that is in charge of arranging this tool
                RadialMenuTool parentCenterTool = this.FindParentCenterTool();
                if (parentCenterTool == null)
                    return DEFAULT_VisiblePosition;

                WedgePlaceHolder[] placeHolders = radialMenu.BuildWedgePlaceHolders(parentCenterTool, false);

                int toolWedgeIndex = DEFAULT_VisiblePosition;

                radialMenu.TryGetWedgeIndexOfTool(this, placeHolders, out toolWedgeIndex);

                return toolWedgeIndex;
            }
        }

        #endregion // VisiblePositionResolved

        #region WedgeSpanResolved

        internal virtual int WedgeSpanResolved
        {
            get { return this.WedgeSpan; }
        }

        #endregion // WedgeSpanResolved

        #endregion // Internal / Private Properties 

        #region Public Properties

        #region Checkable

        /// <summary>
        /// Gets/sets whether the tool can be toggled between <see cref="Checked"/> and unchecked states.
        /// </summary>
        /// <seealso cref="Checked"/>
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_RadialMenuTool_P_Checkable")]
        public bool Checkable
        {
            get { return checkable; }
            set
            {
                if (checkable == value) return;

                checkable = value;
                NotifyPropChange(ToolPropertyIds.Checkable);
            }
        }

        /// <summary>
        /// Not intended to be called directly from code.
        /// </summary>
        /// <returns>False if the <see cref="Checkable"/> property is at its default value.  True otherwise.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeCheckable()
        {
            return !(checkable == CheckableDefault );
        }

        /// <summary>
        /// Not intended to be called directly from code.  Resets the <see cref="Checkable"/> property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetCheckable()
        {
            this.Checkable = this.CheckableDefault;
        }

        #endregion Checkable

        #region Checked

        /// <summary>
        /// Gets/sets whether the tool is checked in the UI.
        /// </summary>
        /// <seealso cref="Checkable"/>
        [LocalizedCategory("LC_Data")]
        [LocalizedDescription("LD_RadialMenuTool_P_Checked")]
        public bool Checked
        {
            get { return this.isChecked; }
            set
            {
                this.SetChecked(value, true);
            }
        }


        /// <summary>
        /// Not intended to be called directly from code.
        /// </summary>
        /// <returns>False if the <see cref="Checked"/> property is at its default value.  True otherwise.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeChecked()
        {
            return this.isChecked;
        }

        /// <summary>
        /// Not intended to be called directly from code.  Resets the <see cref="Checked"/> property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetChecked()
        {
            this.Checked = DEFAULT_Checked;
        }

        #endregion Checked

        #region ChildToolDisplayStyle

        /// <summary>
        /// Gets/sets a value determining how the child <see cref="RadialMenuTool"/> of 
        /// this <see cref="RadialMenuTool"/> are displayed.
        /// </summary>
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_RadialMenuTool_P_ChildToolDisplayStyle")]
        public ChildToolDisplayStyle ChildToolDisplayStyle
        {
            get { return this.childToolDisplayStyle; }
            set
            {
                if (childToolDisplayStyle == value)
                    return;

                RadialMenuUtilities.ValidateEnum("ChildToolDisplayStyle", typeof(ChildToolDisplayStyle), value);

                childToolDisplayStyle = value;

                this.NotifyPropChange(ToolPropertyIds.ChildToolDisplayStyle);
            }
        }

        /// <summary>
        /// Not intended to be called directly from code.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeChildToolDisplayStyle()
        {
            return !(this.childToolDisplayStyle == DEFAULT_ChildToolDisplayStyle);
        }

        /// <summary>
        /// Not intended to be called directly from code.  Resets the <see cref="ChildToolDisplayStyle"/> property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetChildToolDisplayStyle()
        {
            this.ChildToolDisplayStyle = DEFAULT_ChildToolDisplayStyle;
        }

        #endregion ChildToolDisplayStyle

        #region ChildToolCheckBehavior

        /// <summary>
        /// Gets/sets how many child <see cref="RadialMenuTool"/>s can be <see cref="Checked"/> at once.
        /// </summary>
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_RadialMenuTool_P_ChildToolCheckBehavior")]
        public ChildToolCheckBehavior ChildToolCheckBehavior
        {
            get { return this.childToolCheckBehavior; }
            set
            {
                if (childToolCheckBehavior == value)
                    return;

                RadialMenuUtilities.ValidateEnum("ChildToolCheckBehavior", typeof(ChildToolCheckBehavior), value);

                childToolCheckBehavior = value;

                this.NotifyPropChange(ToolPropertyIds.ChildToolCheckBehavior);
            }
        }

        /// <summary>
        /// Not intended to be called directly from code.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeChildToolCheckBehavior()
        {
            return !(this.childToolCheckBehavior == this.ChildToolCheckBehaviorDefault);
        }

        /// <summary>
        /// Not intended to be called directly from code.  Resets the <see cref="ChildToolCheckBehavior"/> property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetChildToolCheckBehavior()
        {
            this.ChildToolCheckBehavior = this.ChildToolCheckBehaviorDefault;
        }

        #endregion ChildToolCheckBehavior

        #region ChildToolRelativeOrigin

        /// <summary>
        /// Gets/sets how a drilled-down menu should be oriented in terms of this <see cref="RadialMenuTool"/>.
        /// </summary>
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_RadialMenuTool_P_ChildToolRelativeOrigin")]
        public ChildToolRelativeOrigin ChildToolRelativeOrigin
        {
            get { return this.childToolRelativeOrigin; }
            set
            {
                if (childToolRelativeOrigin == value)
                    return;

                RadialMenuUtilities.ValidateEnum("ChildToolRelativeOrigin", typeof(ChildToolRelativeOrigin), value);

                childToolRelativeOrigin = value;
                this.NotifyPropChange(ToolPropertyIds.ChildToolRelativeOrigin);
            }
        }

        /// <summary>
        /// Not intended to be called directly from code.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeChildToolRelativeOrigin()
        {
            return this.childToolRelativeOrigin != ChildToolRelativeOrigin.None;
        }

        /// <summary>
        /// Not intended to be called directly from code.  Resets the <see cref="ChildToolRelativeOrigin" /> property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetChildToolRelativeOrigin()
        {
            this.ChildToolRelativeOrigin = ChildToolRelativeOrigin.None;
        }

        #endregion ChildToolRelativeOrigin

        #region DrillDownButtonEnabled

        /// <summary>
        /// Determines whether <see cref="UltraRadialMenu"/> displays the drill-down button
        /// of a tool when its <see cref="Tools"/> collection is not empty.
        /// </summary>
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_RadialMenuTool_P_DrillDownButtonEnabled")]
        public DefaultableBoolean DrillDownButtonEnabled
        {
            get { return this.drillDownButtonEnabled; }
            set
            {
                if (this.drillDownButtonEnabled == value)
                    return;

                RadialMenuUtilities.ValidateEnum("DrillDownButtonEnabled", typeof(DefaultableBoolean), value);

                this.drillDownButtonEnabled = value;
                this.NotifyPropChange(ToolPropertyIds.DrillDownButtonEnabled);
            }
        }

        /// <summary>
        /// Not intended to be called directly from code.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeDrillDownButtonEnabled()
        {
            return this.drillDownButtonEnabled != DEFAULT_DrillDownButtonEnabled;
        }

        /// <summary>
        /// Not intended to be called directly from code.  Resets the <see cref="DrillDownButtonEnabled" /> property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetDrillDownButtonEnabled()
        {
            this.DrillDownButtonEnabled = DEFAULT_DrillDownButtonEnabled;
        }

        #endregion DrillDownButtonEnabled

        #region Enabled

        /// <summary>
        /// Gets/sets whether the tool is shown in a disabled state and unable to be clicked.
        /// </summary>
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_RadialMenuTool_P_Enabled")]
        public bool Enabled
        {
            get { return this.enabled; }
            set
            {
                if (this.enabled == value)
                    return;

                this.enabled = value;

                this.NotifyPropChange(ToolPropertyIds.Enabled);
            }
        }

        /// <summary>
        /// Not intended to be called directly from code.
        /// </summary>
        /// <returns>False if the <see cref="Enabled"/> property is at its default value.  True otherwise.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeEnabled()
        {
            return !this.enabled;
        }

        /// <summary>
        /// Not intended to be called directly from code.  Resets the <see cref="Enabled"/> property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetEnabled()
        {
            this.Enabled = DEFAULT_Enabled;
        }

        #endregion Enabled

        #region KeyTip

        /// <summary>
        /// Gets/sets the key that activates this tool.
        /// </summary>
        [LocalizedCategory("LC_Data")]
        [LocalizedDescription("LD_RadialMenuTool_P_KeyTip")]
        [System.ComponentModel.Localizable(true)]
        public string KeyTip
        {
            get { return this.keyTip; }
            set
            {
                // The value is normalized before the equality check, so two inputs that normalize
                // to the same value do not raise a change.
                RadialMenuUtilities.ValidateKeyTip(ref value);

                if (this.keyTip == value)
                    return;

                this.keyTip = value;
                NotifyPropChange(ToolPropertyIds.KeyTip);
            }
        }
        
        /// <summary>
        /// Not intended to be called directly from code.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeKeyTip()
        {
            return !String.IsNullOrEmpty(this.keyTip);
        }

        /// <summary>
        /// Not intended to be called directly from code.  Clears the <see cref="KeyTip"/> property.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetKeyTip()
        {
            this.KeyTip = DEFAULT_KeyTip;
        }

        #endregion KeyTip

        #region LastToggledChildTool

        /// <summary>
        /// Gets the last child <see cref="RadialMenuTool"/> that was toggled by a user.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public RadialMenuTool LastToggledChildTool
        {
            // The last toggled child is held through a WeakReference. A child that has been
            // dropped elsewhere can be collected, and this then returns null.
            get { return RadialMenuUtilities.GetWeakReferenceTarget( this.lastToggledChildTool ) as RadialMenuTool; }
        }

        #endregion LastToggledChildTool

        #region LastToggledChildToolIndex

        /// <summary>
        /// Gets/sets the index of the last child <see cref="RadialMenuTool"/> that was toggled by a user.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public int LastToggledChildToolIndex
        {
            get 
            {
                RadialMenuTool lastToggledTool = this.LastToggledChildTool;

                if (null == lastToggledTool) 
                    return -1;

                // This returns -1 when the last toggled tool is no longer in Tools, which is the
                // same value as having none.
                return this.Tools.IndexOf(lastToggledTool);
            }
            set
            {
                // Cache the index until the tools are deserialized
                this.deserializedIndexOfLastToggledChildTool = value;
            }
        }

        /// <summary>
        /// Not intended to be called directly from code.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeLastToggledChildToolIndex()
        {
            return this.LastToggledChildToolIndex != -1;
        }

        /// <summary>
        /// Not intended to be called directly from code.  Resets the <see cref="LastToggledChildToolIndex" /> property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetLastToggledChildToolIndex()
        {
            this.LastToggledChildToolIndex = -1;
        }

        #endregion LastToggledChildToolIndex

        #region ParentCollection

        /// <summary>
        /// Returns the parent <see cref="RadialMenuToolsCollection"/> the <see cref="RadialMenuTool"/> is in.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public RadialMenuToolsCollection ParentCollection
        {
            get { return this.PrimaryCollection as RadialMenuToolsCollection; }
        }

        #endregion // ParentCollection

        #region ParentTool

        /// <summary>
        /// Returns the parent <see cref="RadialMenuTool"/> of this tool.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public RadialMenuTool ParentTool
        {
            get
            {
                return this.ParentCollection == null ? null : this.ParentCollection.ParentTool;
            }
        }

        #endregion // ParentTool

        #region Text

        /// <summary>
        /// Gets or sets the text displayed on the <see cref="RadialMenuTool"/>.
        /// </summary>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_RadialMenuTool_P_Text")]
        public string Text
        {
            get { return this.text; }
            set
            {
                if (this.text == value)
                    return;

                this.text = value;

                this.NotifyPropChange(ToolPropertyIds.Text);
            }
        }

        /// <summary>
        /// Not intended to be called directly from code.
        /// </summary>
        /// <returns>False if the <see cref="Text"/> property is at its default value.  True otherwise.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeText()
        {
            return !string.IsNullOrEmpty(this.text);
        }

        /// <summary>
        /// Not intended to be called directly from code.  Resets the <see cref="Text"/> property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetText()
        {
            this.Text = DEFAULT_Text;
        }
        #endregion // Text

        #region Tools

        /// <summary>
        /// The <see cref="RadialMenuTool"/> object that contains a collection of child <see cref="RadialMenuTool"/> objects.
        /// </summary>
        [LocalizedCategory("LC_Data")]
        [LocalizedDescription("LD_RadialMenuTool_P_Tools")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Browsable(false)]
        public RadialMenuToolsCollection Tools
        {
            get
            {
                if (this.tools == null)
                {
                    // The collection is created on first read and subscribed to so that child
                    // changes bump the version and are re-raised as Tools changes.
                    this.tools = new RadialMenuToolsCollection(this);
                    this.tools.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                return this.tools;
            }
        }

        /// <summary>
        /// Returns true if the tool contains any child tools.
        /// </summary>
        /// <returns>True if the <see cref="Tools"/> collection has been created and is not empty; False otherwise.</returns>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        internal bool HasTools
        {
            // Checking the field directly avoids creating the collection just to ask whether it is
            // empty.
            get { return (this.tools != null && this.tools.Count > 0); }
        }

        /// <summary>
        /// Not intended to be called directly from code.
        /// </summary>
        /// <returns>False if the <see cref="Tools"/> property is at its default value.  True otherwise.</returns>
        protected internal bool ShouldSerializeTools()
        {
            return this.HasTools && this.Tools.ShouldSerialize();
        }

        /// <summary>
        /// Not intended to be called directly from code.  Resets the <see cref="Tools"/> property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetTools()
        {
            if (this.HasTools)
                this.Tools.Clear();
        }

        #endregion // Tools

        #region ToolSettings

        /// <summary>
        /// The <see cref="RadialMenuTool"/> object that contains settings for overriding the default behavior and appearance for all <see cref="RadialMenuTool"/> objects.
        /// </summary>
        [LocalizedCategory("LC_Data")]
        [LocalizedDescription("LD_RadialMenuTool_P_ToolSettings")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ToolSettings ToolSettings
        {
            get
            {
                if (this.toolSettings == null)
                {
                    // Settings start with no appearances and are bound to the menu's appearances
                    // when the tool is attached.
                    this.toolSettings = new ToolSettings( (AppearancesCollection)null );
                    this.toolSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                return this.toolSettings;
            }
        }

        /// <summary>
        /// Returns true if the <see cref="ToolSettings"/> object has been created.
        /// </summary>
        /// <returns>True if the <see cref="ToolSettings"/> object has been created; False otherwise.</returns>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        internal bool HasToolSettings
        {
            get { return this.toolSettings != null; }
        }

        /// <summary>
        /// Not intended to be called directly from code.
        /// </summary>
        /// <returns>False if the <see cref="ToolSettings"/> property is at its default value.  True otherwise.</returns>
        protected internal bool ShouldSerializeToolSettings()
        {
            return this.HasToolSettings && this.ToolSettings.ShouldSerialize();
        }

        /// <summary>
        /// Not intended to be called directly from code.  Resets the <see cref="ToolSettings"/> property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetToolSettings()
        {
            if (this.HasToolSettings)
                this.ToolSettings.Reset();
        }
        #endregion // ToolSettings

        #region ToolTipText

        /// <summary>
        /// Gets/sets the text that is shown in a <see cref="ToolTip"/> when a user hovers over a tool.
        /// </summary>
        [LocalizedCategory("LC_Data")]
        [LocalizedDescription("LD_RadialMenuTool_P_ToolTipText")]
        public string ToolTipText
        {
            get { return this.toolTipText; }
            set
            {
                if (this.toolTipText == value)
                    return;

                this.toolTipText = value;
                this.NotifyPropChange(ToolPropertyIds.ToolTipText);
            }
        }

        /// <summary>
        /// Not intended to be called directly from code.
        /// </summary>
        /// <returns>False if the <see cref="ToolTipText"/> property is at its default value.  True otherwise.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeToolTipText()
        {
            return this.toolTipText != DEFAULT_ToolTipText;
        }

        /// <summary>
        /// Not intended to be called directly from code.  Resets the <see cref="ToolTipText"/> property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetToolTipText()
        {
            this.ToolTipText = DEFAULT_ToolTipText;
        }

        #endregion ToolTipText

        #region UseAppearanceOfLastToggledChildTool

        /// <summary>
        /// Gets/sets whether the <see cref="AppearanceData"/> of this tool should be chosen from
        /// the child <see cref="RadialMenuTool"/> that was last toggled.
        /// </summary>
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_RadialMenuTool_P_UseAppearanceOfLastToggledChildTool")]
        public bool UseAppearanceOfLastToggledChildTool
        {
            get { return this.useAppearanceOfLastToggledChildTool; }
            set
            {
                if (this.useAppearanceOfLastToggledChildTool == value)
                    return;

                this.useAppearanceOfLastToggledChildTool = value;
                this.NotifyPropChange(ToolPropertyIds.UseAppearanceOfLastToggledChildTool);
            }
        }

        /// <summary>
        /// Not intended to be called directly from code.
        /// </summary>
        /// <returns>False if the <see cref="UseAppearanceOfLastToggledChildTool"/> property is at its default value.  True otherwise.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeUseAppearanceOfLastToggledChildTool()
        {
            return this.useAppearanceOfLastToggledChildTool != DEFAULT_UseAppearanceOfLastToggledChildTool;
        }

        /// <summary>
        /// Not intended to be called directly from code.  Resets the <see cref="UseAppearanceOfLastToggledChildTool"/> property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetUseAppearanceOfLastToggledChildTool()
        {
            this.UseAppearanceOfLastToggledChildTool = DEFAULT_UseAppearanceOfLastToggledChildTool;
        }

        #endregion UseAppearanceOfLastToggledChildTool

        #region UseToolTipTextOfLastToggledChildTool

        /// <summary>
        /// Gets/sets whether the <see cref="ToolTipText"/> of this tool should be chosen from
        /// the child <see cref="RadialMenuTool"/> that was last toggled.
        /// </summary>
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_RadialMenuTool_P_UseToolTipTextOfLastToggledChildTool")]
        public bool UseToolTipTextOfLastToggledChildTool
        {
            get { return this.useToolTipTextOfLastToggledChildTool; }
            set
            {
                if (this.useToolTipTextOfLastToggledChildTool == value)
                    return;

                this.useToolTipTextOfLastToggledChildTool = value;
                this.NotifyPropChange(ToolPropertyIds.UseToolTipTextOfLastToggledChildTool);
            }
        }

        /// <summary>
        /// Not intended to be called directly from code.
        /// </summary>
        /// <returns>False if the <see cref="UseToolTipTextOfLastToggledChildTool"/> property is at its default value.  True otherwise.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeUseToolTipTextOfLastToggledChildTool()
        {
            return this.useToolTipTextOfLastToggledChildTool != DEFAULT_UseToolTipTextOfLastToggledChildTool;
        }

        /// <summary>
        /// Not intended to be called directly from code.  Resets the <see cref="UseToolTipTextOfLastToggledChildTool"/> property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetUseToolTipTextOfLastToggledChildTool()
        {
            UseToolTipTextOfLastToggledChildTool = DEFAULT_UseToolTipTextOfLastToggledChildTool;
        }

        #endregion UseToolTipTextOfLastToggledChildTool

        #region Visible

        /// <summary>
        /// Gets/sets whether the tool is visible in the UI.
        /// </summary>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_RadialMenuTool_P_Visible")]
        public bool Visible
        {
            get { return this.visible; }
            set
            {
                if (this.visible == value)
                    return;

                this.visible = value;

                this.NotifyPropChange(ToolPropertyIds.Visible);
            }
        }

        /// <summary>
        /// Not intended to be called directly from code.
        /// </summary>
        /// <returns>False if the <see cref="Visible"/> property is at its default value.  True otherwise.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeVisible()
        {
            return !this.visible;
        }

        /// <summary>
        /// Not intended to be called directly from code.  Resets the <see cref="Visible"/> property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetVisible()
        {
            this.Visible = DEFAULT_Visible;
        }

        #endregion Visible

        #region VisiblePosition

        /// <summary>
        /// Determines where this tool is positioned among the wedges of the menu.
        /// </summary>
        [LocalizedCategory("LC_Layout")]
        [LocalizedDescription("LD_RadialMenuTool_P_VisiblePosition")]
        public int VisiblePosition
        {
            get { return this.visiblePosition; }
            set
            {
                if (this.visiblePosition == value)
                    return;

                this.visiblePosition = value;

                this.NotifyPropChange(ToolPropertyIds.VisiblePosition);
            }
        }

        /// <summary>
        /// Not intended to be called directly from code.
        /// </summary>
        /// <returns>False if the <see cref="VisiblePosition"/> property is at its default value.  True otherwise.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeVisiblePosition()
        {
            return this.visiblePosition != DEFAULT_VisiblePosition;
        }

        /// <summary>
        /// Not intended to be called directly from code.  Resets the <see cref="VisiblePosition"/> property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetVisiblePosition()
        {
            this.VisiblePosition = DEFAULT_VisiblePosition;
        }

        #endregion VisiblePosition

        #region WedgeSpan

        /// <summary>
        /// Determines how many wedge spaces this tool spans.  If you want more space in between visible tools,
        /// increase this property.
        /// </summary>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_RadialMenuTool_P_WedgeSpan")]
        public int WedgeSpan
        {
            get { return this.wedgeSpan; }
            set
            {
                if (this.wedgeSpan == value)
                    return;

                // WedgeSpan must be at least 1. A value of 0 or a negative value throws, and the
                // old value is kept.
                if (value < DEFAULT_WedgeSpan)
                    throw new ArgumentOutOfRangeException(RadialMenuUtilities.GetResourceString("LE_WedgeSpan_Cannot_Be_Less_Than_One"));

                this.wedgeSpan = value;

                this.NotifyPropChange(ToolPropertyIds.WedgeSpan);
            }
        }

        /// <summary>
        /// Not intended to be called directly from code.
        /// </summary>
        /// <returns>False if the <see cref="WedgeSpan"/> property is at its default value.  True otherwise.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeWedgeSpan()
        {
            return this.wedgeSpan != DEFAULT_WedgeSpan;
        }

        /// <summary>
        /// Not intended to be called directly from code.  Resets the <see cref="WedgeSpan"/> property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetWedgeSpan()
        {
            this.WedgeSpan = DEFAULT_WedgeSpan;
        }
        #endregion WedgeSpan

        #endregion Public Properties

        #endregion Properties

        #region Methods

        #region Private / Internal

        #region FireToolCheckedChangedEvent

        internal void FireToolCheckedChangedEvent()
        {
            if (this.radialMenu != null)
                this.radialMenu.FireEvent(RadialMenuEventIds.ToolCheckedChanged, new RadialMenuToolCheckedChangedEventArgs(this));
        }

        #endregion // FireToolCheckedChangedEvent 

        #region FireToolCheckedChangingEvent

        internal bool FireToolCheckedChangingEvent()
        {
            if (this.radialMenu != null)
            {
                RadialMenuToolCheckedChangingEventArgs e = new RadialMenuToolCheckedChangingEventArgs(this);
                this.radialMenu.FireEvent(RadialMenuEventIds.ToolCheckedChanging, e);

                // True means a handler cancelled the change. Without a menu nothing can cancel it.
                return e.Cancel;
            }

            return false;
        }

        #endregion // FireToolCheckedChangingEvent 

        #region FireToolClickEvent

        internal void FireToolClickEvent()
        {
            if (this.radialMenu != null)
                this.radialMenu.FireEvent(RadialMenuEventIds.ToolClick, new RadialMenuToolClickEventArgs(this));
        }

        #endregion // FireToolClickEvent

        #region BumpToolsVersion

        internal void BumpToolsVersion()
        {
            // The counter wraps from int.MaxValue back to int.MinValue instead of overflowing.
            // Readers should only compare versions for equality to detect a change, never for
            // order. For example, starting at int.MinValue, two bumps give int.MinValue + 2, and
            // one bump at int.MaxValue gives int.MinValue again.
            if (this.toolsVersion < int.MaxValue)
                this.toolsVersion++;
            else
                this.toolsVersion = int.MinValue;
        }

        #endregion // BumpToolsVersion

        #region CreateUIElement

        internal virtual RadialMenuToolUIElement CreateUIElement(int wedgeIndex, UltraRadialMenuFormUIElement parent)
        {
            return new RadialMenuToolUIElement(this, wedgeIndex, parent);
        }

        #endregion // CreateUIElement

        #region CreateImageAndTextUIElement

        internal virtual ImageAndTextUIElementEx CreateImageAndTextUIElement(InnerToolAreaUIElement parent)
        {
            return new ImageAndTextUIElementEx(parent);
        }

        #endregion // CreateImageAndTextUIElement 

        #region FindParentCenterTool

        internal RadialMenuTool FindParentCenterTool()
        {
            RadialMenuTool parentCenterTool = this.ParentTool;

            // Tools shown AsSiblingsWhenChecked place their children in the wedges of their own
            // parent. The walk continues past them to the tool that actually owns the ring. In
            // designer mode ChildToolDisplayStyleResolved is always DrillDown, so the walk stops
            // at the direct parent.
            while (parentCenterTool != null &&
                parentCenterTool.ChildToolDisplayStyleResolved == ChildToolDisplayStyle.AsSiblingsWhenChecked)
            {
                parentCenterTool = parentCenterTool.ParentTool;
            }

            return parentCenterTool;
        }

        #endregion // FindParentCenterTool

        #region FixupLastToggledChildTool

        internal void FixupLastToggledChildTool()
        {
            // The cached index is applied only if it falls inside the current Tools count. A
            // negative index, or one past the end, leaves it pending. For example, an index of 2
            // with 3 child tools resolves to the third tool and resets the cache to -1, while an
            // index of 3 does nothing. This method reads the tools field directly, so the Tools
            // collection must already exist when it is called.
            if (this.deserializedIndexOfLastToggledChildTool >= 0 &&
                this.deserializedIndexOfLastToggledChildTool < this.tools.Count)
            {
                this.SetLastToggledChildTool(this.tools[this.deserializedIndexOfLastToggledChildTool]);
                this.deserializedIndexOfLastToggledChildTool = -1;
            }
        }

        #endregion // FixupLastToggledChildTool

        #region GetObjectData

        /// <summary>
        /// Populates a <see cref="SerializationInfo"/> with the data needed to serialize the target object.
        /// </summary>
        /// <param name="info">The <see cref="SerializationInfo"/> to be populated with data.</param>
        /// <param name="context">The destination (see <see cref="StreamingContext"/>) for this serialization.</param>
        [SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if ( this.ShouldSerializeTag() )
                Utils.SerializeProperty(info, "Tag", this.Tag);

            if (ShouldSerializeKey())
                Utils.SerializeProperty(info, "Key", this.Key);

            if (ShouldSerializeCheckable())
                Utils.SerializeProperty(info, "Checkable", this.Checkable);

            if (ShouldSerializeChecked())
                Utils.SerializeProperty(info, "Checked", this.Checked);

            if (ShouldSerializeChildToolCheckBehavior())
                Utils.SerializeProperty(info, "ChildToolCheckBehavior", this.ChildToolCheckBehavior);

            if (ShouldSerializeChildToolDisplayStyle())
                Utils.SerializeProperty(info, "ChildToolDisplayStyle", this.ChildToolDisplayStyle);

            if (ShouldSerializeChildToolRelativeOrigin())
                Utils.SerializeProperty(info, "ChildToolRelativeOrigin", this.ChildToolRelativeOrigin);

            if (ShouldSerializeDrillDownButtonEnabled())
                Utils.SerializeProperty(info, "DrillDownButtonEnabled", this.DrillDownButtonEnabled);

            if (ShouldSerializeEnabled())
                Utils.SerializeProperty(info, "Enabled", this.Enabled);

            if (ShouldSerializeKeyTip())
                Utils.SerializeProperty(info, "KeyTip", this.KeyTip);

            // The last toggled child is written as the tool itself rather than as an index, and it
            // is written whenever one exists.
            if (this.LastToggledChildTool != null)
                Utils.SerializeProperty(info, "LastToggledChildTool", this.LastToggledChildTool);

            if (ShouldSerializeText())
                Utils.SerializeProperty(info, "Text", this.Text);

            if (ShouldSerializeTools())
                Utils.SerializeProperty(info, "Tools", this.Tools);

            if (ShouldSerializeToolSettings())
                Utils.SerializeProperty(info, "ToolSettings", this.ToolSettings);

            if (ShouldSerializeToolTipText())
                Utils.SerializeProperty(info, "ToolTipText", this.ToolTipText);

            if (ShouldSerializeUseAppearanceOfLastToggledChildTool())
                Utils.SerializeProperty(info, "UseAppearanceOfLastToggledChildTool", this.UseAppearanceOfLastToggledChildTool );

            if (ShouldSerializeUseToolTipTextOfLastToggledChildTool())
                Utils.SerializeProperty(info, "UseToolTipTextOfLastToggledChildTool", this.UseToolTipTextOfLastToggledChildTool);

            if (ShouldSerializeVisible())
                Utils.SerializeProperty(info, "Visible", this.Visible);

            if (ShouldSerializeVisiblePosition())
                Utils.SerializeProperty(info, "VisiblePosition", this.VisiblePosition);

            if (ShouldSerializeWedgeSpan())
                Utils.SerializeProperty(info, "WedgeSpan", this.WedgeSpan);
        }

        #endregion // GetObjectData

        #region FindToolsByKey

        private static void FindToolsByKey(string key, RadialMenuToolsCollection tools, List<RadialMenuTool> list)
        {
            // The key is matched at each level before recursing, so results come in
            // breadth-per-level order: this level's match first, then the matches inside each
            // child in collection order. A tool appears once for each level that contains the key.
            if (tools.Exists(key))
                list.Add(tools[key]);

            foreach (RadialMenuTool tool in tools)
            {
                if (tool.HasTools)
                    FindToolsByKey(key, tool.Tools, list);
            }
        }

        #endregion // FindToolsByKey 

        #region InitializeDefaults

        private void InitializeDefaults()
        {
            // Default member vars
            this.checkable = this.CheckableDefault;
            // Called by both constructors so that subclass overrides of the defaults take effect.
            this.childToolCheckBehavior = this.ChildToolCheckBehaviorDefault;
        }

        #endregion // InitializeDefaults

        #region InitializeRadialMenu

        internal virtual void InitializeRadialMenu(UltraRadialMenu radialMenu)
        {
            // The menu reference is assigned to the whole subtree. Events, appearance resolution,
            // designer-mode checks and GetUIElement all rely on it and do nothing, or fall back to
            // defaults, while it is null.
            this.radialMenu = radialMenu;
            AppearancesCollection appearances = radialMenu != null ? radialMenu.Appearances : null;

            // Reading ToolSettings always creates the settings object, so every tool that passes
            // through here ends up with non-null settings. HasToolSettings is then true even when
            // nothing was set.
            this.ToolSettings.InitializeAppearances(appearances);

            if (this.HasTools)
            {
                foreach (RadialMenuTool tool in this.Tools)
                    tool.InitializeRadialMenu(radialMenu);
            }
        }

        #endregion // InitializeRadialMenu 

        #region IsDescendantOf

        internal bool IsDescendantOf(RadialMenuTool tool)
        {
            if (null == tool)
                return false;

            for (RadialMenuTool parent = this.ParentTool; parent != null; parent = parent.ParentTool)
            {
                if (tool == parent)
                    return true;
            }

            return false;
        }

        #endregion IsDescendantOf

        #region OnDeserialization

        /// <summary>
        /// Called when the tool is deserialized.
        /// </summary>
        protected virtual void OnDeserialization()
        {
        }

        #endregion // OnDeserialization 

        #region PerformDrillDown

        internal void PerformDrillDown(bool byKeyTip = false)
        {
            if (null != this.radialMenu)
                this.radialMenu.PerformDrillDown(this, byKeyTip);
        }

        #endregion // PerformDrillDown 

        #region PerformToggle

        internal void PerformToggle()
        {
            // This call applies sibling rules, fires events, and counts as user-initiated, so
            // under the One behavior it cannot uncheck the only checked tool.
            this.SetChecked(!this.isChecked, true, true, true);
        }

        #endregion // PerformToggle 

        #region PerformToolClick

        internal protected virtual void PerformToolClick()
        {
            // In the designer a click fires only the Click event and never toggles the checked
            // state.
            if (this.IsInDesignerMode)
            {
                this.FireToolClickEvent();
                return;
            }

            // Toggling comes before the Click event, so Click handlers see the new checked state.
            if (this.CheckableResolved)
                this.PerformToggle();

            this.FireToolClickEvent();
        }

        #endregion // PerformToolClick 

        #region ResolveAppearance

        internal void ResolveAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
        {
            UltraRadialMenu radialMenu = this.RadialMenu;
            if ( radialMenu != null )
                radialMenu.ResolveToolAppearance( this, ref appearance, ref requestedProps );
        }

        #endregion // ResolveAppearance 

        #region SetChecked

        /// <summary>
        /// This is the check path used by user interaction. synchParentToolIfNeeded decides whether
        /// the parent's ChildToolCheckBehavior is applied to siblings and whether the change is
        /// reported up to the parent through SynchToParent. isUserInitiated decides whether the One
        /// rule may block an uncheck and whether the last toggled child is updated.
        /// </summary>
        internal virtual void SetChecked(bool newCheckedState, bool fireEvents, bool synchParentToolIfNeeded, bool isUserInitiated)
        {
            // Do nothing if already in the desired state
            if (this.isChecked == newCheckedState)
                return;

            // Check the behavior of toggled tool
            RadialMenuTool parentRadialMenuTool = this.ParentTool;
            ChildToolCheckBehavior toolCheckBehavior = parentRadialMenuTool == null
                ? ChildToolCheckBehavior.Any
                : parentRadialMenuTool.ChildToolCheckBehavior;

            // When exactly one child tool must be checked, a user cannot uncheck the checked tool.
            if (isUserInitiated && synchParentToolIfNeeded && !newCheckedState && toolCheckBehavior == ChildToolCheckBehavior.One)
                return;

            if (fireEvents)
            {
                bool cancel = this.FireToolCheckedChangingEvent();
                if (cancel)
                    return;
            }

            this.isChecked = newCheckedState;

            // Update the LastToggleChildChildTool iff the tool was toggled by user action.
            if (isUserInitiated && !synchParentToolIfNeeded && null != parentRadialMenuTool)
                parentRadialMenuTool.SetLastToggledChildTool(this);

            //  Enforce the tool check behavior for child tools
            if (synchParentToolIfNeeded)
            {
                switch (toolCheckBehavior)
                {
                    // Any implies that any combination of checked/unchecked is allowed so do nothing.
                    case ChildToolCheckBehavior.Any:
                        break;
                    // One (1) or OneOrNone(0..1) both imply mutual exclusivity.  Uncheck all the 
                    // other tools to make sure only one is ever checked.
                    case ChildToolCheckBehavior.One:
                    case ChildToolCheckBehavior.OneOrNone:
                        // Siblings are cleared only when this tool becomes checked. An uncheck
                        // never touches siblings, so OneOrNone can end with nothing checked. Each
                        // sibling goes through the public SetChecked with events, so any sibling's
                        // CheckedChanging handler can cancel its own uncheck.
                        if (this.isChecked)
                        {
                            // Reaching this case requires a parent, because a tool without a
                            // parent resolves to Any, so parentRadialMenuTool is not null here.
                            foreach (RadialMenuTool tool in parentRadialMenuTool.Tools)
                            {
                                if (tool != this)
                                {
                                    tool.SetChecked(false, true);
                                }
                            }
                        }
                        break;
                }
            }

            // The property change notification is sent even when the tool is not Checkable. Only
            // the CheckedChanged event below depends on CheckableResolved, while CheckedChanging
            // above fires regardless.
            this.NotifyPropChange(ToolPropertyIds.Checked);

            if (this.CheckableResolved && fireEvents)
                this.FireToolCheckedChangedEvent();

            // Parent synchronization runs last, after siblings have been updated and events
            // raised. The parent therefore sees the final sibling state.
            if ( synchParentToolIfNeeded )
                this.SynchToParent( ToolPropertyIds.Checked, fireEvents, isUserInitiated );
        }
        
        /// <summary>
        /// Sets the <see cref="RadialMenuTool"/> to the specified state. Also
        /// manages the state of sibling tools as needed.
        /// </summary>
        /// <param name="newCheckedState">True to make this tool checked, false to uncheck it.</param>
        /// <param name="fireEvents">True to fire the toggling events, false to do this silently.</param>
        public virtual void SetChecked(bool newCheckedState, bool fireEvents)
        {
            // Do nothing if already in the desired state
            if (this.isChecked == newCheckedState)
                return;

            // Check the behavior of toggled tool
            RadialMenuTool parentRadialMenuTool = this.ParentTool;
            ChildToolCheckBehavior toolCheckBehavior = parentRadialMenuTool == null
                ? ChildToolCheckBehavior.Any
                : parentRadialMenuTool.ChildToolCheckBehavior;

            // Fire the events checked changing event
            if (fireEvents)
            {
                bool cancel = this.FireToolCheckedChangingEvent();
                if (cancel)
                    return;
            }

            this.isChecked = newCheckedState;

            //  Enforce the tool check behavior for child tools
            switch (toolCheckBehavior)
            {
                // Any implies that any combination of checked/unchecked is allowed so do nothing.
                case ChildToolCheckBehavior.Any:
                    break;
                // One (1) or OneOrNone(0..1) both imply mutual exclusivity.  Uncheck (but don't raise events
                // or update who's been last toggled) all the other tools to make sure only one is every checked.
                case ChildToolCheckBehavior.One:
                case ChildToolCheckBehavior.OneOrNone:
                    if (this.isChecked)
                    {
                        // A tool without a parent resolves to Any, so this loop only runs when
                        // parentRadialMenuTool exists.
                        foreach (RadialMenuTool tool in parentRadialMenuTool.Tools)
                        {
                            if (tool != this)
                                tool.isChecked = false;
                        }
                    }
                    break;
            }

            if (null != parentRadialMenuTool)
                parentRadialMenuTool.SetLastToggledChildTool(this);

            this.NotifyPropChange(ToolPropertyIds.Checked);

            if (this.CheckableResolved && fireEvents)
                this.FireToolCheckedChangedEvent();
        }

        #endregion // SetChecked 

        #region SetLastToggledChildTool

        internal void SetLastToggledChildTool(RadialMenuTool tool)
        {
            // A WeakReference is created even for null. The getter then yields null, which is how
            // the stored child gets cleared.
            this.lastToggledChildTool = new WeakReference(tool);
        }

        #endregion // SetLastToggledChildTool  

        #region SynchFromChild

        internal virtual void SynchFromChild(RadialMenuTool childTool, ToolPropertyIds propertyId, bool fireEvents, bool isUserInitiated)
        {
            if (propertyId == ToolPropertyIds.Checked)
            {
                // Only need to check behavior when user initiated.
                if (isUserInitiated)
                {
                    this.SetLastToggledChildTool(childTool);
                }
            }
        }

        #endregion // SynchFromChild 

        #region SynchToParent

        internal virtual void SynchToParent(ToolPropertyIds propertyId, bool fireEvents, bool isUserInitiated)
        {
            // Get the parent of this tool
            RadialMenuTool parentTool = this.ParentTool;

            // If there is no parent, stop because we are as high up the hierarchy as we can go.
            if (null == parentTool)
                return;

            parentTool.SynchFromChild(this, propertyId, fireEvents, isUserInitiated);
        }
        #endregion // SynchToParent

        #region ShouldShowDrillDownButton

        internal virtual bool ShouldShowDrillDownButton()
        {
            UltraRadialMenu menu = this.RadialMenu;

            // In the designer, the child tools are always shown.
            if (menu != null && menu.IsInDesignerMode)
                return true;

            ChildToolDisplayStyle style = this.ChildToolDisplayStyleResolved;

            switch (style)
            {
                case ChildToolDisplayStyle.None:
                case ChildToolDisplayStyle.AsSiblingsWhenChecked:
                    return false;

                case ChildToolDisplayStyle.DrillDown:
                default:
                    // The drill-down button needs at least one visible child. An unset or empty
                    // Tools collection hides it without creating the collection.
                    return this.tools != null && this.tools.VisibleToolCount > 0;
            }
        }

        #endregion // ShouldShowDrillDownButton

        #region ShouldShowImageAndText

        internal virtual bool ShouldShowImageAndText()
        {
            return true;
        }

        #endregion // ShouldShowImageAndText 

        #region ShouldShowColorWellInner

        internal virtual bool ShouldShowColorWellInner()
        {
            return false;
        }

        #endregion // ShouldShowColorWellInner  

        #region ShouldShowOuterColorWell

        internal virtual bool ShouldShowOuterColorWell()
        {
            return false;
        }

        #endregion // ShouldShowOuterColorWell

        #endregion // Private /  Internal Methods

        #region Public Methods

        #region FindAncestor

        /// <summary>
        /// Searches the members of the tools collection that contains the specified tool
        /// for a child tool item of the specified type.
        /// </summary>
        /// <param name="type">The type of tool object to search for.</param>
        public RadialMenuTool FindAncestor(Type type)
        {
            RadialMenuTool parent = this.ParentTool;
            for (; parent != null; parent = parent.ParentTool)
            {
                if (type.IsAssignableFrom(parent.GetType()))
                    return parent;
            }

            return null;
        }

        #endregion // FindAncestor

        #region FindRootTool

        /// <summary>
        /// Finds the root tool for the current tool.  If the current tool is a root tool, this method returns the current tool.
        /// </summary>
        /// <returns>A <see cref="RadialMenuTool"/> that has <see cref="ParentTool"/> equal to null.</returns>
        public RadialMenuTool FindRootTool()
        {
            RadialMenuTool tool = this;

            while (tool.ParentTool != null)
                tool = tool.ParentTool;

            return tool;
        }

        #endregion // FindRootTool

        #region FindToolByKey

        /// <summary>
        /// Returns the first member of the hierarchy within the tool that contains the specified key.
        /// </summary>
        /// <param name="key">The key to search for.</param>
        public RadialMenuTool FindToolByKey(string key)
        {
            RadialMenuToolsCollection tools = this.Tools;
            List<RadialMenuTool> list = new List<RadialMenuTool>();

            // Reading Tools here creates the child collection if it does not exist yet.
            FindToolsByKey(key, tools, list);

            // Returns null when nothing matches. Otherwise it returns the match nearest the top,
            // following the order described for the recursive search.
            return list.Count > 0 ? list[0] : null;
        }

        #endregion // FindToolByKey

        #region FindToolsByKey

        /// <summary>
        /// Returns every member of the hierarchy within the tool instance that contains the specified key.
        /// </summary>
        /// <param name="key">The key to search for.</param>
        public IEnumerable<RadialMenuTool> FindToolsByKey(string key)
        {
            RadialMenuToolsCollection tools = this.Tools;
            List<RadialMenuTool> list = new List<RadialMenuTool>();

            FindToolsByKey(key, tools, list);

            return list;
        }

        #endregion // FindToolsByKey

        #region GetUIElement

        /// <summary>
        /// Returns the <see cref="UIElement"/> for the specified <see cref="RadialMenuTool"/> item.
        /// </summary>
        public UIElement GetUIElement()
        {
            UltraRadialMenu radialMenu = this.RadialMenu;
            if (radialMenu == null)
                return null;

            // The tool element is searched beneath the pop-up form's main element. Null means the
            // form has no element tree yet or the tool is not displayed.
            UIElement mainElement = ((IUltraControlElement)radialMenu.RadialMenuForm).MainUIElement;

            if (mainElement == null)
                return null;

            return mainElement.GetDescendant( typeof( RadialMenuToolUIElement ), this );
        }

        #endregion // GetUIElement

        #region Reset

        /// <summary>
        /// Resets properties to their default values.
        /// </summary>
        public virtual void Reset()
        {
            this.ResetTag();
            this.ResetCheckable();
            this.ResetChecked();
            this.ResetChildToolCheckBehavior();
            this.ResetChildToolDisplayStyle();
            this.ResetChildToolRelativeOrigin();
            this.ResetDrillDownButtonEnabled();
            this.ResetEnabled();
            this.ResetKeyTip();
            // Resetting the index only clears the pending cached value. A last toggled child that
            // is already resolved is kept.
            this.ResetLastToggledChildToolIndex();
            this.ResetText();
            // Clearing removes the children. The removal path also clears the last-toggled
            // reference.
            this.ResetTools();
            this.ResetToolSettings();
            this.ResetToolTipText();
            this.ResetVisible();
            this.ResetVisiblePosition();
            this.ResetWedgeSpan();
            this.ResetUseAppearanceOfLastToggledChildTool();
            this.ResetUseToolTipTextOfLastToggledChildTool();
        }

        #endregion // Reset

        #region ShouldSerialize

        /// <summary>
        /// Not intended to be called directly from code.
        /// </summary>
        /// <returns>False if all the properties are at their default values.  True otherwise.</returns>
        public virtual bool ShouldSerialize()
        {
            return this.ShouldSerializeHelper( false );
        }

        internal virtual bool ShouldSerializeHelper( bool typeConverter = false )
        {
            bool shouldSerializeKey = false;
            // Key is skipped for the type converter because it already travels as a constructor
            // argument.
            if ( !typeConverter )
                shouldSerializeKey = this.ShouldSerializeKey();

            // The result is true as soon as any single property differs from its default.
            // LastToggledChildToolIndex counts here through the index, while binary serialization
            // stores the tool itself.
            return shouldSerializeKey ||
                this.ShouldSerializeTag() ||
                this.ShouldSerializeCheckable() ||
                this.ShouldSerializeChecked() ||
                this.ShouldSerializeChildToolCheckBehavior() ||
                this.ShouldSerializeChildToolDisplayStyle() ||
                this.ShouldSerializeChildToolRelativeOrigin() ||
                this.ShouldSerializeDrillDownButtonEnabled() ||
                this.ShouldSerializeEnabled() ||
                this.ShouldSerializeKeyTip() ||
                this.ShouldSerializeLastToggledChildToolIndex() ||
                this.ShouldSerializeText() ||
                this.ShouldSerializeTools() ||
                this.ShouldSerializeToolSettings() ||
                this.ShouldSerializeToolTipText() ||
                this.ShouldSerializeVisible() ||
                this.ShouldSerializeVisiblePosition() ||
                this.ShouldSerializeWedgeSpan() ||
                this.ShouldSerializeUseAppearanceOfLastToggledChildTool() ||
                this.ShouldSerializeUseToolTipTextOfLastToggledChildTool();
        }

        #endregion // ShouldSerialize

        #region Toggle

        /// <summary>
        /// Toggles the <see cref="Checked"/> state of the tool.
        /// </summary>
        public void Toggle()
        {
            // Toggle does nothing when the tool is not checkable, and it goes through the public
            // SetChecked path via the Checked setter.
            if (CheckableResolved)
                this.Checked = !this.Checked;
        }

        #endregion // Toggle

        #endregion // Public Methods

        #region ISerializable Implementation and Deserialization Constructor

        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            this.GetObjectData(info, context);
        }

        void IDeserializationCallback.OnDeserialization(object sender)
        {
            // Deserialized tools come back without an owner link or change handler. Both are
            // reattached here, because the collection was produced by the formatter rather than by
            // the Tools getter.
            if ( this.tools != null )
            {
                this.tools.Initialize( this.tools.Count, this );
                this.tools.SubObjectPropChanged += this.SubObjectPropChangeHandler;                
            }

            if ( this.toolSettings != null )
                this.toolSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;

            // Subclasses receive their hook only after the child collection has been reattached.
            this.OnDeserialization();
        }

        #endregion // ISerializable Implementation and Deserialization Constructor 

        #endregion // Methods

        #region RadialMenuToolTypeConverter

        /// <summary>
        /// Clas used by the Visual Studio Designer to generate the code to re-create tools on a form/control.
        /// </summary>
        public sealed class RadialMenuToolTypeConverter : ExpandableObjectConverter
        {
            #region CanConvertTo

            public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
            {
                if (destinationType == typeof(InstanceDescriptor))
                    return true;

                return base.CanConvertTo(context, destinationType);
            }

            #endregion // CanConvertTo

            #region ConvertTo

            public override object ConvertTo( ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType )
            {
                // A null destination type is rejected before any conversion is tried.
                if ( destinationType == null )
                    throw new ArgumentNullException( SR.GetString( "LE_ArgumentNullException_20" ) );

                if ( destinationType == typeof( InstanceDescriptor ) && value is RadialMenuTool )
                {
                    RadialMenuTool toolInst = (RadialMenuTool)value;

                    ConstructorInfo ctor;

                    bool shouldSerializeKey = toolInst.ShouldSerializeKey();
                    List<Type> ctorParamTypes = new List<Type>();
                    List<object> ctorParamValues = new List<object>();
                    if ( shouldSerializeKey )
                    {
                        ctorParamTypes.Add( typeof( string ) );
                        ctorParamValues.Add( toolInst.Key );
                    }
                    
                    // With a Key the string constructor is used, and without one the parameterless
                    // constructor is used. A subclass lacking the matching constructor gets a null
                    // ctor here and falls through to the base conversion.
                    ctor = toolInst.GetType().GetConstructor( ctorParamTypes.ToArray() );

                    if ( null != ctor )
                    {
                        // The third InstanceDescriptor argument marks the description as complete
                        // when only the Key needs the constructor. In that case no property
                        // assignments are generated. Passing true to ShouldSerializeHelper leaves
                        // Key out, because the constructor argument already carries it.
                        bool shouldSerializeProps = !toolInst.ShouldSerializeHelper( true );
                        return new InstanceDescriptor( ctor, ctorParamValues.ToArray(), shouldSerializeProps );
                    }
                }

                return base.ConvertTo( context, culture, value, destinationType );
            }

            #endregion // ConvertTo
        }

        #endregion // RadialMenuToolTypeConverter
    }
}
