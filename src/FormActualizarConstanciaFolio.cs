using System;
using System.Windows.Forms;

namespace Constancias_SIAE
{
    /// <summary>
    /// Asks the operator whether the certificate printed correctly. RESPUESTA is "SI" only when the
    /// operator confirms; "NO" otherwise.
    /// </summary>
    public partial class FormActualizarConstanciaFolio : Form
    {
        public string RESPUESTA = "NO";

        public FormActualizarConstanciaFolio()
        {
            InitializeComponent();
        }

        private void buttonAceptar_Click(object sender, EventArgs e)
        {
            RESPUESTA = "SI";
            this.Close();
        }
    }
}
