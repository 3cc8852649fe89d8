/*
 * Shows one note in a read-only rich text box that fills the window. The form takes the program
 * icon when it loads and closes on Esc.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MyOrganizer.Properties;

namespace MyOrganizer.Dialogs
{
    /// <summary>
    /// Shows one note read-only; the caller fills rtbView.Rtf.
    /// </summary>
    public class frmViewer : Form
    {
        private IContainer components;
        public RichTextBox rtbView;

        public frmViewer()
        {
            InitializeComponent();
            // Callers set rtbView.Rtf before showing the form; under Mono a rich text box keeps that
            // formatting only when it already has its window handle.
            IntPtr handle = rtbView.Handle;
        }

        private void frmViewer_Load(object sender, EventArgs e)
        {
            Icon = Resources.MyOrganizerIcon;
        }

        /// <summary>
        /// KeyPreview is on, so Esc reaches this handler even while the rich text box has focus.
        /// </summary>
        private void frmViewer_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
                Close();
        }

        /// <summary>
        /// InitializeComponent never assigns components, so disposal falls to the base, which
        /// disposes rtbView.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.rtbView = new RichTextBox();
            this.SuspendLayout();
            // 
            // rtbView
            // 
            this.rtbView.BackColor = SystemColors.Window;
            this.rtbView.BorderStyle = BorderStyle.None;
            this.rtbView.Dock = DockStyle.Fill;
            this.rtbView.Name = "rtbView";
            this.rtbView.ReadOnly = true;
            this.rtbView.TabIndex = 0;
            this.rtbView.Text = "";
            // 
            // frmViewer
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(500, 350);
            this.Controls.Add(this.rtbView);
            this.KeyPreview = true;
            this.Name = "frmViewer";
            this.Text = "View Note";
            this.Load += new EventHandler(this.frmViewer_Load);
            this.KeyDown += new KeyEventHandler(this.frmViewer_KeyDown);
            this.ResumeLayout(false);
        }
    }
}
