using System;
using System.Globalization;
using System.Windows.Forms;

namespace Constancias_SIAE
{
    /// <summary>
    /// Asks the start and end dates of the service, seeded with the year from 1 August to the next
    /// 31 July. FECHA_INI and FECHA_FIN hold them as the report shows them ("1 de agosto de 2019").
    /// </summary>
    public partial class FormFechasServicio : Form
    {
        public string FECHA_INI = "";
        public string FECHA_FIN = "";

        public FormFechasServicio(int año)
        {
            InitializeComponent();
            this.dateTimePickerINICIO.Value = new DateTime(año, 8, 1);
            this.dateTimePickerFIN.Value = new DateTime(año + 1, 7, 31);
        }

        private void buttonAceptar_Click(object sender, EventArgs e)
        {
            CultureInfo es = new CultureInfo("es-MX");
            FECHA_INI = this.dateTimePickerINICIO.Value.ToString("d 'de' MMMM 'de' yyyy", es);
            FECHA_FIN = this.dateTimePickerFIN.Value.ToString("d 'de' MMMM 'de' yyyy", es);
            this.Close();
        }
    }
}
