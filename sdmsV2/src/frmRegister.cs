/*
 * Creates a user account and then activates it with a code, using two tabs. The first tab checks
 * its fields locally, serializes them to JSON and posts them to "register.php". On status 2912 it
 * copies the email to the second tab and switches to it. The second tab posts the email and key to
 * "activation.php" and closes the form on status 2912. The email constructor opens the form
 * straight on the second tab, and the Load handler then sets focus by whichever tab is selected.
 */
using jInternetCommunication;
using MetroFramework;
using MetroFramework.Forms;
using System;
using System.Windows.Forms;

namespace sdmsV2
{
    /// <summary>
    /// frmRegister
    /// -----------
    /// 
    /// Der Form "frmRegister" ist für die Anlage und Aktivierung eines smallDMS-Accounts
    /// zuständig. Im ersten Abschnitt erfolgt durch den Benutzer die Anlage seines Accounts.
    /// Im zweiten Abschnitt trägt der Benutzer den dazugehörigen Aktivierungs-Code ein -
    /// welcher zuvor an die eingetragene E-Mail-Adresse versandt wurde.
    /// </summary>
    public partial class frmRegister : MetroForm
    {
        string currentEmailAddress = string.Empty;

        public frmRegister()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A null or empty address behaves exactly like the parameterless constructor. Any other
        /// address preselects the activation tab and fills its email field, so only the key is left
        /// to type.
        /// </summary>
        public frmRegister(string p_emailAddress)
        {
            InitializeComponent();

            if (!string.IsNullOrEmpty(p_emailAddress))
            {
                // E-Mail-Adresse wurde übergeben
                tabRegister.SelectedIndex = 1;
                dfActivationEmail.Text = p_emailAddress;

                // frmRegister_Load makes the same focus choice again when the form loads, because
                // tab 1 is selected and the email field is already filled.
                dfActivationKey.Select();
                dfActivationKey.Focus();
            }
        }

        /// <summary>
        /// Ausführung der Account-Anlage.
        /// </summary>
        private void pbAccountSubmit_Click(object sender, EventArgs e)
        {
            try
            {
                currentEmailAddress = string.Empty;

                // The repeat field is not part of this check. A filled password with an empty
                // repeat is caught by the mismatch test below instead.
                if (string.IsNullOrEmpty(dfFirstname.Text) || string.IsNullOrEmpty(dfLastName.Text) || string.IsNullOrEmpty(dfEmail.Text) ||
                    string.IsNullOrEmpty(dfPassword.Text))
                {
                    MetroMessageBox.Show(this, "Bitte füllen Sie alle Felder aus um die Registrierung durchführen zu können.",
                        "Unvollständige Informationen!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                else
                {
                    // Validierung des Passwort-Feldes
                    if (dfPassword.Text != dfPasswordRepeat.Text)
                    {
                        MetroMessageBox.Show(this, "Die Passwort-Felder stimmen nicht überein. Bitte überprüfen Sie Ihre Eingaben.",
                            "Passwort-Validierung nicht korrekt!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    else
                    {
                        // Übermittlung der Account-Informationen an den Webserver ...
                        var jsonSerializer = new System.Web.Script.Serialization.JavaScriptSerializer();
                        // The radio buttons and toggle become integers: a checked rbMale gives 0
                        // and rbFemale gives 1, and the newsletter toggle gives 1 when on and 0
                        // when off. For example, "Frau" with the newsletter on serializes as 1 and
                        // 1.
                        string jsonString = jsonSerializer.Serialize(new RegisterJson(
                            (rbMale.Checked ? 0 : 1), dfFirstname.Text, dfLastName.Text, 
                            dfEmail.Text, dfPassword.Text, (toggleNewsLetter.Checked ? 1 : 0) ));

                        // Only status 2912 counts as a created account. Any other status shows the
                        // server's response.Message, leaves the entered values in place and keeps
                        // the user on the first tab.
                        cResponse response = WebCommunicator.DefaultWebRequest(GeneralSetup.GetWebSource("register.php"), jsonString);
                        if (response.Status == 2912)
                        {
                            // Load has already run by now, so focus is set here directly. Copying
                            // the email saves the user from typing it again on the activation tab.
                            dfActivationEmail.Text = dfEmail.Text;

                            tabRegister.SelectedIndex = 1;

                            dfActivationKey.Focus();
                            dfActivationKey.Select();
                        }
                        else
                        {
                            MetroMessageBox.Show(this, response.Message, 
                                "Account-Anlage war nicht erfolgreich!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                // Any exception from serializing or from the web request lands here. Its message
                // is shown with the method name as caption, and the form stays open.
                MetroMessageBox.Show(this, ex.Message, "pbAccountSubmit_Click",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void frmRegister_Load(object sender, EventArgs e)
        {
            // Tab 0 focuses the first-name field. Tab 1 focuses the email field when it is empty
            // and the key field otherwise.
            if (tabRegister.SelectedIndex == 0)
            {
                dfFirstname.Focus();
                dfFirstname.Select();
            }
            else if (tabRegister.SelectedIndex == 1)
            {
                if (string.IsNullOrEmpty(dfActivationEmail.Text))
                {
                    dfActivationEmail.Select();
                    dfActivationEmail.Focus();
                }
                else
                {
                    dfActivationKey.Select();
                    dfActivationKey.Focus();
                }
            }
        }

        private void tabRegister_SelectedIndexChanged(object sender, EventArgs e)
        {
            // nothing to do
        }

        /// <summary>
        /// Prüft den angegebenen Aktivierungs-Code am Webserver.
        /// </summary>
        private void pbSubmitActivation_Click(object sender, EventArgs e)
        {
            try
            {
                // Both fields must be non-empty. Neither value is checked for format before it is
                // sent.
                if (string.IsNullOrEmpty(dfActivationKey.Text) || string.IsNullOrEmpty(dfActivationEmail.Text))
                {
                    MetroMessageBox.Show(this, "Bitte tragen Sie den übermittelten Aktivierungs-Code und die dazugehörige E-Mail-Adresse in das vorgesehene Feld ein.",
                        "Aktivierungs-Code fehlt!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    // Übermittlung des Aktivierungscodes ...
                    var jsonSerializer = new System.Web.Script.Serialization.JavaScriptSerializer();
                    string jsonString = jsonSerializer.Serialize(new ActivationJson(dfActivationEmail.Text, dfActivationKey.Text));

                    // Status 2912 confirms activation and closes the form after the message. Any
                    // other status keeps the form open so the user can correct the key and try
                    // again.
                    cResponse response = WebCommunicator.DefaultWebRequest(GeneralSetup.GetWebSource("activation.php"), jsonString);
                    if (response.Status == 2912)
                    {
                        MetroMessageBox.Show(this, "Die Account-Aktivierung war erfolgreich. Sie können sich nun mit dem Benutzer-Konto anmelden.",
                            "Registrierung abgeschlossen", MessageBoxButtons.OK, MessageBoxIcon.Information);

                        Close();
                    }
                    else
                    {
                        MetroMessageBox.Show(this, response.Message, 
                            "Aktivierung war nicht erfolgreich!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                }
            }
            catch(Exception ex)
            {
                // As in pbAccountSubmit_Click, the error is only shown and the form is not closed.
                MetroMessageBox.Show(this, ex.Message, "pbSubmitActivation_Click",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
