using MetroFramework.Controls;

namespace sdmsV2
{
  partial class frmMainWindow
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMainWindow));
      this.metroPanel1 = new MetroFramework.Controls.MetroPanel();
      this.panelQuickSearch = new MetroFramework.Controls.MetroPanel();
      this.metroTextBox1 = new MetroFramework.Controls.MetroTextBox();
      this.pbQuickSearchBorder = new MetroFramework.Controls.MetroTile();
      this.metroLabel1 = new MetroFramework.Controls.MetroLabel();
      this.panelVersion = new MetroFramework.Controls.MetroPanel();
      this.lbVersion = new MetroFramework.Controls.MetroLabel();
      this.pbSettings = new MetroFramework.Controls.MetroTile();
      this.pbSearch = new MetroFramework.Controls.MetroTile();
      this.pbDocumentType = new MetroFramework.Controls.MetroTile();
      this.pbProject = new MetroFramework.Controls.MetroTile();
      this.pbAddress = new MetroFramework.Controls.MetroTile();
      this.pbNewDocument = new MetroFramework.Controls.MetroTile();
      this.panelContent = new MetroFramework.Controls.MetroPanel();
      this.metroPanel1.SuspendLayout();
      this.panelQuickSearch.SuspendLayout();
      this.panelVersion.SuspendLayout();
      this.SuspendLayout();
      // 
      // metroPanel1
      // 
      this.metroPanel1.Controls.Add(this.panelQuickSearch);
      this.metroPanel1.Controls.Add(this.panelVersion);
      this.metroPanel1.Controls.Add(this.pbSettings);
      this.metroPanel1.Controls.Add(this.pbSearch);
      this.metroPanel1.Controls.Add(this.pbDocumentType);
      this.metroPanel1.Controls.Add(this.pbProject);
      this.metroPanel1.Controls.Add(this.pbAddress);
      this.metroPanel1.Controls.Add(this.pbNewDocument);
      this.metroPanel1.Dock = System.Windows.Forms.DockStyle.Left;
      this.metroPanel1.HorizontalScrollbarBarColor = true;
      this.metroPanel1.HorizontalScrollbarHighlightOnWheel = false;
      this.metroPanel1.HorizontalScrollbarSize = 10;
      this.metroPanel1.Location = new System.Drawing.Point(20, 60);
      this.metroPanel1.Name = "metroPanel1";
      this.metroPanel1.Padding = new System.Windows.Forms.Padding(1);
      this.metroPanel1.Size = new System.Drawing.Size(208, 554);
      this.metroPanel1.TabIndex = 0;
      this.metroPanel1.VerticalScrollbarBarColor = true;
      this.metroPanel1.VerticalScrollbarHighlightOnWheel = false;
      this.metroPanel1.VerticalScrollbarSize = 10;
      // 
      // panelQuickSearch
      // 
      this.panelQuickSearch.Controls.Add(this.metroTextBox1);
      this.panelQuickSearch.Controls.Add(this.pbQuickSearchBorder);
      this.panelQuickSearch.Controls.Add(this.metroLabel1);
      this.panelQuickSearch.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.panelQuickSearch.HorizontalScrollbarBarColor = true;
      this.panelQuickSearch.HorizontalScrollbarHighlightOnWheel = false;
      this.panelQuickSearch.HorizontalScrollbarSize = 10;
      this.panelQuickSearch.Location = new System.Drawing.Point(1, 476);
      this.panelQuickSearch.Name = "panelQuickSearch";
      this.panelQuickSearch.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
      this.panelQuickSearch.Size = new System.Drawing.Size(206, 62);
      this.panelQuickSearch.TabIndex = 8;
      this.panelQuickSearch.VerticalScrollbarBarColor = true;
      this.panelQuickSearch.VerticalScrollbarHighlightOnWheel = false;
      this.panelQuickSearch.VerticalScrollbarSize = 10;
      // 
      // metroTextBox1
      // 
      this.metroTextBox1.Lines = new string[0];
      this.metroTextBox1.Location = new System.Drawing.Point(3, 29);
      this.metroTextBox1.MaxLength = 32767;
      this.metroTextBox1.Name = "metroTextBox1";
      this.metroTextBox1.PasswordChar = '\0';
      this.metroTextBox1.PromptText = "Suchbegriff...";
      this.metroTextBox1.ScrollBars = System.Windows.Forms.ScrollBars.None;
      this.metroTextBox1.SelectedText = "";
      this.metroTextBox1.Size = new System.Drawing.Size(200, 23);
      this.metroTextBox1.TabIndex = 4;
      this.metroTextBox1.UseSelectable = true;
      // 
      // pbQuickSearchBorder
      // 
      this.pbQuickSearchBorder.ActiveControl = null;
      this.pbQuickSearchBorder.Dock = System.Windows.Forms.DockStyle.Top;
      this.pbQuickSearchBorder.Location = new System.Drawing.Point(3, 23);
      this.pbQuickSearchBorder.Name = "pbQuickSearchBorder";
      this.pbQuickSearchBorder.Size = new System.Drawing.Size(200, 1);
      this.pbQuickSearchBorder.TabIndex = 3;
      this.pbQuickSearchBorder.UseSelectable = true;
      // 
      // metroLabel1
      // 
      this.metroLabel1.Dock = System.Windows.Forms.DockStyle.Top;
      this.metroLabel1.Location = new System.Drawing.Point(3, 0);
      this.metroLabel1.Name = "metroLabel1";
      this.metroLabel1.Size = new System.Drawing.Size(200, 23);
      this.metroLabel1.TabIndex = 2;
      this.metroLabel1.Text = "Quick-Search";
      // 
      // panelVersion
      // 
      this.panelVersion.Controls.Add(this.lbVersion);
      this.panelVersion.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.panelVersion.HorizontalScrollbarBarColor = true;
      this.panelVersion.HorizontalScrollbarHighlightOnWheel = false;
      this.panelVersion.HorizontalScrollbarSize = 10;
      this.panelVersion.Location = new System.Drawing.Point(1, 538);
      this.panelVersion.Name = "panelVersion";
      this.panelVersion.Size = new System.Drawing.Size(206, 15);
      this.panelVersion.TabIndex = 9;
      this.panelVersion.VerticalScrollbarBarColor = true;
      this.panelVersion.VerticalScrollbarHighlightOnWheel = false;
      this.panelVersion.VerticalScrollbarSize = 10;
      // 
      // lbVersion
      // 
      this.lbVersion.AutoSize = true;
      this.lbVersion.Dock = System.Windows.Forms.DockStyle.Right;
      this.lbVersion.FontSize = MetroFramework.MetroLabelSize.Small;
      this.lbVersion.Location = new System.Drawing.Point(156, 0);
      this.lbVersion.Name = "lbVersion";
      this.lbVersion.Size = new System.Drawing.Size(50, 15);
      this.lbVersion.TabIndex = 2;
      this.lbVersion.Text = "V.2.0.6.5";
      // 
      // pbSettings
      // 
      this.pbSettings.ActiveControl = null;
      this.pbSettings.Cursor = System.Windows.Forms.Cursors.Hand;
      this.pbSettings.Location = new System.Drawing.Point(3, 368);
      this.pbSettings.Name = "pbSettings";
      this.pbSettings.Size = new System.Drawing.Size(202, 71);
      this.pbSettings.TabIndex = 7;
      this.pbSettings.Text = "Einstellungen";
      this.pbSettings.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.pbSettings.TileImage = global::sdmsV2.Properties.Resources.appbar_settings;
      this.pbSettings.TileImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.pbSettings.UseSelectable = true;
      this.pbSettings.UseTileImage = true;
      // 
      // pbSearch
      // 
      this.pbSearch.ActiveControl = null;
      this.pbSearch.Cursor = System.Windows.Forms.Cursors.Hand;
      this.pbSearch.Location = new System.Drawing.Point(3, 295);
      this.pbSearch.Name = "pbSearch";
      this.pbSearch.Size = new System.Drawing.Size(202, 71);
      this.pbSearch.TabIndex = 6;
      this.pbSearch.Text = "Suche";
      this.pbSearch.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.pbSearch.TileImage = global::sdmsV2.Properties.Resources.appbar3;
      this.pbSearch.TileImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.pbSearch.UseSelectable = true;
      this.pbSearch.UseTileImage = true;
      // 
      // pbDocumentType
      // 
      this.pbDocumentType.ActiveControl = null;
      this.pbDocumentType.Cursor = System.Windows.Forms.Cursors.Hand;
      this.pbDocumentType.Location = new System.Drawing.Point(3, 222);
      this.pbDocumentType.Name = "pbDocumentType";
      this.pbDocumentType.Size = new System.Drawing.Size(202, 71);
      this.pbDocumentType.TabIndex = 5;
      this.pbDocumentType.Text = "Dokumententypen";
      this.pbDocumentType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.pbDocumentType.TileImage = global::sdmsV2.Properties.Resources.appbar_tag_label;
      this.pbDocumentType.TileImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.pbDocumentType.UseSelectable = true;
      this.pbDocumentType.UseTileImage = true;
      // 
      // pbProject
      // 
      this.pbProject.ActiveControl = null;
      this.pbProject.Cursor = System.Windows.Forms.Cursors.Hand;
      this.pbProject.Location = new System.Drawing.Point(3, 149);
      this.pbProject.Name = "pbProject";
      this.pbProject.Size = new System.Drawing.Size(202, 71);
      this.pbProject.TabIndex = 4;
      this.pbProject.Text = "Projekte";
      this.pbProject.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.pbProject.TileImage = global::sdmsV2.Properties.Resources.appbar_link;
      this.pbProject.TileImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.pbProject.UseSelectable = true;
      this.pbProject.UseTileImage = true;
      // 
      // pbAddress
      // 
      this.pbAddress.ActiveControl = null;
      this.pbAddress.Cursor = System.Windows.Forms.Cursors.Hand;
      this.pbAddress.Location = new System.Drawing.Point(3, 76);
      this.pbAddress.Name = "pbAddress";
      this.pbAddress.Size = new System.Drawing.Size(202, 71);
      this.pbAddress.TabIndex = 3;
      this.pbAddress.Text = "Adressen";
      this.pbAddress.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.pbAddress.TileImage = global::sdmsV2.Properties.Resources.appbar_home;
      this.pbAddress.TileImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.pbAddress.UseSelectable = true;
      this.pbAddress.UseTileImage = true;
      // 
      // pbNewDocument
      // 
      this.pbNewDocument.ActiveControl = null;
      this.pbNewDocument.Cursor = System.Windows.Forms.Cursors.Hand;
      this.pbNewDocument.Location = new System.Drawing.Point(3, 3);
      this.pbNewDocument.Name = "pbNewDocument";
      this.pbNewDocument.Size = new System.Drawing.Size(202, 71);
      this.pbNewDocument.TabIndex = 2;
      this.pbNewDocument.Text = "Neues Dokument";
      this.pbNewDocument.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.pbNewDocument.TileImage = global::sdmsV2.Properties.Resources.appbar_page;
      this.pbNewDocument.TileImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.pbNewDocument.UseSelectable = true;
      this.pbNewDocument.UseTileImage = true;
      this.pbNewDocument.Click += new System.EventHandler(this.pbNewDocument_Click);
      // 
      // panelContent
      // 
      this.panelContent.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panelContent.HorizontalScrollbarBarColor = true;
      this.panelContent.HorizontalScrollbarHighlightOnWheel = false;
      this.panelContent.HorizontalScrollbarSize = 10;
      this.panelContent.Location = new System.Drawing.Point(228, 60);
      this.panelContent.Name = "panelContent";
      this.panelContent.Size = new System.Drawing.Size(961, 554);
      this.panelContent.TabIndex = 2;
      this.panelContent.VerticalScrollbarBarColor = true;
      this.panelContent.VerticalScrollbarHighlightOnWheel = false;
      this.panelContent.VerticalScrollbarSize = 10;
      // 
      // frmMainWindow
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(1209, 634);
      this.Controls.Add(this.panelContent);
      this.Controls.Add(this.metroPanel1);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.Name = "frmMainWindow";
      this.ShadowType = MetroFramework.Forms.MetroFormShadowType.AeroShadow;
      this.Text = "smallDMS - keep it simple!";
      this.Load += new System.EventHandler(this.frmMainWindow_Load);
      this.metroPanel1.ResumeLayout(false);
      this.panelQuickSearch.ResumeLayout(false);
      this.panelVersion.ResumeLayout(false);
      this.panelVersion.PerformLayout();
      this.ResumeLayout(false);

    }

    #endregion

    private MetroPanel metroPanel1;
    private MetroTile pbNewDocument;
    private MetroTile pbAddress;
    private MetroTile pbProject;
    private MetroTile pbDocumentType;
    private MetroTile pbSettings;
    private MetroTile pbSearch;
    private MetroPanel panelQuickSearch;
    private MetroLabel metroLabel1;
    private MetroTile pbQuickSearchBorder;
    private MetroTextBox metroTextBox1;
    private MetroPanel panelVersion;
    private MetroLabel lbVersion;
    private MetroPanel panelContent;
  }
}
