using System;
using System.Data;
using System.Linq;
using Constancias_SIAE.escolarDataSetTableAdapters;

namespace Constancias_SIAE
{
    /// <summary>
    /// The audit log of the printer-position profiles: one CSV line for each change (CREATE,
    /// UPDATE, DELETE), appended to the month's encrypted audit_log.zip through AuditZip.
    /// </summary>
    public static class LogConfigImp
    {
        private const string Entrada = "config_impresion.csv";
        private const string Encabezado = "fecha,usuario,equipo,tipo,descripcion,accion,id,campo1,cambios";

        public class ConfigSnapshot
        {
            public long Id;
            public string Descripcion;
            public int FacultadX, FacultadY, ReciboX, ReciboY, FechaX, FechaY, ElaboroX, ElaboroY, AutoridadX, AutoridadY, CargoX, CargoY;

            /// <summary>The values as the log shows them, in the order of the form's fields.</summary>
            internal string[] Valores()
            {
                return new[] { "desc=" + Descripcion, "facultad=(" + FacultadX + "," + FacultadY + ")", "recibo=(" + ReciboX + "," + ReciboY + ")",
                    "fecha=(" + FechaX + "," + FechaY + ")", "elaboro=(" + ElaboroX + "," + ElaboroY + ")",
                    "autoridad=(" + AutoridadX + "," + AutoridadY + ")", "cargo=(" + CargoX + "," + CargoY + ")" };
            }
        }

        /// <summary>The stored profile with that id, or null when it is not found or can't be read.</summary>
        public static ConfigSnapshot GetSnapshotFromDbById(Impresion_ConfiguracionConstanciasSIAETableAdapter adapter, string tipo, long id)
        {
            try
            {
                DataRow r = adapter.GetData(tipo).Rows.Cast<DataRow>().FirstOrDefault(fila => Convert.ToInt64(fila["id"]) == id);
                if (r == null) return null;
                return BuildAfterFromUi(id, r["descripcion"].ToString(),
                    Convert.ToInt32(r["facultad_x"]), Convert.ToInt32(r["facultad_y"]), Convert.ToInt32(r["recibo_x"]), Convert.ToInt32(r["recibo_y"]),
                    Convert.ToInt32(r["fecha_x"]), Convert.ToInt32(r["fecha_y"]), Convert.ToInt32(r["elaboro_x"]), Convert.ToInt32(r["elaboro_y"]),
                    Convert.ToInt32(r["autoridad_x"]), Convert.ToInt32(r["autoridad_y"]), Convert.ToInt32(r["cargo_x"]), Convert.ToInt32(r["cargo_y"]));
            }
            catch
            {
                return null;
            }
        }

        public static ConfigSnapshot BuildAfterFromUi(long id, string descripcion, int facultadX, int facultadY, int reciboX, int reciboY,
            int fechaX, int fechaY, int elaboroX, int elaboroY, int autoridadX, int autoridadY, int cargoX, int cargoY)
        {
            return new ConfigSnapshot
            {
                Id = id, Descripcion = descripcion, FacultadX = facultadX, FacultadY = facultadY, ReciboX = reciboX, ReciboY = reciboY,
                FechaX = fechaX, FechaY = fechaY, ElaboroX = elaboroX, ElaboroY = elaboroY, AutoridadX = autoridadX, AutoridadY = autoridadY,
                CargoX = cargoX, CargoY = cargoY
            };
        }

        /// <summary>
        /// What changed, as "antes -> después" for each field that differs; with no earlier
        /// profile, or with nothing changed, the values themselves.
        /// </summary>
        public static string BuildChanges(ConfigSnapshot before, ConfigSnapshot after)
        {
            string[] nuevos = after.Valores();
            if (before == null) return string.Join("; ", nuevos);
            string[] anteriores = before.Valores();
            string[] cambios = Enumerable.Range(0, nuevos.Length).Where(i => nuevos[i] != anteriores[i]).Select(i => anteriores[i] + " -> " + nuevos[i]).ToArray();
            return string.Join("; ", cambios.Length > 0 ? cambios : nuevos);
        }

        /// <summary>Appends the change to the month's audit log. A failure to write it is ignored.</summary>
        public static void AppendAuditConfig(string tipo, string descripcion, string accion, long id, string campo1Label, string cambios)
        {
            try
            {
                string linea = string.Join(",", new[] { DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), Environment.UserName, Environment.MachineName,
                    tipo, descripcion, accion, id.ToString(), campo1Label, cambios }.Select(AuditZip.CsvSafe));
                AuditZip.ZipAppendLine(AuditZip.GetAuditZipPath(), Entrada, Encabezado, linea);
            }
            catch
            {
            }
        }
    }
}
