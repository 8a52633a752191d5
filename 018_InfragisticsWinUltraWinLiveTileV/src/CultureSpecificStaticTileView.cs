using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using System.Runtime.Serialization;
using Infragistics.Win.UltraWinLiveTileView.Designer;

namespace Infragistics.Win.UltraWinLiveTileView
{
    /// <summary>
    /// Represents a StaticTileView for a specific culture.
    /// </summary>
    [TypeConverter(typeof(CultureSpecificStaticTileView.CultureSpecificStaticTileViewTypeConverter))]
    [Serializable]
    public class CultureSpecificStaticTileView : StaticTileView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CultureSpecificStaticTileView"/>
        /// </summary>
        /// <param name="cultureName">The <see cref="CultureInfo.Name"/> of the culture associated with the view.</param>
        public CultureSpecificStaticTileView(string cultureName)
        {
            // The name is checked before it becomes the key, which CultureName returns.
            TileViewUtilities.VerifyCultureName(cultureName);

            // The culture name is stored as the item's key, so views of different cultures are
            // told apart by key.
            this.SetInternalKey(cultureName, true);
        }

        /// <summary>
        /// The culture of the view.
        /// </summary>
        [LocalizedDescription("LD_CultureSpecificStaticTileView_CultureName")]
        [LocalizedCategory("LC_Misc")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string CultureName
        {
            get { return this.GetInternalKey(); }
        }

        /// <summary>
        /// Returns the strongly typed CultureInfo instance associated with the view.
        /// </summary>
        /// <seealso cref="CultureName"/>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CultureInfo Culture
        {
            get
            {
                var cultureName = this.CultureName;

                // A null or empty name falls back to the current culture rather than throwing;
                // GetCultureInfo throws for a name it does not recognize.
                if (!string.IsNullOrEmpty(cultureName))
                    return CultureInfo.GetCultureInfo(cultureName);

                return CultureInfo.CurrentCulture;
            }
        }

        /// <inheritdoc />
        protected internal override bool ShouldSerialize()
        {
            //The culture is specified so it will always be serialized
            return true;
        }

        /// <inheritdoc />
        public override string ToString()
        {
            var culture = this.Culture;
            // DisplayName is what the designer lists for this view; the base text is used only if
            // Culture is null.
            return culture != null ? culture.DisplayName : base.ToString();
        }

        #region Deserialization Constructor

        // We use this custom constructor instead of OnDeserialization method of the
        // IDeserializationCallback interface because it will fire at an earlier stage
        // than OnDeserialization and it allows our code to run before Infragistics 
        // OnDeserialization code which normally fixes any incorrectly deserialized references,
        // etc.
        //
        protected CultureSpecificStaticTileView(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            // The base constructor has already read Text and Image from this same data, so only
            // the culture name is handled here.
            SerializationInfoEnumerator infoEnum = info.GetEnumerator();

            while (infoEnum.MoveNext())
            {
                SerializationEntry entry = infoEnum.Current;

                switch (entry.Name)
                {
                    case "CultureName":
                        string cn = Utils.DeserializeProperty(entry, typeof(string), null) as string;
                        // The key is restored from the stored culture name. If the name is
                        // missing, the key is not set, and CultureName and Culture fall back as
                        // for an empty name.
                        this.SetInternalKey(cn, true);
                        break;
                }
            }
        }

        #endregion //Deserialization Constructor

        #region Serialization/Deserialization Code

        protected override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            // The culture name is always written, because a view without it cannot be told apart
            // from other cultures, as ShouldSerialize also says.
            Utils.SerializeProperty(info, "CultureName", this.CultureName);
        }

        #endregion //Serialization/Deserialization Code

        #region CultureSpecificStaticTileViewTypeConverter private class

        [SuppressMessage( "Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible",
            Justification = "Implementing ExpandableObjectConverter pattern." )]
        public sealed class CultureSpecificStaticTileViewTypeConverter : InstanceDescriptorExpandableTypeConverterBase<CultureSpecificStaticTileView>
        {
            /// <summary>
            /// Adds a string parameter so designer code calls the constructor that takes a culture
            /// name; the order must match GetConstructorParamValues.
            /// </summary>
            internal override List<Type> GetConstructorParamTypes()
            {
                List<Type> paramTypes = base.GetConstructorParamTypes();

                paramTypes.Add(typeof(string));

                return paramTypes;
            }

            internal override List<object> GetConstructorParamValues(CultureSpecificStaticTileView item)
            {
                List<object> paramValues = base.GetConstructorParamValues(item);

                // Passes the key, which is the culture name, as the constructor argument.
                paramValues.Add(item.GetInternalKey());

                return paramValues;
            }
        }

        #endregion // CultureSpecificStaticTileViewTypeConverter private class
    }
}
