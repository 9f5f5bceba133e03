/*
 * Holds one reminder row from tblReminder, linked by ident to an address, a project and a
 * document, and writes itself to either a local SQL Server Compact database or a MySQL database.
 * Setting a positive address or project ident loads that object at once through DataProvider,
 * while the document waits until it is read. Save picks Insert or Update from Ident, and each of
 * Insert, Update and Delete branches on the UseMySQL setting. Every database method opens its own
 * connection from LittleHelper.ConnectionStringGet and closes it before returning. After an insert
 * the new row's identity is read back into Ident, so a later Save updates that row instead of
 * adding another.
 */
using System;
using System.Data.SqlServerCe;
using MySql.Data.MySqlClient;

namespace sdmsV2
{
    /// <summary>
    /// An Ident of zero or less marks a reminder with no row yet, and Save, Update and Delete all
    /// branch on that test.
    /// </summary>
    public class cReminder
    {
        public int Ident { get; set; }
        private int _addressIdent;
        /// <summary>
        /// Only a positive value triggers a lookup, so assigning zero or a negative ident leaves
        /// the previously loaded Address in place.
        /// </summary>
        public int AddressIdent { get { return _addressIdent; } set { _addressIdent = value; if (_addressIdent > 0) LoadAddress(); } }
        private int _projectIdent;
        /// <summary>
        /// As with AddressIdent, a positive value loads the project immediately, and zero or less
        /// leaves Project as it was.
        /// </summary>
        public int ProjectIdent { get { return _projectIdent; } set { _projectIdent = value; if (_projectIdent > 0) LoadProject(); } }
        private int _documentIdent;
        /// <summary>
        /// Clearing the cached document here makes the next read of Document load the one for the
        /// new ident instead of returning the old object.
        /// </summary>
        public int DocumentIdent { get { return _documentIdent; } set { _documentIdent = value; _document = null; } }
        public cProject Project { get; set; }
        public cAddress Address { get; set; }
        private cDocument _document;
        /// <summary>
        /// The document is loaded when it is read, not when its ident is set: a loaded document
        /// loads its contract and that contract's reminder, which would load the document again.
        /// </summary>
        public cDocument Document { get { if (_document == null && _documentIdent > 0) LoadDocument(); return _document; } set { _document = value; } }
        public string Title { get; set; }
        public string Description { get; set; }
        public DateTime ReminderDate { get; set; }
        /// <summary>
        /// Kept as an int and written unchanged to the IsDone column, so callers decide which
        /// values mean done.
        /// </summary>
        public int IsDone { get; set; }
        private void LoadAddress()
        {
            Address = DataProvider.AddressObjectGet(_addressIdent);
        }
        private void LoadProject()
        {
            Project = DataProvider.ProjectObjectGet(_projectIdent);
        }
        private void LoadDocument()
        {
            _document = DataProvider.DocumentObjectGet(_documentIdent);
        }
        /// <summary>
        /// Pass zero as p_Ident for a reminder that has no row yet; Save then inserts it.
        /// </summary>
        public cReminder(int p_Ident, int p_AddressIdent, int p_ProjectIdent, int p_DocumentIdent, string p_Title, string p_Description, int p_IsDone, DateTime p_ReminderDate)
        {
            Ident = p_Ident;
            // The order of these assignments matters only for cost: the address and project idents
            // can each trigger their own lookup, so building a reminder can make up to two extra reads.
            AddressIdent = p_AddressIdent;
            ProjectIdent = p_ProjectIdent;
            DocumentIdent = p_DocumentIdent;
            Title = p_Title;
            Description = p_Description;
            ReminderDate = p_ReminderDate;
            IsDone = p_IsDone;
        }

