using MetroFramework.Controls;
using MetroFramework.Forms;

namespace sdmsV2
{
    partial class DocumentProcess : MetroForm
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DocumentProcess));
            this.metroLabel1 = new MetroFramework.Controls.MetroLabel();
            this.lbCount = new MetroFramework.Controls.MetroLabel();
            this.metroLabel2 = new MetroFramework.Controls.MetroLabel();
            this.lbFileName = new MetroFramework.Controls.MetroLabel();
            this.metroProgressBar1 = new MetroFramework.Controls.MetroProgressBar();
            this.SuspendLayout();
            // 
            // metroLabel1
            // 
            this.metroLabel1.Location = new System.Drawing.Point(23, 60);
            this.metroLabel1.Name = "metroLabel1";
            this.metroLabel1.Size = new System.Drawing.Size(137, 23);
            this.metroLabel1.TabIndex = 0;
            this.metroLabel1.Text = "Status";
            // 
            // lbCount
            // 
            this.lbCount.FontWeight = MetroFramework.MetroLabelWeight.Regular;
            this.lbCount.Location = new System.Drawing.Point(166, 60);
            this.lbCount.Name = "lbCount";
            this.lbCount.Size = new System.Drawing.Size(137, 23);
            this.lbCount.TabIndex = 1;
            this.lbCount.Text = "0/1";
            // 
            // metroLabel2
            // 
            this.metroLabel2.Location = new System.Drawing.Point(23, 83);
            this.metroLabel2.Name = "metroLabel2";
            this.metroLabel2.Size = new System.Drawing.Size(137, 23);
            this.metroLabel2.TabIndex = 2;
            this.metroLabel2.Text = "Aktuelles Dokument";
            // 
            // lbFileName
            // 
            this.lbFileName.FontWeight = MetroFramework.MetroLabelWeight.Regular;
            this.lbFileName.Location = new System.Drawing.Point(166, 83);
            this.lbFileName.Name = "lbFileName";
            this.lbFileName.Size = new System.Drawing.Size(314, 23);
            this.lbFileName.TabIndex = 3;
            this.lbFileName.Text = "C:\\Programme\\Lorrevik\\Test.pdf";
            // 
            // metroProgressBar1
            // 
            this.metroProgressBar1.Location = new System.Drawing.Point(23, 109);
            this.metroProgressBar1.Name = "metroProgressBar1";
            this.metroProgressBar1.ProgressBarStyle = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.metroProgressBar1.Size = new System.Drawing.Size(457, 23);
            this.metroProgressBar1.TabIndex = 4;
            // 
            // DocumentProcess
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(503, 152);
            this.ControlBox = false;
            this.Controls.Add(this.metroProgressBar1);
            this.Controls.Add(this.lbFileName);
            this.Controls.Add(this.metroLabel2);
            this.Controls.Add(this.lbCount);
            this.Controls.Add(this.metroLabel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "DocumentProcess";
            this.Resizable = false;
            this.ShadowType = MetroFramework.Forms.MetroFormShadowType.AeroShadow;
            this.Style = MetroFramework.MetroColorStyle.Yellow;
            this.Text = "Dokument-Analyse";
            this.Load += new System.EventHandler(this.DocumentProcess_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private MetroLabel metroLabel1;
        private MetroLabel lbCount;
        private MetroLabel metroLabel2;
        private MetroLabel lbFileName;
        private MetroProgressBar metroProgressBar1;
    }
}
