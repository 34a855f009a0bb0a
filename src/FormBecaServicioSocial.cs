/*
 * Builds and previews a social service scholarship certificate for one student. The constructor
 * stores the student's keys and the wording that depends on sex. Load makes the form visible and
 * starts a short timer, and the timer's first tick runs constancia. constancia calls a fixed chain
 * of loaders: faculty data, the CalculaAlumnoDatosFacultad check, the student's latest service
 * placement, the current cycle's motto, the signing authorities, then a receipt number dialog.
 * Each loader fills string fields that all later steps share, and reporte finally passes them to
 * the report. A false from any step closes the form, and every query goes through consultaDatos.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.IO;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using System.Data.SqlClient;
using System.Threading;

namespace Constancias_SIAE
{
    public partial class FormBecaServicioSocial : Form
    {
         
        /// <summary>
        /// Identifier of this certificate type, passed as the first argument to each
        /// obtenAutoridadQueFirma call when choosing the signers.
        /// </summary>
        private string ID_CONSTANCIA = "8";
        /// <summary>
        /// Used by every query in consultaDatos, by the Autoridades and CalculaAlumnoDatosFacultad
        /// helpers, and for the report's database logon.
        /// </summary>
        private string CADENA_CONEXION = " ";
        private long CLAVE_UNICA = 0;
        private string CLAVE_CARRERA = "";
        private decimal CLAVE_PLAN_ESTUDIOS = 0;
        private decimal CLAVE_AREA_ESPECIALIZACION = 0;
        private int GENERACION = 0;


        /// <summary>
        /// These fields start as a single space and are filled by the loaders in constancia; any
        /// that a loader leaves untouched reach the report with that initial value.
        /// </summary>
        string CURP = " ";
        string SEXO = " ";
        string GENERO_EL_ALUMNO = " ";
        string GENERO_ACEPTADO = " ";
        /// <summary>
        /// Set from the Facultad row in cargaDatosBase_Facultad, then handed to
        /// CalculaAlumnoDatosFacultad and to the report.
        /// </summary>
        string ID_DEPENDENCIA = " ";
        string FECHA_INICIO_SERVICIO = " ";
        string FECHA_TERMINO_SERVICIO = " ";
        string PLAZA_SERVICIO_SOCIAL = " ";
        /// <summary>
        /// Either "los créditos requeridos" or "las materias requeridas", chosen in
        /// cargaDatos_Alumno from the plan's modality.
        /// </summary>
        string LOS_CREDITOS_REQUERIDOS = " ";
        /// <summary>
        /// Readable label of the period of the student's latest service record, built in
        /// cargaDatos_Alumno from periodo and clave_ciclo_escolar.
        /// </summary>
        string PERIODO_ACT = " ";

        string NOMBRE_FACULTAD = " ";
        string LEMA_FACULTAD = " ";
        string FECHA_ACTUAL = " ";
        string CLAVE_SEP = " ";
        /// <summary>
        /// Depends only on the sex of the first signer, never the second.
        /// </summary>
        string GENERO_EL_QUE_SUSCRIBE = " ";

        string CARGO_AUTORIDAD1 = " ";
        string NOMBRE_AUTORIDAD1 = " ";
        string CARGO_AUTORIDAD2 = " ";
        string NOMBRE_AUTORIDAD2 = " ";
        /// <summary>
        /// Stays empty until the receipt dialog returns a number; tomaNoRecibo treats an empty
        /// value as a reason to stop.
        /// </summary>
        string NO_RECIBO = "";

        /// <summary>
        /// Forwarded, as a string, only to the Autoridades helper.
        /// </summary>
        decimal CARRERA_ACTIVA = 1;
        short CLAVE_ESTATUS = 0;
        string NOMBRE_ALUMNO = " ";

        /// <summary>
        /// Filled from the first matching row in cargaDatosBase_Ciclos.
        /// </summary>
        string LEMA_SEMESTRE = " ";

        public FormBecaServicioSocial(string cadena_conexion,
            long clave_unica, string clave_carrera, 
            decimal clave_plan_estudios, decimal clave_area_especializacion, 
            int generacion, decimal carrera_activa, 
            string sexo, string nombre_alumno,
            string curp,  short clave_estatus)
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
            // Only an exact "M" gives the masculine forms; any other value, including lowercase
            // "m" or null, gives "la alumna" and "ACEPTADA".
            this.GENERO_EL_ALUMNO = this.SEXO == "M" ? "el alumno" : "la alumna";
            this.GENERO_ACEPTADO = this.SEXO == "M" ? "ACEPTADO" : "ACEPTADA";
            InitializeComponent();
        }

        private void FormBecaTitulacion_Load(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Passes focus on to the report viewer, so the title text box never keeps focus or shows a
        /// caret.
        /// </summary>
        private void textBoxTUTULO_Enter(object sender, EventArgs e)
        {
            this.crystalReportViewerServicioSocial.Focus();
        }

        private void FormBecaServicioSocial_Load(object sender, EventArgs e)
        {
            // The designer sets Opacity to 0, so the form stays invisible until this point.
            this.Opacity = 1.0;
            // The 10 ms timer defers the slow queries and dialogs until after Load returns, so the
            // form can show first.
            this.timerSS.Start();
        }

        private void timerSS_Tick(object sender, EventArgs e)
        {
            // The timer is stopped before anything else so the work runs once; the modal dialogs
            // in constancia keep the message loop running, and a live timer would tick again
            // during them.
            this.timerSS.Stop();
            // Most failing steps have already shown their own error box by now, so the form simply
            // closes.
            if (!constancia())
                this.Close();
        }

        /// <summary>
        /// The order is required: the faculty step sets ID_DEPENDENCIA, which the next step's
        /// helper receives. The receipt dialog comes last, so a number is asked for only after
        /// every query has succeeded.
        /// </summary>
        private bool constancia()
        {
            //Carga la informacion de los datos de la base para la 
            //Constancia de la Beca de Servicio Social
            if (!cargaDatosBase_Facultad())
            {
                return false;
            }

            //Calcula al Alumno y su informacion para la 
            //Constancia de la Beca de Servicio Social
            CalculaAlumnoDatosFacultad calculo_alumno =
               new CalculaAlumnoDatosFacultad(this.CADENA_CONEXION, this.CLAVE_UNICA, this.CLAVE_CARRERA,
                this.CLAVE_PLAN_ESTUDIOS.ToString(), this.CLAVE_AREA_ESPECIALIZACION.ToString(),
                this.GENERACION.ToString(), this.CLAVE_ESTATUS, this.ID_DEPENDENCIA);
            // Only the boolean result is read here; false stops the chain.
            if (!calculo_alumno.calculaDatosFacultad())
            {
                return false;
            }

            //Carga la informacion de los antes de la ultima plaza de Servicio Social
            //de el Alumno y su informacion para la 
            //Constancia de la Beca de Servicio Social
            if (!cargaDatos_Alumno())
            {
                return false;
            }

            //Carga el ciclo escolar actual y su lema para la
            //Constancia de la Beca de Servicio Social
            if (!cargaDatosBase_Ciclos())
            {
                return false;
            }

            //Calcula las autoridades y su informacion para la 
            //Constancia de la Beca de Servicio Social
            if (!cargaDatosBase_Autoridades())
            {
                return false;
            }

            //Toma el numero de recibo ya sea prestado o generando el codigo de barras
            if (!this.tomaNoRecibo())
            {
                return false;
            }

            //Ejecuta el reporte de la Constancia de la Beca de Servicio Social
            reporte();

            //Oculta la imagen que aparece detras del CrystalReportView mientas se carga el reporte 
            //y lo muestra para que aparezca solo la previsualizacion del reporte
            this.pictureBoxEspera.Visible = false;
            // Reaching true means the viewer already holds the loaded report.
            return true;
        }

        //Formulario que toma el numero de recibo ya sea prestado o generando el codigo de barras
        private bool tomaNoRecibo()
        {
            // ShowDialog blocks until the receipt form closes, and only then is its NUMERO_RECIBO
            // read.
            FormNoRecibo fnr = new FormNoRecibo();
            fnr.ShowDialog();
            this.NO_RECIBO = fnr.NUMERO_RECIBO.Trim();
            fnr.Dispose();
            fnr = null;
            // A blank or empty number returns false with no message of its own, and the caller
            // then closes the form.
            if (this.NO_RECIBO != "")
                return true;
            else
                return false;
        }

        //Proceso que toma los datos de las autoridades que firmaran
        private bool cargaDatosBase_Autoridades()
        {
            // All keys are passed as strings, with the decimals and ints converted through
            // ToString.
            Autoridades autoridades = new Autoridades(this.CADENA_CONEXION, this.CLAVE_UNICA.ToString(), this.CLAVE_CARRERA, this.CLAVE_PLAN_ESTUDIOS.ToString(), this.GENERACION.ToString(), this.CARRERA_ACTIVA.ToString());
            // The returned ids are placed directly into the SQL text below, so each must be a
            // valid numeric literal for the query to run.
            string ID_AUTORIDAD_uno = autoridades.obtenAutoridadQueFirma(ID_CONSTANCIA, "1", "9");
            // A "0" returned for the second signer means there is none; this is checked before the
            // second lookup.
            string ID_AUTORIDAD_dos = autoridades.obtenAutoridadQueFirma(ID_CONSTANCIA, "2", "0");

            // Keeps only assignments whose date range includes today. Style 111 yields yyyy/mm/dd
            // strings, which sort the same way as the dates themselves, so the string comparison
            // works.
            string cadena_consulta = " " +
                " SELECT    dbo.AutoridadesCargos.id_autoridad_cargo, dbo.AutoridadesCargos.nombre_autoridad_cargo, dbo.AutoridadesXCargos.rpe_profesor, " +
                "           dbo.Profesores.nombre + ' ' + dbo.Profesores.apellido_paterno + ' ' + dbo.Profesores.apellido_materno AS nombre, dbo.Profesores.abreviatura, " +
                "           dbo.Profesores.sexo  " +
                " FROM      dbo.AutoridadesXCargos INNER JOIN " +
                "           dbo.AutoridadesCargos ON dbo.AutoridadesXCargos.id_autoridad_cargo = dbo.AutoridadesCargos.id_autoridad_cargo INNER JOIN " +
                "           dbo.Profesores ON dbo.AutoridadesXCargos.rpe_profesor = dbo.Profesores.rpe_profesor " +
                " WHERE     (CONVERT(VARCHAR, dbo.AutoridadesXCargos.fecha_inicio, 111) <= CONVERT(VARCHAR, GETDATE(), 111)) AND (CONVERT(VARCHAR, " +
                "           dbo.AutoridadesXCargos.fecha_termino, 111) >= CONVERT(VARCHAR, GETDATE(), 111)) AND (dbo.AutoridadesCargos.id_autoridad_cargo = " + ID_AUTORIDAD_uno + " OR " +
                "           dbo.AutoridadesCargos.id_autoridad_cargo = " + ID_AUTORIDAD_dos + ") ";
            DataTable consulta = new DataTable();
            consultaDatos(ref consulta, cadena_consulta);


            // When consultaDatos fails it returns a table with no columns, and DataTable.Select on
            // a missing column would throw; this guard turns that case into zero rows.
            DataRow[] filas = consulta.Columns.Contains("id_autoridad_cargo") ? consulta.Select("id_autoridad_cargo = " + ID_AUTORIDAD_uno + " ") : new DataRow[0];
            if (filas.Length != 0)
            {
                // For a female first signer only "SECRETARIO" is adjusted, so "SECRETARIO GENERAL"
                // becomes "SECRETARIA GENERAL".
                this.CARGO_AUTORIDAD1 = filas[0]["nombre_autoridad_cargo"].ToString().Trim().ToUpper();
                if (filas[0]["sexo"].ToString().ToUpper() == "F")
                    this.CARGO_AUTORIDAD1 = this.CARGO_AUTORIDAD1.Replace("SECRETARIO", "SECRETARIA");
                this.NOMBRE_AUTORIDAD1 = filas[0]["nombre"].ToString().Trim().ToUpper();
                string ABREVIATURA_AUTORIDAD1 = filas[0]["abreviatura"].ToString().Trim().ToUpper();
                // The first signer's abbreviation is put in front, giving, for example, "DR.
                // NOMBRE APELLIDO".
                if (ABREVIATURA_AUTORIDAD1 != "")
                    this.NOMBRE_AUTORIDAD1 = ABREVIATURA_AUTORIDAD1 + " " + this.NOMBRE_AUTORIDAD1;

                System.Globalization.CultureInfo cultureInfo = System.Threading.Thread.CurrentThread.CurrentCulture;
                System.Globalization.TextInfo texto = cultureInfo.TextInfo;
                // ToTitleCase leaves words that are all uppercase unchanged, so the name is
                // lowered first; "DR. NOMBRE APELLIDO" becomes "Dr. Nombre Apellido".
                this.NOMBRE_AUTORIDAD1 = this.NOMBRE_AUTORIDAD1.ToLower();
                this.NOMBRE_AUTORIDAD1 = texto.ToTitleCase(this.NOMBRE_AUTORIDAD1);

                this.GENERO_EL_QUE_SUSCRIBE = (filas[0]["sexo"].ToString().ToUpper() == "F") ? "LA QUE SUSCRIBE" : "EL QUE SUSCRIBE";
            }
            else
            {
                // A second query fetches only the post's name for the error text; if that also
                // returns no row, the message falls back to "cargo" plus the id.
                DataTable cargo = new DataTable();
                consultaDatos(ref cargo, "SELECT nombre_autoridad_cargo FROM dbo.AutoridadesCargos " +
                    "WHERE(id_autoridad_cargo = " + ID_AUTORIDAD_uno + ")");
                MessageBox.Show("No se encontró la información del " + (cargo.Rows.Count > 0 ? cargo.Rows[0]["nombre_autoridad_cargo"].ToString() : "cargo " + ID_AUTORIDAD_uno)
                    + ".", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }


            // The second signer is optional; with "0" only the first signer's fields are set.
            if (ID_AUTORIDAD_dos != "0")
            {
                filas = consulta.Select("id_autoridad_cargo = " + ID_AUTORIDAD_dos);
                if (filas.Length != 0)
                {
                    this.CARGO_AUTORIDAD2 = filas[0]["nombre_autoridad_cargo"].ToString().Trim().ToUpper();
                    // Several masculine titles are swapped for a female second signer; because
                    // Replace matches substrings, "SUBDIRECTOR" also becomes "SUBDIRECTORA".
                    if (filas[0]["sexo"].ToString().ToUpper() == "F")
                        this.CARGO_AUTORIDAD2 = this.CARGO_AUTORIDAD2.Replace("SECRETARIO", "SECRETARIA")
                            .Replace("JEFE", "JEFA").Replace("DIRECTOR", "DIRECTORA")
                            .Replace("COORDINADOR", "COORDINADORA").Replace("ADMINISTRADOR", "ADMINISTRADORA");
                    this.NOMBRE_AUTORIDAD2 = filas[0]["nombre"].ToString().Trim().ToUpper();
                    string ABREVIATURA_AUTORIDAD2 = filas[0]["abreviatura"].ToString().Trim().ToUpper();
                    // Unlike the first signer, the abbreviation goes after a comma; "NOMBRE
                    // APELLIDO, ING." is title-cased to "Nombre Apellido, Ing.".
                    if (ABREVIATURA_AUTORIDAD2 != "")
                        this.NOMBRE_AUTORIDAD2 = this.NOMBRE_AUTORIDAD2 + ", " + ABREVIATURA_AUTORIDAD2;

                    System.Globalization.CultureInfo cultureInfo = System.Threading.Thread.CurrentThread.CurrentCulture;
                    System.Globalization.TextInfo texto = cultureInfo.TextInfo;
                    this.NOMBRE_AUTORIDAD2 = this.NOMBRE_AUTORIDAD2.ToLower();
                    this.NOMBRE_AUTORIDAD2 = texto.ToTitleCase(this.NOMBRE_AUTORIDAD2);
                }
                else
                {
                    DataTable cargo = new DataTable();
                    consultaDatos(ref cargo, "SELECT nombre_autoridad_cargo FROM dbo.AutoridadesCargos " +
                                         "WHERE(id_autoridad_cargo = " + ID_AUTORIDAD_dos + ")");
                    MessageBox.Show("No se encontró la información del " + (cargo.Rows.Count > 0 ? cargo.Rows[0]["nombre_autoridad_cargo"].ToString() : "cargo " + ID_AUTORIDAD_dos)
                        + ".", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            return true;
        }

        //Coloca la informacion basica de la Facultad en sus respectivas variables
        private bool cargaDatosBase_Facultad()
        {
            // Style 103 returns the server's date as dd/mm/yyyy, which is the format
            // formateaFecha_Media splits.
            string cadena_consulta = " " +
                " SELECT    id_dependencia, nombre, lema_facultad, clave_facultad, CONVERT(VARCHAR, GETDATE(), 103) AS fecha_actual " +
                " FROM      dbo.Facultad ";
            DataTable consulta = new DataTable();
            consultaDatos(ref consulta, cadena_consulta);
            // Only the first row of dbo.Facultad is read, even if there are more.
            if (consulta.Rows.Count > 0)
            {
                // Hyphens become spaces, so a value such as "AB-01" is stored as "AB 01".
                this.ID_DEPENDENCIA = consulta.Rows[0]["id_dependencia"].ToString().Trim().ToUpper().Replace('-', ' ');
                this.NOMBRE_FACULTAD = consulta.Rows[0]["nombre"].ToString().Trim().ToUpper();
                this.CLAVE_SEP = consulta.Rows[0]["clave_facultad"].ToString().Trim().ToUpper();
                this.LEMA_FACULTAD = consulta.Rows[0]["lema_facultad"].ToString().Trim().ToUpper();
                this.FECHA_ACTUAL = formateaFecha_Media(consulta.Rows[0]["fecha_actual"].ToString().Trim().ToUpper());
            }
            else
            {
                MessageBox.Show("No se han encontrado datos de la Facultad", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }
        private void reporte()
        {
            ReportDocument reporteActual = new ReportDocument();
            // The engine's job for this document is released when the form closes.
            FormClosed += (emisor, args) => { reporteActual.Close(); reporteActual.Dispose(); };
            // The .rpt file is looked up beside the executable, whatever the working directory.
            reporteActual.Load(Application.StartupPath + "\\Constancia_BecaServicioSocial.rpt");
            // The report's database logon is set from CADENA_CONEXION before any parameter is
            // assigned.
            CrystalDbCambio.ApplyLogonFromConnectionString(reporteActual, CADENA_CONEXION, "dbo", true);
            // Each name must match a parameter defined in Constancia_BecaServicioSocial.rpt; the
            // values are the fields filled by the earlier steps.
            reporteActual.SetParameterValue("@ID_DEPENDENCIA", ID_DEPENDENCIA);
            reporteActual.SetParameterValue("@NOMBRE_FACULTAD", this.NOMBRE_FACULTAD);
            reporteActual.SetParameterValue("@CLAVE_SEP", this.CLAVE_SEP);
            reporteActual.SetParameterValue("@CARGO_AUTORIDAD1", this.CARGO_AUTORIDAD1);
            reporteActual.SetParameterValue("@NOMBRE_AUTORIDAD1", this.NOMBRE_AUTORIDAD1);
            reporteActual.SetParameterValue("@LEMA_FACULTAD", this.LEMA_FACULTAD);
            reporteActual.SetParameterValue("@LEMA_SEMESTRE", this.LEMA_SEMESTRE);
            reporteActual.SetParameterValue("@NO_RECIBO", this.NO_RECIBO);

            reporteActual.SetParameterValue("@NOMBRE_ALUMNO", this.NOMBRE_ALUMNO);
            reporteActual.SetParameterValue("@GENERO_EL_ALUMNO", this.GENERO_EL_ALUMNO);
            reporteActual.SetParameterValue("@CURP", CURP);
            reporteActual.SetParameterValue("@FECHA_INICIO_SERVICIO", FECHA_INICIO_SERVICIO);
            reporteActual.SetParameterValue("@FECHA_TERMINO_SERVICIO", FECHA_TERMINO_SERVICIO);
            reporteActual.SetParameterValue("@PLAZA_SERVICIO_SOCIAL", PLAZA_SERVICIO_SOCIAL);

            // CLAVE_UNICA is passed as a long, not as a string like most of the other parameters.
            reporteActual.SetParameterValue("@CLAVE_UNICA", CLAVE_UNICA);
            reporteActual.SetParameterValue("@PERIODO_ACT", PERIODO_ACT);
            reporteActual.SetParameterValue("@FECHA_ACTUAL", FECHA_ACTUAL);
            reporteActual.SetParameterValue("@GENERO_EL_QUE_SUSCRIBE", GENERO_EL_QUE_SUSCRIBE);
            reporteActual.SetParameterValue("@GENERO_ACEPTADO", this.GENERO_ACEPTADO);
            reporteActual.SetParameterValue("@LOS_CREDITOS_REQUERIDOS", this.LOS_CREDITOS_REQUERIDOS);
            // Assigning ReportSource makes the viewer render the report, and Zoom(100) shows it at
            // full size.
            this.crystalReportViewerServicioSocial.ReportSource = reporteActual;
            this.crystalReportViewerServicioSocial.Zoom(100);
        }

        //Proceso que toma los datos de los ciclos
        private bool cargaDatosBase_Ciclos()
        {
            // Finds the cycles whose span, from the start of classes to the end of the final
            // vacation, includes today. The ORDER BY maps VE and IV to 'A' and S1, S2 and AN to
            // 'B', so when an intersession period overlaps a semester, the intersession row comes
            // first.
            string cadena_consulta = " " +
                " SELECT      TOP (100) PERCENT lema_semestre, clave_ciclo_escolar, periodo, CONVERT(VARCHAR, fin_cursos, 103) AS fin_cursos, CONVERT(VARCHAR, inicio_cursos, 103) AS inicio_cursos, " +
                "                            CONVERT(varchar, inicio_periodo_vacacional_fin_cursos, 103) AS inicio_periodo_vacacional, CONVERT(varchar, fin_periodo_vacacional_fin_cursos, 103) AS fin_periodo_vacacional " +
                " FROM        dbo.CiclosEscolares " +
                " WHERE       (CONVERT(VARCHAR, inicio_cursos, 111) <= CONVERT(VARCHAR, GETDATE(), 111)) AND (CONVERT(VARCHAR, fin_periodo_vacacional_fin_cursos, 111) >= CONVERT(VARCHAR, GETDATE(), 111)) " +
                " ORDER BY    REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(periodo, 'VE', 'A'), 'IV', 'A'), 'S1', 'B'), 'S2', 'B'), 'AN', 'B') ";
            DataTable consulta = new DataTable();
            consultaDatos(ref consulta, cadena_consulta);
            if (consulta.Rows.Count > 0)
            {
                // Of all the selected columns, only lema_semestre is used.
                this.LEMA_SEMESTRE = consulta.Rows[0]["lema_semestre"].ToString().Trim();
            }
            else
            {
                MessageBox.Show("No se han encontrado datos del Ciclo Escolar actual", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }
        private bool cargaDatos_Alumno()
        {
            // Takes the student's most recent service record, ordered by cycle and then by period
            // text, both descending, joined to its placement, coordination, dependency, cycle
            // dates and the plan of the active career. A record appears only when every join
            // matches.
            string cadena_consulta = " " +
                " SELECT   TOP (1) dbo.Alumnos_SS.clave_ciclo_escolar, dbo.Alumnos_SS.periodo, CONVERT(VARCHAR, dbo.CiclosEscolares.inicio_semestre, 103) AS inicio_semestre, " +
                "          CONVERT(VARCHAR, dbo.CiclosEscolares.fin_semestre, 103) AS fin_semestre, dbo.[Ssocial.Dependencia].NombreDependencia, " +
                "          dbo.[Ssocial.CoordAreaDepto].NombreCoordAreaDepto, dbo.[Ssocial.Plaza].Area_Donde_Realiza_Servicio, dbo.[Ssocial.Plaza].AsesorPlaza, " +
                "          dbo.PlanesEstudios.id_modalidad_planestudios " +
                " FROM     dbo.[Ssocial.Plaza] INNER JOIN " +
                "          dbo.[Ssocial.CoordAreaDepto] ON dbo.[Ssocial.Plaza].Id_tipoInstitucion = dbo.[Ssocial.CoordAreaDepto].Id_tipoInstitucion AND " +
                "          dbo.[Ssocial.Plaza].Id_Dependencia = dbo.[Ssocial.CoordAreaDepto].Id_Dependencia AND " +
                "          dbo.[Ssocial.Plaza].Id_CoordAreaDepto = dbo.[Ssocial.CoordAreaDepto].Id_CoordAreaDepto INNER JOIN " +
                "          dbo.Alumnos_SS INNER JOIN " +
                "          dbo.CiclosEscolares ON dbo.Alumnos_SS.clave_ciclo_escolar = dbo.CiclosEscolares.clave_ciclo_escolar AND " +
                "          dbo.Alumnos_SS.periodo = dbo.CiclosEscolares.periodo ON dbo.[Ssocial.CoordAreaDepto].Id_tipoInstitucion = dbo.Alumnos_SS.plaza AND " +
                "          dbo.[Ssocial.CoordAreaDepto].Id_Dependencia = dbo.Alumnos_SS.institucion AND " +
                "          dbo.[Ssocial.CoordAreaDepto].Id_CoordAreaDepto = dbo.Alumnos_SS.departamento AND dbo.[Ssocial.Plaza].Id_Plaza = dbo.Alumnos_SS.id_plaza INNER JOIN " +
                "          dbo.AlumnosCarreras ON dbo.Alumnos_SS.clave_unica = dbo.AlumnosCarreras.clave_unica INNER JOIN " +
                "          dbo.PlanesEstudios ON dbo.AlumnosCarreras.clave_plan_estudios = dbo.PlanesEstudios.clave_plan_estudios AND " +
                "          dbo.AlumnosCarreras.clave_carrera = dbo.PlanesEstudios.clave_carrera INNER JOIN " +
                "          dbo.[Ssocial.Dependencia] ON dbo.[Ssocial.CoordAreaDepto].Id_tipoInstitucion = dbo.[Ssocial.Dependencia].Id_tipoInstitucion AND " +
                "          dbo.[Ssocial.CoordAreaDepto].Id_Dependencia = dbo.[Ssocial.Dependencia].Id_Dependencia AND " +
                "          dbo.Alumnos_SS.plaza = dbo.[Ssocial.Dependencia].Id_tipoInstitucion AND dbo.Alumnos_SS.institucion = dbo.[Ssocial.Dependencia].Id_Dependencia " +
                " WHERE    (dbo.Alumnos_SS.clave_unica = " + CLAVE_UNICA.ToString() + ") AND (dbo.AlumnosCarreras.activo = 1) " +
                " ORDER BY dbo.Alumnos_SS.clave_ciclo_escolar DESC, dbo.Alumnos_SS.periodo DESC ";
            DataTable consulta = new DataTable();
            consultaDatos(ref consulta, cadena_consulta);
            if (consulta.Rows.Count > 0)
            {
                // The service dates are the start and end of the record's semester, converted from
                // dd/mm/yyyy to the long form.
                this.FECHA_INICIO_SERVICIO = formateaFecha_Media(consulta.Rows[0]["inicio_semestre"].ToString());
                this.FECHA_TERMINO_SERVICIO = formateaFecha_Media(consulta.Rows[0]["fin_semestre"].ToString());
                // Built as "Dependencia, Coordinación, Área con Asesor", with each part trimmed.
                this.PLAZA_SERVICIO_SOCIAL = consulta.Rows[0]["NombreDependencia"].ToString().Trim() + ", " + consulta.Rows[0]["NombreCoordAreaDepto"].ToString().Trim() + ", " +
                    consulta.Rows[0]["Area_Donde_Realiza_Servicio"].ToString().Trim() + " con " + consulta.Rows[0]["AsesorPlaza"].ToString().Trim();
                // Modality "1" selects the credits wording; any other value selects the subjects
                // wording.
                this.LOS_CREDITOS_REQUERIDOS = (consulta.Rows[0]["id_modalidad_planestudios"].ToString() == "1") ? "los créditos requeridos" : "las materias requeridas";

                // The cycle key is split on '-': S1, IV and AN use the first part, while S2 and VE
                // use the second. For example, key "X-Y" with S2 gives "ENERO - JUNIO Y". Any
                // other period gives an empty label.
                this.PERIODO_ACT = (consulta.Rows[0]["periodo"].ToString() == "S1") ?
                    "AGOSTO - DICIEMBRE " + consulta.Rows[0]["clave_ciclo_escolar"].ToString().Split('-')[0]
                    : (consulta.Rows[0]["periodo"].ToString() == "IV") ?
                    "INVIERNO " + consulta.Rows[0]["clave_ciclo_escolar"].ToString().Split('-')[0]
                    : (consulta.Rows[0]["periodo"].ToString() == "S2") ?
                    "ENERO - JUNIO " + consulta.Rows[0]["clave_ciclo_escolar"].ToString().Split('-')[1]
                    : (consulta.Rows[0]["periodo"].ToString() == "VE") ?
                    "VERANO " + consulta.Rows[0]["clave_ciclo_escolar"].ToString().Split('-')[1]
                    : (consulta.Rows[0]["periodo"].ToString() == "AN") ?
                    "AÑO " + consulta.Rows[0]["clave_ciclo_escolar"].ToString().Split('-')[0] : "";
            }
            else
            {
                MessageBox.Show("No se han encontrado los datos completos del Alumno", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }
        //Convierte las fechas en formato completo
        private string formateaFecha_Media(string corta)
        {
            // Expects "dd/mm/yyyy"; an input of "dd/03/aaaa" returns "dd de Marzo del aaaa", with
            // the day kept as written, leading zeros included.
            if (corta == "") return "";
            string campo = "";
            try
            {
                string[] fecha = corta.Split('/');
                string mes = "";
                // A month outside 1 to 12 leaves mes empty, and the day and year are still joined
                // around it.
                switch (Convert.ToInt32(fecha[1]))
                {
                    case 1:
                        mes = "Enero";
                        break;
                    case 2:
                        mes = "Febrero";
                        break;
                    case 3:
                        mes = "Marzo";
                        break;
                    case 4:
                        mes = "Abril";
                        break;
                    case 5:
                        mes = "Mayo";
                        break;
                    case 6:
                        mes = "Junio";
                        break;
                    case 7:
                        mes = "Julio";
                        break;
                    case 8:
                        mes = "Agosto";
                        break;
                    case 9:
                        mes = "Septiembre";
                        break;
                    case 10:
                        mes = "Octubre";
                        break;
                    case 11:
                        mes = "Noviembre";
                        break;
                    case 12:
                        mes = "Diciembre";
                        break;
                }
                campo = fecha[0] + " de " + mes + " del " + fecha[2];
            }
            catch
            {
                // Any parse failure, such as fewer than two slashes or a month that is not a
                // number, yields an empty string instead of an exception.
                campo = "";
            }
            return campo;
        }

        //Hace la consulta y toma los datos del query y la BD
        private void consultaDatos(ref DataTable consulta, String txt_consulta)
        {
            try
            {
                // Every exception (connection, syntax, timeout) is shown and replaced by an empty
                // table. Callers then see the failed query as "no rows". The ref parameter swaps
                // out the caller's table in that case.
                SqlDataAdapter objAdapter = new SqlDataAdapter(txt_consulta, CADENA_CONEXION);
                // Fill opens the connection itself and closes it again afterwards.
                objAdapter.Fill(consulta);
            }
            catch (Exception ex)
            {
                MessageBox.Show("No se ha podido consultar la base de datos\r\n\r\n" + ex.Message, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Replacing the caller's table through ref means callers only need to check
                // Rows.Count.
                consulta = new DataTable();
            }
        }

    }
}
