namespace Constancias_SIAE
{
    partial class FormMEDInternadoSS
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMEDInternadoSS));
            this.textBoxTUTULO = new System.Windows.Forms.TextBox();
            this.pictureBoxEspera = new System.Windows.Forms.PictureBox();
            this.crystalReportViewerInternado = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
            this.timerInternado = new System.Windows.Forms.Timer(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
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
            this.textBoxTUTULO.TabIndex = 14;
            this.textBoxTUTULO.TabStop = false;
            this.textBoxTUTULO.Text = "CONSTANCIA DE INTERNADO";
            this.textBoxTUTULO.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxTUTULO.Enter += new System.EventHandler(this.textBoxTUTULO_Enter);
            // 
            // pictureBoxEspera
            // 
            this.pictureBoxEspera.BackColor = System.Drawing.Color.White;
            this.pictureBoxEspera.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBoxEspera.Image = global::Constancias_SIAE.Properties.Resources.RELOJ;
            this.pictureBoxEspera.Location = new System.Drawing.Point(37, 97);
            this.pictureBoxEspera.Name = "pictureBoxEspera";
            this.pictureBoxEspera.Size = new System.Drawing.Size(870, 505);
            this.pictureBoxEspera.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBoxEspera.TabIndex = 17;
            this.pictureBoxEspera.TabStop = false;
            // 
            // crystalReportViewerInternado
            // 
            this.crystalReportViewerInternado.ActiveViewIndex = -1;
            this.crystalReportViewerInternado.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.crystalReportViewerInternado.Cursor = System.Windows.Forms.Cursors.Default;
            this.crystalReportViewerInternado.Location = new System.Drawing.Point(37, 97);
            this.crystalReportViewerInternado.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.crystalReportViewerInternado.Name = "crystalReportViewerInternado";
            this.crystalReportViewerInternado.SelectionFormula = "";
            this.crystalReportViewerInternado.ShowCloseButton = false;
            this.crystalReportViewerInternado.ShowGotoPageButton = false;
            this.crystalReportViewerInternado.ShowGroupTreeButton = false;
            this.crystalReportViewerInternado.ShowLogo = false;
            this.crystalReportViewerInternado.ShowParameterPanelButton = false;
            this.crystalReportViewerInternado.ShowRefreshButton = false;
            this.crystalReportViewerInternado.ShowTextSearchButton = false;
            this.crystalReportViewerInternado.Size = new System.Drawing.Size(870, 505);
            this.crystalReportViewerInternado.TabIndex = 16;
            this.crystalReportViewerInternado.TabStop = false;
            this.crystalReportViewerInternado.ToolPanelView = CrystalDecisions.Windows.Forms.ToolPanelViewType.None;
            this.crystalReportViewerInternado.ViewTimeSelectionFormula = "";
            // 
            // timerInternado
            // 
            this.timerInternado.Interval = 20;
            this.timerInternado.Tick += new System.EventHandler(this.timerInternado_Tick);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.SlateGray;
            this.label1.Location = new System.Drawing.Point(145, 52);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(646, 16);
            this.label1.TabIndex = 20;
            this.label1.Text = "El nombre y cargo de la primer autoridad qie aparece en el encabezado, se refiere al titular de la Dependencia.";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.SlateGray;
            this.label2.Location = new System.Drawing.Point(211, 73);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(512, 16);
            this.label2.TabIndex = 21;
            this.label2.Text = "Dicho dato se puede modificar en el módulo para Captura de Plazas de Servicio Social.";
            // 
            // FormMEDInternadoSS
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(224)))), ((int)(((byte)(235)))));
            this.ClientSize = new System.Drawing.Size(934, 625);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pictureBoxEspera);
            this.Controls.Add(this.crystalReportViewerInternado);
            this.Controls.Add(this.textBoxTUTULO);
            this.Font = new System.Drawing.Font("Arial", 8.25F);
            this.ForeColor = System.Drawing.Color.Black;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormMEDInternadoSS";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "CONSTANCIAS";
            this.Load += new System.EventHandler(this.FormMEDInternado_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxEspera)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TextBox textBoxTUTULO;
        private System.Windows.Forms.PictureBox pictureBoxEspera;
        private CrystalDecisions.Windows.Forms.CrystalReportViewer crystalReportViewerInternado;
        private System.Windows.Forms.Timer timerInternado;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
    }
}
