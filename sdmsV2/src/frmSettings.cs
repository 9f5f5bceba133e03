/*
 * Provides the dialog that creates or edits a user settings profile: archive and import folders,
 * the import action, whether subfolders are included, and an optional MySQL connection. An
 * existing profile passed to the constructor is copied into the controls. Otherwise the fields can
 * be filled from a local profile file through the import button. Saving validates the input and,
 * when MySQL is on, probes or creates the database and runs the structure script only for a newly
 * created one. It then sends the profile to the web service unless offline, re-initialises the
 * data layer and closes with Saved set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using jInternetCommunication;
using MetroFramework;
using MetroFramework.Controls;
using MetroFramework.Forms;
using MySql.Data.MySqlClient;
using Newtonsoft.Json;

namespace sdmsV2
{
	public class frmSettings : MetroForm
	{
		/// <summary>
		/// Set to true only at the end of a completed save; it stays false if the user closes the
		/// dialog or a save is aborted at any check.
		/// </summary>
		public bool Saved;
		/// <summary>
		/// Null means a new profile. The Load handler and pbSave_Click test this to choose a
		/// default import action or to create a new settings object.
		/// </summary>
		public cUserSettingsData CurrentSettings;

		public frmSettings()
		{
			Saved = false;
			CurrentSettings = null;

			StartUp(null);
		}
		public frmSettings(cUserSettingsData p_Settings)
		{
			Saved = false;
			CurrentSettings = null;

			StartUp(p_Settings);
		}
		/// <summary>
		/// InitializeComponent must run before InitSettings, because InitSettings writes into the
		/// controls it creates.
		/// </summary>
		private void StartUp(cUserSettingsData p_Settings)
		{
			InitializeComponent();

			if(p_Settings != null)
			{
				InitSettings(p_Settings);
			}
		}

		private void InitSettings(cUserSettingsData p_Settings)
		{
			CurrentSettings = p_Settings;

			dfProfileName.Text = CurrentSettings.ProfileName;
			dfDMSPath.Text = CurrentSettings.DMSPath;
			dfImportPath.Text = CurrentSettings.ImportPath;
			// The stored action is used directly as the combo index: 0 is "Kopieren" and 1 is
			// "Verschieben", in the order the items are added.
			cmbImportAction.SelectedIndex = (int)CurrentSettings.ImportAction;
			// Setting Checked fires toggleMySQL_CheckedChanged, which enables the server fields
			// that the designer starts disabled.
			toggleMySQL.Checked = CurrentSettings.UseMySQL != 0;
			// A null IncludeSubfolder is treated as off; only the value 1 turns the toggle on.
			toggleSubFolder.Checked = (CurrentSettings.IncludeSubfolder ?? 0) == 1;
			dfIpAddress.Text = CurrentSettings.Server;
			dfPort.Text = CurrentSettings.Port;
			dfDbName.Text = CurrentSettings.Database;
			dfUsername.Text = CurrentSettings.Username;
			// The password is stored AES-encrypted, so it is decrypted for display, and only when
			// one is present.
			if(!string.IsNullOrEmpty(CurrentSettings.Password))
			{
				dfPassword.Text = cCrypto.DecryptStringAES(CurrentSettings.Password, "ENCRYPTION_KEY_PLACEHOLDER");
			}
		}

		/// <summary>
		/// Keeps the five connection fields usable only while MySQL is selected; CheckInput also
		/// requires them only in that state.
		/// </summary>
		private void toggleMySQL_CheckedChanged(object sender, EventArgs e)
		{
			if(toggleMySQL.Checked)
			{
				dfIpAddress.Enabled = true;
				dfPort.Enabled = true;
				dfDbName.Enabled = true;
				dfUsername.Enabled = true;
				dfPassword.Enabled = true;
			}
			else
			{
				dfIpAddress.Enabled = false;
				dfPort.Enabled = false;
				dfDbName.Enabled = false;
				dfUsername.Enabled = false;
				dfPassword.Enabled = false;
			}
		}
		private void frmSettings_Load(object sender, EventArgs e)
		{
			// The Load event fires after the constructor, so only a new profile starts with
			// "Kopieren"; an edited one keeps the import action InitSettings has set.
			if(CurrentSettings == null)
				cmbImportAction.SelectedIndex = 0;
			dfProfileName.Focus();
			dfProfileName.Select();
		}

		private void pbSave_Click(object sender, EventArgs e)
		{
			if(CheckInput())
			{
				if(CurrentSettings == null)
				{
					CurrentSettings = new cUserSettingsData();
				}

				// The connection values are copied into CurrentSettings only on this branch. With
				// MySQL off, an edited profile keeps its earlier server data, with only UseMySQL
				// set to 0.
				if(toggleMySQL.Checked)
				{
					// -1 means CreateDatabase failed and has already shown the error; 0 means the
					// database already exists; 1 means it was just created.
					int createResult = CreateDatabase();
					if(createResult == -1)
						return;

					if(createResult == 99)
					{
						MessageBox.Show("Die ausgewählte Datenbank existiert bereits, so dass smallDMS keine Grundeinrichtung auf dieser Datenbank vornimmt. Ist diese Einrichtung von einer vorherhigen Installation von smallDMS, so können Sie diese Meldung ignorieren. Sollte es sich um die Ersteinrichtung handeln, so wählen Sie bitte einen Datenbank-Namenzu dem es noch keine Datenbank gibt. smallDMS legt sowohl die Datenbank als auch die notwendige Struktur selbständig an.", "Datenbank bereits vorhanden", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						return;
					}

					// Only a database that was already there needs the question; a new one gets its
					// structure below.
					string message = "Die von Ihnen eingetragene Datenbank existiert bereits. Damit smallDMS fehlerfrei funktionieren kann, muss das Programm selbständig die Datenbank und die entsprechende Struktur erstellen. Sollten Sie die Datenbank per Hand angelegt haben, so löschen Sie diese wieder/wählen einen ungenutzten Datenbanknamen. Handelt es sich bei dieser Einrichtung nicht um die smallDMS-Ersteinrichtung, so können Sie diese Meldung ignorieren.\nMöchten Sie mit der existierenden Datenbank fortfahren?";
					if(createResult == 0 && MessageBox.Show(message, "Datenbank bereits vorhanden", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
						return;

					// These must be stored before the script step, because the connection string
					// there is built from CurrentSettings rather than from the text boxes.
					CurrentSettings.Server = dfIpAddress.Text;
					CurrentSettings.Port = dfPort.Text;
					CurrentSettings.Database = dfDbName.Text;
					CurrentSettings.Username = dfUsername.Text;
					CurrentSettings.Password = cCrypto.EncryptStringAES(dfPassword.Text, "ENCRYPTION_KEY_PLACEHOLDER");
					
					if(createResult == 1)
					{
						// SERVER
						using(MySqlConnection conn = new MySqlConnection(LittleHelper.ConnectionStringGet(CurrentSettings)))
						{
							conn.Open();
							MySqlCommand command = new MySqlCommand();
							command.Connection = conn;

							string script;
							// The whole embedded script is read and executed as a single command
							// text against the newly created database.
							using(Stream stream = GetType().Assembly.GetManifestResourceStream("sdmsV2.dbScripte.default.MySql"))
							using(StreamReader sr = new StreamReader(stream))
								script = sr.ReadToEnd();

							command.Parameters.Clear();
							command.CommandText = script;
							command.ExecuteNonQuery();
						}
					}
				}

				CurrentSettings.ProfileName = dfProfileName.Text;
				CurrentSettings.ImportPath = dfImportPath.Text;
				CurrentSettings.DMSPath = dfDMSPath.Text;
				CurrentSettings.ImportAction = cmbImportAction.SelectedIndex;
				CurrentSettings.UseMySQL = toggleMySQL.Checked ? 1 : 0;
				CurrentSettings.IncludeSubfolder = toggleSubFolder.Checked ? 1 : 0;
				if(!GeneralSetup.OfflineMode)
				{
					JavaScriptSerializer jsonSerializer = new JavaScriptSerializer();
					// The password goes out in its encrypted form, because CurrentSettings already
					// holds the encrypted value. The user ident and token identify the account to
					// the service.
					string json = jsonSerializer.Serialize(new { p_Ident = CurrentSettings.Ident, p_UserIdent = cUserData.Ident, p_Token = cUserData.Token, p_ProfileName = CurrentSettings.ProfileName, p_DMSPath = CurrentSettings.DMSPath, p_ImportPath = CurrentSettings.ImportPath, p_ImportAction = CurrentSettings.ImportAction, p_UseMySQL = CurrentSettings.UseMySQL, p_Server = CurrentSettings.Server, p_Port = CurrentSettings.Port, p_Database = CurrentSettings.Database, p_Username = CurrentSettings.Username, p_Password = CurrentSettings.Password, p_IncludeSubfolder = CurrentSettings.IncludeSubfolder });
					string response = WebCommunicator.SendPostWebRequest(GeneralSetup.GetWebSource("userSettingsSet.php"), json);
					cUserSettingsDataResponse userSettingsDataResponse = JsonConvert.DeserializeObject<cUserSettingsDataResponse>(response);

					// Any status other than a successful update leaves the form open and unsaved,
					// although CurrentSettings already holds the new values in memory.
					if(userSettingsDataResponse.Status != e_WebApi_UserSettings_Status_Codes.SUCCESS_UPDATE_SETTINGS)
					{
						MessageBox.Show(userSettingsDataResponse.Message, "Fehler beim Speichern der Benutzereinstellungen", MessageBoxButtons.OK, MessageBoxIcon.Hand);
						return;
					}

					// The service's ident is stored, so a new profile (ident not yet set) gets the
					// value the server assigns.
					CurrentSettings.Ident = userSettingsDataResponse.Ident;
				}
				else
				{
					MessageBox.Show("ACHTUNG !!!\n\nSie haben Änderungen Ihrem Offline-Profil vorgenommen. Diese Änderungen sind nicht mit Ihrem Account verbunden und somit nur in dieser Offline-Instanz verfügbar.", "Offline-Profil geänder", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}

				LittleHelper.UserDataInit(CurrentSettings);
				// A failed connection check only warns; the profile still counts as saved and the
				// dialog closes.
				if(DataProvider.CheckDBConnection())
				{
					UpdateCheck();
				}
				else
				{
					MessageBox.Show("Es kann keine Verbindung zu der von Ihnen eingetragenen Datenbank hergestellt werden. Bitte überprüfen Sie die Einstellungen.", "Keine Datenbankverbindung", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}

				Saved = true;
				Close();
			}
			else
			{
				MetroMessageBox.Show(this, "Bitte füllen Sie den Einstellungs-Dialog vollständig aus und stellen Sie sicher, dass die gewählten Import und DMS-Ordner vorhanden sind.", "Unvollständige Eingabe", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		/// <summary>
		/// When an update is needed, this form hides and closes itself once the update window
		/// closes, through myUpdate_FormClosed.
		/// </summary>
		private void UpdateCheck()
		{
			frmUpdateScreen myUpdate = new frmUpdateScreen();
			if(myUpdate.NeedUpdate())
			{
				Hide();
				myUpdate.FormClosed += myUpdate_FormClosed;
				myUpdate.Show();
				myUpdate.StartUpdate();
			}
		}

		private void myUpdate_FormClosed(object sender, FormClosedEventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Works in two stages. It first connects with the database name; if that succeeds, the
		/// database exists and 0 is returned. If it fails, it connects to the server without a
		/// database and looks the name up. It creates the database and returns 1 when the name is
		/// absent, or returns 0 when it is present. Any error in the second stage is shown and
		/// gives -1.
		/// </summary>
		private int CreateDatabase()
		{
			string sConnectionString = string.Empty;
			try
			{
				sConnectionString = LittleHelper.ConnectionStringGet(dfIpAddress.Text, dfPort.Text, dfDbName.Text, dfUsername.Text, dfPassword.Text);

				using(MySqlConnection conn = new MySqlConnection(sConnectionString))
				{
					conn.Open();
				}
				return 0;
			}
			catch
			{
				try
				{
					sConnectionString = LittleHelper.ConnectionStringGet(dfIpAddress.Text, dfPort.Text, null, dfUsername.Text, dfPassword.Text);

					using(MySqlConnection conn = new MySqlConnection(sConnectionString))
					{
						bool bDBExists = false;

						conn.Open();
						MySqlCommand command = new MySqlCommand("SHOW DATABASES LIKE @p_sDBName", conn);
						command.Parameters.AddWithValue("@p_sDBName", dfDbName.Text);
						using(MySqlDataReader dataReader = command.ExecuteReader())
						{
							if(dataReader.HasRows)
								bDBExists = true;
						}
						if(!bDBExists)
						{
							command.Parameters.Clear();
							// Backticks inside the name are doubled so the quoted identifier stays
							// closed. For example, a`b becomes `a``b`.
							command.CommandText = string.Format("CREATE DATABASE `{0}`;", dfDbName.Text.Replace("`", "``"));
							command.ExecuteNonQuery();

							return 1;
						}
					}
					return 0;
				}
				catch(Exception ex)
				{
					MessageBox.Show(ex.Message, "Fehler bei der Datenbankanlage", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return -1;
				}
			}
		}

		/// <summary>
		/// Has a side effect: missing trailing backslashes are added to both path boxes, so
		/// "C:\Docs" becomes "C:\Docs\" and is saved that way. The port is not required. The
		/// emptiness checks run first, so Substring never sees an empty string.
		/// </summary>
		private bool CheckInput()
		{
			if(string.IsNullOrEmpty(dfProfileName.Text) || string.IsNullOrEmpty(dfDMSPath.Text) || string.IsNullOrEmpty(dfImportPath.Text) || cmbImportAction.SelectedIndex <= -1)
			{
				return false;
			}

			if(dfDMSPath.Text.Substring(dfDMSPath.Text.Length-1, 1) != "\\")
			{
				dfDMSPath.Text += "\\";
			}

			if(dfImportPath.Text.Substring(dfImportPath.Text.Length-1, 1) != "\\")
			{
				dfImportPath.Text += "\\";
			}

			// Both folders must already exist; neither is created here.
			if(!(Directory.Exists(dfDMSPath.Text) && Directory.Exists(dfImportPath.Text)))
			{
				return false;
			}

			if(toggleMySQL.Checked)
			{
				if(string.IsNullOrEmpty(dfIpAddress.Text) || string.IsNullOrEmpty(dfDbName.Text) || string.IsNullOrEmpty(dfUsername.Text) || string.IsNullOrEmpty(dfPassword.Text))
				{
					return false;
				}
			}
			return true;
		}

		private void picOpenPath_MouseClick(object sender, MouseEventArgs e)
		{
			// Only an existing folder is taken into the DMS path box; otherwise an error is shown
			// and the box keeps its text.
			FolderBrowserDialog openPath = new FolderBrowserDialog();
			openPath.Description = "Bitte wählen Sie einen Speicherort für das smallDMS-Archiv aus.";
			openPath.ShowNewFolderButton = true;

			if(openPath.ShowDialog() == DialogResult.OK)
			{
				if(!Directory.Exists(openPath.SelectedPath))
				{
					MetroMessageBox.Show(this, "Der eingetragene Ordner existiert nicht oder es besteht kein Zugriff. Bitte prüfen Sie Ihre Eingabe/Einstellungen.", "Ornder nicht verfügbar", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
				else
				{
					dfDMSPath.Text = openPath.SelectedPath;
				}
			}
		}

		private void picImportPath_MouseClick(object sender, MouseEventArgs e)
		{
			// Same flow as the DMS folder picker, but it fills the import path box.
			FolderBrowserDialog openPath = new FolderBrowserDialog();
			openPath.Description = "Bitte wählen Sie einen Speicherort für das automatische Import-Verzeicnis von smallDMS aus.";
			openPath.ShowNewFolderButton = true;

			if(openPath.ShowDialog() == DialogResult.OK)
			{
				if(!Directory.Exists(openPath.SelectedPath))
				{
					MetroMessageBox.Show(this, "Der eingetragene Ordner existiert nicht oder es besteht kein Zugriff. Bitte prüfen Sie Ihre Eingabe/Einstellungen.", "Ornder nicht verfügbar", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
				else
				{
					dfImportPath.Text = openPath.SelectedPath;
				}
			}
		}

		private void pbImportSettings_Click(object sender, EventArgs e)
		{
			try
			{
				// The form is cleared before loading, so finding no profile files or cancelling
				// the selection dialog leaves empty fields rather than the previous input.
				ResetGUI();
				List<UserProfileSerializer> profilList = ProfileListLoad();

				// nothing to import - cancel
				if(profilList.Count <= 0)
					return;

				// there is only one profile
				if(profilList.Count == 1)
				{
					LoadOldProfile(profilList[0]);
				}
				else
				{
					// user select
					frmProfileImport myImport = new frmProfileImport(profilList);
					myImport.ShowDialog();

					// SelectedProfile stays null when the user picks nothing, and then no profile
					// is loaded.
					if(myImport.SelectedProfile != null)
						LoadOldProfile(myImport.SelectedProfile);

					myImport.Dispose();
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message, "ImportSettings", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// Unchecking toggleMySQL also disables the server fields through its CheckedChanged
		/// handler. toggleSubFolder is not reset.
		/// </summary>
		private void ResetGUI()
		{
			dfProfileName.Text = string.Empty;
			dfDMSPath.Text = string.Empty;
			dfImportPath.Text = string.Empty;
			cmbImportAction.SelectedIndex = 0;
			toggleMySQL.Checked = false;
			dfIpAddress.Text = string.Empty;
			dfPort.Text = string.Empty;
			dfDbName.Text = string.Empty;
			dfUsername.Text = string.Empty;
			dfPassword.Text = string.Empty;
		}

		/// <summary>
		/// Maps a profile from a local profile file onto the controls. A Copy action becomes index
		/// 0, and any other action becomes 1. The port box is not filled from it, and the server
		/// fields are filled only when the profile used a database.
		/// </summary>
		private void LoadOldProfile(UserProfileSerializer currentUser)
		{
			dfProfileName.Text = currentUser.Name;
			dfDMSPath.Text = currentUser.LocalDMSPath;
			dfImportPath.Text = currentUser.ImportDirectory;
			cmbImportAction.SelectedIndex = currentUser.ImportAction == ImportProcess.Copy ? 0 : 1;
			toggleMySQL.Checked = currentUser.UseDatabase;
			if(toggleMySQL.Checked)
			{
				dfIpAddress.Text = currentUser.MysqlServer;
				dfDbName.Text = currentUser.MysqlDatabase;
				dfUsername.Text = currentUser.MysqlUsername;
				dfPassword.Text = cCrypto.DecryptStringAES(currentUser.MysqlPassword, "ENCRYPTION_KEY_PLACEHOLDER");
			}
		}

		/// <summary>
		/// Creates the local profile folder if it is missing, then loads each *.sdmsProf file in
		/// it. On an exception it shows the message and returns the profiles loaded up to that
		/// point, which may be an empty list.
		/// </summary>
		public List<UserProfileSerializer> ProfileListLoad()
		{
			List<UserProfileSerializer> profilList = new List<UserProfileSerializer>();
			try
			{
				if(!Directory.Exists(GeneralSetup.LocalPath))
					Directory.CreateDirectory(GeneralSetup.LocalPath);

				foreach(string filePath in Directory.GetFiles(GeneralSetup.LocalPath, "*.sdmsProf"))
				{
					profilList.Add(LittleHelper.LoadProfile(filePath));
				}

				return profilList;
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message, "ProfileListLoad", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return profilList;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The connection fields start disabled to match the toggle's initial off state. pbSave is
		/// the AcceptButton, so Enter triggers a save. The combo items are added in the order the
		/// stored import action index relies on.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(frmSettings));
			metroLabel1 = new MetroLabel();
			toggleMySQL = new MetroToggle();
			dfIpAddress = new MetroTextBox();
			metroLabel2 = new MetroLabel();
			dfDbName = new MetroTextBox();
			metroLabel3 = new MetroLabel();
			dfPort = new MetroTextBox();
			metroLabel4 = new MetroLabel();
			dfUsername = new MetroTextBox();
			metroLabel5 = new MetroLabel();
			dfPassword = new MetroTextBox();
			dfDMSPath = new MetroTextBox();
			metroLabel6 = new MetroLabel();
			metroLabel7 = new MetroLabel();
			cmbImportAction = new MetroComboBox();
			dfProfileName = new MetroTextBox();
			metroLabel8 = new MetroLabel();
			pbImportSettings = new MetroButton();
			pbSave = new MetroButton();
			dfImportPath = new MetroTextBox();
			metroLabel9 = new MetroLabel();
			picImportPath = new PictureBox();
			picOpenPath = new PictureBox();
			metroLabel10 = new MetroLabel();
			toggleSubFolder = new MetroToggle();
			((ISupportInitialize)picImportPath).BeginInit();
			((ISupportInitialize)picOpenPath).BeginInit();
			SuspendLayout();
			// metroLabel1
			metroLabel1.AutoSize = true;
			metroLabel1.Location = new Point(23, 297);
			metroLabel1.Name = "metroLabel1";
			metroLabel1.Size = new Size(46, 19);
			metroLabel1.TabIndex = 0;
			metroLabel1.Text = "Server";
			// toggleMySQL
			toggleMySQL.AutoSize = true;
			toggleMySQL.Location = new Point(147, 270);
			toggleMySQL.Name = "toggleMySQL";
			toggleMySQL.Size = new Size(80, 17);
			toggleMySQL.TabIndex = 4;
			toggleMySQL.Text = "Aus";
			toggleMySQL.UseSelectable = true;
			toggleMySQL.CheckedChanged += toggleMySQL_CheckedChanged;
			// dfIpAddress
			dfIpAddress.Enabled = false;
			dfIpAddress.Lines = new string[0];
			dfIpAddress.Location = new Point(147, 296);
			dfIpAddress.MaxLength = 32767;
			dfIpAddress.Name = "dfIpAddress";
			dfIpAddress.PasswordChar = '\0';
			dfIpAddress.PromptText = "IP-Adresse";
			dfIpAddress.ScrollBars = ScrollBars.None;
			dfIpAddress.SelectedText = "";
			dfIpAddress.Size = new Size(280, 23);
			dfIpAddress.TabIndex = 5;
			dfIpAddress.UseSelectable = true;
			// metroLabel2
			metroLabel2.AutoSize = true;
			metroLabel2.Location = new Point(23, 268);
			metroLabel2.Name = "metroLabel2";
			metroLabel2.Size = new Size(92, 19);
			metroLabel2.TabIndex = 3;
			metroLabel2.Text = "MySQL Server";
			// dfDbName
			dfDbName.Enabled = false;
			dfDbName.Lines = new string[0];
			dfDbName.Location = new Point(147, 325);
			dfDbName.MaxLength = 32767;
			dfDbName.Name = "dfDbName";
			dfDbName.PasswordChar = '\0';
			dfDbName.PromptText = "Name der Datenbank (wird automatisch angelegt)";
			dfDbName.ScrollBars = ScrollBars.None;
			dfDbName.SelectedText = "";
			dfDbName.Size = new Size(354, 23);
			dfDbName.TabIndex = 7;
			dfDbName.UseSelectable = true;
			// metroLabel3
			metroLabel3.AutoSize = true;
			metroLabel3.Location = new Point(23, 326);
			metroLabel3.Name = "metroLabel3";
			metroLabel3.Size = new Size(71, 19);
			metroLabel3.TabIndex = 5;
			metroLabel3.Text = "Datenbank";
			// dfPort
			dfPort.Enabled = false;
			dfPort.Lines = new string[0];
			dfPort.Location = new Point(433, 296);
			dfPort.MaxLength = 32767;
			dfPort.Name = "dfPort";
			dfPort.PasswordChar = '\0';
			dfPort.PromptText = "Port";
			dfPort.ScrollBars = ScrollBars.None;
			dfPort.SelectedText = "";
			dfPort.Size = new Size(68, 23);
			dfPort.TabIndex = 6;
			dfPort.UseSelectable = true;
			// metroLabel4
			metroLabel4.AutoSize = true;
			metroLabel4.Location = new Point(23, 355);
			metroLabel4.Name = "metroLabel4";
			metroLabel4.Size = new Size(93, 19);
			metroLabel4.TabIndex = 8;
			metroLabel4.Text = "Benutzername";
			// dfUsername
			dfUsername.Enabled = false;
			dfUsername.Lines = new string[0];
			dfUsername.Location = new Point(147, 354);
			dfUsername.MaxLength = 32767;
			dfUsername.Name = "dfUsername";
			dfUsername.PasswordChar = '\0';
			dfUsername.PromptText = "Name";
			dfUsername.ScrollBars = ScrollBars.None;
			dfUsername.SelectedText = "";
			dfUsername.Size = new Size(354, 23);
			dfUsername.TabIndex = 8;
			dfUsername.UseSelectable = true;
			// metroLabel5
			metroLabel5.AutoSize = true;
			metroLabel5.Location = new Point(23, 384);
			metroLabel5.Name = "metroLabel5";
			metroLabel5.Size = new Size(60, 19);
			metroLabel5.TabIndex = 10;
			metroLabel5.Text = "Passwort";
			// dfPassword
			dfPassword.Enabled = false;
			dfPassword.Lines = new string[0];
			dfPassword.Location = new Point(147, 383);
			dfPassword.MaxLength = 32767;
			dfPassword.Name = "dfPassword";
			dfPassword.PasswordChar = '●';
			dfPassword.PromptText = "Passwort";
			dfPassword.ScrollBars = ScrollBars.None;
			dfPassword.SelectedText = "";
			dfPassword.Size = new Size(354, 23);
			dfPassword.TabIndex = 9;
			dfPassword.UseSelectable = true;
			// dfDMSPath
			dfDMSPath.Lines = new string[0];
			dfDMSPath.Location = new Point(147, 141);
			dfDMSPath.MaxLength = 32767;
			dfDMSPath.Name = "dfDMSPath";
			dfDMSPath.PasswordChar = '\0';
			dfDMSPath.PromptText = "Speicherort für eingelesene Dokumente";
			dfDMSPath.ScrollBars = ScrollBars.None;
			dfDMSPath.SelectedText = "";
			dfDMSPath.Size = new Size(332, 23);
			dfDMSPath.TabIndex = 2;
			dfDMSPath.UseSelectable = true;
			// metroLabel6
			metroLabel6.AutoSize = true;
			metroLabel6.Location = new Point(23, 142);
			metroLabel6.Name = "metroLabel6";
			metroLabel6.Size = new Size(70, 19);
			metroLabel6.TabIndex = 11;
			metroLabel6.Text = "DMS-Pfad";
			// metroLabel7
			metroLabel7.AutoSize = true;
			metroLabel7.Location = new Point(23, 234);
			metroLabel7.Name = "metroLabel7";
			metroLabel7.Size = new Size(92, 19);
			metroLabel7.TabIndex = 13;
			metroLabel7.Text = "Import-Aktion";
			// cmbImportAction
			cmbImportAction.FormattingEnabled = true;
			cmbImportAction.ItemHeight = 23;
			cmbImportAction.Items.AddRange(new object[] { "Kopieren", "Verschieben" });
			cmbImportAction.Location = new Point(147, 230);
			cmbImportAction.Name = "cmbImportAction";
			cmbImportAction.Size = new Size(354, 29);
			cmbImportAction.TabIndex = 3;
			cmbImportAction.UseSelectable = true;
			// dfProfileName
			dfProfileName.Lines = new string[0];
			dfProfileName.Location = new Point(147, 112);
			dfProfileName.MaxLength = 32767;
			dfProfileName.Name = "dfProfileName";
			dfProfileName.PasswordChar = '\0';
			dfProfileName.PromptText = "Profilname";
			dfProfileName.ScrollBars = ScrollBars.None;
			dfProfileName.SelectedText = "";
			dfProfileName.Size = new Size(354, 23);
			dfProfileName.TabIndex = 1;
			dfProfileName.UseSelectable = true;
			// metroLabel8
			metroLabel8.AutoSize = true;
			metroLabel8.Location = new Point(23, 113);
			metroLabel8.Name = "metroLabel8";
			metroLabel8.Size = new Size(73, 19);
			metroLabel8.TabIndex = 16;
			metroLabel8.Text = "Profilname";
			// pbImportSettings
			pbImportSettings.Location = new Point(343, 83);
			pbImportSettings.Name = "pbImportSettings";
			pbImportSettings.Size = new Size(158, 23);
			pbImportSettings.TabIndex = 0;
			pbImportSettings.Text = "Einstellungen importieren";
			pbImportSettings.UseSelectable = true;
			pbImportSettings.Click += pbImportSettings_Click;
			// pbSave
			pbSave.Location = new Point(380, 412);
			pbSave.Name = "pbSave";
			pbSave.Size = new Size(121, 23);
			pbSave.TabIndex = 10;
			pbSave.Text = "Übernehmen";
			pbSave.UseSelectable = true;
			pbSave.Click += pbSave_Click;
			// dfImportPath
			dfImportPath.Lines = new string[0];
			dfImportPath.Location = new Point(147, 170);
			dfImportPath.MaxLength = 32767;
			dfImportPath.Name = "dfImportPath";
			dfImportPath.PasswordChar = '\0';
			dfImportPath.PromptText = "Automatisches Import-Verzeichnis";
			dfImportPath.ScrollBars = ScrollBars.None;
			dfImportPath.SelectedText = "";
			dfImportPath.Size = new Size(332, 23);
			dfImportPath.TabIndex = 45;
			dfImportPath.UseSelectable = true;
			// metroLabel9
			metroLabel9.AutoSize = true;
			metroLabel9.Location = new Point(23, 171);
			metroLabel9.Name = "metroLabel9";
			metroLabel9.Size = new Size(82, 19);
			metroLabel9.TabIndex = 46;
			metroLabel9.Text = "Import-Pfad";
			// picImportPath
			picImportPath.Cursor = Cursors.Hand;
			picImportPath.Image = Properties.Resources.folder_open;
			picImportPath.Location = new Point(485, 173);
			picImportPath.Name = "picImportPath";
			picImportPath.Size = new Size(16, 16);
			picImportPath.SizeMode = PictureBoxSizeMode.AutoSize;
			picImportPath.TabIndex = 47;
			picImportPath.TabStop = false;
			picImportPath.MouseClick += picImportPath_MouseClick;
			// picOpenPath
			picOpenPath.Cursor = Cursors.Hand;
			picOpenPath.Image = Properties.Resources.folder_open;
			picOpenPath.Location = new Point(485, 144);
			picOpenPath.Name = "picOpenPath";
			picOpenPath.Size = new Size(16, 16);
			picOpenPath.SizeMode = PictureBoxSizeMode.AutoSize;
			picOpenPath.TabIndex = 44;
			picOpenPath.TabStop = false;
			picOpenPath.MouseClick += picOpenPath_MouseClick;
			// metroLabel10
			metroLabel10.AutoSize = true;
			metroLabel10.Location = new Point(23, 201);
			metroLabel10.Name = "metroLabel10";
			metroLabel10.Size = new Size(107, 19);
			metroLabel10.TabIndex = 48;
			metroLabel10.Text = "Inkl. Unterordner";
			// toggleSubFolder
			toggleSubFolder.AutoSize = true;
			toggleSubFolder.Location = new Point(147, 203);
			toggleSubFolder.Name = "toggleSubFolder";
			toggleSubFolder.Size = new Size(80, 17);
			toggleSubFolder.TabIndex = 49;
			toggleSubFolder.Text = "Aus";
			toggleSubFolder.UseSelectable = true;
			// frmSettings
			AcceptButton = pbSave;
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new Size(524, 451);
			Controls.Add(metroLabel10);
			Controls.Add(toggleSubFolder);
			Controls.Add(picImportPath);
			Controls.Add(dfImportPath);
			Controls.Add(metroLabel9);
			Controls.Add(picOpenPath);
			Controls.Add(pbSave);
			Controls.Add(pbImportSettings);
			Controls.Add(dfProfileName);
			Controls.Add(metroLabel8);
			Controls.Add(cmbImportAction);
			Controls.Add(metroLabel7);
			Controls.Add(dfDMSPath);
			Controls.Add(metroLabel6);
			Controls.Add(metroLabel5);
			Controls.Add(dfPassword);
			Controls.Add(metroLabel4);
			Controls.Add(dfUsername);
			Controls.Add(dfPort);
			Controls.Add(metroLabel3);
			Controls.Add(dfDbName);
			Controls.Add(metroLabel2);
			Controls.Add(dfIpAddress);
			Controls.Add(toggleMySQL);
			Controls.Add(metroLabel1);
			Icon = (Icon)resources.GetObject("$this.Icon");
			MaximizeBox = false;
			Name = "frmSettings";
			Resizable = false;
			ShadowType = MetroFormShadowType.AeroShadow;
			Text = "smallDMS-Einstellungen";
			Load += frmSettings_Load;
			((ISupportInitialize)picImportPath).EndInit();
			((ISupportInitialize)picOpenPath).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}

		/// <summary>
		/// Dispose releases this container only when it is not null.
		/// </summary>
		private IContainer components = null;
		private MetroLabel metroLabel1;
		private MetroToggle toggleMySQL;
		private MetroTextBox dfIpAddress;
		private MetroLabel metroLabel2;
		private MetroTextBox dfDbName;
		private MetroLabel metroLabel3;
		private MetroTextBox dfPort;
		private MetroLabel metroLabel4;
		private MetroTextBox dfUsername;
		private MetroLabel metroLabel5;
		private MetroTextBox dfPassword;
		private MetroTextBox dfDMSPath;
		private MetroLabel metroLabel6;
		private MetroLabel metroLabel7;
		private MetroComboBox cmbImportAction;
		private MetroTextBox dfProfileName;
		private MetroLabel metroLabel8;
		private MetroButton pbImportSettings;
		private MetroButton pbSave;
		private PictureBox picOpenPath;
		private PictureBox picImportPath;
		private MetroTextBox dfImportPath;
		private MetroLabel metroLabel9;
		private MetroLabel metroLabel10;
		private MetroToggle toggleSubFolder;
	}
}
