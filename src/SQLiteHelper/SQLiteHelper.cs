using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Data;

namespace SQLiteHelper
{
    #region Objects
    /// <summary>
    /// Declared column types that the helper writes and reads back by name: VARCHAR for plain
    /// columns, INTEGER for the ID column, String for columns declared through DbType.String.
    /// </summary>
    public enum dbDataTypes
    {
        VARCHAR,
        INTEGER,
        String
    }
    /// <summary>
    /// Three parallel lists; Add keeps them the same length, and the insert and update builders
    /// index them together.
    /// </summary>
    public class EntryList
    {
        //Object that will be used when adding a new entry or trying to update an existing entry
        public EntryList()
        {
            ColumnNames = new List<string>();
            DbTypes = new List<DbType>();
            Contents = new List<string>();
        }

        public void Add(string columnName, DbType dbType, string content)
        {
            ColumnNames.Add(columnName);
            DbTypes.Add(dbType);
            Contents.Add(content);
        }

        public List<string> ColumnNames { get; set; }
        public List<DbType> DbTypes { get; set; }
        public List<string> Contents { get; set; }
    }
    public class ListWithName
    {
        public ListWithName()
        {
            SubItems = new List<string>();
        }

        public string TableName { get; set; }
        public string Text { get; set; }
        public List<string> SubItems{ get; set; }
    }
    public class ColumnProperties
    {
        public string ID { get; set; }
        public string Name { get; set; }
        public dbDataTypes DataType { get; set; }
        public string Content { get; set; }
        public bool AllowNull { get; set; }
    }
    /// <summary>
    /// Ordered column list; the order in which columns are added becomes the column order in CREATE
    /// TABLE.
    /// </summary>
    public class ColumnList : IEnumerable<ColumnProperties>
    {
        private List<ColumnProperties> cols = new List<ColumnProperties>();

        public ColumnList()
        {
            cols = new List<ColumnProperties>();
        }

        public IEnumerator<ColumnProperties> GetEnumerator()
        {
            return cols.GetEnumerator();
        }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        public void Add(string name)
        {
            this.Add(name, dbDataTypes.VARCHAR, true);
        }
        public void Add(string name, dbDataTypes dataType)
        {
            this.Add(name, dataType, true);
        }
        public void Add(string name, dbDataTypes dataType, bool allowNulls)
        {
            this.Add(name, dataType, allowNulls, null);
        }
        public void Add(string name, dbDataTypes dataType, bool allowNulls, string id)
        {
            var colProps = new ColumnProperties();
            colProps.Name = name;
            colProps.DataType = dataType;
            colProps.ID = id;
            colProps.AllowNull = allowNulls;
            cols.Add(colProps);
        }

        public int Count
        {
            get { return cols.Count; }
        }
    }
    public class Table
    {
        public Table()
        {
            Columns = new ColumnList();
        }

        public string Name { get; set; }
        public ColumnList Columns { get; set; }
    }
    #endregion

    /// <summary>
    /// Holds one shared connection and reader. Every public method that fails for any reason asks
    /// for a password and calls itself again, so repeated failures keep asking until the dialog is
    /// cancelled. Cancelled, a wrong or missing password gives up quietly; any other error is
    /// thrown on to the caller.
    /// </summary>
    public class SQLiteHelper
    {
        SQLiteConnection DataBaseConnnection = new SQLiteConnection();
        SQLiteDataReader dataReader;
        
        //=====Constructor =====//
        public SQLiteHelper()
        {
            // Reads databaseFolder when the object is constructed, so a later change to the
            // setting is not picked up by an existing instance.
            DatabaseFile = Path.Combine(new MyOrganizer.Settings().databaseFolder, "NotesDB.sqdb");
        }

