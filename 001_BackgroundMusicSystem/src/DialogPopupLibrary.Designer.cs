namespace BackgroundMusicSystem
{
    using Microsoft.VisualBasic.CompilerServices;
    using System;
    using System.Diagnostics;
    using System.Drawing;
    using System.Windows.Forms;

    [DesignerGenerated]
    public partial class DialogPopupLibrary : Form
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
            this.TextBoxSearch = new TextBox();
            this.ButtonSearch = new Button();
            this.IGrid1 = new EvteRio.Windows.iGridLib.iGrid();
            this.OK_Button = new Button();
            this.Cancel_Button = new Button();
            this.SuspendLayout();
            this.TextBoxSearch.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.TextBoxSearch.Location = new Point(12, 12);
            this.TextBoxSearch.Name = "TextBoxSearch";
            this.TextBoxSearch.Size = new Size(595, 20);
            this.TextBoxSearch.TabIndex = 0;
            this.ButtonSearch.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.ButtonSearch.Location = new Point(613, 10);
            this.ButtonSearch.Name = "ButtonSearch";
            this.ButtonSearch.Size = new Size(75, 23);
            this.ButtonSearch.TabIndex = 1;
            this.ButtonSearch.Text = "Search";
            this.ButtonSearch.Click += new EventHandler(this.ButtonSearch_Click);
            this.IGrid1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.IGrid1.Location = new Point(12, 40);
            this.IGrid1.Name = "IGrid1";
            this.IGrid1.Size = new Size(676, 350);
            this.IGrid1.TabIndex = 2;
            this.OK_Button.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.OK_Button.Location = new Point(532, 400);
            this.OK_Button.Name = "OK_Button";
            this.OK_Button.Size = new Size(75, 23);
            this.OK_Button.TabIndex = 3;
            this.OK_Button.Text = "Add";
            this.OK_Button.Click += new EventHandler(this.OK_Button_Click);
            this.Cancel_Button.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.Cancel_Button.DialogResult = DialogResult.Cancel;
            this.Cancel_Button.Location = new Point(613, 400);
            this.Cancel_Button.Name = "Cancel_Button";
            this.Cancel_Button.Size = new Size(75, 23);
            this.Cancel_Button.TabIndex = 4;
            this.Cancel_Button.Text = "Cancel";
            this.Cancel_Button.Click += new EventHandler(this.Cancel_Button_Click);
            this.AcceptButton = this.ButtonSearch;
            this.CancelButton = this.Cancel_Button;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(700, 435);
            this.Controls.Add(this.TextBoxSearch);
            this.Controls.Add(this.ButtonSearch);
            this.Controls.Add(this.IGrid1);
            this.Controls.Add(this.OK_Button);
            this.Controls.Add(this.Cancel_Button);
            this.MinimizeBox = false;
            this.Name = "DialogPopupLibrary";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Music Library";
            this.Load += new EventHandler(this.DialogPopupLibrary_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        internal TextBox TextBoxSearch;
        internal Button ButtonSearch;
        public EvteRio.Windows.iGridLib.iGrid IGrid1;
        internal Button OK_Button;
        internal Button Cancel_Button;
    }
}
