// Stand-in for the Crystal Reports renderer (CrystalDecisions.CrystalReports.Engine, .Shared and
// .Windows.Forms), which has no Mono build and no registry package. It renders nothing: a
// ReportDocument keeps the report file's name, the parameters set on it and the sections and
// objects that the forms suppress or move; CrystalReportViewer shows those values as text.
// Only the members that Constancias_SIAE calls are here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using CrystalDecisions.Shared;

namespace CrystalDecisions.Shared
{
    public class ConnectionInfo
    {
        public string ServerName { get; set; }
        public string DatabaseName { get; set; }
        public bool IntegratedSecurity { get; set; }
        public string UserID { get; set; }
        public string Password { get; set; }
    }

    public class TableLogOnInfo
    {
        public ConnectionInfo ConnectionInfo { get; } = new ConnectionInfo();
    }

    public enum ReportObjectKind { FieldObject, TextObject, SubreportObject }
}

namespace CrystalDecisions.CrystalReports.Engine
{
    public class ReportDocument
    {
        public string FileName { get; private set; }
        public string Name { get; private set; }
        /// <summary>The parameters set, in order: main report under "", each subreport under its name.</summary>
        public Dictionary<string, Dictionary<string, object>> Parameters { get; } = new Dictionary<string, Dictionary<string, object>>();
        public ReportDefinition ReportDefinition { get; } = new ReportDefinition();
        public Database Database { get; } = new Database();
        public DataSourceConnections DataSourceConnections { get; } = new DataSourceConnections();

        public void Load(string filename)
        {
            FileName = filename;
            // Crystal's Load reads the report file and throws when it cannot; this stub never
            // touches the disk and only keeps the path and its last segment.
            Name = filename.Split('\\', '/').Last();
        }

        public void SetParameterValue(string name, object value) { SetParameterValue(name, value, ""); }

        public void SetParameterValue(string name, object value, string subreport)
        {
            if (!Parameters.ContainsKey(subreport)) Parameters[subreport] = new Dictionary<string, object>();
            Parameters[subreport][name] = value;
        }

        /// <summary>
        /// Crystal opens the subreport embedded in the report, with its own sections and fields.
        /// This stub returns a new empty document named after it, so nothing set on it reaches the
        /// parent's Parameters.
        /// </summary>
        public ReportDocument OpenSubreport(string subreportName) { return new ReportDocument { FileName = subreportName, Name = subreportName }; }

        /// <summary>
        /// Crystal's Refresh reloads the report's data; in this stub it does nothing.
        /// </summary>
        public void Refresh() { }

        /// <summary>The stand-in holds no engine job or temporary file, so closing releases nothing.</summary>
        public void Close() { }

        public void Dispose() { }

        public override string ToString()
        {
            var sb = new StringBuilder("Reporte: " + Name + "\r\n");
            foreach (var report in Parameters)
            {
                if (report.Key != "") sb.Append("\r\nSubreporte: " + report.Key + "\r\n");
                foreach (var p in report.Value) sb.Append(p.Key + " = " + p.Value + "\r\n");
            }
            foreach (var s in ReportDefinition.Sections.Named.Where(s => s.SectionFormat.EnableSuppress))
                sb.Append("\r\n(sección oculta: " + s.Name + ")");
            return sb.ToString();
        }
    }

    public class ReportDefinition
    {
        public Sections Sections { get; } = new Sections();
        public ReportObjects ReportObjects { get; } = new ReportObjects();
    }

    public class Sections : IEnumerable
    {
        internal readonly List<Section> Named = new List<Section>();
        public Section this[string name]
        {
            get
            {
                var s = Named.FirstOrDefault(x => x.Name == name);
                if (s == null) Named.Add(s = new Section(name));
                return s;
            }
        }
        public IEnumerator GetEnumerator() { return Named.GetEnumerator(); }
    }

    public class Section
    {
        internal Section(string name) { Name = name; }
        public string Name { get; }
        public SectionFormat SectionFormat { get; } = new SectionFormat();
        public ReportObjects ReportObjects { get; } = new ReportObjects();
    }

    public class SectionFormat
    {
        public bool EnableSuppress { get; set; }
    }

