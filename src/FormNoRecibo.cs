using System;
using System.Windows.Forms;

namespace Constancias_SIAE
{
    /// <summary>
    /// Asks the operator for the payment receipt number. Cancelling leaves every answer as "".
    /// </summary>
    public partial class FormNoRecibo : Form
    {
        public string NUMERO_RECIBO = "";

        public FormNoRecibo()
        {
            InitializeComponent();
        }

        private void buttonAceptar_Click(object sender, EventArgs e)
        {
            NUMERO_RECIBO = textBoxNUMERO_RECIBO.Text.Trim();
            this.Close();
        }
    }
}
