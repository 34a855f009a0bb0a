/*
 * Runs two certificates that need no dialog: postgraduate studies for student 2001 and the single
 * academic form for 1001. Each test checks the parameters the certificate gives its report.
 * Ninguno answers no window, so any window shown is recorded as a message and closed. Once the
 * academic report is shown, the second test clicks the status link to load the approved-subjects
 * variant. It then compares a subreport parameter across the two reports.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace Constancias_SIAE.Tests
{
    public class CertificadosTests
    {
        static readonly Func<System.Windows.Forms.Form, bool> Ninguno = f => false;

        [Fact]
        public void CertificadoEstudiosPosgrado_FromTheStart()
        {
            var messages = new List<string>();
            var report = Ui.Run(Ui.Crea(2001, "Certificado de estudios de posgrado"), Ninguno, messages);

            Assert.True(report != null, string.Join("\n", messages));
            Assert.EndsWith("CertificadoEstudiosPosgrado.rpt", report.FileName);
            Assert.Equal("Juan Pérez Ruiz", report.P("@NOMBRE_ALUMNO"));
            Assert.Equal("MAESTRÍA EN CIENCIAS BIOMÉDICAS", report.P("@DESCRIPCION_GRADO"));
            Assert.Equal("MÉDICO CIRUJANO", report.P("@NOMBRE_LICENCIATURA"));
            Assert.Equal("7654321", report.P("@NUM_CEDULA_PROFESIONAL"));
            Assert.Equal((Anio.A0 - 2) + " - " + Anio.A0, report.P("@PERIODOS_ESTUDIOS"));
            Assert.Equal("20/06/" + Anio.A0, report.P("@FECHA_EXAMEN"));
            Assert.Equal("MTRA. LAURA CASTRO REYES", report.P("@AUTORIDAD1"));
            Assert.Equal("LIC. JORGE NAVA SOLÍS", report.P("@AUTORIDAD2"));
            Assert.Equal(590, report.ReportDefinition.ReportObjects["NOMBREALUMNO1"].Left);
        }
    
        [Fact]
        public void FormatoUnicoAcademico_FromTheStart_ThenOnlyApprovedSubjects()
        {
            var messages = new List<string>();
            CrystalDecisions.CrystalReports.Engine.ReportDocument aprobadas = null;
            var report = Ui.Run(Ui.Crea(1001, "Formato único académico"), Ninguno, messages, form =>
            {
                // The viewer's current source is kept so the wait below can tell when the link has
                // replaced it.
                var viewer = form.Controls.OfType<CrystalDecisions.Windows.Forms.CrystalReportViewer>().Single();
                var todas = viewer.ReportSource;
                var link = (System.Windows.Forms.LinkLabel)Ui.Control("linkLabelEstado", form);
                // OnLinkClicked is not public, so reflection raises it with the link's first Link,
                // as a click would.
                typeof(System.Windows.Forms.LinkLabel).GetMethod("OnLinkClicked", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(link, new object[] { new System.Windows.Forms.LinkLabelLinkClickedEventArgs(link.Links[0]) });
                // Pump returns once the viewer holds a different source or after its one-minute
                // limit. On a timeout, aprobadas keeps the unchanged source.
                Ui.Pump(() => viewer.ReportSource != todas);
                aprobadas = viewer.ReportSource as CrystalDecisions.CrystalReports.Engine.ReportDocument;
            });

            Assert.True(report != null, string.Join("\n", messages));
            Assert.EndsWith("Formato_Unico_Academico.rpt", report.FileName);
            Assert.Equal("Cuarto Semestre", report.P("@SEMESTRE_CURSA_ACTUAL"));
            // The name takes two of the three lines of its schedule.
            Assert.Equal("BIOLOGÍA MOLECULAR Y CELULAR APLICADA A LA\r\nPRÁCTICA CLÍNICA MÉDICA\r\n\r\n", report.P("@MATERIAS", "Constancia_AlumnoInscrito_Horario.rpt"));
            // Each line of @DIAS, @HORAS and @SALONES is one schedule row and lines up with the
            // matching lines of @MATERIAS.
            Assert.Equal("Lun. Mié. Vie. \r\nMar. Jue. \r\nSáb. \r\n", report.P("@DIAS", "Constancia_AlumnoInscrito_Horario.rpt"));
            Assert.Equal("08:00-10:00\r\n10:00-12:00\r\n12:00-14:00\r\n", report.P("@HORAS", "Constancia_AlumnoInscrito_Horario.rpt"));
            Assert.Equal("A-101\r\nLAB-2\r\nLAB-3\r\n", report.P("@SALONES"));
            // The full report passes % for the state of the grades subreport, and the approved
            // variant passes A.
            Assert.Equal("%", report.P("@estado", "Constancia_AlumnoInscrito_Calificaciones_ConReprobadas"));
            Assert.Equal("A", aprobadas.P("@estado", "Constancia_AlumnoInscrito_Calificaciones_ConReprobadas"));
        }
    }
}
