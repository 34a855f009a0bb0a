/*
 * Builds a thesis certificate for one student and shows it in a report viewer. The constructor
 * stores the student data and connection string, and the Load handler makes the form visible and
 * starts a timer. The timer's first tick runs constancia, so the window and its wait picture are
 * painted before the blocking queries begin. constancia fills the R_ and C_ fields in a fixed
 * order: the signing authority, the current term dates, then the gendered wording, date in words,
 * motto, studied period and the dialog values. reporte hands those fields to the report as
 * parameters. Every query goes through consultaDatos, and a false result or exception closes the
 * form.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Security.Principal;
using System.Windows.Forms;
using System.DirectoryServices;



namespace Constancias_SIAE
{
    public partial class FormEspecialesTesis : Form
    {
        /// <summary>
        /// Holds the constructor arguments unchanged. The queries, the Autoridades lookup and the
        /// report parameters all read them from here.
        /// </summary>
        private struct Parametros
        {
            public string CADENA_CONEXION;
            public string SEXO;
            public decimal CLAVE_UNICA;
            public string NOMBRE_ALUMNO;
            public string APELLIDOS_ALUMNO;
            public string NOMBRE_CARRERA;
            public int GENERACION;
            public decimal CARRERA_ACTIVA;
            public string CLAVE_CARRERA;
            public int CLAVE_PLAN_ESTUDIOS;
            public string ID_DEPENDENCIA;
            public string NOMBRE_FACULTAD;
        }

        /// <summary>
        /// Built in the constructor from the same connection string as the queries. It supplies
        /// _cicloEscolar when calculaCiclosEscolares has to work out the term.
        /// </summary>
        private Calcular_Ciclo_Periodo.CiclosEscolaresFacade _ciclosEscolaresFacade;
        private Calcular_Ciclo_Periodo.CicloEscolar _cicloEscolar;

        /// <summary>
        /// PARAMETROS is a struct field, so the constructor assigns its members in place on this
        /// form's copy.
        /// </summary>
        Parametros PARAMETROS = new Parametros();
        /// <summary>
        /// Passed to obtenAutoridadQueFirma to pick the position whose holder signs this
        /// certificate.
        /// </summary>
        string ID_CONSTANCIA = "18";
        /// <summary>
        /// The R_ fields stay empty until cargaAutoridades and cargaDatosReporte fill them, and
        /// reporte sends each one to a report parameter.
        /// </summary>
        string R_CARGO_AUTORIDAD = "";
        string R_NOMBRE_AUTORIDAD = "";
        string R_LEMA = "";
        /// <summary>
        /// Written twice: first as yyyy/MM/dd by calculaCiclosEscolares, then replaced by the date
        /// in words in cargaDatosReporte. The report receives the second value.
        /// </summary>
        string R_FECHA_ACTUAL = "";
        string R_ELABORO = "";
        string R_EL_AUTORIDAD = "";
        string R_EL_SENOR = "";
        string R_DEL_INTERESADO = "";
        string R_AL_MISMO = "";
        string R_EL_ALUMNO = "";
        string R_FECHAS_ESTUDIOS = "";
        string R_NOMBRE_ASESOR = "";
        string R_NOMBRE_TESIS = "";
        string R_NIVEL_APROBADO = "";
        string C_FECHAS_PERIODO = "";

        public FormEspecialesTesis(string cadena_conexion, string sexo, decimal clave_unica, string nombre_alumno, string apellidos_alumno, string nombre_carrera, int generacion, decimal carrera_activa, string clave_carrera, int clave_plan_estudios, string id_dependencia, string nombre_facultad)
        {
            PARAMETROS.CADENA_CONEXION = cadena_conexion;
            PARAMETROS.SEXO = sexo;
            PARAMETROS.CLAVE_UNICA = clave_unica;
            PARAMETROS.NOMBRE_ALUMNO = nombre_alumno;
            PARAMETROS.APELLIDOS_ALUMNO = apellidos_alumno;
            PARAMETROS.NOMBRE_CARRERA = nombre_carrera;
            PARAMETROS.GENERACION = generacion;
            PARAMETROS.CARRERA_ACTIVA = carrera_activa;
            PARAMETROS.CLAVE_CARRERA = clave_carrera;
            PARAMETROS.CLAVE_PLAN_ESTUDIOS = clave_plan_estudios;
            PARAMETROS.ID_DEPENDENCIA = id_dependencia;
            PARAMETROS.NOMBRE_FACULTAD = nombre_facultad;

            // The facade is created before InitializeComponent, so it exists before any form event
            // can fire.
            _ciclosEscolaresFacade = new Calcular_Ciclo_Periodo.CiclosEscolaresFacade(cadena_conexion);
            InitializeComponent();
        }

        private void FormEspecialesTesis_Load(object sender, EventArgs e)
        {
            // The designer starts the form at opacity 0, so it becomes visible only here.
            this.Opacity = 1;
            // Starting the timer instead of working here lets Load return, so the form paints
            // before the queries block the UI thread.
            this.timerEspera.Start();
        }

        private void timerEspera_Tick(object sender, EventArgs e)
        {
            // Stopping first makes the tick run once. ShowDialog in cargaDatosReporte pumps
            // messages, so a running timer would tick again and restart the whole process.
            this.timerEspera.Stop();
            try
            {
                // A false result means a message has already been shown, so the form closes
                // without a report.
                if (!constancia())
                    this.Close();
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
            if (!cargaAutoridades())
                return false;
            else
            {
                // Order matters. reporte must run last because it reads every R_ field, and not at
                // all when cargaDatosReporte finds no approved terms.
                calculaCiclosEscolares();
                if (!cargaDatosReporte())
                    return false;
                reporte();

                // The wait picture covers the viewer at the same location and size, so hiding it
                // reveals the report.
                this.pictureBoxEspera.Visible = false;
                return true;
            }
        }

        /// <summary>
        /// Finds the S1 or S2 term where course start is on or before today and the vacation end
        /// after courses is on or after today. Dates are compared as yyyy/mm/dd strings (style
        /// 111), which sort the same way as the dates.
        /// </summary>
        private void calculaCiclosEscolares()
        {
            string txt_consulta = " SELECT  clave_ciclo_escolar, periodo, CONVERT(VARCHAR, inicio_cursos, 111) AS inicio_cursos, CONVERT(VARCHAR, fin_cursos, 111) AS fin_cursos, CONVERT(VARCHAR, GETDATE(), 111) AS hoy " +
                                     " FROM    dbo.CiclosEscolares " +
                                     " WHERE   (periodo = 'S1' OR periodo = 'S2') AND (CONVERT(VARCHAR, inicio_cursos, 111) <= CONVERT(VARCHAR, GETDATE(), 111)) AND (CONVERT(VARCHAR, fin_periodo_vacacional_fin_cursos, 111) >= CONVERT(VARCHAR, GETDATE(), 111)) ";

            DataTable consulta = new DataTable();
            consultaDatos(ref consulta, txt_consulta);

            string inicio_cursos = "";
            string fin_cursos = "";
            string fecha_actual = "";

            if (consulta.Rows.Count > 0)
            {
                // When several terms match, only the first row is used.
                _cicloEscolar = _ciclosEscolaresFacade.Crear(consulta.Rows[0]["clave_ciclo_escolar"].ToString(), consulta.Rows[0]["periodo"].ToString());

                // A blank start falls back to a fixed day: for S1 with AnioInicio 2023 it gives
                // "2023/08/15", and for any other period "2023/12/15".
                if (consulta.Rows[0]["inicio_cursos"].ToString().Trim() != "")
                    inicio_cursos = consulta.Rows[0]["inicio_cursos"].ToString().Trim();
                else
                    inicio_cursos = _cicloEscolar.Periodo == "S1" ? _cicloEscolar.AnioInicio.ToString() + "/08/15" : _cicloEscolar.AnioInicio.ToString() + "/12/15";
                // A blank end falls back the same way from AnioFin: for S1 with 2024 it gives
                // "2024/01/15", and for any other period "2024/06/01".
                if (consulta.Rows[0]["fin_cursos"].ToString() != "")
                    fin_cursos = consulta.Rows[0]["fin_cursos"].ToString();
                else
                    fin_cursos = _cicloEscolar.Periodo == "S1" ? _cicloEscolar.AnioFin.ToString() + "/01/15" : _cicloEscolar.AnioFin.ToString() + "/06/01";
                fecha_actual = consulta.Rows[0]["hoy"].ToString();
                R_FECHA_ACTUAL = consulta.Rows[0]["hoy"].ToString();
            }
            else
            {
                // No matching term: the date is fetched separately, the term comes from
                // obtenCicloEscolarActual, and both dates always take the fallback days.
                DataTable consulta_hoy = new DataTable();
                consultaDatos(ref consulta_hoy, " SELECT CONVERT(VARCHAR, GETDATE(), 111) AS fecha ");

                _cicloEscolar = obtenCicloEscolarActual();
                
                inicio_cursos = _cicloEscolar.Periodo == "S1" ? _cicloEscolar.AnioInicio.ToString() + "/08/15" : _cicloEscolar.AnioInicio.ToString() + "/12/15";
                fin_cursos = _cicloEscolar.Periodo == "S1" ? _cicloEscolar.AnioFin.ToString() + "/01/15" : _cicloEscolar.AnioFin.ToString() + "/06/01";
                fecha_actual = consulta_hoy.Rows[0]["fecha"].ToString();
                R_FECHA_ACTUAL = consulta_hoy.Rows[0]["fecha"].ToString();
            }

            // Splitting yyyy/MM/dd on '/' gives [year, month, day]. "2023/08/15" and "2024/01/15"
            // become "del 15 de Agosto del 2023 al 15 de Enero del 2024".
            C_FECHAS_PERIODO = formateaFechasSemestre(inicio_cursos.Split('/', ' '), fin_cursos.Split('/', ' '));
        }

        /// <summary>
        /// Reads the server date, parses it and asks the facade for the current and previous terms.
        /// Only the current one is returned.
        /// </summary>
        private Calcular_Ciclo_Periodo.CicloEscolar obtenCicloEscolarActual()
        {
            //// Obtener fecha actual del servidor para calcular ciclo escolar actual.
            DataTable fechaResult = new DataTable();
            consultaDatos(ref fechaResult, "SELECT CONVERT(VARCHAR, GETDATE(), 111) AS hoy");
            // ParseExact with the invariant culture reads the server's yyyy/MM/dd text the same
            // way whatever the client's regional settings.
            var hoy = DateTime.ParseExact(fechaResult.Rows[0]["hoy"].ToString(), "yyyy/MM/dd", CultureInfo.InvariantCulture);

            //// Obtener datos del ciclo escolar actual.
            var ciclosEscolares = _ciclosEscolaresFacade.GetCicloEscolarActualYAnterior(6, hoy, false);

            return ciclosEscolares.CicloEscolarActual;
        }

        /// <summary>
        /// Expects parts in dd/MM/yyyy order and uses only month and year. "15/08/2019" and
        /// "01/06/2024" become "Agosto del 2019 a Junio del 2024". Within one year the result is
        /// like "Agosto a Diciembre del 2023".
        /// </summary>
        private string formateaFechasEstudios(string[] inicio_cursos, string[] fin_cursos)
        {
            return obtenDescripcionMes(inicio_cursos[1]) + descAnoIni(inicio_cursos[2], fin_cursos[2]) + " a " +
                    obtenDescripcionMes(fin_cursos[1]) + " del " + fin_cursos[2];
        }

        /// <summary>
        /// Expects parts in yyyy/MM/dd order, so index 0 is the year and index 2 is the day, the
        /// reverse of formateaFechasEstudios.
        /// </summary>
        private string formateaFechasSemestre(string[] inicio_cursos, string[] fin_cursos)
        {
            return "del " + inicio_cursos[2] + " de " + obtenDescripcionMes(inicio_cursos[1]) + descAnoIni(inicio_cursos[0], fin_cursos[0]) + 
                    " al " + fin_cursos[2] + " de " + obtenDescripcionMes(fin_cursos[1]) + " del " + fin_cursos[0];
        }

        /// <summary>
        /// Adds the start year only when it differs from the end year, so a range within one year
        /// names its year once.
        /// </summary>
        private string descAnoIni(string ano_ini, string ano_fin)
        {
            if (ano_ini != ano_fin)
                return " del " + ano_ini;
            return "";
        }

        private string obtenDescripcionMes(string mes)
        {
            // Padding lets "8" match "08". Any text outside "01" to "12", including "00", falls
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
            else
                return "Diciembre";
        }

        private bool cargaDatosReporte()
        {
            // Only "F" chooses the feminine wording. Any other value, including null, chooses the
            // masculine.
            R_EL_SENOR = PARAMETROS.SEXO == "F" ? "La SRTA." : "El SR.";
            R_DEL_INTERESADO = PARAMETROS.SEXO == "F" ? "de la interesada" : "del interesado";
            R_AL_MISMO = PARAMETROS.SEXO == "F" ? "a la misma" : "al mismo";
            R_EL_ALUMNO = PARAMETROS.SEXO == "F" ? "la alumna" : "el alumno";

            DataTable consulta_hoy = new DataTable();
            // The DATETIME value is turned into text and parsed back in the same client culture,
            // so the round trip keeps the date.
            consultaDatos(ref consulta_hoy, " SELECT  CONVERT(DATETIME, GETDATE(), 111) AS hoy ");
            // For the 1st of a month the text starts "al primer día del mes de". Other days use
            // the spelled-out number.
            R_FECHA_ACTUAL = obtenFechaEnLetra(DateTime.Parse(consulta_hoy.Rows[0]["hoy"].ToString()));
            
            string txt_lema = " SELECT lema_facultad " +
                              " FROM dbo.Facultad " +
                              " WHERE(id_dependencia = @id_dependencia) ";
            DataTable lema = new DataTable();
            consultaDatos(ref lema, txt_lema, new SqlParameter("@id_dependencia", (object)PARAMETROS.ID_DEPENDENCIA ?? DBNull.Value));
            // A facultad without a row gives an empty motto rather than an error.
            R_LEMA = lema.Rows.Count > 0 ? lema.Rows[0]["lema_facultad"].ToString().Trim() : "";

            // Lists each distinct cycle and period with approved subjects ('A') for this student,
            // career, plan and generation, plus the semester dates as dd/mm/yyyy (style 103).
            // Periods inside a cycle are ordered by mapping AN, S1, IV, S2, VE to 0–4.
            // Alphabetical order would put IV before S1. The first row gives the start and the
            // last row gives the end.
            string txt_semestres = " SELECT      TOP (100) PERCENT dbo.Kardex.clave_ciclo_escolar, dbo.Kardex.periodo, CONVERT(varchar, dbo.CiclosEscolares.inicio_semestre, 103) AS ini, CONVERT(varchar, dbo.CiclosEscolares.fin_semestre, 103) AS fin " +
                                   " FROM        dbo.Kardex LEFT OUTER JOIN " +
                                   "              dbo.CiclosEscolares ON dbo.Kardex.clave_ciclo_escolar = dbo.CiclosEscolares.clave_ciclo_escolar AND dbo.Kardex.periodo = dbo.CiclosEscolares.periodo " +
                                   " WHERE       (dbo.Kardex.estado_materia = 'A') AND (dbo.Kardex.clave_unica = " + PARAMETROS.CLAVE_UNICA.ToString() + ") AND (dbo.Kardex.cve_carrera = @clave_carrera) AND (dbo.Kardex.cve_plan_estudios = " + PARAMETROS.CLAVE_PLAN_ESTUDIOS.ToString() + ") AND (dbo.Kardex.generacion = " + PARAMETROS.GENERACION.ToString() + ") " +
                                   " GROUP BY    dbo.Kardex.clave_ciclo_escolar, dbo.Kardex.periodo, CONVERT(varchar, dbo.CiclosEscolares.inicio_semestre, 103), CONVERT(varchar, dbo.CiclosEscolares.fin_semestre, 103), REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(dbo.Kardex.periodo, 'AN', '0'), 'S1', '1'), 'IV', '2'), 'S2', '3'), 'VE', '4') " +
                                   " ORDER BY    dbo.Kardex.clave_ciclo_escolar, REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(dbo.Kardex.periodo, 'AN', '0'), 'S1', '1'), 'IV', '2'), 'S2', '3'), 'VE', '4') ";
            DataTable semestres = new DataTable();
            consultaDatos(ref semestres, txt_semestres, new SqlParameter("@clave_carrera", (object)PARAMETROS.CLAVE_CARRERA ?? DBNull.Value));

            string fecha_inicio = "";
            string fecha_fin = "";

            if (semestres.Rows.Count == 0)
            {
                MessageBox.Show("No se han encontrado materias aprobadas del alumno.", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            // A blank start, when there is no CiclosEscolares match or its date is null, is built
            // from the first row. Cycle "2019-2020" with S1 gives "15/08/2019", and any other
            // period gives "15/12/2019".
            if (semestres.Rows[0]["ini"].ToString() != "")
                fecha_inicio = semestres.Rows[0]["ini"].ToString();
            else
                fecha_inicio = semestres.Rows[0]["periodo"].ToString() == "S1" ? "15/08/" + semestres.Rows[0]["clave_ciclo_escolar"].ToString().Split('-')[0] : "15/12/" + semestres.Rows[0]["clave_ciclo_escolar"].ToString().Split('-')[0];
            // The end comes from the last row and the year after the hyphen. "2023-2024" with S1
            // gives "15/01/2024", and any other period gives "01/06/2024".
            if(semestres.Rows[semestres.Rows.Count-1]["fin"].ToString() != "")
                fecha_fin = semestres.Rows[semestres.Rows.Count-1]["fin"].ToString();
            else
                fecha_fin = semestres.Rows[semestres.Rows.Count - 1]["periodo"].ToString() == "S1" ? "15/01/" + semestres.Rows[semestres.Rows.Count-1]["clave_ciclo_escolar"].ToString().Split('-')[1] : "01/06/" + semestres.Rows[semestres.Rows.Count - 1]["clave_ciclo_escolar"].ToString().Split('-')[1];

            // Splitting dd/MM/yyyy gives [day, month, year], the order formateaFechasEstudios
            // reads.
            R_FECHAS_ESTUDIOS = formateaFechasEstudios(fecha_inicio.Split('/', ' '), fecha_fin.Split('/', ' '));

            // Career key "040" gets one level and every other key gets the other.
            if (PARAMETROS.CLAVE_CARRERA == "040")
            {
                R_NIVEL_APROBADO = "NOVENO";
            }
            else 
            {
                R_NIVEL_APROBADO = "ONCEAVO";
            }

            FormElaboroAsesorTesis especiales_elabordo_asesor_tesis = new FormElaboroAsesorTesis();
            // The dialog is modal. Its values are read after it closes and before Dispose.
            especiales_elabordo_asesor_tesis.ShowDialog();
            R_ELABORO = especiales_elabordo_asesor_tesis.QUIEN_ELABORO;
            R_NOMBRE_ASESOR = especiales_elabordo_asesor_tesis.NOMBRE_ASESOR;
            R_NOMBRE_TESIS = especiales_elabordo_asesor_tesis.NOMBRE_TESIS;
            especiales_elabordo_asesor_tesis.Dispose();
            especiales_elabordo_asesor_tesis = null;
            // With no name typed, the preparer is the directory name of the logged-on Windows
            // user, in upper case.
            if (R_ELABORO == "")
                R_ELABORO = quien_formulo().Trim().ToUpper();
            return true;
        }
        
        /// <summary>
        /// Takes the current Windows account, strips the domain, looks the account up by
        /// sAMAccountName in the default directory search root, and returns the first RDN value of
        /// the result's path. Any failure along the way gives "".
        /// </summary>
        private string quien_formulo()
        {
            string nombreFuncionario = "";
            string nombreUsuario = WindowsIdentity.GetCurrent().Name;
            try
            {
                nombreUsuario = nombreUsuario.Substring(nombreUsuario.LastIndexOf('\\') + 1); //Remueve el dominio del nombre y solo deja el usuario 
            }
            catch 
            {
                nombreUsuario = "";
            }

            DirectorySearcher ds = new DirectorySearcher(); // Path LDAP
            ds.Filter = string.Format("sAMAccountName=" + nombreUsuario); //Por AccountName
            ds.PropertiesToLoad.Add("memberOf");
            SearchResult sr = null;
            try
            {
                // FindOne gives null when nothing matches, and an exception is also turned into
                // null, so both lead to an empty name.
                sr = ds.FindOne();
            }
            catch
            {
                sr = null;
            }
            ds.Dispose();
            if (sr != null)
            {
                try
                {
                    //La ruta LDAP donde se encuentra registrado el usuario incluye su nombre, obteniendo esta ruta se puede filtrar el nombre del funcionario
                    string cn = sr.Path;
                    cn = cn.Substring(cn.IndexOf('=') + 1);
                    cn = cn.Substring(0, cn.IndexOf(','));
                    nombreFuncionario = cn.Trim(); //Obtenemos el nombre del funcionario
                }
                catch
                {
                    nombreFuncionario = "";
                }
            }

            return nombreFuncionario;
        }

        /// <summary>
        /// Returns true only when a current holder of the signing position is found, after setting
        /// the article, position name and full name. The union adds one placeholder row with the
        /// position name and sexo 'Z', and ordering by sexo puts real holders first whenever their
        /// code sorts before 'Z'. Holders count as current when today falls within their start and
        /// end dates, both included.
        /// </summary>
        private bool cargaAutoridades()
        {
            Autoridades funcionario_de = new Autoridades(PARAMETROS.CADENA_CONEXION, PARAMETROS.CLAVE_UNICA.ToString(), PARAMETROS.CLAVE_CARRERA, PARAMETROS.CLAVE_PLAN_ESTUDIOS.ToString(), PARAMETROS.GENERACION.ToString(), PARAMETROS.CARRERA_ACTIVA.ToString());
            string id_autoridad_cargo = funcionario_de.obtenAutoridadQueFirma(this.ID_CONSTANCIA, "1", "9");

            string txt_consulta = " SELECT      dbo.AutoridadesCargos.nombre_autoridad_cargo, dbo.Profesores.apellido_paterno, dbo.Profesores.apellido_materno, dbo.Profesores.nombre, dbo.Profesores.sexo, dbo.Profesores.abreviatura " +
                                 " FROM        dbo.AutoridadesCargos INNER JOIN " +
                                 "              dbo.AutoridadesXCargos ON dbo.AutoridadesCargos.id_autoridad_cargo = dbo.AutoridadesXCargos.id_autoridad_cargo INNER JOIN " +
                                 "              dbo.Profesores ON dbo.AutoridadesXCargos.rpe_profesor = dbo.Profesores.rpe_profesor " +
                                 " WHERE       (dbo.AutoridadesCargos.id_autoridad_cargo = @id_autoridad_cargo) AND(CONVERT(VARCHAR, dbo.AutoridadesXCargos.fecha_inicio, 111) <= CONVERT(VARCHAR, GETDATE(), 111)) AND(CONVERT(VARCHAR," +
                                 "              dbo.AutoridadesXCargos.fecha_termino, 111) >= CONVERT(VARCHAR, GETDATE(), 111)) " +
                                 " UNION " +
                                 " SELECT      nombre_autoridad_cargo, '' AS apellido_paterno, '' AS apellido_materno, '' AS nombre, 'Z' AS sexo, '' AS abreviatura " +
                                 " FROM        dbo.AutoridadesCargos " +
                                 " WHERE       (id_autoridad_cargo = @id_autoridad_cargo) " +
                                 " ORDER BY    sexo ";
            DataTable funcionario = new DataTable();
            consultaDatos(ref funcionario, txt_consulta, new SqlParameter("@id_autoridad_cargo", (object)id_autoridad_cargo ?? DBNull.Value));

            // No rows means the position id matched nothing or the query failed. A second lookup
            // then names the position if it can, otherwise the id.
            if (funcionario.Rows.Count == 0)
            {
                DataTable nombre_autoridad = new DataTable();
                consultaDatos(ref nombre_autoridad, "SELECT nombre_autoridad_cargo FROM dbo.AutoridadesCargos WHERE(id_autoridad_cargo = @id_autoridad_cargo)", new SqlParameter("@id_autoridad_cargo", (object)id_autoridad_cargo ?? DBNull.Value));
                MessageBox.Show("No se encontró la información del " + (nombre_autoridad.Rows.Count > 0 ? nombre_autoridad.Rows[0]["nombre_autoridad_cargo"].ToString() : "cargo " + id_autoridad_cargo) + ".", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            else if (funcionario.Rows[0]["sexo"].ToString() == "Z")
            {
                MessageBox.Show("No se encontró a ningún " + funcionario.Rows[0]["nombre_autoridad_cargo"].ToString() + " vigente", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            else
            {
                if (funcionario.Rows[0]["sexo"].ToString() == "F")
                {
                    R_EL_AUTORIDAD = "LA";
                    // Feminine forms come from chained replacements. "DIRECTOR" also becomes
                    // "DIRECTORA" through the "RECTOR" replacement.
                    R_CARGO_AUTORIDAD = funcionario.Rows[0]["nombre_autoridad_cargo"].ToString().Replace("SECRETARIO", "SECRETARIA").Replace("JEFE", "JEFA").Replace("COORDINADOR", "COORDINADORA").Replace("ADMINISTRADOR", "ADMINISTRADORA").Replace("RECTOR", "RECTORA");
                }
                else
                {
                    R_EL_AUTORIDAD = "EL";
                    R_CARGO_AUTORIDAD = funcionario.Rows[0]["nombre_autoridad_cargo"].ToString();
                }

                // Abbreviation, given name and both surnames are trimmed and joined with single
                // spaces. An empty abbreviation leaves a leading space.
                R_NOMBRE_AUTORIDAD = funcionario.Rows[0]["abreviatura"].ToString().Trim() + " " + funcionario.Rows[0]["nombre"].ToString().Trim() + " " + funcionario.Rows[0]["apellido_paterno"].ToString().Trim() + " " + funcionario.Rows[0]["apellido_materno"].ToString().Trim();

                return true;
            }
            // Reached after either message, so constancia stops before any term or report work.
            return false;
        }

        /// <summary>
        /// Every failure is shown and the table replaced with an empty one. That is why `ref` is
        /// needed, and why callers see errors as zero rows.
        /// </summary>
        private void consultaDatos(ref DataTable consulta, string txt_consulta, params SqlParameter[] parametros)
        {
            try
            {
                // The adapter opens and closes its own connection during Fill.
                SqlDataAdapter adaptador = new SqlDataAdapter(txt_consulta, PARAMETROS.CADENA_CONEXION);
                if (parametros != null)
                    adaptador.SelectCommand.Parameters.AddRange(parametros);
                // Fill adds rows to the table passed in, and every caller passes a new empty one.
                adaptador.Fill(consulta);
            }
            catch (Exception ex)
            {
                MessageBox.Show("No se ha podido consultar la base de datos\r\n\r\n" + ex.Message, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                consulta = new DataTable();
            }
        }

        /// <summary>
        /// Builds text like "a los &lt;día&gt; días del mes de marzo del año &lt;año&gt;", with the
        /// day and year taken from ToCustomCardinal and trimmed. Month names are lower case here,
        /// unlike obtenDescripcionMes.
        /// </summary>
        private string obtenFechaEnLetra(DateTime fecha)
        {
            string fecha_en_letra = "";
            Numalet let = new Numalet();
            if (fecha.Day == 1)
                fecha_en_letra = "al primer día del mes de ";
            else
                fecha_en_letra = "a los " + let.ToCustomCardinal(fecha.Day).Trim() + " días del mes de ";
              if (fecha.Month == 1)
                fecha_en_letra += ("enero");
            else if (fecha.Month == 2)
                fecha_en_letra += ("febrero");
            else if (fecha.Month == 3)
                fecha_en_letra += ("marzo");
            else if (fecha.Month == 4)
                fecha_en_letra += ("abril");
            else if (fecha.Month == 5)
                fecha_en_letra += ("mayo");
            else if (fecha.Month == 6)
                fecha_en_letra += ("junio");
            else if (fecha.Month == 7)
                fecha_en_letra += ("julio");
            else if (fecha.Month == 8)
                fecha_en_letra += ("agosto");
            else if (fecha.Month == 9)
                fecha_en_letra += ("septiembre");
            else if (fecha.Month == 10)
                fecha_en_letra += ("octubre");
            else if (fecha.Month == 11)
                fecha_en_letra += ("noviembre");
            else if (fecha.Month == 12)
                fecha_en_letra += ("diciembre");
            fecha_en_letra += " del año " + let.ToCustomCardinal(fecha.Year).Trim();
            return fecha_en_letra;
        }

        private void reporte()
        {
            CrystalDecisions.CrystalReports.Engine.ReportDocument crystalReportDocument = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
            // The engine's job for this document is released when the form closes.
            FormClosed += (emisor, args) => { crystalReportDocument.Close(); crystalReportDocument.Dispose(); };
            // The .rpt file is looked up beside the executable, whatever the working directory.
            crystalReportDocument.Load(Application.StartupPath + "\\ConstanciaTesis_Especiales.rpt");
            // Logon details come from the same connection string the queries use, with "dbo",
            // before any parameter is set.
            CrystalDbCambio.ApplyLogonFromConnectionString(crystalReportDocument,PARAMETROS.CADENA_CONEXION,"dbo",true);
            
            // Each name must match a parameter defined in the .rpt file.
            crystalReportDocument.SetParameterValue("@ID_DEPENDENCIA", PARAMETROS.ID_DEPENDENCIA);
            crystalReportDocument.SetParameterValue("@EL_AUTORIDAD", R_EL_AUTORIDAD);
            crystalReportDocument.SetParameterValue("@CARGO_AUTORIDAD", R_CARGO_AUTORIDAD);
            crystalReportDocument.SetParameterValue("@NOMBRE_AUTORIDAD", R_NOMBRE_AUTORIDAD);
            crystalReportDocument.SetParameterValue("@NOMBRE_FACULTAD", PARAMETROS.NOMBRE_FACULTAD);
            crystalReportDocument.SetParameterValue("@EL_ALUMNO", R_EL_ALUMNO);
            crystalReportDocument.SetParameterValue("@NOMBRE_ALUMNO", PARAMETROS.NOMBRE_ALUMNO);
            crystalReportDocument.SetParameterValue("@APELLIDOS_ALUMNO", PARAMETROS.APELLIDOS_ALUMNO);
            // A generation of 2019 becomes "19".
            crystalReportDocument.SetParameterValue("@GENERACION_CORTA", PARAMETROS.GENERACION.ToString().Substring(2));
            crystalReportDocument.SetParameterValue("@CLAVE_UNICA", PARAMETROS.CLAVE_UNICA);
            crystalReportDocument.SetParameterValue("@CARRERA", PARAMETROS.NOMBRE_CARRERA);
            crystalReportDocument.SetParameterValue("@FECHAS_ESTUDIOS", R_FECHAS_ESTUDIOS);
            crystalReportDocument.SetParameterValue("@EL_SENOR", R_EL_SENOR);
            crystalReportDocument.SetParameterValue("@FECHAS_CICLO_ESCOLAR", this.C_FECHAS_PERIODO);
            crystalReportDocument.SetParameterValue("@NOMBRE_ASESOR", this.R_NOMBRE_ASESOR);
            crystalReportDocument.SetParameterValue("@NOMBRE_TESIS", this.R_NOMBRE_TESIS);
            crystalReportDocument.SetParameterValue("@NIVEL_APROBADO", this.R_NIVEL_APROBADO);
            crystalReportDocument.SetParameterValue("@DEL_INTERESADO", R_DEL_INTERESADO);
            crystalReportDocument.SetParameterValue("@AL_MISMO", R_AL_MISMO);
            // This is the spelled-out date from cargaDatosReporte, not the yyyy/MM/dd text set
            // earlier.
            crystalReportDocument.SetParameterValue("@FECHA_ACTUAL", R_FECHA_ACTUAL);
            crystalReportDocument.SetParameterValue("@LEMA", R_LEMA);
            crystalReportDocument.SetParameterValue("@ELABORO", R_ELABORO);
            // The source is set after every parameter, so the viewer renders the filled report at
            // 100% zoom.
            crystalReportViewerEspecialestITULOtRAMITE.ReportSource = crystalReportDocument;
            crystalReportViewerEspecialestITULOtRAMITE.Zoom(100);
        }
    }
}
