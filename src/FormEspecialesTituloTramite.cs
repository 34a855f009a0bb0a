/*
 * Shows a "title in process" certificate in a Crystal Reports viewer after gathering the values it
 * needs from the database, the user and the directory. The form is designed with zero opacity;
 * Load shows it and starts a 20 ms timer, and the tick runs the whole build on the UI thread. The
 * build runs in a fixed order: cargaAutoridades fills the signer fields and can stop the process,
 * cargaDatosReporte fills the wording, date, motto and preparer, and reporte hands all of them to
 * the .rpt as parameters. The R_ fields and PARAMETROS are the shared state that links these
 * steps.
 */
using Constancias_SIAE.Properties;
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Security.Principal;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using System.DirectoryServices;
namespace Constancias_SIAE
{
    public partial class FormEspecialesTituloTramite : Form
    {
        #region ATRIBUTOS

        /// <summary>
        /// Identifier passed to obtenAutoridadQueFirma to choose the position whose holder signs
        /// this certificate.
        /// </summary>
        String ID_CONSTANCIA = "17";
        /// <summary>
        /// Filled from the first row of the authority query in cargaAutoridades and read only by
        /// reporte.
        /// </summary>
        String R_CARGO_AUTORIDAD = "";
        String R_NOMBRE_AUTORIDAD = "";


        /// <summary>
        /// These three are filled by cargaDatosReporte: the faculty motto, today's date in words
        /// and the name of whoever prepared the document.
        /// </summary>
        String R_LEMA = "";
        String R_FECHA_ACTUAL = "";
        String R_ELABORO = "";
        /// <summary>
        /// Holds the constructor inputs that later steps read. NOMBRE_ALUMNO is rewritten in place
        /// with a title prefix, so cargaDatosReporte must run only once per form.
        /// </summary>
        private struct Parametros
        {

            public String CADENA_CONEXION;
            public String SEXO;
            public String NOMBRE_ALUMNO;
            public String NOMBRE_CARRERA;
            public String ID_DEPENDENCIA;
            public String NOMBRE_FACULTAD;

        };
        Parametros PARAMETROS;
        #endregion ATRIBUTOS
        /// <summary>
        /// Only stores values here; no query runs until the timer fires after Load. carrera_activa
        /// is later turned into a string for Autoridades.
        /// </summary>
        public FormEspecialesTituloTramite(String cadena_conexion, String sexo, String nombre_alumno,
                String nombre_carrera, String id_dependencia, String nombre_facultad,
                String clave_unica, String clave_carrera, String clave_plan_estudios, String generacion,decimal carrera_activa)
        {

            PARAMETROS.CADENA_CONEXION = cadena_conexion;
            PARAMETROS.SEXO = sexo;
            PARAMETROS.NOMBRE_ALUMNO = nombre_alumno;
            PARAMETROS.NOMBRE_CARRERA = nombre_carrera;
            PARAMETROS.ID_DEPENDENCIA = id_dependencia;
            PARAMETROS.NOMBRE_FACULTAD = nombre_facultad;
            CLAVE_UNICA = clave_unica;
            CLAVE_CARRERA = clave_carrera;
            CLAVE_PLAN_ESTUDIOS = clave_plan_estudios;
            GENERACION = generacion;
            CARRERA_ACTIVA = carrera_activa;
            InitializeComponent();
        }

        /// <summary>
        /// Showing the form first and deferring the work to the timer lets the window and its wait
        /// picture paint before the queries block the UI thread.
        /// </summary>
        private void FormEspecialesTituloTramite_Load(object sender, EventArgs e)
        {
            Opacity = 1;
            timerEspera.Start();
        }

