/*
 * Runs the two maintenance-grant certificates for student 1001. Each test checks the report, its
 * subreport parameters and the folio rows in dbo.ConstanciasFolios. The normal variant switches
 * the average selector, waits for the viewer's new report, prints, and accepts the folio dialog.
 * The first-time variant prints but cancels that dialog. Afterwards the database is queried
 * directly to see whether a folio was recorded.
 */
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Windows.Forms;
using Xunit;

namespace Constancias_SIAE.Tests
{
    public class ManutencionTests
    {
        [Fact]
        public void ManutencionNormal_FromTheStart_ThenTheAverageSelectorAndThePrintedFolio()
        {
            var messages = new List<string>();
            ReportDocument porPeriodo = null;
            // Responde with no values only clicks Aceptar on the folio dialog that printing opens.
            var report = Ui.Run(Ui.Crea(1001, "Manutención (NORMAL)"), Ui.Responde("FormActualizarConstanciaFolio"), messages, form =>
            {
                var viewer = form.Controls.OfType<CrystalReportViewer>().Single();
                var general = viewer.ReportSource;
                ((ComboBox)Ui.Control("comboBoxUSANDO_PROMEDIO", form)).SelectedIndex = 1;
                // Choosing index 1 gives the viewer a new report based on the previous cycle, and
                // Pump waits until the source has changed.
                Ui.Pump(() => viewer.ReportSource != general);
                porPeriodo = (ReportDocument)viewer.ReportSource;
                ((Button)Ui.Control("buttonImprimir", form)).PerformClick();
            });

            Assert.True(report != null, string.Join("\n", messages));
            Assert.EndsWith("Manutencion2.rpt", report.FileName);
            Assert.Equal("alumna", report.P("@alumno"));
            Assert.Equal("general", report.P("@CICLO_ANTERIOR_LETRA_O_GENERAL"));
            // The average is written with two fraction digits, OCHO.50, unlike the scholarship
            // certificates' ocho.5.
            Assert.Equal("8.5 (OCHO.50)", report.P("@PROMEDIO_ANTERIOR_O_GENERAL"));
            Assert.Equal("Cuarto", report.P("@SEMESTRE_ACTUAL_LETRA"));
            Assert.Equal("CUARTO", report.P("@DESCRIPCION_CICLO_ESCOLAR_ACTUAL"));
            Assert.Equal("Semestre", report.P("@SEMESTRES"));
            Assert.Equal("SEGUNDO y TERCERO", report.P("@DESCRIPCION_CICLO_ESCOLAR_ANTERIOR"));
            // The folio is FM/, the current year and a four-digit sequence; 0001 matches the
            // single stored folio 1 read below.
            Assert.Equal("FM/" + System.DateTime.Today.Year + "/0001", report.P("@folio"));
            Assert.Equal(Anio.AP + "-" + Anio.A0, report.P("@clave_ciclo_escolar", "ListaInscritas.rpt"));
            // A second subreport key, ListaInscritas.rpt with - 01 appended, is read separately
            // and holds period S2.
            Assert.Equal("S2", report.P("@periodo", "ListaInscritas.rpt - 01"));

            Assert.Equal("del ciclo escolar " + Anio.AP + "-" + Anio.A0, porPeriodo.P("@CICLO_ANTERIOR_LETRA_O_GENERAL"));
            Assert.Equal("8.5 (OCHO.50)", porPeriodo.P("@PROMEDIO_ANTERIOR_O_GENERAL"));

            using (var conexion = new SqlConnection(Db.Conexion))
            using (var folio = new SqlCommand("SELECT folio, tipo FROM dbo.ConstanciasFolios WHERE clave_unica = 1001", conexion))
            {
                conexion.Open();
                using (var fila = folio.ExecuteReader())
                {
                    Assert.True(fila.Read());
                    Assert.Equal(1L, fila.GetInt64(0));
                    // The stored row has folio 1 as a long and type MAN_N for the normal variant.
                    Assert.Equal("MAN_N", fila.GetString(1));
                }
            }
        }
    
        [Fact]
        public void ManutencionPrimeraVez_FromTheStart_AndPrintingNotConfirmedRecordsNoFolio()
        {
            var messages = new List<string>();
            // Cancelling the folio dialog must leave no MAN_PV row, which the count below checks.
            var report = Ui.Run(Ui.Crea(1001, "Manutención (PRIMERA VEZ)"), Ui.Cancela("FormActualizarConstanciaFolio"), messages,
                form => ((Button)Ui.Control("buttonImprimir", form)).PerformClick());

            Assert.True(report != null, string.Join("\n", messages));
            Assert.EndsWith("Manutencion.rpt", report.FileName);
            // In the first-time report, page header 1 is shown, page header 4 is suppressed, and
            // no ListaInscritas.rpt parameters are present.
            Assert.False(report.ReportDefinition.Sections["PageHeaderSection1"].SectionFormat.EnableSuppress);
            Assert.True(report.ReportDefinition.Sections["PageHeaderSection4"].SectionFormat.EnableSuppress);
            Assert.False(report.Parameters.ContainsKey("ListaInscritas.rpt"));
            using (var conexion = new SqlConnection(Db.Conexion))
            using (var folios = new SqlCommand("SELECT COUNT(*) FROM dbo.ConstanciasFolios WHERE tipo = 'MAN_PV'", conexion))
            {
                conexion.Open();
                Assert.Equal(0, System.Convert.ToInt32(folios.ExecuteScalar()));
            }
        }
    }
}
