using System.ComponentModel;
using System.Runtime.Serialization;
using System.Drawing;

namespace Infragistics.Win.UltraWinRadialMenu
{

    /// <summary>
    /// Represents a <see cref="RadialMenuTool"/> that can be used to edit numeric values.
    /// </summary>
    /// <remarks>
    /// <para class="body">The RadialMenuNumericTool is a <see cref="RadialMenuTool"/> object that 
    /// can be used to edit numeric values.</para>
    /// </remarks>
    [TypeConverter(typeof(RadialMenuTool.RadialMenuToolTypeConverter))]
    [System.Serializable()]
    public class RadialMenuNumericTool : RadialMenuNumericToolBase
    {
        #region Constructors

        /// <summary>
        /// Initializes a new <see cref="RadialMenuNumericTool"/>.
        /// </summary>
        /// <param name="key">Key of the tool</param>
        public RadialMenuNumericTool(string key)
            : this(key, DEFAULT_Value)
        {
        }

        /// <summary>
        /// Initializes a new <see cref="RadialMenuNumericTool"/>.
        /// </summary>
        public RadialMenuNumericTool()
            : this(null, DEFAULT_Value)
        {
        }

        /// <summary>
        /// Initializes a new <see cref="RadialMenuNumericTool"/>.
        /// </summary>
        /// <param name="value">Value of the numeric tool</param>
        public RadialMenuNumericTool(int value)
            : this(null, value)
        {
        }

        /// <summary>
        /// Initializes a new <see cref="RadialMenuNumericTool"/>.
        /// </summary>
        /// <param name="key">Key of the tool</param>
        /// <param name="value">Value of the tool</param>
        public RadialMenuNumericTool(string key, int value)
            : base(key, value)
        {
        }

        #region Constructor for serialization

        /// <summary>
        /// This constructor is only here for design time support. Note that the parent menu and the drilldown menu is missing.
        /// </summary>
        protected RadialMenuNumericTool(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
        #endregion // Constructor for serialization

        #endregion // Constructors

        internal override ImageAndTextUIElementEx CreateImageAndTextUIElement( InnerToolAreaUIElement parent )
        {
            // Numeric tools use their own image-and-text element, created here, in place of the
            // default one.
            return new NumericToolImageAndTextUIElement( parent );
        }

        #region ToolSettings Resolution

        #region NumericToolValueLabelOffsetResolved

        internal Point NumericToolValueLabelOffsetResolved
        {
            get
            {
                // The tool's own setting wins only if it has been explicitly set, meaning it would
                // be serialized. Otherwise the menu-level resolved value is used.
                if (this.HasToolSettings && this.ToolSettings.ShouldSerializeNumericToolValueLabelOffset())
                    return this.ToolSettings.NumericToolValueLabelOffset.Value;

                return this.RadialMenu.NumericToolValueLabelOffsetResolved;
            }
        }

        #endregion NumericToolValueLabelOffsetResolved

        #region NumericToolValueLabelVisibleResolved

        internal bool NumericToolValueLabelVisibleResolved
        {
            get
            {
                if (this.HasToolSettings && this.ToolSettings.ShouldSerializeNumericToolValueLabelVisible())
                    return this.ToolSettings.NumericToolValueLabelVisible == DefaultableBoolean.True;

                return this.RadialMenu.NumericToolValueLabelVisibleResolved;
            }
        }

        #endregion // NumericToolValueLabelVisibleResolved

        #region ValueAppearance

        internal void ResolveValueAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            UltraRadialMenu radialMenu = this.RadialMenu;
            // Resolution is delegated to the menu. This throws if the tool is not on a menu.
            radialMenu.ResolveNumericToolValueAppearance(this, ref appearance, ref requestedProps);
        }

        #endregion // ValueAppearance

        #endregion // ToolSettings Resolution
    }

}
