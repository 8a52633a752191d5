using System;
using System.ComponentModel;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinLiveTileView
{
    #region LiveTileLargeCustomContent

    /// <summary>
    /// Content implementation for a tile in a large size.
    /// </summary>
    [Serializable]
    public class LiveTileLargeCustomContent : LiveTileLargeContentBase
    {
        #region Private Vars

        private LiveTileContentElementsCollection elements;

        #endregion // Private Vars

        #region Elements

        /// <summary>
        /// Returns the collection of content elements for the tile.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [LocalizedDescription("LD_LiveTileCustomContent_Elements")]
        [LocalizedCategory("LC_Misc")]
        public LiveTileContentElementsCollection Elements
        {
            get 
            {
                if (null == this.elements)
                    this.elements = new LiveTileContentElementsCollection(this);

                return this.elements; 
            }
        }

        #endregion //Elements

        #region IsTemplate

        /// <summary>
        /// Gets a value that indicates whether this content is a template instance: always false here.
        /// </summary>
        public override bool IsTemplate
        {
            get { return false; }
        }

        #endregion // IsTemplate
    }

    #endregion // LiveTileLargeCustomContent
}
