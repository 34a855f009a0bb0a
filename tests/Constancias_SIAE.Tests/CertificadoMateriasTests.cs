/*
 * Exercises the print-profile tab of the subject-certificate form. One test creates, edits and
 * deletes a profile, and the other tries two names the form refuses. Each change is expected as a
 * line in the audit zip's config_impresion.csv, read back by LineasDelLog. Perfiles counts the
 * profile table to confirm that nothing is left behind. Confirmation boxes are answered by Si, or
 * left unanswered so that Ui.Show records their text and closes them.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Ionic.Zip;
using Xunit;

namespace Constancias_SIAE.Tests
{
    public class CertificadoMateriasTests
    {
        static void Click(Form form, string boton) => ((Button)Ui.Control(boton, form)).PerformClick();

        /// <summary>Answers a Yes/No message box with Yes.</summary>
        static bool Si(Form f)
        {
            // Matches the Yes button by its English or Spanish caption. When neither is found it
            // returns false, and Ui.Show then treats the window as a message.
            var si = f.Controls.OfType<Button>().FirstOrDefault(b => b.Text == "Yes" || b.Text == "Sí");
            si?.PerformClick();
            return si != null;
        }

        static string[] LineasDelLog()
        {
            string zip = AuditZip.GetAuditZipPath();
            // With no audit zip yet, the log counts as empty, so the count taken before the test
            // is 0.
            if (!File.Exists(zip)) return new string[0];
            using (ZipFile z = ZipFile.Read(zip))
            using (var output = new MemoryStream())
            {
                // The entry is extracted with AuditZip.Password into memory, so nothing is written
                // to disk.
                z["config_impresion.csv"].ExtractWithPassword(output, AuditZip.Password);
                // The UTF-8 byte-order mark is stripped so that the header compares equal. Both
                // CRLF and LF split lines, and blank lines are dropped.
                return System.Text.Encoding.UTF8.GetString(output.ToArray()).TrimStart('\uFEFF').Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
            }
        }

        static int Perfiles()
        {
            using (var conexion = new SqlConnection(Db.Conexion))
            using (var cuenta = new SqlCommand("SELECT COUNT(*) FROM dbo.Impresion_ConfiguracionConstanciasSIAE", conexion))
            {
                conexion.Open();
                return Convert.ToInt32(cuenta.ExecuteScalar());
            }
        }

        [Fact]
        public void AProfileIsCreatedEditedAndDeleted_EachChangeInTheAuditLog()
        {
            // The line count before the test lets the assertions look only at the lines this test
            // appends.
            int antes = LineasDelLog().Length;
            var messages = new List<string>();
            var grid = new List<string>();
            Ui.Opera(Ui.Crea(1001, "Certificado de materias"), Si, messages, form =>
            {
                ((TabControl)Ui.Control("tabControlCertificadoMaterias", form)).SelectedIndex = 2;
                var lista = (DataGridView)Ui.Control("dataGridViewListaConfiguraciones", form);

                Click(form, "buttonNuevo");
                Ui.Control("textBoxNombre", form).Text = "Impresora sala 1";
                ((RadioButton)Ui.Control("radioButtonRecibo", form)).Checked = true;
                // Two clicks right and one click down move the receipt position, which the delete
                // line later shows as recibo=(2,1).
                Click(form, "buttonDerecha");
                Click(form, "buttonDerecha");
                Click(form, "buttonAbajo");
                Click(form, "buttonGuardar");
                grid.Add(string.Join("|", lista.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value)));

                Click(form, "buttonEditar");
                ((RadioButton)Ui.Control("radioButtonFacultad", form)).Checked = true;
                // With the faculty option chosen, one click left moves faculty from (0,0) to
                // (-1,0). That is why textBoxX reads -1 and the update line ends with that change.
                Click(form, "buttonIzquierda");
                Click(form, "buttonGuardar");
                grid.Add(Ui.Control("textBoxX", form).Text);

                // Deleting leaves the grid with no rows and the profile table empty.
                Click(form, "buttonEliminar");
                grid.Add(lista.Rows.Count.ToString());
            });

            Assert.True(messages.Count == 0, string.Join("\n", messages));
            Assert.Equal(new[] { "Impresora sala 1", "-1", "0" }, grid);
            Assert.Equal(0, Perfiles());
            // Math.Max(antes, 1) skips the header even when the zip did not exist before the test,
            // so only this test's three lines remain.
            string[] lineas = LineasDelLog().Skip(Math.Max(antes, 1)).ToArray();
            Assert.Equal(3, lineas.Length);
            Assert.Contains("\"Impresora sala 1\",\"CREATE\",\"0\",\"Certificado de Materias\",\"nuevo perfil\"", lineas[0]);
            Assert.Contains("\"UPDATE\"", lineas[1]);
            Assert.EndsWith("\"facultad=(0,0) -> facultad=(-1,0)\"", lineas[1]);
            Assert.Contains("\"DELETE\"", lineas[2]);
            Assert.EndsWith("\"deleted: desc=Impresora sala 1; facultad=(-1,0); recibo=(2,1); fecha=(0,0); elaboro=(0,0); autoridad=(0,0); cargo=(0,0)\"", lineas[2]);
            // The first CSV line is the header that names the columns the three lines above fill.
            Assert.Equal("fecha,usuario,equipo,tipo,descripcion,accion,id,campo1,cambios", LineasDelLog()[0]);
        }

        [Fact]
        public void AReservedOrBlankNameIsRefused()
        {
            var messages = new List<string>();
            // The handler answers nothing, so each error box is recorded and closed in the order
            // the two saves raise them.
            Ui.Opera(Ui.Crea(1001, "Certificado de materias"), f => false, messages, form =>
            {
                ((TabControl)Ui.Control("tabControlCertificadoMaterias", form)).SelectedIndex = 2;
                Click(form, "buttonNuevo");
                // This name is refused; then a single space counts as no name at all.
                Ui.Control("textBoxNombre", form).Text = "Mas...";
                Click(form, "buttonGuardar");
                Ui.Control("textBoxNombre", form).Text = " ";
                Click(form, "buttonGuardar");
            });

            Assert.Equal(new[] { "ERROR: No puedes usar ese nombre para una configuración", "ERROR: Te falta capturar el Nombre" }, messages);
            // Neither refused save may leave a row in the profile table.
            Assert.Equal(0, Perfiles());
        }
    }
}
