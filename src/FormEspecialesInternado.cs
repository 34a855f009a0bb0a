/*
 * Builds a Crystal Reports certificate of a student's rotating internship, addressed to one of the
 * institutions in Institucion, inside a dialog that reads everything it needs from SQL Server when
 * it opens. The constructor only stores the caller's values. The Load handler makes the form
 * visible and starts a one-shot timer, and that tick runs the faculty-data calculation and then
 * constancia. constancia works out the current school cycle, the signing authority, the student's
 * figures and the institution's texts, and then passes them all to the report. These steps share
 * state through the R_ fields, _cicloEscolar and PARAMETROS, so they must run in that order. When
 * calculaDatosFacultad or cargaAutoridades returns false, or anything inside the tick's try block
 * throws, the form closes.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Security.Principal;
using System.Windows.Forms;
using System.Data;
using CrystalDecisions.CrystalReports.Engine;
using System.Data.SqlClient;
using System.DirectoryServices;
using Calcular_Ciclo_Periodo;

namespace Constancias_SIAE
{
    public class FormEspecialesInternado : Form
    {
        /// <summary>
        /// Built in the constructor from the same connection string. It either turns the cycle row
        /// found by calculaCiclosEscolares into a CicloEscolar or resolves the current cycle from
        /// the server date.
        /// </summary>
        private CiclosEscolaresFacade _ciclosEscolaresFacade;
        /// <summary>
        /// Stays null until calculaCiclosEscolares runs. cargaDatosReporte reads its AnioInicio and
        /// AnioFin whenever the student has no matching internship enrollment, so that method must
        /// run first.
        /// </summary>
        private CicloEscolar _cicloEscolar;

        /// <summary>
        /// The constructor casts the caller's integer straight to this enum. An integer outside 0
        /// to 3 matches none of the branches in cargaDatosReporte, so the header, place and copy
        /// fields keep their empty initial values.
        /// </summary>
        private enum Institucion
        {
            IMSS = 0,
            ISSSTE = 1,
            SSA = 2,
            HOSPITAL_MILITAR = 3
        }

        /// <summary>
        /// This initial value never reaches the report, because the constructor always overwrites
        /// it with the cast argument.
        /// </summary>
        private Institucion TIPO_CONSTANCIA = Institucion.IMSS;

        /// <summary>
        /// Holds the constructor arguments for the life of the form. It is a struct stored in a
        /// field, so writing PARAMETROS.X changes the field in place; copying PARAMETROS into a
        /// local first would change only the copy.
        /// </summary>
        private struct Parametros
        {
            public string   CADENA_CONEXION     ;
            public decimal  CLAVE_UNICA         ;
            public string   CLAVE_CARRERA       ;
            public decimal  CLAVE_PLAN_ESTUDIOS ;
            public int      GENERACION          ;
            public decimal  CARRERA_ACTIVA      ;
            public short    CLAVE_ESTATUS       ;
            public string   CLAVE_AREA_ESPECIALIZACION  ;
            public string   SEXO                ;
            public string   NOMBRE_ALUMNO       ;
            public string   APELLIDOS_ALUMNO    ;
            public string   NOMBRE_CARRERA      ;
            public string   ID_DEPENDENCIA      ;
            public string   NOMBRE_FACULTAD     ;
        }

        private Parametros PARAMETROS = new Parametros();

        //  variables para CONSTANCIA
        private string      ID_CONSTANCIA       = "16";

        //  Fechas de Período
        private string      C_FECHAS_PERIODO    = "";

        /// <summary>
        /// Created on the first timer tick rather than in the constructor, so its work runs only
        /// once the form is on screen.
        /// </summary>
        private CalculaAlumnoDatosFacultad CAL_ALU_DAT_FAC = null;

        private bool[,]     G_HORARIO_ALUMNO    = new bool[6, 15];
        private int[,]      G_TABLA_SALIDAS     = new int[15, 6];

        private string      R_FECHA_ACTUAL = "";

        /// <summary>
        /// Every R_ field starts empty, and reporte passes each one to the report parameter with
        /// the same name without the prefix. A field that no branch fills therefore prints as blank
        /// rather than failing.
        /// </summary>
        private string R_ENCABEZADO         = "";
        private string R_ENCABEZADO2        = "";

        /// <summary>
        /// Filled only when cargaAutoridades finds a person who currently holds the cargo. In every
        /// other case constancia stops before reporte runs.
        /// </summary>
        private string R_EL_AUTORIDAD       = "";
        private string R_CARGO_AUTORIDAD    = "";
        private string R_NOMBRE_AUTORIDAD   = "";

        /// <summary>
        /// Gendered wording chosen from PARAMETROS.SEXO in cargaDatosReporte.
        /// </summary>
        private string R_EL_ALUMNO          = "";
        private string R_EL_ALUMNO2         = "";
        private string R_ALUMNO             = "";
        private string R_ULTIMO_ANO_APROBADO= "";
        private string R_LUGAR              = "";
        private string R_N_GENERACION       = "";
        private string R_PROMEDIO_GENERAL   = "";
        private string R_ASIGNADO           = "";
        private string R_ANO_CURSANDO       = "";
        private string R_ANO_PROMOCION      = "";
        private string R_ANO_PROMOCION2     = "";

        /// <summary>
        /// Along with the ENCABEZADO and CON_COPIA fields, this is chosen by TIPO_CONSTANCIA at the
        /// end of cargaDatosReporte.
        /// </summary>
        private string R_EN_DONDE           = "";

        private string R_LEMA               = "";

        private string R_CON_COPIA1         = "";
        private string R_CON_COPIA2         = "";
        private string R_CON_COPIA3         = "";

        /// <summary>
        /// Comes either from the FormQuienElaboro dialog or, when that dialog returns nothing, from
        /// the directory name of the Windows user who is logged on.
        /// </summary>
        private string R_ELABORO            = "";

        /// <summary>
        /// The designer container. Only the timer is created inside it, so Dispose frees the timer
        /// through it, while the controls are released by the base form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Timer timerEspBasica;
        /// <summary>
        /// Occupies exactly the same bounds as the report viewer and is added to Controls first,
        /// which puts it in front. It hides the viewer until constancia sets it invisible.
        /// </summary>
        private System.Windows.Forms.PictureBox pictureBoxEspera;
        private CrystalDecisions.Windows.Forms.CrystalReportViewer crystalReportViewerEspecialesBasica;
        private System.Windows.Forms.Label label1;

        /// <summary>
        /// Stores the caller's values and builds the facade, but runs no query. All database work
        /// waits for the first timer tick. The surname is taken before the given name in this
        /// argument list, so callers must keep that order.
        /// </summary>
        public FormEspecialesInternado( string cadena_conexion      , 
                                decimal clave_unica                 , 
                                string clave_carrera                , 
                                decimal clave_plan_estudios         , 
                                int generacion                      , 
                                decimal carrera_activa              , 
                                string clave_area_especializacion   , 
                                string sexo                         , 
                                string apellidos_alumno             , 
                                string nombre_alumno                , 
                                string nombre_carrera               , 
                                string id_dependencia               , 
                                string nombre_facultad              , 
                                int tipo_constancia                 , 
                                short clave_estatus)
        {
            PARAMETROS.CADENA_CONEXION = cadena_conexion;
            PARAMETROS.CLAVE_UNICA = clave_unica;
            PARAMETROS.CLAVE_CARRERA = clave_carrera;
            PARAMETROS.CLAVE_PLAN_ESTUDIOS = clave_plan_estudios;
            PARAMETROS.GENERACION = generacion;
            PARAMETROS.CARRERA_ACTIVA = carrera_activa;
            PARAMETROS.CLAVE_ESTATUS = clave_estatus;
            PARAMETROS.CLAVE_AREA_ESPECIALIZACION = clave_area_especializacion;
            PARAMETROS.SEXO = sexo;
            PARAMETROS.NOMBRE_ALUMNO = nombre_alumno;
            PARAMETROS.APELLIDOS_ALUMNO = apellidos_alumno;
            // The report receives the career with this phrase already in front of it, so the
            // caller passes only the bare career name.
            PARAMETROS.NOMBRE_CARRERA = " la carrera de " + nombre_carrera;
            PARAMETROS.ID_DEPENDENCIA = id_dependencia;
            PARAMETROS.NOMBRE_FACULTAD = nombre_facultad;
            
            // The cast does not check the range. Only 0 to 3 select a set of addressee texts.
            TIPO_CONSTANCIA = (Institucion)tipo_constancia;

            _ciclosEscolaresFacade = new CiclosEscolaresFacade(cadena_conexion);

            // Runs last, so the designer's Opacity of 0 is in effect before the Load handler sets
            // it back to 1.
            InitializeComponent();
        }

        /// <summary>
        /// The form starts invisible. Once Load returns, the form is shown, and the timer's first
        /// tick is dispatched from the message loop, so the waiting picture stays on screen while
        /// the queries run.
        /// </summary>
        private void FormEspecialesInternado_Load(object sender, EventArgs e)
        {
            Opacity = 1;

            timerEspBasica.Start();
        }

        private void timerEspBasica_Tick(object sender, EventArgs e)
        {
            // Stopped before any work begins, so the tick body runs only once. The queries and the
            // modal dialogs take far longer than the 20 ms interval, and modal dialogs keep
            // pumping messages, so a running timer would start the whole process again.
            timerEspBasica.Stop();

            // The decimal unique key is cast to long, and the plan, area and generation are
            // converted to text for this calculator.
            CAL_ALU_DAT_FAC = new CalculaAlumnoDatosFacultad(PARAMETROS.CADENA_CONEXION, (long)PARAMETROS.CLAVE_UNICA, PARAMETROS.CLAVE_CARRERA, PARAMETROS.CLAVE_PLAN_ESTUDIOS.ToString(), PARAMETROS.CLAVE_AREA_ESPECIALIZACION.ToString(), PARAMETROS.GENERACION.ToString(), PARAMETROS.CLAVE_ESTATUS, PARAMETROS.ID_DEPENDENCIA);
            try
            {
                // The || operator makes constancia run only after calculaDatosFacultad returns
                // true. If either call returns false, the form closes with no message of its own;
                // any message comes from the callee.
                if (!CAL_ALU_DAT_FAC.calculaDatosFacultad() || !constancia())
                    Close();
            }
            catch (Exception ex)
            {
                // A failed query has shown its error and left an empty table, and reading that
                // table's first row throws. The exception is shown too, and the form closes.
                MessageBox.Show("No se ha podido generar la constancia\r\n\r\n" + ex.Message, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Close();
            }
        }

        /// <summary>
        /// Runs the loading steps in the order their data requires. The cycle and today's date come
        /// first, then the signing authority, whose absence ends the process with false, then the
        /// report texts, then the report itself. The waiting picture is hidden only after the
        /// viewer has a report source.
        /// </summary>
        private bool constancia()
        {
            // Must run before cargaDatosReporte, because it sets _cicloEscolar and the
            // "yyyy/MM/dd" date text that cargaDatosReporte parses.
            calculaCiclosEscolares();

            // A missing or out-of-date authority has already been shown in a message box at this
            // point. Returning false makes the tick close the form.
            if (!cargaAutoridades())
                return false;

            cargaDatosReporte();
            reporte();

            // Revealing the viewer here leaves it covered when an exception escapes from
            // cargaDatosReporte or reporte. In that case the tick closes the form anyway.
            pictureBoxEspera.Visible = false;

            return true;
        }

        /// <summary>
        /// Fills the student's figures and the institution texts from four queries and one dialog.
        /// The first query must return a row, because its first row is read without checking. When
        /// it returns none, reading Rows[0] throws and the timer tick shows the error and closes
        /// the form.
        /// </summary>
        private void cargaDatosReporte()
        {
            // Only the exact value "F" selects the feminine forms. Any other value, including null
            // or lowercase "f", gives the masculine ones.
            R_EL_ALUMNO     = PARAMETROS.SEXO == "F" ? "la"     : "el";
            R_EL_ALUMNO2    = PARAMETROS.SEXO == "F" ? "La"     : "El";
            R_ALUMNO        = PARAMETROS.SEXO == "F" ? "alumna" : "alumno";
            R_ASIGNADO      = PARAMETROS.SEXO == "F" ? "asignada" : "asignado";

            string query =  " SELECT " +
                            "   semestre_actual, promedio, ordenxgeneracion " +
                            " FROM " +
                            "   dbo.AlumnosDatosFacultad " +
                            " WHERE " +
                            "   (clave_unica = @clave_unica) AND " +
                            "   (clave_carrera = @clave_carrera) AND " +
                            "   (clave_plan_estudios = @clave_plan_estudios) AND " +
                            "   (generacion = @generacion) ";

            DataTable rs = new DataTable();
            consultaDatos(ref rs, query,
                          new SqlParameter("@clave_unica", PARAMETROS.CLAVE_UNICA),
                          new SqlParameter("@clave_carrera", PARAMETROS.CLAVE_CARRERA),
                          new SqlParameter("@clave_plan_estudios", PARAMETROS.CLAVE_PLAN_ESTUDIOS),
                          new SqlParameter("@generacion", PARAMETROS.GENERACION));

            // The value is parsed from its text. A NULL column becomes "" and Convert.ToInt32
            // throws FormatException, which the tick's catch handles.
            int semestre = Convert.ToInt32(rs.Rows[0]["semestre_actual"].ToString());

            // A value of zero or less only produces a warning; the certificate is still built with
            // that value.
            if (!(semestre > 0))
                MessageBox.Show("No se ha podido determinar si el cálculo del SEMESTRE ACTUAL del alumno es correcto. Favor de revisar.", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);

            // Math.Max clamps negative values to 0, so numerosOrdinales never indexes its tables
            // with a negative number. For example, 5 gives "(QUINTO AÑO)", while 0 gives the empty
            // ordinal and therefore "( AÑO)".
            R_ANO_CURSANDO = "(" + numerosOrdinales(Math.Max(semestre, 0)).ToUpper() + " AÑO)";

            // Counts the students enrolled in the same career and generation. That total becomes
            // the class size that the student's rank is compared with.
            query = " SELECT " +
                        "   COUNT(*) AS N " +
                        " FROM " +
                        "   dbo.AlumnosCarreras " +
                        " WHERE " +
                        "   (clave_carrera = @clave_carrera) AND(generacion = @generacion) ";
            DataTable Rs1 = new DataTable();

            consultaDatos(ref Rs1, query,
                          new SqlParameter("@clave_carrera", PARAMETROS.CLAVE_CARRERA),
                          new SqlParameter("@generacion", PARAMETROS.GENERACION));

            // The rank is shown as digits followed by the uppercased ordinal. For example, 3 gives
            // "3° (TERCERO)" and 12 gives "12° (DÉCIMO SEGUNDO)".
            R_LUGAR = rs.Rows[0]["ordenxgeneracion"].ToString() + "° (" + numerosOrdinales(Convert.ToInt32(rs.Rows[0]["ordenxgeneracion"].ToString())).ToUpper() + ")";
            // The query names its column "N", and this line reads "n". DataTable falls back to a
            // case-insensitive name match when there is no exact one, so the lookup still works. A
            // count of 45 gives "45 (CUARENTA Y CINCO)".
            R_N_GENERACION = convierteNumeroALetra(Rs1.Rows[0]["n"].ToString());

            // An exact text comparison. A career key written without the leading zero would fall
            // through to "5°".
            R_ULTIMO_ANO_APROBADO = PARAMETROS.CLAVE_CARRERA == "040" ? "9°" : "5°";   //  el año que se terminó la carrera depende de la carrera

            // Looks for the student's enrollments in any subject whose name contains "INTERNADO
            // ROTATORIO" with inscription state 1. The cycle key of that enrollment supplies the
            // two promotion years.
            query = " SELECT " +
                    "     dbo.AlumnosInscripciones.clave_ciclo_escolar, dbo.AlumnosInscripciones.clave_unica, " +
                    "     dbo.AlumnosInscripciones.cve_carrera, dbo.AlumnosInscripciones.cve_plan_estudios, " +
                    "     dbo.AlumnosInscripciones.generacion " +
                    " FROM " +
                    "     dbo.AlumnosInscripciones INNER JOIN " +
                    "     dbo.Materias ON dbo.AlumnosInscripciones.clave_materia = dbo.Materias.clave_materia " +
                    " WHERE " +
                            "   (dbo.Materias.nombre LIKE '%INTERNADO ROTATORIO%') AND " +
                            "   (dbo.AlumnosInscripciones.id_edo_inscripcion = 1) AND " +
                            "   (dbo.AlumnosInscripciones.clave_unica = @clave_unica) AND " +
                            "   (dbo.AlumnosInscripciones.cve_carrera = @clave_carrera) AND " +
                            "   (dbo.AlumnosInscripciones.cve_plan_estudios = @clave_plan_estudios) AND " +
                            "   (dbo.AlumnosInscripciones.generacion = @generacion) ";

            DataTable Rs3 = new DataTable();
            consultaDatos(ref Rs3, query,
                          new SqlParameter("@clave_unica", PARAMETROS.CLAVE_UNICA),
                          new SqlParameter("@clave_carrera", PARAMETROS.CLAVE_CARRERA),
                          new SqlParameter("@clave_plan_estudios", PARAMETROS.CLAVE_PLAN_ESTUDIOS),
                          new SqlParameter("@generacion", PARAMETROS.GENERACION));

            if (Rs3.Rows.Count > 0)
            {
                // The cycle key is split at its hyphen into a start part and an end part. Only the
                // first returned row is read, and the query sets no order.
                R_ANO_PROMOCION = Rs3.Rows[0]["clave_ciclo_escolar"].ToString().Split('-')[0];
                R_ANO_PROMOCION2 = Rs3.Rows[0]["clave_ciclo_escolar"].ToString().Split('-')[1];
            }
            else
            {
                // With no internship enrollment, the start and end years of the current cycle
                // found by calculaCiclosEscolares are used instead.
                R_ANO_PROMOCION = _cicloEscolar.AnioInicio.ToString();
                R_ANO_PROMOCION2 = _cicloEscolar.AnioFin.ToString();
            }

            R_PROMEDIO_GENERAL = convierteNumeroALetra(rs.Rows[0]["promedio"].ToString());

            query = " SELECT lema_facultad " +
                    " FROM dbo.Facultad " +
                    " WHERE(id_dependencia = @id_dependencia) ";
            DataTable Rs2 = new DataTable();
            consultaDatos(ref Rs2, query, new SqlParameter("@id_dependencia", PARAMETROS.ID_DEPENDENCIA));

            // A faculty with no row in the table gets a blank motto instead of an exception.
            R_LEMA = Rs2.Rows.Count > 0 ? Rs2.Rows[0]["lema_facultad"].ToString().Trim() : "";

            // Turns the server's "yyyy/MM/dd" text into words. For example, day 5 of month 3
            // becomes "5 de marzo del" followed by the year.
            R_FECHA_ACTUAL = obtenFechaEnLetra(DateTime.Parse(R_FECHA_ACTUAL));

            // The dialog is modal, so ELABORO is read only after the user closes it. The dialog is
            // disposed right after that read.
            FormQuienElaboro FQE = new FormQuienElaboro();
            FQE.ShowDialog();
            R_ELABORO = FQE.ELABORO;

            FQE.Dispose();
            FQE = null;

            // An empty answer falls back to the directory name of the current Windows user,
            // trimmed and uppercased. That lookup can also return "", which leaves the field
            // blank.
            if (R_ELABORO == "")
             R_ELABORO = quien_formulo().Trim().ToUpper();

            // Each branch sets the same six fields: two header lines, the place text and three
            // copy lines. "\r\n" inside a header gives line breaks in the report.
            if (TIPO_CONSTANCIA == Institucion.IMSS)
            {
                R_ENCABEZADO    = "DR. JUAN PÉREZ LÓPEZ";
                R_ENCABEZADO2   = "JEFE DELEGACIONAL DE PRESTACIONES\r\nMEDICAS DEL I.M.S.S.\r\nP R E S E N T E.";
                R_EN_DONDE      = "HGZ # 1 del Instituto Mexicano del Seguro Social";

                R_CON_COPIA1    = "Dra. Laura Méndez Torres.- Coordinadora Delegacional de Educación  Médica del I.M.S.S.- presente";
                R_CON_COPIA2    = "Lic. María Fernández Ruiz.- Jefa del Departamento Capacitación e Información en Salud. De los Servicios de Salud en el Estado.- Presente";
                R_CON_COPIA3    = "Expediente alumno";
            }
            else if (TIPO_CONSTANCIA == Institucion.ISSSTE)
            {
                R_ENCABEZADO    = "DR. PEDRO RAMÍREZ SOTO";
                R_ENCABEZADO2   = "SUBDELEGADO MEDICO DEL I.S.S.S.T.E.\r\nP R E S E N T E.";
                R_EN_DONDE      = "Instituto de Seguridad y Servicios Sociales de los Trabajadores del Estado";

                R_CON_COPIA1    = "Dr. Luis Herrera Vega.- Jefe de Enseñanza e Investigación del Hospital General del I.S.S.S.T.E.- Presente";
                R_CON_COPIA2    = "Lic. María Fernández Ruiz.- Jefa del Departamento Capacitación e Información en Salud. De los Servicios de Salud en el Estado.- Presente";
                R_CON_COPIA3    = "Expediente alumno";
            }
            else if (TIPO_CONSTANCIA == Institucion.SSA)
            {
                R_ENCABEZADO    = "DR. ANTONIO CRUZ MORALES";
                R_ENCABEZADO2   = "DIRECTOR GENERAL DE LOS SERVICIOS DE\r\nSALUD EN EL ESTADO DE SAN LUIS POTOSI\r\nP R E S E N T E.";
                R_EN_DONDE      = "HOSPITAL CENTRAL \"DR. ALBERTO SILVA REYES\".";

                R_CON_COPIA1    = "Lic. María Fernández Ruiz.- Jefa del Departamento Capacitación e Información en Salud. De los Servicios de Salud en el Estado.- Presente";
                R_CON_COPIA2    = "Dr. Jorge Castillo Navarro.- Subdirector de Enseñanza e Investigación del Hospital Central \"Dr. Alberto Silva Reyes\"";
                R_CON_COPIA3    = "Expediente alumno";
            }
            else if (TIPO_CONSTANCIA == Institucion.HOSPITAL_MILITAR)
            {
                R_ENCABEZADO    = "C. GENERAL BRIGADIER MÉDICO CIRUJANO\r\nRICARDO JIMÉNEZ ORTEGA";
                R_ENCABEZADO2   = "DIRECTOR GENERAL DEL HOSPITAL MILITAR\r\nREGIONAL DE SAN LUIS POTOSI\r\nP R E S E N T E.";
                R_EN_DONDE      = "Hospital Militar";

                R_CON_COPIA1    = "C. Mayor Médico Cirujano Javier Delgado Ríos.- Jefe del Departamento de Enseñanza.- Hospital Militar.";
                R_CON_COPIA2    = "Lic. María Fernández Ruiz.- Jefa del Departamento Capacitación e Información en Salud. De los Servicios de Salud en el Estado.- Presente";
                R_CON_COPIA3    = "Expediente alumno";
            }
        }//  fin de cargaDatosReporte()

        private string quien_formulo()
        {
            string quien = "";
            string usuario = WindowsIdentity.GetCurrent().Name;

            try
            {
                usuario = usuario.Substring(usuario.LastIndexOf('\\') + 1);
            }
            catch
            {
                usuario = "";
            }

            // A DirectorySearcher with no search root searches the domain of the current user.
            DirectorySearcher search = new DirectorySearcher();

            search.Filter = string.Format("sAMAccountName=" + usuario);
            // memberOf is requested, but only the result's Path is read below.
            search.PropertiesToLoad.Add("memberOf");

            SearchResult sResult = null;
            try
            {
                sResult = search.FindOne();
            }
            catch
            {
                sResult = null;
            }

            search.Dispose();
            if (sResult != null)
            {
                try
                {
                    string path = sResult.Path;
                    path = path.Substring(path.IndexOf('=') + 1);
                    path = path.Substring(0, path.IndexOf(','));
                    quien = path.Trim();
                }
                catch
                {
                    quien = "";
                }
            }

            return quien;
        }

        /// <summary>
        /// The day is written without padding and the month in lowercase, unlike
        /// obtenDescripcionMes, which capitalises. Day 5 of month 3 gives "5 de marzo del" followed
        /// by the year.
        /// </summary>
        private string obtenFechaEnLetra(DateTime fecha)
        {
            string cadena = "";

            cadena = fecha.Day.ToString() + " de ";

            if (fecha.Month == 1)
                cadena += "enero";
            else if(fecha.Month == 2)
                cadena += "febrero";
            else if(fecha.Month == 3)
                cadena += "marzo";
            else if(fecha.Month == 4)
                cadena += "abril";
            else if(fecha.Month == 5)
                cadena += "mayo";
            else if(fecha.Month == 6)
                cadena += "junio";
            else if(fecha.Month == 7)
                cadena += "julio";
            else if(fecha.Month == 8)
                cadena += "agosto";
            else if(fecha.Month == 9)
                cadena += "septiembre";
            else if(fecha.Month == 10)
                cadena += "octubre";
            else if(fecha.Month == 11)
                cadena += "noviembre";
            else if(fecha.Month == 12)
                cadena += "diciembre";

            cadena += " del " + fecha.Year.ToString();

            return cadena;
        }

        private string formateaRangoFechas(string ini, string fin)
        {
            string cadena = "";
            string[] ini_arr = ini.Split('/');
            string[] fin_arr = fin.Split('/');

            try
            {
                string dia_ini = Convert.ToInt32(ini_arr[0]) == 1 ? ini_arr[0] + "°" : ini_arr[0];
                string mes_ini = ini_arr[1] == fin_arr[1] ? "" : " de " + obtenDescripcionMes(ini_arr[1]);
                string ano_ini = ini_arr[2] == fin_arr[2] ? "" : " del " + ini_arr[2];
                string dia_fin = Convert.ToInt32(fin_arr[0]) == 1 ? fin_arr[0] + "°" : fin_arr[0];

                cadena = "del " + dia_ini + mes_ini + ano_ini + " al " + dia_fin + " de " + obtenDescripcionMes(fin_arr[1]) + " del " + fin_arr[2];
            }
            catch
            {
                cadena = "";
            }

            return cadena;
        }

        /// <summary>
        /// Non-numeric text yields "". Cents are rounded to two places and read as a whole number
        /// after "PUNTO", with "CERO" before a single digit, and a zero fraction adds nothing.
        /// </summary>
        public string enletras(string num)
        {

            var res = "";
            long entero;
            double value;

            try
            {
                value = Convert.ToDouble(num);
            }
            catch
            {
                return "";
            }

            // Math.Truncate drops the fraction toward zero. For 9.05, entero becomes 9.
            entero = Convert.ToInt64(Math.Truncate(value));
            // The fraction is scaled to hundredths and rounded before conversion, so binary error
            // does not lose a cent. For 9.05, (9.05 - 9) * 100 is about 5.00000000000007, which
            // rounds to 5. Only two places count: 8.755 gives 76 after rounding.
            int decimales = Convert.ToInt32(Math.Round((value - entero) * 100, 2));

            var cents = "";

            if (decimales > 0)
            {
                // Cents below ten get "CERO" in front, so 5 reads "PUNTO CERO CINCO" and 75 reads
                // "PUNTO SETENTA Y CINCO".
                cents = " PUNTO " + (decimales < 10 ? "CERO " : "") + aTexto(Convert.ToDouble(decimales));
            }

            res = aTexto(Convert.ToDouble(entero)) + cents;

            return res;
        }

        /// <summary>
        /// Spells a whole number in uppercase Spanish words, calling itself on the parts. The value
        /// is truncated first. Equality tests come before each range test, so the exact round
        /// numbers get their own word. For example, 21 gives "VEINTI" + "UNO", 45 gives "CUARENTA Y
        /// CINCO", 250 gives "DOSCIENTOS CINCUENTA" and 1500 gives "MIL QUINIENTOS".
        /// </summary>
        private string aTexto(double value)
        {
            var res = "";

            value = Math.Truncate(value);

            if (value == 0)
                res = "CERO";
            else if (value == 1)
                res = "UNO";
            else if (value == 2)
                res = "DOS";
            else if (value == 3)
                res = "TRES";
            else if (value == 4)
                res = "CUATRO";
            else if (value == 5)
                res = "CINCO";
            else if (value == 6)
                res = "SEIS";
            else if (value == 7)
                res = "SIETE";
            else if (value == 8)
                res = "OCHO";
            else if (value == 9)
                res = "NUEVE";
            else if (value == 10)
                res = "DIEZ";
            else if (value == 11)
                res = "ONCE";
            else if (value == 12)
                res = "DOCE";
            else if (value == 13)
                res = "TRECE";
            else if (value == 14)
                res = "CATORCE";
            else if (value == 15)
                res = "QUINCE";
            else if (value < 20)
                res = "DIECI" + aTexto(value - 10);
            else if (value == 20)
                res = "VEINTE";
            else if (value < 30)
                res = "VEINTI" + aTexto(value - 20);
            else if (value == 30)
                res = "TREINTA";
            else if (value == 40)
                res = "CUARENTA";
            else if (value == 50)
                res = "CINCUENTA";
            else if (value == 60)
                res = "SESENTA";
            else if (value == 70)
                res = "SETENTA";
            else if (value == 80)
                res = "OCHENTA";
            else if (value == 90)
                res = "NOVENTA";
            else if (value < 100)
                res = aTexto(Math.Truncate(value / 10) * 10) + " Y " + aTexto(value % 10);
            else if (value == 100)
                res = "CIEN";
            else if (value < 200)
                res = "CIENTO " + aTexto(value - 100);
            else if ((value == 200) || (value == 300) || (value == 400) || (value == 600) || (value == 800))
                res = aTexto(Math.Truncate(value / 100)) + "CIENTOS";
            else if (value == 500)
                res = "QUINIENTOS";
            else if (value == 700)
                res = "SETECIENTOS";
            else if (value == 900)
                res = "NOVECIENTOS";
            else if (value < 1000)
                res = aTexto(Math.Truncate(value / 100) * 100) + " " + aTexto(value % 100);
            else if (value == 1000)
                res = "MIL";
            else if (value < 2000)
                res = "MIL " + aTexto(value % 1000);
            else if (value < 1000000)
            {
                // The thousands and the remainder are spelled separately, and a zero remainder
                // adds nothing. For example, 3500 gives "TRES MIL" + " QUINIENTOS", and 3000 gives
                // just "TRES MIL".
                res = aTexto(Math.Truncate(value / 1000)) + " MIL";
                if ((value % 1000) > 0)
                    res = res + " " + aTexto(value % 1000);
            }

            else if (value == 1000000)
                res = "UN MILLON";
            else if (value < 2000000)
                res = "UN MILLON " + aTexto(value % 1000000);
            else if (value < 1000000000000)
            {
                // The millions are counted by truncating value / 1,000,000. The remainder is found
                // by subtraction and spelled recursively only when it is greater than zero.
                res = aTexto(Math.Truncate(value / 1000000)) + " MILLONES ";
                if ((value - Math.Truncate(value / 1000000) * 1000000) > 0)
                    res = res + " " + aTexto(value - Math.Truncate(value / 1000000) * 1000000);
            }
            else if (value == 1000000000000)
                res = "UN BILLON";
            else if (value < 2000000000000)
                res = "UN BILLON " + aTexto(value - Math.Truncate(value / 1000000000000) * 1000000000000);
            else
            {
                // A billón here is 1,000,000,000,000. The count of billones and the remainder are
                // each spelled recursively in the same way as the millions.
                res = aTexto(Math.Truncate(value / 1000000000000)) + " BILLONES";
                if ((value - Math.Truncate(value / 1000000000000) * 1000000000000) > 0)
                    res = res + " " + aTexto(value - Math.Truncate(value / 1000000000000) * 1000000000000);
            }
            return res;
        }

        /// <summary>
        /// Shows the digits followed by their words in parentheses. An empty text is treated as
        /// zero, giving "0 (CERO)". Non-numeric text keeps its digits part and gets "()", because
        /// enletras returns "".
        /// </summary>
        private string convierteNumeroALetra(string num_txt)
        {
            if (num_txt == "")
                num_txt = "0";

            return num_txt.ToString() + " (" + enletras(num_txt) + ")";
        }

        private string obtenDescSem(DataRow ciclo)
        {
            string descripcion;
            descripcion = ciclo["periodo"].ToString() == "S1"
                                                        ? "Agosto-Diciembre " + ciclo["clave_ciclo_escolar"].ToString().Split('-')[0]
                                                        : "Enero-Junio " + ciclo["clave_ciclo_escolar"].ToString().Split('-')[1];

            return descripcion;
        }

        /// <summary>
        /// Builds an ordinal in words from the hundreds, tens and units digits, using the three
        /// tables. Index 0 of each table is empty. For example, 5 gives "quinto", 12 gives "décimo
        /// segundo" and 123 gives "centésimo vigésimo tercero".
        /// </summary>
        private string numerosOrdinales(int N)
        {
            string[] unidades   = { "", "primero", "segundo", "tercero", "cuarto", "quinto", "sexto", "séptimo", "octavo", "noveno" };
            string[] decenas    = { "", "décimo", "vigésimo", "trigésimo", "cuadragésimo", "quincuagésimo", "sexagésimo", "septuagésimo", "octogésimo", "nonagésimo" };
            string[] centenas   = { "", "centésimo", "ducentésimo", "tricentésimo", " cuadringentésimo", " quingentésimo", " sexcentésimo", " septingentésimo", " octingentésimo", " noningentésimo" };

            int unidad = N % 10;
            int decena = (N / 10) % 10;
            int centena = N / 100;

            if (N >= 100)
            {
                return centenas[centena] + " " + decenas[decena] + " " + unidades[unidad];
            }
            else if (N >= 10)
            {
                return decenas[decena] + " " + unidades[unidad];
            }
            else
                return unidades[N];
        }

        /// <summary>
        /// Finds the cycle that is open today, in which today falls between the course start and
        /// the end of the vacation after the courses. It derives the start, end and today date
        /// texts and leaves _cicloEscolar and R_FECHA_ACTUAL set for cargaDatosReporte.
        /// </summary>
        private void calculaCiclosEscolares()
        {
            // Style 111 turns dates into zero-padded "yyyy/mm/dd" text, so comparing them as text
            // follows calendar order and ignores the time of day. GETDATE makes every date follow
            // the database server's clock, not the client's.
            string query = " SELECT  clave_ciclo_escolar, periodo, CONVERT(VARCHAR, inicio_cursos, 111) AS inicio_cursos, CONVERT(VARCHAR, fin_cursos, 111) AS fin_cursos, CONVERT(VARCHAR, GETDATE(), 111) AS hoy " +
                            "  FROM    dbo.CiclosEscolares " +
                            "  WHERE   (periodo = 'S1' OR periodo = 'S2') AND (CONVERT(VARCHAR, inicio_cursos, 111) <= CONVERT(VARCHAR, GETDATE(), 111)) AND (CONVERT(VARCHAR, fin_periodo_vacacional_fin_cursos, 111) >= CONVERT(VARCHAR, GETDATE(), 111)) ";
            DataTable rs = new DataTable();
            consultaDatos(ref rs, query);

            string ini_str = "";
            string fin_str = "";
            string hoy_str = "";

            // When several cycles are open, only the first returned row is used.
            if (rs.Rows.Count > 0)
            {
                _cicloEscolar = _ciclosEscolaresFacade.Crear(rs.Rows[0]["clave_ciclo_escolar"].ToString(), rs.Rows[0]["periodo"].ToString());
                // An empty course start date falls back to a fixed day of the cycle's start year,
                // depending on whether the period is S1.
                if (rs.Rows[0]["inicio_cursos"].ToString().Trim() != "")
                    ini_str = rs.Rows[0]["inicio_cursos"].ToString().Trim();
                else
                    ini_str = _cicloEscolar.Periodo == "S1"
                                ? _cicloEscolar.AnioInicio.ToString() + "/08/15"
                                : _cicloEscolar.AnioInicio.ToString() + "/12/15";

                // An empty course end date likewise falls back to a fixed day of the cycle's end
                // year.
                if (rs.Rows[0]["fin_cursos"].ToString() != "")
                    fin_str = rs.Rows[0]["fin_cursos"].ToString();
                else
                    fin_str = _cicloEscolar.Periodo == "S1"
                                ? _cicloEscolar.AnioFin.ToString() + "/01/15"
                                : _cicloEscolar.AnioFin.ToString() + "/06/01";

                hoy_str = rs.Rows[0]["hoy"].ToString();
                // Stored as "yyyy/MM/dd" text; cargaDatosReporte later parses it into the
                // spelled-out date.
                R_FECHA_ACTUAL = rs.Rows[0]["hoy"].ToString();
            }
            else
            {
                // With no open cycle row, the cycle is taken from the facade by the server date,
                // and both course dates come from the fixed defaults.
                _cicloEscolar = obtenCicloEscolarActual();

                DataTable rs2 = new DataTable();
                // A separate query, so that today's date still comes from the server clock on this
                // path.
                consultaDatos(ref rs2, " SELECT CONVERT(VARCHAR, GETDATE(), 111) AS fecha ");

                ini_str = _cicloEscolar.Periodo == "S1" 
                            ? _cicloEscolar.AnioInicio.ToString() + "/08/15" 
                            : _cicloEscolar.AnioInicio.ToString() + "/12/15";

                fin_str = _cicloEscolar.Periodo == "S1" 
                            ? _cicloEscolar.AnioFin.ToString() + "/01/15"
                            : _cicloEscolar.AnioFin.ToString() + "/06/01";

                hoy_str = rs2.Rows[0]["fecha"].ToString();
                R_FECHA_ACTUAL = rs2.Rows[0]["fecha"].ToString();
            }

            // Splitting on '/' and on ' ' gives arrays of year, month and day, in that order,
            // which is what formateaFechasSemestre expects.
            C_FECHAS_PERIODO = formateaFechasSemestre(ini_str.Split('/', ' '), fin_str.Split('/', ' '), hoy_str.Split('/', ' '));

        }

        /// <summary>
        /// Parses the server date exactly as "yyyy/MM/dd" with the invariant culture, so the
        /// client's regional settings cannot change how it is read. Any other format makes
        /// ParseExact throw.
        /// </summary>
        private CicloEscolar obtenCicloEscolarActual()
        {
            DataTable rs = new DataTable();
            consultaDatos(ref rs, "SELECT CONVERT(VARCHAR, GETDATE(), 111) AS hoy");
            string fecha_str = rs.Rows[0]["hoy"].ToString();
            DateTime fecha = DateTime.ParseExact(fecha_str, "yyyy/MM/dd", CultureInfo.InvariantCulture);

            CiclosEscolaresResult res = _ciclosEscolaresFacade.GetCicloEscolarActualYAnterior(6, fecha, false);
            return res.CicloEscolarActual;
        }

        /// <summary>
        /// Each array holds year, month and day. The comparisons are strict, so on the start or end
        /// day itself the present tense is used: "inicia" and "termina". The start year is written
        /// only when it differs from the end year. For example, a period from August 15 to the next
        /// January 15 reads "inició el 15 de Agosto del &lt;start year&gt; y termina el 15 de Enero
        /// del &lt;end year&gt;".
        /// </summary>
        private string formateaFechasSemestre(string[] inicio_cursos, string[] fin_cursos, string[] hoy)
        {
            string estatus_ini = new DateTime(Convert.ToInt32(hoy[0]), Convert.ToInt32(hoy[1]), Convert.ToInt32(hoy[2])) > 
                        new DateTime(Convert.ToInt32(inicio_cursos[0]), Convert.ToInt32(inicio_cursos[1]), Convert.ToInt32(inicio_cursos[2])) 
                            ? "inició" : "inicia";
            string estatus_fin = new DateTime(Convert.ToInt32(hoy[0]), Convert.ToInt32(hoy[1]), Convert.ToInt32(hoy[2])) >
                        new DateTime(Convert.ToInt32(fin_cursos[0]), Convert.ToInt32(fin_cursos[1]), Convert.ToInt32(fin_cursos[2])) 
                            ? "terminó" : "termina";

            //  debe terminar XX de enero del xxxx
            return estatus_ini + " el " + inicio_cursos[2] + " de " + obtenDescripcionMes(inicio_cursos[1]) + descAnoIni(inicio_cursos[0], fin_cursos[0]) + " y " + estatus_fin +
                        " el " + fin_cursos[2] + " de " + obtenDescripcionMes(fin_cursos[1]) + " del " + fin_cursos[0];

        }

        /// <summary>
        /// Returns the start year with " del " in front only when it differs from the end year. A
        /// period inside a single year then names its year only once, at the end.
        /// </summary>
        private string descAnoIni(string ano_ini, string ano_fin)
        {
            if (ano_ini != ano_fin)
                return " del " + ano_ini;

            return "";
        }

        /// <summary>
        /// Padding lets "8" match "08". Any text outside "01" to "11" falls to the last branch and
        /// returns "Diciembre".
        /// </summary>
        private string obtenDescripcionMes(string mes)
        {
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
            else//  = 12
                return "Diciembre";
        }

        private string obtenDescripcionHorario()
        {
            llenarEtructuraConHorarioAlumno();
            rellnarEspaciosBlanco();
            generaTablaDeSalidas();
            return armarDescripcion();
        }

        /// <summary>
        /// Finds who signs this kind of certificate and fills the three authority fields. It
        /// returns true only when a person holds the cargo on today's server date. Both failure
        /// cases show a message and return false, which stops constancia.
        /// </summary>
        private bool cargaAutoridades()
        {
            Autoridades AUTORIDAD = new Autoridades(PARAMETROS.CADENA_CONEXION, PARAMETROS.CLAVE_UNICA.ToString(), PARAMETROS.CLAVE_CARRERA, PARAMETROS.CLAVE_PLAN_ESTUDIOS.ToString(), PARAMETROS.GENERACION.ToString(), PARAMETROS.CARRERA_ACTIVA.ToString());

            // obtenAutoridadQueFirma receives the constancia type and the two literal arguments
            // shown, and returns the cargo id that the queries below look up.
            string ID_AUTORIDAD = AUTORIDAD.obtenAutoridadQueFirma(ID_CONSTANCIA, "1", "9");

            // The UNION adds a placeholder row for the cargo itself with sexo 'Z'. Ordering by
            // sexo puts any current holder's "F" or "M" row ahead of it, so row 0 is a real holder
            // whenever one exists. Holders are current when today lies within their start and end
            // dates, compared as "yyyy/mm/dd" text.
            string query =  " SELECT " +
                            "     dbo.AutoridadesCargos.nombre_autoridad_cargo, dbo.Profesores.apellido_paterno, dbo.Profesores.apellido_materno, " +
                            "     dbo.Profesores.nombre, dbo.Profesores.sexo, dbo.Profesores.abreviatura " +
                            " FROM " +
                            "     dbo.AutoridadesCargos INNER JOIN " +
                            "     dbo.AutoridadesXCargos ON dbo.AutoridadesCargos.id_autoridad_cargo = dbo.AutoridadesXCargos.id_autoridad_cargo INNER JOIN " +
                            "     dbo.Profesores ON dbo.AutoridadesXCargos.rpe_profesor = dbo.Profesores.rpe_profesor " +
                            " WHERE " +
                            "    (dbo.AutoridadesCargos.id_autoridad_cargo = @id_autoridad) AND " +
                            "    (CONVERT(VARCHAR, dbo.AutoridadesXCargos.fecha_inicio, 111) <= CONVERT(VARCHAR, GETDATE(), 111)) AND " +
                            "    (CONVERT(VARCHAR, dbo.AutoridadesXCargos.fecha_termino, 111) >= CONVERT(VARCHAR, GETDATE(), 111)) " +
                            " UNION " +
                            " SELECT " +
                            "     nombre_autoridad_cargo, '' AS apellido_paterno, '' AS apellido_materno, '' AS nombre, 'Z' AS sexo, '' AS abreviatura " +
                            " FROM " +
                            "     dbo.AutoridadesCargos " +
                            " WHERE " +
                            "     (id_autoridad_cargo = @id_autoridad) " +
                            " ORDER BY " +
                            "     sexo ";
            DataTable res = new DataTable();
            consultaDatos(ref res, query, new SqlParameter("@id_autoridad", ID_AUTORIDAD));

            // No rows at all means the cargo id itself is not in the table. The extra lookup only
            // improves the message, falling back to "cargo" plus the id.
            if (res.Rows.Count == 0)
            {
                DataTable AUTORIDADES = new DataTable();
                consultaDatos(ref AUTORIDADES, "SELECT nombre_autoridad_cargo FROM dbo.AutoridadesCargos WHERE(id_autoridad_cargo = @id_autoridad)", new SqlParameter("@id_autoridad", ID_AUTORIDAD));
                MessageBox.Show("No se encontró la información del " + (AUTORIDADES.Rows.Count > 0 ? AUTORIDADES.Rows[0]["nombre_autoridad_cargo"].ToString() : "cargo " + ID_AUTORIDAD) + ".", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else if (res.Rows[0]["sexo"].ToString() == "Z")
            {
                MessageBox.Show("No se encontró a ningún " + res.Rows[0]["nombre_autoridad_cargo"].ToString() + " vigente", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                if (res.Rows[0]["sexo"].ToString() == "F")
                {
                    R_EL_AUTORIDAD = "La";
                    // The replacements are case-sensitive and apply to substrings, so "DIRECTOR"
                    // becomes "DIRECTORA" through "RECTOR", and "SECRETARIO GENERAL" becomes
                    // "SECRETARIA GENERAL".
                    R_CARGO_AUTORIDAD = res.Rows[0]["nombre_autoridad_cargo"].ToString().Replace("SECRETARIO", "SECRETARIA").Replace("JEFE", "JEFA").Replace("COORDINADOR", "COORDINADORA").Replace("ADMINISTRADOR", "ADMINISTRADORA").Replace("RECTOR", "RECTORA");
                }
                else
                {
                    R_EL_AUTORIDAD = "El";
                    R_CARGO_AUTORIDAD = res.Rows[0]["nombre_autoridad_cargo"].ToString();
                }

                // Joins title, given name and both surnames, each trimmed, with single spaces. An
                // empty title leaves a leading space.
                R_NOMBRE_AUTORIDAD = res.Rows[0]["abreviatura"].ToString().Trim() + " " +
                                     res.Rows[0]["nombre"].ToString().Trim() + " " +
                                     res.Rows[0]["apellido_paterno"].ToString().Trim() + " " +
                                     res.Rows[0]["apellido_materno"].ToString().Trim();
                return true;
            }

            return false;
        }

        private string armarDescripcion()
        {
            string pendiente = "";
            string tipo_horario = "mv";
            for (int j = 0; j < 15; j++) // horas 
            {
                for (int i = 0; i < 6; i++) // dias  
                {
                    if (G_TABLA_SALIDAS[j, i] != 0)
                    {
                        pendiente += obtenDiaCorto(i);
                        int temp = G_TABLA_SALIDAS[j, i];
                        G_TABLA_SALIDAS[j, i] = 0;
                        for (int k = i; k < 6; k++)
                        {
                            if (G_TABLA_SALIDAS[j, k] == temp)
                            {
                                G_TABLA_SALIDAS[j, k] = 0;
                                pendiente += obtenDiaCorto(k);
                            }
                        }

                        int new_j = j + 7;

                        if (new_j < 14 || temp <= 14)
                            tipo_horario = tipo_horario.Replace('m', 'M');

                        if (new_j >= 15 || temp > 15)
                            tipo_horario = tipo_horario.Replace('v', 'V');
                        
                        pendiente += " de " + new_j.ToString().PadLeft(2, '0') + ":00-" + temp.ToString().PadLeft(2, '0') + ":00 hrs.;";
                    }
                }
            }

            tipo_horario = tipo_horario == "Mv" ? "matutino" : tipo_horario == "mV" ? "vespertino" : "discontinuo";

            return formateaHorario(pendiente.TrimEnd(';'), tipo_horario);

        }

        private string formateaHorario(string descripcion, string tipo_horario)
        {
            string[] todos = descripcion.Split(';');
            Array.Sort(todos);
            string cadena = tipo_horario + " de: ";
            for (int i = 0; i < todos.Length; i++)
            {
                string final = i == todos.Length - 1 ? "" : i == todos.Length - 2 ? " y " : "; ";

                string aux = todos[i]. 
                    Replace("ABCDEF", "A-F").
                    Replace("ABCDE", "A-E").Replace("ABCD", "A-D").
                    Replace("ABC", "A-C").Replace("BCDEF", "B-F").
                    Replace("BCDE", "B-E").Replace("BCD", "B-D").
                    Replace("CDEF", "C-F").Replace("CDE", "C-E").
                    Replace("DEF", "D-F").Replace("AB", "A, B").
                    Replace("AC", "A, C").Replace("AD", "A, D").
                    Replace("AE", "A, E").Replace("AF", "A, F").
                    Replace("BC", "B, C").Replace("BD", "B, D").
                    Replace("BE", "B, E").Replace("BF", "B, F").
                    Replace("CD", "C, D").Replace("CE", "C, E").
                    Replace("CF", "C, F").Replace("DE", "D, E").
                    Replace("DF", "D, F").Replace("EF", "E, F").
                    Replace("A", "Lunes").Replace("B", "Martes").
                    Replace("C", "Miércoles").Replace("D", "Jueves").
                    Replace("E", "Viernes").Replace("F", "Sábado").
                    Replace("-", " a ");

                if (aux.Contains(", "))
                    aux = aux.Substring(0, aux.LastIndexOf(", ")) + " y " + aux.Substring(aux.LastIndexOf(", ") + 2);

                cadena += aux + final;
            }

            return cadena;
        }

        private string obtenDiaCorto(int d)
        {
            if (d == 0)
                return "A";
            else if (d == 1)
                return "B";
            else if (d == 2)
                return "C";
            else if (d == 3)
                return "D";
            else if (d == 4)
                return "E";
            else//  d = 5
                return "F";
        }

        private void generaTablaDeSalidas()
        {
            for (int i = 0; i < 6; i++)
            {
                bool check = true;
                int ini = 0;
                for (int j = 0; j < 15; j++)
                {
                    // Alternates between looking for the start of a busy run (true) and its end
                    // (false), and stores the end hour at the run's start slot. Slots 0-5 busy and
                    // slot 6 free store 13 at [0, day], that is 07:00-13:00. A run still open at
                    // slot 14 ends at 22:00, after the loop.
                    if (G_HORARIO_ALUMNO[i, j] == check)
                    {
                        if (check)
                            ini = j;
                        else
                            G_TABLA_SALIDAS[ini, i] = j + 7;

                        check = !check;
                    }
                }
                if (!check)
                    G_TABLA_SALIDAS[ini, i] = 15 + 7;
            }
        }

        private void rellnarEspaciosBlanco()
        {
            for (int i = 0; i < 6; i++)
            {
                for (int j = 1; j < 14; j++)
                {
                    if (!G_HORARIO_ALUMNO[i, j] && G_HORARIO_ALUMNO[i, j - 1] && G_HORARIO_ALUMNO[i, j + 1])
                    {
                        G_HORARIO_ALUMNO[i, j] = true;
                        j++;
                    }
                }
            }
        }

        private void llenarEtructuraConHorarioAlumno()
        {
            string query =  " SELECT dbo.ProfesoresMateriasHorario.dias, dbo.ProfesoresMateriasHorario.hora_inicio, dbo.ProfesoresMateriasHorario.hora_final " +
                            " FROM " +
                            "   dbo.AlumnosInscripciones INNER JOIN " +
                            "   dbo.ProfesoresMateriasHorario ON dbo.AlumnosInscripciones.clave_grupo = dbo.ProfesoresMateriasHorario.clave_grupo AND " +
                            "   dbo.AlumnosInscripciones.clave_materia = dbo.ProfesoresMateriasHorario.clave_materia AND dbo.AlumnosInscripciones.clave_ciclo_escolar = dbo.ProfesoresMateriasHorario.clave_ciclo_escolar AND " +
                            "   dbo.AlumnosInscripciones.periodo = dbo.ProfesoresMateriasHorario.periodo " +
                            " WHERE " +
                            "   (dbo.AlumnosInscripciones.clave_unica = @clave_unica) AND(dbo.AlumnosInscripciones.clave_ciclo_escolar = @ciclo) AND(dbo.AlumnosInscripciones.periodo = @periodo) AND " +
                            "   (dbo.AlumnosInscripciones.id_edo_inscripcion = 1) AND(dbo.ProfesoresMateriasHorario.clave_materia_estatus IN(1, 2)) ";
            DataTable Rs = new DataTable();
            consultaDatos(ref Rs, query,
                          new SqlParameter("@clave_unica", PARAMETROS.CLAVE_UNICA),
                          new SqlParameter("@ciclo", _cicloEscolar.Ciclo),
                          new SqlParameter("@periodo", _cicloEscolar.Periodo));

            for (int rows = 0; rows < Rs.Rows.Count; rows++)
            {
                string dias = Rs.Rows[rows]["dias"].ToString().Trim();

                for (int i = 0; i < dias.Length; i++)
                {
                    int dia = Convert.ToInt32((dias[i]).ToString()) - 1;
                    int ini = (int)Convert.ToDecimal(Rs.Rows[rows]["hora_inicio"].ToString());
                    while (ini < (int)Convert.ToDecimal(Rs.Rows[rows]["hora_final"].ToString()))
                    {
                        int pos = ini - 7;
                        G_HORARIO_ALUMNO[dia, pos] = true;
                        ini++;
                    }
                }
            }
        }

        private void consultaDatos(ref DataTable consulta, string txt_consulta, params SqlParameter[] parametros)
        {
            // Any failure is shown and the caller gets a fresh, empty table, which is why the
            // table is passed by ref. Each call site builds new SqlParameter objects, because a
            // parameter that already belongs to one command's collection cannot be added to
            // another.
            try
            {
                SqlDataAdapter SQLDA = new SqlDataAdapter(txt_consulta, PARAMETROS.CADENA_CONEXION);
                // Each call site passes new SqlParameter objects. A call with no parameters passes
                // an empty array, and AddRange then adds nothing.
                SQLDA.SelectCommand.Parameters.AddRange(parametros);
                SQLDA.Fill(consulta);
            }
            catch (Exception ex)
            {
                MessageBox.Show("No se ha podido consultar la base de datos\r\n\r\n" + ex.Message, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                consulta = new DataTable();
            }

        }//fin de consultaDatos

        private void reporte()
        {
            ReportDocument            rep               = new ReportDocument();
            // The engine's job for this document is released when the form closes.
            FormClosed += (emisor, args) => { rep.Close(); rep.Dispose(); };
            // The .rpt file is looked up beside the executable, whatever the working directory.
            // The parameter names below must match those defined in that file.
            rep.Load(Application.StartupPath + "\\ConstanciaInternado_Especiales.rpt");

            // Given the loaded document, the form's connection string, "dbo" and true, this call
            // sets the report's database logon before any parameter is set.
            CrystalDbCambio.ApplyLogonFromConnectionString(rep, PARAMETROS.CADENA_CONEXION, "dbo", true);

            rep.SetParameterValue("@ID_DEPENDENCIA"      , PARAMETROS.ID_DEPENDENCIA);

            rep.SetParameterValue("@FECHA_ACTUAL"        , R_FECHA_ACTUAL);

            rep.SetParameterValue("@ENCABEZADO"          , R_ENCABEZADO);
            rep.SetParameterValue("@ENCABEZADO2"         , R_ENCABEZADO2);

            rep.SetParameterValue("@EL_AUTORIDAD"        , R_EL_AUTORIDAD);
            rep.SetParameterValue("@CARGO_AUTORIDAD"     , R_CARGO_AUTORIDAD);
            rep.SetParameterValue("@NOMBRE_AUTORIDAD"    , R_NOMBRE_AUTORIDAD);
            rep.SetParameterValue("@NOMBRE_FACULTAD"     , PARAMETROS.NOMBRE_FACULTAD);

            rep.SetParameterValue("@EL_ALUMNO"           , R_EL_ALUMNO);
            rep.SetParameterValue("@EL_ALUMNO2"          , R_EL_ALUMNO2);
            rep.SetParameterValue("@ALUMNO"              , R_ALUMNO);
            rep.SetParameterValue("@NOMBRE_ALUMNO"       , PARAMETROS.NOMBRE_ALUMNO);
            rep.SetParameterValue("@APELLIDOS_ALUMNO"    , PARAMETROS.APELLIDOS_ALUMNO);
            // Drops the first two characters, so a four-digit generation keeps its last two
            // digits. Text shorter than two characters makes Substring throw.
            rep.SetParameterValue("@GENERACION_CORTA"    , PARAMETROS.GENERACION.ToString().Substring(2));
            rep.SetParameterValue("@CLAVE_UNICA"         , PARAMETROS.CLAVE_UNICA);

            rep.SetParameterValue("@ULTIMO_ANO_APROBADO" , R_ULTIMO_ANO_APROBADO);

            rep.SetParameterValue("@CARRERA"             , PARAMETROS.NOMBRE_CARRERA);

            rep.SetParameterValue("@LUGAR"               , R_LUGAR);
            rep.SetParameterValue("@N_GENERACION"        , R_N_GENERACION);
            rep.SetParameterValue("@PROMEDIO_GENERAL"    , R_PROMEDIO_GENERAL);
            rep.SetParameterValue("@ASIGNADO"            , R_ASIGNADO);

            rep.SetParameterValue("@ANO_CURSANDO"        , R_ANO_CURSANDO);
            rep.SetParameterValue("@ANO_PROMOCION"       , R_ANO_PROMOCION);
            rep.SetParameterValue("@ANO_PROMOCION2"      , R_ANO_PROMOCION2);

            rep.SetParameterValue("@EN_DONDE"            , R_EN_DONDE);

            rep.SetParameterValue("@LEMA"                , R_LEMA);

            rep.SetParameterValue("@CON_COPIA1"          , R_CON_COPIA1);
            rep.SetParameterValue("@CON_COPIA2"          , R_CON_COPIA2);
            rep.SetParameterValue("@CON_COPIA3"          , R_CON_COPIA3);

            rep.SetParameterValue("@ELABORO"             , R_ELABORO);

            // The viewer gets the document only after every parameter has a value, and shows it at
            // 100% zoom.
            crystalReportViewerEspecialesBasica.ReportSource = rep;
            crystalReportViewerEspecialesBasica.Zoom(100);
        }//  fin de reporte()

        /// <summary>
        /// The report document is not in components. It is released by the FormClosed handler that
        /// reporte attaches.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The viewer and the waiting picture share the same location and size. Because the picture
        /// is added to Controls before the viewer, it sits in front until constancia hides it.
        /// Opacity starts at 0, and equal minimum and maximum sizes keep the dialog from being
        /// resized.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormEspecialesInternado));
            this.timerEspBasica = new System.Windows.Forms.Timer(this.components);
            this.pictureBoxEspera = new System.Windows.Forms.PictureBox();
            this.crystalReportViewerEspecialesBasica = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxEspera)).BeginInit();
            this.SuspendLayout();
            // 
            // timerEspBasica
            // 
            this.timerEspBasica.Interval = 20;
            this.timerEspBasica.Tick += new System.EventHandler(this.timerEspBasica_Tick);
            // 
            // pictureBoxEspera
            // 
            this.pictureBoxEspera.BackColor = System.Drawing.Color.White;
            this.pictureBoxEspera.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBoxEspera.Image = global::Constancias_SIAE.Properties.Resources.RELOJ;
            this.pictureBoxEspera.Location = new System.Drawing.Point(37, 69);
            this.pictureBoxEspera.Name = "pictureBoxEspera";
            this.pictureBoxEspera.Size = new System.Drawing.Size(863, 505);
            this.pictureBoxEspera.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBoxEspera.TabIndex = 19;
            this.pictureBoxEspera.TabStop = false;
            // 
            // crystalReportViewerEspecialesBasica
            // 
            this.crystalReportViewerEspecialesBasica.ActiveViewIndex = -1;
            this.crystalReportViewerEspecialesBasica.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.crystalReportViewerEspecialesBasica.Cursor = System.Windows.Forms.Cursors.Default;
            this.crystalReportViewerEspecialesBasica.Location = new System.Drawing.Point(37, 69);
            this.crystalReportViewerEspecialesBasica.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.crystalReportViewerEspecialesBasica.Name = "crystalReportViewerEspecialesBasica";
            this.crystalReportViewerEspecialesBasica.SelectionFormula = "";
            this.crystalReportViewerEspecialesBasica.ShowCloseButton = false;
            this.crystalReportViewerEspecialesBasica.ShowGotoPageButton = false;
            this.crystalReportViewerEspecialesBasica.ShowGroupTreeButton = false;
            this.crystalReportViewerEspecialesBasica.ShowLogo = false;
            this.crystalReportViewerEspecialesBasica.ShowParameterPanelButton = false;
            this.crystalReportViewerEspecialesBasica.ShowRefreshButton = false;
            this.crystalReportViewerEspecialesBasica.ShowTextSearchButton = false;
            this.crystalReportViewerEspecialesBasica.Size = new System.Drawing.Size(863, 505);
            this.crystalReportViewerEspecialesBasica.TabIndex = 18;
            this.crystalReportViewerEspecialesBasica.TabStop = false;
            this.crystalReportViewerEspecialesBasica.ToolPanelView = CrystalDecisions.Windows.Forms.ToolPanelViewType.None;
            this.crystalReportViewerEspecialesBasica.ViewTimeSelectionFormula = "";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Arial", 20.25F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(181, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(583, 32);
            this.label1.TabIndex = 20;
            this.label1.Text = "CONSTANCIA DE INTERNADO ROTATORIO";
            // 
            // FormEspecialesInternado
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(220, 224, 235);
            this.ClientSize = new System.Drawing.Size(944, 601);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pictureBoxEspera);
            this.Controls.Add(this.crystalReportViewerEspecialesBasica);
            this.Font = new System.Drawing.Font("Arial", 8.25F);
            this.ForeColor = System.Drawing.Color.Black;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(950, 630);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(950, 630);
            this.Name = "FormEspecialesInternado";
            this.Opacity = 0D;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "CONSTANCIAS";
            this.Load += new System.EventHandler(this.FormEspecialesInternado_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxEspera)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
