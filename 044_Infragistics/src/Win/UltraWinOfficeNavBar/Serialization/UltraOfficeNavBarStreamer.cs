/*
 * Carries the navigation bar's property values through .NET ISerializable serialization. When
 * saving, an instance is built around a live control, and GetObjectData passes the
 * SerializationInfo on to that control's SerializationHelper, which writes the entries. When
 * loading, the deserialization constructor walks the stored entries by name and copies each
 * recognised value into an internal field. Other code then reads those fields. Any entry missing
 * from the stream leaves its field at the initializer value, and entries with unrecognised names
 * are skipped.
 */
using System;
using System.ComponentModel;
using System.Security.Permissions;

using System.Runtime.Serialization;

using System.Drawing;

using Infragistics.Shared.Serialization;

using Infragistics.Win.UltraWinOfficeNavBar.Internal;
namespace Infragistics.Win.UltraWinOfficeNavBar.Serialization
{
    #region UltraOfficeNavBarStreamer Class

    /// <summary>
    /// Holds the serialized property values of the navigation bar control.
    /// </summary>
    [EditorBrowsable( EditorBrowsableState.Advanced )]
    [Serializable()]
    public sealed class UltraOfficeNavBarStreamer : ISerializable
    {
        #region Constructor

        /// <summary>
        /// Saving path: the control is kept so GetObjectData can delegate to it later; no property
        /// values are copied here.
        /// </summary>
        internal UltraOfficeNavBarStreamer( UltraOfficeNavBar control )
        {
            this.control = control;
        }

        /// <summary>
        /// Loading path: this constructor never sets the control field, so a streamer built here
        /// writes nothing if it is serialized again.
        /// </summary>
        internal UltraOfficeNavBarStreamer( SerializationInfo info, StreamingContext context )
        {
            // Enumerating the entries, instead of asking for each name, means a stream that lacks
            // some names loads without error, and entry order does not matter.
            SerializationInfoEnumerator enumerator = info.GetEnumerator();

            while ( enumerator.MoveNext() )
            {
                SerializationEntry entry = enumerator.Current;
                switch ( entry.Name )
                {
                    case "Appearances":
                        // Reference-typed entries pass null as the third argument and use 'as', so
                        // a value that is not an AppearancesCollection leaves the field null
                        // instead of throwing.
                        this.appearances = Utils.DeserializeProperty( entry,typeof(AppearancesCollection ), null ) as AppearancesCollection;
                        break;
                    case "Appearance":
                        this.appearanceHolder = Utils.DeserializeProperty( entry,typeof(AppearanceHolder), null ) as AppearanceHolder;
                        break;
                    case "AutoHideDelay":
                        // Field initializers run before the constructor body, so
                        // this.autoHideDelay still holds 500 here. Passing it as the third
                        // argument keeps the default in one place.
                        this.autoHideDelay = (int)Utils.DeserializeProperty( entry, typeof( int ), this.autoHideDelay );
                        break;
                    case "AutoShowDelay":
                        this.autoShowDelay = (int)Utils.DeserializeProperty( entry, typeof( int ), this.autoShowDelay );
                        break;
                    case "BorderStyle":
                        this.borderStyle = (UIElementBorderStyle)Utils.DeserializeProperty( entry, typeof(UIElementBorderStyle), this.borderStyle );
                        break;
                    case "CustomizationSettings":
                        // A direct cast of a null reference to a class type succeeds, so a null
                        // result simply leaves customizationSettings null.
                        this.customizationSettings = (CustomizationSettings)Utils.DeserializeProperty( entry, typeof( CustomizationSettings ), null );
                        break;
                    case "ImageReplacementAlpha":
                        // The literal 200 repeats the initializer of imageReplacementAlpha; both
                        // must be changed together.
                        this.imageReplacementAlpha = (byte)Utils.DeserializeProperty( entry, typeof( byte ), (byte)200 );
                        break;
                    case "ImageReplacementColor":
                        // The third argument is the same constant used to initialize
                        // imageReplacementColor.
                        this.imageReplacementColor = (Color)Utils.DeserializeProperty( entry, typeof( Color ), Constants.Default_ImageReplacementColor );
                        break;
                    case "ImageSize":
                        // Passes the current imageSize, which at this point is still
                        // Constants.Default_ImageSize.
                        this.imageSize = (Size)Utils.DeserializeProperty( entry, typeof( Size ), this.imageSize );
                        break;
                    case "ImageTransparentColor":
                        this.imageTransparentColor = (Color)Utils.DeserializeProperty( entry, typeof( Color ), Color.Empty );
                        break;
                    case "ItemAlignment":
                        this.itemAlignment = (Alignment)Utils.DeserializeProperty( entry, typeof( Alignment ), this.itemAlignment );
                        break;
                    case "Items":
                        this.items = Utils.DeserializeProperty( entry,typeof(NavBarItemsCollection ), null ) as NavBarItemsCollection;
                        break;
                    case "ItemSettings":
                        this.itemSettings = (ItemSettings)Utils.DeserializeProperty( entry, typeof( ItemSettings ), null );
                        break;
                    case "MaxVisibleItems":
                        this.maxVisibleItems = (int)Utils.DeserializeProperty( entry, typeof( int ), this.maxVisibleItems );
                        break;
                    case "Orientation":
                        this.orientation = (NavBarOrientation)Utils.DeserializeProperty( entry, typeof( NavBarOrientation ), this.orientation );
                        break;
                    case "OverflowAppearances":
                        this.overflowAppearances = (ItemAppearances)Utils.DeserializeProperty( entry, typeof( ItemAppearances ), null );
                        break;
                    case "OverflowLocation":
                        this.overflowLocation = (OverflowLocation)Utils.DeserializeProperty( entry, typeof( OverflowLocation ), this.overflowLocation );
                        break;
                    case "OverflowVisibility":
                        this.overflowVisibility = (OverflowVisibility)Utils.DeserializeProperty( entry, typeof( OverflowVisibility ), this.overflowVisibility );
                        break;
                    case "Style":
                        this.style = (NavBarStyle)Utils.DeserializeProperty( entry, typeof( NavBarStyle ), this.style );
                        break;
                    case "TextOrientation":
                        this.textOrientation = (TextOrientation)Utils.DeserializeProperty( entry, typeof( TextOrientation ), this.textOrientation );
                        break;
                    case "TextPlacement":
                        this.textPlacement = (TextPlacement)Utils.DeserializeProperty( entry, typeof( TextPlacement ), this.textPlacement );
                        break;
                }
            }
        }

