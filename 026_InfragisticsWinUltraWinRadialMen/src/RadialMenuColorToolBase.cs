using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Runtime.Serialization;
using Infragistics.Win.UltraWinRadialMenu.Internal;
using System.Reflection;
using System.Security.Permissions;

namespace Infragistics.Win.UltraWinRadialMenu
{

    /// <summary>
    /// Custom implementation of <see cref="RadialMenuTool"/> which adds support for the <see cref="Color"/>.
    /// </summary>
    /// <remarks>
    /// <para class="body">
    /// This implementation adds the <see cref="Color"/> property and acts as the base for two additional implementations
    /// <see cref="RadialMenuColorWellTool"/> and <see cref="RadialMenuColorTool"/>.  Each of those elements
    /// represent color options in a menu which can participate in hierarchical color ranges.  <see cref="RadialMenuColorWellTool"/>
    /// is represented as a 'well' of colors in an outer color ring and an inner 'color preview' ring which are synchronized
    /// together when the <see cref="Color"/> of a control is changed.  <see cref="RadialMenuColorTool"/> renders the color in
    /// the inner 'color preview' ring only.
    /// </para>
    /// </remarks>
    /// <seealso cref="RadialMenuColorWellTool"/>
    /// <seealso cref="RadialMenuColorTool"/>
    [TypeConverter(typeof(RadialMenuColorToolBase.RadialMenuColorToolBaseTypeConverter))]
    abstract public class RadialMenuColorToolBase : RadialMenuTool
    {
        #region Nested type RadialMenuColorToolBaseTypeConverter

        /// <summary>
        /// Custom TypeConverter to support serialization
        /// </summary>
        public sealed class RadialMenuColorToolBaseTypeConverter : ExpandableObjectConverter
        {
            public override bool CanConvertTo(System.ComponentModel.ITypeDescriptorContext context, Type destinationType)
            {
                // Saying yes to InstanceDescriptor makes the form designer write out a constructor
                // call for the tool.
                if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
                    return true;

                return base.CanConvertTo(context, destinationType);
            }

            public override object ConvertTo(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
            {
                if (destinationType == null)
                    throw new ArgumentNullException(Infragistics.Shared.SR.GetString("LE_ArgumentNullException_20"));

                if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor) && value is RadialMenuColorToolBase)
                {
                    RadialMenuColorToolBase toolBase = (RadialMenuColorToolBase)value;

                    bool shouldSerializeKey = toolBase.ShouldSerializeKey();
                    bool shouldSerializeColor = toolBase.ShouldSerializeColor();

                    // constructor signature; also a 'matching' list of args
                    List<Type> constructorTypes = new List<Type>();
                    List<object> argList = new List<object>();

                    // Adhere to the constructors used to serialize - refer to public constructors in the class for the corresponding

                    if (shouldSerializeKey)
                    {
                        // Arguments are added in key, colour order to match the public constructor
                        // overloads; if no matching constructor is found, the base converter
                        // handles the value.
                        constructorTypes.Add(typeof(String));
                        argList.Add(toolBase.Key);
                    }

                    if (shouldSerializeColor)
                    {
                        constructorTypes.Add(typeof(Color));
                        argList.Add(toolBase.Color);
                    }

                    ConstructorInfo cInfo = toolBase.GetType().GetConstructor(constructorTypes.ToArray());

                    if (null != cInfo)
                    {
                        // The descriptor is complete only when nothing apart from the constructor
                        // arguments needs serializing; the colour is left out of that check
                        // because it already goes through the constructor.
                        bool isComplete = false == toolBase.ShouldSerializeHelper(true);
                        return new InstanceDescriptor(cInfo, argList.ToArray(), isComplete);
                    }
                }

                return (base.ConvertTo(context, culture, value, destinationType));
            }
        }

        #endregion //TypeConverter

        #region Constructors

        /// <summary>
        /// Initializes a new instance of <see cref="RadialMenuColorToolBase"/> class.
        /// </summary>
        /// <param name="key">specifies the key that indentifies the item</param>
        public RadialMenuColorToolBase(string key) : this(key, RadialMenuColorToolBase.DEFAULT_Color) { }

        /// <summary>
        /// Initializes a new instance of <see cref="RadialMenuColorToolBase"/> class.
        /// </summary>
        public RadialMenuColorToolBase() : this(null, RadialMenuColorToolBase.DEFAULT_Color) { }

        /// <summary>
        /// Initializes a new instance of <see cref="RadialMenuColorToolBase"/> class.
        /// </summary>
        /// <param name="color">specifies the color of the item</param>
        public RadialMenuColorToolBase(Color color) : this(null, color) { }

        /// <summary>
        /// Initializes a new instance of <see cref="RadialMenuColorToolBase"/> class.
        /// </summary>
        /// <param name="key">specifies the key that indentifies the item</param>
        /// <param name="color">specifies the color of the item</param>
        public RadialMenuColorToolBase(string key, System.Drawing.Color color) : base(key) { this.color = color; }

