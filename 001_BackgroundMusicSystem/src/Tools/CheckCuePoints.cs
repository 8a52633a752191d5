using Un4seen.Bass;

namespace BackgroundMusicSystem.Tools
{
    /// <summary>
    /// Clamps cue markers, in whatever units the caller passes in.
    /// </summary>
    internal sealed class CheckCuePoints
    {
        /// <summary>
        ///     Sets the cuepoint System.Double(start position)
        /// </summary>
        /// <param name="marker">
        ///     <see cref="System.Double" />
        /// </param>
        /// <returns>
        ///     <see cref="System.Double" />
        /// </returns>
        public static double CheckStartMarker(double marker)
        {
            // Negative start markers become 0. Zero and positive values pass through unchanged.
            return marker >= 0 ? marker : 0;
        }

        /// <summary>
        ///     Sets the cuepoint System.Double(mix position)
        /// </summary>
        /// <param name="marker">
        ///     <see cref="System.Double" />
        /// </param>
        /// <param name="max">
        ///     <see cref="System.Double" />
        /// </param>
        /// <returns>
        ///     <see cref="System.Double" />
        /// </returns>
        public static double CheckMixMarker(double marker, double max)
        {
            // Example with max 180: 200 gives 180, 0 or -5 gives 180 (treated as unset), and 150
            // stays 150.
            if (marker > max)
            {
                return max;
            }

            return marker <= 0 ? max : marker;
        }
    }
}
