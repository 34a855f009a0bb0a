using System;
using System.Collections.Generic;
using Xunit;

namespace Constancias_SIAE.Tests
{
    public class BecasTests
    {
        static readonly Func<System.Windows.Forms.Form, bool> Recibo = Ui.Responde("FormNoRecibo", ("textBoxNUMERO_RECIBO", "R-123"));

        [Fact]
        public void BuenaConducta_FromTheStart()
        {
            var messages = new List<string>();
            var report = Ui.Run(Ui.Crea(1001, "Carta de buena conducta"), Recibo, messages);

            Assert.True(report != null, string.Join("\n", messages));
            Assert.EndsWith("Constancia_BuenaConducta.rpt", report.FileName);
            Assert.Equal("ANA MARÍA LÓPEZ GARCÍA", report.P("@NOMBRE_ALUMNO").ToString().ToUpper());
            Assert.Equal("R-123", report.P("@NO_RECIBO"));
            Assert.Equal("8.5 (ocho.5)", report.P("@PROMEDIO_GENERAL"));
            Assert.Equal("LA QUE SUSCRIBE", report.P("@GENERO_EL_QUE_SUSCRIBE"));
            Assert.Equal("DRA. ROSA ELENA MARTÍNEZ SOTO", report.P("@NOMBRE_AUTORIDAD1"));
            Assert.Equal("La Srita.", report.P("@GENERO_EL_SENOR"));
        }
    }
}
