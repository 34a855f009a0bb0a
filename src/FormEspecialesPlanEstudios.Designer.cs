using System.ComponentModel;
namespace Constancias_SIAE
{
    partial class FormEspecialesPlanEstudios
    {
        private System.ComponentModel.IContainer components = null;
        private Microsoft.Reporting.WinForms.ReportViewer reportViewerPlanEstudios;
        private System.Windows.Forms.BindingSource EspecialesPlanEstudiosBindingSource;
        private Constancias_SIAE.escolarDataSet escolarDataSet;
        private Constancias_SIAE.escolarDataSetTableAdapters.EspecialesPlanEstudiosTableAdapter EspecialesPlanEstudiosTableAdapter;
        private System.Windows.Forms.PictureBox pictureBoxEspera;
        private System.Windows.Forms.Timer timerEspBasica;
        private System.Windows.Forms.Label label1;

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
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource = new Microsoft.Reporting.WinForms.ReportDataSource();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Constancias_SIAE.FormEspecialesPlanEstudios));
            this.EspecialesPlanEstudiosBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.escolarDataSet = new Constancias_SIAE.escolarDataSet();
            this.reportViewerPlanEstudios = new Microsoft.Reporting.WinForms.ReportViewer();
            this.EspecialesPlanEstudiosTableAdapter = new Constancias_SIAE.escolarDataSetTableAdapters.EspecialesPlanEstudiosTableAdapter();
            this.pictureBoxEspera = new System.Windows.Forms.PictureBox();
            this.timerEspBasica = new System.Windows.Forms.Timer(this.components);
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.EspecialesPlanEstudiosBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.escolarDataSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxEspera)).BeginInit();
            this.SuspendLayout();
            // 
            // EspecialesPlanEstudiosBindingSource
            // 
            this.EspecialesPlanEstudiosBindingSource.DataMember = "EspecialesPlanEstudios";
            this.EspecialesPlanEstudiosBindingSource.DataSource = this.escolarDataSet;
            // 
            // escolarDataSet
            // 
            this.escolarDataSet.DataSetName = "escolarDataSet";
            this.escolarDataSet.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // reportViewerPlanEstudios
            // 
            reportDataSource.Name = "DataSet1";
            reportDataSource.Value = this.EspecialesPlanEstudiosBindingSource;
            this.reportViewerPlanEstudios.LocalReport.DataSources.Add(reportDataSource);
            this.reportViewerPlanEstudios.LocalReport.ReportEmbeddedResource = "Constancias_SIAE.ReportPlanEstudios.rdlc";
            this.reportViewerPlanEstudios.Location = new System.Drawing.Point(37, 74);
            this.reportViewerPlanEstudios.Name = "reportViewerPlanEstudios";
            this.reportViewerPlanEstudios.Size = new System.Drawing.Size(863, 505);
            this.reportViewerPlanEstudios.TabIndex = 0;
            // 
            // EspecialesPlanEstudiosTableAdapter
            // 
            this.EspecialesPlanEstudiosTableAdapter.ClearBeforeFill = true;
            // 
            // pictureBoxEspera
            // 
            this.pictureBoxEspera.BackColor = System.Drawing.Color.White;
            this.pictureBoxEspera.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBoxEspera.Image = global::Constancias_SIAE.Properties.Resources.RELOJ;
            this.pictureBoxEspera.Location = new System.Drawing.Point(37, 74);
            this.pictureBoxEspera.Name = "pictureBoxEspera";
            this.pictureBoxEspera.Size = new System.Drawing.Size(863, 505);
            this.pictureBoxEspera.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBoxEspera.TabIndex = 21;
            this.pictureBoxEspera.TabStop = false;
            // 
            // timerEspBasica
            // 
            this.timerEspBasica.Interval = 20;
            this.timerEspBasica.Tick += new System.EventHandler(this.timerEspBasica_Tick);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Arial", 20.25F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(112, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(720, 32);
            this.label1.TabIndex = 22;
            this.label1.Text = "CONSTANCIA DEL PLAN CURRICULAR DEL ALUMNO";
            // 
            // FormEspecialesPlanEstudios
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(224)))), ((int)(((byte)(235)))));
            this.ClientSize = new System.Drawing.Size(944, 601);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pictureBoxEspera);
            this.Controls.Add(this.reportViewerPlanEstudios);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.Black;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(950, 630);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(950, 630);
            this.Name = "FormEspecialesPlanEstudios";
            this.Opacity = 0;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "CONSTANCIAS";
            this.Load += new System.EventHandler(this.FormEspecialesPlanEstudios_Load);
            ((System.ComponentModel.ISupportInitialize)(this.EspecialesPlanEstudiosBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.escolarDataSet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxEspera)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
