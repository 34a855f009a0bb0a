/*
 * Builds a printable good-conduct letter for one student as a Crystal report, using data from the
 * caller and from SQL Server. The constructor only stores the student values and derives gendered
 * wording. Load makes the form visible and starts a one-shot timer, and its tick runs constancia.
 * That method calls the data steps in a fixed order, and each step fills private fields that later
 * steps and reporte read. The first step that fails ends the chain and closes the form. The
 * number-to-words helpers turn the server date into the long Spanish text the letter prints.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using System.Data.SqlClient;
using System.Globalization;
using CrystalDecisions.CrystalReports.Engine;
using System.IO;
using System.Threading;

namespace Constancias_SIAE
{
    public partial class FormBuenaConducta : Form
    {
        /// <summary>
        /// Passed as the first argument of both obtenAutoridadQueFirma calls in
        /// cargaDatosBase_Autoridades.
        /// </summary>
        private string ID_CONSTANCIA = "6";

        /// <summary>
        /// Used for every query in this form, handed to CalculaAlumnoDatosFacultad and Autoridades,
        /// and given to the report's logon setup.
        /// </summary>
        private string CADENA_CONEXION = "";
        private long CLAVE_UNICA = 0;
        private string CLAVE_CARRERA = "";
        private decimal CLAVE_PLAN_ESTUDIOS = 0;
        private decimal CLAVE_AREA_ESPECIALIZACION = 0;
        private int GENERACION = 0;
        private decimal CARRERA_ACTIVA = 1;
        private Int16 CLAVE_ESTATUS = 0;

        /// <summary>
        /// These text fields start as a single space rather than empty. reporte treats
        /// CARGO_AUTORIDAD2 still equal to " " as having no second signer, and any field that no
        /// step sets reaches the report as a space.
        /// </summary>
        private string CARGO_AUTORIDAD1 = " ";
        private string NOMBRE_AUTORIDAD1 = " ";
        private string GENERO_EL_QUE_SUSCRIBE = " ";
        private string CARGO_AUTORIDAD2 = " ";
        private string NOMBRE_AUTORIDAD2 = " ";
        private string NOMBRE_FACULTAD = " ";
        private string CLAVE_SEP = " ";
        private string GENERO_ESTATUS_ADMIN = " ";
        private string GENERO_EL_SENOR = " ";
        private string NOMBRE_ALUMNO = " ";
        private string NOMBRE_CARRERA = " ";
        private string GENERO_ALUMNO = " ";
        private string CONDICION_ACADEMICA = " ";
        private string PROMEDIO_GENERAL = " ";
        private string FECHA_ACTUAL = " ";
        private string LEMA_FACULTAD = " ";
        private string NO_RECIBO = " ";
        private string LEMA_SEMESTRE = " ";
        private string ID_FACULTAD = " ";

        private string SEXO = " ";

        /// <summary>
        /// Created in constancia once ID_FACULTAD is known and read afterwards by
        /// cargaDatos_Alumno, so it is null until that step has run.
        /// </summary>
        CalculaAlumnoDatosFacultad CAL_ALU_DAT_FAC = null;


        /// <summary>
        /// Only stores the caller's values and derives wording; no database work happens here. SEXO
        /// equal to "M" picks the masculine forms, and any other value, lower-case "m" included,
        /// picks the feminine ones. condicion "R" gives "Regular " and anything else gives
        /// "Irregular ", each with a trailing space.
        /// </summary>
        public FormBuenaConducta(string cadena_conexion,
                                  long clave_unica, string clave_carrera, decimal clave_plan_estudios,
                                  decimal clave_area_especializacion, int generacion, decimal carrera_activa,
                                  string sexo, string nombre_alumno, string nombre_carrera, string condicion, Int16 clave_estatus)
        {
            this.CADENA_CONEXION = cadena_conexion;

            this.CLAVE_UNICA = clave_unica;
            this.CLAVE_CARRERA = clave_carrera;
            this.CLAVE_PLAN_ESTUDIOS = clave_plan_estudios;
            this.CLAVE_AREA_ESPECIALIZACION = clave_area_especializacion;
            this.GENERACION = generacion;
            this.CARRERA_ACTIVA = carrera_activa;
            this.CLAVE_ESTATUS = clave_estatus;

            this.SEXO = sexo;
            this.NOMBRE_ALUMNO = nombre_alumno;
            this.NOMBRE_CARRERA = nombre_carrera;
            this.GENERO_EL_SENOR = (this.SEXO == "M" ? "El Sr." : "La Srita.");
            this.GENERO_ALUMNO = (this.SEXO == "M" ? "alumno" : "alumna");
            this.GENERO_ESTATUS_ADMIN = (this.SEXO == "M" ? "inscrito" : "inscrita");
            this.CONDICION_ACADEMICA = (condicion == "R" ? "Regular " : "Irregular ");

            InitializeComponent();
        }

        private void FormBuenaConducta_Load(object sender, EventArgs e)
        {
            // The designer starts the form at opacity 0, so it only becomes visible here, before
            // the timer's work begins.
            this.Opacity = 1;

            // The 20 ms timer lets Load return and the form, with its waiting picture, paint
            // before the blocking queries and dialog in constancia run.
            timerBuenaConducta.Start();
        }

        private void timerBuenaConducta_Tick(object sender, EventArgs e)
        {
            // Stopped first so the tick acts only once; the modal receipt dialog inside constancia
            // pumps messages, and a running timer would tick again meanwhile.
            timerBuenaConducta.Stop();
            // A failed step has already shown its own message, except for an empty receipt number,
            // which closes the form silently.
            if (!constancia())
                this.Close();
        }

        /// <summary>
        /// Runs the steps in order and stops at the first that returns false. The faculty step must
        /// come first because it sets ID_FACULTAD, which the CalculaAlumnoDatosFacultad constructor
        /// receives, and the average can only be read once that object exists. The receipt number
        /// is asked for only after both signers have been resolved.
        /// </summary>
        private bool constancia()
        {
            if (!cargaDatosBase_Facultad())
                return false;

            CAL_ALU_DAT_FAC = new CalculaAlumnoDatosFacultad(CADENA_CONEXION,
                                                            CLAVE_UNICA, CLAVE_CARRERA, CLAVE_PLAN_ESTUDIOS.ToString(),
                                                            CLAVE_AREA_ESPECIALIZACION.ToString(), GENERACION.ToString(),
                                                            CLAVE_ESTATUS, ID_FACULTAD
                                                            );
            if (!CAL_ALU_DAT_FAC.calculaDatosFacultad())
                return false;

            if (!cargaDatosBase_Autoridades())
                return false;

            if (!tomaNoRecibo())
                return false;

            if (!cargaDatos_Alumno())
                return false;

            reporte();
            // The waiting picture sits at the viewer's position and was added to Controls first,
            // which puts it on top; hiding it uncovers the report.
            pictureBoxEspera.Visible = false;

            return true;
        }

        /// <summary>
        /// Always returns true; whatever calculaPromedioGeneral returns goes to the report as the
        /// average without further formatting.
        /// </summary>
        private bool cargaDatos_Alumno()
        {
            PROMEDIO_GENERAL = CAL_ALU_DAT_FAC.calculaPromedioGeneral();

            return true;
        }


        /// <summary>
        /// Appends the integer part in Spanish words in front of the decimals. Traces: "8" becomes
        /// "8.0 (ocho.0)" and "9.5" becomes "9.5 (nueve.5)". "10" gets no ".0" and, having no dot,
        /// is returned as "10". An integer part that is empty, not a number, or outside 0 to 10
        /// leaves the text without words. With more than one dot, only the first two pieces are
        /// used.
        /// </summary>
        private string formateaPromedio(string promedio)
        {
            promedio = promedio.Trim();

            if (!promedio.Contains(".") && promedio != "10") promedio += ".0";

            if (promedio.Contains(".")) // PONER CON LETRAS LOS PROMEDIOS
            {
                string[] pro = promedio.Split('.');
                if (pro[0] != "" && pro[1] != "")
                {
                    Int32 pro_ent = -1;
                    try
                    {
                        pro_ent = Convert.ToInt32(pro[0]);
                    }
                    catch
                    {
                        pro_ent = -1;
                    }

                    if (pro_ent >= 0)
                    {
                        switch (pro_ent)
                        {
                            case 0: promedio = promedio + " (cero." + pro[1] + ")"; break;
                            case 1: promedio = promedio + " (uno." + pro[1] + ")"; break;
                            case 2: promedio = promedio + " (dos." + pro[1] + ")"; break;
                            case 3: promedio = promedio + " (tres." + pro[1] + ")"; break;
                            case 4: promedio = promedio + " (cuatro." + pro[1] + ")"; break;
                            case 5: promedio = promedio + " (cinco." + pro[1] + ")"; break;
                            case 6: promedio = promedio + " (seis." + pro[1] + ")"; break;
                            case 7: promedio = promedio + " (siete." + pro[1] + ")"; break;
                            case 8: promedio = promedio + " (ocho." + pro[1] + ")"; break;
                            case 9: promedio = promedio + " (nueve." + pro[1] + ")"; break;
                            case 10: promedio = promedio + " (diez." + pro[1] + ")"; break;
                            default: break;
                        }
                    }
                }
            }

            return promedio;
        }

        /// <summary>
        /// Reads every row of dbo.Facultad but uses only the first. The date comes from the
        /// database server's clock in style 103, day/month/year, which is the layout
        /// formateaFecha_Larga parses. A failed query also yields no rows, so the user then sees
        /// the query error followed by the no-data message.
        /// </summary>
        private bool cargaDatosBase_Facultad()
        {
            string txt_consulta = " SELECT " +
                                  "    id_dependencia, nombre, clave_facultad, lema_facultad, " +
                                  "    CONVERT(VARCHAR, GETDATE(), 103) AS fecha_actual " +
                                  " FROM " +
                                  "    dbo.Facultad ";

            DataTable consulta_facultad = new DataTable();
            consultaDatos(ref consulta_facultad, txt_consulta);
            if (consulta_facultad.Rows.Count > 0)
            {
                // Hyphens in the dependency id become spaces before the id is passed to
                // CalculaAlumnoDatosFacultad.
                ID_FACULTAD = consulta_facultad.Rows[0]["id_dependencia"].ToString().Trim().ToUpper().Replace('-', ' ');
                NOMBRE_FACULTAD = consulta_facultad.Rows[0]["nombre"].ToString().Trim().ToUpper();
                CLAVE_SEP = consulta_facultad.Rows[0]["clave_facultad"].ToString().Trim().ToUpper();
                LEMA_FACULTAD = consulta_facultad.Rows[0]["lema_facultad"].ToString().Trim().ToUpper();
                FECHA_ACTUAL = formateaFecha_Larga(consulta_facultad.Rows[0]["fecha_actual"].ToString().Trim().ToUpper());
            }
            else
            {
                MessageBox.Show("No se han encontrado datos de la Facultad", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        private string formateaFecha_Larga(string corta)
        {
            string longFecha = "";
            // The text is dd/MM/yyyy whatever the workstation's culture.
            DayOfWeek Dia = System.DateTime.ParseExact(corta, "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture).DayOfWeek;
            if (Dia == System.DayOfWeek.Monday)
                longFecha = "lunes, ";
            else if (Dia == System.DayOfWeek.Tuesday)
                longFecha = "martes, ";
            else if (Dia == System.DayOfWeek.Wednesday)
                longFecha = "miércoles, ";
            else if (Dia == System.DayOfWeek.Thursday)
                longFecha = "jueves, ";
            else if (Dia == System.DayOfWeek.Friday)
                longFecha = "viernes, ";
            else if (Dia == System.DayOfWeek.Saturday)
                longFecha = "sábado, ";
            else if (Dia == System.DayOfWeek.Sunday)
                longFecha = "domingo, ";

            // Index 0 is the day, 1 the month and 2 the year, in the same dd/MM/yyyy order parsed
            // above.
            string[] spl = corta.Split('/');
            longFecha += pasaNumeroEnLetras(spl[0]).ToLower() + " de ";

            // Months are matched as two-digit text; a value outside "01" to "12" adds no month
            // words.
            if (spl[1] == "01")
                longFecha += "enero del ";
            else if (spl[1] == "02")
                longFecha += "febrero del ";
            else if (spl[1] == "03")
                longFecha += "marzo del ";
            else if (spl[1] == "04")
                longFecha += "abril del ";
            else if (spl[1] == "05")
                longFecha += "mayo del ";
            else if (spl[1] == "06")
                longFecha += "junio del ";
            else if (spl[1] == "07")
                longFecha += "julio del ";
            else if (spl[1] == "08")
                longFecha += "agosto del ";
            else if (spl[1] == "09")
                longFecha += "septiembre del ";
            else if (spl[1] == "10")
                longFecha += "octubre del ";
            else if (spl[1] == "11")
                longFecha += "noviembre del ";
            else if (spl[1] == "12")
                longFecha += "diciembre del ";

            longFecha += pasaNumeroEnLetras(spl[2]).ToLower();

            return longFecha;
        }

        public string pasaNumeroEnLetras(string num)
        {
            string retorno;
            string decimales = "";
            long entero;
            Int32 entDecimal;

            double n;

            try
            {
                n = Convert.ToDouble(num);
            }
            catch
            {
                return "";
            }

            entero = Convert.ToInt64(Math.Truncate(n));
            // Math.Round keeps two decimals and Convert.ToInt32 then rounds to a whole number, so
            // 3.456 yields 45.6 and then 46.
            entDecimal = Convert.ToInt32(Math.Round((n - entero) * 100, 2));

            if (entDecimal > 0)
            {
                decimales = " CON " + entDecimal.ToString() + "/100";
            }

            retorno = convierteNumeroEnteroALetras(Convert.ToDouble(entero)) + decimales;

            // convierteNumeroEnteroALetras writes these words without accents. Only the first word
            // of this chain found in the text is corrected, though Replace fixes every occurrence
            // of that word.
            if (retorno.Contains("DIECISEIS"))
                retorno = retorno.Replace("DIECISEIS", "DIECISÉIS");
            else if (retorno.Contains("VEINTIDOS"))
                retorno = retorno.Replace("VEINTIDOS", "VEINTIDÓS");
            else if (retorno.Contains("VEINTITRES"))
                retorno = retorno.Replace("VEINTITRES", "VEINTITRÉS");
            else if (retorno.Contains("VEINTISEIS"))
                retorno = retorno.Replace("VEINTISEIS", "VEINTISÉIS");


            return retorno;
        }

        /// <summary>
        /// Builds the words recursively by range. A value with its own word gets it directly;
        /// otherwise a prefix or the higher part is joined to the words of the remainder. Traces:
        /// 17 is "DIECI" + "SIETE", and 45 is "CUARENTA" + " Y " + "CINCO". 345 is "TRESCIENTOS" +
        /// " " + "CUARENTA Y CINCO", and 2500 is "DOS" + " MIL" + " " + "QUINIENTOS".
        /// </summary>
        private string convierteNumeroEnteroALetras(double value)
        {
            string leyendaParteAlta = "";

            // Any fraction is dropped, so every comparison below works on a whole number.
            value = Math.Truncate(value);

            if (value == 0)
                leyendaParteAlta = "CERO";
            else if (value == 1)
                leyendaParteAlta = "UNO";
            else if (value == 2)
                leyendaParteAlta = "DOS";
            else if (value == 3)
                leyendaParteAlta = "TRES";
            else if (value == 4)
                leyendaParteAlta = "CUATRO";
            else if (value == 5)
                leyendaParteAlta = "CINCO";
            else if (value == 6)
                leyendaParteAlta = "SEIS";
            else if (value == 7)
                leyendaParteAlta = "SIETE";
            else if (value == 8)
                leyendaParteAlta = "OCHO";
            else if (value == 9)
                leyendaParteAlta = "NUEVE";
            else if (value == 10)
                leyendaParteAlta = "DIEZ";
            else if (value == 11)
                leyendaParteAlta = "ONCE";
            else if (value == 12)
                leyendaParteAlta = "DOCE";
            else if (value == 13)
                leyendaParteAlta = "TRECE";
            else if (value == 14)
                leyendaParteAlta = "CATORCE";
            else if (value == 15)
                leyendaParteAlta = "QUINCE";
            else if (value < 20)
                leyendaParteAlta = "DIECI" + convierteNumeroEnteroALetras(value - 10);
            else if (value == 20)
                leyendaParteAlta = "VEINTE";
            else if (value < 30)
                leyendaParteAlta = "VEINTI" + convierteNumeroEnteroALetras(value - 20);
            else if (value == 30)
                leyendaParteAlta = "TREINTA";
            else if (value == 40)
                leyendaParteAlta = "CUARENTA";
            else if (value == 50)
                leyendaParteAlta = "CINCUENTA";
            else if (value == 60)
                leyendaParteAlta = "SESENTA";
            else if (value == 70)
                leyendaParteAlta = "SETENTA";
            else if (value == 80)
                leyendaParteAlta = "OCHENTA";
            else if (value == 90)
                leyendaParteAlta = "NOVENTA";
            else if (value < 100)
                leyendaParteAlta = convierteNumeroEnteroALetras(Math.Truncate(value / 10) * 10) + " Y " + convierteNumeroEnteroALetras(value % 10);
            else if (value == 100)
                leyendaParteAlta = "CIEN";
            else if (value < 200)
                leyendaParteAlta = "CIENTO " + convierteNumeroEnteroALetras(value - 100);
            else if ((value == 200) || (value == 300) || (value == 400) || (value == 600) || (value == 800))
                leyendaParteAlta = convierteNumeroEnteroALetras(Math.Truncate(value / 100)) + "CIENTOS";
            else if (value == 500)
                leyendaParteAlta = "QUINIENTOS";
            else if (value == 700)
                leyendaParteAlta = "SETECIENTOS";
            else if (value == 900)
                leyendaParteAlta = "NOVECIENTOS";
            else if (value < 1000)
                leyendaParteAlta = convierteNumeroEnteroALetras(Math.Truncate(value / 100) * 100) + " " + convierteNumeroEnteroALetras(value % 100);
            else if (value == 1000)
                leyendaParteAlta = "MIL";
            else if (value < 2000)
                leyendaParteAlta = "MIL " + convierteNumeroEnteroALetras(value % 1000);
            else if (value < 1000000)
            {
                // From 2000 up to 999999, the thousands count is converted on its own and followed
                // by " MIL". The remainder is appended only when it is not zero, so 3000 gives
                // "TRES MIL" with nothing after.
                leyendaParteAlta = convierteNumeroEnteroALetras(Math.Truncate(value / 1000)) + " MIL";
                if ((value % 1000) > 0)
                    leyendaParteAlta = leyendaParteAlta + " " + convierteNumeroEnteroALetras(value % 1000);
            }
            else if (value == 1000000)
                leyendaParteAlta = "UN MILLON";
            else if (value < 2000000)
                leyendaParteAlta = "UN MILLON " + convierteNumeroEnteroALetras(value % 1000000);
            else if (value < 1000000000000)
            {
                // The millions count is converted by the same recursion, so 5000000 gives "CINCO"
                // plus " MILLONES " and stops because the remainder is zero.
                leyendaParteAlta = convierteNumeroEnteroALetras(Math.Truncate(value / 1000000)) + " MILLONES ";
                if ((value - Math.Truncate(value / 1000000) * 1000000) > 0)
                    leyendaParteAlta = leyendaParteAlta + " " + convierteNumeroEnteroALetras(value - Math.Truncate(value / 1000000) * 1000000);
            }
            else if (value == 1000000000000)
                leyendaParteAlta = "UN BILLON";
            else if (value < 2000000000000)
                leyendaParteAlta = "UN BILLON " + convierteNumeroEnteroALetras(value - Math.Truncate(value / 1000000000000) * 1000000000000);
            else
            {
                // Above the last range, the count of 1000000000000 units is converted recursively,
                // and the remainder is appended when it is not zero.
                leyendaParteAlta = convierteNumeroEnteroALetras(Math.Truncate(value / 1000000000000)) + " BILLONES";
                if ((value - Math.Truncate(value / 1000000000000) * 1000000000000) > 0)
                    leyendaParteAlta = leyendaParteAlta + " " + convierteNumeroEnteroALetras(value - Math.Truncate(value / 1000000000000) * 1000000000000);
            }
            return leyendaParteAlta;
        }

        /// <summary>
        /// Shows the receipt dialog modally, reads its NUMERO_RECIBO once the dialog closes, and
        /// disposes it right after. A number that is empty after trimming returns false, which
        /// stops constancia and closes the form without a message.
        /// </summary>
        private bool tomaNoRecibo()
        {
            FormNoRecibo FNR = new FormNoRecibo();
            FNR.ShowDialog();
            NO_RECIBO = FNR.NUMERO_RECIBO.Trim();
            FNR.Dispose();
            FNR = null;

            if (NO_RECIBO != "")
                return true;

            return false;
        }

        /// <summary>
        /// Loads the report file, chooses which signature section prints, and sets each parameter
        /// from the fields filled by the earlier steps. The parameter names have to exist in the
        /// .rpt file.
        /// </summary>
        private void reporte()
        {
            CrystalDecisions.CrystalReports.Engine.ReportDocument cryRpt = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
            // The engine's job for this document is released when the form closes.
            FormClosed += (emisor, args) => { cryRpt.Close(); cryRpt.Dispose(); };

            // The .rpt file is looked up beside the executable, whatever the working directory.
            cryRpt.Load(Application.StartupPath + "\\Constancia_BuenaConducta.rpt");
            CrystalDbCambio.ApplyLogonFromConnectionString(cryRpt, CADENA_CONEXION, "dbo", true);

            // CARGO_AUTORIDAD2 loses its initial single space only when a second signer was
            // loaded. With a second signer DetailSection4 is hidden, otherwise DetailSection3 is,
            // so only one of the two prints.
            if (CARGO_AUTORIDAD2 != " ")
                cryRpt.ReportDefinition.Sections["DetailSection4"].SectionFormat.EnableSuppress = true;
            else
                cryRpt.ReportDefinition.Sections["DetailSection3"].SectionFormat.EnableSuppress = true;         

            cryRpt.SetParameterValue("@CARGO_AUTORIDAD1", CARGO_AUTORIDAD1);
            // The first signer's name is sent in upper case, which overrides the title case built
            // in cargaDatosBase_Autoridades. NOMBRE_AUTORIDAD2 keeps that title case, and its
            // cargo is upper-cased instead.
            cryRpt.SetParameterValue("@NOMBRE_AUTORIDAD1", NOMBRE_AUTORIDAD1.ToUpper());
            cryRpt.SetParameterValue("@GENERO_EL_QUE_SUSCRIBE", GENERO_EL_QUE_SUSCRIBE);

            cryRpt.SetParameterValue("@CARGO_AUTORIDAD2", CARGO_AUTORIDAD2.ToUpper());
            cryRpt.SetParameterValue("@NOMBRE_AUTORIDAD2", NOMBRE_AUTORIDAD2);

            cryRpt.SetParameterValue("@NOMBRE_FACULTAD", NOMBRE_FACULTAD);
            cryRpt.SetParameterValue("@CLAVE_SEP", CLAVE_SEP);

            cryRpt.SetParameterValue("@GENERO_ESTATUS_ADMIN", GENERO_ESTATUS_ADMIN);

            cryRpt.SetParameterValue("@GENERO_EL_SENOR", GENERO_EL_SENOR);
            cryRpt.SetParameterValue("@NOMBRE_ALUMNO", NOMBRE_ALUMNO);
            cryRpt.SetParameterValue("@NOMBRE_CARRERA", NOMBRE_CARRERA);
            cryRpt.SetParameterValue("@GENERO_ALUMNO", GENERO_ALUMNO);
            cryRpt.SetParameterValue("@CONDICION_ACADEMICA", CONDICION_ACADEMICA);
            cryRpt.SetParameterValue("@PROMEDIO_GENERAL", PROMEDIO_GENERAL);

            cryRpt.SetParameterValue("@FECHA_ACTUAL", FECHA_ACTUAL);
            cryRpt.SetParameterValue("@LEMA_FACULTAD", LEMA_FACULTAD);

            cryRpt.SetParameterValue("@NO_RECIBO", NO_RECIBO);
            cryRpt.SetParameterValue("@LEMA_SEMESTRE", LEMA_SEMESTRE);
 
            // Assigning ReportSource makes the viewer render the report; the zoom is set after
            // that.
            crystalReportViewerBuenaConducta.ReportSource = cryRpt;
            this.crystalReportViewerBuenaConducta.Zoom(100);
        }

        /// <summary>
        /// Any exception is shown and leaves an empty table, which callers read as no rows. The
        /// parameter is ref because the catch replaces the table.
        /// </summary>
        private void consultaDatos(ref DataTable consulta, string txt_consulta, params SqlParameter[] parametros)
        {
            try
            {
                // Built from the connection string, the adapter opens and closes its own
                // connection around Fill.
                SqlDataAdapter adaptador = new SqlDataAdapter(txt_consulta, CADENA_CONEXION);
                // params always supplies an array, which is empty when no parameters are passed,
                // so this check only guards an explicit null.
                if (parametros != null)
                    adaptador.SelectCommand.Parameters.AddRange(parametros);
                // Fill adds columns and rows to the caller's table; on success, that same table
                // object is kept.
                adaptador.Fill(consulta);
            }
            catch (Exception ex)
            {
                MessageBox.Show("No se ha podido consultar la base de datos\r\n\r\n" + ex.Message, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                consulta = new DataTable();
                return;
            }
        }

        /// <summary>
        /// Resolves two signing roles through Autoridades, then one query loads every person who
        /// holds either role today. The first role is required, while the second is used only when
        /// its id is not "0". Each signer's role name, gendered wording and display name are stored
        /// in fields for reporte.
        /// </summary>
        private bool cargaDatosBase_Autoridades()
        {
            // CONSTANCIA DE BUENA CONDUCTA FIRMA: (   9) DIRECTOR, (   0) NINGUNO (CERO)
            Autoridades AUT = new Autoridades(CADENA_CONEXION, CLAVE_UNICA.ToString(), CLAVE_CARRERA, CLAVE_PLAN_ESTUDIOS.ToString(), GENERACION.ToString(), CARRERA_ACTIVA.ToString());
            // Both ids are sent as SQL parameters and are also pasted as text into the DataTable
            // filters below.
            string id_director = AUT.obtenAutoridadQueFirma(ID_CONSTANCIA, "1", "9");
            string id_ninguno = AUT.obtenAutoridadQueFirma(ID_CONSTANCIA, "2", "0");

            // Dates are compared as style-111 text, year/month/day, whose fixed width makes text
            // order match date order. Times of day are dropped, so an assignment counts from its
            // start day through its end day inclusive.
            string txt_consulta = " SELECT " +
                                  "    dbo.AutoridadesCargos.id_autoridad_cargo, dbo.AutoridadesCargos.nombre_autoridad_cargo, dbo.AutoridadesXCargos.rpe_profesor, " +
                                  "    dbo.Profesores.nombre + ' ' + dbo.Profesores.apellido_paterno + ' ' + dbo.Profesores.apellido_materno AS nombre, dbo.Profesores.abreviatura, " +
                                  "    dbo.Profesores.sexo " +
                                  " FROM " +
                                  "    dbo.AutoridadesXCargos INNER JOIN " +
                                  "    dbo.AutoridadesCargos ON dbo.AutoridadesXCargos.id_autoridad_cargo = dbo.AutoridadesCargos.id_autoridad_cargo INNER JOIN " +
                                  "    dbo.Profesores ON dbo.AutoridadesXCargos.rpe_profesor = dbo.Profesores.rpe_profesor " +
                                  " WHERE " +
                                  "    (CONVERT(VARCHAR, dbo.AutoridadesXCargos.fecha_inicio, 111) <= CONVERT(VARCHAR, GETDATE(), 111)) AND " +
                                  "    (CONVERT(VARCHAR, dbo.AutoridadesXCargos.fecha_termino, 111) >= CONVERT(VARCHAR, GETDATE(), 111)) AND " +
                                  "    (dbo.AutoridadesCargos.id_autoridad_cargo = @id_director OR " +
                                  "     dbo.AutoridadesCargos.id_autoridad_cargo = @id_ninguno) ";

            DataTable consulta = new DataTable();
            consultaDatos(ref consulta, txt_consulta,
                          new SqlParameter("@id_director", id_director),
                          new SqlParameter("@id_ninguno", id_ninguno));

            // A failed query leaves a table with no columns, and Select on an unknown column would
            // throw, so that case becomes an empty match. When several people hold the role in the
            // date range, the first row returned is used; the query has no ORDER BY.
            DataRow[] dr_AUT = consulta.Columns.Contains("id_autoridad_cargo") ? consulta.Select("id_autoridad_cargo = " + id_director + " ") : new DataRow[0];
            // The role name is looked up only to word the message; if that lookup finds nothing,
            // the id is shown instead.
            if (dr_AUT.Length <= 0)
            {
                DataTable cargo = new DataTable();
                consultaDatos(ref cargo, "SELECT nombre_autoridad_cargo FROM dbo.AutoridadesCargos WHERE(id_autoridad_cargo = @id_autoridad_cargo)",
                              new SqlParameter("@id_autoridad_cargo", id_director));
                MessageBox.Show("No se encontró la información del " + (cargo.Rows.Count > 0 ? cargo.Rows[0]["nombre_autoridad_cargo"].ToString() : "cargo " + id_director) + ".", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            CARGO_AUTORIDAD1 = dr_AUT[0]["nombre_autoridad_cargo"].ToString().Trim().ToUpper();
            // For this signer only SECRETARIO is made feminine, while the second signer gets a
            // longer list.
            if (dr_AUT[0]["sexo"].ToString().ToUpper() == "F")
            {
                CARGO_AUTORIDAD1 = CARGO_AUTORIDAD1.Replace("SECRETARIO", "SECRETARIA");
                GENERO_EL_QUE_SUSCRIBE = "LA QUE SUSCRIBE";
            }
            else
                GENERO_EL_QUE_SUSCRIBE = "EL QUE SUSCRIBE";
            NOMBRE_AUTORIDAD1 = dr_AUT[0]["nombre"].ToString().Trim().ToUpper();
            string abreviatura1 = dr_AUT[0]["abreviatura"].ToString().Trim().ToUpper();
            if (abreviatura1 != "")
                NOMBRE_AUTORIDAD1 = abreviatura1 + " " + NOMBRE_AUTORIDAD1;
            // ToTitleCase leaves words that are entirely upper case unchanged, so the name is
            // lowered first; an abbreviation such as "ING." ends up as "Ing.".
            System.Globalization.CultureInfo CultureInfo1 = Thread.CurrentThread.CurrentCulture;
            TextInfo TextInfo1 = CultureInfo1.TextInfo;
            NOMBRE_AUTORIDAD1 = NOMBRE_AUTORIDAD1.ToLower();
            NOMBRE_AUTORIDAD1 = TextInfo1.ToTitleCase(NOMBRE_AUTORIDAD1);

            // With an id of "0", this block is skipped and CARGO_AUTORIDAD2 keeps its single
            // space, which is what reporte checks.
            if (id_ninguno != "0")
            {
                DataRow[] dr_AUT2 = consulta.Select("id_autoridad_cargo = " + id_ninguno);
                if (dr_AUT2.Length <= 0)
                {
                    DataTable cargo2 = new DataTable();
                    consultaDatos(ref cargo2, "SELECT nombre_autoridad_cargo FROM dbo.AutoridadesCargos WHERE(id_autoridad_cargo = @id_autoridad_cargo)",
                                  new SqlParameter("@id_autoridad_cargo", id_ninguno));
                    MessageBox.Show("No se encontró la información del " + (cargo2.Rows.Count > 0 ? cargo2.Rows[0]["nombre_autoridad_cargo"].ToString() : "cargo " + id_ninguno) + ".", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                CARGO_AUTORIDAD2 = dr_AUT2[0]["nombre_autoridad_cargo"].ToString().Trim().ToUpper();
                // Each Replace matches substrings, so any role name that contains one of these
                // words is changed too.
                if (dr_AUT2[0]["sexo"].ToString().ToUpper() == "F")
                    CARGO_AUTORIDAD2 = CARGO_AUTORIDAD2
                        .Replace("SECRETARIO", "SECRETARIA")
                        .Replace("JEFE", "JEFA")
                        .Replace("DIRECTOR", "DIRECTORA")
                        .Replace("COORDINADOR", "COORDINADORA")
                        .Replace("ADMINISTRADOR", "ADMINISTRADORA");
                NOMBRE_AUTORIDAD2 = dr_AUT2[0]["nombre"].ToString().Trim().ToUpper();
                string abreviatura2 = dr_AUT2[0]["abreviatura"].ToString().Trim().ToUpper();
                if (abreviatura2 != "")
                    NOMBRE_AUTORIDAD2 = abreviatura2 + " " + NOMBRE_AUTORIDAD2;
                System.Globalization.CultureInfo CultureInfo2 = Thread.CurrentThread.CurrentCulture;
                TextInfo TextInfo2 = CultureInfo2.TextInfo;
                NOMBRE_AUTORIDAD2 = NOMBRE_AUTORIDAD2.ToLower();
                NOMBRE_AUTORIDAD2 = TextInfo2.ToTitleCase(NOMBRE_AUTORIDAD2);
            }

            return true;
        }

        /// <summary>
        /// Clicking the title would give it focus, so focus is moved to the viewer instead.
        /// </summary>
        private void textBoxTUTULO_Enter(object sender, EventArgs e)
        {
            this.crystalReportViewerBuenaConducta.Focus();
        }
    }
}
