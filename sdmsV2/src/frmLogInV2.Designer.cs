namespace sdmsV2
{
    partial class frmLogInV2
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLogInV2));
            this.metroStyleManager1 = new MetroFramework.Components.MetroStyleManager(this.components);
            this.dfEmail = new MetroFramework.Controls.MetroTextBox();
            this.dfPassword = new MetroFramework.Controls.MetroTextBox();
            this.pbLogIn = new MetroFramework.Controls.MetroButton();
            this.lbCreateAccount = new MetroFramework.Controls.MetroLabel();
            this.lbLoginError = new MetroFramework.Controls.MetroLabel();
            this.pbAbort = new MetroFramework.Controls.MetroButton();
            this.lbLostPassword = new MetroFramework.Controls.MetroLabel();
            this.lbVersion = new MetroFramework.Controls.MetroLabel();
            this.spinnerLoading = new MetroFramework.Controls.MetroProgressSpinner();
            ((System.ComponentModel.ISupportInitialize)(this.metroStyleManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // metroStyleManager1
            // 
            this.metroStyleManager1.Owner = this;
            // 
            // dfEmail
            // 
            this.dfEmail.Lines = new string[0];
            this.dfEmail.Location = new System.Drawing.Point(23, 80);
            this.dfEmail.MaxLength = 32767;
            this.dfEmail.Name = "dfEmail";
            this.dfEmail.PasswordChar = '\0';
            this.dfEmail.PromptText = "E-Mail-Adresse";
            this.dfEmail.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.dfEmail.SelectedText = "";
            this.dfEmail.Size = new System.Drawing.Size(393, 23);
            this.dfEmail.TabIndex = 2;
            this.dfEmail.Theme = MetroFramework.MetroThemeStyle.Dark;
            this.dfEmail.UseSelectable = true;
            this.dfEmail.Enter += new System.EventHandler(this.LogInEnter);
            // 
            // dfPassword
            // 
            this.dfPassword.Lines = new string[0];
            this.dfPassword.Location = new System.Drawing.Point(23, 109);
            this.dfPassword.MaxLength = 32767;
            this.dfPassword.Name = "dfPassword";
            this.dfPassword.PasswordChar = '●';
            this.dfPassword.PromptText = "Passwort";
            this.dfPassword.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.dfPassword.SelectedText = "";
            this.dfPassword.Size = new System.Drawing.Size(393, 23);
            this.dfPassword.TabIndex = 3;
            this.dfPassword.Theme = MetroFramework.MetroThemeStyle.Dark;
            this.dfPassword.UseSelectable = true;
            this.dfPassword.Enter += new System.EventHandler(this.LogInEnter);
            this.dfPassword.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dfPassword_KeyDown);
            // 
            // pbLogIn
            // 
            this.pbLogIn.Location = new System.Drawing.Point(299, 138);
            this.pbLogIn.Name = "pbLogIn";
            this.pbLogIn.Size = new System.Drawing.Size(117, 28);
            this.pbLogIn.TabIndex = 4;
            this.pbLogIn.Text = "Anmelden";
            this.pbLogIn.Theme = MetroFramework.MetroThemeStyle.Dark;
            this.pbLogIn.UseSelectable = true;
            this.pbLogIn.Click += new System.EventHandler(this.pbLogIn_Click);
            // 
            // lbCreateAccount
            // 
            this.lbCreateAccount.AutoSize = true;
            this.lbCreateAccount.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbCreateAccount.FontSize = MetroFramework.MetroLabelSize.Small;
            this.lbCreateAccount.ForeColor = System.Drawing.Color.DarkOrange;
            this.lbCreateAccount.Location = new System.Drawing.Point(23, 135);
            this.lbCreateAccount.Name = "lbCreateAccount";
            this.lbCreateAccount.Size = new System.Drawing.Size(92, 15);
            this.lbCreateAccount.TabIndex = 5;
            this.lbCreateAccount.Text = "Account erstellen";
            this.lbCreateAccount.Theme = MetroFramework.MetroThemeStyle.Dark;
            this.lbCreateAccount.UseCustomForeColor = true;
            this.lbCreateAccount.Click += new System.EventHandler(this.lbCreateAccount_Click);
            // 
            // lbLoginError
            // 
            this.lbLoginError.FontSize = MetroFramework.MetroLabelSize.Small;
            this.lbLoginError.ForeColor = System.Drawing.Color.Red;
            this.lbLoginError.Location = new System.Drawing.Point(23, 59);
            this.lbLoginError.Name = "lbLoginError";
            this.lbLoginError.Size = new System.Drawing.Size(402, 20);
            this.lbLoginError.TabIndex = 6;
            this.lbLoginError.Text = "Anmeldung fehlgeschlagen. Bitte überprüfen Sie Benutzernamen und Passwort!";
            this.lbLoginError.Theme = MetroFramework.MetroThemeStyle.Dark;
            this.lbLoginError.UseCustomForeColor = true;
            this.lbLoginError.Visible = false;
            this.lbLoginError.WrapToLine = true;
            // 
            // pbAbort
            // 
            this.pbAbort.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.pbAbort.Location = new System.Drawing.Point(-180, 138);
            this.pbAbort.Name = "pbAbort";
            this.pbAbort.Size = new System.Drawing.Size(91, 21);
            this.pbAbort.TabIndex = 7;
            this.pbAbort.Text = "Abort";
            this.pbAbort.UseSelectable = true;
            this.pbAbort.Click += new System.EventHandler(this.pbAbort_Click);
            // 
            // lbLostPassword
            // 
            this.lbLostPassword.AutoSize = true;
            this.lbLostPassword.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbLostPassword.FontSize = MetroFramework.MetroLabelSize.Small;
            this.lbLostPassword.ForeColor = System.Drawing.Color.DodgerBlue;
            this.lbLostPassword.Location = new System.Drawing.Point(314, 31);
            this.lbLostPassword.Name = "lbLostPassword";
            this.lbLostPassword.Size = new System.Drawing.Size(111, 15);
            this.lbLostPassword.TabIndex = 8;
            this.lbLostPassword.Text = "Passwort vergessen?";
            this.lbLostPassword.Theme = MetroFramework.MetroThemeStyle.Dark;
            this.lbLostPassword.UseCustomForeColor = true;
            this.lbLostPassword.Click += new System.EventHandler(this.lbLostPassword_Click);
            // 
            // lbVersion
            // 
            this.lbVersion.FontSize = MetroFramework.MetroLabelSize.Small;
            this.lbVersion.Location = new System.Drawing.Point(299, 169);
            this.lbVersion.Name = "lbVersion";
            this.lbVersion.Size = new System.Drawing.Size(117, 15);
            this.lbVersion.TabIndex = 9;
            this.lbVersion.Text = "V.2.5.0.0";
            this.lbVersion.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lbVersion.Theme = MetroFramework.MetroThemeStyle.Dark;
            // 
            // spinnerLoading
            // 
            this.spinnerLoading.Location = new System.Drawing.Point(273, 143);
            this.spinnerLoading.Maximum = 100;
            this.spinnerLoading.Name = "spinnerLoading";
            this.spinnerLoading.Size = new System.Drawing.Size(20, 19);
            this.spinnerLoading.TabIndex = 10;
            this.spinnerLoading.Theme = MetroFramework.MetroThemeStyle.Dark;
            this.spinnerLoading.UseSelectable = true;
            this.spinnerLoading.Visible = false;
            // 
            // frmLogInV2
            // 
            this.AcceptButton = this.pbLogIn;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.pbAbort;
            this.ClientSize = new System.Drawing.Size(440, 193);
            this.Controls.Add(this.spinnerLoading);
            this.Controls.Add(this.lbVersion);
            this.Controls.Add(this.lbLostPassword);
            this.Controls.Add(this.pbAbort);
            this.Controls.Add(this.lbLoginError);
            this.Controls.Add(this.lbCreateAccount);
            this.Controls.Add(this.pbLogIn);
            this.Controls.Add(this.dfPassword);
            this.Controls.Add(this.dfEmail);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmLogInV2";
            this.Resizable = false;
            this.ShadowType = MetroFramework.Forms.MetroFormShadowType.AeroShadow;
            this.Text = "smallDMS - Login";
            this.Theme = MetroFramework.MetroThemeStyle.Dark;
            this.Load += new System.EventHandler(this.frmLogInV2_Load);
            ((System.ComponentModel.ISupportInitialize)(this.metroStyleManager1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private MetroFramework.Components.MetroStyleManager metroStyleManager1;
        private MetroFramework.Controls.MetroTextBox dfEmail;
        private MetroFramework.Controls.MetroTextBox dfPassword;
        private MetroFramework.Controls.MetroButton pbLogIn;
        private MetroFramework.Controls.MetroLabel lbCreateAccount;
        private MetroFramework.Controls.MetroLabel lbLoginError;
        private MetroFramework.Controls.MetroButton pbAbort;
        private MetroFramework.Controls.MetroLabel lbLostPassword;
        private MetroFramework.Controls.MetroLabel lbVersion;
        private MetroFramework.Controls.MetroProgressSpinner spinnerLoading;
    }
}