        //=====Properties =====//
        public string DatabaseFile { get; set; }
        public string Password { get; set; }
        //=====Open and close the database and apply a password if there is one=====//
        void SetConnection()
        {
            // Closed first so the connection string can be replaced; SQLite only allows changing
            // it while the connection is closed.
            if (DataBaseConnnection.State == ConnectionState.Open)
            {
                DataBaseConnnection.Close();
            }

            // A null password opens without one; an empty string still takes this branch and adds
            // an empty Password= entry. The builder quotes a password that holds ; or =.
            if (Password != null)
            {
                DataBaseConnnection.ConnectionString = new SQLiteConnectionStringBuilder { DataSource = DatabaseFile, Version = 3, Password = Password }.ToString();
                DataBaseConnnection.Open();
            }

            if (Password == null)
            {
                DataBaseConnnection.ConnectionString = "Data Source=" + DatabaseFile + "; Version=3;";
                DataBaseConnnection.Open();
            }     
        }

        //=====Add/Change a password for the database=====//
        public void ChangePassword(string password)
        {
            // Opens using whatever connection string was set last; with no earlier SetConnection
            // call the string is empty.
            if (DataBaseConnnection.State != ConnectionState.Open)
            {
                DataBaseConnnection.Open();
            }
            DataBaseConnnection.ChangePassword(password);
        }

        //=====Create a sqdb database =====//
        public void CreateDatabase()
        {
                // Opening a file that does not exist makes SQLite create it; the password is
                // applied afterwards to the open connection.
                SetConnection();
                //=====Apply a password if provided =====//
            if (Password != null)
            {
                this.ChangePassword(Password);
            }
        }

        #region Table
        //=====Create a new table in the database=====//
        #region table overload 1
        public void CreateTable(Table table)
        {
            //=====If the database is password protected enter it=====//
            try
            {
                SetConnection();

                // The table name is purified as in the second overload and every other method, so
                // they reach the same table. Every table gets an ID autoincrement key ahead of its
                // own columns.
                StringBuilder sb = new StringBuilder();
                sb.Append("CREATE TABLE IF NOT EXISTS [" + RemoveSpecialCharacters(table.Name) + "] ([ID] INTEGER NOT NULL PRIMARY KEY AUTOINCREMENT, ");
                foreach (ColumnProperties col in table.Columns)
                {
                    string is_null = "";
                    if (col.AllowNull) { is_null = "NULL"; } else { is_null = "NOT NULL"; }

                    sb.Append(EscapeName(col.Name) + " " + col.DataType + " " + is_null + ", ");
                }
                // Drops the trailing ", " left by the loop; with no columns this removes ", " from
                // the ID definition instead, which still gives a valid statement.
                sb.Remove(sb.Length - 2, 2);
                sb.Append(")");
                SQLiteCommand cmd = new SQLiteCommand(sb.ToString(), DataBaseConnnection);
                cmd.ExecuteNonQuery();
                DataBaseConnnection.Close();
            }
            catch (Exception ex)
            {
                // Any failure, not just a wrong password, lands here and prompts; cancelling gives
                // up, and throws an error that is not a password error on to the caller.
                frmPassword frmPassword = new frmPassword();
                if (frmPassword.ShowDialog() == DialogResult.OK)
                {
                    Password = frmPassword.txtPass.Text;
                    CreateTable(table);
                }
                else if (!IsPasswordError(ex))
                    throw;
            }
        }
        #endregion
        #region table overload 2
        public void CreateTable(string tableName, string[] columnNames, bool[] allowNulls, DbType[] dbTypes)
        {
            //=====Purify the name =====//
            tableName = RemoveSpecialCharacters(tableName);

            //=====If the database is password protected enter it=====//
            try
            {
                SetConnection();

                StringBuilder sb = new StringBuilder();
                sb.Append("CREATE TABLE IF NOT EXISTS [" + tableName + "] ([ID] INTEGER NOT NULL PRIMARY KEY AUTOINCREMENT, ");
                for (int i = 0; i < columnNames.Length; i++)
                {
                    string is_null = "";
                    if (allowNulls[i]) { is_null = "NULL"; } else { is_null = "NOT NULL"; }
                    
                    sb.Append(EscapeName(columnNames[i]) + " " + dbTypes[i] + " " + is_null + ", ");
                }
                // Same trailing-separator trim as above; columnNames, allowNulls and dbTypes must
                // be the same length or the loop indexes out of range.
                sb.Remove(sb.Length - 2, 2);
                sb.Append(")");
                SQLiteCommand cmd = new SQLiteCommand(sb.ToString(), DataBaseConnnection);
                cmd.ExecuteNonQuery();
                DataBaseConnnection.Close();
            }
            catch (Exception ex)
            {
                frmPassword frmPassword = new frmPassword();
                if (frmPassword.ShowDialog() == DialogResult.OK)
                {
                    Password = frmPassword.txtPass.Text;
                    CreateTable(tableName, columnNames, allowNulls, dbTypes);
                }
                else if (!IsPasswordError(ex))
                    throw;
            }
        }
        #endregion

