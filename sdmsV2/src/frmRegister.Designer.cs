using System.ComponentModel;
using System.Windows.Forms;
using MetroFramework.Forms;
using MetroFramework.Controls;

namespace sdmsV2
{
    partial class frmRegister
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            // components may be null when the designer created no components needing disposal, so
            // the check avoids calling Dispose on null.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Base disposal runs on both the explicit and the finalizer path so the form's own
            // window resources are released.
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRegister));
            this.metroLabel1 = new MetroFramework.Controls.MetroLabel();
            this.tabRegister = new MetroFramework.Controls.MetroTabControl();
            this.metroTabPage1 = new MetroFramework.Controls.MetroTabPage();
            this.metroLabel8 = new MetroFramework.Controls.MetroLabel();
            this.toggleNewsLetter = new MetroFramework.Controls.MetroToggle();
            this.pbAccountSubmit = new MetroFramework.Controls.MetroButton();
            this.dfPasswordRepeat = new MetroFramework.Controls.MetroTextBox();
            this.metroLabel6 = new MetroFramework.Controls.MetroLabel();
            this.dfPassword = new MetroFramework.Controls.MetroTextBox();
            this.metroLabel5 = new MetroFramework.Controls.MetroLabel();
            this.rbFemale = new MetroFramework.Controls.MetroRadioButton();
            this.rbMale = new MetroFramework.Controls.MetroRadioButton();
            this.dfEmail = new MetroFramework.Controls.MetroTextBox();
            this.metroLabel4 = new MetroFramework.Controls.MetroLabel();
            this.dfLastName = new MetroFramework.Controls.MetroTextBox();
            this.metroLabel3 = new MetroFramework.Controls.MetroLabel();
            this.dfFirstname = new MetroFramework.Controls.MetroTextBox();
            this.metroLabel2 = new MetroFramework.Controls.MetroLabel();
            this.metroTabPage2 = new MetroFramework.Controls.MetroTabPage();
            this.metroLabel9 = new MetroFramework.Controls.MetroLabel();
            this.pbSubmitActivation = new MetroFramework.Controls.MetroButton();
            this.metroLabel7 = new MetroFramework.Controls.MetroLabel();
            this.dfActivationKey = new MetroFramework.Controls.MetroTextBox();
            this.dfActivationEmail = new MetroFramework.Controls.MetroTextBox();
            this.metroLabel10 = new MetroFramework.Controls.MetroLabel();
            this.tabRegister.SuspendLayout();
            this.metroTabPage1.SuspendLayout();
            this.metroTabPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // metroLabel1
            // 
            this.metroLabel1.Location = new System.Drawing.Point(23, 70);
            this.metroLabel1.Name = "metroLabel1";
            this.metroLabel1.Size = new System.Drawing.Size(451, 112);
            this.metroLabel1.TabIndex = 0;
            this.metroLabel1.Text = resources.GetString("metroLabel1.Text");
            this.metroLabel1.WrapToLine = true;
            // 
            // tabRegister
            // 
            this.tabRegister.Controls.Add(this.metroTabPage1);
            this.tabRegister.Controls.Add(this.metroTabPage2);
            this.tabRegister.Location = new System.Drawing.Point(23, 185);
            this.tabRegister.Name = "tabRegister";
            this.tabRegister.SelectedIndex = 0;
            this.tabRegister.Size = new System.Drawing.Size(451, 304);
            this.tabRegister.TabIndex = 0;
            this.tabRegister.UseSelectable = true;
            this.tabRegister.SelectedIndexChanged += new System.EventHandler(this.tabRegister_SelectedIndexChanged);
            // 
            // metroTabPage1
            // 
            this.metroTabPage1.Controls.Add(this.metroLabel8);
            this.metroTabPage1.Controls.Add(this.toggleNewsLetter);
            this.metroTabPage1.Controls.Add(this.pbAccountSubmit);
            this.metroTabPage1.Controls.Add(this.dfPasswordRepeat);
            this.metroTabPage1.Controls.Add(this.metroLabel6);
            this.metroTabPage1.Controls.Add(this.dfPassword);
            this.metroTabPage1.Controls.Add(this.metroLabel5);
            this.metroTabPage1.Controls.Add(this.rbFemale);
            this.metroTabPage1.Controls.Add(this.rbMale);
            this.metroTabPage1.Controls.Add(this.dfEmail);
            this.metroTabPage1.Controls.Add(this.metroLabel4);
            this.metroTabPage1.Controls.Add(this.dfLastName);
            this.metroTabPage1.Controls.Add(this.metroLabel3);
            this.metroTabPage1.Controls.Add(this.dfFirstname);
            this.metroTabPage1.Controls.Add(this.metroLabel2);
            this.metroTabPage1.HorizontalScrollbarBarColor = true;
            this.metroTabPage1.HorizontalScrollbarHighlightOnWheel = false;
            this.metroTabPage1.HorizontalScrollbarSize = 10;
            this.metroTabPage1.Location = new System.Drawing.Point(4, 38);
            this.metroTabPage1.Name = "metroTabPage1";
            this.metroTabPage1.Size = new System.Drawing.Size(443, 262);
            this.metroTabPage1.TabIndex = 0;
            this.metroTabPage1.Text = "Account";
            this.metroTabPage1.VerticalScrollbarBarColor = true;
            this.metroTabPage1.VerticalScrollbarHighlightOnWheel = false;
            this.metroTabPage1.VerticalScrollbarSize = 10;
            // 
            // metroLabel8
            // 
            this.metroLabel8.AutoSize = true;
            this.metroLabel8.Location = new System.Drawing.Point(3, 182);
            this.metroLabel8.Name = "metroLabel8";
            this.metroLabel8.Size = new System.Drawing.Size(70, 19);
            this.metroLabel8.TabIndex = 16;
            this.metroLabel8.Text = "Newsletter";
            // 
            // toggleNewsLetter
            // 
            this.toggleNewsLetter.AutoSize = true;
            this.toggleNewsLetter.Checked = true;
            this.toggleNewsLetter.CheckState = System.Windows.Forms.CheckState.Checked;
            this.toggleNewsLetter.Location = new System.Drawing.Point(116, 184);
            this.toggleNewsLetter.Name = "toggleNewsLetter";
            this.toggleNewsLetter.Size = new System.Drawing.Size(80, 17);
            this.toggleNewsLetter.TabIndex = 15;
            this.toggleNewsLetter.Text = "An";
            this.toggleNewsLetter.UseSelectable = true;
            // 
            // pbAccountSubmit
            // 
            this.pbAccountSubmit.Location = new System.Drawing.Point(330, 236);
            this.pbAccountSubmit.Name = "pbAccountSubmit";
            this.pbAccountSubmit.Size = new System.Drawing.Size(110, 23);
            this.pbAccountSubmit.TabIndex = 14;
            this.pbAccountSubmit.Text = "Weiter";
            this.pbAccountSubmit.UseSelectable = true;
            this.pbAccountSubmit.Click += new System.EventHandler(this.pbAccountSubmit_Click);
            // 
            // dfPasswordRepeat
            // 
            this.dfPasswordRepeat.Lines = new string[0];
            this.dfPasswordRepeat.Location = new System.Drawing.Point(116, 152);
            this.dfPasswordRepeat.MaxLength = 32767;
            this.dfPasswordRepeat.Name = "dfPasswordRepeat";
            this.dfPasswordRepeat.PasswordChar = '●';
            this.dfPasswordRepeat.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.dfPasswordRepeat.SelectedText = "";
            this.dfPasswordRepeat.Size = new System.Drawing.Size(327, 23);
            this.dfPasswordRepeat.TabIndex = 6;
            this.dfPasswordRepeat.UseSelectable = true;
            // 
            // metroLabel6
            // 
            this.metroLabel6.AutoSize = true;
            this.metroLabel6.Location = new System.Drawing.Point(3, 153);
            this.metroLabel6.Name = "metroLabel6";
            this.metroLabel6.Size = new System.Drawing.Size(92, 19);
            this.metroLabel6.TabIndex = 12;
            this.metroLabel6.Text = "Passwort Wdh";
            // 
            // dfPassword
            // 
            this.dfPassword.Lines = new string[0];
            this.dfPassword.Location = new System.Drawing.Point(116, 123);
            this.dfPassword.MaxLength = 32767;
            this.dfPassword.Name = "dfPassword";
            this.dfPassword.PasswordChar = '●';
            this.dfPassword.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.dfPassword.SelectedText = "";
            this.dfPassword.Size = new System.Drawing.Size(327, 23);
            this.dfPassword.TabIndex = 5;
            this.dfPassword.UseSelectable = true;
            // 
            // metroLabel5
            // 
            this.metroLabel5.AutoSize = true;
            this.metroLabel5.Location = new System.Drawing.Point(3, 124);
            this.metroLabel5.Name = "metroLabel5";
            this.metroLabel5.Size = new System.Drawing.Size(60, 19);
            this.metroLabel5.TabIndex = 10;
            this.metroLabel5.Text = "Passwort";
            // 
            // rbFemale
            // 
            this.rbFemale.AutoSize = true;
            this.rbFemale.Location = new System.Drawing.Point(168, 15);
            this.rbFemale.Name = "rbFemale";
            this.rbFemale.Size = new System.Drawing.Size(46, 15);
            this.rbFemale.TabIndex = 1;
            this.rbFemale.Text = "Frau";
            this.rbFemale.UseSelectable = true;
            // 
            // rbMale
            // 
            this.rbMale.AutoSize = true;
            this.rbMale.Checked = true;
            this.rbMale.Location = new System.Drawing.Point(116, 15);
            this.rbMale.Name = "rbMale";
            this.rbMale.Size = new System.Drawing.Size(46, 15);
            this.rbMale.TabIndex = 0;
            this.rbMale.TabStop = true;
            this.rbMale.Text = "Herr";
            this.rbMale.UseSelectable = true;
            // 
            // dfEmail
            // 
            this.dfEmail.Lines = new string[0];
            this.dfEmail.Location = new System.Drawing.Point(116, 94);
            this.dfEmail.MaxLength = 32767;
            this.dfEmail.Name = "dfEmail";
            this.dfEmail.PasswordChar = '\0';
            this.dfEmail.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.dfEmail.SelectedText = "";
            this.dfEmail.Size = new System.Drawing.Size(327, 23);
            this.dfEmail.TabIndex = 4;
            this.dfEmail.UseSelectable = true;
            // 
            // metroLabel4
            // 
            this.metroLabel4.AutoSize = true;
            this.metroLabel4.Location = new System.Drawing.Point(3, 95);
            this.metroLabel4.Name = "metroLabel4";
            this.metroLabel4.Size = new System.Drawing.Size(47, 19);
            this.metroLabel4.TabIndex = 6;
            this.metroLabel4.Text = "E-Mail";
            // 
            // dfLastName
            // 
            this.dfLastName.Lines = new string[0];
            this.dfLastName.Location = new System.Drawing.Point(116, 65);
            this.dfLastName.MaxLength = 32767;
            this.dfLastName.Name = "dfLastName";
            this.dfLastName.PasswordChar = '\0';
            this.dfLastName.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.dfLastName.SelectedText = "";
            this.dfLastName.Size = new System.Drawing.Size(327, 23);
            this.dfLastName.TabIndex = 3;
            this.dfLastName.UseSelectable = true;
            // 
            // metroLabel3
            // 
            this.metroLabel3.AutoSize = true;
            this.metroLabel3.Location = new System.Drawing.Point(3, 66);
            this.metroLabel3.Name = "metroLabel3";
            this.metroLabel3.Size = new System.Drawing.Size(72, 19);
            this.metroLabel3.TabIndex = 4;
            this.metroLabel3.Text = "Nachname";
            // 
            // dfFirstname
            // 
            this.dfFirstname.Lines = new string[0];
            this.dfFirstname.Location = new System.Drawing.Point(116, 36);
            this.dfFirstname.MaxLength = 32767;
            this.dfFirstname.Name = "dfFirstname";
            this.dfFirstname.PasswordChar = '\0';
            this.dfFirstname.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.dfFirstname.SelectedText = "";
            this.dfFirstname.Size = new System.Drawing.Size(327, 23);
            this.dfFirstname.TabIndex = 2;
            this.dfFirstname.UseSelectable = true;
            // 
            // metroLabel2
            // 
            this.metroLabel2.AutoSize = true;
            this.metroLabel2.Location = new System.Drawing.Point(3, 37);
            this.metroLabel2.Name = "metroLabel2";
            this.metroLabel2.Size = new System.Drawing.Size(63, 19);
            this.metroLabel2.TabIndex = 2;
            this.metroLabel2.Text = "Vorname";
            // 
            // metroTabPage2
            // 
            this.metroTabPage2.Controls.Add(this.metroLabel10);
            this.metroTabPage2.Controls.Add(this.dfActivationEmail);
            this.metroTabPage2.Controls.Add(this.metroLabel9);
            this.metroTabPage2.Controls.Add(this.pbSubmitActivation);
            this.metroTabPage2.Controls.Add(this.metroLabel7);
            this.metroTabPage2.Controls.Add(this.dfActivationKey);
            this.metroTabPage2.HorizontalScrollbarBarColor = true;
            this.metroTabPage2.HorizontalScrollbarHighlightOnWheel = false;
            this.metroTabPage2.HorizontalScrollbarSize = 10;
            this.metroTabPage2.Location = new System.Drawing.Point(4, 38);
            this.metroTabPage2.Name = "metroTabPage2";
            this.metroTabPage2.Size = new System.Drawing.Size(443, 262);
            this.metroTabPage2.TabIndex = 1;
            this.metroTabPage2.Text = "Validierung";
            this.metroTabPage2.VerticalScrollbarBarColor = true;
            this.metroTabPage2.VerticalScrollbarHighlightOnWheel = false;
            this.metroTabPage2.VerticalScrollbarSize = 10;
            // 
            // metroLabel9
            // 
            this.metroLabel9.FontSize = MetroFramework.MetroLabelSize.Small;
            this.metroLabel9.Location = new System.Drawing.Point(0, 10);
            this.metroLabel9.Name = "metroLabel9";
            this.metroLabel9.Size = new System.Drawing.Size(447, 68);
            this.metroLabel9.TabIndex = 20;
            this.metroLabel9.Text = "Zur Bestätigung Ihrer E-Mail-Adresse wurde Ihnen so eben ein Aktivierungscode zug" +
    "eschickt. Bitte prüfen Sie Ihr Postfach und tragen Sie den übermittelten Code in" +
    " das entsprechende Feld ein.\r\n\r\n";
            this.metroLabel9.WrapToLine = true;
            // 
            // pbSubmitActivation
            // 
            this.pbSubmitActivation.Location = new System.Drawing.Point(330, 236);
            this.pbSubmitActivation.Name = "pbSubmitActivation";
            this.pbSubmitActivation.Size = new System.Drawing.Size(110, 23);
            this.pbSubmitActivation.TabIndex = 3;
            this.pbSubmitActivation.Text = "Weiter";
            this.pbSubmitActivation.UseSelectable = true;
            this.pbSubmitActivation.Click += new System.EventHandler(this.pbSubmitActivation_Click);
            // 
            // metroLabel7
            // 
            this.metroLabel7.AutoSize = true;
            this.metroLabel7.Location = new System.Drawing.Point(3, 124);
            this.metroLabel7.Name = "metroLabel7";
            this.metroLabel7.Size = new System.Drawing.Size(29, 19);
            this.metroLabel7.TabIndex = 17;
            this.metroLabel7.Text = "Key";
            // 
            // dfActivationKey
            // 
            this.dfActivationKey.Lines = new string[0];
            this.dfActivationKey.Location = new System.Drawing.Point(116, 123);
            this.dfActivationKey.MaxLength = 32767;
            this.dfActivationKey.Name = "dfActivationKey";
            this.dfActivationKey.PasswordChar = '\0';
            this.dfActivationKey.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.dfActivationKey.SelectedText = "";
            this.dfActivationKey.Size = new System.Drawing.Size(327, 23);
            this.dfActivationKey.TabIndex = 1;
            this.dfActivationKey.UseSelectable = true;
            // 
            // dfActivationEmail
            // 
            this.dfActivationEmail.Lines = new string[0];
            this.dfActivationEmail.Location = new System.Drawing.Point(116, 94);
            this.dfActivationEmail.MaxLength = 32767;
            this.dfActivationEmail.Name = "dfActivationEmail";
            this.dfActivationEmail.PasswordChar = '\0';
            this.dfActivationEmail.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.dfActivationEmail.SelectedText = "";
            this.dfActivationEmail.Size = new System.Drawing.Size(327, 23);
            this.dfActivationEmail.TabIndex = 0;
            this.dfActivationEmail.UseSelectable = true;
            // 
            // metroLabel10
            // 
            this.metroLabel10.AutoSize = true;
            this.metroLabel10.Location = new System.Drawing.Point(3, 98);
            this.metroLabel10.Name = "metroLabel10";
            this.metroLabel10.Size = new System.Drawing.Size(47, 19);
            this.metroLabel10.TabIndex = 22;
            this.metroLabel10.Text = "E-Mail";
            // 
            // frmRegister
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(503, 512);
            this.Controls.Add(this.tabRegister);
            this.Controls.Add(this.metroLabel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmRegister";
            this.Resizable = false;
            this.ShadowType = MetroFormShadowType.AeroShadow;
            this.Text = "smallDMS - Registrierung";
            this.Load += new System.EventHandler(this.frmRegister_Load);
            this.tabRegister.ResumeLayout(false);
            this.metroTabPage1.ResumeLayout(false);
            this.metroTabPage1.PerformLayout();
            this.metroTabPage2.ResumeLayout(false);
            this.metroTabPage2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// These fields are created in InitializeComponent; the code-behind reads dfFirstname,
        /// dfLastName, dfEmail, dfPassword, dfPasswordRepeat, rbMale, toggleNewsLetter,
        /// dfActivationEmail, dfActivationKey and tabRegister, so renaming any of them breaks the
        /// handlers. Tab index 0 is the account page and 1 the activation page, and the code relies
        /// on that order.
        /// </summary>
        private MetroLabel metroLabel1;
        private MetroTabControl tabRegister;
        private MetroTabPage metroTabPage1;
        private MetroTabPage metroTabPage2;
        private MetroLabel metroLabel2;
        private MetroTextBox dfEmail;
        private MetroLabel metroLabel4;
        private MetroTextBox dfLastName;
        private MetroLabel metroLabel3;
        private MetroTextBox dfFirstname;
        private MetroRadioButton rbMale;
        private MetroRadioButton rbFemale;
        private MetroTextBox dfPassword;
        private MetroLabel metroLabel5;
        private MetroTextBox dfPasswordRepeat;
        private MetroLabel metroLabel6;
        private MetroButton pbAccountSubmit;
        private MetroButton pbSubmitActivation;
        private MetroLabel metroLabel7;
        private MetroTextBox dfActivationKey;
        private MetroLabel metroLabel9;
        private MetroLabel metroLabel8;
        private MetroToggle toggleNewsLetter;
        private MetroLabel metroLabel10;
        private MetroTextBox dfActivationEmail;
    }
}
