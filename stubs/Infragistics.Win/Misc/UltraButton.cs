// Stand-in for the suite's button control (Infragistics.Win.Misc.UltraButton): a Button that takes its
// colours, image, font and alignment from an Appearance (and from HotTrackAppearance while the mouse is
// over it, when hot tracking is on).
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
	public class UltraButton : Button
	{
		private Appearance appearance;
		private Size imageSize = Size.Empty;
		private DefaultableBoolean useOsThemes = DefaultableBoolean.Default;
		private UIElementButtonStyle buttonStyle;
		private bool showFocusRect = true;
		private bool hot;

		/// <summary>The style set of the app style library the button is drawn with.</summary>
		public string StyleSetName { get; set; }

		/// <summary>The appearance laid over Appearance while the mouse is over the button (with UseHotTracking).</summary>
		public Appearance HotTrackAppearance { get; set; }

		/// <summary>True: HotTrackAppearance applies while the mouse is over the button.</summary>
		public DefaultableBoolean UseHotTracking { get; set; }

		/// <summary>Whether the focused button draws a focus rectangle.</summary>
		public bool ShowFocusRect
		{
			get { return this.showFocusRect; }
			set { this.showFocusRect = value; this.Invalidate(); }
		}

		/// <summary>Whether the default button draws its outline.</summary>
		public bool ShowOutline { get; set; } = true;

		/// <summary>A draw filter; one that filters AfterDrawFocus keeps the focus rectangle from being drawn.</summary>
		public IUIElementDrawFilter DrawFilter { get; set; }

		/// <summary>How the button is drawn: Borderless and Flat draw it flat, without a border for Borderless.</summary>
		public UIElementButtonStyle ButtonStyle
		{
			get { return this.buttonStyle; }
			set
			{
				this.buttonStyle = value;
				if (value == UIElementButtonStyle.Borderless || value == UIElementButtonStyle.Flat)
				{
					this.FlatStyle = FlatStyle.Flat;
					this.FlatAppearance.BorderSize = value == UIElementButtonStyle.Borderless ? 0 : 1;
				}
			}
		}

		protected override bool ShowFocusCues
		{
			get
			{
				if (!this.showFocusRect)
					return false;
				if (this.DrawFilter != null)
				{
					UIElementDrawParams drawParams = new UIElementDrawParams();
					if ((this.DrawFilter.GetPhasesToFilter(ref drawParams) & DrawPhase.AfterDrawFocus) != 0
						&& this.DrawFilter.DrawElement(DrawPhase.AfterDrawFocus, ref drawParams))
						return false;
				}
				return base.ShowFocusCues;
			}
		}

		public override void NotifyDefault(bool value)
		{
			base.NotifyDefault(value && this.ShowOutline);
		}

		protected override void OnMouseEnter(System.EventArgs e)
		{
			base.OnMouseEnter(e);
			this.SetHot(true);
		}

		protected override void OnMouseLeave(System.EventArgs e)
		{
			base.OnMouseLeave(e);
			this.SetHot(false);
		}

		private void SetHot(bool value)
		{
			if (this.hot == value || this.UseHotTracking != DefaultableBoolean.True || this.HotTrackAppearance == null)
				return;
			this.hot = value;
			this.ApplyAppearance();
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

		/// <summary>The size the appearance's image is shown at (empty: its own size).</summary>
		public Size ImageSize
		{
			get { return this.imageSize; }
			set { this.imageSize = value; this.ApplyAppearance(); }
		}

		/// <summary>False draws the button flat in the appearance's colours rather than in the system theme.</summary>
		public DefaultableBoolean UseOsThemes
		{
			get { return this.useOsThemes; }
			set
			{
				this.useOsThemes = value;
				this.FlatStyle = value == DefaultableBoolean.False ? FlatStyle.Flat : FlatStyle.Standard;
				this.UseVisualStyleBackColor = value != DefaultableBoolean.False;
			}
		}

		private void OnAppearanceChanged(object sender, System.EventArgs e)
		{
			this.ApplyAppearance();
		}

		private void ApplyAppearance()
		{
			if (this.hot && this.HotTrackAppearance != null)
			{
				Cursor cursor = this.HotTrackAppearance.Cursor;
				this.Cursor = cursor ?? Cursors.Default;
				if (!this.HotTrackAppearance.BackColor.IsEmpty)
					this.BackColor = this.HotTrackAppearance.BackColor;
			}
			else if (this.HotTrackAppearance != null)
			{
				this.Cursor = Cursors.Default;
				if (!this.HotTrackAppearance.BackColor.IsEmpty)
					this.ResetBackColor();
			}
			if (this.appearance == null)
				return;
			if (!this.appearance.ForeColor.IsEmpty)
				this.ForeColor = this.appearance.ForeColor;
			if (!this.appearance.BackColor.IsEmpty)
			{
				this.BackColor = this.appearance.BackColor;
				this.UseVisualStyleBackColor = false;
			}
			if (!this.appearance.BorderColor.IsEmpty)
				this.FlatAppearance.BorderColor = this.appearance.BorderColor;
			this.TextAlign = this.appearance.GetTextAlign(ContentAlignment.MiddleCenter);
			Image image = this.appearance.ImageValue;
			if (image != null && !this.imageSize.IsEmpty && image.Size != this.imageSize)
				image = new Bitmap(image, this.imageSize);
			this.Image = image;
			this.ImageAlign = this.appearance.GetImageAlign(ContentAlignment.MiddleLeft);
			Font font = this.appearance.GetFont(this.Font);
			if (font != this.Font)
				this.Font = font;
		}
	}
}