        //=====Delete a table from the database =====//
        public void DeleteTable(string tableName)
        {
            //=====Purify the name =====//
            tableName = RemoveSpecialCharacters(tableName);

            //=====If the database is password protected enter it=====//
            try
            {
                SetConnection();

                SQLiteCommand cmd = new SQLiteCommand("DROP TABLE IF EXISTS " + EscapeName(tableName), DataBaseConnnection);
                cmd.ExecuteNonQuery();

                // VACUUM rebuilds the file so the space freed by the drop is reclaimed.
                SQLiteCommand cmd2 = new SQLiteCommand("vacuum;",DataBaseConnnection);
                cmd2.ExecuteNonQuery();
                DataBaseConnnection.Close();
            }
            catch (Exception ex)
            {
                frmPassword frmPassword = new frmPassword();
                if (frmPassword.ShowDialog() == DialogResult.OK)
                {
                    Password = frmPassword.txtPass.Text;
                    DeleteTable(tableName);
                }
                else if (!IsPasswordError(ex))
                    throw;
            }
        }

        //=====Get all the tables from the database (as list of strings)=====//
        public List<string> GetTableNames()
        {
            List<string> TableNames = new List<string>();
            try
            {
                //=====If the database is password protected enter it=====//
                SetConnection();

                SQLiteCommand cmd = new SQLiteCommand("SELECT NAME FROM sqlite_master WHERE TYPE='table' ORDER BY NAME", DataBaseConnnection);
                dataReader = cmd.ExecuteReader();

                while (dataReader.Read())
                {
                    // sqlite_sequence is SQLite's own table for AUTOINCREMENT counters, so it is
                    // left out of the list.
                    if (dataReader.HasRows && dataReader[0].ToString() != "sqlite_sequence")
                    {
                        TableNames.Add(dataReader[0].ToString());
                    }
                }
                DataBaseConnnection.Close();
            }
            catch (Exception ex)
            {
                frmPassword frmPassword = new frmPassword();
                if (frmPassword.ShowDialog() == DialogResult.OK)
                {
                    Password = frmPassword.txtPass.Text;
                    TableNames = GetTableNames();
                }
                else if (!IsPasswordError(ex))
                    throw;
            }
            return TableNames;
        }
        #endregion

        #region Columns
        //=====Get all the column names inside a specific table (as object (Name, Etc...))=====//
        public ColumnList GetColumnsFromTableName(string tableName)
        {
            //=====Purify the name =====//
            tableName = RemoveSpecialCharacters(tableName);

            ColumnList col = new ColumnList();
            try
            {
                SetConnection();
                // The name was already reduced to letters, digits, dots and underscores, so it can
                // sit inside the quotes.
                SQLiteCommand cmd = new SQLiteCommand("PRAGMA table_info('" + tableName + "');", DataBaseConnnection);
                dataReader = cmd.ExecuteReader();
                while(dataReader.Read())
                {
                    bool AllowNull = false;
                    if (dataReader[3].ToString() == "0") { AllowNull = true; }
                    if (dataReader[3].ToString() == "1") { AllowNull = false; }

                    // The declared type must match a dbDataTypes name exactly, or Enum.Parse
                    // throws and the catch prompts for a password.
                    col.Add(dataReader[1].ToString(), (dbDataTypes)Enum.Parse(typeof(dbDataTypes), dataReader[2].ToString()), AllowNull, dataReader[0].ToString());
                }
                // The connection stays open: CreateEntry builds its command on it between calls.
                dataReader.Close();
            }
            catch (Exception ex)
            {
                var frmPassword = new frmPassword();
                if (frmPassword.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    Password = frmPassword.txtPass.Text;
                    col = GetColumnsFromTableName(tableName);
                }
                else if (!IsPasswordError(ex))
                    throw;
            }
            return col;
        }

