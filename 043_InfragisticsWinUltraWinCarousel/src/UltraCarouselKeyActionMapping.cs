using System.Windows.Forms;

namespace Infragistics.Win.UltraWinCarousel
{
    /// <summary>
    /// A key mapped to a carousel action, with the modifier keys that must be up (disallowed) and
    /// down (required) for the mapping to apply. The carousel has no states that limit its mappings.
    /// </summary>
    public class UltraCarouselKeyActionMapping : KeyActionMappingBase
    {
        public UltraCarouselKeyActionMapping(Keys keyCode, UltraCarouselAction actionCode, SpecialKeys specialKeysDisallowed, SpecialKeys specialKeysRequired)
            : base(keyCode, actionCode, 0, 0, specialKeysDisallowed, specialKeysRequired)
        {
        }

        /// <summary>The action the key performs.</summary>
        public new UltraCarouselAction ActionCode
        {
            get { return (UltraCarouselAction)base.ActionCode; }
            set { base.ActionCode = value; }
        }
    }
}
