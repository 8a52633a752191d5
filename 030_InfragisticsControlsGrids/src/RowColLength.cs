#pragma warning disable 1591

namespace Infragistics.Controls.Grids
{
    using System;

    /// <summary>
    /// Length value that is typically represents either row height or column width and is always zero or positive.
    /// </summary>
    internal struct RowColLength
    {
        // Holds the actual value and sgnifies whether it is an absolute (pixel), relative (star) or auto value
        private RowColUnitType _unitType;

        /// <summary>
        /// Always 0.0 for Auto lengths; the Value getter reports 1 for Auto without reading this
        /// field.
        /// </summary>
        private double _unitValue;

        /// <summary>
        /// Creates an absolute (pixel) length instance from a <see cref="Double"/>.
        /// </summary>
        /// <param name="pixels">The number of pixels represented by this length instance.</param>
        internal RowColLength(double pixels)
        {
            // Negative values are not rejected here, only NaN and infinities, despite the summary.
            RowColLength.ValidateParams(pixels, RowColUnitType.Pixel);

            _unitValue = pixels;
            _unitType = RowColUnitType.Pixel;
        }

        /// <summary>
        /// Creates a length instance from the specified value and type.
        /// </summary>
        /// <param name="value">Value associated with row col length</param>
        /// <param name="type">Type of length (pixel or star-value)</param>
        public RowColLength(double value, RowColUnitType type)
        {
            // Rejects NaN, infinity and unit types other than Auto, Pixel and Star with an
            // ArgumentException.
            RowColLength.ValidateParams(value, type);

            // For auto values, the value is ignored
            _unitValue = type == RowColUnitType.Auto ? 0.0 : value;
            _unitType = type;
        }

        #region Properties

        #region Internal Properties

        /// <summary>
        /// Determines if this instance is absolute.
        /// </summary>
        internal bool IsAbsolute
        {
            get { return _unitType == RowColUnitType.Pixel; }
        }

        /// <summary>
        /// Determine whether the length is of auto type.
        /// </summary>
        internal bool IsAuto
        {
            get { return _unitType == RowColUnitType.Auto; }
        }

        /// <summary>
        /// Determines if this instance is of star type.
        /// </summary>
        internal bool IsStar
        {
            get { return _unitType == RowColUnitType.Star; }
        }

        /// <summary>
        /// Gets whether the length instance is of auto, pixel or star type
        /// </summary>
        internal RowColUnitType RowColUnitType
        {
            get { return _unitType; }
        }

        /// <summary>
        /// Gets a <see cref="RowColLength"/> that indicates that length is Auto
        /// </summary>
        internal static RowColLength Auto
        {
            get { return s_auto; }
        }

        /// <summary>
        /// Returns the value associated with this length
        /// </summary>
        internal double Value
        {
            // Auto reports 1 regardless of what was stored, so new RowColLength(5, Auto).Value is
            // 1.
            get { return _unitType == RowColUnitType.Auto ? 1 : _unitValue; }
        }

        #endregion Internal Properties

        #endregion Properties

        #region Methods

        #region Static Methods

        /// <summary>
        /// Throws an ArgumentException with no message; a zero value is accepted for every unit
        /// type.
        /// </summary>
        private static void ValidateParams(double value, RowColUnitType type)
        {
            if (double.IsNaN(value))
            {
                throw new ArgumentException();
            }

            if (double.IsInfinity(value))
            {
                throw new ArgumentException();
            }

            // Needed because an enum parameter can hold an undefined value cast from an integer.
            if (type != RowColUnitType.Auto && type != RowColUnitType.Pixel && type != RowColUnitType.Star)
            {
                throw new ArgumentException();
            }
        }

        #endregion Static Methods

        #endregion Methods

        #region Additional Class Info

        // Singleton instance returned by the Auto accessor above
        private static readonly RowColLength s_auto = new RowColLength(1.0, RowColUnitType.Auto);

        #endregion
    }
} //  Infragistics.Controls.Grids

#pragma warning restore 1591
