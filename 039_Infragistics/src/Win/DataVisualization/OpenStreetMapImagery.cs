namespace Infragistics.Win.DataVisualization
{
    using System.ComponentModel;
    using Infragistics.Controls.Maps;

    /// <summary>
    /// Specifies options for retrieving geographic map image tiles from Open Street Map.
    /// </summary>
    public class OpenStreetMapImagery : GeographicMapImagery
    {
        /// <summary>
        /// Creates its own inner imagery object; TilePath is stored there, not on the wrapper.
        /// </summary>
        public OpenStreetMapImagery()
            : this(new Infragistics.Controls.Maps.OpenStreetMapImagery())
        {
        }

        internal OpenStreetMapImagery(Infragistics.Controls.Maps.OpenStreetMapImagery impl)
            : base(impl)
        {
        }

        /// <summary>
        /// Typed view of _implementation; the cast holds because both constructors pass an inner
        /// OpenStreetMapImagery.
        /// </summary>
        internal Infragistics.Controls.Maps.OpenStreetMapImagery Implementation
        {
            get
            {
                return (Infragistics.Controls.Maps.OpenStreetMapImagery)this._implementation;
            }
        }

        #region Properties
        #region TilePath
        /// <summary>
        /// Returns or sets the path to the port/adapter to use for retrieving tiles.
        /// </summary>
        /// <value>The path to the port/adapter to use for retrieving tiles.</value>


        [LocalizedCategory("LC_Data")]
        [LocalizedDescription("LD_OpenStreetMapImagery_P_TilePath")]
        
        public string TilePath
        {
            get
            {
                return this.Implementation.TilePath;
            }
            set
            {
                this.Implementation.TilePath = value;
            }
        }

        /// <exclude/>
        protected bool ShouldSerializeTilePath()
        {
            // Null means unset, the default that ResetTilePath restores.
            return TilePath != null;
        }

        /// <exclude/>


        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetTilePath()
        {
            TilePath = null;
        }
        #endregion // TilePath
        #endregion // Properties
        /// <exclude/>
        public override void Reset()
        {
            // Clears TilePath before the base resets its own imagery settings.
            this.ResetTilePath();
            base.Reset();
        }
    }
}
