namespace Constancias_SIAE
{
    partial class FormFechasServicio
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
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.dateTimePickerINICIO = new System.Windows.Forms.DateTimePicker();
            this.dateTimePickerFIN = new System.Windows.Forms.DateTimePicker();
            this.buttonAceptar = new System.Windows.Forms.Button();
            this.buttonCancelar = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(20, 20);
            this.label1.Name = "label1";
            this.label1.AutoSize = true;
            this.label1.Text = "Inicio del servicio:";
            // 
            // dateTimePickerINICIO
            // 
            this.dateTimePickerINICIO.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePickerINICIO.Location = new System.Drawing.Point(150, 17);
            this.dateTimePickerINICIO.Name = "dateTimePickerINICIO";
            this.dateTimePickerINICIO.Size = new System.Drawing.Size(120, 21);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(20, 48);
            this.label2.Name = "label2";
            this.label2.Text = "Fin del servicio:";
            // 
            // dateTimePickerFIN
            // 
            this.dateTimePickerFIN.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePickerFIN.Location = new System.Drawing.Point(150, 45);
            this.dateTimePickerFIN.Name = "dateTimePickerFIN";
            this.dateTimePickerFIN.Size = new System.Drawing.Size(120, 21);
            // 
            // buttonAceptar
            // 
            this.buttonAceptar.Location = new System.Drawing.Point(240, 70);
            this.buttonAceptar.Name = "buttonAceptar";
            this.buttonAceptar.Size = new System.Drawing.Size(85, 27);
            this.buttonAceptar.TabIndex = 0;
            this.buttonAceptar.Text = "Aceptar";
            this.buttonAceptar.Click += new System.EventHandler(this.buttonAceptar_Click);
            // 
            // buttonCancelar
            // 
            this.buttonCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancelar.Location = new System.Drawing.Point(335, 70);
            this.buttonCancelar.Name = "buttonCancelar";
            this.buttonCancelar.Size = new System.Drawing.Size(85, 27);
            this.buttonCancelar.TabIndex = 1;
            this.buttonCancelar.Text = "Cancelar";
            // 
            // FormFechasServicio
            // 
            this.AcceptButton = this.buttonAceptar;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(224)))), ((int)(((byte)(235)))));
            this.CancelButton = this.buttonCancelar;
            this.ClientSize = new System.Drawing.Size(440, 110);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dateTimePickerINICIO);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.dateTimePickerFIN);
            this.Controls.Add(this.buttonAceptar);
            this.Controls.Add(this.buttonCancelar);
            this.Font = new System.Drawing.Font("Arial", 8.25F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormFechasServicio";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FECHAS DEL SERVICIO";
            this.ResumeLayout(false);
        }
        #endregion
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DateTimePicker dateTimePickerINICIO;
        private System.Windows.Forms.DateTimePicker dateTimePickerFIN;
        private System.Windows.Forms.Button buttonAceptar;
        private System.Windows.Forms.Button buttonCancelar;
    }
}
