/*
 * Presents nine radio-style check editors as a 3×3 grid of text alignments and keeps exactly one
 * of them checked. A click reaches editors_CheckedChanged, which unchecks the other cells, raises
 * ValueChanged, refreshes both labels and swaps the chosen editor's theming for the draw filter.
 * editors_ValidateCheckState stops a click from clearing the checked cell, except while
 * _SuspendValidation is set during that programmatic unchecking. HorizontalAlign reads the checked
 * cell's column and VerticalAlign its row, and SetValue maps an alignment pair back onto one cell
 * by setting Checked, which runs the same handler.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;

using Infragistics.UltraChart.Design;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Resources.Editor
{
	/// <summary>
	/// Summary description for StringAlignmentEditorControl.
	/// </summary>
	public class StringAlignmentEditorControl : ChartEditorControlBase, ITextAlignment
	{
		#region Private Members

		/// <summary>
		/// Filters only the after-draw phase of an editor's elements and reports that phase handled
		/// by returning true from DrawElement.
		/// </summary>
		internal class StateButtonDrawFilter : IUIElementDrawFilter
		{
			public StateButtonDrawFilter( ) { }
			
			public bool DrawElement(Infragistics.Win.DrawPhase drawPhase, ref UIElementDrawParams drawParams)
			{
				return true;
			}

			public DrawPhase GetPhasesToFilter(ref Infragistics.Win.UIElementDrawParams drawParams)
			{
				return DrawPhase.AfterDrawElement;
			}
		}

		/// <summary>
		/// Cells are named row-then-column: top/middle/bottom give the vertical alignment and
		/// left/middle/right the horizontal one.
		/// </summary>
		private UltraCheckEditor	topLeft;
		private UltraCheckEditor	middleLeft;
		private UltraCheckEditor	bottomLeft;
		private UltraCheckEditor	middleMiddle;
		private UltraCheckEditor	topMiddle;
		private UltraCheckEditor	bottomMiddle;
		private UltraCheckEditor	middleRight;
		private UltraCheckEditor	bottomRight;
		private UltraLabel			hAlignLabel;
		private UltraLabel			vAlignLabel;

        private StateButtonDrawFilter _StateButtonDrawFilter = new StateButtonDrawFilter();
        private UltraCheckEditor topRight;
		/// <summary>
		/// While true, editors_ValidateCheckState lets check states change freely so the handler
		/// can uncheck the other cells.
		/// </summary>
		private bool		_SuspendValidation = false;

		#endregion	//Private Members
		
		#region  Constructor

		public StringAlignmentEditorControl ()
		{
			InitializeComponent();
		}

		#endregion	//Constructor

		#region Initialize Component

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StringAlignmentEditorControl));
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
			this.vAlignLabel = new Infragistics.Win.Misc.UltraLabel();
			this.topLeft = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.middleLeft = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.bottomLeft = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.middleMiddle = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.topMiddle = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.bottomMiddle = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.middleRight = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.bottomRight = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.topRight = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.hAlignLabel = new Infragistics.Win.Misc.UltraLabel();
            this.SuspendLayout();
            // 
            // vAlignLabel
            // 
            resources.ApplyResources(this.vAlignLabel, "vAlignLabel");
            this.vAlignLabel.Name = "vAlignLabel";
            // 
            // topLeft
            // 
            resources.ApplyResources(this.topLeft, "topLeft");
            appearance1.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.topLeft.Appearance = appearance1;
            this.topLeft.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.topLeft.BackColorInternal = System.Drawing.SystemColors.InactiveCaption;
            this.topLeft.Name = "topLeft";
            this.topLeft.Style = Infragistics.Win.EditCheckStyle.RadioButton;
            this.topLeft.CheckedChanged += new System.EventHandler(this.editors_CheckedChanged);
            this.topLeft.ValidateCheckState += new Infragistics.Win.ToggleEditorBase.ValidateCheckStateHandler(this.editors_ValidateCheckState);
            // 
            // middleLeft
            // 
            resources.ApplyResources(this.middleLeft, "middleLeft");
            appearance2.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.middleLeft.Appearance = appearance2;
            this.middleLeft.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.middleLeft.BackColorInternal = System.Drawing.SystemColors.InactiveCaption;
            this.middleLeft.Name = "middleLeft";
            this.middleLeft.Style = Infragistics.Win.EditCheckStyle.RadioButton;
            this.middleLeft.CheckedChanged += new System.EventHandler(this.editors_CheckedChanged);
            this.middleLeft.ValidateCheckState += new Infragistics.Win.ToggleEditorBase.ValidateCheckStateHandler(this.editors_ValidateCheckState);
            // 
            // bottomLeft
            // 
            resources.ApplyResources(this.bottomLeft, "bottomLeft");
            appearance3.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.bottomLeft.Appearance = appearance3;
            this.bottomLeft.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.bottomLeft.BackColorInternal = System.Drawing.SystemColors.InactiveCaption;
            this.bottomLeft.Name = "bottomLeft";
            this.bottomLeft.Style = Infragistics.Win.EditCheckStyle.RadioButton;
            this.bottomLeft.CheckedChanged += new System.EventHandler(this.editors_CheckedChanged);
            this.bottomLeft.ValidateCheckState += new Infragistics.Win.ToggleEditorBase.ValidateCheckStateHandler(this.editors_ValidateCheckState);
            // 
            // middleMiddle
            // 
            resources.ApplyResources(this.middleMiddle, "middleMiddle");
            appearance4.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.middleMiddle.Appearance = appearance4;
            this.middleMiddle.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.middleMiddle.BackColorInternal = System.Drawing.SystemColors.InactiveCaption;
            this.middleMiddle.Name = "middleMiddle";
            this.middleMiddle.Style = Infragistics.Win.EditCheckStyle.RadioButton;
            this.middleMiddle.CheckedChanged += new System.EventHandler(this.editors_CheckedChanged);
            this.middleMiddle.ValidateCheckState += new Infragistics.Win.ToggleEditorBase.ValidateCheckStateHandler(this.editors_ValidateCheckState);
            // 
            // topMiddle
            // 
            resources.ApplyResources(this.topMiddle, "topMiddle");
            appearance5.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.topMiddle.Appearance = appearance5;
            this.topMiddle.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.topMiddle.BackColorInternal = System.Drawing.SystemColors.InactiveCaption;
            this.topMiddle.Name = "topMiddle";
            this.topMiddle.Style = Infragistics.Win.EditCheckStyle.RadioButton;
            this.topMiddle.CheckedChanged += new System.EventHandler(this.editors_CheckedChanged);
            this.topMiddle.ValidateCheckState += new Infragistics.Win.ToggleEditorBase.ValidateCheckStateHandler(this.editors_ValidateCheckState);
            // 
            // bottomMiddle
            // 
            resources.ApplyResources(this.bottomMiddle, "bottomMiddle");
            appearance6.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.bottomMiddle.Appearance = appearance6;
            this.bottomMiddle.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.bottomMiddle.BackColorInternal = System.Drawing.SystemColors.InactiveCaption;
            this.bottomMiddle.Name = "bottomMiddle";
            this.bottomMiddle.Style = Infragistics.Win.EditCheckStyle.RadioButton;
            this.bottomMiddle.CheckedChanged += new System.EventHandler(this.editors_CheckedChanged);
            this.bottomMiddle.ValidateCheckState += new Infragistics.Win.ToggleEditorBase.ValidateCheckStateHandler(this.editors_ValidateCheckState);
            // 
            // middleRight
            // 
            resources.ApplyResources(this.middleRight, "middleRight");
            appearance7.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.middleRight.Appearance = appearance7;
            this.middleRight.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.middleRight.BackColorInternal = System.Drawing.SystemColors.InactiveCaption;
            this.middleRight.Name = "middleRight";
            this.middleRight.Style = Infragistics.Win.EditCheckStyle.RadioButton;
            this.middleRight.CheckedChanged += new System.EventHandler(this.editors_CheckedChanged);
            this.middleRight.ValidateCheckState += new Infragistics.Win.ToggleEditorBase.ValidateCheckStateHandler(this.editors_ValidateCheckState);
            // 
            // bottomRight
            // 
            resources.ApplyResources(this.bottomRight, "bottomRight");
            appearance8.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.bottomRight.Appearance = appearance8;
            this.bottomRight.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.bottomRight.BackColorInternal = System.Drawing.SystemColors.InactiveCaption;
            this.bottomRight.Name = "bottomRight";
            this.bottomRight.Style = Infragistics.Win.EditCheckStyle.RadioButton;
            this.bottomRight.CheckedChanged += new System.EventHandler(this.editors_CheckedChanged);
            this.bottomRight.ValidateCheckState += new Infragistics.Win.ToggleEditorBase.ValidateCheckStateHandler(this.editors_ValidateCheckState);
            // 
            // topRight
            // 
            resources.ApplyResources(this.topRight, "topRight");
            appearance9.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.topRight.Appearance = appearance9;
            this.topRight.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.topRight.BackColorInternal = System.Drawing.SystemColors.InactiveCaption;
            this.topRight.Name = "topRight";
            this.topRight.Style = Infragistics.Win.EditCheckStyle.RadioButton;
            this.topRight.CheckedChanged += new System.EventHandler(this.editors_CheckedChanged);
            this.topRight.ValidateCheckState += new Infragistics.Win.ToggleEditorBase.ValidateCheckStateHandler(this.editors_ValidateCheckState);
            // 
            // hAlignLabel
            // 
            resources.ApplyResources(this.hAlignLabel, "hAlignLabel");
            this.hAlignLabel.Name = "hAlignLabel";
            // 
            // StringAlignmentEditorControl
            // 
            this.Controls.Add(this.hAlignLabel);
            this.Controls.Add(this.vAlignLabel);
            this.Controls.Add(this.topLeft);
            this.Controls.Add(this.middleLeft);
            this.Controls.Add(this.bottomLeft);
            this.Controls.Add(this.middleMiddle);
            this.Controls.Add(this.topMiddle);
            this.Controls.Add(this.bottomMiddle);
            this.Controls.Add(this.middleRight);
            this.Controls.Add(this.bottomRight);
            this.Controls.Add(this.topRight);
            this.Name = "StringAlignmentEditorControl";
            this.Size = new System.Drawing.Size(100, 136);
            this.Load += new System.EventHandler(this.StringAlignmentEditorControl_Load);
            this.ResumeLayout(false);

		}

		#endregion	//Initialize Component

		#region Event Methods

		private void editors_CheckedChanged(object sender, System.EventArgs e)
		{
			UltraCheckEditor thisEditor = sender as UltraCheckEditor;
			// Unchecking in the loop below re-enters this handler with Checked false, so those
			// nested calls fall through and do nothing.
			if ( thisEditor != null && thisEditor.Checked )
			{
				this._SuspendValidation = true;

				foreach ( Control control in this.Controls )
				{
					UltraCheckEditor otherEditor = control as UltraCheckEditor;
					if ( otherEditor != null && otherEditor.Checked && otherEditor != sender )
					{
						otherEditor.Checked = false;
                        // The deselected cell goes back to themed drawing; the newly chosen cell
                        // loses theming further down.
                        otherEditor.SupportThemes = true;
						thisEditor.DrawFilter = null;
					}
				}
				
				this._SuspendValidation = false;

				// Raised only after the loop and after validation resumes, so listeners read a
				// grid with a single checked cell.
				if ( this.ValueChanged != null )
					this.ValueChanged( this, EventArgs.Empty );

				// Labels are a localized prefix plus the enum name, e.g. topRight checked gives
				// the "SR_HorizontalAlign" text followed by "Far".
				this.hAlignLabel.Text = SR.GetString( "SR_HorizontalAlign" ) + this.HorizontalAlign.ToString();
				this.vAlignLabel.Text = SR.GetString( "SR_VerticalAlign" ) + this.VerticalAlign.ToString();

                // Setting the themes resets the draw filter, so the themes
                // are set before the draw filter.
                //
                thisEditor.SupportThemes = false;
                thisEditor.DrawFilter = this._StateButtonDrawFilter;					
			}
		}

		private void editors_ValidateCheckState(object sender, Infragistics.Win.ValidateCheckStateEventArgs e)
		{
			// Forcing Checked means clicking the already checked cell cannot clear it, so the grid
			// never ends up with nothing selected.
			if ( !this._SuspendValidation )
				e.NewCheckState = CheckState.Checked;
		}

		private void StringAlignmentEditorControl_Load(object sender, EventArgs e)
		{
		}

		#endregion Event Methods

		#region ITextAlignment Implementation

		#region HorizontalAlign

		/// <summary>
		/// Returns or sets the horizontal alignment of the text within the bounding rectangle.
		/// (Read/Write)
		/// </summary>
		public virtual StringAlignment HorizontalAlign
		{
			get
			{
				// Tested by column; anything outside the left and middle columns falls to Far,
				// which is also the result when no cell is checked.
				if ( this.topLeft.Checked || this.middleLeft.Checked || this.bottomLeft.Checked )
					return StringAlignment.Near;

				if ( this.topMiddle.Checked || this.middleMiddle.Checked || this.bottomMiddle.Checked )
					return StringAlignment.Center;

				return StringAlignment.Far;
			}
			set
			{
			}
		}

		#endregion HorizontalAlign
		
		#region VerticalAlign
		
		/// <summary>
		/// Returns or sets the vertical alignment of the text within the bounding rectangle.
		/// (Read/Write)
		/// </summary>
		public virtual StringAlignment VerticalAlign
		{
			get
			{
				// Tested by row; for example, middleRight checked fails the top test and passes
				// the middle one, giving Center.
				if ( this.topLeft.Checked || this.topMiddle.Checked || this.topRight.Checked)
					return StringAlignment.Near;

				if ( this.middleLeft.Checked || this.middleMiddle.Checked || this.middleRight.Checked )
					return StringAlignment.Center;

				return StringAlignment.Far;
			}
			set
			{
			}
		}
		#endregion VerticalAlign

		#region SetValue
		
		public virtual void SetValue(ITextAlignment textAlign)
		{
			// A null argument leaves the grid unchanged. An alignment value outside Near, Center
			// and Far also checks no cell.
			if (textAlign != null)
			{
				switch (textAlign.HorizontalAlign)
				{
					case StringAlignment.Near:
						switch (textAlign.VerticalAlign)
						{
							case StringAlignment.Near:
								// Setting Checked fires editors_CheckedChanged, which unchecks the
								// previous cell and raises ValueChanged.
								topLeft.Checked = true;
								break;

							case StringAlignment.Center:
								middleLeft.Checked = true;
								break;

							case StringAlignment.Far:
								bottomLeft.Checked = true;
								break;
						}
						break;

					case StringAlignment.Center:
                        switch (textAlign.VerticalAlign)
                        {
                            case StringAlignment.Near:
                                topMiddle.Checked = true;
                                break;

                            case StringAlignment.Center:
                                middleMiddle.Checked = true;
                                break;

                            case StringAlignment.Far:
                                bottomMiddle.Checked = true;
                                break;
                        }
						break;
					case StringAlignment.Far:
                        switch (textAlign.VerticalAlign)
                        {
                            case StringAlignment.Near:
                                topRight.Checked = true;
                                break;

                            case StringAlignment.Center:
                                middleRight.Checked = true;
                                break;

                            case StringAlignment.Far:
                                bottomRight.Checked = true;
                                break;
                        }
						break;
				}
			}
		}

		#endregion SetValue

		#endregion ITextAlignment Implementation

		#region ValueChanged Event

		public virtual event System.EventHandler ValueChanged;

		#endregion ValueChanged Event
	}
}
