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
            Assert.Equal("1 de agosto de " + Anio.A0, report.P("@ANO_INICIO"));
            Assert.Equal("31 de julio de " + Anio.A1, report.P("@ANO_TERMINO"));
            Assert.Equal("10° (DÉCIMO)", report.P("@ORDEN"));
            Assert.Equal("120", report.P("@N_GEN"));
            Assert.Equal("9.5 (nueve.5)", report.P("@PROMEDIO_GENERAL"));
            Assert.Equal("Internado de pregrado", report.P("@PLAZA"));
            Assert.Equal("Dr. Mario Salas Peña", report.P("@NOMBRE_AUTORIDAD1"));
        }
    }
}
