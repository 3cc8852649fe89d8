/*
 * Shows a fixed-size, centered prompt whose text box masks what is typed. Enter and Escape act as
 * OK and Cancel through AcceptButton and CancelButton, so either key ends ShowDialog with that
 * button's result.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SQLiteHelper
{
    /// <summary>
    /// Asks for the database password. OK and Cancel close it with their own DialogResult, and the
    /// caller reads txtPass.
    /// </summary>
    public class frmPassword : Form
    {
        private IContainer components;
        private Label lblPass;
        public TextBox txtPass;
        private Button btnOK;
        private Button btnCancel;

        public frmPassword()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            // components is never assigned here, so only the base disposal runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblPass = new Label();
            this.txtPass = new TextBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            // 
            // lblPass
            // 
            this.lblPass.AutoSize = true;
            this.lblPass.Location = new Point(12, 9);
            this.lblPass.Name = "lblPass";
            this.lblPass.Text = "The database is password protected, please enter the password:";
            // 
            // txtPass
            // 
            this.txtPass.Location = new Point(12, 30);
            this.txtPass.Name = "txtPass";
            this.txtPass.Size = new Size(330, 20);
            this.txtPass.TabIndex = 0;
            this.txtPass.UseSystemPasswordChar = true;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(186, 60);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(267, 60);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            // 
            // frmPassword
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(354, 95);
            this.Controls.Add(this.lblPass);
            this.Controls.Add(this.txtPass);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmPassword";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Database Password";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