        //=====Get all the columns names inside a specific table=====//
        public List<string> GetColumnNamesFromTableName(string tableName)
        {
            //=====Purify the name =====//
            tableName = RemoveSpecialCharacters(tableName);

            List<string> columns = new List<string>();
            try
            {
                SetConnection();
                SQLiteCommand cmd = new SQLiteCommand("PRAGMA table_info('" + tableName + "');", DataBaseConnnection);
                dataReader = cmd.ExecuteReader();

                while (dataReader.Read())
                {
                    columns.Add(dataReader[1].ToString());
                }
                dataReader.Close();
                DataBaseConnnection.Close();
            }
            catch (Exception ex)
            {
                var frmPassword = new frmPassword();
                if (frmPassword.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    Password = frmPassword.txtPass.Text;
                    columns = GetColumnNamesFromTableName(tableName);
                }
                else if (!IsPasswordError(ex))
                    throw;
            }
            return columns;
        }
        #endregion

        #region Entry
        //=====Add a row with content in a specific table in the database=====//
        #region overload 1
        public void CreateEntry(string tableName, EntryList entryList)
        {
            //=====Purify the name =====//
            tableName = RemoveSpecialCharacters(tableName);

            //=====If the database is password protected enter it=====//
            try
            {
                SetConnection();

                StringBuilder sb = new StringBuilder();
                // Column names are quoted, and their parameters take the purified name, so a name
                // may hold a space as CreateTable allows.
                sb.Append("insert into " + tableName + " (");

                foreach (string colName in entryList.ColumnNames)
                {
                    sb.Append(EscapeName(colName) + ", ");
                }
                sb.Remove(sb.Length - 2, 2);
                sb.Append(")");
                sb.Append(" values (");

                foreach (string colName in entryList.ColumnNames)
                {
                    sb.Append("@" + RemoveSpecialCharacters(colName) + ", ");
                }
                sb.Remove(sb.Length - 2, 2);
                sb.Append(")");

                SQLiteCommand cmd = new SQLiteCommand(sb.ToString(), DataBaseConnnection);
                for (int i = 0; i < entryList.ColumnNames.Count; i++)
                {
                    // Values are bound by name with their given DbType, so the three lists in
                    // entryList must line up by index.
                    cmd.Parameters.Add("@" + RemoveSpecialCharacters(entryList.ColumnNames[i]), entryList.DbTypes[i]).Value = entryList.Contents[i];
                }
                cmd.ExecuteNonQuery();
                DataBaseConnnection.Close();
            }
            catch (Exception ex)
            {
                frmPassword frmPassword = new frmPassword();
                if (frmPassword.ShowDialog() == DialogResult.OK)
                {
                    Password = frmPassword.txtPass.Text;
                    CreateEntry(tableName, entryList);
                }
                else if (!IsPasswordError(ex))
                    throw;
            }
        }
        #endregion
        #region overload 2
        public void CreateEntry(string tableName, Object[] content)
        {
            //=====Purify the name =====//
            tableName = RemoveSpecialCharacters(tableName);

            //=====If the database is password protected enter it=====//
            try
            {
                SetConnection();

                StringBuilder sb = new StringBuilder();
                sb.Append("insert into " + tableName + " (");

                foreach (ColumnProperties col in GetColumnsFromTableName(tableName))
                {
                    sb.Append(EscapeName(col.Name) + ", ");
                }
                sb.Remove(sb.Length - 2, 2);
                sb.Append(")");
                sb.Append(" values (");

                foreach (ColumnProperties col in GetColumnsFromTableName(tableName))
                {
                    sb.Append("@" + RemoveSpecialCharacters(col.Name) + ", ");
                }
                sb.Remove(sb.Length - 2, 2);
                sb.Append(")");

                SQLiteCommand cmd = new SQLiteCommand(sb.ToString(), DataBaseConnnection);

                List<string> columnNames = new List<string>();
                foreach (ColumnProperties col in GetColumnsFromTableName(tableName))
                {
                    columnNames.Add(col.Name);
                }

                // Each call to GetColumnsFromTableName reopens the shared connection through
                // SetConnection; the command built above still uses that same connection object.
                for (int i = 0; i < GetColumnsFromTableName(tableName).Count; i++)
                {
                    cmd.Parameters.Add("@" + RemoveSpecialCharacters(columnNames[i]), DbType.Object).Value = content[i];
                }
                cmd.ExecuteNonQuery();
                DataBaseConnnection.Close();
            }
            catch (Exception ex)
            {
                frmPassword frmPassword = new frmPassword();
                if (frmPassword.ShowDialog() == DialogResult.OK)
                {
                    Password = frmPassword.txtPass.Text;
                    CreateEntry(tableName, content);
                }
                else if (!IsPasswordError(ex))
                    throw;
            }
        }
        #endregion

