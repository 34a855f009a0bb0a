using System;
using System.Windows.Forms;

namespace Constancias_SIAE
{
    /// <summary>
    /// Asks the operator who prepared the certificate, the thesis advisor and the thesis title. Cancelling leaves every answer as "".
    /// </summary>
    public partial class FormElaboroAsesorTesis : Form
    {
        public string QUIEN_ELABORO = "";
        public string NOMBRE_ASESOR = "";
        public string NOMBRE_TESIS = "";

        public FormElaboroAsesorTesis()
        {
            InitializeComponent();
        }

        private void buttonAceptar_Click(object sender, EventArgs e)
        {
            QUIEN_ELABORO = textBoxQUIEN_ELABORO.Text.Trim();
            NOMBRE_ASESOR = textBoxNOMBRE_ASESOR.Text.Trim();
            NOMBRE_TESIS = textBoxNOMBRE_TESIS.Text.Trim();
            this.Close();
        }
    }
}
