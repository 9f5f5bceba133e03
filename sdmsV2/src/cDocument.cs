/*
 * Keeps one archived document in step across its tblDocument row, its text row, its project links
 * and a file stored under the archive folder. Every database step reads
 * Properties.Settings.Default.UseMySQL and runs either on a SQL Server Compact connection or on a
 * MySQL connection, and each pair issues the same SQL. A save always runs in one order: first the
 * row is inserted or updated, which fixes Ident and the relative path, then the text row is
 * written, then the file is moved or copied into a folder named after the address. The fields
 * _oldAddressIdent and _oldTitle are filled by UpdateProcess or AddressChangeCheck, and they tell
 * the file step whether an existing file has to be moved. Names for the address, the document type
 * and the projects are fetched when first asked for and then cached on the instance.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.IO;
using MySql.Data.MySqlClient;
using System.Diagnostics;

namespace sdmsV2
{
    public class cDocument
    {
        /// <summary>
        /// Primary key of the tblDocument row. A value of zero or less means the row has not been
        /// inserted yet, and the save, text, file-path and project-name code all branch on this.
        /// </summary>
        private int _ident;
        public int Ident
        {
            get { return _ident; }
            set { _ident = value; }
        }
        private int _addressIdent;
        public int AddressIdent
        {
            get { return _addressIdent; }
            set { _addressIdent = value; }
        }
        private int _docTypeIdent;
        public int DocTypeIdent
        {
            get { return _docTypeIdent; }
            set { _docTypeIdent = value; }
        }
        private string _title;
        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }
        private DateTime _dateCreated;
        public DateTime DateCreated
        {
            get { return _dateCreated; }
            set { _dateCreated = value; }
        }
        private decimal _invoiceAmount;
        public decimal InvoiceAmount
        {
            get { return _invoiceAmount; }
            set { _invoiceAmount = value; }
        }
        private string _description;
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }
        private string _fileExtension;
        public string FileExtension
        {
            get { return _fileExtension; }
            set { _fileExtension = value; }
        }
        /// <summary>
        /// Relative path as stored in tblDocument.path: the address folder followed by the file
        /// name. The CreateData and UpdateData methods write the field directly and do not go
        /// through the setter.
        /// </summary>
        private string _filePath;
        public string FilePath
        {
            get
            {
                // A stored document gets an absolute path, with the archive root from DMSPath
                // joined on by Path.Combine. An unsaved document, or one with an empty path, gets
                // the raw field back unchanged.
                if (Ident > 0 && !string.IsNullOrEmpty(_filePath))
                    return Path.Combine(Properties.Settings.Default.DMSPath, _filePath);
                else
                    return _filePath;

            }
            set { _filePath = value; }
        }
        public List<int> projectIdents;
        public string Text { get; set; }
        public cContract Contract { get; set; }
        public cReminder Reminder { get; set; }
        public string LocalPath { get; set; }
        /// <summary>
        /// Snapshot of the address and title taken before an edit. The pair 0 and empty string
        /// means no snapshot is held, and SaveFileLocal puts these values back after a move.
        /// </summary>
        private int _oldAddressIdent = 0;
        private string _oldTitle = string.Empty;

        /// <summary>
        /// Caches for the name lookups further down. An empty string or null means nothing has been
        /// loaded yet.
        /// </summary>
        private string _docTypeName = string.Empty;
        private string _addressName = string.Empty;
        private List<string> _projectNames = null;



        //constructor
        public cDocument(string p_LocalPath)
        {
            // Document for a file that is not in the archive yet. Ident stays 0, so the first Save
            // inserts a row and takes this path as the file source.
            LocalPath = p_LocalPath;
        }
        /// <summary>
        /// Rebuilds a document from stored values. For a positive Ident it calls DataProvider right
        /// away for the text and the contract. An Ident of zero or less skips both calls.
        /// </summary>
        public cDocument(int p_Ident, int p_addressIdent, int p_docTypeIdent, string p_title, DateTime p_dateCreated, decimal p_invoiceAmount, string p_description, string p_filePath, string p_fileExtension)
        {
            this.Ident                  = p_Ident;
            this.AddressIdent           = p_addressIdent;
            this.DocTypeIdent           = p_docTypeIdent;
            this.Title                  = p_title;
            this.DateCreated            = p_dateCreated;
            this.InvoiceAmount          = p_invoiceAmount;
            this.Description            = p_description;
            this.FileExtension          = p_fileExtension;
            this.FilePath               = p_filePath;

            if (Ident > 0)
            {
                // Text has not been assigned yet at this point, so a stored document always loads
                // its text here.
                if (string.IsNullOrEmpty(Text))
                    LoadText();
                LoadContract();
            }
        }
        /// <summary>
        /// Overwrites Text with what DataProvider returns for this Ident, which replaces any text
        /// set on the object before.
        /// </summary>
        private void LoadText()
        {
            Text = DataProvider.DocumentTextGet(Ident);
        }
        /// <summary>
        /// Replaces Contract with the one found for this Ident. LoadReminder reads Contract, so
        /// this call has to come first.
        /// </summary>
        public void LoadContract()
        {
            Contract = DataProvider.ContractGetByDocument(Ident);
        }
        /// <summary>
        /// Does nothing when no contract is loaded, and Reminder then keeps its previous value.
        /// With a contract, the contract's own Reminder is used; the database is queried only when
        /// that is null, because the else belongs to the inner if.
        /// </summary>
        public void LoadReminder()
        {
            if (Contract != null)
                if (Contract.Reminder != null)
                    Reminder = Contract.Reminder;
                else
                    Reminder = DataProvider.ReminderGetByDocument(Ident);
        }
        /// <summary>
        /// Returns the idents of the projects linked to this document through tblDocumentToProject,
        /// one entry per link row, in the order the reader returns them.
        /// </summary>
        public List<int> ProjectsGet()
        {
            if (Properties.Settings.Default.UseMySQL == 1)
                return ProjectsGetMySQL();
            else
                return ProjectsGetLocal();
        }
        private List<int> ProjectsGetLocal()
        {
            List<int> ret = new List<int>();
            using (SqlCeConnection conn = new SqlCeConnection(LittleHelper.ConnectionStringGet()))
            {
                conn.Open();
                SqlCeCommand cmd = new SqlCeCommand("SELECT projectIdent FROM tblDocumentToProject WHERE documentIdent = @p_documentIdent", conn);
                cmd.Parameters.AddWithValue("@p_documentIdent", Ident);
                using (SqlCeDataReader r = cmd.ExecuteReader())
                {
                    while (r.Read())
                    {
                        ret.Add(LittleHelper.SafeIntGet(r, 0));
                    }
                }
            }
            return ret;
        }
        private List<int> ProjectsGetMySQL()
        {
            List<int> ret = new List<int>();
            using (MySqlConnection conn = new MySqlConnection(LittleHelper.ConnectionStringGet()))
            {
                conn.Open();
                MySqlCommand cmd = new MySqlCommand("SELECT projectIdent FROM tblDocumentToProject WHERE documentIdent = @p_documentIdent", conn);
                cmd.Parameters.AddWithValue("@p_documentIdent", Ident);
                using (MySqlDataReader r = cmd.ExecuteReader())
                {
                    while (r.Read())
                    {
                        ret.Add(LittleHelper.SafeIntGet(r, 0));
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// A pending import source in LocalPath wins; once saved, the file is in the archive and
        /// nothing is pending any more. Otherwise the document's own resolved FilePath is the
        /// source, so a re-save can move the file within the archive.
        /// </summary>
        public void Save()
        {
            // LocalPath is cleared only after Save(LocalPath) returns. If that save throws, the
            // pending path stays, and the next Save uses it again as the source.
            if(!string.IsNullOrEmpty(LocalPath))
            {
                Save(LocalPath);
                LocalPath = null;
            }
            else
                Save(FilePath);
        }
        /// <summary>
        /// The steps run in order: row, then text, then file. The row must come first, because an
        /// insert assigns Ident and the relative path. SaveDocumentText skips an Ident of 0, and
        /// the archive file name is built from Ident. p_documentPath is where the file is now; it
        /// is the source of the move or copy.
        /// </summary>
        public void Save(string p_documentPath)
        {
            // An Ident of zero or less leads to an insert. Any positive Ident updates the existing
            // row with that key.
            if (Ident <= 0)
                //create
                if (Properties.Settings.Default.UseMySQL == 1)
                    CreateDataMySQL();
                else
                    CreateDataLocal();
            else
                //update
                if (Properties.Settings.Default.UseMySQL == 1)
                    UpdateDataMySQL();
                else
                    UpdateDataLocal();

            SaveDocumentText();

            SaveFileLocal(p_documentPath);
        }
        /// <summary>
        /// If the insert did not produce a positive Ident, no text row is written.
        /// </summary>
        private void SaveDocumentText()
        {
            if (Ident > 0)
            {
                if (Properties.Settings.Default.UseMySQL == 1)
                    SaveDocumentTextMySQL();
                else
                    SaveDocumentTextLocal();
            }


        }
        /// <summary>
        /// Upserts the single text row for this document. It first looks up that row's Ident, then
        /// updates the row if one was found and inserts one otherwise. LastEditDate is stamped with
        /// the server's GETDATE(), and a null Text is stored as an empty string.
        /// </summary>
        private void SaveDocumentTextLocal()
        {
            using (SqlCeConnection conn = new SqlCeConnection(LittleHelper.ConnectionStringGet()))
            {
                conn.Open();
                SqlCeCommand cmd = new SqlCeCommand();
                cmd.Connection = conn;

                cmd.CommandText = @"SELECT Ident FROM tblDocumentText WHERE DocumentIdent=@p_DocumentIdent";
                cmd.Parameters.AddWithValue("@p_DocumentIdent", Ident);
                // ExecuteScalar yields null when no text row exists. docTextIdent then stays 0 and
                // the insert branch runs.
                object objIdent = cmd.ExecuteScalar();

                int docTextIdent = 0;
                if (objIdent != null)
                    docTextIdent = (int)objIdent;
                // The same command object is reused, so the lookup parameter must be cleared
                // before the next statement adds its own.
                cmd.Parameters.Clear();

                if (docTextIdent > 0)
                {

                    cmd.CommandText = @"UPDATE tblDocumentText SET DocumentText=@p_DocumentText, LastEditDate=GETDATE() WHERE Ident=@p_DocumentTextIdent";

                    cmd.Parameters.AddWithValue("@p_DocumentText", Text == null ? string.Empty : Text);
                    cmd.Parameters.AddWithValue("@p_DocumentTextIdent", docTextIdent);
                }
                else
                {
                    cmd.CommandText = @"INSERT INTO tblDocumentText(DocumentIdent, DocumentText, LastEditDate) VALUES(@p_DocumentIdent, @p_DocumentText, GETDATE())";

                    cmd.Parameters.AddWithValue("@p_DocumentIdent", Ident);
                    cmd.Parameters.AddWithValue("@p_DocumentText", Text == null ? string.Empty : Text);
                }
                cmd.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Works like SaveDocumentTextLocal but uses current_timestamp for LastEditDate. Here Text
        /// is passed as it is, with no empty-string substitution.
        /// </summary>
        private void SaveDocumentTextMySQL()
        {
            using (MySqlConnection conn = new MySqlConnection(LittleHelper.ConnectionStringGet()))
            {
                conn.Open();
                MySqlCommand cmd = new MySqlCommand();
                cmd.Connection = conn;

                cmd.CommandText = @"SELECT Ident FROM tblDocumentText WHERE DocumentIdent=@p_DocumentIdent";
                cmd.Parameters.AddWithValue("@p_DocumentIdent", Ident);
                object objIdent = cmd.ExecuteScalar();

                int docTextIdent = 0;
                // The scalar is parsed from its string form instead of being cast, so any integer
                // type the provider returns ends up as an int.
                if (objIdent != null)
                    docTextIdent = int.Parse(objIdent.ToString());
                cmd.Parameters.Clear();

                if (docTextIdent > 0)
                {

                    cmd.CommandText = @"UPDATE tblDocumentText SET DocumentText=@p_DocumentText, LastEditDate=current_timestamp WHERE Ident=@p_DocumentTextIdent";

                    cmd.Parameters.AddWithValue("@p_DocumentText", Text);
                    cmd.Parameters.AddWithValue("@p_DocumentTextIdent", docTextIdent);
                }
                else
                {
                    cmd.CommandText = @"INSERT INTO tblDocumentText(DocumentIdent, DocumentText, LastEditDate) VALUES(@p_DocumentIdent, @p_DocumentText, current_timestamp)";

                    cmd.Parameters.AddWithValue("@p_DocumentIdent", Ident);
                    cmd.Parameters.AddWithValue("@p_DocumentText", Text);
                }
                cmd.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Inserts the row with an empty path, reads back the new Ident, then builds the relative
        /// path and writes it in a second statement. The path cannot go into the first insert,
        /// because the file name is built from the Ident.
        /// </summary>
        private void CreateDataLocal()
        {
            using (SqlCeConnection conn = new SqlCeConnection(LittleHelper.ConnectionStringGet()))
            {
                conn.Open();

                SqlCeCommand cmd = new SqlCeCommand(@"INSERT INTO  tblDocument(addressIdent, docTypeIdent, title, dateCreated, invoiceAmount, description, path, fileExtension) VALUES (@p_addressIdent, @p_docTypeIdent, @p_title, @p_dateCreated, @p_invoiceAmount, @p_description, @p_path, @p_fileExtension)", conn);

                cmd.Parameters.AddWithValue("@p_addressIdent", AddressIdent);
                cmd.Parameters.AddWithValue("@p_docTypeIdent", DocTypeIdent);
                cmd.Parameters.AddWithValue("@p_title", Title);
                cmd.Parameters.AddWithValue("@p_dateCreated", DateCreated);
                cmd.Parameters.AddWithValue("@p_invoiceAmount", InvoiceAmount);
                cmd.Parameters.AddWithValue("@p_description", Description == null ? string.Empty : Description);
                cmd.Parameters.AddWithValue("@p_path", string.Empty);
                cmd.Parameters.AddWithValue("@p_fileExtension", FileExtension);
                cmd.ExecuteNonQuery();

                cmd.Parameters.Clear();
                // @@IDENTITY is read on the same open connection right after the insert, so it
                // refers to the row just added.
                cmd.CommandText = "SELECT @@IDENTITY";
                Ident = Convert.ToInt32(cmd.ExecuteScalar().ToString());

                if (Ident > 0)
                {
                    // FileDirectoryGet(false) gives the folder without the archive root, so the
                    // stored path stays relative. LittleHelper.FileNameGet builds the name from
                    // Ident, Title and FileExtension.
                    string filePath = FileDirectoryGet(false) + LittleHelper.FileNameGet(Ident, Title, FileExtension);
                    // Setting the field makes FilePath resolve to the archive location. The source
                    // path that Save was given is still the old location and is used for the file
                    // step.
                    _filePath = filePath;

                    cmd.CommandText = "UPDATE tblDocument SET path = @p_path WHERE ident=@p_ident";
                    cmd.Parameters.AddWithValue("@p_path", filePath);
                    cmd.Parameters.AddWithValue("@p_ident", Ident);
                    cmd.ExecuteNonQuery();
                }
            }
        }
        /// <summary>
        /// Works like CreateDataLocal. MySQL's last_insert_id() returns the key generated on this
        /// connection, so the read stays on the same open connection.
        /// </summary>
        private void CreateDataMySQL()
        {
            using (MySqlConnection conn = new MySqlConnection(LittleHelper.ConnectionStringGet()))
            {
                conn.Open();

                MySqlCommand cmd = new MySqlCommand(@"INSERT INTO  tblDocument(addressIdent, docTypeIdent, title, dateCreated, invoiceAmount, description, path, fileExtension) VALUES (@p_addressIdent, @p_docTypeIdent, @p_title, @p_dateCreated, @p_invoiceAmount, @p_description, @p_path, @p_fileExtension)", conn);

                cmd.Parameters.AddWithValue("@p_addressIdent", AddressIdent);
                cmd.Parameters.AddWithValue("@p_docTypeIdent", DocTypeIdent);
                cmd.Parameters.AddWithValue("@p_title", Title);
                cmd.Parameters.AddWithValue("@p_dateCreated", DateCreated);
                cmd.Parameters.AddWithValue("@p_invoiceAmount", InvoiceAmount);
                cmd.Parameters.AddWithValue("@p_description", Description);
                cmd.Parameters.AddWithValue("@p_path", string.Empty);
                cmd.Parameters.AddWithValue("@p_fileExtension", FileExtension);
                cmd.ExecuteNonQuery();

                cmd.Parameters.Clear();
                cmd.CommandText = "SELECT last_insert_id();";
                Ident = Convert.ToInt32(cmd.ExecuteScalar().ToString());

                if (Ident > 0)
                {
                    string filePath = FileDirectoryGet(false) + LittleHelper.FileNameGet(Ident, Title, FileExtension);
                    _filePath = filePath;

                    cmd.CommandText = "UPDATE tblDocument SET path = @p_path WHERE ident=@p_ident";
                    cmd.Parameters.AddWithValue("@p_path", filePath);
                    cmd.Parameters.AddWithValue("@p_ident", Ident);
                    cmd.ExecuteNonQuery();
                }
            }
        }
        /// <summary>
        /// Rewrites every column of the row from the object's current values, including a freshly
        /// computed relative path.
        /// </summary>
        private void UpdateDataLocal()
        {
            using (SqlCeConnection conn = new SqlCeConnection(LittleHelper.ConnectionStringGet()))
            {
                conn.Open();

                SqlCeCommand cmd = new SqlCeCommand(@"UPDATE tblDocument SET addressIdent = @p_addressIdent, docTypeIdent = @p_docTypeIdent, title = @p_title, dateCreated = @p_dateCreated, invoiceAmount = @p_invoiceAmount, description = @p_description, path = @p_path, fileExtension = @p_fileExtension WHERE ident = @p_ident", conn);
                // The path is rebuilt from the current address and title, so a changed sender or
                // title gets the same relative path that SaveFileLocal moves the file to; the
                // object keeps it as its twin in CreateData does.
                string filePath = FileDirectoryGet(false) + LittleHelper.FileNameGet(Ident, Title, FileExtension);
                _filePath = filePath;

                cmd.Parameters.AddWithValue("@p_addressIdent", AddressIdent);
                cmd.Parameters.AddWithValue("@p_docTypeIdent", DocTypeIdent);
                cmd.Parameters.AddWithValue("@p_title", Title);
                cmd.Parameters.AddWithValue("@p_dateCreated", DateCreated);
                cmd.Parameters.AddWithValue("@p_invoiceAmount", InvoiceAmount);
                cmd.Parameters.AddWithValue("@p_description", Description == null ? string.Empty : Description);
                cmd.Parameters.AddWithValue("@p_path", filePath);
                cmd.Parameters.AddWithValue("@p_fileExtension", FileExtension);
                cmd.Parameters.AddWithValue("@p_ident", Ident);
                cmd.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Works like UpdateDataLocal. Description is passed without the null-to-empty
        /// substitution.
        /// </summary>
        private void UpdateDataMySQL()
        {
            using (MySqlConnection conn = new MySqlConnection(LittleHelper.ConnectionStringGet()))
            {
                conn.Open();

                MySqlCommand cmd = new MySqlCommand(@"UPDATE tblDocument SET addressIdent = @p_addressIdent, docTypeIdent = @p_docTypeIdent, title = @p_title, dateCreated = @p_dateCreated, invoiceAmount = @p_invoiceAmount, description = @p_description, path = @p_path, fileExtension = @p_fileExtension WHERE ident = @p_ident", conn);
                string filePath = FileDirectoryGet(false) + LittleHelper.FileNameGet(Ident, Title, FileExtension);
                _filePath = filePath;

                cmd.Parameters.AddWithValue("@p_addressIdent", AddressIdent);
                cmd.Parameters.AddWithValue("@p_docTypeIdent", DocTypeIdent);
                cmd.Parameters.AddWithValue("@p_title", Title);
                cmd.Parameters.AddWithValue("@p_dateCreated", DateCreated);
                cmd.Parameters.AddWithValue("@p_invoiceAmount", InvoiceAmount);
                cmd.Parameters.AddWithValue("@p_description", Description);
                cmd.Parameters.AddWithValue("@p_path", filePath);
                cmd.Parameters.AddWithValue("@p_fileExtension", FileExtension);
                cmd.Parameters.AddWithValue("@p_ident", Ident);
                cmd.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Errors are passed on: the row already names the archived file, so a file that could not
        /// be placed there must not pass unnoticed.
        /// </summary>
        private void SaveFileLocal(string p_documentPath)
        {
            // The source is whatever Save was given: the pending import file on a first save, or
            // the resolved archive path on a later save.
            string sourcePath = p_documentPath;
            // Absolute target folder: DMSPath followed by the padded address folder, with the file
            // name appended below.
            string destinationPath = FileDirectoryGet(true);
            ImportProcess process = ImportProcess.Move;
            // The last snapshot from UpdateProcess or AddressChangeCheck differs, so the file
            // must move to its new folder or name rather than be copied. The snapshot is then
            // reset. A document with no snapshot (address 0 and an empty title recorded) is
            // handled by the configured import action.
            if ((_oldAddressIdent != 0 || !string.IsNullOrEmpty(_oldTitle)) && (_addressIdent != _oldAddressIdent || _oldTitle != Title))
            {
                process = ImportProcess.Move;
                // The snapshot is cleared before the file operation. If the move below throws, a
                // retry uses the configured import action instead of forcing a move.
                _oldAddressIdent = 0;
                _oldTitle = string.Empty;
            }
            else
            {
                // ImportAction is cast straight to ImportProcess. Any value other than Move's
                // reaches File.Copy below, which leaves the source file where it was.
                process = (ImportProcess)Properties.Settings.Default.ImportAction;
            }

            // Creating the folder first means a file can be stored for an address whose folder
            // does not exist yet.
            if (!Directory.Exists(destinationPath))
                Directory.CreateDirectory(destinationPath);

            destinationPath = destinationPath + LittleHelper.FileNameGet(Ident, Title, FileExtension);
            // Plain string comparison: nothing happens only when source and target are spelled
            // exactly alike. File.Move throws if the target already exists, and File.Copy does
            // too, since it is called without overwrite.
            if (destinationPath != sourcePath)
            {
                if (process == ImportProcess.Move)
                    File.Move(sourcePath, destinationPath);
                else
                    File.Copy(sourcePath, destinationPath);
            }
        }

        /// <summary>
        /// Replaces the document's project links as a whole. All existing link rows for this Ident
        /// are deleted, then one row is inserted for each positive ident in the list. A null list
        /// only clears the links; zeros and negatives are skipped, and a duplicate ident is
        /// inserted once per occurrence.
        /// </summary>
        public void SaveProject(List<int> projectList)
        {
            if (Properties.Settings.Default.UseMySQL == 1)
                SaveProjectMySQL(projectList);
            else
                SaveProjectLocal(projectList);

        }
        private void SaveProjectLocal(List<int> projectIdents)
        {
            using (SqlCeConnection conn = new SqlCeConnection(LittleHelper.ConnectionStringGet()))
            {
                conn.Open();
                SqlCeCommand cmd = new SqlCeCommand("DELETE FROM tblDocumentToProject WHERE documentIdent = @p_documentIdent", conn);
                cmd.Parameters.AddWithValue("@p_documentIdent", Ident);
                cmd.ExecuteNonQuery();

                if (projectIdents != null)
                {
                    //save project
                    foreach (int i in projectIdents)
                    {
                        if (i > 0)
                        {
                            // Parameters are cleared on every pass because the command object is
                            // shared with the delete and with earlier inserts.
                            cmd.Parameters.Clear();
                            cmd.CommandText = "INSERT INTO tblDocumentToProject(projectIdent, documentIdent) VALUES(@p_projectIdent, @p_documentIdent)";
                            cmd.Parameters.AddWithValue("@p_documentIdent", Ident);
                            cmd.Parameters.AddWithValue("@p_projectIdent", i);
                            cmd.ExecuteNonQuery();
                        }
                    }
                }
            }
        }
        private void SaveProjectMySQL(List<int> projectIdents)
        {
            using (MySqlConnection conn = new MySqlConnection(LittleHelper.ConnectionStringGet()))
            {
                conn.Open();
                MySqlCommand cmd = new MySqlCommand("DELETE FROM tblDocumentToProject WHERE documentIdent = @p_documentIdent", conn);
                cmd.Parameters.AddWithValue("@p_documentIdent", Ident);
                cmd.ExecuteNonQuery();

                if (projectIdents != null)
                {
                    //save project
                    foreach (int i in projectIdents)
                    {
                        if (i > 0)
                        {
                            cmd.Parameters.Clear();
                            cmd.CommandText = "INSERT INTO tblDocumentToProject(projectIdent, documentIdent) VALUES(@p_projectIdent, @p_documentIdent)";
                            cmd.Parameters.AddWithValue("@p_documentIdent", Ident);
                            cmd.Parameters.AddWithValue("@p_projectIdent", i);
                            cmd.ExecuteNonQuery();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Removes the archived file, then the project links, then the row. When _filePath is null
        /// or empty, nothing at all is removed, neither the file nor any row.
        /// </summary>
        public void Delete()
        {
            if (Properties.Settings.Default.UseMySQL == 1)
                DeleteMySQL();
            else
                DeleteLocal();
        }
        private void DeleteLocal()
        {
            if (!string.IsNullOrEmpty(_filePath))
            {
                using (SqlCeConnection conn = new SqlCeConnection(LittleHelper.ConnectionStringGet()))
                {
                    conn.Open();
                    //delete file
                    if (File.Exists(Properties.Settings.Default.DMSPath + _filePath))
                    {
                        File.Delete(Properties.Settings.Default.DMSPath + _filePath);
                    }

                    //delete projects
                    SqlCeCommand cmd = new SqlCeCommand("DELETE FROM tblDocumentToProject WHERE documentIdent = @p_documentIdent", conn);
                    cmd.Parameters.AddWithValue("@p_documentIdent", Ident);
                    // ExecuteScalar runs the delete, and its return value is ignored.
                    cmd.ExecuteScalar();
                    //delete document
                    cmd.CommandText = "DELETE FROM tblDocument WHERE ident = @p_documentIdent";
                    cmd.ExecuteScalar();

                }
            }
        }
        private void DeleteMySQL()
        {
            if (!string.IsNullOrEmpty(_filePath))
            {
                using (MySqlConnection conn = new MySqlConnection(LittleHelper.ConnectionStringGet()))
                {
                    conn.Open();

                    //delete file
                    if (File.Exists(Properties.Settings.Default.DMSPath + _filePath))
                    {
                        File.Delete(Properties.Settings.Default.DMSPath + _filePath);
                    }

                    //delete projects
                    MySqlCommand cmd = new MySqlCommand("DELETE FROM tblDocumentToProject WHERE documentIdent = @p_documentIdent", conn);
                    cmd.Parameters.AddWithValue("@p_documentIdent", Ident);
                    cmd.ExecuteScalar();
                    //delete document
                    cmd.CommandText = "DELETE FROM tblDocument WHERE ident = @p_documentIdent";
                    cmd.ExecuteScalar();
                }
            }

        }

        /// <summary>
        /// Records the current address as the snapshot only for a stored document whose positive
        /// address differs from the new one; the new ident is assigned in every case. Example:
        /// moving from address 3 to 8 records 3, so SaveFileLocal sees 3 != 0 and 8 != 3 and moves
        /// the file. An unsaved document, or one at address 0, records nothing.
        /// </summary>
        public void AddressChangeCheck(int p_addressIdent)
        {
            if (Ident > 0)
                if (AddressIdent > 0)
                    if (AddressIdent != p_addressIdent)
                        _oldAddressIdent = AddressIdent;
            AddressIdent = p_addressIdent;
        }

        /// <summary>
        /// Builds the address folder: the address name from tblAddress, cleaned by
        /// LittleHelper.CleanString, prefixed with the padded AddressIdent and an underscore, and
        /// ended with a backslash. With addDMSPath true, the archive root is put in front with no
        /// separator added.
        /// </summary>
        private string FileDirectoryGet(bool addDMSPath)
        {
            string addressName = string.Empty;
            if (Properties.Settings.Default.UseMySQL == 1)
                addressName = GetFileDirectoryMySQL();
            else
                addressName = GetFileDirectoryLocal();

            addressName = LittleHelper.CleanString(addressName);
            // The ident is left-padded with zeros to six digits. Example: 42 has two digits,
            // "000000".Substring(2) gives "0000", so the folder starts "000042_". An ident of
            // seven or more digits makes Substring throw.
            addressName = "000000".Substring(AddressIdent.ToString().Length) + AddressIdent.ToString() + "_" + addressName;
            addressName += "\\";
            if (addDMSPath)
                addressName = Properties.Settings.Default.DMSPath + addressName;
            return addressName;
        }
        /// <summary>
        /// ExecuteScalar gives null when no address row matches. A row whose name is NULL comes
        /// back as DBNull, and the string cast throws on that.
        /// </summary>
        private string GetFileDirectoryLocal()
        {
            using (SqlCeConnection conn = new SqlCeConnection(LittleHelper.ConnectionStringGet()))
            {
                conn.Open();
                SqlCeCommand cmd = new SqlCeCommand(@"SELECT name FROM tblAddress WHERE ident = @p_ident", conn);
                cmd.Parameters.AddWithValue("@p_ident", AddressIdent);
                return (string)cmd.ExecuteScalar();
            }
        }
        private string GetFileDirectoryMySQL()
        {
            using (MySqlConnection conn = new MySqlConnection(LittleHelper.ConnectionStringGet()))
            {
                conn.Open();
                MySqlCommand cmd = new MySqlCommand(@"SELECT name FROM tblAddress WHERE ident = @p_ident", conn);
                cmd.Parameters.AddWithValue("@p_ident", AddressIdent);
                return (string)cmd.ExecuteScalar();
            }
        }

        /// <summary>
        /// Passes the resolved FilePath to Process.Start, so the handler for that file type is
        /// launched. An empty path returns null without starting anything.
        /// </summary>
        public Process Open()
        {
            return OpenLocal();
        }
        private Process OpenLocal()
        {
            if (!string.IsNullOrEmpty(FilePath))
                return System.Diagnostics.Process.Start(FilePath);
            else
                return null;
        }

        /// <summary>
        /// Takes the snapshot that SaveFileLocal compares against. Call it before address or title
        /// are edited, so that the next save moves the archived file if either one changed.
        /// </summary>
        internal void UpdateProcess()
        {
            _oldAddressIdent = _addressIdent;
            _oldTitle = Title;
        }
        /// <summary>
        /// A name is cached only after a non-empty lookup, so an empty or null result leads to a
        /// new query on the next call. The cache is not cleared when AddressIdent changes, so the
        /// first name found keeps being returned.
        /// </summary>
        public string GetAddressName()
        {
            if (!string.IsNullOrEmpty(_addressName))
                return _addressName;
            else
            {
                if (AddressIdent <= 0)
                    return string.Empty;

                if (Properties.Settings.Default.UseMySQL == 1)
                    _addressName = GetAddressNameMySQL();
                else
                    _addressName = GetAddressNameLocal();

                return _addressName;
            }
        }
        private string GetAddressNameLocal()
        {
            using (SqlCeConnection conn = new SqlCeConnection(LittleHelper.ConnectionStringGet()))
            {
                conn.Open();
                SqlCeCommand cmd = new SqlCeCommand(@"SELECT name FROM tblAddress WHERE ident = @addressIdent", conn);
                cmd.Parameters.AddWithValue("@addressIdent", AddressIdent);
                return (string)cmd.ExecuteScalar();
            }
        }
        private string GetAddressNameMySQL()
        {
            using (MySqlConnection conn = new MySqlConnection(LittleHelper.ConnectionStringGet()))
            {
                conn.Open();
                MySqlCommand cmd = new MySqlCommand(@"SELECT name FROM tblAddress WHERE ident = @addressIdent", conn);
                cmd.Parameters.AddWithValue("@addressIdent", AddressIdent);
                return (string)cmd.ExecuteScalar();
            }
        }


        /// <summary>
        /// Caches the same way as GetAddressName. A DocTypeIdent of zero or less returns an empty
        /// string without querying.
        /// </summary>
        public string GetDocumentTypeName()
        {
            if (!string.IsNullOrEmpty(_docTypeName))
                return _docTypeName;
            else
            {
                if (DocTypeIdent <= 0)
                    return string.Empty;

                if (Properties.Settings.Default.UseMySQL == 1)
                    _docTypeName = GetDocumentTypeNameMySQL();
                else
                    _docTypeName = GetDocumentTypeNameLocal();

                return _docTypeName;
            }
        }
        private string GetDocumentTypeNameLocal()
        {
            using (SqlCeConnection conn = new SqlCeConnection(LittleHelper.ConnectionStringGet()))
            {
                conn.Open();
                SqlCeCommand cmd = new SqlCeCommand(@"SELECT name FROM tblDocumentType WHERE ident = @docTypeIdent", conn);
                cmd.Parameters.AddWithValue("@docTypeIdent", DocTypeIdent);
                return (string)cmd.ExecuteScalar();
            }
        }
        private string GetDocumentTypeNameMySQL()
        {
            using (MySqlConnection conn = new MySqlConnection(LittleHelper.ConnectionStringGet()))
            {
                conn.Open();
                MySqlCommand cmd = new MySqlCommand(@"SELECT name FROM tblDocumentType WHERE ident = @docTypeIdent", conn);
                cmd.Parameters.AddWithValue("@docTypeIdent", DocTypeIdent);
                return (string)cmd.ExecuteScalar();
            }
        }


        /// <summary>
        /// Returns null for an unsaved document. Otherwise the linked project names, sorted by
        /// name, are cached even when the list is empty, so this instance does not see links
        /// changed later through SaveProject.
        /// </summary>
        public List<string> GetProjectName()
        {
            if (_projectNames != null)
                return _projectNames;
            else
            {
                if (Ident <= 0)
                    return null;

                if (Properties.Settings.Default.UseMySQL == 1)
                    _projectNames = GetProjectNameMySQL();
                else
                    _projectNames = GetProjectNameLocal();

                return _projectNames;
            }
        }
        /// <summary>
        /// Joins the link rows to tblProject and collects each name through
        /// LittleHelper.SafeStringGet. The reader is closed before the list is returned.
        /// </summary>
        private List<string> GetProjectNameLocal()
        {
            using (SqlCeConnection conn = new SqlCeConnection(LittleHelper.ConnectionStringGet()))
            {
                List<string> ret = new List<string>();
                conn.Open();
                SqlCeCommand cmd = new SqlCeCommand(@"SELECT tblProject.name FROM tblProject 
                    INNER JOIN tblDocumentToProject ON tblDocumentToProject.projectIdent = tblProject.Ident 
                    WHERE tblDocumentToProject.documentIdent = @p_documentIdent ORDER BY tblProject.name ASC", conn);
                cmd.Parameters.AddWithValue("@p_documentIdent", Ident);
                using (SqlCeDataReader r = cmd.ExecuteReader())
                {
                    while (r.Read())
                    {
                        ret.Add(LittleHelper.SafeStringGet(r, 0));
                    }
                }
                return ret;
            }
        }
        private List<string> GetProjectNameMySQL()
        {
            using (MySqlConnection conn = new MySqlConnection(LittleHelper.ConnectionStringGet()))
            {
                List<string> ret = new List<string>();
                conn.Open();
                MySqlCommand cmd = new MySqlCommand(@"SELECT tblProject.name FROM tblProject 
                    INNER JOIN tblDocumentToProject ON tblDocumentToProject.projectIdent = tblProject.Ident 
                    WHERE tblDocumentToProject.documentIdent = @p_documentIdent ORDER BY tblProject.name ASC", conn);
                cmd.Parameters.AddWithValue("@p_documentIdent", Ident);
                using (MySqlDataReader r = cmd.ExecuteReader())
                {
                    while (r.Read())
                    {
                        ret.Add(LittleHelper.SafeStringGet(r, 0));
                    }
                }
                return ret;
            }
        }
    }
}
