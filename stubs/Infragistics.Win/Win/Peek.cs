// Stand-in for the suite's peek popups (Infragistics.Win.Peek): a small window that shows a caption
// (with caption buttons) above a content control, next to the element that asked for it.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UltraWinEditors;

namespace Infragistics.Win.Peek
{
	/// <summary>Where a peek opens relative to the element it belongs to.</summary>
	public enum PeekLocation
	{
		Default = 0,
		TopOverControls,
		BottomOverControls,
		LeftOverControls,
		RightOverControls,
	}

	/// <summary>The buttons shown in a peek's caption.</summary>
	[Serializable]
	public class PeekCaptionButtonsCollection : EditorButtonsCollection, IDisposable
	{
		[NonSerialized]
		private SubObjectPropChangeEventHandler subObjectPropChanged;

		public PeekCaptionButtonsCollection()
		{
			this.Changed += delegate
			{
				if (this.subObjectPropChanged != null)
					this.subObjectPropChanged(new PropChangeInfo(this, "Buttons", null));
			};
		}

		/// <summary>Raised when a button is added or removed.</summary>
		public event SubObjectPropChangeEventHandler SubObjectPropChanged
		{
			add { this.subObjectPropChanged += value; }
			remove { this.subObjectPropChanged -= value; }
		}

		public void Dispose()
		{
			this.subObjectPropChanged = null;
		}
	}

	/// <summary>What a peek shows and where: handed to <see cref="PeekControl.ShowPeek"/> by the peek's owner.</summary>
	public abstract class PeekInfo
	{
		/// <summary>Raised when the owner's peek settings changed and an open peek should update.</summary>
		public event EventHandler UpdatePeek;

		/// <summary>The control the peek belongs to.</summary>
		public abstract Control OwnerControl { get; }

		/// <summary>The area (in the owner control's coordinates) the peek opens next to.</summary>
		public abstract Rectangle ExclusionRect { get; }

		public abstract Control Content { get; }

		public virtual string Caption { get { return null; } }

		public virtual PeekLocation Location { get { return PeekLocation.TopOverControls; } }

		public virtual int Offset { get { return 0; } }

		public virtual Padding CaptionMargin { get { return new Padding(4); } }

		public virtual Padding ContentMargin { get { return new Padding(4); } }

		public virtual EditorButtonsCollection CaptionButtonsLeft { get { return null; } }

		public virtual EditorButtonsCollection CaptionButtonsRight { get { return null; } }

		public virtual void ResolvePeekAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps) { }

