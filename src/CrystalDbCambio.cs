using System;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using System.Data.SqlClient;

namespace Constancias_SIAE
{
    internal class CrystalDbCambio
    {
        /// <summary>
        /// Aplica logon (Server/DB + User/Pass o Windows Auth) a TODOS los Tables (incluye subreportes).
        /// Refresca al final para que corra el SP con el nuevo logon.
        /// </summary>
        public static void ApplyLogonFromConnectionString(
            ReportDocument rpt,
            string connectionString,
            string forcedSchemaIfAny = "dbo",
            bool rewriteTableLocation = true)
        {
            if (rpt == null) throw new ArgumentNullException("rpt");
            if (string.IsNullOrEmpty(connectionString)) throw new ArgumentException("connectionString vacío");

            // The builder throws on a malformed connection string before the report is touched.
            var scsb = new SqlConnectionStringBuilder(connectionString);

            // Ajusta tus keys si tu app usa otros nombres
            string server = scsb.DataSource;                 // "Server=" o "Data Source="
            string database = scsb.InitialCatalog;           // "Database=" o "Initial Catalog="
            // Trusted_Connection is checked separately, and an unparsable value counts as false
            // instead of throwing.
            bool useIntegrated = scsb.IntegratedSecurity || GetBool(scsb, "Trusted_Connection");

            string user = useIntegrated ? string.Empty : (scsb.ContainsKey("User ID") ? (string)scsb["User ID"] : scsb.UserID);
            string pass = useIntegrated ? string.Empty : (scsb.ContainsKey("Password") ? (string)scsb["Password"] : scsb.Password);

            var ci = new ConnectionInfo
            {
                ServerName = server,
                DatabaseName = database,
                IntegratedSecurity = useIntegrated,
                UserID = user,
                Password = pass
            };

            // 1) Tablas del reporte principal
            ApplyToTables(rpt, ci, database, forcedSchemaIfAny, rewriteTableLocation);

            // 2) Tablas de subreportes
            foreach (Section sec in rpt.ReportDefinition.Sections)
                foreach (ReportObject ro in sec.ReportObjects)
                {
                    // Only subreport objects are processed. Each subreport's tables are logged on
                    // separately, because the main report's Tables collection does not cover them.
                    if (ro.Kind != ReportObjectKind.SubreportObject) continue;

                    var so = (SubreportObject)ro;
                    // OJO: firma correcta: OpenSubreport(name)
                    var sub = so.OpenSubreport(so.SubreportName);

                    ApplyToTables(sub, ci, database, forcedSchemaIfAny, rewriteTableLocation);
                }

            // 3) Connections (cuando corre el SP casi siempre usa esto)
            try
            {
                // Connection-level logon is applied as well as table-level logon. An error on any
                // connection stops the loop silently, so later connections are left unchanged.
                for (int i = 0; i < rpt.DataSourceConnections.Count; i++)
                {
                    if (useIntegrated)
                    {
                        rpt.DataSourceConnections[i].SetConnection(server, database, true); // ntSecure
                    }
                    else
                    {
                        rpt.DataSourceConnections[i].SetConnection(server, database, user, pass);
                        rpt.DataSourceConnections[i].SetLogon(user, pass);
                    }
                }
            }
            catch { /* si alguna conexión no aplica, no tronamos */ }

            // Refresh runs last so the data is queried again with the new logon.
            rpt.Refresh();
        }

        // -------- Helpers --------

        private static void ApplyToTables(ReportDocument doc, ConnectionInfo ci, string database, string forcedSchemaIfAny, bool rewriteLocation)
        {
            foreach (Table t in doc.Database.Tables)
            {
                var li = t.LogOnInfo;

                li.ConnectionInfo.ServerName = ci.ServerName;
                li.ConnectionInfo.DatabaseName = ci.DatabaseName;
                li.ConnectionInfo.IntegratedSecurity = ci.IntegratedSecurity;
                li.ConnectionInfo.UserID = ci.UserID;
                li.ConnectionInfo.Password = ci.Password;

                // Logon is applied before the location is rewritten, so the new location resolves
                // against the new server and database.
                t.ApplyLogOnInfo(li);

                // Normaliza a CALIDAD.dbo.<TABLA> si algún subreporte lo trae suelto (ej. "listado_firmas")
                if (rewriteLocation && !string.IsNullOrEmpty(database) && !string.IsNullOrEmpty(forcedSchemaIfAny))
                {
                    try
                    {
                        // The table's Name is used as the object name. Whatever bare location it
                        // had before is discarded.
                        string name = t.Name; // normalmente el nombre de tabla/SP
                        if (!IsFullyQualified(t.Location))
                        {
                            // For example, with database X and schema dbo, a table named
                            // listado_firmas becomes X.dbo.listado_firmas.
                            t.Location = string.Format("{0}.{1}.{2}", database, forcedSchemaIfAny, name);
                        }
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Two or more dots count as qualified, whatever sits between them. So "a.b.c" is left
        /// alone, while "dbo.tabla" is rewritten.
        /// </summary>
        private static bool IsFullyQualified(string location)
        {
            if (string.IsNullOrEmpty(location)) return false;
            // Si ya viene db.sch.tabla o similar, lo consideramos fully-qualified
            int dots = 0; foreach (char c in location) if (c == '.') dots++;
            return dots >= 2;
        }

        private static bool GetBool(SqlConnectionStringBuilder csb, string key)
        {
            try { return csb.ContainsKey(key) && Convert.ToBoolean(csb[key]); }
            catch { return false; }
        }
    }
}
