/*
 * Builds and shows a printable mobility-scholarship certificate for one student in a Crystal
 * Reports viewer. The constructor stores the student's keys and picks gendered wording. After the
 * form loads, a one-shot timer runs constancia, which calls a fixed chain of checks and loaders,
 * and the form closes on the first step that returns false. The loaders write their results into
 * the form's string fields, which reporte finally copies into the report's parameters. All queries
 * run on the UI thread through consultaDatos, and the user is asked for a receipt number only
 * after every other step has passed.
 */
#region USING
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using CrystalDecisions.Windows.Forms;
#endregion

namespace Constancias_SIAE
{
    public partial class FormBecaMovilidad : Form
    {
        #region VARIABLES
        //CONSTANTES
        private string ID_CONSTANCIA = "7";

        //VARIABLES
        private string CADENA_CONEXION = " ";
        /// <summary>
        /// Student keys passed in by the constructor; they feed the query parameters and the helper
        /// objects built in constancia and cargaDatosBase_Autoridades.
        /// </summary>
        private long CLAVE_UNICA = 0;
        private string CLAVE_CARRERA = "";
        private Decimal CLAVE_PLAN_ESTUDIOS = 0;
        private Decimal CLAVE_AREA_ESPECIALIZACION = 0;
        private int GENERACION = 0;
        private Decimal CARRERA_ACTIVA = 1;
        private Int16 CLAVE_ESTATUS = 0;

        /// <summary>
        /// Values filled in by the loading methods and sent to the report as parameters; a field
        /// that no step loads keeps its default, and that default is what the report receives.
        /// </summary>
        private string ID_DEPENDENCIA = " ";
        private string NOMBRE_FACULTAD = " ";
        private string CLAVE_SEP = " ";
        private string LEMA_FACULTAD = " ";
        private string FECHA_ACTUAL = " ";
        private string PROMEDIO_GENERAL = " ";
        private string NO_RECIBO = " ";
        private string CARGO_AUTORIDAD1 = " ";
        private string NOMBRE_AUTORIDAD1 = " ";
        private string CARGO_AUTORIDAD2 = " ";
        private string NOMBRE_AUTORIDAD2 = " ";
        private string GENERO_EL_QUE_SUSCRIBE = " ";
        private string SEXO = "";
        private string NOMBRE_ALUMNO = "";
        private string GENERO_ESTATUS_ADMIN = "";
        private string GENERO_EL_ALUMNO = "";
        private string GENERO_ACEPTADO = "";
        private string CURP = "";
        private string LEMA_SEMESTRE = " ";
        private string CLAVE_CICLO_ESCOLAR_ESP = " ";
        private string PERIODO_ESP = " ";
        private string CICLO_ESPECIAL_CURSANDO = " ";
        private string CLAVE_CICLO_ESCOLAR_ACTUAL = " ";
        private string PERIODO_ACTUAL = " ";
        private string PERIODO_ACT = " ";
        private string CREDITOS_REQUERIDOS = " ";
        private string PORCENTAJE_AVANCE = " ";

        /// <summary>
        /// Mobility data, set only in cargaDatos_Movilidad once all its checks pass; TIPO_MOVILIDAD
        /// also decides which detail section of the report is shown.
        /// </summary>
        private string UNIVERSIDAD_DESTINO = " ";
        private string TIPO_MOVILIDAD = " ";
        private string INSTITUCION_AFILIACION = " ";
        private string NUMERO_AFILIACION = " ";
        private string FECHA_INICIO_MOVILIDAD = " ";
        private string FECHA_TERMINO_MOVILIDAD = " ";

        /// <summary>
        /// Student's current status key; revisaParametros accepts only "7".
        /// </summary>
        private string CLAVE_ESTADO_ACTUAL = "";

        /// <summary>
        /// Created in constancia once ID_DEPENDENCIA is known, because the dependency key is one of
        /// its constructor arguments; cargaDatos_Alumno later asks it for the general average.
        /// </summary>
        private CalculaAlumnoDatosFacultad CAL_ALU_DAT_FAC = null;

        #endregion

        /// <summary>
        /// Only stores its arguments and derives the wording; no database work happens here, so a
        /// student who cannot get the certificate is told so only after the form appears. Any sex
        /// value other than "M", including empty or lowercase, selects the feminine wording: for
        /// example "F" gives "la alumna", "inscrita" and "ACEPTADA".
        /// </summary>
        public FormBecaMovilidad(string cadena_conexion, long clave_unica, string clave_carrera, Decimal clave_plan_estudios, Decimal clave_area_especializacion, int generacion, Decimal carrera_activa, string sexo, string nombre_alumno, string curp, string clave_estado_actual, Int16 clave_estatus)
        {
            this.CADENA_CONEXION = cadena_conexion;
            this.CLAVE_UNICA = clave_unica;
            this.CLAVE_CARRERA = clave_carrera;
            this.CLAVE_PLAN_ESTUDIOS = clave_plan_estudios;
            this.CLAVE_AREA_ESPECIALIZACION = clave_area_especializacion;
            this.GENERACION = generacion;
            this.CARRERA_ACTIVA = carrera_activa;
            this.CLAVE_ESTATUS = clave_estatus;
            this.CURP = curp;
            this.SEXO = sexo;
            this.NOMBRE_ALUMNO = nombre_alumno;
            this.GENERO_EL_ALUMNO = SEXO == "M" ? "el alumno" : "la alumna";
            this.GENERO_ESTATUS_ADMIN = SEXO == "M" ? "inscrito" : "inscrita";
            this.GENERO_ACEPTADO = SEXO == "M" ? "ACEPTADO" : "ACEPTADA";

            this.CLAVE_ESTADO_ACTUAL = clave_estado_actual;

            InitializeComponent();
        }

        /// <summary>
        /// The designer starts the form at zero opacity; it becomes visible here, and the 20 ms
        /// timer defers the heavy work until the load event has returned, so the window and its
        /// wait image can be drawn first.
        /// </summary>
        private void FormBecaMovilidad_Load(object sender, EventArgs e)
        {
            this.Opacity = 1;
            this.timerMovilidad.Start();
        }

        private void timerMovilidad_Tick(object sender, EventArgs e)
        {
            // Stopped before the work so the tick runs once; constancia shows modal message boxes
            // and a modal dialog, and a running timer could fire again while they pump messages.
            this.timerMovilidad.Stop();

            // On failure the form closes itself after the step's own message, if any, has been
            // shown; on success it stays open with the report.
            if (!constancia())
                this.Close();
        }

        #region FUNCIONES GENERALES