        //=====Remove entry in a specific table in the database=====//
        public void DeleteEntry(string tableName, string columnName, string eQuals)
        {
            //=====Purify the name =====//
            tableName = RemoveSpecialCharacters(tableName);
            columnName = RemoveSpecialCharacters(columnName);

            //=====If the database is password protected enter it=====//
            try
            {
                SetConnection();
                // Every row whose column equals the value is deleted, not only the first.
                SQLiteCommand cmd = new SQLiteCommand("DELETE FROM " + tableName + " WHERE " + columnName + "=@" + columnName, DataBaseConnnection);
                cmd.Parameters.Add("@" + columnName, DbType.Object).Value = eQuals;
                cmd.ExecuteNonQuery();

                SQLiteCommand cmd2 = new SQLiteCommand("vacuum;", DataBaseConnnection);
                cmd2.ExecuteNonQuery();
                DataBaseConnnection.Close();
            }
            catch (Exception ex)
            {
                frmPassword frmPassword = new frmPassword();
                if (frmPassword.ShowDialog() == DialogResult.OK)
                {
                    Password = frmPassword.txtPass.Text;
                    DeleteEntry(tableName, columnName, eQuals);
                }
                else if (!IsPasswordError(ex))
                    throw;
            }
        }

        //=====Edit an entry (Matching column and string) in the table=====//
        public void UpdateEntry(string tableName, EntryList entryList, string columnName, string eQuals)
        {
            //=====Purify the name =====//
            tableName = RemoveSpecialCharacters(tableName);
            columnName = RemoveSpecialCharacters(columnName);

            //=====If the database is password protected enter it=====//
            try
            {
                SetConnection();

                StringBuilder sb = new StringBuilder();
                sb.Append("update " + tableName + " set ");

                foreach (string colName in entryList.ColumnNames)
                {
                    sb.Append(EscapeName(colName) + "=@" + RemoveSpecialCharacters(colName) + ", ");
                }
                sb.Remove(sb.Length - 2, 2);
                sb.Append(" ");
                // The match value is bound as it is, like the new values.
                sb.Append(" WHERE " + columnName + "=@eQuals");

                SQLiteCommand cmd = new SQLiteCommand(sb.ToString(), DataBaseConnnection);
                for (int i = 0; i < entryList.ColumnNames.Count; i++)
                {
                    cmd.Parameters.Add("@" + RemoveSpecialCharacters(entryList.ColumnNames[i]), entryList.DbTypes[i]).Value = entryList.Contents[i];
                }
                cmd.Parameters.Add("@eQuals", DbType.Object).Value = eQuals;
                cmd.ExecuteNonQuery();
                DataBaseConnnection.Close();
            }
            catch (Exception ex)
            {
                frmPassword frmPassword = new frmPassword();
                if (frmPassword.ShowDialog() == DialogResult.OK)
                {
                    Password = frmPassword.txtPass.Text;
                    UpdateEntry(tableName, entryList, columnName, eQuals);
                }
                else if (!IsPasswordError(ex))
                    throw;
            }
        }