        private void timerEspera_Tick(object sender, EventArgs e)
        {

            // Stopped first so the build runs once; otherwise ticks would keep arriving while the
            // modal preparer dialog pumps messages, starting the build again.
            timerEspera.Stop();

            try
            {
                // False means no valid signer was found and a message was already shown, so there
                // is nothing to display.
                if (!constancia())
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

        private Boolean constancia()
        {
            // The signer is checked first, so the preparer dialog never appears when the
            // certificate cannot be signed.
            if (!cargaAutoridades()) return false;

            cargaDatosReporte();
            reporte();
            // The picture box sits above the viewer at the same position and size, so hiding it
            // reveals the report.
            pictureBoxEspera.Visible = false;
            return true;


        }

        private void cargaDatosReporte()
        {
            // Only "F" selects the feminine forms; any other value, null included, selects the
            // masculine ones. For example, "F" with "ANA RUIZ" gives "SRTA. ANA RUIZ" and "la".
            R_EL_SENOR = PARAMETROS.SEXO == "F" ? "la" : "el";
            PARAMETROS.NOMBRE_ALUMNO = PARAMETROS.SEXO == "F" ? "SRTA. " + PARAMETROS.NOMBRE_ALUMNO : "SR. " + PARAMETROS.NOMBRE_ALUMNO;
            R_DEL_INTERESADO = PARAMETROS.SEXO == "F" ? "de la interesada" : "del interesado";
            R_AL_MISMO = PARAMETROS.SEXO == "F" ? "a la misma" : "al mismo";
            DataTable dt = new DataTable();
            // The date comes from the server's clock, not the workstation's. If the query fails,
            // the table is empty and Rows[0] throws into the tick handler.
            consultaDatos(ref dt, " SELECT  CONVERT(DATETIME, GETDATE(), 111) AS hoy ");

           R_FECHA_ACTUAL= obtenFechaEnLetra(DateTime.Parse(dt.Rows[0]["hoy"].ToString()));

            String txt_consulta = " SELECT lema_facultad "
                + " FROM dbo.Facultad "
                + " WHERE(id_dependencia = @id_dependencia) ";

            DataTable dt_dependencia = new DataTable();
            consultaDatos(ref dt_dependencia, txt_consulta,
                new SqlParameter("@id_dependencia", (object)PARAMETROS.ID_DEPENDENCIA ?? DBNull.Value));

            // A missing faculty row or a failed query leaves the motto empty instead of failing.
            R_LEMA = dt_dependencia.Rows.Count > 0 ? dt_dependencia.Rows[0]["lema_facultad"].ToString().Trim() : "";
            // The dialog's answer is read before disposing it; an empty answer falls back to the
            // directory lookup, uppercased.
            FormQuienElaboro f_qe = new FormQuienElaboro();
            f_qe.ShowDialog();
            R_ELABORO = f_qe.ELABORO;
            f_qe.Dispose();
            f_qe = null;
            if (R_ELABORO == "") R_ELABORO = quien_formulo().Trim().ToUpper();

        }

        private String quien_formulo()
        {
            /* SE OBTIENE EL NOMBRE DE QUIEN ELABORO */
            String nombre_usuario = "";

            String user = WindowsIdentity.GetCurrent().Name;
            try
            {
                user = user.Substring(user.LastIndexOf('\\') + 1);
            }
            catch
            {
                user = "";
            }
            DirectorySearcher search = new DirectorySearcher();
            search.Filter = String.Format("sAMAccountName=" + user + "", user);
            search.PropertiesToLoad.Add("memberOf");
            SearchResult result = null;
            try
            {
                // When the directory cannot be reached, the result is null, so the method returns
                // an empty string.
                result = search.FindOne();
            }
            catch
            {
                result = null;
            }

            search.Dispose();
            if (result != null)
            {
                try
                {
                    // If the path has no comma, IndexOf returns -1, Substring throws, and the
                    // catch returns an empty name.
                    String path = result.Path; path = path.Substring(path.IndexOf('=') + 1);
                    path = path.Substring(0, path.IndexOf(','));
                    nombre_usuario = path.Trim();
                }
                catch
                {
                    nombre_usuario = "";
                }
            }

            return nombre_usuario;
        }

        /// <summary>
        /// Returns true only when the position has a holder today, after filling the article, title
        /// and name of the signer.
        /// </summary>
        private Boolean cargaAutoridades()
        {

            /* Obtenenemos la autoridad que firma la constancia */
            Autoridades autoridad = new Autoridades(PARAMETROS.CADENA_CONEXION, CLAVE_UNICA,
                                         CLAVE_CARRERA, CLAVE_PLAN_ESTUDIOS,
                                         GENERACION, CARRERA_ACTIVA.ToString());

            // The position id comes from Autoridades based on the student's keys; a null id is
            // sent to SQL as NULL.
            String id_autoridad_cargo =
                        autoridad.obtenAutoridadQueFirma
                    (ID_CONSTANCIA, "1", "9");

            /* Obtenemos datos de la autoridad */
            String txt_consulta = " SELECT      dbo.AutoridadesCargos.nombre_autoridad_cargo, "
                + " dbo.Profesores.apellido_paterno, dbo.Profesores.apellido_materno, "
                + " dbo.Profesores.nombre, dbo.Profesores.sexo, dbo.Profesores.abreviatura "
                + " FROM        dbo.AutoridadesCargos INNER JOIN "
                + "              dbo.AutoridadesXCargos ON "
                + " dbo.AutoridadesCargos.id_autoridad_cargo = dbo.AutoridadesXCargos.id_autoridad_cargo INNER JOIN "
                + "              dbo.Profesores ON "
                + " dbo.AutoridadesXCargos.rpe_profesor = dbo.Profesores.rpe_profesor "

                + " WHERE       (dbo.AutoridadesCargos.id_autoridad_cargo = @id_autoridad_cargo) "
                + " AND(CONVERT(VARCHAR, dbo.AutoridadesXCargos.fecha_inicio, 111) <= CONVERT(VARCHAR, GETDATE(), 111)) "
                + " AND(CONVERT(VARCHAR,dbo.AutoridadesXCargos.fecha_termino, 111) >= CONVERT(VARCHAR, GETDATE(), 111)) "

                + " UNION "
                + " SELECT      nombre_autoridad_cargo, '' AS apellido_paterno, '' AS apellido_materno, '' AS nombre, "
                + " 'Z' AS sexo, '' AS abreviatura "
                + " FROM        dbo.AutoridadesCargos "
                + " WHERE       (id_autoridad_cargo = @id_autoridad_cargo) "

                + " ORDER BY    sexo ";

            // The UNION adds a placeholder row with sexo 'Z' for the position itself. Ordering by
            // sexo puts any current holder ('F' or 'M') first. Dates are compared as style-111
            // strings (yyyy/mm/dd), which ignores the time of day and still sorts in date order.
            DataTable dt = new DataTable();
            consultaDatos(ref dt, txt_consulta,
                new SqlParameter("@id_autoridad_cargo", (object)id_autoridad_cargo ?? DBNull.Value));


            // No rows means the position id is unknown or the query failed. A second lookup finds
            // the position's name for the message and falls back to the raw id.
            if (dt.Rows.Count == 0)
            {
                DataTable dt_constancia = new DataTable();
                consultaDatos(ref dt_constancia, "SELECT nombre_autoridad_cargo "
                                + "FROM dbo.AutoridadesCargos "
                                + "WHERE(id_autoridad_cargo = @id_autoridad_cargo)",
                                new SqlParameter("@id_autoridad_cargo", (object)id_autoridad_cargo ?? DBNull.Value));
                MessageBox.Show("No se encontró la información del "
                + (dt_constancia.Rows.Count > 0 ? dt_constancia.Rows[0]["nombre_autoridad_cargo"].ToString() : "cargo " + id_autoridad_cargo)
                                + ".", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else if (dt.Rows[0]["sexo"].ToString() == "Z")
            {

                MessageBox.Show("No se encontró a ningún "
                    + dt.Rows[0]["nombre_autoridad_cargo"].ToString()
                    + " vigente",
                    "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {


                // Titles are made feminine by substring replacement. "RECTOR" also matches inside
                // "DIRECTOR", so "DIRECTOR" becomes "DIRECTORA".
                if (dt.Rows[0]["sexo"].ToString() == "F")
                {
                    R_EL_AUTORIDAD = "LA";
                    R_CARGO_AUTORIDAD = dt.Rows[0]["nombre_autoridad_cargo"].ToString().Replace("SECRETARIO", "SECRETARIA")
                        .Replace("JEFE", "JEFA")
                        .Replace("COORDINADOR", "COORDINADORA").Replace("ADMINISTRADOR", "ADMINISTRADORA") 
                        .Replace("RECTOR", "RECTORA");
                }
                else
                {
                    R_EL_AUTORIDAD = "EL";
                    R_CARGO_AUTORIDAD = dt.Rows[0]["nombre_autoridad_cargo"].ToString();
                }
                // Parts are trimmed and joined with single spaces, so an empty abbreviation leaves
                // a leading space.
                R_NOMBRE_AUTORIDAD = dt.Rows[0]["abreviatura"].ToString().Trim() + " "
                                   + dt.Rows[0]["nombre"].ToString().Trim() + " "
                                   + dt.Rows[0]["apellido_paterno"].ToString().Trim() + " "
                                   + dt.Rows[0]["apellido_materno"].ToString().Trim();

                return true;
            }

            return false;

        }

        /// <summary>
        /// Fills the caller's table with the query result. The adapter opens and closes its own
        /// connection from the stored connection string. Callers pass nullable values as DBNull so
        /// that they reach SQL as NULL.
        /// </summary>
        private void consultaDatos(ref DataTable consulta,
                                          String txt_consulta,
                                          params SqlParameter[] parametros)
        {
            try
            {
                SqlDataAdapter adapter = new SqlDataAdapter(txt_consulta,
                                                            PARAMETROS.CADENA_CONEXION);
                // With no parameters passed, params gives an empty array, not null, and AddRange
                // adds nothing.
                if (parametros != null)
                    adapter.SelectCommand.Parameters.AddRange(parametros);
                adapter.Fill(consulta);
            }
            catch (Exception ex)
            {
                // On any failure the error is shown and the caller gets a new empty table instead
                // of an exception. This is why the table is passed by ref, and callers must check
                // Rows.Count before reading Rows[0].
                MessageBox.Show("No se ha podido consultar la base de datos\r\n\r\n" + ex.Message, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                consulta = new DataTable();
            }
        }

        /// <summary>
        /// Writes a date as legal prose, with the numbers in words from Numalet. For example, 15
        /// March gives "a los " plus fifteen in words, then " días del mes de marzo del año " plus
        /// the year in words.
        /// </summary>
        private string obtenFechaEnLetra(DateTime fecha)
        {

            String fecha_en_letra = "";

            Numalet let = new Numalet();


            // Day 1 takes the singular form "al primer día", because the plural form only fits
            // other days.
            if (fecha.Day == 1)
                fecha_en_letra = "al primer día del mes de ";
            else
                fecha_en_letra = "a los " + let.ToCustomCardinal(fecha.Day).Trim() + " días del mes de ";

            if (fecha.Month == 1) fecha_en_letra += "enero";
            else if (fecha.Month == 2) fecha_en_letra += "febrero";
            else if (fecha.Month == 3) fecha_en_letra += "marzo";
            else if (fecha.Month == 4) fecha_en_letra += "abril";
            else if (fecha.Month == 5) fecha_en_letra += "mayo";
            else if (fecha.Month == 6) fecha_en_letra += "junio";
            else if (fecha.Month == 7) fecha_en_letra += "julio";
            else if (fecha.Month == 8) fecha_en_letra += "agosto";
            else if (fecha.Month == 9) fecha_en_letra += "septiembre";
            else if (fecha.Month == 10) fecha_en_letra += "octubre";
            else if (fecha.Month == 11) fecha_en_letra += "noviembre";
            else if (fecha.Month == 12) fecha_en_letra += "diciembre";




            fecha_en_letra += " del año " + let.ToCustomCardinal(fecha.Year).Trim();
            return fecha_en_letra;


        }

        /// <summary>
        /// Builds the report document, points its database logon at the same connection and passes
        /// every gathered value as a named parameter. Each name must match a parameter defined in
        /// the .rpt file.
        /// </summary>
        private void reporte()
        {

            ReportDocument C = new ReportDocument();
            // The engine's job for this document is released when the form closes.
            FormClosed += (emisor, args) => { C.Close(); C.Dispose(); };



            // The .rpt file is looked up beside the executable, whatever the working directory.
            C.Load(Application.StartupPath + "\\ConstanciaTituloTramite_Especiales.rpt");
            // Must follow Load and come before the viewer receives the document, so the report's
            // own queries use this connection.
            CrystalDbCambio.ApplyLogonFromConnectionString(C, PARAMETROS.CADENA_CONEXION, "dbo", true);



            // Every R_ field read below has to be set by this point, which is why constancia calls
            // reporte last.
            C.SetParameterValue("@ID_DEPENDENCIA", PARAMETROS.ID_DEPENDENCIA);
            C.SetParameterValue("@EL_AUTORIDAD", R_EL_AUTORIDAD);
            C.SetParameterValue("@CARGO_AUTORIDAD", R_CARGO_AUTORIDAD);
            C.SetParameterValue("@NOMBRE_AUTORIDAD", R_NOMBRE_AUTORIDAD);
            C.SetParameterValue("@NOMBRE_FACULTAD", PARAMETROS.NOMBRE_FACULTAD);
            C.SetParameterValue("@EL_SENOR", R_EL_SENOR);
            C.SetParameterValue("@NOMBRE_ALUMNO", PARAMETROS.NOMBRE_ALUMNO);
            C.SetParameterValue("@DEL_INTERESADO", R_DEL_INTERESADO);
            C.SetParameterValue("@AL_MISMO", R_AL_MISMO);
            C.SetParameterValue("@FECHA_ACTUAL", R_FECHA_ACTUAL);
            C.SetParameterValue("@LEMA", R_LEMA);
            C.SetParameterValue("@ELABORO", R_ELABORO);

            crystalReportViewerEspecialestITULOtRAMITE.ReportSource = C;
            // Shown at 100% zoom once the document is attached.
            crystalReportViewerEspecialestITULOtRAMITE.Zoom(100);
        }

        #region Encadenamiento_Datos

        /// <summary>
        /// Student keys set in the constructor and used only to build Autoridades. The default of 1
        /// is always overwritten.
        /// </summary>
        String CLAVE_UNICA = "";
        String CLAVE_CARRERA = "";
        String CLAVE_PLAN_ESTUDIOS = "";
        String GENERACION = "";
        decimal CARRERA_ACTIVA = 1;

        /// <summary>
        /// Wording fields: R_EL_AUTORIDAD is set by cargaAutoridades and the other three by
        /// cargaDatosReporte.
        /// </summary>
        String R_EL_AUTORIDAD = "";
        String R_EL_SENOR = "";
        String R_DEL_INTERESADO = "";
        String R_AL_MISMO = "";
        #endregion Encadenamiento_Datos




    }
}
