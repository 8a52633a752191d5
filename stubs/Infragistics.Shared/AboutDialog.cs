// Stand-in for the suite's About box (Infragistics.Shared.AboutDialog): a dialog that names the component,
// its assembly version and its licence (none is ever granted here).
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Shared
{
	public class AboutDialog : Form
	{
		public AboutDialog(IUltraLicensedComponent component)
		{
			System.Type type = component == null ? typeof(AboutDialog) : component.GetType();
			UltraLicense license = component == null ? null : component.License;
			this.Text = "About " + type.Name;
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.StartPosition = FormStartPosition.CenterParent;
			this.MinimizeBox = this.MaximizeBox = false;
			this.ClientSize = new Size(320, 120);
			Label label = new Label();
			label.Dock = DockStyle.Fill;
			label.Padding = new Padding(12);
			label.Text = type.Name + "\n" + type.Assembly.GetName().Name + " " + type.Assembly.GetName().Version
				+ "\n" + (license == null ? "Not licensed" : "Licence: " + license.LicenseKey);
			Button ok = new Button();
			ok.Text = "OK";
			ok.DialogResult = DialogResult.OK;
			ok.Dock = DockStyle.Bottom;
			this.AcceptButton = ok;
			this.Controls.Add(label);
			this.Controls.Add(ok);
		}
	}
}
