/*
 * Maps one contract to a row of tblContract and saves or deletes it in either a local SQL Server
 * Compact database or MySQL, chosen by the UseMySQL setting on every call. Positive reminder,
 * address and project idents pull the linked objects from DataProvider as soon as they are
 * assigned, while the document is fetched on the first read of Document. Save inserts when Ident
 * is 0 or less and writes the new row's Ident back, so later calls update that row. SaveReminder
 * saves the linked reminder and takes its ident, but that ident reaches the table only through a
 * following Save.
 */
using System;
using System.Data.SqlServerCe;
using System.Windows.Forms;

namespace sdmsV2
{
    /// <summary>
    /// Contract
    /// </summary>
    public class cContract : SearchObject
    {
        /// <summary>
        /// Insert and Update write these ident values to the table, not the loaded objects, so a
        /// linked object assigned directly is not stored unless its ident is assigned too.
        /// </summary>
        private int _reminderIdent;
        private int _addressIdent;
        private int _projectIdent;
        private int _documentIdent;

        /// <summary>
        /// Setting an ident above 0 immediately loads the linked object through DataProvider, so
        /// every assignment costs a lookup. Only the document waits until Document is read: a
        /// loaded document loads its contract, which would load the document again.
        /// </summary>
        public int ReminderIdent
        {
            get { return _reminderIdent; }
            set
            {
                _reminderIdent = value;
                if (_reminderIdent > 0)
                    LoadReminder();
            }
        }
        public int AddressIdent
        {
            get { return _addressIdent; }
            set
            {
                _addressIdent = value;
                // An ident of 0 or less only changes the stored number and keeps the Address
                // loaded earlier, so AddressIdent and Address can then disagree; the reminder and
                // project setters behave the same way.
                if (_addressIdent > 0)
                    LoadAddress();
            }
        }
        public int ProjectIdent
        {
            get { return _projectIdent; }
            set
            {
                _projectIdent = value;
                if (_projectIdent > 0)
                    LoadProject();
            }
        }
        public int DocumentIdent
        {
            get { return _documentIdent; }
            set
            {
                _documentIdent = value;
                // Dropping the cached document makes the next read of Document fetch the one for
                // the new ident; with 0 or less it then returns null unless a document is assigned
                // directly.
                _document = null;
            }
        }
        public DateTime? SigningDate { get; set; }
        public int Duration { get; set; }

        public cProject Project { get; set; }
        public cAddress Address { get; set; }
        private cDocument _document;
        public cDocument Document
        {
            get
            {
                // If DataProvider yields null, _document stays null and every later read repeats
                // the lookup.
                if (_document == null && _documentIdent > 0)
                    LoadDocument();
                return _document;
            }
            // Assigning a document leaves DocumentIdent unchanged, and setting DocumentIdent
            // afterwards discards it.
            set { _document = value; }
        }
        public cReminder Reminder { get; set; }

        /// <summary>
        /// The ident setters already load the linked objects, so project, address and reminder are
        /// each fetched twice here; the document is fetched only when it is read.
        /// </summary>
        public cContract(int p_Ident, int p_ReminderIdent, int p_AddressIdent, int p_ProjectIdent, int p_DocumentIdent, 
            string p_Title, DateTime? p_SigningDate, int p_Duration)
        {
            Ident = p_Ident;
            ReminderIdent = p_ReminderIdent;
            AddressIdent = p_AddressIdent;
            ProjectIdent = p_ProjectIdent;
            DocumentIdent = p_DocumentIdent;
            // The title is kept in the inherited Name and written to the Title column.
            Name = p_Title;
            SigningDate = p_SigningDate;
            Duration = p_Duration;

            if (ProjectIdent > 0)
                LoadProject();
            if (AddressIdent > 0)
                LoadAddress();
            if (ReminderIdent > 0)
                LoadReminder();
        }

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
        private void LoadReminder()
        {
            Reminder = DataProvider.ReminderObjectGet(_reminderIdent);
        }

        public void Save()
        {
            // An Ident above 0 marks a row that already exists. For example, a contract built with
            // Ident -1 is inserted and gets, say, 17 from the database, so a second Save updates
            // row 17.
            if (Ident > 0) //Edit
                Update();
            else //New
                Insert();
        }

