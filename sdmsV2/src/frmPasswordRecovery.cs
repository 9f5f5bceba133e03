/*
 * A password-recovery dialog run by three async button handlers that share the email, code and
 * password text boxes. Requesting a code sends the address to
 * WebCommunication.RequestValidationCode. Checking it sends address and code to
 * ValidationCodeCheck, and on status 2912 hides the email/code panel and shows the password panel,
 * which starts hidden. Setting the password checks both password fields, hashes the entry and
 * sends address, code and hash to UserPasswordReset, closing the form on success. Each server call
 * runs in Task.Run, and its response is examined back in the handler after the await.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using MetroFramework.Forms;
using System.Threading.Tasks;

namespace sdmsV2
{
    /// <summary>
    /// Three-step recovery dialog: request a code by email, check it, then set and confirm a new
    /// password.
    /// </summary>
    public class frmPasswordRecovery : MetroForm
    {
        private MetroFramework.Controls.MetroLabel metroLabel1;
        private MetroFramework.Controls.MetroTextBox dfEmailAddress;
        private MetroFramework.Controls.MetroButton pbRequestCode;
        private MetroFramework.Controls.MetroTextBox dfValidationCode;
        private MetroFramework.Controls.MetroLabel metroLabel2;
        private MetroFramework.Controls.MetroButton pbCheckCode;
        private MetroFramework.Controls.MetroPanel panelEmailVal;
        private MetroFramework.Controls.MetroPanel panelUserPassword;
        private MetroFramework.Controls.MetroTextBox dfPasswordValidate;
        private MetroFramework.Controls.MetroButton pbSetPassword;
        private MetroFramework.Controls.MetroLabel metroLabel3;
        private MetroFramework.Controls.MetroLabel metroLabel4;
        private MetroFramework.Controls.MetroTextBox dfPassword;
        /// <summary>
        /// Released in Dispose only when non-null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// p_EmailAddress may be null or empty, in which case the email field stays blank and gets
        /// focus.
        /// </summary>
        public frmPasswordRecovery(string p_EmailAddress)
        {
            InitializeComponent();
            
            // A prefilled address puts focus on the request button, so the user can ask for the
            // code right away.
            if (!string.IsNullOrEmpty(p_EmailAddress))
            {
                dfEmailAddress.Text = p_EmailAddress;
                this.ActiveControl = pbRequestCode;
            }
            else
                this.ActiveControl = dfEmailAddress;


        }


        private async void pbSetPassword_Click(object sender, EventArgs e)
        {
            // Placeholder response that the Task.Run lambda overwrites through the captured
            // variable.
            var userValidation = new jInternetCommunication.cResponse();

            // Both fields must be non-empty, but IsNullOrEmpty lets whitespace-only passwords
            // through.
            if (string.IsNullOrEmpty(dfPassword.Text) || string.IsNullOrEmpty(dfPasswordValidate.Text))
            {
                MessageBox.Show("Bitte füllen Sie sowohl das Passwort, als auch das Passwort-Validierungs-Feld aus.", "Unvollständige Informationen", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            
            // Comparison is ordinal and case-sensitive, so passwords differing only in case are
            // rejected.
            if (dfPassword.Text != dfPasswordValidate.Text)
            {
                MessageBox.Show("Die von Ihnen eingegebenen Kennwörter stimme nicht überein. Bitte überprüfen Sie Ihre Eingabe", "Kennwörter unterschiedlich", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Only the hash produced by LittleHelper leaves the client, together with the address
            // and code that were checked earlier.
            var mysqlPassword = LittleHelper.GenerateMySQLHash(dfPassword.Text);

            // The server call runs off the UI thread so the dialog stays responsive; the result is
            // read only after the await completes.
            await Task.Run(() => userValidation = WebCommunication.UserPasswordReset(dfEmailAddress.Text, dfValidationCode.Text, mysqlPassword));

            // Status 2912 is the only value treated as success; every other status shows the
            // server's message and leaves the dialog open.
            if (userValidation.Status != 2912)
            {
                MessageBox.Show(userValidation.Message, "Das Passwort konnte nicht gesetzt werden!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            else
            {
                MessageBox.Show("Das von Ihnen vergebene Kennwort wurde erfolgreich gesetzt. Sie können Sich absofort nur noch mit diesem Kennwort anmelden!", "Kennwort geändert", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // The dialog closes only on this success path, so a failed reset lets the user
                // retry without repeating the code check.
                Close();
            }
        }

        private async void pbRequestCode_Click(object sender, EventArgs e)
        {
            // Starts as a fresh response and is replaced by the one returned from
            // RequestValidationCode.
            var userValidation = new jInternetCommunication.cResponse();

            // Only emptiness is checked here; the address format is left to the server's response.
            if (string.IsNullOrEmpty(dfEmailAddress.Text))
            {
                MessageBox.Show("Bitte geben Sie eine E-Mail-Addresse ein.", "E-Mail-Adresse fehlt", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // The current email text is read inside the background task, not captured before it
            // starts.
            await Task.Run(() => userValidation = WebCommunication.RequestValidationCode(dfEmailAddress.Text));

            // Same 2912 success rule as the other handlers; on failure focus stays where it was
            // and the server message is shown.
            if (userValidation.Status != 2912)
            {
                MessageBox.Show(userValidation.Message, "Benutzer validierung nicht erfolgreich!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            else
            {
                MessageBox.Show("Es wurde Ihnen ein Validierungs-Code per E-Mail zugeschickt. Bitte tragen Sie den generierten Code in das dafür vorgesehene Eingabefeld ein.", "Validierungs-Code verschickt", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // Moves the caret to the code field so the emailed code can be typed in directly.
                dfValidationCode.Select();
            }
        }

        private async void pbCheckCode_Click(object sender, EventArgs e)
        {
            var userValidation = new jInternetCommunication.cResponse();

            // The code is checked against whatever address is in the field now, which may differ
            // from the one used to request it.
            if (string.IsNullOrEmpty(dfValidationCode.Text) || string.IsNullOrEmpty(dfEmailAddress.Text))
            {
                MessageBox.Show("Bitte tragen Sie die passende Kombination von E-Mail-Adresse und Validierungs-Code ein um den Vorgang durchzuführen.", "Fehlende Informationen", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Address and code are sent together, so a code is only accepted for the matching
            // address.
            await Task.Run(() => userValidation = WebCommunication.ValidationCodeCheck(dfEmailAddress.Text, dfValidationCode.Text));

            if (userValidation.Status != 2912)
            {
                MessageBox.Show(userValidation.Message, "Benutzer validierung nicht erfolgreich!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            else
            {
                // A correct code swaps the email/code panel for the password panel and makes Enter
                // trigger the set-password button.
                panelEmailVal.Visible = false;
                panelUserPassword.Visible = true;
                // Focus moves to the first password field, whose TabIndex 4 puts the confirmation
                // field and set button after it.
                dfPassword.Select();
                AcceptButton = pbSetPassword;
            }

        }

        /// <summary>
        /// Disposes the components container, if any, before the base form releases its own
        /// resources.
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
        /// Builds two top-docked panels, registers the three Click handlers and sets the dark theme
        /// on each control. The password panel starts with Visible false, so only the email/code
        /// panel shows until a code check succeeds. Both password boxes mask input with a bullet
        /// character, while the email and code boxes use '\0' to show plain text.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPasswordRecovery));
            metroLabel1 = new MetroFramework.Controls.MetroLabel();
            dfEmailAddress = new MetroFramework.Controls.MetroTextBox();
            pbRequestCode = new MetroFramework.Controls.MetroButton();
            dfValidationCode = new MetroFramework.Controls.MetroTextBox();
            metroLabel2 = new MetroFramework.Controls.MetroLabel();
            pbCheckCode = new MetroFramework.Controls.MetroButton();
            panelEmailVal = new MetroFramework.Controls.MetroPanel();
            panelUserPassword = new MetroFramework.Controls.MetroPanel();
            dfPasswordValidate = new MetroFramework.Controls.MetroTextBox();
            pbSetPassword = new MetroFramework.Controls.MetroButton();
            metroLabel3 = new MetroFramework.Controls.MetroLabel();
            metroLabel4 = new MetroFramework.Controls.MetroLabel();
            dfPassword = new MetroFramework.Controls.MetroTextBox();
            panelEmailVal.SuspendLayout();
            panelUserPassword.SuspendLayout();
            SuspendLayout();
            // 
            // metroLabel1
            // 
            metroLabel1.AutoSize = true;
            metroLabel1.Location = new Point(3, 9);
            metroLabel1.Name = "metroLabel1";
            metroLabel1.Size = new Size(93, 19);
            metroLabel1.TabIndex = 0;
            metroLabel1.Text = "Email-Adresse";
            metroLabel1.Theme = MetroFramework.MetroThemeStyle.Dark;
            // 
            // dfEmailAddress
            // 
            dfEmailAddress.Lines = new string[0];
            dfEmailAddress.Location = new Point(147, 7);
            dfEmailAddress.MaxLength = 32767;
            dfEmailAddress.Name = "dfEmailAddress";
            dfEmailAddress.PasswordChar = '\0';
            dfEmailAddress.PromptText = "Anmelde E-Mail-Adresse";
            dfEmailAddress.ScrollBars = ScrollBars.None;
            dfEmailAddress.SelectedText = "";
            dfEmailAddress.Size = new Size(310, 23);
            dfEmailAddress.TabIndex = 0;
            dfEmailAddress.Theme = MetroFramework.MetroThemeStyle.Dark;
            dfEmailAddress.UseSelectable = true;
            // 
            // pbRequestCode
            // 
            pbRequestCode.Location = new Point(298, 36);
            pbRequestCode.Name = "pbRequestCode";
            pbRequestCode.Size = new Size(159, 23);
            pbRequestCode.TabIndex = 1;
            pbRequestCode.Text = "Validierungscode senden";
            pbRequestCode.Theme = MetroFramework.MetroThemeStyle.Dark;
            pbRequestCode.UseSelectable = true;
            pbRequestCode.Click += pbRequestCode_Click;
            // 
            // dfValidationCode
            // 
            dfValidationCode.Lines = new string[0];
            dfValidationCode.Location = new Point(147, 65);
            dfValidationCode.MaxLength = 32767;
            dfValidationCode.Name = "dfValidationCode";
            dfValidationCode.PasswordChar = '\0';
            dfValidationCode.PromptText = "Validierungs-Code aus der E-Mail";
            dfValidationCode.ScrollBars = ScrollBars.None;
            dfValidationCode.SelectedText = "";
            dfValidationCode.Size = new Size(310, 23);
            dfValidationCode.TabIndex = 2;
            dfValidationCode.Theme = MetroFramework.MetroThemeStyle.Dark;
            dfValidationCode.UseSelectable = true;
            // 
            // metroLabel2
            // 
            metroLabel2.AutoSize = true;
            metroLabel2.Location = new Point(3, 67);
            metroLabel2.Name = "metroLabel2";
            metroLabel2.Size = new Size(118, 19);
            metroLabel2.TabIndex = 3;
            metroLabel2.Text = "Validierungs-Code";
            metroLabel2.Theme = MetroFramework.MetroThemeStyle.Dark;
            // 
            // pbCheckCode
            // 
            pbCheckCode.Location = new Point(298, 94);
            pbCheckCode.Name = "pbCheckCode";
            pbCheckCode.Size = new Size(159, 23);
            pbCheckCode.TabIndex = 3;
            pbCheckCode.Text = "Code prüfen";
            pbCheckCode.Theme = MetroFramework.MetroThemeStyle.Dark;
            pbCheckCode.UseSelectable = true;
            pbCheckCode.Click += pbCheckCode_Click;
            // 
            // panelEmailVal
            // 
            panelEmailVal.Controls.Add(dfValidationCode);
            panelEmailVal.Controls.Add(pbCheckCode);
            panelEmailVal.Controls.Add(metroLabel1);
            panelEmailVal.Controls.Add(metroLabel2);
            panelEmailVal.Controls.Add(dfEmailAddress);
            panelEmailVal.Controls.Add(pbRequestCode);
            panelEmailVal.Dock = DockStyle.Top;
            panelEmailVal.HorizontalScrollbarBarColor = true;
            panelEmailVal.HorizontalScrollbarHighlightOnWheel = false;
            panelEmailVal.HorizontalScrollbarSize = 10;
            panelEmailVal.Location = new Point(20, 60);
            panelEmailVal.Name = "panelEmailVal";
            panelEmailVal.Size = new Size(468, 128);
            panelEmailVal.TabIndex = 6;
            panelEmailVal.Theme = MetroFramework.MetroThemeStyle.Dark;
            panelEmailVal.VerticalScrollbarBarColor = true;
            panelEmailVal.VerticalScrollbarHighlightOnWheel = false;
            panelEmailVal.VerticalScrollbarSize = 10;
            // 
            // panelUserPassword
            // 
            panelUserPassword.Controls.Add(dfPasswordValidate);
            panelUserPassword.Controls.Add(pbSetPassword);
            panelUserPassword.Controls.Add(metroLabel3);
            panelUserPassword.Controls.Add(metroLabel4);
            panelUserPassword.Controls.Add(dfPassword);
            panelUserPassword.Dock = DockStyle.Top;
            panelUserPassword.HorizontalScrollbarBarColor = true;
            panelUserPassword.HorizontalScrollbarHighlightOnWheel = false;
            panelUserPassword.HorizontalScrollbarSize = 10;
            panelUserPassword.Location = new Point(20, 188);
            panelUserPassword.Name = "panelUserPassword";
            panelUserPassword.Size = new Size(468, 99);
            panelUserPassword.TabIndex = 7;
            panelUserPassword.Theme = MetroFramework.MetroThemeStyle.Dark;
            panelUserPassword.VerticalScrollbarBarColor = true;
            panelUserPassword.VerticalScrollbarHighlightOnWheel = false;
            panelUserPassword.VerticalScrollbarSize = 10;
            panelUserPassword.Visible = false;
            // 
            // dfPasswordValidate
            // 
            dfPasswordValidate.Lines = new string[0];
            dfPasswordValidate.Location = new Point(147, 36);
            dfPasswordValidate.MaxLength = 32767;
            dfPasswordValidate.Name = "dfPasswordValidate";
            dfPasswordValidate.PasswordChar = '●';
            dfPasswordValidate.PromptText = "Passwort bestätigen";
            dfPasswordValidate.ScrollBars = ScrollBars.None;
            dfPasswordValidate.SelectedText = "";
            dfPasswordValidate.Size = new Size(310, 23);
            dfPasswordValidate.TabIndex = 5;
            dfPasswordValidate.Theme = MetroFramework.MetroThemeStyle.Dark;
            dfPasswordValidate.UseSelectable = true;
            // 
            // pbSetPassword
            // 
            pbSetPassword.Location = new Point(298, 65);
            pbSetPassword.Name = "pbSetPassword";
            pbSetPassword.Size = new Size(159, 23);
            pbSetPassword.TabIndex = 6;
            pbSetPassword.Text = "Passwort setzten";
            pbSetPassword.Theme = MetroFramework.MetroThemeStyle.Dark;
            pbSetPassword.UseSelectable = true;
            pbSetPassword.Click += pbSetPassword_Click;
            // 
            // metroLabel3
            // 
            metroLabel3.AutoSize = true;
            metroLabel3.Location = new Point(3, 9);
            metroLabel3.Name = "metroLabel3";
            metroLabel3.Size = new Size(100, 19);
            metroLabel3.TabIndex = 0;
            metroLabel3.Text = "Neues Passwort";
            metroLabel3.Theme = MetroFramework.MetroThemeStyle.Dark;
            // 
            // metroLabel4
            // 
            metroLabel4.AutoSize = true;
            metroLabel4.Location = new Point(3, 38);
            metroLabel4.Name = "metroLabel4";
            metroLabel4.Size = new Size(124, 19);
            metroLabel4.TabIndex = 3;
            metroLabel4.Text = "Passwort bestätigen";
            metroLabel4.Theme = MetroFramework.MetroThemeStyle.Dark;
            // 
            // dfPassword
            // 
            dfPassword.Lines = new string[0];
            dfPassword.Location = new Point(147, 7);
            dfPassword.MaxLength = 32767;
            dfPassword.Name = "dfPassword";
            dfPassword.PasswordChar = '●';
            dfPassword.PromptText = "Neues Passwort";
            dfPassword.ScrollBars = ScrollBars.None;
            dfPassword.SelectedText = "";
            dfPassword.Size = new Size(310, 23);
            dfPassword.TabIndex = 4;
            dfPassword.Theme = MetroFramework.MetroThemeStyle.Dark;
            dfPassword.UseSelectable = true;
            // 
            // frmPasswordRecovery
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(508, 190);
            Controls.Add(panelUserPassword);
            Controls.Add(panelEmailVal);
            Icon = (Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            Name = "frmPasswordRecovery";
            Resizable = false;
            ShadowType = MetroFramework.Forms.MetroFormShadowType.AeroShadow;
            Text = "Passwort wiederherstellung";
            Theme = MetroFramework.MetroThemeStyle.Dark;
            panelEmailVal.ResumeLayout(false);
            panelEmailVal.PerformLayout();
            panelUserPassword.ResumeLayout(false);
            panelUserPassword.PerformLayout();
            ResumeLayout(false);
        }
    }
}
