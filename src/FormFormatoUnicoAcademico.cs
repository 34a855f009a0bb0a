/*
 * Builds and shows an academic certificate for one student as a Crystal Reports document. The
 * constructor stores the student's keys and picks Spanish gendered wording. Loading the form
 * starts a timer, and its first tick runs constancia(). constancia() calls a fixed chain of
 * loaders, each filling private fields from SQL Server through consultaDatos and returning false
 * on missing data, and then calls reporte(), which copies those fields into report parameters. The
 * schedule columns are built as parallel line-aligned strings by cargaDatos_Horario and the
 * acomodaHorario helpers, and the link label reruns the whole chain with the opposite subject
 * filter.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Constancias_SIAE
{
    public class FormFormatoUnicoAcademico : Form
    {
        #region PARÁMETROS INICIALES
        /// <summary>
        /// Passed with "1" and "9" to Autoridades.obtenAutoridadQueFirma in
        /// cargaDatosBase_Autoridades, which returns the id of the signing position used by the
        /// authority query.
        /// </summary>
        private string ID_CONSTANCIA = "4";     // Debe estar en la tabla de dbo.Constancias, tomando el valor del id_constancia en works

        /// <summary>
        /// Used by every query in consultaDatos, by the helper objects built in constancia and
        /// cargaDatosBase_Autoridades, and by the report logon in reporte.
        /// </summary>
        private string CADENA_CONEXION = "";
        private long CLAVE_UNICA = 0;
        private string CLAVE_CARRERA = "";
        /// <summary>
        /// Both values go into SQL text and helper constructors through ToString, so their decimal
        /// text must match the stored keys.
        /// </summary>
        private decimal CLAVE_PLAN_ESTUDIOS = 0, CLAVE_AREA_ESPECIALIZACION = 0;
        private int GENERACION = 0;
        /// <summary>
        /// Only read when building the Autoridades helper, as text.
        /// </summary>
        private decimal CARRERA_ACTIVA = 1;
        /// <summary>
        /// Only passed on to CalculaAlumnoDatosFacultad.
        /// </summary>
        private short CLAVE_ESTATUS = 0;

        // DATOS DE LAS AUTORIDADES
        private string CARGO_AUTORIDAD1 = " ", NOMBRE_AUTORIDAD1 = " ", GENERO_EL_QUE_SUSCRIBE = " ";

        // DATOS DE LA FACULTAD
        private string NOMBRE_FACULTAD = " ", LEMA_FACULTAD = " ", CLAVE_SEP = " ";

        // DATOS DEL ALUMNO
        private string NOMBRE_ALUMNO = " ", GENERO_ALUMNO = " ", CONDICION_ACADEMICA = " ", FECHA_ACTUAL = " ",
                       GENERO_EL_ALUMNO = " ", NOMBRE_CARRERA = " ", SEMESTRE_ACTUAL_CURSA = " ",
                       GENERO_DEL = " ", GENERACION_CORTA = " ", FECHA_INGRESO = " ", GENERO_EL = " ",
                       CLAVE_CICLO_ESCOLAR_ACT = " ", PERIODO_ACT = " ",
                       CLAVE_CICLO_ESCOLAR_ANT = " ", PERIODO_ANT = " ",
                       INICIO_SEMESTRE_ACT = " ", TERMINO_SEMESTRE_ACT = " ",
                       INICIO_SEMESTRE_ANT = " ", TERMINO_SEMESTRE_ANT = " ",
                       HOR_NUM = " ", HOR_GPO = " ", HOR_MAT = " ", HOR_DIA = " ", HOR_HRS = " ", HOR_SAL = " ",
                       ID_FACULTAD = " ",
                       LEMA_SEMESTRE = " ",
                       SEXO = " ";
        #endregion

        /// <summary>
        /// Copies the student's keys and derives the wording that does not need the database. Only
        /// SEXO exactly "M" selects masculine forms; any other value, including "m" or null, gives
        /// the feminine ones. Only condicion exactly "R" counts as regular.
        /// </summary>
        public FormFormatoUnicoAcademico(string cadena_conexion, long clave_unica, string clave_carrera,
                                 decimal clave_plan_estudios, decimal clave_area_especializacion, int generacion,
                                 decimal carrera_activa, string sexo, string nombre_alumno, string nombre_carrera, string condicion,
                                 short clave_estatus)
        {
            CADENA_CONEXION = cadena_conexion;
            CLAVE_UNICA = clave_unica;
            CLAVE_CARRERA = clave_carrera;
            CLAVE_PLAN_ESTUDIOS = clave_plan_estudios;
            CLAVE_AREA_ESPECIALIZACION = clave_area_especializacion;
            GENERACION = generacion;
            CARRERA_ACTIVA = carrera_activa;
            SEXO = sexo;
            // Keeps the generation year from its third character on, e.g. 2019 gives "19". A
            // one-digit generation makes Substring throw here, before the form exists.
            GENERACION_CORTA = generacion.ToString().Substring(2);
            CLAVE_ESTATUS = clave_estatus;

            NOMBRE_ALUMNO = nombre_alumno;
            NOMBRE_CARRERA = nombre_carrera;

            GENERO_EL_ALUMNO = (SEXO == "M" ? "el alumno" : "la alumna");

            GENERO_ALUMNO = (SEXO == "M" ? "alumno" : "alumna");

            CONDICION_ACADEMICA = (condicion == "R" ? "regular " : "irregular ");

            GENERO_DEL = (SEXO == "M" ? "del" : "de la");

            GENERO_EL = (SEXO == "M" ? "el" : "la");

            // Controls such as the timer, viewer and link label exist only after this call, and
            // the designer code leaves the form at zero opacity until Load.
            InitializeComponent();
        }

        /// <summary>
        /// The designer sets Opacity to 0, so the form becomes visible only here. Starting the
        /// timer moves the queries out of Load: they run on the first tick, after Load has
        /// returned.
        /// </summary>
        private void FormFormatoUnicoAcademico_Load(object sender, EventArgs e)
        {
            Opacity = 1;
            timerFUA.Start();
        }

        private void timerFUA_Tick(object sender, EventArgs e)
        {
            // Stopping first makes each Start produce a single run of constancia; the link label
            // starts the timer again for a rerun.
            timerFUA.Stop();

            // Every step that fails has already shown its own message, so the form just closes.
            if (!constancia())
                Close();
        }

        // CORAZON DEL FORM: INICIO
        #region constancia()

        private bool constancia()
        {
            // DATOS DE LA FACULTAD: INICIO
            if (!cargaDatosBase_Facultad()) return false;
            // DATOS DE LA FACULTAD: FIN

            // CALCULO DE DATOS DE FACULTAD POR ALUMNO: INICIO
            CalculaAlumnoDatosFacultad calculo_alumno = new CalculaAlumnoDatosFacultad(CADENA_CONEXION, CLAVE_UNICA, CLAVE_CARRERA,
                                               CLAVE_PLAN_ESTUDIOS.ToString(), CLAVE_AREA_ESPECIALIZACION.ToString(), GENERACION.ToString(),
                                               CLAVE_ESTATUS, ID_FACULTAD);
            // The object's result only decides whether the chain goes on; nothing is read back
            // from it. ID_FACULTAD passed to it is set by cargaDatosBase_Facultad, so that call
            // must come first. The later steps also depend on this order: cargaDatos_Horario uses
            // the cycle and period from cargaDatosBase_Ciclos, and semestreEnLetra reads
            // ID_FACULTAD.
            if (!calculo_alumno.calculaDatosFacultad()) return false;
            // CALCULO DE DATOS DE FACULTAD POR ALUMNO: FIN

            // DATOS DEL INGRESO DEL ALUMNO: INICIO
            if (!cargaDatosBase_Ingreso()) return false;
            // DATOS DEL INGRESO DEL ALUMNO: FIN

            // DATOS DE LOS CICLOS ESCOLARES: INICIO
            if (!cargaDatosBase_Ciclos()) return false;
            // DATOS DE LOS CICLOS ESCOLARES: FIN
            
            // DATOS DE LAS AUTORIDADES QUE FIRMAN: Rector o Director de la Facultad
            if (!cargaDatosBase_Autoridades()) return false;

            // DATOS DEL ALUMNO: INICIO
            if (!cargaDatos_Alumno()) return false;
            // DATOS DEL ALUMNO: FIN

            // DATOS DEL HORARIO DEL ALUMNO: INICIO
            if (!cargaDatos_Horario()) return false;
            // DATOS DEL HORARIO DEL ALUMNO: FIN

            reporte();
            // The waiting picture covers the viewer and is hidden only after a report has been
            // assigned. On failure it stays up until the form closes.
            pictureBoxEspera.Visible = false;

            return true;
        }
        #endregion
        // CORAZON DEL FORM: FIN

        #region Horario
        private bool cargaDatos_Horario()
        {
            // Each HOR_ string is one column of the schedule table, with one "\r\n"-ended line per
            // printed row. They are reset so that a rerun from the link label does not append to
            // the previous schedule.
            HOR_NUM = HOR_GPO = HOR_MAT = HOR_DIA = HOR_HRS = HOR_SAL = "";  // COLUMNA DEL PARÉNTESIS VACÍO
            // The current period and its companion are queried together: "S1" or "IV" gives
            // 'S1','IV', and any other value, including "AN", gives 'S2','VE'.
            string periodos = PERIODO_ACT == "S1" || PERIODO_ACT == "IV" ? "'S1','IV'" : "'S2','VE'";
            // Returns one row per schedule entry of each subject and group the student is enrolled
            // in for the current cycle and those periods. The grouping loop below starts a new
            // subject whenever the subject-group key changes, so the ORDER BY must keep the rows
            // of one subject and group together.
            string txt_consulta = " SELECT    TOP (100) PERCENT dbo.ProfesoresMateriasHorario.clave_materia, dbo.Materias.clave_habitat, dbo.ProfesoresMateriasHorario.clave_grupo, " +
                                                  "           dbo.Materias.numero_examenes, dbo.Materias.Nombre_Materia_Constancias AS nombre, dbo.ProfesoresMateriasHorario.dias, dbo.ProfesoresMateriasHorario.hora_inicio, " +
                                                  "           dbo.ProfesoresMateriasHorario.hora_final, dbo.ProfesoresMateriasHorario.clave_salon, dbo.Materias.nivel " +
                                  " FROM      dbo.ProfesoresMateriasHorario INNER JOIN " +
                                                  "           dbo.Materias ON dbo.ProfesoresMateriasHorario.clave_materia = dbo.Materias.clave_materia INNER JOIN " +
                                                  "           dbo.AlumnosInscripciones ON dbo.ProfesoresMateriasHorario.clave_ciclo_escolar = dbo.AlumnosInscripciones.clave_ciclo_escolar AND " +
                                                  "           dbo.ProfesoresMateriasHorario.periodo = dbo.AlumnosInscripciones.periodo AND " +
                                                  "           dbo.ProfesoresMateriasHorario.clave_materia = dbo.AlumnosInscripciones.clave_materia AND " +
                                                  "           dbo.ProfesoresMateriasHorario.clave_grupo = dbo.AlumnosInscripciones.clave_grupo " +
                                  " WHERE     (dbo.ProfesoresMateriasHorario.clave_materia_estatus IN (1, 2)) AND (dbo.AlumnosInscripciones.clave_ciclo_escolar = @clave_ciclo_escolar) AND " +
                                                  "           (dbo.AlumnosInscripciones.periodo IN (" + periodos + ")) AND (dbo.AlumnosInscripciones.clave_unica = " + CLAVE_UNICA.ToString() + ") AND (dbo.AlumnosInscripciones.id_edo_inscripcion = 1) AND " +
                                                  "           (dbo.AlumnosInscripciones.cve_carrera = @clave_carrera) AND (dbo.AlumnosInscripciones.cve_plan_estudios = " + CLAVE_PLAN_ESTUDIOS.ToString() + ") AND (dbo.AlumnosInscripciones.generacion = " + GENERACION.ToString() + ") " +
                                  " ORDER BY  dbo.Materias.nombre, dbo.Materias.clave_habitat, dbo.ProfesoresMateriasHorario.clave_grupo ";
            DataTable dtConsulta = new DataTable();
            // If the query fails, consultaDatos hands back an empty table, so a failure also ends
            // in the "not found" branch.
            consultaDatos(ref dtConsulta, txt_consulta,
                          new SqlParameter("@clave_ciclo_escolar", CLAVE_CICLO_ESCOLAR_ACT),
                          new SqlParameter("@clave_carrera", CLAVE_CARRERA));

            if (dtConsulta.Rows.Count > 0)
            {
                // Records whether the current subject's name was split over two lines. It is
                // carried until that subject's schedule is flushed.
                bool nombre_mat_doble_renglon = false;

                string materia = "", g_dias = "", g_horas = "", g_salones = "", nombre_materia = "";
                // num_item counts distinct subject-groups and starts at 1, independently of the
                // row index.
                for (int i = 0, num_item = 1; i < dtConsulta.Rows.Count; i++)
                {
                    // The first row always differs from the empty key. The flush call then does
                    // nothing, because no days have been gathered yet.
                    if (materia != dtConsulta.Rows[i]["clave_materia"].ToString() + "-" + dtConsulta.Rows[i]["clave_grupo"].ToString())
                    {
                        // Flushes the previous subject's gathered schedule with the previous
                        // subject's name flag. This must happen before acomodaNombreMateria
                        // overwrites the flag for the new subject.
                        agregaDescripcionHorario(ref g_dias, ref g_horas, ref g_salones, nombre_mat_doble_renglon);
                        // Gives numbered items such as "1.", "2.", one per subject-group.
                        HOR_NUM += (num_item++).ToString() + ".\r\n";
                        HOR_GPO += dtConsulta.Rows[i]["clave_habitat"].ToString() + "-" + dtConsulta.Rows[i]["clave_grupo"].ToString() + "\r\n";

                        nombre_materia = dtConsulta.Rows[i]["nombre"].ToString();
                        // May insert "\r\n" into the name and set the flag that later pads the
                        // other columns.
                        acomodaNombreMateria(ref nombre_materia, ref nombre_mat_doble_renglon);
                        HOR_MAT += nombre_materia + "\r\n";

                        materia = dtConsulta.Rows[i]["clave_materia"].ToString() + "-" + dtConsulta.Rows[i]["clave_grupo"].ToString();
                    }

                    // Rows of the same subject-group accumulate as "~"-ended entries. For example,
                    // rows "135" 07:00-09:00 A1 and "2" 10:00-11:00 B2 give g_dias "135~2~",
                    // g_horas "07:00 - 09:00~10:00 - 11:00~" and g_salones "A1~B2~".
                    g_dias += dtConsulta.Rows[i]["dias"].ToString() + "~";
                    g_horas += dtConsulta.Rows[i]["hora_inicio"].ToString() + " - " + dtConsulta.Rows[i]["hora_final"].ToString() + "~";
                    g_salones += dtConsulta.Rows[i]["clave_salon"].ToString() + "~";
                }
                // The loop only flushes when the key changes, so the last subject-group is flushed
                // here.
                agregaDescripcionHorario(ref g_dias, ref g_horas, ref g_salones, nombre_mat_doble_renglon);
            }
            else
            {
                // Also shown when the student has no active inscription rows in the current cycle
                // and periods.
                MessageBox.Show("No se han podido encontrar los datos de la Inscipción " + GENERO_DEL + " " + GENERO_ALUMNO,
                            "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        /// <summary>
        /// A name longer than 50 characters is split at the last space at or before index 50. For
        /// example, a 60-character name with its last such space at index 45 becomes the first 45
        /// characters, "\r\n", and the rest with leading spaces trimmed. If there is no space from
        /// index 1 to 50, the name stays whole and the flag stays false.
        /// </summary>
        private void acomodaNombreMateria(ref string nombre_materia, ref bool nombre_mat_doble_renglon)
        {
            // Reset on every call so that a short name never inherits the previous subject's flag.
            nombre_mat_doble_renglon = false;
            if (nombre_materia.Length > 50)
            {
                for (int i = 50; i > 0; i--)
                {
                    if (nombre_materia[i].ToString() == " ")
                    {
                        nombre_materia = nombre_materia.Substring(0, i) + "\r\n" + nombre_materia.Substring(i).TrimStart();
                        nombre_mat_doble_renglon = true;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Turns the "~"-joined schedule of one subject into aligned lines in the HOR_ columns,
        /// then clears the accumulators through the ref parameters.
        /// </summary>
        private void agregaDescripcionHorario(ref string g_dias, ref string g_horas, ref string g_salones, bool nombre_mat_doble_renglon)
        {
            // Empty means nothing has been gathered yet, as on the first row of the loop.
            if (g_dias != "")
            {
                // Rewrites the three strings as "\r\n"-separated lines, one per merged time block.
                // It also adds one blank line to HOR_NUM, HOR_GPO and HOR_MAT for each line after
                // the first.
                acomodaHorario(ref g_dias, ref g_horas, ref g_salones);
                // Each column gets the line end that closes this subject's block.
                HOR_DIA += g_dias + "\r\n";
                HOR_HRS += g_horas + "\r\n";
                HOR_SAL += g_salones + "\r\n";

                // A split name takes two lines. With a single schedule line, every other column
                // gets one blank line to match. When the schedule already spans several lines,
                // HOR_MAT loses one of the blank lines added for it, since the name's second line
                // already takes a row.
                if (nombre_mat_doble_renglon)
                {
                    if (!g_dias.Contains("\r\n"))
                    {
                        HOR_NUM += "\r\n";
                        HOR_GPO += "\r\n";
                        HOR_DIA += "\r\n";
                        HOR_HRS += "\r\n";
                        HOR_SAL += "\r\n";
                    }
                    else
                    {
                        HOR_MAT = HOR_MAT.Substring(0, HOR_MAT.Length - 2);
                    }
                }

                // Through the ref parameters this clears the caller's locals, so the next subject
                // starts empty.
                g_dias = g_horas = g_salones = "";
            }
        }
        #endregion

        #region consultas base
        /// <summary>
        /// Takes the student's two most recent enrollment (cycle, period) pairs. Periods are ranked
        /// by the REPLACE chain as AN=1, S1=2, IV=3, S2=4, VE=5 inside each cycle, with cycles
        /// sorted descending as text. The first row becomes the current pair and the second the
        /// previous one. For example, enrollments in S1 and S2 of the same latest cycle give
        /// current S2 and previous S1.
        /// </summary>
        private bool cargaDatosBase_Ciclos()
        {
            // DATOS: CICLO ACTUAL Y ANTERIOR
            string txt_consulta = " SELECT    TOP (2) clave_ciclo_escolar, periodo " +
                                  " FROM      dbo.AlumnosInscripciones " +
                                  " WHERE     (clave_unica = " + CLAVE_UNICA.ToString() + ") " +
                                  " GROUP BY  clave_ciclo_escolar, periodo, REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(periodo, 'AN', '1'), 'S1', '2'), 'IV', '3'), 'S2', '4'), 'VE', '5') " +
                                  " ORDER BY  clave_ciclo_escolar DESC, REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(periodo, 'AN', '1'), 'S1', '2'), 'IV', '3'), 'S2', '4'), 'VE', '5') DESC ";
            DataTable dtConsulta = new DataTable();
            consultaDatos(ref dtConsulta, txt_consulta);

            // Exactly two distinct pairs are needed, so a student with a single enrolled period
            // fails here.
            if (dtConsulta.Rows.Count == 2)
            {
                CLAVE_CICLO_ESCOLAR_ACT = dtConsulta.Rows[0]["clave_ciclo_escolar"].ToString();
                PERIODO_ACT = dtConsulta.Rows[0]["periodo"].ToString();
                CLAVE_CICLO_ESCOLAR_ANT = dtConsulta.Rows[1]["clave_ciclo_escolar"].ToString();
                PERIODO_ANT = dtConsulta.Rows[1]["periodo"].ToString();

                // The same grouping as in cargaDatos_Horario: each period is fetched together with
                // its companion.
                string periodos_ACT = PERIODO_ACT == "S1" || PERIODO_ACT == "IV" ? "'S1', 'IV'" : "'S2', 'VE'";
                string periodos_ANT = PERIODO_ANT == "S1" || PERIODO_ANT == "IV" ? "'S1', 'IV'" : "'S2', 'VE'";

                // CARGAR PERIODOS DE ESTOS DOS CICLOS, INICIO Y TERMINO
                txt_consulta = " SELECT    lema_semestre, clave_ciclo_escolar, periodo, CONVERT(VARCHAR, inicio_cursos, 103) AS inicio_cursos, " +
                                        "CONVERT(VARCHAR, fin_cursos, 103) AS fin_cursos " +
                               " FROM      dbo.CiclosEscolares " +
                               " WHERE     (clave_ciclo_escolar = @clave_ciclo_escolar_act) AND (periodo IN (" + periodos_ACT + ")) OR " +
                                        "           (clave_ciclo_escolar = @clave_ciclo_escolar_ant) AND (periodo IN (" + periodos_ANT + ")) ";
                DataTable dtConsulta_Ciclos = new DataTable();
                // The dates come back as style-103 text (dd/mm/yyyy), which formateaFecha_Media
                // splits on '/'.
                consultaDatos(ref dtConsulta_Ciclos, txt_consulta,
                              new SqlParameter("@clave_ciclo_escolar_act", CLAVE_CICLO_ESCOLAR_ACT),
                              new SqlParameter("@clave_ciclo_escolar_ant", CLAVE_CICLO_ESCOLAR_ANT));

                if (dtConsulta_Ciclos.Rows.Count > 0)
                {
                    // IV maps to S1 and VE to S2, so the lema and dates come from the main
                    // semester even when the current period is the companion one. An "AN" period
                    // stays "AN", but only S2 and VE rows were fetched for it, so no row matches
                    // and the fields keep their single-space defaults.
                    string periodo_actual = PERIODO_ACT == "IV" ? "S1" : PERIODO_ACT == "VE" ? "S2" : PERIODO_ACT;
                    DataRow[] foundRows = dtConsulta_Ciclos.Select(" clave_ciclo_escolar = '" + CLAVE_CICLO_ESCOLAR_ACT + "' AND periodo = '" + periodo_actual + "' ");
                    // With no match, LEMA_SEMESTRE and the dates keep whatever value they already
                    // had.
                    if (foundRows.Length > 0)
                    {
                        LEMA_SEMESTRE = foundRows[0]["lema_semestre"].ToString().Trim();
                        // A blank lema becomes a single space, the same value used for blank
                        // report parameters.
                        if (LEMA_SEMESTRE == "") LEMA_SEMESTRE = " ";
                        INICIO_SEMESTRE_ACT = formateaFecha_Media(foundRows[0]["inicio_cursos"].ToString());
                        TERMINO_SEMESTRE_ACT = formateaFecha_Media(foundRows[0]["fin_cursos"].ToString());
                    }

                    // Same mapping for the previous pair. It fills the dates that reporte passes
                    // as the vacation parameters.
                    string periodo_anterior = PERIODO_ANT == "IV" ? "S1" : PERIODO_ANT == "VE" ? "S2" : PERIODO_ANT;
                    foundRows = dtConsulta_Ciclos.Select(" clave_ciclo_escolar = '" + CLAVE_CICLO_ESCOLAR_ANT + "' AND periodo = '" + periodo_anterior + "' ");
                    if (foundRows.Length > 0)
                    {
                        INICIO_SEMESTRE_ANT = formateaFecha_Media(foundRows[0]["inicio_cursos"].ToString());
                        TERMINO_SEMESTRE_ANT = formateaFecha_Media(foundRows[0]["fin_cursos"].ToString());
                    }
                }
                else
                {
                    MessageBox.Show("No se han encontrado datos de los Ciclos Escolares necesarios", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            else
            {
                // Fewer or more than two pairs, including a failed query, end here.
                MessageBox.Show("No se han encontrado datos de los Ciclos Escolares necesarios", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        /// <summary>
        /// The entry date is the start of the S1 period of the cycle named
        /// "GENERACION-(GENERACION+1)". For example, generation 2019 looks up cycle "2019-2020".
        /// </summary>
        private bool cargaDatosBase_Ingreso()
        {
            // DATOS: CICLO ESCOLAR EN QUE INGRESO
            string txt_consulta = " SELECT    CONVERT(VARCHAR, inicio_cursos, 103) AS inicio_cursos " +
                                  " FROM      dbo.CiclosEscolares " +
                                  " WHERE     (periodo = 'S1') AND (clave_ciclo_escolar = '" + GENERACION.ToString() + "-" + (Convert.ToInt32(GENERACION) + 1).ToString() + "') ";
            DataTable dtConsulta = new DataTable();
            consultaDatos(ref dtConsulta, txt_consulta);

            // Only the first row is used if the cycle has several S1 rows.
            if (dtConsulta.Rows.Count > 0)
                FECHA_INGRESO = formateaFecha_Media(dtConsulta.Rows[0]["inicio_cursos"].ToString().Trim());
            else
            {
                MessageBox.Show("No se han encontrado datos del Ciclo Escolar en que ingreso " + GENERO_EL + " " + GENERO_ALUMNO,
                                "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Turns "dd/mm/yyyy" text into a medium date, keeping the day and year digits as they are.
        /// For example, "05/03/2021" gives "05 de Marzo del 2021". A month outside 1 to 12 leaves
        /// the month word empty. Fewer than three parts, or a month that is not numeric, makes the
        /// code throw inside the try and returns "".
        /// </summary>
        private string formateaFecha_Media(string corta)
        {
            string media;
            if (corta == "")
                media = "";
            else
            {
                try
                {
                    string[] fecha = corta.Split('/');
                    string mes = "";
                    switch (Convert.ToInt32(fecha[1]))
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
                    media = fecha[0] + " de " + mes + " del " + fecha[2];
                }
                catch
                {
                    media = "";
                }
            }

            return media;
        }

        /// <summary>
        /// Reads semestre_actual from the first matching row of AlumnosDatosFacultad and stores its
        /// wording for the report.
        /// </summary>
        private bool cargaDatos_Alumno()
        {
            // DATOS PARA TEXTO: INICIO
            string txt_consulta = " SELECT     semestre_actual " +
                                  " FROM         dbo.AlumnosDatosFacultad " +
                                  " WHERE     (clave_unica = " + CLAVE_UNICA.ToString() + ") AND (clave_carrera = @clave_carrera) AND " +
                                  "(clave_plan_estudios = " + CLAVE_PLAN_ESTUDIOS.ToString() + ") AND (generacion = " + GENERACION.ToString() + ") ";
            DataTable dtConsulta = new DataTable();
            consultaDatos(ref dtConsulta, txt_consulta, new SqlParameter("@clave_carrera", CLAVE_CARRERA));

            if (dtConsulta.Rows.Count > 0)
            {
                int semestre = Convert.ToInt32(dtConsulta.Rows[0]["semestre_actual"].ToString());
                // Zero or a negative value only triggers a warning, and the chain still goes on.
                // Zero is printed as "Semestre Curso Básico", and a negative value prints as "".
                if (!(semestre > 0))
                    MessageBox.Show("No se ha podido determinar si el cálculo del SEMESTRE ACTUAL del alumno es correcto. Favor de revisar.",
                                    "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                SEMESTRE_ACTUAL_CURSA = semestreEnLetra(semestre);
            }
            else
            {
                MessageBox.Show("No se han encontrado datos completos " + GENERO_DEL + " " + GENERO_ALUMNO,
                                "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Covers semesters 0 to 15, and any other value gives "". For 9 and 10 the wording changes
        /// when ID_FACULTAD is exactly "015", the form it has after cargaDatosBase_Facultad trims
        /// it, uppercases it and replaces hyphens.
        /// </summary>
        private string semestreEnLetra(int semestre)
        {
            if (semestre == 0) return "Semestre Curso Básico";
            else if (semestre == 1) return "Primer Semestre";
            else if (semestre == 2) return "Segundo Semestre";
            else if (semestre == 3) return "Tercer Semestre";
            else if (semestre == 4) return "Cuarto Semestre";
            else if (semestre == 5) return "Quinto Semestre";
            else if (semestre == 6) return "Sexto Semestre";
            else if (semestre == 7) return "Séptimo Semestre";
            else if (semestre == 8) return "Octavo Semestre";
            else if (semestre == 9 && ID_FACULTAD == "015") return "Servicio Social (Noveno Semestre)";
            else if (semestre == 9) return "Noveno Semestre";
            else if (semestre == 10 && ID_FACULTAD == "015") return "Trabajo Recepcional (Décimo Semestre)";
            else if (semestre == 10) return "Décimo Semestre";
            else if (semestre == 11) return "Onceavo Semestre";
            else if (semestre == 12) return "Doceavo Semestre";
            else if (semestre == 13) return "Treceavo Semestre";
            else if (semestre == 14) return "Catorceavo Semestre";
            else if (semestre == 15) return "Quinceavo Semestre";
            else return "";
        }

        /// <summary>
        /// Adds the integer part in words, keeping the decimals as digits. For example, "8.5" gives
        /// "8.5 (ocho.5)", and "9" first becomes "9.0" and then "9.0 (nueve.0)". "10" gets no ".0",
        /// has no dot and is returned as "10". An integer part outside 0 to 10 or one that is not
        /// numeric, and text like ".5" or "8.", are returned without words.
        /// </summary>
        private string formateaPromedio(string promedio)
        {
            promedio = promedio.Trim();
            if (!promedio.Contains(".") && promedio != "10")
                promedio += ".0";

            if (promedio.Contains("."))
            {
                string[] arrayPromedio = promedio.Split('.');
                if (arrayPromedio[0] != "" && arrayPromedio[1] != "")
                {
                    int parteEntera = -1;
                    try
                    {
                        parteEntera = Convert.ToInt32(arrayPromedio[0]);
                    }
                    catch
                    {
                        parteEntera = -1;
                    }

                    if (parteEntera >= 0)
                    {
                        switch (parteEntera)
                        {
                            case 0: promedio += " (cero." + arrayPromedio[1] + ")"; break;
                            case 1: promedio += " (uno." + arrayPromedio[1] + ")"; break;
                            case 2: promedio += " (dos." + arrayPromedio[1] + ")"; break;
                            case 3: promedio += " (tres." + arrayPromedio[1] + ")"; break;
                            case 4: promedio += " (cuatro." + arrayPromedio[1] + ")"; break;
                            case 5: promedio += " (cinco." + arrayPromedio[1] + ")"; break;
                            case 6: promedio += " (seis." + arrayPromedio[1] + ")"; break;
                            case 7: promedio += " (siete." + arrayPromedio[1] + ")"; break;
                            case 8: promedio += " (ocho." + arrayPromedio[1] + ")"; break;
                            case 9: promedio += " (nueve." + arrayPromedio[1] + ")"; break;
                            case 10: promedio += " (diez." + arrayPromedio[1] + ")"; break;
                        }
                    }
                }
            }

            return promedio;
        }

        /// <summary>
        /// Reads the first row of dbo.Facultad together with the server's current date as
        /// dd/mm/yyyy. The printed date is therefore the database server's date, not the
        /// workstation's.
        /// </summary>
        private bool cargaDatosBase_Facultad()
        {
            // DATOS FACULTAD: INICIO
            string txt_consulta = " SELECT    id_dependencia, nombre, clave_facultad, siglas_facultad, CONVERT(VARCHAR, GETDATE(), 103) AS fecha_actual " +
                                  " FROM      dbo.Facultad ";

            DataTable dtConsulta = new DataTable();
            consultaDatos(ref dtConsulta, txt_consulta);

            if (dtConsulta.Rows.Count > 0)
            {
                // Trimmed, uppercased, with hyphens turned into spaces. This is the value
                // semestreEnLetra compares with "015" and reporte sends as @ID_DEPENDENCIA.
                ID_FACULTAD = dtConsulta.Rows[0]["id_dependencia"].ToString().Trim().ToUpper().Replace('-', ' ');
                NOMBRE_FACULTAD = dtConsulta.Rows[0]["nombre"].ToString().Trim().ToUpper();
                CLAVE_SEP = dtConsulta.Rows[0]["clave_facultad"].ToString().Trim().ToUpper();
                LEMA_FACULTAD = dtConsulta.Rows[0]["siglas_facultad"].ToString().Trim().ToUpper();
                // Uppercasing does not change the digits, so the long-date conversion still sees
                // dd/mm/yyyy.
                FECHA_ACTUAL = formateaFecha_Larga(dtConsulta.Rows[0]["fecha_actual"].ToString().Trim().ToUpper());
            }
            else
            {
                MessageBox.Show("No se han encontrado datos de la Facultad",
                                "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            // DATOS FACULTAD: FIN

            return true;
        }

        /// <summary>
        /// Writes the date fully in words. For example, "05/03/2021" gives "viernes, cinco de marzo
        /// del dos mil veintiuno". Text that is not exactly dd/MM/yyyy makes ParseExact throw
        /// before anything is built.
        /// </summary>
        private string formateaFecha_Larga(string corta)
        {
            string fecha_letras = "";

            // The text is dd/MM/yyyy whatever the workstation's culture.
            DayOfWeek dia = DateTime.ParseExact(corta, "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture).DayOfWeek;
            if (dia == DayOfWeek.Monday) fecha_letras = "lunes, ";
            else if (dia == DayOfWeek.Tuesday) fecha_letras = "martes, ";
            else if (dia == DayOfWeek.Wednesday) fecha_letras = "miércoles, ";
            else if (dia == DayOfWeek.Thursday) fecha_letras = "jueves, ";
            else if (dia == DayOfWeek.Friday) fecha_letras = "viernes, ";
            else if (dia == DayOfWeek.Saturday) fecha_letras = "sábado, ";
            else if (dia == DayOfWeek.Sunday) fecha_letras = "domingo, ";

            // Split after parsing has succeeded, so there are always three parts here.
            string[] fecha = corta.Split('/');

            fecha_letras += pasaNumeroEnLetras(fecha[0]).ToLower() + " de ";

            // Months are matched as two-digit text, the form that the style-103 conversion
            // produces.
            if (fecha[1] == "01") fecha_letras += "enero del ";
            else if (fecha[1] == "02") fecha_letras += "febrero del ";
            else if (fecha[1] == "03") fecha_letras += "marzo del ";
            else if (fecha[1] == "04") fecha_letras += "abril del ";
            else if (fecha[1] == "05") fecha_letras += "mayo del ";
            else if (fecha[1] == "06") fecha_letras += "junio del ";
            else if (fecha[1] == "07") fecha_letras += "julio del ";
            else if (fecha[1] == "08") fecha_letras += "agosto del ";
            else if (fecha[1] == "09") fecha_letras += "septiembre del ";
            else if (fecha[1] == "10") fecha_letras += "octubre del ";
            else if (fecha[1] == "11") fecha_letras += "noviembre del ";
            else if (fecha[1] == "12") fecha_letras += "diciembre del ";

            fecha_letras += pasaNumeroEnLetras(fecha[2]).ToLower();

            return fecha_letras;
        }

        /// <summary>
        /// Parses the text as a double with the current culture, and returns "" when it is not a
        /// number. The whole part is spelled out in uppercase, and any hundredths are added as
        /// digits: "12.5" gives f 12 and x 50, that is, "DOCE CON 50/100".
        /// </summary>
        public string pasaNumeroEnLetras(string num)
        {
            string numeroEnLetra;
            string strDecimal = "";

            double d;
            long f;
            int x;

            try
            {
                d = Convert.ToDouble(num);
            }
            catch
            {
                return "";
            }

            // f is the whole part and x is the fraction in hundredths, rounded. A fraction of zero
            // adds no suffix.
            f = Convert.ToInt64(Math.Truncate(d));
            x = Convert.ToInt32(Math.Round((d - f) * 100, 2));

            if (x > 0)
            {
                strDecimal = " CON " + x.ToString() + "/100";
            }

            numeroEnLetra = convierteNumeroEnteroALetras(Convert.ToDouble(f)) + strDecimal;

            // The recursive speller builds 16, 22, 23 and 26 from parts without the accent, for
            // example "DIECI" + "SEIS", so the accent is added here. Because the checks form an
            // else-if chain, only the first spelling found is changed.
            if (numeroEnLetra.Contains("DIECISEIS"))
                numeroEnLetra = numeroEnLetra.Replace("DIECISEIS", "DIECISÉIS");
            else if (numeroEnLetra.Contains("VEINTIDOS"))
                numeroEnLetra = numeroEnLetra.Replace("VEINTIDOS", "VEINTIDÓS");
            else if (numeroEnLetra.Contains("VEINTITRES"))
                numeroEnLetra = numeroEnLetra.Replace("VEINTITRES", "VEINTITRÉS");
            else if (numeroEnLetra.Contains("VEINTISEIS"))
                numeroEnLetra = numeroEnLetra.Replace("VEINTISEIS", "VEINTISÉIS");

            return numeroEnLetra;
        }

        /// <summary>
        /// Spells a whole number in uppercase Spanish by recursion over fixed ranges. For example,
        /// 45 gives "CUARENTA Y CINCO", 21 gives "VEINTIUNO", 200 gives "DOS" + "CIENTOS", and 1999
        /// gives "MIL NOVECIENTOS NOVENTA Y NUEVE". The fraction is cut off first, so only the
        /// integer part is spelled.
        /// </summary>
        private string convierteNumeroEnteroALetras(double value)
        {
            string numeroEnLetra = "";
            value = Math.Truncate(value);

            if (value == 0) numeroEnLetra = "CERO";
            else if (value == 1) numeroEnLetra = "UNO";
            else if (value == 2) numeroEnLetra = "DOS";
            else if (value == 3) numeroEnLetra = "TRES";
            else if (value == 4) numeroEnLetra = "CUATRO";
            else if (value == 5) numeroEnLetra = "CINCO";
            else if (value == 6) numeroEnLetra = "SEIS";
            else if (value == 7) numeroEnLetra = "SIETE";
            else if (value == 8) numeroEnLetra = "OCHO";
            else if (value == 9) numeroEnLetra = "NUEVE";
            else if (value == 10) numeroEnLetra = "DIEZ";
            else if (value == 11) numeroEnLetra = "ONCE";
            else if (value == 12) numeroEnLetra = "DOCE";
            else if (value == 13) numeroEnLetra = "TRECE";
            else if (value == 14) numeroEnLetra = "CATORCE";
            else if (value == 15) numeroEnLetra = "QUINCE";
            else if (value < 20) numeroEnLetra = "DIECI" + convierteNumeroEnteroALetras(value - 10);
            else if (value == 20) numeroEnLetra = "VEINTE";
            else if (value < 30) numeroEnLetra = "VEINTI" + convierteNumeroEnteroALetras(value - 20);
            else if (value == 30) numeroEnLetra = "TREINTA";
            else if (value == 40) numeroEnLetra = "CUARENTA";
            else if (value == 50) numeroEnLetra = "CINCUENTA";
            else if (value == 60) numeroEnLetra = "SESENTA";
            else if (value == 70) numeroEnLetra = "SETENTA";
            else if (value == 80) numeroEnLetra = "OCHENTA";
            else if (value == 90) numeroEnLetra = "NOVENTA";
            else if (value < 100) numeroEnLetra = convierteNumeroEnteroALetras(Math.Truncate(value / 10) * 10) + " Y " + convierteNumeroEnteroALetras(value % 10);
            else if (value == 100) numeroEnLetra = "CIEN";
            else if (value < 200) numeroEnLetra = "CIENTO " + convierteNumeroEnteroALetras(value - 100);
            else if ((value == 200) || (value == 300) || (value == 400) || (value == 600) || (value == 800)) numeroEnLetra = convierteNumeroEnteroALetras(Math.Truncate(value / 100)) + "CIENTOS";
            else if (value == 500) numeroEnLetra = "QUINIENTOS";
            else if (value == 700) numeroEnLetra = "SETECIENTOS";
            else if (value == 900) numeroEnLetra = "NOVECIENTOS";
            else if (value < 1000) numeroEnLetra = convierteNumeroEnteroALetras(Math.Truncate(value / 100) * 100) + " " + convierteNumeroEnteroALetras(value % 100);
            else if (value == 1000) numeroEnLetra = "MIL";
            else if (value < 2000) numeroEnLetra = "MIL " + convierteNumeroEnteroALetras(value % 1000);
            else if (value < 1000000)
            {
                // From 2000 up, the count of thousands is spelled first: 2024 gives "DOS MIL" and
                // then "VEINTICUATRO".
                numeroEnLetra = convierteNumeroEnteroALetras(Math.Truncate(value / 1000)) + " MIL";
                // The remainder is added only when it is not zero, so 2000 stays "DOS MIL" rather
                // than gaining "CERO".
                if ((value % 1000) > 0) numeroEnLetra = numeroEnLetra + " " + convierteNumeroEnteroALetras(value % 1000);
            }
            else if (value == 1000000) numeroEnLetra = "UN MILLON";
            else if (value < 2000000) numeroEnLetra = "UN MILLON " + convierteNumeroEnteroALetras(value % 1000000);
            else if (value < 1000000000000)
            {
                // Millions follow the same pattern as thousands, with the remainder below one
                // million spelled after them.
                numeroEnLetra = convierteNumeroEnteroALetras(Math.Truncate(value / 1000000)) + " MILLONES ";
                if ((value - Math.Truncate(value / 1000000) * 1000000) > 0) numeroEnLetra = numeroEnLetra + " " + convierteNumeroEnteroALetras(value - Math.Truncate(value / 1000000) * 1000000);
            }
            else if (value == 1000000000000) numeroEnLetra = "UN BILLON";
            else if (value < 2000000000000) numeroEnLetra = "UN BILLON " + convierteNumeroEnteroALetras(value - Math.Truncate(value / 1000000000000) * 1000000000000);
            else
            {
                // Above two trillion the count of trillions is spelled recursively, with the same
                // remainder rule.
                numeroEnLetra = convierteNumeroEnteroALetras(Math.Truncate(value / 1000000000000)) + " BILLONES";
                if ((value - Math.Truncate(value / 1000000000000) * 1000000000000) > 0) numeroEnLetra = numeroEnLetra + " " + convierteNumeroEnteroALetras(value - Math.Truncate(value / 1000000000000) * 1000000000000);
            }
            return numeroEnLetra;
        }

        /// <summary>
        /// Loads the certificate layout, sets every parameter from the fields filled by the
        /// loaders, and hands the document to the viewer. It must run after all loaders have
        /// succeeded, because the fields still hold their defaults before that.
        /// </summary>
        private void reporte()
        {
            CrystalDecisions.CrystalReports.Engine.ReportDocument reportDocument = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
            // The engine's job for this document is released when the form closes.
            FormClosed += (emisor, args) => { reportDocument.Close(); reportDocument.Dispose(); };
            // The .rpt file is looked up beside the executable, whatever the working directory.
            reportDocument.Load(Application.StartupPath+"\\Formato_Unico_Academico.rpt");

            // Receives the same connection string the form's own queries use, after the layout is
            // loaded and before any parameter is set.
            CrystalDbCambio.ApplyLogonFromConnectionString(reportDocument, CADENA_CONEXION, "dbo", true);

            // The two-argument calls set parameters by name in the main report.
            reportDocument.SetParameterValue("@CARGO_AUTORIDAD1", CARGO_AUTORIDAD1);
            reportDocument.SetParameterValue("@NOMBRE_AUTORIDAD1", NOMBRE_AUTORIDAD1);
            reportDocument.SetParameterValue("@GENERO_EL_QUE_SUSCRIBE", GENERO_EL_QUE_SUSCRIBE);
            reportDocument.SetParameterValue("@NOMBRE_FACULTAD", NOMBRE_FACULTAD);
            reportDocument.SetParameterValue("@CLAVE_SEP", CLAVE_SEP);
            reportDocument.SetParameterValue("@GENERO_EL_ALUMNO", GENERO_EL_ALUMNO);
            reportDocument.SetParameterValue("@NOMBRE_ALUMNO", NOMBRE_ALUMNO);
            reportDocument.SetParameterValue("@NOMBRE_CARRERA", NOMBRE_CARRERA);
            reportDocument.SetParameterValue("@GENERO_ALUMNO", GENERO_ALUMNO);
            reportDocument.SetParameterValue("@CONDICION_ACADEMICA", CONDICION_ACADEMICA);
            reportDocument.SetParameterValue("@FECHA_ACTUAL", FECHA_ACTUAL);
            reportDocument.SetParameterValue("@LEMA_FACULTAD", LEMA_FACULTAD);
            reportDocument.SetParameterValue("@SEMESTRE_CURSA_ACTUAL", SEMESTRE_ACTUAL_CURSA);
            reportDocument.SetParameterValue("@INICIO_SEM_ACT", INICIO_SEMESTRE_ACT);
            reportDocument.SetParameterValue("@TERMINO_SEM_ACT", TERMINO_SEMESTRE_ACT);
            // The report's vacation parameters receive the start and end dates of the previous
            // period, as loaded by cargaDatosBase_Ciclos.
            reportDocument.SetParameterValue("@INICIO_VACACIONES", INICIO_SEMESTRE_ANT);
            reportDocument.SetParameterValue("@TERMINO_VACACIONES", TERMINO_SEMESTRE_ANT);
            reportDocument.SetParameterValue("@ID_DEPENDENCIA", ID_FACULTAD);
            reportDocument.SetParameterValue("@GENERO_DEL", GENERO_DEL);
            reportDocument.SetParameterValue("@GENERACION_CORTA", GENERACION_CORTA);
            reportDocument.SetParameterValue("@FECHA_INGRESO", FECHA_INGRESO);
            reportDocument.SetParameterValue("@CLAVE_CICLO_ESCOLAR_ACT", CLAVE_CICLO_ESCOLAR_ACT);
            reportDocument.SetParameterValue("@CLAVE_UNICA_FOTO", CLAVE_UNICA);

            // The three-argument overload targets the named subreport. There @ID_DEPENDENCIA
            // receives "nada", while the main report gets ID_FACULTAD.
            reportDocument.SetParameterValue("@ID_DEPENDENCIA", "nada", "Constancia_AlumnoInscrito_Horario.rpt");
            reportDocument.SetParameterValue("@NUMERO", HOR_NUM, "Constancia_AlumnoInscrito_Horario.rpt");
            reportDocument.SetParameterValue("@GRUPOS", HOR_GPO, "Constancia_AlumnoInscrito_Horario.rpt");
            reportDocument.SetParameterValue("@MATERIAS", HOR_MAT, "Constancia_AlumnoInscrito_Horario.rpt");
            reportDocument.SetParameterValue("@DIAS", HOR_DIA, "Constancia_AlumnoInscrito_Horario.rpt");
            reportDocument.SetParameterValue("@HORAS", HOR_HRS, "Constancia_AlumnoInscrito_Horario.rpt");
            reportDocument.SetParameterValue("@SALONES", HOR_SAL);
            // The key is narrowed to int before becoming a decimal, so a key above int.MaxValue
            // throws OverflowException here.
            reportDocument.SetParameterValue("@clave_unica", Convert.ToDecimal(Convert.ToInt32(CLAVE_UNICA)), "Constancia_AlumnoInscrito_Calificaciones_ConReprobadas");
            // Each period is swapped for its companion: S1 becomes IV, IV becomes S1, S2 becomes
            // VE, VE becomes S2, and any other value becomes "". For example, current period "S2"
            // sends "VE" as @periodo1b.
            string periodo_aux = PERIODO_ACT == "S1" ? "IV" : PERIODO_ACT == "IV" ? "S1" : PERIODO_ACT == "S2" ? "VE" : PERIODO_ACT == "VE" ? "S2" : "";
            reportDocument.SetParameterValue("@periodo1b", periodo_aux, "Constancia_AlumnoInscrito_Calificaciones_ConReprobadas");
            periodo_aux = PERIODO_ANT == "S1" ? "IV" : PERIODO_ANT == "IV" ? "S1" : PERIODO_ANT == "S2" ? "VE" : PERIODO_ANT == "VE" ? "S2" : "";
            reportDocument.SetParameterValue("@periodo2b", periodo_aux, "Constancia_AlumnoInscrito_Calificaciones_ConReprobadas");
            // The label shows the action of the next click. Before any click its text contains
            // "sólo" and @estado is "%"; after one click it is "A", and each click flips it again.
            string estado = "A";
            if (linkLabelEstado.Text.Contains("sólo")) estado = "%";
            reportDocument.SetParameterValue("@estado", estado, "Constancia_AlumnoInscrito_Calificaciones_ConReprobadas");
            reportDocument.SetParameterValue("@clave_unica", CLAVE_UNICA);
            reportDocument.SetParameterValue("@clave_carrera", CLAVE_CARRERA);
            reportDocument.SetParameterValue("@clave_plan_estudios", CLAVE_PLAN_ESTUDIOS);
            reportDocument.SetParameterValue("@clave_ciclo_escolar1", CLAVE_CICLO_ESCOLAR_ACT);
            reportDocument.SetParameterValue("@periodo1", PERIODO_ACT);
            reportDocument.SetParameterValue("@clave_ciclo_escolar2", CLAVE_CICLO_ESCOLAR_ANT);
            reportDocument.SetParameterValue("@periodo2", PERIODO_ANT);
            reportDocument.SetParameterValue("@LEMA_SEMESTRE", LEMA_SEMESTRE);

            // Parameters that this form does not fill get a single space.
            reportDocument.SetParameterValue("@NO_RECIBO", " ");
            reportDocument.SetParameterValue("@GENERO_ESTATUS_ADMIN", " ");
            reportDocument.SetParameterValue("@PERIODO_INGRESO", " ");
            reportDocument.SetParameterValue("@PERIODO_EGRESO", " ");
            reportDocument.SetParameterValue("@PROMEDIO_GENERAL", " ");
            reportDocument.SetParameterValue("@PROMEDIO_ANTERIOR", " ");
            reportDocument.SetParameterValue("@DESC_PERIODO_ANTERIOR", " ");
            reportDocument.SetParameterValue("@GENERO_APROBADO", " ");
            reportDocument.SetParameterValue("@GENERO_EL_SENOR", " ");
            reportDocument.SetParameterValue("@MATERIAS_APROBADAS", " ");
            reportDocument.SetParameterValue("@CUBREN_EL_SEMESTRE", " ");
            reportDocument.SetParameterValue("@PLAN_EST_CERT", " ");
            reportDocument.SetParameterValue("@PER_MAT_CUR", " ");
            reportDocument.SetParameterValue("@TOT_MAT_CUR", " ");
            reportDocument.SetParameterValue("@APR_MAT_CUR", " ");
            reportDocument.SetParameterValue("@REP_MAT_CUR", " ");

            // The report it replaces is closed now, not only when the form closes.
            (crystalReportViewerFUA.ReportSource as CrystalDecisions.CrystalReports.Engine.ReportDocument)?.Close();
            // Assigning the source makes the viewer show the new document; the previous one was
            // closed just above.
            crystalReportViewerFUA.ReportSource = reportDocument;
            crystalReportViewerFUA.Zoom(100); // pinta el reporte a 100%

        }

        /// <summary>
        /// Any exception, whether connection, SQL or parameter, is shown. The caller then gets a
        /// fresh empty table rather than a partly filled one, sees zero rows and shows its own
        /// "not found" message.
        /// </summary>
        private void consultaDatos(ref DataTable consulta, string txt_consulta, params SqlParameter[] parametros)
        {
            try
            {
                // The adapter builds its own connection from the string, and Fill opens and closes
                // it.
                SqlDataAdapter da = new SqlDataAdapter(txt_consulta, CADENA_CONEXION);
                // An empty params array adds no parameters, as in the queries whose values are
                // written into the SQL text.
                da.SelectCommand.Parameters.AddRange(parametros);
                da.Fill(consulta);
            }
            catch (Exception ex)
            {
                MessageBox.Show("No se ha podido consultar la base de datos\r\n\r\n" + ex.Message, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                consulta = new DataTable();
            }
        }

        // DATOS DE LAS AUTORIDADES QUE FIRMAN: Rector o Director de la Facultad
        private bool cargaDatosBase_Autoridades()
        {
            // PROCEDIMIENTO QUE REGRESA ID QUE NECESITAMOS ACTUALMENTE
            Autoridades AUT = new Autoridades(CADENA_CONEXION, CLAVE_UNICA.ToString(), CLAVE_CARRERA, CLAVE_PLAN_ESTUDIOS.ToString(), GENERACION.ToString(), CARRERA_ACTIVA.ToString());
            // The helper picks the id of the position that signs this kind of certificate for the
            // student's career, plan and generation.
            string id_Autoridad1 = AUT.obtenAutoridadQueFirma(ID_CONSTANCIA, "1", "9");
            // "0" is written into the OR clause, so only position 0 is matched besides the chosen
            // one.
            string id_Autoridad2 = "0";

            // CARGAR ABREVIATURA Y NOMBRE COMPLETO DE LA AUTORIDAD 1, INICIO
            string txt_consulta = " SELECT    dbo.AutoridadesCargos.id_autoridad_cargo, dbo.AutoridadesCargos.nombre_autoridad_cargo, dbo.AutoridadesXCargos.rpe_profesor, " +
                                          "           dbo.Profesores.nombre + ' ' + dbo.Profesores.apellido_paterno + ' ' + dbo.Profesores.apellido_materno AS nombre, dbo.Profesores.abreviatura, " +
                                          "           dbo.Profesores.sexo " +
                                  " FROM      dbo.AutoridadesXCargos INNER JOIN " +
                                          "           dbo.AutoridadesCargos ON dbo.AutoridadesXCargos.id_autoridad_cargo = dbo.AutoridadesCargos.id_autoridad_cargo INNER JOIN " +
                                          "           dbo.Profesores ON dbo.AutoridadesXCargos.rpe_profesor = dbo.Profesores.rpe_profesor " +
                                  " WHERE     (CONVERT(VARCHAR, dbo.AutoridadesXCargos.fecha_inicio, 111) <= CONVERT(VARCHAR, GETDATE(), 111)) AND (CONVERT(VARCHAR, " +
                                          "           dbo.AutoridadesXCargos.fecha_termino, 111) >= CONVERT(VARCHAR, GETDATE(), 111)) AND (dbo.AutoridadesCargos.id_autoridad_cargo = @id_autoridad1 OR " +
                                          "           dbo.AutoridadesCargos.id_autoridad_cargo = " + id_Autoridad2 + ") ";
            DataTable dtConsulta_Datos = new DataTable();
            // Dates are compared as style-111 text (yyyy/mm/dd), where text order equals date
            // order. This keeps only holders whose term includes today.
            consultaDatos(ref dtConsulta_Datos, txt_consulta, new SqlParameter("@id_autoridad1", id_Autoridad1));

            // When the query failed, the table has no columns and Select on that column would
            // throw, so an empty array is used and the code falls into the error branch. The id is
            // written unquoted in the filter, so it is compared as a number.
            DataRow[] foundRows = dtConsulta_Datos.Columns.Contains("id_autoridad_cargo") ? dtConsulta_Datos.Select("id_autoridad_cargo = " + id_Autoridad1 + " ") : new DataRow[0];
            if (foundRows.Length > 0)
            {
                CARGO_AUTORIDAD1 = foundRows[0]["nombre_autoridad_cargo"].ToString().Trim().ToUpper();
                // The title is still uppercase here, so "SECRETARIO" matches. This has to happen
                // before the ToLower call below.
                if (foundRows[0]["sexo"].ToString().ToUpper() == "F")
                {
                    CARGO_AUTORIDAD1 = CARGO_AUTORIDAD1.Replace("SECRETARIO", "SECRETARIA");
                    GENERO_EL_QUE_SUSCRIBE = "La que suscribe";
                }
                else
                    GENERO_EL_QUE_SUSCRIBE = "El que suscribe";

                CARGO_AUTORIDAD1 = CARGO_AUTORIDAD1.ToLower();

                System.Globalization.CultureInfo cultureInfo = System.Threading.Thread.CurrentThread.CurrentCulture;
                System.Globalization.TextInfo textInfo = cultureInfo.TextInfo;
                // TextInfo.ToTitleCase leaves words that are entirely uppercase as they are, which
                // is why the text was lowercased first. For example, "DIRECTOR" becomes "director"
                // and then "Director".
                CARGO_AUTORIDAD1 = textInfo.ToTitleCase(CARGO_AUTORIDAD1);

                NOMBRE_AUTORIDAD1 = foundRows[0]["nombre"].ToString().Trim().ToUpper();
                string abreviatura = foundRows[0]["abreviatura"].ToString().Trim().ToUpper();
                // An abbreviation, when present, is put in front of the full name before the same
                // title-casing.
                if (abreviatura != "") NOMBRE_AUTORIDAD1 = abreviatura + " " + NOMBRE_AUTORIDAD1;

                NOMBRE_AUTORIDAD1 = NOMBRE_AUTORIDAD1.ToLower();
                NOMBRE_AUTORIDAD1 = textInfo.ToTitleCase(NOMBRE_AUTORIDAD1);
            }
            else
            {
                DataTable dtConsulta = new DataTable();
                // Looks up only the position's name so the message can say which one is missing.
                // If even this lookup finds nothing, the message shows "cargo" and the id.
                consultaDatos(ref dtConsulta, "SELECT nombre_autoridad_cargo FROM dbo.AutoridadesCargos WHERE(id_autoridad_cargo = @id_autoridad1)",
                              new SqlParameter("@id_autoridad1", id_Autoridad1));
                MessageBox.Show("No se encontró la información del " + (dtConsulta.Rows.Count > 0 ? dtConsulta.Rows[0]["nombre_autoridad_cargo"].ToString() : "cargo " + id_Autoridad1) + ".", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            // CARGAR ABREVIATURA Y NOMBRE COMPLETO DE LA AUTORIDAD 1, FIN

            return true;
        }
        #endregion

        // FUNCION QUE AGREGA SALTOS DE LÍNEA VACÍOS, PARA QUE AL SUSTITUIR EN DIFERENTES COLUMNAS, LOS RENGLONES QUEDEN EN LA MISMA PROPORCIÓN
        public void acomodaHorario(ref string dias, ref string horario, ref string salon)
        {
            // The inputs are "~"-joined as gathered by cargaDatos_Horario, so trimming the
            // trailing "~" and splitting gives parallel arrays with one entry per schedule row.
            string[] m1_dias = dias.Trim('~').Split('~');
            string[] m1_horario = horario.Trim('~').Split('~');
            string[] m1_salon = salon.Trim('~').Split('~');
            // ldias holds, for each day index 0 to 5, one "HH~room" entry per hour. ldiasGpos
            // holds, per day, merged "start~end~room" blocks. The steps below must run in order,
            // since each step reads what the one before it filled.
            ArrayList ldias = new ArrayList(), ldiasGpos = new ArrayList();

            // PASO 1: CREA DOS LISTAS, UNA CON DIAS CON HORARIOS APARTE, OTRA DIAS CON SUS HORARIOS AGRUPADOS
            creaListasHorario(ref ldias, ref ldiasGpos);

            // PASO 2: ARMA LISTA DE DIAS DEL HORARIO
            for (int i = 0; i < m1_dias.Length; i++)
                armaHorario(ref ldias, m1_dias[i], (int)(Convert.ToDecimal(m1_horario[i].Split('-')[0].Trim().Replace(':', '.'))), (int)(Convert.ToDecimal(m1_horario[i].Split('-')[1].Trim().Replace(':', '.'))), m1_salon[i]);

            // PASO 3: ARMA LISTAS AGRUPDAS POR DÍA
            armaHorarioGpos(ldias, ref ldiasGpos);

            // PASO 4: ARMA LAS DESCRIPCIONES PARTIENDO EN HORAS CONGRUENTES
            armaDescripcionEnPartes(ldiasGpos, ref dias, ref horario, ref salon);
        }

        /// <summary>
        /// For each day in order, each block is printed once, with the labels of all later days
        /// that have an identical start, end and room. For example, "07~09~A1" on days 0, 2 and 4
        /// gives the line "Lun. Mié. Vie. ", "07:00-09:00" and "A1".
        /// </summary>
        private void armaDescripcionEnPartes(ArrayList ldiasGpos, ref string Dias, ref string Horario, ref string Salon)
        {
            // These are the caller's g_ strings, now rebuilt as "\r\n"-separated lines.
            Dias = ""; Horario = ""; Salon = "";
            for (int i = 0; i < 6; i++)
            {
                ArrayList lhorario = (ArrayList)ldiasGpos[i];
                for (int j = 0; j < lhorario.Count; j++)
                {
                    if (lhorario[j].ToString() != "")
                    {
                        string dias_impresion = i.ToString();
                        for (int k = (i + 1); k < 6; k++)
                        {
                            ArrayList lhorario_aux = (ArrayList)ldiasGpos[k];
                            for (int l = 0; l < lhorario_aux.Count; l++)
                            {
                                if (lhorario[j].ToString() == lhorario_aux[l].ToString())
                                {
                                    dias_impresion += k.ToString();
                                    // Blanking a matched block stops the outer loop from printing
                                    // it again when it reaches that day.
                                    lhorario_aux[l] = "";
                                    ldiasGpos[k] = lhorario_aux;
                                }
                            }
                        }

                        string[] campos = lhorario[j].ToString().Split('~');
                        // Each digit is a day index replaced by its label. The labels have no
                        // digits, so one replacement cannot disturb another.
                        Dias += dias_impresion.Replace("5", "Sáb. ").Replace("4", "Vie. ").Replace("3", "Jue. ").Replace("2", "Mié. ").Replace("1", "Mar. ").Replace("0", "Lun. ") + "\r\n";
                        // Only whole hours survive: minutes were dropped when the times were
                        // parsed.
                        Horario += campos[0] + ":00-" + campos[1] + ":00\r\n";
                        Salon += campos[2] + "\r\n";
                    }
                }
            }
            // Removes the final "\r\n". If no block was produced, for example because every start
            // equals its end, Length - 2 is negative and Substring throws.
            Dias = Dias.Substring(0, Dias.Length - 2);
            Horario = Horario.Substring(0, Horario.Length - 2);
            Salon = Salon.Substring(0, Salon.Length - 2);
            // One schedule line per block. For three lines, HOR_NUM, HOR_GPO and HOR_MAT get two
            // blank lines, so the next subject starts on the same row in every column.
            int cuantasAgrego = Dias.Replace("\r\n", "~").Split('~').Length;
            for (int i = 1; i < cuantasAgrego; i++)
            {
                HOR_NUM += "\r\n";
                HOR_GPO += "\r\n";
                HOR_MAT += "\r\n";
            }
        }

        /// <summary>
        /// Merges consecutive hours in the same room into blocks with an exclusive end. For
        /// example, "07~A1", "08~A1" and "10~A1" give "07~09~A1" and "10~11~A1", while "07~A1" and
        /// "08~B2" stay as two blocks.
        /// </summary>
        private void armaHorarioGpos(ArrayList ldias, ref ArrayList ldiasGpos)
        {
            ArrayList lagrupados = new ArrayList();

            for (int i = 0; i < 6; i++)
            {
                ArrayList lhorario = (ArrayList)ldias[i];
                if (lhorario.Count > 0)
                {
                    // Sorts in place as text. The hours are zero-padded to two digits, so text
                    // order is hour order, and at the same hour the rooms are ordered by name.
                    lhorario.Sort();
                    string hora_ini = "", salon = "";
                    int last = 0;
                    for (int j = 0; j < lhorario.Count; j++)
                    {
                        string[] campos = lhorario[j].ToString().Split('~');
                        if (hora_ini == "")
                        {
                            hora_ini = campos[0];
                            salon = campos[1];
                            last = Convert.ToInt32(campos[0]);
                        }
                        else
                        {
                            // A block continues only when the room is the same and the hour is
                            // exactly the previous one plus one. A repeated hour starts a new
                            // block.
                            if ((salon == campos[1]) && (last + 1) == Convert.ToInt32(campos[0]))
                                last = Convert.ToInt32(campos[0]);
                            else
                            {
                                lagrupados = (ArrayList)ldiasGpos[i];
                                lagrupados.Add(hora_ini + "~" + (last + 1).ToString().PadLeft(2, '0') + "~" + salon);
                                ldiasGpos[i] = lagrupados;

                                hora_ini = campos[0];
                                salon = campos[1];
                                last = Convert.ToInt32(campos[0]);
                            }
                        }
                    }

                    // The last open block of the day is never closed inside the loop, so it is
                    // added here.
                    lagrupados = (ArrayList)ldiasGpos[i];
                    lagrupados.Add(hora_ini + "~" + (last + 1).ToString().PadLeft(2, '0') + "~" + salon);
                    ldiasGpos[i] = lagrupados;
                }
            }
        }

        /// <summary>
        /// Each character of the day text is a digit from 1 to 6 mapped to index 0 to 5. Each hour
        /// from inicio up to termino - 1 is added to those days. For example, days "13" from 7 to 9
        /// in room A1 add "07~A1" and "08~A1" to indexes 0 and 2. The hours come from "HH:MM" text
        /// read as HH.MM and truncated, so 07:30 counts as 7. A character other than 1 to 6 makes
        /// the conversion or the index throw.
        /// </summary>
        private void armaHorario(ref ArrayList ldias, string dias, int inicio, int termino, string salon)
        {
            dias = dias.Trim();
            for (int i = 0; i < dias.Length; i++)
            {
                int pos = Convert.ToInt32(dias[i].ToString()) - 1;
                for (int j = inicio; j < termino; j++)
                {
                    ArrayList lauxiliar = (ArrayList)ldias[pos];
                    lauxiliar.Add(j.ToString().PadLeft(2, '0') + "~" + salon);
                    ldias[pos] = lauxiliar;
                }
            }
        }

        /// <summary>
        /// Six lists each, one per day from Monday to Saturday, matching the labels used in
        /// armaDescripcionEnPartes. They must exist before armaHorario indexes them.
        /// </summary>
        private void creaListasHorario(ref ArrayList ldias, ref ArrayList ldiasGpos)
        {
            for (int i = 0; i < 6; i++)
            {
                ArrayList aux = new ArrayList();
                ldias.Add(aux);

                ArrayList aux2 = new ArrayList();
                ldiasGpos.Add(aux2);
            }
        }

        /// <summary>
        /// Moving the focus to the viewer keeps the read-only-looking title box from holding a
        /// caret.
        /// </summary>
        private void textBoxTUTULO_Enter(object sender, EventArgs e)
        {
            crystalReportViewerFUA.Focus();
        }

        private void linkLabelEstado_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (linkLabelEstado.Text.Contains("sólo"))
                linkLabelEstado.Text = "Mostrar materias Aprobadas y Reprobadas";
            else
                linkLabelEstado.Text = "Mostrar sólo las materias Aprobadas";

            // The waiting picture covers the viewer again until constancia hides it on success.
            pictureBoxEspera.Visible = true;
            timerFUA.Start();
        }

        /// <summary>
        /// Holds the timer so that Dispose releases it with the form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Diseñador
        /// <summary>
        /// Designer layout. The form starts at zero opacity and the timer ticks after 20 ms, which
        /// together give the deferred first load.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormFormatoUnicoAcademico));
            this.textBoxTUTULO = new System.Windows.Forms.TextBox();
            this.pictureBoxEspera = new System.Windows.Forms.PictureBox();
            this.crystalReportViewerFUA = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
            this.timerFUA = new System.Windows.Forms.Timer(this.components);
            this.linkLabelEstado = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxEspera)).BeginInit();
            this.SuspendLayout();
            // 
            // textBoxTUTULO
            // 
            this.textBoxTUTULO.BackColor = System.Drawing.Color.FromArgb(220, 224, 235);
            this.textBoxTUTULO.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxTUTULO.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.textBoxTUTULO.Font = new System.Drawing.Font("Arial", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxTUTULO.ForeColor = System.Drawing.Color.Black;
            this.textBoxTUTULO.Location = new System.Drawing.Point(12, 17);
            this.textBoxTUTULO.Name = "textBoxTUTULO";
            this.textBoxTUTULO.Size = new System.Drawing.Size(920, 32);
            this.textBoxTUTULO.TabIndex = 12;
            this.textBoxTUTULO.TabStop = false;
            this.textBoxTUTULO.Text = "FORMATO ÚNICO ACADÉMICO";
            this.textBoxTUTULO.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxTUTULO.Enter += new System.EventHandler(this.textBoxTUTULO_Enter);
            // 
            // pictureBoxEspera
            // 
            this.pictureBoxEspera.BackColor = System.Drawing.Color.White;
            this.pictureBoxEspera.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBoxEspera.Image = global::Constancias_SIAE.Properties.Resources.RELOJ;
            this.pictureBoxEspera.Location = new System.Drawing.Point(37, 64);
            this.pictureBoxEspera.Name = "pictureBoxEspera";
            this.pictureBoxEspera.Size = new System.Drawing.Size(870, 505);
            this.pictureBoxEspera.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBoxEspera.TabIndex = 15;
            this.pictureBoxEspera.TabStop = false;
            // 
            // crystalReportViewerFUA
            // 
            this.crystalReportViewerFUA.ActiveViewIndex = -1;
            this.crystalReportViewerFUA.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.crystalReportViewerFUA.Cursor = System.Windows.Forms.Cursors.Default;
            this.crystalReportViewerFUA.Location = new System.Drawing.Point(37, 69);
            this.crystalReportViewerFUA.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.crystalReportViewerFUA.Name = "crystalReportViewerFUA";
            this.crystalReportViewerFUA.SelectionFormula = "";
            this.crystalReportViewerFUA.ShowCloseButton = false;
            this.crystalReportViewerFUA.ShowGotoPageButton = false;
            this.crystalReportViewerFUA.ShowGroupTreeButton = false;
            this.crystalReportViewerFUA.ShowLogo = false;
            this.crystalReportViewerFUA.ShowParameterPanelButton = false;
            this.crystalReportViewerFUA.ShowRefreshButton = false;
            this.crystalReportViewerFUA.ShowTextSearchButton = false;
            this.crystalReportViewerFUA.Size = new System.Drawing.Size(870, 500);
            this.crystalReportViewerFUA.TabIndex = 14;
            this.crystalReportViewerFUA.TabStop = false;
            this.crystalReportViewerFUA.ToolPanelView = CrystalDecisions.Windows.Forms.ToolPanelViewType.None;
            this.crystalReportViewerFUA.ViewTimeSelectionFormula = "";
            // 
            // timerFUA
            // 
            this.timerFUA.Interval = 20;
            this.timerFUA.Tick += new System.EventHandler(this.timerFUA_Tick);
            // 
            // linkLabelEstado
            // 
            this.linkLabelEstado.ActiveLinkColor = System.Drawing.Color.White;
            this.linkLabelEstado.AutoSize = true;
            this.linkLabelEstado.BackColor = System.Drawing.Color.RoyalBlue;
            this.linkLabelEstado.DisabledLinkColor = System.Drawing.Color.White;
            this.linkLabelEstado.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkLabelEstado.ForeColor = System.Drawing.Color.White;
            this.linkLabelEstado.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkLabelEstado.LinkColor = System.Drawing.Color.White;
            this.linkLabelEstado.Location = new System.Drawing.Point(614, 76);
            this.linkLabelEstado.Name = "linkLabelEstado";
            this.linkLabelEstado.Size = new System.Drawing.Size(245, 17);
            this.linkLabelEstado.TabIndex = 17;
            this.linkLabelEstado.TabStop = true;
            this.linkLabelEstado.Text = "Mostrar sólo las materias Aprobadas";
            this.linkLabelEstado.VisitedLinkColor = System.Drawing.Color.White;
            this.linkLabelEstado.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelEstado_LinkClicked);
            // 
            // FormFormatoUnicoAcademico
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(220, 224, 235);
            this.ClientSize = new System.Drawing.Size(934, 591);
            this.Controls.Add(this.pictureBoxEspera);
            this.Controls.Add(this.linkLabelEstado);
            this.Controls.Add(this.crystalReportViewerFUA);
            this.Controls.Add(this.textBoxTUTULO);
            this.Font = new System.Drawing.Font("Arial", 8.25F);
            this.ForeColor = System.Drawing.Color.Black;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(950, 630);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(950, 630);
            this.Name = "FormFormatoUnicoAcademico";
            this.Opacity = 0D;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "CONSTANCIAS";
            this.Load += new System.EventHandler(this.FormFormatoUnicoAcademico_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxEspera)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private System.Windows.Forms.TextBox textBoxTUTULO;
        private System.Windows.Forms.PictureBox pictureBoxEspera;
        private CrystalDecisions.Windows.Forms.CrystalReportViewer crystalReportViewerFUA;
        /// <summary>
        /// Used as a one-shot trigger: each tick stops it before the certificate is built.
        /// </summary>
        private System.Windows.Forms.Timer timerFUA;
        private System.Windows.Forms.LinkLabel linkLabelEstado;
    }
}
