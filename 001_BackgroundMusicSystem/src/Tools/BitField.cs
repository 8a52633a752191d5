using System;

namespace BackgroundMusicSystem.Tools
{
    /// <summary>
    /// A 64-bit set of flags (the user's permissions): flag n is bit n - 1 of Mask.
    /// </summary>
    public class BitField
    {
        [Flags]
        public enum Flag : ulong
        {
            Clear = 0,
            All = ulong.MaxValue
        }

        public ulong Mask { get; set; }

        public BitField(Flag flags)
        {
            Mask = (ulong)flags;
        }

        /// <summary>
        /// Feature number 1 is bit 0, 2 is bit 1, and so on; 0 (or less) is no flag at all.
        /// </summary>
        public static Flag DecimalToFlag(int number)
        {
            if (number <= 0 || number > 64)
                return Flag.Clear;
            return (Flag)(1UL << (number - 1));
        }

        public void SetOn(Flag flags)
        {
            Mask |= (ulong)flags;
        }

        public void SetOff(Flag flags)
        {
            Mask &= ~(ulong)flags;
        }

        /// <summary>
        /// True when at least one of the given flags is on.
        /// </summary>
        public bool AnyOn(Flag flags)
        {
            return (Mask & (ulong)flags) != 0;
        }
    }
}
