/*
 * Builds a student certificate and shows it in a Crystal Reports viewer once the form is on
 * screen. The constructor only stores its arguments in PARAMETROS and creates the two facades.
 * Load makes the form visible and starts a timer, and its first tick runs constancia. constancia
 * sets the current and previous school cycles, has the faculty data computed and loads the signing
 * official. cargaDatosReporte then fills the R_ fields from queries, the facades and a dialog, and
 * reporte passes those fields to the .rpt as parameters and hides the sections the flags leave
 * out. Exceptions that escape constancia are shown and close the form.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Windows.Forms;
using Calcular_Ciclo_Periodo;
using CalcularAlumnosDatosFacultad;
using System.DirectoryServices;
using System.Security.Principal;
using System.Globalization;

namespace Constancias_SIAE
{
    public partial class FormEspecialesBasica : Form
    {
        #region Variables
        /// <summary>
        /// Created in the constructor from the connection string. Used to build the current cycle
        /// from a CiclosEscolares row and to fetch the current and previous cycles for a given
        /// date.
        /// </summary>
        CiclosEscolaresFacade _ciclosEscolaresFacade;
        /// <summary>
        /// Created with the connection string and the dependency id. It computes the faculty data
        /// before the authorities load, and it computes the previous-year average for the first
        /// average phrase.
        /// </summary>
        CalcularFacade _calcularFacade;
        /// <summary>
        /// Null until calculaCiclosEscolares runs. Every later query on cycle and period, and the
        /// service and cycle phrases, read it.
        /// </summary>
        CicloEscolar _cicloEscolarActual;
        /// <summary>
        /// Set next to the current cycle. It is read only for the previous-year average.
        /// </summary>
        CicloEscolar _cicloEscolarAnterior;

        /// <summary>
        /// Holds every constructor input. The B_ flags choose which paragraphs are computed in
        /// cargaDatosReporte and which report sections reporte suppresses. It is a mutable struct
        /// held in a field, so the assignments in the constructor change the field itself.
        /// </summary>
        struct Parametros
        {
            public string CADENA_CONEXION;
            public long CLAVE_UNICA;
            public string CLAVE_CARRERA;
            public decimal CLAVE_PLAN_ESTUDIOS;
            public decimal CLAVE_AREA_ESPECIALIZACION;
            public int GENERACION;
            public decimal CARRERA_ACTIVA;
            public string SEXO;
            public string NOMBRE_ALUMNO;
            public string CLAVE_ESTADO_ACTUAL;
            public string CONDICION;
            public string NOMBRE_CARRERA;
            public string ID_DEPENDENCIA;
            public string NOMBRE_FACULTAD;

            public bool B_EX_ALUMNO;
            public bool B_FOTOGRAFIA;
            public bool B_FECHA_DE_INGRESO_A_LA_FACLTAD;
            public bool B_CONDICION_ACADEMICA;
            public bool B_PROMEDIO_ANO_ANTERIOR;
            public bool B_PROMEDIO_ACUMULADO;
            public bool B_PROMEDIO_GENERAL;
            public bool B_LUGAR_POR_GENERACION;
            public bool B_HORARIO;
            public bool B_PERIODOS_VACACIONALES;
            public bool B_DURACION_DEL_PLAN_CURRICULAR;
        }
        /// <summary>
        /// Filled field by field in the constructor and only read afterwards.
        /// </summary>
        Parametros PARAMETROS = new Parametros();

        /// <summary>
        /// Passed as the first argument to obtenAutoridadQueFirma, which decides which office signs
        /// this certificate.
        /// </summary>
        string ID_CONSTANCIA = "19";
        #endregion

        #region Propiedades Globales
        /// <summary>
        /// Set by calculaCiclosEscolares to a phrase such as "inició el 15 de Agosto del 2023 y
        /// termina el 15 de Enero del 2024". Only R_FECHAS_CICLO_ESCOLAR uses it.
        /// </summary>
        string C_FECHAS_PERIODO = "";
        /// <summary>
        /// Indexed as [day, slot]: day 0 to 5 maps to letters A to F, and slot j covers the hour
        /// starting at j + 7, so 07:00 through 21:00.
        /// </summary>
        bool[,] G_HORARIO_ALUMNO = new bool[6, 15];
        /// <summary>
        /// Indexed the other way round, as [start slot, day]. A cell holds the block's end hour,
        /// for example 9 for a block ending at 09:00, and 0 means no block starts there.
        /// armarDescripcion clears cells as it reads them.
        /// </summary>
        int[,] G_TABLA_SALIDAS = new int[15, 6];
        #endregion

        #region Propiedades Reporte
        // CARGOS AUTORIDADES
        string R_EL_AUTORIDAD = "";
        /// <summary>
        /// Set together with R_EL_AUTORIDAD and R_NOMBRE_AUTORIDAD only by cargaAutoridades, and
        /// only when a current holder is found.
        /// </summary>
        string R_CARGO_AUTORIDAD = "";
        string R_NOMBRE_AUTORIDAD = "";

        // DATOS ALUMNO
        string R_HORARIO_ALUMNO = "";
        /// <summary>
        /// Gendered article chosen from SEXO. Any value other than "F" gives the masculine form,
        /// and the same holds for the other gendered fields.
        /// </summary>
        string R_EL_ALUMNO = "";
        string R_ALUMNO = "";
        /// <summary>
        /// Empty unless a photo is requested. reporte also switches header sections on the same
        /// flag.
        /// </summary>
        string R_FOTO_CALCE = "";
        /// <summary>
        /// Main verb phrase of the certificate. It differs for ex-students, for the entry-date
        /// wording, and for students found in social service or internship subjects.
        /// </summary>
        string R_ESTA_INSCRITO = "";
        string R_REGULAR = "";
        /// <summary>
        /// Built from semestre_actual read as a year number, for example " el TERCERO AÑO de".
        /// </summary>
        string R_ANO_CURSANDO = "";
        string R_EN = "";
        string R_DESCRIPCION_SERVICIO_SOCIAL = "";
        /// <summary>
        /// Empty for ex-students and for social service students.
        /// </summary>
        string R_FECHAS_CICLO_ESCOLAR = "";
        /// <summary>
        /// Filled only for ex-students who have at least one S1 or S2 enrollment.
        /// </summary>
        string R_DURANTE = "";

        /// <summary>
        /// The five average fields stay empty unless their flags and the priority in
        /// cargaDatosReporte select them. Empty fields are still passed to the report.
        /// </summary>
        string R_PROMEDIO1 = "";
        string R_PROMEDIO2 = "";
        string R_PROMEDIO3 = "";
        string R_PROMEDIO4 = "";
        string R_PROMEDIO5 = "";

        /// <summary>
        /// Set only when the vacation flag is on. A row with a date the formatter cannot split
        /// leaves its field empty.
        /// </summary>
        string R_VACACIONES1 = "";
        string R_VACACIONES2 = "";
        string R_VACACIONES3 = "";

        string R_DURACION_PLAN = "";

        // DE LA FACULTAD
        string R_LEMA = "";

        string R_DEL_INTERESADO = "";
        string R_AL_MISMO = "";

        /// <summary>
        /// Holds the server date as "yyyy/MM/dd" after calculaCiclosEscolares. cargaDatosReporte
        /// overwrites it with the date in words before reporte reads it.
        /// </summary>
        string R_FECHA_ACTUAL = "";
        /// <summary>
        /// Comes from the FormQuienElaboro dialog. When the dialog returns nothing, the directory
        /// name of the Windows user is used.
        /// </summary>
        string R_ELABORO = "";
        #endregion

        /// <summary>
        /// Does no database work. It stores the arguments and builds the facades before
        /// InitializeComponent. Everything else waits for the timer, so the form can appear with
        /// its wait image first.
        /// </summary>
        public FormEspecialesBasica(string cadena_conexion, long clave_unica,
                                    string clave_carrera, decimal clave_plan_estudios, decimal clave_area_especializacion,
                                    int generacion, decimal carrera_activa, short clave_estatus, string sexo, string nombre_alumno,
                                    string clave_estado_actual, string condicion, string nombre_carrera, string id_dependencia, string nombre_facultad,
                                    bool ex_alumno, bool Fotografia, bool Fecha_de_Ingreso_a_la_Facultad, bool Condicion_Academica,
                                    bool Promedio_Ano_Anterior, bool Promedio_Acumulado, bool Promedio_General, bool Lugar_por_Generacion,
                                    bool Horario, bool Periodos_Vacacionales, bool Duracion_del_Plan_Curricular)
        {
            // PARAMETROS
            PARAMETROS.CADENA_CONEXION = cadena_conexion;
            PARAMETROS.CLAVE_UNICA = clave_unica;
            PARAMETROS.CLAVE_CARRERA = clave_carrera;
            PARAMETROS.CLAVE_PLAN_ESTUDIOS = clave_plan_estudios;
            PARAMETROS.CLAVE_AREA_ESPECIALIZACION = clave_area_especializacion;
            PARAMETROS.GENERACION = generacion;
            PARAMETROS.CARRERA_ACTIVA = carrera_activa;
            PARAMETROS.SEXO = sexo;
            PARAMETROS.NOMBRE_ALUMNO = nombre_alumno;
            PARAMETROS.CLAVE_ESTADO_ACTUAL = clave_estado_actual;
            PARAMETROS.CONDICION = condicion;
            // The phrase is prepended here because @CARRERA receives this field as it stands.
            PARAMETROS.NOMBRE_CARRERA = " la carrera de " + nombre_carrera;
            PARAMETROS.ID_DEPENDENCIA = id_dependencia;
            PARAMETROS.NOMBRE_FACULTAD = nombre_facultad;

            PARAMETROS.B_EX_ALUMNO = ex_alumno;
            PARAMETROS.B_FOTOGRAFIA = Fotografia;
            PARAMETROS.B_FECHA_DE_INGRESO_A_LA_FACLTAD = Fecha_de_Ingreso_a_la_Facultad;
            PARAMETROS.B_CONDICION_ACADEMICA = Condicion_Academica;
            PARAMETROS.B_PROMEDIO_ANO_ANTERIOR = Promedio_Ano_Anterior;
            PARAMETROS.B_PROMEDIO_ACUMULADO = Promedio_Acumulado;
            PARAMETROS.B_PROMEDIO_GENERAL = Promedio_General;
            PARAMETROS.B_LUGAR_POR_GENERACION = Lugar_por_Generacion;
            PARAMETROS.B_HORARIO = Horario;
            PARAMETROS.B_PERIODOS_VACACIONALES = Periodos_Vacacionales;
            PARAMETROS.B_DURACION_DEL_PLAN_CURRICULAR = Duracion_del_Plan_Curricular;

            // Both facades exist before Load fires, so constancia can use them on the first tick.
            _ciclosEscolaresFacade = new CiclosEscolaresFacade(cadena_conexion);
            _calcularFacade = new CalcularFacade(cadena_conexion, id_dependencia);
            InitializeComponent();
        }

        /// <summary>
        /// The designer leaves the form at Opacity 0. It becomes visible here, and the 20 ms timer
        /// defers the heavy work until after the first paint.
        /// </summary>
        private void FormEspecialesBasica_Load(object sender, EventArgs e)
        {
            Opacity = 1;
            timerEspBasica.Start();
        }

        private void timerEspBasica_Tick(object sender, EventArgs e)
        {
            // Stopped before anything else. The modal message boxes and the dialog inside
            // constancia pump messages, and a running timer would start constancia again.
            timerEspBasica.Stop();
            try
            {
                // A false result means cargaAutoridades already showed why. The form closes with
                // no report.
                if (!constancia())
                    Close();
            }
            catch (Exception ex)
            {
                // Any exception is shown and closes the form, including one from indexing Rows[0]
                // of an empty result.
                MessageBox.Show("No se ha podido generar la constancia\r\n\r\n" + ex.Message, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Close();
            }
        }

        /// <summary>
        /// calculaCiclosEscolares must run first, because later steps, the faculty data among them,
        /// use the current cycle and R_FECHA_ACTUAL it sets. The report is built only when a signing official is found.
        /// </summary>
        private bool constancia()
        {
           
            // Also sets R_FECHA_ACTUAL and C_FECHAS_PERIODO, which cargaDatosReporte formats
            // later.
            calculaCiclosEscolares();

            //calcula datos facultad
            _calcularFacade.CalculaDatosFacultad(
                PARAMETROS.CLAVE_UNICA,
                PARAMETROS.CLAVE_CARRERA,
                (short)PARAMETROS.CLAVE_PLAN_ESTUDIOS,
                (short)PARAMETROS.GENERACION,
                (short)PARAMETROS.CLAVE_AREA_ESPECIALIZACION,
                _cicloEscolarActual);

            // No report is built when no current holder of the signing office exists.
            if (!cargaAutoridades())
                return false;
            else
            {
                // Runs only after the authority fields are set, because reporte passes all the R_
                // fields together.
                cargaDatosReporte();
                reporte();
                // The picture box was added to Controls before the viewer at the same place and
                // size, so it sits on top. Hiding it reveals the loaded report.
                pictureBoxEspera.Visible = false;
                return true;
            }
        }

        /// <summary>
        /// Reads PARAMETROS, the cycle fields, C_FECHAS_PERIODO and the raw R_FECHA_ACTUAL, and
        /// writes almost every R_ field. Missing rows in AlumnosDatosFacultad or Facultad throw
        /// through Rows[0] up to the tick handler. It also blocks on the FormQuienElaboro dialog.
        /// </summary>
        private void cargaDatosReporte()
        {       
			//DATOS DEL ALUMNO
            R_EL_ALUMNO =  PARAMETROS.SEXO == "F" ? "la" : "el";
            R_ALUMNO = PARAMETROS.SEXO == "F" ? "alumna" : "alumno";
            // With the flag on, the phrase is inserted right after the student's name in the
            // report text.
            R_FOTO_CALCE = PARAMETROS.B_FOTOGRAFIA ? ", cuya fotografía aparece al calce," : "";

            // Despite its name, it ends as "", "S" for social service or "I" for internship. It is
            // only set when neither the ex-student flag nor the entry-date flag applies, and later
            // it decides R_EN, R_DESCRIPCION_SERVICIO_SOCIAL and whether the cycle dates appear.
            string txt_autoridad = "";

            // The ex-student flag wins over the entry-date flag, and both skip the social service
            // lookup.
            if (PARAMETROS.B_EX_ALUMNO)
                R_ESTA_INSCRITO = " cursó";
            else
                if (PARAMETROS.B_FECHA_DE_INGRESO_A_LA_FACLTAD)
                {
                    // For GENERACION 2019 and SEXO "M" the phrase becomes " ingresó a esta
                    // Facultad en Agosto de 2019 actualmente está inscrito y cursa".
                    R_ESTA_INSCRITO = " ingresó a esta Facultad en Agosto de " + PARAMETROS.GENERACION.ToString();
                    R_ESTA_INSCRITO += PARAMETROS.SEXO == "F" ? " actualmente está inscrita y cursa" : " actualmente está inscrito y cursa";
                }
                else
                {
                    // AND binds tighter than OR, so each of the two blocks repeats the cycle,
                    // period, state 1 and student conditions. One block matches subject names
                    // containing SERVICIO SOCIAL and the other names containing INTERNADO.
                    string txt_servicio_social = " " +
                        " SELECT " +
                        "   dbo.AlumnosInscripciones.clave_unica, " +
                        "   dbo.AlumnosInscripciones.clave_ciclo_escolar, " +
                        "   dbo.AlumnosInscripciones.periodo, " +
                        "   dbo.AlumnosInscripciones.id_edo_inscripcion, " +
                        "	dbo.Materias.nombre " +
                        " FROM " +
                        "   dbo.AlumnosInscripciones " +
                        "   INNER JOIN " +
                        "	   dbo.Materias ON dbo.AlumnosInscripciones.clave_materia = dbo.Materias.clave_materia " +
                        " WHERE " +
                        "   (dbo.AlumnosInscripciones.clave_ciclo_escolar = @clave_ciclo_escolar) " +
                        "   AND (dbo.AlumnosInscripciones.periodo = @periodo) " +
                        "   AND (dbo.AlumnosInscripciones.id_edo_inscripcion = 1) " +
                        "   AND " +
                        "	  (dbo.Materias.nombre LIKE '%SERVICIO SOCIAL%') " +
										"   AND (dbo.AlumnosInscripciones.clave_unica = @clave_unica) " +
                        " OR " +
                        "   (dbo.AlumnosInscripciones.clave_ciclo_escolar = @clave_ciclo_escolar) " +
                        "   AND (dbo.AlumnosInscripciones.periodo = @periodo) " +
                        "   AND (dbo.AlumnosInscripciones.id_edo_inscripcion = 1) " +
                        "   AND " +
                        "	  (dbo.Materias.nombre LIKE '%INTERNADO%') " +
										"   AND (dbo.AlumnosInscripciones.clave_unica = @clave_unica) ";

                    DataTable materias_servicio_social = new DataTable();
                    consultaDatos(ref materias_servicio_social, txt_servicio_social,
                        new SqlParameter("@clave_ciclo_escolar", _cicloEscolarActual.Ciclo),
                        new SqlParameter("@periodo", _cicloEscolarActual.Periodo),
                        new SqlParameter("@clave_unica", PARAMETROS.CLAVE_UNICA));

                    // With no matching subject the plain enrolled wording is used and
                    // txt_autoridad stays empty.
                    if (materias_servicio_social.Rows.Count == 0)
                        R_ESTA_INSCRITO = PARAMETROS.SEXO == "F" ? " está inscrita y cursa" : " está inscrito y cursa";
                    else
                    {
                        // Each row overwrites the marker, so the last row returned decides between
                        // "I" and "S".
                        for (int i = 0; i < materias_servicio_social.Rows.Count; i++)
                            txt_autoridad = materias_servicio_social.Rows[i]["nombre"].ToString().Contains("INTERNADO") ? "I" : "S";

                        // "I" selects the internship wording and any other marker the social
                        // service wording.
                        R_ESTA_INSCRITO = txt_autoridad.Contains("I") ? " se encuentra realizando su internado Rotatorio de Pregrado (SEXTO AÑO)" : " se encuentra realizando su Servicio Social (SEPTIMO AÑO)";
                    }
                }
                
			// Empty when the flag is off. Otherwise CONDICION "R" gives REGULAR and any other
			// value gives IRREGULAR, for example " como alumna REGULAR" for SEXO "F".
			R_REGULAR = !PARAMETROS.B_CONDICION_ACADEMICA ? "" : PARAMETROS.CONDICION == "R" ? " como " + R_ALUMNO + " REGULAR" : " como " + R_ALUMNO +  " IRREGULAR";

			// One row per student, career, plan and generation supplies the year, the accumulated
			// average and the generation rank for later phrases.
			string txt_datos_obtenidos = " " +
                    " SELECT semestre_actual, promedio, ordenxgeneracion " +
                    " FROM dbo.AlumnosDatosFacultad " +
                    " WHERE(clave_unica = @clave_unica) " +
                    " AND(clave_carrera = @clave_carrera) " +
                    " AND(clave_plan_estudios = @clave_plan_estudios) " +
                    " AND(generacion = @generacion) ";

			DataTable datos_alumno_obtenidos = new DataTable();
			consultaDatos(ref datos_alumno_obtenidos, txt_datos_obtenidos,
                new SqlParameter("@clave_unica", PARAMETROS.CLAVE_UNICA),
                new SqlParameter("@clave_carrera", PARAMETROS.CLAVE_CARRERA),
                new SqlParameter("@clave_plan_estudios", PARAMETROS.CLAVE_PLAN_ESTUDIOS),
                new SqlParameter("@generacion", PARAMETROS.GENERACION));

			// A DBNull or empty value becomes "" here and Convert throws FormatException, which
			// the tick handler reports.
			int semestre_actual = Convert.ToInt32(datos_alumno_obtenidos.Rows[0]["semestre_actual"].ToString());

            // The check only warns and goes on. Zero then gives an empty ordinal, and a negative
            // value throws in numerosOrdinales.
            if(semestre_actual <= 0)
                MessageBox.Show("No se ha podido determinar si el cálculo del SEMESTRE ACTUAL del alumno es correcto. Favor de revisar.", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
     
			R_ANO_CURSANDO = " el " + numerosOrdinales(semestre_actual).ToUpper() + " AÑO de";

			// " EN" is added only when a social service or internship subject was found.
			R_EN = txt_autoridad == "" ? "" : " EN";
			if (txt_autoridad != "" && !txt_autoridad.Contains("I"))
			{
				// For AnioInicio 2023 and AnioFin 2024 this reads "...del 1° de agosto del 2023 al
				// 31 de julio del 2024, Servicio Social en Investigación".
				R_DESCRIPCION_SERVICIO_SOCIAL = " en la promoción del 1° de agosto del " + _cicloEscolarActual.AnioInicio + " al 31 de julio del " + _cicloEscolarActual.AnioFin + ", Servicio Social en Investigación";
			}
			else
				R_DESCRIPCION_SERVICIO_SOCIAL = "";

			// The cycle sentence is dropped for social service students and ex-students.
			// Internship students keep it.
			if (!txt_autoridad.Contains("S") && !PARAMETROS.B_EX_ALUMNO)
			{
                R_FECHAS_CICLO_ESCOLAR = " durante el Ciclo Escolar " + _cicloEscolarActual.Ciclo + "; que " + C_FECHAS_PERIODO;
			}
			else
				R_FECHAS_CICLO_ESCOLAR = "";

			// Ex-students get the span of semesters they were enrolled in, taken from the first
			// and last S1 or S2 rows.
			if (PARAMETROS.B_EX_ALUMNO)
			{
                // GROUP BY collapses the many subjects of one semester into a single row. ORDER BY
                // puts the earliest cycle and period first and the latest last.
                string txt_ex_alumno = " " +
                " SELECT " +
                "      TOP(100) PERCENT clave_ciclo_escolar, periodo " +
                " FROM " +
                "        dbo.AlumnosInscripciones " +
                " WHERE " +
                "       (clave_unica = @clave_unica) " +
                "       AND (cve_carrera = @clave_carrera) " +
                "       AND (cve_plan_estudios = @clave_plan_estudios) " +
                "       AND (generacion = @generacion) " +
                "       AND (id_edo_inscripcion = 1) " +
                " GROUP BY " +
                "    clave_ciclo_escolar, periodo " +
                "  HAVING " +
                "   (periodo = 'S1' or periodo = 'S2') " +
                "  ORDER BY " +
                "    clave_ciclo_escolar, periodo ";

				DataTable ex_alumno = new DataTable();
				consultaDatos(ref ex_alumno, txt_ex_alumno,
                    new SqlParameter("@clave_unica", PARAMETROS.CLAVE_UNICA),
                    new SqlParameter("@clave_carrera", PARAMETROS.CLAVE_CARRERA),
                    new SqlParameter("@clave_plan_estudios", PARAMETROS.CLAVE_PLAN_ESTUDIOS),
                    new SqlParameter("@generacion", PARAMETROS.GENERACION));

				// With no rows, R_DURANTE keeps its empty initial value.
				if (ex_alumno.Rows.Count > 0)
				{
					// Rows (2018-2019, S1) and (2021-2022, S2) give " durante los semestres
					// Agosto-Diciembre 2018 a Enero-Junio 2022".
					if (ex_alumno.Rows.Count == 1)
						R_DURANTE = " durante el semestre " + obtenDescSem(ex_alumno.Rows[0]);
					else
						R_DURANTE = " durante los semestres " + obtenDescSem(ex_alumno.Rows[0]) + " a " + obtenDescSem(ex_alumno.Rows[ex_alumno.Rows.Count - 1]);
				}
			}
			else
				R_DURANTE = "";

            // The generation-rank phrase is built only inside this block, so the rank flag alone
            // produces nothing.
            if (PARAMETROS.B_PROMEDIO_ANO_ANTERIOR || PARAMETROS.B_PROMEDIO_ACUMULADO || PARAMETROS.B_PROMEDIO_GENERAL)
			{
                // Priority: the previous-year average, optionally followed by the accumulated one;
                // else the accumulated one alone; else the general one. The general average never
                // appears together with the other two.
                if (PARAMETROS.B_PROMEDIO_ANO_ANTERIOR)
				{
                    // Computed for _cicloEscolarAnterior. The last argument is passed as false.
                    AlumnoResultPromedio results = _calcularFacade.CalculaPromedioxPeriodo(
                                                    PARAMETROS.CLAVE_UNICA, 
                                                    PARAMETROS.CLAVE_CARRERA,
                                                    (short)PARAMETROS.CLAVE_PLAN_ESTUDIOS, 
                                                    (short)PARAMETROS.GENERACION,
                                                    (short)PARAMETROS.CLAVE_AREA_ESPECIALIZACION,
                                                    _cicloEscolarAnterior, false);

                    // The year is semestre_actual - 1, so 3 gives "SEGUNDO". A result of 8.5
                    // formats as "8.5 (OCHO PUNTO CINCUENTA)".
                    R_PROMEDIO1 = " un promedio del " + numerosOrdinales(semestre_actual - 1).ToUpper() + " AÑO DE " + convierteNumeroALetra(results.PromediosAlumno.Certificado.Resultado.ToString());
					
						if (PARAMETROS.B_PROMEDIO_ACUMULADO)
						{
							// Joins the previous-year phrase to the accumulated one. It stays
							// empty when the accumulated average appears alone.
							R_PROMEDIO2 =  " y";
							// Uses the promedio column read earlier, not a facade result.
							R_PROMEDIO3 = " un PROMEDIO ACUMULADO del PRIMER al " + numerosOrdinales(semestre_actual).ToUpper() + " año de " + convierteNumeroALetra(datos_alumno_obtenidos.Rows[0]["promedio"].ToString());
						}
				}
				else
					if (PARAMETROS.B_PROMEDIO_ACUMULADO)
					{
						R_PROMEDIO3 = " un PROMEDIO ACUMULADO del PRIMER al " + numerosOrdinales(semestre_actual).ToUpper() + " año de " + convierteNumeroALetra(datos_alumno_obtenidos.Rows[0]["promedio"].ToString());
					}
					else
						if (PARAMETROS.B_PROMEDIO_GENERAL)
						{
							R_PROMEDIO4 = " un PROMEDIO GENERAL DE LA CARRERA DE " + convierteNumeroALetra(datos_alumno_obtenidos.Rows[0]["promedio"].ToString());
						}
				
				if(PARAMETROS.B_LUGAR_POR_GENERACION)
				{
					// The generation size is the count of AlumnosCarreras rows for the career and
					// generation.
					string txt_gen_x_carrera = " " +
							" SELECT    COUNT(*) AS N " +
							" FROM      dbo.AlumnosCarreras " +
							" WHERE     (clave_carrera = @clave_carrera) " +
							"           AND (generacion = @generacion) ";

					DataTable gen_x_carrera = new DataTable();
					consultaDatos(ref gen_x_carrera, txt_gen_x_carrera,
                        new SqlParameter("@clave_carrera", PARAMETROS.CLAVE_CARRERA),
                        new SqlParameter("@generacion", PARAMETROS.GENERACION));

					// The column is aliased "N" but read as "n". DataRow finds it because the
					// column lookup falls back to case-insensitive matching. Rank 5 of 120 gives "
					// y ocupa el 5° (QUINTO) lugar de una generación de 120 (CIENTO VEINTE)
					// alumnos".
					R_PROMEDIO5 = " y ocupa el " + datos_alumno_obtenidos.Rows[0]["ordenxgeneracion"] + "° (" + numerosOrdinales(Convert.ToInt32(datos_alumno_obtenidos.Rows[0]["ordenxgeneracion"].ToString())).ToUpper() + ") lugar de una generación de " + convierteNumeroALetra(gen_x_carrera.Rows[0]["n"].ToString()) + " alumnos";
				}
			}

            // Needs _cicloEscolarActual, because the schedule query filters on its cycle and
            // period.
            if (PARAMETROS.B_HORARIO)
                R_HORARIO_ALUMNO = obtenDescripcionHorario();

            if (PARAMETROS.B_PERIODOS_VACACIONALES)
            {
                // Style 103 returns dates as dd/mm/yyyy strings, which is the shape
                // formateaRangoFechas splits on '/'.
                string txt_lapsos_vacaciones = " " +
                    " SELECT " +
                    "    TOP (100) PERCENT clave_ciclo_escolar, periodo, " +
                    "    CONVERT(varchar, inicio_periodo_vacacional, 103) AS int_ini, " +
                    "    CONVERT(varchar, fin_periodo_vacacional, 103) AS int_fin, " +
                    "    CONVERT(varchar, inicio_periodo_vacacional_fin_cursos, 103) AS ini, " +
                    "    CONVERT(varchar, fin_periodo_vacacional_fin_cursos, 103) AS fin " +
                    " FROM " +
                    "      dbo.CiclosEscolares " +
                    " WHERE " +
                    "     (clave_ciclo_escolar = @clave_ciclo_escolar) " +
                            "     AND (periodo = 'S1' OR periodo = 'S2') " +
                    " ORDER BY " +
                    "  periodo ";

                DataTable lapsos_vacaciones = new DataTable();
                consultaDatos(ref lapsos_vacaciones, txt_lapsos_vacaciones,
                    new SqlParameter("@clave_ciclo_escolar", _cicloEscolarActual.Ciclo));

                for (int i = 0; i < lapsos_vacaciones.Rows.Count; i++)
                {
                    // The S1 row gives VACACIONES1 from its end-of-courses vacation. The other row
                    // gives VACACIONES2 from the same columns and VACACIONES3 from the int_
                    // columns. "20/12/2023" to "05/01/2024" becomes "del 20 de Diciembre del 2023
                    // al 05 de Enero del 2024".
                    if (lapsos_vacaciones.Rows[i]["periodo"].ToString() == "S1")
                    {
                        R_VACACIONES1 = formateaRangoFechas(lapsos_vacaciones.Rows[i]["ini"].ToString(), lapsos_vacaciones.Rows[i]["fin"].ToString());
                    }
                    else
                    {
                        R_VACACIONES2 = formateaRangoFechas(lapsos_vacaciones.Rows[i]["ini"].ToString(), lapsos_vacaciones.Rows[i]["fin"].ToString());
                        R_VACACIONES3 = formateaRangoFechas(lapsos_vacaciones.Rows[i]["int_ini"].ToString(), lapsos_vacaciones.Rows[i]["int_fin"].ToString());
                    }
                }
            }

			if (PARAMETROS.B_DURACION_DEL_PLAN_CURRICULAR)
			{
				// Only career "040" gets the shorter plan text, and every other career gets the
				// seven-year text.
				if (PARAMETROS.CLAVE_CARRERA == "040")
				{
					R_DURACION_PLAN = "4 años y 1 semestre de aprendizaje teórico práctico, y 1 semestre de Servicio Social";
				}
				else
				{
					R_DURACION_PLAN = "7 (siete) años distribuidos como sigue: 5 años de aprendizaje teórico-práctico, 1 año de internado Rotatorio y 1 año de Servicio Social";
				}
			}

			string txt_datos_facultad = " " +
			" SELECT lema_facultad " +
			" FROM dbo.Facultad " +
			" WHERE(id_dependencia = @id_dependencia) ";

			DataTable datos_facultad = new DataTable();
			consultaDatos(ref datos_facultad, txt_datos_facultad,
                new SqlParameter("@id_dependencia", PARAMETROS.ID_DEPENDENCIA));

			// Rows[0] throws when no Facultad row matches the dependency, and the tick handler then
			// shows the error and closes the form.
			R_LEMA = datos_facultad.Rows[0]["lema_facultad"].ToString().Trim();

			// These two, together with the article fields, follow the same "F" test on SEXO.
			R_DEL_INTERESADO = PARAMETROS.SEXO == "F" ? "de la interesada" : "del interesado";
			R_AL_MISMO = PARAMETROS.SEXO == "F" ? "a la misma" : "al mismo";

			// Converts the server date held since calculaCiclosEscolares. For example, 2024/03/01
			// becomes "al primer día del mes de marzo del año " followed by Numalet's cardinal for
			// 2024.
			R_FECHA_ACTUAL = obtenFechaEnLetra(DateTime.Parse(R_FECHA_ACTUAL));

			// Modal, so report building waits here until the user closes the dialog. The form is
			// disposed right after its ELABORO is read.
			FormQuienElaboro forma = new FormQuienElaboro();
			forma.ShowDialog();
			R_ELABORO = forma.ELABORO;
			forma.Dispose();
			forma = null;

			// An empty answer falls back to the directory name, upper-cased. That name can itself
			// be empty.
			if (R_ELABORO == "")
				R_ELABORO = quien_formulo().Trim().ToUpper();

		}
	
		private string quien_formulo()
		{
			string txt_nombre_usuario = "";

			string SUsuario = WindowsIdentity.GetCurrent().Name;
			try
			{
				SUsuario = SUsuario.Substring(SUsuario.LastIndexOf('\\') + 1);
			}
			catch
			{
				SUsuario = "";
			}
			DirectorySearcher searcher = new DirectorySearcher();
			// Matches the account by its logon name. string.Format has no placeholders here, so
			// the text is used as built.
			searcher.Filter = string.Format("sAMAccountName=" + SUsuario);
			searcher.PropertiesToLoad.Add("memberOf");
			SearchResult result = null;
			try
			{
				// Errors such as no reachable directory leave result null, and the method returns
				// "".
				result = searcher.FindOne();
			}
			catch
			{
				result = null;
			}
			searcher.Dispose();
			if (result != null)
			{
				try
				{
					string InfoCompleta = result.Path;
					// Cuts after the first '=', which in an LDAP path follows the first attribute
					// name.
					InfoCompleta = InfoCompleta.Substring(InfoCompleta.IndexOf('=') + 1);
					// Keeps text up to the next ','. A path without a comma throws here and the
					// catch returns "".
					InfoCompleta = InfoCompleta.Substring(0, InfoCompleta.IndexOf(','));
					txt_nombre_usuario = InfoCompleta.Trim();
				}
				catch
				{
					txt_nombre_usuario = "";
				}
			}
			return txt_nombre_usuario;
		}

        /// <summary>
        /// The day becomes "al primer día" for day 1 and "a los ... días" otherwise, followed by
        /// the lower-case month and "del año" with the year. Numalet supplies the words for the day
        /// and year numbers.
        /// </summary>
        private string obtenFechaEnLetra(DateTime fecha)
        {
            string fecha_en_letra = "";

            Numalet a_letra = new Numalet();

            if (fecha.Day == 1)
                fecha_en_letra = "al primer día del mes de ";
            else
                fecha_en_letra = "a los " + a_letra.ToCustomCardinal(fecha.Day).Trim() + " días del mes de ";

            if (fecha.Month == 1)
                fecha_en_letra += "enero";
            else if (fecha.Month == 2)
                fecha_en_letra += "febrero";
            else if (fecha.Month == 3)
                fecha_en_letra += "marzo";
            else if (fecha.Month == 4)
                fecha_en_letra += "abril";
            else if (fecha.Month == 5)
                fecha_en_letra += "mayo";
            else if (fecha.Month == 6)
                fecha_en_letra += "junio";
            else if (fecha.Month == 7)
                fecha_en_letra += "julio";
            else if (fecha.Month == 8)
                fecha_en_letra += "agosto";
            else if (fecha.Month == 9)
                fecha_en_letra += "septiembre";
            else if (fecha.Month == 10)
                fecha_en_letra += "octubre";
            else if (fecha.Month == 11)
                fecha_en_letra += "noviembre";
            else if (fecha.Month == 12)
                fecha_en_letra += "diciembre";

            // Numalet output is trimmed, so no stray spaces reach the certificate text.
            fecha_en_letra += " del año " + a_letra.ToCustomCardinal(fecha.Year).Trim();
            return fecha_en_letra;
        }

        /// <summary>
        /// Formats a range from two dd/mm/yyyy strings. For example, "01/12/2023" and "15/12/2023"
        /// give "del 01° al 15 de Diciembre del 2023". An input with too few parts or a non-numeric
        /// day, including an empty string from a null date, gives "".
        /// </summary>
        private string formateaRangoFechas(string ini, string fin)
        {
            string rango_fechas = "";
            string[] fechg1 = ini.Split('/');
            string[] fechg2 = fin.Split('/');

            try
            {
                // Only a day equal to 1 gets the ° mark. The original text is kept, so "01"
                // becomes "01°".
                string inid = Convert.ToInt32(fechg1[0]) == 1 ? fechg1[0] + "°" : fechg1[0];
                // The start month and year are written only when they differ from the end's, so a
                // range inside one month names it once.
                string mesi = fechg1[1] == fechg2[1] ? "" : " de " + obtenDescripcionMes(fechg1[1]);
                string anoi = fechg1[2] == fechg2[2] ? "" : " del " + fechg1[2];

                string finf = Convert.ToInt32(fechg2[0]) == 1 ? fechg2[0] + "°" : fechg2[0];

                rango_fechas = "del " + inid + mesi + anoi + " al " + finf + " de " + obtenDescripcionMes(fechg2[1]) + " del " + fechg2[2];
            }
            catch
            {
                rango_fechas = "";
            }

            return rango_fechas;
        }

        #region Numeros a Letras
        /// <summary>
        /// Writes a number in upper-case words with up to two decimal places, for example "9.05" as
        /// "NUEVE PUNTO CERO CINCO". Text that does not parse as a double gives "".
        /// </summary>
        public string enletras(string num)
        {
            string res;

            string dec = "";
            Int64 entero;
            int decimales;
            double nro_r;
            try
            {
                nro_r = Convert.ToDouble(num);
            }
            catch
            {
                return "";
            }
            // The integer part goes through Int64, so the recursion in aTexto works on a whole
            // number.
            entero = Convert.ToInt64(Math.Truncate(nro_r));
            // Decimals are scaled to hundredths and rounded. 8.756 gives 75.6 after Math.Round,
            // and Convert.ToInt32 rounds that to 76.
            decimales = Convert.ToInt32(Math.Round((nro_r - entero) * 100, 2));
            if (decimales > 0)
            {
                // A single-digit hundredth gets "CERO" in front, so .05 and .5 read differently:
                // "PUNTO CERO CINCO" and "PUNTO CINCUENTA".
                dec = " PUNTO " + (decimales < 10 ? "CERO " : "") + aTexto(Convert.ToDouble(decimales));
            }

            res = aTexto(Convert.ToDouble(entero)) + dec;
            return res;
        }

        /// <summary>
        /// Recursive conversion of a truncated value. The exact-value tests come before each range
        /// test, so 15 is "QUINCE" while 16 becomes "DIECI" + "SEIS". 45 becomes "CUARENTA Y CINCO"
        /// and 250 becomes "DOSCIENTOS CINCUENTA".
        /// </summary>
        private string aTexto(double value)
        {
            string Num2Text = "";
            value = Math.Truncate(value);
            if (value == 0) Num2Text = "CERO";
            else if (value == 1) Num2Text = "UNO";
            else if (value == 2) Num2Text = "DOS";
            else if (value == 3) Num2Text = "TRES";
            else if (value == 4) Num2Text = "CUATRO";
            else if (value == 5) Num2Text = "CINCO";
            else if (value == 6) Num2Text = "SEIS";
            else if (value == 7) Num2Text = "SIETE";
            else if (value == 8) Num2Text = "OCHO";
            else if (value == 9) Num2Text = "NUEVE";
            else if (value == 10) Num2Text = "DIEZ";
            else if (value == 11) Num2Text = "ONCE";
            else if (value == 12) Num2Text = "DOCE";
            else if (value == 13) Num2Text = "TRECE";
            else if (value == 14) Num2Text = "CATORCE";
            else if (value == 15) Num2Text = "QUINCE";
            else if (value < 20) Num2Text = "DIECI" + aTexto(value - 10);

            else if (value == 20) Num2Text = "VEINTE";
            else if (value < 30) Num2Text = "VEINTI" + aTexto(value - 20);
            else if (value == 30) Num2Text = "TREINTA";
            else if (value == 40) Num2Text = "CUARENTA";
            else if (value == 50) Num2Text = "CINCUENTA";
            else if (value == 60) Num2Text = "SESENTA";
            else if (value == 70) Num2Text = "SETENTA";
            else if (value == 80) Num2Text = "OCHENTA";
            else if (value == 90) Num2Text = "NOVENTA";
            else if (value < 100) Num2Text = aTexto(Math.Truncate(value / 10) * 10) + " Y " + aTexto(value % 10);

            else if (value == 100) Num2Text = "CIEN";
            else if (value < 200) Num2Text = "CIENTO " + aTexto(value - 100);
            else if ((value == 200) || (value == 300) || (value == 400) || (value == 600) || (value == 800)) Num2Text = aTexto(Math.Truncate(value / 100)) + "CIENTOS";
            else if (value == 500) Num2Text = "QUINIENTOS";
            else if (value == 700) Num2Text = "SETECIENTOS";
            else if (value == 900) Num2Text = "NOVECIENTOS";
            else if (value < 1000) Num2Text = aTexto(Math.Truncate(value / 100) * 100) + " " + aTexto(value % 100);

            else if (value == 1000) Num2Text = "MIL";
            else if (value < 2000) Num2Text = "MIL " + aTexto(value % 1000);
            else if (value < 1000000)
            {
                // Thousands from 2000 up write the thousands count and then " MIL", so 5300 gives
                // "CINCO MIL TRESCIENTOS".
                Num2Text = aTexto(Math.Truncate(value / 1000)) + " MIL";
                // The remainder is added only when nonzero, so 5000 stays "CINCO MIL" instead of
                // ending in "CERO".
                if ((value % 1000) > 0) Num2Text = Num2Text + " " + aTexto(value % 1000);
            }

            else if (value == 1000000) Num2Text = "UN MILLON";
            else if (value < 2000000) Num2Text = "UN MILLON " + aTexto(value % 1000000);
            else if (value < 1000000000000)
            {
                // The remainder below one million is found by subtracting the whole millions back
                // out.
                Num2Text = aTexto(Math.Truncate(value / 1000000)) + " MILLONES ";
                if ((value - Math.Truncate(value / 1000000) * 1000000) > 0) Num2Text = Num2Text + " " + aTexto(value - Math.Truncate(value / 1000000) * 1000000);
            }

            else if (value == 1000000000000) Num2Text = "UN BILLON";
            else if (value < 2000000000000) Num2Text = "UN BILLON " + aTexto(value - Math.Truncate(value / 1000000000000) * 1000000000000);

            else
            {
                // Above two billion (long scale), the count of 10^12 units is written, followed by
                // its nonzero remainder.
                Num2Text = aTexto(Math.Truncate(value / 1000000000000)) + " BILLONES";
                if ((value - Math.Truncate(value / 1000000000000) * 1000000000000) > 0) Num2Text = Num2Text + " " + aTexto(value - Math.Truncate(value / 1000000000000) * 1000000000000);
            }
            return Num2Text;
        }

        /// <summary>
        /// An empty value becomes "0", so a missing average prints as "0 (CERO)". Otherwise the
        /// original text is kept, with the words in parentheses after it.
        /// </summary>
        private string convierteNumeroALetra(string num_txt)
        {
            if (num_txt == "")
                num_txt = "0";

            return num_txt.ToString() + " (" + enletras(num_txt) + ")";
        }
        #endregion
				
				/// <summary>
				/// S1 maps to "Agosto-Diciembre" with the part of the cycle key before '-', and any
				/// other period maps to "Enero-Junio" with the part after it. Key "2022-2023" with
				/// S2 gives "Enero-Junio 2023".
				/// </summary>
				private string obtenDescSem(DataRow ciclo)
		{
			return ciclo["periodo"].ToString() == "S1" ? "Agosto-Diciembre " + ciclo["clave_ciclo_escolar"].ToString().Split('-')[0] : "Enero-Junio " + ciclo["clave_ciclo_escolar"].ToString().Split('-')[1];
		}

        /// <summary>
        /// Lower-case Spanish ordinals built from the hundreds, tens and units digits. 12 gives
        /// "décimo segundo" and 3 gives "tercero". 0 gives "", a negative number throws an index
        /// error, and 1000 or more runs past the hundreds table.
        /// </summary>
        private string numerosOrdinales(int N)
        {
            string[] unidades = {"", "primero", "segundo", "tercero", "cuarto", "quinto", "sexto", "séptimo", "octavo", "noveno"};
            string[] decenas = {"", "décimo", "vigésimo", "trigésimo", "cuadragésimo", "quincuagésimo", "sexagésimo", "septuagésimo", "octogésimo", "nonagésimo"};
            string[] centenas = {"", "centésimo", "ducentésimo", "tricentésimo", " cuadringentésimo", " quingentésimo", " sexcentésimo", " septingentésimo", " octingentésimo", " noningentésimo"};

            // The digit split is used only from 10 up. Below 10, N indexes unidades directly.
            int unidad = N % 10;
            int decena = (N / 10) % 10;
            int centena = N / 100;

            if (N >= 100)
            {
                // The hundreds words from cuadringentésimo on already start with a space, so the
                // result holds a double space there.
                return centenas[centena] + " " + decenas[decena] + " " + unidades[unidad];
            }
            else
            {
                if (N >= 10)
                {
                    return decenas[decena] + " " + unidades[unidad];
                }
                else
                {
                    return unidades[N];
                }
            }
        }

        /// <summary>
        /// Picks the S1 or S2 row whose span from inicio_cursos to
        /// fin_periodo_vacacional_fin_cursos contains the server's date. Style 111 strings
        /// (yyyy/mm/dd) compare in the same order as the dates. It sets both cycle fields,
        /// R_FECHA_ACTUAL and C_FECHAS_PERIODO.
        /// </summary>
        private void calculaCiclosEscolares()
        {
            string txt_ciclo_escolar =
                " SELECT  clave_ciclo_escolar, periodo, CONVERT(VARCHAR, inicio_cursos, 111) AS inicio_cursos, CONVERT(VARCHAR, fin_cursos, 111) AS fin_cursos, CONVERT(VARCHAR, GETDATE(), 111) AS hoy " +
                " FROM    dbo.CiclosEscolares" +
                " WHERE   (periodo = 'S1' OR periodo = 'S2') AND (CONVERT(VARCHAR, inicio_cursos, 111) <= CONVERT(VARCHAR, GETDATE(), 111)) AND (CONVERT(VARCHAR, fin_periodo_vacacional_fin_cursos, 111) >= CONVERT(VARCHAR, GETDATE(), 111)) ";

            // If the query fails, consultaDatos leaves this table empty and the fallback branch
            // runs.
            DataTable cursos_ciclo_escolar = new DataTable();
            consultaDatos(ref cursos_ciclo_escolar, txt_ciclo_escolar);

            string inicio_cursos = "";
            string fin_cursos = "";
            string hoy = "";

            // Without ORDER BY, the first matching row returned is the one used.
            if (cursos_ciclo_escolar.Rows.Count > 0)
            {
                _cicloEscolarActual = _ciclosEscolaresFacade.Crear(cursos_ciclo_escolar.Rows[0]["clave_ciclo_escolar"].ToString(), cursos_ciclo_escolar.Rows[0]["periodo"].ToString());
                // The date passed here is the same server date already read in the row's "hoy"
                // column.
                _cicloEscolarAnterior = _ciclosEscolaresFacade.GetCicloEscolarActualYAnterior(6, DateTime.ParseExact(cursos_ciclo_escolar.Rows[0]["hoy"].ToString(), "yyyy/MM/dd", CultureInfo.InvariantCulture), false).CicloEscolarAnterior;

                // A null course date converts to an empty string. The default is then
                // AnioInicio/08/15 for S1 and AnioInicio/12/15 otherwise, so S1 of 2023-2024
                // starts 2023/08/15.
                if (cursos_ciclo_escolar.Rows[0]["inicio_cursos"].ToString().Trim() != "")
                    inicio_cursos = cursos_ciclo_escolar.Rows[0]["inicio_cursos"].ToString().Trim();
                else
                    inicio_cursos = _cicloEscolarActual.Periodo == "S1" ? _cicloEscolarActual.AnioInicio.ToString() + "/08/15" : _cicloEscolarActual.AnioInicio.ToString() + "/12/15";

                // The default end is AnioFin/01/15 for S1 and AnioFin/06/01 otherwise.
                if (cursos_ciclo_escolar.Rows[0]["fin_cursos"].ToString() != "")
                    fin_cursos = cursos_ciclo_escolar.Rows[0]["fin_cursos"].ToString();
                else
                    fin_cursos = _cicloEscolarActual.Periodo == "S1" ? _cicloEscolarActual.AnioFin.ToString() + "/01/15" : _cicloEscolarActual.AnioFin + "/06/01";

                hoy = cursos_ciclo_escolar.Rows[0]["hoy"].ToString();
                // Kept as the raw "yyyy/MM/dd" text. cargaDatosReporte converts it to words later.
                R_FECHA_ACTUAL = cursos_ciclo_escolar.Rows[0]["hoy"].ToString();
            }
            else
            {
                // No cycle covers today, so the facade chooses the cycles and the course dates
                // always use the defaults.
                obtenCicloEscolarActualYAnterior();
                DataTable fecha_hoy = new DataTable();
                // A failed query here leaves no row, and Rows[0] below throws to the tick handler.
                consultaDatos(ref fecha_hoy, " SELECT CONVERT(VARCHAR, GETDATE(), 111) AS fecha ");

                inicio_cursos = _cicloEscolarActual.Periodo == "S1" ? _cicloEscolarActual.AnioInicio.ToString() + "/08/15" : _cicloEscolarActual.AnioInicio.ToString() + "/12/15";
                fin_cursos = _cicloEscolarActual.Periodo == "S1" ? _cicloEscolarActual.AnioFin.ToString() + "/01/15" : _cicloEscolarActual.AnioFin + "/06/01";

                hoy = fecha_hoy.Rows[0]["fecha"].ToString();
                R_FECHA_ACTUAL = fecha_hoy.Rows[0]["fecha"].ToString();
            }

            // Splitting on '/' (and on space) yields year, month and day in that order, which is
            // the layout formateaFechasSemestre indexes.
            C_FECHAS_PERIODO = formateaFechasSemestre(
                inicio_cursos.Split('/', ' '),
                fin_cursos.Split('/', ' '),
                hoy.Split('/', ' '));
        }

        /// <summary>
        /// Gets both cycles from the facade for the server's date. The server date is parsed with
        /// the invariant culture so the client's locale cannot change it.
        /// </summary>
        private void obtenCicloEscolarActualYAnterior()
        {
            DataTable txt_fecha_hoy = new DataTable();
            consultaDatos(ref txt_fecha_hoy, "SELECT CONVERT(VARCHAR, GETDATE(), 111) AS hoy");
            DateTime txt_fecha = DateTime.ParseExact(txt_fecha_hoy.Rows[0]["hoy"].ToString(), "yyyy/MM/dd", CultureInfo.InvariantCulture);
            CiclosEscolaresResult cicloEscolaresResult = _ciclosEscolaresFacade.GetCicloEscolarActualYAnterior(6, txt_fecha, false);

            _cicloEscolarActual = cicloEscolaresResult.CicloEscolarActual;
            _cicloEscolarAnterior = cicloEscolaresResult.CicloEscolarAnterior;
        }
				
				/// <summary>
				/// Arrays are [year, month, day]. The verbs switch to past tense only when today is
				/// strictly after the date, so on the start day it still says "inicia". Start
				/// 2023/08/15, end 2024/01/15, today 2023/10/02 gives "inició el 15 de Agosto del
				/// 2023 y termina el 15 de Enero del 2024".
				/// </summary>
				private string formateaFechasSemestre(string[] inicio_cursos, string[] fin_cursos, string[] hoy)
		{
			string txt_inicia_termina1 = new DateTime(Convert.ToInt32(hoy[0]), Convert.ToInt32(hoy[1]), Convert.ToInt32(hoy[2])) > new DateTime(Convert.ToInt32(inicio_cursos[0]), Convert.ToInt32(inicio_cursos[1]), Convert.ToInt32(inicio_cursos[2])) ? "inició" : "inicia";
			string txt_inicia_termina2 = new DateTime(Convert.ToInt32(hoy[0]), Convert.ToInt32(hoy[1]), Convert.ToInt32(hoy[2])) > new DateTime(Convert.ToInt32(fin_cursos[0]), Convert.ToInt32(fin_cursos[1]), Convert.ToInt32(fin_cursos[2])) ? "terminó" : "termina";
			return txt_inicia_termina1 + " el " + inicio_cursos[2] + " de " + obtenDescripcionMes(inicio_cursos[1]) + descAnoIni(inicio_cursos[0], fin_cursos[0]) + " y " + txt_inicia_termina2 + " el " + fin_cursos[2] + " de " + obtenDescripcionMes(fin_cursos[1]) + " del " + fin_cursos[0];
		}

        /// <summary>
        /// The start year is written only when it differs from the end year.
        /// </summary>
        private string descAnoIni(string ano_ini, string ano_fin)
        {
            if (ano_ini != ano_fin)
                return " del " + ano_ini;
            return "";
        }

        /// <summary>
        /// Padding makes "8" and "08" both map to Agosto. Any value outside 01 to 11, valid or not,
        /// falls through to Diciembre.
        /// </summary>
        private string obtenDescripcionMes(string mes)
        {
            mes = mes.PadLeft(2, '0');
            if (mes == "01")
                return "Enero";
            else
                if (mes == "02")
                    return "Febrero";
                else
                    if (mes == "03")
                        return "Marzo";
                    else
                        if (mes == "04")
                            return "Abril";
                        else
                            if (mes == "05")
                                return "Mayo";
                            else
                                if (mes == "06")
                                    return "Junio";
                                else
                                    if (mes == "07")
                                        return "Julio";
                                    else
                                        if (mes == "08")
                                            return "Agosto";
                                        else
                                            if (mes == "09")
                                                return "Septiembre";
                                            else
                                                if (mes == "10")
                                                    return "Octubre";
                                                else
                                                    if (mes == "11")
                                                        return "Noviembre";
                                                    else
                                                        return "Diciembre";
        }

        /// <summary>
        /// Fill the grid, bridge one-hour gaps, build the start-to-end table, then describe it.
        /// Each step reads what the previous one left in the shared G_ arrays.
        /// </summary>
        private string obtenDescripcionHorario()
        {
            llenarEtructuraConHorarioAlumno();
            rellnarEspaciosBlanco();
            generaTablaDeSalidas();
            return armarDescripcion();
        }

        #region Autoridades
        /// <summary>
        /// Asks Autoridades which office signs, then loads that office's holder whose date range
        /// covers today. The UNION adds a placeholder row with sexo 'Z', so ORDER BY sexo puts a
        /// real holder with F or M first. Zero rows means the office id is unknown, and a 'Z' first
        /// row means the office has no current holder. It returns true only in the found case.
        /// </summary>
        private bool cargaAutoridades()
        {
            Autoridades autoridades = new Autoridades(
                PARAMETROS.CADENA_CONEXION,
                PARAMETROS.CLAVE_UNICA.ToString(),
                PARAMETROS.CLAVE_CARRERA,
                PARAMETROS.CLAVE_PLAN_ESTUDIOS.ToString(),
                PARAMETROS.GENERACION.ToString(),
                PARAMETROS.CARRERA_ACTIVA.ToString());

            // The office id returned here is bound to both halves of the UNION below.
            string autoridad_firma = autoridades.obtenAutoridadQueFirma(ID_CONSTANCIA, "1", "9");

			string txt_autoridad_vigente =
			" SELECT      dbo.AutoridadesCargos.nombre_autoridad_cargo, dbo.Profesores.apellido_paterno, dbo.Profesores.apellido_materno, dbo.Profesores.nombre, dbo.Profesores.sexo, dbo.Profesores.abreviatura " +
			" FROM        dbo.AutoridadesCargos INNER JOIN " +
				"               dbo.AutoridadesXCargos ON dbo.AutoridadesCargos.id_autoridad_cargo = dbo.AutoridadesXCargos.id_autoridad_cargo INNER JOIN " +
				"               dbo.Profesores ON dbo.AutoridadesXCargos.rpe_profesor = dbo.Profesores.rpe_profesor " +
			" WHERE       (dbo.AutoridadesCargos.id_autoridad_cargo = @id_autoridad_cargo) " +
				"         	AND(CONVERT(VARCHAR, dbo.AutoridadesXCargos.fecha_inicio, 111) <= CONVERT(VARCHAR, GETDATE(), 111)) " +
				"            AND(CONVERT(VARCHAR,dbo.AutoridadesXCargos.fecha_termino, 111) >= CONVERT(VARCHAR, GETDATE(), 111)) " +
				" UNION " +
				" SELECT      nombre_autoridad_cargo, '' AS apellido_paterno, '' AS apellido_materno, '' AS nombre, 'Z' AS sexo, '' AS abreviatura " +
				" FROM        dbo.AutoridadesCargos " +
				" WHERE       (id_autoridad_cargo = @id_autoridad_cargo) " +
				" ORDER BY    sexo ";

			DataTable datos_autoridad_vigente = new DataTable();
			consultaDatos(ref datos_autoridad_vigente, txt_autoridad_vigente,
                new SqlParameter("@id_autoridad_cargo", autoridad_firma));

			if (datos_autoridad_vigente.Rows.Count == 0)
			{
				DataTable carga_ta = new DataTable();
				consultaDatos(ref carga_ta, "SELECT nombre_autoridad_cargo FROM dbo.AutoridadesCargos WHERE(id_autoridad_cargo = @id_autoridad_cargo)",
                    new SqlParameter("@id_autoridad_cargo", autoridad_firma));
				// Names the office when its row exists, otherwise shows "cargo" followed by the
				// id.
				MessageBox.Show("No se encontró la información del " + (carga_ta.Rows.Count > 0 ? carga_ta.Rows[0]["nombre_autoridad_cargo"].ToString() : "cargo " + autoridad_firma) + ".", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			else
			{
				if (datos_autoridad_vigente.Rows[0]["sexo"].ToString() == "Z")
				{
					MessageBox.Show("No se encontró a ningún " + datos_autoridad_vigente.Rows[0]["nombre_autoridad_cargo"].ToString() + " vigente", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				else
				{
					if (datos_autoridad_vigente.Rows[0]["sexo"].ToString() == "F")
					{
						R_EL_AUTORIDAD = "LA";
						// Each title word is feminised by text replacement. "DIRECTOR" also
						// becomes "DIRECTORA", through the RECTOR replacement.
						R_CARGO_AUTORIDAD = datos_autoridad_vigente.Rows[0]["nombre_autoridad_cargo"].ToString().Replace("SECRETARIO", "SECRETARIA").Replace("JEFE", "JEFA").Replace("COORDINADOR", "COORDINADORA").Replace("ADMINISTRADOR", "ADMINISTRADORA").Replace("RECTOR", "RECTORA");
					}
					else
					{
							R_EL_AUTORIDAD = "EL";
							R_CARGO_AUTORIDAD = datos_autoridad_vigente.Rows[0]["nombre_autoridad_cargo"].ToString();
						}

					// Written as abbreviation, given name, paternal and maternal surnames, each
					// trimmed and joined by single spaces.
					R_NOMBRE_AUTORIDAD = datos_autoridad_vigente.Rows[0]["abreviatura"].ToString().Trim() + " " + datos_autoridad_vigente.Rows[0]["nombre"].ToString().Trim() + " " + datos_autoridad_vigente.Rows[0]["apellido_paterno"].ToString().Trim() + " " + datos_autoridad_vigente.Rows[0]["apellido_materno"].ToString().Trim();
						return true;
					}
				}

            return false;
        }
        #endregion

        #region Métodos de Formateo de Horario

        /// <summary>
        /// Walks start slots in hour order and, within each, days Monday to Saturday. Days sharing
        /// both start and end are merged into one entry, such as "AC de 07:00-09:00 hrs.;" for
        /// Monday and Wednesday from 7 to 9. "mv" tracks a morning and an afternoon flag, each
        /// upper-cased when a block touches that part of the day.
        /// </summary>
        private string armarDescripcion()
        {
            string descripcion = "";
            string horario = "mv";
            for (int i = 0; i < 15; i++)
            {
                for (int j = 0; j < 6; j++)
                {
                    if (G_TABLA_SALIDAS[i, j] != 0)
                    {
                        descripcion += obtenDiaCorto(j);
                        int temporal = G_TABLA_SALIDAS[i, j];
                        // Cleared as soon as it is read, so the inner loop, which starts at j,
                        // does not add this day twice. Later start slots never see it again.
                        G_TABLA_SALIDAS[i, j] = 0;

                        for (int k = j; k < 6; k++)
                        {
                            if (G_TABLA_SALIDAS[i, k] == temporal)
                            {
                                G_TABLA_SALIDAS[i, k] = 0;
                                descripcion += obtenDiaCorto(k);
                            }
                        }
                        // Turns the slot index back into an hour, so slot 0 is 07:00.
                        int ini = i + 7;
                        // A block starting before 14:00 or ending by 14:00 counts as morning.
                        if ((ini < 14) || (temporal <= 14))
                            horario = horario.Replace('m', 'M');

                        // A block starting at 15:00 or later, or ending after 15:00, counts as
                        // afternoon. A block from 14:00 to 15:00 sets neither flag.
                        if ((ini >= 15) || (temporal > 15))
                            horario = horario.Replace('v', 'V');
                        descripcion += " de " + ini.ToString().PadLeft(2, '0') + ":00" + "-" + temporal.ToString().PadLeft(2, '0') + ":00 hrs.;";
                    }
                }
            }
            // Only "Mv" is matutino and only "mV" is vespertino. Both flags, or neither as with no
            // classes, give discontinuo.
            horario = horario == "Mv" ? "matutino" : horario == "mV" ? "vespertino" : "discontinuo";
            // The trailing ';' is removed so Split in formateaHorario does not produce an empty
            // last entry.
            return formateaHorario(descripcion.TrimEnd(';'), horario);
        }

        private string formateaHorario(string descripcion, string tipo_horario)
        {
            // Entries start with their day letters, so sorting orders them by the first day.
            string[] elem = descripcion.Split(';');
            Array.Sort(elem);
            string fechorario = tipo_horario + " de: ";
            for (int i = 0; i < elem.Length; i++)
            {
                // Entries are joined with "; ", and the last two with " y ".
                string sep = i == elem.Length - 1 ? "" : i == elem.Length - 2 ? " y " : "; ";
                // Longer runs of consecutive letters are replaced before pairs, then letters
                // become day names, and "-" becomes " a ", in the times as well. "ABC de
                // 07:00-09:00 hrs." becomes "Lunes a Miércoles de 07:00 a 09:00 hrs.", and "ACE"
                // becomes "Lunes, Miércoles, Viernes".
                string trans =
                    elem[i].Replace("ABCDEF", "A-F")
                    .Replace("ABCDE", "A-E")
                    .Replace("ABCD", "A-D")
                    .Replace("ABC", "A-C")
                    .Replace("BCDEF", "B-F")
                    .Replace("BCDE", "B-E")
                    .Replace("BCD", "B-D")
                    .Replace("CDEF", "C-F")
                    .Replace("CDE", "C-E")
                    .Replace("DEF", "D-F")
                    .Replace("AB", "A, B")
                    .Replace("AC", "A, C")
                    .Replace("AD", "A, D")
                    .Replace("AE", "A, E")
                    .Replace("AF", "A, F")
                    .Replace("BC", "B, C")
                    .Replace("BD", "B, D")
                    .Replace("BE", "B, E")
                    .Replace("BF", "B, F")
                    .Replace("CD", "C, D")
                    .Replace("CE", "C, E")
                    .Replace("CF", "C, F")
                    .Replace("DE", "D, E")
                    .Replace("DF", "D, F")
                    .Replace("EF", "E, F")
                    .Replace("A", "Lunes")
                    .Replace("B", "Martes")
                    .Replace("C", "Miércoles")
                    .Replace("D", "Jueves")
                    .Replace("E", "Viernes")
                    .Replace("F", "Sábado")
                    .Replace("-", " a ");
                // Only the last ", " turns into " y ", giving "Lunes, Miércoles y Viernes".
                if (trans.Contains(", "))
                    trans = trans.Substring(0, trans.LastIndexOf(", ")) + " y " + trans.Substring(trans.LastIndexOf(", ") + 2);
                fechorario += trans + sep;
            }
            return fechorario;
        }

        /// <summary>
        /// Letters follow weekday order so the sort and the range replacements in formateaHorario
        /// work on them. Any index other than 0 to 4 gives "F".
        /// </summary>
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
            else return "F";
        }

        /// <summary>
        /// For each day it alternates between looking for an occupied slot and a free one. At a
        /// start it records the slot, and at the next free slot it stores j + 7 as the end hour.
        /// Monday slots 0 and 1 busy and slot 2 free give G_TABLA_SALIDAS[0,0] = 9, that is 07:00
        /// to 09:00.
        /// </summary>
        private void generaTablaDeSalidas()
        {
            for (int i = 0; i < 6; i++)
            {
                // true means the scan is looking for the start of a block.
                bool actual = true;
                int temporal = 0;
                for (int j = 0; j < 15; j++)
                {
                    if (G_HORARIO_ALUMNO[i, j] == actual)
                    {
                        if (actual)
                            temporal = j;
                        else
                            G_TABLA_SALIDAS[temporal, i] = j + 7;
                        actual = !actual;
                    }
                }
                // A block still running in the last slot ends at 22:00.
                if (!actual)
                    G_TABLA_SALIDAS[temporal, i] = 15 + 7;
            }
        }

        /// <summary>
        /// Marks a single free hour between two busy hours as busy, so 07-08 and 09-10 become one
        /// block from 07:00 to 10:00. Gaps of two or more hours stay, and slots 0 and 14 are never
        /// filled.
        /// </summary>
        private void rellnarEspaciosBlanco()
        {
            for (int i = 0; i < 6; i++)
            {
                for (int j = 1; j < 14; j++)
                {
                    if (!G_HORARIO_ALUMNO[i, j] && G_HORARIO_ALUMNO[i, j - 1] && G_HORARIO_ALUMNO[i, j + 1])
                    {
                        G_HORARIO_ALUMNO[i, j] = true;
                        // The next slot is already known to be busy, so it is skipped.
                        j++;
                    }
                }
            }
        }

        /// <summary>
        /// Marks every hour of each enrolled subject's timetable for the current cycle and period
        /// in G_HORARIO_ALUMNO. Only inscription state 1 and subject status 1 or 2 count. Slots are
        /// only ever set to true here.
        /// </summary>
        private void llenarEtructuraConHorarioAlumno()
        {
            string txt_descripcion_dias =
            " SELECT " +
            "  dbo.ProfesoresMateriasHorario.dias, " +
            "  dbo.ProfesoresMateriasHorario.hora_inicio, " +
            "  dbo.ProfesoresMateriasHorario.hora_final" +
            " FROM  " +
            "  dbo.AlumnosInscripciones INNER JOIN " +
            "        dbo.ProfesoresMateriasHorario ON dbo.AlumnosInscripciones.clave_grupo = dbo.ProfesoresMateriasHorario.clave_grupo AND " +
            "        dbo.AlumnosInscripciones.clave_materia = dbo.ProfesoresMateriasHorario.clave_materia AND " +
            "		 dbo.AlumnosInscripciones.clave_ciclo_escolar = dbo.ProfesoresMateriasHorario.clave_ciclo_escolar AND " +
            "        dbo.AlumnosInscripciones.periodo = dbo.ProfesoresMateriasHorario.periodo " +
            " WHERE " +
            " (dbo.AlumnosInscripciones.clave_unica = @clave_unica) " +
            " AND (dbo.AlumnosInscripciones.clave_ciclo_escolar = @clave_ciclo_escolar) " +
            " AND (dbo.AlumnosInscripciones.periodo = @periodo) " +
            " AND " +
            "        (dbo.AlumnosInscripciones.id_edo_inscripcion = 1) AND " +
            "		(dbo.ProfesoresMateriasHorario.clave_materia_estatus IN (1, 2)) ";

            DataTable descripcion_dias = new DataTable();
            consultaDatos(ref descripcion_dias, txt_descripcion_dias,
                new SqlParameter("@clave_unica", PARAMETROS.CLAVE_UNICA),
                new SqlParameter("@clave_ciclo_escolar", _cicloEscolarActual.Ciclo),
                new SqlParameter("@periodo", _cicloEscolarActual.Periodo));

            for (int i = 0; i < descripcion_dias.Rows.Count; i++)
            {
                // Each character is one day number, so "135" means days 1, 3 and 5, which are
                // indexes 0, 2 and 4.
                string dias = descripcion_dias.Rows[i]["dias"].ToString().Trim();
                for (int j = 0; j < dias.Length; j++)
                {
                    // A non-digit or a digit above 6 throws, or indexes outside the grid, and the
                    // tick handler reports it.
                    int dia = Convert.ToInt32(dias[j].ToString()) - 1;
                    // Hours are truncated to whole numbers, so 7.5 counts from 7. An hour outside
                    // 7 to 21 gives a slot outside the grid and throws.
                    int hora_ini = (int)Convert.ToDecimal(descripcion_dias.Rows[i]["hora_inicio"].ToString());
                    // The end hour is exclusive, so 7 to 9 marks slots 0 and 1.
                    while (hora_ini < (int)Convert.ToDecimal(descripcion_dias.Rows[i]["hora_final"].ToString()))
                    {
                        int pos = hora_ini - 7;
                        G_HORARIO_ALUMNO[dia, pos] = true;
                        hora_ini++;
                    }
                }
            }
        }
        #endregion

        #region DataBase
        /// <summary>
        /// Any query failure is shown and the table is replaced with an empty one, so callers
        /// that read Rows[0] then throw. Each call needs new SqlParameter objects, because a
        /// parameter can belong to only one command's collection. The adapter opens and closes its
        /// own connection in Fill.
        /// </summary>
        private void consultaDatos(ref DataTable consulta, string txt_consulta, params SqlParameter[] parametros)
        {
            try
            {
                SqlDataAdapter da = new SqlDataAdapter(txt_consulta, PARAMETROS.CADENA_CONEXION);
                da.SelectCommand.Parameters.AddRange(parametros);
                da.Fill(consulta);
            }
            catch (Exception ex)
            {
                MessageBox.Show("No se ha podido consultar la base de datos\r\n\r\n" + ex.Message, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                consulta = new DataTable();
            }
        }
        #endregion

        #region Reporte
        /// <summary>
        /// Loads the .rpt and sets its logon from the connection string. Each R_ field and
        /// PARAMETROS value goes to the parameter of the same name in the .rpt, then sections are
        /// suppressed by the same flags cargaDatosReporte used, and the result goes to the viewer.
        /// </summary>
        private void reporte()
        {
            CrystalDecisions.CrystalReports.Engine.ReportDocument objReporte = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
            // The engine's job for this document is released when the form closes.
            FormClosed += (emisor, args) => { objReporte.Close(); objReporte.Dispose(); };
            // The .rpt file is looked up beside the executable, whatever the working directory.
            objReporte.Load(Application.StartupPath + "\\ConstanciaBasica_Especiales.rpt");
            CrystalDbCambio.ApplyLogonFromConnectionString(objReporte, PARAMETROS.CADENA_CONEXION, "dbo", true);

            // CARGA DE AUTORIDADES
            objReporte.SetParameterValue("@EL_AUTORIDAD", R_EL_AUTORIDAD);
            objReporte.SetParameterValue("@CARGO_AUTORIDAD", R_CARGO_AUTORIDAD);
            objReporte.SetParameterValue("@NOMBRE_AUTORIDAD", R_NOMBRE_AUTORIDAD);
            objReporte.SetParameterValue("@NOMBRE_FACULTAD", PARAMETROS.NOMBRE_FACULTAD);

            // DATOS DEL ALUMNO
            objReporte.SetParameterValue("@EL_ALUMNO", R_EL_ALUMNO);
            objReporte.SetParameterValue("@ALUMNO", R_ALUMNO);
            objReporte.SetParameterValue("@NOMBRE_ALUMNO", PARAMETROS.NOMBRE_ALUMNO);
            // Keeps the last two digits of a four-digit generation, so 2019 gives "19".
            objReporte.SetParameterValue("@GENERACION_CORTA", PARAMETROS.GENERACION.ToString().Substring(2));
            objReporte.SetParameterValue("@CLAVE_UNICA", PARAMETROS.CLAVE_UNICA);
            objReporte.SetParameterValue("@FOTO_CALCE", R_FOTO_CALCE);
            objReporte.SetParameterValue("@ESTA_INSCRITO", R_ESTA_INSCRITO);
            objReporte.SetParameterValue("@REGULAR", R_REGULAR);
            objReporte.SetParameterValue("@ANO_CURSANDO", R_ANO_CURSANDO);
            objReporte.SetParameterValue("@EN", R_EN);
            objReporte.SetParameterValue("@CARRERA", PARAMETROS.NOMBRE_CARRERA);
            objReporte.SetParameterValue("@DESCRIPCION_SERVICIO_SOCIAL", R_DESCRIPCION_SERVICIO_SOCIAL);
            objReporte.SetParameterValue("@FECHAS_CICLO_ESCOLAR", R_FECHAS_CICLO_ESCOLAR);
            objReporte.SetParameterValue("@DURANTE", R_DURANTE);

            // PROMEDIOS DEL ALUMNO
            objReporte.SetParameterValue("@PROMEDIO1", R_PROMEDIO1);
            objReporte.SetParameterValue("@PROMEDIO2", R_PROMEDIO2);
            objReporte.SetParameterValue("@PROMEDIO3", R_PROMEDIO3);
            objReporte.SetParameterValue("@PROMEDIO4", R_PROMEDIO4);
            objReporte.SetParameterValue("@PROMEDIO5", R_PROMEDIO5);


            // HORARIO
            objReporte.SetParameterValue("@HORARIO_ALUMNO", R_HORARIO_ALUMNO);

            // PERIODOS VACACIONALES
            objReporte.SetParameterValue("@VACACIONES1", R_VACACIONES1);
            objReporte.SetParameterValue("@VACACIONES2", R_VACACIONES2);
            objReporte.SetParameterValue("@VACACIONES3", R_VACACIONES3);

            // DURACIÓN DEL PLAN CURRICULAR
            objReporte.SetParameterValue("@DURACION_PLAN_CURRICULAR", R_DURACION_PLAN);

            // DE LA FACULTAD
            objReporte.SetParameterValue("@DEL_INTERESADO", R_DEL_INTERESADO);
            objReporte.SetParameterValue("@AL_MISMO", R_AL_MISMO);

            // DATOS DE LA CONSTANCIA
            objReporte.SetParameterValue("@FECHA_ACTUAL", R_FECHA_ACTUAL);
            objReporte.SetParameterValue("@LEMA", R_LEMA);
            objReporte.SetParameterValue("@ELABORO", R_ELABORO);

            #region Supressions
            // Exactly one of the two header sections is suppressed: section 3 without a photo,
            // section 1 with one.
            if (!PARAMETROS.B_FOTOGRAFIA)
                objReporte.ReportDefinition.Sections["ReportHeaderSection3"].SectionFormat.EnableSuppress = true;
            else
                objReporte.ReportDefinition.Sections["ReportHeaderSection1"].SectionFormat.EnableSuppress = true;

            // Hidden only when none of the three average flags is on. The rank flag alone does not
            // keep it, matching how cargaDatosReporte builds the phrases.
            if (!PARAMETROS.B_PROMEDIO_GENERAL && !PARAMETROS.B_PROMEDIO_ACUMULADO && !PARAMETROS.B_PROMEDIO_ANO_ANTERIOR)
                objReporte.ReportDefinition.Sections["DetailSection4"].SectionFormat.EnableSuppress = true;

            if (!PARAMETROS.B_HORARIO)
                objReporte.ReportDefinition.Sections["DetailSection5"].SectionFormat.EnableSuppress = true;

            if (!PARAMETROS.B_PERIODOS_VACACIONALES)
                objReporte.ReportDefinition.Sections["DetailSection6"].SectionFormat.EnableSuppress = true;

            if (!PARAMETROS.B_DURACION_DEL_PLAN_CURRICULAR)
                objReporte.ReportDefinition.Sections["DetailSection7"].SectionFormat.EnableSuppress = true;
            #endregion

            // The viewer keeps the document until the FormClosed handler above closes and disposes
            // it.
            crystalReportViewerEspecialesBasica.ReportSource = objReporte;
            crystalReportViewerEspecialesBasica.Zoom(100);
        }
        #endregion

    }
}