        #endregion Constructor

        #region Fields
        /// <summary>
        /// Null on every instance created by the deserialization constructor.
        /// </summary>
        internal UltraOfficeNavBar control;

        /// <summary>
        /// Fields without initializers stay null, for reference types, or the enum's zero value,
        /// such as orientation and style, unless the stream supplies them.
        /// </summary>
        internal AppearancesCollection appearances;
        internal AppearanceHolder appearanceHolder;
        internal int autoHideDelay = 500;
        internal int autoShowDelay = 500;
        internal UIElementBorderStyle borderStyle = UIElementBorderStyle.None;
        internal CustomizationSettings customizationSettings;
        internal byte imageReplacementAlpha = (byte)200;
        internal Color imageReplacementColor = Constants.Default_ImageReplacementColor;
        internal Size imageSize = Constants.Default_ImageSize;
        internal Color imageTransparentColor = Color.Empty;
        internal Alignment itemAlignment = Alignment.Near;
        internal NavBarItemsCollection items;
        internal ItemSettings itemSettings;
        /// <summary>
        /// The default is -1 unless the stream holds a MaxVisibleItems entry.
        /// </summary>
        internal int maxVisibleItems = -1;
        internal NavBarOrientation orientation;
        internal ItemAppearances overflowAppearances;
        internal OverflowLocation overflowLocation = OverflowLocation.AfterItems;
        internal OverflowVisibility overflowVisibility = OverflowVisibility.OnlyWhenNecessary;
        internal NavBarStyle style;
        internal TextOrientation textOrientation;
        internal TextPlacement textPlacement;

        #endregion Fields

        #region ISerializable Members

        /// <summary>
        /// Callers must hold the SerializationFormatter permission, the same demand made by the
        /// binder's BindToType.
        /// </summary>
        [SecurityPermission( SecurityAction.Demand, SerializationFormatter = true )]
        void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
        {
            // A streamer created from a stream has no control, so nothing is added to info.
            // Returning here also avoids calling SerializationHelper on a null reference.
            if ( this.control == null )
                return;
            this.control.SerializationHelper( info, context );
        }

        #endregion ISerializable Members
    }

    #endregion UltraOfficeNavBarStreamer Class

}
