/*
 * Describes the move section of column options. It extends the simple section base with left and
 * right move captions, and each caption is tracked by property name. The metadata class copies the
 * base entries and adds the two caption keys to a static table built on first use. Register marks
 * that table in each new context and binds it and the constructor to "GridColumnMoveOptions". The
 * module class forwards to that registration.
 */
namespace Infragistics.Win.Description
{

    using System;
    using Infragistics.Shared;
    using Infragistics.Win;
    using Infragistics.Portable.Runtime;

    [DontHide()]
    [DontObfuscate()]
    public class GridColumnMoveOptionsDescription : GridColumnOptionsSimpleSectionBaseDescription
    {
        private System.String _moveLeftCaption;
        private System.String _moveRightCaption;
        
        public GridColumnMoveOptionsDescription() { }

        public override string Type { get { return "GridColumnMoveOptions"; } }

        /// <summary>
        /// Both captions are plain strings, and a null is stored and marked dirty like any other
        /// value.
        /// </summary>
        [ClientName("moveLeftCaption")]
        public System.String MoveLeftCaption
        {
            get { return _moveLeftCaption; }
            set
            {
                _moveLeftCaption = value;
                MarkDirty("MoveLeftCaption");
            }
        }

        [ClientName("moveRightCaption")]
        public System.String MoveRightCaption
        {
            get { return _moveRightCaption; }
            set
            {
                _moveRightCaption = value;
                MarkDirty("MoveRightCaption");
            }
        }

    }

    public  class GridColumnMoveOptionsDescriptionMetadata
    {
        private static System.Collections.Generic.Dictionary<System.String, System.String> _metadata;

        private static void EnsureMetadata(TypeDescriptionContext context)
        {
            if (_metadata == null)
            {
                _metadata = new System.Collections.Generic.Dictionary<System.String, System.String>();
                FillMetadata(_metadata);
            }
            if (context.HasMetadata(_metadata))
                return;
            // There are no dependencies to register, since both added properties are strings.
            context.MarkSeen(_metadata);
        }

        internal static void FillMetadata(System.Collections.Generic.Dictionary<System.String, System.String> metadata)
        {
            // The base entries are added first, so the two caption keys below would overwrite any
            // base key with the same name.
            GridColumnOptionsSimpleSectionBaseDescriptionMetadata.FillMetadata(metadata);
            metadata["MoveLeftCaption"] = "String";
            metadata["MoveRightCaption"] = "String";
        }

        public static void Register(TypeDescriptionContext context)
        {
            EnsureMetadata(context);
            context.RegisterDescriptionConstructor("GridColumnMoveOptions", () => { return new GridColumnMoveOptionsDescription(); });
            context.Register("GridColumnMoveOptions", _metadata);
        }
    }

    [DontObfuscate()]
    public  class GridColumnMoveOptionsDescriptionModule
    {
        public static void Register(TypeDescriptionContext context)
        {
            // Registers only this type's metadata. Unlike the filter options module, this one
            // registers no other module first.
            GridColumnMoveOptionsDescriptionMetadata.Register(context);
        }

    }
}
