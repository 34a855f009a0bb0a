/*
 * Builds and shows a vacation-discount certificate for one student in a Crystal Reports viewer.
 * The constructor stores the caller's student data in PARAMETROS. Load makes the form visible and
 * starts a one-shot timer. Its tick runs constancia, which in order resolves the current school
 * cycle and its dates, finds the signing authority, gathers the remaining text from the database,
 * the user and Active Directory, and binds it all to the .rpt file. The R_ fields are shared
 * state: each loading step fills some of them and reporte reads them all as report parameters.
 * Every query goes through consultaDatos, which turns failures into empty tables.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Windows.Forms;
using System.DirectoryServices;
using System.Security.Principal;
using System.IO;
using Calcular_Ciclo_Periodo;

namespace Constancias_SIAE
{
    public partial class FormEspecialesDescVac : Form
    {
        /// <summary>
        /// Caller's student data, set once in the constructor and read by every later step. Because
        /// it is a struct held in a field, its members can be assigned in place.
        /// </summary>
        private Parametros PARAMETROS = new Parametros();
        /// <summary>
        /// Created in the constructor from the same connection string; calculaCiclosEscolares and
        /// obtenCicloEscolarActual use it to build or look up the current cycle.
        /// </summary>
        private CiclosEscolaresFacade _ciclosEscolaresFacade;
        /// <summary>
        /// Set by calculaCiclosEscolares, which constancia runs first. cargaDatosReporte and
        /// reporte read its Ciclo and Periodo, so they must not run before it.
        /// </summary>
        private CicloEscolar _cicloEscolar;

        /// <summary>
        /// Passed to the Autoridades lookup to choose which authority signs this certificate.
        /// </summary>
        private string ID_CONSTANCIA = "19";

        /// <summary>
        /// Text bound to report parameters. All start empty, so a step that leaves one unset sends
        /// empty text to the report.
        /// </summary>
        private string R_CARGO_AUTORIDAD = "";
        private string R_NOMBRE_AUTORIDAD = "";
        private string R_EL_ALUMNO = "";
        private string R_ALUMNO = "";
        private string R_ESTA_INSCRITO = "";
        private string R_REGULAR = "";
        private string R_ANO_CURSANDO = "";
        private string R_LEMA = "";
        private string R_FECHA_ACTUAL = "";
        private string R_ELABORO = "";
        private string R_FECHA_ACTUAL_CORTA = "";
        private string AL_ALUMNO_ANTES_MENCIONADO = "";
        private string R_FECHAS_CICLO = "";
        private string R_FECHAS_VACACIONES = "";

        private struct Parametros
        {
            public string CADENA_CONEXION;
            public decimal CLAVE_UNICA;
            public string CLAVE_CARRERA;
            public decimal CLAVE_PLAN_ESTUDIOS;
            public int GENERACION;
            public decimal CARRERA_ACTIVA;
            public string SEXO;
            public string NOMBRE_ALUMNO;
            public string CONDICION;
            public string NOMBRE_CARRERA;
            public string ID_DEPENDENCIA;
            public string NOMBRE_FACULTAD;
        };

        /// <summary>
        /// Only stores arguments and creates the facade. No database access happens here; it all
        /// waits for the timer tick after Load.
        /// </summary>
        public FormEspecialesDescVac(string cadena_conexion, decimal clave_unica, string clave_carrera, decimal clave_plan_estudios,
            int generacion, decimal carrera_activa, string sexo, string nombre_alumno, string condicion, string nombre_carrera, string id_dependencia, string nombre_facultad)
        {
            this.PARAMETROS.CADENA_CONEXION = cadena_conexion;
            this.PARAMETROS.CLAVE_UNICA = clave_unica;
            this.PARAMETROS.CLAVE_CARRERA = clave_carrera;
            this.PARAMETROS.CLAVE_PLAN_ESTUDIOS = clave_plan_estudios;
            this.PARAMETROS.GENERACION = generacion;
            this.PARAMETROS.CARRERA_ACTIVA = carrera_activa;
            this.PARAMETROS.SEXO = sexo;
            this.PARAMETROS.NOMBRE_ALUMNO = nombre_alumno;
            this.PARAMETROS.CONDICION = condicion;
            this.PARAMETROS.NOMBRE_CARRERA = nombre_carrera;
            this.PARAMETROS.ID_DEPENDENCIA = id_dependencia;
            this.PARAMETROS.NOMBRE_FACULTAD = nombre_facultad;
            this._ciclosEscolaresFacade = new CiclosEscolaresFacade(cadena_conexion);

            InitializeComponent();
        }

        private void FormEspecialesDescVac_Load(object sender, EventArgs e)
        {
            // The designer sets Opacity to 0. Making the form visible here and deferring the work
            // to a 20 ms timer lets it appear with the waiting image before the UI-blocking
            // queries in the tick handler start.
            this.Opacity = 1;
            this.timerEspera.Start();
        }

        #region CONSTANCIA
        private void timerEspera_Tick(object sender, EventArgs e)
        {
            // Stopped first so the certificate is built once. Otherwise the tick would fire again
            // every 20 ms, even while message boxes or dialogs opened inside constancia are
            // showing.
            this.timerEspera.Stop();
            try
            {
                // A false result means a missing-authority message has already been shown, so the
                // form just closes.
                if (!this.constancia()) this.Close();
            }
            catch (Exception ex)
            {
                // A failed query has shown its error and left an empty table, and reading that
                // table's first row throws. The exception is shown too, and the form closes.
                MessageBox.Show("No se ha podido generar la constancia\r\n\r\n" + ex.Message, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.Close();
            }
        }
        
        private bool constancia()
        {
            // Must run first: it sets _cicloEscolar, which the vacation-date query and the
            // report's cycle parameter read.
            this.calculaCiclosEscolares();

            // Without a current signing authority nothing more is queried, and the dialog asking
            // who prepared the document never appears.
            if (!this.cargaAutoridades()) return false;
            else
            {
                this.cargaDatosReporte();
                this.reporte();
                // The picture box covers the viewer at the same bounds and sits above it in
                // z-order, so hiding it reveals the loaded report.
                this.pictureBoxEspera.Visible = false;
                return true;
            }
        }

        private void cargaDatosReporte()
        {
            // Any SEXO other than "F", including null, gets the masculine forms.
            this.R_EL_ALUMNO = this.PARAMETROS.SEXO == "F" ? "la" : "el";
            this.R_ALUMNO = this.PARAMETROS.SEXO == "F" ? "alumna" : "alumno";
            this.R_ESTA_INSCRITO = this.PARAMETROS.SEXO == "F" ? "esta inscrita" : "esta inscrito";
            this.AL_ALUMNO_ANTES_MENCIONADO = this.PARAMETROS.SEXO == "F" ? "a la alumna antes mencionada" : "al alumno antes mencionado";
            // The value carries its own leading space. Any CONDICION other than "R", including
            // null, yields IRREGULAR.
            this.R_REGULAR = (this.PARAMETROS.CONDICION == "R" ? " REGULAR" : " IRREGULAR");

            // Style 103 renders the dates as dd/mm/yyyy, the layout formateaRangoFechas splits on
            // '/'.
            string txt_consulta = " SELECT " +
                                        "   TOP (100) PERCENT CONVERT(varchar, inicio_periodo_vacacional_fin_cursos, 103) AS ini, CONVERT(varchar, fin_periodo_vacacional_fin_cursos, 103) AS fin " +
                                        " FROM " +
                                        "     dbo.CiclosEscolares " +
                                        " WHERE " +
                                        "     (clave_ciclo_escolar = @clave_ciclo_escolar) AND(periodo = @periodo) " +
                                        " ORDER BY " +
                                        " periodo ";
            DataTable consulta_ciclos = new DataTable();
            this.consultaDatos(ref consulta_ciclos, txt_consulta,
                new SqlParameter("@clave_ciclo_escolar", this._cicloEscolar.Ciclo ?? ""),
                new SqlParameter("@periodo", this._cicloEscolar.Periodo ?? ""));
            // With no matching cycle row, or a failed query, R_FECHAS_VACACIONES keeps its empty
            // initial value.
            if (consulta_ciclos.Rows.Count > 0)
                this.R_FECHAS_VACACIONES = this.formateaRangoFechas(consulta_ciclos.Rows[0]["ini"].ToString(), consulta_ciclos.Rows[0]["fin"].ToString());

            txt_consulta = " SELECT lema_facultad " +
                                        " FROM dbo.Facultad " +
                                        " WHERE(id_dependencia = @id_dependencia) ";
            DataTable consulta_facultad = new DataTable();
            this.consultaDatos(ref consulta_facultad, txt_consulta,
                new SqlParameter("@id_dependencia", this.PARAMETROS.ID_DEPENDENCIA ?? ""));
            // No row, or a failed query, gives an empty motto.
            this.R_LEMA = consulta_facultad.Rows.Count > 0 ? consulta_facultad.Rows[0]["lema_facultad"].ToString().Trim() : "";

            txt_consulta = " SELECT semestre_actual, promedio, ordenxgeneracion " +
                                        " FROM dbo.AlumnosDatosFacultad " +
                                        " WHERE(clave_unica = @clave_unica) AND(clave_carrera = @clave_carrera) AND(clave_plan_estudios = @clave_plan_estudios) AND(generacion = @generacion) ";
            DataTable consulta = new DataTable();
            // The four keys select one student in one career, plan and generation; only the first
            // row is read.
            this.consultaDatos(ref consulta, txt_consulta,
                new SqlParameter("@clave_unica", this.PARAMETROS.CLAVE_UNICA),
                new SqlParameter("@clave_carrera", this.PARAMETROS.CLAVE_CARRERA ?? ""),
                new SqlParameter("@clave_plan_estudios", this.PARAMETROS.CLAVE_PLAN_ESTUDIOS),
                new SqlParameter("@generacion", this.PARAMETROS.GENERACION));

            // A zero or negative semester, one not calculated yet (NULL), or no row, only warns
            // and continues; the ordinal then comes out empty.
            int SEMESTRE_ACTUAL = consulta.Rows.Count > 0 && consulta.Rows[0]["semestre_actual"] != DBNull.Value ? Convert.ToInt32(consulta.Rows[0]["semestre_actual"].ToString()) : 0;
            if (!(SEMESTRE_ACTUAL > 0)) MessageBox.Show("No se ha podido determinar si el cálculo del SEMESTRE ACTUAL del alumno es correcto. Favor de revisar.", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
            // Example: 5 gives "QUINTO" and 12 gives "DÉCIMO SEGUNDO". Math.Max keeps a negative
            // value from producing negative indexes into the ordinal tables.
            this.R_ANO_CURSANDO = this.numerosOrdinales(Math.Max(SEMESTRE_ACTUAL, 0)).ToUpper();

            // Modal: asks who prepared the document and blocks until it is closed.
            FormQuienElaboro fqe = new FormQuienElaboro();
            fqe.ShowDialog();
            R_ELABORO = fqe.ELABORO;
            fqe.Dispose();
            fqe = null;
            // Only an exact empty answer triggers the fallback to the Windows user's directory
            // entry, which is then trimmed and upper-cased.
            if (R_ELABORO == "") this.R_ELABORO = this.quien_formulo().Trim().ToUpper();
        }

        /// <summary>
        /// Expects dd/mm/yyyy text. The starting month and year are omitted when they match the
        /// end's, and a day of 1 gets a degree sign. Example: 20/12/2024 to 07/01/2025 gives "del
        /// 20 de Diciembre del 2024 al 07 de Enero del 2025"; 15/06/2024 to 30/06/2024 gives "del
        /// 15 al 30 de Junio del 2024".
        /// </summary>
        private string formateaRangoFechas(string ini, string fin)
        {
            string rango = "";

            string[] fecha_ini = ini.Split('/');
            string[] fecha_fin = fin.Split('/');

            try
            {
                // The check parses the day, but the written text keeps its leading zero, so "01"
                // becomes "01°".
                string dia_ini = (Convert.ToInt32(fecha_ini[0]) == 1 ? fecha_ini[0] + "°" : fecha_ini[0]);
                string mes_ini = (fecha_ini[1] == fecha_fin[1] ? "" : " de " + this.obtenDescripcionMes(fecha_ini[1]));
                string ano_ini = (fecha_ini[2] == fecha_fin[2] ? "" : " del " + fecha_ini[2]);
                string dia_fin = (Convert.ToInt32(fecha_fin[0]) == 1 ? fecha_fin[0] + "°" : fecha_fin[0]);
                rango = "del " + dia_ini + mes_ini + ano_ini + " al " + dia_fin + " de " + this.obtenDescripcionMes(fecha_fin[1]) + " del " + fecha_fin[2];
            }
            catch
            {
                // A missing part or a non-numeric day makes the range empty instead of failing the
                // certificate.
                rango = "";
            }

            return rango;
        }

        /// <summary>
        /// Builds a Spanish ordinal from hundreds, tens and units tables. Example: 23 gives
        /// "vigésimo tercero", 7 gives "séptimo" and 0 gives an empty string.
        /// </summary>
        private string numerosOrdinales(int N)
        {
            string[] UNIDADES = { "", "primero", "segundo", "tercero", "cuarto", "quinto", "sexto", "séptimo", "octavo", "noveno" };
            string[] DECENAS = { "", "décimo", "vigésimo", "trigésimo", "cuadragésimo", "quincuagésimo", "sexagésimo", "septuagésimo", "octogésimo", "nonagésimo" };
            string[] CENTENAS = { "", "centésimo", "ducentésimo", "tricentésimo", " cuadringentésimo", " quingentésimo", " sexcentésimo", " septingentésimo", " octingentésimo", " noningentésimo" };

            // Digits are split arithmetically: for 112, UNI is 2, DEC is 1 and CEN is 1.
            int UNI = N % 10;
            int DEC = (N / 10) % 10;
            int CEN = N / 100;

            if (N >= 100)
            {
                // Example: 112 gives "centésimo décimo segundo".
                return CENTENAS[CEN] + " " + DECENAS[DEC] + " " + UNIDADES[UNI];
            }
            else
            {
                if (N >= 10)
                {
                    return DECENAS[DEC] + " " + UNIDADES[UNI];
                }
                else
                {
                    return UNIDADES[N];
                }
            }
        }

        /// <summary>
        /// Looks up the current Windows account in Active Directory. Returns the text of the first
        /// component of the entry's path, or an empty string when the account or entry can't be
        /// found.
        /// </summary>
        private string quien_formulo()
        {
            //OBTENIENDO EL QUIEN DEL ACTIVE DIRECTORY---------------------------
            string elabor = "";
            string usuario = WindowsIdentity.GetCurrent().Name;
            try
            {
                // Drops the domain prefix. With no backslash, LastIndexOf gives -1, so the whole
                // name is kept.
                usuario = usuario.Substring(usuario.LastIndexOf('\\') + 1);
            }
            catch
            {
                usuario = "";
            }
            // With no search root set, the searcher searches the current domain.
            DirectorySearcher searcher = new DirectorySearcher();
            searcher.Filter = String.Format("sAMAccountName=" + usuario);
            searcher.PropertiesToLoad.Add("memberOf");

            SearchResult result = null;

            try
            {
                // Directory errors, such as on a machine outside the domain, leave result null and
                // the name empty.
                result = searcher.FindOne();
            }
            catch
            {
                result = null;
            }

            searcher.Dispose();
            if (result != null)
            {
                try
                {
                    string path = result.Path;
                    // Keeps the text between the first '=' and the next ','. A path with no ','
                    // after it throws, and the catch yields an empty name.
                    path = path.Substring(path.IndexOf('=') + 1);
                    path = path.Substring(0, path.IndexOf(','));
                    elabor = path.Trim();
                }
                catch
                {
                    elabor = "";
                }
            }

            return elabor;
        }

        /// <summary>
        /// Resolves which authority signs, reads that post's current holder and fills
        /// R_CARGO_AUTORIDAD and R_NOMBRE_AUTORIDAD. Returns true only when a holder in office
        /// today is found; every other outcome shows an error and returns false.
        /// </summary>
        private bool cargaAutoridades()
        {
            Autoridades autoridades = new Autoridades(this.PARAMETROS.CADENA_CONEXION, this.PARAMETROS.CLAVE_UNICA.ToString(), this.PARAMETROS.CLAVE_CARRERA, this.PARAMETROS.CLAVE_PLAN_ESTUDIOS.ToString(), this.PARAMETROS.GENERACION.ToString(), this.PARAMETROS.CARRERA_ACTIVA.ToString());
            string ID_AUTORIDAD_CARGO_QUE_FIRMA = autoridades.obtenAutoridadQueFirma(this.ID_CONSTANCIA, "1", "9");
            // The first SELECT finds holders whose term spans today, comparing yyyy/mm/dd text
            // (style 111), which sorts in date order. The UNION adds a placeholder row for the
            // post with sexo 'Z'. Ordering by sexo puts it after F or M holders, so row 0 is a
            // real holder whenever one exists.
            string txt_consulta = " SELECT " +
                                        " dbo.AutoridadesCargos.nombre_autoridad_cargo, dbo.Profesores.apellido_paterno, dbo.Profesores.apellido_materno, dbo.Profesores.nombre, dbo.Profesores.sexo, dbo.Profesores.abreviatura " +
                                        " FROM " +
                                        " dbo.AutoridadesCargos INNER JOIN " +
                                        " dbo.AutoridadesXCargos ON dbo.AutoridadesCargos.id_autoridad_cargo = dbo.AutoridadesXCargos.id_autoridad_cargo INNER JOIN " +
                                        " dbo.Profesores ON dbo.AutoridadesXCargos.rpe_profesor = dbo.Profesores.rpe_profesor " +
                                        " WHERE " +
                                        " (dbo.AutoridadesCargos.id_autoridad_cargo = @id_autoridad_cargo) AND(CONVERT(VARCHAR, dbo.AutoridadesXCargos.fecha_inicio, 111) <= CONVERT(VARCHAR, GETDATE(), 111)) AND(CONVERT(VARCHAR, dbo.AutoridadesXCargos.fecha_termino, 111) >= CONVERT(VARCHAR, GETDATE(), 111)) " +
                                        " UNION " +
                                        " SELECT " +
                                        " nombre_autoridad_cargo, '' AS apellido_paterno, '' AS apellido_materno, '' AS nombre, 'Z' AS sexo, '' AS abreviatura " +
                                        " FROM " +
                                        " dbo.AutoridadesCargos " +
                                        " WHERE " +
                                        " (id_autoridad_cargo = @id_autoridad_cargo) " +
                                        " ORDER BY " +
                                        " sexo ";
            DataTable consulta = new DataTable();
            this.consultaDatos(ref consulta, txt_consulta,
                new SqlParameter("@id_autoridad_cargo", ID_AUTORIDAD_CARGO_QUE_FIRMA ?? ""));
            // No rows at all means the post itself wasn't found, or the query failed. The post
            // name is fetched again only to word the message, falling back to its id.
            if (consulta.Rows.Count == 0)
            {
                DataTable cargo = new DataTable();
                this.consultaDatos(ref cargo, "SELECT nombre_autoridad_cargo FROM dbo.AutoridadesCargos WHERE(id_autoridad_cargo = @id_autoridad_cargo)",
                    new SqlParameter("@id_autoridad_cargo", ID_AUTORIDAD_CARGO_QUE_FIRMA ?? ""));
                MessageBox.Show("No se encontró la información del " + (cargo.Rows.Count > 0 ? cargo.Rows[0]["nombre_autoridad_cargo"].ToString() : "cargo " + ID_AUTORIDAD_CARGO_QUE_FIRMA) + ".", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else if (consulta.Rows[0]["sexo"].ToString() == "Z")
            {
                // Only the placeholder came back, so the post exists but nobody holds it today.
                MessageBox.Show("No se encontró a ningún " + consulta.Rows[0]["nombre_autoridad_cargo"].ToString() + " vigente", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                if (consulta.Rows[0]["sexo"].ToString() == "F")
                {
                    // Replacements run in order on the whole title. "RECTOR" also matches inside
                    // "DIRECTOR", so "DIRECTOR" becomes "DIRECTORA".
                    this.R_CARGO_AUTORIDAD = consulta.Rows[0]["nombre_autoridad_cargo"].ToString().Replace("SECRETARIO", "SECRETARIA").Replace("JEFE", "JEFA").Replace("COORDINADOR", "COORDINADORA").Replace("ADMINISTRADOR", "ADMINISTRADORA").Replace("RECTOR", "RECTORA");
                }
                else
                {
                    this.R_CARGO_AUTORIDAD = consulta.Rows[0]["nombre_autoridad_cargo"].ToString();
                }
                // Abbreviation, given name and both surnames, each trimmed and joined by single
                // spaces.
                this.R_NOMBRE_AUTORIDAD = consulta.Rows[0]["abreviatura"].ToString().Trim() + " " + consulta.Rows[0]["nombre"].ToString().Trim() + " " + consulta.Rows[0]["apellido_paterno"].ToString().Trim() + " " + consulta.Rows[0]["apellido_materno"].ToString().Trim();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Any exception is shown and the table is replaced with an empty one, which is why it is
        /// passed by ref. Callers that check Rows.Count then treat the failed query as no data.
        /// </summary>
        private void consultaDatos(ref DataTable consulta, string txt_consulta, params SqlParameter[] parametros)
        {
            try
            {
                SqlDataAdapter adapter = new SqlDataAdapter(txt_consulta, this.PARAMETROS.CADENA_CONEXION);
                // The adapter builds its own connection from the string, and Fill opens and closes
                // it, so callers hold no connection.
                adapter.SelectCommand.Parameters.AddRange(parametros);
                adapter.Fill(consulta);
            }
            catch (Exception ex)
            {
                MessageBox.Show("No se ha podido consultar la base de datos\r\n\r\n" + ex.Message, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                consulta = new DataTable();
            }
        }

        /// <summary>
        /// Finds the semester, S1 or S2, whose span from course start to the end of its vacation
        /// includes today. It then sets _cicloEscolar, R_FECHA_ACTUAL, R_FECHAS_CICLO and
        /// R_FECHA_ACTUAL_CORTA. Today's date comes from the database server in both branches.
        /// </summary>
        private void calculaCiclosEscolares()
        {
            // Both bounds are compared as yyyy/mm/dd text, which orders like dates. If several
            // semesters match, the first row returned is used.
            string txt_consulta = " SELECT " +
                                        "    clave_ciclo_escolar, periodo, CONVERT(VARCHAR, inicio_cursos, 111) AS inicio_cursos, CONVERT(VARCHAR, fin_cursos, 111) AS fin_cursos, " +
                                        "    CONVERT(VARCHAR, GETDATE(), 111) AS hoy " +
                                        " FROM " +
                                        "    dbo.CiclosEscolares " +
                                        " WHERE " +
                                        "   (periodo = 'S1' OR periodo = 'S2') AND " +
                                        "   (CONVERT(VARCHAR, inicio_cursos, 111) <= CONVERT(VARCHAR, GETDATE(), 111)) AND " +
                                        "   (CONVERT(VARCHAR, fin_periodo_vacacional_fin_cursos, 111) >= CONVERT(VARCHAR, GETDATE(), 111)) ";
            DataTable consulta = new DataTable();
            this.consultaDatos(ref consulta, txt_consulta);

            
            string INICIO_CURSOS = "";
            string FIN_CURSOS = "";
            string HOY = "";
            if (consulta.Rows.Count > 0)
            {
                this._cicloEscolar = this._ciclosEscolaresFacade.Crear(consulta.Rows[0]["clave_ciclo_escolar"].ToString(), consulta.Rows[0]["periodo"].ToString());
                // A NULL date converts to DBNull, whose text is empty, so it triggers the fixed
                // fallback: S1 starts on 15 August of AnioInicio, and any other period on 15
                // December.
                if (consulta.Rows[0]["inicio_cursos"].ToString().Trim() != "") INICIO_CURSOS = consulta.Rows[0]["inicio_cursos"].ToString().Trim();
                else INICIO_CURSOS = this._cicloEscolar.Periodo == "S1" ? this._cicloEscolar.AnioInicio.ToString() + "/08/15" : this._cicloEscolar.AnioInicio.ToString() + "/12/15";
                // Likewise, the end falls back to 15 January of AnioFin for S1, or to 1 June
                // otherwise.
                if (consulta.Rows[0]["fin_cursos"].ToString() != "") FIN_CURSOS = consulta.Rows[0]["fin_cursos"].ToString();
                else FIN_CURSOS = this._cicloEscolar.Periodo == "S1" ? this._cicloEscolar.AnioFin.ToString() + "/01/15" : this._cicloEscolar.AnioFin.ToString() + "/06/01";
                HOY = consulta.Rows[0]["hoy"].ToString();
                this.R_FECHA_ACTUAL = consulta.Rows[0]["hoy"].ToString();
            }
            else
            {
                // No semester covers today, so the cycle comes from the facade and the course
                // dates use only the fixed fallbacks.
                this._cicloEscolar = this.obtenCicloEscolarActual();
                DataTable cons = new DataTable();
                this.consultaDatos(ref cons, " SELECT CONVERT(VARCHAR, GETDATE(), 111) AS fecha ");
                INICIO_CURSOS = this._cicloEscolar.Periodo == "S1" ? this._cicloEscolar.AnioInicio + "/08/15" : this._cicloEscolar.AnioInicio + "/12/15";
                FIN_CURSOS = this._cicloEscolar.Periodo == "S1" ? this._cicloEscolar.AnioFin + "/01/15" : this._cicloEscolar.AnioFin + "/06/01";
                HOY = cons.Rows[0]["fecha"].ToString();
                this.R_FECHA_ACTUAL = cons.Rows[0]["fecha"].ToString();
            }

            // Splitting on '/' and ' ' puts year, month and day at indexes 0, 1 and 2, the layout
            // both formatters expect.
            this.R_FECHAS_CICLO = this.formateaFechasSemestre(INICIO_CURSOS.Split(new Char[] { '/', ' ' }), FIN_CURSOS.Split(new Char[] { '/', ' ' }), HOY.Split(new Char[] { '/', ' ' }));
            this.R_FECHA_ACTUAL_CORTA = this.formateaFecha(this.R_FECHA_ACTUAL.Split(new Char[] { '/', ' ' }));
        }

        private CicloEscolar obtenCicloEscolarActual()
        {
            DataTable fecha_actual = new DataTable();
            this.consultaDatos(ref fecha_actual, "SELECT CONVERT(VARCHAR, GETDATE(), 111) AS hoy");
            // Parsed with the invariant culture, so the yyyy/MM/dd text from style 111 reads the
            // same on any machine.
            DateTime hoy = DateTime.ParseExact(fecha_actual.Rows[0]["hoy"].ToString(), "yyyy/MM/dd", CultureInfo.InvariantCulture);
            CiclosEscolaresResult ciclosEscolaresResult = this._ciclosEscolaresFacade.GetCicloEscolarActualYAnterior(6, hoy, false);
            return ciclosEscolaresResult.CicloEscolarActual;
        }

        private string formateaFecha(string[] fecha)
        {
            // Example: the parts of 2024/03/05 give "05 de Marzo del 2024".
            return fecha[2] + " de " + this.obtenDescripcionMes(fecha[1]) + " del " + fecha[0];
        }

        /// <summary>
        /// Picks past or present verbs by whether today is strictly after each date, so on the
        /// start or end day itself the present form is used. Example: today 2024/10/01, start
        /// 2024/08/15, end 2025/01/15 gives "inició el 15 de Agosto del 2024 y termina el 15 de
        /// Enero del 2025".
        /// </summary>
        private string formateaFechasSemestre(string[] inicio_cursos, string[] fin_cursos, string[] hoy)
        {
            string inicio = new DateTime(Convert.ToInt32(hoy[0]), Convert.ToInt32(hoy[1]), Convert.ToInt32(hoy[2])) > new DateTime(Convert.ToInt32(inicio_cursos[0]), Convert.ToInt32(inicio_cursos[1]), Convert.ToInt32(inicio_cursos[2])) ? "inició" : "inicia";
            string termino = new DateTime(Convert.ToInt32(hoy[0]), Convert.ToInt32(hoy[1]), Convert.ToInt32(hoy[2])) > new DateTime(Convert.ToInt32(fin_cursos[0]), Convert.ToInt32(fin_cursos[1]), Convert.ToInt32(fin_cursos[2])) ? "terminó" : "termina";
            return inicio + " el " + inicio_cursos[2] + " de " + this.obtenDescripcionMes(inicio_cursos[1]) + this.descAnoIni(inicio_cursos[0], fin_cursos[0]) + " y " + termino + " el " + fin_cursos[2] + " de " + this.obtenDescripcionMes(fin_cursos[1]) + " del " + fin_cursos[0];
        }

        private string descAnoIni(string ano_ini, string ano_fin)
        {
            // The start year is written only when it differs from the end year, which is always
            // written.
            if (ano_ini != ano_fin) return " del " + ano_ini;
            else return "";
        }

        private string obtenDescripcionMes(string mes)
        {
            // Padding lets "3" match "03". Any text outside 01 to 11 falls through to Diciembre.
            mes = mes.PadLeft(2, '0');
            if (mes == "01") return "Enero";
            else if (mes == "02") return "Febrero";
            else if (mes == "03") return "Marzo";
            else if (mes == "04") return "Abril";
            else if (mes == "05") return "Mayo";
            else if (mes == "06") return "Junio";
            else if (mes == "07") return "Julio";
            else if (mes == "08") return "Agosto";
            else if (mes == "09") return "Septiembre";
            else if (mes == "10") return "Octubre";
            else if (mes == "11") return "Noviembre";
            else return "Diciembre";
        }

        /// <summary>
        /// Loads the .rpt, applies the database logon from the connection string and sets each
        /// report parameter from PARAMETROS and the R_ fields, so the loading steps must have run
        /// first. The parameter names must match those defined in the report file.
        /// </summary>
        private void reporte()
        {
            CrystalDecisions.CrystalReports.Engine.ReportDocument reporte = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
            // The engine's job for this document is released when the form closes.
            FormClosed += (emisor, args) => { reporte.Close(); reporte.Dispose(); };
            // The .rpt file is looked up beside the executable, whatever the working directory.
            reporte.Load(Application.StartupPath + "\\ConstanciaDescVac_Especiales.rpt");
            CrystalDbCambio.ApplyLogonFromConnectionString(reporte, this.PARAMETROS.CADENA_CONEXION, "dbo", true);

            reporte.SetParameterValue("@ID_DEPENDENCIA", this.PARAMETROS.ID_DEPENDENCIA);
            reporte.SetParameterValue("@FECHA_ACTUAL_CORTA", this.R_FECHA_ACTUAL_CORTA);
            reporte.SetParameterValue("@EL_ALUMNO", this.R_EL_ALUMNO);
            reporte.SetParameterValue("@ALUMNO", this.R_ALUMNO);
            reporte.SetParameterValue("@NOMBRE_FACULTAD", this.PARAMETROS.NOMBRE_FACULTAD);
            reporte.SetParameterValue("@NOMBRE_ALUMNO", this.PARAMETROS.NOMBRE_ALUMNO);
            // Drops the first two digits of the generation: 2019 gives "19".
            reporte.SetParameterValue("@GENERACION_CORTA", this.PARAMETROS.GENERACION.ToString().Substring(2));
            reporte.SetParameterValue("@CLAVE_UNICA", this.PARAMETROS.CLAVE_UNICA);
            reporte.SetParameterValue("@ESTA_INSCRITO", this.R_ESTA_INSCRITO);
            reporte.SetParameterValue("@REGULAR", this.R_REGULAR);
            reporte.SetParameterValue("@ANO_CURSANDO", this.R_ANO_CURSANDO);
            reporte.SetParameterValue("@CARRERA", this.PARAMETROS.NOMBRE_CARRERA);
            reporte.SetParameterValue("@CICLO_ESCOLAR", this._cicloEscolar.Ciclo);
            reporte.SetParameterValue("@FECHAS_CICLO", this.R_FECHAS_CICLO);
            reporte.SetParameterValue("@FECHAS_VACACIONES", this.R_FECHAS_VACACIONES);
            reporte.SetParameterValue("@LEMA", this.R_LEMA);
            reporte.SetParameterValue("@ELABORO", this.R_ELABORO);
            reporte.SetParameterValue("@CARGO_AUTORIDAD", this.R_CARGO_AUTORIDAD);
            reporte.SetParameterValue("@NOMBRE_AUTORIDAD", this.R_NOMBRE_AUTORIDAD);
            reporte.SetParameterValue("@AL_ALUMNO_ANTES_MENCIONADO", this.AL_ALUMNO_ANTES_MENCIONADO);

            // Assigning the source makes the viewer render the report, and Zoom(100) shows it at
            // full size.
            this.crystalReportViewerEspecialesDescVac.ReportSource = reporte;
            this.crystalReportViewerEspecialesDescVac.Zoom(100);
        }
        #endregion
    }
}