		public virtual void ResolveCaptionAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps) { }

		/// <summary>Called when the peek closes.</summary>
		protected internal virtual void OnPeekClosed() { }

		protected void OnUpdatePeek()
		{
			if (this.UpdatePeek != null)
				this.UpdatePeek(this, EventArgs.Empty);
		}
	}

	/// <summary>The peek popup: a caption bar with its buttons above the content control.</summary>
	public class PeekControl : Form
	{
		private readonly ComponentRole componentRole;
		private readonly string peekRoleName;
		private readonly string captionRoleName;
		private readonly Panel captionPanel;
		private readonly Label captionLabel;
		private readonly Panel contentPanel;
		private PeekInfo peekOwner;
		private Control contentParent;

		public event EditorButtonEventHandler EditorButtonClick;

		public PeekControl(ComponentRole componentRole, string peekRoleName, string captionRoleName)
		{
			this.componentRole = componentRole;
			this.peekRoleName = peekRoleName;
			this.captionRoleName = captionRoleName;
			this.FormBorderStyle = FormBorderStyle.None;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.Manual;
			this.TopMost = true;
			this.UseAppStyling = true;

			this.contentPanel = new Panel { Dock = DockStyle.Fill };
			this.captionPanel = new Panel { Dock = DockStyle.Top, Height = 22 };
			this.captionLabel = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft, AutoEllipsis = true };
			this.captionPanel.Controls.Add(this.captionLabel);
			this.Controls.Add(this.contentPanel);
			this.Controls.Add(this.captionPanel);
		}

		/// <summary>The peek info of the open (or last opened) peek.</summary>
		public PeekInfo PeekOwner
		{
			get { return this.peekOwner; }
		}

		/// <summary>
		/// UseAppStyling, StyleSetName and StyleLibraryName are only stored in this stub and change
		/// nothing that is drawn, unlike the library, where they choose the app style the peek is
		/// drawn with.
		/// </summary>
		public bool UseAppStyling { get; set; }

		public string StyleSetName { get; set; }

		public string StyleLibraryName { get; set; }

		protected override bool ShowWithoutActivation
		{
			get { return true; }
		}

		/// <summary>Opens the peek that the info describes, next to its owner's element.</summary>
		public void ShowPeek(PeekInfo peekInfo)
		{
			if (peekInfo == null)
				throw new ArgumentNullException("peekInfo");

			if (this.peekOwner != null)
				this.peekOwner.UpdatePeek -= this.OnUpdatePeek;
			this.peekOwner = peekInfo;
			peekInfo.UpdatePeek += this.OnUpdatePeek;

			this.Arrange();

			Control owner = peekInfo.OwnerControl;
			if (owner != null)
				DropDownManager.DropDown(owner, this);
			else
				this.Visible = true;
		}

		private void OnUpdatePeek(object sender, EventArgs e)
		{
			if (sender == this.peekOwner && this.Visible)
				this.Arrange();
		}

		/// <summary>Lays out caption, buttons and content from the peek info and places the window.</summary>
		private void Arrange()
		{
			PeekInfo info = this.peekOwner;

			AppearanceData appearance = new AppearanceData();
			AppearancePropFlags flags = AppearancePropFlags.BackColor | AppearancePropFlags.BorderColor | AppearancePropFlags.ForeColor;
			info.ResolvePeekAppearance(ref appearance, ref flags);
			this.BackColor = appearance.BackColor.IsEmpty ? SystemColors.Window : appearance.BackColor;

			AppearanceData caption = new AppearanceData();
			AppearancePropFlags captionFlags = AppearancePropFlags.BackColor | AppearancePropFlags.ForeColor;
			info.ResolveCaptionAppearance(ref caption, ref captionFlags);
			this.captionPanel.BackColor = caption.BackColor.IsEmpty ? this.BackColor : caption.BackColor;
			this.captionLabel.ForeColor = caption.ForeColor.IsEmpty ? SystemColors.ControlText : caption.ForeColor;

			this.captionLabel.Text = info.Caption ?? string.Empty;
			this.captionPanel.Padding = info.CaptionMargin;
			this.contentPanel.Padding = info.ContentMargin;

			foreach (Control c in ToList(this.captionPanel.Controls))
				if (c != this.captionLabel)
				{
					this.captionPanel.Controls.Remove(c);
					c.Dispose();
				}
			this.AddCaptionButtons(info.CaptionButtonsLeft, DockStyle.Left);
			this.AddCaptionButtons(info.CaptionButtonsRight, DockStyle.Right);
			this.captionPanel.Visible = !string.IsNullOrEmpty(this.captionLabel.Text) || this.captionPanel.Controls.Count > 1;

			Control content = info.Content;
			if (this.contentPanel.Controls.Count > 0 && this.contentPanel.Controls[0] != content)
				this.ReleaseContent();
			if (content != null && content.Parent != this.contentPanel)
			{
				this.contentParent = content.Parent;
				content.Dock = DockStyle.Fill;
				this.contentPanel.Controls.Add(content);
				content.Visible = true;
			}

			Size contentSize = content == null ? new Size(100, 60) : content.Size;
			int captionHeight = this.captionPanel.Visible ? this.captionPanel.Height : 0;
			Size size = new Size(contentSize.Width + info.ContentMargin.Horizontal, contentSize.Height + info.ContentMargin.Vertical + captionHeight);
			this.Size = size;

			Control owner = info.OwnerControl;
			Rectangle exclusion = owner != null && owner.IsHandleCreated ? owner.RectangleToScreen(info.ExclusionRect) : info.ExclusionRect;
			int offset = info.Offset;
			Point location;
			switch (info.Location)
			{
				case PeekLocation.BottomOverControls:
					location = new Point(exclusion.Left, exclusion.Bottom + offset);
					break;
				case PeekLocation.LeftOverControls:
					location = new Point(exclusion.Left - size.Width - offset, exclusion.Top);
					break;
				case PeekLocation.RightOverControls:
					location = new Point(exclusion.Right + offset, exclusion.Top);
					break;
				default:
					location = new Point(exclusion.Left, exclusion.Top - size.Height - offset);
					break;
			}
			this.Location = location;
		}

		private static List<Control> ToList(Control.ControlCollection controls)
		{
			List<Control> list = new List<Control>();
			foreach (Control c in controls)
				list.Add(c);
			return list;
		}

		private void AddCaptionButtons(EditorButtonsCollection buttons, DockStyle dock)
		{
			if (buttons == null)
				return;
			foreach (EditorButton editorButton in buttons)
			{
				EditorButton clicked = editorButton;
				Button button = new Button { Text = editorButton.Text, Dock = dock, Width = 24, FlatStyle = FlatStyle.Flat };
				button.Click += delegate
				{
					if (this.EditorButtonClick != null)
						this.EditorButtonClick(this, new EditorButtonEventArgs(clicked, this));
				};
				this.captionPanel.Controls.Add(button);
			}
		}

		/// <summary>Gives the content control back to the parent it had.</summary>
		private void ReleaseContent()
		{
			foreach (Control c in ToList(this.contentPanel.Controls))
			{
				this.contentPanel.Controls.Remove(c);
				if (this.contentParent != null && !this.contentParent.IsDisposed)
					this.contentParent.Controls.Add(c);
				c.Visible = false;
			}
			this.contentParent = null;
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);
			if (!this.Visible && this.peekOwner != null)
			{
				this.ReleaseContent();
				this.peekOwner.OnPeekClosed();
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.peekOwner != null)
				this.peekOwner.UpdatePeek -= this.OnUpdatePeek;
			base.Dispose(disposing);
		}
	}
}
