namespace Constancias_SIAE
{
    partial class FormBecaServicioSocial
    {
        /// <summary>
        /// Variable del diseñador requerida.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben eliminar; false en caso contrario, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormBecaServicioSocial));
            this.textBoxTUTULO = new System.Windows.Forms.TextBox();
            this.pictureBoxEspera = new System.Windows.Forms.PictureBox();
            this.crystalReportViewerServicioSocial = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
            this.timerSS = new System.Windows.Forms.Timer(this.components);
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
            this.textBoxTUTULO.Text = "BECA DE SERVICIO SOCIAL";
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
            // crystalReportViewerServicioSocial
            // 
            this.crystalReportViewerServicioSocial.ActiveViewIndex = -1;
            this.crystalReportViewerServicioSocial.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.crystalReportViewerServicioSocial.Cursor = System.Windows.Forms.Cursors.Default;
            this.crystalReportViewerServicioSocial.Location = new System.Drawing.Point(37, 69);
            this.crystalReportViewerServicioSocial.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.crystalReportViewerServicioSocial.Name = "crystalReportViewerServicioSocial";
            this.crystalReportViewerServicioSocial.SelectionFormula = "";
            this.crystalReportViewerServicioSocial.ShowCloseButton = false;
            this.crystalReportViewerServicioSocial.ShowGotoPageButton = false;
            this.crystalReportViewerServicioSocial.ShowGroupTreeButton = false;
            this.crystalReportViewerServicioSocial.ShowLogo = false;
            this.crystalReportViewerServicioSocial.ShowParameterPanelButton = false;
            this.crystalReportViewerServicioSocial.ShowRefreshButton = false;
            this.crystalReportViewerServicioSocial.ShowTextSearchButton = false;
            this.crystalReportViewerServicioSocial.Size = new System.Drawing.Size(863, 505);
            this.crystalReportViewerServicioSocial.TabIndex = 16;
            this.crystalReportViewerServicioSocial.TabStop = false;
            this.crystalReportViewerServicioSocial.ToolPanelView = CrystalDecisions.Windows.Forms.ToolPanelViewType.None;
            this.crystalReportViewerServicioSocial.ViewTimeSelectionFormula = "";
            // 
            // timerSS
            // 
            this.timerSS.Interval = 10;
            this.timerSS.Tick += new System.EventHandler(this.timerSS_Tick);
            // 
            // FormBecaServicioSocial
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(224)))), ((int)(((byte)(235)))));
            this.ClientSize = new System.Drawing.Size(934, 591);
            this.Controls.Add(this.pictureBoxEspera);
            this.Controls.Add(this.crystalReportViewerServicioSocial);
            this.Controls.Add(this.textBoxTUTULO);
            this.Font = new System.Drawing.Font("Arial", 8.25F);
            this.ForeColor = System.Drawing.Color.Black;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(950, 630);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(950, 630);
            this.Name = "FormBecaServicioSocial";
            this.Opacity = 0D;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "CONSTANCIAS";
            this.Load += new System.EventHandler(this.FormBecaServicioSocial_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxEspera)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox textBoxTUTULO;
        private System.Windows.Forms.PictureBox pictureBoxEspera;
        private CrystalDecisions.Windows.Forms.CrystalReportViewer crystalReportViewerServicioSocial;
        private System.Windows.Forms.Timer timerSS;
    }
}
