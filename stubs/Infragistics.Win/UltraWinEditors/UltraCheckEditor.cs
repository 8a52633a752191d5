// Stand-in for the suite's check box editor (Infragistics.Win.UltraWinEditors.UltraCheckEditor): a CheckBox
// whose text takes its colours, font and alignment from an Appearance.
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
	public class UltraCheckEditor : CheckBox, ISupportInitialize
	{
		private Infragistics.Win.Appearance appearance;
		private EditCheckStyle style;
		private bool validating;

		/// <summary>Raised before the check state changes; Cancel keeps the old state.</summary>
		public event ToggleEditorBase.ValidateCheckStateHandler ValidateCheckState;

		/// <summary>How the editor shows its state: a check box, a radio button or a push button.</summary>
		public EditCheckStyle Style
		{
			get { return this.style; }
			set
			{
				this.style = value;
				base.Appearance = value == EditCheckStyle.Button ? System.Windows.Forms.Appearance.Button : System.Windows.Forms.Appearance.Normal;
				this.Invalidate();
			}
		}

		/// <summary>The back colour the editor draws (the control's BackColor).</summary>
		public System.Drawing.Color BackColorInternal
		{
			get { return this.BackColor; }
			set { this.BackColor = value; }
		}

		/// <summary>Whether the editor draws with the system theme.</summary>
		public bool SupportThemes
		{
			get { return this.FlatStyle == FlatStyle.System || this.FlatStyle == FlatStyle.Standard; }
			set { this.FlatStyle = value ? FlatStyle.Standard : FlatStyle.Flat; }
		}

		/// <summary>The draw filter of the editor's elements.</summary>
		public IUIElementDrawFilter DrawFilter { get; set; }

		protected override void OnClick(System.EventArgs e)
		{
			CheckState next = this.ThreeState
				? (this.CheckState == CheckState.Unchecked ? CheckState.Checked : this.CheckState == CheckState.Checked ? CheckState.Indeterminate : CheckState.Unchecked)
				: (this.Checked ? CheckState.Unchecked : CheckState.Checked);
			if (this.ValidateCheckState != null && !this.validating)
			{
				ValidateCheckStateEventArgs args = new ValidateCheckStateEventArgs(next);
				this.validating = true;
				try
				{
					this.ValidateCheckState(this, args);
				}
				finally
				{
					this.validating = false;
				}
				if (args.Cancel)
					return;
				if (args.NewCheckState != next)
				{
					this.CheckState = args.NewCheckState;
					return;
				}
			}
			base.OnClick(e);
		}

		/// <summary>The suite's appearance (it hides the check box's own Appearance, a button look).</summary>
		public new Infragistics.Win.Appearance Appearance
		{
			get
			{
				if (this.appearance == null)
					this.Appearance = new Infragistics.Win.Appearance();
				return this.appearance;
			}
			set
			{
				this.appearance = AppearanceBase.Rehook(this.appearance, value, this.OnAppearanceChanged);
				this.ApplyAppearance();
			}
		}

		private void OnAppearanceChanged(object sender, System.EventArgs e)
		{
			this.ApplyAppearance();
		}

		private void ApplyAppearance()
		{
			if (this.appearance == null)
				return;
			this.appearance.ApplyColors(this);
			this.TextAlign = this.appearance.GetTextAlign(System.Drawing.ContentAlignment.MiddleLeft);
			System.Drawing.Font font = this.appearance.GetFont(this.Font);
			if (font != this.Font)
				this.Font = font;
		}

		void ISupportInitialize.BeginInit()
		{
		}

		void ISupportInitialize.EndInit()
		{
		}
	}
}
