/*
 * Shows a fixed help text in a read-only, scrollable text box that fills the window. The
 * constructor builds the text once from an array of lines. The form takes the program icon when it
 * loads and closes on Esc.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MyOrganizer.Properties;

namespace MyOrganizer
{
    /// <summary>
    /// Help content: what the toolbar, the menus and the keys do, in plain text.
    /// </summary>
    public class frmHelp : Form
    {
        private IContainer components;
        private TextBox txtHelp;

        public frmHelp()
        {
            InitializeComponent();
            // Joining with Environment.NewLine gives the line breaks that a multiline TextBox
            // displays. Each empty string becomes a blank line between sections. The key list pads
            // its columns with spaces, so lengthening one entry shifts the entries after it on the
            // same row.
            txtHelp.Text = String.Join(Environment.NewLine, new string[] {
                "MyOrganizer keeps notes in categories.",
                "",
                "TOOLBAR",
                "Category list: choose the category whose notes are listed.",
                "Create A New Category / Delete Category: add a category, or delete the chosen one with all its notes.",
                "Create A New Note / Edit Note / Delete Note: write a note (name, category, formatted text, optional reminder), change the selected one, or delete it.",
                "Database Viewer: the database's tables, their columns and rows.",
                "Settings: reminders window, startup, list, backup and database options, and the database password.",
                "Search box and Search: find notes in all categories (two characters or more).",
                "Reminders: the notes that have a reminder. Right-click one for Done, Delete, Opacity and Keep On Top.",
                "Feedback: send a bug report, a suggestion or a comment.",
                "",
                "NOTES LIST",
                "Selecting a note shows it below the list; double-click it to open it in a window.",
                "Right-click a note to view, edit, move to another category or delete it.",
                "Click a column header to sort by that column; click it again to reverse the order.",
                "",
                "MENUS",
                "File: Show Reminders Window, Exit.",
                "Edit: Create A New Note, Create A New Category, Edit Note, Delete Note.",
                "Tools: Database Viewer, Settings.",
                "Help: Check For Updates, Go To Developer Website, Feedback, Help Content, About.",
                "Minimizing the window hides it in the tray; double-click the tray icon or use its menu to bring it back.",
                "",
                "KEYS",
                "Ctrl+N  create a note          Ctrl+E  edit the note      Delete  delete the note",
                "Ctrl+D  create a category      Ctrl+F  go to search       Enter   search",
                "Ctrl+R  reminders window       Ctrl+Q  database viewer    Ctrl+T  settings",
                "Ctrl+U  check for updates      Ctrl+W  developer website  Ctrl+G  feedback",
                "F1      this help              Ctrl+Shift+A  about",
                "F5      reload the notes list  Esc     exit" });
        }

        private void frmHelp_Load(object sender, EventArgs e)
        {
            Icon = Resources.MyOrganizerIcon;
        }

        /// <summary>
        /// KeyPreview is set in InitializeComponent, so the form sees Esc before the focused text
        /// box does.
        /// </summary>
        private void frmHelp_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
                Close();
        }

        /// <summary>
        /// InitializeComponent never assigns components, so it stays null; the base call disposes
        /// txtHelp as a child control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Docking with Fill and a vertical scroll bar lets the text follow window resizes.
        /// ReadOnly keeps the text fixed while still allowing it to be selected and copied.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtHelp = new TextBox();
            this.SuspendLayout();
            // 
            // txtHelp
            // 
            this.txtHelp.BackColor = SystemColors.Window;
            this.txtHelp.Dock = DockStyle.Fill;
            this.txtHelp.Multiline = true;
            this.txtHelp.Name = "txtHelp";
            this.txtHelp.ReadOnly = true;
            this.txtHelp.ScrollBars = ScrollBars.Vertical;
            this.txtHelp.TabIndex = 0;
            // 
            // frmHelp
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(640, 460);
            this.Controls.Add(this.txtHelp);
            this.KeyPreview = true;
            this.Name = "frmHelp";
            this.Text = "Help";
            this.Load += new EventHandler(this.frmHelp_Load);
            this.KeyDown += new KeyEventHandler(this.frmHelp_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
