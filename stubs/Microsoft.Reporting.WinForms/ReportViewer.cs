// Stand-in for the ReportViewer control (Microsoft.Reporting.WinForms), which has no Mono build
// and no registry package. It renders no RDLC: it shows the embedded report's name and the rows
// of its data sources as text. Only the members that Constancias_SIAE calls are here.
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace Microsoft.Reporting.WinForms
{
    public enum DisplayMode { Normal, PrintLayout }

    public enum ZoomMode { FullPage, PageWidth, Percent }

    public class ReportDataSource
    {
        public string Name { get; set; }
        public object Value { get; set; }
    }

    public class LocalReport
    {
        public string ReportEmbeddedResource { get; set; }
        public List<ReportDataSource> DataSources { get; } = new List<ReportDataSource>();
    }

    public class ReportViewer : Control
    {
        readonly TextBox text = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill, BackColor = Color.White };

        public ReportViewer() { Controls.Add(text); }

        public LocalReport LocalReport { get; } = new LocalReport();
        public DisplayMode DisplayMode { get; private set; }
        public ZoomMode ZoomMode { get; set; }

        public void SetDisplayMode(DisplayMode mode) { DisplayMode = mode; }

        /// <summary>Writes the report's name and, for each data source, its rows as text.</summary>
        public void RefreshReport()
        {
            var sb = new StringBuilder("Reporte: " + LocalReport.ReportEmbeddedResource + "\r\n");
            foreach (var source in LocalReport.DataSources)
            {
                sb.Append("\r\n" + source.Name + ":\r\n");
                var list = source.Value as IList ?? (source.Value as IListSource)?.GetList();
                if (list == null) continue;
                foreach (var item in list)
                {
                    var row = item as DataRowView;
                    if (row == null) continue;
                    var cells = new List<string>();
                    foreach (DataColumn c in row.Row.Table.Columns) cells.Add(c.ColumnName + "=" + row[c.ColumnName]);
                    sb.Append(string.Join(" | ", cells) + "\r\n");
                }
            }
            Text = text.Text = sb.ToString();
        }
    }
}