        private void Insert()
        {
            // Only the value 1 selects MySQL; any other value uses the local database.
            if (Properties.Settings.Default.UseMySQL == 1)
                InsertMySQL();
            else
                InsertLocal();
        }
        private void InsertLocal()
        {
            //Open Connection
            using (SqlCeConnection objConn = new SqlCeConnection(LittleHelper.ConnectionStringGet()))
            {
                // Each call opens its own connection, and the using block closes it even when a
                // command throws.
                objConn.Open();
                SqlCeCommand cmd = new SqlCeCommand();
                cmd.Connection = objConn;

                // LastEdit comes from the database clock, not from the object.
                cmd.CommandText = "INSERT INTO tblContract(AddressIdent, ReminderIdent, ProjectIdent, DocumentIdent, Title, SigningDate, Duration, LastEdit) " +
                                  "VALUES (@p_AddressIdent, @p_ReminderIdent, @p_ProjectIdent, @p_DocumentIdent, @p_Title, @p_SigningDate, @p_Duration, GETDATE())";
                cmd.Parameters.AddWithValue("@p_AddressIdent", AddressIdent);
                cmd.Parameters.AddWithValue("@p_ReminderIdent", ReminderIdent);
                cmd.Parameters.AddWithValue("@p_ProjectIdent", ProjectIdent);
                cmd.Parameters.AddWithValue("@p_DocumentIdent", DocumentIdent);
                cmd.Parameters.AddWithValue("@p_Title", Name);
                // A contract without a signing date stores NULL.
                cmd.Parameters.AddWithValue("@p_SigningDate", (object)SigningDate ?? DBNull.Value);
                cmd.Parameters.AddWithValue("@p_Duration", Duration);
                cmd.ExecuteNonQuery();

                //Get the Ident of the new entry
                cmd.Parameters.Clear();
                // @@IDENTITY reports the last identity value made on this connection, so it has to
                // run on the same open connection straight after the insert; the parameters are
                // cleared so the new query carries none.
                cmd.CommandText = "SELECT @@IDENTITY";
                // A null or DBNull result makes this line throw, which leaves Ident unchanged even
                // though the row was already written.
                Ident = Convert.ToInt32(cmd.ExecuteScalar().ToString());
            }
        }
        private void InsertMySQL()
        {
            using (var objConn = new MySql.Data.MySqlClient.MySqlConnection(LittleHelper.ConnectionStringGet()))
            {
                objConn.Open();
                var cmd = new MySql.Data.MySqlClient.MySqlCommand();
                cmd.Connection = objConn;

                // These are the same columns and values as the local insert, with
                // current_timestamp in place of GETDATE() for LastEdit.
                cmd.CommandText = "INSERT INTO tblContract(AddressIdent, ReminderIdent, ProjectIdent, DocumentIdent, Title, SigningDate, Duration, LastEdit) " +
                                  "VALUES (@p_AddressIdent, @p_ReminderIdent, @p_ProjectIdent, @p_DocumentIdent, @p_Title, @p_SigningDate, @p_Duration, current_timestamp)";
                cmd.Parameters.AddWithValue("@p_AddressIdent", AddressIdent);
                cmd.Parameters.AddWithValue("@p_ReminderIdent", ReminderIdent);
                cmd.Parameters.AddWithValue("@p_ProjectIdent", ProjectIdent);
                cmd.Parameters.AddWithValue("@p_DocumentIdent", DocumentIdent);
                cmd.Parameters.AddWithValue("@p_Title", Name);
                cmd.Parameters.AddWithValue("@p_SigningDate", SigningDate);
                cmd.Parameters.AddWithValue("@p_Duration", Duration);
                cmd.ExecuteNonQuery();

                //Get the Ident of the new entry
                cmd.Parameters.Clear();
                // last_insert_id() is also scoped to the connection, which is why it runs here
                // before the using block closes it.
                cmd.CommandText = "SELECT last_insert_id();";
                Ident = Convert.ToInt32(cmd.ExecuteScalar().ToString());
            }
        }

