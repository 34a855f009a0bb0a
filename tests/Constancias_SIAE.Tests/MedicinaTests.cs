/*
 * Runs the internship certificate for student 1002 and accepts the service-dates dialog with its
 * seeded values. It then checks the dates, the place in the generation and the average that the
 * report receives.
 */
using System.Collections.Generic;
using Xunit;

namespace Constancias_SIAE.Tests
{
    public class MedicinaTests
    {
        [Fact]
        public void Internado_FromTheStart()
        {
            var messages = new List<string>();
            var report = Ui.Run(Ui.Crea(1002, "Medicina: constancia de internado"), Ui.Responde("FormFechasServicio"), messages);

            Assert.True(report != null, string.Join("\n", messages));
            Assert.EndsWith("Constancia_Internado.rpt", report.FileName);
            // The dialog is seeded with the current period's year: the first of the cycle for S1.
            int año = Anio.P(0) == "S1" ? Anio.Y(0) : Anio.Y(0) + 1;
            Assert.Equal("1 de agosto de " + año, report.P("@ANO_INICIO"));
            // The end is always 31 July of the year after the start year.
            Assert.Equal("31 de julio de " + (año + 1), report.P("@ANO_TERMINO"));
            Assert.Equal("10° (DÉCIMO)", report.P("@ORDEN"));
            Assert.Equal("120", report.P("@N_GEN"));
            // The average uses the same one-digit words form as the scholarship certificates.
            Assert.Equal("9.5 (nueve.5)", report.P("@PROMEDIO_GENERAL"));
            Assert.Equal("Internado de pregrado", report.P("@PLAZA"));
            Assert.Equal("Dr. Mario Salas Peña", report.P("@NOMBRE_AUTORIDAD1"));
        }
    }
}