    public class ReportObjects : IEnumerable
    {
        readonly Dictionary<string, ReportObject> objects = new Dictionary<string, ReportObject>();
        public ReportObject this[string name]
        {
            get
            {
                if (!objects.TryGetValue(name, out var o)) objects[name] = o = new ReportObject { Name = name };
                return o;
            }
        }
        public IEnumerator GetEnumerator() { return objects.Values.GetEnumerator(); }
    }

    public class ReportObject
    {
        public string Name { get; set; }
        public int Left { get; set; }
        public int Top { get; set; }
        public ReportObjectKind Kind { get; protected set; } = ReportObjectKind.FieldObject;
    }

    public class SubreportObject : ReportObject
    {
        public SubreportObject() { Kind = ReportObjectKind.SubreportObject; }
        public string SubreportName { get; set; }
        public ReportDocument OpenSubreport(string name) { return new ReportDocument().OpenSubreport(name); }
    }

    public class Database
    {
        public Tables Tables { get; } = new Tables();
    }

    public class Tables : List<Table> { }

    public class Table
    {
        public string Name { get; set; }
        public string Location { get; set; }
        public TableLogOnInfo LogOnInfo { get; } = new TableLogOnInfo();
        /// <summary>
        /// Crystal applies the given logon details to the table; this stub ignores its argument.
        /// </summary>
        public void ApplyLogOnInfo(TableLogOnInfo info) { }
    }

    public class DataSourceConnections : List<IConnectionInfo> { }

    public interface IConnectionInfo
    {
        void SetConnection(string server, string database, bool integratedSecurity);
        void SetConnection(string server, string database, string user, string password);
        void SetLogon(string user, string password);
    }
}

namespace CrystalDecisions.Windows.Forms
{
    public enum ToolPanelViewType { None, GroupTree, ParameterPanel }

    /// <summary>
    /// Shows the report it is given as text: its file name and each parameter with its value, drawn
    /// in as many columns as it takes to show them all at once in the viewer's area.
    /// </summary>
    public class CrystalReportViewer : Control
    {
        const TextFormatFlags Format = TextFormatFlags.WordBreak | TextFormatFlags.NoPrefix;
        // The real viewer's toolbar takes this strip at the top; forms put their own buttons there.
        const int ToolbarHeight = 30;
        object reportSource;

        public CrystalReportViewer()
        {
            BackColor = Color.White;
            DoubleBuffered = true;
            ResizeRedraw = true;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var lines = Text.Replace("\r\n", "\n").TrimEnd('\n').Split('\n');
            var area = Rectangle.FromLTRB(4, ToolbarHeight, ClientSize.Width - 4, ClientSize.Height - 4);
            var places = new List<Rectangle>();
            for (int columns = 1; columns <= lines.Length; columns++)
            {
                int width = area.Width / columns, column = 0, top = area.Top;
                places.Clear();
                foreach (var line in lines)
                {
                    int height = TextRenderer.MeasureText(e.Graphics, line == "" ? " " : line, Font, new Size(width, 0), Format).Height;
                    if (top + height > area.Bottom && top > area.Top) { column++; top = area.Top; }
                    places.Add(new Rectangle(area.Left + column * width, top, width, height));
                    top += height;
                }
                if (column < columns) break;
            }
            for (int i = 0; i < lines.Length; i++)
                TextRenderer.DrawText(e.Graphics, lines[i], Font, places[i], ForeColor, Format);
        }

        public int ActiveViewIndex { get; set; }
        public BorderStyle BorderStyle { get; set; }
        public string SelectionFormula { get; set; }
        public string ViewTimeSelectionFormula { get; set; }
        public bool ShowCloseButton { get; set; }
        public bool ShowGotoPageButton { get; set; }
        public bool ShowGroupTreeButton { get; set; }
        public bool ShowLogo { get; set; }
        public bool ShowParameterPanelButton { get; set; }
        public bool ShowPrintButton { get; set; }
        public bool ShowRefreshButton { get; set; }
        public bool ShowTextSearchButton { get; set; }
        public ToolPanelViewType ToolPanelView { get; set; }

        public object ReportSource
        {
            get { return reportSource; }
            set { reportSource = value; Text = value == null ? "" : value.ToString(); Invalidate(); }
        }

        /// <summary>
        /// The percent is ignored here, whereas the real viewer rescales the displayed page.
        /// </summary>
        public void Zoom(int percent) { }

        /// <summary>There is no printer here: nothing is sent.</summary>
        public void PrintReport() { }
    }
}
