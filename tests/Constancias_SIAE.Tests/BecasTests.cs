/*
 * Drives the scholarship and good-conduct certificates end to end through Ui. Each test builds the
 * certificate form for a student key and answers the receipt dialog through Recibo. It then
 * inspects the parameters of the report that the viewer ends up with. When no report appears, the
 * messages Ui.Run collected from other windows become the failure text. Date parameters are
 * checked against today's date under es-MX, either in words or in the medium form, so the
 * assertions hold on any day. One theory switches the thread culture to en-US and restores it in
 * finally, so later tests run under the original culture.
 */
using System;
using System.Collections.Generic;
using Xunit;

namespace Constancias_SIAE.Tests
{
    public class BecasTests
    {
        /// <summary>
        /// Answers only the dialog named FormNoRecibo: it types R-123 into the receipt box and
        /// clicks Aceptar. Any other window falls through to Ui.Show, which records that window's
        /// text as a message and closes it.
        /// </summary>
        static readonly Func<System.Windows.Forms.Form, bool> Recibo = Ui.Responde("FormNoRecibo", ("textBoxNUMERO_RECIBO", "R-123"));
        /// <summary>
        /// The culture is fixed here so the expected month and weekday names do not depend on the
        /// machine's culture.
        /// </summary>
        static readonly System.Globalization.CultureInfo Es = new System.Globalization.CultureInfo("es-MX");

        /// <summary>Today as "05 de Marzo del 2024".</summary>
        static readonly string HoyMedia = DateTime.Today.ToString("dd") + " de " + Es.TextInfo.ToTitleCase(DateTime.Today.ToString("MMMM", Es)) + " del " + DateTime.Today.Year;

        /// <summary>Today in words, as the certificates write it: "lunes, catorce de diciembre del dos mil ...".</summary>
        static void HoyEnPalabras(object fecha)
        {
            // Only the weekday prefix, the month and the start of the year in words are compared.
            // The day and the rest of the year are left to the report, so the check holds on any
            // date.
            Assert.StartsWith(DateTime.Today.ToString("dddd", Es) + ", ", fecha.ToString());
            Assert.Contains(" de " + DateTime.Today.ToString("MMMM", Es) + " del dos mil ", fecha.ToString());
        }

        [Fact]
        public void BuenaConducta_FromTheStart()
        {
            var messages = new List<string>();
            var report = Ui.Run(Ui.Crea(1001, "Carta de buena conducta"), Recibo, messages);

            // Joining the collected messages makes a missing report fail with the text of whatever
            // windows the form opened.
            Assert.True(report != null, string.Join("\n", messages));
            Assert.EndsWith("Constancia_BuenaConducta.rpt", report.FileName);
            // The report's name is upper-cased before comparing, so the assertion does not depend
            // on the case the report uses.
            Assert.Equal("ANA MARÍA LÓPEZ GARCÍA", report.P("@NOMBRE_ALUMNO").ToString().ToUpper());
            Assert.Equal("R-123", report.P("@NO_RECIBO"));
            // This is the same text that CalculaAlumnoDatosFacultadTests expects from
            // calculaPromedioGeneral for student 1001.
            Assert.Equal("8.5 (ocho.5)", report.P("@PROMEDIO_GENERAL"));
            Assert.Equal("LA QUE SUSCRIBE", report.P("@GENERO_EL_QUE_SUSCRIBE"));
            Assert.Equal("DRA. ROSA ELENA MARTÍNEZ SOTO", report.P("@NOMBRE_AUTORIDAD1"));
            Assert.Equal("La Srita.", report.P("@GENERO_EL_SENOR"));
            HoyEnPalabras(report.P("@FECHA_ACTUAL"));
        }
    
