/*
 * Calls CalculaAlumnoDatosFacultad directly against the test database. For student 1001 the
 * faculty data is loaded first and then the general average is read. For student 1003 the average
 * is asked for without that step and must not throw.
 */
using Xunit;

namespace Constancias_SIAE.Tests
{
    public class CalculaAlumnoDatosFacultadTests
    {
        [Fact]
        public void CalculaDatosFacultad_ThenThePromedioGeneralOfTheGrades()
        {
            var calculo = new CalculaAlumnoDatosFacultad(Db.Conexion, 1001, "MED", "2013", "0", Anio.Y(-3).ToString(), 1, "015");

            Assert.True(calculo.calculaDatosFacultad());
            Assert.Equal("8.5 (ocho.5)", calculo.calculaPromedioGeneral());
        }

        [Fact]
        public void CalculaPromedioGeneral_WithoutTheFacultyDataRow()
        {
            var calculo = new CalculaAlumnoDatosFacultad(Db.Conexion, 1003, "MED", "2013", "0", Anio.Y(-2).ToString(), 1, "015");

            Assert.Null(Record.Exception(() => calculo.calculaPromedioGeneral()));
        }
    }
}
