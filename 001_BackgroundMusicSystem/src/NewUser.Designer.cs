namespace BackgroundMusicSystem
{
    using Microsoft.VisualBasic.CompilerServices;
    using System;
    using System.Diagnostics;
    using System.Drawing;
    using System.Windows.Forms;

    [DesignerGenerated]
    public partial class NewUser : Form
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
            this.TextBoxUsername = new TextBox();
            this.OK_Button = new Button();
            this.Cancel_Button = new Button();
            this.SuspendLayout();
            this.Label1.AutoSize = true;
            this.Label1.Location = new Point(12, 18);
            this.Label1.Name = "Label1";
            this.Label1.Text = "User name:";
            this.TextBoxUsername.Location = new Point(130, 15);
            this.TextBoxUsername.Name = "TextBoxUsername";
            this.TextBoxUsername.Size = new Size(175, 20);
            this.TextBoxUsername.TabIndex = 0;
            this.TextBoxUsername.TextChanged += new EventHandler(this.Text_Changed);
            this.OK_Button.Enabled = false;
            this.OK_Button.Location = new Point(149, 50);
            this.OK_Button.Name = "OK_Button";
            this.OK_Button.Size = new Size(75, 23);
            this.OK_Button.TabIndex = 1;
            this.OK_Button.Text = "OK";
            this.OK_Button.Click += new EventHandler(this.OK_Button_Click);
            this.Cancel_Button.DialogResult = DialogResult.Cancel;
            this.Cancel_Button.Location = new Point(230, 50);
            this.Cancel_Button.Name = "Cancel_Button";
            this.Cancel_Button.Size = new Size(75, 23);
            this.Cancel_Button.TabIndex = 2;
            this.Cancel_Button.Text = "Cancel";
            this.Cancel_Button.Click += new EventHandler(this.Cancel_Button_Click);
            this.AcceptButton = this.OK_Button;
            this.CancelButton = this.Cancel_Button;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(320, 85);
            this.Controls.Add(this.Label1);
            this.Controls.Add(this.TextBoxUsername);
            this.Controls.Add(this.OK_Button);
            this.Controls.Add(this.Cancel_Button);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NewUser";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Add User";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        internal Label Label1;
        internal TextBox TextBoxUsername;
        internal Button OK_Button;
        internal Button Cancel_Button;
    }
}
