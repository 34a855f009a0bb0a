namespace Constancias_SIAE
{
    partial class FormPrincipal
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
            this.textBoxTUTULO = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxCLAVE_UNICA = new System.Windows.Forms.TextBox();
            this.buttonBuscar = new System.Windows.Forms.Button();
            this.labelALUMNO = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.comboBoxCARRERA = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.listBoxCONSTANCIAS = new System.Windows.Forms.ListBox();
            this.checkedListBoxPARRAFOS = new System.Windows.Forms.CheckedListBox();
            this.buttonGenerar = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // textBoxTUTULO
            // 
            this.textBoxTUTULO.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(224)))), ((int)(((byte)(235)))));
            this.textBoxTUTULO.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxTUTULO.Font = new System.Drawing.Font("Arial", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxTUTULO.Location = new System.Drawing.Point(12, 17);
            this.textBoxTUTULO.Name = "textBoxTUTULO";
            this.textBoxTUTULO.ReadOnly = true;
            this.textBoxTUTULO.Size = new System.Drawing.Size(620, 32);
            this.textBoxTUTULO.TabStop = false;
            this.textBoxTUTULO.Text = "CONSTANCIAS";
            this.textBoxTUTULO.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(20, 70);
            this.label1.Name = "label1";
            this.label1.Text = "Clave única:";
            // 
            // textBoxCLAVE_UNICA
            // 
            this.textBoxCLAVE_UNICA.Location = new System.Drawing.Point(110, 67);
            this.textBoxCLAVE_UNICA.Name = "textBoxCLAVE_UNICA";
            this.textBoxCLAVE_UNICA.Size = new System.Drawing.Size(150, 21);
            this.textBoxCLAVE_UNICA.TabIndex = 0;
            // 
            // buttonBuscar
            // 
            this.buttonBuscar.Location = new System.Drawing.Point(270, 65);
            this.buttonBuscar.Name = "buttonBuscar";
            this.buttonBuscar.Size = new System.Drawing.Size(85, 25);
            this.buttonBuscar.TabIndex = 1;
            this.buttonBuscar.Text = "Buscar";
            this.buttonBuscar.Click += new System.EventHandler(this.buttonBuscar_Click);
            // 
            // labelALUMNO
            // 
            this.labelALUMNO.Location = new System.Drawing.Point(20, 100);
            this.labelALUMNO.Name = "labelALUMNO";
            this.labelALUMNO.Size = new System.Drawing.Size(600, 20);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(20, 133);
            this.label2.Name = "label2";
            this.label2.Text = "Carrera:";
            // 
            // comboBoxCARRERA
            // 
            this.comboBoxCARRERA.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCARRERA.Location = new System.Drawing.Point(110, 130);
            this.comboBoxCARRERA.Name = "comboBoxCARRERA";
            this.comboBoxCARRERA.Size = new System.Drawing.Size(510, 21);
            this.comboBoxCARRERA.TabIndex = 2;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(20, 165);
            this.label3.Name = "label3";
            this.label3.Text = "Constancia:";
            // 
            // listBoxCONSTANCIAS
            // 
            this.listBoxCONSTANCIAS.Location = new System.Drawing.Point(20, 185);
            this.listBoxCONSTANCIAS.Name = "listBoxCONSTANCIAS";
            this.listBoxCONSTANCIAS.Size = new System.Drawing.Size(330, 290);
            this.listBoxCONSTANCIAS.TabIndex = 3;
            this.listBoxCONSTANCIAS.SelectedIndexChanged += new System.EventHandler(this.listBoxCONSTANCIAS_SelectedIndexChanged);
            // 
            // checkedListBoxPARRAFOS
            // 
            this.checkedListBoxPARRAFOS.CheckOnClick = true;
            this.checkedListBoxPARRAFOS.Items.AddRange(new object[] {
            "Ex alumno",
            "Fotografía",
            "Fecha de ingreso a la Facultad",
            "Condición académica",
            "Promedio del año anterior",
            "Promedio acumulado",
            "Promedio general",
            "Lugar por generación",
            "Horario",
            "Periodos vacacionales",
            "Duración del plan curricular"});
            this.checkedListBoxPARRAFOS.Location = new System.Drawing.Point(370, 185);
            this.checkedListBoxPARRAFOS.Name = "checkedListBoxPARRAFOS";
            this.checkedListBoxPARRAFOS.Size = new System.Drawing.Size(250, 290);
            this.checkedListBoxPARRAFOS.TabIndex = 4;
            // 
            // buttonGenerar
            // 
            this.buttonGenerar.Enabled = false;
            this.buttonGenerar.Location = new System.Drawing.Point(520, 490);
            this.buttonGenerar.Name = "buttonGenerar";
            this.buttonGenerar.Size = new System.Drawing.Size(100, 27);
            this.buttonGenerar.TabIndex = 5;
            this.buttonGenerar.Text = "Generar";
            this.buttonGenerar.Click += new System.EventHandler(this.buttonGenerar_Click);
            // 
            // FormPrincipal
            // 
            this.AcceptButton = this.buttonBuscar;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(224)))), ((int)(((byte)(235)))));
            this.ClientSize = new System.Drawing.Size(644, 530);
            this.Controls.Add(this.textBoxTUTULO);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBoxCLAVE_UNICA);
            this.Controls.Add(this.buttonBuscar);
            this.Controls.Add(this.labelALUMNO);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.comboBoxCARRERA);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.listBoxCONSTANCIAS);
            this.Controls.Add(this.checkedListBoxPARRAFOS);
            this.Controls.Add(this.buttonGenerar);
            this.Font = new System.Drawing.Font("Arial", 8.25F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "FormPrincipal";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "CONSTANCIAS";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
        private System.Windows.Forms.TextBox textBoxTUTULO;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxCLAVE_UNICA;
        private System.Windows.Forms.Button buttonBuscar;
        private System.Windows.Forms.Label labelALUMNO;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox comboBoxCARRERA;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ListBox listBoxCONSTANCIAS;
        private System.Windows.Forms.CheckedListBox checkedListBoxPARRAFOS;
        private System.Windows.Forms.Button buttonGenerar;
    }
}
