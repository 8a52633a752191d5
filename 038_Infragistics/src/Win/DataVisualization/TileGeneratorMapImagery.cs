using System.ComponentModel;

using System.Windows.Forms;


namespace Infragistics.Win.DataVisualization
{
    #region TileGeneratorMapImagery

    /// <summary>
    /// Provides the properties related to the TileGeneratorMapImagery.
    /// </summary>
    public class TileGeneratorMapImagery : GeographicMapImagery
    {
        #region Constructor

        /// <summary>
        ///  Initializes a new instance of the <see cref="TileGeneratorMapImagery"/> class.
        /// </summary>
        public TileGeneratorMapImagery()
            : this(new Infragistics.Controls.Maps.TileGeneratorMapImagery())
        {
        }

        /// <summary>
        /// The public constructor forwards here with a new engine tile-generator imagery object.
        /// </summary>
        internal TileGeneratorMapImagery(Infragistics.Controls.Maps.TileGeneratorMapImagery impl)
            : base(impl)
        {
        }

        /// <summary>
        /// The cast holds because each constructor stores an engine object of this type in the base
        /// field.
        /// </summary>
        internal new Infragistics.Controls.Maps.TileGeneratorMapImagery Implementation
        {
            get
            {
                return (Infragistics.Controls.Maps.TileGeneratorMapImagery)this._implementation;
            }
        }

        #endregion    //Constructor

        
        #region Public Properties

        #region TileGenerator

        /// <summary>
        /// Gets or sets a Tile Generator implementation to use to generate map imagery tiles.
        /// </summary>
        [LocalizedDescription("LD_TileGeneratorMapImagery_P_TileGenerator")]
        public Infragistics.Controls.ITileGenerator TileGenerator
        {
            get
            {
                return Implementation.TileGenerator;
            }
            set
            {
                // Passes the generator object straight to the engine with no conversion, so the
                // getter returns the instance the engine holds.
                Implementation.TileGenerator = value;
            }
        }

        /// <summary>
        /// Returns whether the Property should be persisted in code gen.
        /// </summary>    
        protected bool ShouldSerializeTileGenerator()
        {
            // The cast to object gives a plain reference test against null for the interface
            // value.
            return (object)this.TileGenerator != null;
        }

        /// <summary>
        /// Resets the Property to its default value.
        /// </summary>	
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void ResetTileGenerator()
        {
            this.TileGenerator = null;
        }

        #endregion //TileGenerator	

        
        #endregion // Public Properties

        #region Methods

        #region Reset

        /// <summary>
        /// Resets all properties of the TileGeneratorMapImagery to their default values.
        /// </summary>
        public override void Reset()
        {
            // Clears the generator before resetting the inherited imagery settings.
            this.ResetTileGenerator();
            base.Reset();
        }
        #endregion // Reset
        #endregion // Methods
    }
    #endregion // TileGeneratorMapImagery
}
