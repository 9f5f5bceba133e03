/*
 * This wizard page lets the user choose between local storage and a MySQL server, and writes the
 * choice into the shared profileAssistentSettings. The constructor fills the fields from those
 * settings, and Next validates the input and saves it back. For MySQL, Next calls CreateDatabase
 * to probe the server and create the database if needed, then opens a connection and runs the
 * embedded schema script only on a fresh creation. The radio handler greys out or enables the
 * MySQL fields. The zero-sized accept button is the form's AcceptButton, so pressing Enter raises
 * OnAcceptClick.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlServerCe;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace sdmsV2
{
    public partial class database : Form
    {
        /// <summary>
        /// Parameterless delegate for OnAcceptClick, which accept_Click raises when the hidden
        /// accept button is clicked or Enter is pressed.
        /// </summary>
        public delegate void EventHandler();
        public event EventHandler OnAcceptClick;
        public string HelpText = "Sollten Sie unsicher ein, ob Sie einen MySQL-Server nutzen, so wählen Sie bitte die lokale Speichermethode aus. Dies erfordert keine weiteren Einrichtungsarbeiten und das Programmverhalten verändert sich für Sie in keinster Weise.\n\nWenn Sie aktuell noch keinen MySQL-Server nutzen, aber gerne eine Datenbank betreiben möchten, so können Sie sich auf www.dms-help.example eine Anleitung zur Installation und Einrichtung herunterladen.";

        /// <summary>
        /// The fields start disabled to match the default local choice, and are enabled only when
        /// the settings already hold a database configuration.
        /// </summary>
        public database()
        {
            InitializeComponent();
            DisableMySqlFields();

            if (profileAssistentSettings.UseDatabase)
            {
                EnableMysqlFields();
                // Checking rbMySQL unchecks rbNoDatabase, which fires rbNoDatabase_CheckedChanged
                // and enables the fields a second time; the explicit false is then a no-op.
                rbMySQL.Checked = true;
                rbNoDatabase.Checked = false;
                dfMySqlServer.Text = profileAssistentSettings.MysqlServer;
                dfMySqlDatabase.Text = profileAssistentSettings.MysqlDatabase;
                dfMySqlUsername.Text = profileAssistentSettings.MysqlUsername;
                dfMySqlPassword.Text = profileAssistentSettings.MysqlPassword;
            }
        }

        /// <summary>
        /// Returns true when the page may advance and false when input is incomplete, database
        /// creation fails, or the connection test fails. Every failure either shows a message box
        /// or is logged.
        /// </summary>
        public bool Next()
        {
            try
            {
                // Local storage clears all MySQL settings, so a later run of the constructor
                // starts with empty, disabled fields.
                if (rbNoDatabase.Checked)
                {
                    profileAssistentSettings.UseDatabase = false;
                    profileAssistentSettings.MysqlServer = string.Empty;
                    profileAssistentSettings.MysqlDatabase = string.Empty;
                    profileAssistentSettings.MysqlUsername = string.Empty;
                    profileAssistentSettings.MysqlPassword = string.Empty;

                    return true;
                }


                // All four fields are required, so an empty password is also rejected before any
                // connection attempt.
                if ((string.IsNullOrEmpty(dfMySqlServer.Text) || string.IsNullOrEmpty(dfMySqlDatabase.Text) ||
                     string.IsNullOrEmpty(dfMySqlUsername.Text) || string.IsNullOrEmpty(dfMySqlPassword.Text)))
                {
                    MessageBox.Show("Bitte füllen Sie das Formular vollständig aus.", "Unvollständige Eingabe",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }


                // The settings are written first because CreateDatabase and the connection below
                // build their connection strings from them. They stay written even if the check
                // fails.
                profileAssistentSettings.UseDatabase = true;
                profileAssistentSettings.MysqlServer = dfMySqlServer.Text;
                profileAssistentSettings.MysqlDatabase = dfMySqlDatabase.Text;
                profileAssistentSettings.MysqlUsername = dfMySqlUsername.Text;
                profileAssistentSettings.MysqlPassword = dfMySqlPassword.Text;

                lbStatus.Text = "MySQL-Verbindung wird geprüft.";
                lbStatus.Visible = true;
                picLoading.Visible = true;

                // -1 means CreateDatabase has already shown its own error, so Next returns false
                // without a second message.
                int createResult = CreateDatabase();
                if (createResult == -1) return false;

                using (MySqlConnection myConnection = new MySqlConnection(profileAssistentSettings.ConnectionStringGet()))
                {
                    try
                    {

                        myConnection.Open();
                        if (myConnection.State == ConnectionState.Open)
                        {
                            MySqlCommand mySqlCommand = new MySqlCommand();
                            mySqlCommand.Connection = myConnection;

                            // The schema script runs only when the database was created in this
                            // call; with 0, an existing database is used as it is.
                            if (createResult == 1)
                            {
                                string sqlScript;
                                // If the embedded resource is absent, the stream is null and the
                                // StreamReader constructor throws; the catch below reports that as
                                // a connection error.
                                using (Stream dbScript = GetType().Assembly.GetManifestResourceStream("sdmsV2.dbScripte.default.MySql"))
                                using (StreamReader dbScriptReader = new StreamReader(dbScript))
                                    sqlScript = dbScriptReader.ReadToEnd();
                                mySqlCommand.Parameters.Clear();
                                mySqlCommand.CommandText = sqlScript;
                                mySqlCommand.ExecuteNonQuery();
                            }

                            return true;
                        }

                        return false;
                    }
                    catch (Exception e)
                    {
                        MessageBox.Show(
                            string.Format(
                                "Die Verbindung zur MySQL-Datenbank konnte nicht hergestellt werden.\n\n Fehlermeldung:\n{0}",
                                e.Message), "Verbindung nicht möglich", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                    finally
                    {
                        // Runs on every exit from the inner block, including both returns, so the
                        // status label and spinner never stay visible.
                        lbStatus.Visible = false;
                        picLoading.Visible = false;
                    }
                }
            }
            catch (Exception e)
            {
                // e.g. the server cannot be reached at all: the check is over, so its status goes.
                lbStatus.Visible = false;
                picLoading.Visible = false;
                // Only logged, with no message box, so the page simply does not advance.
                Log.Error(this, "Database.Next", e);
                return false;
            }


        }

        /// <summary>
        /// Returns 0 when the database already exists or is not to be created, 1 when it has just
        /// been created, and -1 when creation failed and the user has already been shown the error.
        /// Next runs the schema script only on 1.
        /// </summary>
        private int CreateDatabase()
        {
            // Any failure of this first open leads to the catch, not only a missing database; the
            // SHOW DATABASES query there decides what to do.
            try
            {
                using (MySqlConnection myConnection = new MySqlConnection(profileAssistentSettings.ConnectionStringGet()))
                {
                    myConnection.Open();
                }
                return 0;
            }
            catch
            {
                // The second connection uses ConnectionStringGet(false); if it also fails, the
                // exception leaves this method and reaches Next's outer catch.
                using (MySqlConnection myConnection = new MySqlConnection(profileAssistentSettings.ConnectionStringGet(false)))
                {
                    bool doesExists = false;

                    myConnection.Open();
                    MySqlCommand cmdSchema = new MySqlCommand(
                       "SHOW DATABASES LIKE @p_sDBName", myConnection);

                    // The database name is passed as a parameter rather than spliced into the
                    // query text.
                    cmdSchema.Parameters.AddWithValue("@p_sDBName", profileAssistentSettings.MysqlDatabase);
                    using (MySqlDataReader dr = cmdSchema.ExecuteReader())
                    {
                        if (dr.HasRows)
                            doesExists = true;
                    }

                    // Without the create option a missing database is left for the connection test
                    // to report.
                    if (doesExists || !cbCreateDatabase.Checked)
                        return 0;

                    try
                    {
                        cmdSchema.Parameters.Clear();
                        // Backticks are doubled so the name stays one quoted identifier: a`b
                        // becomes `a``b`. A null name becomes an empty one.
                        cmdSchema.CommandText = string.Format("CREATE DATABASE `{0}`;", (profileAssistentSettings.MysqlDatabase ?? string.Empty).Replace("`", "``"));
                        cmdSchema.ExecuteNonQuery();
                        return 1;
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, "Fehler bei der Datenbankanlage", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return -1;
                    }
                }




            }
        }

        /// <summary>
        /// Restores the dark label colour and enables input; this is the exact counterpart of
        /// DisableMySqlFields.
        /// </summary>
        private void EnableMysqlFields()
        {
            lbServer.ForeColor = Color.FromArgb(64, 64, 64);
            lbDatabase.ForeColor = Color.FromArgb(64, 64, 64);
            lbUser.ForeColor = Color.FromArgb(64, 64, 64);
            lbPassword.ForeColor = Color.FromArgb(64, 64, 64);
            cbCreateDatabase.ForeColor = Color.FromArgb(64, 64, 64);

            dfMySqlServer.Enabled = true;
            dfMySqlDatabase.Enabled = true;
            dfMySqlUsername.Enabled = true;
            dfMySqlPassword.Enabled = true;
            cbCreateDatabase.Enabled = true;
        }

        /// <summary>
        /// Greys the labels and disables the inputs while local storage is selected. The typed
        /// values are kept, but Next ignores them.
        /// </summary>
        private void DisableMySqlFields()
        {
            lbServer.ForeColor = Color.LightGray;
            lbDatabase.ForeColor = Color.LightGray;
            lbUser.ForeColor = Color.LightGray;
            lbPassword.ForeColor = Color.LightGray;
            cbCreateDatabase.ForeColor = Color.LightGray;

            dfMySqlServer.Enabled = false;
            dfMySqlDatabase.Enabled = false;
            dfMySqlUsername.Enabled = false;
            dfMySqlPassword.Enabled = false;
            cbCreateDatabase.Enabled = false;
        }

        /// <summary>
        /// Fires both when rbNoDatabase is checked and when it is unchecked, so this one handler
        /// also covers switching to MySQL.
        /// </summary>
        private void rbNoDatabase_CheckedChanged(object sender, EventArgs e)
        {
            if (rbNoDatabase.Checked)
                DisableMySqlFields();
            else
                EnableMysqlFields();
        }

        /// <summary>
        /// Forwards the click to whoever subscribed to OnAcceptClick.
        /// </summary>
        private void accept_Click(object sender, EventArgs e)
        {
            OnAcceptClick();
        }

    }
}
