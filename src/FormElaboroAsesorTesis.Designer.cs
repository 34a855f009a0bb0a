namespace Constancias_SIAE
{
    partial class FormElaboroAsesorTesis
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
            this.textBoxQUIEN_ELABORO = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxNOMBRE_ASESOR = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxNOMBRE_TESIS = new System.Windows.Forms.TextBox();
            this.buttonAceptar = new System.Windows.Forms.Button();
            this.buttonCancelar = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(20, 20);
            this.label1.Name = "label1";
            this.label1.Text = "Nombre de quien elaboró la constancia:";
            // 
            // textBoxQUIEN_ELABORO
            // 
            this.textBoxQUIEN_ELABORO.Location = new System.Drawing.Point(20, 40);
            this.textBoxQUIEN_ELABORO.Name = "textBoxQUIEN_ELABORO";
            this.textBoxQUIEN_ELABORO.Size = new System.Drawing.Size(400, 21);
            this.textBoxQUIEN_ELABORO.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(20, 75);
            this.label2.Name = "label2";
            this.label2.Text = "Nombre del asesor de la tesis:";
            // 
            // textBoxNOMBRE_ASESOR
            // 
            this.textBoxNOMBRE_ASESOR.Location = new System.Drawing.Point(20, 95);
            this.textBoxNOMBRE_ASESOR.Name = "textBoxNOMBRE_ASESOR";
            this.textBoxNOMBRE_ASESOR.Size = new System.Drawing.Size(400, 21);
            this.textBoxNOMBRE_ASESOR.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(20, 130);
            this.label3.Name = "label3";
            this.label3.Text = "Título de la tesis:";
            // 
            // textBoxNOMBRE_TESIS
            // 
            this.textBoxNOMBRE_TESIS.Location = new System.Drawing.Point(20, 150);
            this.textBoxNOMBRE_TESIS.Name = "textBoxNOMBRE_TESIS";
            this.textBoxNOMBRE_TESIS.Size = new System.Drawing.Size(400, 21);
            this.textBoxNOMBRE_TESIS.TabIndex = 2;
            // 
            // buttonAceptar
            // 
            this.buttonAceptar.Location = new System.Drawing.Point(240, 190);
            this.buttonAceptar.Name = "buttonAceptar";
            this.buttonAceptar.Size = new System.Drawing.Size(85, 27);
            this.buttonAceptar.TabIndex = 3;
            this.buttonAceptar.Text = "Aceptar";
            this.buttonAceptar.Click += new System.EventHandler(this.buttonAceptar_Click);
            // 
            // buttonCancelar
            // 
            this.buttonCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancelar.Location = new System.Drawing.Point(335, 190);
            this.buttonCancelar.Name = "buttonCancelar";
            this.buttonCancelar.Size = new System.Drawing.Size(85, 27);
            this.buttonCancelar.TabIndex = 4;
            this.buttonCancelar.Text = "Cancelar";
            // 
            // FormElaboroAsesorTesis
            // 
            this.AcceptButton = this.buttonAceptar;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(224)))), ((int)(((byte)(235)))));
            this.CancelButton = this.buttonCancelar;
            this.ClientSize = new System.Drawing.Size(440, 230);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBoxQUIEN_ELABORO);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBoxNOMBRE_ASESOR);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.textBoxNOMBRE_TESIS);
            this.Controls.Add(this.buttonAceptar);
            this.Controls.Add(this.buttonCancelar);
            this.Font = new System.Drawing.Font("Arial", 8.25F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormElaboroAsesorTesis";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ELABORÓ, ASESOR Y TESIS";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxQUIEN_ELABORO;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBoxNOMBRE_ASESOR;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textBoxNOMBRE_TESIS;
        private System.Windows.Forms.Button buttonAceptar;
        private System.Windows.Forms.Button buttonCancelar;
    }
}
