using System;
using Infragistics.Win.UltraWinLiveTileView.Internal;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Shared;
using System.ComponentModel;
using System.Drawing.Design;
using System.Runtime.Serialization;
using Infragistics.Shared.Serialization;
namespace Infragistics.Win.UltraWinLiveTileView
{
    #region AppearanceSetActive Class

    /// <summary>
    /// Contains appearances used to draw active text on a tile
    /// </summary>
    /// <seealso cref="TileAppearanceSet"/>
    [Serializable]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class AppearanceSetActive : AppearanceSetBase, ISerializable
    {
        #region Constructors and Destructor

        /// <summary>
        /// Adds only the Active state; the other states reach this type through the base indexer.
        /// </summary>
        internal AppearanceSetActive(IAppearanceSetOwner owner)
            : base(owner)
        {
        }

        #endregion

        #region Properties

        #region Active

        /// <summary>
        /// The appearance that defines the draw state for an active tile
        /// </summary>
        [LocalizedDescription("LD_AppearanceSetActive_Active")]
        [LocalizedCategory("LC_Appearance")]
        public AppearanceBase Active
        {
            get { return this[State.Active]; }
            set { this[State.Active] = value; }
        }

        /// <summary>
        /// Indicates whether <see cref="Active"/> should be persisted
        /// </summary>
        /// <returns>True if <b>Active</b> should be serialized</returns>
        /// <remarks>
        /// <p class="body">This member supports the Infragistics infrastructure and is not intended to be used from your code.</p>
        /// </remarks>
        protected bool ShouldSerializeActive()
        {
            // Reports true only when Active holds an appearance that differs from its default.
            return ShouldSerialize(State.Active);
        }

        /// <summary>
        /// Resets <see cref="Active"/> to its default value.
        /// </summary>
        /// <remarks>
        /// <p class="body">This member supports the Infragistics infrastructure and is not intended to be used from your code.</p>
        /// </remarks>
        protected void ResetActive()
        {
            // Leaves the Active holder in place and only resets its appearance's values.
            this.Reset(State.Active);
        }
        #endregion //Active

        #endregion

        #region Methods

        #region Private/Internal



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
            // Passes this set as the appearance source so the manager can take the state-specific
            // appearances from it.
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
        #endregion

        #endregion

        #region ISerializable Members

        /// <summary>
        /// Initializes a new instance of the <see cref="AppearanceSetActive"/> class
        /// </summary>
        /// <param name="info">Serialization Information</param>
        /// <param name="context">Streaming Context</param>
        protected AppearanceSetActive(SerializationInfo info, StreamingContext context) : base(info, context) { }
        #endregion
    }
    #endregion
}
