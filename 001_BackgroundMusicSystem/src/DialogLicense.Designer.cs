namespace BackgroundMusicSystem
{
    using Microsoft.VisualBasic.CompilerServices;
    using System;
    using System.Diagnostics;
    using System.Drawing;
    using System.Windows.Forms;

    [DesignerGenerated]
    public partial class DialogLicense : Form
    {
        [DebuggerNonUserCode]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                    components.Dispose();
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        private System.ComponentModel.IContainer components;

        [DebuggerStepThrough]
        private void InitializeComponent()
        {
            this.LabelProduct = new Label();
            this.LabelLicensee = new Label();
            this.LabelStatus = new Label();
            this.LabelKey = new Label();
            this.TextBoxKey = new TextBox();
            this.OK_Button = new Button();
            this.Cancel_Button = new Button();
            this.SuspendLayout();
            this.LabelProduct.AutoSize = true;
            this.LabelProduct.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold);
            this.LabelProduct.Location = new Point(12, 12);
            this.LabelProduct.Name = "LabelProduct";
            this.LabelProduct.Text = "Background Music System";
            this.LabelLicensee.AutoSize = true;
            this.LabelLicensee.Location = new Point(12, 38);
            this.LabelLicensee.Name = "LabelLicensee";
            this.LabelLicensee.Text = "Not licensed";
            this.LabelStatus.AutoSize = true;
            this.LabelStatus.Location = new Point(12, 60);
            this.LabelStatus.Name = "LabelStatus";
            this.LabelStatus.Text = "";
            this.LabelKey.AutoSize = true;
            this.LabelKey.Location = new Point(12, 90);
            this.LabelKey.Name = "LabelKey";
            this.LabelKey.Text = "Licence key:";
            this.TextBoxKey.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.TextBoxKey.Location = new Point(15, 108);
            this.TextBoxKey.Multiline = true;
            this.TextBoxKey.Name = "TextBoxKey";
            this.TextBoxKey.ScrollBars = ScrollBars.Vertical;
            this.TextBoxKey.Size = new Size(440, 80);
            this.TextBoxKey.TabIndex = 0;
            this.TextBoxKey.TextChanged += new EventHandler(this.TextBoxKey_TextChanged);
            this.OK_Button.Enabled = false;
            this.OK_Button.Location = new Point(299, 200);
            this.OK_Button.Name = "OK_Button";
            this.OK_Button.Size = new Size(75, 23);
            this.OK_Button.TabIndex = 1;
            this.OK_Button.Text = "OK";
            this.OK_Button.Click += new EventHandler(this.OK_Button_Click);
            this.Cancel_Button.DialogResult = DialogResult.Cancel;
            this.Cancel_Button.Location = new Point(380, 200);
            this.Cancel_Button.Name = "Cancel_Button";
            this.Cancel_Button.Size = new Size(75, 23);
            this.Cancel_Button.TabIndex = 2;
            this.Cancel_Button.Text = "Cancel";
            this.Cancel_Button.Click += new EventHandler(this.Cancel_Button_Click);
            this.AcceptButton = this.OK_Button;
            this.CancelButton = this.Cancel_Button;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(470, 235);
            this.Controls.Add(this.LabelProduct);
            this.Controls.Add(this.LabelLicensee);
            this.Controls.Add(this.LabelStatus);
            this.Controls.Add(this.LabelKey);
            this.Controls.Add(this.TextBoxKey);
            this.Controls.Add(this.OK_Button);
            this.Controls.Add(this.Cancel_Button);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DialogLicense";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Licence";
            this.Load += new EventHandler(this.DialogLicense_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        internal Label LabelProduct;
        internal Label LabelLicensee;
        internal Label LabelStatus;
        internal Label LabelKey;
        internal TextBox TextBoxKey;
        internal Button OK_Button;
        internal Button Cancel_Button;
    }
}
