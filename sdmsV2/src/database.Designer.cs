namespace sdmsV2
{
    partial class database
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
            this.myToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.dfMySqlServer = new System.Windows.Forms.TextBox();
            this.lbServer = new System.Windows.Forms.Label();
            this.lbAddressName = new System.Windows.Forms.Label();
            this.lbDatabase = new System.Windows.Forms.Label();
            this.dfMySqlDatabase = new System.Windows.Forms.TextBox();
            this.dfMySqlUsername = new System.Windows.Forms.TextBox();
            this.dfMySqlPassword = new System.Windows.Forms.TextBox();
            this.lbUser = new System.Windows.Forms.Label();
            this.lbPassword = new System.Windows.Forms.Label();
            this.cbCreateDatabase = new System.Windows.Forms.CheckBox();
            this.rbNoDatabase = new System.Windows.Forms.RadioButton();
            this.rbMySQL = new System.Windows.Forms.RadioButton();
            this.label5 = new System.Windows.Forms.Label();
            this.accept = new System.Windows.Forms.Button();
            this.picLoading = new System.Windows.Forms.PictureBox();
            this.lbStatus = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.picLoading)).BeginInit();
            this.SuspendLayout();
            // 
            // dfMySqlServer
            // 
            this.dfMySqlServer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dfMySqlServer.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dfMySqlServer.Location = new System.Drawing.Point(173, 216);
            this.dfMySqlServer.Name = "dfMySqlServer";
            this.dfMySqlServer.Size = new System.Drawing.Size(247, 27);
            this.dfMySqlServer.TabIndex = 28;
            // 
            // lbServer
            // 
            this.lbServer.AutoSize = true;
            this.lbServer.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbServer.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.lbServer.Location = new System.Drawing.Point(51, 218);
            this.lbServer.Name = "lbServer";
            this.lbServer.Size = new System.Drawing.Size(50, 20);
            this.lbServer.TabIndex = 27;
            this.lbServer.Text = "Server";
            // 
            // lbAddressName
            // 
            this.lbAddressName.AutoSize = true;
            this.lbAddressName.Font = new System.Drawing.Font("Segoe UI", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbAddressName.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.lbAddressName.Location = new System.Drawing.Point(24, 27);
            this.lbAddressName.Margin = new System.Windows.Forms.Padding(15, 0, 3, 0);
            this.lbAddressName.Name = "lbAddressName";
            this.lbAddressName.Size = new System.Drawing.Size(114, 30);
            this.lbAddressName.TabIndex = 26;
            this.lbAddressName.Text = "Datenbank";
            this.lbAddressName.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // lbDatabase
            // 
            this.lbDatabase.AutoSize = true;
            this.lbDatabase.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbDatabase.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.lbDatabase.Location = new System.Drawing.Point(51, 251);
            this.lbDatabase.Name = "lbDatabase";
            this.lbDatabase.Size = new System.Drawing.Size(81, 20);
            this.lbDatabase.TabIndex = 31;
            this.lbDatabase.Text = "Datenbank";
            // 
            // dfMySqlDatabase
            // 
            this.dfMySqlDatabase.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dfMySqlDatabase.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dfMySqlDatabase.Location = new System.Drawing.Point(173, 249);
            this.dfMySqlDatabase.Name = "dfMySqlDatabase";
            this.dfMySqlDatabase.Size = new System.Drawing.Size(247, 27);
            this.dfMySqlDatabase.TabIndex = 32;
            // 
            // dfMySqlUsername
            // 
            this.dfMySqlUsername.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dfMySqlUsername.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dfMySqlUsername.Location = new System.Drawing.Point(173, 282);
            this.dfMySqlUsername.Name = "dfMySqlUsername";
            this.dfMySqlUsername.Size = new System.Drawing.Size(247, 27);
            this.dfMySqlUsername.TabIndex = 33;
            // 
            // dfMySqlPassword
            // 
            this.dfMySqlPassword.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dfMySqlPassword.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dfMySqlPassword.Location = new System.Drawing.Point(173, 315);
            this.dfMySqlPassword.Name = "dfMySqlPassword";
            this.dfMySqlPassword.PasswordChar = '■';
            this.dfMySqlPassword.Size = new System.Drawing.Size(247, 27);
            this.dfMySqlPassword.TabIndex = 34;
            // 
            // lbUser
            // 
            this.lbUser.AutoSize = true;
            this.lbUser.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbUser.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.lbUser.Location = new System.Drawing.Point(51, 284);
            this.lbUser.Name = "lbUser";
            this.lbUser.Size = new System.Drawing.Size(67, 20);
            this.lbUser.TabIndex = 35;
            this.lbUser.Text = "Benutzer";
            // 
            // lbPassword
            // 
            this.lbPassword.AutoSize = true;
            this.lbPassword.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbPassword.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.lbPassword.Location = new System.Drawing.Point(51, 317);
            this.lbPassword.Name = "lbPassword";
            this.lbPassword.Size = new System.Drawing.Size(72, 20);
            this.lbPassword.TabIndex = 36;
            this.lbPassword.Text = "Kennwort";
            // 
            // cbCreateDatabase
            // 
            this.cbCreateDatabase.Checked = true;
            this.cbCreateDatabase.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbCreateDatabase.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbCreateDatabase.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbCreateDatabase.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.cbCreateDatabase.Location = new System.Drawing.Point(173, 348);
            this.cbCreateDatabase.Name = "cbCreateDatabase";
            this.cbCreateDatabase.Size = new System.Drawing.Size(247, 30);
            this.cbCreateDatabase.TabIndex = 37;
            this.cbCreateDatabase.Text = "Datenbank und struktur anlegen (falls notwendig)";
            this.cbCreateDatabase.UseVisualStyleBackColor = true;
            this.cbCreateDatabase.Visible = false;
            // 
            // rbNoDatabase
            // 
            this.rbNoDatabase.AutoSize = true;
            this.rbNoDatabase.Checked = true;
            this.rbNoDatabase.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rbNoDatabase.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbNoDatabase.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.rbNoDatabase.Location = new System.Drawing.Point(29, 147);
            this.rbNoDatabase.Name = "rbNoDatabase";
            this.rbNoDatabase.Size = new System.Drawing.Size(243, 24);
            this.rbNoDatabase.TabIndex = 38;
            this.rbNoDatabase.TabStop = true;
            this.rbNoDatabase.Text = "lokale Ablage - keine Datenbank";
            this.rbNoDatabase.UseVisualStyleBackColor = true;
            this.rbNoDatabase.CheckedChanged += new System.EventHandler(this.rbNoDatabase_CheckedChanged);
            // 
            // rbMySQL
            // 
            this.rbMySQL.AutoSize = true;
            this.rbMySQL.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rbMySQL.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbMySQL.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.rbMySQL.Location = new System.Drawing.Point(29, 177);
            this.rbMySQL.Name = "rbMySQL";
            this.rbMySQL.Size = new System.Drawing.Size(150, 24);
            this.rbMySQL.TabIndex = 39;
            this.rbMySQL.Text = "MySQL-Datenbank";
            this.rbMySQL.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.label5.Location = new System.Drawing.Point(25, 67);
            this.label5.Margin = new System.Windows.Forms.Padding(15, 0, 3, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(395, 60);
            this.label5.TabIndex = 40;
            this.label5.Text = "Bitte legen Sie fest, ob für die smallDMS-Verwaltung, ein vorhandener MySQL-Server, oder eine lokal Ablage genutzt werden sollen. ";
            // 
            // accept
            // 
            this.accept.Location = new System.Drawing.Point(321, 3);
            this.accept.Name = "accept";
            this.accept.Size = new System.Drawing.Size(0, 0);
            this.accept.TabIndex = 42;
            this.accept.Text = "Accept-Button";
            this.accept.UseVisualStyleBackColor = true;
            this.accept.Click += new System.EventHandler(this.accept_Click);
            // 
            // picLoading
            // 
            this.picLoading.Image = global::sdmsV2.Properties.Resources.loading;
            this.picLoading.Location = new System.Drawing.Point(24, 407);
            this.picLoading.Name = "picLoading";
            this.picLoading.Size = new System.Drawing.Size(16, 16);
            this.picLoading.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picLoading.TabIndex = 49;
            this.picLoading.TabStop = false;
            this.picLoading.Visible = false;
            // 
            // lbStatus
            // 
            this.lbStatus.AutoSize = true;
            this.lbStatus.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.lbStatus.Location = new System.Drawing.Point(46, 408);
            this.lbStatus.Name = "lbStatus";
            this.lbStatus.Size = new System.Drawing.Size(38, 13);
            this.lbStatus.TabIndex = 48;
            this.lbStatus.Text = "label1";
            this.lbStatus.Visible = false;
            // 
            // database
            // 
            this.AcceptButton = this.accept;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(470, 435);
            this.Controls.Add(this.picLoading);
            this.Controls.Add(this.lbStatus);
            this.Controls.Add(this.accept);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.rbMySQL);
            this.Controls.Add(this.rbNoDatabase);
            this.Controls.Add(this.cbCreateDatabase);
            this.Controls.Add(this.lbPassword);
            this.Controls.Add(this.lbUser);
            this.Controls.Add(this.dfMySqlPassword);
            this.Controls.Add(this.dfMySqlUsername);
            this.Controls.Add(this.dfMySqlDatabase);
            this.Controls.Add(this.lbDatabase);
            this.Controls.Add(this.dfMySqlServer);
            this.Controls.Add(this.lbServer);
            this.Controls.Add(this.lbAddressName);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "database";
            this.Text = "welcomeScreen";
            ((System.ComponentModel.ISupportInitialize)(this.picLoading)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.ToolTip myToolTip;
        private System.Windows.Forms.TextBox dfMySqlServer;
        private System.Windows.Forms.Label lbServer;
        private System.Windows.Forms.Label lbAddressName;
        private System.Windows.Forms.Label lbDatabase;
        private System.Windows.Forms.TextBox dfMySqlDatabase;
        private System.Windows.Forms.TextBox dfMySqlUsername;
        private System.Windows.Forms.TextBox dfMySqlPassword;
        private System.Windows.Forms.Label lbUser;
        private System.Windows.Forms.Label lbPassword;
        private System.Windows.Forms.CheckBox cbCreateDatabase;
        private System.Windows.Forms.RadioButton rbNoDatabase;
        private System.Windows.Forms.RadioButton rbMySQL;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button accept;
        private System.Windows.Forms.PictureBox picLoading;
        private System.Windows.Forms.Label lbStatus;
    }
}
