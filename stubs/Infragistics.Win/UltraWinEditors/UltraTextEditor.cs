// Stand-in for the suite's text editor (Infragistics.Win.UltraWinEditors.UltraTextEditor): a TextBox whose
// colours, font and horizontal alignment come from an Appearance, with buttons on its right that raise
// EditorButtonClick.
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
	public class UltraTextEditor : TextBox, ISupportInitialize
	{
		private Appearance appearance;
		private EditorButtonsCollection buttonsRight;

		public event EditorButtonEventHandler EditorButtonClick;

		/// <summary>Raised when the editor takes the focus to edit; Cancel keeps it from editing (the text stays read-only).</summary>
		public event CancelEventHandler BeforeEnterEditMode;

		/// <summary>Raised when the editor loses the focus after editing.</summary>
		public event System.EventHandler AfterExitEditMode;

		/// <summary>The buttons shown on the editor's right.</summary>
		public EditorButtonsCollection ButtonsRight
		{
			get
			{
				if (this.buttonsRight == null)
				{
					this.buttonsRight = new EditorButtonsCollection();
					this.buttonsRight.Changed += (s, e) => this.CreateButtons();
				}
				return this.buttonsRight;
			}
		}

		private void CreateButtons()
		{
			for (int i = this.Controls.Count - 1; i >= 0; i--)
			{
				if (this.Controls[i].Tag is EditorButton)
				{
					Control old = this.Controls[i];
					this.Controls.RemoveAt(i);
					old.Dispose();
				}
			}
			foreach (EditorButton editorButton in this.buttonsRight)
			{
				EditorButton current = editorButton;
				current.Changed -= this.OnButtonChanged;
				current.Changed += this.OnButtonChanged;
				if (!current.Visible)
					continue;
				Button button = new Button();
				button.Tag = current;
				button.Text = current.Text;
				button.Dock = DockStyle.Right;
				button.Width = current.Width > 0 ? current.Width : this.Height;
				button.TabStop = false;
				button.Cursor = Cursors.Default;
				button.Click += (s, e) => this.OnEditorButtonClick(new EditorButtonEventArgs(current));
				this.Controls.Add(button);
			}
		}

		private void OnButtonChanged(object sender, System.EventArgs e)
		{
			this.CreateButtons();
		}

		protected virtual void OnEditorButtonClick(EditorButtonEventArgs e)
		{
			if (this.EditorButtonClick != null)
				this.EditorButtonClick(this, e);
		}

		protected override void OnEnter(System.EventArgs e)
		{
			CancelEventArgs args = new CancelEventArgs();
			if (this.BeforeEnterEditMode != null)
				this.BeforeEnterEditMode(this, args);
			this.ReadOnly = args.Cancel;
			base.OnEnter(e);
		}

		protected override void OnLeave(System.EventArgs e)
		{
			base.OnLeave(e);
			if (this.AfterExitEditMode != null)
				this.AfterExitEditMode(this, System.EventArgs.Empty);
		}

		public Appearance Appearance
		{
			get
			{
				if (this.appearance == null)
					this.Appearance = new Appearance();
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
			HAlign align = this.appearance.TextHAlign;
			this.TextAlign = align == HAlign.Center ? HorizontalAlignment.Center : align == HAlign.Right ? HorizontalAlignment.Right : HorizontalAlignment.Left;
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
