namespace Constancias_SIAE
{
    partial class FormEspecialesDescVac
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormEspecialesDescVac));
            this.pictureBoxEspera = new System.Windows.Forms.PictureBox();
            this.crystalReportViewerEspecialesDescVac = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
            this.label1 = new System.Windows.Forms.Label();
            this.timerEspera = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxEspera)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBoxEspera
            // 
            this.pictureBoxEspera.BackColor = System.Drawing.Color.White;
            this.pictureBoxEspera.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBoxEspera.Image = global::Constancias_SIAE.Properties.Resources.RELOJ;
            this.pictureBoxEspera.Location = new System.Drawing.Point(36, 66);
            this.pictureBoxEspera.Name = "pictureBoxEspera";
            this.pictureBoxEspera.Size = new System.Drawing.Size(863, 505);
            this.pictureBoxEspera.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBoxEspera.TabIndex = 22;
            this.pictureBoxEspera.TabStop = false;
            // 
            // crystalReportViewerEspecialesDescVac
            // 
            this.crystalReportViewerEspecialesDescVac.ActiveViewIndex = -1;
            this.crystalReportViewerEspecialesDescVac.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.crystalReportViewerEspecialesDescVac.Cursor = System.Windows.Forms.Cursors.Default;
            this.crystalReportViewerEspecialesDescVac.Location = new System.Drawing.Point(36, 66);
            this.crystalReportViewerEspecialesDescVac.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.crystalReportViewerEspecialesDescVac.Name = "crystalReportViewerEspecialesDescVac";
            this.crystalReportViewerEspecialesDescVac.SelectionFormula = "";
            this.crystalReportViewerEspecialesDescVac.ShowCloseButton = false;
            this.crystalReportViewerEspecialesDescVac.ShowGotoPageButton = false;
            this.crystalReportViewerEspecialesDescVac.ShowGroupTreeButton = false;
            this.crystalReportViewerEspecialesDescVac.ShowLogo = false;
            this.crystalReportViewerEspecialesDescVac.ShowParameterPanelButton = false;
            this.crystalReportViewerEspecialesDescVac.ShowRefreshButton = false;
            this.crystalReportViewerEspecialesDescVac.ShowTextSearchButton = false;
            this.crystalReportViewerEspecialesDescVac.Size = new System.Drawing.Size(863, 505);
            this.crystalReportViewerEspecialesDescVac.TabIndex = 21;
            this.crystalReportViewerEspecialesDescVac.TabStop = false;
            this.crystalReportViewerEspecialesDescVac.ToolPanelView = CrystalDecisions.Windows.Forms.ToolPanelViewType.None;
            this.crystalReportViewerEspecialesDescVac.ViewTimeSelectionFormula = "";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Arial", 20.25F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(280, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(375, 32);
            this.label1.TabIndex = 23;
            this.label1.Text = "DESCUENTO VACACIONAL";
            // 
            // timerEspera
            // 
            this.timerEspera.Interval = 20;
            this.timerEspera.Tick += new System.EventHandler(this.timerEspera_Tick);
            // 
            // FormEspecialesDescVac
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(224)))), ((int)(((byte)(235)))));
            this.ClientSize = new System.Drawing.Size(944, 601);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pictureBoxEspera);
            this.Controls.Add(this.crystalReportViewerEspecialesDescVac);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.Black;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(950, 630);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(950, 630);
            this.Name = "FormEspecialesDescVac";
            this.Opacity = 0D;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "CONSTANCIAS";
            this.Load += new System.EventHandler(this.FormEspecialesDescVac_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxEspera)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.PictureBox pictureBoxEspera;
        private CrystalDecisions.Windows.Forms.CrystalReportViewer crystalReportViewerEspecialesDescVac;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Timer timerEspera;
    }
}
