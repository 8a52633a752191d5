/*
 * Carries the tile view's settings through runtime serialization in both directions. When saving,
 * the constructor that takes the control keeps a reference to it, and GetObjectData hands the
 * whole write to that control's SerializationHelper, so this type writes no entries itself. When
 * loading, the formatter calls the SerializationInfo constructor, which walks every stored entry
 * and copies the recognized ones into the internal fields. Unknown entry names are skipped, and a
 * field with no entry keeps its initializer or its type's default value.
 */
using System;
using Infragistics.Shared.Serialization;
using System.Runtime.Serialization;
using System.Drawing;
using System.ComponentModel;
using System.Security.Permissions;

namespace Infragistics.Win.UltraWinLiveTileView.Serialization
{
        [Serializable]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public sealed class UltraLiveTileViewStreamer : ISerializable
        {
        /// <summary>
        /// Assigned only by the saving constructor; the loading constructor leaves it null, which
        /// GetObjectData treats as nothing to write.
        /// </summary>
        internal UltraLiveTileView control;

        internal TileGroupsCollection groups;
        internal AppearancesCollection appearances;
        internal AppearanceHolder appearanceHolder;
        internal TileAppearanceSet     tileAppearance;
        internal AppearanceSetActive groupAppearance;
        internal int preferredMaxTileRows;
        internal UltraLiveTileViewMetrics metrics;
        /// <summary>
        /// Fields with initializers keep these values when the stream has no matching entry; fields
        /// without one stay null, zero or the enum's zero value.
        /// </summary>
        internal bool expanded = true;
        internal Color imageTransparentColor = Color.Empty;
        internal ImageScaling imageScaling = ImageScaling.FillWhenLarger;
        internal TileSelection tileSelection = TileSelection.Extended;
        /// <summary>
        /// Nullable fields stay null unless an entry was read, so HasValue tells a stored value
        /// apart from an absent one.
        /// </summary>
        internal ResolutionScale? resolutionScale;
        internal bool? highContrast;
        internal UltraLiveTileViewScrollBarLook scrollBarLook;
        internal string cultureName;
        internal ExpandCollapseButtonVisibility expandButtonVisibility;
        /// <summary>
        /// A missing entry leaves collapseButtonVisibility at MouseMove, while
        /// expandButtonVisibility, which has no initializer, stays at its enum's zero value.
        /// </summary>
        internal ExpandCollapseButtonVisibility collapseButtonVisibility = ExpandCollapseButtonVisibility.MouseMove;
        internal ApplicationBar applicationBar;
        internal bool dpiAware = true;
        internal bool animationEnabled = true;
        internal TileSizing tileSizing = TileSizing.All;
        internal string styleLibraryName;
        internal string styleSetName;
        internal TextRenderingMode textRenderingMode;
        internal Color selectionCheckmarkColor = Color.Empty;
        internal bool? useAppStyling;
        internal DefaultableBoolean useFlatMode;
        internal DefaultableBoolean useOsThemes;
        internal LeftClickInCustomizeModeBehavior leftClickInCustomizeModeBehavior;

        internal UltraLiveTileViewStreamer(UltraLiveTileView control)
        {
            this.control = control;
        }

        /// <summary>
        /// Enumerating the entries, rather than calling GetValue by name, means absent names raise
        /// no exception and the stored order does not matter.
        /// </summary>
        internal UltraLiveTileViewStreamer(SerializationInfo info, StreamingContext context)
        {
            SerializationInfoEnumerator siEnum = info.GetEnumerator();
            while ( siEnum.MoveNext( ) )
            {
                SerializationEntry se = siEnum.Current;

                // Matching is by exact, case-sensitive entry name; a name with no case falls
                // through the switch and changes nothing.
                switch ( se.Name )
                {
                    case "Expanded":
                        // Value-typed entries are unboxed with a direct cast, so a returned object
                        // that is not a boxed bool makes this cast throw instead of falling back.
                        this.expanded = (bool)Utils.DeserializeProperty(se, typeof(bool), false);
                        break;

                    case "PreferredMaxTileRows":
                        this.preferredMaxTileRows = (int)Utils.DeserializeProperty(se, typeof(int), 0);
                        break;

                    case "ApplicationBar":
                        // Reference-typed entries use "as", so a returned object of another type
                        // leaves the field null instead of throwing.
                        this.applicationBar = Utils.DeserializeProperty(se, typeof(ApplicationBar), null) as ApplicationBar;
                        break; 

                    case "Groups":
                        this.groups = Utils.DeserializeProperty(se, typeof(TileGroupsCollection), null) as TileGroupsCollection;
                        break;
                        
                    case "Appearances":
                        this.appearances = Utils.DeserializeProperty( se, typeof( AppearancesCollection ), null ) as AppearancesCollection;
                        break; 

                    case "Appearance":
                        this.appearanceHolder = Utils.DeserializeProperty( se, typeof( AppearanceHolder ), null ) as AppearanceHolder;
                        break;

                    case "GroupAppearance":
                        this.groupAppearance = Utils.DeserializeProperty( se, typeof( AppearanceSetActive ), null ) as AppearanceSetActive;
                        break;
                        
                    case "TileAppearance":
                        this.tileAppearance = Utils.DeserializeProperty( se, typeof( TileAppearanceSet ), null ) as TileAppearanceSet;
                        break; 

                    case "Metrics":
                        this.metrics = Utils.DeserializeProperty(se, typeof(UltraLiveTileViewMetrics), null) as UltraLiveTileViewMetrics;
                        break;
                        
                    case "ResolutionScale":
                        // Assigning to the nullable field gives it a value, so from here on
                        // HasValue is true even when the stored value equals Scale100Percent.
                        this.resolutionScale = (ResolutionScale)Utils.DeserializeProperty(se, typeof(ResolutionScale), ResolutionScale.Scale100Percent);
                        break;

                    case "HighContrast":
                        // As with resolutionScale, a stored false still makes highContrast
                        // non-null, which differs from having no entry at all.
                        this.highContrast = (bool)Utils.DeserializeProperty(se, typeof(bool), false);
                        break;

                    case "ImageTransparentColor":
                        this.imageTransparentColor = (Color)Utils.DeserializeProperty(se, typeof(Color), Color.Empty);
                        break; 

                    case "ScrollBarLook":
                        // This entry's object gets Initialize called on it right after it is read,
                        // with the control field as the argument.
                        this.scrollBarLook = (UltraLiveTileViewScrollBarLook)Utils.DeserializeProperty(se, typeof(UltraLiveTileViewScrollBarLook), null);
                        this.scrollBarLook.Initialize(this.control);
                        break;

                    case "TileSelection":
                        this.tileSelection = (TileSelection)Utils.DeserializeProperty(se, typeof(TileSelection), TileSelection.Extended);
                        break; 

                    case "CultureName":
                        this.cultureName = (string)Utils.DeserializeProperty(se, typeof(string), null);
                        break;

                    case "ExpandButtonVisibility":
                        this.expandButtonVisibility = (ExpandCollapseButtonVisibility)Utils.DeserializeProperty(se, typeof(ExpandCollapseButtonVisibility), ExpandCollapseButtonVisibility.Never);
                        break;

                    case "CollapseButtonVisibility":
                        this.collapseButtonVisibility = (ExpandCollapseButtonVisibility)Utils.DeserializeProperty(se, typeof(ExpandCollapseButtonVisibility), ExpandCollapseButtonVisibility.MouseMove);
                        break;
                        
                    case "DpiAware":
                        this.dpiAware = (bool)Utils.DeserializeProperty(se, typeof(bool), true);
                        break;

                    case "AnimationEnabled":
                        this.animationEnabled = (bool)Utils.DeserializeProperty(se, typeof(bool), true);
                        break;

                    case "ImageScaling":
                        this.imageScaling = (ImageScaling)Utils.DeserializeProperty(se, typeof(ImageScaling), ImageScaling.FillWhenLarger);
                        break;
                        
                    case "TileSizing":
                        this.tileSizing = (TileSizing)Utils.DeserializeProperty(se, typeof(TileSizing), TileSizing.All);
                        break;

                    case "SelectionCheckmarkColor":
                        this.selectionCheckmarkColor = (Color)Utils.DeserializeProperty(se, typeof(Color), Color.Empty);
                        break;

                    case "StyleLibraryName":
                        this.styleLibraryName = Utils.DeserializeProperty(se, typeof(string), null) as string;
                        break;

                    case "StyleSetName":
                        this.styleSetName = Utils.DeserializeProperty(se, typeof(string), null) as string;
                        break;

                    case "TextRenderingMode":
                        this.textRenderingMode = (TextRenderingMode)Utils.DeserializeProperty(se, typeof(TextRenderingMode), TextRenderingMode.Default);
                        break;

                    case "UseAppStyling":
                        // The generic overload is typed to bool?, so its result is assigned
                        // without an unboxing cast and can leave the field null.
                        this.useAppStyling = Utils.DeserializeProperty<System.Nullable<bool>>(se, null);
                        break;

                    case "UseFlatMode":
                        // UseFlatMode and UseOsThemes pass DefaultableBoolean.Default, the same
                        // fallback for both.
                        this.useFlatMode = (DefaultableBoolean)Utils.DeserializeProperty(se, typeof(DefaultableBoolean), DefaultableBoolean.Default);
                        break;

                    case "UseOsThemes":
                        this.useOsThemes = (DefaultableBoolean)Utils.DeserializeProperty(se, typeof(DefaultableBoolean), DefaultableBoolean.Default);
                        break;

                    case "LeftClickInCustomizeModeBehavior":
                        this.leftClickInCustomizeModeBehavior = (LeftClickInCustomizeModeBehavior)Utils.DeserializeProperty(se, typeof(LeftClickInCustomizeModeBehavior), LeftClickInCustomizeModeBehavior.ToggleSelection);
                        break;
                }
            }
        }

        #region ISerializable Members

            /// <summary>
            /// Callers must hold the serialization-formatter permission before this streamer writes
            /// anything.
            /// </summary>
            [SecurityPermissionAttribute(SecurityAction.Demand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)  
        {
            // A streamer built by the loading constructor has no control, so serializing it again
            // adds no entries to info.
            if (this.control == null) 
                return; 

            // The control fills info itself, and the loading constructor reads those entries back
            // by name.
            this.control.SerializationHelper(info, context);
        }

        #endregion
    }      
}
