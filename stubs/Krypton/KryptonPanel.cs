// Stand-in for the Krypton toolkit's KryptonPanel (ComponentFactory.Krypton.Toolkit): a WinForms
// Panel whose PaletteMode picks the background colour of the named palette. 001's zone player
// shows its manual-choice buttons on one.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
    /// <summary>The palettes a Krypton control can be drawn with.</summary>
    public enum PaletteMode
    {
        Global,
        ProfessionalSystem,
        Office2013
    }

    public class KryptonPanel : Panel, ISupportInitialize
    {
        private PaletteMode _paletteMode = PaletteMode.Global;

        public KryptonPanel()
        {
            BackColor = BackColorOf(_paletteMode);
        }

        [DefaultValue(PaletteMode.Global)]
        public PaletteMode PaletteMode
        {
            get { return _paletteMode; }
            set
            {
                _paletteMode = value;
                BackColor = BackColorOf(value);
            }
        }

        private static Color BackColorOf(PaletteMode mode)
        {
            switch (mode)
            {
                case PaletteMode.Office2013:
                    return Color.White;
                default:
                    return SystemColors.Control;
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
