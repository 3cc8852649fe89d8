/*
 * A read-only browser for the SQLite database. On load it fills the left list with table names.
 * Choosing a table clears both right-hand lists and refills them. The upper list gets one row per
 * column, and the same columns become the headers of the lower list. The lower list's rows come
 * from GetEntries, with the first value as the item text and the rest as subitems. Escape closes
 * the form because KeyPreview routes keys to the form first.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MyOrganizer.Properties;
using SQLiteHelper;

namespace MyOrganizer.Dialogs
{
    /// <summary>
    /// Lists the database's tables; choosing one shows its columns (name, type, null allowed) and
    /// its rows. It opens the database through a helper of its own.
    /// </summary>
    public class frmDBViewer : Form
    {
        /// <summary>
        /// Load reads table names from this helper, so a replacement has to be assigned before the
        /// form is shown.
        /// </summary>
        public SQLiteHelper.SQLiteHelper sqliteHelper = new SQLiteHelper.SQLiteHelper();

        private IContainer components;
        private ListBox lstTables;
        private SplitContainer splitContainer;
        private ListView listColumns;
        private ColumnHeader colName;
        private ColumnHeader colType;
        private ColumnHeader colAllowNull;
        private ListView listRows;

        public frmDBViewer()
        {
            InitializeComponent();
        }

        private void frmDBViewer_Load(object sender, EventArgs e)
        {
            Icon = Resources.MyOrganizerIcon;
            foreach (string table in sqliteHelper.GetTableNames())
            {
                lstTables.Items.Add(table);
            }
        }

        private void lstTables_SelectedIndexChanged(object sender, EventArgs e)
        {
            string table = lstTables.SelectedItem.ToString();
            listColumns.Items.Clear();
            listRows.Items.Clear();
            // Headers are cleared along with the items because they belong to the previously
            // selected table. Without this, each selection would add more headers.
            listRows.Columns.Clear();

            foreach (ColumnProperties col in sqliteHelper.GetColumnsFromTableName(table))
            {
                listColumns.Items.Add(new ListViewItem(new string[] { col.Name, col.DataType.ToString(), col.AllowNull.ToString() }));
                // Every data column gets a fixed width of 100 pixels, whatever its content.
                listRows.Columns.Add(col.Name, 100);
            }
            foreach (ListWithName row in sqliteHelper.GetEntries(table))
            {
                // Cells line up with the headers by position: row.Text goes under the first header
                // and each subitem under the next one.
                ListViewItem lvi = new ListViewItem(row.Text);
                foreach (string cell in row.SubItems)
                {
                    lvi.SubItems.Add(cell);
                }
                listRows.Items.Add(lvi);
            }
        }

        private void frmDBViewer_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
                Close();
        }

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
            this.lstTables = new ListBox();
            this.splitContainer = new SplitContainer();
            this.listColumns = new ListView();
            this.colName = new ColumnHeader();
            this.colType = new ColumnHeader();
            this.colAllowNull = new ColumnHeader();
            this.listRows = new ListView();
            ((ISupportInitialize)this.splitContainer).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // lstTables
            // 
            this.lstTables.Dock = DockStyle.Left;
            this.lstTables.Name = "lstTables";
            this.lstTables.Size = new Size(150, 400);
            this.lstTables.TabIndex = 0;
            this.lstTables.SelectedIndexChanged += new EventHandler(this.lstTables_SelectedIndexChanged);
            // 
            // splitContainer
            // 
            this.splitContainer.Dock = DockStyle.Fill;
            this.splitContainer.Orientation = Orientation.Horizontal;
            this.splitContainer.Panel1.Controls.Add(this.listColumns);
            this.splitContainer.Panel2.Controls.Add(this.listRows);
            this.splitContainer.Name = "splitContainer";
            this.splitContainer.SplitterDistance = 130;
            // 
            // listColumns
            // 
            this.listColumns.Columns.AddRange(new ColumnHeader[] {
                this.colName,
                this.colType,
                this.colAllowNull});
            this.listColumns.Dock = DockStyle.Fill;
            this.listColumns.FullRowSelect = true;
            this.listColumns.GridLines = true;
            this.listColumns.Name = "listColumns";
            this.listColumns.TabIndex = 1;
            this.listColumns.View = View.Details;
            // 
            // colName
            // 
            this.colName.Text = "Column";
            this.colName.Width = 150;
            // 
            // colType
            // 
            this.colType.Text = "Type";
            this.colType.Width = 100;
            // 
            // colAllowNull
            // 
            this.colAllowNull.Text = "Null Allowed";
            this.colAllowNull.Width = 100;
            // 
            // listRows
            // 
            this.listRows.Dock = DockStyle.Fill;
            this.listRows.FullRowSelect = true;
            this.listRows.GridLines = true;
            this.listRows.Name = "listRows";
            this.listRows.TabIndex = 2;
            this.listRows.View = View.Details;
            // 
            // frmDBViewer
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(700, 400);
            this.Controls.Add(this.splitContainer);
            this.Controls.Add(this.lstTables);
            this.KeyPreview = true;
            this.Name = "frmDBViewer";
            this.Text = "Database Viewer";
            this.Load += new EventHandler(this.frmDBViewer_Load);
            this.KeyDown += new KeyEventHandler(this.frmDBViewer_KeyDown);
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            ((ISupportInitialize)this.splitContainer).EndInit();
            this.splitContainer.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
