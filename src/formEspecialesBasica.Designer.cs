using System.Windows.Forms;
namespace Constancias_SIAE
{
    partial class FormEspecialesBasica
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormEspecialesBasica));
            this.label1 = new System.Windows.Forms.Label();
            this.timerEspBasica = new System.Windows.Forms.Timer(this.components);
            this.pictureBoxEspera = new System.Windows.Forms.PictureBox();
            this.crystalReportViewerEspecialesBasica = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxEspera)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Arial", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(285, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(383, 32);
            this.label1.TabIndex = 0;
            this.label1.Text = "CONSTANCIA DEL ALUMNO";
            // 
            // timerEspBasica
            // 
            this.timerEspBasica.Interval = 20;
            this.timerEspBasica.Tick += new System.EventHandler(this.timerEspBasica_Tick);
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
            this.pictureBoxEspera.TabIndex = 19;
            this.pictureBoxEspera.TabStop = false;
            // 
            // crystalReportViewerEspecialesBasica
            // 
            this.crystalReportViewerEspecialesBasica.ActiveViewIndex = -1;
            this.crystalReportViewerEspecialesBasica.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.crystalReportViewerEspecialesBasica.Cursor = System.Windows.Forms.Cursors.Default;
            this.crystalReportViewerEspecialesBasica.Location = new System.Drawing.Point(37, 69);
            this.crystalReportViewerEspecialesBasica.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.crystalReportViewerEspecialesBasica.Name = "crystalReportViewerEspecialesBasica";
            this.crystalReportViewerEspecialesBasica.SelectionFormula = "";
            this.crystalReportViewerEspecialesBasica.ShowCloseButton = false;
            this.crystalReportViewerEspecialesBasica.ShowGotoPageButton = false;
            this.crystalReportViewerEspecialesBasica.ShowGroupTreeButton = false;
            this.crystalReportViewerEspecialesBasica.ShowLogo = false;
            this.crystalReportViewerEspecialesBasica.ShowParameterPanelButton = false;
            this.crystalReportViewerEspecialesBasica.ShowRefreshButton = false;
            this.crystalReportViewerEspecialesBasica.ShowTextSearchButton = false;
            this.crystalReportViewerEspecialesBasica.Size = new System.Drawing.Size(863, 505);
            this.crystalReportViewerEspecialesBasica.TabIndex = 18;
            this.crystalReportViewerEspecialesBasica.TabStop = false;
            this.crystalReportViewerEspecialesBasica.ToolPanelView = CrystalDecisions.Windows.Forms.ToolPanelViewType.None;
            this.crystalReportViewerEspecialesBasica.ViewTimeSelectionFormula = "";
            // 
            // FormEspecialesBasica
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(224)))), ((int)(((byte)(235)))));
            this.ClientSize = new System.Drawing.Size(934, 591);
            this.Controls.Add(this.pictureBoxEspera);
            this.Controls.Add(this.crystalReportViewerEspecialesBasica);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("Arial", 8.25F);
            this.ForeColor = System.Drawing.Color.Black;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(950, 630);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(950, 630);
            this.Name = "FormEspecialesBasica";
            this.Opacity = 0D;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "CONSTANCIAS";
            this.Load += new System.EventHandler(this.FormEspecialesBasica_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxEspera)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Timer timerEspBasica;
        private System.Windows.Forms.PictureBox pictureBoxEspera;
        private CrystalDecisions.Windows.Forms.CrystalReportViewer crystalReportViewerEspecialesBasica;
    }
}
