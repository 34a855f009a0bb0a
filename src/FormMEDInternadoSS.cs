/*
 * Builds and shows one certificate for a single student, either the internship one or the social
 * service one depending on MODO. The constructor stores the caller's values and derives gendered
 * wording from SEXO. On Load, a 20 ms timer fires once, so the form is already visible with the
 * waiting image covering the viewer while constancia() runs its loading steps in order. Each step
 * stores its results in the form's string fields, and the first step that returns false stops the
 * chain and closes the form. reporte() then copies those fields into a Crystal Reports document
 * and shows it in the viewer.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Security.Principal;
using System.Threading;
using System.Windows.Forms;
using System.DirectoryServices;

using CrystalDecisions.CrystalReports.Engine;

namespace Constancias_SIAE
{
    public partial class FormMEDInternadoSS : Form
    {
        /// <summary>
        /// Sent to Autoridades.obtenAutoridadQueFirma to pick which authority signs this
        /// certificate.
        /// </summary>
        private string ID_CONSTANCIA = "13";
        //
        // Variables que se inicializan por parámetros
        //
        private string CADENA_CONEXION = "";
        /// <summary>
        /// Left empty by the constructor and filled by cargaDatosBase_Facultad. It must be filled
        /// before CalculaAlumnoDatosFacultad is built in constancia().
        /// </summary>
        private string ID_DEPENDENCIA = "";
        /// <summary>
        /// Only the exact value "internado" selects the internship texts, columns and report file.
        /// Any other value, including null, gives the social service variant.
        /// </summary>
        private string MODO = "";
        private Int64 CLAVE_UNICA = 0;
        private string CLAVE_CARRERA = "";
        private decimal CLAVE_PLAN_ESTUDIOS = 0;
        private decimal CLAVE_AREA_ESPECIALIZACION = 0;
        private int GENERACION = 0;
        /// <summary>
        /// Kept only to be passed as text to Autoridades.
        /// </summary>
        private decimal CARRERA_ACTIVA = 1;
        private Int16 CLAVE_ESTATUS = 0;
        private string SEXO = " ";
        private string NOMBRE_ALUMNO = " ";
        private string APELLIDOS_ALUMNO = " ";
        private string NOMBRE_CARRERA = " ";
        //
        // Variables que heredan el valor por inicialización
        //
        private string GENERO_AUTORIDAD_EL = " ";
        private string CARGO_AUTORIDAD = " ";
        private string NOMBRE_AUTORIDAD = " ";
        private string NOMBRE_FACULTAD = " ";
        private string GENERO_EL_ALUMNO1 = " ";
        private string GENERO_EL_ALUMNO2 = " ";
        private string GENERACION_CORTA = " ";
        private string MAYOR_PROGRESO = " ";
        private string ORDEN = " ";
        private string PROMEDIO_GENERAL = " ";
        private string GENERO_ASIGNADO = " ";
        private string ANO_INICIO = " ";
        private string ANO_TERMINO = " ";
        private string PLAZA = " ";
        private string LEMA_FACULTAD = " ";
        private string FECHA_ACTUAL = " ";
        private string CARGO_AUTORIDAD1 = " ";
        private string NOMBRE_AUTORIDAD1 = " ";
        private string CC1 = " ";
        private string CC2 = " ";
        private string CC3 = " ";
        private string QUIEN_ELABORO = " ";
        private string N_GEN = " ";
        private string DONDE_REALIZA_SERVICIO = " ";
        /// <summary>
        /// Any of these fields that no step fills keeps the single space it starts with, and that
        /// space is what reaches the report. reporte() also treats a single space in CC1–CC3 as "no
        /// comment line".
        /// </summary>
        private string GENERO_EL_PASANTE_DE = " ";
        // Clase para el cálculo de datos de la Facultad
        private CalculaAlumnoDatosFacultad CAL_ALU_DAT_FAC = null;

        /// <summary>
        /// Stores the parameters and derives text from them before InitializeComponent. None of
        /// this work touches controls, so building the controls last is harmless.
        /// </summary>
        public FormMEDInternadoSS(string cadena_conexion, string modo, Int64 clave_unica, string clave_carrera, decimal clave_plan_estudios, decimal clave_area_especializacion, int generacion, decimal carrera_activa, string sexo, string nombre_alumno, string apellidos_alumno, string nombre_carrera, Int16 clave_estatus)
        {
            CADENA_CONEXION = cadena_conexion;
            MODO = modo;
            CLAVE_UNICA = clave_unica;
            CLAVE_CARRERA = clave_carrera;
            CLAVE_PLAN_ESTUDIOS = clave_plan_estudios;
            CLAVE_AREA_ESPECIALIZACION = clave_area_especializacion;
            GENERACION = generacion;
            CARRERA_ACTIVA = carrera_activa;
            CLAVE_ESTATUS = clave_estatus;
            SEXO = sexo;
            NOMBRE_ALUMNO = nombre_alumno;
            APELLIDOS_ALUMNO = apellidos_alumno;
            NOMBRE_CARRERA = nombre_carrera;

            //Genera la cadena de la generación
            try
            {
                // Keeps everything after the first two digits; for example, generation 2015
                // becomes "15". A number of one digit makes Substring throw, and the catch then
                // leaves a single space.
                GENERACION_CORTA = GENERACION.ToString().Substring(2);
            }
            catch
            {
                GENERACION_CORTA = " ";
            }

            //Genero del Alumno y Pasante
            GENERO_EL_ALUMNO1 = ((SEXO == "M") ? "el alumno" : "la alumna");
            // Only SEXO equal to "M" gives the masculine wording. Null, lower-case "m" or any
            // other value gives the feminine one.
            GENERO_EL_ALUMNO2 = ((SEXO == "M") ? "El alumno" : "La alumna");
            GENERO_ASIGNADO = ((SEXO == "M") ? "asignado" : "asignada");
            GENERO_EL_PASANTE_DE = ((SEXO == "M") ? "el Pasante de Medicina" : "la Pasante de Medicina");

            InitializeComponent();
        }

        private void FormMEDInternado_Load(object sender, EventArgs e)
        {
            // Replaces the title set in the designer according to the mode.
            textBoxTUTULO.Text = ((MODO == "internado") ? "CONSTANCIA DE INTERNADO" : "CONSTANCIA DE SERVICIO SOCIAL");
            Opacity = 1;
            // The timer lets Load return so the form paints first; the data loading then runs on
            // the first Tick.
            timerInternado.Start();
        }

        private void timerInternado_Tick(object sender, EventArgs e)
        {
            // Stopping first makes the timer fire only once, even though constancia() opens
            // message boxes and a modal dialog.
            timerInternado.Stop();
            // On failure the form closes itself. The step that failed has usually already shown
            // its own error message.
            if (!constancia()) Close();
        }

        /// <summary>
        /// The title is a TextBox that can still get focus by clicking, so focus is passed on to
        /// the viewer instead of leaving a caret in the title.
        /// </summary>
        private void textBoxTUTULO_Enter(object sender, EventArgs e)
        {
            crystalReportViewerInternado.Focus();
        }

        /// <summary>
        /// The order matters. The faculty query supplies ID_DEPENDENCIA to
        /// CalculaAlumnoDatosFacultad, and cargaDatos_Alumno later calls calculaPromedioGeneral on
        /// that same instance. Any false return ends the chain before the report is built.
        /// </summary>
        private bool constancia()
        {
            if (!cargaDatosBase_Facultad()) return false;

            CAL_ALU_DAT_FAC = new CalculaAlumnoDatosFacultad(CADENA_CONEXION, CLAVE_UNICA, CLAVE_CARRERA, CLAVE_PLAN_ESTUDIOS.ToString(), CLAVE_AREA_ESPECIALIZACION.ToString(), GENERACION.ToString(), CLAVE_ESTATUS, ID_DEPENDENCIA);
            if (!CAL_ALU_DAT_FAC.calculaDatosFacultad()) return false;                

            if (!cargaDatosBase_Autoridades()) return false;
            if (!tomaQuienElaboro()) return false;

            if (!cargaDatos_Alumno()) return false;

            reporte();
            // The waiting picture has the same location and size as the viewer, so hiding it
            // reveals the report.
            pictureBoxEspera.Visible = false;

            return true;
        }

        /// <summary>
        /// Reads the student's assignment for the current mode and fills the order, plaza, dates,
        /// titular and comment fields. It returns false, after a message, when there is no row or
        /// the progress is too low.
        /// </summary>
        private bool cargaDatos_Alumno()
        {
            // The mode picks which order and total columns are read and which tipo_asignacion is
            // filtered: "I" for internship, otherwise "S".
            string campo_ordenN = ((MODO == "internado") ? "orden_internado" : "orden_ssocial");
            string campo_totalN = ((MODO == "internado") ? "total_internado" : "total_ssocial");
            string tipo_asignacion = ((MODO == "internado") ? "I" : "S");

            // The chosen columns are aliased as orden and total, so the code below reads them by
            // the same names in both modes. The ORDER BY key joins the ciclo with the period code
            // rewritten so that, within one ciclo, AN, S1, IV, S2 and VE sort in that order. DESC
            // puts the highest key in row 0, and only row 0 is read.
            string txt_consultaDatos = " SELECT   TOP (100) PERCENT dbo.AlumnosDatosFacultad.clave_unica, dbo.Alumnos_SS.clave_ciclo_escolar, dbo.Alumnos_SS.periodo, dbo.Alumnos_SS.tipo_asignacion,           dbo.AlumnosDatosFacultad.semestre_actual, dbo.PlanesEstudios.periodo_lectivo, dbo.AlumnosDatosFacultad." + campo_ordenN + " as orden,           dbo.AlumnosDatosFacultad." + campo_totalN + " as total, dbo.[Ssocial.Dependencia].TitularDependencia, dbo.[Ssocial.Dependencia].cargo_titular_dependencia, dbo.[Ssocial.Dependencia].NombreDependencia,           dbo.[Ssocial.CoordAreaDepto].NombreCoordAreaDepto, dbo.[Ssocial.Plaza].DescripcionProyecto, dbo.[Ssocial.Plaza].Area_Donde_Realiza_Servicio  FROM     dbo.AlumnosDatosFacultad INNER JOIN           dbo.PlanesEstudios ON dbo.AlumnosDatosFacultad.clave_plan_estudios = dbo.PlanesEstudios.clave_plan_estudios AND           dbo.AlumnosDatosFacultad.clave_carrera = dbo.PlanesEstudios.clave_carrera INNER JOIN           dbo.Alumnos_SS ON dbo.AlumnosDatosFacultad.clave_unica = dbo.Alumnos_SS.clave_unica INNER JOIN           dbo.[Ssocial.Dependencia] ON dbo.Alumnos_SS.plaza = dbo.[Ssocial.Dependencia].Id_tipoInstitucion AND           dbo.Alumnos_SS.institucion = dbo.[Ssocial.Dependencia].Id_Dependencia INNER JOIN           dbo.[Ssocial.Plaza] ON dbo.Alumnos_SS.id_plaza = dbo.[Ssocial.Plaza].Id_Plaza AND           dbo.[Ssocial.Dependencia].Id_tipoInstitucion = dbo.[Ssocial.Plaza].Id_tipoInstitucion AND           dbo.[Ssocial.Dependencia].Id_Dependencia = dbo.[Ssocial.Plaza].Id_Dependencia INNER JOIN           dbo.[Ssocial.CoordAreaDepto] ON dbo.[Ssocial.Dependencia].Id_tipoInstitucion = dbo.[Ssocial.CoordAreaDepto].Id_tipoInstitucion AND           dbo.[Ssocial.Dependencia].Id_Dependencia = dbo.[Ssocial.CoordAreaDepto].Id_Dependencia AND           dbo.[Ssocial.Plaza].Id_tipoInstitucion = dbo.[Ssocial.CoordAreaDepto].Id_tipoInstitucion AND           dbo.[Ssocial.Plaza].Id_Dependencia = dbo.[Ssocial.CoordAreaDepto].Id_Dependencia AND           dbo.[Ssocial.Plaza].Id_CoordAreaDepto = dbo.[Ssocial.CoordAreaDepto].Id_CoordAreaDepto  WHERE    (dbo.AlumnosDatosFacultad.clave_unica = " + CLAVE_UNICA.ToString() + ") AND (dbo.Alumnos_SS.tipo_asignacion = '" + tipo_asignacion + "')  ORDER BY dbo.Alumnos_SS.clave_ciclo_escolar + REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(dbo.Alumnos_SS.periodo, 'AN', 'A'), 'S1', 'B'), 'IV', 'C'), 'S2', 'D'), 'VE', 'E') DESC ";

            DataTable consulta = new DataTable();
            consultaDatos(ref consulta, txt_consultaDatos);

            if (consulta.Rows.Count > 0)
            {
                int semestre = 0;

                try
                {
                    // One is subtracted from semestre_actual. A value that is missing or not a
                    // number becomes 0.
                    semestre = Convert.ToInt32(consulta.Rows[0]["semestre_actual"].ToString()) - 1;
                }
                catch
                {
                    semestre = 0;
                }

                // This message is only a warning. A semestre of 0 or less can never meet the test
                // below, so the second error is then also shown and false is returned.
                if(semestre <= 0) MessageBox.Show("No se ha podido determinar si el cálculo del SEMESTRE ACTUAL del alumno es correcto. Favor de revisar.", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);

                // For periodo_lectivo "A" at least 5 is required; for "S" at least 10. For
                // example, with "S" and semestre_actual 11, semestre is 10, which passes and gives
                // "5° años" below. With "A" the value is used as is; with "S" it is halved using
                // integer division.
                if ((consulta.Rows[0]["periodo_lectivo"].ToString() == "A" && semestre >= 5) || (consulta.Rows[0]["periodo_lectivo"].ToString() == "S" && semestre >= 10))
                {
                    MAYOR_PROGRESO = ((consulta.Rows[0]["periodo_lectivo"].ToString() == "A") ? (semestre).ToString() : (semestre / 2).ToString());
                    MAYOR_PROGRESO += "° años";
                    // The ciclo is split on '-'. Periodo "S1" takes the part before the dash and
                    // any other periodo takes the part after it; for example, "2019-2020" gives
                    // 2019 or 2020. Text without a dash or with a part that is not a number throws
                    // here, because nothing catches it.
                    int temp_ano = ((consulta.Rows[0]["periodo"].ToString() == "S1") ? Convert.ToInt32(consulta.Rows[0]["clave_ciclo_escolar"].ToString().Split('-')[0]) : Convert.ToInt32(consulta.Rows[0]["clave_ciclo_escolar"].ToString().Split('-')[1]));
                    //
                    // Muestra la forma que solicitará la fecha de inicio y fin del servicio social
                    // de acuerdo al ciclo escolar seleccionado
                    //
                    FormFechasServicio F = new FormFechasServicio(temp_ano);
                    // The returned dates are read whether or not the dialog was cancelled, so the
                    // dialog's defaults flow straight into ANO_INICIO and ANO_TERMINO.
                    F.ShowDialog();
                    ANO_INICIO = F.FECHA_INI;
                    ANO_TERMINO = F.FECHA_FIN;
                    F.Dispose();
                    F = null;
                    //
                    // Obtiene la PLAZA
                    //
                    PLAZA = consulta.Rows[0]["NombreCoordAreaDepto"].ToString().Trim();
                    //
                    // Calcula ORDEN
                    //
                    int orden_alumno = 0;
                    try
                    {
                        orden_alumno = Convert.ToInt32(consulta.Rows[0]["orden"].ToString());
                    }
                    catch
                    {
                        orden_alumno = 0;
                    }
                    // The digits from the database are followed by the ordinal in words in upper
                    // case; for example, orden "3" gives "3° (TERCERO)". If orden is not a number,
                    // 0 is used, whose word is empty, giving "x° ()".
                    ORDEN = consulta.Rows[0]["orden"].ToString() + "° (" + numerosOrdinales(orden_alumno).ToUpper() + ")";
                    N_GEN = consulta.Rows[0]["total"].ToString();
                    //
                    // Datos del titular de la Dependencia
                    //
                    NOMBRE_AUTORIDAD1 = consulta.Rows[0]["TitularDependencia"].ToString().Trim();
                    // Three lines for the report: the title's cargo, the dependency name and the
                    // spaced greeting.
                    CARGO_AUTORIDAD1 = consulta.Rows[0]["cargo_titular_dependencia"].ToString().Trim() + "\r\n" + consulta.Rows[0]["NombreDependencia"].ToString().Trim() + "\r\nP  R  E  S  E  N  T  E";
                    //
                    // Reporte para autoridad de texto en minúsculas
                    //
                    System.Globalization.CultureInfo cultureInfo = System.Threading.Thread.CurrentThread.CurrentCulture;
                    System.Globalization.TextInfo textInfo = cultureInfo.TextInfo;
                    // The name is lowered first because TextInfo.ToTitleCase leaves words that are
                    // entirely upper case unchanged; "NOMBRE APELLIDO" only becomes "Nombre
                    // Apellido" after ToLower.
                    NOMBRE_AUTORIDAD1 = NOMBRE_AUTORIDAD1.ToLower();
                    NOMBRE_AUTORIDAD1 = textInfo.ToTitleCase(NOMBRE_AUTORIDAD1);
                    DONDE_REALIZA_SERVICIO = consulta.Rows[0]["Area_Donde_Realiza_Servicio"].ToString().Trim();
                    // An empty area is turned into a single space, like the other unfilled fields.
                    if (String.IsNullOrEmpty(DONDE_REALIZA_SERVICIO)) DONDE_REALIZA_SERVICIO = " ";
                    //
                    // Comentarios de la plaza
                    //
                    string[] cadena_comentario = consulta.Rows[0]["DescripcionProyecto"].ToString().Trim().Replace("\r\n", "▒").Split('▒');
                    // The description's line breaks are changed to one separator character so that
                    // Split(char) can cut it. At most the first three lines go to CC1–CC3; for
                    // example, "Linea A\r\nLinea B" fills CC1 and CC2 and leaves CC3 as a space.
                    // An empty description gives CC1 = "", which reporte() turns back into a
                    // space.
                    for (int i = 0; i < cadena_comentario.Length && i < 3; i++)
                    {
                        if (i == 0)
                            CC1 = cadena_comentario[i].Trim();
                        else if (i == 1)
                            CC2 = cadena_comentario[i].Trim();
                        else if (i == 2)
                            CC3 = cadena_comentario[i].Trim();
                    }
                    //
                    // Obtiene el promedio general
                    //
                    PROMEDIO_GENERAL = CAL_ALU_DAT_FAC.calculaPromedioGeneral();
                }
                else
                {
                    MessageBox.Show(GENERO_EL_ALUMNO2 + " no tiene las materias aprobadas necesarias.", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            else
            {
                // With "el alumno" the text becomes "~del alumno", and only the "~" is replaced,
                // giving " del alumno". With "la alumna", "~dla" matches first, giving " de la
                // alumna".
                MessageBox.Show("No se han encontrado datos" + ("~d" + GENERO_EL_ALUMNO1).Replace("~dla", " de la").Replace("~", " "), "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Fills the table the caller passes in from the query text and optional SqlParameters.
        /// With no parameters, an empty array is added.
        /// </summary>
        private void consultaDatos(ref DataTable consulta, string txt_consulta, params SqlParameter[] parametros)
        {
            try
            {
                SqlDataAdapter adaptador = new SqlDataAdapter(txt_consulta, CADENA_CONEXION);
                adaptador.SelectCommand.Parameters.AddRange(parametros);
                adaptador.Fill(consulta);
            }
            catch (Exception ex)
            {
                // Any query error is shown and yields an empty table. Callers then take the "no
                // data found" branch instead of seeing an exception.
                MessageBox.Show("No se ha podido consultar la base de datos\r\n\r\n" + ex.Message, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                consulta = new DataTable();
            }
        }

        /// <summary>
        /// Spells out N as a Spanish ordinal from its hundreds, tens and units digits. For example,
        /// 23 gives D[2] and U[3], "vigésimo tercero", and 7 gives U[7]. It handles N from 0 to
        /// 999; the hundreds index and U[N] only cover those values.
        /// </summary>
        private string numerosOrdinales(int N)
        {
            string[] U = { "", "primero", "segundo", "tercero", "cuarto", "quinto", "sexto", "séptimo", "octavo", "noveno" };
            string[] D = { "", "décimo", "vigésimo", "trigésimo", "cuadragésimo", "quincuagésimo", "sexagésimo", "septuagésimo", "octogésimo", "nonagésimo" };
            string[] C = { "", "centésimo", "ducentésimo", "tricentésimo", " cuadringentésimo", " quingentésimo", " sexcentésimo", " septingéntesimo", " octingéntesimo", " noningéntesimo" };

            int unidad = N % 10;
            int decena = (N / 10) % 10;
            int centena = N / 100;

            if (N >= 100)
            {
                // Trim removes only the outer spaces left by empty digit words; a zero tens digit
                // between two non-empty words still leaves an inner double space.
                return (C[centena] + " " + D[decena] + " " + U[unidad]).Trim();
            }
            else if (N >= 10)
            {
                return (D[decena] + " " + U[unidad]).Trim();
            }
            else
            {
                return U[N];
            }
        }

        /// <summary>
        /// Reads the first row of dbo.Facultad, together with the server's current date in style
        /// 103 (dd/mm/yyyy), which formateaFecha_Media turns into words.
        /// </summary>
        private bool cargaDatosBase_Facultad()
        {
            string txt_consultaDatos = " SELECT    id_dependencia, nombre, lema_facultad, CONVERT(VARCHAR, GETDATE(), 103) AS fecha_actual  FROM      dbo.Facultad ";

            DataTable consulta = new DataTable();
            consultaDatos(ref consulta, txt_consultaDatos);

            if (consulta.Rows.Count > 0)
            {
                // The id is stored in upper case with hyphens turned into spaces, and that form is
                // what CalculaAlumnoDatosFacultad receives.
                ID_DEPENDENCIA = consulta.Rows[0]["id_dependencia"].ToString().Trim().ToUpper().Replace('-', ' ');
                NOMBRE_FACULTAD = consulta.Rows[0]["nombre"].ToString().Trim();
                LEMA_FACULTAD = consulta.Rows[0]["lema_facultad"].ToString().Trim().ToUpper();
                FECHA_ACTUAL = formateaFecha_Media(consulta.Rows[0]["fecha_actual"].ToString().Trim().ToUpper());
            }
            else
            {
                MessageBox.Show("No se han encontrado datos de la Facultad", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Asks Autoridades which cargo signs this certificate, then loads the person holding that
        /// cargo today and derives the title, the name with its abbreviation and "El"/"La".
        /// </summary>
        private bool cargaDatosBase_Autoridades()
        {
            Autoridades autoridades = new Autoridades(CADENA_CONEXION, CLAVE_UNICA.ToString(), CLAVE_CARRERA, CLAVE_PLAN_ESTUDIOS.ToString(), GENERACION.ToString(), CARRERA_ACTIVA.ToString());
            string id_autoridad_cargo = autoridades.obtenAutoridadQueFirma(ID_CONSTANCIA, "1", "9");

            // Dates are compared as style 111 strings (yyyy/mm/dd), which sort the same way as the
            // dates. As a result, both the start day and the end day count as within the term.
            string txt_consultaAutoridadFirma = " SELECT    dbo.AutoridadesCargos.id_autoridad_cargo, dbo.AutoridadesCargos.nombre_autoridad_cargo, dbo.AutoridadesXCargos.rpe_profesor,            dbo.Profesores.nombre + ' ' + dbo.Profesores.apellido_paterno + ' ' + dbo.Profesores.apellido_materno AS nombre, dbo.Profesores.abreviatura,            dbo.Profesores.sexo  FROM      dbo.AutoridadesXCargos INNER JOIN            dbo.AutoridadesCargos ON dbo.AutoridadesXCargos.id_autoridad_cargo = dbo.AutoridadesCargos.id_autoridad_cargo INNER JOIN            dbo.Profesores ON dbo.AutoridadesXCargos.rpe_profesor = dbo.Profesores.rpe_profesor  WHERE     (CONVERT(VARCHAR, dbo.AutoridadesXCargos.fecha_inicio, 111) <= CONVERT(VARCHAR, GETDATE(), 111)) AND (CONVERT(VARCHAR,            dbo.AutoridadesXCargos.fecha_termino, 111) >= CONVERT(VARCHAR, GETDATE(), 111)) AND (dbo.AutoridadesCargos.id_autoridad_cargo = @id_autoridad_cargo) ";
            DataTable consulta = new DataTable();
            consultaDatos(ref consulta, txt_consultaAutoridadFirma, new SqlParameter("@id_autoridad_cargo", (object)id_autoridad_cargo ?? DBNull.Value));

            // After a failed query consultaDatos returns a table with no columns, and Select on an
            // unknown column would throw. The Contains check turns that case into "no authority
            // found".
            DataRow[] miCursor = consulta.Columns.Contains("id_autoridad_cargo") ? consulta.Select("id_autoridad_cargo = " + id_autoridad_cargo) : new DataRow[0];
            if (miCursor.Length > 0)
            {
                CARGO_AUTORIDAD = miCursor[0]["nombre_autoridad_cargo"].ToString().Trim();

                // For a woman, "SECRETARIO" becomes "SECRETARIA" in upper, capitalized and lower
                // case forms; other words in the cargo are not changed.
                if (miCursor[0]["sexo"].ToString().ToUpper() == "F")
                    CARGO_AUTORIDAD = CARGO_AUTORIDAD.Replace("SECRETARIO", "SECRETARIA").Replace("Secretario", "Secretaria").Replace("secretario", "secretaria");

                NOMBRE_AUTORIDAD = miCursor[0]["nombre"].ToString().Trim();
                string abreviatura = miCursor[0]["abreviatura"].ToString().Trim();
                // A non-empty abbreviation is put in front of the full name, separated by a space.
                if (abreviatura != "")
                    NOMBRE_AUTORIDAD = abreviatura + " " + NOMBRE_AUTORIDAD;
                // Only "M" gives "El"; any other sexo, including an empty one, gives "La".
                GENERO_AUTORIDAD_EL = ((miCursor[0]["sexo"].ToString().ToUpper() == "M") ? "El" : "La");
            }
            else
            {
                MessageBox.Show("No se han encontrado datos de la Autoridad que debe firmar", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Sets QUIEN_ELABORO from the Windows user. It uses the name from the directory entry when
        /// one is found, and otherwise falls back to the login name.
        /// </summary>
        private bool tomaQuienElaboro()
        {
            //
            // Extrae el nombre del usuario de windows
            //
            string usr = WindowsIdentity.GetCurrent().Name;
            try
            {
                usr = usr.Substring(usr.LastIndexOf('\\') + 1);
            }
            catch
            {
                return false;
            }

            // With no SearchRoot set, DirectorySearcher searches the domain of the current user.
            DirectorySearcher ds = new DirectorySearcher();
            ds.Filter = string.Format("sAMAccountName=" + usr);

            ds.PropertiesToLoad.Add("memberOf");

            SearchResult adResult = null;

            try
            {
                // FindOne returns null when there is no match; errors reaching the directory are
                // also turned into null, which leads to the login-name fallback.
                adResult = ds.FindOne();
            }
            catch
            {
                adResult = null;
            }

            ds.Dispose();
            if (adResult != null)
            {
                //
                // Extrae el nombre y apellido
                //
                try
                {
                    //
                    // Extrae la información en forma de cadena
                    //
                    string Name = adResult.Path;
                    //
                    // Parte la cadena y extrae el primer grupo el cual corresponde 
                    // a así el campo Name de Active Directory de la forma GivenName + ' ' + Surname
                    //
                    Name = Name.Substring(Name.IndexOf('=') + 1);
                    Name = Name.Substring(0, Name.IndexOf(','));

                    QUIEN_ELABORO = Name.Trim();
                }
                catch
                {
                    return false;
                }
            }
            else QUIEN_ELABORO = usr;
            return true;
        }

        /// <summary>
        /// Loads the report file for the mode, then sends every field as a parameter and suppresses
        /// footer sections for empty comment lines. Finally it hands the document to the viewer.
        /// </summary>
        private void reporte()
        {
            ReportDocument reportDocument = new ReportDocument();
            // The engine's job for this document is released when the form closes.
            FormClosed += (emisor, args) => { reportDocument.Close(); reportDocument.Dispose(); };

            // The .rpt files are loaded from beside the executable.
            if (MODO == "internado")
                reportDocument.Load(Application.StartupPath + "\\Constancia_Internado.rpt");
            else
                reportDocument.Load(Application.StartupPath + "\\Constancia_ServicioSocial.rpt");

            // Runs before any parameter is set, passing the form's connection string and the "dbo"
            // owner to CrystalDbCambio for this document.
            CrystalDbCambio.ApplyLogonFromConnectionString(reportDocument, CADENA_CONEXION, "dbo", true);

            //
            // Parámetros de la constancia 
            //
            reportDocument.SetParameterValue("@GENERO_AUTORIDAD_EL", GENERO_AUTORIDAD_EL);
            // The same parameter set is sent in both modes, so both .rpt files are expected to
            // declare each of these names.
            reportDocument.SetParameterValue("@CARGO_AUTORIDAD", CARGO_AUTORIDAD);
            reportDocument.SetParameterValue("@NOMBRE_AUTORIDAD", NOMBRE_AUTORIDAD);
            reportDocument.SetParameterValue("@NOMBRE_FACULTAD", NOMBRE_FACULTAD);
            reportDocument.SetParameterValue("@GENERO_EL_ALUMNO1", GENERO_EL_ALUMNO1);
            reportDocument.SetParameterValue("@GENERO_EL_ALUMNO2", GENERO_EL_ALUMNO2);
            reportDocument.SetParameterValue("@NOMBRE_ALUMNO", NOMBRE_ALUMNO);
            reportDocument.SetParameterValue("@APELLIDOS_ALUMNO", APELLIDOS_ALUMNO);
            reportDocument.SetParameterValue("@GENERACION_CORTA", GENERACION_CORTA);
            reportDocument.SetParameterValue("@CLAVE_UNICA", CLAVE_UNICA);
            reportDocument.SetParameterValue("@MAYOR_PROGRESO", MAYOR_PROGRESO);
            reportDocument.SetParameterValue("@NOMBRE_CARRERA", NOMBRE_CARRERA);
            reportDocument.SetParameterValue("@ORDEN", ORDEN);
            reportDocument.SetParameterValue("@PROMEDIO_GENERAL", PROMEDIO_GENERAL);
            reportDocument.SetParameterValue("@GENERO_ASIGNADO", GENERO_ASIGNADO);
            reportDocument.SetParameterValue("@ANO_INICIO", ANO_INICIO);
            reportDocument.SetParameterValue("@ANO_TERMINO", ANO_TERMINO);
            reportDocument.SetParameterValue("@PLAZA", PLAZA);
            reportDocument.SetParameterValue("@LEMA_FACULTAD", LEMA_FACULTAD);
            reportDocument.SetParameterValue("@FECHA_ACTUAL", FECHA_ACTUAL);
            reportDocument.SetParameterValue("@CARGO_AUTORIDAD1", CARGO_AUTORIDAD1);
            reportDocument.SetParameterValue("@NOMBRE_AUTORIDAD1", NOMBRE_AUTORIDAD1);
            // Null or empty comment lines become a single space, so the suppression tests below
            // see one value for "no line".
            if (String.IsNullOrEmpty(CC1)) CC1 = " ";
            if (String.IsNullOrEmpty(CC2)) CC2 = " ";
            if (String.IsNullOrEmpty(CC3)) CC3 = " ";
            reportDocument.SetParameterValue("@CC1", CC1);
            reportDocument.SetParameterValue("@CC2", CC2);
            reportDocument.SetParameterValue("@CC3", CC3);
            // Each comment footer section is hidden exactly when its CC value is a single space.
            reportDocument.ReportDefinition.Sections["ReportFooterSection7"].SectionFormat.EnableSuppress = ((CC1 == " ") ? true : false);
            reportDocument.ReportDefinition.Sections["ReportFooterSection8"].SectionFormat.EnableSuppress = ((CC2 == " ") ? true : false);
            reportDocument.ReportDefinition.Sections["ReportFooterSection9"].SectionFormat.EnableSuppress = ((CC3 == " ") ? true : false);
            reportDocument.SetParameterValue("@QUIEN_ELABORO", QUIEN_ELABORO);
            reportDocument.SetParameterValue("@N_GEN", N_GEN);
            reportDocument.SetParameterValue("@DONDE_REALIZA_SERVICIO", DONDE_REALIZA_SERVICIO);
            reportDocument.SetParameterValue("@GENERO_EL_PASANTE_DE", GENERO_EL_PASANTE_DE);

            // The document stays referenced by the viewer and is closed only by the FormClosed
            // handler registered above.
            crystalReportViewerInternado.ReportSource = reportDocument;
            crystalReportViewerInternado.Zoom(100);
        }

        /// <summary>
        /// Turns "dd/mm/yyyy" into "dd de &lt;month&gt; del yyyy"; for example, a month of 03 gives
        /// "marzo". Input that does not have exactly three parts gives "".
        /// </summary>
        private string formateaFecha_Media(string fecha)
        {
            string[] cadenas = fecha.Split('/');
            if (cadenas.Length == 3)
            {
                int mes = 0;
                try
                {
                    mes = Convert.ToInt32(cadenas[1]);
                }
                catch
                {
                    // A month that is not a number, or one outside 1 to 12, leaves mes_texto
                    // empty, so the result still has its other words around an empty month name.
                    mes = 0;
                }

                string mes_texto = "";
                switch (mes)
                {
                    case 1:
                        mes_texto = "enero";
                        break;
                    case 2:
                        mes_texto = "febrero";
                        break;
                    case 3:
                        mes_texto = "marzo";
                        break;
                    case 4:
                        mes_texto = "abril";
                        break;
                    case 5:
                        mes_texto = "mayo";
                        break;
                    case 6:
                        mes_texto = "junio";
                        break;
                    case 7:
                        mes_texto = "julio";
                        break;
                    case 8:
                        mes_texto = "agosto";
                        break;
                    case 9:
                        mes_texto = "septiembre";
                        break;
                    case 10:
                        mes_texto = "octubre";
                        break;
                    case 11:
                        mes_texto = "noviembre";
                        break;
                    case 12:
                        mes_texto = "diciembre";
                        break;
                }
                return cadenas[0] + " de " + mes_texto + " del " + cadenas[2];
            }
            else
                return "";
        }
    }
}
