namespace Constancias_SIAE
{
    partial class FormEspecialesTesis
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormEspecialesTituloTramite));
            this.pictureBoxEspera = new System.Windows.Forms.PictureBox();
            this.crystalReportViewerEspecialestITULOtRAMITE = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
            this.timerEspera = new System.Windows.Forms.Timer(this.components);
            this.label1 = new System.Windows.Forms.Label();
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
            // crystalReportViewerEspecialestITULOtRAMITE
            // 
            this.crystalReportViewerEspecialestITULOtRAMITE.ActiveViewIndex = -1;
            this.crystalReportViewerEspecialestITULOtRAMITE.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.crystalReportViewerEspecialestITULOtRAMITE.Cursor = System.Windows.Forms.Cursors.Default;
            this.crystalReportViewerEspecialestITULOtRAMITE.Location = new System.Drawing.Point(36, 66);
            this.crystalReportViewerEspecialestITULOtRAMITE.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.crystalReportViewerEspecialestITULOtRAMITE.Name = "crystalReportViewerEspecialestITULOtRAMITE";
            this.crystalReportViewerEspecialestITULOtRAMITE.SelectionFormula = "";
            this.crystalReportViewerEspecialestITULOtRAMITE.ShowCloseButton = false;
            this.crystalReportViewerEspecialestITULOtRAMITE.ShowGotoPageButton = false;
            this.crystalReportViewerEspecialestITULOtRAMITE.ShowGroupTreeButton = false;
            this.crystalReportViewerEspecialestITULOtRAMITE.ShowLogo = false;
            this.crystalReportViewerEspecialestITULOtRAMITE.ShowParameterPanelButton = false;
            this.crystalReportViewerEspecialestITULOtRAMITE.ShowRefreshButton = false;
            this.crystalReportViewerEspecialestITULOtRAMITE.ShowTextSearchButton = false;
            this.crystalReportViewerEspecialestITULOtRAMITE.Size = new System.Drawing.Size(863, 505);
            this.crystalReportViewerEspecialestITULOtRAMITE.TabIndex = 21;
            this.crystalReportViewerEspecialestITULOtRAMITE.TabStop = false;
            this.crystalReportViewerEspecialestITULOtRAMITE.ToolPanelView = CrystalDecisions.Windows.Forms.ToolPanelViewType.None;
            this.crystalReportViewerEspecialestITULOtRAMITE.ViewTimeSelectionFormula = "";
            // 
            // timerEspera
            // 
            this.timerEspera.Interval = 20;
            this.timerEspera.Tick += new System.EventHandler(this.timerEspera_Tick);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Arial", 20.25F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(326, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(293, 32);
            this.label1.TabIndex = 24;
            this.label1.Text = "TESIS";
            // 
            // FormEspecialesTesis
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(224)))), ((int)(((byte)(235)))));
            this.ClientSize = new System.Drawing.Size(944, 601);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pictureBoxEspera);
            this.Controls.Add(this.crystalReportViewerEspecialestITULOtRAMITE);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.Black;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(950, 630);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(950, 630);
            this.Name = "FormEspecialesTituloTramite";
            this.Opacity = 0D;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "CONSTANCIAS";
            this.Load += new System.EventHandler(this.FormEspecialesTesis_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxEspera)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.PictureBox pictureBoxEspera;
        private CrystalDecisions.Windows.Forms.CrystalReportViewer crystalReportViewerEspecialestITULOtRAMITE;
        private System.Windows.Forms.Timer timerEspera;
        private System.Windows.Forms.Label label1;
    }
}
