/*
 * Fills a read-only grid with every address from DataProvider.AddressGet, one row per address in
 * the order delivered, each time the control loads. Each row's Tag holds its cAddress object. The
 * designer section builds six columns, and their order must match the order of the values passed
 * to Rows.Add.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace sdmsV2
{
    /// <summary>
    /// Lists all addresses of the database, sorted by name as DataProvider delivers them.
    /// </summary>
    public class AddressList : UserControl
    {
        public AddressList()
        {
            InitializeComponent();
        }

        private void AddressList_Load(object sender, EventArgs e)
        {
            try
            {
                // Clearing first means a repeated load replaces the rows instead of adding every
                // address a second time.
                gridAddress.Rows.Clear();

                List<cAddress> addresses = DataProvider.AddressGet();
                foreach (cAddress address in addresses)
                {
                    // Cells fill by position, so the values must follow the AddRange order: Name,
                    // Street, PostCode, Location, Telephone, Email.
                    int rowIndex = gridAddress.Rows.Add(address.Name, address.Street, address.PostCode, address.Location, address.Telephone, address.Email);
                    gridAddress.Rows[rowIndex].Tag = address;
                }
            }
            catch (Exception ex)
            {
                // Rows added before the failure stay in the grid; the exception is only logged and
                // not shown.
                Log.Error(this, "AddressList.AddressList_Load", ex);
            }
        }

        #region Designer

        private IContainer components = null;
        private MetroGridV2 gridAddress;
        private DataGridViewTextBoxColumn colName;
        private DataGridViewTextBoxColumn colStreet;
        private DataGridViewTextBoxColumn colPostCode;
        private DataGridViewTextBoxColumn colLocation;
        private DataGridViewTextBoxColumn colTelephone;
        private DataGridViewTextBoxColumn colEmail;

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
            DataGridViewCellStyle headerStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle cellStyle = new DataGridViewCellStyle();
            this.gridAddress = new MetroGridV2();
            this.colName = new DataGridViewTextBoxColumn();
            this.colStreet = new DataGridViewTextBoxColumn();
            this.colPostCode = new DataGridViewTextBoxColumn();
            this.colLocation = new DataGridViewTextBoxColumn();
            this.colTelephone = new DataGridViewTextBoxColumn();
            this.colEmail = new DataGridViewTextBoxColumn();
            ((ISupportInitialize)(this.gridAddress)).BeginInit();
            this.SuspendLayout();
            // 
            // gridAddress
            // 
            this.gridAddress.AllowUserToAddRows = false;
            this.gridAddress.AllowUserToDeleteRows = false;
            this.gridAddress.AllowUserToResizeRows = false;
            this.gridAddress.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.gridAddress.BackgroundColor = Color.FromArgb(255, 255, 255);
            this.gridAddress.BorderStyle = BorderStyle.None;
            this.gridAddress.CellBorderStyle = DataGridViewCellBorderStyle.None;
            this.gridAddress.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            headerStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            headerStyle.BackColor = Color.FromArgb(0, 174, 219);
            headerStyle.Font = new Font("Segoe UI", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
            headerStyle.ForeColor = Color.FromArgb(255, 255, 255);
            headerStyle.SelectionBackColor = Color.FromArgb(0, 198, 247);
            headerStyle.SelectionForeColor = Color.FromArgb(17, 17, 17);
            headerStyle.WrapMode = DataGridViewTriState.True;
            this.gridAddress.ColumnHeadersDefaultCellStyle = headerStyle;
            this.gridAddress.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridAddress.Columns.AddRange(new DataGridViewColumn[] {
                this.colName,
                this.colStreet,
                this.colPostCode,
                this.colLocation,
                this.colTelephone,
                this.colEmail});
            cellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            cellStyle.BackColor = Color.FromArgb(255, 255, 255);
            cellStyle.Font = new Font("Segoe UI", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
            cellStyle.ForeColor = Color.FromArgb(136, 136, 136);
            cellStyle.SelectionBackColor = Color.FromArgb(0, 198, 247);
            cellStyle.SelectionForeColor = Color.FromArgb(17, 17, 17);
            cellStyle.WrapMode = DataGridViewTriState.False;
            this.gridAddress.DefaultCellStyle = cellStyle;
            this.gridAddress.Dock = DockStyle.Fill;
            this.gridAddress.EnableHeadersVisualStyles = false;
            this.gridAddress.GridColor = Color.FromArgb(255, 255, 255);
            this.gridAddress.Location = new Point(0, 0);
            this.gridAddress.MultiSelect = false;
            this.gridAddress.Name = "gridAddress";
            this.gridAddress.ReadOnly = true;
            this.gridAddress.RowHeadersVisible = false;
            this.gridAddress.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.gridAddress.Size = new Size(961, 554);
            this.gridAddress.TabIndex = 0;
            // 
            // colName
            // 
            this.colName.FillWeight = 160F;
            this.colName.HeaderText = "Name";
            this.colName.Name = "colName";
            this.colName.ReadOnly = true;
            // 
            // colStreet
            // 
            this.colStreet.FillWeight = 130F;
            this.colStreet.HeaderText = "Straße";
            this.colStreet.Name = "colStreet";
            this.colStreet.ReadOnly = true;
            // 
            // colPostCode
            // 
            this.colPostCode.FillWeight = 50F;
            this.colPostCode.HeaderText = "PLZ";
            this.colPostCode.Name = "colPostCode";
            this.colPostCode.ReadOnly = true;
            // 
            // colLocation
            // 
            this.colLocation.HeaderText = "Ort";
            this.colLocation.Name = "colLocation";
            this.colLocation.ReadOnly = true;
            // 
            // colTelephone
            // 
            this.colTelephone.HeaderText = "Telefon";
            this.colTelephone.Name = "colTelephone";
            this.colTelephone.ReadOnly = true;
            // 
            // colEmail
            // 
            this.colEmail.FillWeight = 130F;
            this.colEmail.HeaderText = "E-Mail";
            this.colEmail.Name = "colEmail";
            this.colEmail.ReadOnly = true;
            // 
            // AddressList
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.Controls.Add(this.gridAddress);
            this.Name = "AddressList";
            this.Size = new Size(961, 554);
            this.Load += new EventHandler(this.AddressList_Load);
            ((ISupportInitialize)(this.gridAddress)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
