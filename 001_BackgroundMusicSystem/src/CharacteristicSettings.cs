/*
 * Shows one characteristic's name in a bordered panel and lets the user edit two values for it: a
 * breakable flag on a check box and a max-in-row count on a numeric spinner. The constructor
 * builds the child controls through InitializeComponent. The properties then read and write those
 * controls directly, so the values live only in the controls and no separate state is kept.
 */
using Infragistics.Win;
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
    
using Microsoft.VisualBasic.CompilerServices;

namespace BackgroundMusicSystem
{
    [DesignerGenerated]
    public class CharacteristicSettings : UserControl
    {
        private IContainer components;
        internal Infragistics.Win.UltraWinEditors.UltraCheckEditor checkBreakable;
        internal Infragistics.Win.Misc.UltraLabel LabelName;
        internal Infragistics.Win.Misc.UltraLabel LabelMaxInRow;
        internal NumericUpDown NumericUpMax;

        [DebuggerNonUserCode]
        protected override void Dispose(bool disposing)
        {
            try
            {
                // The finally block makes sure base disposal runs even if disposing the container
                // throws.
                if (disposing && this.components != null)
                {
                    this.components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        [DebuggerStepThrough]
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance = new Infragistics.Win.Appearance();
            this.checkBreakable = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.Load += CharacteristicSettings_Load;
            this.LabelName = new Infragistics.Win.Misc.UltraLabel();
            this.LabelMaxInRow = new Infragistics.Win.Misc.UltraLabel();
            this.NumericUpMax = new NumericUpDown();
            ((ISupportInitialize)this.checkBreakable).BeginInit();
            ((ISupportInitialize)this.NumericUpMax).BeginInit();
            this.SuspendLayout();
            this.checkBreakable.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.checkBreakable.Location = new Point(5, 38);
            this.checkBreakable.Name = "checkBreakable";
            this.checkBreakable.Size = new Size(86, 20);
            this.checkBreakable.TabIndex = 0;
            this.checkBreakable.Text = "Breakable?";
            this.LabelName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.LabelName.Appearance = appearance;
            appearance.TextHAlignAsString = "Center";
            appearance.TextVAlignAsString = "Middle";
            this.LabelName.Location = new Point(3, 3);
            this.LabelName.Name = "LabelName";
            this.LabelName.Size = new Size(246, 23);
            this.LabelName.TabIndex = 2;
            this.LabelName.Text = "-";
            this.LabelMaxInRow.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.LabelMaxInRow.Location = new Point(121, 41);
            this.LabelMaxInRow.Name = "LabelMaxInRow";
            this.LabelMaxInRow.Size = new Size(71, 20);
            this.LabelMaxInRow.TabIndex = 3;
            this.LabelMaxInRow.Text = "Max In Row";
            this.NumericUpMax.Location = new Point(189, 38);
            this.NumericUpMax.Name = "NumericUpMax";
            this.NumericUpMax.Size = new Size(53, 20);
            this.NumericUpMax.TabIndex = 4;
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BorderStyle = BorderStyle.FixedSingle;
            base.Controls.Add(this.NumericUpMax);
            base.Controls.Add(this.LabelMaxInRow);
            base.Controls.Add(this.LabelName);
            base.Controls.Add(this.checkBreakable);
            base.Name = "CharacteristicSettings";
            base.Size = new Size(250, 63);
            ((ISupportInitialize)this.checkBreakable).EndInit();
            ((ISupportInitialize)this.NumericUpMax).EndInit();
            base.ResumeLayout(false);
        }

        public CharacteristicSettings()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// This property is write-only, so the label text cannot be read back through it.
        /// </summary>
        public string CharacteristicName
        {
            set
            {
                this.LabelName.Text = value;
            }
        }
        
        public bool Breakable
        {
            get
            {
                return this.checkBreakable.Checked;
            }
            set
            {
                this.checkBreakable.Checked = value;
            }
        }

        /// <summary>
        /// No Minimum or Maximum is set, so the spinner keeps its defaults of 0 to 100. Setting a
        /// value outside that range throws ArgumentOutOfRangeException.
        /// </summary>
        public int MaxSequence
        {
            get
            {
                return Convert.ToInt32(this.NumericUpMax.Value);
            }
            set
            {
                this.NumericUpMax.Value =  value;
            }
        }

        public void CharacteristicSettings_Load(object sender, EventArgs e)
        {
        }
    }
}
