// Replacement for the faculty's own student-averages library (namespace
// CalcularAlumnosDatosFacultad), which no registry serves. It works on the student's grades in
// dbo.Kardex and keeps the student's computed row of dbo.AlumnosDatosFacultad. Only the members that
// Constancias_SIAE calls are here.
using System;
using System.Data;
using System.Data.SqlClient;
using Calcular_Ciclo_Periodo;

namespace CalcularAlumnosDatosFacultad
{
    public class Promedio
    {
        public decimal Resultado { get; set; }
    }

    public class PromediosAlumno
    {
        public Promedio Certificado { get; set; }
    }

    public class AlumnoResultPromedio
    {
        public PromediosAlumno PromediosAlumno { get; set; }
    }

    public class CalcularFacade
    {
        private const string FiltroAlumno =
            " WHERE clave_unica = @clave_unica AND cve_carrera = @clave_carrera AND cve_plan_estudios = @clave_plan_estudios" +
            " AND generacion = @generacion ";

        private readonly string _connectionString;

        public CalcularFacade(string connectionString, string idDependencia)
        {
            _connectionString = connectionString;
        }

        /// <summary>
        /// Recomputes the student's row of dbo.AlumnosDatosFacultad as of the given period: the
        /// averages (of the approved subjects for the certificate, of all for promedio), the
        /// approved subjects and credits from dbo.Kardex, the place in the generation, and the
        /// current semester as the number of regular periods (S1, S2, AN) enrolled up to that period.
        /// </summary>
        public void CalculaDatosFacultad(long claveUnica, string claveCarrera, short clavePlanEstudios, short generacion, short claveAreaEspecializacion, CicloEscolar cicloEscolar)
        {
            using (var conexion = new SqlConnection(_connectionString))
            using (var comando = conexion.CreateCommand())
            {
                comando.CommandText =
                    "UPDATE dbo.AlumnosDatosFacultad SET " +
                    " promedio_certificado = (SELECT ROUND(AVG(CONVERT(FLOAT, calificacion)), 2) FROM dbo.Kardex" + FiltroAlumno + " AND estado_materia = 'A')," +
                    " promedio = (SELECT ROUND(AVG(CONVERT(FLOAT, calificacion)), 2) FROM dbo.Kardex" + FiltroAlumno + ")," +
                    " materias_aprobadas = (SELECT COUNT(*) FROM dbo.Kardex" + FiltroAlumno + " AND estado_materia = 'A')," +
                    " materias_cursadas = (SELECT COUNT(*) FROM dbo.Kardex" + FiltroAlumno + ")," +
                    " creditos_aprobados = (SELECT ISNULL(SUM(creditos), 0) FROM dbo.Kardex" + FiltroAlumno + " AND estado_materia = 'A')," +
                    " semestre_actual = (SELECT COUNT(DISTINCT clave_ciclo_escolar + periodo) FROM dbo.AlumnosInscripciones WHERE clave_unica = @clave_unica" +
                    "   AND periodo IN ('S1', 'S2', 'AN') AND clave_ciclo_escolar + periodo <= @ciclo_periodo)" +
                    " WHERE clave_unica = @clave_unica AND clave_carrera = @clave_carrera AND clave_plan_estudios = @clave_plan_estudios" +
                    " AND generacion = @generacion;" +
                    // The place in the generation: one more than the students of the same career,
                    // plan and generation with a higher certificate average.
                    "UPDATE dbo.AlumnosDatosFacultad SET ordenxgeneracion = 1 + (SELECT COUNT(*) FROM dbo.AlumnosDatosFacultad otros" +
                    "   WHERE otros.clave_carrera = @clave_carrera AND otros.clave_plan_estudios = @clave_plan_estudios AND otros.generacion = @generacion" +
                    "   AND otros.promedio_certificado > dbo.AlumnosDatosFacultad.promedio_certificado)" +
                    " WHERE clave_unica = @clave_unica AND clave_carrera = @clave_carrera AND clave_plan_estudios = @clave_plan_estudios" +
                    " AND generacion = @generacion";
                AgregaParametros(comando, claveUnica, claveCarrera, clavePlanEstudios, generacion);
                comando.Parameters.AddWithValue("@ciclo_periodo", cicloEscolar.Ciclo + cicloEscolar.Periodo);
                conexion.Open();
                comando.ExecuteNonQuery();
            }
        }

        /// <summary>The average of the student's grades of one period (only the approved ones when soloAprobadas).</summary>
        public AlumnoResultPromedio CalculaPromedioxPeriodo(long claveUnica, string claveCarrera, short clavePlanEstudios, short generacion, short claveAreaEspecializacion, CicloEscolar cicloEscolar, bool soloAprobadas)
        {
            return Promedio(" AND clave_ciclo_escolar = @ciclo AND periodo = @periodo" + (soloAprobadas ? " AND estado_materia = 'A'" : ""),
                claveUnica, claveCarrera, clavePlanEstudios, generacion, cicloEscolar);
        }

        /// <summary>The average of the student's grades of every period of the school year.</summary>
        public AlumnoResultPromedio CalculaPromedioxCicloEscolar(long claveUnica, string claveCarrera, short clavePlanEstudios, short generacion, short claveAreaEspecializacion, CicloEscolar cicloEscolar)
        {
            return Promedio(" AND clave_ciclo_escolar = @ciclo", claveUnica, claveCarrera, clavePlanEstudios, generacion, cicloEscolar);
        }

        private AlumnoResultPromedio Promedio(string filtro, long claveUnica, string claveCarrera, short clavePlanEstudios, short generacion, CicloEscolar cicloEscolar)
        {
            using (var conexion = new SqlConnection(_connectionString))
            using (var comando = conexion.CreateCommand())
            {
                comando.CommandText = "SELECT ISNULL(AVG(CONVERT(FLOAT, calificacion)), 0) AS promedio FROM dbo.Kardex" + FiltroAlumno + filtro;
                AgregaParametros(comando, claveUnica, claveCarrera, clavePlanEstudios, generacion);
                comando.Parameters.AddWithValue("@ciclo", cicloEscolar.Ciclo);
                comando.Parameters.AddWithValue("@periodo", cicloEscolar.Periodo);
                conexion.Open();
                decimal promedio = Math.Round(Convert.ToDecimal(comando.ExecuteScalar()), 2);
                return new AlumnoResultPromedio { PromediosAlumno = new PromediosAlumno { Certificado = new Promedio { Resultado = promedio } } };
            }
        }

        private static void AgregaParametros(SqlCommand comando, long claveUnica, string claveCarrera, short clavePlanEstudios, short generacion)
        {
            comando.Parameters.AddWithValue("@clave_unica", claveUnica);
            comando.Parameters.AddWithValue("@clave_carrera", claveCarrera);
            comando.Parameters.AddWithValue("@clave_plan_estudios", clavePlanEstudios);
            comando.Parameters.AddWithValue("@generacion", generacion);
        }
    }
}
