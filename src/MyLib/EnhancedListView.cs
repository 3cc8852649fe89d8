/*
 * Sorts a ListView by the clicked column and restripes its rows after each sort. OnColumnClick
 * keeps the last sorted column and order, builds a new ItemComparer from them and the current
 * DateTimeFormat, and sorts before SetAlternateColor runs, since the stripes follow row position
 * and sorting moves rows. ItemComparer reads each row's cell for its column and compares the two
 * cells as dates only when both parse exactly. For descending order it negates the result.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace MyLib
{
    /// <summary>
    /// ListView that paints every second row in AlternateColor and sorts by the clicked column
    /// header, ascending on the first click and descending on the next. Cells that parse with
    /// DateTimeFormat compare as dates, all others as text.
    /// </summary>
    public class EnhancedListView : ListView
    {
        /// <summary>
        /// -1 matches no clicked column, so the first click on any column sorts ascending.
        /// </summary>
        private int sortColumn = -1;
        private SortOrder sortOrder = SortOrder.None;

        public Color AlternateColor { get; set; }
        public string DateTimeFormat { get; set; }

        public void SetDateTimeFormat(string format)
        {
            DateTimeFormat = format;
        }

        public void SetAlternateColor()
        {
            for (int i = 0; i < Items.Count; i++)
            {
                // Odd indexes get AlternateColor and even indexes the list's own BackColor, so
                // rows 0 to 3 go Back, Alt, Back, Alt. Even rows are set explicitly so that
                // stripes left over from an earlier order are cleared.
                Items[i].BackColor = i % 2 == 1 ? AlternateColor : BackColor;
            }
        }

        protected override void OnColumnClick(ColumnClickEventArgs e)
        {
            // Only a second click on a column that is currently ascending switches it to
            // descending. Clicking a column three times gives Asc, Desc, Asc, and a different
            // column always starts ascending.
            if (e.Column == sortColumn && sortOrder == SortOrder.Ascending)
                sortOrder = SortOrder.Descending;
            else
                sortOrder = SortOrder.Ascending;
            sortColumn = e.Column;

            // DateTimeFormat is read at click time, so a later change to it takes effect on the
            // next click.
            ListViewItemSorter = new ItemComparer(e.Column, sortOrder, DateTimeFormat);
            Sort();
            SetAlternateColor();
            base.OnColumnClick(e);
        }

        class ItemComparer : IComparer
        {
            int column;
            SortOrder order;
            string dateTimeFormat;

            public ItemComparer(int column, SortOrder order, string dateTimeFormat)
            {
                this.column = column;
                this.order = order;
                this.dateTimeFormat = dateTimeFormat;
            }

            public int Compare(object x, object y)
            {
                string a = CellText((ListViewItem)x);
                string b = CellText((ListViewItem)y);
                DateTime dateA, dateB;
                int result;

                // Both cells must parse for a date comparison. If either fails, as in a date
                // against an empty cell, the pair compares as text.
                if (dateTimeFormat != null &&
                    DateTime.TryParseExact(a, dateTimeFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out dateA) &&
                    DateTime.TryParseExact(b, dateTimeFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out dateB))
                    result = DateTime.Compare(dateA, dateB);
                else
                    result = String.Compare(a, b, StringComparison.CurrentCultureIgnoreCase);

                return order == SortOrder.Descending ? -result : result;
            }

            string CellText(ListViewItem item)
            {
                // A row with fewer subitems than the column index counts as an empty cell, which
                // sorts before any non-empty text when ascending.
                return column < item.SubItems.Count ? item.SubItems[column].Text : "";
            }
        }
    }
}