        private void Update()
        {
            // Save already sends only positive idents here, and this check repeats that rule so an
            // ident of 0 or less writes nothing.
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
            //Open Connection
            using (SqlCeConnection objConn = new SqlCeConnection(LittleHelper.ConnectionStringGet()))
            {
                objConn.Open();
                SqlCeCommand cmd = new SqlCeCommand();
                cmd.Connection = objConn;

                // Every column is overwritten from the current properties; if no row has this
                // Ident, nothing changes and no error is raised, since the affected row count is
                // ignored.
                cmd.CommandText = "UPDATE tblContract SET AddressIdent = @p_AddressIdent, ReminderIdent = @p_ReminderIdent, ProjectIdent = @p_ProjectIdent, DocumentIdent = @p_DocumentIdent, " +
                                  "Title = @p_Title, SigningDate = @p_SigningDate, Duration = @p_Duration, LastEdit = GETDATE() WHERE Ident = @p_Ident";
                cmd.Parameters.AddWithValue("@p_AddressIdent", AddressIdent);
                cmd.Parameters.AddWithValue("@p_ReminderIdent", ReminderIdent);
                cmd.Parameters.AddWithValue("@p_ProjectIdent", ProjectIdent);
                cmd.Parameters.AddWithValue("@p_DocumentIdent", DocumentIdent);
                cmd.Parameters.AddWithValue("@p_Title", Name);
                cmd.Parameters.AddWithValue("@p_SigningDate", (object)SigningDate ?? DBNull.Value);
                cmd.Parameters.AddWithValue("@p_Duration", Duration);
                cmd.Parameters.AddWithValue("@p_Ident", Ident);
                cmd.ExecuteNonQuery();
            }
        }
        private void UpdateMySQL()
        {
            using (var objConn = new MySql.Data.MySqlClient.MySqlConnection(LittleHelper.ConnectionStringGet()))
            {
                objConn.Open();
                var cmd = new MySql.Data.MySqlClient.MySqlCommand();
                cmd.Connection = objConn;

                // This is the same statement as the local update, with current_timestamp for
                // LastEdit.
                cmd.CommandText = "UPDATE tblContract SET AddressIdent = @p_AddressIdent, ReminderIdent = @p_ReminderIdent, ProjectIdent = @p_ProjectIdent, DocumentIdent = @p_DocumentIdent, " +
                                  "Title = @p_Title, SigningDate = @p_SigningDate, Duration = @p_Duration, LastEdit = current_timestamp WHERE Ident = @p_Ident";
                cmd.Parameters.AddWithValue("@p_AddressIdent", AddressIdent);
                cmd.Parameters.AddWithValue("@p_ReminderIdent", ReminderIdent);
                cmd.Parameters.AddWithValue("@p_ProjectIdent", ProjectIdent);
                cmd.Parameters.AddWithValue("@p_DocumentIdent", DocumentIdent);
                cmd.Parameters.AddWithValue("@p_Title", Name);
                cmd.Parameters.AddWithValue("@p_SigningDate", SigningDate);
                cmd.Parameters.AddWithValue("@p_Duration", Duration);
                cmd.Parameters.AddWithValue("@p_Ident", Ident);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Creates a reminder if none is loaded, otherwise overwrites the loaded one, and saves it
        /// in both cases. An isActive of true stores IsDone as No, and false stores Yes. A new
        /// reminder takes its idents from the loaded address, project and document, using -1 where
        /// none is loaded, and reading Document here may fetch the document first. For example, a
        /// contract named "Lease" gets a reminder titled "VERTRAG: Lease".
        /// </summary>
        public void SaveReminder(bool isActive, DateTime p_ReminderDate)
        {
            //Reminder
            if (Reminder == null)
                Reminder = new cReminder(-1,
                    (Address == null ? -1 : Address.Ident),
                    (Project == null ? -1 : Project.Ident),
                    (Document == null ? -1 : Document.Ident),
                    string.Format("VERTRAG: {0}", Name),
                    string.Empty,
                    isActive ? (int)ReminderIsDone.No : (int)ReminderIsDone.Yes,
                    p_ReminderDate);
            else
            {
                //Set new values if missing
                Reminder.AddressIdent = AddressIdent;
                // Here the idents come straight from this contract's ident properties, so an
                // unlinked ident passes whatever it holds, such as 0, rather than the -1 used when
                // creating.
                Reminder.ProjectIdent = ProjectIdent;
                Reminder.DocumentIdent = DocumentIdent;
                Reminder.ReminderDate = p_ReminderDate;
                Reminder.Title = string.Format("VERTRAG: {0}", Name);
                Reminder.IsDone = isActive ? (int)ReminderIsDone.No : (int)ReminderIsDone.Yes;
            }

            // Reminder.Ident is read right after this call, so the reminder's save must have set
            // its ident by the time it returns.
            Reminder.Save();
            // A positive ident also makes the setter replace Reminder with the object DataProvider
            // returns. The contract row is not written here, so Save must be called afterwards to
            // store the new ReminderIdent.
            ReminderIdent = Reminder.Ident;
        }

        public void Delete()
        {
            // Only a saved contract is deleted. Ident keeps its value afterwards, so a later Save
            // on this object takes the Update path and matches no row.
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
            //Open Connection
            using (SqlCeConnection objConn = new SqlCeConnection(LittleHelper.ConnectionStringGet()))
            {
                objConn.Open();
                SqlCeCommand cmd = new SqlCeCommand();
                cmd.Connection = objConn;

                // Only the contract row is removed; the linked reminder, address, project and
                // document rows are left as they are.
                cmd.CommandText = "DELETE FROM tblContract WHERE Ident = @p_Ident";
                cmd.Parameters.AddWithValue("@p_Ident", Ident);
                cmd.ExecuteNonQuery();
            }
        }
        private void DeleteMySQL()
        {
            using (var objConn = new MySql.Data.MySqlClient.MySqlConnection(LittleHelper.ConnectionStringGet()))
            {
                objConn.Open();
                var cmd = new MySql.Data.MySqlClient.MySqlCommand();
                cmd.Connection = objConn;

                // This is the same statement as the local delete, run through the MySQL client.
                cmd.CommandText = "DELETE FROM tblContract WHERE Ident = @p_Ident";
                cmd.Parameters.AddWithValue("@p_Ident", Ident);
                cmd.ExecuteNonQuery();
            }
        }
    } //cContract
}
