/*
 * Shows a gray hint by writing PromptText into Text itself when the box loses focus while empty,
 * and removing it again when the box gains focus. While the hint shows, Text reads as PromptText.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MyLib
{
    /// <summary>
    /// TextBox twin of ToolStripPromptTextBox: shows PromptText in gray while the box is empty and
    /// unfocused.
    /// </summary>
    public class PromptTextBox : TextBox
    {
        private IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.GotFocus += new EventHandler(TBFocused);
            this.LostFocus += new EventHandler(TBUnFocused);
        }

        public PromptTextBox()
        {
            InitializeComponent();
        }

        public string PromptText { set; get; }

        public void SetPromtText()
        {
            // The hint otherwise appears only after a focus loss, so this shows it at once. The
            // null event argument is harmless because the handler never reads it.
            TBUnFocused(this, null);
        }

        void TBFocused(object sender, System.EventArgs e)
        {
            if (this.Text == PromptText)
            {
                this.Text = "";
                this.ForeColor = SystemColors.WindowText;
            }
        }

        void TBUnFocused(object sender, System.EventArgs e)
        {
            // Only an empty box receives the hint, so typed text is never replaced.
            if (this.Text == "")
            {
                this.ForeColor = Color.Gray;
                this.Text = PromptText;
            }
        }

    }
}
