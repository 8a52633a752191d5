using System.ComponentModel;

using System.Windows.Forms;


namespace Infragistics.Win.DataVisualization
{
    #region OpenStreetMapImagery

    /// <summary>
    /// Provides the properties related to the OpenStreetMapImagery.
    /// </summary>
    public class OpenStreetMapImagery : GeographicMapImagery
    {
        #region Constructor

        /// <summary>
        ///  Initializes a new instance of the <see cref="OpenStreetMapImagery"/> class.
        /// </summary>
        public OpenStreetMapImagery()
            : this(new Infragistics.Controls.Maps.OpenStreetMapImagery())
        {
        }

        /// <summary>
        /// The public constructor forwards here with a new engine imagery object.
        /// </summary>
        internal OpenStreetMapImagery(Infragistics.Controls.Maps.OpenStreetMapImagery impl)
            : base(impl)
        {
        }

        /// <summary>
        /// The cast holds because each constructor stores an engine imagery object of this type.
        /// </summary>
        internal new Infragistics.Controls.Maps.OpenStreetMapImagery Implementation
        {
            get
            {
                return (Infragistics.Controls.Maps.OpenStreetMapImagery)this._implementation;
            }
        }

        #endregion    //Constructor

        
        #region Public Properties

        #region TilePath

        /// <summary>
        /// Gets or sets the path of the tile to use for displaying OpenStreetMap Imagery.
        /// </summary>
        [LocalizedCategory("LC_Data")]
        [LocalizedDescription("LD_OpenStreetMapImagery_P_TilePath")]
        public string TilePath
        {
            get
            {
                return Implementation.TilePath;
            }
            set
            {
                Implementation.TilePath = value;
            }
        }

        /// <summary>
        /// Returns whether the Property should be persisted in code gen.
        /// </summary>    
        protected bool ShouldSerializeTilePath()
        {
            // A null tile path is the default and is left out of generated code; any non-null
            // path, even an empty one, is written.
            return this.TilePath != null;
        }

        /// <summary>
        /// Resets the Property to its default value.
        /// </summary>	
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void ResetTilePath()
        {
            this.TilePath = null;
        }

        #endregion //TilePath	

        
        #endregion // Public Properties

        #region Methods

        #region Reset

        /// <summary>
        /// Resets all properties of the OpenStreetMapImagery to their default values.
        /// </summary>
        public override void Reset()
        {
            // Resets the tile path first, then the inherited imagery settings.
            this.ResetTilePath();
            base.Reset();
        }
        #endregion // Reset
        #endregion // Methods
    }
    #endregion // OpenStreetMapImagery
}