        //=====Read all rows of a database table=====//
        public List<ListWithName> GetEntries(string tableName)
        {
            //=====Purify the name =====//
            tableName = RemoveSpecialCharacters(tableName);

            List<ListWithName> listWithNames = new List<ListWithName>();
            //=====If the database is password protected enter it=====//
            try
            {
                SetConnection();
                SQLiteCommand cmd = new SQLiteCommand("select * from " + tableName, DataBaseConnnection);
                dataReader = cmd.ExecuteReader();

                while (dataReader.Read())
                {
                    ListWithName listWithName = new ListWithName();
                    // Column 0 is the row's first column, which for tables made by CreateTable is
                    // ID; the rest go into SubItems in table order.
                    listWithName.Text = dataReader[0].ToString();
                    listWithName.TableName = tableName;

                    for (int i = 1; i < dataReader.FieldCount; i++)
                    {
                        listWithName.SubItems.Add(dataReader[i].ToString());
                    }
                    listWithNames.Add(listWithName);
                }
                dataReader.Close();
                DataBaseConnnection.Close();
            }
            catch (Exception ex)
            {
                frmPassword frmPassword = new frmPassword();
                if (frmPassword.ShowDialog() == DialogResult.OK)
                {
                    Password = frmPassword.txtPass.Text;
                    listWithNames = GetEntries(tableName);
                }
                else if (!IsPasswordError(ex))
                    throw;
            }
            return listWithNames;
        }
        //=====Read all rows of every database table=====//
        public List<ListWithName> GetAllEntries()
        {
            List<ListWithName> listWithNames = new List<ListWithName>();
            //=====If the database is password protected enter it=====//

            foreach (string name in GetTableNames())
            {
                try
                {
                    foreach (ListWithName entry in GetEntries(name))
                    {
                        listWithNames.Add(entry);
                    }
                }
                catch (Exception ex)
                {
                    frmPassword frmPassword = new frmPassword();
                    if (frmPassword.ShowDialog() == DialogResult.OK)
                    {
                        Password = frmPassword.txtPass.Text;
                        // A failure starts the whole collection again from scratch, dropping rows
                        // gathered so far, so the result holds no duplicates.
                        return GetAllEntries();
                    }
                    else if (!IsPasswordError(ex))
                        throw;
                }
            }
            return listWithNames;
        }

        //=====Search every table for a keyword (overload 1 looks in one named column, overload 2 looks in every column) and return all the rows that match=====//
        #region search overload 1
        public List<ListWithName> SearchDatabase(string columnName, string searchKeyWord)
        {
            var purifiedColumnName = RemoveSpecialCharacters(columnName);
            var purifiedSearchKeyWord = RemoveSpecialCharacters(searchKeyWord);

            List<ListWithName> listWithNames = new List<ListWithName>();

            //=====If the database is password protected enter it=====//
            try
            {
                foreach (string name in GetTableNames())
                {
                    // Tables without the named column are left out; a query on them would throw.
                    if (name != "sqlite_sequence" && GetColumnNamesFromTableName(name).Exists(c => c.Equals(purifiedColumnName, StringComparison.OrdinalIgnoreCase)))
                    {
                        SetConnection();
                        SQLiteCommand cmd = new SQLiteCommand("SELECT * FROM " + EscapeName(name) + " WHERE " + purifiedColumnName + " LIKE @searchKey", DataBaseConnnection);
                        // Wrapped in % so it matches anywhere in the value; an empty keyword
                        // matches every row in which the column is not null.
                        cmd.Parameters.Add("@searchKey", DbType.String).Value = "%" + purifiedSearchKeyWord + "%";
                        dataReader = cmd.ExecuteReader();

                        if (dataReader.HasRows)
                        {
                            while (dataReader.Read())
                            {
                                ListWithName listWithName = new ListWithName();
                                listWithName.Text = dataReader[0].ToString();
                                listWithName.TableName = name;

                                for (int i = 1; i < dataReader.FieldCount; i++)
                                {
                                    listWithName.SubItems.Add(dataReader[i].ToString());
                                }
                                listWithNames.Add(listWithName);
                            }
                        }
                    }
                }
                DataBaseConnnection.Close();
            }
            catch (Exception ex)
            {
                frmPassword frmPassword = new frmPassword();
                if (frmPassword.ShowDialog() == DialogResult.OK)
                {
                    Password = frmPassword.txtPass.Text;
                    listWithNames = SearchDatabase(columnName, searchKeyWord);
                }
                else if (!IsPasswordError(ex))
                    throw;
            }
            return listWithNames;
        }

