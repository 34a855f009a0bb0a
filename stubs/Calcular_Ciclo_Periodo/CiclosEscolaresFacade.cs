// Replacement for the faculty's own school-cycle library (namespace Calcular_Ciclo_Periodo), which
// no registry serves. It reads the school periods from dbo.CiclosEscolares. A school year's key is
// 'YYYY-YYYY'; its periods are AN (annual), S1, IV, S2 and VE. Only the members that
// Constancias_SIAE calls are here.
using System;
using System.Data;
using System.Data.SqlClient;

namespace Calcular_Ciclo_Periodo
{
    public class CicloEscolar
    {
        public string Ciclo { get; set; }
        public string Periodo { get; set; }
        public int AnioInicio { get; set; }
        public int AnioFin { get; set; }
    }

    public class CiclosEscolaresResult
    {
        public CicloEscolar CicloEscolarActual { get; set; }
        public CicloEscolar CicloEscolarAnterior { get; set; }
    }

    public class CiclosEscolaresFacade
    {
        private readonly string _connectionString;

        public CiclosEscolaresFacade(string connectionString)
        {
            _connectionString = connectionString;
        }

        public CicloEscolar Crear(string claveCicloEscolar, string periodo)
        {
            string[] anios = claveCicloEscolar.Split('-');
            return new CicloEscolar
            {
                Ciclo = claveCicloEscolar,
                Periodo = periodo,
                AnioInicio = Convert.ToInt32(anios[0]),
                AnioFin = Convert.ToInt32(anios[anios.Length - 1])
            };
        }

        /// <summary>
        /// The period whose dates hold <paramref name="fecha"/>, and the one before it. mesesPeriodo
        /// is the length of the regular periods: 6 for semesters (S1, S2), 12 for annual plans (AN).
        /// Without incluirIntersemestrales the winter and summer courses (IV, VE) are passed over, and
        /// a date that falls in them belongs to the last regular period that began before it.
        /// </summary>
        public CiclosEscolaresResult GetCicloEscolarActualYAnterior(int mesesPeriodo, DateTime fecha, bool incluirIntersemestrales)
        {
            DataTable periodos = Consulta(
                "SELECT clave_ciclo_escolar, periodo FROM dbo.CiclosEscolares " +
                "WHERE inicio_semestre <= @fecha AND periodo IN (@regular1, @regular2, @especial1, @especial2) " +
                "ORDER BY inicio_semestre DESC",
                new SqlParameter("@fecha", fecha),
                new SqlParameter("@regular1", mesesPeriodo == 12 ? "AN" : "S1"),
                new SqlParameter("@regular2", mesesPeriodo == 12 ? "AN" : "S2"),
                new SqlParameter("@especial1", incluirIntersemestrales ? "IV" : ""),
                new SqlParameter("@especial2", incluirIntersemestrales ? "VE" : ""));
            if (periodos.Rows.Count == 0)
                throw new InvalidOperationException("No hay un ciclo escolar que contenga la fecha " + fecha.ToString("yyyy/MM/dd"));
            var result = new CiclosEscolaresResult { CicloEscolarActual = Crear(periodos.Rows[0]) };
            if (periodos.Rows.Count > 1) result.CicloEscolarAnterior = Crear(periodos.Rows[1]);
            return result;
        }

        /// <summary>The first regular period of the school year (S1 for semesters, AN for annual plans).</summary>
        public CicloEscolar GetCicloEscolarInicial(string claveCicloEscolar, int mesesPeriodo)
        {
            return Crear(claveCicloEscolar, mesesPeriodo == 12 ? "AN" : "S1");
        }

        private CicloEscolar Crear(DataRow row)
        {
            return Crear(row["clave_ciclo_escolar"].ToString().Trim(), row["periodo"].ToString().Trim());
        }

        private DataTable Consulta(string sql, params SqlParameter[] parametros)
        {
            var tabla = new DataTable();
            using (var adaptador = new SqlDataAdapter(sql, _connectionString))
            {
                adaptador.SelectCommand.Parameters.AddRange(parametros);
                adaptador.Fill(tabla);
            }
            return tabla;
        }
    }
}
