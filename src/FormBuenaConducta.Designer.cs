namespace Constancias_SIAE
{
    partial class FormBuenaConducta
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormBuenaConducta));
            this.textBoxTUTULO = new System.Windows.Forms.TextBox();
            this.pictureBoxEspera = new System.Windows.Forms.PictureBox();
            this.crystalReportViewerBuenaConducta = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
            this.timerBuenaConducta = new System.Windows.Forms.Timer(this.components);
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
            this.textBoxTUTULO.TabIndex = 12;
            this.textBoxTUTULO.TabStop = false;
            this.textBoxTUTULO.Text = "CARTA DE BUENA CONDUCTA";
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
            this.pictureBoxEspera.Size = new System.Drawing.Size(870, 505);
            this.pictureBoxEspera.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBoxEspera.TabIndex = 15;
            this.pictureBoxEspera.TabStop = false;
            // 
            // crystalReportViewerBuenaConducta
            // 
            this.crystalReportViewerBuenaConducta.ActiveViewIndex = -1;
            this.crystalReportViewerBuenaConducta.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.crystalReportViewerBuenaConducta.Cursor = System.Windows.Forms.Cursors.Default;
            this.crystalReportViewerBuenaConducta.Location = new System.Drawing.Point(37, 69);
            this.crystalReportViewerBuenaConducta.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.crystalReportViewerBuenaConducta.Name = "crystalReportViewerBuenaConducta";
            this.crystalReportViewerBuenaConducta.SelectionFormula = "";
            this.crystalReportViewerBuenaConducta.ShowCloseButton = false;
            this.crystalReportViewerBuenaConducta.ShowGotoPageButton = false;
            this.crystalReportViewerBuenaConducta.ShowGroupTreeButton = false;
            this.crystalReportViewerBuenaConducta.ShowLogo = false;
            this.crystalReportViewerBuenaConducta.ShowParameterPanelButton = false;
            this.crystalReportViewerBuenaConducta.ShowRefreshButton = false;
            this.crystalReportViewerBuenaConducta.ShowTextSearchButton = false;
            this.crystalReportViewerBuenaConducta.Size = new System.Drawing.Size(870, 500);
            this.crystalReportViewerBuenaConducta.TabIndex = 14;
            this.crystalReportViewerBuenaConducta.TabStop = false;
            this.crystalReportViewerBuenaConducta.ToolPanelView = CrystalDecisions.Windows.Forms.ToolPanelViewType.None;
            this.crystalReportViewerBuenaConducta.ViewTimeSelectionFormula = "";
            // 
            // timerBuenaConducta
            // 
            this.timerBuenaConducta.Interval = 20;
            this.timerBuenaConducta.Tick += new System.EventHandler(this.timerBuenaConducta_Tick);
            // 
            // FormBuenaConducta
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(224)))), ((int)(((byte)(235)))));
            this.ClientSize = new System.Drawing.Size(934, 591);
            this.Controls.Add(this.pictureBoxEspera);
            this.Controls.Add(this.crystalReportViewerBuenaConducta);
            this.Controls.Add(this.textBoxTUTULO);
            this.Font = new System.Drawing.Font("Arial", 8.25F);
            this.ForeColor = System.Drawing.Color.Black;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(950, 630);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(950, 630);
            this.Name = "FormBuenaConducta";
            this.Opacity = 0D;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "CONSTANCIAS";
            this.Load += new System.EventHandler(this.FormBuenaConducta_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxEspera)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TextBox textBoxTUTULO;
        private System.Windows.Forms.PictureBox pictureBoxEspera;
        private CrystalDecisions.Windows.Forms.CrystalReportViewer crystalReportViewerBuenaConducta;
        private System.Windows.Forms.Timer timerBuenaConducta;
    }
}
