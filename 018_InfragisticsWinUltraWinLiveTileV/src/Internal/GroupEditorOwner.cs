/*
 * Answers the embeddable editor's questions about the group header being edited, using a TileGroup
 * as the owner context. The value comes from the group's Text as a string, and the appearance from
 * the control's appearance manager in the Editing state. The editor and its element come from the
 * control's EditManager. Editing is limited to one line with no border or padding, always enabled
 * and writable, and entering edit mode is allowed only while the group has a UI element.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Win.UltraWinLiveTileView.UIElements;

namespace Infragistics.Win.UltraWinLiveTileView.Internal
{
    internal class GroupEditorOwner : EmbeddableEditorOwnerBase
    {
        /// <summary>
        /// Control whose EditManager, appearance manager and key mappings answer the editor's
        /// queries.
        /// </summary>
        private UltraLiveTileView control = null;

        internal GroupEditorOwner( UltraLiveTileView control ) : base()
        {
            this.control = control;
        }

        #region EmbeddableElementOwner Overrides

        #region GetEditorElement

        public override EmbeddableUIElementBase GetEditorElement(object ownerContext)
        {
            // Returns the manager's current element unless it belongs to another owner context; a
            // request for group B while group A is edited gets null. An element with no context is
            // returned for any request.
            EmbeddableUIElementBase element = this.control.EditManager.EmbeddableElement;
            var context = element != null ? element.OwnerContext : null;
            if (context != null && context != ownerContext)
                return null;
            return element;
        }

        #endregion  // GetEditorElement

        #region GetEditor

        /// <summary>
        /// Every context shares the single editor held by the edit manager.
        /// </summary>
        public override EmbeddableEditorBase GetEditor( object ownerContext )
        {
            return this.control.EditManager.Editor;
        }

        #endregion GetEditor

        #region DesignMode

        public override bool DesignMode
        {
            get { return this.control.IsDesignMode; }
        }

        #endregion DesignMode

        #region GetValue

        /// <summary>
        /// The edited value is the group's Text; any context that is not a TileGroup yields null.
        /// </summary>
        public override object GetValue( object ownerContext )
        {
            TileGroup group = ownerContext as TileGroup;
            if (group == null)
                return null;
            return group.Text;
        }

        #endregion // GetValue

        #region GetDataType

        public override Type GetDataType( object ownerContext )
        {
			return typeof(string);
		}

		#endregion  // GetDataType

		#region GetFormatInfo

		/// <summary>
		/// No format string or provider is supplied; the value is plain text.
		/// </summary>
		public override void GetFormatInfo( object ownerContext, out string format, out IFormatProvider provider )
        {
            format = null;
            provider = null;
        }

        #endregion GetFormatInfo

        #region GetImageTransparentColor

        public override Color GetImageTransparentColor(object ownerContext)
        {
            return Color.Transparent;
        }

        #endregion GetImageTransparentColor

        #region GetNullText

        /// <summary>
        /// Returns false with an empty string, so no null text is supplied.
        /// </summary>
        public override bool GetNullText(object ownerContext, out string nullText)
        {
            nullText = string.Empty;
            return false;
        }

        #endregion GetNullText

        #region GetValueList

        public override IValueList GetValueList( object ownerContext )
        {
            return null;
        }

        #endregion GetValueList

        #region IsEnabled

        public override bool IsEnabled( object ownerContext )
        {
            return true;
        }

        #endregion IsEnabled

        #region IsReadOnly

        public override bool IsReadOnly( object ownerContext )
        {
            return false;
        }

        #endregion IsReadOnly

        #region IsMultiLine

        public override bool IsMultiLine( object ownerContext )
        {
            return false;
        }

        #endregion IsMultiLine

        #region WrapText

        /// <summary>
        /// Follows IsMultiLine, which is false, so the text is not wrapped.
        /// </summary>
        public override bool WrapText( object ownerContext )
        {
            return this.IsMultiLine( ownerContext );
        }

        #endregion WrapText

        #region ResolveAppearance

        /// <summary>
        /// Resolves the group text area appearance in the Editing state, adding HotTracking when
        /// requested. Returns false for a non-group context, and false after resolving when a
        /// custom area is named.
        /// </summary>
        public override bool ResolveAppearance(object ownerContext, ref AppearanceData appearance, ref AppearancePropFlags flags, EmbeddableEditorArea area, bool hotTracking, string customArea)
        {            
            TileGroup group = ownerContext as TileGroup;
            if (group == null)
                return false;

            UIStates states = UIStates.Editing;

            if (hotTracking)
                states |= UIStates.HotTracking;

            this.control.AppearanceManager.ResolveGroupTextAreaAppearance(ref appearance, ref flags, group, states);            

            return string.IsNullOrEmpty(customArea);
        }

        #endregion ResolveAppearance

        #region GetControl

        public override Control GetControl( object ownerContext )
        {
            return this.control;
        }

        #endregion GetControl

        #region EnterEditModeOnClick

        public override bool EnterEditModeOnClick( object ownerContext )
        {
            return true;
        }

        #endregion EnterEditModeOnClick

        #region GetBorderStyle

        /// <summary>
        /// Reports no border, and GetPadding below reports zero padding, for the header editor.
        /// </summary>
        public override bool GetBorderStyle(object ownerContext, out UIElementBorderStyle borderStyle)
        {
            borderStyle = UIElementBorderStyle.None;
            return true;
        }

        #endregion GetBorderStyle

        #region GetMaxLines

        /// <summary>
        /// The one-line limit matches IsMultiLine returning false.
        /// </summary>
        public override bool GetMaxLines(object ownerContext, out int maxLines)
        {
            maxLines = 1;

            // Restrict to one line.
            //
            return true;
        }

        #endregion GetMaxLines

        #region UseDefaultEditorCursor

        public override bool UseDefaultEditorCursor(object ownerContext)
        {
            return false;
        }

        #endregion UseDefaultEditorCursor

        #region ShouldDrawFocus

        public override bool ShouldDrawFocus(object ownerContext)
        {
            return false;
        }
        #endregion ShouldDrawFocus

        #region OnEditorBeforeEnterEditMode

        /// <summary>
        /// Allows entry only when the group, taken from the element's owner context, currently has
        /// a UI element in the control.
        /// </summary>
        protected override bool OnEditorBeforeEnterEditMode(EmbeddableEditorBase editor, EmbeddableUIElementBase element)
        {
            object ctx = element != null ? element.OwnerContext : null;
            TileGroup group = ctx as TileGroup;
            TileGroupUIElement groupElem = this.control.GetUIElement( group );
            return groupElem != null;
        }
        #endregion OnEditorBeforeEnterEditMode

        #region IsKeyMapped

        /// <summary>
        /// Defers to the control's key action mappings for the control's current state, passed as a
        /// long.
        /// </summary>
        public override bool IsKeyMapped(Keys keyData, EmbeddableUIElementBase element)
        {
            return this.control.KeyActionMappings.IsKeyMapped(keyData, (long)control.CurrentState);
        }

        #endregion IsKeyMapped

        #region GetPadding

        public override bool GetPadding(object ownerContext, out Size padding)
        {
            padding = Size.Empty;

            return true;
        }
        #endregion GetPadding

        #region GetScrollBarLook

        public override Infragistics.Win.UltraWinScrollBar.ScrollBarLook GetScrollBarLook(object ownerContext)
        {
            return control.ScrollBarLook;
        }
        #endregion GetScrollBarLook

        #region GetDisplayStyle

        public override EmbeddableElementDisplayStyle GetDisplayStyle(object ownerContext)
        {
            return EmbeddableElementDisplayStyle.VisualStudio2005;
        }

        #endregion GetDisplayStyle

        #endregion
    }
}
