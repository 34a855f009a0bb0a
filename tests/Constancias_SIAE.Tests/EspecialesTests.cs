/*
 * Covers the special certificates. Each test builds the form for a student key, optionally ticking
 * paragraph boxes, answers the who-prepared dialog and reads the report's parameters. The local
 * Run asserts that a report appeared and carries the expected signing post and authority name,
 * then returns it for further checks. The plan-of-studies certificate goes through Ui.RunPlan
 * instead and is checked by the rows bound to its ReportViewer. Failure cases expect a null result
 * together with the text of the message box that explains it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using Xunit;

namespace Constancias_SIAE.Tests
{
    public class EspecialesTests
    {
        /// <summary>
        /// Answers no dialog, so a run that stops still records each window's text.
        /// </summary>
        static readonly Func<Form, bool> Ninguno = f => false;
        static readonly Func<Form, bool> Elaboro = Ui.Responde("FormQuienElaboro", ("textBoxELABORO", "MARTHA RÍOS"));

        /// <summary>
        /// The values in parrafos are indices into checkedListBoxPARRAFOS, which Ui.Crea ticks
        /// before creating the form.
        /// </summary>
        static ReportDocument Run(string constancia, Func<Form, bool> answer, long clave = 1001, params int[] parrafos)
        {
            var messages = new List<string>();
            var report = Ui.Run(Ui.Crea(clave, constancia, parrafos), answer, messages);
            Assert.True(report != null, string.Join("\n", messages));
            Assert.Equal("DIRECTORA", report.P("@CARGO_AUTORIDAD"));
            Assert.Equal("DRA. ROSA ELENA MARTÍNEZ SOTO", report.P("@NOMBRE_AUTORIDAD"));
            return report;
        }

        [Fact]
        public void Basica_WithoutParagraphs()
        {
            var report = Run("Especial básica", Elaboro);

            Assert.EndsWith("ConstanciaBasica_Especiales.rpt", report.FileName);
            // With no paragraphs ticked, the enrolment verb is in the present tense and the
            // average and schedule parameters stay empty.
            Assert.Equal(" está inscrita y cursa", report.P("@ESTA_INSCRITO"));
            Assert.StartsWith(" durante el Ciclo Escolar " + Anio.C(0) + "; que ", report.P("@FECHAS_CICLO_ESCOLAR").ToString());
            Assert.Equal("", report.P("@PROMEDIO1"));
            Assert.Equal("", report.P("@HORARIO_ALUMNO"));
            Assert.Equal("MARTHA RÍOS", report.P("@ELABORO"));
        }

        [Fact]
        public void Basica_WithEveryParagraph()
        {
            // Indices 0 to 10 tick eleven boxes. This switches the verb to the past tense and
            // fills the photo, average, place and schedule texts.
            var report = Run("Especial básica", Elaboro, 1001, Enumerable.Range(0, 11).ToArray());

            Assert.Equal(", cuya fotografía aparece al calce,", report.P("@FOTO_CALCE"));
            Assert.Equal(" cursó", report.P("@ESTA_INSCRITO"));
            // The average 8.5 is written with its fraction as two digits in words, so .5 reads
            // CINCUENTA.
            Assert.Equal(" un promedio del TERCERO AÑO DE 8.5 (OCHO PUNTO CINCUENTA)", report.P("@PROMEDIO1"));
            Assert.Equal(" y ocupa el 1° (PRIMERO) lugar de una generación de 1 (UNO) alumnos", report.P("@PROMEDIO5"));
            // Days that share a time range are joined with commas and a final y, and the ranges
            // are joined the same way.
            Assert.Equal("matutino de: Lunes, Miércoles y Viernes de 08:00 a 10:00 hrs.; Martes y Jueves de 10:00 a 12:00 hrs. y Sábado de 12:00 a 14:00 hrs.", report.P("@HORARIO_ALUMNO"));
            Assert.Equal("del 11 de Diciembre del " + Anio.A0 + " al 14 de Enero del " + Anio.A1, report.P("@VACACIONES1"));
        }

        [Fact]
        public void InternadoRotatorio_FromTheStart()
        {
            var report = Run("Especial internado rotatorio (ISSSTE)", Elaboro, 1002);

            Assert.EndsWith("ConstanciaInternado_Especiales.rpt", report.FileName);
            Assert.Equal("Instituto de Seguridad y Servicios Sociales de los Trabajadores del Estado", report.P("@EN_DONDE"));
            // Student 1002's 9.5 takes the same upper-case words as the basic certificate's
            // average.
            Assert.Equal("9.5 (NUEVE PUNTO CINCUENTA)", report.P("@PROMEDIO_GENERAL"));
            Assert.Equal("(DÉCIMO PRIMERO AÑO)", report.P("@ANO_CURSANDO"));
            Assert.Equal("1° (PRIMERO)", report.P("@LUGAR"));
        }

        [Fact]
        public void DescansoVacacional_FromTheStart()
        {
            var report = Run("Especial descanso vacacional", Elaboro);

            Assert.EndsWith("ConstanciaDescVac_Especiales.rpt", report.FileName);
            Assert.Equal(Anio.C(0), report.P("@CICLO_ESCOLAR"));
            // For S1 the expected vacation starts in December of Anio.A0; for any other period it
            // starts in June.
            Assert.Contains(Anio.P(0) == "S1" ? "del 11 de Diciembre del " + Anio.A0 : "del 11 de Junio", report.P("@FECHAS_VACACIONES").ToString());
            Assert.Equal("a la alumna antes mencionada", report.P("@AL_ALUMNO_ANTES_MENCIONADO"));
        }

        [Fact]
        public void Tesis_FromTheStart()
        {
            // The thesis dialog takes three boxes, and its prepared-by text replaces Elaboro for
            // this certificate.
            var report = Run("Especial tesis", Ui.Responde("FormElaboroAsesorTesis",
                ("textBoxQUIEN_ELABORO", "MARTHA RÍOS"), ("textBoxNOMBRE_ASESOR", "DR. LUIS MORA"), ("textBoxNOMBRE_TESIS", "Estudio de caso")));

            Assert.EndsWith("ConstanciaTesis_Especiales.rpt", report.FileName);
            Assert.Equal("DR. LUIS MORA", report.P("@NOMBRE_ASESOR"));
            Assert.Equal("Estudio de caso", report.P("@NOMBRE_TESIS"));
            // The range starts in Agosto of Anio.Y(-3) when Anio.P(-3) is S1, otherwise in Enero
            // of the following year. It ends in Enero when Anio.P(-1) is S1, otherwise in Agosto,
            // in both cases of Anio.Y(-1) + 1.
            Assert.Equal((Anio.P(-3) == "S1" ? "Agosto" : "Enero") + " del " + (Anio.Y(-3) + (Anio.P(-3) == "S1" ? 0 : 1)) + " a "
                + (Anio.P(-1) == "S1" ? "Enero" : "Agosto") + " del " + (Anio.Y(-1) + 1), report.P("@FECHAS_ESTUDIOS"));
            Assert.Contains(" del mes de " + DateTime.Today.ToString("MMMM", new System.Globalization.CultureInfo("es-MX")) + " del año dos mil ", report.P("@FECHA_ACTUAL").ToString());
        }

        [Fact]
        public void TituloEnTramite_FromTheStart()
        {
            var report = Run("Especial título en trámite", Elaboro);

            Assert.EndsWith("ConstanciaTituloTramite_Especiales.rpt", report.FileName);
            Assert.Equal("SRTA. Ana María López García", report.P("@NOMBRE_ALUMNO"));
            Assert.Equal("de la interesada", report.P("@DEL_INTERESADO"));
        }

        [Fact]
        public void PlanDeEstudios_ShowsThePlansSubjects()
        {
            var messages = new List<string>();
            var filas = Ui.RunPlan(Ui.Crea(1001, "Especial plan de estudios"), Elaboro, messages);

            Assert.True(filas != null, string.Join("\n", messages));
            // Subjects are compared in row order, so the plan's ordering is part of the
            // expectation.
            Assert.Equal(new[] { "Anatomía", "Histología", "Bioquímica", "Fisiología", "Biología celular", "Genética", "Biología molecular" }, filas.Rows.Cast<System.Data.DataRow>().Select(r => r["materia"].ToString()));
            Assert.Equal("MARTHA RÍOS", filas.Rows[0]["elaboro"]);
            Assert.Equal("DIRECTORA", filas.Rows[0]["cargo_autoridad"]);
            // The key is the text of Anio.Y(-3) from its third character, then a dash and 1001.
            Assert.Equal(Anio.Y(-3).ToString().Substring(2) + "-1001", filas.Rows[0]["clave_alumno"]);
        }

        [Fact]
        public void AnAverageWithALeadingZeroFractionKeepsItsZero()
        {
            // Both forms are created only to call enletras directly, and the using blocks dispose
            // them.
            using (var internado = (FormEspecialesInternado)Ui.Crea(1002, "Especial internado rotatorio (ISSSTE)"))
            using (var basica = (FormEspecialesBasica)Ui.Crea(1001, "Especial básica"))
            {
                // 8.05 must keep the zero after the point in both forms, reading CERO CINCO.
                Assert.Equal("OCHO PUNTO CERO CINCO", internado.enletras("8.05"));
                Assert.Equal("OCHO PUNTO CERO CINCO", basica.enletras("8.05"));
            }
        }

        [Fact]
        public void AStudentWithNoGradesNorFacultyData()
        {
            var messages = new List<string>();
            // For student 1003 the thesis certificate stops with this message. The vacation
            // certificate still prints, but with @ANO_CURSANDO empty.
            Assert.Null(Ui.Run(Ui.Crea(1003, "Especial tesis"), Ninguno, messages));
            Assert.Contains("No se han encontrado materias aprobadas del alumno.", string.Join("\n", messages));

            var report = Run("Especial descanso vacacional", Elaboro, 1003);
            Assert.Equal("", report.P("@ANO_CURSANDO"));
        }

        [Fact]
        public void AStudentWhoseSemesterIsNotCalculatedYetGetsTheWarningAndNoYear()
        {
            var messages = new List<string>();
            // Student 1004 still gets plan rows, with an empty year, along with a warning that
            // names the current semester.
            var filas = Ui.RunPlan(Ui.Crea(1004, "Especial plan de estudios"), Elaboro, messages);
            Assert.True(filas != null, string.Join("\n", messages));
            Assert.Equal("", filas.Rows[0]["ano_cursando"]);
            Assert.Contains("SEMESTRE ACTUAL", string.Join("\n", messages));

            Assert.Equal("", Run("Especial descanso vacacional", Elaboro, 1004).P("@ANO_CURSANDO"));
        }

        [Theory]
        [InlineData("Especial título en trámite")]
        [InlineData("Especial tesis")]
        public void ASigningPostNotInTheCatalogGetsTheMessageAndNoReport(string constancia)
        {
            var messages = new List<string>();
            // Student 2001's signing post 99 is not in the catalog, so both certificates stop with
            // this message and give no report.
            Assert.Null(Ui.Run(Ui.Crea(2001, constancia), Elaboro, messages));
            Assert.Contains("No se encontró la información del cargo 99.", string.Join("\n", messages));
        }

        [Theory]
        [InlineData("Especial título en trámite")]
        [InlineData("Especial tesis")]
        [InlineData("Especial plan de estudios")]
        [InlineData("Especial básica")]
        [InlineData("Especial descanso vacacional")]
        [InlineData("Beca de titulación")]
        [InlineData("Manutención (NORMAL)")]
        public void AConnectionLostAfterTheSearchShowsTheErrorAndNoReport(string constancia)
        {
            var messages = new List<string>();
            // Ui.Crea searches with the right connection string and only then gives the form one
            // with a wrong password, so the login fails when the certificate runs.
            var form = Ui.Crea(1001, constancia, Db.Conexion.Replace("Password=siae", "Password=otra"));
            // The plan certificate returns a table through RunPlan, and the cast to object lets
            // both branches share one conditional.
            Assert.Null(constancia == "Especial plan de estudios" ? (object)Ui.RunPlan(form, Elaboro, messages) : Ui.Run(form, Elaboro, messages));
            Assert.Contains("Login failed for user 'siae'", string.Join("\n", messages));
        }

        [Fact]
        public void AStudentWithNoCurrentSignerGetsTheMessageAndNoReport()
        {
            var messages = new List<string>();
            // This test requires only some message and a null report, not a particular text.
            Assert.Null(Ui.Run(Ui.Crea(2001, "Especial descanso vacacional"), Elaboro, messages));
            Assert.NotEmpty(messages);
        }
    }
}
