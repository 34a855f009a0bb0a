/*
 * Builds a student's "MANUTENCIÓN" constancia as a Crystal report and records its folio once the
 * user confirms it was printed. The constructor stores the student keys and points every table
 * adapter at the given connection string. Setting the combo in Load fires SelectedIndexChanged,
 * which starts timerCarga. Its tick runs the chain that shares the form's fields: faculty lookup,
 * CalculaAlumnoDatosFacultad, llenaAnosEscolares (fills ANO_ANTERIOR and ANO_ACTUAL),
 * validaAlumno, llenaDatosConstancia (sets CLAVE_CICLO_ESCOLAR, PERIODO and the texts) and
 * generaReporte, in that order. Timers show or close the form afterwards, and buttonImprimir_Click
 * prints and saves the folio.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;
using Calcular_Ciclo_Periodo;
using CalcularAlumnosDatosFacultad;
using System.DirectoryServices;
using System.Security.Principal;
using System.IO;
using System.Security.AccessControl;
using System.Xml.Serialization;
using Ionic.Zip;

namespace Constancias_SIAE
{
    public partial class FormMANUTENCION : Form
    {
        #region DECLARACION DE VARIABLES

        //LA CADENA DE CONEXION
        string CADENA_CONEXION = ""; 

        //ESTAS VARIABLES LAS SOLICITAMOS
        string ID_CONSTANCIA = "5"; //5-CONSTANCIA DE PRONABE

        //ESTAS VARIABLES LAS OBTENEMOS AL ENVIARLAS AL CONSTRUCTOR DEL FORMULARIO
        long CLAVE_UNICA = 0;
        string CLAVE_CARRERA = "";
        decimal CLAVE_PLAN_ESTUDIOS = 0;
        Int16 CLAVE_AREA_ESPECIALIZACION = 0;
        /// <summary>
        /// Only passed on to CalculaAlumnoDatosFacultad; nothing else in this form reads it.
        /// </summary>
        Int16 CLAVE_ESTATUS = 0;
        
        //ESTAS VARIABLES SON GENERADAS UN VEZ OBTENIDO EL CICLO ESCOLAR, PERIODO, ETC.
        string ID_DEPENDENCIA = "";
        /// <summary>
        /// Set by llenaDatosConstancia from the current cycle of ANO_ACTUAL, then read by
        /// generaReporte and by the subject queries through parametrosMaterias, so those must run
        /// after it.
        /// </summary>
        string CLAVE_CICLO_ESCOLAR = "";
        /// <summary>
        /// Period code of the current cycle, set together with CLAVE_CICLO_ESCOLAR; generaReporte
        /// also compares it to "S1" to choose the report header.
        /// </summary>
        string PERIODO = "";
        string CICLO_CURSANDO = "";
        /// <summary>
        /// Current school year: its first and second cycle, year dates and average.
        /// llenaAnosEscolares fills it, and nearly every later step reads it.
        /// </summary>
        AnoEscolar ANO_ACTUAL;
        /// <summary>
        /// Previous school year, filled by llenaAnosEscolares from the first two cycle rows.
        /// </summary>
        AnoEscolar ANO_ANTERIOR;
        /// <summary>
        /// Level pair text such as "QUINTO y SEXTO", written by obtenDescripcionCicloEscolar with
        /// caso "actual".
        /// </summary>
        string DESCRIPCION_CICLO_ESCOLAR_ACTUAL = "";
        /// <summary>
        /// Level pair two levels below the current one, written by obtenDescripcionCicloEscolar
        /// with caso "anterior".
        /// </summary>
        string DESCRIPCION_CICLO_ESCOLAR_ANTERIOR = "";
        /// <summary>
        /// Reset to the plural for caso "actual", and made singular when the current level equals
        /// the second-modality level taken from orden_niveles.
        /// </summary>
        string SEMESTRES = "Semestres";
        /// <summary>
        /// Compared as "PRIMERA VEZ", "NORMAL" and "NORMAL2". Contains("NORMAL") checks match both
        /// NORMAL and NORMAL2.
        /// </summary>
        string TIPO_REPORTE = "NORMAL"; //NORMAL - PRIMERA VEZ
        /// <summary>
        /// Compared with the first year of a cycle key (the text before '-') and with
        /// FECHA_ACTUAL's year to spot first-year students.
        /// </summary>
        Int16 GENERACION = 0;
        /// <summary>
        /// Only passed on to Autoridades when the signing authority is looked up.
        /// </summary>
        decimal CARRERA_ACTIVA = 1;
        /// <summary>
        /// Holds the previous year's first cycle key, such as "2023-2024", and is printed in the
        /// PERIODO and AMBOS average texts.
        /// </summary>
        string CICLO_ANTERIOR_LETRA = "";
        /// <summary>
        /// Either "general" or "del ciclo escolar " plus a cycle key, depending on TIPO_PROMEDIO.
        /// </summary>
        string CICLO_ANTERIOR_LETRA_O_GENERAL = "";
        /// <summary>
        /// Previous year's average in the form made by convierteNumeroALetra, for example "8.5
        /// (OCHO.50)".
        /// </summary>
        string PROMEDIO_ANTERIOR = "";
        /// <summary>
        /// The average shown first on the constancia. Its leading number is also checked against 8
        /// for the warning message.
        /// </summary>
        string PROMEDIO_ANTERIOR_O_GENERAL = "";
        /// <summary>
        /// "GENERAL", "PERIODO" or "AMBOS", mapped from combo indexes 0, 1 and other.
        /// </summary>
        string TIPO_PROMEDIO = "";
        /// <summary>
        /// Raw general average text from the student query. It stays empty when there is no row,
        /// which blocks GENERAL and AMBOS.
        /// </summary>
        string PROMEDIO_GENERAL = "";
        /// <summary>
        /// Extra sentence used only by AMBOS; it is empty otherwise.
        /// </summary>
        string SEGUNDO_PROMEDIO = "";
        /// <summary>
        /// Ordinal word such as "Quinto", set by obtenDescripcionSemestreActual.
        /// </summary>
        string SEMESTRE_ACTUAL_LETRA = "";
        /// <summary>
        /// Text such as "enero-junio 2025", built from ANO_ACTUAL.actual.
        /// </summary>
        string DESCRIPCION_PERIODO_ACTUAL = "";
        /// <summary>
        /// Today's date in words, built from the system clock by obtenFechaActualEnLetra.
        /// </summary>
        string FECHA_ACTUAL_LETRA = "";
        /// <summary>
        /// Starts as today's date, then generaReporte overwrites it with the database's
        /// fecha_actual. It drives the folio year, the first-entry check and the saved folio
        /// record.
        /// </summary>
        DateTime FECHA_ACTUAL = System.DateTime.Now.Date;
        string DESCRIPCION_PERIODO1_ANTERIOR = "";
        string DESCRIPCION_PERIODO2_ANTERIOR = "";
        string QUIEN_FORMULO = "";
        /// <summary>
        /// Created anew on each timerCarga tick. llenaAnosEscolares calls its average methods, so
        /// it must exist before that step.
        /// </summary>
        CalculaAlumnoDatosFacultad CAL_ALU_DAT_FAC = null;
        /// <summary>
        /// Either "integramente las" or "N de M" subjects, from obten_NdeM_materiasCursadas.
        /// </summary>
        string INTEGRAMENTE = "";
        /// <summary>
        /// Built up with += in llenaDatosConstancia, prefixed in generaReporte, then shown and
        /// cleared by timerMensaje_Tick. The clearing keeps a regenerated report from repeating old
        /// warnings.
        /// </summary>
        string MENSAJE_ADVERTENCIA = "";
        /// <summary>
        /// Folio number for the current report. It is saved only when the user confirms printing,
        /// so regenerating before that reuses the same number.
        /// </summary>
        Int64 FOLIO = 0;

        #endregion
               
        /// <summary>
        /// Creates CicloEscolar objects used to compute per-period and per-year averages in
        /// llenaAnosEscolares.
        /// </summary>
        CiclosEscolaresFacade _ciclosEscolaresFacade;

        /// <summary>
        /// Stores the student keys and report type passed in by the caller. No data is read until
        /// Load selects the average type.
        /// </summary>
        public FormMANUTENCION(string cadena_conexion, long clave_unica, string clave_carrera, decimal clave_plan_estudios, Int16 clave_area_especializacion, string tipo_reporte, Int16 generacion, decimal carrera_activa, Int16 clave_estatus)
        {
            //ASIGNAMOS LOS VALORES QUE VIENEN 
            CADENA_CONEXION = cadena_conexion;            
            CLAVE_UNICA = clave_unica;
            CLAVE_CARRERA = clave_carrera;
            CLAVE_PLAN_ESTUDIOS = clave_plan_estudios;
            CLAVE_AREA_ESPECIALIZACION = clave_area_especializacion;
            TIPO_REPORTE = tipo_reporte;
            GENERACION = generacion;
            CARRERA_ACTIVA = carrera_activa;
            CLAVE_ESTATUS = clave_estatus;

            // Built from the raw constructor argument before the designer components exist.
            _ciclosEscolaresFacade = new CiclosEscolaresFacade(cadena_conexion);

            // Must come before the title change and cambiaCadenasDeConexion, because both use
            // controls and adapters created here.
            InitializeComponent();

            //OBTENEMOS EL TIPO DE CONSTANCIA
            if (TIPO_REPORTE == "PRIMERA VEZ")
                textBoxTUTULO.Text = textBoxTUTULO.Text + " (" + TIPO_REPORTE + ")";

            //CAMBIAMOS LAS CADENAS DE CONEXION
            cambiaCadenasDeConexion();
            
        }
 
        /// <summary>
        /// The combo starts with no selection, so setting index 0 raises SelectedIndexChanged, and
        /// that starts the whole build.
        /// </summary>
        private void FormMANUTENCION_Load(object sender, EventArgs e)
        {
            //INICIAMOS EL COMBOBOX DE PROMEDIO
            comboBoxUSANDO_PROMEDIO.SelectedIndex = 0;
        }

        /// <summary>
        /// Every change of the average type rebuilds everything: student data, validation, texts
        /// and a new report document.
        /// </summary>
        private void comboBoxUSANDO_PROMEDIO_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The wait picture covers the viewer at the same location and size. Running the work
            // on a timer tick lets the message loop paint the picture first.
            pictureBoxEspera.Visible = true;
            // The read-only text box sits at the same spot as the combo inside the panel. It shows
            // the chosen average type after printing hides the combo.
            textBoxUSANDO_PROMEDIO.Text = comboBoxUSANDO_PROMEDIO.Text;
            // Index 0 "General" maps to GENERAL, 1 "Ciclo Escolar" to PERIODO, and 2 "Ambos" or
            // any other index to AMBOS.
            if (comboBoxUSANDO_PROMEDIO.SelectedIndex == 0)
                TIPO_PROMEDIO = "GENERAL";
            else if (comboBoxUSANDO_PROMEDIO.SelectedIndex == 1)
                TIPO_PROMEDIO = "PERIODO";
            else
                TIPO_PROMEDIO = "AMBOS";
            // timerCarga_Tick fires about 20 ms later and does the work.
            timerCarga.Start();
        }

        /// <summary>
        /// Runs the build steps in order and stops at the first step that fails, closing the form
        /// through timerCerrar.
        /// </summary>
        private void timerCarga_Tick(object sender, EventArgs e)
        {
            // Stopped first, so one Start runs the work only once.
            timerCarga.Stop();
            try
            {
          
                //OBTENEMOS EL ID_DEPENDENCIA
                DataTable consulta = facultadTableAdapter.GetData();
                // With no faculty row, ID_DEPENDENCIA keeps its earlier value, which is empty on
                // the first run.
                if (consulta.Rows.Count > 0)
                {
                    // The faculty's id_dependencia is passed to CalculaAlumnoDatosFacultad
                    // together with the student keys.
                    ID_DEPENDENCIA = consulta.Rows[0]["id_dependencia"].ToString();
                }

                //CALCULAR ALUMNO FACULTAD
                CAL_ALU_DAT_FAC = new CalculaAlumnoDatosFacultad(CADENA_CONEXION, CLAVE_UNICA, CLAVE_CARRERA, CLAVE_PLAN_ESTUDIOS.ToString(), CLAVE_AREA_ESPECIALIZACION.ToString(), GENERACION.ToString(), CLAVE_ESTATUS, ID_DEPENDENCIA);
                // When this returns false, the form closes at once with Close(), not through
                // timerCerrar.
                bool respuesta = CAL_ALU_DAT_FAC.calculaDatosFacultad();
                if (respuesta)
                {
                    //LLENA LOS DATOS DE AÑO ACTUAL Y ANTERIOR
                    if (llenaAnosEscolares())
                    {                    
                        //SI EL ALUMNO NO CUMPLE CON LO NECESARIO, LE AVISAMOS
                        if (!validaAlumno())
                        {
                            // validaAlumno has no message of its own, so the reason is given here.
                            MessageBox.Show("No se ha podido generar la constancia para este alumno\r\nya que no cumple con los requisitos indispensables.\r\nDebe tener inscripciones en el año actual y el anterior", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            // The form closes on a later timerCerrar tick (77 ms), after this
                            // handler has returned.
                            timerCerrar.Start();
                            return;
                        }
                        //llenamos los parametros de la constancia
                        if (!llenaDatosConstancia())
                        {
                            // llenaDatosConstancia has already shown why it failed.
                            timerCerrar.Start();
                            return;
                        }

                        //GENERAMOS EL REPORTE
                        generaReporte();

                        // After 200 ms the wait picture is hidden and the loaded viewer shows. On
                        // failure the picture stays until the form closes.
                        timerEsperaTerminada.Start();
                    }
                    else
                        timerCerrar.Start();
                
                }
                else
                    Close();
            }
            catch (Exception ex)
            {
                // A query that fails here, such as the faculty lookup when the database cannot be
                // reached, is shown, and the form closes.
                MessageBox.Show("No se ha podido generar la constancia\r\n\r\n" + ex.Message, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Exceptions thrown inside generaReporte also end here, such as a missing student
                // row or an unparsable date.
                timerCerrar.Start();
            }
           
        }

        private string quien_formulo()
        {
            string DISPLAY_NAME = "";

            string username = WindowsIdentity.GetCurrent().Name;
            try
            {
                // With no backslash, LastIndexOf gives -1, so the start is 0 and the whole name is
                // kept.
                username = username.Substring(username.LastIndexOf('\\') + 1);
            }
            catch { username = ""; }

            DirectorySearcher searcher = new DirectorySearcher();
            // Matches the account by sAMAccountName. Only the result's Path is read below.
            searcher.Filter = string.Format("sAMAccountName=" + username);
            searcher.PropertiesToLoad.Add("memberOf");
            SearchResult result = null;
            try
            {
                // Any exception from the search, such as no directory being reachable, gives a
                // null result and an empty name.
                result = searcher.FindOne();
            }
            catch { result = null; }

            searcher.Dispose();
            if (result != null)
            {
                try
                {
                    // The name is read from the first component of the entry's distinguished path,
                    // not from a loaded property.
                    string path = result.Path;
                    path = path.Substring(path.IndexOf('=') + 1);
                    path = path.Substring(0, path.IndexOf(','));
                    DISPLAY_NAME = path.Trim();
                }
                catch { DISPLAY_NAME = ""; }
            }                   

            return DISPLAY_NAME;

        }
        /// <summary>
        /// Ends the wait picture once the report has been assigned to the viewer.
        /// </summary>
        private void timerEsperaTerminada_Tick(object sender, EventArgs e)
        {
            timerEsperaTerminada.Stop();
            pictureBoxEspera.Visible = false;
        }

        /// <summary>
        /// Decides whether the student has the enrollments this constancia needs. It returns false
        /// before querying when the current year's second cycle starts in the generation year and
        /// the report is NORMAL or NORMAL2. For key "2024-2025" and generation 2024, that case is
        /// "2024" == "2024".
        /// </summary>
        private bool validaAlumno()
        {
            if (ANO_ACTUAL.segundo_ciclo.clave_ciclo_escolar.Split('-')[0] == GENERACION.ToString() && TIPO_REPORTE.Contains("NORMAL"))
                return false;
            else
            {
                // Key and period are concatenated with no separator, for example "2024-2025" +
                // "S1" gives "2024-2025S1". The first cycle is used only when ANO_ACTUAL.actual is
                // "S1".
                string ciclo_consulta = ANO_ACTUAL.actual == "S1" ? ANO_ACTUAL.primer_ciclo.clave_ciclo_escolar + ANO_ACTUAL.primer_ciclo.periodo : ANO_ACTUAL.segundo_ciclo.clave_ciclo_escolar + ANO_ACTUAL.segundo_ciclo.periodo;
                // The validation query gets the current cycle plus the previous year's second and
                // first cycles, in that order.
                DataTable datosAlumno = pRONABE_validacionTableAdapter.GetData(CLAVE_UNICA, CLAVE_CARRERA, CLAVE_PLAN_ESTUDIOS, ciclo_consulta, ANO_ANTERIOR.segundo_ciclo.clave_ciclo_escolar + ANO_ANTERIOR.segundo_ciclo.periodo, ANO_ANTERIOR.primer_ciclo.clave_ciclo_escolar + ANO_ANTERIOR.primer_ciclo.periodo);
                // && binds tighter than ||, so the test reads: (PRIMERA VEZ and any row) or
                // (generation year match and any row) or exactly 3 rows.
                if (TIPO_REPORTE == "PRIMERA VEZ" && datosAlumno.Rows.Count > 0 || (ANO_ACTUAL.segundo_ciclo.clave_ciclo_escolar.Split('-')[0] == GENERACION.ToString() && datosAlumno.Rows.Count > 0) || datosAlumno.Rows.Count == 3)
                    return true;
                else
                    return false;
            }
                       
        }

        /// <summary>
        /// Loads the .rpt for TIPO_REPORTE, fills every parameter from the fields set by
        /// llenaDatosConstancia and validaAlumno, computes the next folio and shows the document in
        /// the viewer. Exceptions are not caught here and go to timerCarga_Tick.
        /// </summary>
        private void generaReporte()
        {
            ReportDocument cryRpt = new ReportDocument();
            // The engine's job for this document is released when the form closes.
            FormClosed += (emisor, args) => { cryRpt.Close(); cryRpt.Dispose(); };
            // Any other TIPO_REPORTE loads no file. Files are looked up beside the executable.
            if (TIPO_REPORTE == "PRIMERA VEZ")
                cryRpt.Load(Application.StartupPath + "\\Manutencion.rpt");
            else if (TIPO_REPORTE == "NORMAL")
                cryRpt.Load(Application.StartupPath + "\\Manutencion2.rpt");
            else if (TIPO_REPORTE == "NORMAL2")
                cryRpt.Load(Application.StartupPath + "\\Manutencion3.rpt");
            // The report's database login is taken from the form's connection string before any
            // parameter is set.
            CrystalDbCambio.ApplyLogonFromConnectionString(cryRpt, CADENA_CONEXION, "dbo", true);

            //OBTENEMOS LAS AUTORIDADES QUE FIRMAN
            Autoridades autoridades = new Autoridades(CADENA_CONEXION, CLAVE_UNICA.ToString(), CLAVE_CARRERA, CLAVE_PLAN_ESTUDIOS.ToString(), GENERACION.ToString(), CARRERA_ACTIVA.ToString());
            // A signing authority value that is not numeric throws here and ends the build through
            // timerCarga_Tick's catch.
            long id_autoridad_cargo = Convert.ToInt64(autoridades.obtenAutoridadQueFirma(ID_CONSTANCIA, "1", "9"));

            //BUSCAMOS EL GENERO DEL ALUMNO PARA ASIGNAR EL TEXTO EN LA CONSTANCIA
            DataTable datosAlumno = datosAlumnoTableAdapter.GetData(CLAVE_UNICA);
            // Only "M" gives "alumno"; any other value, empty included, gives "alumna".
            string alumno = datosAlumno.Rows[0]["sexo"].ToString() == "M" ? "alumno" : "alumna";
            // Parsed with the workstation culture. From here on, the database date replaces the
            // local date for the folio year and the saved record.
            FECHA_ACTUAL = DateTime.Parse(datosAlumno.Rows[0]["fecha_actual"].ToString());
            // Adds "de Primer Ingreso" when the generation is this year, or the previous year
            // before August. Example: date March 2025 with generation 2024 passes; September 2025
            // with generation 2024 does not.
            if (GENERACION==FECHA_ACTUAL.Year || (FECHA_ACTUAL.Month<8 && GENERACION==FECHA_ACTUAL.Year-1))
                alumno+=" de Primer Ingreso";
            // A single space is left in each text when the cycle has no date row, so the report
            // receives no empty parameter.
            string inicio_curso = " ";
            string fin_curso = " ";
            string fue_inicio = " ";
            string sera_fin = " ";

            //OBTENEMOS FECHA DE INICIO FECHA FIN
            DataTable datosCiclo = fechasCicloEscolarActualTableAdapter.GetData(CLAVE_CICLO_ESCOLAR, PERIODO);
            if (datosCiclo.Rows.Count > 0)
            {
                inicio_curso = datosCiclo.Rows[0]["inicio_cursos"].ToString();
                fin_curso = datosCiclo.Rows[0]["fin_cursos"].ToString();
                // "fue" when the date is on or before FECHA_ACTUAL, "será" otherwise. The dates
                // are dd/MM/yyyy whatever the workstation's culture.
                fue_inicio = DateTime.ParseExact(inicio_curso, "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture) <= FECHA_ACTUAL ? "fue" : "será";
                // Example: start "12/08/2024" and end "13/12/2024" with FECHA_ACTUAL 1 Sep 2024
                // give "fue" and "será".
                sera_fin = DateTime.ParseExact(fin_curso, "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture) <= FECHA_ACTUAL ? "fue" : "será";
            }

            //LO QUE SE MUESTRA EN LA ENCABEZADO DEL REPORTE, DEPENDIENDO DEL TIPO DE ALUMNO
            if (TIPO_REPORTE == "PRIMERA VEZ")
            {
                // For first-time reports in the generation's S1, header section 4 replaces section
                // 1 and the average panel stays hidden. Every other case shows section 1 and lets
                // the user pick the average type.
                if (ANO_ACTUAL.segundo_ciclo.clave_ciclo_escolar.Split('-')[0] == GENERACION.ToString() && PERIODO == "S1")
                {
                    cryRpt.ReportDefinition.Sections[("PageHeaderSection1")].SectionFormat.EnableSuppress = true;
                    cryRpt.ReportDefinition.Sections[("PageHeaderSection4")].SectionFormat.EnableSuppress = false;
                }
                else
                {
                    cryRpt.ReportDefinition.Sections[("PageHeaderSection1")].SectionFormat.EnableSuppress = false;
                    cryRpt.ReportDefinition.Sections[("PageHeaderSection4")].SectionFormat.EnableSuppress = true;
                    panelPromedio.Visible = true;
                }
            }
            else
                panelPromedio.Visible = true;

            // Each name must match a parameter in the loaded .rpt exactly as written.
            cryRpt.SetParameterValue("@alumno", alumno);
            cryRpt.SetParameterValue("@fecha_inicio_curso", inicio_curso);
            cryRpt.SetParameterValue("@fecha_fin_curso", fin_curso);
            cryRpt.SetParameterValue("@fue_inicio", fue_inicio);
            cryRpt.SetParameterValue("@sera_fin", sera_fin);

            //OBTENEMOS EL FOLIO
            FOLIO = 1;
            // The next folio is the first row's folio plus one. An empty table, an empty value or
            // an unparsable value gives 1.
            DataTable foliosRegistrados = constanciasFoliosTableAdapter.GetData();
            if (foliosRegistrados.Rows.Count > 0)
            {
                if (foliosRegistrados.Rows[0]["folio"].ToString() != "")
                {
                    try
                    {
                        FOLIO = Convert.ToInt64(foliosRegistrados.Rows[0]["folio"].ToString());
                        FOLIO ++;
                    }
                    catch { FOLIO = 1; }
                }
            }
            // Example: siglas "FI", year 2025 and FOLIO 7 give "FI/2025/0007". PadLeft never
            // truncates, so 12345 stays "12345".
            string folio_constancia = datosAlumno.Rows[0]["siglas_facultad"].ToString() + "/" + FECHA_ACTUAL.Year.ToString() + "/" + FOLIO.ToString().PadLeft(4, '0');
            cryRpt.SetParameterValue("@folio", folio_constancia);

            cryRpt.SetParameterValue("@CICLO_CURSANDO", CICLO_CURSANDO);
            cryRpt.SetParameterValue("@DESCRIPCION_CICLO_ESCOLAR_ACTUAL", DESCRIPCION_CICLO_ESCOLAR_ACTUAL);
            cryRpt.SetParameterValue("@DESCRIPCION_CICLO_ESCOLAR_ANTERIOR", DESCRIPCION_CICLO_ESCOLAR_ANTERIOR);
            cryRpt.SetParameterValue("@SEMESTRES", SEMESTRES);
            cryRpt.SetParameterValue("@CICLO_ANTERIOR_LETRA_O_GENERAL", CICLO_ANTERIOR_LETRA_O_GENERAL);
            cryRpt.SetParameterValue("@PROMEDIO_ANTERIOR_O_GENERAL", PROMEDIO_ANTERIOR_O_GENERAL);
            cryRpt.SetParameterValue("@SEGUNDO_PROMEDIO", SEGUNDO_PROMEDIO);
            cryRpt.SetParameterValue("@SEMESTRE_ACTUAL_LETRA", SEMESTRE_ACTUAL_LETRA);
            // The parameter name is written here exactly as the report expects it, so it must not
            // be corrected on one side only.
            cryRpt.SetParameterValue("@DESCRIPCION_PEDIODO_ACTUAL", DESCRIPCION_PERIODO_ACTUAL);
            cryRpt.SetParameterValue("@FECHA_ACTUAL_LETRA", FECHA_ACTUAL_LETRA);
            cryRpt.SetParameterValue("@DESCRIPCION_PERIODO1_ANTERIOR", DESCRIPCION_PERIODO1_ANTERIOR);
            cryRpt.SetParameterValue("@DESCRIPCION_PERIODO2_ANTERIOR", DESCRIPCION_PERIODO2_ANTERIOR);
            cryRpt.SetParameterValue("@clave_unica", CLAVE_UNICA);
            cryRpt.SetParameterValue("@clave_ciclo_escolar", CLAVE_CICLO_ESCOLAR);
            cryRpt.SetParameterValue("@periodo", PERIODO);
            cryRpt.SetParameterValue("@Clave_area_especializacion", CLAVE_AREA_ESPECIALIZACION);
            cryRpt.SetParameterValue("@clave_carrera", CLAVE_CARRERA);
            cryRpt.SetParameterValue("@clave_plan_estudios", CLAVE_PLAN_ESTUDIOS);
            cryRpt.SetParameterValue("@id_autoridad_cargo", id_autoridad_cargo);
            cryRpt.SetParameterValue("@quien_formulo", QUIEN_FORMULO);
            cryRpt.SetParameterValue("@INTEGRAMENTE", INTEGRAMENTE);

            // Only NORMAL sets the ListaInscritas subreports. The third argument names the
            // subreport. Both get the previous year's first cycle key and differ only in the
            // period: first cycle versus second cycle.
            if (TIPO_REPORTE == "NORMAL")
            {
                /*parámetros de ListaInscritas */
                string clave_ciclo_anterior = ANO_ANTERIOR.primer_ciclo.clave_ciclo_escolar;
                cryRpt.SetParameterValue("@clave_unica", CLAVE_UNICA, "ListaInscritas.rpt");
                cryRpt.SetParameterValue("@clave_ciclo_escolar", clave_ciclo_anterior, "ListaInscritas.rpt");
                cryRpt.SetParameterValue("@periodo", ANO_ANTERIOR.primer_ciclo.periodo, "ListaInscritas.rpt");
                cryRpt.SetParameterValue("@clave_carrera", CLAVE_CARRERA, "ListaInscritas.rpt");
                cryRpt.SetParameterValue("@clave_plan_estudios", CLAVE_PLAN_ESTUDIOS, "ListaInscritas.rpt");
                cryRpt.SetParameterValue("@clave_unica", CLAVE_UNICA, "ListaInscritas.rpt - 01");
                cryRpt.SetParameterValue("@clave_ciclo_escolar", clave_ciclo_anterior, "ListaInscritas.rpt - 01");
                cryRpt.SetParameterValue("@periodo", ANO_ANTERIOR.segundo_ciclo.periodo, "ListaInscritas.rpt - 01");
                cryRpt.SetParameterValue("@clave_carrera", CLAVE_CARRERA, "ListaInscritas.rpt - 01");
                cryRpt.SetParameterValue("@clave_plan_estudios", CLAVE_PLAN_ESTUDIOS, "ListaInscritas.rpt - 01"); 
            }

            // The report it replaces is closed now, not only when the form closes.
            (crystalReportViewerCertificadoPronabe.ReportSource as ReportDocument)?.Close();
            // The new document replaces the one shown. Its own FormClosed handler closes it later.
            crystalReportViewerCertificadoPronabe.ReportSource = cryRpt;
            // Shows the page at 100 percent zoom.
            crystalReportViewerCertificadoPronabe.Zoom(100);

            //PRESENTAMOS UN MENSAJE DEPENDIENDO SI EL ALUMNO CUMPLE O NO CON LOS REQUISITOS
            if (MENSAJE_ADVERTENCIA != "")
            {
                // Example: " debe una materia y tiene un promedio de 7.5 (SIETE.50)" becomes "Esta
                // alumna no cumple con todas las condiciones porque ...", ending with a period.
                string texto_genero = datosAlumno.Rows[0]["sexo"].ToString() == "M" ? "Este alumno no cumple con todas las condiciones porque " : "Esta alumna no cumple con todas las condiciones porque ";
                MENSAJE_ADVERTENCIA = texto_genero + MENSAJE_ADVERTENCIA + ".";
                // The message box is shown from timerMensaje, after this method and
                // timerCarga_Tick have returned.
                timerMensaje.Start();               
            }
            
        }

        /// <summary>
        /// Shows the warning once, then clears it so the next rebuild starts from empty text.
        /// </summary>
        private void timerMensaje_Tick(object sender, EventArgs e)
        {
            timerMensaje.Stop();
            MessageBox.Show(MENSAJE_ADVERTENCIA, "ATENCIÓN", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            MENSAJE_ADVERTENCIA = "";
        }

        /// <summary>
        /// Fills the texts and codes the report needs. It returns false only when the subject query
        /// fails or a needed general average is missing. A missing student row or an unknown
        /// semester shows a message but still continues with what it has.
        /// </summary>
        private bool llenaDatosConstancia()
        {            
            //ESTO ES PARA COMPARAR EL CICLO TICK
            CLAVE_CICLO_ESCOLAR = ANO_ACTUAL.actual == "S1" ? ANO_ACTUAL.primer_ciclo.clave_ciclo_escolar : ANO_ACTUAL.segundo_ciclo.clave_ciclo_escolar;
            PERIODO = ANO_ACTUAL.actual == "S1" ? ANO_ACTUAL.primer_ciclo.periodo : ANO_ACTUAL.segundo_ciclo.periodo;
            CICLO_CURSANDO = CLAVE_CICLO_ESCOLAR;
            // An empty directory name gives "Elaboró: .".
            QUIEN_FORMULO = "Elaboró: " + quien_formulo().Trim() + ".";

            // Supplies the general average, the current level (semestre_actual), orden_niveles and
            // the subject counts.
            DataTable datosAlumno = pRONABE_DatosAlumnoTableAdapter.GetData(CLAVE_UNICA, CLAVE_CARRERA, CLAVE_PLAN_ESTUDIOS);
            if (datosAlumno.Rows.Count > 0)
            {
                PROMEDIO_GENERAL = datosAlumno.Rows[0]["promedio"].ToString();
                // Both descriptions come from the same level. "anterior" subtracts 2 inside
                // obtenDescripcionCicloEscolar.
                obtenDescripcionCicloEscolar(Convert.ToInt32(datosAlumno.Rows[0]["semestre_actual"].ToString()), datosAlumno.Rows[0]["orden_niveles"].ToString(), "actual");
                obtenDescripcionCicloEscolar(Convert.ToInt32(datosAlumno.Rows[0]["semestre_actual"].ToString()), datosAlumno.Rows[0]["orden_niveles"].ToString(), "anterior");
                // Returns 1 only for the strings "1" to "15".
                if (obtenDescripcionSemestreActual(datosAlumno.Rows[0]["semestre_actual"].ToString()) == 1)
                {
                    // AN, S1 and IV use the first year of the first cycle key. S2 and VE use the
                    // second year of the second cycle key. Example: "S2" with "2024-2025" gives
                    // "enero-junio 2025"; any other code gives "".
                    DESCRIPCION_PERIODO_ACTUAL = ANO_ACTUAL.actual == "AN" ? "año " + ANO_ACTUAL.primer_ciclo.clave_ciclo_escolar.Split('-')[0] : ANO_ACTUAL.actual == "S1" ? "agosto-diciembre " + ANO_ACTUAL.primer_ciclo.clave_ciclo_escolar.Split('-')[0] : ANO_ACTUAL.actual == "IV" ? "invierno " + ANO_ACTUAL.primer_ciclo.clave_ciclo_escolar.Split('-')[0] : ANO_ACTUAL.actual == "S2" ? "enero-junio " + ANO_ACTUAL.segundo_ciclo.clave_ciclo_escolar.Split('-')[1] : ANO_ACTUAL.actual == "VE" ? "verano " + ANO_ACTUAL.segundo_ciclo.clave_ciclo_escolar.Split('-')[1] : "";
                    //REVISAMOS SI ESTA CURSANDO O A FALTADO MATERIAS
                    if (TIPO_REPORTE.Contains("NORMAL"))
                    {
                        // Subjects taken minus passed: 1 gives " debe una materia", 3 gives " debe
                        // 3 materias", and 0 or less leaves the warning untouched.
                        int diferencia = Convert.ToInt32(datosAlumno.Rows[0]["materias_cursadas"].ToString()) - Convert.ToInt32(datosAlumno.Rows[0]["materias_aprobadas"].ToString());
                        if (diferencia == 1)
                            MENSAJE_ADVERTENCIA = " debe una materia";
                        else if (diferencia > 1)
                            MENSAJE_ADVERTENCIA = " debe " + diferencia.ToString() + " materias";
                    }
                    // Counts how many of the level's subjects the student has covered.
                    INTEGRAMENTE = obten_NdeM_materiasCursadas(datosAlumno.Rows[0]["semestre_actual"].ToString());
                    // An empty text means the subject query failed, and its error has been shown.
                    if (INTEGRAMENTE == "")
                        return false;
                }
                else
                    MessageBox.Show("No se ha podido determinar si el cálculo del SEMESTRE ACTUAL del alumno es correcto. Favor de revisar.", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            else
                MessageBox.Show("No se han encontrado completos los datos del Alumno", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            
            // Uses the machine clock, not FECHA_ACTUAL, for the date in words.
            obtenFechaActualEnLetra();
            // The previous year's first cycle key names the period whose average is printed.
            CICLO_ANTERIOR_LETRA = ANO_ANTERIOR.primer_ciclo.clave_ciclo_escolar;
            // ANO_ANTERIOR.promedio is the year average computed in llenaAnosEscolares.
            PROMEDIO_ANTERIOR = convierteNumeroALetra(ANO_ANTERIOR.promedio); 
            
            // PROMEDIO_GENERAL stays empty when no student row or no average was found, and
            // General and Ambos print it, so the constancia is not made.
            if (TIPO_PROMEDIO != "PERIODO" && PROMEDIO_GENERAL == "")
            {
                // PERIODO does not need the general average, so only GENERAL and AMBOS stop here.
                MessageBox.Show("No se ha encontrado el promedio general del alumno", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }

            //AQUI REVISAMOS SI USAMOS PROMEDIO GENERAL O DEL PERIODO
            if (TIPO_PROMEDIO == "GENERAL")
            {
                CICLO_ANTERIOR_LETRA_O_GENERAL = "general";
                // The raw text is parsed with the current culture. A non-numeric value throws and
                // ends the build through timerCarga_Tick.
                PROMEDIO_ANTERIOR_O_GENERAL = convierteNumeroALetra(Convert.ToDecimal(PROMEDIO_GENERAL));
                SEGUNDO_PROMEDIO = "";
            }
            else if(TIPO_PROMEDIO == "PERIODO")
            {
                // Example: "del ciclo escolar 2023-2024" with the previous year's average as the
                // only figure.
                CICLO_ANTERIOR_LETRA_O_GENERAL = "del ciclo escolar " + CICLO_ANTERIOR_LETRA;
                PROMEDIO_ANTERIOR_O_GENERAL = PROMEDIO_ANTERIOR;
                SEGUNDO_PROMEDIO = "";
            }
            else
            {
                CICLO_ANTERIOR_LETRA_O_GENERAL = "general";
                PROMEDIO_ANTERIOR_O_GENERAL = convierteNumeroALetra(Convert.ToDecimal(PROMEDIO_GENERAL));
                // AMBOS prints the general average first and appends the previous year's as a
                // second clause.
                SEGUNDO_PROMEDIO = " y un promedio del ciclo escolar " + CICLO_ANTERIOR_LETRA + " de " + PROMEDIO_ANTERIOR;
            }

            //SI EL ALUMNO NO HA TERMINADO VER SI TIENE UN PROMEDIO MENOR A 8
            if (TIPO_REPORTE.Contains("NORMAL"))
            {
                try
                {
                    // The number before the first space is read back from the formatted text, for
                    // example 7.85 from "7.85 (SIETE.85)". Below 8 adds a warning, joined with "
                    // y" when one already exists.
                    if (Convert.ToDecimal(PROMEDIO_ANTERIOR_O_GENERAL.Split(' ')[0]) < 8)
                    {
                        if (MENSAJE_ADVERTENCIA != "")
                            MENSAJE_ADVERTENCIA += " y";
                        MENSAJE_ADVERTENCIA += " tiene un promedio de " + PROMEDIO_ANTERIOR_O_GENERAL;
                    }
                }
                catch { MessageBox.Show("No se ha podido calcular correctamente el promedio del alumno", "ATENCIÓN", MessageBoxButtons.OK, MessageBoxIcon.Stop); }
            }
            
            // true even when the average check above failed and only showed a message.
            return true;
        }
        /// <summary>
        /// Finds which required subjects of the current level the student has not covered. The list
        /// is the level's subjects (clave_tipo '1' or '3') minus those enrolled this cycle and
        /// period, revalidated, or in the Kardex for the generation. No missing subject gives
        /// "integramente las"; otherwise "covered de total". For example, 2 missing of 6 gives "4
        /// de 6".
        /// </summary>
        private string obten_NdeM_materiasCursadas(string semestre_actual)
        {
            string consulta = " SELECT  clave_materia "
                              +" FROM    dbo.MateriasxPlanEstudio "
                              +" WHERE   (clave_carrera = @clave_carrera) AND (clave_plan_estudios = @clave_plan_estudios) AND (nivel = @nivel) AND (clave_tipo IN ('1', '3'))"
                              +" EXCEPT "
                              +" (" 
                              + " SELECT  dbo.AlumnosInscripciones.clave_materia "
                              + " FROM    dbo.AlumnosInscripciones INNER JOIN "
                              + "             dbo.MateriasxPlanEstudio ON dbo.AlumnosInscripciones.cve_plan_estudios = dbo.MateriasxPlanEstudio.clave_plan_estudios AND "
                              + "             dbo.AlumnosInscripciones.clave_materia = dbo.MateriasxPlanEstudio.clave_materia AND dbo.AlumnosInscripciones.cve_carrera = dbo.MateriasxPlanEstudio.clave_carrera "
                              + " WHERE   (dbo.AlumnosInscripciones.clave_unica = @clave_unica) AND(dbo.AlumnosInscripciones.cve_plan_estudios = @clave_plan_estudios) AND(dbo.AlumnosInscripciones.generacion = @generacion) AND(dbo.MateriasxPlanEstudio.nivel = @nivel) AND "
                              + "             (dbo.MateriasxPlanEstudio.clave_tipo IN('1', '3')) AND(dbo.AlumnosInscripciones.id_edo_inscripcion = 1) AND(dbo.AlumnosInscripciones.cve_carrera = @clave_carrera) AND "
                              + "             (dbo.AlumnosInscripciones.clave_ciclo_escolar = @clave_ciclo_escolar) AND(dbo.AlumnosInscripciones.periodo = @periodo) AND(dbo.AlumnosInscripciones.id_tipo_modalidad NOT IN(5, 6)) "     
                              +"    UNION  "
                              + " SELECT  dbo.AlumnosInscripciones.clave_materia_revalidacion_normal AS clave_materia "
                              + " FROM    dbo.AlumnosInscripciones INNER JOIN "
                              + "             dbo.MateriasxPlanEstudio ON dbo.AlumnosInscripciones.cve_plan_estudios = dbo.MateriasxPlanEstudio.clave_plan_estudios AND "
                              + "             dbo.AlumnosInscripciones.cve_carrera = dbo.MateriasxPlanEstudio.clave_carrera AND dbo.AlumnosInscripciones.clave_materia_revalidacion_normal = dbo.MateriasxPlanEstudio.clave_materia "
                              + " WHERE   (dbo.AlumnosInscripciones.clave_unica = @clave_unica) AND(dbo.AlumnosInscripciones.cve_plan_estudios = @clave_plan_estudios) AND(dbo.AlumnosInscripciones.generacion = @generacion) AND(dbo.MateriasxPlanEstudio.nivel = @nivel) AND "
                              + "             (dbo.MateriasxPlanEstudio.clave_tipo IN('1', '3')) AND(dbo.AlumnosInscripciones.id_edo_inscripcion = 1) AND(dbo.AlumnosInscripciones.cve_carrera = @clave_carrera) AND "
                              + "             (dbo.AlumnosInscripciones.clave_ciclo_escolar = @clave_ciclo_escolar) AND(dbo.AlumnosInscripciones.periodo = @periodo) AND(dbo.AlumnosInscripciones.id_tipo_modalidad IN(5, 6)) "
                              +"    UNION "
                              + "    SELECT  clave_materia "
                              +"    FROM    dbo.Kardex "
                              +"    WHERE   (clave_unica = @clave_unica) AND (cve_carrera = @clave_carrera) AND (cve_plan_estudios = @clave_plan_estudios) AND (generacion = @generacion) " 
                              +" ) "
                              ;
            // A fresh table is passed by ref because consultaDatos may replace it.
            DataTable consulta1 = new DataTable();
            consultaDatos(ref consulta1, consulta, parametrosMaterias(semestre_actual));
            // No missing subjects gives "integramente las". When the query fails, consultaDatos
            // shows the error and returns a table with no columns, and the text is left empty.
            if (consulta1.Columns.Count == 0)
                return "";
            if (consulta1.Rows.Count == 0)
                return "integramente las";
            else
            {
                string consulta2 = " SELECT  clave_materia "
                              + " FROM    dbo.MateriasxPlanEstudio "
                              + " WHERE   (clave_carrera = @clave_carrera) AND (clave_plan_estudios = @clave_plan_estudios) AND (nivel = @nivel) AND (clave_tipo IN ('1', '3')) ";
                DataTable consulta2a = new DataTable();
                // New parameter objects are built for the second command, because a SqlParameter
                // can belong to only one command's parameter collection.
                consultaDatos(ref consulta2a, consulta2, parametrosMaterias(semestre_actual));
                return (consulta2a.Rows.Count - consulta1.Rows.Count).ToString() + " de " + consulta2a.Rows.Count.ToString();
            }
        }

        /// <summary>
        /// Builds the shared parameter set from the form's fields. It must run after
        /// llenaDatosConstancia has set CLAVE_CICLO_ESCOLAR and PERIODO. Null strings are sent as
        /// "".
        /// </summary>
        private SqlParameter[] parametrosMaterias(string semestre_actual)
        {
            return new SqlParameter[]
            {
                new SqlParameter("@clave_carrera", CLAVE_CARRERA ?? ""),
                new SqlParameter("@clave_plan_estudios", CLAVE_PLAN_ESTUDIOS),
                new SqlParameter("@nivel", semestre_actual ?? ""),
                new SqlParameter("@clave_unica", CLAVE_UNICA),
                new SqlParameter("@generacion", GENERACION),
                new SqlParameter("@clave_ciclo_escolar", CLAVE_CICLO_ESCOLAR ?? ""),
                new SqlParameter("@periodo", PERIODO ?? "")
            };
        }

        /// <summary>
        /// Runs a text query into the given table. SqlDataAdapter.Fill opens and closes the
        /// connection itself.
        /// </summary>
        private void consultaDatos(ref DataTable consulta, string txt_consulta, params SqlParameter[] parametros)
        {
            try
            {
                // Any error is shown and replaces the table with an empty one. This includes a
                // partly filled table. This is why the table is passed by ref.
                SqlDataAdapter adaptador = new SqlDataAdapter(txt_consulta, CADENA_CONEXION);
                // A caller may pass null explicitly instead of an empty params array.
                if (parametros != null)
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
        /// Writes the date as "&lt;day in words&gt; días del mes de &lt;month&gt; del año &lt;year
        /// in words&gt;", with the numbers put into words by Numalet.
        /// </summary>
        private void obtenFechaActualEnLetra()
        {
            FECHA_ACTUAL_LETRA = "";
            DateTime fecha = System.DateTime.Now;
            Numalet let = new Numalet();
            
            FECHA_ACTUAL_LETRA = let.ToCustomCardinal(fecha.Day).Trim() + " días del mes de ";
            // Month names are fixed here, so they do not depend on the workstation culture.
            if(fecha.Month==1)
                FECHA_ACTUAL_LETRA+="enero";
            else if(fecha.Month==2)
                FECHA_ACTUAL_LETRA+="febrero";
            else if(fecha.Month==3)
                FECHA_ACTUAL_LETRA+="marzo";
            else if(fecha.Month==4)
                FECHA_ACTUAL_LETRA+="abril";
            else if(fecha.Month==5)
                FECHA_ACTUAL_LETRA+="mayo";
            else if(fecha.Month==6)
                FECHA_ACTUAL_LETRA+="junio";
            else if(fecha.Month==7)
                FECHA_ACTUAL_LETRA+="julio";
            else if(fecha.Month==8)
                FECHA_ACTUAL_LETRA+="agosto";
            else if(fecha.Month==9)
                FECHA_ACTUAL_LETRA+="septiembre";
            else if(fecha.Month==10)
                FECHA_ACTUAL_LETRA+="octubre";
            else if(fecha.Month==11)
                FECHA_ACTUAL_LETRA+="noviembre";
            else if(fecha.Month==12)
                FECHA_ACTUAL_LETRA+="diciembre";
            FECHA_ACTUAL_LETRA+=" del año " + let.ToCustomCardinal(fecha.Year).Trim();
        }

        /// <summary>
        /// Maps the level string to an ordinal word. It returns 1 when the level is known and 0
        /// otherwise. Only the exact strings "1" to "15" match, so "01" or "16" return 0 and leave
        /// SEMESTRE_ACTUAL_LETRA as it was.
        /// </summary>
        private int obtenDescripcionSemestreActual(string semestre_actual)
        {   
           
                if (semestre_actual == "1")
                {
                    SEMESTRE_ACTUAL_LETRA = "Primer";
                    return 1;
                }
                else if (semestre_actual == "2")
                {
                    SEMESTRE_ACTUAL_LETRA = "Segundo";
                    return 1;
                }
                else if (semestre_actual == "3")
                {
                    SEMESTRE_ACTUAL_LETRA = "Tercer";
                    return 1;
                }
                else if (semestre_actual == "4")
                {
                    SEMESTRE_ACTUAL_LETRA = "Cuarto";
                    return 1;
                }
                else if (semestre_actual == "5")
                {
                    SEMESTRE_ACTUAL_LETRA = "Quinto";
                    return 1;
                }
                else if (semestre_actual == "6")
                {
                    SEMESTRE_ACTUAL_LETRA = "Sexto";
                    return 1;
                }
                else if (semestre_actual == "7")
                {
                    SEMESTRE_ACTUAL_LETRA = "Séptimo";
                    return 1;
                }
                else if (semestre_actual == "8")
                {
                    SEMESTRE_ACTUAL_LETRA = "Octavo";
                    return 1;
                }
                else if (semestre_actual == "9")
                {
                    SEMESTRE_ACTUAL_LETRA = "Noveno";
                    return 1;
                }
                else if (semestre_actual == "10")
                {
                    SEMESTRE_ACTUAL_LETRA = "Décimo";
                    return 1;
                }
                else if (semestre_actual == "11")
                {
                    SEMESTRE_ACTUAL_LETRA = "Onceavo";
                    return 1;
                }
                else if (semestre_actual == "12")
                {
                    SEMESTRE_ACTUAL_LETRA = "Doceavo";
                    return 1;
                }
                else if (semestre_actual == "13")
                {
                    SEMESTRE_ACTUAL_LETRA = "Treceavo";
                    return 1;
                }
                else if (semestre_actual == "14")
                {
                    SEMESTRE_ACTUAL_LETRA = "Catorceavo";
                    return 1;
                }
                else if (semestre_actual == "15")
                {
                    SEMESTRE_ACTUAL_LETRA = "Quinceavo";
                    return 1;
                }
            
            return 0;
        }

        /// <summary>
        /// Sets the two-level text for the current year ("actual") or the previous year
        /// ("anterior"). The previous one uses the level minus 2. Example: level 5 gives "QUINTO y
        /// SEXTO" and "TERCERO y CUARTO". Results outside 0 to 15, such as 1 - 2 = -1, give "".
        /// </summary>
        private void obtenDescripcionCicloEscolar(Int32 semestre_actual, string orden_niveles, string caso)
        {
            if (caso == "actual") SEMESTRES = "Semestres";
            string semestre = "";
            // The second-modality level is the number after the first '-' in orden_niveles, so
            // "1-8" gives 8. A missing or non-numeric part falls back to 10.
            Int32 orden_niveles_2da_modalidad = 10;
            try
            {
                orden_niveles_2da_modalidad = Convert.ToInt32(orden_niveles.Split('-')[1]);
            }
            catch { orden_niveles_2da_modalidad = 10; }
            if(caso== "anterior")
                semestre_actual = semestre_actual -2;
            if (semestre_actual == 0)
                semestre = "CURSO BÁSICO y PRIMER";
            else if (semestre_actual == 1)
                semestre = "PRIMERO y SEGUNDO";
            else if (semestre_actual == 2)
                semestre = "SEGUNDO y TERCERO";
            else if (semestre_actual == 3)
                semestre = "TERCERO y CUARTO";
            else if (semestre_actual == 4)
                semestre = "CUARTO y QUINTO";
            else if (semestre_actual == 5)
                semestre = "QUINTO y SEXTO";
            else if (semestre_actual == 6)
                semestre = "SEXTO y SÉPTIMO";
            else if (semestre_actual == 7)
                semestre = "SÉPTIMO y OCTAVO";
            else if (semestre_actual == 8)
                semestre = "OCTAVO y NOVENO";
            else if (semestre_actual == 9)
                semestre = "NOVENO y DÉCIMO";
            else if (semestre_actual == 10)
                semestre = "DÉCIMO y ONCEAVO";
            else if (semestre_actual == 11)
                semestre = "ONCEAVO y DOCEAVO";
            else if (semestre_actual == 12)
                semestre = "DOCEAVO y TRECEAVO";
            else if (semestre_actual == 13)
                semestre = "TRECEAVO y CATORCEAVO";
            else if (semestre_actual == 14)
                semestre = "CATORCEAVO y QUINCEAVO";
            else if (semestre_actual == 15)
                semestre = "QUINCEAVO y DIECISEISAVO";

            if (caso=="actual")
            {
                // When the current level equals that number, only the first word is kept and the
                // label becomes singular, for example "OCTAVO y NOVENO" becomes "OCTAVO".
                // Splitting on 'y' works because the level words are upper case.
                if (semestre_actual == orden_niveles_2da_modalidad)
                {
                    semestre = semestre.Split('y')[0].Trim();
                    SEMESTRES = "Semestre";
                }
            }
                    
            if (caso == "actual")
            {
                DESCRIPCION_CICLO_ESCOLAR_ACTUAL = semestre;            
            }
            else if (caso == "anterior")
            {
                DESCRIPCION_CICLO_ESCOLAR_ANTERIOR = semestre;
                // Example: period "S1" with key "2023-2024" gives "Periodo: Agosto - Diciembre
                // 2023". S2 and VE take the year after the '-'.
                DESCRIPCION_PERIODO1_ANTERIOR = ANO_ANTERIOR.primer_ciclo.periodo == "AN" ? "Periodo: Año " + ANO_ANTERIOR.primer_ciclo.clave_ciclo_escolar.Split('-')[0] : ANO_ANTERIOR.primer_ciclo.periodo == "S1" ? "Periodo: Agosto - Diciembre " + ANO_ANTERIOR.primer_ciclo.clave_ciclo_escolar.Split('-')[0] : ANO_ANTERIOR.primer_ciclo.periodo == "IV" ? "Periodo: Invierno " + ANO_ANTERIOR.primer_ciclo.clave_ciclo_escolar.Split('-')[0] : ANO_ANTERIOR.primer_ciclo.periodo == "S2" ? "Periodo: Enero - Junio " + ANO_ANTERIOR.primer_ciclo.clave_ciclo_escolar.Split('-')[1] : ANO_ANTERIOR.primer_ciclo.periodo == "VE" ? "Periodo: Verano " + ANO_ANTERIOR.primer_ciclo.clave_ciclo_escolar.Split('-')[1] : "";
                DESCRIPCION_PERIODO2_ANTERIOR = ANO_ANTERIOR.segundo_ciclo.periodo == "AN" ? "Periodo: Año " + ANO_ANTERIOR.segundo_ciclo.clave_ciclo_escolar.Split('-')[0] : ANO_ANTERIOR.segundo_ciclo.periodo == "S1" ? "Periodo: Agosto - Diciembre " + ANO_ANTERIOR.segundo_ciclo.clave_ciclo_escolar.Split('-')[0] : ANO_ANTERIOR.segundo_ciclo.periodo == "IV" ? "Periodo: Invierno " + ANO_ANTERIOR.segundo_ciclo.clave_ciclo_escolar.Split('-')[0] : ANO_ANTERIOR.segundo_ciclo.periodo == "S2" ? "Periodo: Enero - Junio " + ANO_ANTERIOR.segundo_ciclo.clave_ciclo_escolar.Split('-')[1] : ANO_ANTERIOR.segundo_ciclo.periodo == "VE" ? "Periodo: Verano " + ANO_ANTERIOR.segundo_ciclo.clave_ciclo_escolar.Split('-')[1] : "";
            }

        }
        
        /// <summary>
        /// Points all nine table adapters at the form's connection string. A new adapter added to
        /// the form needs a line here, or it keeps the connection it was created with.
        /// </summary>
        private void cambiaCadenasDeConexion()
        {            
            pRONABE_cicloActualTableAdapter.Connection.ConnectionString = CADENA_CONEXION;
            pRONABE_anosEscolaresTableAdapter.Connection.ConnectionString = CADENA_CONEXION;
            pRONABE_anosEscolares2TableAdapter.Connection.ConnectionString = CADENA_CONEXION;
            pRONABE_DatosAlumnoTableAdapter.Connection.ConnectionString = CADENA_CONEXION;
            pRONABE_validacionTableAdapter.Connection.ConnectionString = CADENA_CONEXION;
            facultadTableAdapter.Connection.ConnectionString = CADENA_CONEXION;
            fechasCicloEscolarActualTableAdapter.Connection.ConnectionString = CADENA_CONEXION;
            datosAlumnoTableAdapter.Connection.ConnectionString = CADENA_CONEXION;
            constanciasFoliosTableAdapter.Connection.ConnectionString = CADENA_CONEXION;
        }

        /// <summary>
        /// Builds ANO_ANTERIOR and ANO_ACTUAL from the student's cycles for the current year. When
        /// fewer than 3 rows come back, rows from a second query are added, without duplicating key
        /// and period, up to 4 rows, then sorted by key and orden. It needs S1 with 3 or more rows,
        /// or S2 with exactly 4. Otherwise it shows a message and returns false.
        /// </summary>
        private bool llenaAnosEscolares()
        {
            DataTable consulta = pRONABE_cicloActualTableAdapter.GetData();
            if (consulta.Rows.Count > 0)
            {
                // Only the first year of the current key, such as "2024" from "2024-2025", is sent
                // to the query.
                DataTable anosEscolares = pRONABE_anosEscolaresTableAdapter.GetData(CLAVE_UNICA, consulta.Rows[0]["clave_ciclo_escolar"].ToString().Split('-')[0]);
                if (anosEscolares.Rows.Count < 3)
                {
                    DataTable anosEscolares2 = pRONABE_anosEscolares2TableAdapter.GetData(CLAVE_UNICA.ToString(), consulta.Rows[0]["clave_ciclo_escolar"].ToString().Split('-')[0]);                    
                    for (int r = 0; r < anosEscolares2.Rows.Count; r++)
                    {
                        // Stops merging once the table holds 4 rows.
                        if (anosEscolares.Rows.Count < 4)
                        {
                        if (anosEscolares.Select(" clave_ciclo_escolar = '" + anosEscolares2.Rows[r]["clave_ciclo_escolar"].ToString() + "' AND periodo = '" + anosEscolares2.Rows[r]["periodo"].ToString() + "' ").Length == 0)
                        {
                            DataRow fila = anosEscolares.NewRow();
                            fila["clave_ciclo_escolar"] = anosEscolares2.Rows[r]["clave_ciclo_escolar"].ToString();
                            fila["periodo"] = anosEscolares2.Rows[r]["periodo"].ToString();
                            fila["inicio_cursos"] = anosEscolares2.Rows[r]["inicio_cursos"].ToString();
                            fila["fin_cursos"] = anosEscolares2.Rows[r]["fin_cursos"].ToString();
                            fila["lema_semestre"] = anosEscolares2.Rows[r]["lema_semestre"].ToString();
                            fila["clave_unica"] = anosEscolares2.Rows[r]["clave_unica"].ToString();
                            fila["orden"] = anosEscolares2.Rows[r]["orden"].ToString();
                            anosEscolares.Rows.Add(fila);
                        }
                        }
                        else { break; }                                                                        
                    }
                    // Only the merged table is re-sorted. Rows from the first query alone keep the
                    // order in which they were returned.
                    DataView dataView_anosEscolares = new DataView(anosEscolares);
                    dataView_anosEscolares.Sort = "clave_ciclo_escolar, orden";
                    anosEscolares = dataView_anosEscolares.ToTable();
                }

                if (((consulta.Rows[0]["periodo"].ToString() == "S1" && anosEscolares.Rows.Count >= 3)) || (consulta.Rows[0]["periodo"].ToString() == "S2" && (anosEscolares.Rows.Count == 4)))
                //OBTENEMOS LOS 4 DATOS PARA CALCULAR LOS AÑOS ANTERIOR Y ACTUAL
                {
                    string promedio = "";
                    // Rows 0 and 1 go to the previous year, and rows 2 and 3 to the current year.
                    // Rows past 4 are ignored.
                    for (int z = 0; (z < anosEscolares.Rows.Count) && z < 4; z++)
                    {
                        CicloEscolar ce = _ciclosEscolaresFacade.Crear(anosEscolares.Rows[z]["clave_ciclo_escolar"].ToString(), anosEscolares.Rows[z]["periodo"].ToString());
                        promedio = CAL_ALU_DAT_FAC.calculaPromedio_x1Periodo(ce);
                        // Truncates to two decimals, not rounding: 8.567 becomes 856, then 8.56.
                        int a1 = (int)(Convert.ToDecimal(promedio) * 100);
                        promedio = (((decimal)a1) / 100).ToString();
                        CicloEscolarSTRUCT ceAño = new CicloEscolarSTRUCT();
                        // The struct is a value type, so ceAño is a copy. Its changes take effect
                        // only through the assignments back below.
                        if (z == 0)
                            ceAño = ANO_ANTERIOR.primer_ciclo;
                        else if (z == 1)
                            ceAño = ANO_ANTERIOR.segundo_ciclo;
                        else if (z == 2)
                            ceAño = ANO_ACTUAL.primer_ciclo;
                        else if (z == 3)
                            ceAño = ANO_ACTUAL.segundo_ciclo;
                        ceAño.clave_ciclo_escolar = ce.Ciclo;
                        ceAño.periodo = ce.Periodo;
                        ceAño.promedio = Convert.ToDecimal(promedio);
                        ceAño.fecha_inicio = convierteCadenaAFecha(anosEscolares.Rows[z]["inicio_cursos"].ToString());
                        ceAño.fecha_fin = convierteCadenaAFecha(anosEscolares.Rows[z]["fin_cursos"].ToString());
                        // Marks the cycle whose key and period both equal the current cycle row.
                        ceAño.actual = (ce.Ciclo == consulta.Rows[0]["clave_ciclo_escolar"].ToString() && ce.Periodo == consulta.Rows[0]["periodo"].ToString()) ? true : false;
                        ceAño.lema_semestre = anosEscolares.Rows[z]["lema_semestre"].ToString();
                        if (z == 0)
                        {
                            ANO_ANTERIOR.primer_ciclo = ceAño;
                        }
                        else if (z == 1)
                        {
                            ANO_ANTERIOR.segundo_ciclo = ceAño;
                        }
                        else if (z == 2)
                        {
                            ANO_ACTUAL.primer_ciclo = ceAño;
                            // With only 3 rows, the third fills both current-year cycles.
                            if (anosEscolares.Rows.Count == 3)
                                ANO_ACTUAL.segundo_ciclo = ceAño;
                        }
                        else if (z == 3)
                        {
                            ANO_ACTUAL.segundo_ciclo = ceAño;
                        }
                        // The year's actual code is the current period when row 0's key equals the
                        // current key, and "" otherwise. Only the key is compared, not the period.
                        if (z == 0)
                            ANO_ANTERIOR.actual = ce.Ciclo == consulta.Rows[0]["clave_ciclo_escolar"].ToString() ? consulta.Rows[0]["periodo"].ToString() : "";
                        if (z == 2)
                            ANO_ACTUAL.actual = ce.Ciclo == consulta.Rows[0]["clave_ciclo_escolar"].ToString() ? consulta.Rows[0]["periodo"].ToString() : "";

                    }
                    //OBTENEMOS LOS PROMEDIOS
                    string promedio1 = "";
                    // Year averages start from the cycle the facade returns for the year's first
                    // cycle key.
                    CicloEscolar ce_primero_anterior = _ciclosEscolaresFacade.GetCicloEscolarInicial(ANO_ANTERIOR.primer_ciclo.clave_ciclo_escolar, 6);
                    promedio1 = CAL_ALU_DAT_FAC.calculaPromedio_xPeriodos(ce_primero_anterior);
                    ANO_ANTERIOR.promedio = Convert.ToDecimal(promedio1);
                    CicloEscolar ce_primero_actual = _ciclosEscolaresFacade.GetCicloEscolarInicial(ANO_ACTUAL.primer_ciclo.clave_ciclo_escolar, 6);
                    promedio1 = CAL_ALU_DAT_FAC.calculaPromedio_xPeriodos(ce_primero_actual);
                    ANO_ACTUAL.promedio = Convert.ToDecimal(promedio1);

                    // A year spans from its first cycle's start to its second cycle's end.
                    ANO_ANTERIOR.fecha_inicio = ANO_ANTERIOR.primer_ciclo.fecha_inicio;
                    ANO_ANTERIOR.fecha_fin = ANO_ANTERIOR.segundo_ciclo.fecha_fin;
                    ANO_ACTUAL.fecha_inicio = ANO_ACTUAL.primer_ciclo.fecha_inicio;
                    ANO_ACTUAL.fecha_fin = ANO_ACTUAL.segundo_ciclo.fecha_fin;
                    return true;
                }
                else
                    MessageBox.Show("No se han encontrado los Ciclos Escolares correspondientes (año actual y anterior)", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Stop);

            }
            else
                MessageBox.Show("No se han encontrado los Ciclos Escolares correspondientes (año actual y anterior)", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Stop);

            return false;
        }

        /// <summary>
        /// Reads day/month/year from a text such as "12/08/2024 00:00:00", giving 12 Aug 2024.
        /// Anything it cannot parse gives new DateTime(0), which is 1 Jan 0001.
        /// </summary>
        private DateTime convierteCadenaAFecha(string cadena)
        {
            string[] ARREGLO = cadena.Split('/', ' ');
            DateTime fecha;
            try{fecha=new DateTime(Convert.ToInt32(ARREGLO[2]), Convert.ToInt32(ARREGLO[1]), Convert.ToInt32(ARREGLO[0]));}
            catch{fecha = new DateTime(0);}
            return fecha;
        }

        /// <summary>
        /// Writes an average as its number plus the integer part in words, with two decimal digits.
        /// For example 9.5 gives "9.5 (NUEVE.50)" and 10 gives "10.0 (DIEZ.00)". Integer parts
        /// above 10 return the number alone.
        /// </summary>
        private string convierteNumeroALetra(decimal numero)
        {
            string numero_decimal = numero.ToString();
            if (!numero_decimal.Contains('.'))
                numero_decimal += ".0";
            if (numero_decimal == ".0")
                numero_decimal = "0.0";
            // Padding to two digits makes 9 match "09".
            string numero_texto = numero_decimal.ToString().Split('.')[0].PadLeft(2, '0');
            if (numero_texto == "00")
                numero_texto = "CERO." + numero_decimal.ToString().Split('.')[1].PadRight(2, '0');
            else if (numero_texto == "01")
                numero_texto = "UNO." + numero_decimal.ToString().Split('.')[1].PadRight(2, '0');
            else if (numero_texto == "02")
                numero_texto = "DOS." + numero_decimal.ToString().Split('.')[1].PadRight(2, '0');
            else if (numero_texto == "03")
                numero_texto = "TRES." + numero_decimal.ToString().Split('.')[1].PadRight(2, '0');
            else if (numero_texto == "04")
                numero_texto = "CUATRO." + numero_decimal.ToString().Split('.')[1].PadRight(2, '0');
            else if (numero_texto == "05")
                numero_texto = "CINCO." + numero_decimal.ToString().Split('.')[1].PadRight(2, '0');
            else if (numero_texto == "06")
                numero_texto = "SEIS." + numero_decimal.ToString().Split('.')[1].PadRight(2, '0');
            else if (numero_texto == "07")
                numero_texto = "SIETE." + numero_decimal.ToString().Split('.')[1].PadRight(2, '0');
            else if (numero_texto == "08")
                numero_texto = "OCHO." + numero_decimal.ToString().Split('.')[1].PadRight(2, '0');
            else if (numero_texto == "09")
                numero_texto = "NUEVE." + numero_decimal.ToString().Split('.')[1].PadRight(2, '0');
            else if (numero_texto == "10")
                numero_texto = "DIEZ." + numero_decimal.ToString().Split('.')[1].PadRight(2, '0');
            else
                numero_texto = "";
            if (numero_texto == "")
                return numero_decimal.ToString();
            else
                return numero_decimal.ToString() + " (" + numero_texto + ")";
        }

        /// <summary>
        /// Prints through the viewer, then asks in a modal dialog whether it printed correctly.
        /// Only "SI" records the folio and hides the print button and the average combo, so this
        /// form cannot print or rebuild again. The text box under the combo keeps showing the
        /// chosen average.
        /// </summary>
        private void buttonImprimir_Click(object sender, EventArgs e)
        {
            crystalReportViewerCertificadoPronabe.PrintReport();
            //REVISAMOS SI LA CONSTANCIA SE IMPRIMIÓ CORRECTAMENTE
            FormActualizarConstanciaFolio formActualizarConstanciaFolio = new FormActualizarConstanciaFolio();
            formActualizarConstanciaFolio.ShowDialog();

            if (formActualizarConstanciaFolio.RESPUESTA == "SI")
            {
                buttonImprimir.Visible = false;
                comboBoxUSANDO_PROMEDIO.Visible = false;
                //GUARDAMOS EL REGISTRO DEL FOLIO Y EL ALUMNO QUE SE LE IMPRIMIO LA CONSTANCIA
                string tipo = "MAN_";
                // NORMAL and NORMAL2 save as "MAN_N", and PRIMERA VEZ as "MAN_PV".
                if (TIPO_REPORTE.Contains("NORMAL"))
                    tipo += "N";
                if (TIPO_REPORTE == "PRIMERA VEZ")
                    tipo += "PV";
                // FOLIO and FECHA_ACTUAL come from the last generaReporte run.
                constanciasFoliosTableAdapter.InsertaManutencion(FOLIO, CLAVE_UNICA, FECHA_ACTUAL, tipo);
            }
            // A form shown with ShowDialog is hidden, not disposed, when it closes, so it is
            // disposed here.
            formActualizarConstanciaFolio.Dispose();
            formActualizarConstanciaFolio = null;
        }


        #region determina el foco
        /// <summary>
        /// Entering the button or the read-only title sends focus to panelPromedio.
        /// </summary>
        private void buttonImprimir_Enter(object sender, EventArgs e)
        {
            panelPromedio.Focus();
        }

        private void textBoxTUTULO_Enter(object sender, EventArgs e)
        {
            panelPromedio.Focus();
        }
        #endregion

        #region STRUCTURA PARA GUARDAR LOS AÑOS ESCOLARES
        /// <summary>
        /// One school year: two cycles, the span from the first start to the second end, the year
        /// average, and actual, which is the current period code or "".
        /// </summary>
        struct AnoEscolar
        {
            public CicloEscolarSTRUCT primer_ciclo;
            public CicloEscolarSTRUCT segundo_ciclo;
            public DateTime fecha_inicio;
            public DateTime fecha_fin;
            public decimal promedio;
            public string actual;
        };
        /// <summary>
        /// One cycle with its key, period, dates, truncated period average and lema_semestre. Here
        /// actual is true only for the current key and period.
        /// </summary>
        struct CicloEscolarSTRUCT
        {
            public string clave_ciclo_escolar;
            public string periodo;
            public DateTime fecha_inicio;
            public DateTime fecha_fin;
            public decimal promedio;
            public string lema_semestre;
            public bool actual;
        }
        #endregion

        /// <summary>
        /// Closes the form from a later tick, so the handler that asked for the close has already
        /// returned.
        /// </summary>
        private void timerCerrar_Tick(object sender, EventArgs e)
        {
            timerCerrar.Stop();
            Close();
        }
    }
}
