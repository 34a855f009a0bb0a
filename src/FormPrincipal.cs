/*
 * Finds a student by clave única, lists that student's careers, and opens the form of the chosen
 * certificate for the chosen career. The constructor builds an ordered list of name and factory
 * pairs whose order matches the list box, so the selected index picks the factory. A search fills
 * ALUMNO and FACULTAD, which the property getters read when a factory runs, and enables Generar
 * only when careers were found. Every database read goes through consultaDatos, which shows an
 * error box and returns an empty table when the query fails.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace Constancias_SIAE
{
    /// <summary>
    /// The start screen: finds a student by clave única, lists the student's careers and the
    /// certificates, and opens the chosen certificate's form for the chosen career.
    /// </summary>
    public partial class FormPrincipal : Form
    {
        /// <summary>
        /// Passed unchanged to every query here and to each certificate form's constructor.
        /// </summary>
        private readonly string CADENA_CONEXION;
        /// <summary>
        /// Row of the searched student, reset to null at the start of each search; Generar stays
        /// disabled while no search has succeeded, so the factories read it only after one.
        /// </summary>
        private DataRow ALUMNO;
        /// <summary>
        /// First row of dbo.Facultad; it is replaced only by a successful search, and idDependencia
        /// and nombreFacultad read it.
        /// </summary>
        private DataRow FACULTAD;
        /// <summary>
        /// Entry i is item i of listBoxCONSTANCIAS; each factory takes the chosen career row and
        /// reads the student data only when it is called.
        /// </summary>
        private readonly List<KeyValuePair<string, Func<DataRow, Form>>> CONSTANCIAS = new List<KeyValuePair<string, Func<DataRow, Form>>>();

        public FormPrincipal(string cadena_conexion)
        {
            CADENA_CONEXION = cadena_conexion;
            InitializeComponent();
            // Must run after InitializeComponent and before the names are copied, since the list
            // box is filled from CONSTANCIAS.
            agregaConstancias();
            foreach (var constancia in CONSTANCIAS) this.listBoxCONSTANCIAS.Items.Add(constancia.Key);
            // Raises SelectedIndexChanged, so the paragraph list starts disabled unless the first
            // entry is "Especial básica".
            this.listBoxCONSTANCIAS.SelectedIndex = 0;
        }

        /// <summary>One entry for each certificate form and mode, created for the chosen career.</summary>
        private void agregaConstancias()
        {
            // The lambdas read the student properties when invoked, not when registered, so one
            // entry serves every student searched later.
            agrega("Carta de buena conducta", c => new FormBuenaConducta(CADENA_CONEXION, claveUnica, clave(c), plan(c), area(c), generacion(c), activa(c), sexo, nombreCompleto, c["nombre_carrera"].ToString(), c["condicion"].ToString(), estatus(c)));
            agrega("Beca de movilidad", c => new FormBecaMovilidad(CADENA_CONEXION, claveUnica, clave(c), plan(c), area(c), generacion(c), activa(c), sexo, nombreCompleto, curp, c["clave_estado_actual"].ToString(), estatus(c)));
            agrega("Beca de servicio social", c => new FormBecaServicioSocial(CADENA_CONEXION, claveUnica, clave(c), plan(c), area(c), generacion(c), activa(c), sexo, nombreCompleto, curp, estatus(c)));
            agrega("Beca de titulación", c => new FormBecaTitulacion(CADENA_CONEXION, claveUnica, clave(c), plan(c), area(c), generacion(c), activa(c), sexo, nombreCompleto, curp, c["nombre_carrera"].ToString(), c["condicion"].ToString(), estatus(c)));
            // Each foreach iteration captures its own tipo, so the three entries pass "PRIMERA
            // VEZ", "NORMAL" and "NORMAL2" respectively.
            foreach (string tipo in new[] { "PRIMERA VEZ", "NORMAL", "NORMAL2" })
                agrega("Manutención (" + tipo + ")", c => new FormMANUTENCION(CADENA_CONEXION, claveUnica, clave(c), plan(c), (short)area(c), tipo, generacion(c), activa(c), estatus(c)));
            agrega("Medicina: constancia de internado", c => new FormMEDInternadoSS(CADENA_CONEXION, "internado", claveUnica, clave(c), plan(c), area(c), generacion(c), activa(c), sexo, nombre, apellidos, c["nombre_carrera"].ToString(), estatus(c)));
            agrega("Medicina: constancia de servicio social", c => new FormMEDInternadoSS(CADENA_CONEXION, "servicio social", claveUnica, clave(c), plan(c), area(c), generacion(c), activa(c), sexo, nombre, apellidos, c["nombre_carrera"].ToString(), estatus(c)));
            // parrafo(0) to parrafo(10) pass the checked state of the eleven paragraph items, in
            // designer order, at the moment Generar is pressed.
            agrega("Especial básica", c => new FormEspecialesBasica(CADENA_CONEXION, claveUnica, clave(c), plan(c), area(c), generacion(c), activa(c), estatus(c), sexo, nombreCompleto,
                c["clave_estado_actual"].ToString(), c["condicion"].ToString(), c["nombre_carrera"].ToString(), idDependencia, nombreFacultad,
                parrafo(0), parrafo(1), parrafo(2), parrafo(3), parrafo(4), parrafo(5), parrafo(6), parrafo(7), parrafo(8), parrafo(9), parrafo(10)));
            string[] instituciones = { "IMSS", "ISSSTE", "SSA", "Hospital Militar" };
            for (int i = 0; i < instituciones.Length; i++)
            {
                // A for loop variable is shared by all iterations, so without this copy every
                // lambda would see 4 after the loop; the copy gives 0 to 3 in array order.
                int institucion = i;
                agrega("Especial internado rotatorio (" + instituciones[i] + ")", c => new FormEspecialesInternado(CADENA_CONEXION, claveUnica, clave(c), plan(c), generacion(c), activa(c), area(c).ToString(), sexo, apellidos, nombre, c["nombre_carrera"].ToString(), idDependencia, nombreFacultad, institucion, estatus(c)));
            }
            agrega("Especial descanso vacacional", c => new FormEspecialesDescVac(CADENA_CONEXION, claveUnica, clave(c), plan(c), generacion(c), activa(c), sexo, nombreCompleto, c["condicion"].ToString(), c["nombre_carrera"].ToString(), idDependencia, nombreFacultad));
            agrega("Especial tesis", c => new FormEspecialesTesis(CADENA_CONEXION, sexo, claveUnica, nombre, apellidos, c["nombre_carrera"].ToString(), generacion(c), activa(c), clave(c), (int)plan(c), idDependencia, nombreFacultad));
            // This constructor takes clave única, plan and generation as strings, so they are
            // converted here.
            agrega("Especial título en trámite", c => new FormEspecialesTituloTramite(CADENA_CONEXION, sexo, nombreCompleto, c["nombre_carrera"].ToString(), idDependencia, nombreFacultad, claveUnica.ToString(), clave(c), plan(c).ToString(), generacion(c).ToString(), activa(c)));
            agrega("Especial plan de estudios", c => new FormEspecialesPlanEstudios(CADENA_CONEXION, nombreFacultad, sexo, claveUnica, clave(c), plan(c), generacion(c), activa(c), idDependencia, nombreCompleto, c["nombre_carrera"].ToString()));
            agrega("Certificado de estudios de posgrado", c => new FormCertificadoEstudiosPosgrado(CADENA_CONEXION, claveUnica, generacion(c), activa(c), clave(c), plan(c), area(c)));
            agrega("Formato único académico", c => new FormFormatoUnicoAcademico(CADENA_CONEXION, claveUnica, clave(c), plan(c), area(c), generacion(c), activa(c), sexo, nombreCompleto, c["nombre_carrera"].ToString(), c["condicion"].ToString(), estatus(c)));
            // Uses no student or career data, only the connection string.
            agrega("Certificado de materias", c => new FormCertificadoMaterias(CADENA_CONEXION));
        }

        private void agrega(string nombre, Func<DataRow, Form> crea)
        {
            CONSTANCIAS.Add(new KeyValuePair<string, Func<DataRow, Form>>(nombre, crea));
        }

        #region datos del alumno y de la carrera elegida
        private long claveUnica { get { return Convert.ToInt64(ALUMNO["clave_unica"]); } }
        private string nombre { get { return ALUMNO["nombre"].ToString().Trim(); } }
        /// <summary>
        /// The outer Trim removes the space left when a surname is empty, so "Pérez" plus an empty
        /// maternal surname gives "Pérez".
        /// </summary>
        private string apellidos { get { return (ALUMNO["apellido_paterno"].ToString().Trim() + " " + ALUMNO["apellido_materno"].ToString().Trim()).Trim(); } }
        private string nombreCompleto { get { return nombre + " " + apellidos; } }
        private string sexo { get { return ALUMNO["sexo"].ToString().Trim(); } }
        private string curp { get { return ALUMNO["curp"].ToString(); } }
        private string idDependencia { get { return FACULTAD["id_dependencia"].ToString().Trim(); } }
        private string nombreFacultad { get { return FACULTAD["nombre"].ToString().Trim(); } }
        private static string clave(DataRow c) { return c["clave_carrera"].ToString(); }
        private static decimal plan(DataRow c) { return Convert.ToDecimal(c["clave_plan_estudios"]); }
        private static decimal area(DataRow c) { return Convert.ToDecimal(c["clave_area_especializacion"]); }
        private static short generacion(DataRow c) { return Convert.ToInt16(c["generacion"]); }
        /// <summary>
        /// Maps the bit column to 1 or 0 as the decimal the forms expect.
        /// </summary>
        private static decimal activa(DataRow c) { return Convert.ToBoolean(c["activo"]) ? 1 : 0; }
        private static short estatus(DataRow c) { return Convert.ToInt16(c["clave_estatus"]); }
        /// <summary>
        /// Index follows the designer order: 0 is "Ex alumno", 10 is "Duración del plan
        /// curricular".
        /// </summary>
        private bool parrafo(int indice) { return this.checkedListBoxPARRAFOS.GetItemChecked(indice); }
        #endregion

        private void buttonBuscar_Click(object sender, EventArgs e)
        {
            long clave_unica;
            // Clearing the careers, Generar and ALUMNO first means a failed search leaves nothing
            // of the previous student to generate from.
            this.comboBoxCARRERA.DataSource = null;
            this.buttonGenerar.Enabled = false;
            ALUMNO = null;
            if (!long.TryParse(this.textBoxCLAVE_UNICA.Text.Trim(), out clave_unica))
            {
                this.labelALUMNO.Text = "Escriba una clave única válida.";
                return;
            }

            DataTable alumno = consultaDatos("SELECT clave_unica, nombre, apellido_paterno, apellido_materno, sexo, curp FROM dbo.Alumnos WHERE clave_unica = @clave_unica",
                new SqlParameter("@clave_unica", clave_unica));
            DataTable facultad = consultaDatos("SELECT id_dependencia, nombre FROM dbo.Facultad");
            // A failed query also lands here, because consultaDatos returns an empty table after
            // showing its error box.
            if (alumno.Rows.Count == 0 || facultad.Rows.Count == 0)
            {
                this.labelALUMNO.Text = "No se ha encontrado al alumno con clave única " + clave_unica + ".";
                return;
            }
            ALUMNO = alumno.Rows[0];
            FACULTAD = facultad.Rows[0];
            this.labelALUMNO.Text = nombreCompleto;

            // Set before DataSource so the list shows the career names; its items are DataRowView
            // objects, which creaConstancia unwraps.
            this.comboBoxCARRERA.DisplayMember = "nombre_carrera";
            // Active careers come first, then the newest generation, so the default selection is
            // the most recent active career.
            this.comboBoxCARRERA.DataSource = consultaDatos(
                "SELECT dbo.AlumnosCarreras.clave_carrera, dbo.Carreras.nombre_carrera, dbo.AlumnosCarreras.clave_plan_estudios, " +
                "dbo.AlumnosCarreras.clave_area_especializacion, dbo.AlumnosCarreras.generacion, dbo.AlumnosCarreras.activo, " +
                "dbo.AlumnosCarreras.clave_estatus, dbo.AlumnosCarreras.condicion, dbo.AlumnosCarreras.clave_estado_actual " +
                "FROM dbo.AlumnosCarreras INNER JOIN dbo.Carreras ON dbo.AlumnosCarreras.clave_carrera = dbo.Carreras.clave_carrera " +
                "WHERE dbo.AlumnosCarreras.clave_unica = @clave_unica ORDER BY dbo.AlumnosCarreras.activo DESC, dbo.AlumnosCarreras.generacion DESC",
                new SqlParameter("@clave_unica", clave_unica));
            this.buttonGenerar.Enabled = this.comboBoxCARRERA.Items.Count > 0;
        }

        /// <summary>Creates the chosen certificate's form for the chosen career.</summary>
        public Form creaConstancia()
        {
            // The combo is bound to a DataTable, so SelectedItem is a DataRowView and Row is the
            // career row the factories read.
            DataRow carrera = ((DataRowView)this.comboBoxCARRERA.SelectedItem).Row;
            return CONSTANCIAS[this.listBoxCONSTANCIAS.SelectedIndex].Value(carrera);
        }

        private void buttonGenerar_Click(object sender, EventArgs e)
        {
            // The using disposes the certificate form once its modal dialog closes.
            using (Form constancia = creaConstancia())
                constancia.ShowDialog(this);
        }

        private void listBoxCONSTANCIAS_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Compares the displayed title, so this text must match the name registered for that
            // entry in agregaConstancias.
            this.checkedListBoxPARRAFOS.Enabled = this.listBoxCONSTANCIAS.SelectedItem.ToString() == "Especial básica";
        }

        /// <summary>
        /// With no parameters the params array is empty; the adapter opens and closes its own
        /// connection from the string during Fill.
        /// </summary>
        private DataTable consultaDatos(string txt_consulta, params SqlParameter[] parametros)
        {
            DataTable consulta = new DataTable();
            try
            {
                SqlDataAdapter adaptador = new SqlDataAdapter(txt_consulta, CADENA_CONEXION);
                adaptador.SelectCommand.Parameters.AddRange(parametros);
                adaptador.Fill(consulta);
            }
            catch (Exception ex)
            {
                MessageBox.Show("No se ha podido consultar la base de datos\r\n\r\n" + ex.Message, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Callers check Rows.Count rather than catching exceptions, since errors are reported
            // here.
            return consulta;
        }
    }
}
