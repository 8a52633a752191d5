using System;
using Infragistics.Win;
using Infragistics.Shared;
using System.ComponentModel;
using System.Drawing.Design;
using Infragistics.Win.UltraWinLiveTileView.Internal;
using System.Runtime.Serialization;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinLiveTileView
{
    #region TileGroupTextAreaAppearanceSet Class

    /// <summary>
    /// Contains appearances used to draw text on a tile group
    /// </summary>
    /// <seealso cref="TileAppearanceSet"/>
    [Serializable]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class TileGroupTextAreaAppearanceSet : AppearanceSetBase, ISerializable
    {
        #region Constructors and Destructor

        /// <summary>
        /// Adds the Editing state for group captions on top of the base states.
        /// </summary>
        internal TileGroupTextAreaAppearanceSet(IAppearanceSetOwner owner)
            : base(owner)
        {
        }

        #endregion Constructors and Destructor

        #region Public Properties

        #region Editing

        /// <summary>
        /// The appearance that defines the draw state for an tile group while it is in editing mode
        /// </summary>
        [LocalizedDescription("LD_TileGroupTextAreaAppearanceSet_Editing")]
        [LocalizedCategory("LC_Appearance")]
        public AppearanceBase Editing
        {
            // Reading this allocates a holder for Editing even when nothing is set.
            get { return this[State.Editing]; }
            set { this[State.Editing] = value; }
        }

        /// <summary>
        /// Indicates whether <see cref="Editing"/> should be persisted
        /// </summary>
        /// <returns>True if <b>Editing</b> should be serialized</returns>
        /// <remarks>
        /// <p class="body">This member supports the Infragistics infrastructure and is not intended to be used from your code.</p>
        /// </remarks>
        protected bool ShouldSerializeEditing()
        {
            // True only when Editing holds a non-default appearance.
            return ShouldSerialize(State.Editing);
        }

        /// <summary>
        /// Resets the <see cref="Editing"/> to its default value.
        /// </summary>
        /// <remarks>
        /// <p class="body">This member supports the Infragistics infrastructure and is not intended to be used from your code.</p>
        /// </remarks>
        protected void ResetEditing()
        {
            // Resets the Editing appearance's values; the holder itself is kept.
            this.Reset(State.Editing);
        }

        #endregion //Editing
        #endregion Public Properties

        #region ISerializable Members

        /// <summary>
        /// Initializes a new instance of the <see cref="TileGroupTextAreaAppearanceSet"/> class
        /// </summary>
        /// <param name="info">Serialization Information</param>
        /// <param name="context">Streaming Context</param>
        protected TileGroupTextAreaAppearanceSet(SerializationInfo info, StreamingContext context) : base(info, context) { }
        #endregion
    }
    #endregion
}
