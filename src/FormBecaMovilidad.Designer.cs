namespace Constancias_SIAE
{
    partial class FormBecaMovilidad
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormBecaMovilidad));
            this.textBoxTUTULO = new System.Windows.Forms.TextBox();
            this.pictureBoxEspera = new System.Windows.Forms.PictureBox();
            this.crystalReportViewerMovilidad = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
            this.timerMovilidad = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxEspera)).BeginInit();
            this.SuspendLayout();
            // 
            // textBoxTUTULO
            // 
            this.textBoxTUTULO.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(224)))), ((int)(((byte)(235)))));
            this.textBoxTUTULO.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxTUTULO.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.textBoxTUTULO.Font = new System.Drawing.Font("Arial", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxTUTULO.ForeColor = System.Drawing.Color.Black;
            this.textBoxTUTULO.Location = new System.Drawing.Point(12, 17);
            this.textBoxTUTULO.Name = "textBoxTUTULO";
            this.textBoxTUTULO.Size = new System.Drawing.Size(920, 32);
            this.textBoxTUTULO.TabIndex = 13;
            this.textBoxTUTULO.TabStop = false;
            this.textBoxTUTULO.Text = "BECA DE MOVILIDAD";
            this.textBoxTUTULO.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxTUTULO.Enter += new System.EventHandler(this.textBoxTUTULO_Enter);
            // 
            // pictureBoxEspera
            // 
            this.pictureBoxEspera.BackColor = System.Drawing.Color.White;
            this.pictureBoxEspera.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBoxEspera.Image = global::Constancias_SIAE.Properties.Resources.RELOJ;
            this.pictureBoxEspera.Location = new System.Drawing.Point(37, 69);
            this.pictureBoxEspera.Name = "pictureBoxEspera";
            this.pictureBoxEspera.Size = new System.Drawing.Size(863, 505);
            this.pictureBoxEspera.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBoxEspera.TabIndex = 17;
            this.pictureBoxEspera.TabStop = false;
            // 
            // crystalReportViewerMovilidad
            // 
            this.crystalReportViewerMovilidad.ActiveViewIndex = -1;
            this.crystalReportViewerMovilidad.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.crystalReportViewerMovilidad.Cursor = System.Windows.Forms.Cursors.Default;
            this.crystalReportViewerMovilidad.Location = new System.Drawing.Point(37, 69);
            this.crystalReportViewerMovilidad.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.crystalReportViewerMovilidad.Name = "crystalReportViewerMovilidad";
            this.crystalReportViewerMovilidad.SelectionFormula = "";
            this.crystalReportViewerMovilidad.ShowCloseButton = false;
            this.crystalReportViewerMovilidad.ShowGotoPageButton = false;
            this.crystalReportViewerMovilidad.ShowGroupTreeButton = false;
            this.crystalReportViewerMovilidad.ShowLogo = false;
            this.crystalReportViewerMovilidad.ShowParameterPanelButton = false;
            this.crystalReportViewerMovilidad.ShowRefreshButton = false;
            this.crystalReportViewerMovilidad.ShowTextSearchButton = false;
            this.crystalReportViewerMovilidad.Size = new System.Drawing.Size(863, 505);
            this.crystalReportViewerMovilidad.TabIndex = 16;
            this.crystalReportViewerMovilidad.TabStop = false;
            this.crystalReportViewerMovilidad.ToolPanelView = CrystalDecisions.Windows.Forms.ToolPanelViewType.None;
            this.crystalReportViewerMovilidad.ViewTimeSelectionFormula = "";
            // 
            // timerMovilidad
            // 
            this.timerMovilidad.Interval = 20;
            this.timerMovilidad.Tick += new System.EventHandler(this.timerMovilidad_Tick);
            // 
            // FormBecaMovilidad
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(224)))), ((int)(((byte)(235)))));
            this.ClientSize = new System.Drawing.Size(934, 591);
            this.Controls.Add(this.pictureBoxEspera);
            this.Controls.Add(this.crystalReportViewerMovilidad);
            this.Controls.Add(this.textBoxTUTULO);
            this.Font = new System.Drawing.Font("Arial", 8.25F);
            this.ForeColor = System.Drawing.Color.Black;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(950, 630);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(950, 630);
            this.Name = "FormBecaMovilidad";
            this.Opacity = 0D;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "CONSTANCIAS";
            this.Load += new System.EventHandler(this.FormBecaMovilidad_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxEspera)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TextBox textBoxTUTULO;
        private System.Windows.Forms.PictureBox pictureBoxEspera;
        private CrystalDecisions.Windows.Forms.CrystalReportViewer crystalReportViewerMovilidad;
        private System.Windows.Forms.Timer timerMovilidad;
    }
}
