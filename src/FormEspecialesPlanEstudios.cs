/*
 * Builds and shows a student's curriculum-plan certificate. The constructor stores the caller's
 * student and connection values, the Load handler makes the form visible and starts a timer, and
 * the first tick gathers every text the report needs before filling the table adapter and
 * refreshing the viewer. constancia gathers in a fixed order: school cycle and period dates,
 * signing authority (whose absence closes the form), faculty motto, gender-specific wording,
 * current year of study, and who prepared the document. The steps hand their results to reporte
 * through the R_ and C_ string fields and _cicloEscolar. Each SQL text built here runs through
 * consultaDatos, which shows an error and leaves an empty table instead of throwing.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using Ionic.Zip;
using System.IO;
using System.Globalization;
using System.DirectoryServices;
using System.Security.Principal;

namespace Constancias_SIAE
{
    public partial class FormEspecialesPlanEstudios : Form
    {
        /// <summary>
        /// Created in the constructor from the caller's connection string. _cicloEscolar is set by
        /// calculaCiclosEscolares and read by reporte for the cycle name, so reporte must only run
        /// after constancia has succeeded.
        /// </summary>
        private Calcular_Ciclo_Periodo.CiclosEscolaresFacade _ciclosEscolaresFacade;
        private Calcular_Ciclo_Periodo.CicloEscolar _cicloEscolar;

        /// <summary>
        /// Holds the constructor arguments unchanged. It is a struct field of the form, filled
        /// member by member.
        /// </summary>
        private struct Parametros
        {
            public string CADENA_CONEXION, NOMBRE_FACULTAD, SEXO, CLAVE_CARRERA, ID_DEPENDENCIA, NOMBRE_ALUMNO, NOMBRE_CARRERA;
            public decimal CLAVE_UNICA, CLAVE_PLAN_ESTUDIOS, CARRERA_ACTIVA;
            public int GENERACION;
        }
        Parametros PARAMETROS;
        
        /// <summary>
        /// Certificate id passed to obtenAutoridadQueFirma to choose which authority signs.
        /// </summary>
        string ID_CONSTANCIA = "14";

        /// <summary>
        /// Report texts, all empty until constancia fills them. reporte passes them to Fill by
        /// position, so a step that finds no data leaves its text empty in the report.
        /// </summary>
        string R_FECHA_ACTUAL = "", C_FECHAS_PERIODO = "", R_EL_AUTORIDAD = "", R_CARGO_AUTORIDAD = "", R_NOMBRE_AUTORIDAD = "", R_EL_ALUMNO = "", R_INSCRITO = "", R_DEL_INTERESADO = "", R_AL_MISMO = "", R_LEMA = "", R_ELABORO = "", R_ANO_CURSANDO = "";

        public FormEspecialesPlanEstudios(string cadena_conexion, string nombre_facultad, string sexo, decimal clave_unica, string clave_carrera, decimal clave_plan_estudios, int generacion, decimal carrera_activa, string id_dependencia, string nombre_alumno, string nombre_carrera)
        {
            PARAMETROS.CADENA_CONEXION = cadena_conexion;
            PARAMETROS.NOMBRE_FACULTAD = nombre_facultad;
            PARAMETROS.SEXO = sexo;
            PARAMETROS.CLAVE_UNICA = clave_unica;
            PARAMETROS.CLAVE_CARRERA = clave_carrera;
            PARAMETROS.CLAVE_PLAN_ESTUDIOS = clave_plan_estudios;
            PARAMETROS.GENERACION = generacion;
            PARAMETROS.CARRERA_ACTIVA = carrera_activa;
            PARAMETROS.ID_DEPENDENCIA = id_dependencia;
            PARAMETROS.NOMBRE_ALUMNO = nombre_alumno;
            PARAMETROS.NOMBRE_CARRERA = nombre_carrera;
            // Built before the timer can fire, because calculaCiclosEscolares needs the facade on
            // either branch.
            _ciclosEscolaresFacade = new Calcular_Ciclo_Periodo.CiclosEscolaresFacade(cadena_conexion);
            InitializeComponent();
        }

        private void FormEspecialesPlanEstudios_Load(object sender, EventArgs e)
        {
            // The designer sets Opacity to 0; raising it here shows the form with the waiting
            // picture covering the viewer, and the timer moves the slow work out of Load.
            this.Opacity = 1;
            this.timerEspBasica.Start();
        }

        private void timerEspBasica_Tick(object sender, EventArgs e)
        {
            // Stopped first so the work runs once: the steps below open modal dialogs and message
            // boxes, which keep processing messages and would let the 20 ms timer tick again.
            timerEspBasica.Stop();
            try
            {
                // false only when no current signing authority is found; the form then closes
                // without a report.
                if (!constancia())
                    this.Close();
                else reporte();
            }
            catch (Exception ex)
            {
                // A failed query has shown its error and left an empty table, and reading that
                // table's first row throws. The exception is shown too, and the form closes.
                MessageBox.Show("No se ha podido generar la constancia\r\n\r\n" + ex.Message, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.Close();
            }
        }

        private void reporte()
        {
            // Points the adapter at the same database that consultaDatos queries, replacing
            // whatever connection the adapter was built with.
            EspecialesPlanEstudiosTableAdapter.Connection.ConnectionString = PARAMETROS.CADENA_CONEXION;
            // The third text is the generation without its first two digits, a dash, then the
            // unique key; for example generation 2019 and key 123456 give "19-123456". The report
            // reads the filled table through the binding source registered as DataSet1.
            EspecialesPlanEstudiosTableAdapter.Fill(this.escolarDataSet.EspecialesPlanEstudios, R_EL_AUTORIDAD, R_NOMBRE_AUTORIDAD, R_CARGO_AUTORIDAD, PARAMETROS.NOMBRE_FACULTAD, R_EL_ALUMNO, PARAMETROS.NOMBRE_ALUMNO, PARAMETROS.GENERACION.ToString().Substring(2) + "-" + PARAMETROS.CLAVE_UNICA.ToString(), R_INSCRITO, R_ANO_CURSANDO, PARAMETROS.NOMBRE_CARRERA, _cicloEscolar.Ciclo, C_FECHAS_PERIODO, R_DEL_INTERESADO, R_AL_MISMO, R_FECHA_ACTUAL, R_LEMA, R_ELABORO, PARAMETROS.CLAVE_CARRERA, PARAMETROS.CLAVE_PLAN_ESTUDIOS);
            reportViewerPlanEstudios.SetDisplayMode(DisplayMode.PrintLayout);
            reportViewerPlanEstudios.ZoomMode = ZoomMode.Percent;
            this.reportViewerPlanEstudios.RefreshReport();
            // The picture sits at the viewer's exact location and size, so hiding it reveals the
            // rendered report.
            pictureBoxEspera.Visible = false;
        }

        private bool constancia()
        {
            // Runs first because it sets _cicloEscolar and R_FECHA_ACTUAL. The authority check
            // comes next so a missing authority stops everything before the prepared-by dialog is
            // shown.
            calculaCiclosEscolares();
            if (!cargaAutoridades())
                return false;
            obtenLema();
            cargaDatosAlumno();
            obtenAnoCursando();
            obtenQuienElaboro();
            // Reached even when the later lookups returned empty tables; only the authority check
            // can stop the certificate.
            return true;
        }

        private void obtenAnoCursando()
        {
            string txtSQL;
            DataTable temporal = new DataTable();
            // The numeric keys are written into the text with ToString, while the career key goes
            // in as a parameter, with null sent as DBNull.
            txtSQL = " SELECT semestre_actual " +
                    " FROM dbo.AlumnosDatosFacultad " +
                    " WHERE(clave_unica = " + PARAMETROS.CLAVE_UNICA.ToString() + ") " +
                    " AND(clave_carrera = @clave_carrera) " +
                    " AND(clave_plan_estudios = " + PARAMETROS.CLAVE_PLAN_ESTUDIOS.ToString() + ") " +
                    " AND(generacion = " + PARAMETROS.GENERACION.ToString() + ") ";
            consultaDatos(ref temporal, txtSQL, new SqlParameter("@clave_carrera", (object)PARAMETROS.CLAVE_CARRERA ?? DBNull.Value));
            // The first matching row is used; for example a semester of 3 becomes "TERCERO" below.
            int semestre = temporal.Rows.Count > 0 && temporal.Rows[0]["semestre_actual"] != DBNull.Value ? Convert.ToInt32(temporal.Rows[0]["semestre_actual"].ToString()) : 0;
            if (semestre <= 0)
                MessageBox.Show("No se ha podido determinar si el cálculo del SEMESTRE ACTUAL del alumno es correcto. Favor de revisar.", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
            // A semester of zero or less, one not calculated yet (NULL), or no row, only raises a
            // warning and the certificate is still produced, with no year.
            R_ANO_CURSANDO = numerosOrdinales(Math.Max(semestre, 0)).ToUpper();
        }

        /// <summary>
        /// Splits N into units, tens and hundreds and joins the matching words. For example N = 23
        /// gives u = 3, d = 2, c = 0 and returns "vigésimo tercero"; N = 10 returns "décimo " with
        /// a trailing space; N = 0 returns an empty string. A negative N indexes the arrays with a
        /// negative value and throws, which is why obtenAnoCursando clamps it with Math.Max.
        /// </summary>
        private string numerosOrdinales(int N)
        {
            string[] unidad ={ "", "primero", "segundo", "tercero", "cuarto", "quinto", "sexto", "séptimo", "octavo", "noveno" };
            string[] decena = { "", "décimo", "vigésimo", "trigésimo", "cuadragésimo",   "quincuagésimo", "sexagésimo", "septuagésimo",  "octogésimo", "nonagésimo" };
            string[] centena = { "", "centésimo", "ducentésimo", "tricentésimo", " cuadringentésimo", " quingentésimo", " sexcentésimo",  " septingentésimo", " octingentésimo", " noningentésimo" };
            int u = N % 10;
            int d = (N / 10) % 10;
            int c = N / 100;
            if (N >= 100)
                return centena[c] + " " + decena[d] + " " + unidad[u];
            else if (N >= 10)
                return decena[d] + " " + unidad[u];
            else
                return unidad[N];
        }

        private void obtenQuienElaboro()
        {
            // Modal, so execution waits here until the user closes the dialog.
            FormQuienElaboro FormElabora = new FormQuienElaboro();
            FormElabora.ShowDialog();
            R_ELABORO = FormElabora.ELABORO;
            FormElabora.Dispose();
            FormElabora = null;
            // A blank answer falls back to the name found for the logged-on Windows user.
            if (R_ELABORO == "")
                R_ELABORO = quien_formulo().Trim().ToUpper();
        }

        /// <summary>
        /// Returns a display name from the directory for the current Windows account, or an empty
        /// string when any step fails or nothing is found.
        /// </summary>
        private string quien_formulo()
        {
            string name = "";

            string userName = WindowsIdentity.GetCurrent().Name;
            try { userName = userName.Substring(userName.LastIndexOf('\\') + 1); }
            catch { userName = ""; }
            DirectorySearcher ds = new DirectorySearcher();
            ds.Filter = string.Format("sAMAccountName=" + userName, userName);
            // Only memberOf is requested, but the name is taken from the result's Path, not from a
            // loaded property.
            ds.PropertiesToLoad.Add("memberOf");
            SearchResult rs = null;
            try { rs = ds.FindOne(); }
            catch { rs = null; }

            ds.Dispose();
            if (rs != null)
            {
                try
                {
                    string path = rs.Path;
                    path = path.Substring(path.IndexOf('=') + 1);
                    path = path.Substring(0, path.IndexOf(','));
                    name = path.Trim();
                }
                catch { name = ""; }
            }
            return name;
        }

        private void obtenLema()
        {
            string txt_sql;
            DataTable temporal = new DataTable();
            txt_sql = " SELECT lema_facultad " +
                    " FROM dbo.Facultad " +
                    " WHERE(id_dependencia = @id_dependencia) ";
            // A null dependency id is sent as DBNull; no row or a failed query leaves the motto
            // empty.
            consultaDatos(ref temporal, txt_sql, new SqlParameter("@id_dependencia", (object)PARAMETROS.ID_DEPENDENCIA ?? DBNull.Value));
            R_LEMA = temporal.Rows.Count > 0 ? temporal.Rows[0]["lema_facultad"].ToString().Trim() : "";
        }

        private void cargaDatosAlumno()
        {
            // Only "F" selects the feminine forms; any other value, null included, gives the
            // masculine ones.
            R_EL_ALUMNO = PARAMETROS.SEXO == "F" ? "la alumna" : "el alumno";
            R_INSCRITO = PARAMETROS.SEXO == "F" ? "inscrita" : "inscrito";
            R_DEL_INTERESADO = PARAMETROS.SEXO == "F" ? "de la interesada" : "del interesado";
            R_AL_MISMO = PARAMETROS.SEXO == "F" ? "a la misma" : "al mismo";
        }

        /// <summary>
        /// Looks for an S1 or S2 cycle whose courses started on or before today and whose
        /// end-of-vacation date is on or after today. Dates are compared as style-111 text
        /// (yyyy/mm/dd), which sorts in date order. When several rows match, the first is used.
        /// </summary>
        private void calculaCiclosEscolares()
        {
            string txt_sql, inicio_cursos, fin_cursos, now;
            DataTable temporal = new DataTable();
            txt_sql = " SELECT " +
                    " clave_ciclo_escolar, periodo, CONVERT(VARCHAR, inicio_cursos, 111) AS inicio_cursos, CONVERT(VARCHAR, fin_cursos, 111) AS fin_cursos, CONVERT(VARCHAR, GETDATE(), 111) AS hoy " +
                    " FROM " +
                    " dbo.CiclosEscolares " +
                    " WHERE " +
                    " (periodo = 'S1' OR periodo = 'S2') AND (CONVERT(VARCHAR, inicio_cursos, 111) <= CONVERT(VARCHAR, GETDATE(), 111)) " +
                    " AND (CONVERT(VARCHAR, fin_periodo_vacacional_fin_cursos, 111) >= CONVERT(VARCHAR, GETDATE(), 111)) ";
            consultaDatos(ref temporal, txt_sql);
            if (temporal.Rows.Count > 0)
            {
                _cicloEscolar = _ciclosEscolaresFacade.Crear(temporal.Rows[0]["clave_ciclo_escolar"].ToString(), temporal.Rows[0]["periodo"].ToString());
                // A blank start date falls back to August 15 of AnioInicio for S1 and December 15
                // for any other period. The end date below falls back likewise to January 15 or
                // June 1 of AnioFin.
                if (temporal.Rows[0]["inicio_cursos"].ToString().Trim() != "")
                    inicio_cursos = temporal.Rows[0]["inicio_cursos"].ToString().Trim();
                else
                    inicio_cursos = _cicloEscolar.Periodo == "S1" ? _cicloEscolar.AnioInicio.ToString() + "/08/15" : _cicloEscolar.AnioInicio.ToString() + "/12/15";

                if (temporal.Rows[0]["fin_cursos"].ToString() != "")
                    fin_cursos = temporal.Rows[0]["fin_cursos"].ToString();
                else
                    fin_cursos = _cicloEscolar.Periodo == "S1" ? _cicloEscolar.AnioFin.ToString() + "/01/15" : _cicloEscolar.AnioFin.ToString() + "/06/01";

                now = temporal.Rows[0]["hoy"].ToString();
                // The report date comes from the database server's clock, as yyyy/mm/dd text, not
                // from this machine.
                R_FECHA_ACTUAL = temporal.Rows[0]["hoy"].ToString();
            }
            else
            {
                DataTable fecha = new DataTable();
                consultaDatos(ref fecha, " SELECT CONVERT(VARCHAR, GETDATE(), 111) AS fecha ");
                // With no matching row the cycle comes from the facade for the server date, and
                // both course dates always use the fallback days.
                _cicloEscolar = obtenCicloEscolarActual();
                inicio_cursos = _cicloEscolar.Periodo == "S1" ? _cicloEscolar.AnioInicio.ToString() + "/08/15" : _cicloEscolar.AnioInicio.ToString() + "/12/15";
                fin_cursos = _cicloEscolar.Periodo == "S1" ? _cicloEscolar.AnioFin.ToString() + "/01/15" : _cicloEscolar.AnioFin.ToString() + "/06/01";
                now = fecha.Rows[0]["fecha"].ToString();
                R_FECHA_ACTUAL = fecha.Rows[0]["fecha"].ToString();
            }
            // Splitting on '/' and ' ' turns each yyyy/MM/dd text into year, month and day, which
            // is the order formateaFechasSemestre indexes with 0, 1 and 2.
            C_FECHAS_PERIODO = formateaFechasSemestre(inicio_cursos.Split(new char[] { '/', ' ' }), fin_cursos.Split(new char[] { '/', ' ' }), now.Split(new char[] { '/', ' ' }));
        }

        private Calcular_Ciclo_Periodo.CicloEscolar obtenCicloEscolarActual()
        {
            DataTable now = new DataTable();
            consultaDatos(ref now, "SELECT CONVERT(VARCHAR, GETDATE(), 111) AS hoy");
            // ParseExact needs the exact four-digit year, two-digit month and two-digit day that
            // style 111 produces; any other text throws.
            DateTime fechaActual = DateTime.ParseExact(now.Rows[0]["hoy"].ToString(), "yyyy/MM/dd", CultureInfo.InvariantCulture);
            Calcular_Ciclo_Periodo.CiclosEscolaresResult result = _ciclosEscolaresFacade.GetCicloEscolarActualYAnterior(6, fechaActual, false);
            return result.CicloEscolarActual;
        }

        /// <summary>
        /// Chooses the past tense only when today is strictly after the date, so on the start or
        /// end day itself the present form is used. The start year is printed only when it differs
        /// from the end year. For example a start in month 08 and an end in month 01 of the next
        /// year give "inició el 15 de Agosto del &lt;start year&gt; y termina el 15 de Enero del
        /// &lt;end year&gt;". The day keeps its leading zero, as in "01".
        /// </summary>
        private string formateaFechasSemestre(string[] inicio_cursos, string[] fin_cursos, string[] hoy)
        {
            string inicio_cicloActual = new DateTime(Convert.ToInt32(hoy[0]), Convert.ToInt32(hoy[1]), Convert.ToInt32(hoy[2])) > new DateTime(Convert.ToInt32(inicio_cursos[0]), Convert.ToInt32(inicio_cursos[1]), Convert.ToInt32(inicio_cursos[2])) ? "inició" : "inicia";
            string fin_cicloActual = new DateTime(Convert.ToInt32(hoy[0]), Convert.ToInt32(hoy[1]), Convert.ToInt32(hoy[2])) > new DateTime(Convert.ToInt32(fin_cursos[0]), Convert.ToInt32(fin_cursos[1]), Convert.ToInt32(fin_cursos[2])) ? "terminó" : "termina";
            return (inicio_cicloActual + " el " + inicio_cursos[2] + " de " + obtenDescripcionMes(inicio_cursos[1]) + descAnoIni(inicio_cursos[0], fin_cursos[0])
                    + " y " + fin_cicloActual + " el " + fin_cursos[2] + " de " + obtenDescripcionMes(fin_cursos[1]) + " del " + fin_cursos[0]);
        }

        private string obtenDescripcionMes(string mes)
        {
            // Padding lets "8" match "08". Any value outside 01–11, invalid ones included, falls
            // through to "Diciembre".
            mes = mes.PadLeft(2, '0');
            if (mes == "01")
                return "Enero";
            else if (mes == "02")
                return "Febrero";
            else if (mes == "03")
                return "Marzo";
            else if (mes == "04")
                return "Abril";
            else if (mes == "05")
                return "Mayo";
            else if (mes == "06")
                return "Junio";
            else if (mes == "07")
                return "Julio";
            else if (mes == "08")
                return "Agosto";
            else if (mes == "09")
                return "Septiembre";
            else if (mes == "10")
                return "Octubre";
            else if (mes == "11")
                return "Noviembre";
            return "Diciembre";
        }

        private string descAnoIni(string ano_ini, string ano_fin)
        {
            // Years are compared as text, so the start year is omitted when it equals the end
            // year.
            if (ano_ini != ano_fin)
                return " del " + ano_ini;
            else
                return "";
        }

        /// <summary>
        /// Writes a date as words: day 1 gives "al primer día del mes de", every other day gives "a
        /// los" plus Numalet's cardinal words and "días del mes de". The month follows in lower
        /// case, unlike obtenDescripcionMes, and then "del año" plus the year in words.
        /// </summary>
        private string obtenFechaEnLetra(DateTime fecha)
        {
            string result = "";
            Numalet let = new Numalet();
            if (fecha.Day == 1)
                result = "al primer día del mes de ";
            else
                result = "a los " + let.ToCustomCardinal(fecha.Day).Trim() + " días del mes de ";
            if (fecha.Month == 1)
                result = result + "enero";
            else if (fecha.Month == 2)
                result = result + "febrero";
            else if (fecha.Month == 3)
                result = result + "marzo";
            else if (fecha.Month == 4)
                result = result + "abril";
            else if (fecha.Month == 5)
                result = result + "mayo";
            else if (fecha.Month == 6)
                result = result + "junio";
            else if (fecha.Month == 7)
                result = result + "julio";
            else if (fecha.Month == 8)
                result = result + "agosto";
            else if (fecha.Month == 9)
                result = result + "septiembre";
            else if (fecha.Month == 10)
                result = result + "octubre";
            else if (fecha.Month == 11)
                result = result + "noviembre";
            else if (fecha.Month == 12)
                result = result + "diciembre";
            result = result + " del año " + let.ToCustomCardinal(fecha.Year).Trim();
            return result;
        }

        /// <summary>
        /// The table is passed by ref so the catch can replace it with a new empty one, dropping
        /// any rows filled before the error. Callers then see zero rows, which they check or, when
        /// they read Rows[0] directly, turn into an exception caught by the timer handler.
        /// </summary>
        private void consultaDatos(ref DataTable consulta, string txt_consulta, params SqlParameter[] parametros)
        {
            try
            {
                SqlDataAdapter da = new SqlDataAdapter(txt_consulta, PARAMETROS.CADENA_CONEXION);
                // Parameters are added only when supplied, so the call without them works for
                // fixed SQL texts.
                if (parametros != null && parametros.Length > 0)
                    da.SelectCommand.Parameters.AddRange(parametros);
                da.Fill(consulta);
            }
            catch (Exception ex)
            {
                MessageBox.Show("No se ha podido consultar la base de datos\r\n\r\n" + ex.Message, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                consulta = new DataTable();
            }
        }

        private bool cargaAutoridades()
        {
            Autoridades autoridades = new Autoridades(PARAMETROS.CADENA_CONEXION, PARAMETROS.CLAVE_UNICA.ToString(), PARAMETROS.CLAVE_CARRERA, PARAMETROS.CLAVE_PLAN_ESTUDIOS.ToString(), PARAMETROS.GENERACION.ToString(), PARAMETROS.CARRERA_ACTIVA.ToString());
            // The returned post id selects the authority post to look up below.
            string no_autoridad = autoridades.obtenAutoridadQueFirma(ID_CONSTANCIA, "1", "9");
            
            // The first SELECT lists people whose assignment to the post covers today. The UNION
            // adds one placeholder row for the post itself with sexo 'Z', and ordering by sexo
            // puts a holder with code 'F' or 'M' ahead of it. Row 0 is therefore a current holder
            // whenever one exists.
            string txt_sql = " SELECT " +
                    "     dbo.AutoridadesCargos.nombre_autoridad_cargo, dbo.Profesores.apellido_paterno, dbo.Profesores.apellido_materno,  " +
                    "     dbo.Profesores.nombre, dbo.Profesores.sexo, dbo.Profesores.abreviatura " +
                    " FROM " +
                    "     dbo.AutoridadesCargos INNER JOIN  " +
                    "     dbo.AutoridadesXCargos ON dbo.AutoridadesCargos.id_autoridad_cargo = dbo.AutoridadesXCargos.id_autoridad_cargo INNER JOIN  " +
                    "     dbo.Profesores ON dbo.AutoridadesXCargos.rpe_profesor = dbo.Profesores.rpe_profesor " +
                    " WHERE " +
                    "    (dbo.AutoridadesCargos.id_autoridad_cargo = @id_autoridad_cargo) AND (CONVERT(VARCHAR, dbo.AutoridadesXCargos.fecha_inicio, 111) <= CONVERT(VARCHAR, GETDATE(), 111))  " +
                    "     AND (CONVERT(VARCHAR,dbo.AutoridadesXCargos.fecha_termino, 111) >= CONVERT(VARCHAR, GETDATE(), 111)) " +
                    " UNION " +
                    " SELECT " +
                    "     nombre_autoridad_cargo, '' AS apellido_paterno, '' AS apellido_materno, '' AS nombre, 'Z' AS sexo, '' AS abreviatura " +
                    " FROM " +
                    "     dbo.AutoridadesCargos " +
                    " WHERE " +
                    "    (id_autoridad_cargo = @id_autoridad_cargo) " +
                    " ORDER BY " +
                    "    sexo ";
            DataTable autoridad = new DataTable();
            consultaDatos(ref autoridad, txt_sql, new SqlParameter("@id_autoridad_cargo", (object)no_autoridad ?? DBNull.Value));
            // No rows means the post id itself was not found, or the query failed; the second
            // lookup only supplies a post name for the message.
            if (autoridad.Rows.Count == 0)
            {
                DataTable nombre_cargo = new DataTable();
                consultaDatos(ref nombre_cargo, "SELECT nombre_autoridad_cargo FROM dbo.AutoridadesCargos WHERE(id_autoridad_cargo = @id_autoridad_cargo)", new SqlParameter("@id_autoridad_cargo", (object)no_autoridad ?? DBNull.Value));
                MessageBox.Show("No se encontró la información del " + (nombre_cargo.Rows.Count > 0 ? nombre_cargo.Rows[0]["nombre_autoridad_cargo"].ToString() : "cargo " + no_autoridad) + ".", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            else if (autoridad.Rows[0]["sexo"].ToString() == "Z")
            {
                MessageBox.Show("No se encontró a ningún " + autoridad.Rows[0]["nombre_autoridad_cargo"].ToString() + " vigente.", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            else
            {
                if (autoridad.Rows[0]["sexo"].ToString() == "F")
                {
                    R_EL_AUTORIDAD = "LA";
                    // Plain substring replacement, so "DIRECTOR" also turns into "DIRECTORA"
                    // through its "RECTOR" part, while posts matching none of the five words keep
                    // their masculine name.
                    R_CARGO_AUTORIDAD = autoridad.Rows[0]["nombre_autoridad_cargo"].ToString().Replace("SECRETARIO", "SECRETARIA").Replace("JEFE", "JEFA").Replace("COORDINADOR", "COORDINADORA").Replace("ADMINISTRADOR", "ADMINISTRADORA").Replace("RECTOR", "RECTORA");
                }
                else
                {
                    R_EL_AUTORIDAD = "EL";
                    R_CARGO_AUTORIDAD = autoridad.Rows[0]["nombre_autoridad_cargo"].ToString();
                }
                // Abbreviation, given name and both surnames, each trimmed and joined by single
                // spaces; an empty part leaves a double space.
                R_NOMBRE_AUTORIDAD = autoridad.Rows[0]["abreviatura"].ToString().Trim() + " " + autoridad.Rows[0]["nombre"].ToString().Trim() + " " + autoridad.Rows[0]["apellido_paterno"].ToString().Trim() + " " + autoridad.Rows[0]["apellido_materno"].ToString().Trim();
                return true;
            }
        }
    }
}
