/*
 * Builds and shows a titling-scholarship certificate for one student as a Crystal Reports
 * document. The constructor only stores the student data passed in by the caller. After Load makes
 * the form visible, a one-shot timer tick runs constancia. It fills the form's string fields from
 * a chain of SQL queries, a CalculaAlumnoDatosFacultad object, an Autoridades lookup and a
 * receipt-number dialog, stopping at the first step that returns false and then closing the form.
 * Nearly all state lives in these fields: each loader writes some of them, later loaders read a
 * few, and reporte finally copies them into report parameters. Every query written in this class
 * goes through consultaDatos, which turns a database failure into an error message and an empty
 * table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Windows.Forms;
using CalcularAlumnosDatosFacultad;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

namespace Constancias_SIAE
{
    public partial class FormBecaTitulacion : Form
    {
        // Constancia, cadena de conexión y datos del alumno.
        string ID_CONSTANCIA = "9";
        /// <summary>
        /// Set once by the constructor and used by every query in this class, by
        /// CalculaAlumnoDatosFacultad, by Autoridades and by the report logon.
        /// </summary>
        string CADENA_CONEXION = "";
        long CLAVE_UNICA = 0;
        string CLAVE_CARRERA = "";
        decimal CLAVE_PLAN_ESTUDIOS = 0;
        decimal CLAVE_AREA_ESPECIALIZACION = 0;
        int GENERACION = 0;
        /// <summary>
        /// Used only as a string argument to Autoridades when the signing authorities are resolved.
        /// </summary>
        decimal CARRERA_ACTIVA = 1;
        short CLAVE_ESTATUS = 0;
        string SEXO = "";
        string NOMBRE_ALUMNO = "";
        string CURP = "";
        string NOMBRE_CARRERA = "";
        string GENERO_ALUMNO = "";
        /// <summary>
        /// These report strings start as a single space rather than empty. Any step that returns
        /// without setting them hands that space to the report. For example,
        /// calculaPorcentajeAvance with no matching row leaves PORCENTAJE_AVANCE and
        /// CREDITOS_REQUERIDOS as " ".
        /// </summary>
        string NO_RECIBO = " ";
        /// <summary>
        /// Built in the constructor from the condicion argument; it is not stored anywhere else.
        /// </summary>
        string GENERO_CONDICION_ACADEMICA = " ";
        // Variables de reporte.
        string ID_DEPENDENCIA = " ";
        string NOMBRE_FACULTAD = " ";
        string CLAVE_SEP = " ";
        string LEMA_FACULTAD = " ";
        string FECHA_ACTUAL = " ";
        string LEMA_SEMESTRE = " ";
        string CLAVE_CICLO_ESCOLAR_ESP = " ";
        string PERIODO_ESP = " ";
        string INICIO_SEMESTRE_ESP = " ";
        string TERMINO_SEMESTRE_ESP = " ";
        /// <summary>
        /// Either empty or a leading-space suffix such as " (CURSO DE VERANO)". It is appended
        /// directly to the semester name in cargaDatos_Alumno.
        /// </summary>
        string CICLO_ESPECIAL_CURSANDO = " ";
        string CLAVE_CICLO_ESCOLAR_ACT = " ";
        string PERIODO_ACT = " ";
        string INICIO_SEMESTRE_ACT = " ";
        string TERMINO_SEMESTRE_ACT = " ";
        string GENERO_EL_QUE_SUSCRIBE = " ";
        string CARGO_AUTORIDAD1 = " ";
        string NOMBRE_AUTORIDAD1 = " ";
        string CARGO_AUTORIDAD2 = " ";
        string NOMBRE_AUTORIDAD2 = " ";
        string SEMESTRE_CURSA_ACTUAL = " ";
        string MATERIAS_APROBADAS = " ";
        string PROMEDIO_GENERAL = " ";
        string GENERO_ESTATUS_ADMIN = " ";
        string PORCENTAJE_AVANCE = " ";
        string CREDITOS_REQUERIDOS = " ";
        /// <summary>
        /// Stays null until constancia creates it after the faculty data loads. cargaDatos_Alumno
        /// reads it to get the general average.
        /// </summary>
        CalculaAlumnoDatosFacultad CAL_ALU_DAT_FAC = null;


        /// <summary>
        /// Does no database work. It only copies the caller's values and derives two wording
        /// fields, so the form can be constructed cheaply and all loading happens after it is
        /// shown.
        /// </summary>
        public FormBecaTitulacion(string cadena_conexion,
                                  long clave_unica, 
                                  string clave_carrera, 
                                  decimal clave_plan_estudios,
                                  decimal clave_area_especializacion,
                                  int generacion, 
                                  decimal carrera_activa,
                                  string sexo, 
                                  string nombre_alumno, 
                                  string curp, 
                                  string nombre_carrera, 
                                  string condicion,
                                  short clave_estatus)
        {
            // Recibo variables de formulario principal.
            CADENA_CONEXION = cadena_conexion;
            CLAVE_UNICA = clave_unica;
            CLAVE_CARRERA = clave_carrera;
            CLAVE_PLAN_ESTUDIOS = clave_plan_estudios;
            CLAVE_AREA_ESPECIALIZACION = clave_area_especializacion;
            GENERACION = generacion;
            CARRERA_ACTIVA = carrera_activa;
            CLAVE_ESTATUS = clave_estatus;
            SEXO = sexo;
            NOMBRE_ALUMNO = nombre_alumno;
            CURP = curp;
            NOMBRE_CARRERA = nombre_carrera;
            // Any value other than "M", including an empty string, produces the feminine "alumna".
            GENERO_ALUMNO = (SEXO == "M") ? "alumno" : "alumna";
            // The trailing space lets the report place the following word directly after the
            // condition. Any condicion other than "R" is treated as irregular.
            GENERO_CONDICION_ACADEMICA = (condicion == "R") ? "Regular " : "Irregular ";
            //
            InitializeComponent();
        }

        /// <summary>
        /// The title is a read-only-looking TextBox. Whenever it gets focus, focus is sent to the
        /// viewer so the title never keeps a caret.
        /// </summary>
        private void textBoxTUTULO_Enter(object sender, EventArgs e)
        {
            // Focus incorrecto en cajas de texto.
            crystalReportViewerTitulacion.Focus();
        }

        /// <summary>
        /// The designer starts the form at opacity 0. Loading is deferred to the timer so Load can
        /// return and the form can appear with the waiting image before the slow queries and
        /// dialogs run.
        /// </summary>
        private void FormBecaTitulacion_Load(object sender, EventArgs e)
        {
            // Hace visible la forma actual.
            Opacity = 1;
            // The designer sets a 10 ms interval, so the tick comes almost at once after the form
            // appears.
            timerTit.Start();
        }

        private void timerTit_Tick(object sender, EventArgs e)
        {
            // Stopped before constancia runs because constancia opens modal dialogs and message
            // boxes. WinForms timer ticks keep arriving in those nested message loops, and a
            // running timer would start constancia again.
            timerTit.Stop();
            // Any failed step closes the certificate form. Error messages have already been shown
            // by the step that failed.
            if (!constancia()) Close();
        }

        /// <summary>
        /// Order matters here. The faculty data must load first because ID_DEPENDENCIA is passed to
        /// CalculaAlumnoDatosFacultad and read by semestreEnLetra. cargaDatos_Alumno reads
        /// CAL_ALU_DAT_FAC, so it must run after that object is built and calculated, and after
        /// cargaDatosBase_Ciclos, which sets the CICLO_ESPECIAL_CURSANDO it appends. The receipt
        /// is requested only after all data has loaded, and any false return closes the form in
        /// timerTit_Tick.
        /// </summary>
        private bool constancia()
        {
            // Carga datos de catálogos y si no se produce error con los datos
            // cargados se manda llamar el reporte a mostrar.
            if (!cargaDatosBase_Facultad()) return false;
            // Plan, area and generation are passed as strings. ID_DEPENDENCIA must already hold
            // the value read by cargaDatosBase_Facultad on the line above.
            CAL_ALU_DAT_FAC = new CalculaAlumnoDatosFacultad(CADENA_CONEXION, CLAVE_UNICA, CLAVE_CARRERA, CLAVE_PLAN_ESTUDIOS.ToString(), CLAVE_AREA_ESPECIALIZACION.ToString(), GENERACION.ToString(), CLAVE_ESTATUS, ID_DEPENDENCIA);
            if (!CAL_ALU_DAT_FAC.calculaDatosFacultad())return false;
            // This step always returns true, so missing progress data never stops the chain; the
            // two progress fields simply keep their defaults.
            if (!calculaPorcentajeAvance()) return false;
            if (!cargaDatosBase_Ciclos()) return false;
            if (!cargaDatos_Alumno()) return false;
            if (!cargaDatosBase_Autoridades()) return false;
            if (!tomaNoRecibo()) return false;
            reporte();
            // The waiting image sits at the same location and size as the viewer and was added to
            // Controls first, so it is in front. Hiding it reveals the report only after reporte
            // has assigned its source.
            pictureBoxEspera.Visible = false;
            return true;
        }

        /// <summary>
        /// Returns true only when the user typed a receipt number. Closing or cancelling the dialog
        /// with an empty or blank value aborts the certificate.
        /// </summary>
        private bool tomaNoRecibo()
        {
            FormNoRecibo f = new FormNoRecibo();
            f.ShowDialog();
            // Trimmed so that a value of only spaces counts as empty on the check below.
            NO_RECIBO = f.NUMERO_RECIBO.Trim();
            // The dialog is disposed as soon as its value has been copied out.
            f.Dispose();
            f = null;
            if (NO_RECIBO != "") return true; else return false;
        }

        /// <summary>
        /// Computes the student's progress percentage and chooses the wording that says whether it
        /// is measured in credits or in subjects. The result lands in PORCENTAJE_AVANCE and
        /// CREDITOS_REQUERIDOS.
        /// </summary>
        private bool calculaPorcentajeAvance()
        {
            // Calcula el porcentaje de avance del alumno.
            string consulta = " SELECT     dbo.PlanesEstudios.id_modalidad_planestudios, dbo.PlanesEstudios.TotalCreditos, dbo.AlumnosDatosFacultad.materias_aprobadas, " +
                              "                dbo.AlumnosDatosFacultad.creditos_aprobados " +
                              " FROM       dbo.AlumnosDatosFacultad INNER JOIN " +
                              "             dbo.PlanesEstudios ON dbo.AlumnosDatosFacultad.clave_plan_estudios = dbo.PlanesEstudios.clave_plan_estudios AND " +
                              "             dbo.AlumnosDatosFacultad.clave_carrera = dbo.PlanesEstudios.clave_carrera " +
                              " WHERE      (dbo.AlumnosDatosFacultad.clave_unica = @clave_unica) AND (dbo.AlumnosDatosFacultad.clave_carrera = @clave_carrera) AND " +
                              "             (dbo.AlumnosDatosFacultad.clave_plan_estudios = @clave_plan_estudios) AND (dbo.AlumnosDatosFacultad.generacion = @generacion) ";
            DataTable consulta_datos = new DataTable();
            // Filters by student, career, plan and generation, so several rows can only come from
            // duplicate data; only the first row is used.
            consultaDatos(ref consulta_datos, consulta,
                          new SqlParameter("@clave_unica", CLAVE_UNICA),
                          new SqlParameter("@clave_carrera", CLAVE_CARRERA),
                          new SqlParameter("@clave_plan_estudios", CLAVE_PLAN_ESTUDIOS),
                          new SqlParameter("@generacion", GENERACION));
            // With no row the method still returns true, leaving both progress fields at their
            // single-space default.
            if (consulta_datos.Rows.Count > 0)
            {
                // Calculo porcentaje:
                decimal materias_aprobadas = (consulta_datos.Rows[0]["id_modalidad_planestudios"].ToString() == "1") ? Convert.ToInt32(consulta_datos.Rows[0]["creditos_aprobados"].ToString()) : Convert.ToInt32(consulta_datos.Rows[0]["materias_aprobadas"].ToString());
                // A TotalCreditos of zero or a non-numeric value raises an exception here, and the
                // catch turns it into "0%".
                try
                {
                    // Dividing a decimal keeps the fraction, and the cast to int truncates. For
                    // example, 150 approved out of 400 gives 0.375 × 100 = 37.5, which becomes
                    // "37%". An integer division would have produced 0.
                    PORCENTAJE_AVANCE = ((int)(materias_aprobadas / Convert.ToInt32(consulta_datos.Rows[0]["TotalCreditos"].ToString()) * 100)).ToString() + "%";
                }
                catch
                {
                    PORCENTAJE_AVANCE = "0%";
                }
                // Matches the branch used for the numerator: modality "1" is measured in credits,
                // and any other modality in subjects.
                CREDITOS_REQUERIDOS = (consulta_datos.Rows[0]["id_modalidad_planestudios"].ToString() == "1") ? "de los créditos totales" : "de las materias totales";
            }
            // 
            return true;
        }

        /// <summary>
        /// Loads the current semester, approved subject count and administrative status for the
        /// student's exact career record. It then takes the general average from CAL_ALU_DAT_FAC,
        /// so it must run after that object has calculated.
        /// </summary>
        private bool cargaDatos_Alumno()
        {
            // Consulta datos del alumno para la constancia.
            string consulta = " SELECT dbo.AlumnosDatosFacultad.semestre_actual, dbo.AlumnosDatosFacultad.materias_aprobadas,  dbo.Estatus.nombre AS estatus " +
                              " FROM   dbo.AlumnosDatosFacultad INNER JOIN " +
                              "         dbo.AlumnosCarreras ON dbo.AlumnosDatosFacultad.clave_unica = dbo.AlumnosCarreras.clave_unica AND " +
                              "         dbo.AlumnosDatosFacultad.clave_carrera = dbo.AlumnosCarreras.clave_carrera AND " +
                              "         dbo.AlumnosDatosFacultad.clave_plan_estudios = dbo.AlumnosCarreras.clave_plan_estudios AND " +
                              "          dbo.AlumnosDatosFacultad.generacion = dbo.AlumnosCarreras.generacion INNER JOIN " +
                              "         dbo.Estatus ON dbo.AlumnosCarreras.clave_estatus = dbo.Estatus.clave_estatus " +
                              " WHERE  (dbo.AlumnosCarreras.clave_unica = @clave_unica) AND (dbo.AlumnosCarreras.generacion = @generacion) AND " +
                              "         (dbo.AlumnosCarreras.clave_carrera = @clave_carrera) AND (dbo.AlumnosCarreras.clave_plan_estudios = @clave_plan_estudios) AND " +
                              "         (dbo.AlumnosCarreras.Clave_area_especializacion = @clave_area_especializacion) ";
            DataTable consulta_datos = new DataTable();
            // The area-of-specialization filter makes this stricter than the progress query. A
            // student whose career row has a different area gets no row and the certificate stops.
            consultaDatos(ref consulta_datos, consulta,
                          new SqlParameter("@clave_unica", CLAVE_UNICA),
                          new SqlParameter("@generacion", GENERACION),
                          new SqlParameter("@clave_carrera", CLAVE_CARRERA),
                          new SqlParameter("@clave_plan_estudios", CLAVE_PLAN_ESTUDIOS),
                          new SqlParameter("@clave_area_especializacion", CLAVE_AREA_ESPECIALIZACION));
            // Only the first row is used if several match.
            if (consulta_datos.Rows.Count > 0)
            {
                // Se encontraron datos.
                int semestre_actual = Convert.ToInt32(consulta_datos.Rows[0]["semestre_actual"].ToString());
                // A zero or negative semester is only reported; the certificate continues. Zero
                // maps to "Semestre Curso Básico" and a negative value to an empty semester name.
                if (semestre_actual <= 0) MessageBox.Show("No se ha podido determinar si el cálculo del SEMESTRE ACTUAL del alumno es correcto. Favor de revisar.", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Appends the special-course suffix, so semester 5 for a student enrolled in a
                // summer course reads "Quinto Semestre (CURSO DE VERANO)".
                SEMESTRE_CURSA_ACTUAL = semestreEnLetra(semestre_actual) + CICLO_ESPECIAL_CURSANDO;
                MATERIAS_APROBADAS = consulta_datos.Rows[0]["materias_aprobadas"].ToString();
                // Trimmed so the gender replacements below match the whole status text.
                GENERO_ESTATUS_ADMIN = consulta_datos.Rows[0]["estatus"].ToString().Trim();
                // Only "F" switches to feminine forms. The replacements are case-sensitive, so
                // only "INSCRITO" has an uppercase variant handled.
                if (SEXO == "F")
                {
                    GENERO_ESTATUS_ADMIN = GENERO_ESTATUS_ADMIN.Replace("Inscrito", "Inscrita").Replace("INSCRITO", "INSCRITA").Replace("Graduado", "Graduada").Replace("Egresado", "Egresada").Replace("Titulado", "Titulada");
                }
            }
            else
            {
                MessageBox.Show("No se han encontrado datos completos del alumno", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            // Runs after the row was found, so a missing student record never reaches the average
            // calculation.
            PROMEDIO_GENERAL = CAL_ALU_DAT_FAC.calculaPromedioGeneral();
            return true;
        }

        /// <summary>
        /// Ensures a decimal point and appends the whole-number part in Spanish words. For example,
        /// "8" becomes "8.0 (ocho.0)" and "9.5" becomes "9.5 (nueve.5)". "10" is the only value
        /// left without a point, so it comes back unchanged.
        /// </summary>
        private string formateaPromedio(string promedio)
        {
            // Elimino espacios en blanco.
            promedio = promedio.Trim();
            // Valido que contenga el punto entre enteros y decimales. Siempre se mostraran los décimos,
            // por ningún motivo se ocultarán cuando se expresen estos en 0.
            if (!promedio.Contains(".") && promedio != "10") promedio += ".0";
            // An input such as "10" skipped the ".0" step above and therefore has no point, so it
            // is returned as is.
            if (promedio.Contains("."))
            {
                // Only the first two pieces are read. "8.5.1" would yield "8.5.1 (ocho.5)".
                string[] norma = promedio.Split('.');
                // Si se tienen los datos completos.
                if ((norma[0] != "") && (norma[1] != ""))
                {
                    int entero_norma = -1;
                    try
                    {
                        // A non-numeric whole part fails here and becomes -1, which skips the
                        // wording and returns the trimmed text.
                        entero_norma = Convert.ToInt32(norma[0]);
                    }
                    catch
                    {
                        entero_norma = -1;
                    }
                    if (entero_norma >= 0)
                    {
                        // Only 0 through 10 have words. An average of 11 or more passes through
                        // with a point but no parenthesised words.
                        switch (entero_norma)
                        {
                            case 0:
                                promedio = promedio + " (cero." + norma[1] + ")";
                                break;
                            case 1:
                                promedio = promedio + " (uno." + norma[1] + ")";
                                break;
                            case 2:
                                promedio = promedio + " (dos." + norma[1] + ")";
                                break;
                            case 3:
                                promedio = promedio + " (tres." + norma[1] + ")";
                                break;
                            case 4:
                                promedio = promedio + " (cuatro." + norma[1] + ")";
                                break;
                            case 5:
                                promedio = promedio + " (cinco." + norma[1] + ")";
                                break;
                            case 6:
                                promedio = promedio + " (seis." + norma[1] + ")";
                                break;
                            case 7:
                                promedio = promedio + " (siete." + norma[1] + ")";
                                break;
                            case 8:
                                promedio = promedio + " (ocho." + norma[1] + ")";
                                break;
                            case 9:
                                promedio = promedio + " (nueve." + norma[1] + ")";
                                break;
                            case 10:
                                promedio = promedio + " (diez." + norma[1] + ")";
                                break;
                        }
                    }
                }
            }
            return promedio;
        }

        /// <summary>
        /// Maps a semester number to its Spanish name. Values outside 0–15 return an empty string,
        /// so the certificate would show only the special-course suffix, if any.
        /// </summary>
        private string semestreEnLetra(int semestre)
        {
            // Función que devuelve la equivalencia entre un numeral y el semestre
            // expresado en letra correspondiente al numeral.
            if (semestre == 0) return "Semestre Curso Básico";
            else if (semestre == 1) return "Primer Semestre";
            else if (semestre == 2) return "Segundo Semestre";
            else if (semestre == 3) return "Tercer Semestre";
            else if (semestre == 4) return "Cuarto Semestre";
            else if (semestre == 5) return "Quinto Semestre";
            else if (semestre == 6) return "Sexto Semestre";
            else if (semestre == 7) return "Séptimo Semestre";
            else if (semestre == 8) return "Octavo Semestre";
            else if (semestre == 9 && ID_DEPENDENCIA == "015") return "Servicio Social (Noveno Semestre)";
            else if (semestre == 9) return "Noveno Semestre";
            else if (semestre == 10 && ID_DEPENDENCIA == "015") return "Trabajo Recepcional (Décimo Semestre)";
            else if (semestre == 10) return "Décimo Semestre";
            else if (semestre == 11) return "Onceavo Semestre";
            else if (semestre == 12) return "Doceavo Semestre";
            else if (semestre == 13) return "Treceavo Semestre";
            else if (semestre == 14) return "Catorceavo Semestre";
            else if (semestre == 15) return "Quinceavo Semestre";
            else return "";
        }

        /// <summary>
        /// Finds today's holders of the one or two signing posts for this certificate and formats
        /// their post and name for the report. Both posts come back in one query and are then
        /// separated in memory by post id.
        /// </summary>
        private bool cargaDatosBase_Autoridades()
        {
            // Carga autoridades que firman cada constancia.
            Autoridades autoridades = new Autoridades(CADENA_CONEXION, CLAVE_UNICA.ToString(), CLAVE_CARRERA, CLAVE_PLAN_ESTUDIOS.ToString(), GENERACION.ToString(), CARRERA_ACTIVA.ToString());
            // Obtengo clave de autoridades
            string primera = autoridades.obtenAutoridadQueFirma(ID_CONSTANCIA, "1", "9");
            // A result of "0" means the certificate has no second signer; the second block below
            // is skipped in that case.
            string posterior = autoridades.obtenAutoridadQueFirma(ID_CONSTANCIA, "2", "0");
            // Obtengo datos de autoridades
            string consulta = "" +
            " SELECT    dbo.AutoridadesCargos.id_autoridad_cargo, dbo.AutoridadesCargos.nombre_autoridad_cargo, dbo.AutoridadesXCargos.rpe_profesor, " +
            "           dbo.Profesores.nombre + ' ' + dbo.Profesores.apellido_paterno + ' ' + dbo.Profesores.apellido_materno AS nombre, dbo.Profesores.abreviatura, " +
            "           dbo.Profesores.sexo " +
            " FROM      dbo.AutoridadesXCargos INNER JOIN " +
            "           dbo.AutoridadesCargos ON dbo.AutoridadesXCargos.id_autoridad_cargo = dbo.AutoridadesCargos.id_autoridad_cargo INNER JOIN " +
            "           dbo.Profesores ON dbo.AutoridadesXCargos.rpe_profesor = dbo.Profesores.rpe_profesor " +
            " WHERE     (CONVERT(VARCHAR, dbo.AutoridadesXCargos.fecha_inicio, 111) <= CONVERT(VARCHAR, GETDATE(), 111)) AND (CONVERT(VARCHAR, " +
            "           dbo.AutoridadesXCargos.fecha_termino, 111) >= CONVERT(VARCHAR, GETDATE(), 111)) AND (dbo.AutoridadesCargos.id_autoridad_cargo = @primera OR " +
            "           dbo.AutoridadesCargos.id_autoridad_cargo = @posterior) ";
            DataTable datos_por_id = new DataTable();
            consultaDatos(ref datos_por_id, consulta,
                          new SqlParameter("@primera", primera),
                          new SqlParameter("@posterior", posterior));
            // When consultaDatos failed, the table has no columns and Select on a missing column
            // would throw. The Contains check turns that case into "no authority found". The id is
            // inserted into the filter text as given.
            DataRow[] filas_unica = datos_por_id.Columns.Contains("id_autoridad_cargo") ? datos_por_id.Select("id_autoridad_cargo = " + primera + " ") : new DataRow[0];
            if (filas_unica.Length > 0)
            {
                // Se tienen autoridad para Constancias de las que Firma Estudiantes.
                CARGO_AUTORIDAD1 = filas_unica[0]["nombre_autoridad_cargo"].ToString().Trim().ToUpper();
                // Only SECRETARIO is switched for a female first signer, unlike the wider list
                // used for the second signer.
                if (filas_unica[0]["sexo"].ToString().ToUpper() == "F") CARGO_AUTORIDAD1 = CARGO_AUTORIDAD1.Replace("SECRETARIO", "SECRETARIA");
                NOMBRE_AUTORIDAD1 = filas_unica[0]["nombre"].ToString().Trim().ToUpper();
                string abreviatura = filas_unica[0]["abreviatura"].ToString().Trim().ToUpper();
                // The first signer's abbreviation goes in front of the name, while the second
                // signer's goes after it following a comma.
                if (abreviatura != "") NOMBRE_AUTORIDAD1 = abreviatura + " " + NOMBRE_AUTORIDAD1;
                System.Globalization.CultureInfo miCultura = System.Threading.Thread.CurrentThread.CurrentCulture;
                System.Globalization.TextInfo miTextInfo = miCultura.TextInfo;
                // Lowercased first because ToTitleCase leaves all-uppercase words untouched. This
                // way every word, including the abbreviation, ends up with only its first letter
                // capitalised, following the current thread culture's rules.
                NOMBRE_AUTORIDAD1 = NOMBRE_AUTORIDAD1.ToLower();
                NOMBRE_AUTORIDAD1 = miTextInfo.ToTitleCase(NOMBRE_AUTORIDAD1);
                GENERO_EL_QUE_SUSCRIBE = (filas_unica[0]["sexo"].ToString().ToUpper() == "F") ? "LA QUE SUSCRIBE" : "EL QUE SUSCRIBE";
            }
            else
            {
                // No se encontraron las autoridades.
                DataTable cargo_vacio = new DataTable();
                // Fetches only the post's name for the error text. If even that is missing, the
                // message falls back to "cargo" followed by the id.
                consultaDatos(ref cargo_vacio, "SELECT nombre_autoridad_cargo FROM dbo.AutoridadesCargos WHERE(id_autoridad_cargo = @id_autoridad_cargo)",
                              new SqlParameter("@id_autoridad_cargo", primera));
                MessageBox.Show("No se encontró la información del " + (cargo_vacio.Rows.Count > 0 ? cargo_vacio.Rows[0]["nombre_autoridad_cargo"].ToString() : "cargo " + primera) + ".", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            // Obtengo datos de posterior solo si es diferente de 0.
            if (posterior != "0")
            {
                // Reuses the same result table. It has columns here, because the first signer was
                // found in it.
                filas_unica = datos_por_id.Select("id_autoridad_cargo = " + posterior);
                if (filas_unica.Length > 0)
                {
                    // Se tienen autoridad para Constancias pero no de las que Firma Estudiantes.
                    CARGO_AUTORIDAD2 = filas_unica[0]["nombre_autoridad_cargo"].ToString().Trim().ToUpper();
                    if (filas_unica[0]["sexo"].ToString().ToUpper() == "F") CARGO_AUTORIDAD2 = CARGO_AUTORIDAD2.Replace("SECRETARIO", "SECRETARIA").Replace("JEFE", "JEFA").Replace("DIRECTOR", "DIRECTORA").Replace("COORDINADOR", "COORDINADORA").Replace("ADMINISTRADOR", "ADMINISTRADORA");
                    NOMBRE_AUTORIDAD2 = filas_unica[0]["nombre"].ToString().Trim().ToUpper();
                    string abreviatura = filas_unica[0]["abreviatura"].ToString().Trim().ToUpper();
                    if (abreviatura != "") NOMBRE_AUTORIDAD2 = NOMBRE_AUTORIDAD2 + ", " + abreviatura;
                    System.Globalization.CultureInfo miCultura = System.Threading.Thread.CurrentThread.CurrentCulture;
                    System.Globalization.TextInfo miTextInfo = miCultura.TextInfo;
                    NOMBRE_AUTORIDAD2 = NOMBRE_AUTORIDAD2.ToLower();
                    NOMBRE_AUTORIDAD2 = miTextInfo.ToTitleCase(NOMBRE_AUTORIDAD2);
                }
                else
                {
                    // No se encontraron las autoridades.
                    DataTable cargo_vacio = new DataTable();
                    consultaDatos(ref cargo_vacio, "SELECT nombre_autoridad_cargo FROM dbo.AutoridadesCargos WHERE(id_autoridad_cargo = @id_autoridad_cargo)",
                                  new SqlParameter("@id_autoridad_cargo", posterior));
                    MessageBox.Show("No se encontró la información del " + (cargo_vacio.Rows.Count > 0 ? cargo_vacio.Rows[0]["nombre_autoridad_cargo"].ToString() : "cargo " + posterior) + ".", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            // Carga correcta.
            return true;
        }

        /// <summary>
        /// Works out which school cycle and period the student is in today and formats that
        /// period's start and end dates. The special-course suffix is set on the way, so this must
        /// run before cargaDatos_Alumno.
        /// </summary>
        private bool cargaDatosBase_Ciclos()
        {
            // Carga ciclo actual y ciclo activo actual.
            // Obtengo el periodo especial actual.
            string consulta_periodo = " SELECT      TOP (100) PERCENT lema_semestre, clave_ciclo_escolar, periodo, CONVERT(VARCHAR, fin_cursos, 103) AS fin_cursos, CONVERT(VARCHAR, inicio_cursos, 103) AS inicio_cursos, " +
                                      "              CONVERT(varchar, inicio_periodo_vacacional_fin_cursos, 103) AS inicio_periodo_vacacional, CONVERT(varchar, fin_periodo_vacacional_fin_cursos, 103) AS fin_periodo_vacacional " +
                                      " FROM        dbo.CiclosEscolares " +
                                      " WHERE       (CONVERT(VARCHAR, inicio_cursos, 111) <= CONVERT(VARCHAR, GETDATE(), 111)) AND (CONVERT(VARCHAR, fin_periodo_vacacional_fin_cursos, 111) >= CONVERT(VARCHAR, GETDATE(), 111)) " +
                                      " ORDER BY    REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(periodo, 'VE', 'A'), 'IV', 'A'), 'S1', 'B'), 'S2', 'B'), 'AN', 'B') ";
            DataTable tabla_periodo = new DataTable();
            // No parameters are needed because the server's GETDATE decides which periods are
            // current.
            consultaDatos(ref tabla_periodo, consulta_periodo);
            if (tabla_periodo.Rows.Count > 0)
            {
                // Puede haber dos periodos al mismo tiempo en ejecución. Se ordenan de tal manera que el especial estará en [0], 
                // se toma este especial para fechas y si no, se usan semestrales.
                LEMA_SEMESTRE = tabla_periodo.Rows[0]["lema_semestre"].ToString().Trim();
                CLAVE_CICLO_ESCOLAR_ESP = tabla_periodo.Rows[0]["clave_ciclo_escolar"].ToString().Trim();
                PERIODO_ESP = tabla_periodo.Rows[0]["periodo"].ToString().Trim();
                INICIO_SEMESTRE_ESP = formateaFecha_Media(tabla_periodo.Rows[0]["inicio_cursos"].ToString().Trim());
                TERMINO_SEMESTRE_ESP = formateaFecha_Media(tabla_periodo.Rows[0]["fin_cursos"].ToString().Trim());
                // Must follow the two assignments above, because obtenCicloEspecialCursando reads
                // PERIODO_ESP and CLAVE_CICLO_ESCOLAR_ESP.
                CICLO_ESPECIAL_CURSANDO = obtenCicloEspecialCursando();
                // Dependiendo del valor de CICLO_ESPECIAL_CURSANDO (si estoy cursando un ciclo especial), son los valores a tomar
                // en el periodo actual.
                if (CICLO_ESPECIAL_CURSANDO != "")
                {
                    // Curso especial.
                    CLAVE_CICLO_ESCOLAR_ACT = CLAVE_CICLO_ESCOLAR_ESP;
                    // The student is enrolled in the special period, so its key and period are
                    // used unchanged.
                    PERIODO_ACT = PERIODO_ESP;
                }
                else
                {
                    // Curso normal.
                    CLAVE_CICLO_ESCOLAR_ACT = CLAVE_CICLO_ESCOLAR_ESP;
                    // A student not enrolled in the running special course is placed in the
                    // regular semester of the same cycle key. A regular period passes through
                    // unchanged.
                    PERIODO_ACT = (PERIODO_ESP == "IV") ? "S1" : ((PERIODO_ESP == "VE") ? "S2" : PERIODO_ESP);  // IV va con S1, VE con S2.
                }
            }
            else
            {
                MessageBox.Show("No se han encontrado datos del Ciclo Escolar actual", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            // Obtener fechas si fue especial o normal cursado actual. Actual deberá ser basado en los periodos escolares.
            string consulta_periodo_b = " SELECT      TOP (100) PERCENT clave_ciclo_escolar, periodo, CONVERT(VARCHAR, inicio_cursos, 103) AS inicio_cursos, CONVERT(VARCHAR, fin_cursos, 103) AS fin_cursos, CONVERT(VARCHAR, inicio_periodo_vacacional_fin_cursos, 103) AS inicio_periodo_vacacional, " +
                                        "              CONVERT(VARCHAR, fin_periodo_vacacional_fin_cursos, 103) AS fin_periodo_vacacional" +
                                        " FROM        dbo.CiclosEscolares " +
                                        " WHERE       clave_ciclo_escolar + periodo = @ciclo_periodo ";
            DataTable tabla_periodo_b = new DataTable();
            consultaDatos(ref tabla_periodo_b, consulta_periodo_b,
                          new SqlParameter("@ciclo_periodo", CLAVE_CICLO_ESCOLAR_ACT + PERIODO_ACT));
            // Only the first matching row is used. Dates arrive as dd/mm/yyyy (style 103) for
            // formateaFecha_Media.
            if (tabla_periodo_b.Rows.Count > 0)
            {
                // Se obtuvieron fechas de curso actual.
                INICIO_SEMESTRE_ACT = formateaFecha_Media(tabla_periodo_b.Rows[0]["inicio_cursos"].ToString());
                TERMINO_SEMESTRE_ACT = formateaFecha_Media(tabla_periodo_b.Rows[0]["fin_cursos"].ToString());
            }
            else
            {
                MessageBox.Show("No se han encontrado datos de los Ciclos Escolares necesarios", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns a suffix only when the current special period is winter (IV) or summer (VE) and
        /// the student has an enrolment row in it. Otherwise, including on a failed query, it
        /// returns an empty string.
        /// </summary>
        private string obtenCicloEspecialCursando()
        {
            // Obtengo clave de ciclo de especial y su periodo (IV o VE) de alumno inscrito.
            if (PERIODO_ESP == "IV" || PERIODO_ESP == "VE")
            {
                string consulta = " SELECT    TOP (1) clave_unica, clave_ciclo_escolar, periodo " +
                                  " FROM      dbo.AlumnosInscripciones " +
                                  " WHERE     (clave_ciclo_escolar = @clave_ciclo_escolar) AND (periodo = @periodo) AND (clave_unica = @clave_unica) ";
                DataTable tabla = new DataTable();
                consultaDatos(ref tabla, consulta,
                              new SqlParameter("@clave_ciclo_escolar", CLAVE_CICLO_ESCOLAR_ESP),
                              new SqlParameter("@periodo", PERIODO_ESP),
                              new SqlParameter("@clave_unica", CLAVE_UNICA));
                if (tabla.Rows.Count > 0)
                {
                    if (PERIODO_ESP == "IV") return " (CURSO DE INVIERNO)";
                    else return " (CURSO DE VERANO)";
                }
            }
            // Regular periods never query enrolment; they fall through to the empty suffix.
            return "";
        }

        /// <summary>
        /// Reads the single faculty record that every later step depends on. Only the first row is
        /// used, and the current date is taken from the database server rather than from this
        /// machine.
        /// </summary>
        private bool cargaDatosBase_Facultad()
        {
            // Carga datos del registro base.
            string consulta = " SELECT    id_dependencia, nombre, lema_facultad, clave_facultad, CONVERT(VARCHAR, GETDATE(), 103) AS fecha_actual " +
                              " FROM      dbo.Facultad ";
            DataTable consulta_datos = new DataTable();
            consultaDatos(ref consulta_datos, consulta);
            if (consulta_datos.Rows.Count > 0)
            {
                // Se encontraron datos.
                ID_DEPENDENCIA = consulta_datos.Rows[0]["id_dependencia"].ToString().Trim().ToUpper().Replace('-', ' ');
                NOMBRE_FACULTAD = consulta_datos.Rows[0]["nombre"].ToString().Trim().ToUpper();
                CLAVE_SEP = consulta_datos.Rows[0]["clave_facultad"].ToString().Trim().ToUpper();
                LEMA_FACULTAD = consulta_datos.Rows[0]["lema_facultad"].ToString().Trim().ToUpper();
                FECHA_ACTUAL = formateaFecha_Media(consulta_datos.Rows[0]["fecha_actual"].ToString().Trim().ToUpper());
            }
            else
            {
                MessageBox.Show("No se han encontrado datos de la Facultad", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Turns dd/mm/yyyy text into Spanish medium form. For example, "dd/03/yyyy" becomes "dd de
        /// Marzo del yyyy".
        /// </summary>
        private string formateaFecha_Media(string corta)
        {
            // Convertir fechas a un formato Medio de Presentación.
            string media = "";
            // Empty input returns empty without attempting a split.
            if (corta == "") return media;
            // Ahora lo realizo.
            try
            {
                string[] fec = corta.Split('/');
                string mes = "";
                // A non-numeric month throws and the catch returns an empty string. A number
                // outside 1–12 leaves the month name blank but still builds the rest of the text.
                switch (Convert.ToInt32(fec[1]))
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
                    default: break;
                }
                // Input with fewer than three slash-separated parts fails on this index, and the
                // catch below returns an empty string.
                media = fec[0] + " de " + mes + " del " + fec[2];
            }
            catch
            {
                media = "";
            }
            return media;
        }

        private void consultaDatos(ref DataTable consulta, string txt_consulta, params SqlParameter[] parametros)
        {
            // Consulta datos con el texto pasado y los pone en el datable consulta.
            try
            {
                // Any failure, including a bad connection string or query, is shown and the caller
                // receives a new empty table, which is why the parameter is passed by ref. Callers
                // then read the failed query as one with no rows. Each
                // SqlParameter is attached to this command, so callers create new ones for every
                // call.
                SqlDataAdapter dataAdapter = new SqlDataAdapter(txt_consulta, CADENA_CONEXION);
                // An empty params array adds nothing, so the same method serves queries without
                // parameters.
                dataAdapter.SelectCommand.Parameters.AddRange(parametros);
                // Given only a connection string, the adapter opens the connection for this call
                // and closes it again. Rows are added to whatever table the caller passed in.
                dataAdapter.Fill(consulta);
            }
            catch (Exception ex)
            {
                // No se pudo ir a la base de datos.
                MessageBox.Show("No se ha podido consultar la base de datos\r\n\r\n" + ex.Message, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                consulta = new DataTable();
            }
        }

        /// <summary>
        /// Loads the certificate template, hands it the connection details and copies every
        /// collected field into the report parameters before the viewer shows it. It runs only
        /// after all loaders succeeded.
        /// </summary>
        private void reporte()
        {
            // Prepara, configura e inicializa el reporte a trabajar.
            ReportDocument crystalReport = new ReportDocument();
            // The engine's job for this document is released when the form closes.
            FormClosed += (emisor, args) => { crystalReport.Close(); crystalReport.Dispose(); };
            // The .rpt file is looked up beside the executable, whatever the working directory.
            crystalReport.Load(Application.StartupPath + "\\Constancia_BecaTitulacion.rpt");
            // Called before any parameter is set, with the same connection string as the queries
            // and the "dbo" owner name.
            CrystalDbCambio.ApplyLogonFromConnectionString(crystalReport, CADENA_CONEXION, "dbo", true);
            // Asigno los datos al reporte.
            crystalReport.SetParameterValue("@ID_DEPENDENCIA", ID_DEPENDENCIA);
            crystalReport.SetParameterValue("@NOMBRE_FACULTAD", NOMBRE_FACULTAD);
            crystalReport.SetParameterValue("@CLAVE_SEP", CLAVE_SEP);
            crystalReport.SetParameterValue("@CARGO_AUTORIDAD1", CARGO_AUTORIDAD1);
            crystalReport.SetParameterValue("@NOMBRE_AUTORIDAD1", NOMBRE_AUTORIDAD1);
            crystalReport.SetParameterValue("@GENERO_EL_QUE_SUSCRIBE", GENERO_EL_QUE_SUSCRIBE);
            crystalReport.SetParameterValue("@LEMA_FACULTAD", LEMA_FACULTAD);
            crystalReport.SetParameterValue("@LEMA_SEMESTRE", LEMA_SEMESTRE);
            crystalReport.SetParameterValue("@NO_RECIBO", NO_RECIBO);
            crystalReport.SetParameterValue("@NOMBRE_ALUMNO", NOMBRE_ALUMNO);
            crystalReport.SetParameterValue("@GENERO_ALUMNO", GENERO_ALUMNO);
            crystalReport.SetParameterValue("@GENERO_ESTATUS_ADMIN", GENERO_ESTATUS_ADMIN);
            // Passed as the numeric student key rather than as text, unlike most other parameters.
            crystalReport.SetParameterValue("@CLAVE_UNICA", CLAVE_UNICA);
            crystalReport.SetParameterValue("@PROMEDIO_GENERAL", PROMEDIO_GENERAL);
            crystalReport.SetParameterValue("@CURP", CURP);
            crystalReport.SetParameterValue("@FECHA_ACTUAL", FECHA_ACTUAL);
            crystalReport.SetParameterValue("@SEMESTRE_CURSA_ACTUAL", SEMESTRE_CURSA_ACTUAL);
            crystalReport.SetParameterValue("@INICIO_SEM_ACT", INICIO_SEMESTRE_ACT);
            crystalReport.SetParameterValue("@TERMINO_SEM_ACT", TERMINO_SEMESTRE_ACT);
            crystalReport.SetParameterValue("@CLAVE_CICLO_ESCOLAR_ACT", CLAVE_CICLO_ESCOLAR_ACT);
            crystalReport.SetParameterValue("@CARRERA", NOMBRE_CARRERA);
            crystalReport.SetParameterValue("@MATERIAS_APROBADAS", MATERIAS_APROBADAS);
            crystalReport.SetParameterValue("@PLAN_ESTUDIOS", CLAVE_PLAN_ESTUDIOS);
            // Drops the first two characters, so a four-digit generation keeps only its last two
            // digits.
            crystalReport.SetParameterValue("@GENERACION", GENERACION.ToString().Substring(2));
            crystalReport.SetParameterValue("@GENERO_CONDICION_ACADEMICA", GENERO_CONDICION_ACADEMICA);
            crystalReport.SetParameterValue("@CREDITOS_REQUERIDOS", CREDITOS_REQUERIDOS);
            crystalReport.SetParameterValue("@PORCENTAJE_AVANCE", PORCENTAJE_AVANCE);
            // Assigning the source makes the viewer render the report; the zoom is then fixed at
            // 100 percent.
            crystalReportViewerTitulacion.ReportSource = crystalReport;
            crystalReportViewerTitulacion.Zoom(100);
        }
    }
}
