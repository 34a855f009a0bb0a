using System;
using System.Windows.Forms;

namespace Constancias_SIAE
{
    /// <summary>
    /// Asks the operator who prepared the certificate. Cancelling leaves every answer as "".
    /// </summary>
    public partial class FormQuienElaboro : Form
    {
        public string ELABORO = "";

        public FormQuienElaboro()
        {
            InitializeComponent();
        }

        private void buttonAceptar_Click(object sender, EventArgs e)
        {
            ELABORO = textBoxELABORO.Text.Trim();
            this.Close();
        }
    }
}
