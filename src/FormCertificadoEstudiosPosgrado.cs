/*
 * Builds a postgraduate studies certificate for one student in a Crystal Reports viewer inside a
 * fixed-size dialog. The constructor stores the keys, and Load points every table adapter at the
 * given connection string before it starts a short timer. The timer's first tick stops the timer
 * and runs llenaConstancia. That method loads the .rpt file and queries the student, degree,
 * bachelor, school cycles, exam date, the two signing authorities and the faculty. It fills the
 * report parameters from those rows, shifts the printed fields by a fixed offset and shows the
 * report. A missing student, degree or authority row shows a message and closes the form, while
 * other missing data prints placeholder text for the user to write over.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

namespace Constancias_SIAE
{
    /// <summary>
    /// All keys arrive through the constructor and stay fixed in the fields below for the life of
    /// the form; every query and the Autoridades lookup read them from there.
    /// </summary>
    public class FormCertificadoEstudiosPosgrado : Form
    {
        //Cadena de Conexion a la Base de Datos.
        string CADENA_CONEXION = "";
        //keys for working.
        decimal CLAVE_UNICA = 0;
        /// <summary>
        /// GENERACION and CARRERA_ACTIVA are only read as strings for the Autoridades constructor;
        /// the initial 1 is always replaced by the constructor argument.
        /// </summary>
        decimal GENERACION = 0;
        decimal CARRERA_ACTIVA = 1;
        string CLAVE_CARRERA = "";
        decimal CLAVE_PLAN_ESTUDIOS = 0;
        decimal CLAVE_AREA_ESPECIALIZACION = 0;
        /// <summary>
        /// Passed as the first argument to both obtenAutoridadQueFirma calls.
        /// </summary>
        string ID_CONSTANCIA = "12";


        //Constructor
        public FormCertificadoEstudiosPosgrado(string cadena_conexion, decimal clave_unica, decimal generacion, decimal carrera_activa, 
            string clave_carrera, decimal clave_plan_estudios, decimal clave_area_especializacion)
        {
            // Nothing reads these fields until Load fires, so setting them before
            // InitializeComponent is not required by the designer code.
            this.CADENA_CONEXION = cadena_conexion;
            this.CLAVE_UNICA = clave_unica;
            this.GENERACION = generacion;
            this.CARRERA_ACTIVA = carrera_activa;
            this.CLAVE_CARRERA = clave_carrera;
            this.CLAVE_PLAN_ESTUDIOS = clave_plan_estudios;
            this.CLAVE_AREA_ESPECIALIZACION = clave_area_especializacion;
            InitializeComponent();
        }

        #region FUNCIONES CONFIGURACION Y CONEXION

        //Fucnion que se ejecuta al cargar el formulario.
        private void FormCertificadoEstudiosPosgrado_Load(object sender, EventArgs e)
        {
            // Must come before the timer starts, or the first GetData in llenaConstancia would use
            // each adapter's design-time connection instead of the one passed in.
            cambiaCadenasDeConexion();
            // With a 20 ms interval, Load returns and the form paints with the wait picture
            // showing before the slow report work runs on the UI thread.
            timerCarga.Start();
        }

        //Como se está trabajando con dos conexiones, es necesario cambiar la cadenas de conexión para éstas y así poder trabajar.
        //La función está escrita bajo el supuesto que las dos conexiones son las mismas.
        private void cambiaCadenasDeConexion()
        {
            // Every adapter queried by llenaConstancia needs its string set here; an adapter added
            // to the form later but left out of this list keeps its designer connection.
            cERTPOSGRADO_DatosGeneralesAlumnoTableAdapter.Connection.ConnectionString = this.CADENA_CONEXION;
            cERTPOSGRADO_NuevoGradoAdquiridoTableAdapter.Connection.ConnectionString = this.CADENA_CONEXION;
            cERTPOSGRADO_DatosLicenciaturaTableAdapter.Connection.ConnectionString = this.CADENA_CONEXION;
            cERTPOSGRADO_CedulaProfesionalTableAdapter.Connection.ConnectionString = this.CADENA_CONEXION;
            cERTPOSGRADO_FechaExamenTableAdapter.Connection.ConnectionString = this.CADENA_CONEXION;
            cERTPOSGRADO_JefeDeLaDivisionDeServiciosEscolaresTableAdapter.Connection.ConnectionString = this.CADENA_CONEXION;
            cERTPOSGRADO_SecretarioGeneralDeLaJALVIVIOTableAdapter.Connection.ConnectionString = this.CADENA_CONEXION;
            cERTPOSGRADO_EncargadoTableAdapter.Connection.ConnectionString = this.CADENA_CONEXION;
            cERTPOSGRADO_CiclosEscolaresTableAdapter.Connection.ConnectionString = this.CADENA_CONEXION;
            facultadTableAdapter.Connection.ConnectionString = this.CADENA_CONEXION;
        }

        //Función para la ejecución de las consultas de los parámetros. De ésta forma se obtienen los datos.
        private void consultaDatos(ref DataTable consulta, string txt_consulta)
        {
            // SqlDataAdapter.Fill opens and closes the connection by itself, so nothing here needs
            // disposing or closing explicitly.
            try
            {
                SqlDataAdapter adapter = new SqlDataAdapter(txt_consulta, this.CADENA_CONEXION);
                adapter.Fill(consulta);
            }
            catch (Exception ex)
            {
                MessageBox.Show("No se ha podido consultar la base de datos\r\n\r\n" + ex.Message, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Through ref, the caller's variable is replaced with a fresh empty table, so
                // after an error it sees zero rows, not partial results.
                consulta = new DataTable();
            }
        }

        #endregion FUNCIONES CONFIGURACION Y CONEXION

        //Función que llena la constancia con los datos solicitados.
        private void llenaConstancia()
        {
            #region CARGA DE CONSTANCIA E INSERCION PARAMETROS
            // The viewer reads this document after the method returns, so it cannot be disposed
            // here; the FormClosed handler below releases it.
            ReportDocument reportDocument = new ReportDocument();
            // The engine's job for this document is released when the form closes.
            FormClosed += (emisor, args) => { reportDocument.Close(); reportDocument.Dispose(); };
            // The .rpt file is looked up beside the executable, whatever the working directory.
            reportDocument.Load(Application.StartupPath + @"\CertificadoEstudiosPosgrado.rpt");

            // Runs before any parameter is set, with the schema name "dbo" and true passed as
            // shown.
            CrystalDbCambio.ApplyLogonFromConnectionString(reportDocument, this.CADENA_CONEXION, "dbo", true);

            //Sección que realiza las consultas.
            DataTable datos_generales_alumno = this.cERTPOSGRADO_DatosGeneralesAlumnoTableAdapter.GetData(CLAVE_UNICA);

            // Only the first row of each query is ever used; with no student row the else branch
            // at the end shows a message and closes the form.
            if (datos_generales_alumno.Rows.Count > 0)
            {
                // The first four parameters take the raw keys; all the rest take display text.
                reportDocument.SetParameterValue("@clave_unica", this.CLAVE_UNICA);
                reportDocument.SetParameterValue("@clave_carrera", this.CLAVE_CARRERA);
                reportDocument.SetParameterValue("@clave_plan_estudios", this.CLAVE_PLAN_ESTUDIOS);
                reportDocument.SetParameterValue("@clave_area_especializacion", this.CLAVE_AREA_ESPECIALIZACION);
                // Parts are joined with single spaces and not trimmed, so a DBNull surname
                // (ToString gives "") leaves a trailing space, e.g. "ANA", "RUIZ", null gives "ANA
                // RUIZ ".
                reportDocument.SetParameterValue("@NOMBRE_ALUMNO", datos_generales_alumno.Rows[0]["nombre"].ToString() + " " +
                    datos_generales_alumno.Rows[0]["apellido_paterno"].ToString() + " " +
                    datos_generales_alumno.Rows[0]["apellido_materno"].ToString());
                reportDocument.SetParameterValue("@CLAVE_ALUMNO", datos_generales_alumno.Rows[0]["clave_unica"].ToString());
                // Normalised so the title choice at @NOMBRE_LICENCIATURA picks titulo_femenino
                // only for "F"; any other value, including empty, gets titulo_masculino.
                string sexo = datos_generales_alumno.Rows[0]["sexo"].ToString().Trim().ToUpper();
                // A blank or DBNull CURP prints the fill-in text instead.
                if (datos_generales_alumno.Rows[0]["curp"].ToString().Trim() != "")
                    reportDocument.SetParameterValue("@CURP", datos_generales_alumno.Rows[0]["curp"].ToString().Trim().ToUpper());
                else
                    reportDocument.SetParameterValue("@CURP", "ESCRIBE AQUÍ LA CURP");

                DataTable nuevo_grado_adquirido = this.cERTPOSGRADO_NuevoGradoAdquiridoTableAdapter.GetData(CLAVE_UNICA, CLAVE_CARRERA);
                // Without a degree row the user sees a message and the form closes, as it does
                // without an authority.
                if (nuevo_grado_adquirido.Rows.Count == 0)
                {
                    MessageBox.Show("No se ha encontrado el grado que cursa el alumno.", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    // Return right after Close so no further parameters are set and the viewer
                    // never receives the report.
                    Close();
                    return;
                }
                else
                {
                    // The same degree name feeds both parameters: uppercased whole here, and
                    // stripped of its grade word by formateaDescEstudio for @DESCRIPCION_ESTUDIO.
                    reportDocument.SetParameterValue("@DESCRIPCION_GRADO", nuevo_grado_adquirido.Rows[0]["nombre"].ToString().Trim().ToUpper());
                    reportDocument.SetParameterValue("@DESCRIPCION_ESTUDIO", formateaDescEstudio(nuevo_grado_adquirido.Rows[0]["nombre"].ToString().Trim().ToUpper()));

                    // The professional licence is only queried when a bachelor row exists;
                    // otherwise both parameters get their placeholders in the else branch.
                    DataTable licenciatura_alumno = this.cERTPOSGRADO_DatosLicenciaturaTableAdapter.GetData(CLAVE_UNICA);
                    // Without a bachelor row, @NOMBRE_LICENCIATURA and @NUM_CEDULA_PROFESIONAL print
                    // what to fill in by hand.
                    if (licenciatura_alumno.Rows.Count > 0)
                    {
                        reportDocument.SetParameterValue("@NOMBRE_LICENCIATURA", (sexo == "F") ?
                            licenciatura_alumno.Rows[0]["titulo_femenino"].ToString().Trim().ToUpper() :
                            licenciatura_alumno.Rows[0]["titulo_masculino"].ToString().Trim().ToUpper());

                        DataTable cedula_profesional_licenciatura = this.cERTPOSGRADO_CedulaProfesionalTableAdapter.GetData(CLAVE_UNICA);
                        if (cedula_profesional_licenciatura.Rows.Count > 0)
                        {
                            // A row with a blank number is treated like no row at all.
                            if (cedula_profesional_licenciatura.Rows[0]["numero_cedula_profesional"].ToString().Trim() != "")
                                reportDocument.SetParameterValue("@NUM_CEDULA_PROFESIONAL", cedula_profesional_licenciatura.Rows[0]["numero_cedula_profesional"].ToString().Trim().ToUpper());
                            else
                                reportDocument.SetParameterValue("@NUM_CEDULA_PROFESIONAL", "ESCRIBE AQUÍ EL NÚMERO DE LA CÉDULA PROFESIONAL");
                        }
                        else
                            reportDocument.SetParameterValue("@NUM_CEDULA_PROFESIONAL", "ESCRIBE AQUÍ EL NÚMERO DE LA CÉDULA PROFESIONAL");
                    }
                    else
                    {
                        reportDocument.SetParameterValue("@NOMBRE_LICENCIATURA", "ESCRIBE AQUÍ LA LICENCIATURA");
                        reportDocument.SetParameterValue("@NUM_CEDULA_PROFESIONAL", "ESCRIBE AQUÍ EL NÚMERO DE LA CÉDULA PROFESIONAL");
                    }

                    DataTable ciclos_escolares = this.cERTPOSGRADO_CiclosEscolaresTableAdapter.GetData(CLAVE_UNICA, CLAVE_CARRERA, CLAVE_PLAN_ESTUDIOS);
                    if (ciclos_escolares.Rows.Count > 0)
                    {
                        // Period is the text before '-' in the first row's cycle key plus the text
                        // after '-' in the last row's, e.g. "2019-2020" … "2021-2022" gives "2019
                        // - 2022". This relies on the query's row order, and a key with no '-'
                        // throws at Split('-')[1].
                        int ultima_posicion = ciclos_escolares.Rows.Count - 1;
                        reportDocument.SetParameterValue("@PERIODOS_ESTUDIOS",
                            ciclos_escolares.Rows[0]["clave_ciclo_escolar"].ToString().Split('-')[0] + " - " +
                            ciclos_escolares.Rows[ultima_posicion]["clave_ciclo_escolar"].ToString().Split('-')[1]);
                    }
                    else
                        reportDocument.SetParameterValue("@PERIODOS_ESTUDIOS", "XXXX – XXXX");

                    DataTable fecha_examen = this.cERTPOSGRADO_FechaExamenTableAdapter.GetData(CLAVE_UNICA, CLAVE_CARRERA, CLAVE_PLAN_ESTUDIOS);
                    if (fecha_examen.Rows.Count > 0)
                        reportDocument.SetParameterValue("@FECHA_EXAMEN", fecha_examen.Rows[0]["fecha_examen"].ToString().Split(' ')[0]);
                    else
                        reportDocument.SetParameterValue("@FECHA_EXAMEN", "ESCRIBE AQUÍ LA FECHA DEL EXAMEN");

                    // Issue day, month and year come from the local clock at the time the report
                    // is built.
                    reportDocument.SetParameterValue("@DIA", DateTime.Now.Day.ToString());
                    reportDocument.SetParameterValue("@MES", obtenMes(DateTime.Now.Month));
                    reportDocument.SetParameterValue("@ANO", DateTime.Now.Year.ToString());

                    //Jefa de la División de Servicios Escolares y Secretario de Gral de la JALVIVIO
                    //Autoridad 1 y 2
                    Autoridades autoridades = new Autoridades(this.CADENA_CONEXION, this.CLAVE_UNICA.ToString(), this.CLAVE_CARRERA,
                        this.CLAVE_PLAN_ESTUDIOS.ToString(), this.GENERACION.ToString(), this.CARRERA_ACTIVA.ToString());
                    // Convert.ToInt64 below requires these ids to be numeric text; a null id
                    // converts to 0, while an empty string throws FormatException.
                    string id_autoridad_1 = autoridades.obtenAutoridadQueFirma(ID_CONSTANCIA, "1", "5");
                    string id_autoridad_2 = autoridades.obtenAutoridadQueFirma(ID_CONSTANCIA, "2", "2");
                    //Autoridad 1
                    DataTable jefa_division_Servicios_escolares = this.cERTPOSGRADO_JefeDeLaDivisionDeServiciosEscolaresTableAdapter.GetData(Convert.ToInt64(id_autoridad_1), DateTime.Now.Date);
                    // Trim removes the leading space left when the abbreviation is empty.
                    if (jefa_division_Servicios_escolares.Rows.Count > 0)
                        reportDocument.SetParameterValue("@AUTORIDAD1", (jefa_division_Servicios_escolares.Rows[0]["abreviatura"].ToString() + " " +
                            jefa_division_Servicios_escolares.Rows[0]["nombre"].ToString() + " " +
                            jefa_division_Servicios_escolares.Rows[0]["apellido_paterno"].ToString() + " " +
                            jefa_division_Servicios_escolares.Rows[0]["apellido_materno"].ToString()).Trim());
                    else
                    {
                        MessageBox.Show("No se ha encontrado datos del Jefe de la División de Servicios Escolares.", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        Close();
                        return;
                    }
                    //Autoridad 2
                    DataTable secretario_JALVIVIO = this.cERTPOSGRADO_SecretarioGeneralDeLaJALVIVIOTableAdapter.GetData(DateTime.Now.Date, Convert.ToInt64(id_autoridad_2));
                    if (secretario_JALVIVIO.Rows.Count > 0)
                        reportDocument.SetParameterValue("@AUTORIDAD2", (secretario_JALVIVIO.Rows[0]["abreviatura"].ToString() + " " +
                            secretario_JALVIVIO.Rows[0]["nombre"].ToString() + " " +
                            secretario_JALVIVIO.Rows[0]["apellido_paterno"].ToString() + " " +
                            secretario_JALVIVIO.Rows[0]["apellido_materno"].ToString()).Trim());
                    else
                    {
                        // As with the first authority, a missing row stops the whole certificate,
                        // not just this field.
                        MessageBox.Show("No se ha encontrado datos del Secretario General de la JALVIVIO.", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        Close();
                        return;
                    }
                }

                // Unfiltered query; only the first row is read, and an empty table throws at
                // Rows[0]. This point is reached only when the degree and both authorities were
                // found.
                DataTable datos_facultad = this.facultadTableAdapter.GetData();
                reportDocument.SetParameterValue("@NOMBRE_FACULTAD", datos_facultad.Rows[0]["nombre"].ToString().ToUpper());

                reportDocument.SetParameterValue("@NOMBRE_ESTADO", "SAN LUIS POTOSÍ");

                //Sección para mover los valores posteriormente.
                float x = 10;
                // Every listed field moves by (int)(x * 59f) = 590 units right and (int)(y * 59f)
                // = 3835 units down from its design position.
                float y = 65;

                //EDICION POSICION X Y
                ReportObject edicion_plazo;

                // Each name looked up here must exist among the .rpt file's report objects; the
                // same offset is added to each in turn.
                edicion_plazo = reportDocument.ReportDefinition.ReportObjects["NOMBREALUMNO1"];
                edicion_plazo.Left = (edicion_plazo.Left) + (int)(x * 59f);
                edicion_plazo.Top = (edicion_plazo.Top) + (int)(y * 59f);

                edicion_plazo = reportDocument.ReportDefinition.ReportObjects["CLAVEALUMNO1"];
                edicion_plazo.Left = (edicion_plazo.Left) + (int)(x * 59f);
                edicion_plazo.Top = (edicion_plazo.Top) + (int)(y * 59f);

                edicion_plazo = reportDocument.ReportDefinition.ReportObjects["CURP1"];
                edicion_plazo.Left = (edicion_plazo.Left) + (int)(x * 59f);
                edicion_plazo.Top = (edicion_plazo.Top) + (int)(y * 59f);

                edicion_plazo = reportDocument.ReportDefinition.ReportObjects["DESCRIPCIONGRADO1"];
                edicion_plazo.Left = (edicion_plazo.Left) + (int)(x * 59f);
                edicion_plazo.Top = (edicion_plazo.Top) + (int)(y * 59f);

                edicion_plazo = reportDocument.ReportDefinition.ReportObjects["NOMBRELICENCIATURA1"];
                edicion_plazo.Left = (edicion_plazo.Left) + (int)(x * 59f);
                edicion_plazo.Top = (edicion_plazo.Top) + (int)(y * 59f);

                edicion_plazo = reportDocument.ReportDefinition.ReportObjects["NUMCEDULAPROFESIONAL1"];
                edicion_plazo.Left = (edicion_plazo.Left) + (int)(x * 59f);
                edicion_plazo.Top = (edicion_plazo.Top) + (int)(y * 59f);

                edicion_plazo = reportDocument.ReportDefinition.ReportObjects["NOMBREFACULTAD1"];
                edicion_plazo.Left = (edicion_plazo.Left) + (int)(x * 59f);
                edicion_plazo.Top = (edicion_plazo.Top) + (int)(y * 59f);

                edicion_plazo = reportDocument.ReportDefinition.ReportObjects["DESCRIPCIONESTUDIO1"];
                edicion_plazo.Left = (edicion_plazo.Left) + (int)(x * 59f);
                edicion_plazo.Top = (edicion_plazo.Top) + (int)(y * 59f);

                edicion_plazo = reportDocument.ReportDefinition.ReportObjects["PERIODOSESTUDIOS1"];
                edicion_plazo.Left = (edicion_plazo.Left) + (int)(x * 59f);
                edicion_plazo.Top = (edicion_plazo.Top) + (int)(y * 59f);

                edicion_plazo = reportDocument.ReportDefinition.ReportObjects["NOMBREESTADO1"];
                edicion_plazo.Left = (edicion_plazo.Left) + (int)(x * 59f);
                edicion_plazo.Top = (edicion_plazo.Top) + (int)(y * 59f);

                edicion_plazo = reportDocument.ReportDefinition.ReportObjects["FECHAEXAMEN1"];
                edicion_plazo.Left = (edicion_plazo.Left) + (int)(x * 59f);
                edicion_plazo.Top = (edicion_plazo.Top) + (int)(y * 59f);

                edicion_plazo = reportDocument.ReportDefinition.ReportObjects["DIA1"];
                edicion_plazo.Left = (edicion_plazo.Left) + (int)(x * 59f);
                edicion_plazo.Top = (edicion_plazo.Top) + (int)(y * 59f);

                edicion_plazo = reportDocument.ReportDefinition.ReportObjects["MES1"];
                edicion_plazo.Left = (edicion_plazo.Left) + (int)(x * 59f);
                edicion_plazo.Top = (edicion_plazo.Top) + (int)(y * 59f);

                edicion_plazo = reportDocument.ReportDefinition.ReportObjects["ANO1"];
                edicion_plazo.Left = (edicion_plazo.Left) + (int)(x * 59f);
                edicion_plazo.Top = (edicion_plazo.Top) + (int)(y * 59f);

                edicion_plazo = reportDocument.ReportDefinition.ReportObjects["AUTORIDAD11"];
                edicion_plazo.Left = (edicion_plazo.Left) + (int)(x * 59f);
                edicion_plazo.Top = (edicion_plazo.Top) + (int)(y * 59f);

                edicion_plazo = reportDocument.ReportDefinition.ReportObjects["AUTORIDAD21"];
                edicion_plazo.Left = (edicion_plazo.Left) + (int)(x * 59f);
                edicion_plazo.Top = (edicion_plazo.Top) + (int)(y * 59f);

                // Setting ReportSource is what makes the viewer render the filled document.
                this.crystalReportViewerCertificadoEstudiosPosgrado.ReportSource = reportDocument;

                this.crystalReportViewerCertificadoEstudiosPosgrado.Zoom(100);
                // The wait picture was added to Controls first, so it sits in front of the viewer
                // at the same location and size until hidden here.
                pictureBoxEspera.Visible = false;
                #endregion CARGA DE CONSTANCIA E INSERCION PARAMETROS
            }
            else
            {
                // Reached only when the student query returned no rows.
                MessageBox.Show("No se ha podido generar la constancia para éste alumno", "ATENCIÓN", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                Close();
            }
        }

        //Función que obtiene el mes en la que se está realizando la constancia.
        private string obtenMes(int mes)
        {
            // Maps 1–12 to uppercase Spanish month names; any other value gives an empty string.
            if (mes == 1)
                return "ENERO";
            if (mes == 2)
                return "FEBRERO";
            if (mes == 3)
                return "MARZO";
            if (mes == 4)
                return "ABRIL";
            if (mes == 5)
                return "MAYO";
            if (mes == 6)
                return "JUNIO";
            if (mes == 7)
                return "JULIO";
            if (mes == 8)
                return "AGOSTO";
            if (mes == 9)
                return "SEPTIEMBRE";
            if (mes == 10)
                return "OCTUBRE";
            if (mes == 11)
                return "NOVIEMBRE";
            if (mes == 12)
                return "DICIEMBRE";
            else
                return "";
        }

        //Función que formatea la descripción del estudio. Por ejmp.: Maestría (En Ciencias de algo) se debe cambiar a "En Ciencias de Algo".
        private string formateaDescEstudio(string carrera)
        {
            // Checks run in order, so the "MAESTRÍA EN CIENCIAS" case wins over plain "MAESTRÍA".
            // Its Replace only shortens the one exact long phrase; any other name containing
            // "MAESTRÍA EN CIENCIAS" comes back unchanged. Contains is case- and accent-sensitive,
            // which is why the caller uppercases the name first.
            if (carrera.Contains("MAESTRÍA EN CIENCIAS"))
                return carrera.Replace("MAESTRÍA EN CIENCIAS DEL HÁBITAT CON ORIENTACIÓN TERMINAL", "EN CIENCIAS DEL HAB. C. ORI. TERMIN. ").Trim();
            // E.g. "MAESTRÍA EN ARQUITECTURA" becomes "EN ARQUITECTURA" after the Replace and
            // Trim.
            if (carrera.Contains("MAESTRÍA"))
                return carrera.Replace("MAESTRÍA", "").Trim();
            if (carrera.Contains("ESPECIALIDAD"))
                return carrera.Replace("ESPECIALIDAD", "").Trim();
            else
                return "ESCRIBE AQUÍ LA DESCRIPCIÓN DEL ESTUDIO";
        }

        //Función que formatea el grado adquirido. Por ejmp.: Maestría (En Ciencias de algo) se debe cambiar a solo Maestría.
        private string formateaGradoAdquirido(string carrera)
        {
            // Same check order as formateaDescEstudio, but returns a fixed grade label instead of
            // the remainder of the name.
            if (carrera.Contains("MAESTRÍA EN CIENCIAS"))
                return "MAESTRÍA EN CIENCIAS DEL HÁBITAT";
            if (carrera.Contains("MAESTRÍA"))
                return "MAESTRÍA";
            if (carrera.Contains("ESPECIALIDAD"))
                return "ESPECIALIDAD";
            else
                return "ESCRIBE AQUÍ LA DESCRIPCIÓN DEL GRADO";
        }

        /// <summary>
        /// Stopping first makes the tick fire only once, even though llenaConstancia blocks the UI
        /// thread for a while.
        /// </summary>
        private void timerCarga_Tick(object sender, EventArgs e)
        {
            timerCarga.Stop();
            llenaConstancia();
        }

        /// <summary>
        /// Entering the title box immediately moves focus to the viewer, so the title text never
        /// holds the caret.
        /// </summary>
        private void textBoxTUTULO_Enter(object sender, EventArgs e)
        {
            this.crystalReportViewerCertificadoEstudiosPosgrado.Focus();
        }
        /// <summary>
        /// The components container holds the timer and binding sources; the report document is not
        /// in it and is released by the FormClosed handler instead.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCertificadoEstudiosPosgrado));
            this.pictureBoxEspera = new System.Windows.Forms.PictureBox();
            this.crystalReportViewerCertificadoEstudiosPosgrado = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
            this.textBoxTUTULO = new System.Windows.Forms.TextBox();
            this.escolarDataSet = new Constancias_SIAE.escolarDataSet();
            this.cERTPOSGRADODatosGeneralesAlumnoBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.cERTPOSGRADO_DatosGeneralesAlumnoTableAdapter = new Constancias_SIAE.escolarDataSetTableAdapters.CERTPOSGRADO_DatosGeneralesAlumnoTableAdapter();
            this.cERTPOSGRADOCedulaProfesionalBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.cERTPOSGRADO_CedulaProfesionalTableAdapter = new Constancias_SIAE.escolarDataSetTableAdapters.CERTPOSGRADO_CedulaProfesionalTableAdapter();
            this.cERTPOSGRADOSecretarioGeneralDeLaJALVIVIOBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.cERTPOSGRADO_SecretarioGeneralDeLaJALVIVIOTableAdapter = new Constancias_SIAE.escolarDataSetTableAdapters.CERTPOSGRADO_SecretarioGeneralDeLaJALVIVIOTableAdapter();
            this.cERTPOSGRADONuevoGradoAdquiridoBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.cERTPOSGRADO_NuevoGradoAdquiridoTableAdapter = new Constancias_SIAE.escolarDataSetTableAdapters.CERTPOSGRADO_NuevoGradoAdquiridoTableAdapter();
            this.cERTPOSGRADOFechaExamenBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.cERTPOSGRADO_FechaExamenTableAdapter = new Constancias_SIAE.escolarDataSetTableAdapters.CERTPOSGRADO_FechaExamenTableAdapter();
            this.cERTPOSGRADOCiclosEscolaresBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.cERTPOSGRADO_CiclosEscolaresTableAdapter = new Constancias_SIAE.escolarDataSetTableAdapters.CERTPOSGRADO_CiclosEscolaresTableAdapter();
            this.cERTPOSGRADODatosLicenciaturaBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.cERTPOSGRADO_DatosLicenciaturaTableAdapter = new Constancias_SIAE.escolarDataSetTableAdapters.CERTPOSGRADO_DatosLicenciaturaTableAdapter();
            this.cERTPOSGRADOJefeDeLaDivisionDeServiciosEscolaresBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.cERTPOSGRADO_JefeDeLaDivisionDeServiciosEscolaresTableAdapter = new Constancias_SIAE.escolarDataSetTableAdapters.CERTPOSGRADO_JefeDeLaDivisionDeServiciosEscolaresTableAdapter();
            this.timerCarga = new System.Windows.Forms.Timer(this.components);
            this.facultadBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.facultadTableAdapter = new Constancias_SIAE.escolarDataSetTableAdapters.FacultadTableAdapter();
            this.escolarDataSet1 = new Constancias_SIAE.escolarDataSet();
            this.cERTPOSGRADOEncargadoBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.cERTPOSGRADO_EncargadoTableAdapter = new Constancias_SIAE.escolarDataSetTableAdapters.CERTPOSGRADO_EncargadoTableAdapter();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxEspera)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.escolarDataSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cERTPOSGRADODatosGeneralesAlumnoBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cERTPOSGRADOCedulaProfesionalBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cERTPOSGRADOSecretarioGeneralDeLaJALVIVIOBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cERTPOSGRADONuevoGradoAdquiridoBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cERTPOSGRADOFechaExamenBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cERTPOSGRADOCiclosEscolaresBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cERTPOSGRADODatosLicenciaturaBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cERTPOSGRADOJefeDeLaDivisionDeServiciosEscolaresBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.facultadBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.escolarDataSet1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cERTPOSGRADOEncargadoBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBoxEspera
            // 
            this.pictureBoxEspera.BackColor = System.Drawing.Color.White;
            this.pictureBoxEspera.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBoxEspera.Image = global::Constancias_SIAE.Properties.Resources.RELOJ;
            this.pictureBoxEspera.Location = new System.Drawing.Point(37, 69);
            this.pictureBoxEspera.Name = "pictureBoxEspera";
            this.pictureBoxEspera.Size = new System.Drawing.Size(870, 505);
            this.pictureBoxEspera.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBoxEspera.TabIndex = 16;
            this.pictureBoxEspera.TabStop = false;
            // 
            // crystalReportViewerCertificadoEstudiosPosgrado
            // 
            this.crystalReportViewerCertificadoEstudiosPosgrado.ActiveViewIndex = -1;
            this.crystalReportViewerCertificadoEstudiosPosgrado.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.crystalReportViewerCertificadoEstudiosPosgrado.Cursor = System.Windows.Forms.Cursors.Default;
            this.crystalReportViewerCertificadoEstudiosPosgrado.Location = new System.Drawing.Point(37, 69);
            this.crystalReportViewerCertificadoEstudiosPosgrado.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.crystalReportViewerCertificadoEstudiosPosgrado.Name = "crystalReportViewerCertificadoEstudiosPosgrado";
            this.crystalReportViewerCertificadoEstudiosPosgrado.SelectionFormula = "";
            this.crystalReportViewerCertificadoEstudiosPosgrado.ShowCloseButton = false;
            this.crystalReportViewerCertificadoEstudiosPosgrado.ShowGotoPageButton = false;
            this.crystalReportViewerCertificadoEstudiosPosgrado.ShowGroupTreeButton = false;
            this.crystalReportViewerCertificadoEstudiosPosgrado.ShowLogo = false;
            this.crystalReportViewerCertificadoEstudiosPosgrado.ShowParameterPanelButton = false;
            this.crystalReportViewerCertificadoEstudiosPosgrado.ShowRefreshButton = false;
            this.crystalReportViewerCertificadoEstudiosPosgrado.ShowTextSearchButton = false;
            this.crystalReportViewerCertificadoEstudiosPosgrado.Size = new System.Drawing.Size(870, 505);
            this.crystalReportViewerCertificadoEstudiosPosgrado.TabIndex = 15;
            this.crystalReportViewerCertificadoEstudiosPosgrado.TabStop = false;
            this.crystalReportViewerCertificadoEstudiosPosgrado.ToolPanelView = CrystalDecisions.Windows.Forms.ToolPanelViewType.None;
            this.crystalReportViewerCertificadoEstudiosPosgrado.ViewTimeSelectionFormula = "";
            // 
            // textBoxTUTULO
            // 
            this.textBoxTUTULO.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(224)))), ((int)(((byte)(235)))));
            this.textBoxTUTULO.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxTUTULO.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.textBoxTUTULO.Font = new System.Drawing.Font("Arial", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxTUTULO.ForeColor = System.Drawing.Color.Black;
            this.textBoxTUTULO.Location = new System.Drawing.Point(12, 17);
            this.textBoxTUTULO.Name = "textBoxTUTULO";
            this.textBoxTUTULO.Size = new System.Drawing.Size(920, 32);
            this.textBoxTUTULO.TabIndex = 14;
            this.textBoxTUTULO.TabStop = false;
            this.textBoxTUTULO.Text = "CERTIFICADO DE ESTUDIOS DE POSGRADO";
            this.textBoxTUTULO.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxTUTULO.Enter += new System.EventHandler(this.textBoxTUTULO_Enter);
            // 
            // escolarDataSet
            // 
            this.escolarDataSet.DataSetName = "escolarDataSet";
            this.escolarDataSet.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // cERTPOSGRADODatosGeneralesAlumnoBindingSource
            // 
            this.cERTPOSGRADODatosGeneralesAlumnoBindingSource.DataMember = "CERTPOSGRADO_DatosGeneralesAlumno";
            this.cERTPOSGRADODatosGeneralesAlumnoBindingSource.DataSource = this.escolarDataSet;
            // 
            // cERTPOSGRADO_DatosGeneralesAlumnoTableAdapter
            // 
            this.cERTPOSGRADO_DatosGeneralesAlumnoTableAdapter.ClearBeforeFill = true;
            // 
            // cERTPOSGRADOCedulaProfesionalBindingSource
            // 
            this.cERTPOSGRADOCedulaProfesionalBindingSource.DataMember = "CERTPOSGRADO_CedulaProfesional";
            this.cERTPOSGRADOCedulaProfesionalBindingSource.DataSource = this.escolarDataSet;
            // 
            // cERTPOSGRADO_CedulaProfesionalTableAdapter
            // 
            this.cERTPOSGRADO_CedulaProfesionalTableAdapter.ClearBeforeFill = true;
            // 
            // cERTPOSGRADOSecretarioGeneralDeLaJALVIVIOBindingSource
            // 
            this.cERTPOSGRADOSecretarioGeneralDeLaJALVIVIOBindingSource.DataMember = "CERTPOSGRADO_SecretarioGeneralDeLaJALVIVIO";
            this.cERTPOSGRADOSecretarioGeneralDeLaJALVIVIOBindingSource.DataSource = this.escolarDataSet;
            // 
            // cERTPOSGRADO_SecretarioGeneralDeLaJALVIVIOTableAdapter
            // 
            this.cERTPOSGRADO_SecretarioGeneralDeLaJALVIVIOTableAdapter.ClearBeforeFill = true;
            // 
            // cERTPOSGRADONuevoGradoAdquiridoBindingSource
            // 
            this.cERTPOSGRADONuevoGradoAdquiridoBindingSource.DataMember = "CERTPOSGRADO_NuevoGradoAdquirido";
            this.cERTPOSGRADONuevoGradoAdquiridoBindingSource.DataSource = this.escolarDataSet;
            // 
            // cERTPOSGRADO_NuevoGradoAdquiridoTableAdapter
            // 
            this.cERTPOSGRADO_NuevoGradoAdquiridoTableAdapter.ClearBeforeFill = true;
            // 
            // cERTPOSGRADOFechaExamenBindingSource
            // 
            this.cERTPOSGRADOFechaExamenBindingSource.DataMember = "CERTPOSGRADO_FechaExamen";
            this.cERTPOSGRADOFechaExamenBindingSource.DataSource = this.escolarDataSet;
            // 
            // cERTPOSGRADO_FechaExamenTableAdapter
            // 
            this.cERTPOSGRADO_FechaExamenTableAdapter.ClearBeforeFill = true;
            // 
            // cERTPOSGRADOCiclosEscolaresBindingSource
            // 
            this.cERTPOSGRADOCiclosEscolaresBindingSource.DataMember = "CERTPOSGRADO_CiclosEscolares";
            this.cERTPOSGRADOCiclosEscolaresBindingSource.DataSource = this.escolarDataSet;
            // 
            // cERTPOSGRADO_CiclosEscolaresTableAdapter
            // 
            this.cERTPOSGRADO_CiclosEscolaresTableAdapter.ClearBeforeFill = true;
            // 
            // cERTPOSGRADODatosLicenciaturaBindingSource
            // 
            this.cERTPOSGRADODatosLicenciaturaBindingSource.DataMember = "CERTPOSGRADO_DatosLicenciatura";
            this.cERTPOSGRADODatosLicenciaturaBindingSource.DataSource = this.escolarDataSet;
            // 
            // cERTPOSGRADO_DatosLicenciaturaTableAdapter
            // 
            this.cERTPOSGRADO_DatosLicenciaturaTableAdapter.ClearBeforeFill = true;
            // 
            // cERTPOSGRADOJefeDeLaDivisionDeServiciosEscolaresBindingSource
            // 
            this.cERTPOSGRADOJefeDeLaDivisionDeServiciosEscolaresBindingSource.DataMember = "CERTPOSGRADO_JefeDeLaDivisionDeServiciosEscolares";
            this.cERTPOSGRADOJefeDeLaDivisionDeServiciosEscolaresBindingSource.DataSource = this.escolarDataSet;
            // 
            // cERTPOSGRADO_JefeDeLaDivisionDeServiciosEscolaresTableAdapter
            // 
            this.cERTPOSGRADO_JefeDeLaDivisionDeServiciosEscolaresTableAdapter.ClearBeforeFill = true;
            // 
            // timerCarga
            // 
            this.timerCarga.Interval = 20;
            this.timerCarga.Tick += new System.EventHandler(this.timerCarga_Tick);
            // 
            // facultadBindingSource
            // 
            this.facultadBindingSource.DataMember = "Facultad";
            this.facultadBindingSource.DataSource = this.escolarDataSet;
            // 
            // facultadTableAdapter
            // 
            this.facultadTableAdapter.ClearBeforeFill = true;
            // 
            // escolarDataSet1
            // 
            this.escolarDataSet1.DataSetName = "escolarDataSet";
            this.escolarDataSet1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // cERTPOSGRADOEncargadoBindingSource
            // 
            this.cERTPOSGRADOEncargadoBindingSource.DataMember = "CERTPOSGRADO_Encargado";
            this.cERTPOSGRADOEncargadoBindingSource.DataSource = this.escolarDataSet1;
            // 
            // cERTPOSGRADO_EncargadoTableAdapter
            // 
            this.cERTPOSGRADO_EncargadoTableAdapter.ClearBeforeFill = true;
            // 
            // FormCertificadoEstudiosPosgrado
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(224)))), ((int)(((byte)(235)))));
            this.ClientSize = new System.Drawing.Size(934, 591);
            this.Controls.Add(this.pictureBoxEspera);
            this.Controls.Add(this.crystalReportViewerCertificadoEstudiosPosgrado);
            this.Controls.Add(this.textBoxTUTULO);
            this.Font = new System.Drawing.Font("Arial", 9.75F);
            this.ForeColor = System.Drawing.Color.Black;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(950, 630);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(950, 630);
            this.Name = "FormCertificadoEstudiosPosgrado";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "CONSTANCIAS";
            this.Load += new System.EventHandler(this.FormCertificadoEstudiosPosgrado_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxEspera)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.escolarDataSet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cERTPOSGRADODatosGeneralesAlumnoBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cERTPOSGRADOCedulaProfesionalBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cERTPOSGRADOSecretarioGeneralDeLaJALVIVIOBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cERTPOSGRADONuevoGradoAdquiridoBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cERTPOSGRADOFechaExamenBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cERTPOSGRADOCiclosEscolaresBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cERTPOSGRADODatosLicenciaturaBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cERTPOSGRADOJefeDeLaDivisionDeServiciosEscolaresBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.facultadBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.escolarDataSet1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cERTPOSGRADOEncargadoBindingSource)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        /// <summary>
        /// Receives the timer and binding sources created with this.components in
        /// InitializeComponent, so Dispose releases them together.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.PictureBox pictureBoxEspera;
        private CrystalDecisions.Windows.Forms.CrystalReportViewer crystalReportViewerCertificadoEstudiosPosgrado;
        private System.Windows.Forms.TextBox textBoxTUTULO;
        private escolarDataSet escolarDataSet;
        private System.Windows.Forms.BindingSource cERTPOSGRADODatosGeneralesAlumnoBindingSource;
        private Constancias_SIAE.escolarDataSetTableAdapters.CERTPOSGRADO_DatosGeneralesAlumnoTableAdapter cERTPOSGRADO_DatosGeneralesAlumnoTableAdapter;
        private System.Windows.Forms.BindingSource cERTPOSGRADOCedulaProfesionalBindingSource;
        private Constancias_SIAE.escolarDataSetTableAdapters.CERTPOSGRADO_CedulaProfesionalTableAdapter cERTPOSGRADO_CedulaProfesionalTableAdapter;
        private System.Windows.Forms.BindingSource cERTPOSGRADOSecretarioGeneralDeLaJALVIVIOBindingSource;
        private Constancias_SIAE.escolarDataSetTableAdapters.CERTPOSGRADO_SecretarioGeneralDeLaJALVIVIOTableAdapter cERTPOSGRADO_SecretarioGeneralDeLaJALVIVIOTableAdapter;
        private System.Windows.Forms.BindingSource cERTPOSGRADONuevoGradoAdquiridoBindingSource;
        private Constancias_SIAE.escolarDataSetTableAdapters.CERTPOSGRADO_NuevoGradoAdquiridoTableAdapter cERTPOSGRADO_NuevoGradoAdquiridoTableAdapter;
        private System.Windows.Forms.BindingSource cERTPOSGRADOFechaExamenBindingSource;
        private Constancias_SIAE.escolarDataSetTableAdapters.CERTPOSGRADO_FechaExamenTableAdapter cERTPOSGRADO_FechaExamenTableAdapter;
        private System.Windows.Forms.BindingSource cERTPOSGRADOCiclosEscolaresBindingSource;
        private Constancias_SIAE.escolarDataSetTableAdapters.CERTPOSGRADO_CiclosEscolaresTableAdapter cERTPOSGRADO_CiclosEscolaresTableAdapter;
        private System.Windows.Forms.BindingSource cERTPOSGRADODatosLicenciaturaBindingSource;
        private Constancias_SIAE.escolarDataSetTableAdapters.CERTPOSGRADO_DatosLicenciaturaTableAdapter cERTPOSGRADO_DatosLicenciaturaTableAdapter;
        private System.Windows.Forms.BindingSource cERTPOSGRADOJefeDeLaDivisionDeServiciosEscolaresBindingSource;
        private Constancias_SIAE.escolarDataSetTableAdapters.CERTPOSGRADO_JefeDeLaDivisionDeServiciosEscolaresTableAdapter cERTPOSGRADO_JefeDeLaDivisionDeServiciosEscolaresTableAdapter;
        /// <summary>
        /// Interval 20 ms and wired to timerCarga_Tick by the designer; started only from Load.
        /// </summary>
        private System.Windows.Forms.Timer timerCarga;
        private System.Windows.Forms.BindingSource facultadBindingSource;
        private Constancias_SIAE.escolarDataSetTableAdapters.FacultadTableAdapter facultadTableAdapter;
        private escolarDataSet escolarDataSet1;
        private System.Windows.Forms.BindingSource cERTPOSGRADOEncargadoBindingSource;
        private Constancias_SIAE.escolarDataSetTableAdapters.CERTPOSGRADO_EncargadoTableAdapter cERTPOSGRADO_EncargadoTableAdapter;
    }
}
