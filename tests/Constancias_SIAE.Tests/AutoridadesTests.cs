/*
 * Checks obtenAutoridadQueFirma for a licenciatura and a posgrado record in the test database, and
 * that "77" comes back when "3" is passed. Also checks that a login with a changed password is
 * refused.
 */
using System.Data.SqlClient;
using Xunit;

namespace Constancias_SIAE.Tests
{
    public class AutoridadesTests
    {
        [Fact]
        public void ObtenAutoridadQueFirma_TakesThePostgraduateOrUndergraduateSigner()
        {
            var licenciatura = new Autoridades(Db.Conexion, "1001", "MED", "2013", Anio.Y(-3).ToString(), "1");
            var posgrado = new Autoridades(Db.Conexion, "2001", "MCB", "2018", Anio.A0.ToString(), "1");

            Assert.Equal("9", licenciatura.obtenAutoridadQueFirma("6", "1", "0"));
            Assert.Equal("12", posgrado.obtenAutoridadQueFirma("6", "1", "0"));
            Assert.Equal("77", licenciatura.obtenAutoridadQueFirma("6", "3", "77"));
        }

        [Fact]
        public void AWrongPasswordIsRefused()
        {
            // Only the password in the connection string changes, so the SqlException can only
            // come from the login.
            using (var conexion = new SqlConnection(Db.Conexion.Replace("Password=siae", "Password=otra")))
                Assert.Throws<SqlException>(() => conexion.Open());
        }
    }
}