        /// <summary>
        /// Runs the steps in an order the data requires: faculty data first because ID_DEPENDENCIA
        /// goes into the CalculaAlumnoDatosFacultad constructor, the general average before the
        /// mobility data because cargaDatos_Movilidad checks it against 8.50, and the receipt
        /// prompt last so the user types a number only when the certificate can be produced.
        /// Returns true only when every step succeeds and the report is bound.
        /// </summary>
        private bool constancia()
        {
            if (!revisaParametros())
                return false;
            else if (!cargaDatosBase_Facultad())
                return false;
            else
            {
                this.CAL_ALU_DAT_FAC = new CalculaAlumnoDatosFacultad(this.CADENA_CONEXION, this.CLAVE_UNICA, this.CLAVE_CARRERA, CLAVE_PLAN_ESTUDIOS.ToString(), CLAVE_AREA_ESPECIALIZACION.ToString(), this.GENERACION.ToString(), this.CLAVE_ESTATUS, this.ID_DEPENDENCIA);
                if (!this.CAL_ALU_DAT_FAC.calculaDatosFacultad())
                    return false;
                else if (!calculaPorcentajeAvance())
                    return false;
                else if (!cargaDatos_Alumno())
                    return false;
                else if (!cargaDatosBase_Ciclos())
                    return false;
                else if (!cargaDatos_Movilidad())
                    return false;
                else if (!cargaDatosBase_Autoridades())
                    return false;
                else if (!tomaNoRecibo())
                    return false;
                else
                {
                    reporte();
                    // The wait image has the same location and size as the viewer and lies over
                    // it, so hiding it reveals the rendered report.
                    this.pictureBoxEspera.Visible = false;
                    return true;
                }
            }
        }