        /// <summary>
        /// Initializes a new instance of the class with serialized data.
        /// </summary>
        /// <param name="info"><see cref="SerializationInfo"/> object that contains the serialized object data</param>
        /// <param name="context"><see cref="StreamingContext"/> structure that contains the source and destination of the serialized stream associated with the object</param>
        protected RadialMenuColorToolBase(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            // Starts from the default so the colour stays Empty when the stream holds no Color
            // entry.
            this.color = RadialMenuColorToolBase.DEFAULT_Color;

            SerializationInfoEnumerator enumerator = info.GetEnumerator();

            while (enumerator.MoveNext())
            {
                SerializationEntry entry = enumerator.Current;

                switch (entry.Name)
                {
                    case "Color":
                        Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, ref this.color);
                        break;
                }
            }
        }

        #endregion //Constructors

        internal static readonly Color DEFAULT_Color = Color.Empty;
        #region Private Members

        private Color color = RadialMenuColorToolBase.DEFAULT_Color;

        #endregion //Private Members

        #region Base class overrides

        #region GetObjectData

        /// <summary>
        /// Populates a SerializationInfo with the data needed to serialize the target object.
        /// </summary>
        /// <param name="info">The SerializationInfo to populate with data. </param>
        /// <param name="context">The destination for this serialization. </param>		
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        protected override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

            // The colour is written only when it differs from Empty, matching
            // ShouldSerializeColor.
            if (this.ShouldSerializeColor())
                Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "Color", this.Color);
        }

        #endregion //GetObjectData

        #region Reset

        public override void Reset()
        {
            base.Reset();
            this.ResetColor();
        }

        #endregion //Reset

        #region ShouldSerializeHelper

        internal override bool ShouldSerializeHelper(bool typeConverter = false)
        {
            bool shouldSerializeHelper = false;

            // When the type converter asks, the colour is left out because the constructor
            // arguments already carry it.
            if (typeConverter == false)
                shouldSerializeHelper = this.ShouldSerializeColor();

            return shouldSerializeHelper || base.ShouldSerializeHelper(typeConverter);
        }

        #endregion //ShouldSerializeHelper

        #region SynchFromChild

        internal override void SynchFromChild(RadialMenuTool childTool, ToolPropertyIds propertyId, bool fireEvents, bool updateLastCheckChildTool)
        {
            switch (propertyId)
            {
                case ToolPropertyIds.Checked:
                {
                    // This tool is an ancestor of the one affected; mirror behavior and account for ChildToolCheckBehavior.
                    // Normally, the framework disallows selecting multiple child tools.  Parent tool checked state is synchronized
                    // in RadialMenuTool#synchParentTool method which runs when a child tool is checkd/unchecked.The intended functionality 
                    // here is to allow a 'race' between a hieararchy of colors to synchronize when the child is checked.In which case
                    // we want to favor updating parent element event though this condition would normally prevent it.
                    if (this.IsColorWell && childTool.IsColorWell && childTool.CheckedResolved)
                    {
                        ChildToolCheckBehavior cb = this.ChildToolCheckBehavior;

                        if (cb == ChildToolCheckBehavior.None || cb == ChildToolCheckBehavior.OneOrNone)
                        {
                            this.SetChecked(true, fireEvents, true, updateLastCheckChildTool);
                        }
                    }

                    base.SynchFromChild(childTool, propertyId, fireEvents, updateLastCheckChildTool);

                    // Generate a call to SynchFromChild for the color;  this allows some parent color wells to claim
                    // the color from the child which can cause Checked state only one leg up the tree-- then we need
                    // to generate another call all the back down the tree, these calls are necessary in order to
                    // synch the remaining checked states.

                    this.SynchFromChild(childTool, ToolPropertyIds.Color, fireEvents, updateLastCheckChildTool);

                    break;
                }
                case ToolPropertyIds.Color:
                {
                    RadialMenuColorToolBase radialMenuColorToolBase = childTool as RadialMenuColorToolBase;

                    if (null != radialMenuColorToolBase)
                        this.SetColor(radialMenuColorToolBase.Color, fireEvents, true, updateLastCheckChildTool);

                    break;
                }
                default:
                    return;
            }
        }

        #endregion //SynchFromChild

        #region ToString

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            string key = this.Key;

            if (false == string.IsNullOrEmpty(key))
            {
                sb.Append("[");
                sb.Append(key);
                sb.Append("] ");
            }

            string text = this.Text;

            if (false == string.IsNullOrEmpty(text))
            {
                sb.Append(text);
            }
            else // For color wells, Text from computed from the Color
            {
                // Key and text both empty still give a non-empty result, falling back to the
                // colour and then to the type name.
                sb.Append(this.Color.ToString());
            }

            if (string.IsNullOrEmpty(sb.ToString().Trim()))
            {
                sb.Append(this.GetType().ToString()); // ensure that some string is returned
            }

            return sb.ToString();
        }

        #endregion //ToString

        #region ChildToolCheckBehaviorDefault

        /// <summary>
        /// Color tools default to exactly one checked child.
        /// </summary>
        protected override ChildToolCheckBehavior ChildToolCheckBehaviorDefault { get { return ChildToolCheckBehavior.One; } }

        #endregion //ChildToolCheckBehaviorDefault

        #endregion //Base class overrides

        #region Properties

        #region Color

        /// <summary>
        /// Gets/Sets the <see cref="Color"/> of the <see cref="RadialMenuColorToolBase"/> within the <see cref="UltraRadialMenu">UltraRadialMenu</see>.
        /// </summary>   
        [Infragistics.Shared.LocalizedCategory("LC_Data")]
        [Infragistics.Shared.LocalizedDescription("LD_RadialMenuColorToolBase_P_Color")]
        public Color Color
        {
            get { return this.color; }
            set
            {
                // Assigning the property fires the event but never pushes the colour to the
                // parent.
                this.SetColor(value, true, false, false);
            }
        }

        /// <summary>
        /// Determines if the <see cref="Color"/> should be serialized.  For internal use only.
        /// </summary>
        /// <returns><c>true</c> if the <see cref="Color"/> is not set to its default value of '<c>Empty</c>'</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeColor()
        {
            // Empty is the default and is never serialized.
            return this.color != DEFAULT_Color;
        }

        /// <summary>
        /// Resets the <see cref="Color"/> of the <see cref="UltraRadialMenu">UltraRadialMenu</see> to its default value of '<c>Empty</c>'.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetColor()
        {
            this.Color = DEFAULT_Color;
        }

        #endregion //Color

        #endregion //Properties    
        #region Methods        
        #region FindChildColorWells

        private List<RadialMenuColorWellTool> FindChildColorWells(bool checkableOnly)
        {
            List<RadialMenuColorWellTool> colorWells = new List<RadialMenuColorWellTool>();

            foreach (RadialMenuTool curTool in this.Tools)
            {
                RadialMenuColorWellTool colorWell = curTool as RadialMenuColorWellTool;

                if (null != colorWell)
                {
                    // A non-checkable color well is dropped only when checkableOnly is set.
                    if (checkableOnly == false || colorWell.CheckableResolved)
                        colorWells.Add(colorWell);
                }
            }

            return colorWells;
        }

        #endregion //FindChildColorWells     
        #region FindLeafColorWells
        /// <summary>
        /// Recursive walk: a well with no qualifying color-well children is a leaf, and leaves are
        /// added depth-first to the single list shared by every call.
        /// </summary>
        internal List<RadialMenuColorWellTool> FindLeafColorWells(bool checkableOnly, List<RadialMenuColorWellTool> childColorWells = null, List<RadialMenuColorWellTool> leafColorWells = null)
        {
            if (childColorWells == null)
                childColorWells = this.FindChildColorWells(checkableOnly);

            leafColorWells = leafColorWells == null ? new List<RadialMenuColorWellTool>() : leafColorWells;

            foreach (RadialMenuColorWellTool cw in childColorWells)
            {
                List<RadialMenuColorWellTool> grandChildrenColorWells = cw.FindChildColorWells(checkableOnly);

                bool notInUse = grandChildrenColorWells.Count == 0;

                if (notInUse)
                {
                    leafColorWells.Add(cw);
                    continue;
                }

                cw.FindLeafColorWells(checkableOnly, grandChildrenColorWells, leafColorWells);
            }

            return leafColorWells;
        }
        #endregion //FindLeafColorWells      
        #region FireToolColorChangedEvent
        
        internal void FireToolColorChangedEvent()
        {
            UltraRadialMenu radialMenu = this.RadialMenu;
            if (radialMenu != null)
            {
                radialMenu.FireEvent(RadialMenuEventIds.ToolColorChanged, new RadialMenuToolColorChangedEventArgs(this));
            }
        }

        #endregion  //FireToolColorChangedEvent

        #region SetColor

        internal void SetColor(Color newColor, bool fireEvents, bool synchParentToolIfNeeded, bool isUserInitiated)
        {
            // Setting the current value again does nothing: no notification, no event, no parent
            // sync. This stops repeated sync calls up the tree.
            if (this.color == newColor)
                return;

            this.color = newColor;

            // The property-change notice always goes out before the optional event and the parent
            // sync.
            this.NotifyPropChange(ToolPropertyIds.Color);

            if (fireEvents)
                this.FireToolColorChangedEvent();

            if (synchParentToolIfNeeded)
                this.SynchToParent(ToolPropertyIds.Color, fireEvents, isUserInitiated);
        }

        #endregion //SetColor        
        #endregion //Methods
    }
}
