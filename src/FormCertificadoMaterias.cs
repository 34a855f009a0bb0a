/*
 * Lets the user pick, add, edit and delete printer-position profiles for a subject certificate,
 * each holding an X and Y offset for six printed fields. Profiles are loaded into the shared
 * CONFIGURACIONES table, which feeds both the combo on the first tab and the list grid on the
 * third tab, so combo item i, grid row i and table row i are the same profile. The arrow buttons
 * change offsets in memory at INDICE_SELEC, and Guardar writes them to the database, logs the
 * change, reloads the table and redraws the list, while Cancelar reloads and drops unsaved edits.
 * The text of the message panel doubles as the add-versus-edit mode flag, and a blinking-frame
 * animation counted in N_FLASHASOS makes Save and Cancel do nothing while it runs.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using Ionic.Zip;
using Microsoft.Reporting.WinForms;
using System.Drawing.Printing;
using Calcular_Ciclo_Periodo;
using CalcularAlumnosDatosFacultad;
using Constancias_SIAE.escolarDataSetTableAdapters;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;

namespace Constancias_SIAE
{
    public partial class FormCertificadoMaterias : Form
    {
        /// <summary>
        /// Each name is the prefix of a pair of columns in CONFIGURACIONES, name + "_x" and name +
        /// "_y"; insertaRenglon zeroes both for every name, and obtenAjusteMostrando returns one of
        /// these prefixes.
        /// </summary>
        private static readonly string[] CAMPOS = { "facultad", "recibo", "fecha", "elaboro", "autoridad", "cargo" };

        // The printer-position profiles of this certificate, followed by the two reserved rows
        // "Predeterminada" and "Mas...".
        private DataTable CONFIGURACIONES;
        /// <summary>
        /// Index into CONFIGURACIONES of the profile shown in the edit controls. It is set from the
        /// grid selection, or to the last row when buttonNuevo_Click appends a blank profile, and
        /// the arrow buttons and the radio handler read and write offsets at this index.
        /// </summary>
        private int INDICE_SELEC = 0;
        /// <summary>
        /// Counts ticks of the blinking-frame animation; 0 means no animation is running, and while
        /// it is non-zero Save and Cancel make no changes.
        /// </summary>
        private int N_FLASHASOS = 0;
        /// <summary>
        /// Certificate-type key passed to the profile queries and to each audit entry written by
        /// this form.
        /// </summary>
        private readonly string _tipoConstancia = "CertiMates";
        /// <summary>
        /// Label passed into each audit entry this form appends.
        /// </summary>
        private readonly string _campo1Label = "Certificado de Materias";
        /// <summary>
        /// Adapter used for the profile query, insert, update and delete calls; its connection
        /// string is set in the constructor.
        /// </summary>
        private readonly Impresion_ConfiguracionConstanciasSIAETableAdapter impresion_ConfiguracionConstanciasSIAETableAdapter = new Impresion_ConfiguracionConstanciasSIAETableAdapter();
        /// <summary>
        /// Used only by validaDatos to look for a stored profile with the same name when adding.
        /// </summary>
        private readonly BuscaNombreConfiguracionTableAdapter buscaNombreConfiguracionTableAdapter = new BuscaNombreConfiguracionTableAdapter();

        public FormCertificadoMaterias(string cadena_conexion)
        {
            InitializeComponent();
            // Both adapters need the connection string before cargaConfiguraciones runs, because
            // that call queries the database straight away.
            this.impresion_ConfiguracionConstanciasSIAETableAdapter.Connection.ConnectionString = cadena_conexion;
            this.buscaNombreConfiguracionTableAdapter.Connection.ConnectionString = cadena_conexion;
            cargaConfiguraciones();
        }

        /// <summary>
        /// Reads the stored profiles of _tipoConstancia in the order they were created, appends the
        /// two reserved rows and fills the first tab's combo in the same order.
        /// </summary>
        private void cargaConfiguraciones()
        {
            // GetData replaces CONFIGURACIONES with a fresh table, so offsets changed in memory
            // but not saved, and any blank row appended for a new profile, are dropped on every
            // reload.
            CONFIGURACIONES = this.impresion_ConfiguracionConstanciasSIAETableAdapter.GetData(_tipoConstancia);
            // The two reserved rows always come after the stored profiles, so stored profile i
            // keeps index i and the grid can list just the first Rows.Count - 2 rows.
            insertaRenglon("Predeterminada");
            insertaRenglon("Mas...");
            // Clearing first keeps the combo's item indices equal to the table's row indices after
            // each reload.
            this.comboBoxCONFIGURACION.Items.Clear();
            foreach (DataRow renglon in CONFIGURACIONES.Rows)
                this.comboBoxCONFIGURACION.Items.Add(renglon["descripcion"].ToString());
        }

        /// <summary>Appends to CONFIGURACIONES a profile with the default positions (all 0).</summary>
        private void insertaRenglon(string descripcion)
        {
            // Columns not set here, such as id if the table has one, keep their column default;
            // Save and delete check id for DBNull before using it.
            DataRow renglon = CONFIGURACIONES.NewRow();
            renglon["descripcion"] = descripcion;
            foreach (string campo in CAMPOS)
            {
                // For example "fecha" sets fecha_x and fecha_y to 0.
                renglon[campo + "_x"] = 0;
                renglon[campo + "_y"] = 0;
            }
            // The row is added after every existing row, so it ends up at Rows.Count - 1.
            CONFIGURACIONES.Rows.Add(renglon);
        }

        /// <summary>
        /// Returns to the first tab with the profile highlighted in the grid chosen in the combo
        /// and its description shown; with no selection it falls back to row 0, which is the first
        /// stored profile, or "Predeterminada" when none are stored.
        /// </summary>
        private void buttonRegresar_Click(object sender, EventArgs e)
        {
            this.tabControlCertificadoMaterias.SelectedTab = this.tabControlCertificadoMaterias.TabPages[0];

            int pos = 0;
            if (this.dataGridViewListaConfiguraciones.Rows.Count > 0)
                if (this.dataGridViewListaConfiguraciones.SelectedRows.Count > 0)
                    pos = this.dataGridViewListaConfiguraciones.SelectedRows[0].Index;

            // Grid index equals table index, so the same pos selects the matching combo item and
            // description.
            this.comboBoxCONFIGURACION.SelectedIndex = pos;
            this.textBoxCONFIGURACION.Text = CONFIGURACIONES.Rows[pos]["descripcion"].ToString();
        }

        /// <summary>
        /// Enters edit mode: the list and the Return, Delete and New buttons are locked out, and
        /// the three panels are enabled so the name box and arrow buttons can change the selected
        /// profile.
        /// </summary>
        private void buttonEditar_Click(object sender, EventArgs e)
        {
            this.buttonRegresar.Visible = false;
            this.buttonEliminar.Visible = false;
            this.buttonNuevo.Visible = false;
            this.dataGridViewListaConfiguraciones.Enabled = false;
            this.panel1.Enabled = this.panel2.Enabled = this.panel3.Enabled = true;
            this.buttonCancelar.Visible = true;
            this.buttonGuardar.Visible = true;
            this.buttonEditar.Visible = false;


            // buttonGuardar_Click and validaDatos treat any message without the word "AGREGANDO"
            // as an edit of an existing profile, so this text must not contain that word.
            this.textBoxMensaje.Text = "Ahora estás EDITANDO la configuración:\r\n" + this.textBoxNombre.Text.ToString();
            this.panelMensaje.Location = new System.Drawing.Point(30, 72);
            this.panelMensaje.Size = new System.Drawing.Size(300, 380);
            this.panelMensaje.Visible = true;

            this.textBoxNombre.Focus();
        }

        /// <summary>
        /// Ignored while the frame animation runs; otherwise the reload throws away in-memory
        /// offset changes and any blank row from buttonNuevo_Click before the list is redrawn.
        /// </summary>
        private void buttonCancelar_Click(object sender, EventArgs e)
        {
            if (N_FLASHASOS == 0)
            {
                cargaConfiguraciones();
                
                // cargaConfiguraciones does not touch the grid, so its selection still marks the
                // row to re-select, or row 0 when there is none.
                int pos = 0;
                if (this.dataGridViewListaConfiguraciones.Rows.Count > 0)
                    if (this.dataGridViewListaConfiguraciones.SelectedRows.Count > 0)
                        pos = this.dataGridViewListaConfiguraciones.SelectedRows[0].Index;

                muestraConfiguraciones(pos);
            }
        }

        /// <summary>
        /// Leaves edit mode and rebuilds the grid from the stored profiles, selecting row
        /// pre_selec; selecting it raises SelectionChanged, which sets INDICE_SELEC and loads that
        /// profile into the edit controls.
        /// </summary>
        private void muestraConfiguraciones(int pre_selec)
        {
            this.buttonNuevo.Location = new System.Drawing.Point(126, 460);
            this.buttonNuevo.Visible = true;
            this.buttonCancelar.Visible = false;
            this.buttonGuardar.Visible = false;
            this.buttonRegresar.Visible = true;

            // Rows are cleared and re-added one by one, each 60 pixels high, with the description
            // in the first cell.
            this.dataGridViewListaConfiguraciones.Rows.Clear();

            // Count - 2 skips "Predeterminada" and "Mas...": with 3 stored profiles the table has
            // 5 rows and only indices 0 to 2 are listed.
            for (int i = 0; i < CONFIGURACIONES.Rows.Count - 2; i++)
            {
                DataGridViewRow renglon = new DataGridViewRow();
                renglon.Height = 60;
                this.dataGridViewListaConfiguraciones.Rows.Add(renglon);
                this.dataGridViewListaConfiguraciones.Rows[i].Cells[0].Value = CONFIGURACIONES.Rows[i]["descripcion"].ToString();
            }

            // All panels are disabled in list mode, then panel2 is re-enabled when there is at
            // least one profile to select.
            this.panel1.Enabled = this.panel2.Enabled = this.panel3.Enabled = false;
            if (this.dataGridViewListaConfiguraciones.Rows.Count > 0)
            {
                // pre_selec must be lower than the grid's row count.
                this.dataGridViewListaConfiguraciones.Rows[pre_selec].Selected = true;
                
                this.panel2.Enabled = true;
            }
            this.dataGridViewListaConfiguraciones.Enabled = true;
            this.panelMensaje.Visible = false;
        }

        /// <summary>
        /// Validates and saves the profile being added or edited, appends an audit entry, then
        /// reloads and redraws the list with the saved profile selected.
        /// </summary>
        private void buttonGuardar_Click(object sender, EventArgs e)
        {
            bool para_actualizar = false;
            // The mode comes from the message text set by buttonNuevo_Click or buttonEditar_Click.
            bool agregando = this.textBoxMensaje.Text.ToString().Contains("AGREGANDO");

            // sel is the grid's selected row, or INDICE_SELEC when the grid has none; it picks the
            // row whose offsets are saved in edit mode and logged afterwards.
            int sel = -1;
            if(dataGridViewListaConfiguraciones.SelectedRows.Count > 0)
                sel = this.dataGridViewListaConfiguraciones.SelectedRows[0].Index;
            else
                sel = this.INDICE_SELEC;

            // snapshots para log
            LogConfigImp.ConfigSnapshot before  = null;
            long beforeId = 0;
            // In edit mode the stored copy of the row is read before the update so the audit can
            // compare old and new values; with no id column or a null id, beforeId stays 0 and no
            // snapshot is taken.
            if (!agregando && sel >= 0 && sel < CONFIGURACIONES.Rows.Count)
            {
                if (CONFIGURACIONES.Columns.Contains("id")
                    && CONFIGURACIONES.Rows[sel]["id"] != DBNull.Value)
                    beforeId = Convert.ToInt64(CONFIGURACIONES.Rows[sel]["id"]);

                if (beforeId > 0)
                    before = LogConfigImp.GetSnapshotFromDbById(impresion_ConfiguracionConstanciasSIAETableAdapter, _tipoConstancia, beforeId);
            }
            // While the animation runs para_actualizar stays false, so nothing is saved, logged or
            // redrawn.
            if (this.N_FLASHASOS == 0)
            {
                para_actualizar = validaDatos();
                if (para_actualizar)
                {
                    // A new profile is stored with the typed name and the offsets of the blank row
                    // at INDICE_SELEC, which buttonNuevo_Click pointed at the last row of the
                    // table.
                    if (agregando)
                    {
                        this.impresion_ConfiguracionConstanciasSIAETableAdapter.AgregaNueva2(_tipoConstancia,
                            this.textBoxNombre.Text, 0, 0,
                            Convert.ToInt32(CONFIGURACIONES.Rows[INDICE_SELEC]["facultad_x"]),
                            Convert.ToInt32(CONFIGURACIONES.Rows[INDICE_SELEC]["facultad_y"]),
                            Convert.ToInt32(CONFIGURACIONES.Rows[INDICE_SELEC]["recibo_x"]),
                            Convert.ToInt32(CONFIGURACIONES.Rows[INDICE_SELEC]["recibo_y"]),
                            Convert.ToInt32(CONFIGURACIONES.Rows[INDICE_SELEC]["fecha_x"]),
                            Convert.ToInt32(CONFIGURACIONES.Rows[INDICE_SELEC]["fecha_y"]),
                            Convert.ToInt32(CONFIGURACIONES.Rows[INDICE_SELEC]["elaboro_x"]),
                            Convert.ToInt32(CONFIGURACIONES.Rows[INDICE_SELEC]["elaboro_y"]),
                            Convert.ToInt32(CONFIGURACIONES.Rows[INDICE_SELEC]["autoridad_x"]),
                            Convert.ToInt32(CONFIGURACIONES.Rows[INDICE_SELEC]["autoridad_y"]),
                            Convert.ToInt32(CONFIGURACIONES.Rows[INDICE_SELEC]["cargo_x"]),
                            Convert.ToInt32(CONFIGURACIONES.Rows[INDICE_SELEC]["cargo_y"]));
                    }
                    else
                    {
                        // An edit sends the typed name and the offsets of row sel, with beforeId
                        // as the last argument.
                        this.impresion_ConfiguracionConstanciasSIAETableAdapter.Actualiza2(
                            this.textBoxNombre.Text,
                            Convert.ToInt32(CONFIGURACIONES.Rows[sel]["facultad_x"]),
                            Convert.ToInt32(CONFIGURACIONES.Rows[sel]["facultad_y"]),
                            Convert.ToInt32(CONFIGURACIONES.Rows[sel]["recibo_x"]),
                            Convert.ToInt32(CONFIGURACIONES.Rows[sel]["recibo_y"]),
                            Convert.ToInt32(CONFIGURACIONES.Rows[sel]["fecha_x"]),
                            Convert.ToInt32(CONFIGURACIONES.Rows[sel]["fecha_y"]),
                            Convert.ToInt32(CONFIGURACIONES.Rows[sel]["elaboro_x"]),
                            Convert.ToInt32(CONFIGURACIONES.Rows[sel]["elaboro_y"]),
                            Convert.ToInt32(CONFIGURACIONES.Rows[sel]["autoridad_x"]),
                            Convert.ToInt32(CONFIGURACIONES.Rows[sel]["autoridad_y"]),
                            Convert.ToInt32(CONFIGURACIONES.Rows[sel]["cargo_x"]),
                            Convert.ToInt32(CONFIGURACIONES.Rows[sel]["cargo_y"]),
                            beforeId);
                    }
                }
            }

            // Reached only after validation passed and the database call returned without
            // throwing.
            if (para_actualizar)
            {
                // after = CONFIGURACIONES row edited in memory (cargaConfiguraciones refreshes)
                LogConfigImp.ConfigSnapshot after = LogConfigImp.BuildAfterFromUi(
                    beforeId, textBoxNombre.Text,
                    Convert.ToInt32(CONFIGURACIONES.Rows[sel]["facultad_x"]),
                    Convert.ToInt32(CONFIGURACIONES.Rows[sel]["facultad_y"]),
                    Convert.ToInt32(CONFIGURACIONES.Rows[sel]["recibo_x"]),
                    Convert.ToInt32(CONFIGURACIONES.Rows[sel]["recibo_y"]),
                    Convert.ToInt32(CONFIGURACIONES.Rows[sel]["fecha_x"]),
                    Convert.ToInt32(CONFIGURACIONES.Rows[sel]["fecha_y"]),
                    Convert.ToInt32(CONFIGURACIONES.Rows[sel]["elaboro_x"]),
                    Convert.ToInt32(CONFIGURACIONES.Rows[sel]["elaboro_y"]),
                    Convert.ToInt32(CONFIGURACIONES.Rows[sel]["autoridad_x"]),
                    Convert.ToInt32(CONFIGURACIONES.Rows[sel]["autoridad_y"]),
                    Convert.ToInt32(CONFIGURACIONES.Rows[sel]["cargo_x"]),
                    Convert.ToInt32(CONFIGURACIONES.Rows[sel]["cargo_y"]));

                // CREATE entries carry id 0 and the text "nuevo perfil"; UPDATE entries carry the
                // snapshot's id and the differences between the snapshot and the new values, or id
                // 0 when no snapshot was read.
                string accion = agregando ? "CREATE" : "UPDATE";
                long   logId  = (!agregando && before != null) ? before.Id : 0;
                string logChg = agregando ? "nuevo perfil"
                    : LogConfigImp.BuildChanges(before, after);

                LogConfigImp.AppendAuditConfig(_tipoConstancia, textBoxNombre.Text,
                    accion, logId, _campo1Label, logChg);
                // The audit values above must be read before this reload, which replaces
                // CONFIGURACIONES and drops the appended blank row.
                cargaConfiguraciones();

                int sel_pos = 0;
                // After the reload the new profile is the last stored one, just before the
                // reserved pair: with 4 stored profiles the table has 6 rows and the new one is at
                // 6 - 3 = 3.
                if (agregando)
                    sel_pos = CONFIGURACIONES.Rows.Count - 3;
                else
                {
                    // In edit mode the grid keeps its selection, so the same profile is selected
                    // again.
                    if (this.dataGridViewListaConfiguraciones.Rows.Count > 0 && dataGridViewListaConfiguraciones.SelectedRows.Count > 0)
                        sel_pos = dataGridViewListaConfiguraciones.SelectedRows[0].Index;
                }
                muestraConfiguraciones(sel_pos);
            }
        }

        /// <summary>
        /// Trims the name in place, then rejects an empty name, the two reserved names and, in add
        /// mode only, a name already stored; each rejection shows an error, refocuses the name box
        /// and returns false.
        /// </summary>
        private bool validaDatos()
        {
            this.textBoxNombre.Text = this.textBoxNombre.Text.ToString().Trim();
            if (this.textBoxNombre.Text == "")
            {
                MessageBox.Show("Te falta capturar el Nombre", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.textBoxNombre.Focus();
                return false;
            }
            else
            {
                // These are the descriptions of the reserved rows appended by
                // cargaConfiguraciones, so a stored profile with either name could not be told
                // apart from them in the combo.
                if (this.textBoxNombre.Text == "Predeterminada" || this.textBoxNombre.Text == "Mas...")
                {
                    MessageBox.Show("No puedes usar ese nombre para una configuración", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    this.textBoxNombre.Focus();
                    return false;
                }
                else
                {
                    if (this.textBoxMensaje.Text.ToString().Contains("AGREGANDO"))
                    {
                        // The check queries the database, so adding "Laser 2" fails when any
                        // stored profile of this certificate type already has that name; edits
                        // skip this check.
                        if (this.buscaNombreConfiguracionTableAdapter.GetData("CertiMates", this.textBoxNombre.Text).Rows.Count > 0)
                        {
                            MessageBox.Show("Ya existe otra configuración con ese mismo Nombre", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            this.textBoxNombre.Focus();
                            return false;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Appends a blank in-memory row and points INDICE_SELEC at it so the arrow buttons edit
        /// it; it reaches the database only through Guardar, and Cancelar's reload drops it.
        /// </summary>
        private void buttonNuevo_Click(object sender, EventArgs e)
        {
            this.insertaRenglon("");
            // With 3 stored profiles the new row is index 5, after the reserved rows at 3 and 4.
            this.INDICE_SELEC = this.CONFIGURACIONES.Rows.Count - 1;

            this.buttonRegresar.Visible = false;
            this.buttonEliminar.Visible = false;
            this.buttonNuevo.Visible = false;
            this.dataGridViewListaConfiguraciones.Enabled = false;
            this.textBoxNombre.Text = CONFIGURACIONES.Rows[INDICE_SELEC]["descripcion"].ToString();
            // obtenAjusteMostrando decides which field's pair is shown; both start at 0.
            this.textBoxX.Text = CONFIGURACIONES.Rows[INDICE_SELEC][obtenAjusteMostrando() + "_x"].ToString();
            this.textBoxY.Text = CONFIGURACIONES.Rows[INDICE_SELEC][obtenAjusteMostrando() + "_y"].ToString();
            this.panel2.Enabled = true;
            this.panel3.Enabled = true;
            this.panel1.Enabled = true;
            this.buttonCancelar.Visible = true;
            this.buttonGuardar.Visible = true;
            this.buttonEditar.Visible = false;

            // The word "AGREGANDO" here is the add-mode flag read by buttonGuardar_Click and
            // validaDatos.
            this.textBoxMensaje.Text = "Ahora estás AGREGANDO una NUEVA configuración";
            this.panelMensaje.Location = new System.Drawing.Point(30, 72);
            this.panelMensaje.Size = new System.Drawing.Size(300, 380);
            this.panelMensaje.Visible = true;

            this.textBoxNombre.Focus();
        }

        /// <summary>
        /// After a Yes answer, deletes the selected profile by its id, logs it and redraws the
        /// list; a selected row with no id value is left untouched.
        /// </summary>
        private void buttonEliminar_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Esta acción eliminará la configuración de ésta impresora permanentemente.\r\n¿Estas seguro de continuar?", "ATENCIÓN", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                if (dataGridViewListaConfiguraciones.Rows.Count > 0)
                {
                    if (dataGridViewListaConfiguraciones.SelectedRows.Count > 0)
                    {
                        int sel = dataGridViewListaConfiguraciones.SelectedRows[0].Index;
                        if (sel >= 0 && sel < CONFIGURACIONES.Rows.Count)
                        {
                            if (CONFIGURACIONES.Columns.Contains("id") && CONFIGURACIONES.Rows[sel]["id"] != DBNull.Value)
                            {
                                // snapshot before (+ descripción antes de borrar)
                                long   delId = Convert.ToInt64(CONFIGURACIONES.Rows[sel]["id"]);
                                // The snapshot is read before the delete, while the row still
                                // exists; its description is logged, or the name box text when no
                                // snapshot or description was found.
                                LogConfigImp.ConfigSnapshot before = LogConfigImp.GetSnapshotFromDbById(impresion_ConfiguracionConstanciasSIAETableAdapter, _tipoConstancia, delId);
                                string delDesc = (before != null && before.Descripcion != null)
                                    ? before.Descripcion
                                    : (this.textBoxNombre.Text ?? "");

                                // An exception from Eliminar leaves this handler, so neither the
                                // log entry nor the refresh below runs.
                                try
                                {
                                    /* Eliminar borra */
                                    this.impresion_ConfiguracionConstanciasSIAETableAdapter.Eliminar(delId);
                                }
                                catch (Exception)
                                {
                                    throw;
                                }

                                // log después — notificación cosmética, nunca debe bloquear
                                try
                                {
                                    string accion = "DELETE";
                                    long   logId  = delId;
                                    // The change text compares the snapshot with an "after"
                                    // rebuilt from the deleted row's own values, prefixed with
                                    // "deleted: "; without a snapshot only "deleted" is logged.
                                    string logChg = before != null
                                        ? "deleted: " + LogConfigImp.BuildChanges(before,
                                              LogConfigImp.BuildAfterFromUi(
                                                before.Id, before.Descripcion,
                                                before.FacultadX, before.FacultadY, before.ReciboX,  before.ReciboY,
                                                before.FechaX,    before.FechaY,    before.ElaboroX, before.ElaboroY,
                                                before.AutoridadX, before.AutoridadY, before.CargoX,  before.CargoY))
                                        : "deleted";

                                    LogConfigImp.AppendAuditConfig(_tipoConstancia, delDesc,
                                        accion, logId, _campo1Label, logChg);
                                }
                                catch
                                {
                                    // registro de log falló, la eliminación en DB ya se completó
                                }

                                this.textBoxNombre.Text = this.textBoxX.Text = this.textBoxY.Text = "";
                                // Selects the row before the deleted one: deleting index 2 selects
                                // 1, deleting index 0 selects the new index 0; after deleting the
                                // only profile the grid is empty and nothing is selected.
                                int pos = sel;
                                if (pos > 0)
                                    pos--;
                                cargaConfiguraciones();
                                muestraConfiguraciones(pos);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A true result from textoPermitido marks the key as handled, which keeps the character
        /// out of the box.
        /// </summary>
        private void textBoxNombre_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = textoPermitido(e.KeyChar);
        }

        /// <summary>
        /// Returns true to reject a key, after two beeps, and false to allow it: letters including
        /// ñ and Ñ, digits, the listed punctuation and backspace pass, while for example '!' or 'á'
        /// is rejected.
        /// </summary>
        private bool textoPermitido(char tecla)
        {
            /* En esta función se declaran los caracteres validos para el campo "Nombre".
             * Los valores "BufferKey" o "Backspace 8" son aquellos que son teclas:
             * "DELETE, BACKSPACE, HOME, CURSOR...." que no hacen modificaciones al campo sólo lo cambian
             * les permites su uso porque es escencial. El resto son los caracteres que se encuentran
             * dentro del condicional "case". Cuando
             * verdadero = el carácter no es válido, luego se ejecutan las sentencias dentro del bucle "if"
             * falso = el carácter es válido, entonces el if no se ejecuta y se permite capturar el carácter*/
            switch (tecla)
            {
                case 'a':
                case 'b':
                case 'c':
                case 'd':
                case 'e':
                case 'f':
                case 'g':
                case 'h':
                case 'i':
                case 'j':
                case 'k':
                case 'l':
                case 'm':
                case 'n':
                case 'ñ':
                case 'o':
                case 'p':
                case 'q':
                case 'r':
                case 's':
                case 't':
                case 'u':
                case 'v':
                case 'w':
                case 'x':
                case 'y':
                case 'z':
                case 'A':
                case 'B':
                case 'C':
                case 'D':
                case 'E':
                case 'F':
                case 'G':
                case 'H':
                case 'I':
                case 'J':
                case 'K':
                case 'L':
                case 'M':
                case 'N':
                case 'Ñ':
                case 'O':
                case 'P':
                case 'Q':
                case 'R':
                case 'S':
                case 'T':
                case 'U':
                case 'V':
                case 'W':
                case 'X':
                case 'Y':
                case 'Z':
                case '0':
                case '1':
                case '2':
                case '3':
                case '4':
                case '5':
                case '6':
                case '7':
                case '8':
                case '9':
                case ' ':   //ESPACIO... puede estar o no en una cadena
                case '-':   //Guion... puede estar o no en una cadena
                case '/':   //Diagonal... puede estar o no en una cadena
                case '.':   //Punto... puede estar o no en una cadena
                case '_':   //Subguion... puede estar o no en una cadena
                case '(':   //Parentesis... puede estar o no en una cadena
                case ')':   //Parentesis... puede estar o no en una cadena
                case ',':   //Coma... puede estar o no en una cadena
                case ':':   //Dos puntos... puede estar o no en una cadena
                case '"':   //Comilla doble... puede estar o no en una cadena
                case '@':   //Arroba... puede estar o no en una cadena
                case '#':   //Numeral... puede estar o no en una cadena

                    break;
                default:
                    {
                        // Backspace arrives in KeyPress as character 8 and is let through so the
                        // user can still erase text.
                        if (tecla != 8)
                        {
                            Console.Beep(600, 175);
                            Console.Beep(600, 150);
                            return true;  //SI el carácter ingresado NO está en los casos anteriores, entonces no se permite
                        }
                        else
                            return false;
                    }
            }
            return false;
        }

        /// <summary>
        /// Same convention for the numeric boxes: '7' and backspace are allowed, while '-' is
        /// rejected, so a minus sign cannot be typed.
        /// </summary>
        private bool soloNumeros(char tecla)
        {
            /* En esta función se declaran los caracteres validos para los campos numéricos.
             * Los valores "BufferKey" o "Backspace 8" son aquellos que son teclas:
             * "DELETE, BACKSPACE, HOME, CURSOR...." que no hacen modificaciones al campo sólo lo cambian
             * les permites su uso porque es escencial. El resto son los caracteres que se encuentran
             * dentro del condicional "case". Cuando
             * verdadero = el carácter no es válido, luego se ejecutan las sentencias dentro del bucle "if"
             * falso = el carácter es válido, entonces el if no se ejecuta y se permite capturar el carácter*/
            switch (tecla)
            {
                case '0':
                case '1':
                case '2':
                case '3':
                case '4':
                case '5':
                case '6':
                case '7':
                case '8':
                case '9':
                    break;
                default:
                    {
                        if (tecla != 8)
                        {
                            Console.Beep(600, 175);
                            Console.Beep(600, 150);
                            return true;  //SI el carácter ingresado NO está en los casos anteriores, entonces no se permite
                        }
                        else
                            return false;
                    }
            }
            return false;
        }

        /// <summary>
        /// Keeps INDICE_SELEC and the edit controls in step with the grid selection and shows the
        /// list-mode buttons; with no rows or no selection only New shows, at x 126, and Edit and
        /// Delete are hidden.
        /// </summary>
        private void dataGridViewListaConfiguraciones_SelectionChanged(object sender, EventArgs e)
        {
            if (this.dataGridViewListaConfiguraciones.Rows.Count > 0)
            {
                if (this.dataGridViewListaConfiguraciones.SelectedRows.Count > 0)
                {
                    this.INDICE_SELEC = this.dataGridViewListaConfiguraciones.SelectedRows[0].Index;
                    // New moves to x 189 when Delete is shown beside it, and back to x 126
                    // otherwise.
                    this.buttonNuevo.Location = new System.Drawing.Point(189, 460);
                    this.buttonNuevo.Visible = true;
                    this.buttonEliminar.Visible = true;
                    // Grid row index equals table row index, so the selected profile's name and
                    // the offsets of the chosen field are read directly from CONFIGURACIONES.
                    this.textBoxNombre.Text = CONFIGURACIONES.Rows[INDICE_SELEC]["descripcion"].ToString();
                    this.textBoxX.Text = CONFIGURACIONES.Rows[INDICE_SELEC][obtenAjusteMostrando() + "_x"].ToString();
                    this.textBoxY.Text = CONFIGURACIONES.Rows[INDICE_SELEC][obtenAjusteMostrando() + "_y"].ToString();
                    this.buttonCancelar.Visible = false;
                    this.buttonGuardar.Visible = false;
                    this.buttonEditar.Visible = true;
                    this.buttonRegresar.Visible = true;
                }
                else
                {
                    this.buttonEditar.Visible = false;
                    this.buttonNuevo.Location = new System.Drawing.Point(126, 460);
                    this.buttonNuevo.Visible = true;
                    this.buttonEliminar.Visible = false;
                }
            }
            else
            {
                this.buttonEditar.Visible = false;
                this.buttonNuevo.Location = new System.Drawing.Point(126, 460);
                this.buttonNuevo.Visible = true;
                this.buttonEliminar.Visible = false;
            }
        }

        /// <summary>
        /// Maps the checked radio button to its column prefix from CAMPOS; with none checked it
        /// returns "", which would form the column names "_x" and "_y", not among the table's
        /// columns.
        /// </summary>
        private string obtenAjusteMostrando()
        {
            if (this.radioButtonFacultad.Checked)
                return "facultad";
            else if (this.radioButtonRecibo.Checked)
                return "recibo";
            else if (this.radioButtonFecha.Checked)
                return "fecha";
            else if (this.radioButtonElaboro.Checked)
                return "elaboro";
            else if (this.radioButtonAutoridad.Checked)
                return "autoridad";
            else if (this.radioButtonCargo.Checked)
                return "cargo";
            else
                return "";
        }

        /// <summary>
        /// The back colour is the toggle state: RoyalBlue marks the chosen option, and clicking the
        /// button that is already chosen does nothing.
        /// </summary>
        private void buttonPieSi_Click(object sender, EventArgs e)
        {
            if (this.buttonPieSi.BackColor == Color.LightGray)
            {
                this.buttonPieSi.BackColor = Color.RoyalBlue;
                this.buttonPieNo.BackColor = Color.LightGray;
                this.textBoxNUMERO_RECIBO_PAGO.Enabled = true;
                this.textBoxQUIEN_ELABORO.Enabled = true;
            }
        }

        /// <summary>
        /// Choosing No also empties and disables textBoxNUMERO_RECIBO_PAGO and
        /// textBoxQUIEN_ELABORO; choosing Si only enables them again.
        /// </summary>
        private void buttonPieNo_Click(object sender, EventArgs e)
        {
            if (this.buttonPieNo.BackColor == Color.LightGray)
            {
                this.buttonPieNo.BackColor = Color.RoyalBlue;
                this.buttonPieSi.BackColor = Color.LightGray;
                this.textBoxNUMERO_RECIBO_PAGO.Enabled = false;
                this.textBoxNUMERO_RECIBO_PAGO.Text = "";
                this.textBoxQUIEN_ELABORO.Enabled = false;
                this.textBoxQUIEN_ELABORO.Text = "";
            }
        }

        /// <summary>
        /// Moving focus to the tab page when the toggle button is entered keeps the button from
        /// holding keyboard focus; the No button and the Cubre pair do the same.
        /// </summary>
        private void buttonPieSi_Enter(object sender, EventArgs e)
        {
            this.tabPage1.Focus();
        }

        private void buttonPieNo_Enter(object sender, EventArgs e)
        {
            this.tabPage1.Focus();
        }

        /// <summary>
        /// Only digits and backspace get into these two boxes; the allowed range is applied when
        /// they lose focus.
        /// </summary>
        private void textBoxEspacioLema_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = soloNumeros(e.KeyChar);
        }

        private void textBoxEspacioFirmas_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = soloNumeros(e.KeyChar);
        }

        private void buttonCubreSi_Enter(object sender, EventArgs e)
        {
            this.tabPage1.Focus();
        }

        private void buttonCubreNo_Enter(object sender, EventArgs e)
        {
            this.tabPage1.Focus();
        }

        /// <summary>
        /// Same colour toggle as the Pie pair, with no other controls affected.
        /// </summary>
        private void buttonCubreSi_Click(object sender, EventArgs e)
        {
            if (this.buttonCubreSi.BackColor == Color.LightGray)
            {
                this.buttonCubreSi.BackColor = Color.RoyalBlue;
                this.buttonCubreNo.BackColor = Color.LightGray;
            }
        }

        private void buttonCubreNo_Click(object sender, EventArgs e)
        {
            if (this.buttonCubreNo.BackColor == Color.LightGray)
            {
                this.buttonCubreNo.BackColor = Color.RoyalBlue;
                this.buttonCubreSi.BackColor = Color.LightGray;
            }
        }

        /// <summary>
        /// The arrow buttons hand focus on to labelNombre so none of them keeps it.
        /// </summary>
        private void buttonArriba_Enter(object sender, EventArgs e)
        {
            this.labelNombre.Focus();
        }

        private void buttonDerecha_Enter(object sender, EventArgs e)
        {
            this.labelNombre.Focus();
        }

        private void buttonAbajo_Enter(object sender, EventArgs e)
        {
            this.labelNombre.Focus();
        }

        private void buttonIzquierda_Leave(object sender, EventArgs e)
        {
            this.labelNombre.Focus();
        }

        /// <summary>
        /// Each arrow moves the chosen field one unit: it parses the shown value, adds or subtracts
        /// 1 and writes the result to both the text box and that field's column in row
        /// INDICE_SELEC, e.g. X at 5 becomes 4.
        /// </summary>
        private void buttonIzquierda_Click(object sender, EventArgs e)
        {
            int valor = Convert.ToInt32(this.textBoxX.Text) - 1;
            this.textBoxX.Text = valor.ToString();
            this.CONFIGURACIONES.Rows[this.INDICE_SELEC][obtenAjusteMostrando() + "_x"] = valor;
        }

        /// <summary>
        /// Up lowers Y by 1 and down raises it; no bound is applied, so 0 becomes -1.
        /// </summary>
        private void buttonArriba_Click(object sender, EventArgs e)
        {
            int valor = Convert.ToInt32(this.textBoxY.Text) - 1;
            this.textBoxY.Text = valor.ToString();
            this.CONFIGURACIONES.Rows[this.INDICE_SELEC][obtenAjusteMostrando() + "_y"] = valor;
        }

        /// <summary>
        /// Right raises X by 1, e.g. 4 becomes 5, in the box and in the row.
        /// </summary>
        private void buttonDerecha_Click(object sender, EventArgs e)
        {
            int valor = Convert.ToInt32(this.textBoxX.Text) + 1;
            this.textBoxX.Text = valor.ToString();
            this.CONFIGURACIONES.Rows[this.INDICE_SELEC][obtenAjusteMostrando() + "_x"] = valor;
        }

        private void buttonAbajo_Click(object sender, EventArgs e)
        {
            int valor = Convert.ToInt32(this.textBoxY.Text) + 1;
            this.textBoxY.Text = valor.ToString();
            this.CONFIGURACIONES.Rows[this.INDICE_SELEC][obtenAjusteMostrando() + "_y"] = valor;
        }

        /// <summary>
        /// Entering the X or Y box sends focus to labelNombre, so their values are not typed but
        /// set by the arrow buttons and by loading a profile.
        /// </summary>
        private void textBoxX_Enter(object sender, EventArgs e)
        {
            this.labelNombre.Focus();
        }

        private void textBoxY_Enter(object sender, EventArgs e)
        {
            this.labelNombre.Focus();
        }

        /// <summary>
        /// CheckedChanged fires for the radio being unchecked too; acting only for the checked one
        /// shows that field's offsets for the current profile.
        /// </summary>
        private void radioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (((RadioButton)sender).Checked)
            {
                this.textBoxX.Text = CONFIGURACIONES.Rows[INDICE_SELEC][obtenAjusteMostrando() + "_x"].ToString();
                this.textBoxY.Text = CONFIGURACIONES.Rows[INDICE_SELEC][obtenAjusteMostrando() + "_y"].ToString();
            }
        }

        /// <summary>
        /// Sends focus to textBoxTUTULO, whose Enter handler passes it on to pictureBoxTapa.
        /// </summary>
        private void CONTROL_Focus(object sender, EventArgs e)
        {
            this.textBoxTUTULO.Focus();
        }

        private void buttonRegresarAPrimeraParnalla_Click(object sender, EventArgs e)
        {
            this.tabControlCertificadoMaterias.SelectedTab = this.tabControlCertificadoMaterias.TabPages[0];
        }

        /// <summary>
        /// Returns to the first tab and resets the result area: the final message and this button
        /// are hidden and the waiting panel shown.
        /// </summary>
        private void buttonVolverAGenerar_Click(object sender, EventArgs e)
        {
            this.tabControlCertificadoMaterias.SelectedTab = this.tabControlCertificadoMaterias.TabPages[0];
            this.textBoxMensajeFinal.Visible = false;
            this.panelEspera.Visible = true;
            this.buttonVolverAGenerar.Visible = false;
        }

        private void buttonVer_Enter(object sender, EventArgs e)
        {
            this.label8.Focus();
        }

        private void buttonRegresarAPrimeraParnalla_Enter(object sender, EventArgs e)
        {
            this.label10.Focus();
        }

        private void textBoxMensajeFinal_Enter(object sender, EventArgs e)
        {
            this.labelAmbasCaras.Focus();
        }

        /// <summary>
        /// Clamps the value to 1..10 when focus leaves: "15" becomes "10", "0" becomes "1", and
        /// text that does not parse, such as an empty box or "99999999999" which overflows int,
        /// becomes "1".
        /// </summary>
        private void textBoxEspacioLema_Leave(object sender, EventArgs e)
        {
            int numero;
            if (int.TryParse(this.textBoxEspacioLema.Text, out numero))
            {
                if (numero < 1)
                    this.textBoxEspacioLema.Text = "1";
                if (numero > 10)
                    this.textBoxEspacioLema.Text = "10";
            }
            else
            {
                this.textBoxEspacioLema.Text = "1";   // for default value if the user didn't enter  anything in textbox.
            }
        }

        /// <summary>
        /// Clamps the value to 3..6 the same way: "2" becomes "3", "8" becomes "6", and unparsable
        /// text becomes "3".
        /// </summary>
        private void textBoxEspacioFirmas_Leave(object sender, EventArgs e)
        {
            int numero;
            if (int.TryParse(this.textBoxEspacioFirmas.Text, out numero))
            {
                if (numero < 3)
                    this.textBoxEspacioFirmas.Text = "3";
                if (numero > 6)
                    this.textBoxEspacioFirmas.Text = "6";
            }
            else
            {
                this.textBoxEspacioFirmas.Text = "3";   // for default value if the user didn't enter  anything in textbox.
            }
        }

        /// <summary>
        /// Asks _bw to cancel only while it reports being busy.
        /// </summary>
        private void btnCancelar_Click(object sender, EventArgs e)
        {
            if (this._bw.IsBusy)
                this._bw.CancelAsync();
        }

        private void buttonContinuar_Enter(object sender, EventArgs e)
        {
            this.label10.Focus();
        }

        private void buttonVolverAGenerar_Enter(object sender, EventArgs e)
        {
            this.labelAmbasCaras.Focus();
        }

        /// <summary>
        /// Each tick flips the visibility of all four frames; when the counter reaches 8 the timer
        /// stops, the counter returns to 0 and the frames are hidden. The click handlers start the
        /// count at 1, so 7 ticks run from 1 to 8.
        /// </summary>
        private void timerMostrarMarcoAmarillo_Tick(object sender, EventArgs e)
        {
            this.pictureBoxMarcoAmarillo1.Visible = !this.pictureBoxMarcoAmarillo1.Visible;
            this.pictureBoxMarcoAmarillo2.Visible = !this.pictureBoxMarcoAmarillo2.Visible;
            this.pictureBoxMarcoAmarillo3.Visible = !this.pictureBoxMarcoAmarillo3.Visible;
            this.pictureBoxMarcoAmarillo4.Visible = !this.pictureBoxMarcoAmarillo4.Visible;
            this.N_FLASHASOS++;
            if (this.N_FLASHASOS == 8)
            {
                this.timerMostrarMarcoAmarillo.Stop();
                this.N_FLASHASOS = 0;
                this.pictureBoxMarcoAmarillo1.Visible = false;
                this.pictureBoxMarcoAmarillo2.Visible = false;
                this.pictureBoxMarcoAmarillo3.Visible = false;
                this.pictureBoxMarcoAmarillo4.Visible = false;
            }
        }

        /// <summary>
        /// Starts the blink once per run: the counter is set to 1 before the timer starts, so more
        /// clicks, Save and Cancel are ignored until the timer resets it to 0.
        /// </summary>
        private void panelMensaje_Click(object sender, EventArgs e)
        {
            if (this.N_FLASHASOS == 0)
            {
                this.N_FLASHASOS++;
                this.timerMostrarMarcoAmarillo.Start();
            }
        }

        private void textBoxMensaje_Click(object sender, EventArgs e)
        {
            if (this.N_FLASHASOS == 0)
            {
                this.N_FLASHASOS++;
                this.timerMostrarMarcoAmarillo.Start();
            }
        }

        /// <summary>
        /// Entering the message box sends focus to its panel so the message text cannot be edited
        /// in place.
        /// </summary>
        private void textBoxMensaje_Enter(object sender, EventArgs e)
        {
            this.panelMensaje.Focus();
        }

        /// <summary>
        /// Opening the third tab fills the grid, selecting row 0, when it is empty; a grid that
        /// already has rows is kept as it is, and with no stored profiles it stays empty.
        /// </summary>
        private void tabControlCertificadoMaterias_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.tabControlCertificadoMaterias.SelectedTab == this.tabControlCertificadoMaterias.TabPages[2])
            {
                if (this.dataGridViewListaConfiguraciones.Rows.Count == 0)
                {
                    muestraConfiguraciones(0);
                }
            }
        }

        /// <summary>
        /// Entering textBoxTUTULO passes focus on to pictureBoxTapa.
        /// </summary>
        private void textBoxTUTULO_Enter(object sender, EventArgs e)
        {
            this.pictureBoxTapa.Focus();
        }

        /// <summary>
        /// With disposing true the designer's components container is disposed first, then Form
        /// releases the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
