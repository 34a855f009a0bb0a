/*
 * Computes and reads academic averages for one student enrollment through facades from the
 * CalcularAlumnosDatosFacultad and Calcular_Ciclo_Periodo libraries. The constructor stores the
 * enrollment keys and builds both facades on the same connection string. calculaDatosFacultad gets
 * the current school cycle from the database server's date and asks the calculation facade to
 * compute the faculty data, showing any error and returning false. calculaPromedioGeneral reads
 * the stored certificate average and appends the integer part in Spanish words. The two
 * calculaPromedio_x methods return the facade's certificate result for a given cycle. Outside
 * calculaDatosFacultad, query and conversion errors reach the caller.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using CalcularAlumnosDatosFacultad;
using Calcular_Ciclo_Periodo;
using System.Globalization;

namespace Constancias_SIAE
{
    class CalculaAlumnoDatosFacultad
    {
        #region variables para la conexion
        private String CADENA_CONEXION = "";
        /// <summary>
        /// This key is sent as BigInt. Plan, generation and area are strings but go through
        /// Convert.ToInt16 before reaching the facade, so they must hold whole numbers in Int16
        /// range or the conversion throws.
        /// </summary>
        private Int64 CLAVE_UNICA;
        private String CLAVE_CARRERA = "";
        private String CLAVE_PLAN_ESTUDIOS = "";
        private String CLAVE_AREA_ESPECIALIZACION = "";
        private String GENERACION = "";
        private Int16 CLAVE_ESTATUS = 0;
        private String ID_DEPENDENCIA = "";
        #endregion

        #region nuevas variables
        private CiclosEscolaresFacade _ciclosEscolaresFacade;
        private CalcularFacade _calcularFacade;
        #endregion

        public CalculaAlumnoDatosFacultad
            (string cadena_conexion, Int64 clave_unica, string clave_carrera, string clave_plan_estudios,
             string clave_area_especializacion, string generacion, Int16 clave_estatus, String id_dependencia)
        {
            this.CADENA_CONEXION = cadena_conexion;
            this.CLAVE_UNICA = clave_unica;
            this.CLAVE_CARRERA = clave_carrera;
            this.CLAVE_PLAN_ESTUDIOS = clave_plan_estudios;
            this.CLAVE_AREA_ESPECIALIZACION = clave_area_especializacion;
            this.GENERACION = generacion;
            this.CLAVE_ESTATUS = clave_estatus;
            this.ID_DEPENDENCIA = id_dependencia;

            // Both facades use the connection string that consultaDatos uses, so every read and
            // calculation targets one database.
            _calcularFacade = new CalcularFacade(cadena_conexion, id_dependencia);
            _ciclosEscolaresFacade = new CiclosEscolaresFacade(cadena_conexion);
        }

        public bool calculaDatosFacultad()
        {
            try
            {
                CicloEscolar _cicloEscolar = obtenCicloEscolarActual();
                // The Int16 conversions happen inside the try block, so bad key text ends in the
                // message box and a false result, like a calculation error.
                _calcularFacade.CalculaDatosFacultad(CLAVE_UNICA, CLAVE_CARRERA, Convert.ToInt16(CLAVE_PLAN_ESTUDIOS), Convert.ToInt16(GENERACION), Convert.ToInt16(CLAVE_AREA_ESPECIALIZACION), _cicloEscolar);
                return true;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("No se han podido calcular los Datos Académicos del alumno\r\n\r\n" + ex.Message.ToString(), "ERROR", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return false;
            }
        }

        private CicloEscolar obtenCicloEscolarActual()
        {
            #region calcula el ciclo escolar
            System.Data.DataTable consulta3 = new System.Data.DataTable();
            // The date comes from the database server, not the local clock. Style 111 yields
            // yyyy/mm/dd, which matches the ParseExact format below.
            this.consultaDatos(ref consulta3, "SELECT CONVERT(VARCHAR, GETDATE(), 111) AS hoy");
            String hoy = consulta3.Rows[0]["hoy"].ToString();
            DateTime _fecha = DateTime.ParseExact(hoy, "yyyy/MM/dd", CultureInfo.InvariantCulture);
            // Only CicloEscolarActual is taken from the result; the previous cycle is ignored.
            CiclosEscolaresResult _ciclos = this._ciclosEscolaresFacade.GetCicloEscolarActualYAnterior(6, _fecha, false);
            return _ciclos.CicloEscolarActual;
            #endregion
        }

        /// <summary>
        /// Reads the stored certificate average and formats it. With no matching row the average
        /// is read as empty, as a row without one is.
        /// </summary>
        public String calculaPromedioGeneral()
        {
            String _promedio = "";

            #region calcula el promedio
            String txt_consulta = " SELECT promedio_certificado " +
                                  " FROM dbo.AlumnosDatosFacultad " +
                                  " WHERE (clave_unica = @clave_unica) " +
                                  " AND (clave_carrera = @clave_carrera) " +
                                  " AND (clave_plan_estudios = @clave_plan_estudios)  " +
                                  " AND (generacion = @generacion) ";
            System.Data.DataTable consulta2 = new System.Data.DataTable();
            // BigInt matches the Int64 key.
            SqlParameter pClaveUnica = new SqlParameter("@clave_unica", SqlDbType.BigInt);
            pClaveUnica.Value = CLAVE_UNICA;
            this.consultaDatos(ref consulta2, txt_consulta,
                pClaveUnica,
                parametroTexto("@clave_carrera", CLAVE_CARRERA),
                parametroTexto("@clave_plan_estudios", CLAVE_PLAN_ESTUDIOS),
                parametroTexto("@generacion", GENERACION));

            //Pasa el recordset al campo promedio
            _promedio = consulta2.Rows.Count > 0 ? consulta2.Rows[0]["promedio_certificado"].ToString() : "";

            //Aqui le doy formato a la calificacion
            _promedio = formateaPromedio(_promedio);

            return _promedio;
            #endregion
        }

        private static SqlParameter parametroTexto(string nombre, string valor)
        {
            SqlParameter parametro = new SqlParameter(nombre, SqlDbType.NVarChar);
            parametro.Value = (object)valor ?? DBNull.Value;
            return parametro;
        }

        private void consultaDatos(ref System.Data.DataTable consulta, String txt_consulta, params SqlParameter[] parametros)
        {
            // Unlike the text-only queries elsewhere, there is no try block here, so connection
            // and SQL errors reach the caller.
            System.Data.SqlClient.SqlDataAdapter consultaAdaptador = new System.Data.SqlClient.SqlDataAdapter(txt_consulta, CADENA_CONEXION);
            consultaAdaptador.SelectCommand.Parameters.AddRange(parametros);
            consultaAdaptador.Fill(consulta);
        }

        #region Formatea Promedios
        private String formateaPromedio(String promedio)
        {
            promedio = promedio.Trim();
            // A whole number gains ".0", except "10", which is returned without words because it
            // has no dot. Example: "9" becomes "9.0 (nueve.0)" and "8.75" becomes "8.75
            // (ocho.75)".
            if (!promedio.Contains(".") && promedio != "10")
                promedio = promedio + ".0";

            if (promedio.Contains("."))
            {
                // Only the first two pieces are used, so "1.2.3" gives "1.2.3 (uno.2)". An empty
                // input becomes ".0" and is returned as is, because p[0] is empty.
                String[] p = promedio.Split('.');
                if (p[0] != "" && p[1] != "")
                {
                    int parteEntera = -1;
                    try
                    {
                        parteEntera = Convert.ToInt32(p[0]);
                    }
                    catch
                    {
                        parteEntera = -1;
                    }
                    // A non-numeric integer part leaves -1, and parts above 10 match no case, so
                    // both come back without words.
                    if (parteEntera >= 0)
                    {
                        switch (parteEntera)
                        {
                            case 0: promedio = promedio + " (cero." + p[1] + ")"; break;
                            case 1: promedio = promedio + " (uno." + p[1] + ")"; break;
                            case 2: promedio = promedio + " (dos." + p[1] + ")"; break;
                            case 3: promedio = promedio + " (tres." + p[1] + ")"; break;
                            case 4: promedio = promedio + " (cuatro." + p[1] + ")"; break;
                            case 5: promedio = promedio + " (cinco." + p[1] + ")"; break;
                            case 6: promedio = promedio + " (seis." + p[1] + ")"; break;
                            case 7: promedio = promedio + " (siete." + p[1] + ")"; break;
                            case 8: promedio = promedio + " (ocho." + p[1] + ")"; break;
                            case 9: promedio = promedio + " (nueve." + p[1] + ")"; break;
                            case 10: promedio = promedio + " (diez." + p[1] + ")"; break;
                        }
                    }
                }
            }
            return promedio;
        }
        #endregion

        public String calculaPromedio_x1Periodo(CicloEscolar cicloEscolar)
        {
            AlumnoResultPromedio _resultPromedio;
            _resultPromedio = _calcularFacade.CalculaPromedioxPeriodo(CLAVE_UNICA, CLAVE_CARRERA, Convert.ToInt16(CLAVE_PLAN_ESTUDIOS), Convert.ToInt16(GENERACION), Convert.ToInt16(CLAVE_AREA_ESPECIALIZACION), cicloEscolar, false);
            // Returns the facade's raw certificate result with no word formatting, unlike
            // calculaPromedioGeneral.
            return _resultPromedio.PromediosAlumno.Certificado.Resultado.ToString();
        }
        public String calculaPromedio_xPeriodos(CicloEscolar cicloEscolar)
        {
            AlumnoResultPromedio _resultPromedio;
            // Same keys and conversions as calculaPromedio_x1Periodo, but it uses the facade's
            // per-school-cycle calculation.
            _resultPromedio = _calcularFacade.CalculaPromedioxCicloEscolar(CLAVE_UNICA, CLAVE_CARRERA, Convert.ToInt16(CLAVE_PLAN_ESTUDIOS), Convert.ToInt16(GENERACION), 
                                                                            Convert.ToInt16(CLAVE_AREA_ESPECIALIZACION), cicloEscolar);
            return _resultPromedio.PromediosAlumno.Certificado.Resultado.ToString();
        }
    }
}
