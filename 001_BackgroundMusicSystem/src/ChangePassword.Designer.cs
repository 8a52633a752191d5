namespace BackgroundMusicSystem
{
    using Microsoft.VisualBasic.CompilerServices;
    using System;
    using System.Diagnostics;
    using System.Drawing;
    using System.Windows.Forms;

    [DesignerGenerated]
    public partial class ChangePassword : Form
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
            this.Label1 = new Label();
            this.TextBoxPassword = new TextBox();
            this.Label2 = new Label();
            this.TextBoxConfirm = new TextBox();
            this.OK_Button = new Button();
            this.Cancel_Button = new Button();
            this.SuspendLayout();
            this.Label1.AutoSize = true;
            this.Label1.Location = new Point(12, 18);
            this.Label1.Name = "Label1";
            this.Label1.Text = "New password:";
            this.TextBoxPassword.Location = new Point(130, 15);
            this.TextBoxPassword.Name = "TextBoxPassword";
            this.TextBoxPassword.Size = new Size(175, 20);
            this.TextBoxPassword.TabIndex = 0;
            this.TextBoxPassword.UseSystemPasswordChar = true;
            this.TextBoxPassword.TextChanged += new EventHandler(this.Text_Changed);
            this.Label2.AutoSize = true;
            this.Label2.Location = new Point(12, 46);
            this.Label2.Name = "Label2";
            this.Label2.Text = "Confirm password:";
            this.TextBoxConfirm.Location = new Point(130, 43);
            this.TextBoxConfirm.Name = "TextBoxConfirm";
            this.TextBoxConfirm.Size = new Size(175, 20);
            this.TextBoxConfirm.TabIndex = 1;
            this.TextBoxConfirm.UseSystemPasswordChar = true;
            this.TextBoxConfirm.TextChanged += new EventHandler(this.Text_Changed);
            this.OK_Button.Enabled = false;
            this.OK_Button.Location = new Point(149, 78);
            this.OK_Button.Name = "OK_Button";
            this.OK_Button.Size = new Size(75, 23);
            this.OK_Button.TabIndex = 2;
            this.OK_Button.Text = "OK";
            this.OK_Button.Click += new EventHandler(this.OK_Button_Click);
            this.Cancel_Button.DialogResult = DialogResult.Cancel;
            this.Cancel_Button.Location = new Point(230, 78);
            this.Cancel_Button.Name = "Cancel_Button";
            this.Cancel_Button.Size = new Size(75, 23);
            this.Cancel_Button.TabIndex = 3;
            this.Cancel_Button.Text = "Cancel";
            this.Cancel_Button.Click += new EventHandler(this.Cancel_Button_Click);
            this.AcceptButton = this.OK_Button;
            this.CancelButton = this.Cancel_Button;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(320, 113);
            this.Controls.Add(this.Label1);
            this.Controls.Add(this.TextBoxPassword);
            this.Controls.Add(this.Label2);
            this.Controls.Add(this.TextBoxConfirm);
            this.Controls.Add(this.OK_Button);
            this.Controls.Add(this.Cancel_Button);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ChangePassword";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Change Password";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        internal Label Label1;
        internal TextBox TextBoxPassword;
        internal Label Label2;
        internal TextBox TextBoxConfirm;
        internal Button OK_Button;
        internal Button Cancel_Button;
    }
}
