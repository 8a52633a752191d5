using System;
using System.Linq;
using System.Runtime.Serialization;
using System.Security.Permissions;

using Infragistics.Win.UltraWinLiveTileView.Internal;
using Infragistics.Win;
using Infragistics.Shared;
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
    public class TileAppearanceSet : AppearanceSetActive, ISerializable
    {
        #region Constructor

        /// <summary>
        /// Extends the Active set with Selected, so a tile set exposes Normal, HotTracking, Active
        /// and Selected.
        /// </summary>
        internal TileAppearanceSet(IAppearanceSetOwner owner)
            : base(owner)
        {
        }

        #endregion //Constructor

        #region Properties

        #region Selected
        /// <summary>
        /// The appearance that defines the draw state for a selected tile
        /// </summary>
        [LocalizedDescription("LD_TileAppearanceSet_Selected")]
        [LocalizedCategory("LC_Appearance")]
        public AppearanceBase Selected
        {
            // Reading this allocates a holder for Selected even when nothing is set.
            get { return this[State.Selected]; }
            set { this[State.Selected] = value; }
        }

        /// <summary>
        /// Indicates whether <see cref="Selected"/> should be persisted
        /// </summary>
        /// <returns>True if <b>Selected</b> should be serialized</returns>
        /// <remarks>
        /// <p class="body">This member supports the Infragistics infrastructure and is not intended to be used from your code.</p>
        /// </remarks>
        protected bool ShouldSerializeSelected()
        {
            // True only when Selected holds a non-default appearance.
            return ShouldSerialize(State.Selected);
        }

        /// <summary>
        /// Resets <see cref="Selected"/> to its default value.
        /// </summary>
        /// <remarks>
        /// <p class="body">This member supports the Infragistics infrastructure and is not intended to be used from your code.</p>
        /// </remarks>
        protected void ResetSelected()
        {
            // Resets the Selected appearance's values; the holder itself is kept.
            this.Reset(State.Selected);
        }
        #endregion //Selected

        #endregion //Properties

        #region ISerializable Members

        /// <summary>
        /// Initializes a new instance of the <see cref="TileAppearanceSet"/> class
        /// </summary>
        /// <param name="info">Serialization Information</param>
        /// <param name="context">Streaming Context</param>
        protected TileAppearanceSet(SerializationInfo info, StreamingContext context) : base(info, context) { }
        #endregion
    }
}
