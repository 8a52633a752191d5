using Infragistics.Win.AppStyling;
using Infragistics.Win.UltraWinCarousel.Internal;

namespace Infragistics.Win.UltraWinCarousel
{
    /// <summary>
    /// The carousel's component role: its role names and the property cache.
    /// </summary>
    internal class UltraCarouselRole : UltraControlRole
    {
        internal UltraCarouselRole(UltraCarousel carousel)
            : base(carousel, "UltraCarousel")
        {
            this.PropertiesCacheCount = System.Enum.GetValues(typeof(StyleUtils.CachedProperty)).Length;
        }

        protected override string[] GetRoleNames()
        {
            return StyleUtils.GetRoleNames();
        }
    }
}
