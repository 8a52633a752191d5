using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Infragistics.Win.UltraWinRadialMenu
{
    /// <summary>
    /// Custom implementation of <see cref="RadialMenuColorToolBase"/> which represents a Color option in a menu which can participate in hierarchical color ranges.
    /// </summary>
    /// <remarks>
    /// <para class="body">
    /// <see cref="RadialMenuColorWellTool"/> is a special implementation of <see cref="RadialMenuTool"/> and <see cref="RadialMenuColorToolBase"/>
    /// which can participate in hierarchical color ranges by means of <see cref="RadialMenuTool.Checked">checking</see> elements.  Each tool provides
    /// a color value and when its color value is changed programatically from within it's own handlers a call to <see cref="SetColor(Color)"/>
    /// allows the control to 'drill down' into the color hierarchy and synchronize all colors.
    /// </para>
    /// <para class="body">
    /// From the 'outside in', an element can be checked when clicking on its outside ring region which is considered the <see cref="RadialMenuColorToolBase.Color"/>.
    /// An element can also be checked when clicking on its inner ring region which is considered the <see cref="RadialMenuColorToolBase.Color"/>.  When
    /// performing this operation, the color synchronization process kicks in and will check each descendant element that shares the same color as the
    /// clicked element.
    /// </para>
    /// <para class="body">
    /// From the 'inside out', an element's color is changed by means of the framework itself or by calling the <see cref="SetColor(Color)"/> method.
    /// This process will perform two actions simultaneously.  The first action is to locate any child color wells that match the new color to check them.
    /// The second part of this process is to find the color well that provides the closest color match and move down the chain to assigning color values and
    /// checking elements along the way.  It's important to note that hierarchical elements can not be checked from the inside out when a color has been provided
    /// directly rather than through <see cref="SetColor(Color)"/> method.
    /// </para>
    /// </remarks>
    [Serializable]
    [TypeConverter(typeof(RadialMenuColorToolBase.RadialMenuColorToolBaseTypeConverter))]
    public class RadialMenuColorWellTool : RadialMenuColorToolBase
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of <see cref="RadialMenuColorWellTool"/> class.
        /// </summary>
        public RadialMenuColorWellTool() : this((string)null) { }

        /// <summary>
        /// Initializes a new instance of <see cref="RadialMenuColorWellTool"/> class.
        /// </summary>
        /// <param name="key">specifies the key that indentifies the item</param>
        public RadialMenuColorWellTool(string key) : this(key, DEFAULT_Color) { }

        /// <summary>
        /// Initializes a new instance of <see cref="RadialMenuColorWellTool"/> class.
        /// </summary>
        /// <param name="color">specifies the color of the item</param>
        public RadialMenuColorWellTool(System.Drawing.Color color) : this(null, color) { }

        /// <summary>
        /// Initializes a new instance of <see cref="RadialMenuColorWellTool"/> class.
        /// </summary>
        /// <param name="key">specifies the key that indentifies the item</param>
        /// <param name="color">specifies the color of the item</param>
        public RadialMenuColorWellTool(string key, System.Drawing.Color color) : base(key, color) { }

        /// <summary>
        /// Initializes a new instance of the class with serialized data.
        /// </summary>
        /// <param name="info"><see cref="SerializationInfo"/> object that contains the serialized object data</param>
        /// <param name="context"><see cref="StreamingContext"/> structure that contains the source and destination of the serialized stream associated with the object</param>
        protected RadialMenuColorWellTool(SerializationInfo info, StreamingContext context) : base(info, context) { }

        #endregion //Constructors

        #region Base class overrides

        #region CheckableDefault

        /// <summary>
        /// Color wells are checkable unless this is changed explicitly.
        /// </summary>
        protected override bool CheckableDefault { get { return true; } }

        #endregion //CheckableDefault

        #region ShouldShowImageAndText

        internal override bool ShouldShowImageAndText()
        {
            return false;
        }
        #endregion //ShouldShowImageAndText	

        #region ShouldShowColorWellInner

        internal override bool ShouldShowColorWellInner()
        {
            return true;
        }
        #endregion //ShouldShowColorWell	

        #region ShouldShowOuterColorWell

        internal override bool ShouldShowOuterColorWell()
        {
            // The outer well shows only when no drill-down button does, so the two never share the
            // outer ring.
            return false == this.ShouldShowDrillDownButton();
        }
        #endregion //ShouldShowOuterColorWell	

        #region ToolTipTextResolved

        internal override string ToolTipTextResolved
        {
            get
            {
                if (false == string.IsNullOrEmpty(this.ToolTipText))
                    return this.ToolTipText;

                // With no explicit tooltip text, the colour's name is shown.
                return RadialMenuUtilities.GetColorName(this.Color);
            }
        }

        #endregion //ToolTipTextResolved

        #endregion //Base class overrides

        #region Public methods

        #region Text

        /// <summary>
        /// Gets/sets value associated with the Text.
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// Per the <see cref="RadialMenuTool.Text">RadialMenuTool.Text property</see> documentation, Text is considered a special property as it has potential special use as any one of:
        /// </para>
        /// <list type="bullet">
        /// <item><description>Text to display in the tool</description></item>
        /// <item><description>Text which allows grouping of tools</description></item>
        /// <item><description>Special Text values which are interpreted specially</description></item>
        /// </list>
        /// <para class="body">
        /// For tools which extend <see cref="RadialMenuColorToolBase"/>, the Text will be hidden and ignored since it is a color tool.
        /// </para>
        /// </remarks>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        new public string Text
        {
            get
            {
                return base.Text;
            }

            set
            {
                base.Text = value;
            }
        }

        /// <summary>
        /// Determines if the <see cref="Text"/> should be serialized
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        new public bool ShouldSerializeText()
        {
            return base.ShouldSerializeText();
        }

        /// <summary>
        /// Resets the <see cref="Text"/> to its default value
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        new public void ResetText()
        {
            base.ResetText();
        }

        #endregion //Text

        #endregion //Public methods
    }
}
