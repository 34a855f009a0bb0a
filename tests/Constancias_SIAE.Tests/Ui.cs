using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Windows.Forms;

namespace Constancias_SIAE.Tests
{
    /// <summary>Runs the program's forms as an operator would, under Xvfb.</summary>
    static class Ui
    {
        /// <summary>Opens FormPrincipal, looks the student up and creates the chosen certificate's form.</summary>
        public static Form Crea(long claveUnica, string constancia, params int[] parrafos) => Crea(claveUnica, constancia, Db.Conexion, parrafos);

        /// <summary>As Crea, with the certificate's form given <paramref name="conexion"/>, as when the connection is lost after the search.</summary>
        public static Form Crea(long claveUnica, string constancia, string conexion, params int[] parrafos)
        {
            var principal = new FormPrincipal(Db.Conexion);
            principal.Show();
            Control("textBoxCLAVE_UNICA", principal).Text = claveUnica.ToString();
            ((Button)Control("buttonBuscar", principal)).PerformClick();
            typeof(FormPrincipal).GetField("CADENA_CONEXION", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(principal, conexion);
            var lista = (ListBox)Control("listBoxCONSTANCIAS", principal);
            lista.SelectedIndex = lista.Items.IndexOf(constancia);
            foreach (int p in parrafos) ((CheckedListBox)Control("checkedListBoxPARRAFOS", principal)).SetItemChecked(p, true);
            Form form = principal.creaConstancia();
            principal.Close();
            return form;
        }

        public static Control Control(string name, Control parent) => parent.Controls.Find(name, true).Single();

        /// <summary>Types each value into its box of the dialog and clicks Aceptar.</summary>
        public static Func<Form, bool> Responde(string dialog, params (string, string)[] values) => f =>
        {
            if (f.Name != dialog) return false;
            foreach (var (box, value) in values) Control(box, f).Text = value;
            ((Button)Control("buttonAceptar", f)).PerformClick();
            return true;
        };

        /// <summary>Clicks Cancelar on the dialog.</summary>
        public static Func<Form, bool> Cancela(string dialog) => f =>
        {
            if (f.Name != dialog) return false;
            ((Button)Control("buttonCancelar", f)).PerformClick();
            return true;
        };

        /// <summary>
        /// Shows the form, answers the dialogs it opens with <paramref name="answer"/>, and returns
        /// the report it gives its viewer (null when it closes without one). Any other window, such
        /// as a message box, is closed and its text kept in <paramref name="messages"/>. When the
        /// report is there, <paramref name="after"/> works on the form before it closes.
        /// </summary>
        public static ReportDocument Run(Form form, Func<Form, bool> answer, List<string> messages = null, Action<Form> after = null)
        {
            var viewer = form.Controls.OfType<CrystalReportViewer>().Single();
            return Show(form, answer, messages, after, () => viewer.ReportSource) as ReportDocument;
        }

        /// <summary>As Run, for a form that shows its report in the ReportViewer: the rows it shows.</summary>
        public static System.Data.DataTable RunPlan(Form form, Func<Form, bool> answer, List<string> messages = null)
        {
            var viewer = form.Controls.OfType<Microsoft.Reporting.WinForms.ReportViewer>().Single();
            return Show(form, answer, messages, null, () => viewer.Text == "" ? null
                : ((System.Data.DataView)((BindingSource)viewer.LocalReport.DataSources[0].Value).List).ToTable()) as System.Data.DataTable;
        }

        /// <summary>Shows the form and works on it with <paramref name="steps"/>, answering its dialogs as Run does.</summary>
        public static void Opera(Form form, Func<Form, bool> answer, List<string> messages, Action<Form> steps)
        {
            Show(form, answer, messages, steps, () => form);
        }

        static object Show(Form form, Func<Form, bool> answer, List<string> messages, Action<Form> after, Func<object> report)
        {
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (f == form || !f.Visible || answer(f)) continue;
                    // Mono's message box draws its text itself and keeps it in msgbox_text.
                    var text = f.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                    messages?.Add(f.Text + ": " + (text?.GetValue(f) ?? string.Join(" ", f.Controls.Cast<Control>().Select(c => c.Text))));
                    f.Close();
                }
            };
            timer.Start();
            try
            {
                form.Show();
                Pump(() => form.IsDisposed || !form.Visible || report() != null);
                var result = form.IsDisposed ? null : report();
                if (result != null && after != null) after(form);
                return result;
            }
            finally
            {
                timer.Stop();
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Dispose();
            }
        }

        /// <summary>Lets the program work until <paramref name="done"/>, for a minute at most.</summary>
        public static void Pump(Func<bool> done)
        {
            var until = DateTime.Now.AddSeconds(60);
            while (!done() && DateTime.Now < until)
            {
                Application.DoEvents();
                Thread.Sleep(5);
            }
        }

        public static object P(this ReportDocument report, string name, string subreport = "") => report.Parameters[subreport][name];
    }
}
