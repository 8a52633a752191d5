using System;
using System.Linq;
using System.Runtime.Serialization;
using System.Security.Permissions;

using Infragistics.Win.UltraWinLiveTileView.Internal;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Shared;
using System.ComponentModel;
using System.Drawing.Design;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinLiveTileView
{
    /// <summary>
    /// Contains appearances used to draw buttons on a tile
    /// </summary>
    /// <seealso cref="TileAppearanceSet"/>
    [Serializable]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class ButtonAppearanceSet : AppearanceSetBase, ISerializable
    {
        #region Constructor

        /// <summary>
        /// Adds the Pressed state for buttons on top of Normal and HotTracking.
        /// </summary>
        internal ButtonAppearanceSet(IAppearanceSetOwner owner)
            : base(owner)
        {
        }

        #endregion //Constructor

        #region Properties

        #region Pressed
        /// <summary>
        /// The appearance used to draw the tile when the mouse is pushed down on the tile.
        /// </summary>
        [LocalizedDescription("LD_ButtonAppearanceSet_Pressed")]
        [LocalizedCategory("LC_Appearance")]
        public AppearanceBase Pressed
        {
            // Reading this allocates a holder for Pressed even when nothing is set.
            get { return this[State.Pressed]; }
            set { this[State.Pressed] = value; }
        }

        /// <summary>
        /// Indicates whether <see cref="Pressed"/> should be persisted
        /// </summary>
        /// <returns>True if <b>Pressed</b> should be serialized</returns>
        /// <remarks>
        /// <p class="body">This member supports the Infragistics infrastructure and is not intended to be used from your code.</p>
        /// </remarks>
        protected bool ShouldSerializePressed()
        {
            // True only when Pressed holds a non-default appearance.
            return this.ShouldSerialize(State.Pressed);
        }

        /// <summary>
        /// Resets <see cref="Pressed"/> to its default value.
        /// </summary>
        /// <remarks>
        /// <p class="body">This member supports the Infragistics infrastructure and is not intended to be used from your code.</p>
        /// </remarks>
        protected void ResetPressed()
        {
            // Resets the Pressed appearance's values; the holder itself is kept.
            this.Reset(State.Pressed);
        }
        #endregion //Pressed
        #endregion //Properties

        #region Methods

        #region Internal



        /// <summary>
        /// Resolves an appearance for an element using all sources of appearances
        /// </summary>
        /// <param name="control">Tile view instance.</param>
        /// <param name="context">The context.</param>
        /// <param name="appearance">The resulting appearance object.</param>
        /// <param name="flags">The flags to resolve.</param>
        /// <param name="state">The control element state to resolve the appearance for.</param>
        /// <param name="componentRole">The <see cref="ComponentRole"/>.</param>
        /// <param name="role">The <see cref="UIRole"/>.</param>
        /// <param name="ultimateDefaultsCallback">The resolver                                                    
        /// callback.</param>
        internal void ResolveAppearance(
            UltraLiveTileView control,
            object context,                                            
            ref AppearanceData appearance,
            ref AppearancePropFlags flags,
            UIStates state,                        
            ComponentRole componentRole,
            UIRole role,
            AppearanceResolutionCallback ultimateDefaultsCallback)
        {
            // Passes this set as the source so the manager resolves from the button's state
            // appearances, then falls back through the callback for defaults.
            AppearanceManager.ResolveAppearance(
                control,
                this,
                context,                
                ref appearance,
                ref flags,
                state,                
                componentRole,
                role,
                ultimateDefaultsCallback);
        }
        #endregion //Internal

        #endregion //Methods

        #region ISerializable Members

        /// <summary>
        /// Initializes a new instance of the <see cref="ButtonAppearanceSet"/> class
        /// </summary>
        /// <param name="info">Serialization Information</param>
        /// <param name="context">Streaming Context</param>
        protected ButtonAppearanceSet(SerializationInfo info, StreamingContext context) : base(info, context) { }
        #endregion
    }
}
