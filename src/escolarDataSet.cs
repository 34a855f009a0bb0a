/*
 * Holds the school database's DataSet and the adapters that read and write it: a set of named
 * tables without columns, one typed table, and one adapter class per query, each returning or
 * filling a DataTable. Every adapter inherits from TableAdapterBase. Its Consulta builds a new
 * table and hands it to Llena, which clears the table when asked and fills it through Comando,
 * while Ejecuta runs the INSERT, UPDATE and DELETE statements through the same Comando. Comando
 * binds the arguments in order to @p0, @p1 and so on, so each SQL text and its argument list must
 * agree position by position. Each adapter owns its own SqlConnection, which starts without a
 * connection string and must be given one before any query runs.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace Constancias_SIAE
{
    /// <summary>
    /// The typed DataSet of the school database, in the style of a generated one: a table under each
    /// name that the forms' BindingSources use.
    /// </summary>
    public class escolarDataSet : DataSet
    {
        /// <summary>
        /// Each name becomes an empty table with no columns. Tables.Add throws
        /// DuplicateNameException when a name repeats, so every entry must differ from the others
        /// and from EspecialesPlanEstudios.
        /// </summary>
        private static readonly string[] Tablas = {
            "PRONABE_cicloActual", "PRONABE_anosEscolares", "PRONABE_anosEscolares2", "PRONABE_DatosAlumno", "PRONABE_validacion",
            "Facultad", "FechasCicloEscolarActual", "DatosAlumno", "ConstanciasFolios",
            "CERTPOSGRADO_DatosGeneralesAlumno", "CERTPOSGRADO_CedulaProfesional", "CERTPOSGRADO_SecretarioGeneralDeLaJALVIVIO",
            "CERTPOSGRADO_NuevoGradoAdquirido", "CERTPOSGRADO_FechaExamen", "CERTPOSGRADO_CiclosEscolares", "CERTPOSGRADO_DatosLicenciatura",
            "CERTPOSGRADO_JefeDeLaDivisionDeServiciosEscolares", "CERTPOSGRADO_Encargado" };

        public escolarDataSet()
        {
            DataSetName = "escolarDataSet";
            foreach (string tabla in Tablas) Tables.Add(tabla);
            // The assignment runs before Add, so the property and Tables["EspecialesPlanEstudios"]
            // refer to the same instance of the typed subclass.
            Tables.Add(EspecialesPlanEstudios = new EspecialesPlanEstudiosDataTable());
        }

        /// <summary>
        /// Set only by the constructor; this is the one table here with its own type, which
        /// EspecialesPlanEstudiosTableAdapter.Fill requires.
        /// </summary>
        public EspecialesPlanEstudiosDataTable EspecialesPlanEstudios { get; private set; }

        public class EspecialesPlanEstudiosDataTable : DataTable
        {
            /// <summary>
            /// The base constructor only names the table and defines no columns, so the columns are
            /// whatever the filling SELECT returns.
            /// </summary>
            public EspecialesPlanEstudiosDataTable() : base("EspecialesPlanEstudios") { }
        }
    }
}

namespace Constancias_SIAE.escolarDataSetTableAdapters
{
    /// <summary>What every table adapter has: its connection, and its SQL run with the values as parameters @p0, @p1...</summary>
    public abstract class TableAdapterBase : System.ComponentModel.Component
    {
        /// <summary>
        /// Starts with an empty connection string, so opening it (directly in Ejecuta, or inside
        /// SqlDataAdapter.Fill) throws InvalidOperationException until ConnectionString is set.
        /// </summary>
        public SqlConnection Connection { get; } = new SqlConnection();
        /// <summary>
        /// Matters only when Llena gets a table from outside, as in
        /// EspecialesPlanEstudiosTableAdapter.Fill; when false, a second fill appends its rows to
        /// those already there.
        /// </summary>
        public bool ClearBeforeFill { get; set; } = true;

        /// <summary>
        /// A new table on each call, so each GetData returns only its own rows, never mixed with
        /// those of an earlier call.
        /// </summary>
        protected DataTable Consulta(string sql, params object[] valores)
        {
            DataTable tabla = new DataTable();
            Llena(tabla, sql, valores);
            return tabla;
        }

        /// <summary>
        /// Returns the row count that Fill reports. There is no Open here because Fill opens a
        /// closed connection itself and closes it again when done.
        /// </summary>
        protected int Llena(DataTable tabla, string sql, params object[] valores)
        {
            if (ClearBeforeFill) tabla.Clear();
            using (SqlDataAdapter adaptador = new SqlDataAdapter(Comando(sql, valores)))
                return adaptador.Fill(tabla);
        }

        protected int Ejecuta(string sql, params object[] valores)
        {
            SqlCommand comando = Comando(sql, valores);
            // Open throws on a connection that is already open. Fill and the finally below both
            // leave it closed, so calls on the same adapter can follow one another.
            Connection.Open();
            // Closing in finally leaves the connection closed even when the statement fails, so
            // the next call can open it again.
            try { return comando.ExecuteNonQuery(); }
            finally { Connection.Close(); }
        }

        private SqlCommand Comando(string sql, object[] valores)
        {
            SqlCommand comando = new SqlCommand(sql, Connection);
            // SQL Server treats a parameter whose value is null as not supplied and rejects the
            // command, so null is sent as DBNull.Value, which reaches SQL as NULL.
            for (int i = 0; i < valores.Length; i++) comando.Parameters.AddWithValue("@p" + i, valores[i] ?? DBNull.Value);
            return comando;
        }
    }

    public class FacultadTableAdapter : TableAdapterBase
    {
        /// <summary>
        /// No filter, so the table holds one row per faculty.
        /// </summary>
        public DataTable GetData() { return Consulta("SELECT id_dependencia, nombre, clave_facultad, lema_facultad, siglas_facultad FROM dbo.Facultad"); }
    }

    /// <summary>The regular period (S1, S2 or AN) that today falls in.</summary>
    public class PRONABE_cicloActualTableAdapter : TableAdapterBase
    {
        public DataTable GetData()
        {
            // Of the S1, S2 and AN periods that have already begun by the server's date, this
            // keeps only the one with the latest inicio_semestre. The table is empty when none has
            // begun.
            return Consulta("SELECT TOP (1) clave_ciclo_escolar, periodo FROM dbo.CiclosEscolares WHERE periodo IN ('S1', 'S2', 'AN') AND inicio_semestre <= GETDATE() ORDER BY inicio_semestre DESC");
        }
    }

    public abstract class AnosEscolaresBase : TableAdapterBase
    {
        /// <summary>The anio-1 and anio school years' regular periods, from CiclosEscolares c (and AlumnosInscripciones i).</summary>
        protected DataTable Consulta(string clave_unica, string desde, long clave_unica_valor, string anio)
        {
            // Convert.ToInt32 throws FormatException on text that is not a whole number and gives
            // 0 for null. Traced with anio "10", the two keys are built as "9-10" and "10-11".
            int año = Convert.ToInt32(anio);
            // orden is 2 for S2 and 1 otherwise, and rows sort by cycle key first and orden
            // second.
            return Consulta(
                "SELECT DISTINCT c.clave_ciclo_escolar, c.periodo, CONVERT(VARCHAR, c.inicio_cursos, 103) AS inicio_cursos, CONVERT(VARCHAR, c.fin_cursos, 103) AS fin_cursos, " +
                " c.lema_semestre, " + clave_unica + " AS clave_unica, CASE c.periodo WHEN 'S2' THEN 2 ELSE 1 END AS orden " +
                "FROM " + desde + " WHERE c.periodo IN ('S1', 'S2', 'AN') AND c.clave_ciclo_escolar IN (@p1, @p2) ORDER BY c.clave_ciclo_escolar, orden",
                clave_unica_valor, (año - 1) + "-" + año, año + "-" + (año + 1));
        }
    }

    /// <summary>The regular periods of the given school year and the one before in which the student enrolled.</summary>
    public class PRONABE_anosEscolaresTableAdapter : AnosEscolaresBase
    {
        public DataTable GetData(long clave_unica, string anio)
        {
            // The join keeps only periods in which the student has at least one
            // AlumnosInscripciones row, and DISTINCT merges several such rows for one period into
            // one. @p0 appears only inside this join fragment.
            return Consulta("i.clave_unica", "dbo.CiclosEscolares c INNER JOIN dbo.AlumnosInscripciones i ON i.clave_ciclo_escolar = c.clave_ciclo_escolar " +
                "AND i.periodo = c.periodo AND i.clave_unica = @p0", clave_unica, anio);
        }
    }

    /// <summary>Every regular period of the given school year and the one before, enrolled in or not.</summary>
    public class PRONABE_anosEscolares2TableAdapter : AnosEscolaresBase
    {
        public DataTable GetData(string clave_unica, string anio) { return Consulta("CONVERT(BIGINT, @p0)", "dbo.CiclosEscolares c", Convert.ToInt64(clave_unica), anio); }
    }

    /// <summary>One row for each of the given cycle-periods in which the student enrolled in the career.</summary>
    public class PRONABE_validacionTableAdapter : TableAdapterBase
    {
        public DataTable GetData(long clave_unica, string clave_carrera, decimal clave_plan_estudios, string ciclo_periodo_actual, string ciclo_periodo_anterior2, string ciclo_periodo_anterior1)
        {
            // Each of the last three arguments must be a cycle key followed directly by its
            // period, matching clave_ciclo_escolar + periodo. Only enrollments with
            // id_edo_inscripcion = 1 count, and DISTINCT gives at most one row per matching key,
            // so the result has zero to three rows.
            return Consulta("SELECT DISTINCT clave_ciclo_escolar, periodo FROM dbo.AlumnosInscripciones WHERE clave_unica = @p0 AND cve_carrera = @p1 " +
                "AND cve_plan_estudios = @p2 AND id_edo_inscripcion = 1 AND clave_ciclo_escolar + periodo IN (@p3, @p4, @p5)",
                clave_unica, clave_carrera, clave_plan_estudios, ciclo_periodo_actual, ciclo_periodo_anterior2, ciclo_periodo_anterior1);
        }
    }

    public class PRONABE_DatosAlumnoTableAdapter : TableAdapterBase
    {
        public DataTable GetData(long clave_unica, string clave_carrera, decimal clave_plan_estudios)
        {
            // One row per AlumnosDatosFacultad row for that student, career and plan, with
            // orden_niveles taken from the plan. The table is empty when the student has no such
            // row.
            return Consulta("SELECT d.promedio_certificado AS promedio, d.semestre_actual, p.orden_niveles, d.materias_cursadas, d.materias_aprobadas " +
                "FROM dbo.AlumnosDatosFacultad d INNER JOIN dbo.PlanesEstudios p ON d.clave_carrera = p.clave_carrera AND d.clave_plan_estudios = p.clave_plan_estudios " +
                "WHERE d.clave_unica = @p0 AND d.clave_carrera = @p1 AND d.clave_plan_estudios = @p2", clave_unica, clave_carrera, clave_plan_estudios);
        }
    }

    public class DatosAlumnoTableAdapter : TableAdapterBase
    {
        public DataTable GetData(long clave_unica)
        {
            // Facultad is joined with no condition, so the student's row repeats once per Facultad
            // row. fecha_actual comes from the database server's clock, not the client's.
            return Consulta("SELECT a.sexo, GETDATE() AS fecha_actual, f.siglas_facultad FROM dbo.Alumnos a, dbo.Facultad f WHERE a.clave_unica = @p0", clave_unica);
        }
    }

    public class FechasCicloEscolarActualTableAdapter : TableAdapterBase
    {
        public DataTable GetData(string clave_ciclo_escolar, string periodo)
        {
            // Style 103 turns the dates into dd/mm/yyyy text, so both columns come back as
            // strings, not DateTime values.
            return Consulta("SELECT CONVERT(VARCHAR, inicio_cursos, 103) AS inicio_cursos, CONVERT(VARCHAR, fin_cursos, 103) AS fin_cursos FROM dbo.CiclosEscolares WHERE clave_ciclo_escolar = @p0 AND periodo = @p1", clave_ciclo_escolar, periodo);
        }
    }

    /// <summary>The last manutención folio of the current year, and the record of a new one.</summary>
    public class ConstanciasFoliosTableAdapter : TableAdapterBase
    {
        public DataTable GetData()
        {
            // MAX over no rows still returns one row, with folio set to DBNull. The year filter
            // compares text: style 111 renders fecha as yyyy/mm/dd, and the argument has the same
            // layout, so for four-digit years it keeps the rows of the client clock's current
            // year.
            return Consulta("SELECT MAX(folio) AS folio FROM dbo.ConstanciasFolios WHERE tipo IN ('MAN_N', 'MAN_PV') AND CONVERT(VARCHAR, fecha, 111) >= @p0",
                DateTime.Now.Year + "/01/01");
        }

        public int InsertaManutencion(long folio, long clave_unica, DateTime fecha, string tipo)
        {
            // Returns the number of rows inserted. The folio number comes from the caller.
            return Ejecuta("INSERT INTO dbo.ConstanciasFolios (folio, clave_unica, fecha, tipo) VALUES (@p0, @p1, @p2, @p3)", folio, clave_unica, fecha, tipo);
        }
    }

    public class CERTPOSGRADO_DatosGeneralesAlumnoTableAdapter : TableAdapterBase
    {
        public DataTable GetData(decimal clave_unica)
        {
            return Consulta("SELECT nombre, apellido_paterno, apellido_materno, clave_unica, sexo, curp FROM dbo.Alumnos WHERE clave_unica = @p0", clave_unica);
        }
    }

    public class CERTPOSGRADO_NuevoGradoAdquiridoTableAdapter : TableAdapterBase
    {
        public DataTable GetData(decimal clave_unica, string clave_carrera)
        {
            // Empty when the student has no AlumnosCarreras row for that career; nombre_carrera
            // comes back under the column name nombre.
            return Consulta("SELECT c.nombre_carrera AS nombre FROM dbo.AlumnosCarreras a INNER JOIN dbo.Carreras c ON a.clave_carrera = c.clave_carrera " +
                "WHERE a.clave_unica = @p0 AND a.clave_carrera = @p1", clave_unica, clave_carrera);
        }
    }

    /// <summary>The titles of the student's undergraduate career.</summary>
    public class CERTPOSGRADO_DatosLicenciaturaTableAdapter : TableAdapterBase
    {
        public DataTable GetData(decimal clave_unica)
        {
            // One row per undergraduate career (clave_grado 'L') of the student, so a student with
            // two such careers gets two rows.
            return Consulta("SELECT c.titulo_femenino, c.titulo_masculino FROM dbo.AlumnosCarreras a INNER JOIN dbo.Carreras c ON a.clave_carrera = c.clave_carrera " +
                "WHERE a.clave_unica = @p0 AND a.clave_grado = 'L'", clave_unica);
        }
    }

    public class CERTPOSGRADO_CedulaProfesionalTableAdapter : TableAdapterBase
    {
        public DataTable GetData(decimal clave_unica)
        {
            // One row per cédula of the student.
            return Consulta("SELECT numero_cedula_profesional FROM dbo.CedulasProfesionales WHERE clave_unica = @p0", clave_unica);
        }
    }

    public class CERTPOSGRADO_CiclosEscolaresTableAdapter : TableAdapterBase
    {
        public DataTable GetData(decimal clave_unica, string clave_carrera, decimal clave_plan_estudios)
        {
            // Sorted ascending as text. DISTINCT gives one row per cycle, however many enrollment
            // rows the student has in it.
            return Consulta("SELECT DISTINCT clave_ciclo_escolar FROM dbo.AlumnosInscripciones WHERE clave_unica = @p0 AND cve_carrera = @p1 AND cve_plan_estudios = @p2 ORDER BY clave_ciclo_escolar",
                clave_unica, clave_carrera, clave_plan_estudios);
        }
    }

    public class CERTPOSGRADO_FechaExamenTableAdapter : TableAdapterBase
    {
        public DataTable GetData(decimal clave_unica, string clave_carrera, decimal clave_plan_estudios)
        {
            return Consulta("SELECT fecha_examen FROM dbo.ExamenesGrado WHERE clave_unica = @p0 AND clave_carrera = @p1 AND clave_plan_estudios = @p2",
                clave_unica, clave_carrera, clave_plan_estudios);
        }
    }

    /// <summary>The official who holds a post on a date.</summary>
    internal static class Autoridad
    {
        internal const string Sql = "SELECT p.abreviatura, p.nombre, p.apellido_paterno, p.apellido_materno FROM dbo.AutoridadesXCargos a " +
            "INNER JOIN dbo.Profesores p ON a.rpe_profesor = p.rpe_profesor WHERE a.id_autoridad_cargo = @p0 AND a.fecha_inicio <= @p1 AND a.fecha_termino >= @p1";
    }

    public class CERTPOSGRADO_JefeDeLaDivisionDeServiciosEscolaresTableAdapter : TableAdapterBase
    {
        public DataTable GetData(long id_autoridad_cargo, DateTime fecha) { return Consulta(Autoridad.Sql, id_autoridad_cargo, fecha); }
    }

    public class CERTPOSGRADO_SecretarioGeneralDeLaJALVIVIOTableAdapter : TableAdapterBase
    {
        public DataTable GetData(DateTime fecha, long id_autoridad_cargo) { return Consulta(Autoridad.Sql, id_autoridad_cargo, fecha); }
    }

    /// <summary>
    /// Has only the base members and runs no query of its own.
    /// </summary>
    public class CERTPOSGRADO_EncargadoTableAdapter : TableAdapterBase { }

    /// <summary>The plan's subjects by level, each row with the certificate's texts it is handed.</summary>
    public class EspecialesPlanEstudiosTableAdapter : TableAdapterBase
    {
        public int Fill(escolarDataSet.EspecialesPlanEstudiosDataTable tabla, string el_autoridad, string nombre_autoridad, string cargo_autoridad,
            string nombre_facultad, string el_alumno, string nombre_alumno, string clave_alumno, string inscrito, string ano_cursando,
            string nombre_carrera, string ciclo_escolar, string fechas_periodo, string del_interesado, string al_mismo, string fecha_actual,
            string lema, string elaboro, string clave_carrera, decimal clave_plan_estudios)
        {
            // @p0 to @p16 come back as constant columns, identical on every row, beside each
            // subject's level and name, while @p17 and @p18 select the plan. A plan with no
            // subjects leaves the table empty, those texts included.
            return Llena(tabla,
                "SELECT @p0 AS el_autoridad, @p1 AS nombre_autoridad, @p2 AS cargo_autoridad, @p3 AS nombre_facultad, @p4 AS el_alumno, " +
                "@p5 AS nombre_alumno, @p6 AS clave_alumno, @p7 AS inscrito, @p8 AS ano_cursando, @p9 AS nombre_carrera, @p10 AS ciclo_escolar, " +
                "@p11 AS fechas_periodo, @p12 AS del_interesado, @p13 AS al_mismo, @p14 AS fecha_actual, @p15 AS lema, @p16 AS elaboro, " +
                "x.nivel, m.nombre AS materia FROM dbo.MateriasxPlanEstudio x INNER JOIN dbo.Materias m ON x.clave_materia = m.clave_materia " +
                "WHERE x.clave_carrera = @p17 AND x.clave_plan_estudios = @p18 ORDER BY x.nivel, m.nombre",
                el_autoridad, nombre_autoridad, cargo_autoridad, nombre_facultad, el_alumno, nombre_alumno, clave_alumno, inscrito, ano_cursando,
                nombre_carrera, ciclo_escolar, fechas_periodo, del_interesado, al_mismo, fecha_actual, lema, elaboro, clave_carrera, clave_plan_estudios);
        }
    }

    /// <summary>The printer-position profiles of each certificate type.</summary>
    public class Impresion_ConfiguracionConstanciasSIAETableAdapter : TableAdapterBase
    {
        private const string Posiciones = "facultad_x, facultad_y, recibo_x, recibo_y, fecha_x, fecha_y, elaboro_x, elaboro_y, autoridad_x, autoridad_y, cargo_x, cargo_y";

        public DataTable GetData(string tipo)
        {
            return Consulta("SELECT id, tipo, descripcion, " + Posiciones + " FROM dbo.Impresion_ConfiguracionConstanciasSIAE WHERE tipo = @p0 ORDER BY id", tipo);
        }

        public int AgregaNueva2(string tipo, string descripcion, int parametro1, int parametro2, int facultad_x, int facultad_y, int recibo_x, int recibo_y,
            int fecha_x, int fecha_y, int elaboro_x, int elaboro_y, int autoridad_x, int autoridad_y, int cargo_x, int cargo_y)
        {
            // tipo, descripcion, parametro1 and parametro2 bind @p0 to @p3. Returns the number of
            // rows inserted.
            return Ejecuta("INSERT INTO dbo.Impresion_ConfiguracionConstanciasSIAE (tipo, descripcion, parametro1, parametro2, " + Posiciones + ") " +
                "VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, @p11, @p12, @p13, @p14, @p15)",
                tipo, descripcion, parametro1, parametro2, facultad_x, facultad_y, recibo_x, recibo_y, fecha_x, fecha_y, elaboro_x, elaboro_y,
                autoridad_x, autoridad_y, cargo_x, cargo_y);
        }

        public int Actualiza2(string descripcion, int facultad_x, int facultad_y, int recibo_x, int recibo_y, int fecha_x, int fecha_y,
            int elaboro_x, int elaboro_y, int autoridad_x, int autoridad_y, int cargo_x, int cargo_y, long id)
        {
            // id is the last argument, @p13. tipo is not among the columns set, so a profile keeps
            // the type it was inserted with. Returns 0 when no row has that id.
            return Ejecuta("UPDATE dbo.Impresion_ConfiguracionConstanciasSIAE SET descripcion = @p0, facultad_x = @p1, facultad_y = @p2, recibo_x = @p3, " +
                "recibo_y = @p4, fecha_x = @p5, fecha_y = @p6, elaboro_x = @p7, elaboro_y = @p8, autoridad_x = @p9, autoridad_y = @p10, cargo_x = @p11, " +
                "cargo_y = @p12 WHERE id = @p13",
                descripcion, facultad_x, facultad_y, recibo_x, recibo_y, fecha_x, fecha_y, elaboro_x, elaboro_y, autoridad_x, autoridad_y, cargo_x, cargo_y, id);
        }

        public int Eliminar(long id)
        {
            // Returns the number of rows removed, which is 0 when no row has that id.
            return Ejecuta("DELETE FROM dbo.Impresion_ConfiguracionConstanciasSIAE WHERE id = @p0", id);
        }
    }

    public class BuscaNombreConfiguracionTableAdapter : TableAdapterBase
    {
        public DataTable GetData(string tipo, string descripcion)
        {
            // An empty table means no profile of that type has that description; when several do,
            // each id comes back.
            return Consulta("SELECT id FROM dbo.Impresion_ConfiguracionConstanciasSIAE WHERE tipo = @p0 AND descripcion = @p1", tipo, descripcion);
        }
    }
}
