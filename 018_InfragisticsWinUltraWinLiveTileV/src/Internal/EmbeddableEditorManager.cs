/*
 * Runs in-place editing of a tile group's header text using one EditorWithText and one
 * GroupEditorOwner, both created on first use. The public EnterEditMode scrolls the group into
 * view and finds its header text area. The private overload then commits any open edit, raises the
 * cancelable entering event, builds the embeddable element, asks the editor to enter edit mode and
 * raises the entered event. ExitEditMode takes the editor out of edit mode and writes the text
 * back to the group. The phase field and the editor's Tag are shared between ExitEditMode and the
 * BeforeExitEditMode handler, which runs inside the editor's exit.
 */
using System;
using System.Text;
using Infragistics.Win.UltraWinLiveTileView.UIElements;
using Infragistics.Win.UIActionNotification;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinLiveTileView.Internal
{
    internal class EmbeddableEditorManager : IDisposable
    {
        /// <summary>
        /// Lifecycle of one edit: None before and after, Entering while the element is built and
        /// the editor starts, InProgress once the editor has accepted, and Exiting while
        /// ExitEditMode waits on the editor.
        /// </summary>
        internal enum EditModePhase { None, Entering, InProgress, Exiting };

        private UltraLiveTileView control;
        /// <summary>
        /// Group whose header is being edited. It is set just before the editor starts and cleared
        /// on a successful exit, and ExitEditMode treats null as nothing to exit.
        /// </summary>
        private TileGroup editModeGroup;
        
        private EditorWithText editor;
        private GroupEditorOwner editorOwner;
        
        /// <summary>
        /// Element built for the current edit; it is handed out through the EmbeddableElement
        /// property and AddEmbeddableElement.
        /// </summary>
        private EditorWithTextUIElement embeddableElement;
        private EmbeddableEditorManager.EditModePhase phase;

        internal EmbeddableEditorManager( UltraLiveTileView control )
        {
            this.control = control;
            // Subscribing at construction also creates the editor, through the Editor property.
            this.HookEvents( true );
        }

        internal string UnnamedGroupText
        {
            get
            {
                return Shared.SR.GetString( "UnnamedGroupCustomizeModeText" );
            }
        }

        internal EditorWithTextUIElement EmbeddableElement
        {
            get
            {
                return this.embeddableElement;
            }
        }

        internal EditorWithText Editor
        {
            get
            {
                if ( this.editor == null )
                {
                    this.editor = new EditorWithText();
                    // With AcceptsTab off, the editor does not take Tab as text input.
                    this.editor.AcceptsTab = false;
                }

                return this.editor;
            }
        }

        internal GroupEditorOwner EditorOwner
        {
            get
            {
                if ( this.editorOwner == null )
                {
                    this.editorOwner = new GroupEditorOwner( this.control );
                }

                return this.editorOwner;
            }
        }

        internal bool IsEnteringEditMode
        {
            get
            {
                return this.phase == EditModePhase.Entering;
            }
        }

        internal bool IsExitingEditMode
        {
            get
            {
                return this.phase == EditModePhase.Exiting;
            }
        }

        internal TileGroup EditModeGroup
        {
            get { return this.editModeGroup; }
        }
        
        /// <summary>
        /// Only the InProgress phase counts, so this returns false while entering or exiting. With
        /// no group it answers for any group; otherwise only for the edited one.
        /// </summary>
        internal bool IsInEditMode( TileGroup group = null )
        {
            if ( this.phase != EditModePhase.InProgress )
                return false;

            if ( group == null )
                return true;

            return group == this.editModeGroup;
        }
        /// <summary>
        /// Hands out the editing element for the edited group while the edit is Entering or
        /// InProgress. Any other group, no edit, or the Exiting phase returns false with a null
        /// element.
        /// </summary>
        internal bool AddEmbeddableElement( TileGroup group, out EmbeddableUIElementBase element )
        {
            element = null;
            if ( this.editModeGroup == null ||
                 group == null ||
                 this.editModeGroup != group )
                return false;

            if ( this.phase == EditModePhase.Entering ||
                this.phase == EditModePhase.InProgress )
            {
                element = this.embeddableElement;
                return true;
            }

            return false;
        }

        #region HookEvents

        private void HookEvents( bool hook )
        {
            // Unsubscribing before subscribing keeps one handler per event however often this runs
            // with true; with false it only removes them.
            EditorWithText editor = this.Editor;
			
			editor.BeforeExitEditMode -= new BeforeExitEditModeEventHandler(editor_BeforeExitEditMode);
            editor.KeyDown -= new System.Windows.Forms.KeyEventHandler( editor_KeyDown );
            
            if ( hook == true )
            {
				editor.BeforeExitEditMode += new BeforeExitEditModeEventHandler(editor_BeforeExitEditMode);
			 	editor.KeyDown += new System.Windows.Forms.KeyEventHandler( editor_KeyDown );
            }
        }
        #endregion HookEvents

        /// <summary>
        /// Returns false for a null group, or for a group whose element has no header text area
        /// after being brought into view; throws when the control is collapsed.
        /// </summary>
        internal bool EnterEditMode( TileGroup group, UIAction action  )
        {
            if ( group == null )
                return false;

            if ( this.control.Collapsed == true )
                throw new Exception( Shared.SR.GetString( "TileGroup_Exception_CannotEditCollapsedGroup" ) );

            //Must be visible (in Screen Coords)
            group.BringIntoViewHelper( false, true );

            TileGroupUIElement groupEl = (TileGroupUIElement)this.control.GetUIElement( group );
            TileGroupTextAreaUIElement textAreaEl = groupEl != null ? groupEl.GetDescendant( typeof( TileGroupTextAreaUIElement ) ) as TileGroupTextAreaUIElement : null;
            if ( textAreaEl == null )
                return false;

            return this.EnterEditMode( textAreaEl, action );
        }

        private bool EnterEditMode( TileGroupTextAreaUIElement textAreaElement, UIAction action )
        {
            if ( textAreaElement == null )
                return false;

            TileGroup group = textAreaElement.Group;
          
            bool success = false;

            // Commit any dangling edits.
            
            if ( this.editModeGroup != null)
            {
                // An edit already in progress, on this or another group, is committed (cancel
                // false, not forced) without a redraw, since entry redraws anyway. If that edit
                // refuses to end, the new one is not started.
                success = this.ExitEditMode( action, false, false, false );
                if ( success == false )
                    return false;
            }

            bool selectText = false;
            if ( group != null )
            {
                // Handlers can cancel entry, or set SelectText to have the whole text selected
                // once editing starts.
                GroupEnteringEditModeEventArgs leavingArgs = new GroupEnteringEditModeEventArgs( group, action );
                control.RaiseEvent( UltraLiveTileViewEventIds.GroupEnteringEditMode, leavingArgs );
                if (leavingArgs.Cancel)
                    return false;

                selectText = leavingArgs.SelectText;
            }

            // Create the new embeddable element, enter edit mode and then select the text.
            //
            this.embeddableElement = new EditorWithTextUIElement(textAreaElement, this.EditorOwner, this.Editor, group, false, false, false, false);
            // The group and the Entering phase are set before redrawing, so AddEmbeddableElement
            // already returns the new element while the view rebuilds.
            this.editModeGroup = group;
            this.phase = EditModePhase.Entering;
            this.DirtyView();

            // The editor's answer sets the phase: InProgress on success, None on failure.
            success = this.Editor.EnterEditMode(this.embeddableElement);
            
            this.phase = success ? EditModePhase.InProgress : EditModePhase.None;
            if ( success == false )
            {
                // On failure the group is cleared and the view redrawn again; AddEmbeddableElement
                // then returns false for it.
                this.editModeGroup = null;
                this.DirtyView();
            }
            else
            {
                // Applies the SelectText choice from the entering event, only after a successful
                // entry.
                if ( selectText == true )
                    this.Editor.SelectAll();

                GroupEnteredEditModeEventArgs e = new GroupEnteredEditModeEventArgs( group, action );
                control.RaiseEvent( UltraLiveTileViewEventIds.GroupEnteredEditMode, e );
            }
            
            return success;
        }

        /// <summary>
        /// Returns true at once when nothing is being edited. cancel discards the typed text unless
        /// a GroupExitingEditMode handler changes ApplyChanges. force is passed to the editor, and
        /// dirtyView false skips the final redraw.
        /// </summary>
        internal bool ExitEditMode( UIAction action, bool cancel, bool force = false, bool dirtyView = true )
        {
            // Already out of edit mode.
            //
            if ( this.editModeGroup == null )
                return true;

            EditorWithText editor = this.Editor;

            bool success = false;
            
            // Text read before exiting; it is what gets written unless the exiting event's args
            // supply a Value.
            string newText = editor.CurrentEditText;

            this.phase = EditModePhase.Exiting;
            // The Tag carries the UIAction into editor_BeforeExitEditMode, which replaces it with
            // the GroupExitingEditModeEventArgs it raised. The lines below read those args back
            // and then clear the Tag.
            editor.Tag = action;
            success = editor.ExitEditMode( force, !cancel );
            
            GroupExitingEditModeEventArgs ex = editor.Tag as GroupExitingEditModeEventArgs;
            // When the handler did not run, applyChanges follows cancel. For example,
            // ExitEditMode(action, true) with no handler run leaves applyChanges false and the
            // group text unchanged.
            bool applyChanges = ex != null ? ex.ApplyChanges : ( cancel == false ) ;
            if ( ex != null )
                newText = ex.Value;

			editor.Tag = null;
			
			// A refused exit returns to InProgress with the group still set, so the edit
			// continues.
			this.phase = success ? EditModePhase.None : EditModePhase.InProgress;
            if ( success == true )
            {
                // Update the model if committing.
                //
                if ( applyChanges )
                {
					// Written only after the editor has left edit mode, and only when committing.
					this.editModeGroup.Text = newText;
                }

				// Now that the edit is complete, we need to dirty the embeddable element in the group's text element
				// so it can recreate its element.
				TileGroupUIElement tileGroupElement = this.control.GetUIElement( this.editModeGroup ) as TileGroupUIElement;
				TileGroupTextAreaUIElement textElement = tileGroupElement != null ? tileGroupElement.GetDescendant( typeof( TileGroupTextAreaUIElement ) ) as TileGroupTextAreaUIElement : null;
				if ( textElement != null )
					textElement.DirtyChildElements();

				// Kept in a local because the field is cleared before the exited event is raised.
				TileGroup group = this.editModeGroup;
                
				this.editModeGroup = null;
				
				if ( dirtyView == true )
                    this.DirtyView();

                // Raised after the phase is None and the field is cleared, so handlers see
                // IsInEditMode return false.
                GroupExitedEditModeEventArgs e = new GroupExitedEditModeEventArgs( group, action );
                control.RaiseEvent( UltraLiveTileViewEventIds.GroupExitedEditMode, e );
            }
            
            return success;
        }

		/// <summary>
		/// Redraws the entire view.
		/// </summary>
		private void DirtyView()
		{
			this.control.DirtyView(true, true);
		}

        #region EmbeddableEditorBase Event Handlers

        private void editor_BeforeExitEditMode(object sender, BeforeExitEditModeEventArgs e)
        {
            EditorWithText editor = sender as EditorWithText;
            // Outside ExitEditMode the Tag holds no UIAction, and the default value is used.
            UIAction action = editor != null && editor.Tag is UIAction ? (UIAction)editor.Tag : default(UIAction);

            TileGroup group = editor.ElementBeingEdited.OwnerContext as TileGroup;
            // ExitEditMode later reads Value and ApplyChanges from these args through the editor's
            // Tag.
            GroupExitingEditModeEventArgs args = new GroupExitingEditModeEventArgs( group, editor.CurrentEditText, e.ApplyChanges, action );
            control.RaiseEvent( UltraLiveTileViewEventIds.GroupExitingEditMode, args );
            editor.Tag = args;
            // Copying Cancel onto the editor's event asks the editor to stay in edit mode.
            if (args.Cancel)
                e.Cancel = true;
        }

        private void editor_KeyDown( object sender, KeyEventArgs e )
        {
            // Keys pressed in the editor are forwarded, so the control's own KeyDown handling also
            // sees them.
            this.control.RaiseKeyDown( e );
        }
        #endregion EmbeddableEditorBase Event Handlers

        #region IDisposable Members

        internal void Dispose()
        {
            // Ends any edit by canceling and forcing the exit, which drops the typed text, before
            // the events are unhooked.
            this.ExitEditMode( default(UIAction), true, true, true );
            this.HookEvents( false );
            this.control = null;
            this.editModeGroup = null;
        }

        void IDisposable.Dispose()
        {
            this.Dispose();
        }

        #endregion IDisposable Members

    }
}
