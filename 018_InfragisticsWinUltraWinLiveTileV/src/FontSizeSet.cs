namespace Infragistics.Win.UltraWinLiveTileView
{
    #region Using Directives

    using System;
    using System.Drawing.Design;
    using System.Text;
    using Infragistics.Shared;
    using Infragistics.Shared.Serialization;
    using System.Runtime.Serialization;
    using System.Security.Permissions;

    #endregion Using Directives

    /// <summary>
    /// Provides access to the font sizes of the various template text sizes on the
    /// <see cref="Infragistics.Win.UltraWinLiveTileView.UltraLiveTileView"/>.
    /// </summary>
    [Serializable]
    public class FontSizeSet : MultiTextSizePropertySet<float>, ISerializable
    {
        #region Members

        private ResolutionScale resolutionScale = ResolutionScale.Scale100Percent;

        #endregion Members

        #region Constructor

        /// <summary>
        /// The base receives four zeros, one per text size. A raw value equal to its default counts
        /// as unset and is resolved against shared metrics or the scale defaults.
        /// </summary>
        internal FontSizeSet(ResolutionScale resolutionScale)
            : base(new float[4])
        {
            this.resolutionScale = resolutionScale;
        }

        #endregion Constructor

        #region Base Class Overrides

        internal ResolutionScale ResolutionScale
        {
            get
            {
                return this.resolutionScale;
            }
        }

        /// <summary>
        /// Resolves the font size.
        /// </summary>
        /// <param name="textSize">The size being resolved.</param>
        /// <param name="rawValue">A raw value from the set.</param>
        /// <param name="defaultValue">The default value for this property.</param>
        protected override float ResolvePropertyValue(TileTemplateTextSize textSize, float rawValue, float defaultValue)
        {
            // If the set value is not the default value then just return it
            if (rawValue != defaultValue)
                return rawValue;

            var resolutionProvider = this.Notifier as IResolutionIndependentMetricsProvider;
            var resolutionMetrics = resolutionProvider != null ? resolutionProvider.ResolutionIndependentMetrics : null;

            // Only sizes explicitly set on the shared metrics count, so an unset shared entry does
            // not shadow the scaled built-in default.
            var fontSizeSet = resolutionMetrics != null && resolutionMetrics.HasTileFontSizes ? resolutionMetrics.TileFontSizes : null;
            if (fontSizeSet != null && fontSizeSet.ShouldSerialize(textSize))
            {
                float size = fontSizeSet[textSize];
                // Shared metrics hold sizes at base scale, so they are scaled to this set's
                // resolution before use.
                size = resolutionMetrics.ScaleFloat(size, this.ResolutionScale);
                return size;
            }

            // Falls back to built-in defaults when no notifier supplies metrics or the metrics
            // leave this size unset; the array is indexed by the text size, so it must keep one
            // entry per size in enum order.
            var fontValues = FontSizeSet.GetDefaultValues(this.resolutionScale);
            return fontValues[(int)textSize];
        }

        /// <summary>
        /// Verifies the font size.
        /// </summary>
        /// <param name="textSize">The size being verified.</param>
        /// <param name="value">The new size.</param>
        protected override void VerifyPropertyValue(TileTemplateTextSize textSize, float value)
        {
            // Without a live tile view notifier, verification always runs. With one, it is skipped
            // while the control is initializing, so values loaded one at a time from a layout are
            // not rejected against stale neighbours.
            var liveTile = this.Notifier as UltraLiveTileView;
            var textSizeCount = Enum.GetValues(typeof(TileTemplateTextSize)).Length;

            // If the layout is loading don't bother verifying the value. We are in the middle of
            // re-hydrating this object from the serialized layout.
            if (liveTile == null || !liveTile.IsInitializing)
            {
                var textSizeIndex = (int)textSize;

                // Create an array that holds all of the potential values
                var sizes = new float[textSizeCount];

                // Loop through all of the entries
                for (int i = 0; i < textSizeCount; i++)
                {
                    // If the value is for the current text size being set then set the appropriate
                    // value from the argument. Otherwise just set it to the existing value.
                    if (i == textSizeIndex)
                        sizes[i] = value;
                    else
                        sizes[i] = this[(TileTemplateTextSize)i];
                }

                // Now iterate through the newly created values to make sure nothing
                // "overlapps".
                var currentThreshold = 0f;
                // Each size must be at least the one before it, in enum order. Equal neighbours
                // pass because only a strictly smaller value throws. The message always names the
                // size being assigned, even when an earlier or later entry is the one out of
                // order.
                for (int i = 0; i < textSizeCount; i++)
                {
                    // The current value is either the value being assigned (if this is the item
                    // that is being modified) or the existing value.
                    var currentValue = i == textSizeIndex ? value : this[(TileTemplateTextSize)i];

                    // Make sure the current value is at least as big as the current threshold
                    if (currentValue < currentThreshold)
                        throw new Exception(SR.GetString("FontSet_InvalidSize", textSize, currentValue));
                    // The threshold follows the last value seen, not the maximum, which is enough
                    // because every earlier step already passed the check.
                    currentThreshold = currentValue;
                }
            }
        }

        internal static float[] GetDefaultValues(ResolutionScale resolutionScale)
        {
            // Each scale's defaults are the 100 percent values multiplied by the scale, e.g. 9 *
            // 1.4 = 12.6 and 60 * 1.8 = 108. Unlisted scales, including 100 percent, get the
            // unscaled values.
            switch (resolutionScale)
            {
                case ResolutionScale.Scale80Percent:
                    return new[] { 7.2f, 9.6f, 16.0f, 48.0f };
                case ResolutionScale.Scale140Percent:
                    return new[] { 12.6f, 16.8f, 28.0f, 84.0f };
                case ResolutionScale.Scale180Percent:
                    return new[] { 16.2f, 21.6f, 36.0f, 108.0f };
                default:
                    return new[] { 9f, 12f, 20f, 60f };
            }
        }

        /// <summary>
        /// Returns a string representation of this object.
        /// </summary>
        /// <returns>String representation of this object.</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();

            sb.AppendFormat("({0}={1}; ", TileTemplateTextSize.Small, this.Small);
            sb.AppendFormat("{0}={1}; ", TileTemplateTextSize.Normal, this.Normal);
            sb.AppendFormat("{0}={1}; ", TileTemplateTextSize.Heading, this.Heading);
            sb.AppendFormat("{0}={1})", TileTemplateTextSize.Block, this.Block);

            return sb.ToString();
        }

        #endregion Base Class Overrides

        #region Serialization

        // Deserialize and Constructor taking parameters is called when serializable object
        // is loaded from the layout file.
        //
        // This is a chained constructor. This call will result in the base class sudmission
        // of the various properties into the info SerializationInfo object. It is then up to
        // this constructor to process the properties it will submit using the base class's
        // GetObjectData and/or chained constructor.
        protected FontSizeSet(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            SerializationInfoEnumerator enumerator = info.GetEnumerator();
            while (enumerator.MoveNext())
            {
                SerializationEntry entry = enumerator.Current;
                string entryName = entry.Name;
                switch (entryName)
                {
                    case "ResolutionScale":
                        // Layouts without this entry keep 100 percent scaling.
                        this.resolutionScale = (ResolutionScale)Utils.DeserializeProperty(entry,
                            typeof(ResolutionScale), ResolutionScale.Scale100Percent);
                        break;
                }

            }
        }

        protected override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The default values are written along with the base properties so a loaded set
            // compares raw values against the same defaults.
            Utils.SerializeProperty(info, "DefaultValues", this.defaultValues);
            base.GetObjectData(info, context);
            // The scale is saved so a loaded set resolves unset sizes against the defaults for the
            // same screen scaling.
            Utils.SerializeProperty(info, "ResolutionScale", this.resolutionScale);
        }

        /// <summary>
        /// The explicit interface implementation routes to the protected override so derived types
        /// can extend what is written.
        /// </summary>
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            GetObjectData(info, context);
        }
        #endregion Serialization
    }
}
