// Stand-in for the suite's message box manager (Infragistics.Win.UltraMessageBox): shows the message of
// an UltraMessageBoxInfo with its buttons and icon, and returns the button the user chose.
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraMessageBox
{
	public class UltraMessageBoxManager : Component
	{
		public UltraMessageBoxManager()
		{
		}

		public UltraMessageBoxManager(IContainer container) : this()
		{
			if (container != null)
				container.Add(this);
		}

		/// <summary>The owner of the message boxes when the info names none.</summary>
		public Control ContainingControl { get; set; }

		public DialogStartPosition StartPosition { get; set; }

		public DialogResult ShowMessageBox(UltraMessageBoxInfo info)
		{
			IWin32Window owner = info.Owner ?? this.ContainingControl;
			if (owner != null)
				return MessageBox.Show(owner, info.Text, info.Caption, info.Buttons, info.Icon, info.DefaultButton);
			return MessageBox.Show(info.Text, info.Caption, info.Buttons, info.Icon, info.DefaultButton);
		}
	}

	/// <summary>What a message box shows.</summary>
	public class UltraMessageBoxInfo
	{
		public UltraMessageBoxInfo(MessageBoxStyle style, IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton, DefaultableBoolean showHelpButton)
		{
			this.Style = style;
			this.Owner = owner;
			this.Text = text;
			this.Caption = caption;
			this.Buttons = buttons;
			this.Icon = icon;
			this.DefaultButton = defaultButton;
			this.ShowHelpButton = showHelpButton;
		}

		public MessageBoxStyle Style { get; set; }
		public IWin32Window Owner { get; set; }
		public string Text { get; set; }
		public string Caption { get; set; }
		public MessageBoxButtons Buttons { get; set; }
		public MessageBoxIcon Icon { get; set; }
		public MessageBoxDefaultButton DefaultButton { get; set; }
		public DefaultableBoolean ShowHelpButton { get; set; }
	}

	public enum MessageBoxStyle
	{
		Default = 0,
		Standard,
		Vista,
	}

	public enum DialogStartPosition
	{
		Default = 0,
		CenterScreen,
		CenterParent,
		Manual,
	}
}
