/*
 * Exposes map imagery whose tiles come from a caller-supplied ITileGenerator, forwarding that
 * setting to a wrapped Infragistics.Controls.Maps.TileGeneratorMapImagery. The public constructor
 * creates the wrapped object and chains to the internal one, which hands it to
 * GeographicMapImagery. Property reads and writes then go straight through Implementation, with no
 * local copy kept here.
 */
namespace Infragistics.Win.DataVisualization
{
    using Infragistics.Controls;
    using Infragistics.Controls.Maps;
    using System.ComponentModel;

    /// <summary>
    /// Specifies options for retrieving geographic map image tiles from a custom source.
    /// </summary>
    public class TileGeneratorMapImagery : GeographicMapImagery
    {
        /// <summary>
        /// Each instance gets its own newly created wrapped imagery object.
        /// </summary>
        public TileGeneratorMapImagery()
            : this(new Infragistics.Controls.Maps.TileGeneratorMapImagery())
        {
        }

        internal TileGeneratorMapImagery(Infragistics.Controls.Maps.TileGeneratorMapImagery impl)
            : base(impl)
        {
        }

        internal Infragistics.Controls.Maps.TileGeneratorMapImagery Implementation
        {
            get
            {
                return (Infragistics.Controls.Maps.TileGeneratorMapImagery)this._implementation;
            }
        }

        #region Properties
        #region TileGenerator
        /// <summary>
        /// Returns or sets the tile generator implementation to interface with.
        /// </summary>
        /// <value>The tile generator implementation to interface with.</value>


        [LocalizedDescription("LD_TileGeneratorMapImagery_P_TileGenerator")]
        
        public ITileGenerator TileGenerator
        {
            get
            {
                return this.Implementation.TileGenerator;
            }
            set
            {
                this.Implementation.TileGenerator = value;
            }
        }

        /// <exclude/>
        protected bool ShouldSerializeTileGenerator()
        {
            // Designer serialization writes the generator only when one is set, because null is
            // treated as the default.
            return TileGenerator != null;
        }

        /// <exclude/>


        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetTileGenerator()
        {
            TileGenerator = null;
        }
        #endregion // TileGenerator
        #endregion // Properties
        /// <exclude/>
        public override void Reset()
        {
            // Clears this class's own property first, then lets GeographicMapImagery reset the
            // properties it defines.
            this.ResetTileGenerator();
            base.Reset();
        }
    }
}
