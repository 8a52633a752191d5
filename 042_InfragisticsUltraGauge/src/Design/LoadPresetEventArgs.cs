using System;

namespace Infragistics.UltraGauge.Design
{
    /// <summary>
    /// Event data for loading a preset. It holds the preset string and whether it is stored as an
    /// embedded resource.
    /// </summary>
    internal class LoadPresetEventArgs : System.EventArgs
    {
        /// <summary>
        /// Both values are stored exactly as given. A null or empty preset is not checked here.
        /// </summary>
        internal LoadPresetEventArgs(string preset, bool embeddedResource)
        {
            this.Preset = preset;
            this.EmbeddedResource = embeddedResource;
        }

        #region Preset

        private string _Preset;

        /// <summary>
        /// Gets or sets the preset being cloned.
        /// </summary>
        public virtual string Preset
        {
            get{ return _Preset; }
            set{ _Preset = value; }
        }

        #endregion //Preset

        #region EmbeddedResource

        private bool _EmbeddedResource;

        /// <summary>
        /// Gets or sets a boolean indicating whether the preset should be embedded as a resource.
        /// </summary>
        public virtual bool EmbeddedResource
        {
            get { return _EmbeddedResource; }
            set { _EmbeddedResource = value; }
        }

        #endregion //EmbeddedResource
    }
}
