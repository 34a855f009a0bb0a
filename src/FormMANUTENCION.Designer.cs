namespace Constancias_SIAE
{
    partial class FormMANUTENCION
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMANUTENCION));
            this.crystalReportViewerCertificadoPronabe = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
            this.escolarDataSet = new Constancias_SIAE.escolarDataSet();
            this.pRONABEcicloActualBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.pRONABE_cicloActualTableAdapter = new Constancias_SIAE.escolarDataSetTableAdapters.PRONABE_cicloActualTableAdapter();
            this.pRONABEanosEscolaresBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.pRONABE_anosEscolaresTableAdapter = new Constancias_SIAE.escolarDataSetTableAdapters.PRONABE_anosEscolaresTableAdapter();
            this.pRONABEDatosAlumnoBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.pRONABE_DatosAlumnoTableAdapter = new Constancias_SIAE.escolarDataSetTableAdapters.PRONABE_DatosAlumnoTableAdapter();
            this.pRONABEvalidacionBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.pRONABE_validacionTableAdapter = new Constancias_SIAE.escolarDataSetTableAdapters.PRONABE_validacionTableAdapter();
            this.textBoxTUTULO = new System.Windows.Forms.TextBox();
            this.pictureBoxEspera = new System.Windows.Forms.PictureBox();
            this.timerCarga = new System.Windows.Forms.Timer(this.components);
            this.timerEsperaTerminada = new System.Windows.Forms.Timer(this.components);
            this.facultadBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.facultadTableAdapter = new Constancias_SIAE.escolarDataSetTableAdapters.FacultadTableAdapter();
            this.comboBoxUSANDO_PROMEDIO = new System.Windows.Forms.ComboBox();
            this.textBoxUSANDO_PROMEDIO = new System.Windows.Forms.TextBox();
            this.labelPromedio = new System.Windows.Forms.Label();
            this.fechasCicloEscolarActualBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.fechasCicloEscolarActualTableAdapter = new Constancias_SIAE.escolarDataSetTableAdapters.FechasCicloEscolarActualTableAdapter();
            this.datosAlumnoBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.datosAlumnoTableAdapter = new Constancias_SIAE.escolarDataSetTableAdapters.DatosAlumnoTableAdapter();
            this.constanciasFoliosBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.constanciasFoliosTableAdapter = new Constancias_SIAE.escolarDataSetTableAdapters.ConstanciasFoliosTableAdapter();
            this.buttonImprimir = new System.Windows.Forms.Button();
            this.panelPromedio = new System.Windows.Forms.Panel();
            this.timerCerrar = new System.Windows.Forms.Timer(this.components);
            this.pRONABEanosEscolares2BindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.pRONABE_anosEscolares2TableAdapter = new Constancias_SIAE.escolarDataSetTableAdapters.PRONABE_anosEscolares2TableAdapter();
            this.timerMensaje = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.escolarDataSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pRONABEcicloActualBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pRONABEanosEscolaresBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pRONABEDatosAlumnoBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pRONABEvalidacionBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxEspera)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.facultadBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fechasCicloEscolarActualBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.datosAlumnoBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.constanciasFoliosBindingSource)).BeginInit();
            this.panelPromedio.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pRONABEanosEscolares2BindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // crystalReportViewerCertificadoPronabe
            // 
            this.crystalReportViewerCertificadoPronabe.ActiveViewIndex = -1;
            this.crystalReportViewerCertificadoPronabe.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.crystalReportViewerCertificadoPronabe.Cursor = System.Windows.Forms.Cursors.Default;
            this.crystalReportViewerCertificadoPronabe.Location = new System.Drawing.Point(37, 101);
            this.crystalReportViewerCertificadoPronabe.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.crystalReportViewerCertificadoPronabe.Name = "crystalReportViewerCertificadoPronabe";
            this.crystalReportViewerCertificadoPronabe.SelectionFormula = "";
            this.crystalReportViewerCertificadoPronabe.ShowCloseButton = false;
            this.crystalReportViewerCertificadoPronabe.ShowGotoPageButton = false;
            this.crystalReportViewerCertificadoPronabe.ShowGroupTreeButton = false;
            this.crystalReportViewerCertificadoPronabe.ShowLogo = false;
            this.crystalReportViewerCertificadoPronabe.ShowParameterPanelButton = false;
            this.crystalReportViewerCertificadoPronabe.ShowPrintButton = false;
            this.crystalReportViewerCertificadoPronabe.ShowRefreshButton = false;
            this.crystalReportViewerCertificadoPronabe.ShowTextSearchButton = false;
            this.crystalReportViewerCertificadoPronabe.Size = new System.Drawing.Size(870, 473);
            this.crystalReportViewerCertificadoPronabe.TabIndex = 1;
            this.crystalReportViewerCertificadoPronabe.TabStop = false;
            this.crystalReportViewerCertificadoPronabe.ToolPanelView = CrystalDecisions.Windows.Forms.ToolPanelViewType.None;
            this.crystalReportViewerCertificadoPronabe.ViewTimeSelectionFormula = "";
            // 
            // escolarDataSet
            // 
            this.escolarDataSet.DataSetName = "escolarDataSet";
            this.escolarDataSet.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // pRONABEcicloActualBindingSource
            // 
            this.pRONABEcicloActualBindingSource.DataMember = "PRONABE_cicloActual";
            this.pRONABEcicloActualBindingSource.DataSource = this.escolarDataSet;
            // 
            // pRONABE_cicloActualTableAdapter
            // 
            this.pRONABE_cicloActualTableAdapter.ClearBeforeFill = true;
            // 
            // pRONABEanosEscolaresBindingSource
            // 
            this.pRONABEanosEscolaresBindingSource.DataMember = "PRONABE_anosEscolares";
            this.pRONABEanosEscolaresBindingSource.DataSource = this.escolarDataSet;
            // 
            // pRONABE_anosEscolaresTableAdapter
            // 
            this.pRONABE_anosEscolaresTableAdapter.ClearBeforeFill = true;
            // 
            // pRONABEDatosAlumnoBindingSource
            // 
            this.pRONABEDatosAlumnoBindingSource.DataMember = "PRONABE_DatosAlumno";
            this.pRONABEDatosAlumnoBindingSource.DataSource = this.escolarDataSet;
            // 
            // pRONABE_DatosAlumnoTableAdapter
            // 
            this.pRONABE_DatosAlumnoTableAdapter.ClearBeforeFill = true;
            // 
            // pRONABEvalidacionBindingSource
            // 
            this.pRONABEvalidacionBindingSource.DataMember = "PRONABE_validacion";
            this.pRONABEvalidacionBindingSource.DataSource = this.escolarDataSet;
            // 
            // pRONABE_validacionTableAdapter
            // 
            this.pRONABE_validacionTableAdapter.ClearBeforeFill = true;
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
            this.textBoxTUTULO.ReadOnly = true;
            this.textBoxTUTULO.Size = new System.Drawing.Size(920, 32);
            this.textBoxTUTULO.TabIndex = 10;
            this.textBoxTUTULO.TabStop = false;
            this.textBoxTUTULO.Text = "MANUTENCIÓN";
            this.textBoxTUTULO.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxTUTULO.Enter += new System.EventHandler(this.textBoxTUTULO_Enter);
            // 
            // pictureBoxEspera
            // 
            this.pictureBoxEspera.BackColor = System.Drawing.Color.White;
            this.pictureBoxEspera.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBoxEspera.Image = global::Constancias_SIAE.Properties.Resources.RELOJ;
            this.pictureBoxEspera.Location = new System.Drawing.Point(37, 101);
            this.pictureBoxEspera.Name = "pictureBoxEspera";
            this.pictureBoxEspera.Size = new System.Drawing.Size(870, 473);
            this.pictureBoxEspera.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBoxEspera.TabIndex = 11;
            this.pictureBoxEspera.TabStop = false;
            // 
            // timerCarga
            // 
            this.timerCarga.Interval = 20;
            this.timerCarga.Tick += new System.EventHandler(this.timerCarga_Tick);
            // 
            // timerEsperaTerminada
            // 
            this.timerEsperaTerminada.Interval = 200;
            this.timerEsperaTerminada.Tick += new System.EventHandler(this.timerEsperaTerminada_Tick);
            // 
            // facultadBindingSource
            // 
            this.facultadBindingSource.DataMember = "Facultad";
            this.facultadBindingSource.DataSource = this.escolarDataSet;
            // 
            // facultadTableAdapter
            // 
            this.facultadTableAdapter.ClearBeforeFill = true;
            // 
            // comboBoxUSANDO_PROMEDIO
            // 
            this.comboBoxUSANDO_PROMEDIO.BackColor = System.Drawing.Color.White;
            this.comboBoxUSANDO_PROMEDIO.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxUSANDO_PROMEDIO.ForeColor = System.Drawing.Color.Black;
            this.comboBoxUSANDO_PROMEDIO.FormattingEnabled = true;
            this.comboBoxUSANDO_PROMEDIO.Items.AddRange(new object[] {
            "General",
            "Ciclo Escolar",
            "Ambos"});
            this.comboBoxUSANDO_PROMEDIO.Location = new System.Drawing.Point(124, 7);
            this.comboBoxUSANDO_PROMEDIO.Name = "comboBoxUSANDO_PROMEDIO";
            this.comboBoxUSANDO_PROMEDIO.Size = new System.Drawing.Size(121, 23);
            this.comboBoxUSANDO_PROMEDIO.TabIndex = 12;
            this.comboBoxUSANDO_PROMEDIO.TabStop = false;
            this.comboBoxUSANDO_PROMEDIO.SelectedIndexChanged += new System.EventHandler(this.comboBoxUSANDO_PROMEDIO_SelectedIndexChanged);
            // 
            // textBoxUSANDO_PROMEDIO
            // 
            this.textBoxUSANDO_PROMEDIO.BackColor = System.Drawing.Color.White;
            this.textBoxUSANDO_PROMEDIO.ForeColor = System.Drawing.Color.Black;
            this.textBoxUSANDO_PROMEDIO.Location = new System.Drawing.Point(124, 7);
            this.textBoxUSANDO_PROMEDIO.Name = "textBoxUSANDO_PROMEDIO";
            this.textBoxUSANDO_PROMEDIO.ReadOnly = true;
            this.textBoxUSANDO_PROMEDIO.Size = new System.Drawing.Size(104, 22);
            this.textBoxUSANDO_PROMEDIO.TabIndex = 13;
            this.textBoxUSANDO_PROMEDIO.TabStop = false;
            this.textBoxUSANDO_PROMEDIO.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // labelPromedio
            // 
            this.labelPromedio.AutoSize = true;
            this.labelPromedio.Location = new System.Drawing.Point(9, 10);
            this.labelPromedio.Name = "labelPromedio";
            this.labelPromedio.Size = new System.Drawing.Size(109, 16);
            this.labelPromedio.TabIndex = 14;
            this.labelPromedio.Text = "Usando promedio";
            // 
            // fechasCicloEscolarActualBindingSource
            // 
            this.fechasCicloEscolarActualBindingSource.DataMember = "FechasCicloEscolarActual";
            this.fechasCicloEscolarActualBindingSource.DataSource = this.escolarDataSet;
            // 
            // fechasCicloEscolarActualTableAdapter
            // 
            this.fechasCicloEscolarActualTableAdapter.ClearBeforeFill = true;
            // 
            // datosAlumnoBindingSource
            // 
            this.datosAlumnoBindingSource.DataMember = "DatosAlumno";
            this.datosAlumnoBindingSource.DataSource = this.escolarDataSet;
            // 
            // datosAlumnoTableAdapter
            // 
            this.datosAlumnoTableAdapter.ClearBeforeFill = true;
            // 
            // constanciasFoliosBindingSource
            // 
            this.constanciasFoliosBindingSource.DataMember = "ConstanciasFolios";
            this.constanciasFoliosBindingSource.DataSource = this.escolarDataSet;
            // 
            // constanciasFoliosTableAdapter
            // 
            this.constanciasFoliosTableAdapter.ClearBeforeFill = true;
            // 
            // buttonImprimir
            // 
            this.buttonImprimir.Location = new System.Drawing.Point(794, 105);
            this.buttonImprimir.Name = "buttonImprimir";
            this.buttonImprimir.Size = new System.Drawing.Size(75, 23);
            this.buttonImprimir.TabIndex = 15;
            this.buttonImprimir.TabStop = false;
            this.buttonImprimir.Text = "Imprimir";
            this.buttonImprimir.UseVisualStyleBackColor = true;
            this.buttonImprimir.Click += new System.EventHandler(this.buttonImprimir_Click);
            this.buttonImprimir.Enter += new System.EventHandler(this.buttonImprimir_Enter);
            // 
            // panelPromedio
            // 
            this.panelPromedio.Controls.Add(this.labelPromedio);
            this.panelPromedio.Controls.Add(this.textBoxUSANDO_PROMEDIO);
            this.panelPromedio.Controls.Add(this.comboBoxUSANDO_PROMEDIO);
            this.panelPromedio.Location = new System.Drawing.Point(653, 55);
            this.panelPromedio.Name = "panelPromedio";
            this.panelPromedio.Size = new System.Drawing.Size(254, 37);
            this.panelPromedio.TabIndex = 16;
            this.panelPromedio.Visible = false;
            // 
            // timerCerrar
            // 
            this.timerCerrar.Interval = 77;
            this.timerCerrar.Tick += new System.EventHandler(this.timerCerrar_Tick);
            // 
            // pRONABEanosEscolares2BindingSource
            // 
            this.pRONABEanosEscolares2BindingSource.DataMember = "PRONABE_anosEscolares2";
            this.pRONABEanosEscolares2BindingSource.DataSource = this.escolarDataSet;
            // 
            // pRONABE_anosEscolares2TableAdapter
            // 
            this.pRONABE_anosEscolares2TableAdapter.ClearBeforeFill = true;
            // 
            // timerMensaje
            // 
            this.timerMensaje.Interval = 47;
            this.timerMensaje.Tick += new System.EventHandler(this.timerMensaje_Tick);
            // 
            // FormMANUTENCION
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(224)))), ((int)(((byte)(235)))));
            this.ClientSize = new System.Drawing.Size(934, 591);
            this.Controls.Add(this.panelPromedio);
            this.Controls.Add(this.pictureBoxEspera);
            this.Controls.Add(this.buttonImprimir);
            this.Controls.Add(this.textBoxTUTULO);
            this.Controls.Add(this.crystalReportViewerCertificadoPronabe);
            this.Font = new System.Drawing.Font("Arial", 9.75F);
            this.ForeColor = System.Drawing.Color.Black;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(950, 630);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(950, 630);
            this.Name = "FormMANUTENCION";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "CONSTANCIAS";
            this.Load += new System.EventHandler(this.FormMANUTENCION_Load);
            ((System.ComponentModel.ISupportInitialize)(this.escolarDataSet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pRONABEcicloActualBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pRONABEanosEscolaresBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pRONABEDatosAlumnoBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pRONABEvalidacionBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxEspera)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.facultadBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fechasCicloEscolarActualBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.datosAlumnoBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.constanciasFoliosBindingSource)).EndInit();
            this.panelPromedio.ResumeLayout(false);
            this.panelPromedio.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pRONABEanosEscolares2BindingSource)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private escolarDataSet escolarDataSet;
        private System.Windows.Forms.BindingSource pRONABEcicloActualBindingSource;
        private Constancias_SIAE.escolarDataSetTableAdapters.PRONABE_cicloActualTableAdapter pRONABE_cicloActualTableAdapter;
        private System.Windows.Forms.BindingSource pRONABEanosEscolaresBindingSource;
        private Constancias_SIAE.escolarDataSetTableAdapters.PRONABE_anosEscolaresTableAdapter pRONABE_anosEscolaresTableAdapter;
        private System.Windows.Forms.BindingSource pRONABEDatosAlumnoBindingSource;
        private Constancias_SIAE.escolarDataSetTableAdapters.PRONABE_DatosAlumnoTableAdapter pRONABE_DatosAlumnoTableAdapter;
        private CrystalDecisions.Windows.Forms.CrystalReportViewer crystalReportViewerCertificadoPronabe;
        private System.Windows.Forms.BindingSource pRONABEvalidacionBindingSource;
        private Constancias_SIAE.escolarDataSetTableAdapters.PRONABE_validacionTableAdapter pRONABE_validacionTableAdapter;
        private System.Windows.Forms.TextBox textBoxTUTULO;
        private System.Windows.Forms.PictureBox pictureBoxEspera;
        private System.Windows.Forms.Timer timerCarga;
        private System.Windows.Forms.Timer timerEsperaTerminada;
        private System.Windows.Forms.BindingSource facultadBindingSource;
        private Constancias_SIAE.escolarDataSetTableAdapters.FacultadTableAdapter facultadTableAdapter;
        private System.Windows.Forms.ComboBox comboBoxUSANDO_PROMEDIO;
        private System.Windows.Forms.TextBox textBoxUSANDO_PROMEDIO;
        private System.Windows.Forms.Label labelPromedio;
        private System.Windows.Forms.BindingSource fechasCicloEscolarActualBindingSource;
        private Constancias_SIAE.escolarDataSetTableAdapters.FechasCicloEscolarActualTableAdapter fechasCicloEscolarActualTableAdapter;
        private System.Windows.Forms.BindingSource datosAlumnoBindingSource;
        private Constancias_SIAE.escolarDataSetTableAdapters.DatosAlumnoTableAdapter datosAlumnoTableAdapter;
        private System.Windows.Forms.BindingSource constanciasFoliosBindingSource;
        private Constancias_SIAE.escolarDataSetTableAdapters.ConstanciasFoliosTableAdapter constanciasFoliosTableAdapter;
        private System.Windows.Forms.Button buttonImprimir;
        private System.Windows.Forms.Panel panelPromedio;
        private System.Windows.Forms.Timer timerCerrar;
        private System.Windows.Forms.BindingSource pRONABEanosEscolares2BindingSource;
        private Constancias_SIAE.escolarDataSetTableAdapters.PRONABE_anosEscolares2TableAdapter pRONABE_anosEscolares2TableAdapter;
        private System.Windows.Forms.Timer timerMensaje;
    }
}
