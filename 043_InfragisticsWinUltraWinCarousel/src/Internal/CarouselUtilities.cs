using System;
using System.ComponentModel;
using System.Diagnostics;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinCarousel.Internal
{
    /// <summary>
    /// Small helpers of the carousel: enum checks, the rounding that makes path percentages comparable,
    /// and the check of sub-object changes.
    /// </summary>
    internal static class CarouselUtilities
    {
        /// <summary>Throws when the value isn't defined in the enum (a [Flags] enum takes any combination of its bits).</summary>
        internal static void ValidateEnum(Type enumType, object value)
        {
            ValidateEnum("value", enumType, value);
        }

        internal static void ValidateEnum(string argumentName, Type enumType, object value)
        {
            if (Enum.IsDefined(enumType, value))
                return;

            if (enumType.IsDefined(typeof(FlagsAttribute), false))
            {
                long bits = Convert.ToInt64(value);
                long all = 0;
                foreach (object defined in Enum.GetValues(enumType))
                    all |= Convert.ToInt64(defined);
                if ((bits & ~all) == 0)
                    return;
            }

            throw new InvalidEnumArgumentException(argumentName, Convert.ToInt32(value), enumType);
        }

        /// <summary>Rounds a percentage along the path to 4 places, so positions computed two ways compare equal.</summary>
        internal static float Round(float value)
        {
            return (float)Math.Round(value, 4);
        }

        internal static bool IsOdd(int value)
        {
            return (value & 1) == 1;
        }

        /// <summary>Checks that a change of a sub-object the carousel listens to was mapped to a property id.</summary>
        [Conditional("DEBUG")]
        internal static void VerifyPropChange(UltraCarousel carousel, PropertyIds propId, PropChangeInfo pci)
        {
            Debug.Assert(propId != PropertyIds.None || pci == null || pci.Source == null || pci.Source is SubObjectBase,
                "A change of an unknown sub-object reached the carousel.");
        }
    }
}
