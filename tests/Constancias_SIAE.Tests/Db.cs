namespace Constancias_SIAE.Tests
{
    /// <summary>The test database: the SQL Server stand-in that tests/run.sh starts on tests/data.</summary>
    static class Db
    {
        public const string Conexion = "Data Source=127.0.0.1,1433;Initial Catalog=escolar;User ID=siae;Password=siae";
    }
}
