using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Infragistics.Win.UltraWinLiveTileView
{
    /// <summary>
    /// The base class of the wide (2x1) template contents: templates where only text and images can be updated.
    /// </summary>
    /// <seealso cref="LiveTileLargeTemplateContentBase"/>
    public abstract class LiveTileWideTemplateContentBase : LiveTileWideContentBase
    {
        /// <summary>
        /// Initializes a new <see cref="LiveTileWideTemplateContentBase"/> instance.
        /// </summary>
        public LiveTileWideTemplateContentBase()
        {
        }

        /// <summary>
        /// Initializes a new instance of the object based on the specified <see cref="SerializationInfo"/>.
        /// </summary>
        protected LiveTileWideTemplateContentBase(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// <c>True</c>: a template content only lets its text and images be updated.
        /// </summary>
        public override bool IsTemplate
        {
            get { return true; }
        }

        /// <summary>
        /// <b>Size.Wide</b> for this class.
        /// </summary>
        public override TileSize TileSize
        {
            get { return TileSize.Wide; }
        }

        /// <summary>
        /// Each derived class names its Wide template here. Windows81Name is derived from it.
        /// </summary>
        internal abstract Infragistics.Win.UltraWinLiveTileView.Internal.TileTemplateWide Template { get; }

        /// <summary>
        /// Gets the Windows 8.1 compatible name for this template.
        /// </summary>
        [
        Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public string Windows81Name
        {
            get { return TileViewUtilities.GetWindowsName(this.Template); }
        }
    }

    /// <summary>
    /// The base class of the medium (2x2) template contents: templates where only text and images can be updated.
    /// </summary>
    public abstract class LiveTileMediumTemplateContentBase : LiveTileMediumContentBase
    {
        /// <summary>
        /// Initializes a new <see cref="LiveTileMediumTemplateContentBase"/> instance.
        /// </summary>
        public LiveTileMediumTemplateContentBase()
        {
        }

        /// <summary>
        /// Initializes a new instance of the object based on the specified <see cref="SerializationInfo"/>.
        /// </summary>
        protected LiveTileMediumTemplateContentBase(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// <c>True</c>: a template content only lets its text and images be updated.
        /// </summary>
        public override bool IsTemplate
        {
            get { return true; }
        }

        /// <summary>
        /// <b>Size.Medium</b> for this class.
        /// </summary>
        public override TileSize TileSize
        {
            get { return TileSize.Medium; }
        }

        /// <summary>
        /// Each derived class names its Medium template here. Windows81Name is derived from it.
        /// </summary>
        internal abstract Infragistics.Win.UltraWinLiveTileView.Internal.TileTemplateMedium Template { get; }

        /// <summary>
        /// Gets the Windows 8.1 compatible name for this template.
        /// </summary>
        [
        Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public string Windows81Name
        {
            get { return TileViewUtilities.GetWindowsName(this.Template); }
        }
    }
}