        [Fact]
        public void BecaMovilidad_FromTheStart()
        {
            var messages = new List<string>();
            var report = Ui.Run(Ui.Crea(1001, "Beca de movilidad"), Recibo, messages);

            Assert.True(report != null, string.Join("\n", messages));
            Assert.EndsWith("Constancia_BecaMovilidad.rpt", report.FileName);
            Assert.Equal("Universidad de Salamanca", report.P("@UNIVERSIDAD_DESTINO"));
            Assert.Equal("Internacional", report.P("@TIPO_MOVILIDAD"));
            Assert.Equal("20 de Enero del " + Anio.A1, report.P("@FECHA_INICIO_MOVILIDAD"));
            Assert.Equal("la alumna", report.P("@GENERO_EL_ALUMNO"));
            // The expected text depends on Anio.P(0). For S1 it is AGOSTO - DICIEMBRE of
            // Anio.Y(0); for any other value it is ENERO - JUNIO of Anio.Y(0) + 1.
            Assert.Equal(Anio.P(0) == "S1" ? "AGOSTO - DICIEMBRE " + Anio.Y(0) : "ENERO - JUNIO " + (Anio.Y(0) + 1), report.P("@PERIODO_ACT"));
            Assert.Equal("15%", report.P("@PORCENTAJE_AVANCE"));
            // The key comes back as a long, so the expected value is 1001L; a boxed int 1001 would
            // not be Equal to it.
            Assert.Equal(1001L, report.P("@CLAVE_UNICA"));
            // Unlike the good-conduct letter, this report receives the authority's name in mixed
            // case.
            Assert.Equal("Dra. Rosa Elena Martínez Soto", report.P("@NOMBRE_AUTORIDAD1"));
            Assert.Equal("LA QUE SUSCRIBE", report.P("@GENERO_EL_QUE_SUSCRIBE"));
            HoyEnPalabras(report.P("@FECHA_ACTUAL"));
            Assert.True(report.ReportDefinition.Sections["DetailSection1"].SectionFormat.EnableSuppress);
        }

        [Fact]
        public void BecaServicioSocial_FromTheStart()
        {
            var messages = new List<string>();
            var report = Ui.Run(Ui.Crea(1001, "Beca de servicio social"), Recibo, messages);

            Assert.True(report != null, string.Join("\n", messages));
            Assert.EndsWith("Constancia_BecaServicioSocial.rpt", report.FileName);
            Assert.Equal("Lema " + Anio.C(0) + " " + Anio.P(0), report.P("@LEMA_SEMESTRE"));
            Assert.Equal("R-123", report.P("@NO_RECIBO"));
            Assert.Equal("Dra. Rosa Elena Martínez Soto", report.P("@NOMBRE_AUTORIDAD1"));
            // This report takes the date in the medium form built by HoyMedia, not in words.
            Assert.Equal(HoyMedia, report.P("@FECHA_ACTUAL"));
        }

        [Fact]
        public void BecaTitulacion_FromTheStart()
        {
            var messages = new List<string>();
            var report = Ui.Run(Ui.Crea(1001, "Beca de titulación"), Recibo, messages);

            Assert.True(report != null, string.Join("\n", messages));
            Assert.EndsWith("Constancia_BecaTitulacion.rpt", report.FileName);
            Assert.Equal("Médico Cirujano", report.P("@CARRERA"));
            Assert.Equal("8.5 (ocho.5)", report.P("@PROMEDIO_GENERAL"));
            Assert.Equal(Anio.C(0), report.P("@CLAVE_CICLO_ESCOLAR_ACT"));
            Assert.Equal("alumna", report.P("@GENERO_ALUMNO"));
            Assert.Equal("Cuarto Semestre", report.P("@SEMESTRE_CURSA_ACTUAL"));
            Assert.Equal("Dra. Rosa Elena Martínez Soto", report.P("@NOMBRE_AUTORIDAD1"));
            Assert.Equal(HoyMedia, report.P("@FECHA_ACTUAL"));
        }

        /// <summary>
        /// Reruns the two certificates that write the date in words under en-US, where dates read
        /// month first. The words must still come out in Spanish with today's weekday and month.
        /// </summary>
        [Theory]
        [InlineData("Carta de buena conducta")]
        [InlineData("Beca de movilidad")]
        public void TheDateInWords_OnAWorkstationThatReadsTheMonthFirst(string constancia)
        {
            // The culture is saved so the finally block restores it even when an assertion fails.
            var cultura = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
            try
            {
                var messages = new List<string>();
                var report = Ui.Run(Ui.Crea(1001, constancia), Recibo, messages);

                Assert.True(report != null, string.Join("\n", messages));
                HoyEnPalabras(report.P("@FECHA_ACTUAL"));
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = cultura;
            }
        }

        [Fact]
        public void ABlankReceiptClosesTheFormWithNoReport()
        {
            var messages = new List<string>();
            // A receipt of only spaces makes Run return null, because the form closes or hides
            // without giving its viewer a report. The empty message list shows that no warning
            // window appeared either.
            Assert.Null(Ui.Run(Ui.Crea(1001, "Carta de buena conducta"), Ui.Responde("FormNoRecibo", ("textBoxNUMERO_RECIBO", "  ")), messages));
            Assert.Empty(messages);
        }
    }
}
