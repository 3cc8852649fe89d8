namespace MyLib.Forms
{
    partial class frmFeedback
    {
        private System.ComponentModel.IContainer components = null;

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
            this.btnSend = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.cbChoose = new System.Windows.Forms.ComboBox();
            this.cbxOS = new System.Windows.Forms.CheckBox();
            this.txtComment = new PromptTextBox();
            this.txtEmail = new PromptTextBox();
            this.txtName = new PromptTextBox();
            this.SuspendLayout();
            // 
            // btnSend
            // 
            this.btnSend.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSend.Location = new System.Drawing.Point(290, 268);
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new System.Drawing.Size(111, 23);
            this.btnSend.TabIndex = 0;
            this.btnSend.Text = "Send";
            this.btnSend.UseVisualStyleBackColor = true;
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(209, 268);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // cbChoose
            // 
            this.cbChoose.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.cbChoose.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbChoose.FormattingEnabled = true;
            this.cbChoose.Items.AddRange(new object[] {
            "Report Bug",
            "Suggest Feature",
            "Comment",
            "Other"});
            this.cbChoose.Location = new System.Drawing.Point(12, 66);
            this.cbChoose.Name = "cbChoose";
            this.cbChoose.Size = new System.Drawing.Size(389, 21);
            this.cbChoose.TabIndex = 3;
            // 
            // cbxOS
            // 
            this.cbxOS.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cbxOS.AutoSize = true;
            this.cbxOS.Checked = true;
            this.cbxOS.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbxOS.Location = new System.Drawing.Point(12, 272);
            this.cbxOS.Name = "cbxOS";
            this.cbxOS.Size = new System.Drawing.Size(168, 17);
            this.cbxOS.TabIndex = 6;
            this.cbxOS.Text = "Send Operating System Name";
            this.cbxOS.UseVisualStyleBackColor = true;
            // 
            // txtComment
            // 
            this.txtComment.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.txtComment.ForeColor = System.Drawing.Color.Gray;
            this.txtComment.Location = new System.Drawing.Point(12, 93);
            this.txtComment.Multiline = true;
            this.txtComment.Name = "txtComment";
            this.txtComment.PromptText = "Comments... Please describe the bug or the feature.";
            this.txtComment.Size = new System.Drawing.Size(389, 169);
            this.txtComment.TabIndex = 4;
            // 
            // txtEmail
            // 
            this.txtEmail.ForeColor = System.Drawing.Color.Gray;
            this.txtEmail.Location = new System.Drawing.Point(13, 40);
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.PromptText = "Email (Optional) provide your email if you want a response";
            this.txtEmail.Size = new System.Drawing.Size(388, 20);
            this.txtEmail.TabIndex = 2;
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(13, 12);
            this.txtName.Name = "txtName";
            this.txtName.PromptText = "Name (Optional)";
            this.txtName.Size = new System.Drawing.Size(388, 20);
            this.txtName.TabIndex = 1;
            // 
            // frmFeedback
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(413, 303);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.txtEmail);
            this.Controls.Add(this.cbxOS);
            this.Controls.Add(this.txtComment);
            this.Controls.Add(this.cbChoose);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSend);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmFeedback";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Feedback";
            this.Load += new System.EventHandler(this.frmFeedback_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmFeedback_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button btnSend;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.ComboBox cbChoose;
        private PromptTextBox txtComment;
        private PromptTextBox txtEmail;
        private PromptTextBox txtName;
        private System.Windows.Forms.CheckBox cbxOS;
    }
}