        public void Save()
        {
            // For example, a new reminder with Ident 0 is inserted and gets back an ident such as
            // 17, and the next Save runs the UPDATE with WHERE Ident = 17.
            if (Ident > 0)
                Update();
            else
                Insert();
        }
        private void Insert()
        {
            // Only the value 1 selects MySQL, and any other setting value falls through to the
            // local database.
            if (Properties.Settings.Default.UseMySQL == 1)
                InsertMySQL();
            else
                InsertLocal();
        }
        private void InsertLocal()
        {
            using (SqlCeConnection myConnection = new SqlCeConnection(LittleHelper.ConnectionStringGet()))
            {
                myConnection.Open();
                SqlCeCommand myCommand = new SqlCeCommand();

                myCommand.Connection = myConnection;

                // LastEdit is stamped by the database clock through GETDATE(), not taken from this
                // object.
                myCommand.CommandText = "INSERT INTO tblReminder(AddressIdent, ProjectIdent, DocumentIdent, Title, Description, IsDone, ReminderDate, LastEdit) " +
                    "VALUES (@p_AddressIdent, @p_ProjectIdent, @p_DocumentIdent, @p_Title, @p_Description, @p_IsDone, @p_ReminderDate, GETDATE())";

                myCommand.Parameters.AddWithValue("@p_AddressIdent", AddressIdent);
                myCommand.Parameters.AddWithValue("@p_ProjectIdent", ProjectIdent);
                myCommand.Parameters.AddWithValue("@p_DocumentIdent", DocumentIdent);
                myCommand.Parameters.AddWithValue("@p_Title", Title);
                myCommand.Parameters.AddWithValue("@p_Description", Description);
                myCommand.Parameters.AddWithValue("@p_IsDone", IsDone);
                myCommand.Parameters.AddWithValue("@p_ReminderDate", ReminderDate);
                myCommand.ExecuteNonQuery();

                // The same command and still-open connection are reused because @@IDENTITY reports
                // the identity created on this connection, so it must run before the using block
                // closes it.
                myCommand.Parameters.Clear();
                myCommand.CommandText = "SELECT @@IDENTITY";
                // The scalar is turned into a string and then parsed, so whatever numeric type the
                // provider returns ends up as an int.
                Ident = Convert.ToInt32(myCommand.ExecuteScalar().ToString());
            }
        }
        private void InsertMySQL()
        {
            using (MySqlConnection myConnection = new MySqlConnection(LittleHelper.ConnectionStringGet()))
            {
                myConnection.Open();
                MySqlCommand myCommand = new MySqlCommand();

                myCommand.Connection = myConnection;

                // Same statement as the local insert, with current_timestamp in place of GETDATE()
                // for MySQL.
                myCommand.CommandText = "INSERT INTO tblReminder(AddressIdent, ProjectIdent, DocumentIdent, Title, Description, IsDone, ReminderDate, LastEdit) " +
                    "VALUES (@p_AddressIdent, @p_ProjectIdent, @p_DocumentIdent, @p_Title, @p_Description, @p_IsDone, @p_ReminderDate, current_timestamp)";

                myCommand.Parameters.AddWithValue("@p_AddressIdent", AddressIdent);
                myCommand.Parameters.AddWithValue("@p_ProjectIdent", ProjectIdent);
                myCommand.Parameters.AddWithValue("@p_DocumentIdent", DocumentIdent);
                myCommand.Parameters.AddWithValue("@p_Title", Title);
                myCommand.Parameters.AddWithValue("@p_Description", Description);
                myCommand.Parameters.AddWithValue("@p_IsDone", IsDone);
                myCommand.Parameters.AddWithValue("@p_ReminderDate", ReminderDate);
                myCommand.ExecuteNonQuery();

                myCommand.Parameters.Clear();
                // last_insert_id() is scoped to the connection, so it has to run on this
                // connection right after the INSERT.
                myCommand.CommandText = "SELECT last_insert_id();";
                Ident = Convert.ToInt32(myCommand.ExecuteScalar().ToString());
            }
        }
        private void Update()
        {
            // Repeats the test from Save, so Update by itself also never touches the database for
            // a reminder without a row.
            if (Ident > 0)
            {
                if (Properties.Settings.Default.UseMySQL == 1)
                    UpdateMySQL();
                else
                    UpdateLocal();
            }
        }
        private void UpdateLocal()
        {
            using (SqlCeConnection myConnection = new SqlCeConnection(LittleHelper.ConnectionStringGet()))
            {
                myConnection.Open();
                SqlCeCommand myCommand = new SqlCeCommand();

                myCommand.Connection = myConnection;

                // Every column is rewritten from the current property values, and if no row has
                // this Ident the statement changes nothing and the affected-row count is
                // discarded.
                myCommand.CommandText = "UPDATE tblReminder SET AddressIdent = @p_AddressIdent, ProjectIdent = @p_ProjectIdent, DocumentIdent = @p_DocumentIdent, Title = @p_Title, Description = @p_Description, IsDone = @p_IsDone, ReminderDate = @p_ReminderDate, LastEdit = GETDATE() WHERE Ident = @p_Ident";

                myCommand.Parameters.AddWithValue("@p_AddressIdent", AddressIdent);
                myCommand.Parameters.AddWithValue("@p_ProjectIdent", ProjectIdent);
                myCommand.Parameters.AddWithValue("@p_DocumentIdent", DocumentIdent);
                myCommand.Parameters.AddWithValue("@p_Title", Title);
                myCommand.Parameters.AddWithValue("@p_Description", Description);
                myCommand.Parameters.AddWithValue("@p_IsDone", IsDone);
                myCommand.Parameters.AddWithValue("@p_ReminderDate", ReminderDate);
                myCommand.Parameters.AddWithValue("@p_Ident", Ident);

                myCommand.ExecuteNonQuery();
            }
        }
        private void UpdateMySQL()
        {
            using (MySqlConnection myConnection = new MySqlConnection(LittleHelper.ConnectionStringGet()))
            {
                myConnection.Open();
                MySqlCommand myCommand = new MySqlCommand(); 
                myCommand.Connection = myConnection;

                // Mirrors the local UPDATE, with current_timestamp stamping LastEdit on the MySQL
                // side.
                myCommand.CommandText = "UPDATE tblReminder SET AddressIdent = @p_AddressIdent, ProjectIdent = @p_ProjectIdent, DocumentIdent = @p_DocumentIdent, Title = @p_Title, Description = @p_Description, IsDone = @p_IsDone, ReminderDate = @p_ReminderDate, LastEdit = current_timestamp WHERE Ident = @p_Ident";

                myCommand.Parameters.AddWithValue("@p_AddressIdent", AddressIdent);
                myCommand.Parameters.AddWithValue("@p_ProjectIdent", ProjectIdent);
                myCommand.Parameters.AddWithValue("@p_DocumentIdent", DocumentIdent);
                myCommand.Parameters.AddWithValue("@p_Title", Title);
                myCommand.Parameters.AddWithValue("@p_Description", Description);
                myCommand.Parameters.AddWithValue("@p_IsDone", IsDone);
                myCommand.Parameters.AddWithValue("@p_ReminderDate", ReminderDate);
                myCommand.Parameters.AddWithValue("@p_Ident", Ident);

                myCommand.ExecuteNonQuery();
            }
        }
        public void Delete()
        {
            // Nothing happens for an unsaved reminder. After a delete, Ident keeps its value, so a
            // later Save on this object takes the Update path.
            if (Ident > 0)
            {
                if (Properties.Settings.Default.UseMySQL == 1)
                    DeleteMySQL();
                else
                    DeleteLocal();
            }
        }
        private void DeleteLocal()
        {
            using (SqlCeConnection myConnection = new SqlCeConnection(LittleHelper.ConnectionStringGet()))
            {
                myConnection.Open();
                SqlCeCommand myCommand = new SqlCeCommand();

                myCommand.Connection = myConnection;

                // Removes only the row matching this reminder's Ident, and the linked address,
                // project and document rows are not touched here.
                myCommand.CommandText = "DELETE FROM tblReminder WHERE Ident = @p_Ident";
                myCommand.Parameters.AddWithValue("@p_Ident", Ident);

                myCommand.ExecuteNonQuery();
            }
        }
        private void DeleteMySQL()
        {
            using (MySqlConnection myConnection = new MySqlConnection(LittleHelper.ConnectionStringGet()))
            {
                myConnection.Open();
                MySqlCommand myCommand = new MySqlCommand();

                myCommand.Connection = myConnection;

                // Same single-row delete as the local version, run against MySQL.
                myCommand.CommandText = "DELETE FROM tblReminder WHERE Ident = @p_Ident";
                myCommand.Parameters.AddWithValue("@p_Ident", Ident);

                myCommand.ExecuteNonQuery();
            }
        }
    }
}
