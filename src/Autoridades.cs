/*
 * Finds which authority position signs a given certificate appearance for one student enrollment.
 * The constructor stores the enrollment keys. obtenAutoridadQueFirma reads the student's degree
 * key from AlumnosCarreras, turns it into a postgraduate flag, then reads the signing position
 * from FirmasXCostancia for that flag. consultaDatos runs each query with NVarChar parameters
 * built by parametroTexto.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace Constancias_SIAE
{
    public class Autoridades
    {
        /// <summary>
        /// These keys are set once in the constructor and sent as text parameters to the enrollment
        /// query.
        /// </summary>
        private string CADENA_CONEXION = "";
        private string CLAVE_UNICA = "";
        private string CLAVE_CARRERA = "";
        private string CLAVE_PLAN_ESTUDIOS = "";
        private string GENERACION = "";
        private string CARRERA_ACTIVA = "";

        public Autoridades(string cadena_conexion, string clave_unica, string clave_carrera,
string clave_plan_estudios, string generacion, string carrera_activa)
        {
            CADENA_CONEXION = cadena_conexion;
            CLAVE_UNICA = clave_unica;
            CLAVE_CARRERA = clave_carrera;
            CLAVE_PLAN_ESTUDIOS = clave_plan_estudios;
            GENERACION = generacion;
            CARRERA_ACTIVA = carrera_activa;
        }

        /// <summary>
        /// The id_autoridad_cargo argument is the fallback: it is returned unchanged when no
        /// enrollment row or no signature row matches. Only the first row of each result is read.
        /// </summary>
        public string obtenAutoridadQueFirma(string id_constancia, string numero_aparicion, string id_autoridad_cargo)
        {
            string txt_consulta = " SELECT  clave_grado  FROM    dbo.AlumnosCarreras " +
" WHERE  (clave_unica = @clave_unica) AND (clave_carrera = @clave_carrera) AND (clave_plan_estudios = @clave_plan_estudios) AND (generacion = @generacion) AND (activo = @activo)";

            System.Data.DataTable consulta = new System.Data.DataTable();
            this.consultaDatos(ref consulta, txt_consulta,
                parametroTexto("@clave_unica", CLAVE_UNICA),
                parametroTexto("@clave_carrera", CLAVE_CARRERA),
                parametroTexto("@clave_plan_estudios", CLAVE_PLAN_ESTUDIOS),
                parametroTexto("@generacion", GENERACION),
                parametroTexto("@activo", CARRERA_ACTIVA));

            if (consulta.Rows.Count > 0)
            {
                string m_clave_grado = consulta.Rows[0]["clave_grado"].ToString().ToUpper();
                // E, M or D, in either case thanks to ToUpper, gives "1"; any other key, including
                // an empty one, gives "0". Example: "m" becomes "M", then "1".
                string m_posgrado = (m_clave_grado == "E" || m_clave_grado == "M" || m_clave_grado == "D") ? "1" : "0";

                // The flag joined into the SQL text is always "1" or "0". ISNULL(...,0) makes rows
                // with a NULL posgrado match the "0" case.
                string txt_consulta2 = " SELECT  id_autoridad_cargo  FROM    dbo.FirmasXCostancia " +
" WHERE  (id_constancia = @id_constancia) AND(numero_aparicion = @numero_aparicion) AND         (ISNULL(CONVERT(INT, posgrado), 0) = " + m_posgrado + ") ";

                System.Data.DataTable consulta2 = new System.Data.DataTable();
                this.consultaDatos(ref consulta2, txt_consulta2,
                    parametroTexto("@id_constancia", id_constancia),
                    parametroTexto("@numero_aparicion", numero_aparicion));

                if (consulta2.Rows.Count > 0)
                    id_autoridad_cargo = consulta2.Rows[0]["id_autoridad_cargo"].ToString();
            }

            return id_autoridad_cargo;
        }

        private static SqlParameter parametroTexto(string nombre, string valor)
        {
            SqlParameter parametro = new SqlParameter(nombre, SqlDbType.NVarChar);
            // A null value is sent as SQL NULL rather than as an empty string.
            parametro.Value = (object)valor ?? DBNull.Value;
            return parametro;
        }

        /// <summary>
        /// Query errors are shown and leave an empty table, which is then read as "no rows".
        /// </summary>
        private void consultaDatos(ref System.Data.DataTable consulta, string txt_consulta, params SqlParameter[] parametros)
        {
            try
            {
                // Fill opens and closes the connection itself, so no explicit open or close is
                // needed.
                System.Data.SqlClient.SqlDataAdapter consultaAdaptador = new System.Data.SqlClient.SqlDataAdapter(txt_consulta, this.CADENA_CONEXION);
                consultaAdaptador.SelectCommand.Parameters.AddRange(parametros);
                consultaAdaptador.Fill(consulta);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("No se ha podido consultar la base de datos\r\n\r\n" + ex.Message, "ERROR", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                // The caller's table is replaced through ref, which discards any rows filled
                // before the error.
                consulta = new System.Data.DataTable();
            }
        }
    }
}