        /// <summary>
        /// Checks only the values received in the constructor, without touching the database. A
        /// CURP of only spaces counts as missing because it is trimmed first.
        /// </summary>
        private bool revisaParametros()
        {
            if (CLAVE_ESTADO_ACTUAL != "7")
            {
                MessageBox.Show("Para generar esta Constancia, el Alumno debe tener el estatus de \"INSCRITO (Movilidad)\" y sus respectivos datos de Movilidad capturados", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            else if (CURP.Trim() == "")
            {
                MessageBox.Show("No se han encontrado datos capturados de su CURP", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            
            return true;
        }

        /// <summary>
        /// Every query goes through here, and Fill opens and closes the connection itself. Any
        /// exception is shown and replaces the caller's table with a new empty one. Callers then
        /// see the failed query as one with no rows, and show their own "not found" message.
        /// </summary>
        private void consultaDatos(ref DataTable consulta, string txt_consulta, params SqlParameter[] parametros)
        {
            try
            {
                SqlDataAdapter adaptador = new SqlDataAdapter(txt_consulta, this.CADENA_CONEXION);
                // Parameters are added only when some were passed; the faculty and cycle queries
                // pass none.
                if (parametros != null && parametros.Length > 0)
                    adaptador.SelectCommand.Parameters.AddRange(parametros);
                adaptador.Fill(consulta);
            }
            catch (Exception ex)
            {
                MessageBox.Show("No se ha podido consultar la base de datos\r\n\r\n" + ex.Message, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                consulta = new DataTable();
            }
        }

        /// <summary>
        /// The advance is approved units over TotalCreditos, where the units are credits when
        /// id_modalidad_planestudios is "1" and approved subjects otherwise. Example: 150 approved
        /// of 400 gives 150/400 = 0.375, times 100 is 37.5, and the int cast truncates it to "37%".
        /// Always returns true: with no matching row both fields keep their single-space defaults,
        /// and an advance under 50% only warns.
        /// </summary>
        private bool calculaPorcentajeAvance()
        {
            string txt_consulta = " " +
            "SELECT " +
            "    dbo.PlanesEstudios.id_modalidad_planestudios, " +
            "    dbo.PlanesEstudios.TotalCreditos, " +
            "    dbo.AlumnosDatosFacultad.materias_aprobadas, " +
            "    dbo.AlumnosDatosFacultad.creditos_aprobados " +
            " FROM " +
            "    dbo.AlumnosDatosFacultad " +
            "    INNER JOIN " +
            "       dbo.PlanesEstudios ON dbo.AlumnosDatosFacultad.clave_plan_estudios = dbo.PlanesEstudios.clave_plan_estudios AND " +
            "       dbo.AlumnosDatosFacultad.clave_carrera = dbo.PlanesEstudios.clave_carrera " +
            " WHERE " +
            "    (dbo.AlumnosDatosFacultad.clave_unica = @clave_unica) AND (dbo.AlumnosDatosFacultad.clave_carrera = @clave_carrera) AND (dbo.AlumnosDatosFacultad.clave_plan_estudios = @clave_plan_estudios) AND " +
            "    (dbo.AlumnosDatosFacultad.generacion = @generacion) ";

            DataTable DT_CONSULTA_DATOS = new DataTable();
            // Keys travel as parameters rather than inside the SQL text; a null carrera key is
            // sent as DBNull.
            this.consultaDatos(ref DT_CONSULTA_DATOS, txt_consulta,
                new SqlParameter("@clave_unica", this.CLAVE_UNICA),
                new SqlParameter("@clave_carrera", (object)this.CLAVE_CARRERA ?? DBNull.Value),
                new SqlParameter("@clave_plan_estudios", this.CLAVE_PLAN_ESTUDIOS),
                new SqlParameter("@generacion", this.GENERACION));

            if (DT_CONSULTA_DATOS.Rows.Count > 0)
            {
                // ACTUALES is Decimal, so the division on the next line is decimal division, not
                // integer division that would yield 0 for any partial advance.
                Decimal ACTUALES = DT_CONSULTA_DATOS.Rows[0]["id_modalidad_planestudios"].ToString() == "1" ? Convert.ToInt32(DT_CONSULTA_DATOS.Rows[0]["creditos_aprobados"].ToString()) : Convert.ToInt32(DT_CONSULTA_DATOS.Rows[0]["materias_aprobadas"].ToString());
                this.PORCENTAJE_AVANCE = ((int)((ACTUALES / Convert.ToInt32(DT_CONSULTA_DATOS.Rows[0]["TotalCreditos"].ToString())) * 100)).ToString() + "%";
                this.CREDITOS_REQUERIDOS = DT_CONSULTA_DATOS.Rows[0]["id_modalidad_planestudios"].ToString() == "1" ? "los créditos requeridos" : "las materias requeridas ";

                // Reads the number back out of the text just built, so "37%" splits to "37"; 49
                // and below warn, while exactly 50 does not.
                if (Convert.ToInt32(this.PORCENTAJE_AVANCE.Split('%')[0]) < 50)
                    MessageBox.Show("Su porcentaje de avance es menor al 50%. Revisa los requisitos para otorgar la Beca de Movilidad", "ATENCIÓN", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            return true;
        }

        /// <summary>
        /// Takes the first row of dbo.Facultad, with no filter or ordering, as the faculty data.
        /// The date comes from the server's GETDATE in style 103, dd/mm/yyyy, and is turned into
        /// long Spanish wording; an empty table, including one left by a failed query, stops the
        /// certificate.
        /// </summary>
        private bool cargaDatosBase_Facultad()
        {
            string txt_consulta = " " +
            "SELECT " +
            "    id_dependencia, " +
            "    nombre, " +
            "    clave_facultad, " +
            "    lema_facultad, " +
            "    CONVERT(VARCHAR, GETDATE(), 103) AS fecha_actual " +
            " FROM " +
            "    dbo.Facultad ";

            DataTable DT_CONSULTA_DATOS = new DataTable();
            this.consultaDatos(ref DT_CONSULTA_DATOS, txt_consulta);

            if (DT_CONSULTA_DATOS.Rows.Count > 0)
            {
                // Hyphens become spaces here and in the faculty name; ID_DEPENDENCIA is also
                // passed to CalculaAlumnoDatosFacultad and to the report.
                this.ID_DEPENDENCIA = DT_CONSULTA_DATOS.Rows[0]["id_dependencia"].ToString().Trim().ToUpper().Replace('-', ' ');
                this.NOMBRE_FACULTAD = DT_CONSULTA_DATOS.Rows[0]["nombre"].ToString().Trim().ToUpper().Replace("-", " ");
                this.CLAVE_SEP = DT_CONSULTA_DATOS.Rows[0]["clave_facultad"].ToString().Trim().ToUpper();
                this.LEMA_FACULTAD = DT_CONSULTA_DATOS.Rows[0]["lema_facultad"].ToString().Trim().ToUpper();
                this.FECHA_ACTUAL = this.formateaFecha_Larga(DT_CONSULTA_DATOS.Rows[0]["fecha_actual"].ToString().Trim().ToUpper());
            }
            else
            {
                MessageBox.Show("No se han encontrado datos de la Facultad", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        private bool cargaDatos_Alumno()
        {
            // Takes the general average as text from the helper built in constancia; this step
            // never fails by itself, and cargaDatos_Movilidad reads the value afterwards.
            this.PROMEDIO_GENERAL = CAL_ALU_DAT_FAC.calculaPromedioGeneral();
            return true;
        }

        /// <summary>
        /// Finds the school cycles whose span, from the start of classes to the end of the holiday
        /// after them, contains today, and uses the first. Dates are compared as style 111 text,
        /// yyyy/mm/dd, whose string order matches date order. The ORDER BY maps periods VE and IV
        /// to "A" and S1, S2 and AN to "B", so a VE or IV period running today comes before an
        /// overlapping regular one.
        /// </summary>
        private bool cargaDatosBase_Ciclos()
        {
            string txt_consulta = " " +
            "SELECT " +
            "    TOP (100) PERCENT lema_semestre, " +
            "    clave_ciclo_escolar, " +
            "    periodo, " +
            "    CONVERT(VARCHAR, fin_cursos, 103) AS fin_cursos, " +
            "    CONVERT(VARCHAR, inicio_cursos, 103) AS inicio_cursos, " +
            "    CONVERT(varchar, inicio_periodo_vacacional_fin_cursos, 103) AS inicio_periodo_vacacional, " +
            "    CONVERT(varchar, fin_periodo_vacacional_fin_cursos, 103) AS fin_periodo_vacacional " +
            " FROM " +
            "    dbo.CiclosEscolares " +
            " WHERE " +
            "    (CONVERT(VARCHAR, inicio_cursos, 111) <= CONVERT(VARCHAR, GETDATE(), 111)) AND (CONVERT(VARCHAR, fin_periodo_vacacional_fin_cursos, 111) >= CONVERT(VARCHAR, GETDATE(), 111)) " +
            " ORDER BY " +
            "    REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(periodo, 'VE', 'A'), 'IV', 'A'), 'S1', 'B'), 'S2', 'B'), 'AN', 'B') ";

            DataTable DT_CONSULTA_DATOS = new DataTable();
            this.consultaDatos(ref DT_CONSULTA_DATOS, txt_consulta);

            if (DT_CONSULTA_DATOS.Rows.Count > 0)
            {
                this.LEMA_SEMESTRE = DT_CONSULTA_DATOS.Rows[0]["lema_semestre"].ToString().Trim();
                this.CLAVE_CICLO_ESCOLAR_ESP = DT_CONSULTA_DATOS.Rows[0]["clave_ciclo_escolar"].ToString().Trim();
                this.PERIODO_ESP = DT_CONSULTA_DATOS.Rows[0]["periodo"].ToString().Trim();

                // Non-empty only when the period is IV or VE and the student has an enrollment row
                // in it.
                this.CICLO_ESPECIAL_CURSANDO = this.obtenCicloEspecialCursando();
                // Enrolled in the special course: its period is kept, and since IV and VE match
                // none of the cases in the PERIODO_ACT expression below, PERIODO_ACT becomes an
                // empty string.
                if (this.CICLO_ESPECIAL_CURSANDO != "")
                {
                    this.CLAVE_CICLO_ESCOLAR_ACTUAL = this.CLAVE_CICLO_ESCOLAR_ESP;
                    this.PERIODO_ACTUAL = this.PERIODO_ESP;
                }
                else
                {
                    // Not enrolled in the special course: IV counts as S1 and VE as S2 of the same
                    // cycle key, and any other period is used as it is.
                    this.CLAVE_CICLO_ESCOLAR_ACTUAL = this.CLAVE_CICLO_ESCOLAR_ESP;
                    this.PERIODO_ACTUAL = this.PERIODO_ESP == "IV" ? "S1" : this.PERIODO_ESP == "VE" ? "S2" : this.PERIODO_ESP;
                }

                // The cycle key is split on '-': S1 and AN use the part before the hyphen, S2 the
                // part after it. For a key "A-B", S1 gives "AGOSTO - DICIEMBRE A", S2 gives "ENERO
                // - JUNIO B" and AN gives "AÑO A"; any other period gives an empty string.
                this.PERIODO_ACT = this.PERIODO_ACTUAL == "S1" ? "AGOSTO - DICIEMBRE " + this.CLAVE_CICLO_ESCOLAR_ACTUAL.Split('-')[0] : this.PERIODO_ACTUAL == "S2" ? "ENERO - JUNIO " + this.CLAVE_CICLO_ESCOLAR_ACTUAL.Split('-')[1] : this.PERIODO_ACTUAL == "AN" ? "AÑO " + this.CLAVE_CICLO_ESCOLAR_ACTUAL.Split('-')[0] : "";
                
            }
            else
            {
                MessageBox.Show("No se han encontrado datos del Ciclo Escolar actual", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Reads the student's mobility record joined to its OrigenIES, OrigenDES and Paises rows;
        /// the inner joins mean a record missing any of those rows is reported as no mobility data.
        /// Only the first row is used. Checks run in order, country, both dates, then at least one
        /// affiliation field, and each failure shows its own message and stops the certificate.
        /// </summary>
        private bool cargaDatos_Movilidad()
        {
            string txt_consulta = "" +
            "SELECT   " +
            "    dbo.OrigenIES.nombre AS ies, dbo.OrigenDES.nombre AS des, dbo.Paises.clave_pais, dbo.Paises.nombre,  " +
            "    CONVERT(VARCHAR, dbo.Alumnos_Movilidad_Intercambio.vigencia_inicial_estancia, 103) AS inicio, " +
            "    CONVERT(VARCHAR, dbo.Alumnos_Movilidad_Intercambio.vigencia_final_estancia, 103) AS fin, " +
            "    dbo.Alumnos_Movilidad_Intercambio.institucion_afiliacion, dbo.Alumnos_Movilidad_Intercambio.numero_afiliacion  " +
            "FROM  " +
            "    dbo.Alumnos_Movilidad_Intercambio INNER JOIN " +
            "    dbo.OrigenIES ON dbo.Alumnos_Movilidad_Intercambio.clave_ies = dbo.OrigenIES.clave_ies INNER JOIN " +
            "    dbo.OrigenDES ON dbo.Alumnos_Movilidad_Intercambio.clave_ies = dbo.OrigenDES.clave_ies AND  " +
            "    dbo.Alumnos_Movilidad_Intercambio.clave_des = dbo.OrigenDES.clave_des AND dbo.OrigenIES.clave_ies = dbo.OrigenDES.clave_ies INNER JOIN " +
            "    dbo.Paises ON dbo.OrigenIES.clave_pais = dbo.Paises.clave_pais " +
            "WHERE " +
            "    (dbo.Alumnos_Movilidad_Intercambio.clave_unica = @clave_unica) ";

            DataTable DT_CONSULTA_DATOS = new DataTable();
            this.consultaDatos(ref DT_CONSULTA_DATOS, txt_consulta, new SqlParameter("@clave_unica", this.CLAVE_UNICA));

            if (DT_CONSULTA_DATOS.Rows.Count > 0)  
            {
                // A country key of "0" counts as not captured, the same as an empty one.
                if (DT_CONSULTA_DATOS.Rows[0]["clave_pais"].ToString().Trim() != "" && DT_CONSULTA_DATOS.Rows[0]["clave_pais"].ToString().Trim() != "0")
                {
                    if (DT_CONSULTA_DATOS.Rows[0]["inicio"].ToString().Trim() != "" && DT_CONSULTA_DATOS.Rows[0]["fin"].ToString().Trim() != "")
                    {
                        // Either the affiliating institution or the affiliation number is enough;
                        // the error message calls them the medical-expense insurance data.
                        if (DT_CONSULTA_DATOS.Rows[0]["institucion_afiliacion"].ToString().Trim() != "" || DT_CONSULTA_DATOS.Rows[0]["numero_afiliacion"].ToString().Trim() != "")
                        {
                            this.UNIVERSIDAD_DESTINO = DT_CONSULTA_DATOS.Rows[0]["ies"].ToString().Trim();
                            // Country key "1" makes the mobility national; any other captured
                            // country is international, and reporte uses this text to pick the
                            // report section.
                            this.TIPO_MOVILIDAD = DT_CONSULTA_DATOS.Rows[0]["clave_pais"].ToString().Trim() == "1" ? "Nacional" : "Internacional";
                            this.FECHA_INICIO_MOVILIDAD = this.formateaFecha_Media(DT_CONSULTA_DATOS.Rows[0]["inicio"].ToString().Trim());
                            this.FECHA_TERMINO_MOVILIDAD = this.formateaFecha_Media(DT_CONSULTA_DATOS.Rows[0]["fin"].ToString().Trim());
                            this.INSTITUCION_AFILIACION = DT_CONSULTA_DATOS.Rows[0]["institucion_afiliacion"].ToString().Trim();
                            this.NUMERO_AFILIACION = DT_CONSULTA_DATOS.Rows[0]["numero_afiliacion"].ToString().Trim();

                            // PROMEDIO_GENERAL is text whose first space-separated token is taken
                            // as the number, so a value like "9.2 and more text" yields 9.2. Text
                            // that does not parse leaves -1, which is below 8.50 and so also shows
                            // the warning; either way the certificate continues.
                            Decimal PROMEDIO = -1;
                            try { PROMEDIO = Convert.ToDecimal(this.PROMEDIO_GENERAL.Split(' ')[0]); }
                            catch { PROMEDIO = -1; }

                            if (PROMEDIO < (Decimal)8.5)
                                MessageBox.Show("Su promedio es menor a 8.50. Revisa los requisitos para otorgar la Beca de Movilidad", "ATENCIÓN", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        else
                        {
                            MessageBox.Show("No se han encontrado datos capturados de su Seguro de Gastos Médicos", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }
                    }
                    else
                    {
                        MessageBox.Show("No se han encontrado datos capturados de las Fechas en las que irá a hacer su Movilidad", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
                else
                {
                    MessageBox.Show("No se han encontrado datos capturados del Pais donde irá a hacer su Movilidad", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            else
            {
                MessageBox.Show("No se han encontrado datos capturados de su Movilidad", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Turns dd/mm/yyyy text into "dd de &lt;Mes&gt; del yyyy", keeping the day and year text
        /// as given; month 03, for example, gives "Marzo". Empty input gives "". A text with fewer
        /// than three '/' parts or a non-numeric month is caught and also gives "", while a numeric
        /// month outside 1 to 12 leaves the month name empty but keeps the rest.
        /// </summary>
        private string formateaFecha_Media(string corta)
        {
            string fecha;
            if (corta == "")
                fecha = "";
            else
            {
                try
                {
                    string[] partes = corta.Split('/');
                    string mes = "";
                    switch (Convert.ToInt32(partes[1]))
                    {
                        case 1: mes = "Enero"; break;
                        case 2: mes = "Febrero"; break;
                        case 3: mes = "Marzo"; break;
                        case 4: mes = "Abril"; break;
                        case 5: mes = "Mayo"; break;
                        case 6: mes = "Junio"; break;
                        case 7: mes = "Julio"; break;
                        case 8: mes = "Agosto"; break;
                        case 9: mes = "Septiembre"; break;
                        case 10: mes = "Octubre"; break;
                        case 11: mes = "Noviembre"; break;
                        case 12: mes = "Diciembre"; break;
                    }

                    fecha = partes[0] + " de " + mes + " del " + partes[2];
                }
                catch
                {
                    fecha = "";
                }
            }

            return fecha;
        }

        /// <summary>
        /// Applies only when the current period is IV or VE; for any other period no query runs and
        /// the result is empty. The TOP (1) query just tests whether the student has an enrollment
        /// row for exactly that cycle and period, and the returned suffix names the course type.
        /// </summary>
        private string obtenCicloEspecialCursando()
        {
            if (this.PERIODO_ESP == "IV" || this.PERIODO_ESP == "VE")
            {
                string txt_consulta = "" +
                "SELECT " +
                "    TOP (1) clave_unica, clave_ciclo_escolar, periodo " +
                "FROM " +
                "    dbo.AlumnosInscripciones " +
                "WHERE " +
                "    (clave_ciclo_escolar = @clave_ciclo_escolar) AND (periodo = @periodo) AND (clave_unica = @clave_unica) ";

                DataTable DT_CONSULTA_DATOS = new DataTable();
                this.consultaDatos(ref DT_CONSULTA_DATOS, txt_consulta,
                    new SqlParameter("@clave_ciclo_escolar", (object)this.CLAVE_CICLO_ESCOLAR_ESP ?? DBNull.Value),
                    new SqlParameter("@periodo", (object)this.PERIODO_ESP ?? DBNull.Value),
                    new SqlParameter("@clave_unica", this.CLAVE_UNICA));

                if (DT_CONSULTA_DATOS.Rows.Count > 0)
                    return this.PERIODO_ESP == "IV" ? " (CURSO DE INVIERNO)" : " (CURSO DE VERANO)";
            }

            return "";
        }

        private string formateaPromedio(string promedio)
        {
            promedio = promedio.Trim();
            if (!promedio.Contains(".") && promedio != "10")
                promedio += ".0";

            if (promedio.Contains("."))
            {
                string[] PROM = promedio.Split('.');
                if (PROM[0] != "" && PROM[1] != "")
                {
                    int ENT = -1;
                    try { ENT = Convert.ToInt32(PROM[0]); }
                    catch { ENT = -1; }

                    if (ENT >= 0)
                    {
                        switch (ENT)
                        {
                            case 0: { promedio += " (cero." + PROM[1] + ")"; } break;
                            case 1: { promedio += " (uno." + PROM[1] + ")"; } break;
                            case 2: { promedio += " (dos." + PROM[1] + ")"; } break;
                            case 3: { promedio += " (tres." + PROM[1] + ")"; } break;
                            case 4: { promedio += " (cuatro." + PROM[1] + ")"; } break;
                            case 5: { promedio += " (cinco." + PROM[1] + ")"; } break;
                            case 6: { promedio += " (seis." + PROM[1] + ")"; } break;
                            case 7: { promedio += " (siete." + PROM[1] + ")"; } break;
                            case 8: { promedio += " (ocho." + PROM[1] + ")"; } break;
                            case 9: { promedio += " (nueve." + PROM[1] + ")"; } break;
                            case 10: { promedio += " (diez." + PROM[1] + ")"; } break;
                        }
                    }
                }
            }

            return promedio;
        }

        /// <summary>
        /// Builds the long date "&lt;weekday&gt;, &lt;day in words&gt; de &lt;month&gt; del
        /// &lt;year in words&gt;" in lowercase Spanish. The weekday comes from the parsed date,
        /// while day and year go through pasaNumeroEnLetras: a day "05" becomes "cinco" and a day
        /// "21" becomes "veintiuno". Text not in the expected form makes ParseExact throw, and
        /// nothing here catches it.
        /// </summary>
        private string formateaFecha_Larga(string corta)
        {
            string fecha = "";

            // The text is dd/MM/yyyy whatever the workstation's culture, and the rest of this
            // method splits it on '/' the same way.
            DayOfWeek DIA_SEMANA = DateTime.ParseExact(corta, "dd/MM/yyyy", CultureInfo.InvariantCulture).DayOfWeek;
            if (DIA_SEMANA == DayOfWeek.Monday)
                fecha = "lunes, ";
            else if (DIA_SEMANA == DayOfWeek.Tuesday)
                fecha = "martes, ";
            else if (DIA_SEMANA == DayOfWeek.Wednesday)
                fecha = "miércoles, ";
            else if (DIA_SEMANA == DayOfWeek.Thursday)
                fecha = "jueves, ";
            else if (DIA_SEMANA == DayOfWeek.Friday)
                fecha = "viernes, ";
            else if (DIA_SEMANA == DayOfWeek.Saturday)
                fecha = "sábado, ";
            else if (DIA_SEMANA == DayOfWeek.Sunday)
                fecha = "domingo, ";

            // The parts keep any leading zero, which the month comparisons below rely on: "03"
            // matches, "3" would add no month.
            string[] SPLIT_TEMP = corta.Split('/');
            fecha += this.pasaNumeroEnLetras(SPLIT_TEMP[0]).ToLower() + " de ";

            if (SPLIT_TEMP[1] == "01")
                fecha += "enero del ";
            else if (SPLIT_TEMP[1] == "02")
                fecha += "febrero del ";
            else if (SPLIT_TEMP[1] == "03")
                fecha += "marzo del ";
            else if (SPLIT_TEMP[1] == "04")
                fecha += "abril del ";
            else if (SPLIT_TEMP[1] == "05")
                fecha += "mayo del ";
            else if (SPLIT_TEMP[1] == "06")
                fecha += "junio del ";
            else if (SPLIT_TEMP[1] == "07")
                fecha += "julio del ";
            else if (SPLIT_TEMP[1] == "08")
                fecha += "agosto del ";
            else if (SPLIT_TEMP[1] == "09")
                fecha += "septiembre del ";
            else if (SPLIT_TEMP[1] == "10")
                fecha += "octubre del ";
            else if (SPLIT_TEMP[1] == "11")
                fecha += "noviembre del ";
            else if (SPLIT_TEMP[1] == "12")
                fecha += "diciembre del ";

            fecha += this.pasaNumeroEnLetras(SPLIT_TEMP[2]).ToLower();

            return fecha;
        }

        public string pasaNumeroEnLetras(string num)
        {
            string res;
            string dec = "";
            double entero;
            Int64 Num_Entero;
            int Num_Decimal;

            try { entero = Convert.ToDouble(num); }
            catch { return ""; }

            Num_Entero = Convert.ToInt64(Math.Truncate(entero));
            Num_Decimal = Convert.ToInt32(Math.Round((entero - Num_Entero) * 100, 2));
            if (Num_Decimal > 0)
            {
                dec = " CON " + Num_Decimal.ToString() + "/100";
            }

            res = convierteNumeroEnteroALetras(Convert.ToDouble(Num_Entero)) + dec;

            if (res.Contains("DIECISEIS"))
                res = res.Replace("DIECISEIS", "DIECISÉIS");
            else if (res.Contains("VEINTIDOS"))
                res = res.Replace("VEINTIDOS", "VEINTIDÓS");
            else if (res.Contains("VEINTITRES"))
                res = res.Replace("VEINTITRES", "VEINTITRÉS");
            else if (res.Contains("VEINTISEIS"))
                res = res.Replace("VEINTISEIS", "VEINTISÉIS");

            return res;
        }

        /// <summary>
        /// Spells a whole number in upper-case Spanish by recursion on ranges: units and 11 to 15
        /// are listed, 16 to 29 glue "DIECI" or "VEINTI" to the units, 31 to 99 join tens and units
        /// with " Y ", and hundreds, thousands, millions and billions recurse on quotient and
        /// remainder. Worked example: 345 is spelled as 300 and then 45, that is "TRESCIENTOS"
        /// followed by "CUARENTA Y CINCO".
        /// </summary>
        private string convierteNumeroEnteroALetras(double value) 
        {
            string Num2Text = "";
            // Any fraction is dropped, so the equality tests below compare whole values.
            value = Math.Truncate(value);

            if (value == 0) Num2Text = "CERO";
            else if (value == 1) Num2Text = "UNO";
            else if (value == 2) Num2Text = "DOS";
            else if (value == 3) Num2Text = "TRES";
            else if (value == 4) Num2Text = "CUATRO";
            else if (value == 5) Num2Text = "CINCO";
            else if (value == 6) Num2Text = "SEIS";
            else if (value == 7) Num2Text = "SIETE";
            else if (value == 8) Num2Text = "OCHO";
            else if (value == 9) Num2Text = "NUEVE";
            else if (value == 10) Num2Text = "DIEZ";
            else if (value == 11) Num2Text = "ONCE";
            else if (value == 12) Num2Text = "DOCE";
            else if (value == 13) Num2Text = "TRECE";
            else if (value == 14) Num2Text = "CATORCE";
            else if (value == 15) Num2Text = "QUINCE";
            else if (value < 20) Num2Text = "DIECI" + convierteNumeroEnteroALetras(value - 10);
            else if (value == 20) Num2Text = "VEINTE";
            else if (value < 30) Num2Text = "VEINTI" + convierteNumeroEnteroALetras(value - 20);
            else if (value == 30) Num2Text = "TREINTA";
            else if (value == 40) Num2Text = "CUARENTA";
            else if (value == 50) Num2Text = "CINCUENTA";
            else if (value == 60) Num2Text = "SESENTA";
            else if (value == 70) Num2Text = "SETENTA";
            else if (value == 80) Num2Text = "OCHENTA";
            else if (value == 90) Num2Text = "NOVENTA";
            else if (value < 100) Num2Text = convierteNumeroEnteroALetras(Math.Truncate(value / 10) * 10) + " Y " + convierteNumeroEnteroALetras(value % 10);
            else if (value == 100) Num2Text = "CIEN";
            else if (value < 200) Num2Text = "CIENTO " + convierteNumeroEnteroALetras(value - 100);
            else if ((value == 200) || (value == 300) || (value == 400) || (value == 600) || (value == 800)) Num2Text = convierteNumeroEnteroALetras(Math.Truncate(value / 100)) + "CIENTOS";
            else if (value == 500) Num2Text = "QUINIENTOS";
            else if (value == 700) Num2Text = "SETECIENTOS";
            else if (value == 900) Num2Text = "NOVECIENTOS";
            else if (value < 1000) Num2Text = convierteNumeroEnteroALetras(Math.Truncate(value / 100) * 100) + " " + convierteNumeroEnteroALetras(value % 100);
            else if (value == 1000) Num2Text = "MIL";
            else if (value < 2000) Num2Text = "MIL " + convierteNumeroEnteroALetras(value % 1000);
            else if (value < 1000000)
            {
                // Thousands from 2000 up: 2500 gives the spelling of 2 plus " MIL" plus "
                // QUINIENTOS", "DOS MIL QUINIENTOS"; an exact multiple of 1000 gets no trailing
                // part.
                Num2Text = convierteNumeroEnteroALetras(Math.Truncate(value / 1000)) + " MIL";
                if ((value % 1000) > 0) Num2Text = Num2Text + " " + convierteNumeroEnteroALetras(value % 1000);
            }
            else if (value == 1000000) Num2Text = "UN MILLON";
            else if (value < 2000000) Num2Text = "UN MILLON " + convierteNumeroEnteroALetras(value % 1000000);
            else if (value < 1000000000000)
            {
                Num2Text = convierteNumeroEnteroALetras(Math.Truncate(value / 1000000)) + " MILLONES ";
                if ((value - Math.Truncate(value / 1000000) * 1000000) > 0) Num2Text = Num2Text + " " + convierteNumeroEnteroALetras(value - Math.Truncate(value / 1000000) * 1000000);
            }
            else if (value == 1000000000000) Num2Text = "UN BILLON";
            else if (value < 2000000000000) Num2Text = "UN BILLON " + convierteNumeroEnteroALetras(value - Math.Truncate(value / 1000000000000) * 1000000000000);
            else
            {
                Num2Text = convierteNumeroEnteroALetras(Math.Truncate(value / 1000000000000)) + " BILLONES";
                if ((value - Math.Truncate(value / 1000000000000) * 1000000000000) > 0) Num2Text = Num2Text + " " + convierteNumeroEnteroALetras(value - Math.Truncate(value / 1000000000000) * 1000000000000);
            }
            return Num2Text;
        }

        /// <summary>
        /// Asks for the receipt number in a modal FormNoRecibo; the dialog's result is not checked,
        /// only the text it leaves in NUMERO_RECIBO. A blank or all-space number returns false, and
        /// constancia then closes this form without a further message.
        /// </summary>
        private bool tomaNoRecibo()
        {
            FormNoRecibo FNR = new FormNoRecibo();
            FNR.ShowDialog();
            this.NO_RECIBO = FNR.NUMERO_RECIBO.Trim();
            // The number is copied out before Dispose, and the local reference is then cleared.
            FNR.Dispose();

            FNR = null;

            if (this.NO_RECIBO != "")
                return true;
            else
                return false;
        }

        /// <summary>
        /// Asks Autoridades for the cargo id that signs this constancia, then reads everyone
        /// holding that cargo on the current day, again comparing yyyy/mm/dd text. Only the first
        /// matching row is used, and a cargo with no current holder stops the certificate with its
        /// cargo name, or "cargo" plus the id when the name cannot be read either.
        /// </summary>
        private bool cargaDatosBase_Autoridades()
        {
            Autoridades A = new Autoridades(CADENA_CONEXION, CLAVE_UNICA.ToString(), CLAVE_CARRERA, CLAVE_PLAN_ESTUDIOS.ToString(), GENERACION.ToString(), CARRERA_ACTIVA.ToString());
            string PRIMERA = A.obtenAutoridadQueFirma(ID_CONSTANCIA, "1", "9");
            string SEGUNDA = "0";

            string txt_consulta = " " +
            "SELECT " +
            "    dbo.AutoridadesCargos.id_autoridad_cargo, dbo.AutoridadesCargos.nombre_autoridad_cargo, dbo.AutoridadesXCargos.rpe_profesor, " +
            "    dbo.Profesores.nombre + ' ' + dbo.Profesores.apellido_paterno + ' ' + dbo.Profesores.apellido_materno AS nombre, dbo.Profesores.abreviatura, " +
            "    dbo.Profesores.sexo " +
            " FROM " +
            "    dbo.AutoridadesXCargos INNER JOIN " +
            "    dbo.AutoridadesCargos ON dbo.AutoridadesXCargos.id_autoridad_cargo = dbo.AutoridadesCargos.id_autoridad_cargo INNER JOIN " +
            "    dbo.Profesores ON dbo.AutoridadesXCargos.rpe_profesor = dbo.Profesores.rpe_profesor " +
            " WHERE " +
            "    (CONVERT(VARCHAR, dbo.AutoridadesXCargos.fecha_inicio, 111) <= CONVERT(VARCHAR, GETDATE(), 111)) AND (CONVERT(VARCHAR, dbo.AutoridadesXCargos.fecha_termino, 111) >= CONVERT(VARCHAR, GETDATE(), 111)) AND (dbo.AutoridadesCargos.id_autoridad_cargo = @primera OR " +
            "    dbo.AutoridadesCargos.id_autoridad_cargo = @segunda) ";

            DataTable DT_CONSULTA_DATOS = new DataTable();
            this.consultaDatos(ref DT_CONSULTA_DATOS, txt_consulta,
                new SqlParameter("@primera", (object)PRIMERA ?? DBNull.Value),
                new SqlParameter("@segunda", SEGUNDA));

            // Select on a column the table lacks would throw, and a failed query leaves an empty
            // table without columns, so that case is treated as no rows.
            DataRow[] AUTORIDADES = DT_CONSULTA_DATOS.Columns.Contains("id_autoridad_cargo") ? DT_CONSULTA_DATOS.Select("id_autoridad_cargo = " + PRIMERA + " ") : new DataRow[0];
            if (AUTORIDADES.Length > 0)
            {
                this.CARGO_AUTORIDAD1 = AUTORIDADES[0]["nombre_autoridad_cargo"].ToString().Trim().ToUpper();
                // A holder whose sex is "F", in either case, gets the feminine cargo and "LA QUE
                // SUSCRIBE"; any other value gets "EL QUE SUSCRIBE".
                if (AUTORIDADES[0]["sexo"].ToString().ToUpper() == "F")
                {
                    this.CARGO_AUTORIDAD1 = this.CARGO_AUTORIDAD1.Replace("SECRETARIO", "SECRETARIA");
                    this.GENERO_EL_QUE_SUSCRIBE = "LA QUE SUSCRIBE";
                }
                else
                    this.GENERO_EL_QUE_SUSCRIBE = "EL QUE SUSCRIBE";
                
                this.NOMBRE_AUTORIDAD1 = AUTORIDADES[0]["nombre"].ToString().Trim().ToUpper();
                string ABREVIATURA = AUTORIDADES[0]["abreviatura"].ToString().Trim().ToUpper();
                // A non-empty abbreviation goes in front of the name.
                if (ABREVIATURA != "")
                    this.NOMBRE_AUTORIDAD1 = ABREVIATURA + " " + this.NOMBRE_AUTORIDAD1;

                //convierte la cadena completa a formato título/mayúsculas y minúsculas
                CultureInfo TI = Thread.CurrentThread.CurrentCulture;
                TextInfo TX = TI.TextInfo;
                // ToTitleCase leaves words written fully in capitals unchanged, so the name is
                // lowered first; the result capitalizes each word under the current culture.
                this.NOMBRE_AUTORIDAD1 = this.NOMBRE_AUTORIDAD1.ToLower();
                this.NOMBRE_AUTORIDAD1 = TX.ToTitleCase(this.NOMBRE_AUTORIDAD1);
            }
            else
            {
                DataTable DT_TEMP = new DataTable();
                this.consultaDatos(ref DT_TEMP, "SELECT nombre_autoridad_cargo FROM dbo.AutoridadesCargos WHERE(id_autoridad_cargo = @id_autoridad_cargo)", new SqlParameter("@id_autoridad_cargo", (object)PRIMERA ?? DBNull.Value));

                MessageBox.Show("No se encontró la información del " + (DT_TEMP.Rows.Count > 0 ? DT_TEMP.Rows[0]["nombre_autoridad_cargo"].ToString() : "cargo " + PRIMERA) + ".", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }


            if (SEGUNDA != "0")
            {
                DataRow[] AUTORIDADES2 = DT_CONSULTA_DATOS.Select("id_autoridad_cargo = " + SEGUNDA);
                if (AUTORIDADES2.Length > 0)
                {
                    this.CARGO_AUTORIDAD2 = AUTORIDADES2[0]["nombre_autoridad_cargo"].ToString().Trim().ToUpper();
                    if (AUTORIDADES2[0]["sexo"].ToString().ToUpper() == "F")
                        this.CARGO_AUTORIDAD2.Replace("SECRETARIO", "SECRETARIA").Replace("JEFE", "JEFA").Replace("DIRECTOR", "DIRECTORA").Replace("COORDINADOR", "COORDINADORA").Replace("ADMINISTRADOR", "ADMINISTRADORA");

                    this.NOMBRE_AUTORIDAD2 = AUTORIDADES2[0]["nombre"].ToString().Trim().ToUpper();
                    string ABREVIATURA = AUTORIDADES2[0]["abreviatura"].ToString().Trim().ToUpper();
                    if (ABREVIATURA != "")
                        this.NOMBRE_AUTORIDAD2 = this.NOMBRE_AUTORIDAD2 + ", " + ABREVIATURA;

                    //convierte la cadena completa a formato título/mayúsculas y minúsculas
                    CultureInfo TI = Thread.CurrentThread.CurrentCulture;
                    TextInfo TX = TI.TextInfo;
                    this.NOMBRE_AUTORIDAD2 = this.NOMBRE_AUTORIDAD2.ToLower();
                    this.NOMBRE_AUTORIDAD2 = TX.ToTitleCase(this.NOMBRE_AUTORIDAD2);
                }
                else
                {
                    DataTable DT_TEMP = new DataTable();
                    this.consultaDatos(ref DT_TEMP, "SELECT nombre_autoridad_cargo FROM dbo.AutoridadesCargos WHERE(id_autoridad_cargo = @id_autoridad_cargo)", new SqlParameter("@id_autoridad_cargo", SEGUNDA));

                    MessageBox.Show("No se encontró la información del " + (DT_TEMP.Rows.Count > 0 ? DT_TEMP.Rows[0]["nombre_autoridad_cargo"].ToString() : "cargo " + SEGUNDA) + ".", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }

            return true;
        }
        #endregion

        /// <summary>
        /// The title box is display only; focus entering it is passed to the viewer so no caret
        /// appears in the title.
        /// </summary>
        private void textBoxTUTULO_Enter(object sender, EventArgs e)
        {
            this.crystalReportViewerMovilidad.Focus();
        }

        #region REPORTE
        /// <summary>
        /// Loads the .rpt, passes every field gathered by the loaders as a named parameter and
        /// binds the result to the viewer. Each name passed to SetParameterValue has to exist in
        /// the report file. Called only from constancia, after all the data steps and the receipt
        /// prompt have succeeded.
        /// </summary>
        private void reporte()
        {
            CrystalDecisions.CrystalReports.Engine.ReportDocument REPORTE = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
            // The engine's job for this document is released when the form closes.
            FormClosed += (emisor, args) => { REPORTE.Close(); REPORTE.Dispose(); };
            // The .rpt file is looked up beside the executable, whatever the working directory.
            REPORTE.Load(Application.StartupPath + @"\Constancia_BecaMovilidad.rpt");
            CrystalDbCambio.ApplyLogonFromConnectionString(REPORTE, this.CADENA_CONEXION, "dbo", true);

            REPORTE.SetParameterValue("@ID_DEPENDENCIA", this.ID_DEPENDENCIA);
            REPORTE.SetParameterValue("@NOMBRE_FACULTAD", this.NOMBRE_FACULTAD);
            REPORTE.SetParameterValue("@CLAVE_SEP", this.CLAVE_SEP);
            REPORTE.SetParameterValue("@CARGO_AUTORIDAD1", this.CARGO_AUTORIDAD1);
            REPORTE.SetParameterValue("@NOMBRE_AUTORIDAD1", this.NOMBRE_AUTORIDAD1);
            REPORTE.SetParameterValue("@GENERO_EL_QUE_SUSCRIBE", this.GENERO_EL_QUE_SUSCRIBE);
            REPORTE.SetParameterValue("@LEMA_FACULTAD", this.LEMA_FACULTAD);
            REPORTE.SetParameterValue("@LEMA_SEMESTRE", this.LEMA_SEMESTRE);
            REPORTE.SetParameterValue("@NO_RECIBO", this.NO_RECIBO);
            REPORTE.SetParameterValue("@NOMBRE_ALUMNO", this.NOMBRE_ALUMNO);
            REPORTE.SetParameterValue("@GENERO_EL_ALUMNO", GENERO_EL_ALUMNO);
            REPORTE.SetParameterValue("@GENERO_ESTATUS_ADMIN", GENERO_ESTATUS_ADMIN);
            // CLAVE_UNICA goes in as its long value, while the other parameters are passed as
            // text.
            REPORTE.SetParameterValue("@CLAVE_UNICA", this.CLAVE_UNICA);
            REPORTE.SetParameterValue("@PERIODO_ACT", this.PERIODO_ACT);
            REPORTE.SetParameterValue("@PROMEDIO_GENERAL", this.PROMEDIO_GENERAL);
            REPORTE.SetParameterValue("@FECHA_ACTUAL", this.FECHA_ACTUAL);
            REPORTE.SetParameterValue("@CREDITOS_REQUERIDOS", this.CREDITOS_REQUERIDOS);
            REPORTE.SetParameterValue("@PORCENTAJE_AVANCE", this.PORCENTAJE_AVANCE);
            REPORTE.SetParameterValue("@CURP", CURP.Trim());

            REPORTE.SetParameterValue("@UNIVERSIDAD_DESTINO", UNIVERSIDAD_DESTINO);
            REPORTE.SetParameterValue("@FECHA_INICIO_MOVILIDAD", FECHA_INICIO_MOVILIDAD);
            REPORTE.SetParameterValue("@FECHA_TERMINO_MOVILIDAD", FECHA_TERMINO_MOVILIDAD);
            REPORTE.SetParameterValue("@INSTITUCION_AFILIACION", INSTITUCION_AFILIACION);
            REPORTE.SetParameterValue("@NUMERO_AFILIACION", NUMERO_AFILIACION);
            REPORTE.SetParameterValue("@TIPO_MOVILIDAD", TIPO_MOVILIDAD);

            REPORTE.SetParameterValue("@GENERO_ACEPTADO", GENERO_ACEPTADO);

            // Exactly one of the two detail sections stays visible: DetailSection1 when
            // TIPO_MOVILIDAD is "Nacional", DetailSection6 for anything else.
            if (TIPO_MOVILIDAD == "Nacional")
            {
                REPORTE.ReportDefinition.Sections["DetailSection1"].SectionFormat.EnableSuppress = false;       //NACIONAL
                REPORTE.ReportDefinition.Sections["DetailSection6"].SectionFormat.EnableSuppress = true;        //INTERNACIONAL
            }
            else
            {
                REPORTE.ReportDefinition.Sections["DetailSection1"].SectionFormat.EnableSuppress = true;        //NACIONAL
                REPORTE.ReportDefinition.Sections["DetailSection6"].SectionFormat.EnableSuppress = false;       //INTERNACIONAL
            }

            // Binding the report here renders it in the viewer; the zoom is then set to 100
            // percent.
            this.crystalReportViewerMovilidad.ReportSource = REPORTE;
            this.crystalReportViewerMovilidad.Zoom(100);
        }
        #endregion
    }
}