        #endregion
        #region search overload 2
        public List<ListWithName> SearchDatabase(string searchKeyWord)
        {
            var purifiedSearchKeyWord = RemoveSpecialCharacters(searchKeyWord);

            List<ListWithName> listWithNames = new List<ListWithName>();
            // Table and ID of every row already added, so a row that matches in several columns
            // is listed once.
            HashSet<string> found = new HashSet<string>();

            //=====If the database is password protected enter it=====//
            try
            {
                foreach (string tableName in GetTableNames())
                {
                    foreach (string columnName in GetColumnNamesFromTableName(tableName))
                    {
                        if (tableName != "sqlite_sequence")
                        {
                            SetConnection();
                            // Searches one column at a time; the names are quoted, as they may hold a space.
                            SQLiteCommand cmd = new SQLiteCommand("SELECT * FROM " + EscapeName(tableName) + " WHERE " + EscapeName(columnName) + " LIKE @searchKey", DataBaseConnnection);
                            cmd.Parameters.Add("@searchKey", DbType.String).Value = "%" + purifiedSearchKeyWord + "%";
                            dataReader = cmd.ExecuteReader();

                            if (dataReader.HasRows)
                            {
                                while (dataReader.Read())
                                {
                                    if (!found.Add(tableName + "/" + dataReader[0].ToString()))
                                        continue;
                                    ListWithName listWithName = new ListWithName();
                                    listWithName.Text = dataReader[0].ToString();
                                    listWithName.TableName = tableName;
                                    for (int i = 1; i < dataReader.FieldCount; i++)
                                    {
                                        listWithName.SubItems.Add(dataReader[i].ToString());
                                    }
                                    listWithNames.Add(listWithName);
                                }
                            }
                        }
                    }
                }
                DataBaseConnnection.Close();
            }
            catch (Exception ex)
            {
                frmPassword frmPassword = new frmPassword();
                if (frmPassword.ShowDialog() == DialogResult.OK)
                {
                    Password = frmPassword.txtPass.Text;
                    listWithNames = SearchDatabase(searchKeyWord);
                }
                else if (!IsPasswordError(ex))
                    throw;
            }
            return listWithNames;
        }
        #endregion
        #endregion

        //=====Remove all unwanted characters and replace them with a valid one (table, column names cannot have any special characters)=====//
        public static string RemoveSpecialCharacters(string str)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in str)
            {
                // Keeps ASCII letters, digits, '.' and '_' only; spaces and non-ASCII letters are
                // dropped, so "My Notes" becomes "MyNotes", and a name made only of other
                // characters becomes empty.
                if ((c >= '0' && c <= '9') || (c >= 'A' && c <= 'Z') || (c >= 'a' && c <= 'z') || c == '.' || c == '_')
                {
                    sb.Append(c);
                }
            }
            return sb.ToString();
        }

        //=====A wrong or missing password makes SQLite take the file for no database=====//
        static bool IsPasswordError(Exception error)
        {
            SQLiteException sqliteError = error as SQLiteException;
            return sqliteError != null && sqliteError.ResultCode == SQLiteErrorCode.NotADb;
        }

        //=====Quote a name so it can be used as an identifier=====//
        static string EscapeName(string name)
        {
            // Doubling " is how a " is written inside a "quoted" SQLite identifier; [brackets] have
            // no escape.
            return name == null ? null : "\"" + name.Replace("\"", "\"\"") + "\"";
        }
    }
}
